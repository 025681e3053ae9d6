/*
 * Reads one player's record from a BinaryReader that is shared with BattleDataClient.loadData. The
 * next player's record is read straight after it, so this method must consume exactly its own
 * bytes. The layout is: the id, five array lengths, four scalar ints, the contents of the five
 * arrays, three colour ints, and finally a length-prefixed name.
 */
using System.Linq;

using System.IO;

public class BattlePlayerClient
{
	public long playerId;
	
	//these values wont always be present, its used for sending data from the battle to the client
	public int[] hand;
	public int[] deck;
	public string[] designs;
	public int[] chassisLevels;
	public int[] weaponLevels;
	public int reinforceEnergy;
	public int gameScore;
	public int alliance;
	public int icon;
	public int[] colors;
	
	public string name;
	
	public BattlePlayerClient()
	{
	}
	public void readData(BinaryReader reader)
	{
		playerId = reader.ReadInt64();
		// All five lengths come before any array contents. The contents then follow in the same
		// order: hand, deck, designs, chassisLevels, weaponLevels.
		hand = new int[reader.ReadInt32()];
		deck = new int[reader.ReadInt32()];
		designs = new string[reader.ReadInt32()];
		chassisLevels = new int[reader.ReadInt32()];
		weaponLevels = new int[reader.ReadInt32()];
		reinforceEnergy = reader.ReadInt32();
		gameScore = reader.ReadInt32();
		alliance = reader.ReadInt32();
		icon = reader.ReadInt32();

		for(int i=0; i<hand.Length; i++)
			hand[i] = reader.ReadInt32();
		for(int i=0; i<deck.Length; i++)
			deck[i] = reader.ReadInt32();
		for(int i=0; i<designs.Length; i++)
		{
			int strLen = reader.ReadInt32();
			// Each design string has its own Int32 character-count prefix.
			designs[i] = new string(reader.ReadChars(strLen));
		}
		for(int i=0; i<chassisLevels.Length; i++)
			chassisLevels[i] = reader.ReadInt32();
		for(int i=0; i<weaponLevels.Length; i++)
			weaponLevels[i] = reader.ReadInt32();
		
		// Exactly three colour values are always read, whatever the other counts are.
		colors = new int[3];
		colors[0] = reader.ReadInt32();
		colors[1] = reader.ReadInt32();
		colors[2] = reader.ReadInt32();
		
		int nameLen = reader.ReadInt32();
		name = new string(reader.ReadChars(nameLen));
	}
}
