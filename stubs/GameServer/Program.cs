// Stand-in for the game's server: the console start, `dotnet run --project stubs/GameServer [content root or settings file]`; Ctrl+C or SIGTERM stops it.
using System;
using System.Threading;

namespace GameServer
{
	static class Program
	{
		static void Main(string[] args)
		{
			Server server = Server.Start(-1, args.Length > 0 ? args[0] : null);
			Console.WriteLine("Game server stand-in listening on port " + server.Port);
			ManualResetEventSlim stop = new ManualResetEventSlim();
			Console.CancelKeyPress += (s, e) => { e.Cancel = true; stop.Set(); };
			AppDomain.CurrentDomain.ProcessExit += (s, e) => stop.Set();
			stop.Wait();
			server.Stop();
		}
	}
}
