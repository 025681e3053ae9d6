/*
 * Loads fleet card definitions into a static list and serves lookups, costs, names and drawing
 * from it. readData replaces the whole list and must run before getComponent. A card is found by
 * its position in the list, which is the line number in the source text. Packed card values carry
 * a component index and a style. The style changes the sale cost in costWithStyle and adds a name
 * prefix in draw and getComponentLongName.
 */
using System;
using System.Collections.Generic;
using System.Linq;


using UnityEngine;

public class FleetComponentClient
{
	static public List<FleetComponentClient> components;
	public int primaryChassis {get;set;}
	public string fleetLayout {get;set;}
	public int reinforceCost {get;set;}
	public string componentName {get;set;}
	public int componentGetLevel {get;set;}
	public int componentLevel {get;set;}
	public int componentId {get;set;}
	public bool componentSpecial {get;set;}
	
	public FleetComponentClient()
	{}
	
	
	public static int Armoured = 1;
	public static int Expert = 2;
	public static int Uncommon = 4;
	public static int Rare = 8;
	/// <summary>
	/// Elite equals Uncommon plus Rare (4 | 8).
	/// </summary>
	public static int Elite = 12;
	public static void readData(string txt)
	{
		// Each call discards the previous list. Because list indices equal line positions, a blank
		// line still takes a slot and holds a default component.
		components = new List<FleetComponentClient>();
		string [] lines = txt.Split('\n');
		for(int i=0; i<lines.Length; i++)
		{
			FleetComponentClient com = new FleetComponentClient();
			com.componentSpecial = false;
			// Fields are separated by ';' rather than ',', so a fleet value can itself contain
			// commas.
			string [] pairs = lines[i].Split(';');
			foreach(string s in pairs)
			{
				string [] sp = s.Split('=');
				if("level".Equals(sp[0]))
				{
					com.componentLevel = int.Parse(sp[1]);
				}
				if("getLevel".Equals(sp[0]))
				{
					com.componentGetLevel = int.Parse(sp[1]);
				}
				if("name".Equals(sp[0]))
				{
					com.componentName = sp[1];
				}
				if("cost".Equals(sp[0]))
				{
					com.reinforceCost = int.Parse(sp[1]);
				}
				if("ship".Equals(sp[0]))
				{
					com.primaryChassis = int.Parse(sp[1]);
				}
				if("fleet".Equals(sp[0]))
				{
					com.fleetLayout = sp[1];
				}
				if("isSpecial".Equals(sp[0]))
				{
					// isSpecial is a flag set by the key alone.
					com.componentSpecial = true;
				}
			}
			components.Add(com);
		}
	}
	
	public int [] getResources()
	{
		int [] resourceCosts = new int[6];
		//Starting from 1, every 3 is a number and we get the chassis number and then add to resource cost
		string [] splits = fleetLayout.Split(',');
		// Entry 0 of fleetLayout is the ship count (see numShips). Entries 1, 4, 7 and so on are
		// chassis design numbers, and each design's resource costs are added into the same array.
		// For example, a layout with seven entries uses entries 1 and 4.
		for(int i=1; i<splits.Length; i+=3)
		{
			int number = int.Parse(splits[i]);
			GameCore.addCosts(resourceCosts, GameCore.getResourceCost(UserPlayer.ChassisDesigns[number]));
		}
		return resourceCosts;
	}
	
	public int numShips()
	{
		return int.Parse(fleetLayout.Split(',')[0]);
	}
	
	/// <summary>
	/// Worked example with reinforceCost 80: style 1 gives 160, style 2 gives 70, style 3 gives
	/// 140, style 4 gives 60, style 5 gives 120, style 6 gives 90 and style 7 gives 100. Any other
	/// style gives 80. Integer division truncates each result.
	/// </summary>
	public int costWithStyle(int style, bool useSpecialBoosts)
	{
		//score card style affects sale price
		int cost = reinforceCost;
		if(style==1)	//+100% plates
			cost+=reinforceCost;
		if(style==2)		//-12% for ds6+
			cost = cost*7/8;
		if(style==3)	//-12% for ds6+
			cost = (cost+reinforceCost)*7/8;
		if(style==4)  	//-25% for ds4&5
			cost = cost*6/8;
		if(style==5)  	//-25% for ds4&5
			cost = (cost+reinforceCost)*6/8;
		if(style==6)  	//-25% for ds4&5
			cost = (cost+reinforceCost/2)*6/8;
		if(style==7)  	//-37% for ud1&2
			cost = (cost+reinforceCost)*5/8;
		// This only triggers for small costs. For example, reinforceCost 3 gives 3*6/8 = 2, which
		// is greater than 1, so the cost drops to 1.
		if(style==4 && cost>reinforceCost-2)
		{
			cost--;	//ensure cost of rockets is a bit lower than regular EM cost
		}
		// The "S" boost takes 1 off positive costs when primaryChassis is 3 or less. The clamp
		// keeps the result at zero or above, so a cost of 1 becomes 0.
		if(cost>0 && useSpecialBoosts)
		{
			if(BattleBoostPopup.HasBoost("S") && primaryChassis<=3)
			{
				cost--;
			}
			if(cost<0)
				cost = 0;
		}
		return cost;
	}
	
	public void draw(int x, int y, int w, int h, int cardId, int style)
	{
		string pref = string.Empty;
		if(style==1) //upgraded hull
			pref = Text.ARMOURED;
		if(style==3) //upgraded expert
			pref = Text.ARMOURED;
		if(style==5) //upgraded rare
			pref = Text.ARMOURED;
		if(style==6) //upgraded elite
			pref = Text.ELITE;
		if(style==7) //upgraded unique
			pref = Text.LEGENDARY;
		
		GUI.DrawTexture(new Rect(x,y,w,h), Gfx.inst.cardTextures[cardId]);
		
		//name
		
		GUI.skin.label.alignment = TextAnchor.MiddleCenter;
		// These lines change the shared GUI.skin label settings, and the changes stay in place for
		// labels drawn later.
		GUI.skin.label.wordWrap = true;
		GUI.skin.label.normal.textColor = Color.white;
		GameCore.setFont(18);
		GUI.Label(new Rect(x,y+32, w, h-32), pref+componentName);
	}
	
	
	public static string getComponentLongName(int cardValue)
	{
		// The component index is held in bits 5 and up, and the style in bits 0 to 2. Bits 3 and 4
		// are not used here. Example: 70 gives component 2 and style 6, so the name is rare +
		// elite + the component name.
		int compId = cardValue/32;
		int pref = cardValue&7;
		string name = getComponent(compId).componentName;
		if(pref ==1)
			name = Text.ARMOURED+name;
		if(pref ==2)
			name = Text.ENHANCED+name;
		if(pref ==3)
			name = Text.ENHANCED+Text.ARMOURED+name;
		if(pref ==4)
			name = Text.RARE+name;
		if(pref ==5)
			name = Text.RARE+Text.ARMOURED+name;
		if(pref ==6)
			name = Text.RARE+Text.ELITE+name;
		if(pref ==7)
			name = Text.LEGENDARY+name;
		return name;
	}
	public static FleetComponentClient getComponent(int id)
	{
		if(components==null)
			return null;
		// An unloaded list, an id of -1, or an id past the end all yield null.
		if(id==-1 || id>=components.Count)
			return null;
		
		return components[id];
	}
}
