using System;

/// <summary>
/// One row of the near-ranks target list. The RPC RecieveNearRanks sends rows of seven
/// comma-separated fields, name,level,assets,icon,points,playerId,ratingDiff, e.g.
/// "Rival_03,12,250000,5,340,1003,-20"; the name is packed (GameCore.PackName), level is 1 or more.
/// Rows sort by points+ratingDiff, highest first (then by playerId), because the target list puts
/// the player's own row before the first row below the player's points.
/// </summary>
public class NearPlayerClient : IComparable
{
	public string name;
	public int level;
	public long assets;
	public int icon;
	public int points;
	public long playerId;
	public int ratingDiff;
	
	public NearPlayerClient(string name, int level, long assets, int icon, int points, long playerId, int ratingDiff)
	{
		this.name = name;
		this.level = level;
		this.assets = assets;
		this.icon = icon;
		this.points = points;
		this.playerId = playerId;
		this.ratingDiff = ratingDiff;
	}
	
	public int CompareTo(object obj)
	{
		if (obj == null) return 1;
		NearPlayerClient o = obj as NearPlayerClient;
		if (o == null)
			throw new ArgumentException("Object is not a NearPlayerClient");
		int mine = points + ratingDiff;
		int theirs = o.points + o.ratingDiff;
		if (mine != theirs)
			return theirs.CompareTo(mine);
		return playerId.CompareTo(o.playerId);
	}
}
