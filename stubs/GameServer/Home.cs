// Part of the stand-in game server (stubs/GameServer): the home base. Retaliation against a
// raider (RetailiateAgainstPlayerCosted), mercenaries (GetMercenaries, UpdatePlayer, RecieveMerc at log-in)
// and the top players (RecieveTopPlayer for every account at log-in). The news is Missions.cs's AddNews.
// Every account is a mercenary for hire: its strongest fleet card with that card's design, at its hire
// cost (Server.HireCost). One master at a time; a hire from another master takes it away from them.
using System;
using System.Collections.Generic;
using System.Linq;

namespace GameServer
{
	public partial class Account
	{
		public long masterId = -1;      // the account that hired this one as a mercenary, -1 none
		public long mercHiredFor;       // what the master paid
		public long mercUsedUntil;      // the mercenary's lastTimeUsed: busy until then
		public long retaliateAgainst = -1, retaliateSteal;   // a paid retaliation: the raider and what it steals, until that raid's result
	}

	public partial class Server
	{
		// News types (NewsEventClient.type, GameCore.drawNewsReport).
		const int NewsRaided = 0, NewsHiredBy = 7, NewsDisbandedBy = 8, NewsYouHired = 9, NewsYouDisbanded = 10, NewsMercHiredAway = 11;
		const int MaxMercs = 8, MercsOffered = 6;
		public const long MercRest = 24 * 60 * 60;   // a mercenary rests a day after a battle (HomeSystem's rate)

		// At log-in: the account's mercenaries and every account as a top player.
		void AtLoginHome(Client c)
		{
			Account a = c.account;
			foreach (Account m in MercsOf(a)) Send(c, "RecieveMerc", MercString(m));
			foreach (Account t in AllAccounts()) Send(c, "RecieveTopPlayer", t.id + "|" + t.skill + "|" + t.name);
		}

		// RetailiateAgainstPlayerCosted(attacker id, amount, dark matter): the attacker as the target of a raid
		// that, won, steals the amount (RaidResult).
		void RetailiateAgainstPlayerCosted(Client c, string attackerId, string steal, int dm)
		{
			Account a = c.account;
			Account t = long.TryParse(attackerId, out long id) ? FindAccount(id) : null;
			if (t != null && t != a && a.news.Any(n => n.StartsWith(NewsRaided + "|" + t.id + "|")) && Spend(a, 0, Math.Max(1, dm)))
			{
				a.retaliateAgainst = t.id;
				a.retaliateSteal = long.TryParse(steal, out long s) ? s : 0;
				Send(c, "RecieveTarget", PlayerTarget(t));
			}
			SendCredit(c);
		}

		void PushCredit(Account a) { foreach (Client c in ClientsOf(a)) SendCredit(c); }

		List<Account> MercsOf(Account a) { return AllAccounts().Where(m => m.masterId == a.id).ToList(); }

		/// <summary>MercDataClient's string: name|design|card|lastTimeUsed|hireCost|id|icon|masterid.</summary>
		string MercString(Account m)
		{
			int card = -1;
			string design = m.designs[0];
			foreach (int v in m.FleetCards())
			{
				int id = v / 32;
				string[] layout = id < cardData.Count ? (cardData[id].fleetLayout ?? "").Split(',') : new string[0];
				if (layout.Length < 2 || layout[0] == "0") continue;
				if (card < 0 || cardData[id].componentGetLevel > cardData[card].componentGetLevel)
				{
					card = id;
					int d = int.Parse(layout[1]);
					design = d >= 0 && d < m.designs.Length ? m.designs[d] : design;
				}
			}
			long cost = m.masterId >= 0 ? m.mercHiredFor : HireCost(m);
			return string.Join("|", m.name, design, Math.Max(0, card), m.mercUsedUntil, cost, m.id, m.icon, m.masterId);
		}

		// GetMercenaries(min, max): others for hire in the price range, and the player's own.
		void GetMercenaries(Client c, string min, string max)
		{
			Account a = c.account;
			long lo = long.TryParse(min, out long l) ? l : 0, hi = long.TryParse(max, out long h) ? h : long.MaxValue;
			List<Account> offer = AllAccounts().Where(t => t != a && t.masterId != a.id && HireCost(t) >= lo && HireCost(t) <= hi)
				.OrderByDescending(HireCost).ThenBy(t => random.Next()).Take(MercsOffered).ToList();
			Send(c, "RecieveNewMercs", string.Join("~", MercsOf(a).Concat(offer).Select(MercString)));
		}

		// UpdatePlayer(HIRE_PLAYER | PREP_MERCENARY | FIRE_MERCENARY, mercenary id).
		void UpdatePlayer(Client c, int action, string mercId)
		{
			Account a = c.account;
			Account m = long.TryParse(mercId, out long id) ? FindAccount(id) : null;
			if (m == null || m == a) { SendCredit(c); return; }
			if (action == Connection.HIRE_PLAYER && m.masterId != a.id && MercsOf(a).Count < MaxMercs && Spend(a, HireCost(m), 0))
			{
				Account old = m.masterId >= 0 ? FindAccount(m.masterId) : null;
				long cost = HireCost(m);
				m.masterId = a.id;
				m.mercHiredFor = cost;
				m.mercUsedUntil = 0;
				m.cash += cost / 10;   // the mercenary earns a tenth, and so does a master it is hired away from
				AddNews(m, NewsHiredBy, a, cost / 10);
				PushCredit(m);
				if (old != null)
				{
					old.cash += cost / 10;
					AddNews(old, NewsMercHiredAway, m, cost / 10);
					PushCredit(old);
				}
				AddNews(a, NewsYouHired, m, cost);
				Send(c, "RecieveMerc", MercString(m));
			}
			else if (action == Connection.PREP_MERCENARY && m.masterId == a.id && m.mercUsedUntil > Now())
			{
				// HomeSystem.drawMercenary's price: a twentieth of the hire cost plus a share of the time left.
				long cost = m.mercHiredFor * (m.mercUsedUntil - (Now() - MercRest)) / (MercRest * 20) + m.mercHiredFor / 20;
				if (Spend(a, cost, 0)) m.mercUsedUntil = Now();
				Send(c, "RecieveMerc", MercString(m));
			}
			else if (action == Connection.FIRE_MERCENARY && m.masterId == a.id)
			{
				m.masterId = -1;
				a.cash += m.mercHiredFor / 10;   // a tenth of the price comes back
				AddNews(a, NewsYouDisbanded, m, m.mercHiredFor / 10);
				AddNews(m, NewsDisbandedBy, a, 0);
			}
			SendCredit(c);
		}
	}
}
