// Part of the stand-in game server (stubs/GameServer): missions, raids and ranked battles.
// StartNPCBattle, AttackTargetPlayer (0 a raid; 1 hands over to StartChallenge in Challenges.cs) and
// RequestRankedTarget send the other side in TargetDataClient's format; SendBattleResult and
// RecordRankedOutcome settle them. GetTargets lists the accounts near the player (NearPlayerClient's
// rows), GetBattles the account's battles. A battle's fleet costs its resources when it starts
// (missions and raids; ranked games are free). Battle boosts are UseDarkMatter (Economy.cs).
// News of raids is kept on both accounts (NewsEventClient's format), sent at once and at log-in.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace GameServer
{
	public partial class Account
	{
		public long rankedTarget = -1;                       // RequestRankedTarget's opponent, until RecordRankedOutcome
		public List<string> news = new List<string>();      // "type|playerId|playerName|val|time"
	}

	public partial class Server
	{
		// The mission table's server keys the client's NPCFleetsClient skips: grid size and AI deck.
		int[] missionSizes;
		string[] missionFleets;
		static readonly int[] snailColours = { 0x88CC22, 0x446611, 0xFFEE00 };

		void LoadMissionSetups()
		{
			if (missionFleets != null) return;
			string dir = FindDataDir();
			string file = Directory.GetFiles(dir).Where(p => Path.GetFileName(p).ToLowerInvariant().Contains("mission")).OrderBy(p => p.Length).First();
			string[] lines = File.ReadAllText(file).Replace("\r", "").Split('\n');
			missionSizes = new int[lines.Length];
			missionFleets = new string[lines.Length];
			for (int i = 0; i < lines.Length; i++)
			{
				missionSizes[i] = 2;
				missionFleets[i] = "1,0";
				foreach (string f in lines[i].Split(';'))
				{
					if (f.StartsWith("size=")) missionSizes[i] = int.Parse(f.Substring(5));
					if (f.StartsWith("fleet=")) missionFleets[i] = f.Substring(6);
				}
			}
		}

		/// <summary>Mission i's computer side: playerId -(i+1), its portrait, grid size and ordered deck.</summary>
		string MissionTarget(int i)
		{
			LoadMissionSetups();
			long[] reward = NPCFleetsClient.GetReward(null, i);
			string[] designs = Enumerable.Range(0, 16).Select(ch => ch + ",1").ToArray();   // snails: a light gun on the first mount
			return string.Join("|", GameCore.PackName(NPCFleetsClient.getMissionDesc(i)[0]), -(i + 1), reward[2], Packing.packInt(snailColours),
				i < missionSizes.Length ? missionSizes[i] : 2, "", "", i < missionFleets.Length ? missionFleets[i] : "1,0",
				Packing.packString(designs), "", "", "0", "");
		}

		/// <summary>An account as the other side of a raid or ranked battle.</summary>
		public static string PlayerTarget(Account t)
		{
			bool station = t.station.Any(p => p > 0);
			return string.Join("|", t.name, t.id, t.icon, Packing.packInt(t.colors), 2, "", "", t.fleet, Packing.packString(t.designs),
				Packing.packInt(t.weaponLevels), Packing.packInt(t.chassisLevels), station ? "1" : "0", Packing.packInt(t.station));
		}

		/// <summary>The resources the account's fleet needs (PlayerDataClient.getFleetResources, with the account's designs).</summary>
		int[] FleetResources(Account a)
		{
			int[] total = new int[6];
			foreach (int card in a.FleetCards())
			{
				if (card / 32 >= cardData.Count || string.IsNullOrEmpty(cardData[card / 32].fleetLayout)) continue;
				string[] layout = cardData[card / 32].fleetLayout.Split(',');
				for (int s = 1; s < layout.Length; s += 3)
				{
					int[] cost = GameCore.getResourceCost(a.designs[int.Parse(layout[s])]);
					for (int r = 0; r < 6; r++) total[r] += cost[r] * ((card >> 3 & 3) + 1);
				}
			}
			return total;
		}

		/// <summary>Takes what the fleet needs from the resources; false (nothing taken) when short.</summary>
		bool TakeFleetResources(Account a)
		{
			Regen(a);
			int[] need = FleetResources(a);
			for (int r = 0; r < 6; r++)
				if (a.resources[r] < need[r]) return false;
			for (int r = 0; r < 6; r++) a.resources[r] -= need[r];
			return true;
		}

		bool DoubleCredit(Account a) { return a.HasFlag(Account.FlagDoubleCredit) || a.bonuses[0] > Now(); }
		bool DoubleXP(Account a) { return a.HasFlag(Account.FlagDoubleXP) || a.bonuses[1] > Now(); }

		/// <summary>Keeps a news item on the account and sends it to its clients now.</summary>
		public void AddNews(Account a, int type, Account other, long val)
		{
			string n = type + "|" + (other != null ? other.id : -1) + "|" + (other != null ? other.name : "") + "|" + val + "|" + Now();
			a.news.Add(n);
			SendTo(a, "RecieveNews", n);
		}

		void AtLoginNews(Client c)
		{
			foreach (string n in c.account.news) Send(c, "RecieveNews", n);
		}

		void AtLoginRanked(Client c) { Send(c, "CanDoARatedBattle"); }

		// StartNPCBattle(mission): the mission's target, if the mission is open and the fleet's resources are there.
		void StartNPCBattle(Client c, int mission)
		{
			Account a = c.account;
			bool[] open = NPCFleetsClient.getMissionNumber(a.level);
			bool ok = mission >= 0 && mission < open.Length && open[mission] && TakeFleetResources(a);
			SendResources(c);
			if (ok) Send(c, "RecieveTarget", MissionTarget(mission));
			else SendUnlocks(c);   // releases the client's request latch
		}

		// AttackTargetPlayer(playerId, 0): a raid, the target through RecieveTarget; 1: a turn-based challenge.
		void AttackTargetPlayer(Client c, string playerId, int kind)
		{
			Account a = c.account;
			Account t = long.TryParse(playerId, out long id) ? FindAccount(id) : null;
			if (kind == 1) { StartChallenge(c, t != null ? t.name : playerId); return; }
			a.retaliateAgainst = -1;
			bool ok = t != null && t != a && TakeFleetResources(a);
			SendResources(c);
			if (ok) Send(c, "RecieveTarget", PlayerTarget(t));
			else SendUnlocks(c);
		}

		// SendBattleResult(targetId, outcome 1 won / 2 lost / 0 retreated): a mission (id < 0) or a raid.
		void SendBattleResult(Client c, string targetId, int outcome)
		{
			Account a = c.account;
			if (!long.TryParse(targetId, out long id)) return;
			if (id < 0) MissionResult(c, (int)(-id - 1), outcome == 1);
			else RaidResult(c, FindAccount(id), targetId, outcome);
		}

		void MissionResult(Client c, int m, bool won)
		{
			Account a = c.account;
			long cash = 0, xp = 0;
			bool newCard = false;
			if (won && m >= 0 && m < missionCount)
			{
				bool first = !a.missions[m];
				long[] reward = NPCFleetsClient.GetReward(null, m);   // cash, xp, icon, card
				cash = reward[0] * (DoubleCredit(a) ? 2 : 1);
				xp = first ? reward[1] * (DoubleXP(a) ? 2 : 1) : 0;
				a.cash += cash;
				a.xp += xp;
				a.missions[m] = true;
				if (first && reward[3] >= 0) { a.AddCard((int)reward[3] / 32, (int)reward[3] & 7); newCard = true; }
			}
			Send(c, "RecieveBattleResultLong", cash.ToString(), xp.ToString(), m.ToString(), won ? 1 : 3, "", "");
			SendCredit(c);
			SendLevels(c);
			SendUnlocks(c);
			if (newCard) SendDesigns(c);
		}

		void RaidResult(Client c, Account t, string targetId, int outcome)
		{
			Account a = c.account;
			if (t == null || t == a)
			{
				Send(c, "RecieveBattleResultLong", "0", "0", targetId, 2, "", "");
				return;
			}
			bool won = outcome == 1, retaliation = a.retaliateAgainst == t.id;
			long loot = 0, xp = 0;
			a.retaliateAgainst = -1;
			if (won)
			{
				// What BattleCore shows: min(assets, max(cost/level, 1% of assets), 2*own cost/own level);
				// a retaliation's, what HomeSystem offered: min(assets, the amount, 2*own cost/own level).
				loot = Math.Min(t.cash, retaliation ? a.retaliateSteal : Math.Max(Cost(t.level) / t.level, t.cash / 100));
				loot = Math.Max(0, Math.Min(loot, Cost(a.level) * 2 / a.level));
				xp = Math.Min(loot * t.level / a.level / 10, MaxXPGain(a.level)) * (DoubleXP(a) ? 2 : 1);
				t.cash -= loot;
				a.cash += loot;
				a.xp += xp;
			}
			AddNews(a, won ? 3 : outcome == 0 ? 6 : 5, t, loot);
			AddNews(t, won ? 0 : 2, a, loot);
			foreach (Client tc in ClientsOf(t)) SendCredit(tc);
			Send(c, "RecieveBattleResultLong", loot.ToString(), xp.ToString(), t.id.ToString(), won ? 0 : 2, "", t.name);
			SendCredit(c);
			SendLevels(c);
		}

		/// <summary>UserPlayer.MaxXPGain for a level.</summary>
		static long MaxXPGain(int level)
		{
			long result = Cost(level) * 2 / level / 10;
			int levelsAllowed = (4 * level - 72) / level;
			return levelsAllowed > 1 ? result / levelsAllowed : result;
		}

		// GetTargets: the ten accounts nearest the player in points (not the protected), for raids and challenges.
		void GetTargets(Client c)
		{
			Account a = c.account;
			long now = Now();
			var rows = AllAccounts().Where(t => t != a && t.bonuses[3] <= now)
				.OrderBy(t => Math.Abs(t.points - a.points)).ThenBy(t => t.id).Take(10)
				.Select(t => string.Join(",", t.name, Math.Max(1, t.level), t.cash, t.icon, t.points, t.id, 0));
			Send(c, "RecieveNearRanks", string.Join(",", rows));
		}

		// GetBattles: the account's turn-based battles, RecieveActiveBattles (even when empty) and RecieveBattles.
		void GetBattles(Client c)
		{
			var rows = new List<string>();
			ActiveBattleRows(c.account, rows);
			Send(c, "RecieveActiveBattles", string.Join(",", rows));
			Send(c, "RecieveBattles", Packing.packLong(c.account.battles.ToArray()));
		}

		/// <summary>RecieveActiveBattles rows (name,turnNo,lastmove,myTurn,face,battleId) of the account's battles; Challenges.cs fills them.</summary>
		partial void ActiveBattleRows(Account a, List<string> rows);

		// RequestRankedTarget: one of the five accounts nearest in skill, and the power gap (-100..100) in levels.
		void RequestRankedTarget(Client c)
		{
			Account a = c.account;
			List<Account> near = AllAccounts().Where(t => t != a).OrderBy(t => Math.Abs(t.skill - a.skill)).ThenBy(t => t.id).Take(5).ToList();
			if (near.Count == 0) { SendUnlocks(c); return; }
			Account t = near[random.Next(near.Count)];
			a.rankedTarget = t.id;
			int diff = (a.level - t.level) * 100 / Math.Max(a.level, t.level);
			Send(c, "RecieveRatedBattleTarget", PlayerTarget(t), diff);
		}

		// RecordRankedOutcome(enemyId, win): the skill rating moves by the gap between the two; a win refills resources.
		void RecordRankedOutcome(Client c, string enemyId, int win)
		{
			Account a = c.account;
			Account t = long.TryParse(enemyId, out long id) && id == a.rankedTarget ? FindAccount(id) : null;
			a.rankedTarget = -1;
			if (t != null)
			{
				int change = Math.Max(5, Math.Min(50, 10 + ((win == 1 ? t.skill - a.skill : a.skill - t.skill) / 10)));
				if (win == 1)
				{
					a.skill += change;
					t.skill = Math.Max(0, t.skill - change / 2);
					for (int r = 0; r < 6; r++) a.resources[r] = Math.Max(a.resources[r], a.resourceLevels[r] * 100);
				}
				else
				{
					a.skill = Math.Max(0, a.skill - change);
					t.skill += change / 2;
				}
			}
			Send(c, "RecievePlayerRatingValue", a.skill, win == 1 ? 1 : 0);
			Send(c, "RecieveBattleStats", a.points, a.skill, a.rating);
			if (win == 1) SendResources(c);
		}
	}
}
