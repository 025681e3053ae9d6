// Home resources and the store, driven as a player would against the stand-in server.
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class StoreTests
	{
		/// <summary>
		/// Purchases come back with this message until GoogleIAB.testPaid is set, as
		/// BuyDarkMatterUnpaidIsCancelledAndPaidArrives shows.
		/// </summary>
		const string Cancelled = "Your purchase has been cancelled.";

		// A rival logged in (no welcome-back bonus, so cash is as set); edit sets its server state first.
		static GameRun LogIn(string rival, System.Action<GameServer.Account> edit = null)
		{
			var g = new GameRun(new GameServer.Options { welcomeBonus = false });
			try
			{
				// Edits are made to the server account before login, so the client loads the
				// edited state.
				edit?.Invoke(g.server.FindAccount(rival));
				AccountTests.LogInAs(g, rival, "rival");
				return g;
			}
			catch { g.Dispose(); throw; }
		}

		// Clicks the control whose text is exactly this (labels drawn over empty buttons, "+" among "++").
		static void Press(GameRun g, string text)
		{
			g.WaitFor(text);
			Rect r = Host.Controls.Last(c => c.Text == text).Rect;
			Host.Click(r.center.x, r.center.y);
		}

		// The nav bar's "WAR Store" (once billing is set up), the popup slid in.
		static void OpenStore(GameRun g)
		{
			// Waits for billing to be ready before pressing, then runs 30 frames so the slide-in
			// finishes before any control is clicked.
			g.Until(() => BuyPopup.canBill, "billing");
			Press(g, Text.titleText[20]);
			g.Until(() => BuyPopup.open, "the store");
			Host.Frames(30);
		}

		static void OpenExchange(GameRun g)
		{
			OpenStore(g);
			g.Click("Store");
			g.WaitFor("Exchange Now");
		}

		[Fact]
		public void UpgradeAResourceWithCreditsAndTooFewOpensTheStore()
		{
			using (var g = LogIn("Rival_20", a => a.cash = 5000))
			{
				GameServer.Account a = g.server.FindAccount("Rival_20");
				// These are the costs at entries 4 and 5 of resource 0's levels: the first is paid
				// to reach Lv.5, and the second is more than the 5000 - first credits left.
				long first = ConfigurationClient.costs[ConfigurationClient.resourceLevels[0][4]];
				long next = ConfigurationClient.costs[ConfigurationClient.resourceLevels[0][5]];
				Press(g, "Home Base");
				Press(g, "UPGRADE");
				g.WaitFor("Lv.5");
				g.Until(() => a.resourceLevels[0] == 5 && UserPlayer.Credits == 5000 - first, "the upgrade paid");
				Press(g, "UPGRADE");
				// The shortfall shown is next minus the credits left, formatted by normaliseValue.
				g.WaitFor("Upgrade needs " + GameCore.inst.normaliseValue(next - (5000 - first)) + " more credit.");
				Assert.Equal(5, a.resourceLevels[0]);
			}
		}

		[Fact]
		public void RestockAResourceFromTheHomeTile()
		{
			using (var g = LogIn("Rival_20", a => a.resources[0] = 100))
			{
				GameServer.Account a = g.server.FindAccount("Rival_20");
				// The account starts with 50 dark matter, as the checks below assume, and the
				// price comes from the client's own formula.
				int price = UserPlayer.restockResourceDarkMatter(0);   // 1 * (400 - 100) / 200
				Press(g, "Home Base");
				Press(g, "Restock Pilots");
				// The restock fills the resource to 400, and the button then disappears from the
				// tile.
				g.Until(() => a.resources[0] == 400 && a.dm == 50 - price, "the restock paid");
				g.Until(() => !GameRun.Shows("Restock Pilots") && UserPlayer.DarkMatter == 50 - price, "the tile full");
			}
		}

		[Fact]
		public void BuyDarkMatterUnpaidIsCancelledAndPaidArrives()
		{
			using (var g = LogIn("Rival_20"))
			{
				OpenExchange(g);
				Press(g, "$0.99");
				g.WaitFor(Cancelled);
				g.Click("Back");
				// Purchases are paid from here on, so the second press adds DM[0] and closes the
				// store.
				GoogleIAB.testPaid = true;
				Press(g, "$0.99");
				g.Until(() => UserPlayer.DarkMatter == 50 + ConfigurationClient.DM[0] && !BuyPopup.open, "the dark matter, the store closed");
				Assert.Equal(50 + ConfigurationClient.DM[0], g.server.FindAccount("Rival_20").dm);
			}
		}

		[Fact]
		public void BoostsVipStarterPackAndDoubleDarkMatterAllUnpaid()
		{
			UserPlayer.disableTutorial = true;   // a player under level 10 past the tutorial
			try
			{
				using (var g = LogIn("Rival_06"))
				{
					foreach (string tile in new[] { "Daily Credit Boost", "VIP" })
					{
						OpenStore(g);
						Rect r = Host.Controls.Last(c => c.Text == tile).Rect;
						// The tile's name sits below its picture, so clicking 20 pixels above and
						// to the right of the label's corner hits the picture, which starts the
						// purchase.
						Host.Click(r.x + 20, r.y - 20);   // the tile's picture above its name
						g.WaitFor(Cancelled);
						g.Click("Back");
						g.Click("Exit");
					}
					Press(g, "Get your Starter Pack!");
					g.WaitFor(Cancelled);
					g.Click("Back");
					g.Click("Exit");
					g.Click("Limited offer");
					g.WaitFor("10x2");
					Host.Frames(30);
					Press(g, "10x2");
					g.WaitFor(Cancelled);
					// Every purchase was cancelled, so dark matter stays at 50 and no boost flag
					// is set.
					Assert.Equal(50, g.server.FindAccount("Rival_06").dm);
					Assert.False(UserPlayer.HasStarterPack || UserPlayer.IsVIP || UserPlayer.HasDailyCreditBoost);
				}
			}
			finally { UserPlayer.disableTutorial = false; }
		}

		[Fact]
		public void ExchangeDarkMatterForCreditsAndNotEnoughDisablesIt()
		{
			using (var g = LogIn("Rival_20"))
			{
				GameServer.Account a = g.server.FindAccount("Rival_20");
				long cash = a.cash;
				OpenExchange(g);
				// "++" picks 10 dark matter, so 50 drops to 40 and cash grows by 10 * 150 = 1500.
				Press(g, "++");
				g.Click("Exchange Now");
				g.Until(() => a.dm == 40 && UserPlayer.DarkMatter == 40, "the exchange");
				Assert.Equal(cash + 10 * (100 + 10 * 1 * 5), a.cash);
				OpenExchange(g);
				// "+++" asks for more than the 40 left, so Exchange Now is drawn disabled and
				// pressing it changes nothing.
				Press(g, "+++");
				g.Until(() => Host.Controls.Any(c => c.Text == "Exchange Now" && !c.Enabled), "Exchange Now disabled");
				Press(g, "Exchange Now");
				Host.Frames(30);
				Assert.Equal(40, a.dm);
			}
		}

		// The store's expanded boosts page (drawn while the billing inventory has not loaded) starts its purchases too.
		[Fact]
		public void ExpandedStoreBoostsStartAPurchase()
		{
			// The private static inventory is cleared by reflection. Once login has loaded it,
			// clearing it again makes the store draw its expanded boosts page.
			FieldInfo products = typeof(BuyPopup).GetField("availiableProducts", BindingFlags.NonPublic | BindingFlags.Static);
			products.SetValue(null, null);
			using (var g = LogIn("Rival_20"))
			{
				g.Until(() => products.GetValue(null) != null, "the inventory");
				products.SetValue(null, null);
				OpenStore(g);
				// "Add a Month" on that page must still start a purchase, which comes back
				// cancelled.
				g.Click("Add a Month");
				g.WaitFor(Cancelled);
			}
		}
	}
}
