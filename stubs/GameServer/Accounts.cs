// Part of the stand-in game server (stubs/GameServer): accounts, kept in memory, the game's data tables
// (read with the game's own parsers from data/), and the 60 rival accounts Rival_01..Rival_60.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace GameServer
{
	/// <summary>One player's whole state, in the encodings the client reads.</summary>
	public partial class Account
	{
		public long id;
		public string name;            // packed (GameCore.PackName), as the client sends it
		public string hash;            // GameCore.MD5(name + password), as the client sends it
		public int icon;
		public bool rival;

		public int level = 1;
		public long xp;
		public long cash;
		public int dm;

		public bool[] chassis, weapons, missions;
		public int[] chassisLevels, weaponLevels;
		public int fleetSize;          // FLEET_SIZE: fleetRaw + 8*cardsRaw + 88*battlesRaw + 704*flags
		public long levelUpTime;       // end of the upgrade timer

		public string[] designs;       // 16 design strings
		public string fleet = "0";     // "count,card,card,..."
		public List<int> deck = new List<int>();   // card values, sorted by value & ~24
		public int[] colors = { 0xFFFFFF, 0xFF0000, 0x00FFFF };

		public int[] resourceLevels = new int[6];
		public float[] resources = new float[6];
		public long resourcesTime;     // when resources were last brought up to date

		public int points, skill, rating;
		public int[] station = new int[5];      // raw powers: turret, gun, fighter, missile, armour
		public long[] bonuses = new long[5];    // end times: double credit, double XP, half timer, protection, VIP
		public List<long> battles = new List<long>();
		public int offeredBonusCard = -1;   // the card giveBonusCard last offered, for BuyBonusCard

		public long freeStuffDay = -1;  // day number (Server.Day) the daily free cards were claimed
		public long lastBonusDay = -1;  // day number of the last welcome-back bonus
		public long created, lastSeen;

		public const int FlagDoubleCredit = 1, FlagDoubleXP = 2, FlagHalfTimer = 4, FlagAdFree = 8, FlagVIP = 16, FlagStarterPack = 32, FlagUpgradeToken = 64;
		public int FleetRaw { get { return fleetSize % 8; } set { fleetSize += value - FleetRaw; } }
		public int CardsRaw { get { return fleetSize / 8 % 11; } set { fleetSize += (value - CardsRaw) * 8; } }
		public int BattlesRaw { get { return fleetSize / 88 % 8; } set { fleetSize += (value - BattlesRaw) * 88; } }
		public int Flags { get { return fleetSize / 704; } set { fleetSize = fleetSize % 704 + value * 704; } }
		public bool HasFlag(int f) { return (Flags & f) != 0; }
		public void SetFlag(int f, bool on) { Flags = on ? Flags | f : Flags & ~f; }

		/// <summary>16 designs: each hull with the given mounts; the fighters as ShipAI fits its launched fighters.</summary>
		public static string[] StarterDesigns(string mounts)
		{
			return Enumerable.Range(0, 16).Select(i => i == 4 ? "4,10,10,10" : i == 5 ? "5,26,-1,26,26,26" : i + mounts).ToArray();
		}

		/// <summary>Fleet card values ("count,card,..." without the count).</summary>
		public List<int> FleetCards()
		{
			string[] s = fleet.Split(',');
			return s.Skip(1).Where(x => x.Length > 0).Select(int.Parse).ToList();
		}
		public void SetFleet(List<int> cards) { fleet = cards.Count + string.Concat(cards.Select(c => "," + c)); }

		/// <summary>Adds copies of a card (component id, style) to the deck, stacking up to 4 copies an entry, kept sorted.</summary>
		public void AddCard(int componentId, int style, int copies = 1)
		{
			int key = componentId * 32 + style;
			for (int n = 0; n < copies; n++)
			{
				int i = deck.FindIndex(v => (v & ~24) == key && (v >> 3 & 3) < 3);
				if (i >= 0) deck[i] += 8;
				else deck.Add(key);
			}
			deck.Sort((a, b) => (a & ~24).CompareTo(b & ~24));
		}

		/// <summary>Removes one copy of a card (component id, style) from the deck; false if none.</summary>
		public bool RemoveCard(int componentId, int style)
		{
			int key = componentId * 32 + style;
			int i = deck.FindLastIndex(v => (v & ~24) == key);
			if (i < 0) return false;
			if ((deck[i] >> 3 & 3) > 0) deck[i] -= 8;
			else deck.RemoveAt(i);
			return true;
		}

		public int DeckCopies() { return deck.Sum(v => (v >> 3 & 3) + 1); }
	}

	public partial class Server
	{
		readonly Dictionary<string, Account> accounts = new Dictionary<string, Account>(StringComparer.OrdinalIgnoreCase);
		readonly Dictionary<long, Account> accountsById = new Dictionary<long, Account>();
		long nextId = 101;

		// The game's tables, read with the game's own parsers (own copies, so a client in the same process
		// loading its tables does not disturb them).
		public ChassisDataClient[] chassisData;
		public WeaponDataClient[] weaponData;
		public List<FleetComponentClient> cardData;
		public int missionCount;

		public int ChassisCount { get { return Math.Max(17, chassisData.Length); } }
		public int WeaponCount { get { return Math.Max(46, weaponData.Length); } }

		/// <summary>An account by name (packed or plain), or null.</summary>
		public Account FindAccount(string name)
		{
			lock (gate) return name != null && accounts.TryGetValue(name, out Account a) ? a : null;
		}
		public Account FindAccount(long id)
		{
			lock (gate) return accountsById.TryGetValue(id, out Account a) ? a : null;
		}
		public List<Account> AllAccounts()
		{
			lock (gate) return accounts.Values.OrderBy(a => a.id).ToList();
		}

		public static long Now() { return DateTimeOffset.UtcNow.ToUnixTimeSeconds(); }
		public static long Day() { return Now() / 86400; }

		/// <summary>For tests: evaluates cond while no handler runs, so an account's lists are not read mid-change.</summary>
		public bool Check(Func<bool> cond) { lock (gate) return cond(); }

		void LoadTables()
		{
			string dir = FindDataDir();
			string Table(string kind)
			{
				string f = Directory.GetFiles(dir).Where(p => Path.GetFileName(p).ToLowerInvariant().Contains(kind)).OrderBy(p => p.Length).FirstOrDefault();
				if (f == null) throw new FileNotFoundException("no " + kind + " table in " + dir);
				return File.ReadAllText(f).Replace("\r", "");
			}
			chassisData = ChassisDataClient.readData(Table("chassis"));
			weaponData = WeaponDataClient.readData(Table("weapon"));
			FleetComponentClient.readData(Table("card"));
			cardData = FleetComponentClient.components;
			NPCFleetsClient.readData(Table("mission"));
			missionCount = NPCFleetsClient.getMissionNumber(50).Length;
			if (ConfigurationClient.chassisDat == null) ConfigurationClient.chassisDat = chassisData;
			if (ConfigurationClient.weaponDat == null) ConfigurationClient.weaponDat = weaponData;
		}

		static string FindDataDir()
		{
			foreach (string start in new[] { Directory.GetCurrentDirectory(), AppContext.BaseDirectory })
				for (DirectoryInfo d = new DirectoryInfo(start); d != null; d = d.Parent)
				{
					string p = Path.Combine(d.FullName, "data");
					if (Directory.Exists(p) && Directory.GetFiles(p).Any(f => Path.GetFileName(f).ToLowerInvariant().Contains("chassis")))
						return p;
				}
			throw new DirectoryNotFoundException("data/ not found above the current or program directory");
		}

		/// <summary>A fresh account with a new account's starting state (level 1, nothing done).</summary>
		Account NewAccount(string name, string hash, int icon)
		{
			var a = new Account { id = nextId++, name = name, hash = hash, icon = Math.Max(0, Math.Min(15, icon)) };
			a.chassis = new bool[ChassisCount];
			a.weapons = new bool[WeaponCount];
			a.missions = new bool[Math.Max(5, missionCount)];
			a.chassisLevels = new int[ChassisCount];
			a.weaponLevels = new int[WeaponCount];
			// Starter designs: flak defences on the first pair of mounts (as the armoury fits them), a basic gun on the main mount;
			// fighters as ShipAI fits its launched fighters.
			a.designs = Account.StarterDesigns(",0,0,2");
			a.cash = 1000;
			a.dm = 20;
			a.resourceLevels[0] = 1;
			a.resources[0] = 100;
			a.created = a.lastSeen = a.resourcesTime = Now();
			a.lastBonusDay = Day();
			GrantLevelUnlocks(a);
			// Starter deck: the cheapest obtainable cards, 3 copies each (12 copies); fleet: 3 copies of the first two.
			List<int> starters = CardsUpTo(1).Take(4).ToList();
			foreach (int c in starters) a.AddCard(c, 0, 3);
			var fleet = new List<int>();
			if (starters.Count > 0) fleet.Add(starters[0] * 32 + 8);
			if (starters.Count > 1) fleet.Add(starters[1] * 32);
			a.SetFleet(fleet);
			accounts[name] = a;
			accountsById[a.id] = a;
			return a;
		}

		/// <summary>Card (component) ids a player of this level can get (ship cards, and special cards too when asked), lowest level first.</summary>
		public List<int> CardsUpTo(int level, bool specials = false)
		{
			var ids = Enumerable.Range(0, cardData.Count)
				.Where(i => !string.IsNullOrEmpty(cardData[i].fleetLayout) && (specials || !cardData[i].componentSpecial) && cardData[i].componentGetLevel <= level)
				.OrderBy(i => cardData[i].componentGetLevel).ThenBy(i => i).ToList();
			if (ids.Count == 0)   // nothing that low: the lowest cards there are
				ids = Enumerable.Range(0, cardData.Count).Where(i => !string.IsNullOrEmpty(cardData[i].fleetLayout))
					.OrderBy(i => cardData[i].componentGetLevel).Take(4).ToList();
			return ids;
		}

		/// <summary>What reaching the account's level gives: free hulls and weapons, resource slots (levels 10/15/20/30/35).</summary>
		void GrantLevelUnlocks(Account a)
		{
			for (int i = 0; i < chassisData.Length && i < a.chassis.Length; i++)
				if (!chassisData[i].isUpgrade && chassisData[i].levelRequired <= a.level) a.chassis[i] = true;
			for (int i = 0; i < weaponData.Length && i < a.weapons.Length; i++)
				if (!weaponData[i].isUpgrade && weaponData[i].levelRequired <= a.level) a.weapons[i] = true;
			int[] resourceAt = { 1, 10, 15, 20, 30, 35 };
			for (int r = 0; r < 6; r++)
				if (a.level >= resourceAt[r] && a.resourceLevels[r] == 0) { a.resourceLevels[r] = 1; a.resources[r] = 100; }
		}

		/// <summary>Rival_01..Rival_60, levels spread 1..50, each with a fleet, a deck and designs.</summary>
		void MakeRivals()
		{
			var rng = new Random(60);
			for (int n = 1; n <= 60; n++)
			{
				string name = "Rival_" + n.ToString("00");
				Account a = NewAccount(name, GameCore.MD5(name + options.rivalPassword), (n * 7) % 16);
				a.rival = true;
				a.level = 1 + (n - 1) * 49 / 59;
				a.lastBonusDay = -1;
				GrantLevelUnlocks(a);
				a.cash = ConfigurationClient.costs[a.level] * 2 + 1000;
				a.dm = 50;
				a.resourceLevels[0] = Math.Min(10, 1 + a.level / 5);
				for (int r = 0; r < 6; r++) a.resources[r] = a.resourceLevels[r] * 100;
				int[] fleetLevels = { 9, 19, 29, 39, 49 };
				a.FleetRaw = fleetLevels.Count(l => a.level >= l) - (n == 47 ? 1 : 0);   // Rival_47: one step short
				a.CardsRaw = Math.Min(10, a.level / 10);
				bool[] open = NPCFleetsClient.getMissionNumber(a.level);
				for (int i = 0; i < a.missions.Length; i++)
					a.missions[i] = a.level >= 10 && (i < 5 || (i < open.Length && open[i]));
				a.points = a.level * 40 + rng.Next(100);
				a.skill = a.level * 20 + rng.Next(50);
				a.rating = a.level * 3 + rng.Next(10);
				a.colors = new[] { rng.Next(0x1000000), rng.Next(0x1000000), rng.Next(0x1000000) };
				for (int c = 0; c < a.chassisLevels.Length; c++) a.chassisLevels[c] = Math.Min(10, a.level / 5);
				for (int w = 0; w < a.weaponLevels.Length; w++) a.weaponLevels[w] = Math.Min(10, a.level / 5);
				// Fleet: min(level, 20) + room copies of the cards open at this level, up to 4 a card.
				a.deck.Clear();
				List<int> cards = CardsUpTo(a.level);
				cards = cards.Skip(Math.Max(0, cards.Count - 8)).ToList();   // the strongest few
				int want = Math.Min(20 + 2 * a.FleetRaw, Math.Max(a.level, 5));
				var fleet = new List<int>();
				for (int i = 0; want > 0 && cards.Count > 0 && i < cards.Count; i++)
				{
					int copies = Math.Min(4, want);
					int style = a.level >= 30 ? rng.Next(8) : a.level >= 15 ? rng.Next(4) : 0;
					fleet.Add(cards[i] * 32 + (copies - 1) * 8 + style);
					a.AddCard(cards[i], style, copies);
					want -= copies;
				}
				a.SetFleet(fleet);
				// Spare cards in the data banks, as a long-playing account gathers them; Rival_07, _17, ..., _57 full to capacity.
				List<int> levelCards = CardsUpTo(a.level);
				for (int i = 0; i < 4 + a.level; i++) a.AddCard(levelCards[i % levelCards.Count], 0);
				for (int i = 0; n % 10 == 7 && a.deck.Count < 50 + 20 * a.CardsRaw; i++) a.AddCard(levelCards[i % levelCards.Count], 0, 4);
			}
		}
	}
}
