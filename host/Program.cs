// The console start: dotnet run --project host [-- SceneName] [--server URL [--socket PORT]] [--data DIR]
// Loads the scene (default IntroScene), then reads typed commands from standard input, one a line:
// click <name>, type <name> <text>, wait <seconds>, show, quit. After each command it prints the
// game's log lines and what the labels newly show. Between commands no time passes.
using System;
using System.Text;

namespace Host
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            Console.OutputEncoding = Encoding.UTF8;
            string scene = "IntroScene", server = null, data = null;
            int socket = 15000;
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == "--server" && i + 1 < args.Length) server = args[++i];
                else if (args[i] == "--data" && i + 1 < args.Length) data = args[++i];
                else if (args[i] == "--socket" && i + 1 < args.Length) socket = int.Parse(args[++i]);
                else if (args[i] == "--") continue;
                else if (args[i].StartsWith("--"))
                {
                    Console.Error.WriteLine("usage: host [SceneName] [--server URL [--socket PORT]] [--data DIR]");
                    return 2;
                }
                else scene = args[i];
            }

            using (Game game = Game.Start(scene, data, server, socket))
            {
                Console.WriteLine("server: " + game.ServerUrl + "  data: " + game.DataDir);
                Console.Write(game.Report());
                string line;
                while (!game.HasQuit && (line = Console.ReadLine()) != null)
                    Console.Write(game.Execute(line));
            }
            return 0;
        }
    }
}
