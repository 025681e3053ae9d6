using System;

/// <summary>
/// Holds one mercenary entry. It is built either from a '|'-separated string or with placeholder
/// values, and copyDetailsFrom copies every field.
/// </summary>
public class MercDataClient
{
	public string name;
	public string mercShipDesign;
	public int mercCard;
	public int icon;
	public long lastTimeUsed;
	public long hireCost;
	public long id;
	public long masterid;
	
	public MercDataClient()
	{
		name = "MercenaryName";
		mercShipDesign = "4,1,1,1";
		mercCard = 16;
		icon = 0;
		lastTimeUsed = 0;
		hireCost = 1234;
		id = 0;
		masterid = 0;
	}
	public MercDataClient(string data)
	{
		// The string's order differs from the field declarations: name, design, card,
		// lastTimeUsed, hireCost, id, icon, masterid. Fewer than eight parts throws on indexing.
		string [] split = data.Split('|');
		// The name is passed through GameCore.UnpackName, while the other text fields are kept as
		// given.
		name = GameCore.UnpackName(split[0]);
		mercShipDesign = split[1];//component number of 3 chassis
		mercCard = int.Parse(split[2]);
		lastTimeUsed = long.Parse(split[3]);
		hireCost = long.Parse(split[4]);
		id = long.Parse(split[5]);
		icon = int.Parse(split[6]);
		masterid = long.Parse(split[7]);
	}
    public void copyDetailsFrom(MercDataClient merc)
    {
        name = merc.name;
        mercShipDesign = merc.mercShipDesign;//component number of 3 chassis
        mercCard = merc.mercCard;
        lastTimeUsed = merc.lastTimeUsed;
        hireCost = merc.hireCost;
        id = merc.id;
        icon = merc.icon;
        masterid = merc.masterid;
    }
}
