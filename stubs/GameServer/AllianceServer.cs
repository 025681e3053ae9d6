// Part of the stand-in game server (stubs/GameServer): the alliance challenge.
// One challenge runs at a time on the server clock, opened by the first log-in: phase 1 sign-up
// (RegisterForAlliance2: 5 cards and an alliance, 2 DM random / 5 DM chosen), phase 2 battles
// (BeginChallenge -> AllianceBattleStart against another alliance's entry, EndChallenge, RepairFleet 1 DM,
// RegisterNewFleet), then phase 0, a break: the members of the leading alliance earn a 100% reward,
// the others 50% (ClaimReward). Then the next challenge opens and every entry is cleared.
// The rivals of level 25 and more sign up to each challenge. An alliance's score is 10 a member and 5 a
// won battle; the three strengths sent are the scores scaled so that the leader has 100.
using System;
using System.Collections.Generic;
using System.Linq;

namespace GameServer
{
	public partial class Account
	{
		public int allianceChallenge = -1;   // the challenge the entry below belongs to
		public int alliance = -1;            // 0..2, -1 none
		public int[] allianceFleet = { -1, -1, -1, -1, -1 };   // component ids
		public int allianceStrength;         // fleet strength 0..100
		public int allianceWins, allianceLosses;
		public int allianceReward;           // percent of the level cost, until claimed
		public Account allianceFoe;          // the other side of the battle begun, until EndChallenge
	}

	public partial class Server
	{
		public static long AllianceSignUpSeconds = 180, AllianceBattleSeconds = 300, AllianceBreakSeconds = 60;
		const int AllianceJoinPoints = 10, AllianceWinPoints = 5;

		int allianceChallenge;
		int alliancePhase = -1;              // -1 until the first challenge opens
		long alliancePhaseEnd;
		readonly int[] allianceScore = new int[3];

		bool InChallenge(Account a) { return a.allianceChallenge == allianceChallenge && a.alliance >= 0; }

		/// <summary>Brings the challenge's phase up to the clock.</summary>
		void AllianceTick()
		{
			long now = Now();
			if (alliancePhase < 0) OpenChallenge(now);
			while (now >= alliancePhaseEnd)
			{
				if (alliancePhase == 1) { alliancePhase = 2; alliancePhaseEnd += AllianceBattleSeconds; }
				else if (alliancePhase == 2) { GiveAllianceRewards(); alliancePhase = 0; alliancePhaseEnd += AllianceBreakSeconds; }
				else OpenChallenge(Math.Max(alliancePhaseEnd, now - AllianceSignUpSeconds + 1));
			}
		}

		/// <summary>Ends the current phase now (for tests, which cannot wait for the clock).</summary>
		public void EndAlliancePhase()
		{
			lock (gate)
			{
				AllianceTick();
				alliancePhaseEnd = Now();
				AllianceTick();
			}
		}

		void OpenChallenge(long start)
		{
			allianceChallenge++;
			alliancePhase = 1;
			alliancePhaseEnd = start + AllianceSignUpSeconds;
			Array.Clear(allianceScore, 0, 3);
			foreach (Account r in accounts.Values.Where(r => r.rival && r.level >= 25).OrderBy(r => r.id))
			{
				List<int> ids = CardsUpTo(r.level).Where(HasShips).ToList();
				if (ids.Count >= 5) Enter(r, (int)(r.id % 3), ids.Skip(ids.Count - 5).ToArray());
			}
		}

		void Enter(Account a, int alliance, int[] fleet)
		{
			a.allianceChallenge = allianceChallenge;
			a.alliance = alliance;
			a.allianceFleet = fleet;
			a.allianceStrength = 100;
			a.allianceWins = a.allianceLosses = 0;
			a.allianceFoe = null;
			allianceScore[alliance] += AllianceJoinPoints;
		}

		void GiveAllianceRewards()
		{
			int best = allianceScore.Max();
			foreach (Account a in accounts.Values.Where(InChallenge))
				a.allianceReward = Math.Max(a.allianceReward, allianceScore[a.alliance] == best ? 100 : 50);
		}

		bool HasShips(int id)
		{
			return id >= 0 && id < cardData.Count && !string.IsNullOrEmpty(cardData[id].fleetLayout) && cardData[id].numShips() > 0;
		}

		/// <summary>5 different cards with ships, each held as a plain (style 0) card, as the view's picker offers them.</summary>
		int[] ValidAllianceFleet(Account a, string packed)
		{
			int[] ids;
			try { ids = Packing.unPackInt(packed); } catch (FormatException) { return null; }
			if (ids.Length != 5 || ids.Distinct().Count() != 5) return null;
			foreach (int id in ids)
				if (!HasShips(id) || !a.deck.Any(v => v / 32 == id && (v & 7) == 0)) return null;
			return ids;
		}

		void SendChallengeData(Client c)
		{
			Account a = c.account;
			int best = Math.Max(1, allianceScore.Max());
			int[] strengths = allianceScore.Select(s => s * 100 / best).ToArray();
			string mine = InChallenge(a)
				? a.alliance + "," + Packing.packInt(a.allianceFleet) + "," + a.allianceWins + "," + a.allianceLosses + "," + a.allianceStrength
				: "-1," + Packing.packInt(new[] { -1, -1, -1, -1, -1 }) + ",0,0,0";
			Send(c, "AllianceChallengeData", alliancePhase, alliancePhaseEnd.ToString(), Packing.packInt(strengths), mine, a.allianceReward);
		}

		void AtLoginAlliance(Client c)
		{
			AllianceTick();
			Send(c, "AllianceIsActiveNew");
		}

		void GetChallengeData(Client c)
		{
			AllianceTick();
			SendChallengeData(c);
		}

		// RegisterForAlliance2(packInt(5 ids), alliance 0..2 or -1 random): sign-up, phase 1 only.
		void RegisterForAlliance2(Client c, string fleet, int alliance)
		{
			Account a = c.account;
			AllianceTick();
			int[] ids = ValidAllianceFleet(a, fleet);
			bool done = alliancePhase == 1 && !InChallenge(a) && ids != null && alliance >= -1 && alliance <= 2
				&& Spend(a, 0, alliance < 0 ? 2 : 5);
			if (done) Enter(a, alliance < 0 ? random.Next(3) : alliance, ids);
			SendCredit(c);
			if (!done || alliance < 0) SendChallengeData(c);
		}

		// BeginChallenge: a battle against a fleet of another alliance that still has strength.
		void BeginChallenge(Client c)
		{
			Account a = c.account;
			AllianceTick();
			if (alliancePhase != 2 || !InChallenge(a) || a.allianceStrength <= 0) { SendChallengeData(c); return; }
			List<Account> foes = accounts.Values.Where(f => f != a && InChallenge(f) && f.alliance != a.alliance && f.allianceStrength > 0).ToList();
			if (foes.Count == 0) { Log("!! BeginChallenge: no other alliance's fleet to fight"); return; }
			Account foe = foes[random.Next(foes.Count)];
			a.allianceFoe = foe;
			Send(c, "AllianceBattleStart", Packing.packInt(a.allianceFleet), Packing.packInt(foe.allianceFleet), foe.alliance, foe.icon, foe.name);
		}

		// EndChallenge(0 won | 1 lost): the winner's alliance scores; the loser's fleet loses 50 strength, the winner's 10.
		void EndChallenge(Client c, int outcome)
		{
			Account a = c.account;
			Account foe = a.allianceFoe;
			AllianceTick();
			a.allianceFoe = null;
			if (foe == null || alliancePhase != 2 || !InChallenge(a) || !InChallenge(foe)) return;
			Account winner = outcome == 0 ? a : foe, loser = outcome == 0 ? foe : a;
			if (outcome == 0) a.allianceWins++; else a.allianceLosses++;
			allianceScore[winner.alliance] += AllianceWinPoints;
			winner.allianceStrength = Math.Max(0, winner.allianceStrength - 10);
			loser.allianceStrength = Math.Max(0, loser.allianceStrength - 50);
			SendTo(foe, "AllianceFleetStrength", foe.allianceStrength);
		}

		// RepairFleet: 1 DM, back to full strength.
		void RepairFleet(Client c)
		{
			Account a = c.account;
			AllianceTick();
			if (alliancePhase == 2 && InChallenge(a) && a.allianceStrength < 100 && Spend(a, 0, 1)) a.allianceStrength = 100;
			SendCredit(c);
			Send(c, "AllianceFleetStrength", InChallenge(a) ? a.allianceStrength : 0);
		}

		// RegisterNewFleet(packInt(5 ids)): a destroyed fleet replaced, at full strength.
		void RegisterNewFleet(Client c, string fleet)
		{
			Account a = c.account;
			AllianceTick();
			int[] ids = ValidAllianceFleet(a, fleet);
			if (alliancePhase == 2 && InChallenge(a) && a.allianceStrength == 0 && ids != null)
			{
				a.allianceFleet = ids;
				a.allianceStrength = 100;
				Send(c, "AllianceFleetStrength", 100);
			}
			else SendChallengeData(c);
		}

		// ClaimReward(0 credits | 1 XP | 2 upgrade token | 3 all for 1 DM), as Alliance.RenderReward prices them.
		void ClaimReward(Client c, int option)
		{
			Account a = c.account;
			int r = a.allianceReward;
			bool token = r >= 100 && !a.HasFlag(Account.FlagUpgradeToken);
			if (r <= 0 || option < 0 || option > 3 || (option == 2 && !token) || (option == 3 && !Spend(a, 0, 1)))
			{
				SendCredit(c);
				return;
			}
			if (option == 0 || option == 3) a.cash += Cost(a.level) * r / 100;
			if (option == 1 || option == 3) a.xp += Cost(a.level) * r / 10000;
			if ((option == 2 || option == 3) && token) a.SetFlag(Account.FlagUpgradeToken, true);
			a.allianceReward = 0;
			SendCredit(c);
			SendLevels(c);
			SendUnlocks(c);
		}

		// SaveChallengeState(code): the editor's debug button; nothing kept.
		void SaveChallengeState(Client c, string code)
		{
			Log("SaveChallengeState ignored: " + code);
		}
	}
}
