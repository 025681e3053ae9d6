/*
 * Shows the level-up screen for the current player's level. Each OnGUI frame reads LEVEL and looks
 * up a resource unlock (res) and a news blurb (bonus) from fixed level tables. It also scans the
 * weapon and chassis lists for entries whose levelRequired equals LEVEL. Each item found gets a
 * row stacked down the right panel. BuyPopup.open stays set while the screen is drawn, and
 * Continue clears it and destroys the object.
 */
using UnityEngine;

public class LevelupPopup : MonoBehaviour
{
	/// <summary>
	/// Both branches add the frame time, so the value grows steadily whichever side of 2 it is on.
	/// </summary>
	private float timeUp;
	public Texture glow;
	/// <summary>
	/// For levels other than 1, picks the NEW_UNLOCKS heading when true and "Latest unlocks"
	/// otherwise.
	/// </summary>
	public bool isNewLevel;
	
	
	/// <summary>
	/// Indexed directly by LEVEL. Its 51 entries cover levels 0 to 50, so LEVEL has to stay in that
	/// range.
	/// </summary>
	private static int[] levelUpImages = {13, 5, 2, 7, 10, 2, 5, 7, 13, 10, 12, 5, 13, 2, 7, 12,
						10, 5, 13, 7, 12, 10, 5, 13, 7, 4, 10, 5, 7, 13, 12, 6, 1, 6, 13, 12,
						6, 3, 6, 13, 6, 1, 6, 1, 6, 13, 1, 11, 11, 11, 11};
	
	
	/// <summary>
	/// Creates player data when there is none and adds buttons that step LEVEL up and down, so
	/// every level's screen can be previewed.
	/// </summary>
	public bool debug;
	
	void Update () 
	{
		if(timeUp < 2)
		{
			timeUp += Time.deltaTime;
			if(timeUp >= 2)
			{
			}
		}
		else
		{
			timeUp += Time.deltaTime;
		}
	}
	
	void OnGUI ()
	{
		GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, GameCore.guiScaling);
		// A negative depth draws this GUI over other OnGUI output that has a higher depth.
		GUI.depth = -1;
		
		BuyPopup.open = true;
		
		GUI.skin = GameCore.inst.skin;
		PlayerDataClient info = UserPlayer.getInstance();
		
		
		// Half-grey tint darkens the full-screen background image, and white is restored before
		// the content is drawn.
		GUI.color = new Color (0.5f, 0.5f, 0.5f, 1);
		GUI.DrawTexture(new Rect(0, 0, GameCore.originalWidth, GameCore.originalHeight), GameCore.inst.mainIcons[25]);
		GUI.skin.label.normal.textColor = Color.white;
		GUI.color = Color.white;
		
		// -1 marks "nothing unlocked" for each category, and the row and count checks below test
		// for > -1.
		int wep = -1;
		int cha = -1;
		int res = -1;
		int mer = -1;
		int bonus = -1;
		int kit = -1;
		
		
		const int SHORTNEWS = 1;
		const int ARMOURNEWS = 2;
		const int FLEETUPGRADENEWS = 3;
		const int CHALLENGENEWS = 4;
		const int MERCENARIESNEWS = 5;
		const int TOUGHERNEWS = 6;
		const int BUYCARDNEWS = 7;
		const int KITNEWS = 8;
		
		if(debug && info == null)
		{
			UserPlayer.playerData = new PlayerDataClient();
			info = UserPlayer.getInstance();
		}
		
		// Resource unlocks at levels 10, 15, 20, 30 and 35 give res 1 to 5.
		if(info.LEVEL == 10)
		{
			res = 1;
		}
		if(info.LEVEL == 15)
		{
			res = 2;
		}
		if(info.LEVEL == 20)
		{
			res = 3;
		}
		if(info.LEVEL == 30)
		{
			res = 4;
		}
		if(info.LEVEL == 35)
		{
			res = 5;
		}
		
		//news items
		if(info.LEVEL == 2)
		{
			bonus = SHORTNEWS;
		}
		if(info.LEVEL == 4)
		{
			bonus = ARMOURNEWS;
		}
		if(info.LEVEL == 7)
		{
			bonus = CHALLENGENEWS;
		}
		if(info.LEVEL == 8)
		{
			bonus = MERCENARIESNEWS;
		}
		if(info.LEVEL == 9)
		{
			bonus = FLEETUPGRADENEWS;
		}
		if(info.LEVEL == 12)
		{
			bonus = CHALLENGENEWS;
		}
		if(info.LEVEL == 13)
		{
			bonus = TOUGHERNEWS;
		}
		if(info.LEVEL == 18)
		{
			bonus = CHALLENGENEWS;
		}
		if(info.LEVEL == 19)
		{
			bonus = FLEETUPGRADENEWS;
		}
		if(info.LEVEL == 23)
		{
			bonus = KITNEWS;
		}
		if(info.LEVEL == 25)
		{
			bonus = BUYCARDNEWS;
		}
		if(info.LEVEL == 28)
		{
			bonus = FLEETUPGRADENEWS;
		}
		if(info.LEVEL == 29)
		{
			bonus = KITNEWS;
		}
		if(info.LEVEL == 34)
		{
			bonus = KITNEWS;
		}
		if(info.LEVEL == 38)
		{
			bonus = FLEETUPGRADENEWS;
		}
		if(info.LEVEL == 39)
		{
			bonus = KITNEWS;
		}
		if(info.LEVEL == 45)
		{
			bonus = KITNEWS;
		}
		if(info.LEVEL == 49)
		{
			bonus = FLEETUPGRADENEWS;
		}


		foreach(Weapon w in Gfx.inst.weapons)
		{
			// An item whose weaponDat effect is above zero counts as a kit, otherwise as a weapon.
			// If several items match, the last one in the list wins.
			if(w.levelRequired == info.LEVEL)
			{
				if(ConfigurationClient.weaponDat[w.id].effect > 0)
				{
					kit = w.id;
				}
				else
				{
					wep = w.id;
				}
			}
		}
		
		//ships that can be unlocked at a specific level
		foreach(Chassis c in Gfx.inst.chassies)
		{
			// As with weapons, if several chassis share a level only the last match is shown.
			if(c.levelRequired == info.LEVEL)
			{
				cha = c.id;
			}
		}
		
		// numItems sizes the right panel: its height is itemH × (1 + 3 × numItems) + 40. For
		// example, a weapon plus a news item gives 7 × itemH + 40.
		int numItems = 0;
		
		
		if(wep > -1)
			numItems ++;
		if(cha > -1)
			numItems ++;
		if(res > -1)
			numItems ++;
		if(mer > -1)
			numItems ++;
		if(bonus > -1)
			numItems ++;
		if(kit > -1)
			numItems ++;
		
		// Splits the design resolution into a 9 × 12 grid. For an 1800 × 1200 design size, itemW
		// is 200 and itemH is 100.
		int itemW = GameCore.originalWidth / 9;
		int itemH = GameCore.originalHeight / 12;
		
		if(info.LEVEL == 50)
		{
			itemH = GameCore.originalHeight / 12;
		}
		
		// The picture fills a 5 × 5 row square in the left column, and the level box sits below it
		// at row 5.
		Gfx.inst.DrawPig(itemW, 0 * itemH, 5 * itemH, 5 * itemH, levelUpImages[info.LEVEL]);
		

		GameCore.setFont(32);
		GUI.Box(new Rect(itemW - 20, 5 * itemH - 20, (itemW * 2 + 40), 3 * itemH + 40), string.Empty, GUI.skin.customStyles[3]);
		GUI.Label(new Rect(itemW - 20, 5*itemH, (itemW * 2 + 40), 1 * itemH), Text.REACHED_LEVEL);
		GameCore.setFont(48);
		GUI.Label(new Rect(itemW, 6*itemH, (itemW * 2), 2*itemH), info.LEVEL + string.Empty);
		
		GameCore.setFont(24);
		GUI.Box(new Rect(itemW * 4 - 20, itemH - 20, (itemW * 4 + 40), (itemH * (1 + numItems * 3) + 40)), string.Empty, GUI.skin.customStyles[3]);
		
		GameCore.setFont(32);
		if(info.LEVEL == 1)
		{
			GUI.Label(new Rect(itemW * 4, itemH, itemW * 4, itemH), "Starting equipment");
		}
		else if(isNewLevel)
		{
			GUI.Label(new Rect(itemW * 4, itemH, itemW * 4, itemH), Text.NEW_UNLOCKS);
		}
		else
		{
			GUI.Label(new Rect(itemW * 4, itemH, itemW * 4, itemH), "Latest unlocks");
		}
		
		
		GameCore.setFont(24);
		
		// Running y offset for the rows. The first row is at 3 × itemH, and each drawn row adds 3
		// × itemH in the order resource, chassis, weapon, kit, then the news text.
		int ih = itemH * 3;
		
		if(res > -1)
		{
			// Twice the smaller cell side, so the icon stays square within its row. With 200 × 100
			// cells it is 200.
			int size = itemW > itemH? itemH * 2: itemW * 2;
			// res 1 to 4 use mainIcons 6 to 9, and res 5 uses mainIcons 14.
			if(res == 1)
				GUI.DrawTexture(new Rect(itemW * 4, ih, size, size), GameCore.inst.mainIcons[6]);
			if(res == 2)
				GUI.DrawTexture(new Rect(itemW * 4, ih, size, size), GameCore.inst.mainIcons[7]);
			if(res == 3)
				GUI.DrawTexture(new Rect(itemW * 4, ih, size, size), GameCore.inst.mainIcons[8]);
			if(res == 4)
				GUI.DrawTexture(new Rect(itemW * 4, ih, size, size), GameCore.inst.mainIcons[9]);
			if(res == 5)
				GUI.DrawTexture(new Rect(itemW * 4, ih, size, size), GameCore.inst.mainIcons[14]);
			
			
			// The name sits bottom-centred over the icon. Alignment is reset to UpperLeft because
			// the skin is shared with later labels.
			GUI.skin.label.alignment = TextAnchor.LowerCenter;
			GameCore.setFont(24);
			GUI.Label(new Rect(itemW * 4, ih, itemW * 2, itemH * 2), GameCore.getResourceName(res));
			GUI.skin.label.alignment = TextAnchor.UpperLeft;
			GameCore.setFont(18);
			GUI.Label(new Rect(itemW * 6, ih, itemW * 2, itemH * 2 + 10), Text.resDescriptions[res]);
			ih += itemH * 3;
		}
		
		
		if(cha > -1)
		{
			int sizeX = itemW > itemH? itemH * 2: itemW * 2;
			float sizeY = sizeX;
			// Caps the size at the texture's own height so the ship is not drawn larger than its
			// source. sizeY is used for both sides.
			if(sizeY > Gfx.inst.chassies[cha].shipTex.height)
			{
				sizeY = Gfx.inst.chassies[cha].shipTex.height;
			}

			GUI.DrawTexture(new Rect(itemW * 4, ih, sizeY, sizeY), Gfx.inst.chassies[cha].shipTex);
			GUI.skin.label.alignment = TextAnchor.LowerCenter;
			GameCore.setFont(24);
			GUI.Label(new Rect(itemW * 4, ih, itemW * 2, itemH * 2), Gfx.inst.chassies[cha].chassisName);
			GUI.skin.label.alignment = TextAnchor.UpperLeft;
			GameCore.setFont(18);
			GUI.Label(new Rect(itemW * 6, ih, itemW * 2, itemH * 2 + 10), Text.chaDescriptions[cha]);
			ih += itemH * 3;
		}
		
		if(wep > -1)
		{
			int size = itemW > itemH? itemH * 2: itemW * 2;
			// weaponTex is read as a 6 × 6 grid: column icon/6, row icon%6, each cell 0.167 wide.
			// For example, icon 14 gives offset (0.334, 0.334).
			int icon = ConfigurationClient.weaponDat[wep].icon;
			
			float iconHeight = size;
            // Height is capped at 70, and the width keeps a 212:88 ratio. A size of 100 becomes 70
            // × about 168.6.
            if (iconHeight > 70) { iconHeight = 70; }
			
			GUI.DrawTextureWithTexCoords(new Rect(itemW * 4, ih, iconHeight*212f/88f, iconHeight), Gfx.inst.weaponTex, 
				new Rect(icon/6 * 0.167f, icon % 6 * 0.167f, 0.167f, 0.167f));
			GUI.skin.label.alignment = TextAnchor.LowerCenter;
			GameCore.setFont(24);
			GUI.Label(new Rect(itemW * 4, ih, itemW * 2, itemH * 2), Gfx.inst.weapons[wep].weaponName);
			GUI.skin.label.alignment = TextAnchor.UpperLeft;
			GameCore.setFont(18);
			GUI.Label(new Rect(itemW * 6, ih, itemW * 2, itemH * 2 + 10), Text.wepDescriptions[wep]);
			
			ih += itemH * 3;
		}
		
		if(kit > -1)
		{
			int size = itemW > itemH? itemH * 2: itemW * 2;
			// Chooses the card picture by kit effect: any effect not listed keeps 66, and several
			// effects share a picture.
			int ix = 66;
			if(ConfigurationClient.weaponDat[kit].effect == (int)GameKit.EFFECT.LIFESTEALER)
			{
				ix = 59;
			}
			if(ConfigurationClient.weaponDat[kit].effect == (int)GameKit.EFFECT.ADDWEAPONDAMAGE)
			{
				ix = 60;
			}
			if(ConfigurationClient.weaponDat[kit].effect == (int)GameKit.EFFECT.BIGSHIP)
			{
				ix = 60;
			}
			if(ConfigurationClient.weaponDat[kit].effect == (int)GameKit.EFFECT.BIGWEAPON)
			{
				ix = 61;
			}
			if(ConfigurationClient.weaponDat[kit].effect == (int)GameKit.EFFECT.ADDSHIPARMOUR)
			{
				ix = 61;
			}
			if(ConfigurationClient.weaponDat[kit].effect == (int)GameKit.EFFECT.SMALLSHIP)
			{
				ix = 61;
			}
			if(ConfigurationClient.weaponDat[kit].effect == (int)GameKit.EFFECT.THIEVES)
			{
				ix = 62;
			}
			if(ConfigurationClient.weaponDat[kit].effect == (int)GameKit.EFFECT.ADDENERGYRESIST)
			{
				ix = 63;
			}
			if(ConfigurationClient.weaponDat[kit].effect == (int)GameKit.EFFECT.ADDPROJECTILERESIST)
			{
				ix = 64;
			}
			if(ConfigurationClient.weaponDat[kit].effect == (int)GameKit.EFFECT.ADDROCKETRESIST)
			{
				ix = 65;
			}
			
			GUI.DrawTexture(new Rect(itemW * 4, ih, size, size), Gfx.inst.cardTextures[ix]);
			GUI.skin.label.alignment = TextAnchor.LowerCenter;
			GameCore.setFont(24);
			GUI.Label(new Rect(itemW * 4, ih, itemW * 2, itemH * 2), Gfx.inst.weapons[kit].weaponName);
			GUI.skin.label.alignment = TextAnchor.UpperLeft;
			GameCore.setFont(18);
			GUI.Label(new Rect(itemW * 6, ih, itemW * 2, itemH * 2 + 10), Text.wepDescriptions[kit]);
			
			ih += itemH * 3;
		}
		
		GameCore.setFont(18);
		// bonus holds a single value, so at most one of these texts is drawn, at the offset left
		// after the item rows.
		if(bonus == SHORTNEWS)
		{
			GUI.Label(new Rect(itemW * 4, ih, itemW * 4, itemH * 2), "You can now visit the ARMOURY to upgrade your weapon attack strength and fire range. Higher attack strength will kill enemies faster whilst longer range will allow your ships to fire before the enemy.");
		}
		if(bonus == ARMOURNEWS)
		{
			GUI.Label(new Rect(itemW * 4, ih, itemW * 4, itemH * 2), "You can now visit the ARMOURY to upgrade your ship's armour and loadout. Increased armour will make your ships survive longer whilst upgraded loadouts will provide more and better weapon locations.");
		}
		if(bonus == FLEETUPGRADENEWS)
		{
			GUI.Label(new Rect(itemW * 4, ih, itemW * 4, itemH * 2), "You can visit the DATABANKS to upgrade the size of your fleet. This will allow you to field more ships in battle.");
		}
		if(bonus == CHALLENGENEWS)
		{
			GUI.Label(new Rect(itemW * 4, ih, itemW * 4, itemH * 2), "A new mission set is availiable in the CHALLENGE screen. Missions give large XP, Credit and Card rewards if you can beat them.");
		}
		if(bonus == KITNEWS)
		{
			GUI.Label(new Rect(itemW * 4, ih, itemW * 4, itemH * 2), "A new mission set will be availiable in the CHALLENGE screen within a future update! Check our updates for extra information.");
		}
		if(bonus == MERCENARIESNEWS)
		{
			GUI.Label(new Rect(itemW * 4, ih, itemW * 4, itemH * 2), "You can now visit the NEWS interface and search for mercenaries to aid you in battle. Mercenaries often field powerful ships and cost you no resources to use. Only time and the credits to hire them.");
		}
		if(bonus == TOUGHERNEWS)
		{
			GUI.Label(new Rect(itemW * 4, ih, itemW * 4, itemH * 2), "You may now visit the ARMOURY and upgrade your ships with additional shielding. Shields will help protect your ships from long ranged energy weapons.");
		}
		if(bonus == BUYCARDNEWS)
		{
			GUI.Label(new Rect(itemW * 4, ih, itemW * 4, itemH * 2), "You can now visit the DATABANKS and purchase high level card packs which will ensure that you get the most up-to-date technology availiable for your fleets.");
		}
		
		
		GameCore.setFont(24);
		if(debug)
		{
			// The limits of 1 and 50 keep levelUpImages in range, and the change is written to the
			// live player data.
			if(info.LEVEL < 50)
			{
				if(GUI.Button(new Rect(0, GameCore.originalHeight-32, 32, 32), string.Empty))
				{
					info.LEVEL ++;
				}
			}
			if(info.LEVEL > 1)
			{
				if(GUI.Button(new Rect(32, GameCore.originalHeight-32, 32, 32), string.Empty))
				{
					info.LEVEL --;
				}
			}
		}
		
		
		GUI.Box(new Rect(itemW - 20, 9*itemH - 20, (itemW * 2 + 40), (1 * itemH + 40)), string.Empty, GUI.skin.customStyles[3]);
		if(GUI.Button(new Rect(itemW, (9*itemH), (itemW * 2), (1 * itemH)), Text.CONTINUE))
		{
			// Clears the flag before the object is destroyed, because OnGUI would otherwise set it
			// again next frame.
			BuyPopup.open = false;
			Destroy(gameObject);
		}
	}
}
