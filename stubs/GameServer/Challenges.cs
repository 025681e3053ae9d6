// Part of the stand-in game server (stubs/GameServer): the turn-based (challenge) battles kept on the server
// ChallengePlayer, StartChallenge (AttackTargetPlayer kind 1 calls it), LoadBattle, PlayCard, MoveCard,
// EngageTargets, CompleteEngagement, EndTurn, CancelMyBattle, ClearBattle and playMercInBattle. The state goes to
// the client with JoinBattle in the binary form BattleDataClient reads, on the
// grid BattleArena.setupBattle builds: ArenaBuilder with the fixed list of hexes left out. The rules are the
// client's own local ones (BattleArena): a card goes on the side's empty start hex or an empty hex next to one of
// its cards, energy spent beyond what the side has goes to the other side, a move spends all the energy, and the
// turn passes when the energy is spent, after a fight, or on EndTurn (the incoming side gains 1 energy and draws
// up to 5 cards). A rival account that no one is logged into plays its turn at once (one card, as the game's AI
// does); every other side plays its own turns. From the third turn on, a side with no card left has lost
// (BattleDataClient.getResult): both sides get RecieveBattleResultLong, and the winner takes the raid loot.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;

namespace GameServer
{
	/// <summary>One side of a challenge: the account and its cards and energy in this battle.</summary>
	public class ChallengeSide
	{
		public Account account;
		public List<int> hand = new List<int>(), deck = new List<int>();
		public int energy;
		public long result;    // once finished: the credits won or lost
	}

	/// <summary>A turn-based battle between two accounts; both accounts' lists hold the same object.</summary>
	public class Challenge
	{
		public long id;
		public int gridSize = 3;
		public int turn;                 // turns played (battleTurn)
		public long lastMove;
		public int[] owner, card, strength, specials;   // owner 0 none, k = sides[k-1]; card -1 none
		public string[] merc;
		public int[][] near;             // ArenaBuilder's connections (null: a hex left out)
		public UnityEngine.Vector3[] pos;
		public ChallengeSide[] sides = new ChallengeSide[2];
		public int current;              // whose move: an index into sides
		public bool[] engaged;           // the hexes of an engagement under way (EngageTargets .. CompleteEngagement)
		public int winner = -1;          // -1 running; else the winning side, -2 none

		public bool Finished { get { return winner != -1; } }
		public int SideOf(Account a) { return sides[0].account == a ? 0 : sides[1].account == a ? 1 : -1; }
	}

	public partial class Account
	{
		public List<Challenge> challenges = new List<Challenge>();   // their ids are in battles
	}

	public partial class Server
	{
		long nextChallengeId = 1;

		// The hexes BattleArena.setupBattle leaves out of every server battle's grid.
		static readonly Vector2[] challengeLeftOut = {
			new Vector2(3, 0), new Vector2(3, -1), new Vector2(3, -2), new Vector2(3, -3), new Vector2(2, -2),
			new Vector2(2, -3), new Vector2(1, -3), new Vector2(0, -3), new Vector2(0, 3), new Vector2(-1, 3),
			new Vector2(-2, 3), new Vector2(-3, 2), new Vector2(-2, 2), new Vector2(-3, 3), new Vector2(-3, 1), new Vector2(-3, 0) };

		/// <summary>The grid of a server battle of this size, as the client builds it.</summary>
		public static ArenaBuilder ChallengeGrid(int size) { return new ArenaBuilder(size, challengeLeftOut); }

		// ChallengePlayer(packed name): a new challenge, or CannotFindPlayerName (a BattleCore view RPC).
		void ChallengePlayer(Client c, string packedName) { StartChallenge(c, packedName); }

		/// <summary>A new turn-based battle against the named account (a player id is taken too); the challenger moves first.</summary>
		public void StartChallenge(Client c, string targetName)
		{
			Account a = c.account;
			Account t = FindAccount(targetName);
			if (t == null && long.TryParse(targetName, out long tid)) t = FindAccount(tid);
			if (t == null || t == a) { Send(c, "CannotFindPlayerName"); return; }
			Challenge b = NewChallenge(a, t);
			SendBattleLists(t);
			SendBattleLists(a);
			SendJoin(c, b);
		}

		/// <summary>The battle state in the binary form BattleDataClient.loadData reads, URL-token encoded.</summary>
		public static string BattleState(Challenge b)
		{
			var ms = new MemoryStream();
			var w = new BinaryWriter(ms);
			int n = b.owner.Length;
			w.Write(b.turn);
			w.Write(b.gridSize);
			w.Write(n);
			w.Write(b.lastMove);
			for (int i = 0; i < n; i++)
			{
				w.Write(b.owner[i]);
				w.Write(b.card[i]);
				w.Write(b.strength[i]);
				w.Write(b.specials[i]);
				WriteChars(w, b.merc[i]);
			}
			w.Write(b.sides.Length);
			w.Write(b.current);
			foreach (ChallengeSide s in b.sides)
			{
				Account p = s.account;
				w.Write(p.id);
				w.Write(s.hand.Count);
				w.Write(s.deck.Count);
				w.Write(p.designs.Length);
				w.Write(p.chassisLevels.Length);
				w.Write(p.weaponLevels.Length);
				w.Write(s.energy);
				w.Write(0);   // game score
				w.Write(0);   // alliance
				w.Write(p.icon);
				foreach (int v in s.hand) w.Write(v);
				foreach (int v in s.deck) w.Write(v);
				foreach (string d in p.designs) WriteChars(w, d);
				foreach (int v in p.chassisLevels) w.Write(v);
				foreach (int v in p.weaponLevels) w.Write(v);
				for (int i = 0; i < 3; i++) w.Write(i < p.colors.Length ? p.colors[i] : 0);
				WriteChars(w, p.name);
			}
			w.Flush();
			string s64 = System.Convert.ToBase64String(ms.ToArray());
			string bare = s64.TrimEnd('=');
			return bare.Replace('+', '-').Replace('/', '_') + (s64.Length - bare.Length);
		}

		// A string as BinaryReader.ReadChars reads it: the character count, then the characters.
		static void WriteChars(BinaryWriter w, string s)
		{
			s = s ?? "";
			w.Write(s.Length);
			w.Write(s.ToCharArray());
		}

		/// <summary>RecieveActiveBattles' text for an account: name,turn,last move,my turn,face,id per battle; a finished
		/// one has turn -1, the credits won or lost, and 1 when won.</summary>
		public string ActiveBattlesString(Account a)
		{
			var rows = new List<string>();
			ActiveBattleRows(a, rows);
			return string.Join(",", rows);
		}

		// GetBattles' rows (Missions.cs).
		partial void ActiveBattleRows(Account a, List<string> rows)
		{
			foreach (Challenge b in a.challenges)
			{
				int me = b.SideOf(a);
				Account o = b.sides[1 - me].account;
				if (!b.Finished) rows.Add(o.name + "," + b.turn + "," + b.lastMove + "," + (b.current == me ? 1 : 0) + "," + o.icon + "," + b.id);
				else rows.Add(o.name + ",-1," + b.sides[me].result + "," + (b.winner == me ? 1 : 0) + "," + o.icon + "," + b.id);
			}
		}

		/// <summary>A new battle, challenger a (first to move) against t, kept on both accounts.</summary>
		public Challenge NewChallenge(Account a, Account t)
		{
			ArenaBuilder grid = ChallengeGrid(3);
			int n = grid.getHexPos().Length;
			var b = new Challenge { id = nextChallengeId++, lastMove = Now(), near = grid.getConnections(), pos = grid.getHexPos() };
			b.owner = new int[n];
			b.card = Enumerable.Repeat(-1, n).ToArray();
			b.strength = new int[n];
			b.specials = new int[n];
			b.merc = Enumerable.Repeat("", n).ToArray();
			b.owner[grid.getHexId(0, -2)] = 1;
			b.owner[grid.getHexId(0, 2)] = 2;
			Account[] who = { a, t };
			for (int i = 0; i < 2; i++)
			{
				var s = new ChallengeSide { account = who[i], energy = i == 0 ? 1 : 0 };
				foreach (int v in who[i].FleetCards())
					for (int k = (v >> 3 & 3) + 1; k > 0; k--) s.deck.Add(v);
				Refill(s);
				b.sides[i] = s;
				who[i].challenges.Add(b);
				who[i].battles.Add(b.id);
			}
			return b;
		}

		void Refill(ChallengeSide s)
		{
			while (s.hand.Count < 5 && s.deck.Count > 0)
			{
				int i = random.Next(s.deck.Count);
				s.hand.Add(s.deck[i]);
				s.deck.RemoveAt(i);
			}
		}

		Challenge FindChallenge(Account a, string battleId)
		{
			return long.TryParse(battleId, out long id) ? a.challenges.FirstOrDefault(b => b.id == id) : null;
		}

		/// <summary>The sender's battle when it is the sender's move in it; otherwise null, and the client is sent the true state.</summary>
		Challenge MyMove(Client c, string battleId, out int side, bool join = true)
		{
			Challenge b = FindChallenge(c.account, battleId);
			side = b == null ? -1 : b.SideOf(c.account);
			if (b != null && !b.Finished && b.current == side) return b;
			if (b != null && join) SendJoin(c, b);
			else SendBattleLists(c.account);
			return null;
		}

		void SendJoin(Client c, Challenge b) { Send(c, "JoinBattle", BattleState(b), b.id.ToString()); }

		/// <summary>RecieveBattles and RecieveActiveBattles to every client of the account.</summary>
		public void SendBattleLists(Account a)
		{
			foreach (Client c in ClientsOf(a))
			{
				Send(c, "RecieveBattles", Packing.packLong(a.battles.ToArray()));
				Send(c, "RecieveActiveBattles", ActiveBattlesString(a));
			}
		}

		// The rules of BattleArena.selectable for a card (or a mercenary) placed by a side (owner number).
		bool CanPlace(Challenge b, int hex, int side, int componentId, bool mercenary)
		{
			if (hex < 0 || hex >= b.owner.Length || b.near[hex] == null || componentId < 0 || componentId >= cardData.Count) return false;
			if (!mercenary)
			{
				if (componentId == 59 || componentId == 60) return true;
				if (b.card[hex] != -1)
				{
					bool mine = b.owner[hex] == side;
					if (componentId == 61 && mine && b.strength[hex] < 10) return true;
					if (componentId == 62 && mine && (b.specials[hex] & 1) != 1) return true;
					if (componentId == 63 && mine && (b.specials[hex] & 32) != 32) return true;
					if (componentId == 64 && mine && (b.specials[hex] & 8) != 8) return true;
					if (componentId == 65 && mine && (b.specials[hex] & 4) != 4) return true;
					if (componentId == 66 && !mine && b.owner[hex] != 0) return true;
				}
				if (cardData[componentId].componentSpecial) return false;
			}
			if (b.owner[hex] == side && b.card[hex] == -1) return true;
			return HaveFriend(b, hex, side) && b.owner[hex] == 0;
		}

		static bool HaveFriend(Challenge b, int hex, int side)
		{
			if (b.owner[hex] == side && b.card[hex] == -1) return true;
			return b.near[hex] != null && b.near[hex].Any(h => b.owner[h] == side && b.card[h] != -1);
		}

		// Energy spent; what the side does not have goes to the other side (BattleArena's spill rule).
		static void SpendEnergy(Challenge b, int side, int cost)
		{
			ChallengeSide s = b.sides[side];
			s.energy -= cost;
			if (s.energy < 0)
			{
				b.sides[1 - side].energy -= s.energy;
				s.energy = 0;
			}
		}

		// Places a hand card (value) for a side on a hex, as BattleArena does for a local battle.
		void PlaceCard(Challenge b, int side, int value, int hex)
		{
			int id = value / 32, style = value & 7;
			FleetComponentClient comp = cardData[id];
			int cost = comp.costWithStyle(style, false);
			if (cost > 0 && Enumerable.Range(0, b.owner.Length).Any(h => b.owner[h] == side + 1 && (b.specials[h] & 128) == 128))
				cost -= cost / 3;
			if (!comp.componentSpecial)
			{
				string[] designs = b.sides[side].account.designs;
				b.card[hex] = id;
				b.specials[hex] = ConfigurationClient.getSpecials(comp.primaryChassis < designs.Length ? designs[comp.primaryChassis] : "0", style);
				b.merc[hex] = "";
				b.owner[hex] = side + 1;
				b.strength[hex] = style % 2 == 1 ? 15 : 10;
			}
			else if (id == 61) b.strength[hex] = 10;
			else if (id == 62) b.specials[hex] |= 1;
			else if (id == 63) b.specials[hex] |= 32;
			else if (id == 64) b.specials[hex] |= 8;
			else if (id == 65) b.specials[hex] |= 4;
			else if (id == 66) b.strength[hex] = Math.Min(7, b.strength[hex] / 2);
			SpendEnergy(b, side, cost);
		}

		static void ClearHex(Challenge b, int h)
		{
			b.owner[h] = 0;
			b.card[h] = -1;
			b.strength[h] = 0;
			b.specials[h] = 0;
			b.merc[h] = "";
		}

		// PlayCard(hand index, hex, battle id)
		void PlayCard(Client c, int handIndex, int hex, string battleId)
		{
			Challenge b = MyMove(c, battleId, out int side);
			if (b == null) return;
			ChallengeSide s = b.sides[side];
			if (handIndex < 0 || handIndex >= s.hand.Count || !CanPlace(b, hex, side + 1, s.hand[handIndex] / 32, false)) { SendJoin(c, b); return; }
			int v = s.hand[handIndex];
			s.hand.RemoveAt(handIndex);
			PlaceCard(b, side, v, hex);
			AfterMove(b, side, s.energy <= 0, true);
		}

		// MoveCard(from, to, battle id): a card not next to an enemy card moves to an empty hex next to one of the
		// side's cards; moving spends the rest of the turn's energy.
		void MoveCard(Client c, int from, int to, string battleId)
		{
			Challenge b = MyMove(c, battleId, out int side);
			if (b == null) return;
			int n = b.owner.Length, me = side + 1;
			if (from < 0 || from >= n || to < 0 || to >= n || b.near[to] == null || b.owner[from] != me || b.card[from] == -1
				|| b.owner[to] != 0 || !HaveFriend(b, to, me) || HaveFriend(b, from, 2 - side)) { SendJoin(c, b); return; }
			b.owner[to] = b.owner[from];
			b.card[to] = b.card[from];
			b.strength[to] = b.strength[from];
			b.specials[to] = b.specials[from];
			b.merc[to] = b.merc[from];
			ClearHex(b, from);
			b.sides[side].energy = 0;
			AfterMove(b, side, true, true);
		}

		// EngageTargets(packBool(selected hexes), battle id, 0): 1 energy a selected hex; the client then plays
		// the fight and reports it with CompleteEngagement, so nothing is sent back now.
		void EngageTargets(Client c, string selected, string battleId, int unused)
		{
			Challenge b = MyMove(c, battleId, out int side);
			if (b == null) return;
			bool[] sel = Packing.unPackBool(selected);
			if (sel.Length != b.owner.Length) { SendJoin(c, b); return; }
			for (int h = 0; h < sel.Length; h++) sel[h] = sel[h] && b.owner[h] > 0 && b.card[h] != -1;
			int ours = Enumerable.Range(0, sel.Length).Count(h => sel[h] && b.owner[h] == side + 1);
			int theirs = sel.Count(x => x) - ours;
			if (ours == 0 || theirs == 0) { SendJoin(c, b); return; }
			b.engaged = sel;
			SpendEnergy(b, side, ours + theirs);
		}

		// CompleteEngagement(packInt(damage per hex), battle id): the fight's damage; a hex with no strength left is
		// emptied, and the turn passes.
		void CompleteEngagement(Client c, string damage, string battleId)
		{
			Challenge b = MyMove(c, battleId, out int side);
			if (b == null) return;
			if (b.engaged == null) { SendJoin(c, b); return; }
			int[] d = Packing.unPackInt(damage);
			for (int h = 0; h < b.owner.Length && h < d.Length; h++)
			{
				if (!b.engaged[h]) continue;
				b.strength[h] -= Math.Max(0, Math.Min(10, d[h]));
				if (b.strength[h] <= 0 && b.owner[h] > 0) ClearHex(b, h);
			}
			b.engaged = null;
			AfterMove(b, side, true, true);
		}

		// EndTurn(battle id): the client goes back to its battle list, so only the lists are sent.
		void EndTurn(Client c, string battleId)
		{
			Challenge b = MyMove(c, battleId, out int side, false);
			if (b == null) return;
			AfterMove(b, side, true, false);
		}

		// playMercInBattle(mercenary id, hex, battle id): a ready mercenary (Home.cs) of the sender's goes on a hex.
		// In a local battle (id -1) the battle screen places it on playMercenary (card -1: refused); in a server
		// battle it is played as a card (its cost, its own design). It is then busy for a day.
		void playMercInBattle(Client c, string mercId, int hex, string battleId)
		{
			Account a = c.account;
			Account m = long.TryParse(mercId, out long id) ? FindAccount(id) : null;
			bool ready = m != null && m.masterId == a.id && m.mercUsedUntil <= Now();
			string[] merc = ready ? MercString(m).Split('|') : null;   // name|design|card|...
			int card = ready ? int.Parse(merc[2]) : -1;
			if (battleId == "-1")
			{
				if (ready) UseMercenary(c, m);
				Send(c, "playMercenary", card, ready ? merc[1] : "", hex);
				return;
			}
			Challenge b = MyMove(c, battleId, out int side);
			if (b == null) return;
			if (!ready || !CanPlace(b, hex, side + 1, card, true)) { SendJoin(c, b); return; }
			b.card[hex] = card;
			b.merc[hex] = merc[1];
			b.specials[hex] = ConfigurationClient.getSpecials(merc[1], 0);
			b.owner[hex] = side + 1;
			b.strength[hex] = 10;
			SpendEnergy(b, side, cardData[card].reinforceCost);
			UseMercenary(c, m);
			AfterMove(b, side, b.sides[side].energy <= 0, true);
		}

		void UseMercenary(Client c, Account m)
		{
			m.mercUsedUntil = Now() + MercRest;
			Send(c, "RecieveMerc", MercString(m));
		}

		// LoadBattle(battle id): "BATTLE!" and "VIEW".
		void LoadBattle(Client c, string battleId)
		{
			Challenge b = FindChallenge(c.account, battleId);
			Send(c, "RecieveBattles", Packing.packLong(c.account.battles.ToArray()));
			if (b != null) SendJoin(c, b);
			else { Send(c, "RecieveActiveBattles", ActiveBattlesString(c.account)); SendDesigns(c); }
		}

		// CancelMyBattle(battle id): "CLEAR" on a battle whose other side has not moved for a day: that side loses
		// it, and it leaves the sender's list.
		void CancelMyBattle(Client c, string battleId)
		{
			Account a = c.account;
			Challenge b = FindChallenge(a, battleId);
			if (b != null && !b.Finished && b.current != b.SideOf(a) && Now() - b.lastMove >= 86400)
			{
				b.winner = b.SideOf(a);
				Finish(b);
				RemoveChallenge(a, b);
				SendBattleLists(b.sides[1 - b.SideOf(a)].account);
			}
			SendBattleLists(a);
			SendDesigns(c);   // the reply that frees the client's buttons
		}

		// ClearBattle(battle id): "Victorious" / "Defeated" take a finished battle off the list.
		void ClearBattle(Client c, string battleId)
		{
			Challenge b = FindChallenge(c.account, battleId);
			if (b != null && b.Finished) RemoveChallenge(c.account, b);
			SendBattleLists(c.account);
		}

		static void RemoveChallenge(Account a, Challenge b)
		{
			a.challenges.Remove(b);
			a.battles.Remove(b.id);
		}

		/// <summary>After a side's action: the turn passes if it is over, the end is checked, and both sides are told.
		/// The acting side gets the new state (unless it has left the battle screen); the other side gets it when the
		/// move has become theirs.</summary>
		void AfterMove(Challenge b, int side, bool turnOver, bool joinActor)
		{
			int before = b.current;
			b.lastMove = Now();
			if (!CheckEnd(b) && turnOver) PassTurn(b, true);
			for (int i = 0; i < 2; i++)
			{
				Account acc = b.sides[i].account;
				foreach (Client cl in ClientsOf(acc))
				{
					Send(cl, "RecieveActiveBattles", ActiveBattlesString(acc));
					if (b.Finished) continue;
					if (i == side ? joinActor : b.current == i && before != i) SendJoin(cl, b);
				}
			}
		}

		// The turn passes: the incoming side gains 1 energy and draws up to 5. A rival no one plays moves at once.
		void PassTurn(Challenge b, bool auto)
		{
			b.current = 1 - b.current;
			b.turn++;
			ChallengeSide s = b.sides[b.current];
			s.energy++;
			Refill(s);
			b.lastMove = Now();
			if (CheckEnd(b) || !auto || !PlaysItself(s.account)) return;
			RivalMove(b);
			if (!CheckEnd(b)) PassTurn(b, false);
		}

		/// <summary>True for a rival account no client is logged into: its turns are played by the server at once.</summary>
		bool PlaysItself(Account a) { return a.rival && ClientsOf(a).Count == 0; }

		// A rival's move, as the game's AI places: its first ship card on the free hex nearest the other side.
		void RivalMove(Challenge b)
		{
			int side = b.current;
			ChallengeSide s = b.sides[side];
			int k = s.hand.FindIndex(v => !cardData[v / 32].componentSpecial);
			if (k < 0) return;
			int best = -1;
			float bestDist = float.MaxValue;
			for (int h = 0; h < b.owner.Length; h++)
			{
				if (!CanPlace(b, h, side + 1, s.hand[k] / 32, false) || b.card[h] != -1) continue;
				for (int o = 0; o < b.owner.Length; o++)
					if (b.owner[o] == 2 - side && (b.pos[o] - b.pos[h]).magnitude < bestDist)
					{
						bestDist = (b.pos[o] - b.pos[h]).magnitude;
						best = h;
					}
			}
			if (best < 0) return;
			int v = s.hand[k];
			s.hand.RemoveAt(k);
			PlaceCard(b, side, v, best);
		}

		// BattleDataClient.getResult: from the third turn, a side holding no card has lost.
		bool CheckEnd(Challenge b)
		{
			if (b.Finished) return true;
			if (b.turn < 2) return false;
			bool[] alive = new bool[2];
			for (int h = 0; h < b.owner.Length; h++)
				if (b.owner[h] > 0 && b.card[h] > -1) alive[b.owner[h] - 1] = true;
			if (alive[0] && alive[1]) return false;
			b.winner = alive[0] ? 0 : alive[1] ? 1 : -2;
			Finish(b);
			return true;
		}

		/// <summary>The end: the winner takes the loot and XP a raid would (Missions.cs, BattleCore's figures); both sides are sent
		/// RecieveBattleResultLong (0 won, 2 lost) with their credits and levels.</summary>
		void Finish(Challenge b)
		{
			long xp = 0;
			if (b.winner >= 0)
			{
				Account w = b.sides[b.winner].account, l = b.sides[1 - b.winner].account;
				long loot = Math.Min(l.cash, Math.Min(Math.Max(Cost(l.level) / l.level, l.cash / 100), Cost(w.level) * 2 / w.level));
				loot = Math.Max(0, loot);
				xp = Math.Min(loot * l.level / w.level / 10, MaxXPGain(w.level)) * (DoubleXP(w) ? 2 : 1);
				w.cash += loot;
				l.cash -= loot;
				w.xp += xp;
				b.sides[0].result = b.sides[1].result = loot;
			}
			b.lastMove = Now();
			for (int i = 0; i < 2; i++)
			{
				Account acc = b.sides[i].account, other = b.sides[1 - i].account;
				foreach (Client cl in ClientsOf(acc))
				{
					Send(cl, "RecieveBattleResultLong", b.sides[i].result.ToString(), (i == b.winner ? xp : 0).ToString(), other.id.ToString(),
						i == b.winner ? 0 : 2, b.id.ToString(), other.name);
					SendCredit(cl);
					SendLevels(cl);
				}
			}
		}
	}
}
