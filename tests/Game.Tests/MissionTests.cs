// Battle jobs: missions, raids, battle boosts, ranked battles, and the first mission of the tutorial.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class MissionTests
	{
		static T Field<T>(object o, string name) { return (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o); }
		static int ArenaMode() { return Field<int>(BattleArena.inst, "battleMode"); }

		/// <summary>Clicks a hex (axial q, r) where the arena's camera shows it.</summary>
		static void ClickHex(int q, int r)
		{
			BattleArena arena = BattleArena.inst;
			Host.RunUntil(() => (arena.cam.transform.position - arena.gridCamera.position).magnitude < 1, 600);   // the camera settled
			var b = new ArenaBuilder(arena.target.battleSize, arena.target.ignoredHexes);
			Vector3 p = arena.cam.WorldToScreenPoint(b.getHexPos()[b.getHexId(q, r)]);
			Host.Click(p.x, Screen.height - p.y);
		}

		/// <summary>Waits for the tutorial to reach a state, tapping its "Tap to continue" messages on the way.</summary>
		static void TutorialTo(GameRun g, int state)
		{
			g.Until(() =>
			{
				if (GameRun.Shows(Text.CLICK_TO_CONTINUE)) Host.Click(600, 400);
				return TutorialRenderer.tutorialState == state;
			}, "tutorial state " + state, 60);
		}

		static void OurMove(GameRun g) { g.Until(() => GameCore.inst.mode != 5 || ArenaMode() == 0 && Field<int>(BattleArena.inst, "poppingTiles") == 0, "our move", 120); }

		/// <summary>Clicks a navigation button (its label lies over an empty button).</summary>
		static void Nav(GameRun g, string label)
		{
			g.WaitFor(label);
			GUIRecord l = Host.Controls.First(c => c.Text == label);
			Host.Click(l.Rect.center.x, l.Rect.center.y);
		}

		/// <summary>Scrolls BattleCore's mission list until the mission's button shows, and clicks it.</summary>
		static void StartMission(GameRun g, string title)
		{
			Nav(g, "Missions Battles");
			g.WaitFor(Text.battleCore[8]);
			GUIRecord b = null;
			g.Until(() =>
			{
				var cs = Host.Controls.ToList();
				int t = cs.FindIndex(c => c.Text == title);
				GUIRecord was = b;
				b = t < 0 ? null : cs.Skip(t).FirstOrDefault(c => c.Kind == "Button" && (c.Text == Text.battleCore[28] || c.Text == Text.battleCore[29]));
				if (b != null && b.Rect.yMax < 690) return was != null && was.Rect.y == b.Rect.y;   // shown, and the list at rest
				Host.Drag(800, 600, 800, 300);
				return false;
			}, "the mission " + title);
			Host.Click(b.Rect.center.x, b.Rect.center.y);
			g.Until(() => GameCore.inst.mode == 5, "the arena");
		}

		static int[] Grid(string name) { return Field<int[]>(BattleArena.inst, name); }

		/// <summary>Selects an enemy hex next to one of ours, then ours, and presses "Begin combat!"; false if none is next to ours.</summary>
		static bool Engage(GameRun g)
		{
			var b = new ArenaBuilder(BattleArena.inst.target.battleSize, BattleArena.inst.target.ignoredHexes);
			int[] side = Grid("battleGridControl"), cards = Grid("battleGridCards");
			int[][] near = b.getConnections();
			for (int ours = 0; ours < side.Length; ours++)
				if (side[ours] == 1 && cards[ours] >= 0 && near[ours] != null)
					foreach (int theirs in near[ours])
						if (side[theirs] == 2)
						{
							Vector2 e = Axial(b, theirs), o = Axial(b, ours);
							ClickHex((int)e.x, (int)e.y);
							ClickHex((int)o.x, (int)o.y);
							g.Click(Text.arenaText[27]);
							return true;
						}
			return false;
		}

		/// <summary>Moves one of our ships to the empty neighbouring hex nearest an enemy.</summary>
		static void Advance()
		{
			var b = new ArenaBuilder(BattleArena.inst.target.battleSize, BattleArena.inst.target.ignoredHexes);
			int[] side = Grid("battleGridControl"), cards = Grid("battleGridCards");
			int[][] near = b.getConnections();
			Func<int, int> distance = h => Enumerable.Range(0, side.Length).Where(e => side[e] == 2).Select(e =>
			{
				Vector2 d = Axial(b, e) - Axial(b, h);
				return (int)(Math.Abs(d.x) + Math.Abs(d.y) + Math.Abs(d.x + d.y)) / 2;
			}).DefaultIfEmpty(99).Min();
			var move = Enumerable.Range(0, side.Length).Where(h => side[h] == 1 && cards[h] >= 0 && near[h] != null)
				.SelectMany(h => near[h].Where(n => side[n] == 0).Select(n => new { from = h, to = n }))
				.OrderBy(m => distance(m.to)).First();
			Vector2 f = Axial(b, move.from), t = Axial(b, move.to);
			ClickHex((int)f.x, (int)f.y);
			ClickHex((int)t.x, (int)t.y);
		}

		static Vector2 Axial(ArenaBuilder b, int id)
		{
			for (int q = -3; q <= 3; q++)
				for (int r = -3; r <= 3; r++)
					if (b.getHexId(q, r) == id) return new Vector2(q, r);
			throw new ArgumentException("no hex " + id);
		}

		[Fact]
		public void MissionIsPlayedToItsResultAndNeedsResourcesAndCards()
		{
			using (var g = new GameRun())
			{
				GameServer.Account a = g.server.FindAccount("Rival_20");
				AccountTests.LogInAs(g, "Rival_20", "rival");
				float before = a.resources[1];
				long cash = a.cash;
				StartMission(g, "The Picket Line");
				Assert.True(a.resources[1] < before);        // the fleet's resources are spent
				OurMove(g);
				Host.Click(73, 111);                         // the first card of the hand, to our home hex
				ClickHex(0, -2);
				bool engaged = false;
				for (int turn = 0; turn < 10 && !engaged && GameCore.inst.mode == 5; turn++)
				{
					OurMove(g);                              // the computer's turns and fights
					engaged = GameCore.inst.mode == 5 && Engage(g);   // "Begin combat!": the real-time fight
					if (!engaged && GameCore.inst.mode == 5) Advance();
				}
				Assert.True(engaged);
				OurMove(g);
				g.Click(Text.arenaText[21]);                 // Tactical Retreat
				g.WaitFor(Text.battleOutcomes[3]);           // MISSION FAILED
				g.WaitFor(Text.battleOutcomes[4]);
				Assert.Equal(cash, a.cash);
				Nav(g, "Missions Battles");
				g.WaitFor(Text.battleCore[9]);               // check: no resources left for the next battle
			}
			using (var g = new GameRun())
			{
				GameServer.Account a = g.server.FindAccount("Rival_20");
				a.SetFleet(a.FleetCards().Take(1).Select(c => c & ~24).ToList());
				AccountTests.LogInAs(g, "Rival_20", "rival");
				Nav(g, "Missions Battles");
				g.WaitFor(Text.minimumCards.Replace("%1", "16"));   // check: too few cards
			}
		}

		[Fact]
		public void EndTurnWithAnEmptyHandHandsThePlayToTheComputer()
		{
			using (var g = new GameRun())
			{
				AccountTests.LogInAs(g, "Rival_20", "rival");
				StartMission(g, "The Picket Line");
				OurMove(g);
				FleetDeck ours = Field<FleetDeck[]>(BattleArena.inst, "fleetDecks")[0];
				while (ours.getHand().Length > 0) ours.removeCardFromHand(0);   // the hand played out
				int turn = Field<int>(BattleArena.inst, "gameTurn");
				g.Click(Text.arenaText[20]);                 // End turn
				OurMove(g);                                  // the computer's turn, then ours again
				Assert.True(Field<int>(BattleArena.inst, "gameTurn") > turn);
				Assert.NotEmpty(ours.getHand());
			}
		}

		/// <summary>From BattleCore's WAR Targets: "Attack!" on the first row, then "STEALTH RAID"; returns the target.</summary>
		static GameServer.Account StartRaid(GameRun g)
		{
			Nav(g, "Missions Battles");
			g.Click(Text.buttonText[25]);
			g.Click(Text.buttonText[26]);
			g.Until(() => GameCore.inst.mode == 5, "the raid's arena");
			return g.server.FindAccount(BattleArena.inst.target.playerId);
		}

		[Fact]
		public void RaidFromWarTargetsEndsInItsResultAndTellsBothSides()
		{
			using (var g = new GameRun())
			{
				AccountTests.LogInAs(g, "Rival_20", "rival");
				GameServer.Account a = g.server.FindAccount("Rival_20"), t = StartRaid(g);
				g.Click(Text.startBattle);                   // past the battle boosts
				OurMove(g);
				Host.Click(73, 111);                         // a card to our home hex
				ClickHex(0, -2);
				OurMove(g);
				g.Click(Text.arenaText[21]);                 // Tactical Retreat
				g.WaitFor(Text.battleOutcomes[1]);           // YOU LOST TO
				g.WaitFor(t.name);
				g.WaitFor(Text.battleOutcomes[5]);
				Assert.StartsWith("6|" + t.id + "|" + t.name + "|", a.news.Last());   // you gave up in your attack on ...
				Assert.StartsWith("2|" + a.id + "|" + a.name + "|", t.news.Last());   // ... cowardly fled when raiding you
			}
		}

		[Fact]
		public void BattleBoostIsBoughtWithDarkMatterBeforeARaid()
		{
			using (var g = new GameRun())
			{
				GameServer.Account a = g.server.FindAccount("Rival_20");
				a.dm = 3;
				AccountTests.LogInAs(g, "Rival_20", "rival");
				StartRaid(g);
				g.WaitFor(Text.boostsDarkMatter);            // check: too little dark matter, the offers do nothing
				g.Click(Text.getBoost);
				Host.Wait(1);
				Assert.False(GameRun.Shows(Text.activeBoost));
				Assert.Equal(3, a.dm);
			}
			using (var g = new GameRun())
			{
				GameServer.Account a = g.server.FindAccount("Rival_20");
				AccountTests.LogInAs(g, "Rival_20", "rival");
				int dm = a.dm;
				StartRaid(g);
				g.Click(Text.getBoost);
				g.WaitFor(Text.activeBoost);
				g.Until(() => a.dm == dm - 5 && UserPlayer.DarkMatter == dm - 5, "5 dark matter spent");
				g.Click(Text.startBattle);
				g.Until(() => ArenaMode() == 0, "the raid's first move");
				Assert.Equal(4, PlayerPrefs.GetString("BattleBoost", "").Length);   // 5 battles, this one the first
			}
			using (var g = new GameRun())
			{
				// Sixteen destroyers with a coil gun and a laser: the boosts offered are coil, laser and small ships.
				GameServer.Account a = g.server.FindAccount("Rival_20");
				a.fleet = "4,24,24,24,24";
				a.designs[0] = "0,11,12,-1";
				AccountTests.LogInAs(g, "Rival_20", "rival");
				StartRaid(g);
				g.WaitFor(Text.startBattle);
				Assert.Equal(new[] { Text.boostEffects[2], Text.boostEffects[3], Text.boostEffects[8] },
					Host.Controls.Where(c => c.Kind == "Box" && Text.boostEffects.Contains(c.Text)).Select(c => c.Text).OrderBy(t => Array.IndexOf(Text.boostEffects, t)));
			}
		}

		[Fact]
		public void RankedBattleChangesTheRank()
		{
			using (var g = new GameRun())
			{
				GameServer.Account a = g.server.FindAccount("Rival_20");
				a.skill = 352;                               // just inside a rank
				AccountTests.LogInAs(g, "Rival_20", "rival");
				Nav(g, "Missions Battles");
				g.Click(Text.PLAY_RANKED_GAME_NOW);
				g.Until(() => GameCore.inst.mode == 5, "the ranked arena");
				Assert.True(BattleArena.inst.target.ranked);
				g.Click(Text.startBattle);
				OurMove(g);
				g.Click(Text.arenaText[21]);                 // Tactical Retreat: a ranked loss
				g.WaitFor(Text.RANK_DOWN);
				Assert.True(a.skill < 350);
				Assert.Equal(a.skill, UserPlayer.playerData.skillRating);
			}
		}

		// Rules the battle jobs rest on.

		/// <summary>Wins the raid in the arena: a card to our home hex, then their fleet wiped out; the game ends the battle.</summary>
		internal static void WinRaid(GameRun g)
		{
			g.Click(Text.startBattle);
			OurMove(g);
			Host.Click(73, 111);                         // a card to our home hex, the computer's turn
			ClickHex(0, -2);
			OurMove(g);
			int[] side = Grid("battleGridControl");
			for (int h = 0; h < side.Length; h++) if (side[h] == 2) side[h] = 0;
			g.WaitFor(Text.battleOutcomes[0]);           // YOU HAVE DEFEATED
		}

		[Fact]
		public void WonRaidStealsTheLootShownAndTellsBothSides()
		{
			using (var g = new GameRun())
			{
				GameServer.Account a = g.server.FindAccount("Rival_20");
				AccountTests.LogInAs(g, "Rival_20", "rival");
				Nav(g, "Missions Battles");
				g.Click(Text.buttonText[25]);                // Attack!: the row shows what a raid steals
				g.WaitFor(Text.battleCore[7]);
				string shown = Host.Controls.First(c => c.Text.StartsWith(Text.battleCore[7])).Text.Substring(Text.battleCore[7].Length);
				g.Click(Text.buttonText[26]);
				g.Until(() => GameCore.inst.mode == 5, "the raid's arena");
				GameServer.Account t = g.server.FindAccount(BattleArena.inst.target.playerId);
				long cash = a.cash, theirs = t.cash;
				WinRaid(g);
				long stolen = a.cash - cash;
				Assert.True(stolen > 0);
				Assert.Equal(shown, GameCore.inst.normaliseValue(stolen));
				Assert.Equal(theirs - stolen, t.cash);
				g.WaitFor(Text.battleOutcomes[7] + shown);   // CASH STOLEN
				Assert.Equal("3|" + t.id + "|" + t.name + "|" + stolen, a.news.Last().Substring(0, a.news.Last().LastIndexOf('|')));
				Assert.Equal("0|" + a.id + "|" + a.name + "|" + stolen, t.news.Last().Substring(0, t.news.Last().LastIndexOf('|')));
			}
		}

		[Fact]
		public void NewAccountPlaysTheIntroAndTheTutorialThroughItsFirstMission()
		{
			using (var g = new GameRun())
			{
				TutorialRenderer.tutorialState = 0;          // the tutorial's statics as a fresh start of the game has them
				TutorialRenderer.hideTutorial();
				UserPlayer.resetTutorial = false;
				AccountTests.FillNewAccount(g, "Alice", "secret", "secret");
				g.Click("Start Playing Alice!");
				string[] introButtons = Text.introText.Where((t, i) => i % 2 == 1).ToArray();
				g.Until(() =>
				{
					GUIRecord b = Host.Controls.FirstOrDefault(c => c.Kind == "Button" && introButtons.Contains(c.Text));
					if (b != null) Host.Click(b.Rect.center.x, b.Rect.center.y);
					return GameCore.inst.mode == 5;
				}, "the intro to end in the first mission", 60);
				TutorialTo(g, 4);                            // HEX-SPACE shown; move the destroyer
				OurMove(g);
				ClickHex(-1, -1); ClickHex(-1, 0);
				TutorialTo(g, 5);                            // select the scout, then the destroyer, then attack
				OurMove(g);
				ClickHex(-1, 1); ClickHex(-1, 0);
				g.Click("Begin combat!");
				TutorialTo(g, 8);                            // the fight; then on towards the other pair
				OurMove(g);
				ClickHex(-1, 0); ClickHex(0, 0);
				OurMove(g);
				ClickHex(0, 0); ClickHex(1, 0);
				TutorialTo(g, 10);                           // both scouts, the destroyer, attack
				OurMove(g);
				ClickHex(1, 1); ClickHex(0, 2);
				TutorialTo(g, 11);
				ClickHex(1, 0);
				TutorialTo(g, 12);
				g.Click("Begin combat!");
				TutorialTo(g, 14);                           // "Well done" tapped: the mission ends, won
				g.Until(() => GameCore.inst.mode == 7 && UserPlayer.MISSION[0], "the mission's result");
				g.WaitFor(Text.tutorialText[37]);            // the tutorial goes on to the data banks
				Assert.True(g.server.FindAccount("Alice").missions[0]);
				g.Until(() => UserPlayer.XP == 50, "Snail Scouts' XP from the server");
			}
		}
	}
}
