using System;
using System.Runtime.InteropServices;

/// <summary>
/// An item index as it comes from the server; reads as the item id.
/// </summary>
[Serializable]
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct ItemData
{
	public uint ItemIndex;

	public static implicit operator int(ItemData Data)
	{
		return (int)Data.ItemIndex;
	}
}
