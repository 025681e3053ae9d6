/*
 * Runs a turn-based hex-grid card battle that switches into real-time ship fights. Parallel
 * per-hex arrays hold the card, owner, strength, special flags, mercenary design and selection of
 * each hex, and setOpponentForPvE, setupBattle or setAllianceBattle fills them. Update steps a
 * state machine on battleMode through setup, our move, the AI move and the fight; the fight's end
 * turns surviving armour into hex damage and calls nextTurn. OnGUI draws the hand, info bar and
 * fight controls and can start fights. In server battles moves go out as RPCs, and waitForResponse
 * blocks input until playMerc or ReSetupBattle clears it.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using uLink;

/// <summary>
/// Spawned ships are parented to this object's transform, so GetComponentsInChildren&lt;ShipAI&gt;
/// on it finds every combatant, and destroying those children clears the arena.
/// </summary>
public class BattleArena : uLink.MonoBehaviour
{

	/// <summary>
	/// Codes returned by BattleStyle. They are a separate numbering from the battleMode constants
	/// below, so 1 means RAID here but OUR_BATTLE there.
	/// </summary>
	private const int MISSION=0;
	public const int RAID=1;
	private const int CHALLENGE=2;
	private const int ALLIANCE=3;
	public const int RANKED=4;
	/// <summary>
	/// -1 marks a battle with no server battle id; code throughout tests battleId&gt;=0 or &gt;-1
	/// to send moves as RPCs instead of applying them locally.
	/// </summary>
	public long battleId = -1;
	
	/// <summary>
	/// The checks run in order, so an alliance fight is ALLIANCE even with a battle id, and any
	/// server battle is CHALLENGE whatever its target. Otherwise a target with playerId 0 or above
	/// is RAID or RANKED by its ranked flag, and a negative playerId gives MISSION; target must be
	/// set to reach those checks.
	/// </summary>
	public int BattleStyle {
		get {
			if (battleMode==ALLIANCE_BATTLE)
				return ALLIANCE;
			if (battleId>=0L)
				return CHALLENGE;
			if (target.playerId>=0L)
			{
				if (target.ranked)
					return RANKED;
				return RAID;
			}
			return MISSION;
		}
	}
	/// <summary>
	/// Built in setupBattle or setOpponentForPvE; maps (x, y) grid coordinates to hex ids and
	/// supplies hex positions and neighbour lists.
	/// </summary>
	private ArenaBuilder builder;
	/// <summary>
	/// One GameObject per hex, indexed like every battleGrid array; during the local setup
	/// animation entries stay null until doSetup creates them.
	/// </summary>
	public GameObject[] hexes;
	/// <summary>
	/// Component id of the card on each hex, or -1 for none. A hex can be owned while holding -1;
	/// such an owned empty hex is where that side may place cards.
	/// </summary>
	private int[] battleGridCards;
	/// <summary>
	/// Owner of each hex: 0 for none, 1 or 2 for a side. The local player's side is LocalFleet+1,
	/// and hexMaterials is indexed by this value.
	/// </summary>
	private int[] battleGridControl;
	private string[] battleGridMercs;
	/// <summary>
	/// Starts at 10 (15 or 20 for some card styles, 20 for a station) and is reduced by fight
	/// damage; a hex at 0 or below is cleared by popTile. It also sets how many small ships spawn.
	/// </summary>
	private int[] battleGridDefenceStrength;
	/// <summary>
	/// Bit flags from ConfigurationClient.getSpecials, extended by special cards; startBattle and
	/// the damage step test single bits such as 512, 256, 128 and 64.
	/// </summary>
	private int[] battleGridSpecials;
	/// <summary>
	/// Balls in flight; each adds to poppingTiles when created and subtracts when its Move reports
	/// done, so turn logic waits for them.
	/// </summary>
	private List<EnergyBall> energyBalls = new List<EnergyBall>();
	public GameObject[] scenery;
	/// <summary>
	/// Hexes chosen for the next engagement. selectable allows at most 5 per side, and the damage
	/// step clears the flags once a fight is resolved.
	/// </summary>
	private bool[] battleGridSelected;
	/// <summary>
	/// Index of the chosen hand card, or of the chosen available mercenary in mercMode; -1 for
	/// none. While it is set, Update clears any hex selection.
	/// </summary>
	private int selectedCard = -1;
	/// <summary>
	/// Our selected hex that may move into an empty neighbour; -1 when none.
	/// </summary>
	private int moveHex = -1;
	/// <summary>
	/// battleMode values. HEX_SPACE_SETUP, OUR_MOVE and OUR_BATTLE are the only ones not above
	/// OUR_BATTLE, so nextTurn treats all three as the local side of the turn.
	/// </summary>
	private const int HEX_SPACE_SETUP = -1;
	private const int OUR_MOVE = 0;
	private const int OUR_BATTLE = 1;
	private const int AI_MOVE = 2;
	private const int AI_BATTLE = 3;
	private const int WAITING_FOR_TURN = 4;
	private const int ALLIANCE_BATTLE = 5;
	private const int RAID_PRE_START = 6;
	private const int AI_FLEET = 1;
	public GameObject hex;
	public GameObject hexPop;
	public GameObject hexFlash;
	public GameObject hexExplosion;
	public GameObject tileDamage;
	/// <summary>
	/// Index 0 is the neutral or flash material, 1 and 2 the side colours, 3 an unlit strength
	/// arrow, 4 and 5 the lit arrows (side+3), 6 and 7 the two selection markers. The setup methods
	/// tint 1, 2, 4 and 5 with player colours.
	/// </summary>
	public Material[] hexMaterials;
	public Transform gridCentre;
	/// <summary>
	/// Rest position of each hex; RenderHexContents bobs or sinks hexes relative to it, and hex
	/// picking measures the mouse against it.
	/// </summary>
	private Vector3[] hexStartPositions;
	public Transform gridCamera;
	public static BattleArena inst;
	/// <summary>
	/// Index of the local player in fleetDecks and battlePlayers; stays 0 outside server battles.
	/// Its grid side is LocalFleet+1.
	/// </summary>
	private int LocalFleet;
	/// <summary>
	/// One deck per player holding the hand and reinforceEnergy. When a payment takes a deck below
	/// zero, the shortfall is added to the other deck and the payer is set to 0.
	/// </summary>
	private FleetDeck[] fleetDecks;
	public Transform myFleetPosition;
	public Transform theirFleetPosition;
	/// <summary>
	/// Opponent in local and alliance battles, supplying designs, colours, icon and playerId.
	/// </summary>
	public TargetDataClient target;
	/// <summary>
	/// Source of the local ships' designs in local battles; created from UserPlayer in
	/// setOpponentForPvE when missing.
	/// </summary>
	public TargetDataClient myFleet;
	/// <summary>
	/// The other player in server battles, set by setupBattle.
	/// </summary>
	public BattlePlayerClient targetBattlePlayer;
	public Camera cam;
	public float cameraRange;
	public bool testMode = false;
	
	/// <summary>
	/// Running damage totals per weapon id and per chassis id, for ShipAI side 0 and for the other
	/// side; sized in Start and filled by AppliedWeaponDamage.
	/// </summary>
	public static float[] myWeaponDamage;
	public static float[] theirWeaponDamage;
	public static float[] myChassisDamage;
	public static float[] theirChassisDamage;
	
	/// <summary>
	/// Sizes the damage tables to the weapon and chassis configuration tables, so
	/// AppliedWeaponDamage can only be used after this has run. The mercenary scroll area is one
	/// card column wide plus 32 and the full screen height.
	/// </summary>
	public void Start()
	{
		mercenaryArea = new TouchArea();
		mercenaryArea.scrollViewRect = new Rect(0, 0, GameCore.originalHeight/5+32, GameCore.originalHeight);
		myWeaponDamage = new float[ConfigurationClient.weaponDat.Length];
		theirWeaponDamage = new float[ConfigurationClient.weaponDat.Length];
		for (int a=0; a<ConfigurationClient.weaponDat.Length; a++)
		{
			myWeaponDamage[a] = 0;
			theirWeaponDamage[a] = 0;
		}
		
		myChassisDamage = new float[ConfigurationClient.chassisDat.Length];
		theirChassisDamage = new float[ConfigurationClient.chassisDat.Length];
		for (int a=0; a<ConfigurationClient.chassisDat.Length; a++)
		{
			myChassisDamage[a] = 0;
			theirChassisDamage[a] = 0;
		}
	
	}
	
	/// <summary>
	/// side 0 adds to the local totals, any other value to the opposing ones. A chassisId at or
	/// beyond the chassis table length is left out of the chassis totals, while the weapon total is
	/// still increased.
	/// </summary>
	public static void AppliedWeaponDamage(int side, int weaponId, int chassisId, float damage)
	{
		if (side==0)
		{
			myWeaponDamage[weaponId]+=damage;
			if (chassisId<myChassisDamage.Length)
				myChassisDamage[chassisId]+=damage;
		}
		else
		{
			theirWeaponDamage[weaponId]+=damage;
			if (chassisId<theirChassisDamage.Length)
				theirChassisDamage[chassisId]+=damage;
		}
	
	}
	
	/// <summary>
	/// Scroll area for the mercenary list drawn by renderMercs.
	/// </summary>
	private TouchArea mercenaryArea;
	
	/// <summary>
	/// Seconds left in the ship fight. The fight loop lowers it at half the scaled frame time, so
	/// 60 lasts 120 seconds of game time; at 0 every ship is told to flee, and at -5 the fight is
	/// forced to end.
	/// </summary>
	private float battleTimer = 0f;
	/// <summary>
	/// Cache for getShips; null forces a rescan of child ShipAI components.
	/// </summary>
	private ShipAI[] ships;
	
	/// <summary>
	/// Called after fight ships are destroyed so that getShips rescans instead of returning the
	/// destroyed components.
	/// </summary>
	public void clearShips()
	{
		ships = null;
	}
	/// <summary>
	/// Scans the children once and reuses the array; PlayAiCard and PlayBattlePlayerCard set ships
	/// to null after adding ships, so the next call picks them up.
	/// </summary>
	public ShipAI[] getShips()
	{
		if (ships==null)
			ships = transform.GetComponentsInChildren<ShipAI>();
		return ships;
	}
	/// <summary>
	/// Reached through the playMercenary RPC. Places a mercenary card for the local side with
	/// strength 10 and specials from the design string, then pays its reinforceCost with any
	/// shortfall passed on: energy 2 and cost 5 leaves ours at 0 and raises the opponent's by 3.
	/// nextTurn then decides whose move it is. A card of -1 changes nothing but still clears
	/// waitForResponse.
	/// </summary>
	public void playMerc(int card, string mercDesign, int hex)
	{
		if (card>-1)
		{
			battleGridControl[hex] = LocalFleet+1;
		  	battleGridCards[hex] = card;
		  	battleGridMercs[hex] = mercDesign;
		  	battleGridSpecials[hex] = ConfigurationClient.getSpecials (mercDesign, 0);
		  	battleGridDefenceStrength[hex] = 10;
		  	fleetDecks[LocalFleet].reinforceEnergy -= FleetComponentClient.getComponent(card).reinforceCost;
		  	if (fleetDecks[LocalFleet].reinforceEnergy<0)
		  	{
		  		fleetDecks[1-LocalFleet].reinforceEnergy-=fleetDecks[LocalFleet].reinforceEnergy;
		  		fleetDecks[LocalFleet].reinforceEnergy=0;
		  	}
		  	selectedCard = -1;
		  	nextTurn();
	  	}
	  	waitForResponse = 0;
	}
	
	/// <summary>
	/// side is 1 ours (our chassis designs) or 2 theirs (the target's designs).
	/// </summary>
	public void setCard(int x, int y, int card, int side)
  	{
  		// side 1 takes the special flags from the local player's chassis designs, any other side
  		// from the target's designs. Ownership and card are written even for card -1, which marks
  		// an owned empty hex; strength and specials are only set when there is a card.
  		int hexId = builder.getHexId(x,y);
  		battleGridControl[hexId] = side;
  		battleGridCards[hexId] = card;
  		if (card>-1)
  		{
  			int chassisId = FleetComponentClient.getComponent(card).primaryChassis;
  			battleGridSpecials[hexId] = ConfigurationClient.getSpecials (side==1?UserPlayer.ChassisDesigns[chassisId]:target.shipDesigns[chassisId], 0);
  			battleGridDefenceStrength[hexId] = 10;
  		}
  	}
	
  	/// <summary>
  	/// Returns 1 when side 1 owns hexes and side 2 owns none, 2 for the reverse, otherwise 0. Owned
  	/// empty hexes count, so a side still holding its base hex is not beaten. Server battles, a
  	/// pending AI delay, a missing target and turns before 2 always give 0; at gameTurn 1 with
  	/// theirs 0 the result is still 0.
  	/// </summary>
  	public int battleHasEnded()
  	{
  		if (battlePlayers!=null)
  			return 0;
  		if (aiDelayer>0)
  			return 0;
  		if (target==null)
  			return 0;
  		int ours = 0;
  		int theirs = 0;
  		for (int a=0; a<hexes.Length; a++)
  		{
  			if (battleGridControl[a]==1)
  				ours++;
  			if (battleGridControl[a]==2)
  				theirs++;
  		}
  		if (gameTurn<2)
  			return 0;
  		if (theirs==0 && ours>0)
  			return 1;
  		if (ours==0 && theirs>0)
  			return 2;
  		return 0;
  	}
  	
  	Vector3 oldPos = new Vector3();
  	Quaternion oldRot = new Quaternion();
  	float oldDist = 0;
  	/// <summary>
  	/// Camera and targeting state: prevTarget, selTarget and nextTarget walk through enemy ships
  	/// while a ship group picks a target, and currentInterest is the ship the camera follows.
  	/// </summary>
  	private ShipAI prevTarget;
  	private ShipAI selTarget;
  	private ShipAI nextTarget;
  	private ShipAI currentInterest;
  	
  	/// <summary>
  	/// Set to 1 every frame a group is picking a target and lowered each Update; while positive,
  	/// the follow camera snaps its LookAt instead of easing it.
  	/// </summary>
  	private float snaptime;
  	
  	/// <summary>
  	/// Phase for the bob and blink of selectable hexes; grows at 10 per second during our move.
  	/// </summary>
  	private float cardJiggle;
  	
	/// <summary>
	/// Neighbour hex ids for each hex; a null entry marks a hex that is not part of the board, so
	/// it is hidden and never selectable.
	/// </summary>
	private int[][] cardConnections;
  	
	private int battleGround = 0;
	private int battleCard = 0;
	
	/// <summary>
	/// Total ShipAI armour per ShipAI side at fight start; the damage step divides surviving armour
	/// by it.
	/// </summary>
	private float[] totalStartingArmour;
	
	/// <summary>
	/// Seconds since the fight was found over; resolution runs once it passes 2, then it is set to
	/// -60 so the same fight is not resolved twice.
	/// </summary>
	private float endCounter = 0;
	
	/// <summary>
	/// Point between the two sides of the engagement; startBattle turns each spawning hex toward
	/// it.
	/// </summary>
	private Vector3 battleCentre = new Vector3();
	
	/// <summary>
	/// One slot per local selected hex, holding the card id drawn on that group's button; canAct
	/// turns false once MoveCamera finds no living ship in the group. Slots for selected hexes
	/// without a card stay at card 0 with canAct false.
	/// </summary>
	private int[] shipGroups;
  	private bool[] canAct;
  	
  	private float flasher;
  	/// <summary>
  	/// Countdown before the AI acts; when it reaches zero, aiAction 1 starts an AI fight and 2 ends
  	/// the AI turn. battleHasEnded returns 0 while it is positive.
  	/// </summary>
  	private float aiDelayer;
  	private int aiAction;
  	/// <summary>
  	/// Seconds during which Update does nothing after an RPC is sent; playMerc and ReSetupBattle
  	/// reset it to 0.
  	/// </summary>
  	private float waitForResponse;
  	/// <summary>
  	/// Set when the AI placed a card this turn and cleared when our move runs; read by the AI's
  	/// attack decision against NPC targets.
  	/// </summary>
  	private bool aiPlaced;
  	/// <summary>
  	/// Count of pending effects (indicator coroutines and energy balls); both move phases return
  	/// early while it is above 0.
  	/// </summary>
  	private int poppingTiles;
  	/// <summary>
  	/// Time before finishBattle may be called again once a battle is over; each call sets it to 50.
  	/// </summary>
  	private float bedelay;
  	/// <summary>
  	/// Cost of the chosen card as computed when it was clicked in renderHand or renderMercs; the
  	/// local play pays exactly this.
  	/// </summary>
  	private int selCardEnergy;
  	/// <summary>
  	/// Grows from 0 to 1 after a card is chosen and enlarges the chosen card.
  	/// </summary>
  	private float cardScale;
  	/// <summary>
  	/// When set, the hand column lists mercenaries and selectedCard indexes them.
  	/// </summary>
  	private bool mercMode;
  	private Vector2 mercPos;
  	/// <summary>
  	/// Cost of the chosen card, recomputed each GUI pass and 0 when none; sets how many energy
  	/// balls circle the energy box.
  	/// </summary>
  	private int playedCardEnergy;
  	/// <summary>
  	/// Index into shipGroups of the group picking a target, or -1. While set, fight time runs at
  	/// 0.1 speed and the camera frames the group and its target.
  	/// </summary>
  	private int selectedGroup;
  	/// <summary>
  	/// Non-null only after setupBattle, that is in server battles; its null test picks local
  	/// simulation in battleHasEnded, startBattle, the fight end and the end-turn button.
  	/// </summary>
  	private BattlePlayerClient[] battlePlayers;
  	private int battleMode = -1;
  	/// <summary>
  	/// Cleared for grids larger than 2; hex labels then show an icon instead of condition text.
  	/// </summary>
  	private bool zoomedIn = true;
		
	/// <summary>
	/// Two modes. With a group selected it frames the group's first living ship against selTarget
	/// and eases there quickly; otherwise it follows currentInterest and that ship's own target at
	/// a slower rate.
	/// </summary>
	private void MoveCamera()
	{
		ShipAI s=null;
		if (selectedGroup!=-1)
		{
			prevTarget=null;
			nextTarget=null;
			ShipAI previous=null;
			bool next=false;
			
			// Enemy candidates are ships with shipGroup -1. The loop keeps selTarget (the first
			// candidate when none), the candidate before it as prevTarget and the one after as
			// nextTarget; nextTarget starts as the first candidate, so it wraps when selTarget is
			// last.
			foreach (ShipAI t in getShips())
			{
				if (t.shipGroup==selectedGroup && s==null && t.armour>0)
				{
					currentInterest = t;
					s = t;
				}
				if (t.shipGroup==-1)
				{
					if (nextTarget==null)
						nextTarget = t;
					if (next)
					{
						next=false;
						nextTarget = t;
					}
					if ((selTarget==null)||(t==selTarget))
					{
						prevTarget=previous;
						next = true;
						selTarget = t;
					}
					previous = t;
				}
			}
			// No living ship left in the group: mark it unable to act, and OnGUI then drops the
			// selection.
			if (s==null)
			{
				canAct[selectedGroup] = false;
				return;
			}
			// selTarget was the first candidate, so prevTarget wraps to the last one.
			if (prevTarget==null)
				prevTarget=previous;
			Vector3 midpoint = (s.transform.position + selTarget.transform.position) * 0.5f;
			float dist = (s.transform.position - selTarget.transform.position).magnitude;
			Vector3 viewV = cam.transform.position - midpoint;
			// Distance at which two points dist apart span the camera's field of view, from the
			// chord rule dist² = 2r²(1 − cos fov). With a 60 degree view and dist 50, cos is 0.5
			// and r is 50; r never drops below 25.
			float viewDist = Mathf.Sqrt(dist*dist/(2f*(1f  - Mathf.Cos (cam.fieldOfView*Mathf.PI/180f))));
			if (viewDist<25)
				viewDist = 25;
			viewV = viewV.normalized*viewDist;
			// Halfway between that framing point and the ship itself, lifted along the ship's up
			// axis by twice its footprint.
			Vector3 viewPos = (midpoint + viewV)/2f+s.transform.position/2f + s.transform.up * s.getFootPrint() * 2;
			cam.transform.position = Vector3.Slerp (cam.transform.position,viewPos, Time.deltaTime * 10);
			Quaternion oldRotation = cam.transform.rotation;
			cam.transform.LookAt(midpoint);
			cam.transform.rotation = Quaternion.Slerp (oldRotation, cam.transform.rotation,Time.deltaTime * 10);
			snaptime = 1;
			return;
		}
		if (currentInterest==null)
		{
			// Pick a random local ship above its flee armour: the first qualifying ship is taken
			// and each later one replaces it with chance 3 in 10.
			System.Random r = new System.Random();
			foreach (ShipAI t in getShips())
			{
				if (t.side==LocalFleet && t.armour > t.fleeArmour)
				{
					if (s==null || r.Next(10)<3)
						s = t;
				}
			}
			if (s!=null)
				currentInterest = s;
		}
		else
		{
			// Stop following a ship once its armour falls to its flee level; a new one is picked
			// next frame.
			s = currentInterest;
			if (s.armour<=s.fleeArmour)
				currentInterest = null;
		}
		if (s!=null)
		{
			
			if (s.target != null)
			{
				Vector3 midpoint = (s.transform.position + s.target.transform.position) * 0.5f;
				float dist = (s.transform.position - s.target.transform.position).magnitude;
				Vector3 viewV = cam.transform.position - midpoint;
				float viewDist = Mathf.Sqrt(dist*dist/(2f*(1f  - Mathf.Cos (cam.fieldOfView*Mathf.PI/180f))));
				if (viewDist<25)
					viewDist = 25;
				viewV = viewV.normalized*viewDist;
				Vector3 viewPos = (midpoint + viewV)/2f+s.transform.position/2f + s.transform.up * s.getFootPrint() * 2;
				cam.transform.position = Vector3.Slerp (cam.transform.position,viewPos, Time.deltaTime);
				
				// Right after targeting mode the view snaps to the midpoint; after that it eases
				// at the slower rate.
				if (snaptime>0)
					cam.transform.LookAt(midpoint);
				else
				{ 
					Quaternion oldRotation = cam.transform.rotation;
					cam.transform.LookAt(midpoint);
					cam.transform.rotation = Quaternion.Slerp (oldRotation, cam.transform.rotation,Time.deltaTime);
				}
			}
		}
  	}
	
	/// <summary>
	/// Counts turn changes in nextTurn; battleHasEnded reports no winner before 2.
	/// </summary>
	private int gameTurn = 0;
	
	private bool haveSelFriend(int hex, int side)
	{
		if (cardConnections[hex]==null)
			return false;
	
		for(int a=0; a<cardConnections[hex].Length; a++)
		{
			if (battleGridControl[cardConnections[hex][a]]==side)
				return true;
		}
		return false;
	}
	
	/// <summary>
	/// True when the hex is an owned empty hex of side, or when any neighbour holds a card of side.
	/// Owned empty neighbours do not count, so a base hex lets cards go on itself but not next to
	/// it.
	/// </summary>
	private bool haveFriend(int hex, int side)
	{
		if (battleGridControl[hex]==side && battleGridCards[hex]==-1)
			return true;
		
		if (cardConnections[hex]==null)
			return false;
	
		for(int a=0; a<cardConnections[hex].Length; a++)
		{
			if (battleGridControl[cardConnections[hex][a]]==side && battleGridCards[cardConnections[hex][a]]!=-1)
				return true;
		}
		return false;
	}
	/// <summary>
	/// Spawns ships for every selected hex and enters the fight: side 1 gives OUR_BATTLE, side 2
	/// AI_BATTLE.
	/// </summary>
	private void startBattle(int side)
	{
		selectedGroup=-1;
		if (side==1)
			battleMode = OUR_BATTLE;
		if (side==2)
			battleMode = AI_BATTLE;
		totalStartingArmour = new float[2];
		int c=0;
		// Per owner value 0 to 2, bit 512 is set if any selected hex of that owner has it; the bit
		// then goes to every ship of that side as a bonus.
		int[] overloads = new int[3];
		for (int a=0; a<battleGridSelected.Length; a++)
		{
			if (battleGridSelected[a])
			{
				overloads[battleGridControl[a]]|=battleGridSpecials[a]&512;
				if (battleGridControl[a]==LocalFleet+1)
					c++;
			}
		}
		// Sized by local selected hexes, including any without a card, which leave their slot
		// unused.
		shipGroups = new int[c];
		canAct = new bool[c];
		
		c=0;
		for (int a=0; a<battleGridSelected.Length; a++)
			if (battleGridSelected[a])
			{
				int hexId = a;
				if (battleGridCards[hexId]!=-1)
				{
					// The hex transform is the spawn anchor, so it faces battleCentre while ships
					// are created and is reset afterwards.
					hexes[hexId].transform.LookAt(battleCentre);
					// Armour ratio is the defence strength capped at 10, so a strength 15 hex
					// fights like a full one; PlayAiCard also uses it to thin out small ships.
					int ratio = battleGridDefenceStrength[hexId];
					if (ratio>10)
						ratio=10;
					int shipAiGroup = -1;
					if ( battleGridControl[a]==LocalFleet+1)
					{
						shipAiGroup = c;
						shipGroups[c] = battleGridCards[a];
						canAct[c++] = true;
					}
					// Local play passes a bool for the enemy side; server battles pass the player
					// index control-1, which becomes the ShipAI side.
					if (battlePlayers==null)
						PlayAiCard(battleGridCards[hexId],hexes[hexId].transform,battleGridControl[hexId]==2,ratio,a,overloads[battleGridControl[hexId]],shipAiGroup);
					else
						PlayBattlePlayerCard(battleGridCards[hexId],hexes[hexId].transform,battleGridControl[hexId]-1,ratio,a,overloads[battleGridControl[hexId]],shipAiGroup);
					hexes[hexId].transform.rotation = Quaternion.identity;
				}
			}
			
		// Armour is totalled by ShipAI side after every ship exists; the damage step compares
		// surviving armour against it.
		foreach (ShipAI t in transform.GetComponentsInChildren<ShipAI>())
			totalStartingArmour[t.side]+=t.armour;
		battleTimer =60;
	}
	
	/// <summary>
	/// With a card chosen, decides whether the card may go on hexId for side; otherwise whether
	/// hexId may join the engagement selection or be a move target. Hexes off the board never
	/// qualify.
	/// </summary>
	private bool selectable(int hexId, int side)
	{
		if (cardConnections[hexId]==null)
			return false;
		if (selectedCard!=-1) {
			if (side==LocalFleet+1 && !mercMode) {
				// Hand entries pack the component id as value/32 and the style as value&7.
				int componentId = fleetDecks[LocalFleet].getHand () [selectedCard] / 32;
				// Component ids 59 and 60 may target any board hex. Ids 61 to 65 need one of
				// side's card hexes: 61 only below strength 10, and 62 to 65 only if the hex lacks
				// bit 1, 32, 8 or 4 respectively. 66 needs a card hex held by the other side. Any
				// other special component never qualifies, and in mercMode these checks are
				// skipped.
				if (componentId == 59)
					return true;
				if (componentId == 60)
					return true;
				
				if (battleGridCards [hexId] != -1) {
					if (componentId == 61 && battleGridControl [hexId] == side && battleGridDefenceStrength [hexId] < 10)
						return true;
					if (componentId == 62 && battleGridControl [hexId] == side && (battleGridSpecials [hexId] & 1) != 1)
						return true;
					if (componentId == 63 && battleGridControl [hexId] == side && (battleGridSpecials [hexId] & 32) != 32)
						return true;
					if (componentId == 64 && battleGridControl [hexId] == side && (battleGridSpecials [hexId] & 8) != 8)
						return true;
					if (componentId == 65 && battleGridControl [hexId] == side && (battleGridSpecials [hexId] & 4) != 4)
						return true;
					if (componentId == 66 && battleGridControl [hexId] != side && battleGridControl [hexId] != 0)
						return true;
				}
				
				
				if (FleetComponentClient.getComponent (componentId).componentSpecial)
					return false;
			}
			// Normal cards go on side's own empty hexes, or on neutral hexes next to one of side's
			// cards.
			if (battleGridControl[hexId] == side && battleGridCards[hexId]==-1)  
				return true;
			return haveFriend(hexId,side) && battleGridControl[hexId]==0;
		}
		
		//Player is attempting to select a card;
		if (battleGridSelected[hexId])
			return false;
		
		// Owned empty hexes hold no ships, so they cannot join a fight.
		if (battleGridCards[hexId]==-1 && battleGridControl[hexId]!=0)
			return false;
		
		
		int selectedHexesOurs=0;
		int selectedHexesTheirs=0;
		bool canReachEmpty = false;
		for (int a=0; a<battleGridSelected.Length; a++)
		{
			if (battleGridSelected[a])
			{
				if (battleGridControl[a]==side)
					selectedHexesOurs++;
				else if (battleGridControl[a]>0)
						selectedHexesTheirs++;
			}
			if (battleGridControl[a]==0 && haveFriend(a,side))
				canReachEmpty = true;
		}
		
		// At most 5 hexes per side may be selected.
		if (selectedHexesOurs>=5 && battleGridControl[hexId]==side)
			return false;
		if (selectedHexesTheirs>=5 && battleGridControl[hexId]!=side)
			return false;
		
		// First pick. For side 1, an enemy hex next to our card or our hex next to an enemy card
		// starts a fight, and our hex away from enemy cards starts a move when some neutral hex is
		// reachable. Side 2 has the attack pick, and the move pick only in server battles.
		if (selectedHexesOurs==0 && selectedHexesTheirs==0)
		{
			if (battleGridControl[hexId]==0)
				return false;
			
			if (battleGridControl[hexId]==-1)
				return false;
				
			if (side==1)
			{
				if (battleGridControl[hexId]==2 && haveFriend(hexId,1))
					return true;
				
				if (battleGridControl[hexId]==1 && !haveFriend(hexId,2) && canReachEmpty)
					return true;
					
				if (battleGridControl[hexId]==1 && haveFriend(hexId,2))
					return true;
			}
			else
			{
				if (battleGridControl[hexId]==1 && haveFriend(hexId,2))
					return true;
					
				if (battleId>=0 && battleGridControl[hexId]==2 && !haveFriend(hexId,1) && canReachEmpty)
					return true;
			}
			
		}
		else if (selectedHexesTheirs>0)
		{
			if (battleGridControl[hexId]==0)
				return false;
			foreach (int a in cardConnections[hexId])	
				if (battleGridSelected[a])
					return true;
		}
		else if (side==1 || battleId>=0)
		{
			//selecting move
			if (battleGridControl[hexId]==0 && haveFriend(hexId,side) && moveHex!=-1 && !haveFriend(moveHex,3-side))
				return true;
			if (side==1)	
			{
				if (battleGridControl[hexId]==2 && haveFriend(hexId,1))
					return true;
					
				if (battleGridControl[hexId]==1 && !haveFriend(hexId,2) && canReachEmpty)
					return true;
			}
			else
			{
				if (battleGridControl[hexId]==1 && haveFriend(hexId,2))
					return true;
					
				if (battleId>=0 && battleGridControl[hexId]==2 && !haveFriend(hexId,1) && canReachEmpty)
					return true;
			}
		}
		return false;
	}
	
	/// <summary>
	/// Looks up the reinforceCost of component card/32; the AI sums it to weigh each side's
	/// selected hexes.
	/// </summary>
	private int hexStrength(int card)
	{
		return FleetComponentClient.getComponent(card/32).reinforceCost;
	}
  	
  	/// <summary>
  	/// Per frame, shows each hex's owner colour, strength arrows, selection markers and bobbing,
  	/// then eases the camera toward the grid view.
  	/// </summary>
  	public void RenderHexContents()
  	{
		int possibleSources =0;
		int importantHexCount=0;
		Transform singleSource =null;
		// With exactly one of our hexes selected and nothing else, neutral targets get an arrow
		// marker aimed at that hex to show a move.
		for (int a=0; a<hexes.Length; a++)
		{
			if (battleGridSelected[a])
			{
				if (battleGridControl[a]==LocalFleet+1)
				{
					possibleSources++;
					singleSource = hexes[a].transform;
				}
				if (battleGridControl[a]!=LocalFleet+1)
					importantHexCount++;
			}
		}
	
  		for (int a=0; a<hexes.Length; a++)
  		if (hexes[a]!=null)
  		{
  			if (cardConnections[a]==null)
  			{
  				hexes[a].renderer.enabled=false;
  				foreach (Renderer t in hexes[a].GetComponent<HexScript>().hpArrows)
  					t.enabled = false;
  			}
  			else
  			{
	  			hexes[a].renderer.enabled=true;
	  			if (battleGridControl[a]==0 || battleGridCards[a]==-1)
	  				foreach (Renderer t in hexes[a].GetComponent<HexScript>().hpArrows)
	  					t.enabled = false;
	  			else
	  			{
	  				// Eight arrows; arrow b is lit while b < strength-1, so strength 5 lights 4
	  				// arrows and 9 or more lights all 8.
	  				for (int b=0; b<8; b++)
	  				{
	  					Renderer other = hexes[a].GetComponent<HexScript>().hpArrows[b];
	  					other.enabled = true;
	  					if (b<battleGridDefenceStrength[a]-1)
	  						other.material = hexMaterials[battleGridControl[a]+3];
	  					else
	  						other.material = hexMaterials[3];
	  				}
	  			}
  				hexes[a].renderer.material = hexMaterials[battleGridControl[a]];
  				if (selectable(a, LocalFleet+1))
  				{
  					if (possibleSources==1&&importantHexCount==0 && battleGridControl[a]<=0)
  					{
  						hexes[a].GetComponent<HexScript>().selectionTransform.LookAt(singleSource.position,Vector3.up);
						hexes[a].GetComponent<HexScript>().selectionRenderer.sharedMaterial = hexMaterials[7];
						hexes[a].GetComponent<HexScript>().selectionRenderer.enabled =Mathf.Sin(cardJiggle)>0;
  					}
  					else
  					{
  						hexes[a].GetComponent<HexScript>().selectionTransform.rotation = Quaternion.identity;
  						hexes[a].GetComponent<HexScript>().selectionRenderer.sharedMaterial = hexMaterials[6];
  						hexes[a].GetComponent<HexScript>().selectionRenderer.enabled =Mathf.Sin(cardJiggle)>0;
  					}
  					hexes[a].transform.position = hexStartPositions[a]+Vector3.up*Mathf.Sin(cardJiggle)*2.5f;
  				}
  				else
  				{
  					hexes[a].GetComponent<HexScript>().selectionRenderer.enabled = false;
  					hexes[a].transform.position = hexStartPositions[a];
  				}
  				// Selected hexes sink and flash material 0 for the first half of every second.
  				if (battleGridSelected[a])
  				{
  					if (flasher<0.5f)
  						hexes[a].renderer.material = hexMaterials[0];
  					hexes[a].transform.position = hexStartPositions[a]-Vector3.up*2.5f;
  				}
  			}
  		}
  		// During setup the camera eases 20 times slower, giving a slow opening glide.
  		if (battleMode == HEX_SPACE_SETUP)
		cam.transform.position = Vector3.Slerp (cam.transform.position,gridCamera.position,Time.deltaTime*0.05f);
		else
		cam.transform.position = Vector3.Slerp (cam.transform.position,gridCamera.position,Time.deltaTime);
		if (battleMode == HEX_SPACE_SETUP)
		cam.transform.rotation = Quaternion.Slerp (cam.transform.rotation,gridCamera.rotation,Time.deltaTime*0.05f);
		else
		cam.transform.rotation = Quaternion.Slerp (cam.transform.rotation,gridCamera.rotation,Time.deltaTime);
  	}
  	
  	/// <summary>
  	/// Pause before doSetup's next step; setOpponentForPvE sets it to 2.5.
  	/// </summary>
  	private float setupDelay = 0;
  	
  	/// <summary>
  	/// Setup animation driven from Update: after the initial pause it creates one missing hex every
  	/// half second. Once all exist, it flashes every owned hex and opens the boost popup for RAID
  	/// or RANKED, or starts our move.
  	/// </summary>
  	private void doSetup()
  	{
  		if (setupDelay>0)
  		{
  			setupDelay-=Time.deltaTime;
  			return;
  		}
  		setupDelay+=0.5f;
  		for (int a=0;a<hexes.Length; a++)
  			if (hexes[a]==null)
  			{
  				GameObject newHex = (GameObject)Instantiate(hex,hexStartPositions[a],Quaternion.identity);
  				newHex.transform.parent = transform;
  				hexes[a] = newHex;
  				newHex = (GameObject)Instantiate(hexFlash,hexStartPositions[a],Quaternion.identity);
  				newHex.transform.parent = transform;
  				newHex.renderer.material = hexMaterials[battleGridControl[a]];
			    Destroy (newHex,1.5f);
  				return;
  			}
  		
		for (int a=0; a<hexes.Length; a++)
  			if (battleGridControl[a]!=0)
  			{
  				GameObject newHex = (GameObject)Instantiate(hexFlash,hexStartPositions[a],Quaternion.identity);
  				newHex.transform.parent = transform;
  				newHex.renderer.material = hexMaterials[battleGridControl[a]];
			    Destroy (newHex,1.5f);
  			}
  		if (BattleStyle == RAID || BattleStyle == RANKED)
	  	{
	  		BattleBoostPopup.Clear();
	  		battleMode = RAID_PRE_START;
  		}
  		else
  			battleMode = OUR_MOVE;
  	}
  	private void AddEnergyBall(Vector2 start, Vector3 end, int count)
  	{
  		// WorldToScreenPoint measures y from the bottom and GUI from the top, hence the flip.
  		Vector3 tpos = cam.WorldToScreenPoint(end);
  		Vector2 target = new Vector2(tpos.x, Screen.height-tpos.y);
		AddEnergyBall(start, target, count);
  	}
  	private void AddEnergyBall(Vector2 start, Vector2 target, int count)
  	{
  		// Converts screen pixels to the unscaled GUI space that the GUI matrix scales up. Each
  		// ball waits count*0.125 seconds, so the ball with count 3 leaves 0.375 seconds after the
  		// first.
  		target = new Vector2(target.x * GameCore.originalWidth/Screen.width, target.y * GameCore.originalHeight/Screen.height);
  		poppingTiles++;
  		EnergyBall newBall = new EnergyBall();
  		newBall.delay = count * 0.125f;
  		newBall.position = start;
  		newBall.destination = target;
  		energyBalls.Add(newBall);
  	}
  	
  	void Update()
  	{
  		// Finished balls are collected first and removed afterwards, since the list cannot change
  		// while it is being enumerated.
  		List<EnergyBall> dones = new List<EnergyBall>();
  		foreach (EnergyBall eb in energyBalls)
  		{
  			if (eb.Move())
  			{
  				dones.Add(eb);
  			}
  		}
  		foreach(EnergyBall eb in dones)
  		{
  			energyBalls.Remove(eb);
  			poppingTiles--;
  		}
  		mercenaryArea.updateScroll(Time.deltaTime);
   		snaptime-=Time.deltaTime;
  		
  		
  		// Tutorial states 0 to 2 show a message and return before any game logic, so the battle
  		// stays paused until the tutorial moves on; state 0 is skipped for alliance fights.
  		if (TutorialRenderer.tutorialState == 0 && !allianceBattle)
  		{
			TutorialRenderer.setTutorial(3, 0,
				Text.tutorialText[15], true);
			return;
  		}
  		
  		if (TutorialRenderer.tutorialState == 1)
  		{
			TutorialRenderer.setTutorial(3, 0,
			Text.tutorialText[16], true);
			return;
  		}
  		
  		if (TutorialRenderer.tutorialState == 2)
  		{
			TutorialRenderer.setTutorial(3, 0,
			Text.tutorialText[17], true);
			return;
  		}
  		// These flags are reset each frame, and the tutorial branches below switch parts of the
  		// GUI off for that frame.
  		showPlayers = true;
  		showCombat = true;

  		// The setup animation skips the later tutorial steps and all turn logic.
  		if (battleMode == HEX_SPACE_SETUP)
  		{
  			doSetup();
  			RenderHexContents();
  			return;
  		}
  		
  		if (TutorialRenderer.tutorialState == 3)
  		{
  			showPlayers=false;
			TutorialRenderer.setTutorial(5, 2,
			Text.tutorialText[18], true);
			RenderHexContents();
			return;
  		}
  		
  		if (TutorialRenderer.tutorialState == 4)
  		{
  			showPlayers=false;
			TutorialRenderer.setTutorial(5, 2,
			Text.tutorialText[19]);
			if (battleMode!=OUR_MOVE)
				TutorialRenderer.clearTutorial();
  		}
  		
  		if (battleMode == OUR_MOVE && TutorialRenderer.tutorialState == 5)
  		{
  			showPlayers=false;
			TutorialRenderer.setTutorial(5, 2,
			Text.tutorialText[20]);
			// Later tutorial steps watch specific hexes by grid coordinates and clear their
			// message once the expected selection, capture or mode change has happened.
			if (battleGridSelected[builder.getHexId(-1,1)])
				TutorialRenderer.clearTutorial();
  		}
  		if (TutorialRenderer.tutorialState == 6)
  		{
  			showPlayers=false;
			TutorialRenderer.setTutorial(5, 2,
			Text.tutorialText[21]);
			if (battleGridSelected[builder.getHexId(-1,0)] || battleGridSelected[builder.getHexId(-2,1)])
				TutorialRenderer.clearTutorial();
  		}
  		
  		if (TutorialRenderer.tutorialState == 7)
  		{
  			showPlayers=false;
			TutorialRenderer.setTutorial(5, 2,
			Text.tutorialText[22]);
			if (battleMode == OUR_BATTLE)
				TutorialRenderer.clearTutorial();
  		}
  		
  		if (TutorialRenderer.tutorialState == 8)
  		{
  			showPlayers=false;
  		}
  		if (battleMode == OUR_MOVE && TutorialRenderer.tutorialState == 8)
  		{
			TutorialRenderer.setTutorial(3, 2,
			Text.tutorialText[23]);
			if (battleGridControl[builder.getHexId(1,0)]==1 || battleGridControl[builder.getHexId(-1,2)]==1)
				TutorialRenderer.clearTutorial();
  		}
  		
  		showInfo = true;
  		
  		if (TutorialRenderer.tutorialState == 9)
  		{
  			showInfo = false;
  			showCombat = false;
  			showPlayers=false;
			TutorialRenderer.setTutorial(3, 0,
			Text.tutorialText[24], true);
			RenderHexContents();
			return;
  		}
  		
  		if (TutorialRenderer.tutorialState == 10)
  		{
  			showInfo = false;
  			showCombat = false;
  			showPlayers=false;
			TutorialRenderer.setTutorial(3, 0,
			Text.tutorialText[25]);
			if (battleGridSelected[builder.getHexId(1,1)] && battleGridSelected[builder.getHexId(0,2)])
				TutorialRenderer.clearTutorial();
  		}
  		
  		
  		if (TutorialRenderer.tutorialState == 11)
  		{
  			showInfo = false;
  			showCombat = false;
  			showPlayers=false;
			TutorialRenderer.setTutorial(3, 0,
			Text.tutorialText[26]);
			if (battleGridSelected[builder.getHexId(1,0)] || battleGridSelected[builder.getHexId(-1,2)])
				TutorialRenderer.clearTutorial();
  		}
  		
  		
  		if (TutorialRenderer.tutorialState == 12)
  		{
  			showInfo = true;
  			showPlayers=false;
			TutorialRenderer.setTutorial(3, 2,
			Text.tutorialText[27]);
			if (battleMode == OUR_BATTLE)
				TutorialRenderer.clearTutorial();
  		}
  		
  		else if (TutorialRenderer.tutorialState == 13)
  		{
  			if (battleMode == AI_MOVE)
  			{
  			showPlayers=false;
			TutorialRenderer.setTutorial(5, 0,
				Text.tutorialText[28], true);
			RenderHexContents();
			return;
			}
  		}
  		if (TutorialRenderer.tutorialState == 21)
  		{
  			if (battleMode != HEX_SPACE_SETUP)
  			{
	  			showPlayers=false;
				TutorialRenderer.setTutorial(5, 0,
				Text.tutorialText[29], true);
			}
  		}
  		
  		if (TutorialRenderer.tutorialState == 22)
  		{
  			showPlayers = false;
			TutorialRenderer.setTutorial(5, 0,
			Text.tutorialText[30], true);
  		}
  		
  		// showHand and showflee are never reset here, so once the tutorial passes these points
  		// they stay on.
  		if (TutorialRenderer.tutorialState >=14)
			showHand = true;
  		if (TutorialRenderer.tutorialState>22)
	  		showflee = true;
  		
  		if (TutorialRenderer.tutorialState == 33)
  		{
  			showPlayers = false;
			TutorialRenderer.setTutorial(3, 2,new string[]{
			Text.tutorialText[31],
			Text.arenaText[0]}
			, true);
  		}
  		if (TutorialRenderer.tutorialState == 39)
  		{
  			showPlayers = false;
			TutorialRenderer.setTutorial(3, 0,new string[]{
			Text.tutorialText[32],
			Text.arenaText[1],
			Text.arenaText[2]}, true);
  		}
  		
  		// Blocks all further logic, including hex rendering, while a server reply is awaited.
  		if (waitForResponse>0)
  		{
  			waitForResponse-=Time.deltaTime;
  			return;
  		}
  		// flasher cycles from 0 to 1 each second and drives the flashing of selected hexes.
  		flasher+=Time.deltaTime;
  		if (flasher>1f)
  			flasher-=1f;
  	
  	
  		inst = this;
  		
	  	// The other player's turn only renders the grid; in the shown code only setupBattle leaves
	  	// this mode.
	  	if (battleMode==WAITING_FOR_TURN)
	  	{
	  		RenderHexContents();
	  		if (poppingTiles>0)
  				return;
	  	}
  		if (battleMode == OUR_MOVE)
  		{
  			aiPlaced = false;
  			Time.timeScale = 2;
  			// Calls finishBattle once and then waits 50 seconds of game time before calling it
  			// again.
  			if (battleHasEnded()>0)
  			{
  				if (bedelay<=0)
  				{
  					bedelay = 50;
					GameCore.inst.finishBattle(BattleStyle);	
					return;
				}
  				bedelay-=Time.deltaTime;
  			
  			}
  			//Check for selected card
  			int bestHex = -1;
  			float bestMatch = 100f;
  			cardJiggle+= Time.deltaTime * 10f;
  			//move the card
  			if (selectedCard!=-1)
  			{
  				moveHex = -1;
  				for (int a=0; a<battleGridSelected.Length; a++)
  					battleGridSelected[a] = false;
  					
  				cardScale+= Time.deltaTime * 10f;
  				if (cardScale>1)
  					cardScale = 1;
  					
				// Mouse position in unscaled GUI units; clicks over the card column on the left,
				// one card width plus an eighth, are ignored.
				Vector3 mos = Input.mousePosition/GameCore.guiScaling.x;
				int h = GameCore.originalHeight/5;
				if (h>GameCore.originalWidth/7)
					h = GameCore.originalWidth/7;
  				if (mos.x>h+h/8)
  				for (int a=0; a<hexes.Length; a++)
  				{
  					// The hex whose centre is nearest the mouse wins, and only within 100 GUI
  					// units.
  					Vector3 screenPosition = cam.WorldToScreenPoint(hexStartPositions[a])/GameCore.guiScaling.x;
  					Vector2 match = new Vector2(mos.x-screenPosition.x, mos.y-screenPosition.y);
  					if (match.magnitude<bestMatch)
  					{
  						bestMatch = match.magnitude;
  						bestHex = a;
  					}
  						
  				}
  				if (bestHex!=-1 && Input.GetMouseButtonDown(0) && selectable(bestHex, LocalFleet+1))
  				{
  					Gfx.inst.SelectHex();
  					// Mercenaries are counted in list order among those with lastTimeUsed in the
  					// past, the same order renderMercs shows first, so selectedCard maps back to
  					// the right one.
  					if (mercMode)
  					{
  						int c=0;
						MercDataClient use = null;
  						foreach (MercDataClient m in UserPlayer.MERCENARIES)
						{
							if (m.lastTimeUsed < GameCore.TimeNowCLIENT)
							{
	  							if (selectedCard == c)
								{
									use = m;
								}
								c++;
							}
						}
						if (use!=null)
						{
							// Only the RPC is sent; input stays blocked for up to 60 seconds until
							// playMerc clears the wait.
							waitForResponse = 60;
							GameCore.inst.networkView.RPC("playMercInBattle",GameCore.inst.sendMode,
								use.id.ToString(),
								bestHex,
								battleId.ToString());
							selectedCard = -1;
						}
						
  					}
  					else if (battleId>-1)
  					{
  						// In a server battle the card is only sent; nothing is placed locally.
  						waitForResponse = 60;
  						int c = selectedCard;
  						selectedCard=-1;
  						GameCore.inst.networkView.RPC("PlayCard",GameCore.inst.sendMode,c,bestHex,battleId.ToString());
  					}
  					else
  					{
  						// Local play always acts as deck 0 and side 1, since LocalFleet stays 0
  						// outside server battles.
  						int c = fleetDecks[0].removeCardFromHand(selectedCard);
  						float oldEnergy = fleetDecks[0].reinforceEnergy;
  						// Pay the cost; a shortfall goes to the AI deck, so energy 1 and cost 3
  						// leaves ours at 0 and adds 2 to theirs.
  						fleetDecks[0].reinforceEnergy-=selCardEnergy;
  						if (fleetDecks[0].reinforceEnergy<0)
  						{
  							fleetDecks[1].reinforceEnergy-=fleetDecks[0].reinforceEnergy;
  							fleetDecks[0].reinforceEnergy=0;
  						}
  						int strength = 10;
  						int style = c & 7;
  						// Styles with the lowest bit set give a stronger hex, 15 for us; the AI
  						// gets 20 for the same styles.
  						if (style==1 || style==3 || style==5 || style ==7)
  							strength = 15;
  						
  						int cardId = c / 32;
  						
  						if (!FleetComponentClient.getComponent(cardId).componentSpecial)
  						{
  							if (playedCardEnergy>0)
  							{
	  							int ball = 0;
	  							// Balls fly from the ring around the energy box; as many as the
	  							// old energy covered go to the hex, the rest to the top right
	  							// corner.
	  							foreach (Vector2 pos in getEnergyBallPositions())
  								{
  									if (ball<oldEnergy)
  									{
  										AddEnergyBall(pos, hexes[bestHex].transform.position,ball++);
									}
	  								else
									{
  										AddEnergyBall(pos, new Vector2(Screen.width-50,50),ball++);
									}
								}
							}
	  						if (selCardEnergy>0)
	  						{
								StartCoroutine(effectIndicator(bestHex,0.1f,
									Text.energyUse.Replace("%1", selCardEnergy.ToString())));
								// Every indicator coroutine adds to poppingTiles here and
								// subtracts when it fires, so the turn waits until all have shown.
								poppingTiles++;
							}
							else
							{	
								StartCoroutine(effectIndicator(bestHex,0.1f,
									Text.energyGain.Replace("%1", (-selCardEnergy).ToString())));
								poppingTiles++;
							}
							
							StartCoroutine(effectIndicator(bestHex,1f,
								FleetComponentClient.getComponent(cardId).componentName));
							poppingTiles++;
  						
  							// A normal card replaces whatever the hex held and makes it ours.
  							battleGridCards[bestHex] = cardId;
  							battleGridSpecials[bestHex] = ConfigurationClient.getSpecials (UserPlayer.ChassisDesigns[FleetComponentClient.getComponent(cardId).primaryChassis], style);
  							battleGridMercs[bestHex] = string.Empty;
  							battleGridControl[bestHex] = 1;
  							battleGridDefenceStrength[bestHex] = strength;
  							GameObject newHex = (GameObject)Instantiate(hexFlash,hexes[bestHex].transform.position,hexes[bestHex].transform.rotation);
  							newHex.renderer.material = hexMaterials[1];
						    Destroy (newHex,1.5f);
						}
						else
						{
							bool change = false;
							// Special cards change an existing hex instead of placing ships: 61
							// restores strength 10, 62 to 65 each add one specials bit, and 66
							// halves the hex's strength with a cap of 7.
							if (cardId == 61)
							{
								battleGridDefenceStrength[bestHex]=10;
								change = true;
							}
							if (cardId == 62)
							{
								battleGridSpecials[bestHex] |= 1;
								change = true;
							}
							if (cardId == 63)
							{
								battleGridSpecials[bestHex] |= 32;
								change = true;
							}
							if (cardId == 64)
							{
								battleGridSpecials[bestHex] |= 8;
								change = true;
							}
							if (cardId == 65)
							{
								battleGridSpecials[bestHex] |= 4;
								change = true;
							}
							if (cardId == 66)
							{
								// For 66, strength 10 becomes 5 and 16 becomes 8 and then 7; the
								// indicator shows the loss, here 5 or 9.
								int old = battleGridDefenceStrength[bestHex];
								battleGridDefenceStrength[bestHex]/=2;
								if (battleGridDefenceStrength[bestHex]>7)
									battleGridDefenceStrength[bestHex]=7;
								change = true;
								int newStrength = battleGridDefenceStrength[bestHex];
								StartCoroutine(hexDamageIndicator(bestHex,2f,
									old,old-newStrength));
								poppingTiles++;
							}
							if (change)
							{
								GameObject newHex = (GameObject)Instantiate(hexPop,hexes[bestHex].transform.position,hexes[bestHex].transform.rotation);
							    Destroy (newHex,4f);
							}
							
  							if (selCardEnergy>0)
  							{
								StartCoroutine(effectIndicator(bestHex,0.1f,
									Text.energyUse.Replace("%1", selCardEnergy.ToString())));
								poppingTiles++;
							}
							else
							{	
								StartCoroutine(effectIndicator(bestHex,0.1f,
									Text.energyGain.Replace("%1", (-selCardEnergy).ToString())));
								poppingTiles++;
							}
							StartCoroutine(effectIndicator(bestHex,1f,
								FleetComponentClient.getComponent(cardId).componentName));
							poppingTiles++;
						}
						selectedCard = -1;
						nextTurn();
					}
  				}
  			}
  			else
  			{
				Vector3 mos = Input.mousePosition/GameCore.guiScaling.x;
				// Without a card the column threshold is originalHeight/5, without the width cap
				// used above.
				if (mos.x>GameCore.originalHeight/5)
  					for (int a=0; a<hexes.Length; a++)
  					{
  						Vector3 screenPosition = cam.WorldToScreenPoint(hexStartPositions[a])/GameCore.guiScaling.x;
  						Vector2 match = new Vector2(mos.x-screenPosition.x, mos.y-screenPosition.y);
  						if (match.magnitude<bestMatch)
  						{
  							bestMatch = match.magnitude;
  							bestHex = a;
  						}
  					
  					}
  				if (bestHex!=-1 && Input.GetMouseButtonDown(0) && !battleGridSelected[bestHex] && selectable(bestHex, LocalFleet+1))
  				{
  					// Clicking a selectable neutral hex completes a move from moveHex.
  					if (battleGridControl[bestHex]==0)
  					{
  						Gfx.inst.SelectHex();
  						if (battleId>-1)
  						{
  							waitForResponse = 60;
  							selectedCard=-1;
  							GameCore.inst.networkView.RPC("MoveCard",GameCore.inst.sendMode,moveHex,bestHex,battleId.ToString());
  						}
  						else{
	  					// Moving copies all five hex arrays to the new hex and empties the old
	  					// one. Our energy is set to 0, so nextTurn hands the turn to the AI: a
	  					// local move always ends the turn.
	  					battleGridSelected[bestHex] = false;
	  					battleGridSelected[moveHex] = false;
	  					fleetDecks[0].reinforceEnergy = 0;
	  					battleGridCards[bestHex] = battleGridCards[moveHex];
	  					battleGridSpecials[bestHex] = battleGridSpecials[moveHex];
	  					battleGridMercs[bestHex] = battleGridMercs[moveHex];
	  					battleGridControl[bestHex] = battleGridControl[moveHex];
	  					battleGridDefenceStrength[bestHex] = battleGridDefenceStrength[moveHex];
	  					battleGridCards[moveHex] = -1;
	  					battleGridSpecials[moveHex] = 0;
	  					battleGridMercs[moveHex] = string.Empty;
	  					battleGridControl[moveHex] = 0;
	  					battleGridDefenceStrength[moveHex] = 0;
	  					nextTurn();
	  					}
	  					GameObject newHex = (GameObject)Instantiate(hexPop,hexes[bestHex].transform.position,hexes[bestHex].transform.rotation);
					    Destroy (newHex,4f);
					}
					else
					{	
						Gfx.inst.SelectHex();
						// The previous move source stays selected only if the new hex is an
						// adjacent hex we do not own, which turns the move into an attack from it.
						if (moveHex!=-1)
						{
							bool noOverwrite = false;
							if (battleGridControl[bestHex]!=LocalFleet+1)
							foreach (int t in cardConnections[moveHex])
							{
								if (t==bestHex)
									noOverwrite = true;
							}
							
							if (!noOverwrite)
								battleGridSelected[moveHex] = false;
							moveHex = -1;
						}
						
						battleGridSelected[bestHex] = true;
						// A hex of ours becomes the new move source.
						if (battleGridControl[bestHex]==LocalFleet+1)
							moveHex = bestHex;
						
						// Centre the coming fight between this hex and an opposed neighbour; with
						// several, the last one found wins.
						foreach (int t in cardConnections[bestHex])
						{
							if (battleGridControl[t]!=0 && battleGridControl[t]!=battleGridControl[bestHex])
								battleCentre = (hexes[t].transform.position+hexes[bestHex].transform.position)/2; //centralise the battle
						}
					}
  				}
  			}
  			RenderHexContents();
  			// nextTurn may already have switched to AI_MOVE; returning here keeps the AI from
  			// acting until the indicators have finished.
  			if (poppingTiles>0)
  				return;
  		}
  		
  		if (battleMode == AI_MOVE)
  		{
  			
  			Time.timeScale = 2;
  			// When the battle is over the AI just passes.
  			if (battleHasEnded()>0)
  			{
  				aiAction = 2;
  				fleetDecks[1].reinforceEnergy = 0;
  				if (aiDelayer<=0)
  					aiDelayer = 2;
  			
  			}
  			RenderHexContents();
  			if (poppingTiles>0)
  				return;
  			// Through tutorial state 23 the AI never plays or attacks; it passes after a quarter
  			// second.
  			if (TutorialRenderer.tutorialState <= 23 && aiDelayer<=0)
			{
				aiDelayer = 0.25f;
  				aiAction = 2;
  				fleetDecks[1].reinforceEnergy = 0;
			}
  			
  			
  			// Wait out the delay, then run the queued action: 1 starts the AI fight, 2 ends its
  			// turn.
  			if (aiDelayer>0)
  			{
  				aiDelayer-=Time.deltaTime;
  				if (aiDelayer<=0&&aiAction==1)
	  				startBattle(2);
  				if (aiDelayer<=0&&aiAction==2)
	     			nextTurn(); //Don't play a card
  				return;
  			}
  			// A pass is queued with no delay running; wait one second before it happens.
  			if (aiAction==2)
  			{
	  			aiDelayer = 1;
  				return;
  			}
  		
  			// The AI tries one random hex per frame.
  			int attemptToPlayHex = UnityEngine.Random.Range(0, hexes.Length);
  			
  			// The AI can place on a neutral hex next to one of its cards, or on its own empty hex.
  			bool canPlay = false;
  			if (haveFriend(attemptToPlayHex,2))
  					canPlay=true;
  			if (battleGridControl[attemptToPlayHex]!=0)
  				canPlay = false;
  			if (battleGridControl[attemptToPlayHex]==2 && battleGridCards[attemptToPlayHex]==-1)
  				canPlay = true;
  			
  			if (canPlay && fleetDecks[1].getHand().Length>0) //Can play a card here
  			{
  				// The AI always plays the first card in its hand.
  				int c = fleetDecks[1].removeCardFromHand(0);
  				int cardId = c / 32;
  				FleetComponentClient card = FleetComponentClient.getComponent(cardId);
  				// The AI pays the style cost without the raid flag; any shortfall is passed to our
  				// deck.
  				int selCardEnergy = card.costWithStyle(c & 7, false);
  				float oldEnergy = fleetDecks[1].reinforceEnergy;
  				fleetDecks[1].reinforceEnergy -= selCardEnergy;
  				if (fleetDecks[1].reinforceEnergy<0)
  				{
  					fleetDecks[LocalFleet].reinforceEnergy-=fleetDecks[1].reinforceEnergy;
  					fleetDecks[1].reinforceEnergy=0;
  				}
  						int strength = 10;
  						int style = c & 7;
  						if (style==1 || style==3 || style==5 || style ==7)
  							strength = 20;
  						
  						if (!FleetComponentClient.getComponent(cardId).componentSpecial)
  						{
  						if (selCardEnergy>0)
							for (int ball=0; ball<selCardEnergy;ball++)
							{
								if (ball<oldEnergy)
								{
  									AddEnergyBall(new Vector2(GameCore.originalWidth-50,50), hexes[attemptToPlayHex].transform.position,ball);
								}
								else
								{
  									AddEnergyBall(new Vector2(GameCore.originalWidth-50,50), new Vector2(Screen.width-50,Screen.height-50),ball);
								}
							}
  						battleGridCards[attemptToPlayHex] = cardId;
  						battleGridSpecials[attemptToPlayHex] = ConfigurationClient.getSpecials (target.shipDesigns[FleetComponentClient.getComponent(cardId).primaryChassis], style);
  						battleGridControl[attemptToPlayHex] = 2;
  						battleGridMercs[attemptToPlayHex] = string.Empty;
  						battleGridDefenceStrength[attemptToPlayHex] = strength;
  						GameObject newHex = (GameObject)Instantiate(hexFlash,hexes[attemptToPlayHex].transform.position,hexes[attemptToPlayHex].transform.rotation);
  						newHex.renderer.material = hexMaterials[2];
					    Destroy (newHex,1.5f);
  						Gfx.inst.SelectHex();
  					}
  					// Placing a card ends the AI turn after one second.
  					aiDelayer=1;
  					aiAction = 2;
  					aiPlaced = true;
  			}
  			else
  			{ //Move a card to an area
  				
  				// No card placed: consider an engagement. From here canPlay means the AI may
  				// attack.
  				selectedCard=-1;
  				canPlay = true;
	  			
	  			bool emptySelectable=false;
	  			for (int q=0; q<hexes.Length; q++)
  					if (selectable(q, 2) && battleGridControl[q]==0)
  						emptySelectable = true;
  				// The AI holds back when it could still place: if its energy exceeds the cost of
  				// its first card it does not attack. If it already placed this turn against an NPC
  				// whose index -playerId-1 is below 8, it neither attacks nor keeps its energy.
  				if (emptySelectable && fleetDecks[1].getHand().Length>0)
  				{
	  				int firstCard = (fleetDecks[1].getHand())[0];
	  				FleetComponentClient firstComponent = FleetComponentClient.getComponent(firstCard/32);
	  				int cost = firstComponent.costWithStyle(firstCard &7, false);
	  				if (fleetDecks[1].reinforceEnergy>cost)
	  					canPlay = false;
	  				else
	  				if (aiPlaced && target.playerId<0 && (int)(-target.playerId-1)<8)
  					{
  						canPlay = false;
  						fleetDecks[1].reinforceEnergy=0;
  					}
	
	  			}
	  			
  				// Attack only from a random player hex that side 2 may select.
  				if ( selectable(attemptToPlayHex, 2) && battleGridControl[attemptToPlayHex]==1)
  				{
  					if (canPlay)
  					{
	  					// Select the target and every AI hex next to it that may be selected.
	  					battleGridSelected[attemptToPlayHex] = true;
	  					foreach (int c in cardConnections[attemptToPlayHex])
	  					{
	  						if (battleGridControl[c]==2 && selectable(c, 2))
	  						{
	  							battleCentre = (hexes[attemptToPlayHex].transform.position+hexes[c].transform.position)/2f;
	  							battleGridSelected[c] = true;
	  						}
	  					}
	  					// Up to five rounds of balancing by reinforceCost: add AI hexes while the
	  					// AI side is weaker, and add player hexes only while the AI stays ahead by
	  					// more than that hex's strength. With op 6 and our 4, an AI hex of
	  					// strength 3 brings ours to 7, and a player hex of strength 2 is not added
	  					// because 7 is not above 8.
	  					for (int a=0; a<5; a++)
	  					{
	  						int our = 0;
	  						int op=0;
	  						attemptToPlayHex=0;
	  						
	  						for (;attemptToPlayHex<hexes.Length; attemptToPlayHex++)
								if (battleGridSelected[attemptToPlayHex])
								{
	  								if (battleGridControl[attemptToPlayHex]==1)
	  									op+=hexStrength(battleGridCards[attemptToPlayHex]);
	  								if (battleGridControl[attemptToPlayHex]==2)
	  									our+=hexStrength(battleGridCards[attemptToPlayHex]);
								}
							attemptToPlayHex = 0;
	  						for (;attemptToPlayHex<hexes.Length; attemptToPlayHex++)
	  						if (!battleGridSelected[attemptToPlayHex])
	  						{
	  							if (selectable(attemptToPlayHex, 2))
	  							if (battleGridControl[attemptToPlayHex]==2)
	  							if (our<op)
	  							{
	  								our+=hexStrength(battleGridCards[attemptToPlayHex]);
	  								battleGridSelected[attemptToPlayHex] = true;
	  							}
	  							if (selectable(attemptToPlayHex, 2))
	  							if (battleGridControl[attemptToPlayHex]==1)
	  							if (our>op+hexStrength(battleGridCards[attemptToPlayHex]))
	  							{
	  								op+=hexStrength(battleGridCards[attemptToPlayHex]);
	  								battleGridSelected[attemptToPlayHex] = true;
	  							}
	  						}
	  					}
	  					// The AI pays 1 energy per selected hex on both sides, as the local player
	  					// does.
	  					int subtract = 0;
	  					for (int a=0; a<hexes.Length; a++)
	  					{
	  						if (battleGridSelected[a])
	  							subtract++;
	  					}
	  					fleetDecks[1].reinforceEnergy-=subtract;
	  					if (fleetDecks[1].reinforceEnergy<0)
	  					{
	  						fleetDecks[0].reinforceEnergy-=fleetDecks[1].reinforceEnergy;
	  						fleetDecks[1].reinforceEnergy=0;
	  					}
  						Gfx.inst.SelectHex();
  						// The fight starts two seconds later through aiAction 1.
  						aiAction = 1;
  						aiDelayer = 2;
	  					return;
 					}
	  				
  				}
  				
  				// With no hand and nothing left to select, the AI passes; otherwise the next frame
  				// tries another random hex.
  				bool placeTestFriend = false;
  				for (int q=0; q<hexes.Length; q++)
  					if (selectable(q, 2))
  						placeTestFriend = true;
  				
  				if (battleMode == AI_MOVE && fleetDecks[1].getHand().Length==0 && !placeTestFriend)
  				{
  					fleetDecks[1].reinforceEnergy = 0;
  					aiDelayer = 1;
  					aiAction = 2;
  				}
  			}
  		
  		}
  		
  		// Fight loop, shared by grid fights and alliance fights.
  		if (battleMode==OUR_BATTLE||battleMode==AI_BATTLE||battleMode==ALLIANCE_BATTLE)
  		{
  			battleTimer-=Time.deltaTime*0.5f;
  			// While a group is picking a target, time runs at 0.1; OnGUI raises it back once the
  			// pick is done.
  			if (selectedGroup!=-1)
	  			Time.timeScale=0.1f;
  			foreach (GameObject go in hexes)
  				foreach (Renderer t in go.GetComponentsInChildren<Renderer>())
  					t.enabled = false;
  			// Two markers on the x axis: the opponent's drifts toward lower x and ours toward
  			// higher x at 10 units per second. The loop below keeps the opponent's marker at least
  			// maxFight ahead of the leading local ship, ours behind the rearmost one, and ours at
  			// least maxDist below the opponent's.
  			float x = theirFleetPosition.position.x-Time.deltaTime*10;
  			float y = myFleetPosition.position.x+Time.deltaTime*10;
  			// maxDist grows with the largest living footprint: 50, 75 from footprint 1, 100 from
  			// footprint 2.
  			int maxDist = 50;
  			bool anySmall = false;
  			foreach (ShipAI ai in getShips())
  				if (ai.isAlive())
  				{
	  				if (ai.getFootPrint()>=1 && maxDist<75)
	  					maxDist = 75;
	  				if (ai.getFootPrint()>=2 && maxDist<100)
	  					maxDist = 100;
	  				// If the local side has any living ship of footprint 0.5 or more, only those
	  				// steer the markers.
	  				if (ai.side==0 && ai.getFootPrint()>=0.5f)
	  					anySmall = true;
	  			}
  			foreach (ShipAI ai in getShips())
  				if (ai.isAlive())
  				{
  					// maxFight is a share of maxDist by the ship's own footprint: half, two thirds
  					// from 1, three quarters from 2; with maxDist 100 and footprint 1 it is 66.
  					int maxFight = maxDist/2;
	  				if (ai.getFootPrint()>=1)
	  					maxFight = maxDist * 2/3;
	  				if (ai.getFootPrint()>=2)
	  					maxFight = maxDist * 3/4;
	  					
	  				if (ai.side==0)
	  				{
	  					if (ai.getFootPrint()>=0.5f || !anySmall)
	  					{
		  					if (ai.transform.position.x+maxFight > x)
		  						x = ai.transform.position.x+maxFight;
		  					if (ai.transform.position.x-ai.getFootPrint()*5f < y)
		  						y = ai.transform.position.x-ai.getFootPrint()*5f;
	  					}
		  			}
	  			}
	  			
			theirFleetPosition.position = new Vector3(x,0,0);
			if (y>x-maxDist)
  				y = x-maxDist;
			myFleetPosition.position = new Vector3(y,0,0);
						
			// Running balances: side 0 steps down, side 1 up, and a flag turns false when a ship
			// appears while the balance leans to the other side. That happens as soon as both
			// sides have a living ship, so allDead means all living large ships (footprint over
			// 0.5) are on one side and allDeadL the same for all ships. largeShipCount and
			// aliveCount end as side 1 minus side 0.
			bool allDead = true;
			bool allDeadL = true;
			int largeShipCount = 0;
			int aliveCount = 0;
  			foreach (ShipAI ai in getShips())
  			{
  				if (ai.isAlive() && ai.getFootPrint()>0.5f)
  				{
  					if (ai.side==0)
  					{
  						if (largeShipCount>0)
	  						allDead = false;
	  					largeShipCount--;
  					}
  					if (ai.side==1)
  					{
  						if (largeShipCount<0)
	  						allDead = false;
	  					largeShipCount++;
	  				}
	  			}
  				if (ai.isAlive())
  				{
  					if (ai.side==0)
  					{
  						if (aliveCount>0)
	  						allDeadL = false;
	  					aliveCount--;
  					}
  					if (ai.side==1)
  					{
  						if (aliveCount<0)
	  						allDeadL = false;
	  					aliveCount++;
	  				}
	  			}
  			}
  			// Large ships are one-sided but small ones remain on both sides: comparing the two
  			// balances picks a side, whose phase 1 ships with at least 5 fighterAttackRuns are set
  			// to flee, and the fight goes on.
  			if (allDead && !allDeadL)
  			{
  				foreach (ShipAI ai in getShips())
  				{
  					if (ai.fighterAttackRuns >= 5)
  					{
  					if (largeShipCount>=aliveCount && ai.side==0 && ai.phase == 1)
  						ai.fleeArmour = ai.maxArmour;
  					if (largeShipCount<=aliveCount && ai.side==1 && ai.phase == 1)
  						ai.fleeArmour = ai.maxArmour;
  					}
  				}
  				allDead = false;
  			}
  			 //Timeout
  			if (battleTimer<=0)
  				foreach (ShipAI ai in getShips())
  				{
  					ai.fleeArmour = ai.maxArmour;
  				}
  			if (battleTimer <= -5)
  				allDead = true;
  			if (allDead)
  			{
  				endCounter+=Time.deltaTime;
  				// Resolve once after 2 seconds of the end state.
  				if (endCounter>2)
  				{
  					endCounter=-60;
	  				try {
	  					float [] totalArmour = new float[2];
		  				foreach (ShipAI t in transform.GetComponentsInChildren<ShipAI>())
		  				{
		  					if (t.armour>0)
			  					totalArmour[t.side]+=t.armour;
		  				}
		  				int[] damage = new int[hexes.Length];
		  				int[] specials = new int[3];
		  				
		  				//Get SpecialInfo
		  				for (int a=0; a<hexes.Length; a++)
	  					{
	  						if (battleGridSelected[a])
	  						{
	  							// specials are ORed per owner over its selected hexes, so one
	  							// hex's bit counts for the whole side.
	  							specials[battleGridControl[a]]|=battleGridSpecials[a];
	  						}
	  					}
		  				
		  				//Apply Damage
		  				for (int a=0; a<hexes.Length; a++)
	  					{
	  						if (battleGridSelected[a])
	  						{
	  							// Grid owner control maps to ShipAI side control-1. A side that
	  							// started with no armour loses its full strength.
	  							if (totalStartingArmour[battleGridControl[a]-1]<=0)
		  							damage[a] = battleGridDefenceStrength[a];
		  						else
		  						{
			  						// Damage is the share of strength lost, clamped to 1..10:
			  						// strength 10 with 43% of the armour left gives 10 - 4 = 6.
			  						float perc = totalArmour[battleGridControl[a]-1]/totalStartingArmour[battleGridControl[a]-1];
			  						int currDmg = battleGridDefenceStrength[a] - (int)(battleGridDefenceStrength[a] * perc);
			  						if (currDmg<1)
			  							currDmg=1;
			  						if (currDmg>10)
			  							currDmg=10;
			  						// Bit 256 halves damage that would leave the hex 1 or 2 points
			  						// from gone: strength 10 and damage 8 becomes 4.
			  						if (currDmg<battleGridDefenceStrength[a] && (specials[battleGridControl[a]]&256)==256
			  						&& currDmg>(battleGridDefenceStrength[a]-3))
			  								currDmg/=2;
			  						
			  						// With bit 64, hexes holding card ids 16 to 21 or 39 to 42
			  						// take no damage unless the damage would wipe them.
			  						if (currDmg<battleGridDefenceStrength[a] && 
			  							battleGridCards[a]>=16 && battleGridCards[a]<22 && (specials[battleGridControl[a]]&64)==64)
			  								currDmg=0;
			  						
			  						if (currDmg<battleGridDefenceStrength[a] && 
			  							battleGridCards[a]>=39 && battleGridCards[a]<43 && (specials[battleGridControl[a]]&64)==64)
			  						currDmg = 0;
			  						
			  						// Raid and ranked boost "H": our hexes whose card's primary
			  						// chassis is 12 or 13 take max(d-3, d/2), at least 1, when d
			  						// is above strength-3; strength 10 and damage 9 gives 6.
			  						if (battleGridControl[a]==1)
			  						if (BattleStyle == RAID || BattleStyle == RANKED)
			  						{ 
			  							FleetComponentClient card = FleetComponentClient.getComponent(battleGridCards[a]);
			  							if (card!=null && BattleBoostPopup.HasBoost("H"))
			  							{
			  								if (card.primaryChassis == 12 || card.primaryChassis == 13)
			  								{
			  									if (currDmg > (battleGridDefenceStrength[a] - 3))
			  									{
			  										currDmg = System.Math.Max (currDmg - 3, currDmg / 2);
			  											if (currDmg<1)
				  											currDmg = 1;
			  									}
			  								}
			  							}
			  						}
		  							
		  							damage[a] = currDmg;
		  						}
		  						battleGridSelected[a] = false;
		  					}
		  				}
		  				// Alliance fights report 0 when the local side has more living large
		  				// ships, else 1.
		  				if (allianceBattle)
	  					{
	  						if (largeShipCount<0)
		  						GameCore.inst.AllianceBattleOutcome(0, target);
		  					else
			  					GameCore.inst.AllianceBattleOutcome(1, target);
			  			}
		  				else
		  				if (battlePlayers == null)
		  				{
			  				// Local play: damage numbers start after 3 seconds and pops after 4,
			  				// each later event 0.25 seconds after the previous one, so they play
			  				// in sequence.
			  				float startTimer = 4;
			  				for (int a=0; a<hexes.Length; a++)
		  					{
		  						if (damage[a] > 0)
			  					{	
  									poppingTiles++;
									StartCoroutine(hexDamageIndicator(a,startTimer-1,
										battleGridDefenceStrength[a],damage[a]));
									startTimer += 0.25f;
			  					}
		  						// Strength drops now; the hex itself is cleared when popTile
		  						// fires.
		  						battleGridDefenceStrength[a]-=damage[a];
		  						if (battleGridDefenceStrength[a]<=0 && battleGridControl[a]>0)
		  						{
  									poppingTiles++;
		  							StartCoroutine(popTile(a, startTimer));
		  							startTimer += 0.25f;
		  							battleGridDefenceStrength[a]=0;
		  						}
		  					}
			  				foreach (ShipAI sh in transform.GetComponentsInChildren<ShipAI>())
			  				{
			  					Destroy(sh.gameObject);
			  				}
			  				clearShips();
			  				// Ships are removed before nextTurn so the next fight starts from an
			  				// empty arena.
			  				nextTurn();
			  			}
			  			else
			  			{
			  				// Server battles only report the damage; the grid is not changed here.
			  				GameCore.inst.networkView.RPC("CompleteEngagement",GameCore.inst.sendMode, Packing.packInt(damage),battleId.ToString());
			  				foreach (ShipAI sh in transform.GetComponentsInChildren<ShipAI>())
			  					Destroy(sh.gameObject);
			  				clearShips();
			  			}
			  			
		  			} catch (Exception e)
		  			{
		  				Debug.Log(e);
		  			}
		  		}
	  		}
  			else
  				endCounter=0;
	  		MoveCamera();
  		}
  	}
  	
  	/// <summary>
  	/// Shows floating text over a hex after t seconds. The caller adds to poppingTiles before
  	/// starting it, and this subtracts once the text is shown.
  	/// </summary>
  	private IEnumerator effectIndicator(int hexId, float t, String effect)
  	{
  		yield return new WaitForSeconds(t);
  		GameObject tileDamageExplosion = (GameObject)Instantiate(tileDamage, hexes[hexId].transform.position, hexes[hexId].transform.rotation);
		tileDamageExplosion.GetComponent<DamageRenderer>().effectText = effect;
		tileDamageExplosion.transform.parent = transform;
		Destroy(tileDamageExplosion, 4f);
		poppingTiles--;
  	}
  	
  	private IEnumerator hexDamageIndicator(int hexId, float t, int oldStrength, int damage)
  	{
  		yield return new WaitForSeconds(t);
  		
  		// Shown damage is capped at the old strength: strength 3 hit for 6 shows 3.
  		if (damage>oldStrength)
  			damage = oldStrength;
  		GameObject tileDamageExplosion = (GameObject)Instantiate(tileDamage,hexes[hexId].transform.position,hexes[hexId].transform.rotation);
		tileDamageExplosion.GetComponent<DamageRenderer>().damageDealt = damage;
		tileDamageExplosion.transform.parent = transform;
		Destroy(tileDamageExplosion,4f);
		poppingTiles--;
  	}
  	
  	/// <summary>
  	/// Ownership and card are cleared only when the explosion plays, so the hex still counts as
  	/// owned until then.
  	/// </summary>
  	private IEnumerator popTile(int i, float t)
  	{
  		yield return new WaitForSeconds(t);
  		Gfx.inst.blowTile();
  		GameObject tileDeathExplosion = (GameObject)Instantiate(hexExplosion,hexes[i].transform.position,hexes[i].transform.rotation);
		tileDeathExplosion.transform.parent = transform;
		Destroy(tileDeathExplosion,4f);
		battleGridControl[i] = 0;
		battleGridCards[i] = -1;
		poppingTiles--;
  	}
  	
  	private void nextTurn()
  	{
  		// Modes up to OUR_BATTLE are on our side of the turn. After a fight, or once we are out of
  		// energy, the opponent gains 1 energy, refills its hand and moves. Otherwise we move
  		// again. ALLIANCE_BATTLE never changes turn.
  		if (battleMode<=OUR_BATTLE)
  		{
  			if (battleMode == OUR_BATTLE || fleetDecks[LocalFleet].reinforceEnergy<=0)
  			{
	  			fleetDecks[1].reinforceEnergy++;
	  			// The AI refill passes whether the target is an NPC, the same flag its first hand
	  			// was dealt with.
	  			fleetDecks[1].refillHand(target.playerId<0);
				battleMode = AI_MOVE;
				aiAction = 0;
				aiDelayer = 1;
				gameTurn++;
			}
			else
			{
				battleMode = OUR_MOVE;
			}
  		}
  		else if ((battleMode == ALLIANCE_BATTLE))
  		{
  		}
  		else
  		{
  			if (battleMode == AI_BATTLE || fleetDecks[1].reinforceEnergy<=0)
  			{
	  			fleetDecks[LocalFleet].reinforceEnergy++;
	  			fleetDecks[LocalFleet].refillHand(false);
				battleMode = OUR_MOVE;
				gameTurn++;
			}
			else
			{
				aiAction = 0;
				aiDelayer = 1;
				battleMode = AI_MOVE;
			}
		}
		// Turn changes also check for a winner, with the same 50-second repeat guard as Update.
		if (battleHasEnded()>0)
		{
			if (bedelay<=0)
			{
				bedelay = 50;
				GameCore.inst.finishBattle(BattleStyle);
				return;
  			}
  			bedelay-=Time.deltaTime;
  		} 
  	}
  	
  	/// <summary>
  	/// Plain info bar along the bottom, skipped when showInfo is off.
  	/// </summary>
  	private void drawInfoBar(String txt)
  	{
  		if (!showInfo)
  			return;
  		int rectTall = 75;
  		int availableLen = 640;
  		int xp = GameCore.originalWidth-138-availableLen;
  		int yp = GameCore.originalHeight-rectTall;
  		GameCore.setFont (24);
  		GUI.Box (new Rect (xp,yp,availableLen,rectTall),txt,GUI.skin.customStyles[0]);
  	}
  	
  	/// <summary>
  	/// One position per energy point of the chosen card on a circle of radius 37 around the energy
  	/// box, spread by the card's cost and turning with level time; a cost of 4 gives four balls 90
  	/// degrees apart.
  	/// </summary>
  	private IEnumerable<Vector2> getEnergyBallPositions()
  	{
  		int rectTall = 75;
  		int availableLen = 640;
  		int xp = GameCore.originalWidth-138-availableLen;
  		int yp = GameCore.originalHeight-rectTall;
  		
  		// The energy box sits a third of its size left of the info bar; sourceX and sourceY are
  		// its centre.
  		float sourceX = xp - rectTall/3 + rectTall/2;
  		float sourceY = yp + rectTall/2;
  		int radius = rectTall/2;
  		for (int a=0; a<playedCardEnergy; a++)
		{
			double angle = 2*Math.PI * a / selCardEnergy;
			angle = angle + Time.timeSinceLevelLoad;
			float xpos = (float)(Math.Cos(angle) * radius) + sourceX;
			float ypos = (float)(Math.Sin(angle) * radius) + sourceY;
			yield return new Vector2(xpos,ypos);
		}
  	}
  	
  	private void drawInfoBar(int ourEnergy, String txt)
  	{
  		if (!showInfo)
  			return;
  		GameCore.setFont (24);
  		int rectTall = 75;
  		int availableLen = 640;
  		int xp = GameCore.originalWidth-138-availableLen;
  		int yp = GameCore.originalHeight-rectTall;
  		GUI.Box (new Rect (xp,yp,availableLen,rectTall),txt,GUI.skin.customStyles[0]);
		// Negative energy is shown as its absolute value in a different style.
		if (ourEnergy>=0)
			GUI.Box(new Rect(xp-rectTall/3,yp,rectTall,rectTall),string.Empty+ourEnergy,GUI.skin.customStyles[2]);
		else
			GUI.Box(new Rect(xp-rectTall/3,yp,rectTall,rectTall),string.Empty+(-ourEnergy),GUI.skin.customStyles[4]);
  		
		if (playedCardEnergy>0)
		{
			foreach (Vector2 pos in getEnergyBallPositions())
  			{
  				GUI.DrawTexture(new Rect(pos.x-24,pos.y-24,48,48),GameCore.inst.mainIcons[28]);
  			}
  		}
  	}
  	
  	
  	/// <summary>
  	/// Like drawInfoBar with the energy box, but the bar is a button that blinks once per second;
  	/// returns true on the frame it is pressed.
  	/// </summary>
  	private bool drawAttackBar(int ourEnergy, String txt)
  	{
  		if (!showInfo)
  			return false;
  		GameCore.setFont (24);
  		bool wasPressed = false;
  		int rectTall = 75;
  		int availableLen = 640;
  		int xp = GameCore.originalWidth-138-availableLen;
  		int yp = GameCore.originalHeight-rectTall;
  		GUI.color = (Time.time%1f<0.5f)?Color.white:new Color(1f,0.6f,0.5f) ;
  		if (GUI.Button(new Rect(xp,yp,availableLen,rectTall),txt))
  			wasPressed=true;
  		GUI.color = Color.white;
  		if (ourEnergy>=0)
			GUI.Box(new Rect(xp-rectTall/3,yp,rectTall,rectTall),string.Empty+ourEnergy,GUI.skin.customStyles[2]);
		else
			GUI.Box(new Rect(xp-rectTall/3,yp,rectTall,rectTall),string.Empty+(-ourEnergy),GUI.skin.customStyles[4]);
  		return wasPressed;
  	}
  	/// <summary>
  	/// Drawn where the local portrait box sits, at its current slide position.
  	/// </summary>
  	private bool drawCancelButton()
  	{
  		int rectTall = 138;
  		int rectWide = 138;
  		float xp = playerBoxXMine;
  		float yp = GameCore.originalHeight - rectTall-4;
  		return GUI.Button (new Rect(xp,yp,rectWide,rectTall),Text.arenaText[3]);
  	}
  	
  	
  	/// <summary>
  	/// Portrait boxes start just off the right edge and slide in with Lerp.
  	/// </summary>
  	private float playerBoxX = GameCore.originalWidth + 10;
  	private float playerBoxXMine = GameCore.originalWidth +10;
  	
  	/// <summary>
  	/// Slides and draws the two portrait boxes, ours at the bottom right and the opponent's at the
  	/// top right.
  	/// </summary>
  	private void drawPlayerBoxes()
  	{
  		if (showPlayers || allianceBattle)
  		{
  			// Our box slides out during the AI move.
  			if (battleMode == AI_MOVE)
  				playerBoxXMine = Mathf.Lerp(playerBoxXMine, GameCore.originalWidth+10, Time.deltaTime);
  			else
  				playerBoxXMine = Mathf.Lerp(playerBoxXMine, GameCore.originalWidth-142, Time.deltaTime);
  			playerBoxX = Mathf.Lerp(playerBoxX, GameCore.originalWidth-142, Time.deltaTime);
  		}
  		else
  		{
  			playerBoxX = Mathf.Lerp(playerBoxX, GameCore.originalWidth+10, Time.deltaTime);
  			playerBoxXMine = Mathf.Lerp(playerBoxXMine, GameCore.originalWidth+10, Time.deltaTime);
  		}
  		// Nothing is drawn once the hidden boxes have slid off screen.
  		if (!showPlayers && playerBoxX >= GameCore.originalWidth)
  			return;
  		int rectTall = 138;
  		int rectWide = 138;
  		float xp = playerBoxXMine;
  		int yp = GameCore.originalHeight - rectTall-4;
  		GameCore.setFont (24);
  		GUI.skin.label.alignment = TextAnchor.MiddleCenter;
  		GUI.Box(new Rect(xp,yp,rectWide,rectTall),string.Empty,GUI.skin.customStyles[3]);
  		UserPlayer.drawPlayerImage(new Rect(xp+6,yp+6,rectWide-12,rectTall-12));
  		GUI.Label (new Rect(xp,yp-60,rectWide,60),UserPlayer.NAME.Replace('_',' '));
  		yp = 4;
  		xp = playerBoxX;
  		GUI.Box(new Rect(xp,yp,rectWide,rectTall),string.Empty,GUI.skin.customStyles[3]);
  		// Local play shows the target; server battles show the other BattlePlayerClient.
  		if (target!=null)
  		{
  			GameCore.inst.DrawCharacterImage(xp+6,yp+6,rectWide-12, rectTall-12,target.icon);
  			GUI.Label (new Rect(xp,yp+rectTall,rectWide,60),GameCore.UnpackName(target.name).Replace('_',' '));
  		}
  		else if (targetBattlePlayer!=null)
  		{
  			GameCore.inst.DrawCharacterImage(xp+6,yp+6,rectWide-12, rectTall-12,targetBattlePlayer.icon);
  			GUI.Label (new Rect(xp,yp+rectTall,rectWide,60),GameCore.UnpackName(targetBattlePlayer.name).Replace('_',' '));
  		}
  	}
  	
  	/// <summary>
  	/// Draws each owned card hex's card, owner portrait and condition at the hex's screen position.
  	/// </summary>
  	public void drawHexContents()
  	{
  		GameCore.setFont (hexes.Length);
  		for (int a=0; a<hexes.Length; a++)
  		{
  			if (hexes[a]!=null && battleGridCards[a]!=-1&&battleGridControl[a]>0)
  			{
  				int c = battleGridCards[a];
  				Vector3 np = cam.WorldToScreenPoint(hexStartPositions[a])/GameCore.guiScaling.x;
  				String condition = string.Empty;
  				FleetComponentClient card = FleetComponentClient.getComponent(c);
  				GUI.skin.label.alignment = TextAnchor.LowerLeft;
  				
  				// Card size shrinks with depth: a hex 300 units away gets 100 GUI units at scaling
  				// 1.
  				float len =(30000f/np.z/GameCore.guiScaling.x);
  				
  				if (battleGridControl[a]==2)
  					GUI.color = new Color(1,0.4f,0.4f);
  				
  				int picId = -1;
  				
  				// The portrait is the local player's image for our hexes, otherwise the target's
  				// or the other player's icon.
  				if (battleGridControl[a] == LocalFleet+1)
  					picId = -2;
  				else
  				if (target!=null)
  					picId = target.icon;
  				else 
  				if (targetBattlePlayer!=null)
  					picId = targetBattlePlayer.icon;
  					
  					
  				GUI.DrawTexture(new Rect(np.x-len/2,GameCore.originalHeight-np.y-len/2,len,len),Gfx.inst.cardTextures[c]);
  				GUI.color = new Color(1f,1f,1f, 0.75f);
  				if (picId==-2)
  					UserPlayer.drawPlayerImage(new Rect(np.x-len/2,
  						GameCore.originalHeight-np.y-len/2,len/2,len/2));
  				else
  				if (picId!=-1)
  					GameCore.inst.DrawCharacterImage(np.x-len/2,
  						GameCore.originalHeight-np.y-len/2,len/2,len/2,picId);
  				GUI.color = Color.white;
  				// Condition text follows strength: arenaText[4] above 10, none from 8 to 10, then
  				// worsening labels below 8, 6, 4 and 2, each later test overriding the earlier
  				// one.
  				if (zoomedIn)
  				{
  					if (battleGridDefenceStrength[a]>10)
  						condition = Text.arenaText[4];
  					if (battleGridDefenceStrength[a]<8)
  					{
  						condition = Text.arenaText[5];
  						GUI.color = new Color(1f,0.6f,0.25f);
  					}
  					if (battleGridDefenceStrength[a]<6)
  					{
  						condition = Text.arenaText[6];
  						GUI.color = new Color(1f,0.5f,0.2f);
  					}
  					if (battleGridDefenceStrength[a]<4)
  					{
  						condition = Text.arenaText[7];
  						GUI.color = new Color(1f,0.25f,0.15f);
  					}
  					if (battleGridDefenceStrength[a]<2)
  					{
  						condition = Text.arenaText[8];
  						GUI.color = new Color(0.5f,0.2f,0.1f);
  					}
  					GUI.Label(new Rect(np.x-len,GameCore.originalHeight-np.y-len*0.5f+16,len*2,len-16), condition);
  				}
  				else
  				{
  					if (battleGridDefenceStrength[a]>10)
  						GUI.DrawTexture(new Rect(np.x-16,GameCore.originalHeight-np.y-len*0.5f+16,32,32), Gfx.inst.extraCardTex[0]);
  				}
  					
					
  				GUI.color = Color.white;
  			}
  		}
  	}
  	
  	/// <summary>
  	/// Height of the mercenary list from the last pass, used for the next pass's scroll view.
  	/// </summary>
  	private int mercH;
  	
  	/// <summary>
  	/// Draws available mercenaries first, then used ones greyed out; the chosen one is skipped in
  	/// place and drawn enlarged after the list. Its cost comes off reinforcementEnergy so the info
  	/// bar shows energy after the play.
  	/// </summary>
  	public void renderMercs(ref int reinforcementEnergy, int h, int w, int x, ref int y)
  	{
  		y=0;
		int mercPos = 0;
		mercenaryArea.viewRect = new Rect(0, 0, 32, mercH);
  		bool allowClick = mercenaryArea.start();
 		int c = 0;
 		MercDataClient selectedMerc = null;
		// Two passes give available mercenaries the indices 0 upward, matching the count Update
		// uses to find the chosen one.
		for (int nLoop=0; nLoop<=1; nLoop++)
		foreach (MercDataClient m in UserPlayer.MERCENARIES)
		{
			if (((m.lastTimeUsed < GameCore.TimeNowCLIENT)?0:1)==nLoop)
			{
				int card = m.mercCard;
  				FleetComponentClient content = FleetComponentClient.getComponent(card);
  				int cost = content.reinforceCost;
	  			if (selectedCard != c)
				{
					if (m.lastTimeUsed < GameCore.TimeNowCLIENT)
					{
			  			if (GUI.Button(new Rect(x,y,w,h),string.Empty,GUI.skin.customStyles[1]) && allowClick)
						{
							Gfx.inst.SelectCard();
							selectedCard = c;
			  				selCardEnergy = cost;
			  				cardScale = 0;
			 			}
  						content.draw(x+8,y+8,w-16,h-16, card, 0);
		  				GUI.Box(new Rect(x,y,48,48),cost+string.Empty,GUI.skin.customStyles[2]);
		  				GUI.Label (new Rect(x+48, y, w-48, h/2), m.name);
		  			}
		  			else
		  			{
			  			GUI.Button (new Rect(x,y,w,h),string.Empty,GUI.skin.customStyles[10]);
			  			GUI.color = Color.gray;
				  		content.draw(x+8,y+8,w-16,h-16, card, 0);
				  		GUI.color = Color.white;
				  		GUI.Box (new Rect(x,y,48,48),"X",GUI.skin.customStyles[2]);
		  				GUI.Label (new Rect(x+48, y, w-48, h/2), m.name);
				  	}
				  	
			  	}
			  	else
			  	{
			  		// The chosen one's slot stays empty; only an available mercenary is recorded
			  		// as chosen.
			  		mercPos = y;
			  		if (nLoop==0)
			  			selectedMerc = m;
			  	}
	  			
  				y+=h;
  				c++;
  			}
  		}
  		mercenaryArea.end();
  		mercH = y;

  		playedCardEnergy = 0;
  		if (selectedCard!=-1 && selectedMerc!=null)
  		{
	  		MercDataClient m = selectedMerc;
			int card = m.mercCard;
  			FleetComponentClient content = FleetComponentClient.getComponent(card);
  			int cost = content.reinforceCost;
  			
  			y = mercPos;
  			int nx = (int)(x+w*cardScale);
  			int ny = (int)(y-cardScale*h/4f);
  			int nw = (int)(w+cardScale*w/2f);
  			int nh = (int)(h+cardScale*h/2f);
  			
  			// The enlarged card is kept on screen and above the base bar.
  			if (ny<0)
  				ny=0;
  			if (ny>GameCore.originalHeight-nh-GameCore.baseBarHeight())
  				ny=GameCore.originalHeight-nh-GameCore.baseBarHeight();
  			
  			if (GUI.Button(new Rect(nx,ny,nw,nh),string.Empty,GUI.skin.customStyles[1]))
  			{
  				Gfx.inst.UnequipModule();
  				selectedCard=-1;
  				cardJiggle = 0;
  				cardScale = 0;
  			}
  			
  			content.draw(nx,ny,nw,nh, card, 0);
  			GUI.Box(new Rect(nx,ny,48,48),cost+string.Empty,GUI.skin.customStyles[2]);
  			GUI.Label (new Rect(nx+48, ny, nw-48, nh/2), m.name);
  			playedCardEnergy = cost;
  			reinforcementEnergy-=cost;
  		}
  	}
  	/// <summary>
  	/// Draws the hand in a column with each card's cost; the chosen card is left out of the column
  	/// and drawn enlarged at its slot, and clicking it again deselects it. Its cost comes off
  	/// reinforcementEnergy for display.
  	/// </summary>
  	public void renderHand(ref int reinforcementEnergy, int h, int w, int x, ref int y, int[] hand)
  	{
  		bool allow = false;
  		// If any of our hexes has bit 128, every positive cost loses a third, rounded down: 7
  		// becomes 5.
  		for (int a=0; a<hexes.Length; a++)
  			if (battleGridControl[a]==LocalFleet+1 && (battleGridSpecials[a] & 128)==128)
  				allow = true;
  		
		for (int a=0; a<hand.Length; a++)
		{
			int card = hand[a]/32;
  			int st = hand[a]&7;
  			FleetComponentClient content = FleetComponentClient.getComponent(card);
  			// Raid and ranked battles pass true to costWithStyle.
  			int cost = content.costWithStyle(st, BattleStyle == RAID || BattleStyle == RANKED);
  			if (allow && cost>0)
  			{
  				cost-=cost/3;
  				if (cost<0)
  					cost=0;
  			}
  			
	  		if (selectedCard != a)
	  		{
		  		if (GUI.Button (new Rect(x,y,w,h),string.Empty,GUI.skin.customStyles[1]))
		  		{
		  			selectedCard = a;
					Gfx.inst.SelectCard();
		  			selCardEnergy = cost;
		  			cardScale = 0;
		  		}
	  			content.draw(x+8,y+8,w-16,h-16, card, st);
		  		GUI.Box(new Rect(x,y,48,48),cost+string.Empty,GUI.skin.customStyles[2]);
		  	}
	  		y+=h;
	  	}
	  	playedCardEnergy = 0;
	  	if (selectedCard!=-1)
	  	{
  			int a = selectedCard;
  			int card = hand[a]/32;
  			int st = hand[a]&7;
  			FleetComponentClient content = FleetComponentClient.getComponent(card);
  			int cost = content.costWithStyle(st, BattleStyle == RAID || BattleStyle == RANKED);
  			if (allow && cost>0)
  			{
  				cost-=cost/3;
  				if (cost<0)
  					cost=0;
  			}
  			
  			
  			// Enlarged card position, growing with cardScale from 0 to 1 after selection.
  			y = selectedCard * h;
  			int nx = (int)(x+w*cardScale/4);
  			int ny = (int)(y-cardScale*h/4);
  			int nw = (int)(w+cardScale*w/2);
  			int nh = (int)(h+cardScale*h/2);
  			
  			if (ny<0)
  				ny=0;
  			if (ny>GameCore.originalHeight-nh)
  				ny=GameCore.originalHeight-nh;
  			
  			if (GUI.Button(new Rect(nx,ny,nw,nh),string.Empty,GUI.skin.customStyles[1]))
  			{
  				Gfx.inst.UnequipModule();
  				selectedCard=-1;
  				cardJiggle = 0;
  				cardScale = 0;
  			}
  			content.draw(nx,ny,nw,nh, card, st);
  			GUI.Box(new Rect(nx,ny,48,48),cost+string.Empty,GUI.skin.customStyles[2]);
  			playedCardEnergy = cost;
  			reinforcementEnergy-=cost;
  		}
  	}
  	/// <summary>
  	/// An invisible, draggable window over most of the screen; dragging it rotates the fight
  	/// camera.
  	/// </summary>
  	private Rect windowRect = new Rect(128,75,GameCore.originalWidth-150,GameCore.originalHeight-150);
  	
  	
  	private int restDelay = 0;
  	private bool dragging = false;
  	private Quaternion startAngle = Quaternion.identity;
  	
  	/// <summary>
  	/// Dragging starts from the camera's rotation at the first held frame.
  	/// </summary>
  	private void DoMyWindow(int windowID) 
  	{
  		GUI.DragWindow();
  		if (Input.GetMouseButton(0))
  		{
  			if (!dragging)
  				startAngle = cam.transform.localRotation;
  			dragging = true;
  			restDelay=0;
  		}
  	}
  	
  	
  	/// <summary>
  	/// GUI visibility flags, set by Update's tutorial logic each frame.
  	/// </summary>
  	private bool showHand=false;
  	private bool showInfo=false;
  	private bool showPlayers=false;
  	private bool showflee=false;
  	private bool showCombat=false;
  	/// <summary>
  	/// Draws in unscaled GUI units through a scaling matrix; the order of checks decides which
  	/// controls each mode shows.
  	/// </summary>
  	public void OnGUI()
  	{
  		
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, GameCore.guiScaling);
		if (Application.isEditor)
  		GUI.Label (new Rect(150,50,150,50),("Mode:"+battleMode + " Pops:"+poppingTiles));
  		// A server battle the player no longer has draws nothing.
  		if (battleId>0 && !UserPlayer.hasBattle(battleId))
  			return;
  		
  		GUI.skin = GameCore.inst.skin;
  		
  		GameCore.setFont(24);
  		drawPlayerBoxes();
  		
  		
  		if (battleMode == HEX_SPACE_SETUP && setupDelay<2.4f)
  		{
  			drawHexContents();
  			GameCore.setFont (48);
			GUI.skin.label.alignment = TextAnchor.MiddleCenter;
  			if (Time.realtimeSinceStartup%1f<0.5f)
  				GUI.Label(new Rect(0,0,GameCore.originalWidth,128),Text.arenaText[9]);
  			return;
  		}
  			
  		// Nothing is drawn once a side has won.
  		if (battleHasEnded()>0)
  			return;
  		
  		if (battleMode == RAID_PRE_START)
  		{
  			drawHexContents();
  			BattleBoostPopup.Render();
  			// The boost popup gates entry to the first move.
  			if (BattleBoostPopup.EnterBattle)
  				battleMode = OUR_MOVE;
		}	
  		
  		//in battle Opponent
  		
  		if (battleMode == AI_MOVE)
  		{
  			drawHexContents();
	  		GameCore.setFont (24);
	  		if (showflee)
			if (GUI.Button(new Rect(GameCore.originalWidth-150-138,0,150,75), Text.buttonText[20]))
			{
				GameCore.inst.goToBattleCore();
			}
  		}
  		//Engagement
  		if (battleMode == WAITING_FOR_TURN)
  		{
  			drawHexContents();
	  		drawInfoBar(Text.arenaText[10]);
	  		GameCore.setFont (24);
	  		if (showflee)
			if (GUI.Button(new Rect(GameCore.originalWidth-150-138,0,150,75), Text.buttonText[21]))
			{
				GameCore.inst.goToBattleCore();
			}
		
		}
  		if (battleMode == ALLIANCE_BATTLE)
  		{
  			GameCore.setFont (24);
  			if (GUI.Button(new Rect(GameCore.originalWidth-150-141,0,150,75), Text.arenaText[11]))
  			{
  				GameCore.inst.AbandonAllianceBattle();
  			}
  		}
  		if (battleMode == OUR_BATTLE || battleMode == AI_BATTLE || battleMode == ALLIANCE_BATTLE)
  		{
  			string timerText = "0";
  			if (battleTimer>0)
  				timerText = (int)battleTimer + "";
  			GUI.color = Color.red;
  			GUI.Label(new Rect(GameCore.originalWidth/2-32,0,64,64),timerText);
  			GUI.color = Color.white;
  			if (selectedGroup == -1)
  			{
  				// Speed buttons set 1x, 2x or 4x; the current speed is greyed out.
  				GUI.color = Time.timeScale<=1.1f || selectedGroup>-1?Color.gray:Color.white;
  				GUI.DrawTexture(new Rect(37-GameCore.inst.mainIcons[3].width/2,GameCore.originalHeight-37-GameCore.inst.mainIcons[3].height/2,GameCore.inst.mainIcons[3].width,GameCore.inst.mainIcons[3].height),GameCore.inst.mainIcons[3]);
  				GUI.color = Time.timeScale==2 || selectedGroup>-1?Color.gray:Color.white;
  				GUI.DrawTexture(new Rect(112-GameCore.inst.mainIcons[3].width/2,GameCore.originalHeight-37-GameCore.inst.mainIcons[3].height/2,GameCore.inst.mainIcons[3].width,GameCore.inst.mainIcons[3].height),GameCore.inst.mainIcons[4]);
  				GUI.color = Time.timeScale==4 || selectedGroup>-1?Color.gray:Color.white;
  				GUI.DrawTexture(new Rect(187-GameCore.inst.mainIcons[3].width/2,GameCore.originalHeight-37-GameCore.inst.mainIcons[3].height/2,GameCore.inst.mainIcons[3].width,GameCore.inst.mainIcons[3].height),GameCore.inst.mainIcons[5]);
  				GUI.color = Color.white;
  				if (GUI.Button(new Rect(0,GameCore.originalHeight-75,75,75),string.Empty,new GUIStyle()))
  				{
  					Time.timeScale = 1;
				Gfx.inst.SpeedDown();
  				}
  				if (GUI.Button(new Rect(75,GameCore.originalHeight-75,75,75),string.Empty,new GUIStyle()))
  				{
  					if (Time.timeScale == 4)
  					Gfx.inst.SpeedDown();
  					else
  					Gfx.inst.SpeedUp();
  					Time.timeScale=2;
  				}
  				if (GUI.Button(new Rect(150,GameCore.originalHeight-75,75,75),string.Empty,new GUIStyle()))
  				{
  					Time.timeScale = 4;
					Gfx.inst.SpeedUp();
  				}
  			}
  			// Only groups that can still act get a button.
  			int count = shipGroups.Length;
  			GameCore.setFont (24);
  			GUI.Label(new Rect(0,0,200,32),Text.arenaText[12]);
  			if (selectedGroup == -1)
  			{
  				windowRect = GUI.Window(0, windowRect, DoMyWindow, new GUIContent());
  				if (dragging)
  				{
  					// Each window unit away from its rest corner (128, 75) turns the camera 0.2
  					// degrees around its right and up axes. After the mouse has been released for
  					// more than 5 GUI passes, the window snaps back and the new rotation becomes
  					// the rest angle.
  					cam.transform.localRotation = startAngle;
					cam.transform.Rotate(Vector3.right,	(windowRect.y-75)*0.2f);
					cam.transform.Rotate(Vector3.up,(windowRect.x-128)*0.2f);
					restDelay++;
	  				if(!Input.GetMouseButton(0) && restDelay>5)
	  				{
  						windowRect = new Rect(128,75,GameCore.originalWidth-150,GameCore.originalHeight-150);
  						startAngle = cam.transform.localRotation;
  						dragging = false;
  					}
  				}
	  			// Climbs back from the 0.1 targeting speed by 0.1 per GUI pass.
	  			if (Time.timeScale<1)
	  				Time.timeScale+=0.1f;
  			}
  			else
  			{
  				if (prevTarget!=null)
  				if (prevTarget!=selTarget)
  				if (GUI.Button(new Rect(150,0,128,64),Text.arenaText[13]))
  					selTarget = prevTarget;
  				if (selTarget!=null)
  				{
  					Vector3 np = cam.WorldToScreenPoint(selTarget.transform.position)/GameCore.guiScaling.x;
  					float x = np.x;
  					float y = GameCore.originalHeight-np.y;
  					float w = (12800f*selTarget.getFootPrint()/np.z);
  					if (w>128)
  						w = 128;
  					GUI.DrawTexture(new Rect(x-w/2,y-w/2,w,w),Gfx.inst.extraCardTex[6]);
  					float range = (selTarget.transform.position-currentInterest.transform.position).magnitude;
  					// Range is truncated to one decimal: 123.46 shows 123.4.
  					range = ((int)(range*10))/10f;
  					GUI.color = Color.red;
  					GameCore.setFont (18);
  					float maxRange=0;
  					// The longest fire range among the followed ship's weapons whose
  					// minimumTargetFootPrint is below the target's footprint.
  					foreach (Weapon w2 in currentInterest.myWeapons())
  					if (w2.minimumTargetFootPrint < selTarget.getFootPrint() && w2.fireRange > maxRange)
  						maxRange = w2.fireRange;
  					if (maxRange>0)
  						GUI.Label(new Rect(x-100,y+w/2,200,24),Text.arenaText[14]+maxRange);
  					Texture2D shipTex = Gfx.inst.chassies[selTarget.c.id].shipTex;
  					GUI.DrawTexture(new Rect(x-shipTex.width/2,y+w/2+20,shipTex.width,shipTex.height),shipTex);
  					GUI.Label(new Rect(x-100,y+w/2+20,200,24),Text.arenaText[15]+range);
  					GUI.color = Color.white;
  					GameCore.setFont (24);
  					// Confirming gives every ship of the group the chosen target and ends
  					// targeting.
  					if (GUI.Button(new Rect(278,0,128,64),Text.buttonText[22]))
  					{
  						foreach(ShipAI t in getShips())
  						{
  							if (t.shipGroup==selectedGroup)
  								t.target = selTarget;
  						}
  						Gfx.inst.EquipWeapon();
  						selectedGroup=-1;
  					}
  				}
  				if (selTarget == null)
  					selectedGroup=-1;
  				if (nextTarget!=null)
  				if (nextTarget!=selTarget)
  				if (GUI.Button(new Rect(406,0,128,64),Text.arenaText[16]))
  					selTarget = nextTarget;
  				if (selectedGroup!= -1 && !canAct[selectedGroup])
  					selectedGroup = -1;
  			}
  			for (int a=0; a<count; a++)
  			{
  				// Group buttons are a fifth of the height below the top bar, at most 128.
  				int yp = (GameCore.originalHeight-132)/5;
  				if (yp>128)
  					yp=128;
  				if (canAct[a])
					if (GUI.Button(new Rect(a== selectedGroup?16:0,a*yp + 32,yp,yp),Gfx.inst.cardTextures[shipGroups[a]]))
					{
						selectedGroup = a;
  						Gfx.inst.SelectCard();
  					}
  			}
	  		
	  	}
	  	
  		// Local battles offer finishing during our move or during an AI fight.
  		if (battleId==-1 )
	  	{
	  		if (battleMode == OUR_MOVE)
  			{
	  		GameCore.setFont (24);
	  		if (showflee)
			if (GUI.Button(new Rect(GameCore.originalWidth-150-138,0,150,75), Text.buttonText[20]))
				GameCore.inst.finishBattle(BattleStyle);
			}
	  		if (battleMode == AI_BATTLE)
  			{
	  		GameCore.setFont (24);
	  		if (showflee)
			if (GUI.Button(new Rect(GameCore.originalWidth-150-138,0,150,75), Text.buttonText[20]))
				GameCore.inst.finishBattle(BattleStyle);
			}
		}
		
	  	if (battleMode == OUR_MOVE)
  		{
  			if (!mercMode)
	  		{
				if (UserPlayer.MERCENARIES.Count>0)
				{
	  				GameCore.setFont (24);
	  				if (GUI.Button(new Rect(GameCore.originalWidth-150-138-150,0,150,75), Text.arenaText[17]))
	  				{
	  					mercMode = true;
	  					Gfx.inst.SelectMenu();
	  					selectedCard = -1;
	  				}
	  			}
  			}
  			else 
  			{
  				GameCore.setFont (24);
  				if (GUI.Button(new Rect(GameCore.originalWidth-150-138-150,0,150,75), Text.arenaText[18]))
  				{
  					mercMode = false;
	  				Gfx.inst.SelectMenu();
  					selectedCard = -1;
  				}
  			}
  		
  			if (waitForResponse>0)
  			{
  				drawInfoBar(Text.arenaText[19]);
  				return;
  			}
  			// The end-turn button appears only with an empty hand and nothing selectable.
  			bool anySelectable = false;
  			for (int a=0; a<hexes.Length; a++)
  			{
  				if (selectable(a,LocalFleet+1))
  				{
  					anySelectable=true;
  				}
  			}
  			bool canEndTurn =false;
  			if (fleetDecks[LocalFleet].getHand().Length==0 && !anySelectable)
  				canEndTurn = true;
  			
  			
  			if (canEndTurn)
  			{
  				GameCore.setFont (24);
	  			if (GUI.Button(new Rect(GameCore.originalWidth-150-138,75,150,75), Text.arenaText[20]))
				{
					if (battlePlayers==null)
					{
  						// Local end of turn sets our energy to 0 so nextTurn passes to the AI.
  						fleetDecks[LocalFleet].reinforceEnergy = 0;
  						aiDelayer = 1;
						nextTurn();
  					}
  					else
  					{
  						waitForResponse = 60;
  						GameCore.inst.networkView.RPC("EndTurn",GameCore.inst.sendMode,battleId.ToString());
  						GameCore.inst.goToBattleCore();
  					}
  					return;
				}
			}
			else
				if (battleId==-1)
					{
	  				GameCore.setFont (24);
	  				if (showflee)
					if (GUI.Button(new Rect(GameCore.originalWidth-150-141,0,150,75), Text.arenaText[21]))
					{
						GameCore.inst.finishBattle(BattleStyle);
					}
					}
					else
					{
	  				GameCore.setFont (24);
	  				if (showflee)
					if (GUI.Button(new Rect(GameCore.originalWidth-150-141,0,150,75), Text.buttonText[21]))
					{
						GameCore.inst.goToBattleCore();
					}
					if (GUI.Button(new Rect(GameCore.originalWidth-150-138,75,150,75), Text.arenaText[22]))
					{
  						waitForResponse = 60;
  						GameCore.inst.networkView.RPC("EndTurn",GameCore.inst.sendMode,battleId.ToString());
  						GameCore.inst.goToBattleCore();
  						return;
					}
				}
			
  		
  			// Shown energy starts from the deck and loses the pending engagement cost, 1 per
  			// selected hex, or the chosen card's cost.
  			int reinforcementEnergy = (int)fleetDecks[LocalFleet].reinforceEnergy;
  			int h = GameCore.originalHeight/5;
  			if (h>GameCore.originalWidth/7)
				h = GameCore.originalWidth/7;
  			int w = h;
  			int x = 0;
  			int y = GameCore.originalHeight - h*5;
  			
  			int[] hand = fleetDecks[LocalFleet].getHand();
  			
  			
  			drawHexContents();
  			
  			int controlled = 0;
  			int enemy = 0;
  			for (int a=0; a<hexes.Length; a++)
  			{
  				if (battleGridSelected[a])
  				{
  					if (battleGridControl[a]==1)
  						controlled++;
  					if (battleGridControl[a]==2)
  						enemy++;
  				}
  			}
	  		GameCore.setFont (24);
  			// With both sides selected, moveHex is cleared so the engagement is not read as a
  			// move.
  			if (controlled > 0 && enemy > 0)
  			{
  				if (showCombat)
	  			{
  					moveHex = -1;
  					reinforcementEnergy-=controlled+enemy;
  				}
  			}
  			else if (showHand)
	  		{
	  			if (!mercMode)
	  				renderHand(ref reinforcementEnergy,h,w,x,ref y,hand);
	  			else
	  				renderMercs(ref reinforcementEnergy,h,w,x,ref y);
	  		}
  			String txt = Text.arenaText[23];
  			if (hand.Length==0)
  				txt = Text.arenaText[24];
  			
  			bool showCancel=false;
  			// Info text and the cancel button depend on the selection: one of our hexes alone,
  			// opposing hexes alone (cancel shown), both sides (attack button and cancel), or a
  			// chosen card (SELECT_A_TARGET).
  			if (controlled==1 && enemy==0)
  			{
  				txt = Text.arenaText[25];
  			}
  			else if (controlled==0 & enemy>0)
  			{
  				txt = Text.arenaText[26];
  				showCancel=true;
  			}
  			else if (controlled>0&&enemy>0)
  			{
  				txt = null;
  				showCancel=true;
  			}
  			else if (selectedCard!=-1)
  			{
  				txt = Text.SELECT_A_TARGET;
  			}
  			
  			
  			if (txt!=null)
  				drawInfoBar(reinforcementEnergy,txt);
  			else
  				if (drawAttackBar(reinforcementEnergy,Text.arenaText[27]))
  				{
  					// In server battles the selection is also sent; both cases then pay 1 energy
  					// per selected hex, pass any shortfall on and start the fight locally.
  					if (battleId>-1)
  						GameCore.inst.networkView.RPC("EngageTargets",GameCore.inst.sendMode,Packing.packBool(battleGridSelected),battleId.ToString(),0);
  					fleetDecks[0].reinforceEnergy-=controlled+enemy;
  					
  					if (fleetDecks[0].reinforceEnergy<0)
  					{
  						fleetDecks[1].reinforceEnergy-=fleetDecks[0].reinforceEnergy;
  						fleetDecks[0].reinforceEnergy=0;
  					}
  					
  					Gfx.inst.EquipWeapon();
  					startBattle(1);
  				}
  			// Cancel clears the whole selection.
  			if (showCancel)
  			if (drawCancelButton())
  			{
				Gfx.inst.UnequipModule();
  				for (int a=0; a<battleGridSelected.Length; a++)
  					battleGridSelected[a] = false;
  			}
  			
  		}
  		foreach (EnergyBall eb in energyBalls)
  		{
  			eb.Draw();
  		}
  	}
  	
  	/// <summary>
  	/// Spawns the ships of one card at spawnLocation and sets up each: side, colour, upgrade levels
  	/// and specials, armour ratio and group. Primary chassis 16 goes through AddStation; mercenary
  	/// hexes use their design string outside alliance fights.
  	/// </summary>
  	private void PlayAiCard(int card, Transform spawnLocation, bool enemyCard, int armourRatio, int hexId, int bonuses, int shipAiGroup)
  	{
  		FleetComponentClient c = FleetComponentClient.getComponent(card);
  		if (c.primaryChassis == 16)
  			BattleFleetHandler.inst.AddStation(spawnLocation,c,target);
		else
  			if (!allianceBattle && battleGridMercs[hexId]!=null && battleGridMercs[hexId].Length>0)
  				BattleFleetHandler.inst.AddShipsFromCard(spawnLocation,c,battleGridMercs[hexId]);
  			else
  				BattleFleetHandler.inst.AddShipsFromCard(spawnLocation,c,enemyCard?target:myFleet);
  		Chassis[] chassies = spawnLocation.GetComponentsInChildren<Chassis>();
  		// Small ships (footprint under 0.5) are thinned by strength: count*ratio/10+1 are kept, so
  		// 12 chassis at ratio 5 keep 7. Boost "F" raises this for our cards in raids and ranked
  		// battles to (int)(12*0.75+1) = 10, and bonus bit 64 keeps them all.
  		int half = chassies.Length*armourRatio/10+1;
  		
  		if (BattleStyle == RAID || BattleStyle == RANKED)
  		if (!enemyCard && BattleBoostPopup.HasBoost("F"))
  		{
  			half = (int)(chassies.Length*(armourRatio/20f+0.5f)+1f);
  		}
  			
  		foreach (Chassis x in chassies)
  		{
  			int shipArmourRatio = armourRatio;
  			if (x.footPrint<0.5f)
  			{
  				if (half<=0 && (bonuses & 64)==0)
  				{
  					DestroyImmediate(x.gameObject);
  					continue;
  				}
  				// Surviving small ships fight at ratio 10; larger ships use the hex ratio.
  				shipArmourRatio = 10;
  				half--;
  			}
  			// ShipAI is added by type name.
  			x.gameObject.AddComponent("ShipAI");
  			if (allianceBattle)
  			{
  				if (!enemyCard)
  				{
  					x.GetComponent<ShipAI>().setSide(0);
  					x.setShipColour(0);
  				}
  				else
  				{
  					x.GetComponent<ShipAI>().setSide(1);
  					x.setShipColour(1);
  				}
  			}
  			else if (!enemyCard)
  			{
  				// Our ships get the local upgrade levels and the hex's specials plus bonuses; the
  				// last argument is true in raids and ranked battles.
  				x.GetComponent<ShipAI>().setSide(0, UserPlayer.WeaponLevel,UserPlayer.ChassisLevel,battleGridSpecials[hexId]|bonuses, BattleStyle == RAID || BattleStyle == RANKED);
  				x.setShipColour(0);
  			}
  			else
  			{
				x.GetComponent<ShipAI>().setSide(1,target.wepUp,target.chaUp, battleGridSpecials[hexId]|bonuses);
  				x.setShipColour(1);
  			}
  			
  			x.GetComponent<ShipAI>().battleSetup(shipArmourRatio);
  			x.GetComponent<ShipAI>().shipGroup = shipAiGroup;
  			x.transform.parent = transform;
  			ships = null;
  		}
  	}
  	
  	/// <summary>
  	/// Server-battle variant: all ships are kept, and the player index sets both the ShipAI side
  	/// and the upgrade levels.
  	/// </summary>
  	private void PlayBattlePlayerCard(int card, Transform spawnLocation, int player, int armourRatio, int hexId, int bonuses, int shipAiGroup)
  	{
  		FleetComponentClient c = FleetComponentClient.getComponent(card);
 
  		if (battleGridMercs[hexId]!=null && battleGridMercs[hexId].Length>0)
  			BattleFleetHandler.inst.AddShipsFromCard(spawnLocation,c,battleGridMercs[hexId]);
  		else
  			BattleFleetHandler.inst.AddShipsFromCard(spawnLocation,c,battlePlayers[player]);
  		Chassis[] chassies = spawnLocation.GetComponentsInChildren<Chassis>();
  		BattlePlayerClient pl = battlePlayers[player];
 
  		foreach (Chassis x in chassies)
  		{
  			x.gameObject.AddComponent("ShipAI");
  			x.GetComponent<ShipAI>().setSide(player,pl.weaponLevels,pl.chassisLevels, battleGridSpecials[hexId]|bonuses);
  			if (player == 0)
  			{
					x.setShipColour(0);
  			}
  			if (player != 0)
  			{
  				x.setShipColour(1);
  			}
  			
  			x.GetComponent<ShipAI>().battleSetup(armourRatio);
  			x.GetComponent<ShipAI>().shipGroup = shipAiGroup;
  			x.transform.parent = transform;
  			ships = null;
  		}
  	}
  	
  	/// <summary>
  	/// Rebuilds the battle from fresh server data and unblocks input.
  	/// </summary>
  	public void ReSetupBattle(BattleDataClient battleData)
  	{
  		setupBattle(battleData);
  		waitForResponse = 0;
  	}
  	public void setupBattle(WarBattleData battleData)
  	{
  	}
  	/// <summary>
  	/// Builds a server battle: a grid with a fixed list of excluded coordinates, all hexes created
  	/// at once, grid arrays taken from the data, players and colours assigned, and battleMode set
  	/// from whose turn it is.
  	/// </summary>
  	public void setupBattle(BattleDataClient battleData)
  	{
  		// Screen cameras (no render texture) are turned off so only cam draws the arena.
  		foreach (Camera c in Camera.allCameras)
  			if (c.targetTexture==null)
  				c.enabled = false;
		
		builder = new ArenaBuilder(battleData.battleGridSize,
			new Vector2[]{
	  			new Vector3(3,0),
	  			new Vector3(3,-1),new Vector3(3,-2),
	  			new Vector3(3,-3),new Vector3(2,-2),
	  			new Vector3(2,-3),new Vector3(1,-3),
	  			new Vector3(0,-3),
	  			new Vector3(0,+3),new Vector3(-1,+3),
	  			new Vector3(-2,+3),new Vector3(-3,+2),
	  			new Vector3(-2,+2),new Vector3(-3,+3),
	  			new Vector3(-3,+1),new Vector3(-3,+0)
	  			});
	  		hexStartPositions = builder.getHexPos();
  			cardConnections = builder.getConnections();
  			Vector3 centre;
  			centre = new Vector3();
  			foreach (Vector3 v in hexStartPositions)
  				centre += v;
  			centre /=hexStartPositions.Length;
  			centre += new Vector3(60,0,0);
  			
  			gridCentre.position = centre;
  			// The grid camera backs off along its forward axis by (size+1)*150, 450 units for size
  			// 2, from a point 60 units toward +x of the grid's centre.
  			gridCamera.position = gridCentre.position - gridCamera.forward * (battleData.battleGridSize+1) * 150;
  			
  			
  			if (battleData.battleGridSize>2)
  				zoomedIn = false;
  			if (hexes!=null)
	  			foreach (GameObject h in hexes)
	  				Destroy(h);
  			battleGridSpecials = new int[hexStartPositions.Length];
  			battleGridSelected = new bool[hexStartPositions.Length];
  			hexes = new GameObject[hexStartPositions.Length];
  			for (int a=0; a<hexStartPositions.Length; a++)
  			{
  				hexes[a] = null;
  				battleGridSpecials[a] = 0;
  			}
  			
  			cam.enabled = true;
  			Time.timeScale = 2;
  			for (int a=0;a<hexes.Length; a++)
  			{
  				GameObject newHex = (GameObject)Instantiate(hex,hexStartPositions[a],Quaternion.identity);
  				newHex.transform.parent = transform;
  				hexes[a] = newHex;
  			}
  			
  			battleId = battleData.battleId;
  			// These arrays are the data object's own, not copies, so local changes also write into
  			// battleData.
  			battleGridCards = battleData.cards;
  			battleGridSpecials = battleData.specials;
  			battleGridControl = battleData.ownership;
  			battleGridDefenceStrength = battleData.strength;
  			battleGridMercs = battleData.mercs;
  			
  			battleGridSelected = new bool[hexes.Length];
  			Time.timeScale = 2;
  			inst = this;
  			
			int theirPos = -1;
			for (int a=0; a<battleData.playerCount; a++)
			{
				BattlePlayerClient player = battleData.players[a];
				// The entry matching the local user becomes LocalFleet; the other is the opponent.
				if (player.playerId == UserPlayer.id)
				{
					LocalFleet=a;
				}
				else
				{
					theirPos = a;
  					targetBattlePlayer = player;
				}
			}
			GameCore.inst.validateColours(battleData.players[theirPos].colors);
			// Materials 1, 2, 4 and 5 belong to grid sides, so whichever player has index 0 gets
			// side 1's colours.
			if (LocalFleet == 0)
		  		{
		  			Gfx.inst.setColours (0, UserPlayer.colors[0],UserPlayer.colors[1],UserPlayer.colors[2]);
		  			Gfx.inst.setColours (1, battleData.players[theirPos].colors[0],battleData.players[theirPos].colors[1],battleData.players[theirPos].colors[2]);
		  			hexMaterials[1].SetColor ("_TintColor",Gfx.getColor(UserPlayer.colors[0]));
		  			hexMaterials[2].SetColor ("_TintColor",Gfx.getColor(battleData.players[theirPos].colors[0]));
		  			hexMaterials[4].SetColor ("_TintColor",Gfx.getColor(UserPlayer.colors[1]));
		  			hexMaterials[5].SetColor ("_TintColor",Gfx.getColor(battleData.players[theirPos].colors[1]));
		  			
		  		}
		  		else
		  		{
		  			Gfx.inst.setColours (1, UserPlayer.colors[0],UserPlayer.colors[1],UserPlayer.colors[2]);
		  			Gfx.inst.setColours (0, battleData.players[theirPos].colors[0],battleData.players[theirPos].colors[1],battleData.players[theirPos].colors[2]);
		  			hexMaterials[2].SetColor ("_TintColor",Gfx.getColor(UserPlayer.colors[0]));
		  			hexMaterials[1].SetColor ("_TintColor",Gfx.getColor(battleData.players[theirPos].colors[0]));
		  			hexMaterials[5].SetColor ("_TintColor",Gfx.getColor(UserPlayer.colors[1]));
		  			hexMaterials[4].SetColor ("_TintColor",Gfx.getColor(battleData.players[theirPos].colors[1]));
		  		}
		  			
		  	fleetDecks = new FleetDeck[battleData.playerCount];
			for (int a=0; a<battleData.playerCount; a++)
			{
				fleetDecks[a] = new FleetDeck(battleData.players[a]);
			}
		
			battlePlayers = battleData.players;
		
			
			// Start on our move if it is our turn, otherwise wait.
			battleMode = OUR_MOVE;
			if (battleData.currentPlayer != LocalFleet)
			{
				battleMode = WAITING_FOR_TURN;
			}
		
  	}
  	
  	private bool allianceBattle = false;
  	/// <summary>
  	/// Builds a gridless fight: five ships per side at fixed positions facing the origin, spawned
  	/// through PlayAiCard with the slot index as hexId, plus scenery and a 180-second timer.
  	/// </summary>
  	public void setAllianceBattle(int[] myShips, int[] theirShips, int theirAlliance, int theirIcon, string theirName)
  	{
  		foreach (Camera cm in Camera.allCameras)
  			if (cm.targetTexture==null)
  				cm.enabled = false;
  		cam.enabled = true;
  		allianceBattle = true;
  		Time.timeScale = 2;
  		inst = this;
  		target = new TargetDataClient(theirIcon,theirName);
  		// Both sides take ship designs from this one TargetDataClient.
  		myFleet = target;
  		battleMode = ALLIANCE_BATTLE;
  		Gfx.inst.setColours(0, 0xffffff, 0x00ff00, 0x88ff88);
  		Gfx.inst.setColours(1, 0xff0000, 0x888888, 0xffff00);
  		selectedGroup=-1;
  		int c = 5;
		shipGroups = new int[c];
  		canAct = new bool[c];
  		
  		// A temporary hex serves as the spawn anchor, moved to each position and destroyed at the
  		// end.
  		GameObject front = (GameObject)Instantiate(hex,Vector3.zero,Quaternion.identity);
  		front.transform.parent = transform;
  		c=0;
  		for (int a=0; a<10; a++)
  		{
  			int card = 0;
  			int side = a<5?0:1;
  			if (side == 0)
  				card = myShips[a];
  			if (side == 1)
  				card = theirShips[a-5];
  			
  			Vector3 pos = Vector3.zero;
  			if (a==0)
  				pos = new Vector3(-200,-10,-100);
  			if (a==1)
  				pos = new Vector3(-150,0,-50);
  			if (a==2)
  				pos = new Vector3(-250,10,0);
  			if (a==3)
  				pos = new Vector3(-150,0,50);
  			if (a==4)
  				pos = new Vector3(-200,-10,100);
  			if (a==5)
  				pos = new Vector3(200,10,-100);
  			if (a==6)
  				pos = new Vector3(150,0,-50);
  			if (a==7)
  				pos = new Vector3(250,-10,0);
  			if (a==8)
  				pos = new Vector3(150,0,50);
  			if (a==9)
  				pos = new Vector3(200,10,100);
  			front.transform.position = pos;
  			front.transform.LookAt(Vector3.zero);
  			int shipAiGroup = -1;
  			if (side==0)
  			{
  				shipAiGroup = c;
  				shipGroups[c] = card;
				canAct[c++] = true;
  			
  			}
  			// PlayAiCard reads the grid arrays with hexId only outside alliance fights, so the
  			// slot index is never used as a hex here.
  			PlayAiCard(card,front.transform,side==1,10,a,0,shipAiGroup);
  		}
  		Destroy(front);
		
  		// The planet prefab is chosen by the opponent's alliance, offset by 2.
  		int planet = 2 + theirAlliance;
  		GameObject planetO = (GameObject)Instantiate(scenery[planet],
  			new Vector3(300,-20,0),Quaternion.identity);
  		planetO.transform.parent = transform;
  		
  		planetO = (GameObject)Instantiate(scenery[5],
  			new Vector3(-250,-10,-50),Quaternion.identity);
  		planetO.transform.parent = transform;
  		planetO = (GameObject)Instantiate(scenery[5],
  			new Vector3(-300,0,0),Quaternion.identity);
  		planetO.transform.parent = transform;
  		planetO = (GameObject)Instantiate(scenery[5],
  			new Vector3(-250,-10,50),Quaternion.identity);
  		planetO.transform.parent = transform;
  		
  		cam.transform.position = new Vector3(-300,100,0);
  		cam.transform.LookAt(new Vector3(+300,0,0));
  		battleTimer = 180;
  	}
  	
  	/// <summary>
  	/// Builds a local battle against target: grid, empty hex arrays, scenery on excluded hexes,
  	/// decks and starting ownership; battleMode starts at HEX_SPACE_SETUP so doSetup animates the
  	/// hexes in after 2.5 seconds.
  	/// </summary>
  	public void setOpponentForPvE(TargetDataClient target)
  	{
		foreach (Camera c in Camera.allCameras)
  			if (c.targetTexture==null)
  				c.enabled = false;
  		// A station target always gets grid size 3.
  		if (target.HasStation)
  		{
  			target.battleSize = 3;
		}
  		builder = new ArenaBuilder(target.battleSize,target.ignoredHexes);
  		hexStartPositions = builder.getHexPos();
  		cardConnections = builder.getConnections();
  		Vector3 centre;
  			centre = new Vector3();
  			foreach (Vector3 v in hexStartPositions)
  				centre += v;
  			centre /=hexStartPositions.Length;
  			centre += new Vector3(60,0,0);
  			
  			gridCentre.position = centre;
  			gridCamera.position = gridCentre.position - gridCamera.forward * (target.battleSize+1) * 150;
  			
  			if (target.battleSize>2)
  				zoomedIn = false;
  			battleGridCards = new int[hexStartPositions.Length];
  			battleGridControl = new int[hexStartPositions.Length];
  			battleGridSpecials = new int[hexStartPositions.Length];
  			battleGridMercs = new string[hexStartPositions.Length];
  			battleGridSelected = new bool[hexStartPositions.Length];
  			battleGridDefenceStrength = new int[hexStartPositions.Length];
  			hexes = new GameObject[hexStartPositions.Length];
  			for (int a=0; a<hexStartPositions.Length; a++)
  			{
  				hexes[a] = null;
  				battleGridCards[a] = -1;
  				battleGridControl[a] = 0;
  				battleGridSpecials[a] = 0;
  				battleGridMercs[a] = string.Empty;
  			}
  			
  			// Each scenery entry is placed at the excluded hex of the same index; -1 means none.
  			for (int a=0; a<target.scenery.Length; a++)
  			{
  				if (target.scenery[a]!=-1)
	  			{
	  				Vector3 pos = builder.getPosition(target.ignoredHexes[a]);
	  				GameObject planet = (GameObject)Instantiate(scenery[target.scenery[a]],pos,Quaternion.identity);
		  			planet.transform.parent = transform;
	  			}
	  		}
  			cam.enabled = true;
  			Time.timeScale = 2;
  			inst = this;
  			if (myFleet == null)
  				myFleet = new TargetDataClient(UserPlayer.getInstance());
  			this.target = target;
  			fleetDecks = new FleetDeck[2];
  			for (int a=0; a<2; a++)
  			{
  				// Our deck starts with 1 energy, the AI's with 0; dealHand's flag is true only for
  				// the AI deck against an NPC.
  				FleetDeck fl = new FleetDeck();
  				fleetDecks[a]=fl;
  				if (a==0)
  				{
  					fl.addCardsToDeck(myFleet.fleetDesign);
  					fl.reinforceEnergy = 1;
  				}
  				else
  				{
  					fl.addCardsToDeck(target.fleetDesign);
  					fl.reinforceEnergy = 0;
  				}
  				fl.dealHand(a>0 && target.playerId<0);
  				
  			}
  			battleMode = HEX_SPACE_SETUP;
  			setupDelay = 2.5f;
  			// Starting ownership: NPC targets get a mission layout by index -playerId-1; a station
  			// target puts our base at (0,-3) and an AI hex at (0,2) with card 71, strength 20 and
  			// specials 7; otherwise each side owns one empty base hex, at (0,-2) and (0,2).
  			if (target.playerId<0)
  				NPCFleetsClient.setMissionStartingSetup (this,-(int)target.playerId-1);
  			else
  			if (target.HasStation)
  			{
  				battleGridControl[builder.getHexId(0,-3)] = 1;
  				int a = builder.getHexId(0,2);
  				battleGridControl[a] = 2;
  				battleGridCards[a] = 71;
				battleGridDefenceStrength[a] = 20;
				battleGridSpecials[a] = 7;
				battleGridMercs[a] = string.Empty;
  			}
  			else
  			{
  				battleGridControl[builder.getHexId(0,-2)] = 1;
  				battleGridControl[builder.getHexId(0,2)] = 2;
  			}
  			GameCore.inst.validateColours(target.colors);
  			Gfx.inst.setColours (0, UserPlayer.colors[0],UserPlayer.colors[1],UserPlayer.colors[2]);
  			Gfx.inst.setColours (1, target.colors[0],target.colors[1],target.colors[2]);
  			hexMaterials[1].SetColor ("_TintColor",Gfx.getColor(UserPlayer.colors[0]));
  			hexMaterials[2].SetColor ("_TintColor",Gfx.getColor(target.colors[0]));
  			hexMaterials[4].SetColor ("_TintColor",Gfx.getColor(UserPlayer.colors[1]));
  			hexMaterials[5].SetColor ("_TintColor",Gfx.getColor(target.colors[1]));
  	}
  	
  	/// <summary>
  	/// RPC entry that hands its arguments to playMerc.
  	/// </summary>
  	[UnityEngine.RPC]
  	private void playMercenary(int card, string mercDesign, int hex)
  	{
  		playMerc(card, mercDesign, hex);
  	}
}
