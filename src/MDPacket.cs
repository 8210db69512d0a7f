using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MDPacketQueue
{
	private Queue<MDPacket>	m_Queue = new Queue<MDPacket> ();
	
	public bool Empty {get {return m_Queue.Count == 0 ? true : false;}}
	
	/// <summary>
	/// Queue.Dequeue throws on an empty queue, so check Empty first.
	/// </summary>
	public MDPacket Dequeue()
	{
		return m_Queue.Dequeue ();
	}

	public void Enqueue(byte[] Buffer, int Offset, int Size)
	{
		// The MDPacket constructor copies the bytes, so the queued packet survives the socket
		// buffer being reused.
		m_Queue.Enqueue (new MDPacket (Buffer, Offset, Size));
	}
}

public class MDPacketHandler {
	public delegate void ProtocolFunc(XProtocol Protocol);
	
	private Dictionary<short, ProtocolFunc>	m_Map = new Dictionary<short, ProtocolFunc>();

	public class EventFunc
	{
		public event ProtocolFunc eventFunc;
	}

	public void AddFunction(short Protocol, ProtocolFunc Func)
	{
		// The first handler registered for a protocol id stays; later ones are ignored without an
		// error.
		if (m_Map.ContainsKey(Protocol) == false)
			m_Map.Add (Protocol, Func);
	}
	
	public void RemoveFunction(short Protocol)
	{
		m_Map.Remove (Protocol);	
	}
	
	public ProtocolFunc GetFunction(short Protocol)
	{
		ProtocolFunc	Func = null;
		if (m_Map.ContainsKey(Protocol) == true)
			Func = m_Map[Protocol];
		
		// This is null when no handler is registered for the id.
		return Func;
	}
	
}

/// <summary>
/// One socket frame: u16 size (the whole frame, header included), i16 protocol id, then the body.
/// A send packet is filled by XProtocol.Sync from offset 4 and gets its header in SyncEnd; a
/// receive packet holds a copy of one frame and is read from offset 4.
/// </summary>
public class MDPacket
{
	public enum Type
	{
		Send,
		Receive
	}

	public const int HeaderSize = 4;
	public const int MaxSize = 16384;

	private byte[]	m_Buffer;
	private int		m_Size;
	/// <summary>
	/// Reads and writes start after the 4-byte header.
	/// </summary>
	private int		m_Pos = HeaderSize;

	public Type MDPacketType {get; private set;}

	public int Size {get {return m_Size;}}

	public MDPacket ()
	{
		MDPacketType = Type.Send;
		m_Buffer = new byte[MaxSize];
		// A send packet starts as a bare header and grows as fields are written, up to MaxSize.
		m_Size = HeaderSize;
	}

	public MDPacket (byte[] Buffer, int Offset, int Size)
	{
		MDPacketType = Type.Receive;
		// A receive packet is exactly one frame long, so Read past its end throws instead of
		// returning stale data.
		m_Buffer = new byte[Size];
		Array.Copy (Buffer, Offset, m_Buffer, 0, Size);
		m_Size = Size;
	}

	public byte[] GetBuffer()
	{
		return m_Buffer;
	}

	/// <summary>
	/// Fills Data from the cursor and moves past it; the buffer is the frame, so reading beyond it throws.
	/// </summary>
	public void Read(byte[] Data)
	{
		Array.Copy (m_Buffer, m_Pos, Data, 0, Data.Length);
		m_Pos += Data.Length;
	}

	/// <summary>
	/// Appends Data at the cursor; the frame grows to cover it.
	/// </summary>
	public void Write(byte[] Data)
	{
		Array.Copy (Data, 0, m_Buffer, m_Pos, Data.Length);
		m_Pos += Data.Length;

		if (m_Pos > m_Size)
			m_Size = m_Pos;
	}

	/// <summary>
	/// Overwrites bytes at Pos without moving the cursor (SyncEnd writes the header this way).
	/// </summary>
	public void WritePos(byte[] Data, int Pos)
	{
		Array.Copy (Data, 0, m_Buffer, Pos, Data.Length);
	}

	/// <summary>
	/// BitConverter uses machine byte order; on little-endian hosts this matches the little-endian
	/// size read in AsyncTCPSocket.
	/// </summary>
	public short Protocol {get {return BitConverter.ToInt16 (m_Buffer, 2);}}
}
