using System.Collections.Generic;

/// <summary>
/// The packages offered in the current group, copied from the server's list so their values can
/// change in place.
/// </summary>
public class RS_ClientPacakge_Info
{
	public List<ClientPackageInfo> PackageList = new List<ClientPackageInfo>();

	public RS_ClientPacakge_Info(List<PackageInfo> List)
	{
		foreach (PackageInfo Info in List)
		{
			ClientPackageInfo Data = new ClientPackageInfo();
			Data.PackageID = Info.PackageID;
			Data.Cost = Info.Cost;
			Data.Level = Info.Level;
			Data.ActiveValue = Info.ActiveValue;
			Data.Item_Check1 = Info.Item_Check1;
			Data.Item_Check2 = Info.Item_Check2;
			PackageList.Add(Data);
		}
	}
}

public class ClientPackageInfo
{
	public uint PackageID;
	public uint Cost;
	public uint Level;
	public byte ActiveValue; // 0: cannot be bought now, 1: can be bought
	public uint Item_Check1;
	public uint Item_Check2;
}
