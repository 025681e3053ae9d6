// Part of the stand-in game server (stubs/GameServer): options, start and stop.
// Run: dotnet run --project stubs/GameServer -- [--port 7100] [--http-port 7101] [--rival-password rival]
//      [--min-client-version N] [--message TEXT]
// In-process (tests): var server = GameServer.Server.Start(new GameServer.Options { httpPort = 0 }); ... server.Stop();
// The server is a partial class split by area (Net, Accounts, Login, Economy, ...); each area is its own file.
using System;
using System.IO;
using System.Threading;

namespace GameServer
{
	public class Options
	{
		public int port = 7100;                 // game (uLink) port; 0 picks a free one (see Server.Port)
		public int httpPort = 7101;             // IP.html port; 0 picks a free one (see Server.HttpPort)
		public string rivalPassword = "rival";  // password of the accounts Rival_01..Rival_60
		public int minClientVersion = 0;        // pingServer(v) answers up to date when v >= this
		public string message;                  // sent as CriticalMessage at log-in when set
		public bool welcomeBonus = true;        // RecieveBonusCredit on a new day's log-in
		public TextWriter log = Console.Out;    // one line per RPC received and sent; null for none

		public static Options Parse(string[] args)
		{
			var o = new Options();
			for (int i = 0; i < args.Length; i++)
			{
				string next = i + 1 < args.Length ? args[i + 1] : "";
				switch (args[i])
				{
					case "--port": o.port = int.Parse(next); i++; break;
					case "--http-port": o.httpPort = int.Parse(next); i++; break;
					case "--rival-password": o.rivalPassword = next; i++; break;
					case "--min-client-version": o.minClientVersion = int.Parse(next); i++; break;
					case "--message": o.message = next; i++; break;
					default: throw new ArgumentException("unknown option " + args[i]);
				}
			}
			return o;
		}
	}

	public partial class Server
	{
		public readonly Options options;
		readonly object gate = new object();    // every handler runs under this lock

		Server(Options o) { options = o; }

		/// <summary>Loads the tables, makes the rival accounts and listens on 127.0.0.1.</summary>
		public static Server Start(Options o)
		{
			var s = new Server(o ?? new Options());
			s.LoadTables();
			s.MakeRivals();
			s.Listen();
			return s;
		}

		static void Main(string[] args)
		{
			// The tables and the wire use '.' decimals whatever LANG says (e.g. fr_FR), as the client's engine does.
			System.Globalization.CultureInfo.DefaultThreadCurrentCulture = System.Globalization.CultureInfo.InvariantCulture;
			System.Globalization.CultureInfo.CurrentCulture = System.Globalization.CultureInfo.InvariantCulture;
			Server s = Start(Options.Parse(args));
			Console.WriteLine("GameServer on 127.0.0.1:" + s.Port + ", IP.html on port " + s.HttpPort);
			Thread.Sleep(Timeout.Infinite);
		}
	}
}
