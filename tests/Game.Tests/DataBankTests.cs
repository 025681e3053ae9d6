// Data banks jobs, driven through FleetCore as a player would, against the stand-in server.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class DataBankTests
	{
		const int Spare = 0;   // "Destroyer" (level 1): every rival holds a spare one, first in its data banks

		// Logs in as a rival and opens the data banks.
		static GameServer.Account Open(GameRun g, string rival, System.Action<GameServer.Account> arrange = null)
		{
			GameServer.Account a = g.server.FindAccount(rival);
			arrange?.Invoke(a);
			AccountTests.LogInAs(g, rival, "rival");
			Nav("Data Banks");
			g.WaitFor("DATA BANKS");
			return a;
		}

		static void Nav(string label)
		{
			GUIRecord l = Host.Controls.First(c => c.Text == label && c.Rect.x < 100);   // the nav bar's label
			Host.Click(l.Rect.center.x, l.Rect.center.y);
		}

		// Taps the n-th card of the data banks, or of the fleet row (card boxes 96 wide, 128 and 96 tall).
		static void Card(int n, bool fleet = false)
		{
			GUIRecord b = Host.Controls.Where(c => c.Kind == "Box" && c.Owner is FleetCore && c.Rect.width == 96
				&& c.Rect.height == (fleet ? 96 : 128)).ElementAt(n);
			Host.Click(b.Rect.x + 20, b.Rect.center.y);
		}

		[Fact]
		public void FleetTakesAndGivesBackCardsSavedOnLeavingAndAFullFleetRefusesACard()
		{
			using (var g = new GameRun())
			{
				GameServer.Account a = Open(g, "Rival_30");   // fleet 24/24
				g.WaitFor("(24/24)");
				Card(0);
				Host.Frames(2);
				Assert.True(GameRun.Shows("(24/24)"));
				Assert.DoesNotContain("," + Spare * 32, UserPlayer.FLEET + ",");
				Card(0, fleet: true);
				g.WaitFor("(23/24)");
				Card(0);
				g.WaitFor("(24/24)");
				Nav("Home Base");
				g.Until(() => a.FleetCards().Contains(Spare * 32), "the fleet saved on the server");
				Assert.Equal(24, a.FleetCards().Sum(v => (v >> 3 & 3) + 1));
			}
		}

		[Fact]
		public void DailyFreeCardsAfterThreeWins()
		{
			using (var g = new GameRun())
			{
				PlayerPrefs.SetInt("Victories", 3);
				GameServer.Account a = Open(g, "Rival_30");
				int copies = a.DeckCopies();
				g.Click("GET FREE CARDS NOW");
				g.WaitFor("You have recieved new cards!");
				g.Click("Continue");
				g.WaitFor("Return tomorrow for more free cards");
				Assert.Equal(copies + 3, a.DeckCopies());
				Assert.Equal(GameServer.Server.Day(), a.freeStuffDay);
			}
		}

		[Fact]
		public void CardPacksForDarkMatter()
		{
			using (var g = new GameRun())
			{
				GameServer.Account a = Open(g, "Rival_60");   // level 50: all four packs
				int copies = a.DeckCopies();
				g.Click("Get Level 40+ Cards");
				g.WaitFor("You have recieved new cards!");
				Assert.Equal(30, a.dm);
				Assert.Equal(copies + 5, a.DeckCopies());
				Assert.All(GameCore.inst.getNewCards(), v => Assert.True(FleetComponentClient.getComponent(v / 32).componentGetLevel >= 40));
			}
		}

		[Fact]
		public void BonusCardIgnoredThenTaken()
		{
			using (var g = new GameRun())
			{
				GameServer.Account a = Open(g, "Rival_30");
				g.Click("Get Extra Cards");
				g.Click("Ignore Bonus");
				g.Until(() => !GameRun.Shows("You have recieved new cards!"), "the new cards closed");
				Assert.Equal(45, a.dm);
				g.Click("Get Extra Cards");
				g.WaitFor("Rare bonus card also availiable!");
				int bonus = GameCore.inst.getBonusCard();
				int copies = a.DeckCopies();
				g.Click("Get Bonus");
				g.Until(() => g.server.Check(() => a.DeckCopies() == copies + 1), "the bonus card in the deck");
				Assert.Equal(39, a.dm);
				Assert.Contains(a.deck, v => (v & ~24) == (bonus & ~24));
			}
		}

		[Fact]
		public void DeleteCardsFromFullDataBanks()
		{
			using (var g = new GameRun())
			{
				GameServer.Account a = Open(g, "Rival_27");   // data banks full: 90 of 90
				List<int> before = a.deck.ToList(), inFleet = a.FleetCards().Select(v => v & ~24).ToList();
				int[] spare = Enumerable.Range(0, before.Count).Where(i => !inFleet.Contains(before[i] & ~24)).Take(2).ToArray();
				g.Click("Delete Cards");
				// A card of the fleet further down (its entries follow the spare ones of the same card): cannot be marked.
				int id = inFleet[0] / 32;
				string fleetCard = FleetComponentClient.getComponent(id).componentName;
				System.Func<List<GUIRecord>> names = () => Host.Controls.Where(c => c.Kind == "Label" && c.Text == fleetCard && c.Rect.height == 64).ToList();
				for (int i = 0; i < 10 && names().Count < before.Count(v => v / 32 == id); i++) Host.Drag(1000, 650, 1000, 400);   // beside the cards: a drag lets go over a card otherwise
				Host.Wait(1);   // the scroll settles
				GUIRecord name = names().Last();
				Host.Click(name.Rect.center.x, name.Rect.center.y);
				for (int i = 0; i < 10 && !GameRun.Shows("Delete Unwanted Cards"); i++) Host.Drag(1000, 400, 1000, 650);
				Host.Wait(1);
				Card(spare[0]);
				Card(spare[1]);
				Host.Frames(1);
				Assert.Equal(2, Host.Controls.Count(c => c.Text == "X"));
				g.Click("Delete Unwanted Cards");
				g.WaitFor("Get Extra Cards");   // no longer full
				Assert.Equal(before.Where((v, i) => !spare.Contains(i)), a.deck);
			}
		}

		[Fact]
		public void UpgradeTokenRaisesACard()
		{
			using (var g = new GameRun())
			{
				GameServer.Account a = Open(g, "Rival_30", x => x.SetFlag(GameServer.Account.FlagUpgradeToken, true));
				g.Click("Upgrade Card!");
				g.WaitFor("Select a card to upgrade!");
				Card(0);
				g.Click("Upgrade your Destroyer");
				g.Until(() => a.deck.Contains(Spare * 32 + 2), "the card upgraded to style 2");
				Assert.DoesNotContain(Spare * 32, a.deck);
				Assert.False(a.HasFlag(GameServer.Account.FlagUpgradeToken));
				g.WaitFor("Get Extra Cards");   // the token button is gone
			}
			using (var g = new GameRun())
			{
				const int Torpedo = 24;   // "Torpedo Boat Pair", cost 3: style 3 previews as style 5, cost (3+3)*6/8 = 4
				GameServer.Account a = Open(g, "Rival_30", x => { x.SetFlag(GameServer.Account.FlagUpgradeToken, true); x.AddCard(Torpedo, 3); });
				g.Click("Upgrade Card!");
				g.WaitFor("Select a card to upgrade!");
				Rect name = Host.Controls.First(c => c.Kind == "Label" && c.Text == "Torpedo Boat Pair").Rect;
				GUIRecord box = Host.Controls.First(c => c.Kind == "Box" && c.Rect.width == 96 && c.Rect.Contains(new Vector2(name.x + 1, name.y + 1)));
				Host.Click(box.Rect.x + 20, box.Rect.center.y);
				g.WaitFor("Torpedo Boat Pair card now!");
				Assert.Contains(Host.Controls, c => c.Kind == "Label" && c.Text == "4" && c.Rect.x == box.Rect.x && c.Rect.y == box.Rect.y);
				g.Click("Torpedo Boat Pair card now!");
				g.Until(() => a.deck.Contains(Torpedo * 32 + 5), "the card upgraded to style 5");
			}
		}

		[Fact]
		public void ExpandFleetAndDataBanks()
		{
			using (var g = new GameRun())
			{
				// Level 39: three fleet expansions of four (26 cards in 26), data banks full (110 of 110).
				GameServer.Account a = Open(g, "Rival_47");
				g.WaitFor("(26/26)");
				for (int i = 0; i < 5 && !GameRun.Shows("Expand Fleet"); i++) Host.Drag(950, 90, 250, 140);   // to the row's end, let go below the cards
				g.Click("Expand Fleet");
				g.WaitFor("(26/28)");
				g.Click("Expand Databanks");
				g.WaitFor("Get Extra Cards");   // no longer full
				Assert.Equal(130, UserPlayer.MaxCards);
				Assert.Equal(4, a.FleetRaw);
				Assert.Equal(4, a.CardsRaw);
				Assert.Equal(40, a.dm);
			}
		}
	}
}
