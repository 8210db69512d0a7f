// Stand-in for the game's web and socket server: the command line (`dotnet run --project stubs/GameServer -- --port N [--socket N] [--seed S] [--tables DIR] [--patch DIR]`).
using System;
using System.Threading;

namespace GameServer
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            int port = 0, seed = 1, socket = 0;
            string tables = null, patch = null;
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                switch (args[i])
                {
                    case "--port": port = int.Parse(args[i + 1]); break;
                    case "--seed": seed = int.Parse(args[i + 1]); break;
                    case "--socket": socket = int.Parse(args[i + 1]); break;
                    case "--tables": tables = args[i + 1]; break;
                    case "--patch": patch = args[i + 1]; break;
                    default: Console.Error.WriteLine("usage: GameServer [--port N] [--socket N] [--seed S] [--tables DIR] [--patch DIR]"); return 2;
                }
            }
            Server server = new Server(tables, patch) { Seed = seed, SocketPort = socket };
            server.Start(port);
            Console.WriteLine("GameServer listening on " + server.Url + " and socket port " + server.SocketPort + " (tables " + server.TablesPath + ", seed " + seed + ")");
            ManualResetEvent quit = new ManualResetEvent(false);
            Console.CancelKeyPress += (s, e) => { e.Cancel = true; quit.Set(); };
            AppDomain.CurrentDomain.ProcessExit += (s, e) => quit.Set();
            quit.WaitOne();
            server.Stop();
            return 0;
        }
    }
}
