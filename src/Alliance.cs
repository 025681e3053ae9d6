/*
 * Runs the client screen for a three-alliance challenge. Start switches to this screen's camera,
 * asks the server for challenge data over RPC and shows placeholder values until the
 * AllianceChallengeData RPC fills in the phase, end time, alliance strengths, the player's
 * alliance, fleet and reward. OnGUI redraws everything each frame from that shared state: a
 * pending reward takes over the whole screen, otherwise it shows alliance faces, a five-slot
 * fleet, card and friend pickers, standings and a countdown. Update rotates the talk text and, in
 * the challenge phase, spawns ships that fly between the planets toward fronts set by the
 * strengths. Player choices go back to the server as RPCs.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;

public class Alliance : uLink.MonoBehaviour
{
	public GUISkin skin;

	/// <summary>
	/// Reward amount sent by the server. Any value above zero replaces the whole screen with the
	/// reward view, and 100 or more unlocks the upgrade option there; each claim resets it to zero
	/// locally.
	/// </summary>
	private int availableReward;
	int offset;
	int width;
	int height;

	bool loaded = false;

	/// <summary>
	/// Five card-id slots for the player's alliance fleet; -1 marks an empty slot, and HasShips
	/// needs all five filled.
	/// </summary>
	int[] myAllianceFleet;
	bool myFleetIsReady;
	int allianceFleetStrength;
	int challengeState = 0;	//0 = not started, 1 = joining stage, 2 = challenging
	/// <summary>
	/// Compared against GameCore.TimeNowCLIENT, and OnGUI divides the difference by 60 twice, so it
	/// is in seconds.
	/// </summary>
	long endOfBattleTime = 0;
	int myAlliance = -1;
	/// <summary>
	/// Strength per alliance, indexed 0 to 2. A value of exactly 100 is treated as the leading
	/// alliance in the talk text, the planet labels and the standings.
	/// </summary>
	int[] fleetStrengths = new int[3];
	public Transform[] alliancePlanet;
	float shipSpawnDelay = 0;

	float newTalkDelay = 0;
	string currentTalk;

	/// <summary>
	/// Alliance highlighted in the picker; -1 stands for the random option drawn as the fourth
	/// face.
	/// </summary>
	int selectedAlliance;

	public Camera cam;

	public GameObject[] allianceShips;
    /// <summary>
    /// Editor-only text typed in OnGUI and sent with SaveChallengeState.
    /// </summary>
    string code = string.Empty;

	/// <summary>
	/// Picker content height measured at the end of the last draw and used as the scroll view
	/// height on the next frame, so it lags by one frame.
	/// </summary>
	int cardsHeight;
	TouchArea cardsArea;
	bool cardSelectorOpen;
	int selectedCard;
	bool repairSelectorOpen;
	HashSet<string> selectedInvites;
	/// <summary>
	/// Copy of the player's cards in the same encoding: card id times 32, style in bits 3-4, tier
	/// in bits 0-2. Entries fully used by the saved fleet are stored negated.
	/// </summary>
	int[] deck;

	[RPC]
	public void AllianceFleetStrength(int newStrength)
	{
		allianceFleetStrength = newStrength;
	}

	[RPC]
	public void AllianceChallengeData(int challengePhase, string timeNextPhaseStarts, string allianceStrengths, string myData, int myReward)
	{
		// myData is comma separated: field 0 is the alliance index, field 1 the packed fleet,
		// field 4 the fleet strength; the other fields are not read. Setting loaded moves OnGUI
		// past the waiting screen.
		Debug.Log("Got challenge data return!");
		loaded = true;
		challengeState = challengePhase;
		endOfBattleTime = long.Parse(timeNextPhaseStarts);

		fleetStrengths = Packing.unPackInt(allianceStrengths);

		string[] split = myData.Split(new char[]{','});
		myAlliance = int.Parse(split[0]);
		myAllianceFleet = Packing.unPackInt(split[1]);
		allianceFleetStrength = int.Parse(split[4]);
		myFleetIsReady = myAlliance != -1;

		availableReward = myReward;

		// The talk line is a greeting plus the player's name. Players without an alliance get a
		// separate line instead, and members get a remark chosen by whether their alliance is at
		// 100.
		currentTalk = Text.allianceText[0]+UserPlayer.NAME;
		if(myAlliance == -1)
			currentTalk = Text.allianceText[1];
		else if(fleetStrengths[myAlliance] == 100)
			currentTalk += Text.allianceText[2];
		else
			currentTalk += Text.allianceText[3];
	}

	void Start()
	{
		loaded = false;

		refreshDeck();

		// Every camera is disabled first so only this screen's camera renders.
		foreach(Camera c in Camera.allCameras)
		{
			c.enabled = false;
		}
		cam.enabled = true;

		GameCore.inst.networkView.RPC("GetChallengeData", GameCore.inst.sendMode);
		Debug.Log("Asked for data");

		// Random.Range with ints excludes the upper bound, so the first pick is alliance 0, 1 or 2.
		selectedAlliance = UnityEngine.Random.Range(0, 3);

		// Placeholder values until the server answers: the phase ends a day (86400 seconds) from
		// now, all slots are empty and the strengths are samples.
		endOfBattleTime = GameCore.TimeNowCLIENT + 86400;
		myAllianceFleet = new int[]{-1,-1,-1,-1,-1};
		myFleetIsReady = false;

		fleetStrengths = new int[]{10,100,90};

		SetScaling();

		// The first talk change comes after 5 seconds; later ones come every 10 seconds, from
		// Update.
		newTalkDelay = 5;
		currentTalk = Text.allianceText[1];
	}

	void SetScaling()
	{
		// The layout area excludes the navigation bar on the left and the base bar at the bottom.
		// OnGUI recalculates it every frame.
		offset = GameCore.navigationBarWidth();
		width = GameCore.originalWidth - offset;
		height = GameCore.originalHeight - GameCore.baseBarHeight();
	}

	string getTalkText()
	{
		string[] set = Text.arenaInArena;
		
		// Phase 1 uses the before-arena lines and phase 0 the before-challenge lines; any other
		// phase, including 2, keeps the in-arena lines.
		if(challengeState == 1)
			set = Text.arenaBeforeArena;
		if(challengeState == 0)
			set = Text.arenaBeforeChallenge;
		
		// The int Range excludes its upper bound, so with Length every line of the set can be
		// picked.
		return set[UnityEngine.Random.Range(0,set.Length)];
	}

	public void RenderReward()
	{
		Gfx.inst.DrawPig(offset,0,200,200,6);
		GUI.skin.label.alignment = TextAnchor.MiddleCenter;
		if(availableReward < 100)
			GUI.Label(new Rect(offset + 200, 0, width-200, 200), Text.allianceText[4]);
		else
			GUI.Label(new Rect(offset + 200, 0, width-200, 200), Text.allianceText[5]);

		// s is the width of one of four columns to the right of the 200-pixel picture. With width
		// 1000, s = 200 and ss = 100.
		int s = (width-200)/4;
		int ss = s/2;
		// availableReward acts as a percentage of the level cost, and the multiplication happens
		// before the division so small rewards do not truncate to zero. Example: cost 5000 and
		// reward 50 give 2500 credits and 25 xp.
		string creditsText = GameCore.inst.normaliseValue(ConfigurationClient.costs[UserPlayer.LEVEL] * availableReward / 100);
		string xpText = GameCore.inst.normaliseValue(ConfigurationClient.costs[UserPlayer.LEVEL] * availableReward / 10000);

		GUI.DrawTexture(new Rect(offset + 100 + s/4, 200+s/4, s/2, s/2), GameCore.inst.cashTex);

		// Four copies of one icon are offset left, right, above and below a shared point, forming
		// a diamond.
		GUI.DrawTexture(new Rect(offset +100 + s*3/2 + ss - 48, 200 + s/2 			-24, 48, 48), GameCore.inst.mainIcons[32]);
		GUI.DrawTexture(new Rect(offset +100 + s*3/2 + ss - 00, 200 + s/2 			-24, 48, 48), GameCore.inst.mainIcons[32]);
		GUI.DrawTexture(new Rect(offset +100 + s*3/2 + ss - 24, 200 + s/2 - 24 		-24, 48, 48), GameCore.inst.mainIcons[32]);
		GUI.DrawTexture(new Rect(offset +100 + s*3/2 + ss - 24, 200 + s/2 + 24 		-24, 48, 48), GameCore.inst.mainIcons[32]);

		// ClaimReward codes here are 0 for credits, 1 for xp, 2 for the upgrade and 3 for the paid
		// claim. Zeroing availableReward hides the reward screen on the next OnGUI.
		if(GUI.Button(new Rect(offset + 90, 200 + s, s+20, 75), creditsText + Text.allianceText[6]))
		{
			GameCore.inst.networkView.RPC("ClaimReward", GameCore.inst.sendMode, 0);
			availableReward = 0;
		}
		
		if(GUI.Button(new Rect(offset + 90 + s + ss, 200 + s, s+20, 75), xpText + Text.allianceText[7]))
		{
			GameCore.inst.networkView.RPC("ClaimReward", GameCore.inst.sendMode, 1);
			availableReward = 0;
		}

		// Below 100 the upgrade icon is greyed and the extra option is the paid claim for one dark
		// matter.
		if(availableReward < 100)
			GUI.color = Color.gray;
		GUI.DrawTexture(new Rect(offset + 100 + s*2 + ss*2, 200, s, s), GameCore.inst.mainIcons[16]);
		if(availableReward < 100)
		{
			GUI.Label(new Rect(offset + 90 + s*2 + ss*2, 200 + s, s+20, 75), Text.allianceText[8]);
			GUI.color = Color.white;
			if(GUI.Button(new Rect(offset + width/2 - s, 200 + s + 80, s*2, 75), Text.allianceText[9]))
			{
				// If the spend fails, nothing changes and the reward stays available.
				if( GameCore.spendDarkMatter(1, Text.allianceText[10]) == false)
				{

	
				}
				else
				{
					UserPlayer.Record("ClaimMoneyXp");
					GameCore.inst.networkView.RPC("ClaimReward", GameCore.inst.sendMode, 3);
					availableReward = 0;
				}


			}
		}
		else
		{
			// With an upgrade token, both buttons use style 10 and their return values are
			// ignored, so clicking them does nothing.
			if(UserPlayer.HasUpgradeToken)
			{
				GUI.Button(new Rect(offset + 90 + s*2 + ss*2, 200 + s, s+20, 75), Text.allianceText[11], GUI.skin.customStyles[10]);
				GUI.Button(new Rect(offset + width/2 - s, 200 + s + 80, s*2, 75), Text.allianceText[12], GUI.skin.customStyles[10]);
			}
			else
			{
				if(GUI.Button(new Rect(offset + 90 + s*2 + ss*2, 200 + s, s+20, 75), Text.allianceText[11]))
				{
					GameCore.inst.networkView.RPC("ClaimReward", GameCore.inst.sendMode, 2);
					availableReward = 0;
				}
				GUI.color = Color.white;
				if(GUI.Button(new Rect(offset + width/2 - s, 200 + s + 80, s*2, 75), Text.allianceText[12]))
				{
					if( GameCore.spendDarkMatter(1, Text.allianceText[10]) == false)
					{

	
					}
					else
					{
						UserPlayer.Record("ClaimMoneyXpUpgrade");
						GameCore.inst.networkView.RPC("ClaimReward", GameCore.inst.sendMode, 3);
						availableReward = 0;
					}
				}
			}
		}
		GUI.DrawTexture(new Rect(offset + width/2 + 4, 200 + s + 80 + 75 - 40, 32, 32), GameCore.inst.darkMatterTex);
	}
	
	// Update is called once per frame
	void Update()
	{
		// Advances the scrolling of whichever picker is open.
		if(cardsArea != null)
			cardsArea.updateScroll(Time.deltaTime);

		newTalkDelay -= Time.deltaTime;
		if(newTalkDelay <= 0)
		{
			newTalkDelay = 10;
			currentTalk = getTalkText();
		}

		if(challengeState == 2)
		{
			shipSpawnDelay -= Time.deltaTime;
			if(shipSpawnDelay <= 0)
			{
				// Nine ships are spawned every 1.5 seconds while the challenge runs.
				shipSpawnDelay = 1.5f;

				// Clamping each strength to at least 1 keeps the Lerp denominators nonzero. The
				// clamped values stay in fleetStrengths and also feed the standings that OnGUI
				// shows.
				if(fleetStrengths[0] < 1) fleetStrengths[0] = 1;
				if(fleetStrengths[1] < 1) fleetStrengths[1] = 1;
				if(fleetStrengths[2] < 1) fleetStrengths[2] = 1;

				// Each front lies on the line between two planets, at fraction a/(a+b) from the
				// first planet, so it sits nearer the weaker side's planet. With the placeholder
				// strengths 10 and 100, P0 is 10/110, about 9 percent of the way from planet 0
				// toward planet 1.
				Vector3 P0 = Vector3.Lerp(alliancePlanet[0].position, alliancePlanet[1].position, ((fleetStrengths[0]*1.0f)/(fleetStrengths[0]+fleetStrengths[1])));
				Vector3 P1 = Vector3.Lerp(alliancePlanet[0].position, alliancePlanet[2].position, ((fleetStrengths[0]*1.0f)/(fleetStrengths[0]+fleetStrengths[2])));
				Vector3 P2 = Vector3.Lerp(alliancePlanet[2].position, alliancePlanet[1].position, ((fleetStrengths[2]*1.0f)/(fleetStrengths[2]+fleetStrengths[1])));
				Vector3 P3 = (P0 + P1 + P2)/3;

				// P3 is the centroid of the three fronts, and each front is pulled halfway toward
				// it.
				P0 = (P0 + P3)/2;
				P1 = (P1 + P3)/2;
				P2 = (P2 + P3)/2;
				
				GameObject p;
				// Each planet sends one ship to each of the two fronts on its lines, plus one more
				// to the centre below. Every ship is parented to this object.
				p = (GameObject)Instantiate(allianceShips[0], alliancePlanet[0].position, Quaternion.identity);
				p.GetComponent<AllianceShip>().SetTarget(P0);
				p.transform.parent = transform;

				p = (GameObject)Instantiate(allianceShips[0], alliancePlanet[0].position, Quaternion.identity);
				p.GetComponent<AllianceShip>().SetTarget(P1);
				p.transform.parent = transform;

				p = (GameObject)Instantiate(allianceShips[1], alliancePlanet[1].position, Quaternion.identity);
				p.GetComponent<AllianceShip>().SetTarget(P0);
				p.transform.parent = transform;
				
				p = (GameObject)Instantiate(allianceShips[1], alliancePlanet[1].position, Quaternion.identity);
				p.GetComponent<AllianceShip>().SetTarget(P2);
				p.transform.parent = transform;

				p = (GameObject)Instantiate(allianceShips[2], alliancePlanet[2].position, Quaternion.identity);
				p.GetComponent<AllianceShip>().SetTarget(P1);
				p.transform.parent = transform;
				
				p = (GameObject)Instantiate(allianceShips[2], alliancePlanet[2].position, Quaternion.identity);
				p.GetComponent<AllianceShip>().SetTarget(P2);
				p.transform.parent = transform;


				p = (GameObject)Instantiate(allianceShips[0], alliancePlanet[0].position, Quaternion.identity);
				p.GetComponent<AllianceShip>().SetTarget(P3);
				p.transform.parent = transform;

				p = (GameObject)Instantiate(allianceShips[1], alliancePlanet[1].position, Quaternion.identity);
				p.GetComponent<AllianceShip>().SetTarget(P3);
				p.transform.parent = transform;

				p = (GameObject)Instantiate(allianceShips[2], alliancePlanet[2].position, Quaternion.identity);
				p.GetComponent<AllianceShip>().SetTarget(P3);
				p.transform.parent = transform;

			}
		}
	}

	void DrawPlanetLabels()
	{
		for(int i = 0; i < 3; ++i)
		{
			// A point 25 units above the planet is projected to the screen and converted into
			// originalWidth/originalHeight units, because the GUI matrix scales by guiScaling. The
			// y value is flipped because screen coordinates start at the bottom and GUI
			// coordinates at the top; the 150x50 label is centred on the point.
			Vector3 sPos = Camera.mainCamera.WorldToScreenPoint(alliancePlanet[i].position + Vector3.up * 25);
			
			Rect pos = new Rect(sPos.x * GameCore.originalWidth/Screen.width - 75, GameCore.originalHeight - sPos.y * GameCore.originalHeight/Screen.height - 25, 150, 50);
			
			// Non-members see other labels greyed only once the challenge has begun. Members see
			// non-selected labels grey, or red if that alliance is at 100.
			if(myAlliance == -1)
			{
				if(i != selectedAlliance)
					if(challengeState != 0)
						GUI.color = Color.gray;
			}
			else
			{
				if(i != selectedAlliance)
				{
					GUI.color = Color.gray;
					if(fleetStrengths[i] == 100)
					{
						GUI.color = Color.red;
					}
				}
				else
				{
					if(fleetStrengths[i] == 100)
					{
						GUI.color = Color.white;
					}
				}
			}

			GUI.skin.label.alignment = TextAnchor.MiddleCenter;
			GUI.Label(pos, Text.allianceNames[i]);
			GUI.color = Color.white;
		}
	}

    private void OnGUI()
    {
        // These editor controls are drawn before GUI.matrix is set, so they sit in raw screen
        // pixels at the top-right corner.
        if (Application.isEditor)
        {
            code = GUI.TextArea(new Rect(Screen.width - 100, 0, 100, 50), code);

            if (GUI.Button(new Rect(Screen.width - 100, 50, 100, 50), "SaveData"))
            {
                GameCore.inst.networkView.RPC("SaveChallengeState", GameCore.inst.sendMode, code);
            }

            if (GUI.Button(new Rect(Screen.width - 200, 0, 100, 100), "Win Battle"))
            {
                GameCore.inst.networkView.RPC("EndChallenge", GameCore.inst.sendMode, 0);
            }
        }

        // Everything drawn below uses the guiScaling matrix.
        GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, GameCore.guiScaling);

        DrawPlanetLabels();

        GUI.skin = skin;

		GUI.color = Color.white;
		SetScaling();
		// A pending reward hides the rest of the screen.
		if(availableReward > 0)
		{
			RenderReward();
			return;
		}

		Rect talkPos = new Rect(offset + 50, 200, width-250, height-250);

		// Until the server data arrives, only a waiting header and the talk text are shown.
		if(loaded == false)
		{
			GUI.skin.label.alignment = TextAnchor.MiddleCenter;

			GUI.Label( new Rect(offset + 50, 50, width-100, 100), Text.allianceText[13]);

			GUI.skin.label.alignment = TextAnchor.MiddleLeft;
			GUI.Label( talkPos, currentTalk);
			return;
		}

		Rect picPos = new Rect(offset, 0, 100, 100);
		Rect talkBoxPos = new Rect(offset + 100, 0, GameCore.originalWidth - offset - 100, 100);

		Rect shipsRect = new Rect(offset, 150, 200, height-150);

		Rect beginChallanegButtonPos = new Rect(offset + width - 300, height - 75, 300, 75);
		Rect fleetStrengthPos = new Rect(offset + width - 200, height - 75 - 150, 200, 150);
		Rect challengeStatePos = new Rect(offset + width - 200, 100, 200, 150);

		GUI.skin.label.alignment = TextAnchor.MiddleCenter;

		if(myAlliance == -1)
		{
			// Faces are 175 apart. During joining, 50 more follow the selected face because its
			// name label sits to its right: a face at x with width 100 has its label from x+100 to
			// x+225, exactly where the next face then starts.
			int drawX = offset;
			DrawCharacterFace(drawX, 0, 100, 100, 0, 1);
			if(selectedAlliance == 0 && challengeState == 1)
			{
				drawX += 50;
			}
			drawX += 175;
			DrawCharacterFace(drawX, 0, 100, 100, 1, 4);
			if(selectedAlliance == 1 && challengeState == 1)
			{
				drawX += 50;
			}
			drawX += 175;
			DrawCharacterFace(drawX, 0, 100, 100, 2, 14);

			if(challengeState == 1)
			{
				drawX += 175;
				
				// The random face changes image every half second. The checks run from 2 down so
				// that a value just assigned is not remapped by a later check; for example, 1
				// becomes 4 and stays 4.
				int face = ((int)(Time.timeSinceLevelLoad * 2))%3;
				
				if(face == 2) face = 14;
				if(face == 1) face = 4;
				if(face == 0) face = 1;
				
				DrawCharacterFace(drawX, 0, 100, 100, -1, face);
			}

			if(challengeState == 1)
			{
				GUI.skin.label.alignment = TextAnchor.MiddleLeft;
				GUI.Label( talkPos, currentTalk);
			}
		}
		else
		{
			// Same alliance-to-image mapping as the faces: 0 to 1, 1 to 4, 2 to 14.
			int id = 1;
			if(myAlliance == 1)
				id = 4;
			if(myAlliance == 2)
				id = 14;

			GameCore.inst.DrawCharacterImage(picPos.x, picPos.y, picPos.width, picPos.height, id);

			GUI.Label(talkBoxPos, currentTalk);
		}

		DrawShips(shipsRect);

		// Members in the challenge phase who still have fleet strength get the begin button, but
		// only once all five slots are filled.
		if(allianceFleetStrength > 0 && challengeState == 2 && myAlliance != -1)
		{
			if(HasShips() == false)
			{
			}
			else if(GUI.Button(beginChallanegButtonPos, Text.allianceText[14]))
			{
				GameCore.inst.networkView.RPC("BeginChallenge", GameCore.inst.sendMode);
			}
		}
		else if(challengeState == 1)
		{
			if(HasShips() == false)
			{
				GUI.Button(beginChallanegButtonPos, Text.allianceText[15], GUI.skin.customStyles[10]);
			}
			else
			{
				if(myAlliance == -1)
				{
					// Picking a specific alliance costs 5 dark matter and the random option (-1)
					// costs 2. Every "2" character in the button text is replaced by the cost.
					int cost = 2;
					if(selectedAlliance >= 0)
						cost = 5;

					if(GUI.Button(beginChallanegButtonPos, 
					              Text.allianceText[15].Replace(""+2, ""+cost)))
					{
						if( GameCore.spendDarkMatter(cost, Text.allianceText[16]) == false)
						{

						}
						else
						{
							// Local state is set at once, so the screen shows membership without
							// waiting for a reply.
							UserPlayer.Record("JoinAlliance");
							myAlliance = selectedAlliance;
							allianceFleetStrength = 100;
							myFleetIsReady = true;
							GameCore.inst.networkView.RPC("RegisterForAlliance2", GameCore.inst.sendMode, Packing.packInt(myAllianceFleet), myAlliance);
						}
					}
					GUI.DrawTexture(new Rect(beginChallanegButtonPos.x + (beginChallanegButtonPos.width/2) + 8, beginChallanegButtonPos.y +			(beginChallanegButtonPos.height-40), 32, 32), GameCore.inst.darkMatterTex);
				}
				else
				{
					GUI.Button(beginChallanegButtonPos, Text.allianceText[14], GUI.skin.customStyles[10]);
				}

			}
		}

		GUI.color = Color.white;
		if(challengeState ==2 && myAlliance != -1)
		{
			string allianceStateText;
			// Integer share of the total strength. With the placeholders and myAlliance 2:
			// 90*100/200 = 45; 90 is not 100 but beats 10, so the label reads 2nd Place at 45%.
			int percent = (fleetStrengths[myAlliance]) * 100 / 
				(fleetStrengths[0]+fleetStrengths[1]+fleetStrengths[2]);
			
			if(fleetStrengths[myAlliance] == 100)
				allianceStateText = "1st Place:\n" + percent + "%";
			else if(fleetStrengths[myAlliance] > fleetStrengths[0] || fleetStrengths[myAlliance] > fleetStrengths[1] || fleetStrengths[myAlliance] > fleetStrengths[2])
				allianceStateText = "2nd Place:\n" + percent + "%";
			else
				allianceStateText = "3rd Place:\n"+ percent + "%";
			
			
			GUI.Label(fleetStrengthPos, allianceStateText);
			
		}
		else if(challengeState == 2 & myAlliance == -1)
		{
			// Non-members see a default text unless some alliance is at 100, in which case that
			// alliance's name is shown.
			string otherAllianceStateText = Text.allianceText[17];
			for(int i = 0; i < 3; ++i)
			{
				if(fleetStrengths[i] == 100)
				{
					otherAllianceStateText = Text.allianceNames[i] + Text.allianceText[18];
				}
			}
			GUI.Label(fleetStrengthPos, otherAllianceStateText);
		}
		
		// Remaining seconds are truncated to whole minutes and hours: 9000 s gives 150 m and 2 h.
		// An hour count is shown only when it is above 1; otherwise a phase-specific text appears.
		long t =  (endOfBattleTime - GameCore.TimeNowCLIENT);
		long m = t/60;
		long h = m/60;
		
		GUI.color = Color.white;
		if(challengeState == 2)
		{
			if(myAlliance >= 0)
			{
				if(h > 1)
					GUI.Label(challengeStatePos, Text.allianceText[19] + h + Text.allianceText[20]);
				else
					GUI.Label(challengeStatePos, Text.allianceText[21]);
			}
			else
			{
				// Non-members get 24 added to the hours, so 3 hours left shows as 27.
				GUI.Label(challengeStatePos, Text.allianceText[22] + (h + 24) + Text.allianceText[20]);
			}
		}
		else if(challengeState == 1)
		{
			if(h > 1)
				GUI.Label(challengeStatePos, Text.allianceText[23] + h + Text.allianceText[20]);
			else
				GUI.Label(challengeStatePos, Text.allianceText[24]);
		}
		else if(challengeState == 0)
		{
			if(h > 1)
				GUI.Label(challengeStatePos, Text.allianceText[25] + h + Text.allianceText[20]);
			else
				GUI.Label(challengeStatePos, Text.allianceText[26]);
            
    }

	// Before the challenge starts, the talk text is also drawn in the main area.
	if(challengeState == 0)
	{
		GUI.skin.label.alignment = TextAnchor.MiddleLeft;
		GUI.Label( talkPos, currentTalk);
	}
		
	}

	void DrawShips(Rect shipsRect)
	{
		// step is half the rect width, reduced so that 3.5 steps fit the height, which gives two
		// columns of square slots.
		float step = shipsRect.width/2;
		if(shipsRect.height < step * 3.5f)
			step = shipsRect.height / 3.5f;

		if(challengeState == 2)
		{
			// The checks run in order, so the lowest matching threshold wins. Strength 30 ends
			// with (1, 0.5, 0.5), and 0 or below ends dark grey.
			if(allianceFleetStrength < 75)
				GUI.color = new Color(1,1,0.5f);
			if(allianceFleetStrength < 50)
				GUI.color = new Color(1,0.5f,0.5f);
			if(allianceFleetStrength < 25)
				GUI.color = new Color(1,0.25f,0.25f);
			if(allianceFleetStrength <= 0)
				GUI.color = new Color(0.25f,0.25f,0.25f);

			// Non-members see no fleet slots during the challenge.
			if(myAlliance < 0)
			{
				return;
			}
		}

		if(challengeState >= 1 || myAlliance >= 0)
		{
			for(int i = 0; i < 5; ++i)
			{
				
				// Slots zigzag: column i%2, row i/2, with the odd column shifted down half a step.
				// With step 100 the slots sit at (0,0), (100,50), (0,100), (100,150) and (0,200).
				float x = shipsRect.x + (i%2)*step;
				float y = shipsRect.y + (i/2)*step;
				y += (i%2)*step*0.5f;
				
				Rect cr = new Rect(x, y, step, step);
				
				if(myAllianceFleet[i] != -1)
				{
					// Clicking a filled slot empties it only while the fleet has no strength and
					// is not marked ready.
					if(GUI.Button(cr, "", GUI.skin.customStyles[1]))
						if(allianceFleetStrength <= 0 && myFleetIsReady == false)
							myAllianceFleet[i] = -1;
					
					GUI.DrawTexture(new Rect(x+4,y+4,step-8,step-8), Gfx.inst.cardTextures[myAllianceFleet[i]]);
				}
				else
				{
					if(selectedCard == i && cardSelectorOpen)
						GUI.color = Color.green;
					// An empty slot opens the card picker aimed at that slot, in a new scroll area
					// to the right of the slots.
					if(GUI.Button(cr, Text.allianceText[27]))
					{
						cardSelectorOpen = true;
						selectedCard = i;
						cardsArea = new TouchArea();
						cardsArea.scrollViewRect = new Rect(shipsRect.x + shipsRect.width + 10, shipsRect.y, 437, shipsRect.height);
					}
					
					GUI.color = Color.white;
				}
			}
		}
		GUI.color = Color.white;

		// The friend picker takes precedence over the card picker.
		if(repairSelectorOpen)
		{
			cardsArea.viewRect = new Rect(0, 0, 400, cardsHeight);
			
			// start returns whether clicks should count. Every action below checks it, so a scroll
			// drag is not read as a click.
			bool allowScroll = cardsArea.start();
			
			int y = 0;
			int width = 768;

			bool friendsFound = false;

			GUI.Label(new Rect(0, y, width-200, 48), "Select friends that you want to repair your fleet.");
			if(selectedInvites.Count > 0)
			if(GUI.Button(new Rect(width-200, y, 200, 50), "Ask for a repair!"))
			{
				if(allowScroll)
				{
					sendRepairRequests();
				}
			}

			y += 50;

			int x = 0;
			
			GameCore.setFont(16);
			
			// Friends without a picture are skipped. Cells are 192x64 and the row wraps when x
			// reaches 768, so four fit per row.
			foreach( FacebookFriend f in UserPlayer.facebookFriends.Values)
			{
				bool showFriend = true;
				
				if(showFriend)
					if(f.picture != null)
					{
						friendsFound = true;
						
						if(selectedInvites.Contains(f.id))
						{
							GUI.color = Color.green;
							if(GUI.Button(new Rect(x,y,192,64), new GUIContent(f.name, f.picture)))
							{
								if(allowScroll)
								{
									selectedInvites.Remove(f.id);
								}
							}
							GUI.color = Color.white;
						}
						else
						{
							if(GUI.Button(new Rect(x,y,192,64), new GUIContent(f.name, f.picture)))
							{
								if(allowScroll)
								{
									// At most 25 friends can be selected.
									if(selectedInvites.Count < 25)
										selectedInvites.Add(f.id);
								}
							}
						}
						

						x += 192;
						if(x >= width)
						{
							x = 0;
							y += 64;
						}						
					}
			}
			GameCore.setFont(24);

			if(friendsFound == false)
			{
				GUI.Label(new Rect(0,y, width, 50), "You need more facebook friends to help repair your fleet!");
			}

			// A partly filled last row still adds its height.
			if(x > 0)
				y += 64;

			if(selectedInvites.Count > 0)
			if(GUI.Button(new Rect(0,y, 200, 50), "Ask for a repair!"))
			{
				if(allowScroll)
				{
					sendRepairRequests();
				}
			}

			y += 50;
			
			cardsArea.end();

			// The measured height is used as the view height on the next frame.
			cardsHeight = y;
		}
		else if(cardSelectorOpen)
		{
			cardsArea.viewRect = new Rect(0, 0, 400, cardsHeight);
			
			bool allowScroll = cardsArea.start();
			
			int x = 0;
			int y = 0;

			int w = 100;
			int h = 100;
			int areaW = 400;
			
			for(int i =0; i < deck.Length; ++i)
			{
				int c = deck[i];
				bool takenAlready = false;

				// Negative entries are cards the saved fleet used up. They are negated back to
				// decode them but stay marked as taken.
				if(deck[i] < 0)
				{
					c = -c;
					takenAlready = true;
				}

				// Example: 112 decodes to card 3, raw style 2 shown as x3, and tier 0. Only tier 0
				// cards whose component has ships are listed.
				int cardId = c/32;
				int style = ((c/8)&3) + 1;
				int tier = c&7;

				if(tier != 0)
					continue;

				FleetComponentClient fc  = FleetComponentClient.getComponent(cardId);
				if(fc == null)
					continue;
				if(fc.numShips() == 0)
					continue;


				Rect cr = new Rect(x,y,w,h);

				// A card already placed in any slot is greyed and cannot be picked again.
				for(int j = 0; j < 5; ++j)
				{
					if(myAllianceFleet[j] == cardId)
						takenAlready = true;
				}
				
				if(takenAlready)
					GUI.color = Color.gray;
				GUI.Box(cr, "", GUI.skin.customStyles[1]);
				
				GUI.DrawTexture(new Rect(x+4, y+4, w-8, w-8), Gfx.inst.cardTextures[cardId]);
				
				GUI.color = Color.white;
				
				if(style > 1 && takenAlready == false)
					GUI.Label(new Rect(x+8, y+32, 64, 32), "x" + (style));

				if(GUI.Button(new Rect(x,y,w,h), GUIContent.none, GUIStyle.none))
				{
					if(allowScroll && takenAlready == false)
					{
						// Choosing a card fills the target slot and closes the picker.
						myAllianceFleet[selectedCard] = cardId;

						cardSelectorOpen = false;
					}
				}
				
				x += w;
				if(x >= areaW)
				{
					
					x = 0;
					y += h;
				}
				
			}
			
			cardsArea.end();

			cardsHeight = y;
		}
		else if(challengeState == 2)
		{
			if(allianceFleetStrength < 100)
			{

				if(HasShips())
				{
					// Because of the && short-circuit, spendDarkMatter runs only after the button
					// is clicked.
					if(GUI.Button(new Rect(shipsRect.x+step, shipsRect.y + shipsRect.height-step, step*2, step), Text.allianceText[28])
					   	&& GameCore.spendDarkMatter(1, Text.allianceText[37]) == true)
					{
						UserPlayer.Record("RepairFleet");
						GameCore.inst.networkView.RPC("RepairFleet", GameCore.inst.sendMode);
					}
					GUI.DrawTexture(new Rect(shipsRect.x+step*2 + 8, shipsRect.y + shipsRect.height-54, 32, 32), GameCore.inst.darkMatterTex);

					if(GameCore.allowFacebook && UserPlayer.fbAuth)
					{
						if(GUI.Button(new Rect(shipsRect.x + step*3, shipsRect.y + shipsRect.height-step, step*2, step), 
						              new GUIContent(Text.allianceText[29], GameCore.inst.mainIcons[10])))
						{
							// The friend picker starts with an empty selection each time it opens.
							selectedInvites = new HashSet<string>();
							repairSelectorOpen = true;
							
							cardsArea = new TouchArea();
							cardsArea.scrollViewRect = new Rect(shipsRect.x + shipsRect.width + 10, shipsRect.y, 613, shipsRect.height);
						}
					}

				}
				// At zero strength, a ready fleet can be cleared so its slots become editable;
				// otherwise the current slots are registered as a new fleet over RPC.
				if(allianceFleetStrength == 0)
				{
					if(myFleetIsReady)
					{
						if(GUI.Button(new Rect(shipsRect.x+step, shipsRect.y + shipsRect.height-step*2, step*2, step), Text.allianceText[31]))
						{
							myAllianceFleet[0] = -1;
							myAllianceFleet[1] = -1;
							myAllianceFleet[2] = -1;
							myAllianceFleet[3] = -1;
							myAllianceFleet[4] = -1;
							myFleetIsReady = false;
						}
					}
					else
					{
						if(GUI.Button(new Rect(shipsRect.x+step, shipsRect.y + shipsRect.height-step*2, step*2, step), Text.allianceText[32]))
						{
							GameCore.inst.networkView.RPC("RegisterNewFleet", GameCore.inst.sendMode, Packing.packInt(myAllianceFleet));
						}
					}
				}
				else
				{
					GUI.Label(new Rect(shipsRect.x+step, shipsRect.y + shipsRect.height-step*2, step*2, step), Text.allianceText[33]+allianceFleetStrength+Text.allianceText[34]);
				}
			}
			else
			{
				GUI.Label(new Rect(shipsRect.x + step, shipsRect.y + shipsRect.height-step, step*2, step), Text.allianceText[35]);
			}
		}
	}

	void sendRepairRequests()
	{
	}

	bool HasShips()
	{
		// Reads indices 0 to 4, so myAllianceFleet must have at least five entries; the result is
		// true only when none of them is -1.
		if(myAllianceFleet[0] == -1)
			return false;
		if(myAllianceFleet[1] == -1)
			return false;
		if(myAllianceFleet[2] == -1)
			return false;
		if(myAllianceFleet[3] == -1)
			return false;
		if(myAllianceFleet[4] == -1)
			return false;

		return true;
	}

	void DrawCharacterFace(int x, int y, int w, int h, int id, int characterImageId)
	{
		// id -1 is the random option. The grey tint covers only the image. In the joining phase an
		// unselected face gets a select button, and the selected one gets a style-10 button with
		// its name to the right; in other phases the name sits below.
		if(selectedAlliance != id)
			if(challengeState == 1)
				GUI.color = Color.gray;

		GameCore.inst.DrawCharacterImage(x, y, w, h, characterImageId);

		GUI.color = Color.white;
		if(challengeState == 1)
		{
			
			if(selectedAlliance != id)
			{
				if(GUI.Button(new Rect(x+w/2, y+h, w, 50), Text.allianceText[36]))
				{
					selectedAlliance = id;
				}
			}
			else
			{
				GUI.Button(new Rect(x+w/2, y+h, w, 50), Text.allianceText[36], GUI.skin.customStyles[10]);
				if(id >= 0)
					GUI.Label(new Rect(x+w, y, 125, h), Text.allianceNames[id]);
				else
					GUI.Label(new Rect(x+w, y, 125, h), Text.RANDOM_ALLIANCE);
			}
		}
		else
		{
			if(id >= 0)
				GUI.Label(new Rect(x, y+h, w+25, h), Text.allianceNames[id]);
			else
				GUI.Label(new Rect(x, y+h, w+25, h), Text.RANDOM_ALLIANCE);
		}
	}

	public void refreshDeck()
	{
		// The copy lets the picker mark entries without changing UserPlayer.cards.
		deck = new int[UserPlayer.cards.Length];
		
		for( int i = 0; i < UserPlayer.cards.Length; ++i)
		{
			deck[i] = UserPlayer.cards[i];
		}
		
		// Create you're fleet
		int[] fleet = new int[0];
		// FLEET is a count followed by that many encoded entries; the first field sizes the array.
		string[] fleetFields = UserPlayer.FLEET.Split(new char[]{','});
		fleet = new int[int.Parse(fleetFields[0])];
		for(int i = 1; i < fleetFields.Length; ++i)
		{
			fleet[i-1] = int.Parse(fleetFields[i]);
		}
		
		foreach(int ship in fleet)
		{
			int cardId = ship/32;
			int style = (ship/8)&3;
			int tier = (ship&7);
			
			// The style field counts extra copies, so style+1 copies are removed. The tier is
			// passed as the second argument.
			for(int count = 0; count <= style; ++ count)
				takeFromDeck(cardId, tier);
		}
		
	}
	public bool takeFromDeck(int cardId, int cardStyle)
	{
		// The mask clears bits 3 and 4 (value 24), so a match needs the same id and low three bits
		// whatever the style; negative entries are skipped. Example: entry 112 with
		// takeFromDeck(3,0) gives find 96 and a match, with style 2.
		int find = cardId * 32 + cardStyle;
		
		int mask = -1 ^ 24;
		
		for(int i = 0; i < deck.Length; ++i)
		{
			if(deck[i] >= 0 && (deck[i]&mask) == find)
			{
				int style = (deck[i]/8) & 3;
				
				if(style > 0)
				{
					// One copy is removed by lowering the style field: 112 becomes 104, and then
					// 96.
					deck[i] = find + (style-1)*8;
					return true;
				}

				// Removing the last copy stores the entry negated with style bits set to 1, for
				// example -104. The picker negates it back and shows it as taken.
				deck[i] = -(find + 8);
				
				return true;
			}
		}
		// Returns false when no unused entry matches.
		return false; 
	}
}
