// Part of the stand-in game server (stubs/GameServer): new accounts and log-in, the log-in block in the
// order the client needs, and the session's upkeep: pingServer, RefreshResources,
// LevelUp, ChangeImage, the welcome-back bonus and the server message.
// Other areas add their own log-in pushes with a method named AtLogin<Something>(Client c): every such
// method is called after the block, in name order.
using System;
using System.Linq;
using System.Reflection;

namespace GameServer
{
	public partial class Server
	{
		public const int ServerVersion = 6;
		const int NameTaken = 20001, WrongPassword = 31878;

		// loginData: { LoginType, packed name, MD5(name+pass), icon (-1 on log-on), true }
		void OnLogin(Client c, object[] data)
		{
			bool register = data.Length > 0 && System.Convert.ToInt32(data[0]) == (int)CommonUtil.LoginType.Login_ReqisterFix;
			string name = data.Length > 1 ? data[1] as string : null;
			string hash = data.Length > 2 ? data[2] as string : null;
			int icon = data.Length > 3 && data[3] is int i ? i : 0;
			if (string.IsNullOrEmpty(name) || string.IsNullOrEmpty(hash)) { Send(c, "RecieveLogOnResult", 70); return; }

			Account a = FindAccount(name);
			if (register)
			{
				if (a != null) { Send(c, "RecieveLogOnResult", NameTaken); return; }
				a = NewAccount(name, hash, icon);
				// A new player's hulls carry basic guns on the open mounts: the tutorial's first mission needs them to win.
				a.designs = Account.StarterDesigns(",2,2,2");
			}
			else if (a == null || a.hash != hash) { Send(c, "RecieveLogOnResult", WrongPassword); return; }

			c.account = a;
			bool returning = !register;
			SendLoginBlock(c);
			foreach (MethodInfo m in typeof(Server).GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
				.Where(m => m.Name.StartsWith("AtLogin") && m.GetParameters().Length == 1).OrderBy(m => m.Name))
				m.Invoke(this, new object[] { c });
			if (!string.IsNullOrEmpty(options.message)) Send(c, "CriticalMessage", options.message);
			if (returning && options.welcomeBonus && a.lastBonusDay < Day()) GiveWelcomeBonus(c);
			a.lastSeen = Now();
		}

		void OnDisconnect(Client c)
		{
			if (c.account != null) c.account.lastSeen = Now();
		}

		void SendLoginBlock(Client c)
		{
			Account a = c.account;
			Regen(a);
			Send(c, "RecieveLogOnResult", 0);
			Send(c, "SetTime", Now().ToString());
			Send(c, "RecieveId", a.id.ToString(), a.name);
			SendLevels(c);
			SendCredit(c);
			SendUnlocks(c);
			SendDesigns(c);
			SendResources(c);
			Send(c, "RecieveBattleStats", a.points, a.skill, a.rating);
			SendStation(c);
			SendTimedBonuses(c);
			Send(c, "RecieveBattles", Packing.packLong(a.battles.ToArray()));
		}

		// The replies other areas reuse.
		public void SendLevels(Client c)
		{
			Account a = c.account;
			Send(c, "RecieveLevels", a.level, a.xp.ToString(), HireCost(a).ToString(), a.freeStuffDay == Day());
		}
		public void SendCredit(Client c) { Send(c, "RecieveCredit", c.account.cash.ToString(), c.account.dm, c.account.icon); }
		public void SendUnlocks(Client c)
		{
			Account a = c.account;
			Send(c, "RecieveUnlocks", Packing.packBool(a.chassis), Packing.packBool(a.weapons), Packing.packInt(a.resourceLevels), a.fleetSize,
				Packing.packBool(a.missions), Packing.packInt(a.weaponLevels), Packing.packInt(a.chassisLevels), a.levelUpTime.ToString());
		}
		public void SendDesigns(Client c)
		{
			Account a = c.account;
			Send(c, "RecieveDesigns", Packing.packString(a.designs), a.fleet, Packing.packInt(a.deck.ToArray()), Packing.packInt(a.colors), a.levelUpTime.ToString());
		}
		public void SendResources(Client c) { Send(c, "RecieveResources", Packing.packFloat(c.account.resources)); }
		public void SendStation(Client c) { Send(c, "RecieveStationLevels", Packing.packInt(c.account.station)); }
		public void SendTimedBonuses(Client c) { Send(c, "RecieveTimedBonuses", Packing.packLong(c.account.bonuses)); }

		/// <summary>What hiring this player as a mercenary costs (shown on Home).</summary>
		public static long HireCost(Account a) { return Math.Max(1000, ConfigurationClient.costs[a.level] / 10); }

		/// <summary>Resources refill with time: resource 0 from empty in 8 h, the others in 1 h (GameCore.cs:2557).</summary>
		public void Regen(Account a)
		{
			long now = Now();
			long dt = now - a.resourcesTime;
			a.resourcesTime = now;
			for (int r = 0; r < 6; r++)
			{
				float cap = a.resourceLevels[r] * 100;
				if (a.resources[r] >= cap) continue;
				a.resources[r] = Math.Min(cap, a.resources[r] + dt * cap / (r == 0 ? 28800f : 3600f));
			}
		}

		/// <summary>The daily welcome-back bonus: the level bonus plus points and rating bonuses (HomeSystem.cs:330-360).</summary>
		void GiveWelcomeBonus(Client c)
		{
			Account a = c.account;
			long bonus = Math.Max(1000, ConfigurationClient.costs[a.level] * 25 / (a.level * 10));
			long extra = Math.Min(a.points, bonus / 2) + Math.Min((long)a.rating * a.level, bonus / 2);
			if (a.HasFlag(Account.FlagDoubleCredit) || a.bonuses[0] > Now()) bonus *= 2;   // the daily credit boost
			a.cash += bonus + extra;
			a.lastBonusDay = Day();
			if (a.HasFlag(Account.FlagDoubleXP) || a.bonuses[1] > Now())                  // the daily XP boost
			{
				a.xp += ConfigurationClient.costs[a.level] / 100;
				SendLevels(c);
			}
			Send(c, "RecieveBonusCredit", a.cash.ToString(), bonus.ToString(), extra.ToString());
		}

		// Session RPCs.
		void pingServer(Client c, int clientVersion)
		{
			Send(c, "pingFromServer", ServerVersion, clientVersion >= options.minClientVersion);
		}

		void RefreshResources(Client c)
		{
			Regen(c.account);
			SendResources(c);
		}

		void LevelUp(Client c)
		{
			Account a = c.account;
			long need = ConfigurationClient.costs[a.level] / 10;
			if (a.level < 50 && a.xp >= need)
			{
				a.xp -= need;
				a.level++;
				a.levelUpTime = 0;   // the client shows the upgrade timer as ready after a level-up
				GrantLevelUnlocks(a);
				SendLevels(c);
				SendUnlocks(c);
				SendResources(c);
			}
			else SendLevels(c);
		}

		void ChangeImage(Client c, int icon)
		{
			c.account.icon = Math.Max(0, Math.Min(15, icon));
		}
	}
}
