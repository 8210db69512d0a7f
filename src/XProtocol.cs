/*
 * Serializes or deserializes a packet's fields along one code path, and MDPacketType chooses the
 * direction. ProcessPacket keeps the packet and calls the virtual Sync, where a derived class
 * lists its fields. Each typed Sync overload either writes its value into the packet or reads it
 * back into the ref argument through SyncFunction. SyncBegin resets m_Ok and, for received
 * packets, descrambles the body and checks its checksum before any field is read. SyncEnd writes
 * the size and protocol header and scrambles sent packets, so it has to run after every field is
 * written.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;
using UnityEngine;

public class XProtocol
{
	/// <summary>
	/// Protocol id that SyncEnd writes to header bytes 2 and 3; it is also the starting index into
	/// SCRAMBLE.Data.
	/// </summary>
	public short m_Protocol { get; set; }
	/// <summary>
	/// A failed checksum or a negative string length clears this; SyncBegin sets it back to true.
	/// </summary>
	protected bool m_Ok;
	/// <summary>
	/// Set only by ProcessPacket, after a null check, so every Sync helper assumes it is present.
	/// </summary>
	private MDPacket m_Packet;

	public XProtocol ()
	{	
	}
	
	public void ProcessPacket(MDPacket Packet)
	{
		if (Packet == null)
			return;
		
		m_Packet = Packet;
		Sync ();
	}
	
	/// <summary>
	/// Empty here. Overrides list their fields in wire order, because reading and writing walk the
	/// same sequence.
	/// </summary>
	public virtual void Sync()
	{
		
	}
	
	/// <summary>
	/// Callers always turn DataArray back into their value after this call, so on receive the value
	/// becomes the bytes read.
	/// </summary>
	private void SyncFunction(byte[] DataArray)
	{
		if (m_Packet.MDPacketType == MDPacket.Type.Send)
		{
			m_Packet.Write(DataArray);			
		}
		else
		{
			m_Packet.Read(DataArray);			
		}
	}
	
	protected void SyncBegin(bool NeedXor)
	{
		m_Ok = true;
		
		// Send packets and calls with NeedXor false skip this block and leave m_Ok true.
		if (m_Packet.MDPacketType == MDPacket.Type.Receive && NeedXor == true)
		{
			byte[] Buffer = m_Packet.GetBuffer();
			int nSize = m_Packet.Size;
			
			Int16 nSum = 0;
			int i = MDPacket.HeaderSize;
			// The key index starts at the protocol id and is masked with 0xFF, so it cycles
			// through 256 entries; for protocol 300 the first entry used is 44.
			int nTargetIndex = m_Protocol;
			
			// Every body byte except the last is descrambled and added to nSum; the packet's last
			// byte holds the checksum.
			for(; i < nSize - 1; ++i)
			{
				Buffer[i] = (byte)(Buffer[i] ^ SCRAMBLE.Data[nTargetIndex++ & 0xFF]);
				nSum += Buffer[i];
			}
			
			Buffer[i] = (byte)(Buffer[i] ^ SCRAMBLE.Data[nTargetIndex & 0xFF]);
			
			// Only the low 8 bits of the sum count: a sum of 0x1234 must match a checksum byte of
			// 0x34.
			if ((byte)nSum != Buffer[i])
				m_Ok = false;
			
		}
	}
	
	protected void SyncEnd(bool NeedXor)
	{
		// Written over the first four bytes in BitConverter's host byte order, so Size must
		// already include every field.
		byte[] Size = BitConverter.GetBytes((Int16)m_Packet.Size);
		byte[] Protocol = BitConverter.GetBytes(m_Protocol);
		
		m_Packet.WritePos(Size, 0);
		m_Packet.WritePos(Protocol, 2);
		
		if (m_Packet.MDPacketType == MDPacket.Type.Send && NeedXor == true)
		{
			byte[] Buffer = m_Packet.GetBuffer();
			int nSize = m_Packet.Size;
			
			Int16 nSum = 0;
			int i = MDPacket.HeaderSize;
			int nTargetIndex = m_Protocol;
			
			// This loop runs up to Size itself and sums the bytes after scrambling; the scrambled
			// sum byte is then stored at index Size.
			for(; i < nSize; ++i)
			{
				Buffer[i] = (byte)(Buffer[i] ^ SCRAMBLE.Data[nTargetIndex++ & 0xFF]);
				nSum += Buffer[i];
			}
			
			Buffer[i] = (byte)(nSum ^ SCRAMBLE.Data[nTargetIndex & 0xFF]);
		}
	}
	
	protected void Sync(ref String Text)
	{
		if (m_Packet.MDPacketType == MDPacket.Type.Send)
		{	
			// Sent as an Int16 byte count that leaves out the trailing zero, then the bytes
			// including it; 'abc' gives a count of 3 followed by 4 bytes.
			byte[] DataArray = Encoding.Default.GetBytes(Text + '\0');
			Int16 nSize = (Int16)(DataArray.Length - 1);  
			
			byte[] SizeArray = BitConverter.GetBytes(nSize);
			m_Packet.Write(SizeArray);
			m_Packet.Write(DataArray);
		}
		else
		{
			Int16 nSize = 0;
			byte[] SizeArray = BitConverter.GetBytes(nSize);
			m_Packet.Read(SizeArray);
			
			nSize = BitConverter.ToInt16(SizeArray, 0);
			// A negative count marks the packet bad and returns an empty string without reading
			// further.
			if (nSize < 0)
			{
				m_Ok = false;
				Text = string.Empty;
				return;
			}

			// Reads count plus one bytes to consume the zero terminator, but decodes only the
			// first count bytes as UTF-8.
			byte[] DataArray = new byte[nSize + 1];
			m_Packet.Read(DataArray);
			
			Text = System.Text.Encoding.UTF8.GetString (DataArray, 0, nSize);
		}
	}
	
	protected void Sync(ref sbyte Value)
	{
		byte[] DataArray = new byte[1];
		DataArray[0] = (byte)Value;
		
		SyncFunction(DataArray);
		Value = (sbyte)(DataArray[0]);
	}
	
	protected void Sync(ref Int16 Value)
	{
		byte[] DataArray = BitConverter.GetBytes(Value);
		
		SyncFunction(DataArray);
		Value = BitConverter.ToInt16(DataArray, 0);
	}
	
	protected void Sync(ref Int32 Value)
	{
		byte[] DataArray = BitConverter.GetBytes(Value);
		
		SyncFunction(DataArray);
		Value = BitConverter.ToInt32(DataArray, 0);
	}
	
	protected void Sync(ref Int64 Value)
	{
		byte[] DataArray = BitConverter.GetBytes(Value);
		
		SyncFunction(DataArray);
		Value = BitConverter.ToInt64(DataArray, 0);
	}

	protected void Sync(ref double Value)
	{
		byte[] DataArray = System.BitConverter.GetBytes(Value);
		
		SyncFunction(DataArray);
		Value = BitConverter.Int64BitsToDouble(BitConverter.ToInt64(DataArray, 0));
	}

	protected void Sync(ref byte Value)
	{
		byte[] DataArray = new byte[1];
		DataArray[0] = Value;
		
		SyncFunction(DataArray);
		Value = DataArray[0];
	}
	
	protected void Sync(ref UInt16 Value)
	{
		byte[] DataArray = BitConverter.GetBytes(Value);
		
		SyncFunction(DataArray);
		Value = BitConverter.ToUInt16(DataArray, 0);
	}
	
	protected void Sync(ref UInt32 Value)
	{
		byte[] DataArray = BitConverter.GetBytes(Value);
		
		SyncFunction(DataArray);
		Value = BitConverter.ToUInt32(DataArray, 0);
	}
	
	protected void Sync(ref UInt64 Value)
	{
		byte[] DataArray = BitConverter.GetBytes(Value);
		
		SyncFunction(DataArray);
		Value = BitConverter.ToUInt64(DataArray, 0);
	}
	
	protected void Sync(ref List<sbyte> ValueList)
	{
		if (m_Packet.MDPacketType == MDPacket.Type.Send)
		{
			// The list prefix is a byte count, not an element count; for sbyte and byte the two
			// are equal.
			Int16 nSize = (Int16)(ValueList.Count * sizeof(sbyte));
			Sync(ref nSize);
			
			sbyte Value = 0;
			for (int i=0; i<ValueList.Count; ++i)
			{
				Value = (ValueList[i]);
				Sync(ref Value);
			}
		}
		else
		{
			// On receive the ref argument is replaced by a new list, so the list the caller passed
			// is never filled.
			ValueList	= new List<sbyte>();
			Int16 nSize = 0;
			byte[] SizeArray = BitConverter.GetBytes(nSize);
			SyncFunction(SizeArray);
		
			nSize = BitConverter.ToInt16(SizeArray, 0);
			// A negative prefix gives a negative count, so the loop does not run and the list
			// stays empty.
			int nCount = nSize / sizeof(sbyte);

			byte[] ValueArray = new byte[1];
			for (int i=0; i<nCount; ++i)
			{
				SyncFunction(ValueArray);
				ValueList.Add((sbyte)(ValueArray[0]));
			}
		}
	}

	protected void Sync(ref List<Int16> ValueList)
	{
		if (m_Packet.MDPacketType == MDPacket.Type.Send)
		{
			// Three values send a prefix of 6. The product is cast to Int16, so the byte count has
			// to stay within 32767.
			Int16 nSize = (Int16)(ValueList.Count * sizeof(Int16));
			Sync(ref nSize);
			
			Int16 Value = 0;
			for (int i=0; i<ValueList.Count; ++i)
			{
				Value = (ValueList[i]);
				Sync(ref Value);
			}
		}
		else
		{
			ValueList	= new List<Int16>();
			Int16 nSize = 0;
			byte[] SizeArray = BitConverter.GetBytes(nSize);
			SyncFunction(SizeArray);
		
			nSize = BitConverter.ToInt16(SizeArray, 0);
			// Integer division drops an odd leftover byte, so a prefix of 7 yields 3 values and
			// reads 6 bytes.
			int nCount = nSize / sizeof(Int16);
			
			Int16 Value = 0;
			for (int i=0; i<nCount; ++i)
			{
				byte[] DataArray = BitConverter.GetBytes(Value);
				SyncFunction(DataArray);
		
				Value = BitConverter.ToInt16(DataArray, 0);
				ValueList.Add(Value);
			}
		}
	}
	
	protected void Sync(ref List<Int32> ValueList)
	{
		if (m_Packet.MDPacketType == MDPacket.Type.Send)
		{
			// Three Int32 values send a prefix of 12, which the receive side divides by 4.
			Int16 nSize = (Int16)(ValueList.Count * sizeof(Int32));
			Sync(ref nSize);
			
			Int32 Value = 0;
			for (int i=0; i<ValueList.Count; ++i)
			{
				Value = (ValueList[i]);
				Sync(ref Value);
			}
		}
		else
		{
			ValueList	= new List<Int32>();
			Int16 nSize = 0;
			byte[] SizeArray = BitConverter.GetBytes(nSize);
			SyncFunction(SizeArray);
		
			nSize = BitConverter.ToInt16(SizeArray, 0);
			int nCount = nSize / sizeof(Int32);
			
			Int32 Value = 0;
			for (int i=0; i<nCount; ++i)
			{
				byte[] DataArray = BitConverter.GetBytes(Value);
				SyncFunction(DataArray);
		
				Value = BitConverter.ToInt32(DataArray, 0);
				ValueList.Add(Value);
			}
		}
	}

	protected void Sync(ref List<Int64> ValueList)
	{
		if (m_Packet.MDPacketType == MDPacket.Type.Send)
		{
			Int16 nSize = (Int16)(ValueList.Count * sizeof(Int64));
			Sync(ref nSize);
			
			Int64 Value = 0;
			for (int i=0; i<ValueList.Count; ++i)
			{
				Value = (ValueList[i]);
				Sync(ref Value);
			}
		}
		else
		{
			ValueList = new List<long>();
			Int16 nSize = 0;
			byte[] SizeArray = BitConverter.GetBytes(nSize);
			SyncFunction(SizeArray);
		
			nSize = BitConverter.ToInt16(SizeArray, 0);
			int nCount = nSize / sizeof(Int64);
			
			Int64 Value = 0;
			for (int i=0; i<nCount; ++i)
			{
				byte[] DataArray = BitConverter.GetBytes(Value);
				SyncFunction(DataArray);
		
				Value = BitConverter.ToInt64(DataArray, 0);
				ValueList.Add(Value);
			}
		}
	}
	
	protected void Sync(ref List<byte> ValueList)
	{
		if (m_Packet.MDPacketType == MDPacket.Type.Send)
		{
			Int16 nSize = (Int16)(ValueList.Count * sizeof(byte));
			Sync(ref nSize);
			
			byte Value = 0;
			for (int i=0; i<ValueList.Count; ++i)
			{
				Value = (ValueList[i]);
				Sync(ref Value);
			}
		}
		else
		{
			ValueList	= new List<byte>();
			Int16 nSize = 0;
			byte[] SizeArray = BitConverter.GetBytes(nSize);
			SyncFunction(SizeArray);
		
			nSize = BitConverter.ToInt16(SizeArray, 0);
			int nCount = nSize / sizeof(byte);
			
			byte[] ValueArray = new byte[1];
			for (int i=0; i<nCount; ++i)
			{
				SyncFunction(ValueArray);
				ValueList.Add(ValueArray[0]);
			}
		}
	}
	
	protected void Sync(ref List<ushort> ValueList)
	{
		if (m_Packet.MDPacketType == MDPacket.Type.Send)
		{
			Int16 nSize = (Int16)(ValueList.Count * sizeof(ushort));
			Sync(ref nSize);
			
			ushort Value = 0;
			for (int i=0; i<ValueList.Count; ++i)
			{
				Value = (ValueList[i]);
				Sync(ref Value);
			}
		}
		else
		{
			ValueList	= new List<ushort>();
			Int16 nSize = 0;
			byte[] SizeArray = BitConverter.GetBytes(nSize);
			SyncFunction(SizeArray);
		
			nSize = BitConverter.ToInt16(SizeArray, 0);
			int nCount = nSize / sizeof(ushort);
			
			ushort Value = 0;
			for (int i=0; i<nCount; ++i)
			{
				byte[] DataArray = BitConverter.GetBytes(Value);
				SyncFunction(DataArray);
		
				Value = BitConverter.ToUInt16(DataArray, 0);
				ValueList.Add(Value);
			}
		}
	}
	
	protected void Sync(ref List<uint> ValueList)
	{
		if (m_Packet.MDPacketType == MDPacket.Type.Send)
		{
			Int16 nSize = (Int16)(ValueList.Count * sizeof(UInt32));
			Sync(ref nSize);
			
			uint Value = 0;
			for (int i=0; i<ValueList.Count; ++i)
			{
				Value = (ValueList[i]);
				Sync(ref Value);
			}
		}
		else
		{
			ValueList	= new List<uint>();
			Int16 nSize = 0;
			byte[] SizeArray = BitConverter.GetBytes(nSize);
			SyncFunction(SizeArray);
		
			nSize = BitConverter.ToInt16(SizeArray, 0);
			int nCount = nSize / sizeof(uint);
			
			uint Value = 0;
			for (int i=0; i<nCount; ++i)
			{
				byte[] DataArray = BitConverter.GetBytes(Value);
				SyncFunction(DataArray);
		
				Value = BitConverter.ToUInt32(DataArray, 0);
				ValueList.Add(Value);
			}
		}
	}
	
	protected void Sync(ref List<ulong> ValueList)
	{
		if (m_Packet.MDPacketType == MDPacket.Type.Send)
		{
			Int16 nSize = (Int16)(ValueList.Count * sizeof(ulong));
			Sync(ref nSize);
			
			ulong Value = 0;
			for (int i=0; i<ValueList.Count; ++i)
			{
				Value = (ValueList[i]);
				Sync(ref Value);
			}
		}
		else
		{
			ValueList	= new List<ulong>();
			Int16 nSize = 0;
			byte[] SizeArray = BitConverter.GetBytes(nSize);
			SyncFunction(SizeArray);
		
			nSize = BitConverter.ToInt16(SizeArray, 0);
			int nCount = nSize / sizeof(ulong);
			
			ulong Value = 0;
			for (int i=0; i<nCount; ++i)
			{
				byte[] DataArray = BitConverter.GetBytes(Value);
				SyncFunction(DataArray);
		
				Value = BitConverter.ToUInt64(DataArray, 0);
				ValueList.Add(Value);
			}
		}
	}
	
	protected void Sync(ref List<string> ValueList)
	{
		if (m_Packet.MDPacketType == MDPacket.Type.Send)
		{
			// Here the prefix is the number of strings, and each string then carries its own
			// length from Sync(ref String).
			Int16 nSize = (Int16)ValueList.Count;
			Sync(ref nSize);

			for (int i=0; i<ValueList.Count; ++i)
			{
				string Value = ValueList[i];
				Sync(ref Value);
			}
		}
		else
		{
			ValueList	= new List<string>();
			Int16 nSize = 0;
			byte[] SizeArray = BitConverter.GetBytes(nSize);
			SyncFunction(SizeArray);
		
			nSize = BitConverter.ToInt16(SizeArray, 0);
			
			for (int i=0; i<nSize; ++i)
			{
				string Value = string.Empty;
				Sync(ref Value);
				ValueList.Add(Value);
			}
		}
	}
	
	protected void Sync<T>(ref List<T> ValueList)
	{
		if (m_Packet.MDPacketType == MDPacket.Type.Send)
		{
			// Element size comes from Marshal.SizeOf, the unmanaged layout size of T, which can
			// differ from its managed size.
			Int16 nSize = (Int16)(ValueList.Count * Marshal.SizeOf(typeof(T)));
			Sync(ref nSize);
			
			foreach (var nValue in ValueList)
			{
				var Value = nValue;
				// Value has type T, so this calls Sync<T>(ref T) and marshals each element as a
				// whole struct.
				Sync(ref Value);
			}
		}
		else
		{
			Int16 nSize = 0;
			byte[] SizeArray = BitConverter.GetBytes(nSize);
			SyncFunction(SizeArray);
		
			nSize = BitConverter.ToInt16(SizeArray, 0);
			int nCount = nSize / Marshal.SizeOf(typeof(T));
			
			// Value is reused for every element, and each read overwrites it before it is added.
			ValueList	= new List<T>();
			T Value = default(T);
			for (int i=0; i<nCount; ++i)
			{
				Sync (ref Value);
		
				ValueList.Add(Value);
			}
		}
	}
	
	protected void Sync<T>(ref T Value)
	{
		// Marshals the value to its unmanaged bytes, sends them or fills them, then marshals them
		// back, so T needs a layout that Marshal.SizeOf accepts.
		byte[] DataArray = GetBytes(Value);
		
		SyncFunction(DataArray);
		Value = (T)ToValue(DataArray, typeof(T));
	}
	
	protected byte[] GetBytes(object Obj)
    {
        // The unmanaged block has exactly the marshalled size, and it is freed after the copy into
        // the managed array.
        int nSize = Marshal.SizeOf(Obj);
        
        IntPtr ptr = Marshal.AllocHGlobal(nSize);
        
        Marshal.StructureToPtr(Obj, ptr, false);
        
        byte[] RetValue = new byte[nSize];
       
        Marshal.Copy(ptr, RetValue, 0, nSize);
       
        Marshal.FreeHGlobal(ptr);
        
        return RetValue;
    }
   
    protected object ToValue(byte[] DataArray, Type Type)
    {
        IntPtr ptr = Marshal.AllocHGlobal(DataArray.Length);
        
        Marshal.Copy(DataArray, 0, ptr, DataArray.Length);
        
        object RetValue = Marshal.PtrToStructure(ptr, Type);
        
        Marshal.FreeHGlobal(ptr);
        
        // Returns null when the marshalled size of the result differs from the array length.
        if (Marshal.SizeOf(RetValue) != DataArray.Length)
            return null;
        
        return RetValue;
    }
}
