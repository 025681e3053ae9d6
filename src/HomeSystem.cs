/*
 * Draws the home screen each frame with Unity's immediate-mode GUI inside a scrolled TouchArea: an
 * optional retaliation offer, a sideways-scrolling news strip, player stats, a resource grid with
 * upgrade and refill buttons, the mercenary list with hire search, and a crew or friend-invite
 * panel. OnGUI lays these out top to bottom with a running y offset. It stores the total height in
 * viewHeight, which sizes the scroll view on the next frame. Update moves the scroll and the news
 * strip by frame time. Purchases spend locally through GameCore, change UserPlayer state at once,
 * and then report the action to the server by RPC.
 */
using UnityEngine;
using System.Collections.Generic;
// Third Party Imports
using uLink;

public class HomeSystem : uLink.MonoBehaviour
{
	
	public Camera cam;
	
	public static bool allowEmailRegistration = false;
	public static bool allowGPRegistration = false;
	public static bool allowFBRegistration = true;
	
	/// <summary>
	/// Pending mercenary candidates. Null means no search result is held, so RenderMercs shows the
	/// search form instead of a hire list; Start resets it to null.
	/// </summary>
	public static List<MercDataClient> newHires;
	
	/// <summary>
	/// Leftward news scroll speed in GUI units per second, applied in Update.
	/// </summary>
	public static float NEWSSPEED = 150.0f;
	/// <summary>
	/// Width of one news report; consecutive reports are placed NEWSWIDTH-200 apart, so they
	/// overlap by 200.
	/// </summary>
	public static float NEWSWIDTH = 600.0f;
	
	// Use this for initialization
	void Start ()
	{

        // Turns off every camera that renders straight to the screen, so that only this scene's
        // cam draws there; cameras with a render texture keep running.
        foreach (Camera showCam in Camera.allCameras)
        {

            if (showCam.targetTexture == null)
            {
                showCam.enabled = false;
            }

        }

        cam.enabled = true;
		
		newHires = null;
		
		// The scroll region starts right of the navigation bar and 75 units down, below the tab
		// buttons that OnGUI draws outside the view.
		viewArea = new TouchArea();
        viewArea.scrollViewRect = new Rect(GameCore.navigationBarWidth()+10, 75, GameCore.originalWidth-GameCore.navigationBarWidth()-10, GameCore.originalHeight-75-GameCore.baseBarHeight());
		
		// The news strip starts halfway across the usable width and then drifts left.
		newsPos = (GameCore.originalWidth-GameCore.navigationBarWidth())/2;

        Time.timeScale = 1.0f;
		
		// Players already retaliated against are kept across sessions in PlayerPrefs as a packed
		// long array. The array is empty when nothing is stored or unpacking yields null.
		string rs = PlayerPrefs.GetString("Retaliations", string.Empty);
		retaliatedIds = Packing.unPackLong(rs);
		if (retaliatedIds == null)
		{
			retaliatedIds = new long[0];
		}
        // Preselects the last resource whose fleet requirement exceeds its capacity (level*100).
        // If no resource is short, it stays on resource 0.
        selectedResource = 0;
        int[] fres = UserPlayer.getFleetResources();
        for (int i = 0; i < fres.Length; i++)
        {
            if (fres[i] > UserPlayer.RESOURCE_LEVEL[i] * 100)
            {
                selectedResource = i;
            }
        }
    }
	
	/// <summary>
	/// Runs once for each GUI event, so all layout is recomputed every call. Button results are
	/// acted on only when inputAllow holds, which requires both that the scroll area accepted input
	/// and that no BuyPopup is open.
	/// </summary>
	void OnGUI()
	{

        // Scales the fixed design resolution (GameCore.originalWidth by originalHeight) to the
        // actual screen.
        GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, GameCore.guiScaling);
		
		bool allow = true;
				
		GUI.color = Color.magenta;
        GUI.DrawTexture(new Rect(0f, 0f, GameCore.originalWidth, GameCore.originalHeight), GameCore.inst.mainIcons[25]); 
		GUI.color = Color.white;

		// Tutorial states 57 to 61 each show their own tutorial text and set allow to false, which
		// hides the retaliation and news section. State 59 clears itself once resource 0 is above
		// level 1.
		if (TutorialRenderer.tutorialState == 57)
		{	
			TutorialRenderer.setTutorial(13,1,Text.resourceTutorial[0],true);
			allow = false;
		}		
		if (TutorialRenderer.tutorialState == 58)
		{
			TutorialRenderer.setTutorial(13,1,Text.resourceTutorial[1],true);
			allow = false;
		}
		if (TutorialRenderer.tutorialState == 59)
		{	
			TutorialRenderer.setTutorial(10,1,Text.resourceTutorial[2]);
			if (UserPlayer.RESOURCE_LEVEL[0] > 1)
			{
				TutorialRenderer.clearTutorial();
			}
			allow = false;
		}			
		if (TutorialRenderer.tutorialState == 60)
		{
			TutorialRenderer.setTutorial(13,1,Text.resourceTutorial[3],true);
			allow = false;
		}
		if (TutorialRenderer.tutorialState == 61)
		{
			TutorialRenderer.setTutorial(13,1,Text.resourceTutorial[4],true);
			allow = false;
		}
		bool buyAllow = true;
		if (BuyPopup.open)
		{
			buyAllow = false;
		}
		
		GUI.skin = GameCore.inst.skin;
        int w = GameCore.originalWidth-GameCore.navigationBarWidth()-10;
		// Four header tabs share the width minus 32, with each tab capped at 200. For example,
		// w=900 gives (900-32)/4=217, which is clamped to 200.
		int tabWidth = (w-32)/4;
		if (tabWidth > 200)
		{
			tabWidth = 200;
		}
		
		GameCore.setFont(18);
		
        // viewHeight comes from the previous frame's final y, so any change in content height
        // shows one frame later.
        viewArea.viewRect = new Rect(0, 0, w-32, viewHeight);
		
		bool inputAllow = viewArea.start() && buyAllow;
	
		// Back
		GUI.Box(viewArea.viewRect,string.Empty,GUI.skin.customStyles[3]);
		
		float y = 0;
		
		GUI.skin = GameCore.inst.skin;
		bool anyNews = false;
		if (allow)
		{
			GUI.BeginGroup(new Rect(10,0,690,700));
			
			// Clears the news ids before drawNewsReport is called again for the visible reports
			// below.
			GameCore.inst.clearNewsIds();
			
			float x = newsPos;
			y += 25.0f;		
						
			float yOff = -20;
			
			// Picks one retaliation target: among type-0 news with a valid player id and a
			// non-empty name, the highest weighted loot wins.
			long mostLoot = 0;
			long attackerId = -1;
			string attackerName = string.Empty;
			foreach (NewsEventClient news in UserPlayer.NewsList)
			{
				if (news.type == 0)
				{
					if (news.playerId > -1)
					{
						if (news.playerName != null && news.playerName.Length > 0)
						{
							int repeats = 0;
							foreach (long id in retaliatedIds)
							{
								if (news.playerId == id)
								{
									repeats++;
								}
							}
							
							// Loot is weighted by 1+0.9^repeats, so earlier retaliations against
							// the same player lower its priority. For example, val 1000 gives 2000
							// with no repeats and 1810 with two repeats.
							long weightedLoot = (long)(news.val*(1.0f+Mathf.Pow(0.9f,repeats)));
							
							if (mostLoot < weightedLoot)
							{
								mostLoot = weightedLoot;
								attackerId = news.playerId;
								attackerName = news.playerName;
							}
						}
					}
				}
			}
			
			
			// attackerId stays -1 when no news entry qualified, and then the offer is not drawn.
			if (attackerId != -1)
			{
			
				long maxSteal = UserPlayer.MaxSteal;
				long totalSteal = mostLoot;
				// The amount shown and sent is the weighted loot capped at UserPlayer.MaxSteal.
				if (totalSteal > maxSteal)
				{
					totalSteal = maxSteal;
				}
			
				// The dark matter price grows with the number of past retaliations: 0 past gives
				// 1, 4 gives 5, then (n-3)*5, so 5 gives 10 and 7 gives 20.
				int DM = 1;
				if (retaliatedIds.Length < 5)
				{
					DM = retaliatedIds.Length + 1;
				}
				else
				{
					DM = (retaliatedIds.Length - 3) * 5;
				}
			
			
				GUI.Label(new Rect(0,y,400,75),GameCore.UnpackName(attackerName) + Text.retaliateString[0] + GameCore.inst.normaliseValueLong(totalSteal) + "!");
				if (GUI.Button(new Rect(420,y,200,75),Text.retaliateString[1] + DM) && inputAllow)
				{
					// Local state changes only if the dark matter was actually spent.
					if (GameCore.spendDarkMatter(DM, Text.RETALIATION))
					{
						UserPlayer.Record("Retaliate");
						// The new id is put first in a copy one element longer. The array is saved
						// at once, so the repeat weighting survives restarts.
						long[] newIds = new long[retaliatedIds.Length+1];
						for (int i = 0; i < retaliatedIds.Length;i++)
						{
							newIds[i+1] = retaliatedIds[i];
						}
						newIds[0] = attackerId;
						retaliatedIds = newIds;
						PlayerPrefs.SetString("Retaliations",Packing.packLong(retaliatedIds));
						PlayerPrefs.Save();
						
						
						
						
						// The server receives the target id and amount as strings, plus the dark
						// matter paid.
						GameCore.inst.networkView.RPC("RetailiateAgainstPlayerCosted",GameCore.inst.sendMode,attackerId.ToString(),totalSteal.ToString(),DM);
					}
				}
				
				
				GUI.DrawTexture(new Rect(485,y+75-32-10,32,32),GameCore.inst.darkMatterTex);
				
				
				y += 95f;
			}
			
			
			
			// Draws reports left to right from newsPos, 400 apart. yOff flips sign for each one,
			// so reports alternate 20 above and 20 below y.
			foreach (NewsEventClient news in UserPlayer.NewsList)
			{
				
				if (x > -NEWSWIDTH-200)
				{
                    float lx = x;
                    // A report that has moved left of 0 stays pinned at 0 until it is 200 past,
                    // and then it slides out. For example, x=-100 draws at 0 and x=-500 draws at
                    // -300.
                    if (lx < 0)
                    {
                        lx = Mathf.Min(0, lx + 200);
                    }
                    GameCore.inst.drawNewsReport(lx, y + yOff, news);
				}
				yOff = -yOff;
				x += NEWSWIDTH-200;
				anyNews = true;
				
				// Stops once the next slot starts beyond the visible width, so off-screen reports
				// to the right are neither drawn nor counted.
				if (x >= w)
				{
					break;
				}
			}
		
			GUI.EndGroup();
		
			// When the position after the last drawn report is left of -400, every report has
			// scrolled off and the strip restarts at the right edge. With no news, newsPos itself
			// must pass -400 first.
			if (x < -400)
			{
				newsPos = w;
			}
			
			
			if (anyNews)
			{
				y += 25;
			}
		}
		
		GUI.skin = GameCore.inst.skin;
		
		GUI.skin.label.alignment = TextAnchor.UpperLeft;
		
		// Number of resource slots unlocked by player level: 1 below level 10, then 2, 3, 4, 5 and
		// 6 at levels 10, 15, 20, 30 and 35. Level 32, for example, shows 5.
		int SR = 1;
		if (UserPlayer.LEVEL >= 10)
		{
			SR = 2;
		}
		if (UserPlayer.LEVEL >= 15)
		{
			SR = 3;
		}
		if (UserPlayer.LEVEL >= 20)
		{
			SR = 4;
		}
		if (UserPlayer.LEVEL >= 30)
		{
			SR = 5;
		}
		if (UserPlayer.LEVEL >= 35)
		{
			SR = 6;
		}
		// Scroll target for the first header tab.
		resStart = y;
		
		if (anyNews)
		{
			y += 25;
		}
		
		
		
		// Player
		int n = 0;
		GUI.skin.label.normal.textColor = Color.white;
		
		// Baseline credit figure: the cost at the player's level times 25, divided by level*10,
		// with a floor of 1000. For example, cost 40000 at level 10 gives 10000. The point and
		// rating figures below are each capped at half of it.
		long fakeCredits = ConfigurationClient.costs[UserPlayer.LEVEL]*25/(UserPlayer.LEVEL*10);
		if (fakeCredits < 1000)
		{
			fakeCredits = 1000;
		}
		
		long pointCredits = UserPlayer.points;
		long ratingCredits = UserPlayer.rating*UserPlayer.LEVEL;
		if (pointCredits > fakeCredits/2)
		{
			pointCredits = fakeCredits/2;
		}
		if (ratingCredits > fakeCredits/2)
		{
			ratingCredits = fakeCredits/2;
		}
		
		GUI.Box(new Rect(n,y,w/8,w/8),string.Empty,GUI.skin.customStyles[3]);
		GameCore.inst.DrawCharacterImage(n+6,y+6,w/8-12,w/8-12,UserPlayer.ICON);
		n+=5;
		
		GUI.Label(new Rect(n+w/8,y,w/4,30),Text.playerStats[0]);
		GUI.Label(new Rect(w*3/8,y,w/4,30),UserPlayer.NAME);

        GUI.Label(new Rect(w * 5 / 8, y, w * 3 / 8, 30), Text.playerStats[1]);
		
		y += 20;
		
		
		GUI.Label(new Rect(n+w/8,y,w/4,30),Text.playerStats[2]);
		GUI.Label(new Rect(w*3/8,y,w/4,30),string.Empty + UserPlayer.LEVEL);

        GUI.Label(new Rect(w * 5 / 8, y, w * 3 / 8, 30), "+"+GameCore.inst.normaliseValueLong(fakeCredits));
		
		y += 20;
		
		GUI.Label(new Rect(n+w/8,y,w/4,30),Text.playerStats[3]);
		GUI.Label(new Rect(w*3/8,y,w/4,30),string.Empty + UserPlayer.points);

		if (pointCredits > 0)
		{
            GUI.Label(new Rect(w * 5 / 8, y, w * 3 / 8, 30), "+" + GameCore.inst.normaliseValueLong(pointCredits));
		}
		
		y += 20;
		
		GUI.Label(new Rect(n+w/8,y,w/4,30),Text.playerStats[4]);
		GUI.Label(new Rect(w*3/8,y,w/4,30),string.Empty + UserPlayer.rating);
		
		if (ratingCredits > 0)
		{
            GUI.Label(new Rect(w * 5 / 8, y, w * 3 / 8, 30), "+" + GameCore.inst.normaliseValueLong(ratingCredits));
		}
		
		y += 20;

        GUI.Label(new Rect(n + w / 8, y, w / 4, 30), Text.playerStats[5]);
		
		GUI.Label(new Rect(w*3/8,y,w/2,30),GameCore.inst.normaliseValue(UserPlayer.HireValue));		
		
		y += 20.0f;
		y += 5;
		
		int refillCost = 1;
		// Resources
		int[] maxMat = UserPlayer.getFleetResources();
		float cX = 0;
		float cY = y;
		float yp = cY;
		float resourceWidth = 120.0f;
		float resourceHeight = 175.0f;
		// Lays out resource tiles 120 wide, wrapping to a new 175-high row when the next tile
		// would pass w-120. A stock below fleet need tints the tile red; the selected tile is
		// tinted gray instead.
		for (int i = 0; i < SR; i++)
		{
			string resourceName = Text.resourceNames[i];
			
			if (UserPlayer.RESOURCES[i] < maxMat[i])
			{
				GUI.color = Color.red;
			}
			
			if (i == selectedResource)
			{
				GUI.color = Color.gray;
			}
			
			if (GUI.Button(new Rect(cX, cY, resourceWidth, resourceHeight), string.Empty,GUI.skin.box))
			{
				selectedResource = i;
			}

            GUI.color = Color.white;
			
			GUI.skin.label.alignment = TextAnchor.MiddleCenter;
										
			GameCore.setFont(20);
			
			GUI.Label(new Rect(cX, cY+4, resourceWidth, 28), resourceName);
			
			// Resources other than the first use an icon from the main icon table, indexed by
			// resource; resource 0 draws a custom graphic taller than the icons.
			if (i > 0)
			{
				int[] Icons = new int[]{-1,6,7,8,9,14};
				GUI.DrawTexture(new Rect(cX+5, cY+32+5+20, resourceWidth-10, resourceWidth-10),GameCore.inst.mainIcons[Icons[i]]);
			}
			else
			{
				Gfx.inst.DrawPig(cX+5, cY+32+5, resourceWidth-10, resourceHeight-32-5,2);
			}
			
			// The level text is drawn four times in black at one-unit offsets, then in white on
			// top, as an outline. Level 10 shows the MAX text instead.
			if (UserPlayer.RESOURCE_LEVEL[i] > 0)
			{
				string txt = "Lv." + UserPlayer.RESOURCE_LEVEL[i];
				if (UserPlayer.RESOURCE_LEVEL[i] == 10)
				{
					txt = Text.MAX;
				}
				GameCore.setFont(48);

                GUI.color = Color.black;
				GUI.Label(new Rect(cX-1, cY+31, resourceWidth, 50), txt);
                GUI.Label(new Rect(cX - 1, cY + 33, resourceWidth, 50), txt);
                GUI.Label(new Rect(cX + 1, cY + 31, resourceWidth, 50), txt);
                GUI.Label(new Rect(cX + 1, cY + 33, resourceWidth, 50), txt);
                GUI.color = Color.white;
				GUI.Label(new Rect(cX, cY+32, resourceWidth, 50), txt);
                
			}
			
			cX += resourceWidth;
			
			if (cX > w-resourceWidth)
			{
				cX = 0;
				cY += resourceHeight;
			}
		}
		// Starts a new row if fewer than three tile widths remain, so the description box has
		// room.
		if (cX > w - resourceWidth * 3)
		{
			cX = 0;
			cY += resourceHeight;
		}
				
		string desc = Text.resourceDescriptions[selectedResource];
		
		
		GameCore.setFont(18);
		GUI.skin.box.alignment = TextAnchor.MiddleCenter;
		
		// The description fills whole tile widths to the right of the last tile, with one tile
		// width held back. On a fresh row it is only two thirds of a tile high. For example, w=858
		// with cX=360 gives 120*floor(378/120)=360 wide.
		if (cX == 0.0f)
		{
			GUI.Box(new Rect(cX,cY,resourceWidth*((int)((w-cX-resourceWidth)/resourceWidth)),resourceHeight*2/3),desc,GUI.skin.customStyles[3]);
		}
		else
		{
			GUI.Box(new Rect(cX,cY,resourceWidth*((int)((w-cX-resourceWidth)/resourceWidth)),resourceHeight),desc,GUI.skin.customStyles[3]);
		}
		
		GUI.skin.label.alignment = TextAnchor.UpperLeft;
		// Level 10 is the upgrade cap. It also picks which of two status texts is shown and hides
		// the upgrade button.
		bool allowUpgrades = UserPlayer.RESOURCE_LEVEL[selectedResource] < 10;
		bool showRefill = false;
		// Width of the whole tile rows minus one tile, used to right-align the upgrade and refill
		// buttons.
		float resBoxWd = resourceWidth*((int)((w-resourceWidth)/resourceWidth));
		
		
		// Moves cY below the description box, whose height depends on which branch drew it.
		if (cX > 0)
		{
			cX = 0;
			cY += resourceHeight;
		}
		else
		{
			cX = 0;
			cY += resourceHeight*2/3;
		}
		// The status checks run in priority order: level 0 with a need, need above capacity, stock
		// below need (with refill offered), stock below capacity (refill offered), then full.
		if (UserPlayer.RESOURCE_LEVEL[selectedResource] == 0)
		{
			if (maxMat[selectedResource] > 0)
			{
				GUI.color = Color.red;
				GUI.Label(new Rect(cX+10,cY,w/2-10,75),Text.fleetResources[0]);
				GUI.color = Color.white;
			}
		}
		else
		{
			
			if (maxMat[selectedResource] > UserPlayer.RESOURCE_LEVEL[selectedResource]*100)
			{
				GUI.color = Color.red;

                if (allowUpgrades)
                {
                    GUI.Label(new Rect(cX + 10, cY, w / 2 - 10, 75), Text.fleetResources[1]);
                }
                else
                {
                   GUI.Label(new Rect(cX + 10, cY, w / 2 - 10, 75), Text.fleetResources[2]);
                }
				GUI.color = Color.white;
			}
			else if (maxMat[selectedResource] > UserPlayer.RESOURCES[selectedResource])
			{
				// Time until the stock reaches the need, at a refill rate of one full capacity per
				// 8 hours, and 8 times faster for resources other than the first. For example,
				// level 2 missing 50 gives 50*28800/200=7200s, or 900s for resource 1.
				float rtime = (maxMat[selectedResource] - UserPlayer.RESOURCES[selectedResource]) * 8*60*60/(UserPlayer.RESOURCE_LEVEL[selectedResource]*100);
				if (selectedResource > 0)
				{
					rtime = rtime/8;
				}
				GUI.color = Color.red;
                if (allowUpgrades)
                {
                    GUI.Label(new Rect(cX + 10, cY, w / 2 - 10, 75), Text.fleetResources[3] + GameCore.GetTimeString(rtime));
                }
                else
                {
                    GUI.Label(new Rect(cX + 10, cY, w / 2 - 10, 75), Text.fleetResources[4] + GameCore.GetTimeString(rtime));
                }
				GUI.color = Color.white;
				showRefill = true;
			}
			else if (UserPlayer.RESOURCES[selectedResource] < UserPlayer.RESOURCE_LEVEL[selectedResource]*100)
			{
				float rtime = (UserPlayer.RESOURCE_LEVEL[selectedResource]*100 - UserPlayer.RESOURCES[selectedResource]) * 8*60*60/(UserPlayer.RESOURCE_LEVEL[selectedResource]*100);
				if (selectedResource > 0)
				{
					rtime = rtime/8;
				}
				
                if (allowUpgrades)
                {
                    GUI.Label(new Rect(cX + 10, cY, w / 2 - 10, 75), Text.fleetResources[5] + GameCore.GetTimeString(rtime));
                }
                else
                {
                    GUI.Label(new Rect(cX + 10, cY, w / 2 - 10, 75), Text.fleetResources[6] + GameCore.GetTimeString(rtime));
                }
				showRefill = true;
			}
			else if (allowUpgrades)
			{
				// With the stock full and below the level cap, a neutral status text is shown.
				GUI.Label(new Rect(cX+10,cY,w/2-10,75),Text.fleetResources[7]);
			}
		}

        


        if (allowUpgrades)
        {
            // Flashes the upgrade button green while the need exceeds capacity. sin(t*10) changes
            // sign about every 0.31 seconds.
            if (maxMat[selectedResource] > UserPlayer.RESOURCE_LEVEL[selectedResource] * 100 && Mathf.Sin(Time.timeSinceLevelLoad * 10.0f) > 0)
            {
                GUI.color = Color.green;
            }

			if (GUI.Button(new Rect(resBoxWd-100, cY, 100, 75),string.Empty) && inputAllow)
			{

				// The cost index comes from the resource's level table at its current level.
				long cost = ConfigurationClient.costs[ConfigurationClient.resourceLevels[selectedResource][UserPlayer.RESOURCE_LEVEL[selectedResource]]];
                // The first upgrade of resource 0 from level 1 is capped at the player's credits,
                // so it can still go ahead when the full price is not affordable.
                if (selectedResource == 0 && UserPlayer.RESOURCE_LEVEL[0] == 1 && cost > UserPlayer.Credits)
                {
                    cost = UserPlayer.Credits;
                }
                if (GameCore.spendCash(cost,Text.fleetResources[8]))
                {
                    Gfx.inst.SpeedUp();
					
					
                    // Capacity grows by 100 per level, so the stock is raised by the same 100.
                    UserPlayer.RESOURCE_LEVEL[selectedResource]++;
                    UserPlayer.RESOURCES[selectedResource] += 100.0f;
                    // Encodes the upgrade as (new level-1)*10 + resource index. For example,
                    // raising resource 2 from level 3 to 4 sends 32.
                    GameCore.inst.networkView.RPC("UpgradeLevel", GameCore.inst.sendMode, new object[] { ServerUpgradeHandler.RESOURCE_LEVEL, (UserPlayer.RESOURCE_LEVEL[selectedResource] - 1) * 10 + selectedResource });
				}				
			}
			GUI.color = Color.white;
			GUI.skin.label.alignment = TextAnchor.UpperCenter;
			GUI.Label(new Rect(resBoxWd-100,cY+10,100,25),Text.fleetResources[9]);
			
			// No price is shown at level 10, where resourceLevels would be indexed past the last
			// upgrade.
			if (UserPlayer.RESOURCE_LEVEL[selectedResource] <= 9)
			{
				GameCore.inst.drawCashCostSmall(resBoxWd-100+12,cY+37,ConfigurationClient.costs[ConfigurationClient.resourceLevels[selectedResource][UserPlayer.RESOURCE_LEVEL[selectedResource]]]);
			}
		}
		
		// Refill is offered only when the selected resource is below its need or capacity, and
		// never to VIP players. It sets the stock to full capacity (level*100).
		if (showRefill && !UserPlayer.IsVIP)
		{
			
			string rname = Text.resourceNames[selectedResource];
			refillCost = UserPlayer.restockResourceDarkMatter(selectedResource);

			
			if (GUI.Button(new Rect(resBoxWd-300+25,cY,175,75),string.Empty) && inputAllow)
			{
				if (GameCore.spendDarkMatter(refillCost,Text.fleetResources[10]))
				{
                    UserPlayer.Record("RefillResources");
					
                    Gfx.inst.SpeedUp();
			            
					UserPlayer.RESOURCES[selectedResource] = UserPlayer.RESOURCE_LEVEL[selectedResource]*100;
                    GameCore.inst.networkView.RPC("UpgradeLevelWithDM", GameCore.inst.sendMode, new object[] { ServerUpgradeHandler.RESOURCE_REFILL, selectedResource, refillCost });
				}
            }
			
			
			
			GameCore.setFont(18);
			GUI.skin.label.alignment = TextAnchor.MiddleCenter;
			GUI.Label(new Rect(resBoxWd-300+25+50,cY,125,75),Text.fleetResources[11] + rname);
			
			GameCore.setFont(24);
					
			GameCore.inst.drawDarkMatterCost(resBoxWd-300+25,cY+20,refillCost);
		}
		
		// cY is now below the status row. The next statement adds the height the resource section
		// used (cY-yp) to the outer y.
		cY += 75;
				
		// Fleet
		y = cY + y - yp;	
		y+=25;
		mercStart = y;
		
		// RenderMercs returns the bottom of the mercenary section; it is truncated to whole units.
		y = (int)RenderMercs(y,inputAllow);
		
		
		y += 50;
		socialStart = y;
		GUI.skin.label.normal.textColor = Color.white;
		// The crew section is drawn only with Facebook allowed and the player authenticated.
		// suggestInvites switches between choosing friends and showing the crew grid.
		if (GameCore.allowFacebook && UserPlayer.fbAuth)
		{
			
			if (suggestInvites)
			{
				bool any = false;
				GUI.Label(new Rect(10,y,490,48),"Select friends who you would like to add to your crew. A bigger crew gives bigger bonuses!");
				if (selectedInvites.Count > 0)
				{
					if (GUI.Button(new Rect(500,y,200,50),"Send crew application") && inputAllow)
					{
						sendInvites();
					}
				}
				y += 50;
				
				// Friends already in the crew are collected so they are left out of the invite
				// choices.
				HashSet<string> alreadyUsed = new HashSet<string>();
				foreach (string id in UserPlayer.getFacebookCrewIds())
				{
					alreadyUsed.Add(id);
				}
				
				int GX = 0;
				GameCore.setFont(16);
				foreach (FacebookFriend fr in UserPlayer.facebookFriends.Values)
				{
					
					bool shouldShow = true;
						
					if (alreadyUsed.Contains(fr.id))
					{
						shouldShow = false;
					}
					
					// Friends without a loaded picture are not listed. Clicking a selected friend
					// deselects it.
					if (shouldShow && fr.picture != null)
					{
						any = true;
						if (selectedInvites.Contains(fr.id))
						{
							GUI.color = Color.green;
							if (GUI.Button(new Rect(GX,y,192,64),new GUIContent(fr.name,fr.picture)))
							{
								if (inputAllow)
								{
									selectedInvites.Remove(fr.id);
								}
							}
							GUI.color = Color.white;
							
						}
						else if (GUI.Button(new Rect(GX,y,192,64),new GUIContent(fr.name,fr.picture)))
						{
							// At most 25 friends can be selected at once.
							if (inputAllow && selectedInvites.Count < 25)
							{
								selectedInvites.Add(fr.id);
							}
						}
							
						GX += 192;
						// Buttons are 192 wide and wrap after passing 500, so rows hold three (0,
						// 192, 384; then 576 wraps).
						if (GX > 500)
						{
							GX = 0;
							y += 64;
						}
					}
				}
				
				GameCore.setFont(24);
				if (!any)
				{
					GUI.Label(new Rect(10,y,500,50),"All your availiable friends are already part of your crew!");
				}
				
				
				// Closes a part-filled last row so the send button sits below it.
				if (GX > 0)
				{
					y += 64;
				}
				
				if (selectedInvites.Count > 0)
				{
					if (GUI.Button(new Rect(0,y,200,50),"Send crew application") && inputAllow)
					{
						sendInvites();
					}
				}
				
				y+= 50;
				
			}
			else
			{
				
				// Crew panel: three bonus boxes, then a 5-column by 3-row grid of 75-unit slots.
				int crew = UserPlayer.MaximumCrewMembers;
			
				string[] crewIds = UserPlayer.getFacebookCrewIds();
			
				int BW = 100;
				int BH = 75;
            	int BS = 75;
					
				GUI.Label(new Rect(10, y, 500, 64), "Increase your crew size to get addional bonuses!");
				y += 64;
				
				GUI.BeginGroup(new Rect(0, y, BW*2 + 10 + 5 * BS, BH*3));
				GUI.Box(new Rect(0,BH*0,BW*2, BH), UserPlayer.DarkMatterPerLevel + " Dark Matter per level",GUI.skin.customStyles[3]);
				GUI.Box(new Rect(0,BH*1,BW*2, BH), (int)(UserPlayer.CashPerLevel*100.0f) + "% Credit per level",GUI.skin.customStyles[3]);
				GUI.Box(new Rect(0,BH*2,BW*2, BH), (int)(UserPlayer.XPGainRate*100.0f) + "% XP Rate",GUI.skin.customStyles[3]);
				
				for (int i = 0; i < 5; i++)
				{
					for (int j = 0; j < 3; j++)
					{
						
						Rect R = new Rect(BW*2 + 10 + i*BS, j*BS, BS, BS);
						// Slots are numbered down each column first. Column 1, row 2 is ID 5.
						int ID = j + i*3;
						// Slots below MaximumCrewMembers are unlocked: filled slots show the
						// member's picture and empty ones an Invite button, while locked slots
						// show a fixed icon.
						if (ID < crew)
						{
							if (ID < crewIds.Length)
							{
								if (UserPlayer.facebookImages.ContainsKey(crewIds[ID]))
								{
									// Slot 0 uses the player's own picture drawer; other slots
									// draw the cached Facebook image.
									if (ID == 0)
									{
										UserPlayer.drawPlayerImage(R);
									}
									else
									{
										GUI.DrawTexture(R,UserPlayer.facebookImages[crewIds[ID]]);
									}
								}
							}
							else
							{
								
								// Starts a fresh selection and switches to invite mode on the next
								// frame.
								if (GUI.Button(R,"Invite") && inputAllow)
								{
									selectedInvites = new HashSet<string>();
									suggestInvites = true;	
								}
							}
						}
						else
						{
							
							GUI.DrawTexture(R, GameCore.inst.mainIcons[12]);
					
						}
					}
				}
				
				GUI.EndGroup();
				y += BH*3;
			}
		}
		
		
		GUI.skin = GameCore.inst.skin;
				
		// Scroll Bar
		viewArea.end();
				
		GameCore.setFont(24);
		
		if (GUI.Button(new Rect(GameCore.originalWidth-32-tabWidth*4,0,tabWidth,75),Text.homeTitles[0]))
		{
			viewArea.scrollPosition = new Vector2(0,resStart);
			Gfx.inst.SelectMenu();
		}
		if (GUI.Button(new Rect(GameCore.originalWidth-32-tabWidth*3,0,tabWidth,75),Text.homeTitles[1]))
		{
			viewArea.scrollPosition = new Vector2(0,mercStart);
			Gfx.inst.SelectMenu();
		}	
		// Draws an indicator beside the third tab when the player is level 8 or above, has no
		// mercenaries, has at least 1000 credits and no pending hire list.
		if (UserPlayer.LEVEL >= 8 && UserPlayer.MERCENARIES.Count == 0 && UserPlayer.Credits >= 1000)
		{
			if (newHires == null || newHires.Count == 0)
			{
				GUI.DrawTexture(new Rect(GameCore.originalWidth-32-tabWidth*2-24,51,24,24),Gfx.inst.updateTex);
			}
		}
			
		if (GameCore.allowFacebook)
		{
			if (GUI.Button(new Rect(GameCore.originalWidth-32-tabWidth*1,0,tabWidth,75),Text.homeTitles[2]))
			{
				GameCenterManager.instance.ShowLeaderboards();
			}
			if (GUI.Button(new Rect(GameCore.originalWidth-32-tabWidth*2,0,tabWidth,75),Text.homeTitles[3]))
			{
				viewArea.scrollPosition = new Vector2(0,socialStart);
				Gfx.inst.SelectMenu();
			}
		
			GUI.skin.label.alignment = TextAnchor.MiddleCenter;
		
			GUI.DrawTexture(new Rect(GameCore.originalWidth-32-tabWidth*2+4,39,32,32),GameCore.inst.mainIcons[10]);
		}
		
		// Stored for the next frame's scroll content height.
		viewHeight = y;
	}
	
	
	void sendInvites()
	{

	}
	

	/// <summary>
	/// Shows a registration notice and returns false when registration type is 0; otherwise it
	/// returns the button click.
	/// </summary>
	public bool GetFriend(Rect position, string txt)
	{
		if (GameCore.inst.playerRegistrationType == 0)
		{
			GUI.Box(position, "You need to register your account to use this.");
			return false;
		}
		
		return GUI.Button(position,txt);
	}
	
	int selectedResource;
	
	
	/// <summary>
	/// Advances touch scrolling and moves the news strip left at NEWSSPEED; OnGUI resets newsPos
	/// once the strip has scrolled out.
	/// </summary>
	public void Update () 
	{
		
		viewArea.updateScroll(Time.deltaTime);
		
		newsPos -= Time.deltaTime * NEWSSPEED;
	}
	
    float viewHeight = 700;
	
	/// <summary>
	/// Content y offsets of the resources, mercenaries and social sections, used by the header tabs
	/// to jump the scroll.
	/// </summary>
	float resStart;
	float mercStart;
	float socialStart;
		
	TouchArea viewArea;
	
	bool suggestInvites;
	HashSet<string> selectedInvites;
	
	/// <summary>
	/// Ids of players already retaliated against, newest first, persisted under "Retaliations".
	/// </summary>
	long[] retaliatedIds;
	float newsPos;
	/// <summary>
	/// Upper and lower credit bounds for the mercenary search. max is seeded from credits when
	/// zero; min starts at 1000.
	/// </summary>
	long max;
	long min = 1000;
	
	/// <summary>
	/// Draws one owned mercenary card. It returns Connection.FIRE_MERCENARY or PREP_MERCENARY when
	/// the matching button is clicked (and for rehire, paid), otherwise -1. A masterid of -1
	/// returns -1 without drawing anything.
	/// </summary>
	int drawMercenary(float x, float y, MercDataClient merc, bool active)
	{
		GameCore.setFont(20);
		
		if (merc.masterid == -1)
		{
			return -1;
		}
		
		int w = (GameCore.originalWidth-GameCore.navigationBarWidth()-25-32)/2;
		int h = 120;
		int s = 80;
		long rate = 24*60*60; // Rehire rate in seconds.
		long currentTime = GameCore.TimeNowCLIENT;
		// A mercenary counts as fired once lastTimeUsed is at or before the current client time;
		// it then offers its full hire cost.
		bool fired = merc.lastTimeUsed - currentTime <= 0;
		long rehireCost = 0;
		// Draw the box.
		GUI.Box(new Rect(x,y,w,h),string.Empty);
		
		
				
		int picId = merc.icon;			
		
		GUI.Box(new Rect(x+3,y+3,s,s),string.Empty,GUI.skin.customStyles[3]);			
		// Portraits come from a 4x4 atlas: the column is picId/4 and the row is picId%4, inset by
		// 0.005. For example, picId 6 samples from (0.255, 0.505).
		GUI.DrawTextureWithTexCoords(new Rect(x+3+6,y+3+6,s-12,s-12), GameCore.inst.tex, new Rect(0.005f+0.25f*(picId/4),0.005f+0.25f*(picId%4),0.24f,0.24f));
					
		GUI.skin.label.normal.textColor = Color.white;
		GUI.skin.label.alignment = TextAnchor.MiddleRight;
		int bWidth = 180;
		if (fired)
		{
			GUI.skin.label.alignment = TextAnchor.MiddleLeft;
			GUI.Label(new Rect(x+s+5,y+48,bWidth-10,32),Text.mercText[0]);
			GameCore.inst.drawCashCost(x+s+100,y+48+4,merc.hireCost);
		}
		else
		{
			GUI.skin.label.alignment = TextAnchor.MiddleLeft;
			GUI.Label(new Rect(x+s+5,y+48,bWidth-10,32),Text.mercText[1]);
			// The rehire price scales with the time remaining plus a 24h window, over 20 days,
			// plus 5% of hireCost. For example, hireCost 20000 with 12h left gives
			// 20000*129600/1728000=1500, plus 1000, so 2500.
			rehireCost = merc.hireCost*(merc.lastTimeUsed-(currentTime-rate))/(rate*20) + merc.hireCost/20;
			GameCore.inst.drawCashCost(x+s+100,y+48+4,rehireCost);
		}
		GUI.skin.label.normal.textColor = Color.white;
		GUI.Label(new Rect(x+s+5,y+8,w-s-10,h),merc.name);
		
		// Splits the remaining time into hours, minutes and seconds and shows the largest nonzero
		// unit. If none is positive (expired), mercText[3] is shown.
		int hoursLeft = (int)((merc.lastTimeUsed-currentTime)/3600);
		int minutesLeft = (int)((merc.lastTimeUsed-currentTime-hoursLeft*60*60)/60);
		int secondsLeft = (int)((merc.lastTimeUsed-currentTime-hoursLeft*60*60-minutesLeft*60));
		
		if (hoursLeft > 0)
		{
			GUI.Label(new Rect(x+10+s,y+32,w,h),Text.mercText[2] + hoursLeft + Text.mercText[4]);
		}
		else if (minutesLeft > 0)
		{
			GUI.Label(new Rect(x+10+s,y+32,w,h),Text.mercText[2] + minutesLeft + Text.mercText[5]);
		}
		else if (secondsLeft > 0)
		{
			GUI.Label(new Rect(x+10+s,y+32,w,h),Text.mercText[2] + secondsLeft + Text.mercText[6]);
		}
		else
		{
			GUI.Label(new Rect(x+10+s,y+32,w,h),Text.mercText[3]);
		}
		
		int ships = 1;
		
		// The ship count defaults to 1 when no fleet component matches the mercenary's card.
		if (FleetComponentClient.getComponent(merc.mercCard) != null)
		{
			ships = FleetComponentClient.getComponent(merc.mercCard).numShips();
		}
		
		if (fired)
		{
			if (GUI.Button(new Rect(x+w-150,y+h-40+10,150,40),Text.mercText[7]) && active)
			{
				return Connection.FIRE_MERCENARY;
			}	
		}	
		else
		{
			if (GUI.Button(new Rect(x+w-150,y+h-40+10,150,40),Text.mercText[8]) && active)
			{
				if (GameCore.spendCash(rehireCost,Text.mercText[9]))
				{
					return Connection.PREP_MERCENARY;
				}
			}
		}
		
					
		GameCore.setFont(12);
		GUI.Label(new Rect(x+2*10,y+s+5,w-150-5,h-s-5),ShipDesign.calculateName(merc.mercShipDesign) + " x " + ships);
		
		return -1;
	}
	
	
	/// <summary>
	/// Draws the mercenary section from y and returns the y below it. Below level 8 it shows only a
	/// notice box. Otherwise it draws owned cards two per row, then either the search form or the
	/// pending hires, then a fixed text block.
	/// </summary>
	public float RenderMercs(float y, bool active)
	{
		int mercSlots = UserPlayer.MERCENARIES.Count+1;
		if (mercSlots > 8)
		{
			mercSlots = 8;
		}
		
		float x = 0.0f;
		float w = GameCore.originalWidth-GameCore.navigationBarWidth()-25-32;
		int h = 120;
		
		GUI.skin.label.alignment = TextAnchor.UpperRight;
		x = 0.0f;
		
		
		
		float w2 = w/2;
		if (UserPlayer.LEVEL < 8)
		{	
			GUI.skin.customStyles[3].alignment = TextAnchor.MiddleCenter;
			GUI.Box(new Rect(x,y,w,240),Text.mercText[10],GUI.skin.customStyles[3]);
			y += 240;
		}
		else
		{
			
			int hireSlot = -1;
			MercDataClient merc = null;
			// At most one action is kept from the card loop (the last click wins). It is applied
			// after the loop because removing from MERCENARIES during the foreach would break the
			// enumeration.
			foreach (MercDataClient m in UserPlayer.MERCENARIES)
			{
				
				int slot = drawMercenary(x,y,m, active);
				if (slot != -1)
				{
					hireSlot = slot;
					merc = m;
				}
				// Two columns: the left card at x=0, the right at w2, with a 130-unit row step.
				if (x == 0.0f)
				{
					x += w2;
					
				}
				else
				{
					x = 0.0f;
					y += 130;
				}
			}
			
			if (merc != null)
			{
				if (hireSlot == Connection.FIRE_MERCENARY)
				{
					UserPlayer.MERCENARIES.Remove(merc);
				}
				GameCore.inst.networkView.RPC("UpdatePlayer",GameCore.inst.sendMode,hireSlot,merc.id.ToString());
			}
			
			// Closes a half-filled row so the next block starts on the left.
			if (x > 0.0f)
			{
				x = 0.0f;
				y += 130;
			}					
			
			y += 5;
			
			string searchText = Text.mercText[11];
			
			if (UserPlayer.MERCENARIES.Count < 8)
			{
				if (newHires == null)
				{
					
					GameCore.setFont(20);
				
					// Seeds the upper bound with current credits on first use.
					if (max == 0)
					{
						max = UserPlayer.Credits;
					}

					if (RequestManager.B(new Rect(x,y,w2,h),searchText) && active)
					{
						RequestManager.waiting = true;
						// Before searching, the bounds are clamped so that max is at most credits,
						// min is at most max, and both are at least 1000. For example, credits 500
						// leaves both at 1000; credits 5000 with min 8000 gives 5000 and 5000.
						if (max > UserPlayer.Credits)
						{
							max = UserPlayer.Credits;
						}
						if (min > max)
						{
							min = max;
						}
						if (min < 1000)
						{
							min = 1000;
						}
						if (max < 1000)
						{
							max = 1000;
						}
						GameCore.inst.networkView.RPC("GetMercenaries",GameCore.inst.sendMode,min.ToString(),max.ToString());
					}
					
					GUI.skin.customStyles[3].alignment = TextAnchor.MiddleCenter;
					GUI.Box(new Rect(x+w2,y,100,h/2),Text.MinMerc,GUI.skin.customStyles[3]);
					string fieldText = GUI.TextField(new Rect(x+w2+100,y,w2-100,h/2),min.ToString());
					long parsed;
					// Text that does not parse as a long leaves the previous bound unchanged, so
					// the field shows it again next frame.
					if (long.TryParse(fieldText, out parsed))
					{
						min = parsed;
					}
					GUI.Box(new Rect(x+w2,y+h/2,100,h/2),Text.MaxMerc,GUI.skin.customStyles[3]);
					fieldText = GUI.TextField(new Rect(x+w2+100,y+h/2,w2-100,h/2),max.ToString());
					if (long.TryParse(fieldText, out parsed))
					{
						max = parsed;
					}
					
					y += h*2;
				}
				else
				{
				
					// Hire cards use the same two-column layout as owned cards, with a row step of
					// h/2+50.
					foreach (MercDataClient hire in newHires)
					{
						
						GameCore.setFont(20);
						
						GUI.color = new UnityEngine.Color(0.25f,1.0f,0.25f,1.0f);
						GUI.Box(new Rect(x,y,w2,h),string.Empty);
				
			
						int picId = hire.icon;			
					
						GUI.Box(new Rect(x+2.5f,y+2.5f,70,70),string.Empty,GUI.skin.customStyles[3]);
						GUI.color = Color.white;
						
						GUI.DrawTextureWithTexCoords(new Rect(x+2.5f+6f,y+2.5f+6f,58,58), GameCore.inst.tex, new Rect(0.005f+0.25f*(picId/4),0.005f+0.25f*(picId%4),0.24f,0.24f));
						
						if (GUI.Button(new Rect(x+w2-150,y+50,150,h/2),Text.HIRE) && active)
						{
							// After a paid hire the candidate is removed and the method returns at
							// once, which leaves the foreach before the changed list is enumerated
							// again.
							if (GameCore.spendCash(hire.hireCost,Text.mercText[12]))
							{
								newHires.Remove(hire);
								GameCore.inst.networkView.RPC("UpdatePlayer",GameCore.inst.sendMode,Connection.HIRE_PLAYER,hire.id.ToString());
								return y;
							}	
						}
						
						GUI.skin.label.normal.textColor = Color.white;
						GUI.skin.label.alignment = TextAnchor.MiddleLeft;
						GUI.Label(new Rect(x+80,y+20,200,48),Text.mercText[13]);
						
						GUI.skin.label.alignment = TextAnchor.UpperLeft;
						GameCore.inst.drawCashCost(x+170,y+32,hire.hireCost);
						
						GUI.color = Color.white;					
						GUI.skin.label.normal.textColor = Color.white;
						GUI.Label(new Rect(x+75,y+8,w2,h),hire.name);
						
						int ships = FleetComponentClient.getComponent(hire.mercCard).numShips();
						GameCore.setFont(10);
						GUI.Label(new Rect(x+10+70,y+52,138,h),(ShipDesign.calculateName(hire.mercShipDesign) + " x " + ships));
												
						if (x == 0.0f)
						{
							x += w2;
							
						}
						else
						{
							x = 0.0f;
							y += h/2 + 50;
						}
									
					}
				}
			}
			
			// Closes a half-filled row before the closing text block.
			if (x > 0.0f)
			{
				x = 0.0f;
				y += h/2 + 50;
			}			
			
			y += 5;
						
			GameCore.setFont(20);
			GUI.skin.label.alignment = TextAnchor.UpperLeft;
			GUI.Label(new Rect(x+10,y,w-20,200),Text.mercText[14]);
			y += 200;
		}
		
		
		return y;
	}
}
