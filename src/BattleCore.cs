/*
 * Draws a two-column battle screen with Unity's immediate-mode GUI. The left scroll list shows
 * nearby opponents with loot and XP estimates and raid or challenge buttons, and places the local
 * player's own row among them by points. The right list shows active battles, a challenge-by-name
 * box, a paid extra battle slot and NPC missions. Start sends GetTargets and GetBattles, turns off
 * other on-screen cameras and builds both TouchArea regions. Each OnGUI pass first resets the
 * gating flags from tutorial state, level and battle count, then runs both draw methods, which
 * save their laid-out height for the next frame's scroll view.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

using uLink;

/* Class that handles the leader board and battle invitations in the game */
public class BattleCore : uLink.MonoBehaviour
{
	/// <summary>
	/// Ranked play is offered only when this is true and UserPlayer.RESOURCE_LEVEL[0] is above 1;
	/// nothing in this class sets it.
	/// </summary>
	public static bool canPlayRanked = false;
	public static int viewMode = 0;
	/// <summary>
	/// The one screen camera left enabled after Start turns off every camera that draws to the
	/// screen.
	/// </summary>
	public Camera cam = null;
	
	
	/// <summary>
	/// Static, so it outlives this component; it is allocated lazily to UserPlayer.MISSION.Length
	/// and its entry is set to true when that NPC mission is launched.
	/// </summary>
	public static bool[] missionsTried = null;
	/// <summary>
	/// Read once in Start and never refreshed while the screen stays open.
	/// </summary>
	private bool hasEnoughShips = false;
	/// <summary>
	/// Seconds left before another NPC mission press is accepted; it is set to 1 on launch and
	/// counted down in Update.
	/// </summary>
	private float battleDelay = 0f;

	//Vars for the nearest opponents
	private int nearsH = 0;
	/// <summary>
	/// The opponent whose row is drawn expanded with Raid and Challenge buttons; a null value means
	/// every row is collapsed.
	/// </summary>
	private NearPlayerClient selP = null;
	private TouchArea targetArea = null;

	//Vars for the awaiting battles
	private TouchArea battleArea = null;
	
	/// <summary>
	/// Set to 5 seconds by CannotFindPlayerName; while it is positive the challenge box shows a
	/// not-found notice in place of the text field.
	/// </summary>
	private float playerNameNotFoundTicker = 0f;
	/// <summary>
	/// Once true, OnGUI draws only the top player list, and no code in this class sets it back to
	/// false.
	/// </summary>
	private bool showingRanking = false;
	private string opponentName = string.Empty;
	/// <summary>
	/// Content height laid out by drawBattlesNMissions in the last frame, used as the scroll view
	/// height in the next frame; nearsH plays the same role for drawRanks.
	/// </summary>
	private int missionH = 0;
	/// <summary>
	/// This flag and the three below are reset to true at the start of each OnGUI pass and then
	/// cleared by the gating rules there.
	/// </summary>
	private bool canEnterArena = false;
	private bool canEnterRaids = false;
	private bool canEnterChallenge = false;
	private bool hasResources = false;
	
	void Start ()
	{
		hasEnoughShips = UserPlayer.HasMinCards;
		
		// Both requests are fire-and-forget; the draw methods check for null lists, so the screen
		// can draw before any reply arrives.
		GameCore.inst.networkView.RPC("GetTargets",GameCore.inst.sendMode);
		GameCore.inst.networkView.RPC("GetBattles",GameCore.inst.sendMode);
				
		// Cameras with no targetTexture draw straight to the screen; disabling them leaves
		// render-texture cameras running. cam is enabled afterwards, because the loop would also
		// disable it.
		foreach(Camera otherCam in Camera.allCameras)
		{
			if(otherCam.targetTexture == null)
			{
				otherCam.enabled = false;
			}
		}
		cam.enabled = true;
		
		if(missionsTried == null)
		{
			missionsTried = new bool[UserPlayer.MISSION.Length];
		}
			
		// Left column width: half the space right of the navigation bar, minus 64. With width 1024
		// and a 100 bar, w = 398 and the rect spans x 100 to 530.
		int w = (GameCore.originalWidth - GameCore.navigationBarWidth())/2 - 64;
		int h = (GameCore.originalHeight) - 100 - GameCore.baseBarHeight();
		
		targetArea = new TouchArea();
		targetArea.scrollViewRect = new Rect(GameCore.navigationBarWidth(),100,w+32,h);
		
		// Right column width without the margin; with the same numbers w = 462, so the rect starts
		// at 1024 − 462 − 32 = 530, next to the left column.
		w = (GameCore.originalWidth - GameCore.navigationBarWidth())/2;
		
		battleArea = new TouchArea();
		battleArea.scrollViewRect = new Rect(GameCore.originalWidth - w - 32,100,w+32,(GameCore.originalHeight) - 100 - GameCore.baseBarHeight());
	}
	
	public void Update()
	{
		// The timers may go below zero; they are only tested as greater than zero or at most zero.
		playerNameNotFoundTicker -= Time.deltaTime;
		battleDelay -= Time.deltaTime;
		targetArea.updateScroll(Time.deltaTime);
		battleArea.updateScroll(Time.deltaTime);
	}
	
	/// <summary>
	/// Lays out the opponent list inside targetArea, advancing y per row, and stores the final y in
	/// nearsH; buttonsActive is false while a buy popup is open.
	/// </summary>
	void drawRanks(bool buttonsActive)
	{
		int w = (GameCore.originalWidth - GameCore.navigationBarWidth())/2 - 64;
		
		List<NearPlayerClient> nears = UserPlayer.nearPlayers;
		
		GUI.skin.label.alignment = TextAnchor.MiddleCenter;
		GameCore.setFont(32);
		GUI.Label(new Rect(GameCore.navigationBarWidth(),0,w,100),Text.battleCore[0]);
		GameCore.setFont(18);
		
		if(GameCenterManager.loadedWarRank)
		{
			GUI.Label(new Rect(GameCore.navigationBarWidth(),70,w,30),Text.battleCore[1]+GameCenterManager.warRank);
		}
		
		
		int h = (GameCore.originalHeight) - 100 - GameCore.baseBarHeight();
		
		// Uses the height stored last frame, so on the first frame the scroll content is 0 tall
		// until it has been laid out once.
		targetArea.viewRect = new Rect(0,0,w,nearsH);
		
		// A button press counts only when targetArea.start() returns true and the buttons are
		// active; the buttons are still drawn either way.
		bool detectinput = targetArea.start() && buttonsActive;
		
		int y = 0;
		int h2 = 80;
		
		int w2 = w-20 - 4;
		int dx = 0;
		
		GUI.skin.label.alignment = TextAnchor.UpperLeft;
		
		bool insertedPlayer = false;
				
		if(nears != null)
		{
			// Sorts the shared list in place each frame using NearPlayerClient's own comparison.
			nears.Sort();
			foreach(NearPlayerClient p in nears)
			{
				string username = GameCore.UnpackName(p.name);
				int level = p.level;
				int points = p.points;
				int ratingDiff = p.ratingDiff;
				
				// The player's own row goes before the first opponent whose points plus ratingDiff
				// fall below the player's points. dx grows by 10 before and after it, so the own
				// row is indented 10 and every later row 20.
				if(!insertedPlayer && (ratingDiff+points) < UserPlayer.points)
				{
					insertedPlayer = true;
					
					dx+=10;
					
					GUI.color = Color.green;
					GUI.Box(new Rect(dx,y,w2,h2),string.Empty);
					GUI.color = Color.white;
					
					GUI.Box(new Rect(dx+2.5f,y+2.5f,70,70),string.Empty,GUI.skin.customStyles[3]);
					UserPlayer.drawPlayerImage(new Rect(dx+2.5f+4,y+2.5f+4,62,62));
					
					GUI.skin.label.normal.textColor = Color.white;				
					GUI.skin.label.alignment = TextAnchor.UpperLeft;
					GameCore.setFont(24);
					GUI.Label(new Rect(dx+75,y+8,w2,h2),UserPlayer.NAME);
					GameCore.setFont(18);
					GUI.Label(new Rect(dx+10+70,y+32,w2,h2),Text.battleCore[2]+UserPlayer.LEVEL);
					GUI.Label(new Rect(dx+10+70,y+52,w2,h2),Text.battleCore[3]+UserPlayer.points);
					// The own row advances y by 50 + 40 = 90.
					y+=50 + h2/2;
					dx+=10;
				}
				
				// Collapsed row: a short summary with one Attack button that expands the row by
				// selecting it.
				if(selP != p)
				{
					GUI.Box(new Rect(dx,y,w2,h2),string.Empty);
				
					int icon = p.icon;
					GUI.Box(new Rect(dx+2.5f,y+2.5f,70,70),string.Empty,GUI.skin.customStyles[3]);
					// Picks a cell of a 4×4 atlas, column icon/4 and row icon%4; icon 6 gives u
					// 0.255 and v 0.505, and the 0.24 size leaves a small border.
					GUI.DrawTextureWithTexCoords(new Rect(dx+2.5f+4,y+2.5f+4,62,62),GameCore.inst.tex,
						new Rect(0.005f + 0.25f*(icon/4),0.005f + 0.25f*(icon%4),0.24f,0.24f));					
					GUI.skin.label.normal.textColor = Color.white;				
					GUI.skin.label.alignment = TextAnchor.UpperLeft;
				
					GameCore.setFont(18);
				
					GUI.BeginGroup(new Rect(dx+75,y+8,w2-75-110,h2));


					// Long names slide inside the clipped group. The offset 7·(len−10)·(sin t − 1)
					// swings between −14·(len−10) and 0, so a 14-character name moves between −56
					// and 0.
					if(username.Length >= 11)
					{
						GUI.Label(new Rect(7*(username.Length-10)*( Mathf.Sin( Time.realtimeSinceStartup )-1),0,w2-75,h2),username);
					}
					else
					{
						GUI.Label(new Rect(0,0,w2-75,h2),username);
					}

					GUI.EndGroup();
					
					GameCore.setFont(18);
					
				
					// Cap from the player's side, costs[LEVEL]·2/LEVEL with integer division. The
					// next line gives the opponent's cap, which is then raised to at least 1% of
					// their assets.
					long raisedPresetMaxSteal = (ConfigurationClient.costs[UserPlayer.LEVEL] * 2 / UserPlayer.LEVEL);
					long raisedTargetMaxSteal = ConfigurationClient.costs[p.level] / p.level;
					
					// 1% of the assets is the minimum steal
					if(raisedTargetMaxSteal < p.assets*0.01)
					{
					    raisedTargetMaxSteal = (long)(p.assets*0.01);
					}
					
					// Loot is the smallest of assets and the two caps. Example: assets 50000,
					// costs[5] 10000 at level 5 gives a cap of 2000 (above the 500 floor);
					// costs[4] 8000 at LEVEL 4 gives 4000; loot is 2000.
					long loot = p.assets;
					
					if(loot > raisedTargetMaxSteal)
					{
					    loot = raisedTargetMaxSteal;
					}
					
					if(loot > raisedPresetMaxSteal)
					{
					    loot = raisedPresetMaxSteal;
					}
					
					GUI.Label(new Rect(dx+10+70,y+32,w2,h2),Text.battleCore[2]+level);
					GUI.Label(new Rect(dx+10+70,y+52,w2,h2),Text.battleCore[3]+points);


					// If activeBattles is null, no loot, XP or attack button is drawn for the row.
					if(UserPlayer.activeBattles != null)
					{
						bool attackable = true;
						foreach(ActiveBattleClient b in UserPlayer.activeBattles)
						{
							// An opponent already in one of the player's battles (matched by
							// packed name) cannot be attacked.
							if(b.name.Equals(p.name))
								attackable = false;
						}

						if(loot <= 0)
						{
							attackable = false;
						}

						if(attackable)
						{
							GUI.skin.label.alignment = TextAnchor.UpperRight;

							GUI.Label(new Rect(dx + 75,y + 8,w2 - 90,30),Text.buttonText[24]+": "+GameCore.inst.normaliseValue(loot));

							// XP = loot·targetLevel/LEVEL/10 with integer division, capped at
							// MaxXPGain: 2000·5/4/10 = 250.
							long xp = (loot * (p.level))/UserPlayer.LEVEL/10;
							if(xp > UserPlayer.MaxXPGain)
								xp = UserPlayer.MaxXPGain;

							GUI.Label(new Rect(dx+ 75,y + 8 + 30,w2-90,30),Text.battleCore[4]+GameCore.inst.normaliseValue(xp));
							

							GUI.skin.label.alignment = TextAnchor.UpperLeft;

							bool attacking = true;
							List<ActiveBattleClient> batts = UserPlayer.activeBattles;
							if(batts != null)
							{
								foreach(ActiveBattleClient b in batts)
								{
									if(b.name == username && b.turnNo > -1)
										attacking = false;
								}
							}

							if(attacking)
							{
								GameCore.setFont(24);

								// When gated, the button is drawn in the disabled style
								// (customStyles[10]) and its result is ignored.
								if(!(canEnterRaids && hasResources && hasEnoughShips))
								{
									GUI.Button(new Rect(dx+w2-150,y+h2-10,150,h2/2),Text.buttonText[25],GUI.skin.customStyles[10]);
								}
								else if(GUI.Button(new Rect(dx+w2-150,y+h2-10,150,h2/2),Text.buttonText[25]) && detectinput)
								{
									// Selecting the row only expands it on the next frame; no
									// request is sent yet.
									selP = p;
									Gfx.inst.UpgradeItem();		
								}
								GameCore.setFont(18);
							}
						}
						else
						{
							GUI.skin.label.alignment = TextAnchor.UpperRight;
							if(loot <= 0)
							{
								GUI.Label(new Rect(dx + 75,y + 8,w2 - 90,30),Text.battleCore[5]);
							}
							else
							{
								GUI.Label(new Rect(dx + 75,y + 8,w2 - 90,30),Text.battleCore[6]);
							}
						}
					}
					y+=h2 + h2/2;
				}
				else
				{
					// Expanded row, 70 taller, with separate Raid and Challenge buttons.
					GUI.Box(new Rect(dx,y,w2,h2+70),string.Empty);
				
					int icon = p.icon;
					GUI.Box(new Rect(dx+2.5f,y+2.5f,70,70),string.Empty,GUI.skin.customStyles[3]);
					GUI.DrawTextureWithTexCoords(new Rect(dx+2.5f+4,y+2.5f+4,62,62),GameCore.inst.tex,
						new Rect(0.005f + 0.25f*(icon/4),0.005f + 0.25f*(icon%4),0.24f,0.24f));					
					GUI.skin.label.normal.textColor = Color.white;				
					GUI.skin.label.alignment = TextAnchor.UpperLeft;

					GameCore.setFont(18);

					GUI.Label(new Rect(dx+75,y+8,w2-75,h2),username);
				
					GameCore.setFont(18);

					// Here the player-side cap is UserPlayer.MaxSteal rather than the level
					// formula used in the collapsed row, so the two rows can show different loot.
					long maximumSteal = UserPlayer.MaxSteal;
					long maximumXP = UserPlayer.MaxXPGain;
					
					long targetMaxSteal = ConfigurationClient.costs[p.level] / p.level;
					
					// 1% of the assets is the minimum steal
					if(targetMaxSteal < p.assets*0.01)
					{
					    targetMaxSteal = (long)(p.assets*0.01);
					}
					
					long loot = p.assets;
					if(loot > targetMaxSteal)
					{
					    loot = targetMaxSteal;
					}
					if(loot > maximumSteal)
					{
						loot = maximumSteal;
					}
					

					// our xp gain
					
					long xp = (loot * (p.level))/UserPlayer.LEVEL/10;
					if(xp > maximumXP)
					{
						xp = maximumXP;
					}

					GUI.skin.label.alignment = TextAnchor.UpperRight;
					GUI.Label(new Rect(dx+75,y+8,w2-90,30),Text.battleCore[7]+GameCore.inst.normaliseValue(loot));
					GUI.Label(new Rect(dx+75,y+8+30,w2-90,30),Text.battleCore[4]+GameCore.inst.normaliseValue(xp));

					GUI.skin.label.alignment = TextAnchor.UpperLeft;
					GUI.Label(new Rect(dx+10+70,y+32,w2,h2),Text.battleCore[2]+level);
					GUI.Label(new Rect(dx+10+70,y+52,w2,h2),Text.battleCore[3]+points);
					
					GameCore.setFont(24);

					// Raid sends AttackTargetPlayer with mode 0 and blocks further input through
					// RequestManager.waiting; Challenge sends mode 1 and does not set waiting.
					if(RequestManager.B(new Rect(dx,y+h2-10,150,h2),Text.buttonText[26]) && detectinput)
					{
						Gfx.inst.UpgradeItem();		
						RequestManager.waiting = true;
						selP = null;
						GameCore.inst.networkView.RPC("AttackTargetPlayer",GameCore.inst.sendMode, p.playerId.ToString(), 0);
					}
					
					if(canEnterChallenge)
					{
						if(GUI.Button(new Rect(dx+w2-150,y+h2-10,150,h2),Text.buttonText[27]) && detectinput)
						{
							selP = null;
							Gfx.inst.UpgradeItem();		
							GameCore.inst.networkView.RPC("AttackTargetPlayer",GameCore.inst.sendMode, p.playerId.ToString(), 1);
						}
					}
					else
					{
						GUI.Button(new Rect(dx+w2-150,y+h2-10,150,h2),Text.buttonText[27],GUI.skin.customStyles[10]);
					}
					GameCore.setFont(18);
					
					// An expanded row takes 160 pixels against 120 for a collapsed one.
					y+=h2*2;
				}
			}
		}
		
		// If no opponent ranked below the player, or the list was null or empty, the player's own
		// row is appended at the end.
		if(!insertedPlayer)
		{
			insertedPlayer = true;
			
			dx+=10;
			
			GUI.color = Color.green;
			GUI.Box(new Rect(dx,y,w2,h2),string.Empty);
			GUI.color = Color.white;
			
			GUI.Box(new Rect(dx+2.5f,y+2.5f,70,70),string.Empty,GUI.skin.customStyles[3]);
			UserPlayer.drawPlayerImage(new Rect(dx+2.5f+4,y+2.5f+4,62,62));
			
			GUI.skin.label.normal.textColor = Color.white;				
			GUI.skin.label.alignment = TextAnchor.UpperLeft;
			GUI.Label(new Rect(dx+75,y+8,w2,h2),UserPlayer.NAME);
			GUI.Label(new Rect(dx+10+70,y+32,w2,h2),Text.battleCore[2]+UserPlayer.LEVEL);
			GUI.Label(new Rect(dx+10+70,y+52,w2,h2),Text.battleCore[3]+UserPlayer.points);
			y+=50 + h2/2;
			dx+=10;
		}

		
		targetArea.end();
		
		// Drawn after targetArea.end(), so the dimming overlay and lock message sit over the whole
		// left column and do not scroll.
		if(!canEnterRaids)
		{
			GUI.color = new Color(0,0,0,0.5f);
			GUI.Box(new Rect(GameCore.navigationBarWidth(),100,w+32,h),string.Empty,GUI.skin.customStyles[3]);
			GUI.color = Color.white;
			
			int bw = GameCore.inst.mainIcons[12].width/2;
			GUI.Label(new Rect(GameCore.navigationBarWidth() + w/2 - bw,100+64,bw*2,bw*2),GameCore.inst.mainIcons[12]);
			GUI.Label(new Rect(GameCore.navigationBarWidth()+32,100+64+bw*2+32,w-64,128),Text.tutorialText[49]);
		}
		
		// Saved for the next frame's viewRect.
		nearsH = y;
	}
	
	/// <summary>
	/// Called by the server when a challenged name does not exist; it unblocks input and starts the
	/// 5-second notice.
	/// </summary>
	[UnityEngine.RPC]
	private void CannotFindPlayerName()
	{
		RequestManager.waiting = false;
		playerNameNotFoundTicker = 5;
	}

	/// <summary>
	/// Lays out the right column inside battleArea and stores the final y in missionH.
	/// </summary>
	void drawBattlesNMissions(bool buttonsActive)
	{
		
		int w = (GameCore.originalWidth - GameCore.navigationBarWidth())/2;
		
		// The layout width is capped at 400, while the scroll rect built in Start uses the
		// uncapped width.
		if(w > 400)
			w = 400;
		
		GUI.skin.label.alignment = TextAnchor.MiddleCenter;
		GameCore.setFont(32);
		GUI.Label(new Rect(GameCore.originalWidth - w - 32,0,w+32,100),Text.battleCore[8]);
		GameCore.setFont(18);
		
		int y = 0;
		int x = 0;
		int w2 = w - 32;
		int h2 = 80;
		
		battleArea.viewRect = new Rect(0,0,w,missionH);
		
		bool detectInput = battleArea.start() && buttonsActive;

		// SkillLevel maps to a star image column, number = skill/5 capped at 4, and a star count
		// of skill%5 + 1. Skill 13 gives column 2 with 4 stars. Skill 25 and 27 are special cases
		// with 6 and 7 stars drawn closer together.
		int skill = UserPlayer.SkillLevel;
		int number = 0;
		int rank = (skill%5) + 1;
		int d = 32;
		
		if(skill >= 5)
		{
			number = 1;
		}
		if(skill >= 10)
		{
			number = 2;
		}
		if(skill >= 15)
		{
			number = 3;
		}
		if(skill >= 20)
		{
			number = 4;
		}
		if(skill == 25)
		{
			rank = 6;
			d = 30;
		}
		if(skill == 27)
		{
			rank = 7;
			d = 28;
		}

		// The button is drawn with empty text under the rank label and stars, so the whole block
		// acts as the button.
		if(TopPlayerList.CanViewTopPlayers())
		{
			if(GUI.Button(new Rect(x,y,w2,64),string.Empty))
			{
				showingRanking = true;
			}
		}
		else
		{
			GUI.Button(new Rect(x,y,w2,64),string.Empty,GUI.skin.customStyles[10]);
		}

		GUI.Label(new Rect(x,y,w2,32),Text.MY_RANK);
		y+=32;

		for(int i=0;i<rank;i++)
		{
			// Centres the stars: with 3 stars and d = 32 they sit at −32, 0 and +32 around the
			// middle, less 16 for half an icon.
			int sx = x+w2/2 - (rank-1)*d/2 + i*d - 16;
			GUI.DrawTextureWithTexCoords(new Rect(sx,y,32,32),Gfx.inst.rankImages,new Rect(number*.2f,0,.2f,1));
		}
		y+=32;
		
		
		if(UserPlayer.RESOURCE_LEVEL[0] > 1 && canPlayRanked)
		{
			if(GUI.Button(new Rect(x,y,w2,h2),Text.PLAY_RANKED_GAME_NOW) && detectInput)
			{
				Gfx.inst.UpgradeItem();
				RequestManager.waiting = true;
				GameCore.inst.networkView.RPC("RequestRankedTarget",GameCore.inst.sendMode);
			}
			y+=h2;
		}
		
		// Only one prompt is shown: missing resources send the player home first, and only then do
		// too few cards send them to the fleet screen.
		if(!hasResources)
		{
			if(GUI.Button(new Rect(x,y,w2,100),Text.battleCore[9]) && detectInput)
			{
				GameCore.inst.goToHome();
			}
			y+=100;
		}
		else if (!hasEnoughShips)
		{
			if(GUI.Button(new Rect(x,y,w2,100),Text.minimumCards.Replace("%1",UserPlayer.MinCardsAllowed.ToString())) && detectInput)
			{
				GameCore.inst.goToFleetCore();
			}
			y+=100;
		}
		
		List<ActiveBattleClient> b = UserPlayer.activeBattles;
		int booked = 0;
		int maxBattles = UserPlayer.MaxBattles;
		
		if(b != null)
		{
			// booked counts every listed battle, finished ones included, and is compared with
			// MaxBattles below.
			b.Sort();
			foreach(ActiveBattleClient bat in b)
			{
				booked++;

				string enemyName = GameCore.UnpackName(bat.name);
				int turnNo = bat.turnNo;
				// The difference is treated as seconds by the breakdown below.
				long timeSinceLastMove = GameCore.TimeNowCLIENT - bat.lastmove;
				bool isMyTurn = bat.myTurn;
				if(!isMyTurn) GUI.color = Color.gray;
				
				GUI.Box(new Rect(x,y,w2,h2),string.Empty);
				
				GUI.color = Color.white;
				
				int icon = bat.targetFace;
				
				GUI.Box(new Rect(x+2.5f,y+2.5f,70,70),string.Empty,GUI.skin.customStyles[3]);
				
				if(icon >= 0)
					GUI.DrawTextureWithTexCoords(new Rect(x+2.5f+4,y+2.5f+4,62,62),GameCore.inst.tex,
						new Rect(0.005f + 0.25f*(icon/4),0.005f + 0.25f*(icon%4),0.24f,0.24f));
				
				GUI.skin.label.normal.textColor = Color.white;				
				GUI.skin.label.alignment = TextAnchor.UpperLeft;
				GUI.Label(new Rect(x+75,y+8,w2,h2),enemyName);
				
				bool hourBubble = false;
				
				// A turn number of zero or more means the battle is still running; a negative one
				// means it has ended, and isMyTurn then picks the victory or defeat branch.
				if(turnNo >= 0)
				{
					GUI.Label(new Rect(x+10+70,y+32,w2,h2),Text.battleCore[10]+turnNo);

					// Example: 93784 seconds gives 26 hours, shown as "1 day..."; 3725 seconds
					// gives 1 hour, shown as 1h.
					int hours = (int)(timeSinceLastMove/60/60);
					int min = (int)((timeSinceLastMove - hours*60*60)/60);
					int sec = (int)(timeSinceLastMove - hours*60*60 - min*60);

					if(hours >= 24)
					{
						hourBubble = true;
						GUI.Label(new Rect(x+10+70,y+52,w2,h2),(hours/24)+" day"+((hours/24)>1?"s":"")+"...");
					}
					else if(hours > 0)
						GUI.Label(new Rect(x+10+70,y+52,w2,h2),Text.battleCore[11]+hours+"h");
					else if(min > 0)
						GUI.Label(new Rect(x+10+70,y+52,w2,h2),Text.battleCore[11]+min+"m");
					else if(sec > 0)
						GUI.Label(new Rect(x+10+70,y+52,w2,h2),Text.battleCore[11]+sec+"s");


					if(isMyTurn)
					{
						if(RequestManager.B(new Rect(x+w2-150,y+50-10,150,h2/2+10),Text.battleCore[12]) && detectInput)
						{
							Gfx.inst.UpgradeItem();
							RequestManager.waiting = true;
							GameCore.inst.networkView.RPC<string>("LoadBattle",GameCore.inst.sendMode, bat.battleId.ToString());
						}
					}
					else if(hourBubble)
					{
						GUI.color = Color.red;
						if(RequestManager.B(new Rect(x+w2-150,y+50,150,h2/2),Text.battleCore[13]) && detectInput)
						{
							Gfx.inst.SpeedDown();
							RequestManager.waiting = true;
							GameCore.inst.networkView.RPC<string>("CancelMyBattle",GameCore.inst.sendMode,bat.battleId.ToString());
						}
						GUI.color = Color.white;
					}
					else
					{
						if(RequestManager.B(new Rect(x+w2-150,y+50,150,h2/2),Text.battleCore[14]) && detectInput)
						{
							Gfx.inst.UpgradeItem();
							RequestManager.waiting = true;
							GameCore.inst.networkView.RPC<string>("LoadBattle",GameCore.inst.sendMode, bat.battleId.ToString());
						}
					}
					
				} else if(isMyTurn){
					GUI.Label(new Rect(x+10+70,y+52,w2,h2),Text.battleCore[30]+GameCore.inst.normaliseValue(bat.lastmove));
					if(GUI.Button(new Rect(x+w2-150,y+50,150,h2/2),Text.battleCore[15]) && detectInput)
					{
						// Claiming a finished battle as a victory raises the daily victory count
						// on the client before ClearBattle is sent; no wait flag is set.
						UserPlayer.DailyVictories ++;
						Gfx.inst.GoodEvent();
						GameCore.inst.enemyName = enemyName;
						GameCore.inst.battlesEnded = 0;
						GameCore.inst.networkView.RPC<string>("ClearBattle",GameCore.inst.sendMode,bat.battleId.ToString());
					}
				}else{
					GUI.Label(new Rect(x+10+70,y+52,w2,h2),Text.battleCore[31]+GameCore.inst.normaliseValue(bat.lastmove));
					if(GUI.Button(new Rect(x+w2-150,y+50,150,h2/2),Text.battleCore[16]) && detectInput)
					{
						Gfx.inst.BadEvent();
						GameCore.inst.enemyName = enemyName;
						GameCore.inst.battlesEnded = 0;
						GameCore.inst.networkView.RPC<string>("ClearBattle",GameCore.inst.sendMode,bat.battleId.ToString());
					}
				}
				
				y+=50 + h2/2;
			}
			
			// The challenge-by-name box appears only when the battle list exists, a slot is free
			// and every gate passes.
			if(booked < maxBattles && hasResources && hasEnoughShips && canEnterChallenge)
			{
				y+=10;
				
				GUI.Box(new Rect(x,y,w2,h2+32),string.Empty);
				GUI.skin.label.normal.textColor = Color.white;
				GUI.skin.label.alignment = TextAnchor.UpperCenter;
				GUI.Label(new Rect(x+15,y+8,w2-30,h2),Text.battleCore[17]);

				if(playerNameNotFoundTicker > 0)
				{
					// Blinks while the notice is shown: ticker·2 mod 1 above 0.5 turns it gray, so
					// 4.8 (9.6 → 0.6) is gray and 4.6 (0.2) is white, a 0.5-second cycle.
					if(playerNameNotFoundTicker*2%1.0f > 0.5f)
						GUI.color = Color.gray;
					
					GUI.Label(new Rect(x+15,y+32,w2-30,64),Text.battleCore[18]+opponentName+Text.battleCore[19]);
					
					GUI.color = Color.white;
				}
				else
				{
					opponentName = GUI.TextField(new Rect(x+15,y+32,w2-30,32),opponentName);
					// The typed name is sanitised every frame, so rejected characters vanish as
					// they are typed; it is packed before it is sent.
					opponentName = LoginCore.sanitiseName(opponentName);
					
					if(opponentName.Equals(string.Empty))
					{
						GUI.Label(new Rect(x+15+5,y+32,w2-40,32),Text.battleCore[20]);
					}
					else
					{
						GameCore.setFont(24);
						
						
						if(RequestManager.B(new Rect(x+w2/2-75, y + 50 + 10, 150,80),Text.buttonText[27]) && detectInput)
						{
							Gfx.inst.UpgradeItem();
							RequestManager.waiting = true;
							GameCore.inst.networkView.RPC<string>("ChallengePlayer",GameCore.inst.sendMode,GameCore.PackName(opponentName));
						}
						
						GameCore.setFont(18);
					}
				}
				
				y+=h2 + 60;
			}
		}
		else
		{
			// A null battle list shows only a message, with no challenge box.
			GUI.skin.label.alignment = TextAnchor.MiddleCenter;
			GUI.Label(new Rect(0,y,w2,30),Text.battleCore[21]);
			y += 30;
		}

		if(UserPlayer.RESOURCE_LEVEL[0] <= 1 || !canPlayRanked)
		{
			GUI.skin.label.alignment = TextAnchor.MiddleCenter;
			GUI.Label(new Rect(0,y,w2,30),Text.RANKED_PLAY_IS_UNAVAILIABLE);
			y += 30;
		}
		
		
		// Offers another slot while all slots are used and the raw slot count is below 7. The cost
		// is (1 + raw)·10 dark matter, so a raw count of 3 costs 40.
		if(booked >= maxBattles && UserPlayer.MaxBattlesRaw < 7)
		{
			GUI.skin.label.alignment = TextAnchor.MiddleCenter;
			GUI.Label(new Rect(0,y,w2,30),Text.battleCore[22]);
			y += 30;
			
			GUI.skin.label.alignment = TextAnchor.MiddleRight;
			int cost = (1+UserPlayer.MaxBattlesRaw)*10;
			GUI.Label(new Rect(0,y,w2/2,30),""+cost);
			GUI.Label(new Rect(w2/2,y,30,30),GameCore.inst.mainIcons[13]);
			y+=30;
			
			
			if(GUI.Button(new Rect(w2/4,y,w2/2,50),Text.battleCore[23]) && detectInput)
			{
				if(GameCore.spendDarkMatter(cost, Text.battleCore[24]))
				{
					UserPlayer.Record("UnlockBattleSlot");
					Gfx.inst.SpeedUp();
					// UpgradeLevel receives the current raw count, read before any reply from the
					// server.
					GameCore.inst.networkView.RPC("UpgradeLevel",GameCore.inst.sendMode,ServerUpgradeHandler.BATTLE_NUMBER, UserPlayer.MaxBattlesRaw);
				}
			}
			y+=50;
			y+=10;
		
		}
		
		
		// A flag array marking which missions are open at the player's level; its index i is used
		// for the mission data, the server request, tutorial states and missionsTried.
		bool[] missions = NPCFleetsClient.getMissionNumber(UserPlayer.LEVEL);
		int missionCount = 0;
		
		for(int i=0;i<missions.Length;i++)
		{
			if(missions[i])
				missionCount++;
		}

		// Runs from the highest index down, so higher-numbered missions appear higher in the list.
		for(int i=missions.Length-1;i>=0;i--)
		{
			if(missions[i])
			{
				string[] desc = NPCFleetsClient.getMissionDesc(i);
				long[] reward = NPCFleetsClient.GetReward(UserPlayer.getInstance(),i);
				
				// Estimates the description height from its length: 200 characters at w2 368 give
				// 46000/248 = 185, plus 60 gives 245, plus 70 more when there is a card reward.
				int boxH = desc[1].Length*230/(w2-120);
				
				boxH += 60;
				if(reward[3] > -1)
				{
					boxH += 70;
				}
				
				// The frame is never shorter than h2 + 70.
				if(boxH > h2)
				{
					GUI.Box(new Rect(x,y,w2,boxH+70),string.Empty);
				}
				else
				{
					GUI.Box(new Rect(x,y,w2,h2+70),string.Empty);
				}

				// reward[2] is an atlas icon and reward[3] a card value; dividing by 32 gives the
				// card texture and component index, and −1 means no card.
				int icon = (int)reward[2];
				
				GUI.Box(new Rect(x+2.5f,y+2.5f,70,70),string.Empty,GUI.skin.customStyles[3]);
				
				GUI.DrawTextureWithTexCoords(new Rect(x+2.5f+4,y+2.5f+4,62,62),GameCore.inst.tex,
					new Rect(0.005f + 0.25f*(icon/4),0.005f + 0.25f*(icon%4),0.24f,0.24f));
				
				GUI.skin.label.normal.textColor = Color.white;				
				GUI.skin.label.alignment = TextAnchor.UpperLeft;
				GUI.Label(new Rect(x+75,y+8,w2-75,h2),desc[0]);
				
				GUI.skin.label.alignment = TextAnchor.UpperLeft;
				GUI.Label(new Rect(x+75,y+8+30,w2-90,30),Text.battleCore[25]+GameCore.inst.normaliseValue(reward[0]));
				
				GUI.skin.label.alignment = TextAnchor.UpperRight;
				if(reward[1] > 0)
					GUI.Label(new Rect(x+75,y+8+30,w2-90,30),Text.battleCore[26]+GameCore.inst.normaliseValue(reward[1]));
				
				if(reward[3] > -1)
				{
					GUI.Box(new Rect(x+2.5f,y+2.5f+70,70,70),string.Empty,GUI.skin.customStyles[3]);
			
					GUI.DrawTexture(new Rect(x+2.5f+4,y+2.5f+4+70,62,62),Gfx.inst.cardTextures[(int)reward[3]/32]);

					GUI.Label(new Rect(x+75,y+70,w2-90,70),Text.battleCore[27]+FleetComponentClient.getComponent((int)reward[3]/32).componentName);
					
					// The card row moves y down 70, and boxH drops by the same 70, so the later y
					// advance still matches the frame.
					boxH -= 70;
					y+=70;
				}
				
				GUI.skin.label.alignment = TextAnchor.UpperLeft;
				GUI.Label(new Rect(x+10,y+75,w2-120,boxH),desc[1]);
				
				GameCore.setFont(24);
				
				if(canEnterArena && hasResources && hasEnoughShips)
				{
					// A press is ignored while battleDelay is positive, which blocks repeat
					// launches for one second.
					if(RequestManager.B(new Rect(x+w2-100,y+120-h2/2,100,h2),reward[1] > 0 ? Text.battleCore[28] : Text.battleCore[29])
					   && detectInput && battleDelay <= 0)
					{
						Gfx.inst.UpgradeItem();		
						RequestManager.waiting = true;
						// Missions 0 to 3 jump the tutorial to states 0, 20, 33 and 39.
						if(i==0)
							TutorialRenderer.tutorialState = 0;
						if(i==1)
							TutorialRenderer.tutorialState = 20;
						if(i==2)
							TutorialRenderer.tutorialState = 33;
						if(i==3)
							TutorialRenderer.tutorialState = 39;

						GameCore.inst.networkView.RPC<int>("StartNPCBattle", GameCore.inst.sendMode, i);

						missionsTried[i] = true;
						battleDelay = 1;
					}
				} else {
					GUI.Button(new Rect(x+w2-100,y+120-h2/2,100,h2),reward[1] > 0 ? Text.battleCore[28] : Text.battleCore[29],GUI.skin.customStyles[10]);
				}
				GameCore.setFont(18);
				
				// Advances y by at least 160, or by 80 + boxH when the description is taller than
				// h2.
				if(boxH > h2)
				{
					y+=120-h2/2+boxH;
				}
				else
				{
					y+=120+h2/2;
				}
			}
			
		}

		
		battleArea.end();
		
		missionH = y;
	}
	
	/// <summary>
	/// Each frame resets the gates, applies the tutorial and level rules, and draws the left column
	/// before the right one, so both see the same flags.
	/// </summary>
	void OnGUI()
	{
		// Scales the virtual originalWidth × originalHeight layout to the real screen.
		GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, GameCore.guiScaling);
		
		
		GUI.color = new Color(1,0.5f,0.5f,1);
		GUI.DrawTexture(new Rect(0,0,GameCore.originalWidth,GameCore.originalHeight),GameCore.inst.mainIcons[25]);
		GUI.color = Color.white;
		
		GUI.skin = GameCore.inst.skin;
		
		if(showingRanking)
		{
			float w = GameCore.originalWidth - GameCore.navigationBarWidth() - 64;
			float h = GameCore.originalHeight - GameCore.baseBarHeight();
			GUI.BeginGroup(new Rect(GameCore.navigationBarWidth() + 32, 0,w,h));
			TopPlayerList.RenderTopPlayers(w,h);
			GUI.EndGroup();
		}
		else
		{
			canEnterArena = true;
			canEnterRaids = true;
			canEnterChallenge = true;
			hasResources = true;
				
			// Tutorial states 18, 19 and 46 lock the arena, and every state below 47 locks raids.
			if(TutorialRenderer.tutorialState == 18)
			{
				TutorialRenderer.setTutorial(4,1,Text.tutorialText[50],true);
				canEnterArena = false;
			}
			else if(TutorialRenderer.tutorialState == 19)
			{
				TutorialRenderer.setTutorial(4,1,Text.tutorialText[51],true);
				canEnterArena = false;
			}
			else if(TutorialRenderer.tutorialState == 20)
				TutorialRenderer.setTutorial(4,1,Text.tutorialText[52]);
			
			if (TutorialRenderer.tutorialState == 46)
			{
				canEnterArena = false;
				TutorialRenderer.setTutorial(4,0,Text.tutorialText[53],true);
			}
			else if(TutorialRenderer.tutorialState == 47)
				TutorialRenderer.setTutorial(4,1,Text.tutorialText[54],true);
			
			if(TutorialRenderer.tutorialState < 47)
			{
				canEnterRaids = false;
			}

			// Challenges need level 5 or above and a free battle slot.
			if(UserPlayer.LEVEL < 5)
			{
				canEnterChallenge = false;
			}
			if(UserPlayer.activeBattles != null && UserPlayer.activeBattles.Count >= UserPlayer.MaxBattles)
			{
				canEnterChallenge = false;
			}
				
			bool buttonsActive = true;
			if(BuyPopup.open)
				buttonsActive = false;

			// Makes sure missionsTried exists before drawBattlesNMissions writes to it, even if
			// the static was cleared after Start.
			if(missionsTried == null)
			{
				missionsTried = new bool[UserPlayer.MISSION.Length];
			}
			
			if(!UserPlayer.hasEnoughResourcesToBattle())
			{
				hasResources = false;
			}
			
			drawRanks(buttonsActive);
			drawBattlesNMissions(buttonsActive);
		}
	}
}
