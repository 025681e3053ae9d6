// Ship armoury jobs and the level-up window, as a rival player drives them.
using System;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class ArmouryTests
	{
		/// <summary>Clicks the middle of a label (the nav bar and hull list draw labels over empty buttons).</summary>
		static void ClickLabel(GameRun g, string text)
		{
			g.WaitFor(text);
			Rect r = Host.Controls.First(c => c.Text != null && c.Text.Contains(text)).Rect;
			Host.Click(r.center.x, r.center.y);
			Host.Frames(1);   // picking a hull ends its frame's drawing early
		}

		/// <summary>Clicks the button of a list row: the one with this text level with the row's label.</summary>
		static void ClickInRow(GameRun g, string row, string button)
		{
			g.Until(() => Host.Controls.Any(c => c.Kind == "Label" && c.Text == row), "'" + row + "'");
			Rect r = Host.Controls.First(c => c.Kind == "Label" && c.Text == row).Rect;
			GUIRecord b = Host.Controls.FirstOrDefault(c => c.Kind == "Button" && c.Enabled && c.Text == button && c.Rect.y <= r.y && c.Rect.yMax > r.y);
			Assert.True(b != null, "no '" + button + "' by '" + row + "'\n" + Host.ScreenText());
			Host.Click(b.Rect.center.x, b.Rect.center.y);
		}

		/// <summary>Clicks the button with this text under a station column's label.</summary>
		static void ClickAbove(GameRun g, string column, string button)
		{
			g.WaitFor(column);
			Rect r = Host.Controls.First(c => c.Kind == "Label" && c.Text == column).Rect;
			GUIRecord b = Host.Controls.First(c => c.Kind == "Button" && c.Enabled && c.Text == button && c.Rect.x >= r.x && c.Rect.x < r.xMax);
			Host.Click(b.Rect.center.x, b.Rect.center.y);
		}

		/// <summary>Scrolls a list up by dragging it until the text shows.</summary>
		static void ScrollTo(GameRun g, string text, float x)
		{
			for (int i = 0; i < 10 && !GameRun.Shows(text); i++) Host.Drag(x, 600, x, 300);
			g.WaitFor(text);
		}

		static GameRun Armoury(string rival, Action<GameServer.Account> setUp = null)
		{
			var g = new GameRun();
			try
			{
				setUp?.Invoke(g.server.FindAccount(rival));
				AccountTests.LogInAs(g, rival, "rival");
				ClickLabel(g, "Ship Armoury");
				g.Until(() => GameCore.inst.currentView != null && GameCore.inst.currentView.GetComponent<ShipDesign>() != null, "the armoury");
				return g;
			}
			catch { g.Dispose(); throw; }
		}

		[Fact]
		public void DesignAShipIsSavedOnLeavingAndBackAfterANewLogIn()
		{
			string saved;
			using (GameRun g = Armoury("Rival_20", a => { a.chassisLevels[1] += 363; a.weapons[36] = true; }))   // a module slot, Shield Booster
			{
				ClickLabel(g, "Heavy Destroyer");
				g.Click("Weapons");
				g.WaitFor("Flak Defence");
				Assert.False(GameRun.Shows("Light Gun"));   // size 1: no slot of this hull takes it
				ClickInRow(g, "Gatling Gun", "Add");
				g.WaitFor("Gatling Heavy Destroyer");
				ShipDesign design = GameCore.inst.currentView.GetComponent<ShipDesign>();
				Chassis hull = design.shipCenter.GetComponentInChildren<Chassis>();
				foreach (Slot s in hull.getSlots())   // nothing sits in a slot of another size
					Assert.True(s.weapon == null || s.size == s.weapon.size || (s.size == 4 || s.size == 6) && s.weapon.size == 2, s.name);
				ScrollTo(g, "Shield Booster", 850);
				ClickInRow(g, "Shield Booster", "Add");
				g.WaitFor("Shielded Gatling Heavy Destroyer");
				ClickInRow(g, "Shield Booster", "Clear");
				g.Until(() => Host.Controls.Any(c => c.Text == "Gatling Heavy Destroyer"), "the module cleared");
				ClickInRow(g, "Shield Booster", "Add");

				Host.Click(241, 166);                      // the first colour swatch, then a colour of the palette
				Host.Click(200 + 62 * 2 + 31, 31);
				Assert.Equal(15694536, UserPlayer.colors[0]);
				Transform pivot = design.camPos.parent;
				Quaternion turned = pivot.localRotation;
				Host.Drag(400, 400, 600, 400);             // rotate
				Assert.NotEqual(turned, pivot.localRotation);

				saved = UserPlayer.ChassisDesigns[1];
				ClickLabel(g, "Home Base");                // leaving saves
				GameServer.Account acc = g.server.FindAccount("Rival_20");
				g.Until(() => acc.designs[1] == saved && acc.colors[0] == 15694536, "the design on the server");
				Assert.Contains(",4,", saved);
				Assert.Contains(",36", saved);

				Host.Click(36, 729);                       // options, log out, log in again
				Host.Wait(0.5f);
				g.Click("LOG OUT");
				AccountTests.LogInAs(g, "Rival_20", "rival");
				g.Until(() => UserPlayer.ChassisDesigns[1] == saved && UserPlayer.colors[0] == 15694536, "the design from the server");   // RecieveDesigns may come a frame later
			}
			using (GameRun g = Armoury("Rival_20", a => a.designs[1] = ""))   // a hull with no saved design: its bare hull
			{
				ClickLabel(g, "NEW!");
				g.Click("Weapons");
				g.WaitFor("Flak Defence");
				Assert.StartsWith("1,", GameCore.inst.currentView.GetComponent<ShipDesign>().getString());
			}
		}

		[Fact]
		public void UnlockAWeaponWithCreditsAndDarkMatter()
		{
			using (GameRun g = Armoury("Rival_40", a => a.chassisLevels[0] += 363))   // level 33; the Destroyer's module slot open
			{
				GameServer.Account a = g.server.FindAccount("Rival_40");
				long cash = a.cash;
				g.Click("Weapons");
				ScrollTo(g, "Energy Shield", 850);
				ClickInRow(g, "Energy Shield", "Buy");     // 30 dark matter and the credits of level 26
				g.Until(() => a.weapons[41] && !RequestManager.waiting, "the unlock");
				Assert.Equal(20, a.dm);
				Assert.Equal(cash - ConfigurationClient.costs[26], a.cash);
				g.Until(() => UserPlayer.DarkMatter == 20, "the dark matter shown");
				ClickInRow(g, "Energy Shield", "Add");
			}
		}

		[Fact]
		public void UpgradesRunTheTimerAndChassisUpgradesAreLockedBelowLevel4()
		{
			using (GameRun g = Armoury("Rival_20"))
			{
				GameServer.Account a = g.server.FindAccount("Rival_20");
				long cash = a.cash;
				g.Click("Upgrades");
				ClickInRow(g, "Armour", "+");              // Destroyer armour 3 -> 4
				g.Until(() => a.chassisLevels[0] == 4 && !RequestManager.waiting, "the armour upgrade");
				Assert.Equal(cash - ConfigurationClient.costs[1] * 4 / 10, a.cash);
				g.WaitFor("Speed up");                     // the upgrade timer runs: every price costs 1 more dark matter
				Assert.Contains(Host.Controls, c => c.Text != null && System.Text.RegularExpressions.Regex.IsMatch(c.Text, "^[0-9]+:[0-9][0-9]$"));
				ClickInRow(g, "Damage", "+");              // Flak Defence damage 3 -> 4
				g.Until(() => a.weaponLevels[0] == 4, "the damage upgrade");
				Assert.Equal(49, a.dm);
			}
			UserPlayer.disableTutorial = true;             // a level 3 rival has not played the tutorial
			try
			{
				using (GameRun g = Armoury("Rival_04"))
				{
					g.Click("Upgrades");
					g.WaitFor("Chassis upgrades are locked until level 4");
					GameServer.Account a = g.server.FindAccount("Rival_04");
					long cash = a.cash;
					Rect row = Host.Controls.First(c => c.Text == "Armour").Rect;
					GUIRecord plus = Host.Controls.First(c => c.Text == "+" && c.Rect.y == row.y);
					Assert.False(plus.Enabled);
					Host.Click(plus.Rect.center.x, plus.Rect.center.y);   // a dead "+"
					Host.Wait(1);
					Assert.Equal(0, a.chassisLevels[0]);
					Assert.Equal(cash, a.cash);
				}
			}
			finally { UserPlayer.disableTutorial = false; }
		}

		[Fact]
		public void PowerTheStationWithAnUnwantedCard()
		{
			using (GameRun g = Armoury("Rival_20", a => a.AddCard(3, 2, 2)))   // two enhanced Heavy Destroyer Pairs, not in the fleet
			{
				GameServer.Account a = g.server.FindAccount("Rival_20");
				ClickLabel(g, "Station Not Constructed");
				g.WaitFor("Cannon Turrets");
				ClickAbove(g, "Cannon Turrets", "+");      // no card of the fleet's, nor ours, feeds the cannons
				g.WaitFor("You have no cards that can power up this section of the station.");
				g.Click("Back");
				ClickAbove(g, "Gun Turrets", "+");
				g.WaitFor("x2");
				GUIRecord card = Host.Controls.First(c => c.Kind == "Label" && c.Text == "8");   // the card's power
				Host.Click(card.Rect.center.x, card.Rect.center.y);
				g.Until(() => a.station[0] == 8 && UserPlayer.PowerLevels[0] == 8, "the station powered");
				Assert.Equal(1, a.deck.Where(v => (v & ~24) == 3 * 32 + 2).Sum(v => (v >> 3 & 3) + 1));   // one copy used
				g.Click("Back");
				g.WaitFor("Station Not Constructed");
			}
		}

		[Fact]
		public void LevelUpShowsTheNewUnlocks()
		{
			using (var g = new GameRun())
			{
				GameServer.Account a = g.server.FindAccount("Rival_20");
				a.xp = ConfigurationClient.costs[16] / 10;   // XP for level 17 earned
				AccountTests.LogInAs(g, "Rival_20", "rival");
				g.WaitFor("Reached level:");
				g.WaitFor("New unlocks");
				Assert.True(GameRun.Shows("17") && GameRun.Shows("Beam Laser"));
				g.Click("Continue");
				g.Until(() => !GameRun.Shows("Reached level:"), "the window closed");
				Assert.Equal(17, UserPlayer.LEVEL);
				Assert.Equal(17, a.level);
			}
		}
	}
}
