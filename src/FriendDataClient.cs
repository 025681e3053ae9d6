/*
 * Holds one friend entry. It is built either from a colon-separated string or with placeholder
 * values, and copyDetailsFrom copies every field from another entry.
 */
using System;

public class FriendDataClient
{
	public int icon;
	public string name;
	public int level;
	public long assets;
	public string helpShipDesign;
	public int helpShipNumber;
	public long playerId;
	
	public FriendDataClient(string data)
	{
		// The field order is name, level, assets, helpShipDesign, helpShipNumber, playerId, icon.
		// With fewer than seven parts, indexing throws. Extra parts are ignored, and no field may
		// contain a ':'.
		string [] split = data.Split(':');
		int i=0;
		name = split[i++];
		level = int.Parse(split[i++]);
		assets = long.Parse(split[i++]);
		helpShipDesign = split[i++];
		helpShipNumber = int.Parse(split[i++]);
		playerId = long.Parse(split[i++]);
		icon = int.Parse(split[i++]);
	}
	
	public FriendDataClient()
	{
		name = "A GENERIC FRIEND";
		level = 1;
		assets = 1000;
		helpShipDesign = "0,2,2,2,2,2,2,2";
		helpShipNumber = 5;
		playerId = 0;
		icon = 0;
	}
	
    public void copyDetailsFrom(FriendDataClient f)
    {
        name = f.name;
        level = f.level;
        assets = f.assets;
        helpShipDesign = f.helpShipDesign;
        helpShipNumber = f.helpShipNumber;
        playerId = f.playerId;
        icon = f.icon;
    }
}
