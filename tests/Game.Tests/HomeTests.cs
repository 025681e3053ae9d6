// Home base jobs, the top players and the Game Center / Facebook sign-ins,
// driven as a player would against the stand-in server.
using System.Linq;
using GameServer;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class HomeTests
	{
		// Clicks the centre of the first control showing exactly this text (labels drawn over empty buttons).
		static void ClickOn(GameRun g, string text)
		{
			g.Until(() => Host.Controls.Any(c => c.Text == text), "'" + text + "'");
			Rect r = Host.Controls.First(c => c.Text == text).Rect;
			Host.Click(r.center.x, r.center.y);
		}

		// Logs in as Rival_30 (level 25) and opens the home base.
		static Account Home(GameRun g)
		{
			AccountTests.LogInAs(g, "Rival_30", "rival");
			ClickOn(g, "Home Base");
			g.WaitFor("Hire value");
			return g.server.FindAccount("Rival_30");
		}

		// The home base's MERCS tab: scrolls to the mercenaries (drawn there from the next frame).
		static void Mercs(GameRun g)
		{
			g.Click("MERCS");
			Host.Frames(2);
		}

		[Fact]
		public void HomeBaseShowsStatsTilesAndNewsAsItHappens()
		{
			using (var g = new GameRun())
			{
				Account me = Home(g);
				Assert.True(GameRun.Shows("Battle honor") && GameRun.Shows("Lv.6"));
				g.server.AddNews(me, 3, g.server.FindAccount("Rival_12"), 4000);   // a raid of ours, as it happens
				g.WaitFor("You raided Rival_12 and stole 4.0k.");
			}
		}

		[Fact]
		public void RetaliateAgainstARaiderStealsTheAmountOffered()
		{
			using (var g = new GameRun())
			{
				Account me = g.server.FindAccount("Rival_30"), raider = g.server.FindAccount("Rival_29");
				g.server.AddNews(me, 0, raider, 5000);   // raided by another account before logging in
				Home(g);
				g.WaitFor("Rival_29 attacked you. Raid them back to steal 10,000!");
				int dm = me.dm;
				g.Click("Retailiate!");
				g.Until(() => GameCore.inst.mode == 5, "the raid");
				Assert.NotNull(UserPlayer.playerData.GetTarget(raider.id));
				Assert.Equal(dm - 1, me.dm);
				long cash = me.cash, theirs = raider.cash;
				MissionTests.WinRaid(g);
				g.WaitFor(Text.battleOutcomes[7] + "10k");   // CASH STOLEN: the amount offered
				Assert.Equal(cash + 10000, me.cash);
				Assert.Equal(theirs - 10000, raider.cash);
			}
		}

		[Fact]
		public void FindAndHireAMercenaryHiredAwayFromAnother()
		{
			using (var g = new GameRun())
			{
				Account me = Home(g), merc = g.server.FindAccount("Rival_39"), old = g.server.FindAccount("Rival_31");
				merc.masterId = old.id;
				long oldCash = old.cash;
				Mercs(g);
				GUIRecord[] fields = Host.Controls.Where(c => c.Kind == "TextField").ToArray();
				Host.Click(fields[0].Rect.center.x, fields[0].Rect.center.y);
				Host.Type("abc");                                  // ignored: MIN stays 1000
				Host.Click(fields[1].Rect.center.x, fields[1].Rect.center.y);
				Host.Type(Server.HireCost(merc).ToString());
				Host.Frames(2);
				Assert.Equal("1000", Host.Controls.First(c => c.Kind == "TextField").Text);
				g.Click("Find new mercenaries");
				g.WaitFor("HIRE");
				Assert.True(HomeSystem.newHires.All(m => m.hireCost <= Server.HireCost(merc)) && HomeSystem.newHires.Any(m => m.id == merc.id));
				g.Click("HIRE");   // the first offer: the dearest in range
				g.Until(() => UserPlayer.MERCENARIES.Count == 1 && UserPlayer.Credits == me.cash, "the hired mercenary, paid for");
				Assert.Equal(merc.id, UserPlayer.MERCENARIES[0].id);
				Assert.Equal(me.id, merc.masterId);
				Assert.True(old.cash > oldCash && old.news.Last().StartsWith("11|" + merc.id + "|"));   // hired away from Rival_31
			}
		}

		[Fact]
		public void PrepareAndFireOwnedMercenaries()
		{
			using (var g = new GameRun())
			{
				Account me = g.server.FindAccount("Rival_30"), resting = g.server.FindAccount("Rival_35"), ready = g.server.FindAccount("Rival_36");
				foreach (Account m in new[] { resting, ready }) { m.masterId = me.id; m.mercHiredFor = 2000000; }
				resting.mercUsedUntil = Server.Now() + 12 * 3600;   // used in a battle half a day ago
				Home(g);
				Mercs(g);
				long cash = me.cash;
				g.Click("PREP NOW");
				g.Until(() => resting.mercUsedUntil <= Server.Now() && UserPlayer.Credits < cash, "the prepared mercenary");
				Assert.InRange(cash - me.cash, 249000, 250000);   // HomeSystem's prep cost for 12 h left: 2M*36/480 + 2M/20
				g.Click("FIRE");
				g.Until(() => UserPlayer.MERCENARIES.Count == 1 && g.server.AllAccounts().Count(a => a.masterId == me.id) == 1, "the fired mercenary gone");
			}
		}

		[Fact]
		public void TopPlayersListsMoreThanFiftyPlayers()
		{
			using (var g = new GameRun())
			{
				AccountTests.LogInAs(g, "Rival_30", "rival");
				Assert.True(TopPlayerList.CanViewTopPlayers());
				ClickOn(g, "Missions Battles");
				ClickOn(g, "My ranking");
				g.WaitFor("Rival_60");
				g.Click("Next");
				g.WaitFor("Prev");
			}
		}

		[Fact]
		public void GameCenterRankingAndFacebookAnswerNotSignedIn()
		{
			GameRun.CapturingOutput(output =>
			{
				using (var g = new GameRun())
				{
					g.WaitFor("Login with an existing account");
					Assert.Contains("Game Center sign-in", output.ToString());   // asked at start
					ClickOn(g, "Login with an existing account");
					g.WaitFor("Enter your username");
					GUIRecord field = Host.Controls.First(c => c.Kind == "TextField");
					Host.Click(field.Rect.center.x, field.Rect.center.y);
					Host.Type("Rival_30");
					Assert.DoesNotContain("Facebook sign-in", output.ToString());
					g.Click("Login with facebook");
					Assert.Contains("Facebook sign-in", output.ToString());
					Host.Wait(1);
					Assert.False(UserPlayer.fbAuth);
					g.WaitFor("Login with facebook");
				}
			});
			using (var g = new GameRun())
			{
				Home(g);
				g.Click("RANKING");
				Host.Wait(1);
				Assert.False(GameCenterManager.instance.IsUserAuthenticated());
				Assert.Equal(4, GameCore.inst.mode);   // still on the home base
			}
		}
	}
}
