/*
 * Tagged RS_GAME_START. Sync passes resultseq (64-bit), then xorvalue, xorparam, targetschoolid,
 * boostvalue and itemusemask. After those it passes PackageList, a list of PackageInfo, then
 * RPackageID and the State byte. Because the list sits between scalar fields, moving its call
 * shifts every field that follows it.
 */
using System.Collections.Generic;

public class rs_game_start : XProtocol
{
	public ulong resultseq;
	public int xorvalue;
	public int xorparam;
	public uint targetschoolid;
	public sbyte boostvalue;
	public uint itemusemask;
	public List<PackageInfo> PackageList;
	public uint RPackageID;
	public byte State;

    public rs_game_start() { 
		m_Protocol = PROTOCOL.RS_GAME_START;		
    }

    public override void Sync()
    {
        SyncBegin(false);
        Sync(ref resultseq);
		Sync(ref xorvalue);
		Sync(ref xorparam);
		Sync(ref targetschoolid);
		Sync(ref boostvalue);
		Sync(ref itemusemask);
		Sync(ref PackageList);
		Sync(ref RPackageID);
		Sync(ref State);
        SyncEnd(false);
    }
}
