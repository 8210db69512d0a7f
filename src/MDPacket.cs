using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MDPacketQueue
{
	private Queue<MDPacket>	m_Queue = new Queue<MDPacket> ();
	
	public bool Empty {get {return m_Queue.Count == 0 ? true : false;}}
	
	public MDPacket Dequeue()
	{
		return m_Queue.Dequeue ();
	}

	public void Enqueue(byte[] Buffer, int Offset, int Size)
	{
		m_Queue.Enqueue (new MDPacket (Buffer, Offset, Size));
	}
}

public class MDPacketHandler {
	public delegate void ProtocolFunc(MDPacket Packet);
	
	private Dictionary<short, ProtocolFunc>	m_Map = new Dictionary<short, ProtocolFunc>();

	public class EventFunc
	{
		public event ProtocolFunc eventFunc;
	}

	public void AddFunction(short Protocol, ProtocolFunc Func)
	{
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
		
		return Func;
	}
	
}
