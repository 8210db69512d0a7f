/*
 * Describes one shop package as a packed record: Pack = 1 removes padding, so the six fields take
 * exactly 21 bytes, in declared order.
 */
using System;
using System.Net.Sockets;
using System.Runtime.InteropServices;

// 상점 리스트
[Serializable]
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct PackageInfo
{
    public UInt32 PackageID;
    public UInt32 Cost;
    public UInt32 Level;
    public Byte ActiveValue; // 0:현재 구입불가, 1:구입 가능
    public UInt32 Item_Check1;
    public UInt32 Item_Check2;
}
