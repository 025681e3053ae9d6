using System;
using System.Globalization;

/// <summary>
/// One news item from the RPC RecieveNews. The server's string is pipe-separated:
/// type|playerId|playerName|val|time, e.g. "0|42|Rival_07|1500|1700000000".
/// type 0..11 (see GameCore.drawNewsReport), playerId -1 and playerName "" when there is no
/// player, playerName packed (GameCore.PackName), val the amount, time in server seconds.
/// </summary>
public class NewsEventClient
{
	public int type;
	public long playerId = -1;
	public string playerName = string.Empty;
	public long val;
	public long time;
	
	public NewsEventClient(string newsString)
	{
		string [] split = newsString.Split('|');
		type = int.Parse(split[0], CultureInfo.InvariantCulture);
		playerId = long.Parse(split[1], CultureInfo.InvariantCulture);
		playerName = split[2];
		val = long.Parse(split[3], CultureInfo.InvariantCulture);
		time = long.Parse(split[4], CultureInfo.InvariantCulture);
	}
}
