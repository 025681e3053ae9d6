/*
 * Works out which battle boosts the player's fleet qualifies for, offers up to three that are not
 * already active, and sells them for dark matter. Clear must run first: it rebuilds the offer set
 * and activeBoosts from the fleet and the saved "BattleBoost" string. Render then draws the offer
 * each GUI pass, and StartBattle spends one charge of each active boost and sets the flag that
 * EnterBattle reports.
 */
using UnityEngine;
using System.Collections.Generic;

public class BattleBoostPopup 
{
	public BattleBoostPopup ()
	{
	}
	
	/// <summary>
	/// The position of a boost letter in this string selects its description in Text.boostEffects.
	/// </summary>
	private static string effectOrder = "GMCLTRPISFHAE";
	
	
	private static bool canEnterBattle=false;

	
	private static HashSet<string> boosts;
	public static string activeBoosts;
	
	public static bool HasBoost(string b)
	{
		return activeBoosts.Contains(b);
	}
	
	public static void Clear()
	{
		canEnterBattle=false;
		
		bool[] chassies = new bool[ConfigurationClient.chassisDat.Length];
		bool[] weps = new bool[ConfigurationClient.weaponDat.Length];

		// The first entry of the fleet string is skipped. Each remaining value divided by 32 gives
		// the fleet component id.
		string[] fleet = UserPlayer.FLEET.Split(',');

		for(int x = 1; x < fleet.Length ; x ++)
		{
			int cardInt = int.Parse(fleet[x]);
			FleetComponentClient fc = FleetComponentClient.getComponent(cardInt/32);
			string[] layParts = fc.fleetLayout.Split(',');


			// The layout is read in triples starting at index 1. The first value of each triple is
			// a chassis design index, and the other two are not used here.
			for(int i = 1; i < layParts.Length; i+=3)
			{
				int ind = int.Parse(layParts[i]);
				chassies[ind]=true;

				string[] design = UserPlayer.ChassisDesigns[ind].Split(',');
				// The first field of a design is skipped. The remaining fields are weapon ids, and
				// -1 marks an empty slot.
				for(int j = 1; j < design.Length; j ++)
				{
					int wep = int.Parse(design[j]);
					if(wep>-1)
					{
						weps[wep]=true;
					}
				}
			}
			
		}
		
		
		boosts = new HashSet<string>();


//		Grav Guns
		if(HasThing(new int[]{2,3,4,8,9},weps))
			boosts.Add("G");
//		Mass Drivers
		if(HasThing(new int[]{5,6,7,15,16,17},weps))
			boosts.Add("M");
//		Cat Guns
		if(HasThing(new int[]{10,11},weps))
			boosts.Add("C");
//		Lances
		if(HasThing(new int[]{12,13,18,19,20},weps))
			boosts.Add("L");
//		Torpedoes
		if(HasThing(new int[]{21,22,33,34,35},weps))
			boosts.Add("T");
//		Rockets
		if(HasThing(new int[]{23,24,25,26,27},weps))
			boosts.Add("R");
//		Plasma
		if(HasThing(new int[]{28,29,30},weps))
			boosts.Add("P");
//		Firebeam
		if(HasThing(new int[]{31,32},weps))
			boosts.Add("I");
			
		
		if(HasThing(new int[]{0,1,2,3},chassies))
			boosts.Add("S");
		
		if(HasThing(new int[]{4,5,6,10,11},chassies))
			boosts.Add("F");
		
		if(HasThing(new int[]{7,8,9},chassies))
			boosts.Add("H");
		
		if(HasThing(new int[]{12,13},chassies))
			boosts.Add("A");
		
		if(HasThing(new int[]{14,15},chassies))
			boosts.Add("E");

		string activeBoostString = PlayerPrefs.GetString("BattleBoost",string.Empty);
		activeBoosts = string.Empty;

		HashSet<string> activeBoostSet = new HashSet<string>();
		foreach(string s in boosts)
		{
			Debug.Log("Possible Boost : "+s);
			// A boost counts as active while at least one copy of its letter remains in the saved
			// string.
			if(activeBoostString.Contains(s))
			{
				activeBoosts+=s;
				activeBoostSet.Add(s);
			}
		}
		
		// Active boosts are taken out of the candidates, so only boosts bought during this popup
		// show as active in Render.
		foreach(string s in activeBoostSet)
		{
			boosts.Remove(s);
		}
		
		HashSet<string> freeBoosts = new HashSet<string>();
		string allBoosts = string.Empty;
		foreach(string s in boosts)
		{
			allBoosts+=s;
		}
		
		Debug.Log("All Boost : "+allBoosts);
	
		// Up to three distinct letters are picked at random. Each pick is removed from allBoosts
		// so it cannot repeat.
		for(int i = 0; i < 3; i ++)
		{
			if(allBoosts.Length>0)
			{
				int index = Random.Range(0,allBoosts.Length);
				freeBoosts.Add( allBoosts.Substring(index,1));
				Debug.Log("Selected Boost : "+allBoosts.Substring(index,1));
				allBoosts=allBoosts.Remove(index,1);
			}
		}
		boosts = freeBoosts;
	}
	
	private static bool HasThing(int[] wepIds, bool[] weps)
	{
		foreach(int i in wepIds)
		{
			if(weps[i])
				return true;
		}
		return false;
	}
	
	public static void Render()
	{
		// With fewer than three offers there is nothing to choose, and the battle starts straight
		// away.
		if(boosts.Count<3)
		{
			StartBattle();
			return;
		}
		
		GUI.skin.label.alignment = TextAnchor.MiddleCenter;
		GameCore.setFont(32);
		GUI.color = Color.black;
		GUI.Label(new Rect(51,51,GameCore.originalWidth-250,100),Text.battleBoosts);
		GUI.color = Color.white;
		GUI.Label(new Rect(50,50,GameCore.originalWidth-250,100),Text.battleBoosts);
		
		int width = GameCore.originalWidth-350;
		int spacer = 10;
		int boxwidth = (width-spacer*2)/3;
		int bx = 50;
		 
		bool hasActive=false;
		bool used = false;
		
		foreach(string s in boosts)
		{
			Rect topRect = new Rect(bx,150,boxwidth,75);
			Rect textRect = new Rect(bx,225,boxwidth,GameCore.originalHeight-150-75-150);
			Rect iconRect = new Rect(bx+(boxwidth/2)-40,150+37,32,32);
			GameCore.setFont(24);
			GUI.Box(textRect,Text.boostEffects[effectOrder.IndexOf(s)]);
			
			GameCore.setFont(24);
			
			if(activeBoosts.Contains(s))
			{
				hasActive=true;
				GUI.Label(topRect,Text.activeBoost);
			}
			else if(UserPlayer.DarkMatter<5)	
			{
				used=true;
				GUI.Button(topRect,Text.getBoost,GameCore.inst.skin.customStyles[3]);
				GUI.DrawTexture(iconRect,GameCore.inst.darkMatterTex);
				
			}
			else
			{
				if(GUI.Button(topRect,Text.getBoost))
				{
					GetBoost(s);
				}
				GUI.DrawTexture(iconRect,GameCore.inst.darkMatterTex);
			}
				
			 
			 bx+=boxwidth+spacer;
		}
		
		GameCore.setFont(32);
		
		if(used && !hasActive)
		{
			GUI.color = Color.black;
			GUI.Label(new Rect(51,GameCore.originalHeight-150+1,GameCore.originalWidth-250,100),Text.boostsDarkMatter);
			GUI.color = Color.white;
			GUI.Label(new Rect(50,GameCore.originalHeight-150,GameCore.originalWidth-250,100),Text.boostsDarkMatter);
		}
		
		if(GUI.Button(new Rect(GameCore.originalWidth-200,GameCore.originalHeight/2-50,200,100),Text.startBattle))
		{
			
			StartBattle();
		
		}
	}
	
	
	private static void GetBoost(string b)
	{
		if(UserPlayer.DarkMatter>=5)
		{
			UserPlayer.UseUpDarkMatter(5);
			UserPlayer.Record("BattleBoost");
			
			activeBoosts+=b;
			string save = PlayerPrefs.GetString("BattleBoost",string.Empty);
			// Five copies are saved, and each StartBattle removes one copy per active letter. For
			// example, "GGGGG" lasts five battles before G stops being active.
			save = save+b+b+b+b+b;
			
			PlayerPrefs.SetString("BattleBoost",save);
		}
	}
	
	
	private static void StartBattle()
	{
		string save = PlayerPrefs.GetString("BattleBoost",string.Empty);
			
		// One occurrence of each active letter is removed, which uses up one battle of that boost.
		foreach(char c in activeBoosts.ToCharArray())
		{
			int i = save.IndexOf(c);
			save=save.Remove(i,1);
		}
		
		PlayerPrefs.SetString("BattleBoost",save);
			
		canEnterBattle = true;
	}
	
	
	public static bool EnterBattle
	{
		get
		{
			return canEnterBattle;
		}
	}
}
