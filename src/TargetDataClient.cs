using System;
using System.Globalization;

using UnityEngine;

/// <summary>
/// The other side of a mission, raid, ranked or alliance battle.
/// The server's string (RPCs RecieveTarget and RecieveRatedBattleTarget) has 13 pipe-separated
/// fields, arrays inside them in Packing's format:
/// name|playerId|icon|colors|battleSize|ignoredHexes|scenery|fleetDesign|shipDesigns|wepUp|chaUp|hasStation|stationPowers
/// name packed (GameCore.PackName); playerId (a mission is -(mission+1)); icon 0..15;
/// colors packInt of 3 0xRRGGBB; battleSize the grid radius; ignoredHexes packInt of axial pairs
/// q;r;q;r...; scenery packInt, one per ignored hex (-1 none, else a BattleArena.scenery index);
/// fleetDesign the FLEET string "count,card,card..."; shipDesigns packString of 16 designs
/// "chassis,weapon,..."; wepUp and chaUp packInt of WeaponLevel and ChassisLevel; hasStation 1 or
/// 0; stationPowers packInt of the 5 raw powers (turret, gun, fighter, missile, armour) as in
/// RecieveStationLevels. Empty or missing fields from colors on take defaults.
/// Example: "Rival_01|1001|3|16711680;8947848;16776960|2|||3,0,32,64|0%2C2%2C2;1%2C2%2C2|0;11|0;0|0|0;0;0;0;0"
/// (the packed designs escape their commas as %2C).
/// </summary>
public class TargetDataClient
{
	public long playerId;
	public bool ranked;
	public string name = string.Empty;
	public int icon;
	public int[] colors = new int[]{0x00FF0000, 0x00888888, 0x00FFFF00};
	public string[] shipDesigns;
	public int[] wepUp = new int[0];
	public int[] chaUp = new int[0];
	public string fleetDesign = "1,0";
	public int battleSize = 2;
	public Vector2[] ignoredHexes = new Vector2[0];
	public int[] scenery = new int[0];
	public bool HasStation;
	public int stationTurretPower;
	public int stationGunPower;
	public int stationFighterPower;
	public int stationMissilePower;
	public int stationArmourPower;
	
	// Raw station power needed for each level 1..5 (as StationDesign counts them).
	static int[] powerStages = new int[]{100, 300, 1000, 3000, 10000};
	
	/// <summary>
	/// Reads the server's string (format above) and keeps the target in the player's data, so
	/// that UserPlayer.GetTarget finds it after the battle.
	/// </summary>
	public TargetDataClient(string targetString, bool ranked)
	{
		this.ranked = ranked;
		string[] f = targetString.Split('|');
		name = f[0];
		playerId = long.Parse(f[1], CultureInfo.InvariantCulture);
		icon = int.Parse(f[2], CultureInfo.InvariantCulture);
		int[] c = Packing.unPackInt(field(f, 3));
		if(c.Length >= 3)
			colors = c;
		if(field(f, 4).Length > 0)
			battleSize = int.Parse(f[4], CultureInfo.InvariantCulture);
		int[] hexes = Packing.unPackInt(field(f, 5));
		ignoredHexes = new Vector2[hexes.Length/2];
		for(int i=0; i<ignoredHexes.Length; i++)
			ignoredHexes[i] = new Vector2(hexes[i*2], hexes[i*2+1]);
		int[] sc = Packing.unPackInt(field(f, 6));
		scenery = new int[ignoredHexes.Length];
		for(int i=0; i<scenery.Length; i++)
			scenery[i] = i < sc.Length ? sc[i] : -1;
		if(field(f, 7).Length > 0)
			fleetDesign = f[7];
		shipDesigns = fillDesigns(Packing.unPackString(field(f, 8)));
		wepUp = Packing.unPackInt(field(f, 9));
		chaUp = Packing.unPackInt(field(f, 10));
		HasStation = field(f, 11) == "1";
		setStationPowers(Packing.unPackInt(field(f, 12)));
		
		if(UserPlayer.playerData != null)
			UserPlayer.playerData.keepTarget(this);
	}
	
	/// <summary>
	/// An alliance opponent: bare-hull designs, no upgrades, no station.
	/// </summary>
	public TargetDataClient(int icon, string name)
	{
		this.icon = icon;
		this.name = name;
		shipDesigns = fillDesigns(new string[0]);
	}
	
	/// <summary>
	/// The player's own side, from the player's data.
	/// </summary>
	public TargetDataClient(PlayerDataClient p)
	{
		playerId = p.id;
		name = p.name;
		icon = p.ICON;
		colors = p.colors;
		fleetDesign = p.FLEET;
		shipDesigns = fillDesigns(p.DESIGNS);
		wepUp = p.WeaponLevel;
		chaUp = p.ChassisLevel;
		setStationPowers(p.stationPowerLevels);
	}
	
	static string field(string[] f, int i)
	{
		return i < f.Length ? f[i] : string.Empty;
	}
	
	/// <summary>
	/// At least 16 designs; missing ones are the bare hull of their slot ("i").
	/// </summary>
	static string[] fillDesigns(string[] given)
	{
		int n = given == null ? 0 : given.Length;
		string[] d = new string[n > 16 ? n : 16];
		for(int i=0; i<d.Length; i++)
			d[i] = i < n && given[i] != null && given[i].Length > 0 ? given[i] : i.ToString();
		return d;
	}
	
	void setStationPowers(int[] raw)
	{
		if(raw == null)
			return;
		stationTurretPower = raw.Length > 0 ? powerLevel(raw[0]) : 0;
		stationGunPower = raw.Length > 1 ? powerLevel(raw[1]) : 0;
		stationFighterPower = raw.Length > 2 ? powerLevel(raw[2]) : 0;
		stationMissilePower = raw.Length > 3 ? powerLevel(raw[3]) : 0;
		stationArmourPower = raw.Length > 4 ? powerLevel(raw[4]) : 0;
	}
	
	/// <summary>
	/// Station level 0..5: the number of stages the raw power reaches.
	/// </summary>
	static int powerLevel(int raw)
	{
		int level = 0;
		foreach(int s in powerStages)
			if(raw >= s)
				level++;
		return level;
	}
}
