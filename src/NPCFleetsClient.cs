using System;
using System.Collections.Generic;
using System.Globalization;

/// <summary>
/// The mission table (battles against computer fleets). A mission is played against a target
/// whose playerId is -(mission+1); the server sends that target, and this table gives the texts,
/// the rewards and the starting grid.
/// </summary>
public class NPCFleetsClient
{
	class Mission
	{
		public int levelRequired = 1;
		public string title = string.Empty;
		public string desc = string.Empty;
		public string hint;
		public long cash;
		public long xp;
		public int icon;
		public int card = -1;
		public int[] start = new int[0];	// x, y, card, side per placement
	}
	
	static List<Mission> missions = new List<Mission>();
	
	/// <summary>
	/// One mission per line, and the line number is the mission index. Fields are
	/// semicolon-separated key=value pairs (a value may hold ',' and '=' but not ';'):
	/// level (lowest player level that offers it), title, desc, hint (optional, shown on defeat),
	/// cash and xp (the reward), icon (portrait 0..15), card (reward card value comp*32+style, or
	/// -1), start (starting grid: placements x:y:card:side joined by ',', axial hex x,y, card a
	/// component id or -1 for none, side 1 ours or 2 theirs). Unknown keys (the server's size and
	/// fleet) are ignored; a '\r' at a line end and empty lines at the end are dropped.
	/// </summary>
	public static void readData(string txt)
	{
		List<Mission> list = new List<Mission>();
		string [] lines = txt.Split('\n');
		int count = lines.Length;
		while(count > 0 && lines[count-1].Trim().Length == 0)
			count--;
		for(int i=0; i<count; i++)
		{
			Mission m = new Mission();
			foreach(string s in lines[i].TrimEnd('\r').Split(';'))
			{
				int eq = s.IndexOf('=');
				if(eq < 0)
					continue;
				string key = s.Substring(0, eq).Trim();
				string val = s.Substring(eq + 1);
				switch(key)
				{
				case "level": m.levelRequired = int.Parse(val.Trim(), CultureInfo.InvariantCulture); break;
				case "title": m.title = val; break;
				case "desc": m.desc = val; break;
				case "hint": m.hint = val; break;
				case "cash": m.cash = long.Parse(val.Trim(), CultureInfo.InvariantCulture); break;
				case "xp": m.xp = long.Parse(val.Trim(), CultureInfo.InvariantCulture); break;
				case "icon": m.icon = int.Parse(val.Trim(), CultureInfo.InvariantCulture); break;
				case "card": m.card = int.Parse(val.Trim(), CultureInfo.InvariantCulture); break;
				case "start":
					string [] places = val.Split(',');
					m.start = new int[places.Length*4];
					for(int p=0; p<places.Length; p++)
					{
						string [] f = places[p].Split(':');
						for(int k=0; k<4; k++)
							m.start[p*4+k] = int.Parse(f[k].Trim(), CultureInfo.InvariantCulture);
					}
					break;
				}
			}
			list.Add(m);
		}
		missions = list;
	}
	
	/// <summary>
	/// One entry per mission: true when the player's level reaches the mission's level.
	/// </summary>
	public static bool[] getMissionNumber(int level)
	{
		bool[] open = new bool[missions.Count];
		for(int i=0; i<open.Length; i++)
			open[i] = level >= missions[i].levelRequired;
		return open;
	}
	
	/// <summary>
	/// {title, description} and the defeat hint as a third entry when the mission has one; an
	/// unknown mission gives two empty strings.
	/// </summary>
	public static string[] getMissionDesc(int mission)
	{
		if(mission < 0 || mission >= missions.Count)
			return new string[]{string.Empty, string.Empty};
		Mission m = missions[mission];
		if(m.hint != null)
			return new string[]{m.title, m.desc, m.hint};
		return new string[]{m.title, m.desc};
	}
	
	/// <summary>
	/// {credits, XP, portrait icon, reward card or -1}. A mission the player has already won
	/// (p.MISSION) gives no XP and no card, which the mission list shows as a replay.
	/// </summary>
	public static long[] GetReward(PlayerDataClient p, int mission)
	{
		if(mission < 0 || mission >= missions.Count)
			return new long[]{0, 0, 0, -1};
		Mission m = missions[mission];
		bool done = p != null && p.MISSION != null && mission < p.MISSION.Length && p.MISSION[mission];
		return new long[]{m.cash, done ? 0 : m.xp, m.icon, done ? -1 : m.card};
	}
	
	/// <summary>
	/// Places the mission's starting grid through BattleArena.setCard. A mission without a start
	/// list gets the two home hexes of an ordinary battle, (0,-2) ours and (0,2) theirs.
	/// </summary>
	public static void setMissionStartingSetup(BattleArena arena, int mission)
	{
		int[] start = new int[]{0, -2, -1, 1, 0, 2, -1, 2};
		if(mission >= 0 && mission < missions.Count && missions[mission].start.Length > 0)
			start = missions[mission].start;
		for(int i=0; i+3<start.Length; i+=4)
			arena.setCard(start[i], start[i+1], start[i+2], start[i+3]);
	}
}
