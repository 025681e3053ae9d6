// Part of the stand-in game server (stubs/GameServer): the economy. Armoury unlocks and
// upgrades, fleet and data banks, card packs and the bonus card, upgrade token, space station, resources,
// dark matter exchange and store products. Prices are the ones the client shows (ShipDesign, FleetCore,
// BattleCore, HomeSystem, UserPlayer.restockResourceDarkMatter, StationDesign, BuyPopup). Every spend
// is checked, deducted here and answered with RecieveCredit and the reply the client waits for.
using System;
using System.Collections.Generic;
using System.Linq;
using H = ServerUpgradeHandler;

namespace GameServer
{
	public partial class Server
	{
		readonly Random random = new Random();
		public static long UpgradeTimerSeconds = 600;   // the armoury's upgrade timer; halved by the boost

		static long Cost(int level) { return ConfigurationClient.costs[Math.Max(0, Math.Min(50, level))]; }

		/// <summary>Takes cash and dark matter if the account has both; false (nothing taken) otherwise.</summary>
		public static bool Spend(Account a, long cash, int dm)
		{
			if (cash < 0 || dm < 0 || a.cash < cash || a.dm < dm) return false;
			a.cash -= cash;
			a.dm -= dm;
			return true;
		}

		bool TimerRunning(Account a) { return a.levelUpTime > Now(); }
		bool HalfTimer(Account a) { return a.HasFlag(Account.FlagHalfTimer) || a.bonuses[2] > Now(); }
		public bool IsVIP(Account a) { return a.HasFlag(Account.FlagVIP) || a.bonuses[4] > Now(); }

		// UpgradeLevel(kind, arg): unlocks and size expansions.
		void UpgradeLevel(Client c, int kind, int arg)
		{
			Account a = c.account;
			bool done = false;
			if (kind == H.UNLOCK_DESIGN && arg >= 0 && arg < chassisData.Length && !a.chassis[arg])
			{
				done = Spend(a, Cost(chassisData[arg].levelRequired), chassisData[arg].unlockDarkMatter);
				if (done) a.chassis[arg] = true;
			}
			else if (kind == H.UNLOCK_WEAPON && arg >= 0 && arg < weaponData.Length && !a.weapons[arg])
			{
				done = Spend(a, Cost(weaponData[arg].levelRequired), weaponData[arg].unlockDarkMatter);
				if (done) a.weapons[arg] = true;
			}
			else if (kind == H.FLEET_SIZE)
			{
				int[] fleetLevels = { 9, 19, 29, 39, 49 };
				int raw = a.FleetRaw;
				done = raw < 5 && a.level >= fleetLevels[raw] && Spend(a, 0, 5);
				if (done) a.FleetRaw = raw + 1;
			}
			else if (kind == H.LIBRARY_SIZE)
			{
				int[] prices = { 5, 5, 5, 5, 5, 10, 10, 15, 15, 20 };
				int raw = a.CardsRaw;
				done = raw < 10 && Spend(a, 0, prices[raw]);
				if (done) a.CardsRaw = raw + 1;
			}
			else if (kind == H.BATTLE_NUMBER)
			{
				int raw = a.BattlesRaw;
				done = raw < 7 && Spend(a, 0, (1 + raw) * 10);
				if (done) a.BattlesRaw = raw + 1;
			}
			else if (kind == H.RESOURCE_LEVEL)
			{
				// arg = (new level - 1) * 10 + resource; the client has raised its level and stock already.
				int r = arg % 10, old = arg / 10;
				if (r < 6 && old >= 1 && old <= 9 && a.resourceLevels[r] == old)
				{
					long cost = Cost(ConfigurationClient.resourceLevels[r][old]);
					if (r == 0 && old == 1 && cost > a.cash) cost = a.cash;
					done = Spend(a, cost, 0);
					if (done) { a.resourceLevels[r]++; a.resources[r] += 100; }
				}
				SendCredit(c);
				SendResources(c);
				if (!done) SendUnlocks(c);
				return;
			}
			SendCredit(c);
			SendUnlocks(c);
		}

		// UpgradeLevelWithDM(RESOURCE_REFILL, resource, dm): the price is worked out here from the stock the
		// client was last sent, as UserPlayer.restockResourceDarkMatter does (the bar's Restock sends a dm
		// computed after its local refill, so the argument is not the price shown).
		void UpgradeLevelWithDM(Client c, int kind, int r, int dm)
		{
			Account a = c.account;
			if (kind != H.RESOURCE_REFILL || r < 0 || r >= 6) return;
			int price = RestockPrice(a, r);
			if (price >= 0 && Spend(a, 0, price)) a.resources[r] = a.resourceLevels[r] * 100;
			SendCredit(c);
			SendResources(c);
		}

		/// <summary>Dark matter to refill one resource; 0 when full, for VIPs, or for a locked one.</summary>
		public int RestockPrice(Account a, int r)
		{
			float cap = a.resourceLevels[r] * 100;
			if (IsVIP(a) || a.resources[r] >= cap) return 0;
			int cost = ConfigurationClient.resourceDMC[r];
			if (a.resources[r] < cap - 100)
				cost = Math.Max(1, (int)(cost * (cap - a.resources[r]) / 200));
			return Math.Min(99, cost);
		}

		// UpgradeItemWithDM(UPGRADE_CHASSIS|UPGRADE_WEAPON, id, stat, current level, dm shown).
		void UpgradeItemWithDM(Client c, int kind, int id, int stat, int current, int dmShown)
		{
			Account a = c.account;
			if (kind == H.UPGRADE_CHASSIS && id >= 0 && id < chassisData.Length && id < a.chassisLevels.Length)
			{
				int v = a.chassisLevels[id];
				int[] step = { 1, 11, 33 };
				int[] now = { v % 11, v / 11 % 3, v / 33 % 11 };
				int[] max = { 10, 2, 10 };
				if (stat >= 0 && stat <= 2 && now[stat] == current && current < max[stat])
				{
					long lr = Cost(chassisData[id].levelRequired);
					long cash = stat == 1 ? lr * (current + 2) : lr * (current + 1) / 10;
					int dm = stat == 0 ? (current >= 5 ? 1 : 0) : stat == 2 ? 1 : (current == 0 ? chassisData[id].rank1DarkMatter : chassisData[id].rank2DarkMatter);
					if (Spend(a, cash, dm + Timer(a, dmShown, dm))) { a.chassisLevels[id] = v + step[stat]; StartUpgradeTimer(a); }
				}
			}
			else if (kind == H.UPGRADE_WEAPON && id >= 0 && id < weaponData.Length && id < a.weaponLevels.Length)
			{
				int v = a.weaponLevels[id];
				int[] now = { v % 11, v / 11 % 11 };
				if ((stat == 0 || stat == 1) && now[stat] == current && current < 10 && (a.weapons[id] || !weaponData[id].isUpgrade))
				{
					long cash = Cost(weaponData[id].levelRequired) * (current + 1) / 10;
					int dm = current >= 5 ? 1 : 0;
					if (Spend(a, cash, dm + Timer(a, dmShown, dm))) { a.weaponLevels[id] = v + (stat == 0 ? 1 : 11); StartUpgradeTimer(a); }
				}
			}
			SendCredit(c);
			SendUnlocks(c);
		}

		// The upgrade timer's +1 DM, as the client saw it (its clock may differ from ours by a moment).
		int Timer(Account a, int dmShown, int dm) { return TimerRunning(a) || dmShown > dm ? 1 : 0; }

		void StartUpgradeTimer(Account a) { a.levelUpTime = Now() + (HalfTimer(a) ? UpgradeTimerSeconds / 2 : UpgradeTimerSeconds); }

		// UpgradeItem(UPGRADE_CHASSIS, chassis, 3, module level): a module slot for 25 DM.
		// UpgradeItem(DELETE_FROM_LIB, deck index, 0, 0): removes that entry of the deck last sent.
		void UpgradeItem(Client c, int kind, int a1, int a2, int a3)
		{
			Account a = c.account;
			if (kind == H.UPGRADE_CHASSIS && a2 == 3 && a1 >= 0 && a1 < a.chassisLevels.Length)
			{
				int mods = a.chassisLevels[a1] / 363 % 3;
				if (mods == a3 && mods < 2 && Spend(a, 0, 25)) a.chassisLevels[a1] += 363;
				SendCredit(c);
				SendUnlocks(c);
			}
			else if (kind == H.DELETE_FROM_LIB)
			{
				if (a1 >= 0 && a1 < a.deck.Count && (a.deck[a1] & 7) != 7) a.deck.RemoveAt(a1);
				FixFleet(a);
				SendDesigns(c);
			}
		}

		// UpdateDesigns: sent when leaving the armoury or the data banks; kept, no reply.
		void UpdateDesigns(Client c, int kind, string data)
		{
			Account a = c.account;
			try
			{
				if (kind == H.SAVE_CHASSIS)
				{
					string[] d = Packing.unPackString(data);
					for (int i = 0; i < 16 && i < d.Length; i++)
						if (d[i].Length > 0) a.designs[i] = d[i];
				}
				else if (kind == H.SAVE_COLOUR)
				{
					int[] col = Packing.unPackInt(data);
					if (col.Length >= 3) a.colors = col.Take(3).ToArray();
				}
				else if (kind == H.SAVE_FLEET)
				{
					List<int> cards = data.Split(',').Skip(1).Select(int.Parse).ToList();
					a.SetFleet(cards);
					FixFleet(a);
				}
			}
			catch (FormatException) { Log("!! UpdateDesigns: bad data"); }
		}

		/// <summary>Drops fleet copies the deck no longer holds (after deletes, tokens, station use).</summary>
		void FixFleet(Account a)
		{
			var left = new Dictionary<int, int>();
			foreach (int v in a.deck) left[v & ~24] = (left.TryGetValue(v & ~24, out int n) ? n : 0) + (v >> 3 & 3) + 1;
			var fleet = new List<int>();
			foreach (int v in a.FleetCards())
			{
				int key = v & ~24;
				int have = left.TryGetValue(key, out int n) ? n : 0;
				int copies = Math.Min(have, (v >> 3 & 3) + 1);
				if (copies <= 0) continue;
				left[key] = have - copies;
				fleet.Add(key + (copies - 1) * 8);
			}
			a.SetFleet(fleet);
		}

		// GetMoreCards(pack): 0 the daily free cards, 1..4 five cards for 5/10/15/20 DM (levels 1/25/35/45,
		// cards from level 0/20/30/40). A paid pack offers a bonus card (giveBonusCard) for 1 DM.
		void GetMoreCards(Client c, int pack)
		{
			Account a = c.account;
			int[] dmPrice = { 0, 5, 10, 15, 20 }, needLevel = { 1, 1, 25, 35, 45 }, fromLevel = { 0, 0, 20, 30, 40 };
			bool ok = pack >= 0 && pack <= 4 && a.level >= needLevel[pack];
			if (ok && pack == 0) { ok = a.freeStuffDay != Day(); if (ok) a.freeStuffDay = Day(); }
			else if (ok) ok = Spend(a, 0, dmPrice[pack]);
			if (!ok) { SendCredit(c); SendDesigns(c); return; }
			List<int> pool = CardsUpTo(a.level, true).Where(i => cardData[i].componentGetLevel >= fromLevel[pack]).ToList();
			if (pool.Count == 0) pool = CardsUpTo(a.level);
			for (int n = 0; n < (pack == 0 ? 3 : 5); n++)
			{
				int id = pool[random.Next(pool.Count)];
				a.AddCard(id, cardData[id].componentSpecial ? 0 : RandomStyle());
			}
			SendCredit(c);
			SendDesigns(c);
			if (pack > 0)
			{
				List<int> ships = pool.Where(i => !cardData[i].componentSpecial).DefaultIfEmpty(pool[0]).ToList();
				int bonus = ships[random.Next(ships.Count)] * 32 + (random.Next(3) == 0 ? 6 : 4);
				a.offeredBonusCard = bonus;
				Send(c, "giveBonusCard", bonus);
			}
		}

		int RandomStyle()
		{
			int r = random.Next(100);
			return r < 70 ? 0 : r < 85 ? 1 : r < 95 ? 2 : 4;
		}

		void BuyBonusCard(Client c, int card)
		{
			Account a = c.account;
			if (a.offeredBonusCard == card && card >= 0 && Spend(a, 0, 1))
			{
				a.offeredBonusCard = -1;
				a.AddCard(card / 32, card & 7);
			}
			SendCredit(c);
			SendDesigns(c);
		}

		// UseUpgradeToken(card): one copy of (id, style) becomes style + 2, at most 7 (FleetCore.cs:480).
		void UseUpgradeToken(Client c, int card)
		{
			Account a = c.account;
			int id = Math.Abs(card) / 32, style = Math.Abs(card) & 7;
			if (a.HasFlag(Account.FlagUpgradeToken) && style != 7 && a.RemoveCard(id, style))
			{
				int to = Math.Min(style + 2, 7);
				a.AddCard(id, to);
				a.SetFlag(Account.FlagUpgradeToken, false);
				FixFleet(a);
			}
			SendDesigns(c);
			SendUnlocks(c);
		}

		// EnhanceStation(group, component, style): one copy feeds the station's power group (StationDesign.cs:262-308).
		static readonly int[][] powerShips = { new[] { 0, 2, 1, 3 }, new[] { 7, 8, 9 }, new[] { 4, 5, 6 }, new[] { 10, 11 }, new[] { 12, 13, 14, 15 } };
		static readonly int[] powerStages = { 100, 300, 1000, 3000, 10000 };

		void EnhanceStation(Client c, int group, int componentId, int style)
		{
			Account a = c.account;
			if (group >= 0 && group < 5 && componentId >= 0 && componentId < cardData.Count)
			{
				int earned = StationPower(cardData[componentId], style, group, powerStages.Count(s => a.station[group] >= s));
				if (earned > 0 && a.RemoveCard(componentId, style))
				{
					a.station[group] += earned;
					FixFleet(a);
				}
			}
			SendStation(c);
			SendDesigns(c);
		}

		public static int StationPower(FleetComponentClient card, int style, int group, int powerLevel)
		{
			if (string.IsNullOrEmpty(card.fleetLayout) || card.componentGetLevel > 50) return 0;
			string[] vc = card.fleetLayout.Split(',');
			if (int.Parse(vc[0]) == 0)
				return style >= 7 ? 25 : style >= 4 ? 10 : style >= 2 ? 5 : 1;
			int earned = 0;
			for (int j = 1; j < vc.Length; j += 3)
			{
				int ship = int.Parse(vc[j]);
				for (int l = 0; l < powerShips[group].Length; l++)
					if (ship == powerShips[group][l]) earned += l + 1;
			}
			if (style < 2 && powerLevel >= 2) earned /= 2;
			if (style < 4 && powerLevel >= 4) earned /= 2;
			if (earned > 0)
			{
				earned += style;
				if (style == 7) earned = earned / 5 * 10;
			}
			return earned;
		}

		// UseDarkMatter(n): battle boosts; the client has taken n off locally already.
		void UseDarkMatter(Client c, int n)
		{
			Spend(c.account, 0, Math.Max(0, n));
			SendCredit(c);
		}

		// AddCoins(1, dm): dark matter to credits at dm * (100 + dm*(dm/10)*5) (BuyPopup.DmToCash).
		void AddCoins(Client c, int unused, int dmCount)
		{
			Account a = c.account;
			if (dmCount > 0 && Spend(a, 0, dmCount))
				a.cash += (long)dmCount * (100 + (long)dmCount * (dmCount / 10) * 5);
			SendCredit(c);
		}

		// android_VerifyTransactionDone(sku): a paid product (BuyPopup.inventoryNames, or the store's timed
		// offers "new<gold|xp|upgrade|protect|vip><8hours|8hrs|1day|1week|1month|permanent>").
		void android_VerifyTransactionDone(Client c, string sku)
		{
			Account a = c.account;
			long now = Now();
			int i = Array.IndexOf(BuyPopup.inventoryNames, sku);
			if (i >= 0 && i < 5) a.dm += ConfigurationClient.DM[i] * (a.level < 10 ? 2 : 1);
			else if (i >= 5 && i <= 9) a.SetFlag(new[] { Account.FlagDoubleCredit, Account.FlagDoubleXP, Account.FlagHalfTimer, Account.FlagAdFree, Account.FlagVIP }[i - 5], true);
			else if (i == 10 && !a.HasFlag(Account.FlagStarterPack))
			{
				// Starter pack: 25 DM, an upgrade token and three rare cards.
				a.SetFlag(Account.FlagStarterPack | Account.FlagUpgradeToken, true);
				a.dm += 25;
				List<int> pool = CardsUpTo(Math.Max(a.level, 5));
				for (int n = 0; n < 3 && pool.Count > 0; n++) a.AddCard(pool[random.Next(pool.Count)], 4);
				SendDesigns(c);
			}
			else if (sku != null && sku.StartsWith("new"))
			{
				string[] things = { "gold", "xp", "upgrade", "protect", "vip" };
				int[] flags = { Account.FlagDoubleCredit, Account.FlagDoubleXP, Account.FlagHalfTimer, 0, Account.FlagVIP };
				int t = Array.FindIndex(things, x => sku.StartsWith("new" + x));
				if (t < 0) { Log("!! unknown product " + sku); SendCredit(c); return; }
				string span = sku.Substring(3 + things[t].Length);
				long secs = span == "8hours" || span == "8hrs" ? 8 * 3600 : span == "1day" ? 86400 : span == "1week" ? 7 * 86400 : span == "1month" ? 30 * 86400 : 0;
				if (a.bonuses.All(b => b == 0)) a.dm += 20;   // the one-off bonus of the first purchase there
				if (span == "permanent") a.SetFlag(flags[t], true);
				else a.bonuses[t] = Math.Max(now, a.bonuses[t]) + secs;
			}
			else { Log("!! unknown product " + sku); SendCredit(c); return; }
			SendCredit(c);
			SendTimedBonuses(c);
			SendUnlocks(c);
		}
	}
}
