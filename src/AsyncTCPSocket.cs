/*
 * Wraps a TCP socket in the asynchronous Begin/End socket calls and splits the incoming byte
 * stream into packets that each start with a length. Connect starts a connection; its callback
 * stores the socket in m_Listen and starts the receive loop. Each ReceiveCallback cuts whole
 * packets out of m_Buffer, hands them to the callback set by SetPacketCallback, and posts the next
 * read. m_Socket and m_Listen are inherited from CSocket. Disconnect and failed reads end in
 * DisconnectCallback or ReConnect, which raise events carrying _IP and _iPort.
 */
using System;
using System.Net.Sockets;
using UnityEngine;

public sealed class AsyncTCPSocket : CSocket
{
	#region Event
	public delegate void DisconnectEvent();
	public delegate void ForwardConnectEvent(string IP, int iPort);

	public event DisconnectEvent ServerDisconnectEvent;
	public event ForwardConnectEvent ServerForwardEvent;
	public event ForwardConnectEvent ReConnectEvent;
	#endregion

	#region Delegate
	public delegate void PacketCallback(byte[] Buffer, int Offset, int Size);
	#endregion

	#region Property
	public String _IP{get; set;}
	public int _iPort{get; set;}
	#endregion

	/// <summary>
	/// Number of bytes held in m_Buffer, counted from index 0; the next read appends at this
	/// offset.
	/// </summary>
	private int m_ReceivedSize = 0;
	/// <summary>
	/// Start of the first unprocessed packet in m_Buffer while parsing; set back to 0 once the
	/// leftover bytes are moved to the front.
	/// </summary>
	private int m_FinalOffset = 0;
    private int m_iReconnectCount = 0;
	private byte[] m_Buffer = new byte[16384];
	private PacketCallback	m_PacketCallbackFunc;
	
	public AsyncTCPSocket() : base (ProtocolType.Tcp)
	{
	}
	
	#region CSocket Method
	override
	public void Connect(String IP, int Port)
	{
		try
		{
			if (m_Socket != null)
			{
				m_Socket.BeginConnect(IP, Port, new AsyncCallback(ConnectCallback), m_Socket);
				Debug.Log ("Current IP = " + IP);
				Debug.Log ("Current Port = " + Port.ToString());
			}
		}
		catch (SocketException Exp)
		{
			Debug.Log (Exp.Message);
		}
	}

	override
	public void Send(byte[] Buffer, int Size)
	{
		try {
			if (m_Socket.Connected == true)
			{
				m_Socket.BeginSend (Buffer, 0, Size, SocketFlags.None, new AsyncCallback (SendCallback), m_Socket);
			}
		}
		catch (SocketException e) {
	 		Debug.Log(e.Message);
		}
	}
	
	override
	public void Receive()
	{
		// Reads into the free tail of m_Buffer after the bytes already held, so a partial packet
		// from the last read is kept. It uses m_Listen, which only ConnectCallback sets, so a
		// connect has to finish first.
		m_Listen.BeginReceive(m_Buffer, m_ReceivedSize, m_Buffer.Length - m_ReceivedSize, SocketFlags.None, new AsyncCallback(ReceiveCallback), m_Listen);
	}	
	
	override
	public void Disconnect()
	{
		if (m_Socket != null)
		{			
			if (m_Socket.Connected == true)
				m_Socket.Shutdown(SocketShutdown.Both);
			
			// Passing true lets the socket be reused; the events are raised in DisconnectCallback.
			m_Socket.BeginDisconnect(true, new AsyncCallback(DisconnectCallback), m_Socket);
		}
	}

	public bool IsConnected()
	{
			return m_Socket.Connected;
	}
	#endregion
	
	public void SetPacketCallback(PacketCallback Callback)
	{
		m_PacketCallbackFunc = Callback;	
	}
	
	#region Callback
	private void ConnectCallback(IAsyncResult AsyncResult)
	{
		Socket AsyncSocket = (Socket)AsyncResult.AsyncState;
		
		try
		{
			AsyncSocket.EndConnect(AsyncResult);
			m_Listen = AsyncSocket;
		}
		catch (SocketException e)
		{
			Debug.Log (e.Message);
			return;
		}

		Receive();
		Debug.Log ("GameServer Connect");
		Debug.Log ("Start to Receive");
	}

	private void SendCallback(IAsyncResult AsyncResult)
	{
		Socket AsyncSocket = (Socket)AsyncResult.AsyncState;

		try
		{
			AsyncSocket.EndSend(AsyncResult);
		}
		catch (SocketException e)
		{
			Debug.Log (e.Message);
		}
		catch (ObjectDisposedException e)
		{
			Debug.Log (e.Message);
		}
	}

	private void ReceiveCallback(IAsyncResult AsyncResult)
	{
		try
		{
			Socket AsyncSocket = (Socket)AsyncResult.AsyncState;
			int iReceived = AsyncSocket.EndReceive(AsyncResult);
			m_ReceivedSize	+= iReceived;
			
			// A read of zero bytes is the peer's close, also with part of a packet still buffered.
			if (iReceived == 0)
			{
				Disconnect ();
				return;	
			}

			// With 2 or fewer bytes held, nothing is parsed and reading simply continues.
			if(m_ReceivedSize > 2)
			{
				bool bContinue = true;

				while(bContinue == true && (m_ReceivedSize - m_FinalOffset) >= 2)
				{
					// Two-byte little-endian size of the whole packet; bytes 0x0A,0x00 give 10.
					int iPacketSize = m_Buffer[m_FinalOffset] | m_Buffer[m_FinalOffset + 1] << 8;

					// Every packet carries a size and a protocol header and must fit into the receive buffer.
					if(iPacketSize < MDPacket.HeaderSize || iPacketSize > m_Buffer.Length)
					{
						// Buffered data is dropped before closing, because a bad size leaves no
						// way to find the next packet.
						m_ReceivedSize = 0;
						m_FinalOffset = 0;
						Disconnect ();
						return;
					}

					// Example: 10 bytes are held and the first packet is 6 bytes. The callback
					// gets offset 0 and size 6, and m_FinalOffset becomes 6. If the next size is
					// 8, only 4 bytes remain, so the loop stops.
					if(iPacketSize <= (m_ReceivedSize - m_FinalOffset))
					{
						if(m_PacketCallbackFunc != null)
							m_PacketCallbackFunc(m_Buffer, m_FinalOffset, iPacketSize);

						m_FinalOffset = m_FinalOffset + iPacketSize;

						if(m_FinalOffset == m_ReceivedSize)
						{
							bContinue = false;
							m_ReceivedSize = 0;
							m_FinalOffset = 0;
							Array.Clear(m_Buffer, m_FinalOffset, iPacketSize);
						}
						else
						{

						}
					}
					else
					{
						bContinue = false;
					}
				}

				if(m_FinalOffset > 0)
				{
					int iRemain = m_ReceivedSize - m_FinalOffset;
					// In the example, the 4 leftover bytes move to index 0 and m_ReceivedSize
					// becomes 4.
					Buffer.BlockCopy(m_Buffer, m_FinalOffset, m_Buffer, 0, iRemain);
					m_ReceivedSize = iRemain;
					m_FinalOffset = 0;
				}
			}

			Receive();

		}
		catch (SocketException e)
		{
			Debug.Log (e.Message);
			ReConnect ();
		}
	}

	public void ReConnect()
	{
        // Without a ReConnectEvent subscriber nothing happens, and the socket stays open.
        if(ReConnectEvent != null)
        {
            m_Socket.Close();
            m_Socket = null;

            ReConnectEvent(_IP, _iPort);
        }
    }

	private void DisconnectCallback(IAsyncResult AsyncResult)
	{
		Socket	AsyncSocket = (Socket)AsyncResult.AsyncState;
		
		try
		{
			AsyncSocket.EndDisconnect(AsyncResult);
			Debug.Log ("Disconnected");
		}
		catch (SocketException Exp)
		{
			Debug.Log (Exp.Message);
		}

		// This is raised even when EndDisconnect threw; ServerForwardEvent subscribers then get
		// the closed socket's stored address.
		if (ServerDisconnectEvent != null)
			ServerDisconnectEvent ();
		
		if (ServerForwardEvent != null)
		{
			AsyncSocket.Close();
			AsyncSocket = null;

			ServerForwardEvent(_IP, _iPort);
		}
	}
	#endregion
}
