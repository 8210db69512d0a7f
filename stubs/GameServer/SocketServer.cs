// Stand-in for the game's socket server: TCP on 127.0.0.1, frames read and written with the game's own
// message classes (XProtocol over MDPacket); it logs every message and answers a login.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace GameServer
{
    public partial class Server
    {
        /// <summary>rs_login_failed reasons.</summary>
        public const sbyte LoginEmptyNickname = 1, LoginWrongKey = 2;

        public int SocketPort { get; set; }   // set before Start for a fixed port; 0 = a free one

        readonly List<XProtocol> m_SocketLog = new List<XProtocol>();
        readonly List<TcpClient> m_Clients = new List<TcpClient>();
        TcpListener m_SocketListener;

        /// <summary>A copy of the messages received on the socket so far, oldest first.</summary>
        public List<XProtocol> SocketMessages { get { lock (Sync) return new List<XProtocol>(m_SocketLog); } }

        /// <summary>The userkey the client computes from a nickname: the sum of (byte + 10^i) over its bytes.</summary>
        public static uint NicknameKey(string nickname)
        {
            byte[] bytes = System.Text.Encoding.Default.GetBytes(nickname);
            uint sum = 0;
            for (int i = 0; i < bytes.Length; i++)
                sum += (uint)(bytes[i] + Math.Pow(10, i));
            return sum;
        }

        void StartSocket()
        {
            m_SocketListener = new TcpListener(IPAddress.Loopback, SocketPort);
            m_SocketListener.Start();
            SocketPort = ((IPEndPoint)m_SocketListener.LocalEndpoint).Port;
            new Thread(AcceptLoop) { IsBackground = true, Name = "GameServer socket" }.Start();
        }

        void StopSocket()
        {
            if (m_SocketListener == null) return;
            m_SocketListener.Stop();
            m_SocketListener = null;
            lock (Sync)
            {
                foreach (TcpClient c in m_Clients) c.Close();
                m_Clients.Clear();
            }
        }

        void AcceptLoop()
        {
            TcpListener listener = m_SocketListener;
            while (true)
            {
                TcpClient client;
                try { client = listener.AcceptTcpClient(); }
                catch (Exception) { return; }          // stopped
                lock (Sync) m_Clients.Add(client);
                new Thread(() => ClientLoop(client)) { IsBackground = true, Name = "GameServer client" }.Start();
            }
        }

        // One frame after another: u16 size (header included), i16 protocol id, body.
        void ClientLoop(TcpClient client)
        {
            try
            {
                NetworkStream stream = client.GetStream();
                byte[] frame = new byte[MDPacket.MaxSize];
                while (true)
                {
                    stream.ReadExactly(frame, 0, 2);
                    int size = frame[0] | frame[1] << 8;
                    if (size < MDPacket.HeaderSize) return;
                    stream.ReadExactly(frame, 2, size - 2);

                    MDPacket packet = new MDPacket(frame, 0, size);
                    XProtocol message = NetworkSession.CreateMessage(packet.Protocol);
                    if (message == null) { Console.Error.WriteLine("GameServer: unknown protocol " + packet.Protocol); continue; }
                    rq_login login = message as rq_login;
                    if (login != null) { login.passcode = new sbyte[32]; login.key = new ushort[2]; }   // fixed arrays, no count on the wire
                    message.ProcessPacket(packet);
                    lock (Sync) m_SocketLog.Add(message);

                    XProtocol answer = Answer(message);
                    if (answer == null) continue;
                    MDPacket reply = new MDPacket();
                    answer.ProcessPacket(reply);
                    stream.Write(reply.GetBuffer(), 0, reply.Size);
                }
            }
            catch (Exception e) when (e is IOException || e is ObjectDisposedException || e is EndOfStreamException) { }   // closed
            catch (Exception e) { Console.Error.WriteLine("GameServer: " + e); }
            finally
            {
                lock (Sync) m_Clients.Remove(client);
                client.Close();
            }
        }

        // A login is refused for an empty nickname or a userkey that is not the nickname's key.
        static XProtocol Answer(XProtocol message)
        {
            rq_login login = message as rq_login;
            if (login == null) return null;
            if (string.IsNullOrEmpty(login.NickName)) return new rs_login_failed { reason = LoginEmptyNickname };
            if (login.userkey != NicknameKey(login.NickName)) return new rs_login_failed { reason = LoginWrongKey };
            return new rs_login_ok { items = new List<int>() };
        }
    }
}
