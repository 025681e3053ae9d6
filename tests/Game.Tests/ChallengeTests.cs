// Turn-based (challenge) battle jobs, driven through BattleCore and the battle screen as a player would.
using System;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Threading;
using GameServer;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class ChallengeTests
	{
		static BattleArena Arena { get { return GameCore.inst.currentView != null ? GameCore.inst.currentView.GetComponent<BattleArena>() : null; } }

		static int Hex(int q, int r) { return Server.ChallengeGrid(3).getHexId(q, r); }

		// A label drawn over an empty button (the navigation bar).
		static void ClickLabel(GameRun g, string text)
		{
			g.WaitFor(text);
			GUIRecord l = Host.Controls.First(c => c.Text == text);
			Host.Click(l.Rect.center.x, l.Rect.center.y);
		}

		// The control a click at (x, y) reaches: the frontmost enabled one there.
		static GUIRecord Front(float x, float y) { return Host.Controls.FirstOrDefault(c => c.Interactive && c.Contains(x, y)); }

		// The battle screen's lists (Missions Battles), once they have measured themselves: their scroll views are
		// sized a frame late, so a click on the first frame can miss.
		static void OpenBattleCore(GameRun g, string button = null)
		{
			if (button == null) ClickLabel(g, "Missions Battles");
			else g.Click(button);
			g.Until(() => GameCore.inst.mode == 3 && GameRun.Shows("Active Battles"), "the battle lists");
			Host.Frames(5);
		}

		// Clicks hex (q, r) where the arena's camera shows it, once the camera has come to rest and no control (the
		// navigation bar sliding out) covers it: BattleArena picks hexes with Camera.WorldToScreenPoint and Input.mousePosition.
		static void ClickHex(GameRun g, int q, int r)
		{
			BattleArena arena = Arena;
			Vector3 p = Vector3.zero;
			g.Until(() =>
			{
				p = arena.cam.WorldToScreenPoint(Server.ChallengeGrid(3).getPosition(new Vector2(q, r)));
				return (arena.cam.transform.position - arena.gridCamera.position).magnitude < 1f && Front(p.x, Screen.height - p.y) == null;
			}, "hex " + q + "," + r + " in sight");
			Host.Click(p.x, Screen.height - p.y);
		}

		// The first card of the hand (or of the mercenaries): a blank square button in the left column.
		static void ClickFirstCard(GameRun g)
		{
			GUIRecord card = null;
			g.Until(() =>
			{
				card = Host.Controls.FirstOrDefault(c => c.Kind == "Button" && c.Rect.x == 0 && c.Text == "" && c.Rect.width == c.Rect.height);
				return card != null && Front(card.Rect.center.x, card.Rect.center.y) == card;
			}, "a card to play");
			Host.Click(card.Rect.center.x, card.Rect.center.y);
		}

		// Types an opponent's name in BattleCore's "Choose an opponent" box (shown once the battle list has come).
		static void TypeOpponent(GameRun g, string name)
		{
			g.Until(() => Host.Controls.Any(c => c.Kind == "TextField"), "the name field");
			GUIRecord field = Host.Controls.First(c => c.Kind == "TextField");
			Host.Click(field.Rect.center.x, field.Rect.center.y);
			Host.Type(name);
		}

		// Waits for our move in the battle on screen, once the server state holds what is asked.
		static void OurMove(GameRun g, Challenge b, Func<bool> state, string what)
		{
			g.Until(() => state() && b.current == 0 && Arena != null && Arena.battleId == b.id && GameRun.Shows("Select a card or hex"), what);
		}

		[Fact]
		public void ChallengeByNameAndFromTheListThenPlayTurns()
		{
			using (var g = new GameRun())
			{
				AccountTests.LogInAs(g, "Rival_20", "rival");
				Account me = g.server.FindAccount("Rival_20");
				OpenBattleCore(g);

				// By name: an unknown one is refused, a known one opens the battle.
				TypeOpponent(g, "Nobody_here");
				g.Click("OPEN CHALLENGE");
				g.WaitFor("is not availiable to fight at this time.");
				Assert.Empty(me.challenges);
				TypeOpponent(g, "Rival_21");   // the field is back after 5 s
				g.Click("OPEN CHALLENGE");
				g.Until(() => Arena != null && me.challenges.Count == 1 && Arena.battleId == me.challenges[0].id, "the battle with Rival_21");
				OpenBattleCore(g, "Back to Menu");

				// From the list: the expanded row of a target.
				g.Click("Attack!");
				g.Click("OPEN CHALLENGE");
				g.Until(() => me.challenges.Count == 2 && Arena != null && Arena.battleId == me.challenges[1].id, "the battle from the list");
				Challenge b = me.challenges[1];

				// Play a card on our start hex; the rival's turn passes at once.
				OurMove(g, b, () => true, "our first move");
				ClickFirstCard(g);
				ClickHex(g, 0, -2);
				OurMove(g, b, () => b.turn >= 2, "our second turn");
				Assert.NotEqual(-1, b.card[Hex(0, -2)]);
				Assert.Equal(2, b.owner[Hex(0, 2)]);

				// Move it forward (a move ends the turn).
				ClickHex(g, 0, -2);
				ClickHex(g, 0, -1);
				OurMove(g, b, () => b.turn >= 4, "our third turn");
				Assert.Equal(-1, b.card[Hex(0, -2)]);
				Assert.Equal(1, b.owner[Hex(0, -1)]);

				// Another card, next to the rival's, then engage it: the fight's damage comes back and the turn passes.
				ClickFirstCard(g);
				ClickHex(g, 0, 0);
				OurMove(g, b, () => b.card[Hex(0, 0)] != -1, "the card placed");
				int turn = b.turn, ours = b.strength[Hex(0, 0)], theirs = b.strength[Hex(0, 1)];
				ClickHex(g, 0, 0);
				ClickHex(g, 0, 1);
				g.Click("Begin combat!");
				Host.Click(187, Screen.height - 37);   // the fight's fastest speed
				g.Until(() => b.turn == turn + 2, "the fight's end", 180);
				OurMove(g, b, () => true, "our move after the fight");
				// The fight's ships are gone, as after a local fight (but fighters launched in its last frame).
				Assert.True(Arena.GetComponentsInChildren<ShipAI>().Length < 10, "the fight's ships stay on the board");
				Assert.True(b.strength[Hex(0, 0)] < ours || b.strength[Hex(0, 1)] < theirs || b.card[Hex(0, 1)] == -1, "no damage");

				g.Click("End Turn");
				g.Until(() => b.turn == turn + 4 && GameRun.Shows("BATTLE!"), "the turn ended and the list");
			}
		}

		[Fact]
		public void ResumeAndClearActiveBattles()
		{
			using (var g = new GameRun())
			{
				AccountTests.LogInAs(g, "Rival_20", "rival");
				Account me = g.server.FindAccount("Rival_20");
				Func<string, Account> rival = n => g.server.FindAccount(n);
				Challenge mine = g.server.NewChallenge(me, rival("Rival_21"));       // our move: BATTLE!
				Challenge theirs = g.server.NewChallenge(rival("Rival_22"), me);     // theirs: VIEW
				Challenge idle = g.server.NewChallenge(rival("Rival_23"), me);       // theirs for two days: CLEAR
				idle.lastMove -= 2 * 86400;
				Challenge won = g.server.NewChallenge(me, rival("Rival_24"));
				won.winner = 0;
				Challenge lost = g.server.NewChallenge(me, rival("Rival_25"));
				lost.winner = 1;
				OpenBattleCore(g);

				g.Click("VIEW");
				g.Until(() => Arena != null && Arena.battleId == theirs.id && GameRun.Shows("Waiting for opponent"), "the battle on view");
				OpenBattleCore(g, "Back to Menu");
				g.Click("BATTLE!");
				g.Until(() => Arena != null && Arena.battleId == mine.id && GameRun.Shows("Select a card or hex"), "our battle resumed");
				OpenBattleCore(g, "Back to Menu");

				// Each click changes the list: the next waits for the row to leave it.
				g.Click("CLEAR");
				g.Until(() => !GameRun.Shows("CLEAR"), "the idle battle cleared");
				Assert.Equal(1, idle.winner);   // the side that did not move has lost it
				g.Click("Victorious");
				g.Until(() => !GameRun.Shows("Victorious"), "the won battle cleared");
				g.Click("Defeated");
				g.Until(() => !GameRun.Shows("Defeated"), "the lost battle cleared");
				Assert.Equal(new[] { mine.id, theirs.id }, me.battles);
			}
		}

		[Fact]
		public void MercenaryInAMission()
		{
			using (var g = new GameRun())
			{
				Account me = g.server.FindAccount("Rival_20"), merc = g.server.FindAccount("Rival_30");
				merc.masterId = me.id;   // hired (Home.cs's job)
				AccountTests.LogInAs(g, "Rival_20", "rival");
				OpenBattleCore(g);
				g.Click("Reply Mission");
				g.Click("Mercenaries");
				ClickFirstCard(g);
				ClickHex(g, 0, -2);   // our start hex
				var grid = new ArenaBuilder(Arena.target.battleSize, Arena.target.ignoredHexes);
				var mercs = typeof(BattleArena).GetField("battleGridMercs", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
				g.Until(() => ((string[])mercs.GetValue(Arena))[grid.getHexId(0, -2)] != "", "the mercenary's ships on our hex");
				Assert.True(merc.mercUsedUntil > Server.Now() + 86000, "the mercenary is not busy for a day");
				g.Until(() => UserPlayer.MERCENARIES[0].lastTimeUsed > GameCore.TimeNowCLIENT + 86000, "the mercenary busy for a day");
			}
		}

		// Another player's client, straight on the wire (two clients may be connected at once).
		sealed class OtherPlayer : IDisposable
		{
			readonly TcpClient tcp;
			readonly Stream stream;

			public OtherPlayer(GameRun g, string name, string pass)
			{
				tcp = new TcpClient("127.0.0.1", g.server.Port);
				stream = tcp.GetStream();
				uLink.Wire.Write(stream, new uLink.WireMessage { kind = uLink.WireKind.Login,
					args = new object[] { (int)CommonUtil.LoginType.Login_DerectlyFix, name, GameCore.MD5(name + pass), -1, true } });
				new Thread(() => { try { while (uLink.Wire.Read(stream) != null) { } } catch (Exception) { } }) { IsBackground = true }.Start();
				g.Until(() => g.server.ClientsOf(g.server.FindAccount(name)).Count > 0, name + " logged in");
			}

			public void Rpc(string name, params object[] args) { uLink.Wire.Write(stream, new uLink.WireMessage { kind = uLink.WireKind.Rpc, name = name, args = args }); }

			public void Dispose() { tcp.Close(); }
		}

		[Fact]
		public void YourMoveAndResultNoticesOutsideTheBattle()
		{
			using (var g = new GameRun())
			{
				AccountTests.LogInAs(g, "Rival_20", "rival");
				Account me = g.server.FindAccount("Rival_20");
				using (var other = new OtherPlayer(g, "Rival_21", "rival"))
				{
					other.Rpc("ChallengePlayer", "Rival_20");
					g.Until(() => me.challenges.Count == 1, "the challenge");
					Challenge b = me.challenges[0];
					other.Rpc("PlayCard", 0, Hex(0, -2), b.id.ToString());   // their move passes the turn to us

					g.Click("Your move in battle!");
					g.WaitFor("BATTLE!");
					Assert.Equal(3, GameCore.inst.mode);   // BattleCore

					ClickLabel(g, "Home Base");
					b.lastMove -= 2 * 86400;   // we have let it wait two days
					other.Rpc("CancelMyBattle", b.id.ToString());
					g.WaitFor("You were defeated by Rival_21");
				}
			}
		}

		// Rules the jobs rest on: the end of a battle between two real players (from the third turn a side with no
		// card has lost; the winner takes the loot), and a mercenary played in a server battle (JoinBattle).
		[Fact]
		public void ServerBattleEndAndMercenary()
		{
			using (var g = new GameRun())
			{
				Account me = g.server.FindAccount("Rival_20"), other = g.server.FindAccount("Rival_21"), merc = g.server.FindAccount("Rival_30");
				merc.masterId = me.id;
				AccountTests.LogInAs(g, "Rival_20", "rival");
				using (var player = new OtherPlayer(g, "Rival_21", "rival"))
				{
					OpenBattleCore(g);
					TypeOpponent(g, "Rival_21");
					g.Click("OPEN CHALLENGE");
					g.Until(() => me.challenges.Count == 1 && Arena != null, "the battle");
					Challenge b = me.challenges[0];
					ClickFirstCard(g);
					ClickHex(g, 0, -2);
					g.Until(() => b.current == 1 && GameRun.Shows("Waiting for opponent"), "Rival_21's move");
					long cash = other.cash;
					player.Rpc("EndTurn", b.id.ToString());   // nothing placed: Rival_21 has no card at the third turn
					g.WaitFor("YOU HAVE DEFEATED");
					Assert.Equal(0, b.winner);
					Assert.True(other.cash < cash, "no loot taken");
				}

				// A mercenary in the next battle: played as a card, sent back with JoinBattle.
				OpenBattleCore(g);
				TypeOpponent(g, "Rival_22");
				g.Click("OPEN CHALLENGE");
				g.Until(() => me.challenges.Count == 2 && Arena != null && Arena.battleId == me.challenges[1].id, "the second battle");
				Challenge b2 = me.challenges[1];
				g.Click("Mercenaries");
				ClickFirstCard(g);
				ClickHex(g, 0, -2);
				g.Until(() => b2.merc[Hex(0, -2)] != "" && UserPlayer.MERCENARIES[0].lastTimeUsed > GameCore.TimeNowCLIENT, "the mercenary on our hex");
				Assert.Equal(merc.id, UserPlayer.MERCENARIES[0].id);
			}
		}
	}
}
