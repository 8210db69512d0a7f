using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The game-server socket session. Frames arrive on a socket thread and are queued under a lock;
/// Update rebuilds each as the message class of its protocol id and hands it to the function
/// registered in PacketHandler for that id, on the main thread.
/// </summary>
public class NetworkSession : Singleton<NetworkSession>
{
	private AsyncTCPSocket		m_Socket;
	private MDPacketQueue		m_Queue = new MDPacketQueue ();
	private object				m_QueueLock = new object ();
	private bool				m_ReConnect;

	public MDPacketHandler PacketHandler {get; private set;}

	// Every message class by its protocol id (each sets m_Protocol in its constructor).
	private static readonly Dictionary<short, Type> s_Messages = MessageTypes ();

	/// <summary>
	/// A new, empty message of the class that has this protocol id; null for an unknown id.
	/// </summary>
	public static XProtocol CreateMessage(short Protocol)
	{
		Type MessageType;
		return s_Messages.TryGetValue (Protocol, out MessageType) ? (XProtocol)Activator.CreateInstance (MessageType) : null;
	}

	private static Dictionary<short, Type> MessageTypes()
	{
		Dictionary<short, Type> Map = new Dictionary<short, Type> ();
		foreach (Type T in typeof(XProtocol).Assembly.GetTypes ())
		{
			if (T.IsSubclassOf (typeof(XProtocol)) && !T.IsAbstract && T.GetConstructor (Type.EmptyTypes) != null)
				Map[((XProtocol)Activator.CreateInstance (T)).m_Protocol] = T;
		}
		return Map;
	}

	/// <summary>
	/// Makes a fresh socket, closing any earlier one. With ReConnect, a socket error makes a new
	/// socket and connects again to the same address.
	/// </summary>
	public void Initialize(bool ReConnect)
	{
		Close ();

		m_ReConnect = ReConnect;
		if (PacketHandler == null)
			PacketHandler = new MDPacketHandler ();

		m_Socket = new AsyncTCPSocket ();
		m_Socket.SetPacketCallback (OnPacketReceived);
		if (m_ReConnect == true)
			m_Socket.ReConnectEvent += OnReConnect;
	}

	public void Connect(string IP, int Port)
	{
		m_Socket._IP = IP;
		m_Socket._iPort = Port;
		m_Socket.Connect (IP, Port);
	}

	/// <summary>
	/// Makes a request and an empty send packet; false (and nothing made) while not connected.
	/// </summary>
	public bool OnRQ_PacketCreate<T>(out T Packet, out MDPacket Md) where T : XProtocol, new()
	{
		Packet = null;
		Md = null;

		if (m_Socket == null || m_Socket.IsConnected () == false)
			return false;

		Packet = new T ();
		Md = new MDPacket ();
		return true;
	}

	/// <summary>
	/// Writes the request into its packet through Sync and sends the whole frame.
	/// </summary>
	public void OnRQ_PacketSend<T>(T Packet, MDPacket Md) where T : XProtocol
	{
		Packet.ProcessPacket (Md);
		m_Socket.Send (Md.GetBuffer (), Md.Size);
	}

	// Socket thread.
	private void OnPacketReceived(byte[] Buffer, int Offset, int Size)
	{
		lock (m_QueueLock)
		{
			m_Queue.Enqueue (Buffer, Offset, Size);
		}
	}

	// Socket thread; the old socket is already closed.
	private void OnReConnect(string IP, int Port)
	{
		Initialize (m_ReConnect);
		Connect (IP, Port);
	}

	void Update()
	{
		while (true)
		{
			MDPacket Packet = null;
			lock (m_QueueLock)
			{
				if (m_Queue.Empty == true)
					break;
				Packet = m_Queue.Dequeue ();
			}

			MDPacketHandler.ProtocolFunc Func = PacketHandler.GetFunction (Packet.Protocol);
			XProtocol Message = CreateMessage (Packet.Protocol);
			if (Func != null && Message != null)
			{
				Message.ProcessPacket (Packet);
				Func (Message);
			}
			else
				Debug.Log ("NetworkSession: no handler for protocol " + Packet.Protocol);
		}
	}

	private void Close()
	{
		if (m_Socket != null)
			m_Socket.Close ();
		m_Socket = null;
	}

	void OnDestroy()
	{
		Close ();
	}

	protected override void OnApplicationQuit()
	{
		Close ();
		base.OnApplicationQuit ();
	}
}
