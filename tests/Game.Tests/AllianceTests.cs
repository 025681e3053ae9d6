// Alliance challenge jobs, driven through the Alliances view as a player would. Rival_20 (level 16)
// is not signed up; the rivals of level 25 and more (Rival_40) sign up when a challenge opens. The card picker
// offers plain cards beside the fleet's, which a rival's deck lacks: LogIn gives it five, as card packs would.
using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class AllianceTests
	{
		// Clicks the middle of a label (e.g. a nav entry over a blank button) once it has stopped sliding.
		static void ClickText(GameRun g, string text)
		{
			g.WaitFor(text);
			Vector2 last = new Vector2(-1, -1);
			g.Until(() =>
			{
				Vector2 now = Host.Controls.First(c => c.Text == text).Rect.center;
				bool still = now.x == last.x && now.y == last.y;
				last = now;
				return still;
			}, text + " at rest");
			Host.Click(last.x, last.y);
		}

		// The nav's "Alliances" (a label over a blank button), then the challenge data.
		static void OpenAlliances(GameRun g)
		{
			ClickText(g, "Alliances");
			g.Until(() => GameCore.inst.currentView != null && GameCore.inst.currentView.GetComponent<Alliance>() != null
				&& !GameRun.Shows("Loading Data..."), "the alliance view");
		}

		// Fills empty fleet slots, each with the first card of the picker not greyed (a greyed one takes no click).
		static void PickCards(GameRun g, int n)
		{
			for (int i = 0; i < n; i++)
			{
				g.Click("Add a card");
				Host.Frames(1);
				for (int j = 0; Picker().Count > 0; j++)
				{
					Host.Click(Picker()[j].Rect.center.x, Picker()[j].Rect.center.y);
					Host.Frames(1);   // the slot is drawn filled
				}
			}
		}

		static System.Collections.Generic.List<GUIRecord> Picker()
		{
			return Host.Controls.Where(c => c.Kind == "Button" && c.Text == "" && c.Rect.x >= 400 && c.Rect.width < 110).ToList();
		}

		static void ClickSelect(int face)
		{
			GUIRecord b = Host.Controls.Where(c => c.Text == "Select").ElementAt(face);
			Host.Click(b.Rect.center.x, b.Rect.center.y);
		}

		static GameServer.Account LogIn(GameRun g, string name, int dm = 50)
		{
			GameServer.Account a = g.server.FindAccount(name);
			foreach (int id in g.server.CardsUpTo(a.level).Take(5)) a.AddCard(id, 0);
			a.dm = dm;
			AccountTests.LogInAs(g, name, "rival");
			return a;
		}

		[Fact]
		public void JoinAnAllianceWithFiveCards()
		{
			using (var g = new GameRun())
			{
				GameServer.Account a = LogIn(g, "Rival_20");
				OpenAlliances(g);
				Assert.False(Host.Click("Join this Alliance!"));   // disabled until the five slots are filled
				PickCards(g, 5);
				ClickSelect(2);   // the third alliance
				g.Click("Join this Alliance!\n5");
				g.Until(() => a.alliance == 2 && UserPlayer.DarkMatter == 45, "the sign-up");
				Assert.False(GameRun.Shows("Select"));
				ClickText(g, "Home Base");
				OpenAlliances(g);
				g.WaitFor("Welcome back to the war Rival_20");
			}
		}

		[Fact]
		public void AnAllianceBattleFoughtToItsResult()
		{
			using (var g = new GameRun())
			{
				GameServer.Account a = LogIn(g, "Rival_40");
				g.server.EndAlliancePhase();   // the sign-up ends, the battles begin
				OpenAlliances(g);
				g.Click("Enter Next Alliance Battle!");
				g.WaitFor("Abandon Battle");
				g.Until(() => GameRun.Shows("YOU HAVE DEFEATED") || GameRun.Shows("YOU LOST TO"), "the battle's result", 120);
				g.Until(() => a.allianceWins + a.allianceLosses == 1, "the result at the server");
				Assert.Equal(a.allianceWins == 1 ? 90 : 50, a.allianceStrength);
			}
		}

		[Fact]
		public void RepairTheAllianceFleetOrDispatchANewOne()
		{
			using (var g = new GameRun())
			{
				GameServer.Account a = LogIn(g, "Rival_40");
				g.server.EndAlliancePhase();
				a.allianceStrength = 50;   // as a lost battle leaves it
				OpenAlliances(g);
				g.WaitFor("Fleet at 50% strength");
				g.Click("Repair Fleet\n1");
				g.WaitFor("Fleet at full strength");
				Assert.Equal(49, a.dm);

				a.allianceStrength = 0;   // destroyed
				ClickText(g, "Home Base");
				OpenAlliances(g);
				g.Click("Dispatch a new fleet");
				PickCards(g, 5);
				g.Click("Confirm this fleet!");
				g.WaitFor("Fleet at full strength");
				Assert.Equal(100, a.allianceStrength);
				Assert.Equal(49, a.dm);
			}
		}

		[Fact]
		public void ClaimTheAllianceReward()
		{
			using (var g = new GameRun())
			{
				GameServer.Account a = LogIn(g, "Rival_40");
				g.server.EndAlliancePhase();
				g.server.EndAlliancePhase();   // the battles end: rewards
				Assert.True(a.allianceReward >= 50);
				long cash = a.cash, reward = ConfigurationClient.costs[a.level] * a.allianceReward / 100;
				OpenAlliances(g);
				g.Click(" Credits");
				g.Until(() => a.cash == cash + reward && UserPlayer.Credits == a.cash, "the credits");
				Assert.Equal(0, a.allianceReward);
				Assert.False(GameRun.Shows(" Credits"));
			}
		}

		[Fact]
		public void ARandomAllianceIsToldBackAndTooLittleDarkMatterJoinsNothing()
		{
			using (var g = new GameRun())
			{
				GameServer.Account a = LogIn(g, "Rival_20");
				OpenAlliances(g);
				PickCards(g, 5);
				ClickSelect(3);   // the random face
				g.Click("Join this Alliance!\n2");
				g.Until(() => a.alliance >= 0 && UserPlayer.DarkMatter == 48, "the sign-up");
				g.WaitFor("Welcome back to the war Rival_20");   // the server's pick came back: the view shows the alliance
				Assert.False(GameRun.Shows("Join this Alliance!"));
			}
			using (var g = new GameRun())
			{
				GameServer.Account a = LogIn(g, "Rival_21", 4);
				OpenAlliances(g);
				PickCards(g, 5);
				ClickSelect(2);
				g.Click("Join this Alliance!\n5");
				g.Until(() => BuyPopup.open, "the purchase window");
				Host.Frames(10);
				Assert.Equal(-1, a.alliance);
				Assert.Equal(4, a.dm);
			}
		}
	}
}
