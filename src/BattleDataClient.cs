/*
 * Decodes a URL-safe Base64 battle snapshot into per-hex arrays (ownership, cards, strength,
 * specials, mercs) and a list of BattlePlayerClient records, each of which reads its own bytes
 * from the same reader. getPlayer and getResult read those arrays, so loadData must run before
 * either is called. Hex ownership is stored 1-based with 0 meaning unowned; getPlayerOwner
 * converts a player to that numbering.
 */
using MyUrlUtility;

using System.IO;

public class BattleDataClient
{
	public long battleId;
	public int battleTurn;
	public long lastMoveTime;
	
	//make grid
	public int battleGridSize;
	public int hexCount;
	public int [] ownership;
	public int [] cards;
	public int[] strength;
	public int[] specials;
	
	//play area
	public int playerCount;
	public int currentPlayer;
	
	public BattlePlayerClient [] players;
	public string [] mercs;
	
	public BattleDataClient()
	{
	}
	
	public BattlePlayerClient getPlayer(long id)
	{
		foreach(BattlePlayerClient p in players)
		{
			if(p.playerId==id)
			{
				return p;
			}
		}
		return null;
	}
	
	/// <summary>
	/// Matches by reference and returns the 1-based number used in ownership, so players[0] gives
	/// 1. Returns -1 if the player is not among the first playerCount entries.
	/// </summary>
	public int getPlayerOwner(BattlePlayerClient p)
	{
		for(int i=0; i<playerCount; i++)
		{
			if(players[i]==p)
			{
				return i+1;
			}
		}
		return -1;
	}
	
	public void loadData(string data)
	{
		// Reads strictly in sequence: turn, grid size, hex count, last move time, then five fields
		// per hex, then player count, current player and each player's record. The order must
		// match the writer byte for byte, or every later field is misread.
		BinaryReader reader = new BinaryReader(new MemoryStream(Base64Encode.UrlTokenDecode(data)));

		battleTurn = reader.ReadInt32();
		battleGridSize = reader.ReadInt32();
		hexCount = reader.ReadInt32();
		lastMoveTime = reader.ReadInt64();
		//make grid
		ownership = new int[hexCount];
		cards = new int[hexCount];
		strength = new int[hexCount];
		specials = new int[hexCount];
		mercs = new string[hexCount];
		for(int i=0; i<hexCount; i++)
		{
			ownership[i] = reader.ReadInt32();
			cards[i] = reader.ReadInt32();
			strength[i] = reader.ReadInt32();
			specials[i] = reader.ReadInt32();
			
			// Each merc string is prefixed by its length as an Int32. The count is in characters,
			// decoded with the reader's encoding.
			int mercStrLen = reader.ReadInt32();
			mercs[i] = new string(reader.ReadChars(mercStrLen));
		}
		
		playerCount = reader.ReadInt32();
		currentPlayer = reader.ReadInt32();
		//play area
		players = new BattlePlayerClient[ playerCount];
		for(int i=0; i<playerCount; i++)
		{
			players[i] = new BattlePlayerClient();
			players[i].readData(reader);
		}
		reader.Close();
	}

	public int getResult()
	{
		// A turn from 0 to playerCount-1 means play is still going. Any other value, such as -1,
		// falls through to the survival check.
		if(battleTurn>-1 && battleTurn<playerCount)
			return -1;//game not finished
		bool[] alive = new bool[playerCount];
		for(int i=0; i<hexCount; i++)
		{
			int player = ownership[i];
			// A player counts as alive if it owns at least one hex whose card is not -1.
			if(player>0 && cards[i]>-1)
			{
				alive[player-1] = true;
			}
		}
		
		// The first dead player found triggers the return of the lowest-numbered alive player, as
		// a 0-based index. Example: with two players and alive = {false, true}, the result is 1.
		// If nobody is alive, the result is -2.
		for(int p=0; p<playerCount; p++)
		{
			if(!alive[p])
			{
				for(int p2=0; p2<playerCount; p2++)
				{
					if(alive[p2])
					{
						return p2;//p2 is the only surviving player
					}
				}
				return -2; //everyone is dead : DRAW
			}
		}
		return -1;//game not finished
	}	
}
