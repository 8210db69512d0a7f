/*
 * Abstract base that opens an IPv4 stream socket with address reuse enabled, leaving connecting,
 * sending, receiving and disconnecting to subclasses.
 */
using System;
using System.Net.Sockets;
public abstract class CSocket
{
    protected Socket m_Socket;
    protected Socket m_Listen;

    protected CSocket(ProtocolType Type)
    {
        m_Socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, Type);
        m_Socket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
    }
    public void Close()
    {
        // m_Socket is protected, so a subclass may replace or clear it; this check avoids calling
        // Close on null.
        if (m_Socket != null)
            m_Socket.Close();
    }

    public abstract void Connect(string IP, int Port);
    public abstract void Send(byte[] Buffer, int Length);
    public abstract void Receive();
    public abstract void Disconnect();
}
