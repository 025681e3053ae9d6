/*
 * Shows the space-station upgrade screen and fits a station chassis to five upgrade groups.
 * getPowerLevel turns each group's stored points into a stage from 0 to 5, and SetupSpaceStation
 * uses those stages to pick weapons, fighters and armour. RenderGUI draws one bar column per
 * group. Pressing + on a column fills allCards with the owned cards minus those in the fleet and
 * switches to that group, where DrawCards lists the cards worth points and each click sends an
 * EnhanceStation RPC. Back returns to the overview and refits the stored chassis.
 */
using UnityEngine;
using System;

public class StationDesign : MonoBehaviour {

	/// <summary>
	/// These are cumulative point thresholds, and reaching an entry raises the stage by one. Index
	/// 5 only serves as the top of stage 5's bar.
	/// </summary>
	private static int[] powerStages = new int[] {100, 300, 1000, 3000, 10000, 20000};
	private static int[] powerLevels {
		get {
			return UserPlayer.PowerLevels;
		}
	}
	public static Chassis myChassis;

	/// <summary>
	/// These are the ship ids counted for each group when cards are scored; a match at position n
	/// of a group's list is worth n points.
	/// </summary>
	int[][] powerShips = new int[][] { new int[] { 0, 2, 1, 3 }, new int[] { 7, 8, 9 }, new int[] { 4, 5, 6 }, new int[] { 10, 11 }, new int[] { 12, 13, 14, 15 } };
	int selectedPowerGroup = -1;
	float shipCardWidth;
	TouchArea cardsArea;
	float cardsHeight;
	/// <summary>
	/// A working copy of the owned cards, filled when + is pressed; spent stacks are made negative
	/// so later passes skip them.
	/// </summary>
	int[] allCards;
	/// <summary>
	/// The running point total for the selected group, raised locally by each card click.
	/// </summary>
	int selectedPowerLevel;

	/// <summary>
	/// Remembers the chassis for the Back button and passes the five stages in order, so the third
	/// group becomes fighterPower and the fourth mPower.
	/// </summary>
	public static void SetupSpaceStation(Chassis chassis) {
		myChassis = chassis;
		SetupSpaceStation(chassis, getPowerLevel(powerLevels[0]), getPowerLevel(powerLevels[1]), getPowerLevel(powerLevels[2]), getPowerLevel(powerLevels[3]), getPowerLevel(powerLevels[4]));
	}
	
	public static void SetupSpaceStation(Chassis chassis, int tPower, int gPower, int fighterPower, int mPower, int armourPower) {
		Slot[] slots = chassis.getSlots();

		foreach (Slot slot in slots) {
			string slotName = slot.transform.name;

			// With no turret stage, the basic turret is removed only when the station has no
			// upgrades at all or has heavy-gun or missile stages; stages 0,0,3,0,0 still get
			// weapons[3].
			if (slotName == "BasicTurret") {
				if (tPower < 1) {
					if (gPower + mPower + armourPower + fighterPower + tPower == 0 ||
					    gPower + mPower > 0) {
						slot.setWeapon(null);
						continue;
					}
				}
				if (tPower < 2)
					slot.setWeapon(Gfx.inst.weapons[3]);
				else if (tPower < 4)
					slot.setWeapon(Gfx.inst.weapons[11]);
				else
					slot.setWeapon(Gfx.inst.weapons[27]);
			}
			
			if (slotName == "EnergyTurret") {
				if (tPower < 3)
					slot.setWeapon(null);
				else
					slot.setWeapon(Gfx.inst.weapons[13]);
			}
			
			if (slotName == "FlakTurret") {
				if (tPower < 5)
					slot.setWeapon(null);
				else
					slot.setWeapon(Gfx.inst.weapons[0]);
			}
			
			if (slotName == "LowerHeavyTurret") {
				if (gPower < 2)
					slot.setWeapon(null);
				else if (gPower < 4)
					slot.setWeapon(Gfx.inst.weapons[9]);
				else
					slot.setWeapon(Gfx.inst.weapons[24]);
			}
			
			if (slotName == "PrimaryHeavyTurret") {
				if (gPower < 1)
					slot.setWeapon(null);
				else if (gPower < 4)
					slot.setWeapon(Gfx.inst.weapons[9]);
				else
					slot.setWeapon(Gfx.inst.weapons[24]);
			}
			
			if (slotName == "HeavyEnergyTurret") {
				if (gPower < 3)
					slot.setWeapon(null);
				else if (gPower < 5)
					slot.setWeapon(Gfx.inst.weapons[19]);
				else
					slot.setWeapon(Gfx.inst.weapons[29]);
			}
			
			if (slotName == "HeavyMissileTurret") {
				if (mPower < 2)
					slot.setWeapon(null);
				else if (mPower < 4)
					slot.setWeapon(Gfx.inst.weapons[7]);
				else if (mPower < 5)
					slot.setWeapon(Gfx.inst.weapons[17]);
				else
					slot.setWeapon(Gfx.inst.weapons[34]);
			}
			
			if (slotName == "UpperMissileTurret") {
				if (mPower < 1)
					slot.setWeapon(null);
				else if (mPower < 3)
					slot.setWeapon(Gfx.inst.weapons[6]);
				else
					slot.setWeapon(Gfx.inst.weapons[16]);
			}
			
			if (slotName == "ShieldModuleA") {
				if (tPower < 3)
					slot.setWeapon(null);
				else
					slot.setWeapon(Gfx.inst.weapons[36]);
			}
			
			if (slotName == "ShieldModuleB") {
				if (tPower < 4)
					slot.setWeapon(null);
				else
					slot.setWeapon(Gfx.inst.weapons[41]);
			}
		}

		// Fighters launch only at stage 5, from one child transform named FighterLaunchBay.
		if (fighterPower < 5)
			chassis.fighterSpawnPoints = null;
		else {
			chassis.fighterSpawnPoints = new UnityEngine.Transform[1];
			chassis.fighterSpawnPoints[0] = chassis.transform.FindChild("FighterLaunchBay");
		}

		// Armour steps are 1500 at stage 0, 3000 at stage 1, 4000 at stages 2 to 4 and 5000 at
		// stage 5.
		chassis.armour = 1500;
		if (armourPower >= 1)
			chassis.armour = 3000;
		if (armourPower >= 2)
			chassis.armour = 4000;
		if (armourPower >= 5)
			chassis.armour = 5000;
	}

	void Start() {
		// Background/scroll view for card list
		int cardViewSpace = (GameCore.originalWidth - 200 - 232) / 5;
		// The column width is the space between the 200 and 232 margins split five ways and capped
		// at 125; a width of 1024 gives 118.
		if (cardViewSpace > 125) cardViewSpace = 125;
		
		cardsArea = new TouchArea();
		shipCardWidth = GameCore.originalWidth - cardViewSpace - 200 - 232;
		// The card list's scroll view sits to the right of the single column shown while a group
		// is selected, and its content is drawn 32 narrower.
		cardsArea.scrollViewRect = new Rect(200 + cardViewSpace, 175, shipCardWidth, GameCore.originalHeight - 250 + 75 - GameCore.baseBarHeight());
		shipCardWidth -= 32;
	}
	
	void Update() {
		cardsArea.updateScroll(Time.deltaTime);
	}

	public static string GetStationName() {
		int totalLevel = 0;
		int j;
		for (j = 0; j < 5; j++) {
			totalLevel += getPowerLevel(powerLevels[j]);
		}
		
		// The name depends only on the sum of the five stages, 0 to 25, and not on which groups
		// are upgraded.
		return Text.stationChassisName[totalLevel];
	}
	
	public void RenderGUI() {
		GUI.skin = GameCore.inst.skin;
		GUI.skin.label.alignment = TextAnchor.MiddleCenter;

		int totalLevel = 0;
		int j;
		for(j = 0; j < 5; j++) {
			totalLevel += getPowerLevel(powerLevels[j]);
		}
		
		GUI.Label(new Rect(200, 0, 400, 50), GetStationName(), GUI.skin.customStyles[3]);
		
		int cardViewSpace = (GameCore.originalWidth - 200 - 232) / 5;
		if (cardViewSpace > 125) cardViewSpace = 125;
		
		int height = GameCore.originalHeight - GameCore.baseBarHeight() - 50;

		// In selected mode the column shows selectedPowerLevel rather than the stored level, so
		// its bars grow as cards are clicked.
		if (selectedPowerGroup == -1) {
			for(j = 0; j < 5; j++) {
				GUI.BeginGroup(new Rect(200 + j * cardViewSpace, 50, cardViewSpace, height));
				RenderPowerLevel(j, powerLevels[j], cardViewSpace, height);
				GUI.EndGroup();
			}
		} else {
			GUI.BeginGroup(new Rect(200, 50, cardViewSpace, height));
			RenderPowerLevel(selectedPowerGroup, selectedPowerLevel, cardViewSpace, height);
			GUI.EndGroup();

			DrawCards();
		}

		if (totalLevel == 0 && selectedPowerGroup == -1) {
			GUI.Label(new Rect(200, 50, 500, 50), Text.STATION_HAS_NO_GUNS);
		}
	}
	
	// Draw cards that could be used to boost the upgrade
	void DrawCards() {
		if (selectedPowerGroup == -1)
			return;
		// The stage of the running total decides below whether low-evolve cards are halved.
		int powerLevel = getPowerLevel(selectedPowerLevel);

		GUI.Label(new Rect(250, 150, GameCore.originalWidth - 400, 30), Text.UNWANTED_STATION_CARDS);

		cardsArea.viewRect = new Rect(0, 0, shipCardWidth, cardsHeight + 100);
		bool anyAvailable = false;
		bool allowClick = cardsArea.start();
		
		int y = 0, x = 0, w = 100, h = 100;
		float wmax = shipCardWidth;

		for (int i = 0; i < allCards.Length; i++) {
			int card = allCards[i];
			bool locked = false;
			
			// Spent stacks are negated on click and are skipped here.
			if (card <= 0)
				continue;
			if (locked)
				return;
			
			// A card keeps its id from bit 5 up, its copy count minus one in bits 3-4 and its
			// evolve level in bits 0-2.
			int cardId = card / 32;
			int cardCount = (card / 8 & 3) + 1;
			int evolveLevel = card & 7;
			int powerEarned = 0;
			
			FleetComponentClient component = FleetComponentClient.getComponent(cardId);
			if (component == null)
				continue;
			if (component.componentGetLevel > 50)
				continue;
			
			// Cards without ships earn a flat 1, 5, 10 or 25 points by evolve level.
			if (component.numShips() == 0) {
				powerEarned = 1;
				if (evolveLevel >= 2)
					powerEarned = 5;
				if (evolveLevel >= 4)
					powerEarned = 10;
				if (evolveLevel >= 7)
					powerEarned = 25;
			} else {
				string[] layoutFields = component.fleetLayout.Split(new char[] {','});
				powerEarned = 0;
				// Layout fields 1, 4, 7 and so on hold ship ids. With group 0's list {0,2,1,3},
				// ship 1 adds 3 points.
				for (int j = 1; j < layoutFields.Length; j += 3) {
					int ship = Int32.Parse(layoutFields[j]);
					
					int k = 1;
					for (int l = 0; l < powerShips[selectedPowerGroup].Length; l++) {
						if (ship == powerShips[selectedPowerGroup][l])
							powerEarned += k;
						k++;
					}
				}
				// Low-evolve cards lose half their points at stage 2 or more, and half again at
				// stage 4 or more.
				if (evolveLevel < 2 && powerLevel >= 2)
					powerEarned /= 2;
				if (evolveLevel < 4 && powerLevel >= 4)
					powerEarned /= 2;
				// The evolve level is then added, and level 7 rounds the sum to tens by integer
				// division: 6 ship points plus 7 is 13, which becomes 13/5*10 = 20.
				if (powerEarned > 0) {
					powerEarned += evolveLevel;
					if (evolveLevel == 7)
						powerEarned = powerEarned / 5 * 10;
				}
			}
			if (powerEarned <= 0)
				continue;
			
			anyAvailable = true;
			
			Rect r = new Rect(x, y, w, h);
			if (locked)
				GUI.color = Color.gray;
			GUI.Box(r, string.Empty, GUI.skin.customStyles[1]);
			
			GUI.DrawTexture(new Rect(x + 4, y + 4, w - 8, w - 8), Gfx.inst.cardTextures[cardId]);
			
			// Odd evolve levels get corner icon 0 and levels 6 and 7 get icon 1. The badge steps
			// at the same 2, 4 and 7 thresholds as the points.
			bool isAggr = evolveLevel == 1 || evolveLevel == 3 || evolveLevel == 5 || evolveLevel == 7;
			bool isLeadership = evolveLevel == 6 || evolveLevel == 7;
			int evId = 2;
			if (evolveLevel >= 2)
				evId = 3;
			if (evolveLevel >= 4)
				evId = 4;
			if (evolveLevel >= 7)
				evId = 5;
			
			GUI.DrawTexture(new Rect(x, y, 40, 40), Gfx.inst.extraCardTex[evId]);
			GUI.skin.label.alignment = TextAnchor.MiddleCenter;
			GameCore.setFont(18);
			GUI.Label(new Rect(x, y, 40, 40), powerEarned.ToString());
			if (isAggr)
				GUI.DrawTexture(new Rect(x + w - 32, y, 32, 32), Gfx.inst.extraCardTex[0]);
			if (isLeadership)
				GUI.DrawTexture(new Rect(x + w - 32, y + h - 32, 32, 32), Gfx.inst.extraCardTex[1]);
			
			GUI.color = Color.white;
			if (cardCount > 1 && !locked)
				GUI.Label(new Rect(x + 8, y + 32, 64, 32), "x" + cardCount);
			
			if (GUI.Button(new Rect(x, y, w, h), GUIContent.none, GUIStyle.none))
			{
				if (allowClick && !locked)
				{
					selectedPowerLevel += powerEarned;
					GameCore.inst.networkView.RPC("EnhanceStation", GameCore.inst.sendMode, selectedPowerGroup, cardId, evolveLevel);
					if (cardCount > 1) {
						// Subtracting 8 lowers the count field in bits 3-4 by one, and the last
						// copy is negated so that it is skipped from then on.
						allCards[i] -= 8;
					} else {
						allCards[i] = -allCards[i];
					}
				}
			}
			x += w;
			// Wraps to a new row of 100-pixel tiles when the next tile would reach the content
			// width.
			if (x + w >= wmax)
			{
				x = 0;
				y += h;
			}
		}
		if (!anyAvailable)
			GUI.Label(new Rect(x, y, 200, 200), Text.NO_CARDS_FOR_THIS_UPGRADE);
		cardsArea.end();
		// The last row's top is kept to size the scroll content on the next frame, with 100 added
		// for that row.
		cardsHeight = y;
	}

	/// <summary>
	/// Counts the thresholds reached, checking five at most, so the result is 0 to 5; 1500 passes
	/// 100, 300 and 1000 and gives 3.
	/// </summary>
	static int getPowerLevel(int powerLevel) {
		int powerLevelDisplay = 0; 
		int i;
		for (i = 0; i < 5; i++) {
			if (powerLevel >= powerStages[powerLevelDisplay])
				powerLevelDisplay++;
		}
		return powerLevelDisplay;
	}
	
	void RenderPowerLevel(int id, int powerLevel, int wid, int hei) {
		int powerLevelDisplay = getPowerLevel(powerLevel);
		// powerDisplay and stageWidth become the progress within the current stage and that
		// stage's size, so 1500 points at stage 3 give 500 of 2000.
		int powerDisplay = powerLevel;
		
		int stageWidth = powerStages[powerLevelDisplay];
		if (powerLevelDisplay > 0) {
			powerDisplay -= powerStages[powerLevelDisplay-1];
			stageWidth -= powerStages[powerLevelDisplay-1];
		}

		if(powerLevelDisplay > 0)
			GUI.Label(new Rect(0, 0, wid, 75), Text.stationGotEffects[id][powerLevelDisplay]);
		
		// The number of bars is 10 plus 5 per stage. Bar j is filled while j*stageWidth/bars does
		// not exceed the progress, so 25 bars over 2000 are filled up to j = 6 at 500.
		int bars = 10 + powerLevelDisplay * 5;
		int barHeight = (hei - 75 - 125) / (bars + 2);
		int barSpace = barHeight / (bars-1);
		if (powerLevelDisplay > 0 || powerDisplay > 0) {
			for (int j = 1; j <= bars; j++) {
				bool complete = j * stageWidth / bars <= powerDisplay;
				
				if(complete) {
					if(j <= 5)
						GUI.color = Color.red;
					else if(j <= 8)
						GUI.color = new Color(1, 0.5f, 0);
					else if(j <= 11)
						GUI.color = new Color(1, 1, 0);
					else if(j <= 20)
						GUI.color = new Color(1,1,1);
					else
						GUI.color = new Color(0,1,1);
					GUI.DrawTextureWithTexCoords(new Rect(wid / 2 - 25, hei - 125 - j * (barHeight + barSpace) + barSpace, 50, barHeight), Gfx.inst.healthBarsTex, new Rect(0, 0.5f, 1, 0.25f), true);
				} else {
					GUI.color = Color.white;
					GUI.DrawTextureWithTexCoords(new Rect(wid / 2 - 25, hei - 125 - j * (barHeight + barSpace) + barSpace, 50, barHeight), Gfx.inst.healthBarsTex, new Rect(0, 0.75f, 1, 0.25f), true);
				}
			}
		}
		GUI.color = Color.white;

		if (powerLevelDisplay < 5)
			GUI.Label(new Rect(0, hei - 125, wid, 75), Text.stationGotEffects[id][powerLevelDisplay + 1]);

		int btnSize = wid;
		if (btnSize > 75)
			btnSize = 75;
		if (selectedPowerGroup == -1) {
			// The + button disappears once the stage's bar is full, which at stage 5 means 20000
			// points.
			if (powerDisplay < stageWidth && GUI.Button(new Rect(wid / 2 - btnSize / 2, hei - 50, btnSize, 50), "+")) {
				// allCards starts as a copy of every owned card, and the fleet's cards are then
				// taken out so that only cards outside the fleet are offered.
				allCards = new int[UserPlayer.cards.Length];
				
				for (int i = 0; i < UserPlayer.cards.Length; i++)
					allCards[i] = UserPlayer.cards[i];

				int[] fleetCards;
				// FLEET field 0 holds the number of fleet cards and the later fields hold the
				// cards themselves.
				string[] splitFleet = UserPlayer.FLEET.Split(new char[] {','});
				fleetCards = new int[Int32.Parse(splitFleet[0])];
				for (int i = 1; i < splitFleet.Length; i++) 
					fleetCards[i-1] = Int32.Parse(splitFleet[i]);
				
				for (int j = 0; j < fleetCards.Length; j++) {
					int cardId = fleetCards[j] / 32;
					// Here cardCount is the raw field from 0 to 3, so the loop's <= removes
					// count+1 copies.
					int cardCount = (fleetCards[j]/8) & 3;
					int evolveLevel = fleetCards[j] & 7;
					for (int i = 0; i <= cardCount; i++)
						takeFromDeck(allCards, cardId, evolveLevel);
				}
				
				// Both fields are set together, so DrawCards runs only after allCards is filled.
				selectedPowerLevel = powerLevels[id];
				selectedPowerGroup = id;
			}
		} else {
			if (GUI.Button(new Rect(wid / 2 - btnSize / 2, hei - 50, btnSize, 50), Text.BACK)) {
				selectedPowerGroup = -1;
				// Refits the chassis from the stored levels, which needs myChassis to be set by an
				// earlier SetupSpaceStation(chassis) call.
				SetupSpaceStation(myChassis);
			}
		}
	}

	public bool takeFromDeck(int[] deck, int cardId, int cardStyle) {
		
		// findCard has a zero count field, and the mask clears bits 3-4 so that a stack of any
		// size with the same id and style matches. Card 117 (id 3, count field 2, style 5) becomes
		// 109.
		int findCard = (cardId * 32) + cardStyle;
		int mask = ~0x18;
		for (int i = 0; i < deck.Length; i++) {
			if (deck[i] < 0)
				continue;
			if ((deck[i] & mask) == findCard)
			{
				int count = (deck[i] >> 3) & 3;
				if (count > 0) {
					deck[i] = findCard + ((count - 1) * 8);
					return true;
				}
				// A single remaining copy is negated so that it is skipped. The method returns
				// false only when no live stack matches.
				deck[i] = -(findCard + 8);
				return true;
			}
		}
		return false;
	}
}
