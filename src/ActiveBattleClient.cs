/*
 * Holds one battle entry for a list and orders entries: those with a negative turnNo come first,
 * then entries where myTurn is set (oldest lastmove first), then the rest (newest lastmove first).
 * compress joins the six fields into one comma-separated string.
 */
using System;

public class ActiveBattleClient : IComparable 
{
	public string name;
	public int turnNo;
	public long lastmove;
	public bool myTurn;
	public int targetFace;
	public long battleId;
	
	public ActiveBattleClient(string name, int turnNo, long lastmove, bool myTurn, int targetFace, long battleId)
	{
		this.name = name;
		this.turnNo = turnNo;
		this.lastmove = lastmove;
		this.myTurn = myTurn;
		this.targetFace = targetFace;
		this.battleId = battleId;
	}
	
	/// <summary>
	/// Example: two entries with turnNo 3, both with myTurn set and lastmove 100 and 200, give the
	/// 100 entry first; with myTurn clear on both, the 200 entry comes first.
	/// </summary>
	public int CompareTo(object obj)
	{
		if (obj == null) return 1;
		
		ActiveBattleClient o = obj as ActiveBattleClient;
		if(o!=null)
		{
			if(turnNo<0 && o.turnNo>=0)
				return -1;
			else if(turnNo>=0 && o.turnNo<0) 
				return 1;

			else if(myTurn && o.myTurn)
				return lastmove.CompareTo(o.lastmove);
			else if(myTurn && !o.myTurn)
				return -1;
			else if(!myTurn && !o.myTurn)
				return -lastmove.CompareTo(o.lastmove);
			else if(!myTurn && o.myTurn)
				return 1;
			else
				return name.CompareTo(o.name);
		}
	   else
		   throw new ArgumentException("Object is not a ActiveBattleClient");
	}
	
	public string compress()
	{
		// myTurn is written as 1 or 0, so the field order here is name, turnNo, lastmove, myTurn,
		// targetFace, battleId.
		return name+","+turnNo+","+lastmove+","+(myTurn?1:0)+","+targetFace+","+battleId;
	}
}
