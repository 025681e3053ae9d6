// Test harness: a fresh scene from the start's own scene code against the stand-in server in this process.
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
	public sealed class GameRun : IDisposable
	{
		public readonly GameServer.Server server;
		public readonly GameCore core;

		public GameRun(GameServer.Options options = null)
		{
			uLink.Network.Reset();
			GoogleIAB.Reset();
			Engine.Reset();
			UnityEngine.Random.seed = 1;   // the same fights every run
			LoginCore.currentName = null;   // the session's statics, as a fresh start of the game has them
			LoginCore.wasDisconnected = false;
			GameCore.bonusCash = 0;
			UserPlayer.ClearPlayer();
			BuyPopup.canBill = false;   // billing is set up again (GoogleIAB.Reset dropped its events)
			BuyPopup.open = false;
			options = options ?? new GameServer.Options();
			options.httpPort = 0;
			options.log = null;
			server = GameServer.Server.Start(options);
			core = Start.Scene.Build("http://127.0.0.1:" + server.HttpPort + "/IP.html");
		}

		public void Dispose()
		{
			uLink.Network.Reset();
			Engine.Reset();
			server.Stop();
		}

		/// <summary>Steps frames (letting the network threads run) until cond holds; fails after seconds of wall time.</summary>
		public void Until(Func<bool> cond, string what, double seconds = 20)
		{
			var clock = Stopwatch.StartNew();
			while (!cond())
			{
				if (clock.Elapsed.TotalSeconds > seconds)
					Assert.Fail("timed out waiting for " + what + "\n" + Host.ScreenText());
				Host.Frames(1);
				Thread.Sleep(1);
			}
		}

		/// <summary>Runs body with standard output (where OpenURL and the sign-ins print) captured in the writer it gets.</summary>
		public static void CapturingOutput(Action<StringWriter> body)
		{
			TextWriter console = Console.Out;
			var output = new StringWriter();
			Console.SetOut(output);
			try { body(output); }
			finally { Console.SetOut(console); }
		}

		public static bool Shows(string text) { return Host.Controls.Any(c => c.Text != null && c.Text.Contains(text)); }

		public void WaitFor(string text, double seconds = 20) { Until(() => Shows(text), "'" + text + "' on screen", seconds); }

		public void Click(string text)
		{
			WaitFor(text);
			Assert.True(Host.Click(text), "no enabled button '" + text + "'\n" + Host.ScreenText());
		}
	}
}
