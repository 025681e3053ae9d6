using System;
using System.Collections.Generic;

using UnityEngine;

/// <summary>
/// The logged-in player's whole state (UserPlayer.playerData), filled member by member by the
/// UserPlayer RPCs. A new one holds safe defaults for the screens drawn before the server's data
/// come: level 1, resource levels 1, empty lists, bare-hull designs and arrays as long as the
/// loaded tables.
/// Upgrade levels: ChassisLevel[id] = armour (0..10) + 11*rank (0..2) + 33*shield (0..10)
/// + 363*modules (0..2), types 0..3 in that order; WeaponLevel[id] = damage (0..10)
/// + 11*range (0..10), types 0 and 1.
/// </summary>
public class PlayerDataClient
{
	public string name = string.Empty;
	public long id;
	public int LEVEL = 1;
	public long XP;
	public long hireCost;
	public long LevelUpTime;
	public long CASH;
	public int DARK_MATTER;
	public int ICON;
	
	public bool[] CHASSIS;
	public bool[] WEAPONS;
	public bool[] MISSION;
	public int[] RESOURCE_LEVEL = new int[]{1, 1, 1, 1, 1, 1};
	public float[] RESOURCES = new float[6];
	public int FLEET_SIZE;
	public int[] WeaponLevel;
	public int[] ChassisLevel;
	public long[] BATTLES = new long[0];
	
	public string[] DESIGNS;
	public string FLEET = "1,0";
	public int[] cards = new int[0];
	public int[] colors = new int[]{0x00FFFFFF, 0x00FF0000, 0x0000FFFF};
	public int[] stationPowerLevels = new int[5];
	
	public long doubleGoldTime;
	public long doubleXpTime;
	public long halfUpgradeTime;
	public long protectionTime;
	public long vipTime;
	
	public int skillRating;
	public int points;
	public int rating;
	public int victories;
	
	public List<NewsEventClient> NEWS = new List<NewsEventClient>();
	public List<MercDataClient> MERCENARIES = new List<MercDataClient>();
	public List<NearPlayerClient> nearPlayers;
	public List<ActiveBattleClient> activeBattles;
	public string[] crewFacebookIds = new string[0];
	
	private List<FriendDataClient> friends = new List<FriendDataClient>();
	private Dictionary<long, TargetDataClient> targets = new Dictionary<long, TargetDataClient>();
	
	public PlayerDataClient()
	{
		int chassisCount = 17;
		if(ConfigurationClient.chassisDat != null && ConfigurationClient.chassisDat.Length > chassisCount)
			chassisCount = ConfigurationClient.chassisDat.Length;
		int weaponCount = 46;
		if(ConfigurationClient.weaponDat != null)
			weaponCount = ConfigurationClient.weaponDat.Length;
		int missionCount = NPCFleetsClient.getMissionNumber(1).Length;
		if(missionCount < 5)
			missionCount = 5;
		
		CHASSIS = new bool[chassisCount];
		ChassisLevel = new int[chassisCount];
		WEAPONS = new bool[weaponCount];
		WeaponLevel = new int[weaponCount];
		MISSION = new bool[missionCount];
		
		DESIGNS = new string[UserPlayer.MAX_DESIGNS];
		for(int i=0; i<DESIGNS.Length; i++)
			DESIGNS[i] = i.ToString();
		
		// Victories are only kept on the device (UserPlayer.DailyVictories).
		victories = PlayerPrefs.GetInt("Victories", 0);
	}
	
	public void setThisId(long id)
	{
		this.id = id;
	}
	
	public void addNews(NewsEventClient news)
	{
		NEWS.Add(news);
	}
	
	/// <summary>
	/// Updates the mercenary with the same id in place, or adds it.
	/// </summary>
	public void addMercDetails(MercDataClient merc)
	{
		foreach(MercDataClient m in MERCENARIES)
		{
			if(m.id == merc.id)
			{
				m.copyDetailsFrom(merc);
				return;
			}
		}
		MERCENARIES.Add(merc);
	}
	
	/// <summary>
	/// Updates the friend with the same player id in place, or adds it.
	/// </summary>
	public void addFriendDetails(FriendDataClient friend)
	{
		foreach(FriendDataClient f in friends)
		{
			if(f.playerId == friend.playerId)
			{
				f.copyDetailsFrom(friend);
				return;
			}
		}
		friends.Add(friend);
	}
	
	/// <summary>
	/// Drops the battle from the active list and from BATTLES.
	/// </summary>
	public void removeBattle(long battleId)
	{
		if(activeBattles != null)
			activeBattles.RemoveAll(b => b.battleId == battleId);
		List<long> kept = new List<long>();
		foreach(long b in BATTLES)
			if(b != battleId)
				kept.Add(b);
		BATTLES = kept.ToArray();
	}
	
	/// <summary>
	/// A target received from the server (TargetDataClient keeps each one here as it is read),
	/// or null.
	/// </summary>
	public TargetDataClient GetTarget(long targetId)
	{
		TargetDataClient t;
		if(targets.TryGetValue(targetId, out t))
			return t;
		return null;
	}
	
	public void keepTarget(TargetDataClient target)
	{
		targets[target.playerId] = target;
	}
	
	/// <summary>
	/// Resources needed to field FLEET: each card's FleetComponentClient.getResources() times its
	/// copies, summed into 6 resources.
	/// </summary>
	public int[] getFleetResources()
	{
		int[] total = new int[6];
		if(FLEET == null || FLEET.Length == 0)
			return total;
		string[] sList = FLEET.Split(',');
		int count = int.Parse(sList[0]);
		for(int i=1; i<=count && i<sList.Length; i++)
		{
			int card = int.Parse(sList[i]);
			FleetComponentClient comp = FleetComponentClient.getComponent(card/32);
			if(comp == null || comp.fleetLayout == null)
				continue;
			int copies = ((card>>3)&3)+1;
			int[] res = comp.getResources();
			for(int k=0; k<res.Length && k<total.Length; k++)
				total[k] += res[k]*copies;
		}
		return total;
	}
	
	public int getChassisLevel(int chassisId, int type)
	{
		return getChassisLevel(ChassisLevel, chassisId, type);
	}
	
	public int getWeaponLevel(int weaponId, int type)
	{
		return getWeaponLevel(WeaponLevel, weaponId, type);
	}
	
	/// <summary>
	/// Type 0 armour/evasion, 1 rank, 2 shield, 3 module slots; 0 when cup lacks the chassis.
	/// </summary>
	public static int getChassisLevel(int[] cup, int chassisId, int type)
	{
		if(cup == null || chassisId < 0 || chassisId >= cup.Length)
			return 0;
		int v = cup[chassisId];
		switch(type)
		{
		case 0: return v%11;
		case 1: return (v/11)%3;
		case 2: return (v/33)%11;
		case 3: return (v/363)%3;
		}
		return 0;
	}
	
	/// <summary>
	/// Type 0 damage, 1 range; 0 when wup lacks the weapon.
	/// </summary>
	public static int getWeaponLevel(int[] wup, int weaponId, int type)
	{
		if(wup == null || weaponId < 0 || weaponId >= wup.Length)
			return 0;
		int v = wup[weaponId];
		switch(type)
		{
		case 0: return v%11;
		case 1: return (v/11)%11;
		}
		return 0;
	}
}
