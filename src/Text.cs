/*
 * Supplies the game's English display text as static fields: single strings for one-off messages,
 * and string arrays whose entries are picked by index. No field is const or readonly, so any code
 * can reassign one, and every later reader then sees the new text. Many entries are fragments
 * meant to be joined with a number or a name. You can tell them by a leading or trailing space, a
 * leading line break, or a %1 token. Arrays are read by position, so inserting or removing an
 * entry shifts every later index, and arrays that are read side by side must keep matching
 * lengths.
 */
using UnityEngine;

/// <summary>
/// The class holds only static data and no methods. The field initialisers run once, before the
/// first access to any member, so every array is already filled when a caller first indexes it.
/// </summary>
public class Text
	{
		/// <summary>
		/// AUTO (follow the system language) is pinned to 0 and the rest follow in order (ENGLISH = 1 through RUSSIA = 5).
		/// Reordering members changes their numeric values.
		/// </summary>
		public enum LOCALE{AUTO = 0, ENGLISH, CHINA, FRANCE, GERMANY, RUSSIA}

		public static string RANKED_PLAY_IS_UNAVAILIABLE = "Ranked play is unavailable at this time.";
		public static string PLAY_RANKED_GAME_NOW = "Play a free ranked game now.";
		public static string MY_RANK = "My ranking";
		/// <summary>
		/// RANK_UP and RANK_DOWN report a rank change that has already happened, and WINS_NEEDED
		/// covers the case with no change. None of the three takes a placeholder.
		/// </summary>
		public static string RANK_UP = "Your ranking has improved!";
		public static string WINS_NEEDED = "Win more battles to increase your ranking.";
		public static string RANK_DOWN = "You have been demoted down a rank!";
		public static string RESOURCES_REFRESHED = "Resources have been refreshed because of your victory.";

		/// <summary>
		/// Seven ratings, ordered from most to least favourable to the player. Index 3 is the
		/// balanced case, indices 0 to 2 favour the player, and 4 to 6 are the outmatched cases
		/// that mention boosted rewards. Any rating used to index this array must lie between 0 and
		/// 6, or the lookup throws IndexOutOfRangeException.
		/// </summary>
		public static string[] ENEMY_RATINGS = {

			"You are extremely favoured", 
			"You are strongly favoured", 
			"You are slightly favoured", 
			"Balanced opponent", 
			"You are slightly outmatched, boosted victory rewards.", 
			"You are strongly outmatched, boosted increased victory rewards.", 
			"You are extremely outmatched, boosted increased victory rewards."
		};
//--------------------------
		public static string minimumCards = "You need at least %1 cards in your deck to fight.";

		/// <summary>
		/// The raid count 5 is written into this literal and again into getBoost, so the two
		/// strings have to be edited together if the wording of the boost length changes.
		/// </summary>
		public static string battleBoosts = "Selecting a boost will provide it's effects for your next 5 raids.";
		public static string boostsDarkMatter = "Make sure you enter a battle with enough dark matter to not miss out on boosts.";

		public static string activeBoost = "Boost Active";
		/// <summary>
		/// The \n puts the final 5 on a line of its own, so a label showing this text shows two
		/// lines, and a split on '\n' returns the label and the digit separately.
		/// </summary>
		public static string getBoost = "Unlock for 5 Battles\n5";

		/// <summary>
		/// %1 is not a .NET composite-format item, so string.Format leaves it untouched and the
		/// caller must replace the token itself. For example, a cost of 3 turns "-%1 Energy" into
		/// "-3 Energy", and energyGain becomes "+3 Energy" the same way.
		/// </summary>
		public static string energyUse = "-%1 Energy";
		public static string energyGain = "+%1 Energy";

		/// <summary>
		/// Thirteen effect descriptions, read by position and one per boost. Each is a complete
		/// sentence, unlike the short tags in boosts further down.
		/// </summary>
		public static string[] boostEffects = {
			"Basic weapons deal double damage against Small targets.", 
			"Missile weapons have double the ammunition.",
			"Coil weapons deal double damage against Large targets.",
			"Lasers and Lances get 50% shield penetration.",
			"Torpedoes get an area of effect damage blast.",
			"Rail weapons get 50% additional range.",
			"Plasma weapons deal 50% extra damage to unshielded targets.",
			"Ion weapons deal double damage to shields.",
			"All small cards cost 1 less energy to place.",
			"Card damage has reduced effect on fighter craft.",
			"Reduces the card damage dealt to heavy ships.",
			"Gives capital ships 50% additional armour.",
			"Doubles launch rate of fighter craft."
					};
		public static string startBattle = "Start Battle";

//--------------------------

		public static string STATION_HAS_NO_GUNS = "Your defence station currently has no weapons!";
		/// <summary>
		/// Both messages are whole sentences with no placeholder. NO_CARDS_FOR_THIS_UPGRADE does
		/// not name the section, so it reads the same for every group in stationGroupNames.
		/// </summary>
		public static string UNWANTED_STATION_CARDS = "Use unwanted cards to power up your station.";
		public static string NO_CARDS_FOR_THIS_UPGRADE = "You have no cards that can power up this section of the station.";

		/// <summary>
		/// Twenty-six names, from index 0, "Station Not Constructed", to index 25, "Ultimate War
		/// Moon". The blank lines only group the tiers in the source (5 platforms, then 4, 4, 3, 5
		/// and 4 entries) and do not change any index. A chassis index above 25 throws
		/// IndexOutOfRangeException.
		/// </summary>
		public static string[] stationChassisName = {
			"Station Not Constructed",
			"Prototype Weapon Platform",
			"Light Weapon Platform",
			"Weapon Platform",
			"Heavy Weapon Platform",
			"Enhanced Weapon Platform",
			
			"Basic Defence Station",
			"Heavy Defence Station",
			"Enhanced Defence Station",
			"Advanced Defence Station",
			
			"Basic Deepspace Base",
			"Heavy Deepspace Base",
			"Enhanced Deepspace Base",
			"Advanced Deepspace Base",
			
			"Heavy War Platform",
			"Enhanced War Platform",
			"Advanced War Platform",
			
			"Light Base Star",
			"Heavy Base Star",
			"Enhanced Base Star",
			"Advanced Base Star",
			"Super Base Star",
			
			"War Moon",
			"Enhanced War Moon",
			"Advanced War Moon",
			"Ultimate War Moon"
		};

		/// <summary>
		/// The level number is fixed in the literal rather than given as a %1 token, so this string
		/// cannot be reused for any other level.
		/// </summary>
		public static string lev15Req = "Level 15 Required";

		/// <summary>
		/// Five group names. Their order matches the five rows of stationGotEffects, so index 3,
		/// "Missile Turrets", pairs with the row that lists missile packs.
		/// </summary>
		public static string[] stationGroupNames = {
			"Light Turrets",
			"Heavy Turrets",
			"Fighter Escort",
			"Missile Turrets",
			"Armour Plating"
		};

		/// <summary>
		/// A jagged array of five rows with six entries each. The row is the group index from
		/// stationGroupNames. Column 0 is always string.Empty and columns 1 to 5 hold text. So
		/// stationGotEffects[3][2] gives "Heavy Missile Packs", and any [g][0] gives an empty
		/// string. The tabs between some entries are source whitespace, not part of the strings.
		/// </summary>
		public static string[][] stationGotEffects = {
			new string[]{string.Empty, "Gun Turrets", "Coil Turrets",	"Additional Laser Turrets",	"Rail Turrets", "Additional Flak Turrets"},
			new string[]{string.Empty, "Cannon Turrets", "Heavy Cannon Turrets", "Additional Lance Turrets",	"Rail Turrets", "Plasma Turrets"},
			new string[]{string.Empty, "Light Escort", "Heavy Escort", "Bomber Escort", "Interceptor Escort", "Fighter Launch Bays"},
			new string[]{string.Empty, "Missile Packs",	"Heavy Missile Packs", "Advanced Missiles",	"Heavy Advanced Missiles", "Proton Turrets"},
			new string[]{string.Empty, "Extra Armour", "Tough Armour", "Energised Armour", "Shielded Armour", "Ultimate Armour"}
		};
//--------------------------

		public static string[]titleText = {"Weapons",	"Upgrades", "UPGRADE TIMER", "READY", "Evasion", "Armour", "Shield", "Rank",  "Modules", "Damage", "Range", "Add",  "Clear", "Buy", 
			"Data Banks",	"Ship Armoury",	"Missions Battles", "Alliances", "Home Base", "Expand Fleet", "WAR\nStore"};
		/// <summary>
		/// Read by index. Some entries are halves of one phrase split across two elements, such as
		/// "LOG-IN WITH" at index 1 followed by "EXISTING ACCOUNT" at index 2, so a caller shows
		/// them as a pair.
		/// </summary>
		public static string[] buttonText = {"START GAME", "LOG-IN WITH","EXISTING ACCOUNT", "New Account",  "CREATE A NEW CHARACTER",
											 "Enter your username", "Enter your StarPigs password", "Username saved", "Password saved", "Select this character", "Login with an existing account",
											 "Enter a username", "Enter a password", "Re-enter the password", "Start Playing", "Please enter a password.", "Registering new account", "Prev",
											 "Next", "Select another character", "Tactical Retreat", "Back to Menu", "Target", "Begin attack!", "Steal", "Attack!", "STEALTH RAID", "OPEN CHALLENGE",
											 "Delete Unwanted Cards", "Cancel Deletion", "Databanks are full. Delete unwanted cards to free up space.", "Win battles for free cards",
											 "GET FREE CARDS NOW", "Return tomorrow for more free cards", "Ship Chassis", "Speed up", "Evasion", "Armour",
											 "Shields", "Loadout Upgrade", "Module Slot", "Chassis upgrades are locked until level 4", "Weapon Unlock"};
		/// <summary>
		/// Sixty-four lines, indices 0 to 63, read in order. Each inline marker gives the index of
		/// the entry that follows it. The trailing comma after the last entry is legal C# and adds
		/// no element. A '\n' inside an entry breaks the line when it is displayed.
		/// </summary>
		public static string[] tutorialText = {
			//0
			"Welcome to the Armoury sir!\nI am here to see to all your weaponary needs.",
			"I have provided the means to improve the weapons on your ships",
			"Select the Upgrade button now!",
			"You can improve both damage and range of the ships here.",
			"Try upgrading your basic gun now.",
			//5
			"Select the Upgrade button now!",
			"Further upgrades will require you to wait until our systems are ready again or you can use Dark Matter.",
			"Stop dillydalling here and get to the Data Banks!\nI have some more ships for your fleet.",
			"Welcome back sir!\nI wish to show how to equip new weapons to the ships",
			"Select the new Cororant Corvette on the right of the display.",
														//10
			"Leave the Upgrade view by selecting the Ship Chassis button.",
			"Leave the Weapons view by selecting the Ship Chassis button.",
			"Now you can select the Weapons button to see what is availiable for the selected ship.",
			"Here you can both unlock new weapons as well as add them to your ships.",
			"Different weapons can be good in different situations.\nThe flak defence can shoot down missiles, while the basic gun deals more damage.",
			//15
			"Welcome to the the battle captain!",
			"Do you recall your combat training?",
			"No! Well, that shouldn't be a problem. I'll load up HEX-SPACE for you.",
			"This is HEX-SPACE, you can see our destroyers on the left.\nThe snail scouts can also be seen.",
			"You can order your ships around by simply clicking on them and selecting a destination.",
			//20
			"Now your destroyer is next to the snail scout. Select it as a target.",
			"Great!\nNow select your destroyer as the attacker.",
			"You are now ready to engage the enemy!\nPress that big button to attack.",
			"Now one of the snails has been vaporised, move your destroyer towards the other pair.",
			"Using HEX-SPACE, you can speed up combat by attacking multiple enemies at once.",
			//25
			"Try selecting both of the remaining snail scouts.",
			"Now select your destroyer again as the attacker.",
			"All that is left now is to attack!",
			"Well done, with these snails out of the way we are one step closer towards joining the war!",
			"The snails are out in force this time. You will need to group up your forces.",
			//30
			"Select ships from your fleet and place them in HEX-SPACE,",
			"Be careful out there, use your fighters to scout ahead.",
			"There are lots more snails on the way, try to push them back as fast as possible.",
			"Select a ship squadron.",
			"Choose an empty sector to move to!",
			//35
			"Choose a sector to capture!",
			"Great job back there captain!\nYou'll need a bit more firepower now though.",
			"Before you go onto to clearing out more of the snails. Take a visit to the DATA BANKS.",
			"You use the DATA BANKS to enhance your battle fleet.\nGo there now.",
			"Our boffins have developed some new tech.\nVisit the armoury to take a look.",
			//40
			"You have performed well enough to earn more ships for your fleet\nVisit the DATA BANKS no to collect them.",
			"Your efforts have opened up the way to the war! But before that the boffin needs to see you first.\nVisit the ARMOURY.",
			"You are doing very well in your battles, but our limited resources will not last for ever.",
			"Every ship you send into a battle is piloted by brave pigs who risk everything for you.",
			"Since all our fleet commanders need pilots, we have decided to share recruits based on your skill as a leader.",
			//45
			"You can see a bar in the lower left of your display.",
			"This bar denotes how many pilots you have and how many you need.",
			"If you don't have enough pilots, this will happen...",
			"To requisition more pilots, and other resources as our technology improves; visit the Home Base screen.",
			"Access to PvP war locked\nDefeat the remaining snails around Porkulon 2B to gain access!",
			//50
			"Here we will be able to challenge other fleets in the war as well as go on special missions.",
			"Of course, with these snails around Porkulon 2B, the war is shut out to us.",
			"So go ahead and take your fleet to crush those snails!\nThe war needs you!",
			"This is it! The snails have been pushed back from Porkulon 2B far enough so you can join the war proper!",
			"Here you can either continue fighting the snails, or you can venture forth into the war!",
			//55
			"Those snails are grouping up after the initial attack.\nOne destroyer just will not do.",
			"I have supplied you some additional ships to use.\nJust select these new ships to add them to your fleet.",
			"Great, now you are ready to continue destroying the snail fleet.\nGo to the MISSIONS page to continue.",
			"Your next mission will take you into an asteroid belt, you will need to add these new fighters to your fleet.",
			"Your fleet is ready for battle.\n Go to the MISSIONS page to continue.",
			//60
			"Each day you can earn more ships for your fleet by winning challenges.",
			"Three victories will unlock these ships.\nCollect your free cards now.",
			"You can also use Dark Matter to get more cards.",
			"Completing one more challenge will allow us to enter the war.\nWhen you are ready visit the MISSIONS page",
		};
		/// <summary>
		/// Six entries with an empty index 0, matching the six names in resourceNames, where index
		/// 0 is "Pilots". So resDescriptions[1] describes the yellow resource that resourceNames[1]
		/// calls "Glocus", and pilots get no text here.
		/// </summary>
		public static string[] resDescriptions = {
		string.Empty,
		"Colour: Yellow\nRarity: Common\nToxicity: None\nSource: Lava pits\nUsed for lasers and advanced ships.",
		"Colour: Red\nRarity: Uncommon\nToxicity: None\nIntresting Fact: None\nMakes super strong alloys for bigger ships.",
		"Colour: Green\nRarity: Rare\nToxicity: High\nOther use: Zombie Paint\nGreat for nuclear powered weapons.",
		"Colour: Silver\nRarity: High\nAmazingly strong material required for advanced ships.",
		"Colour: Blue\nRarity: Legendary\nUses: Anything really powerful really."
		};
		/// <summary>
		/// Forty-six entries, indices 0 to 45. string.Empty holds the place of indices with no
		/// description (0, 1, 9, 10, 12, 17, 26, 31 and 33), so later entries keep their numbers.
		/// Each inline marker gives the index of the entry after it. Entries from 36 on describe
		/// modules rather than weapons and leave out the Damage and Range lines.
		/// </summary>
		public static string[] wepDescriptions = {
		string.Empty,
		string.Empty,
		"Damage: Low\nRange: Low\nRate of Fire: High\nJacket: Full Metal\nA simple weapon for early ships.",
		"Damage: Low\nRange: Low\nRate of Fire: High\nJacket: Full Metal\nGreat for shooting down fighters.",
		"Damage: Medium\nRange: Low\nRate of Fire: Very High\nBarrels: 6\nRips up small ships easily.",
		
		//5
		"Damage: Low\nRange: Extreme\nShots: 1\nAnnoyance: High\nOnly can be stopped a flak turret.",
		"Damage: Low\nRange: Extreme\nShots: 4\nAnnoyance: Extreme\nFit these on your corvettes.",
		"Damage: Medium\nRange: Extreme\nShots 10\nKills: Bombers\nTurns cruisers into missile platforms.",
		"Damage: Medium\nRange:Medium\nRate of Fire: Low\nBarrels: 1, really big\nDestroys small craft in a single shot.",
		string.Empty,
		string.Empty,
		"Damage: Medium\nRange: Medium\nRate of Fire: Medium\nMagnetic Field: Purple\nAdvanced upgrade over our old tech.",
		string.Empty,
		"Damage: Medium\nRange: Long\nRate of Fire: Low\nWorst Fear: Shields\nShoot down targets from afar.",
		
		//14
		"Damage: High\nRange: Point blank\nShots: 1\nProvides: Payback\nGives fighters that extra punch.",
		"Damage: High\nRange: Extreme\nShots: 10\nGives added long range support against swarming fighters.",
		"Damage: Medium\nRange: Extreme\nShots 4\nPrimary User: Griefer\nNow tougher and more annoying.",
		string.Empty,
		"Damage: High\nRange: Long\nRate of Fire: Constant\nPenetration: High\nWears down enemy shields.",
		
		//19
		"Damage: High\nRange: Long\nRate of Fire: Constant\nShoots at: Everything\nNo turning required.",
		"Damage: High\nRange: Long\nRate of Fire: Constant\nAwesome: Yes\nNow we can snipe heavy ships from afar.",
		"Damage: Extreme\nRange: High\nShots: 1\nAwesome: Yes\nTakes out destroyers easily.",
		"Damage: Extreme\nRange: High\nStots: 2\nFor when you really need to kill that capital ship.",
		"Damage: High\nRange: Low\nRate of Fire: Low\nTrail: Helix\nMakes destroyers dangerous again.",
		//24
		"Damage: High\nRange: Low\nRate of Fire: Low\nTrail: Helix\nNow with an 180 degree firing arc.",
		"Damage: High\nRange: Medium\nRate of Fire: Good\nTargets: Slow and big\nPowerful anti capital ship gun.",
		string.Empty,
		"Damage: High\nRange: Low\nRate of Fire: Medium\nMiniturised to fit onto fighters!",
		"Damage: Extreme\nRange: Medium\nRate of Fire: Low\nEnergy: Pure Green\nPossibly more powerful than a torpedo.",
		
		//29
		"Damage: Extreme\nRange: Medium\nRate of Fire: Low\nAny heavy ship near this will die quickly. Unless shields are in play.",
		"Damage: Massive\nRange: Long\nExplosion: Large\nShields: Will fall\nDeath on a stick.",
		string.Empty,
		"Damage: High\nRange: Medium\nSparkles: Lots\nUltimate turret weapon for taking out smaller craft.",
		string.Empty,
		
		//34
		"Damage: Insane\nRange: Long\nShots: 4\nNow at least 4 things will die an atomic death.",
		"Damage: Insane\nRange: Long\nShots: 1\nHoming explosive death anyone?",
		"Gives a massive boost to a ship's shields. Providing much needed defence against lasers.",
		"Lets your ships chase down their targets with extra big engines.",
		"Increses the range of all your weapons.",
		
		//39
		"Makes incomming missiles and torpedoes miss most of the time.",
		"Increases the raw armour of a ship.",
		"Massively boosts shielding against energy weapons.",
		"Fighters will not lose health after a battle with this ship included.",
		"Makes all additional ships cheaper when this ship is in play.",
		
		//44
		"Repairs damage after each combat.",
		"Improves the fighting power of all ships in the battle.",
		};
		/// <summary>
		/// Sixteen entries, indices 0 to 15, the same count as cNames and eNames, so an index valid
		/// for one of these arrays is valid for all three. The blank lines only group the entries
		/// in fives.
		/// </summary>
		public static string[] chaDescriptions = {
		 "Armour: Low\nWeapons: Simple Guns\nMobility: Good\nSimplicity: Complete\nBasic workhorse of your fleet.",
		 "Armour: Medium\nWeapons: Simple Guns\nMobility: Good\nPlan: Attack\nTough enough to withstand cannons.",
		 "Armour: Low\nWeapons: Turrets\nMobility: Good\nDiet: Fighter Craft\nAn effective fighter defence ship.",
		 "Armour: Medium\nWeapons: Turrets\nMobility: Good\nUses: Customisable\nGreat all round small ship.",
		 "Armour: None\nWeapons: Hardly any\nMobility: Amazing\nSpeed: Unmatched\nSwarm large targets with these.",
		
		 "Evasion: Good\nMobility: Good\nAwesome: Very\nSkilled enough to dodge incomming fire.",
		 "Evasion: Insane\nMobility: Great\nEvasive as a fighter, yet loaded with weapons.",
		 "Armour: Medium\nWeapons: Heavy Guns\nMobility: Medium\nDesign: Brick\nVulnerable to fighters.",
		 "Armour: Medium\nWeapons: Turrets\nMobility: Medium\nFears: Nothing\nGreat all round ship.",
		 "Armour: High\nWeapons: Heavy Guns\nMobility: Low\nTough heavy craft great at attacking larger ships.",
		
		 "Weapons: Big Bomb\nMobility: Ok\nVision: Tunneled\nThe ultimate anti cruiser weapon.",
		 "Weapons: Bombs\nMobility: OK\nDefences: Turrets\nWith a larger payload, this ship is feared.",
		 "Armour: High\nWeapons: Heavy Turrets\nMobility: Low\nSize: Massive\nKnown to defeat a whole fleet.",
		 "Armour: Insane\nWeapons: All of them\nKnown to defeat a whole fleet of cruisers!",
		 "Armour: Medium\nWeapons: Fighters\nRole: Support\nKeep these ships in the back lines.",
		
		 "Armour: High\nWeapons: Interceptors\nThe most dangerous ship in existance."
		};


		/// <summary>
		/// Twelve one-line tags. The leading '+' or '-' is part of each literal, so entries 0 to 10
		/// read as benefits and index 11 as a drawback without the caller adding any sign.
		/// </summary>
		public static string[] boosts = {
			"+ Shoots down missiles", 
			"+ Defence vs energy wepons", 
			"+ Speed and manouverability",
			"+ Weapon range",
			"+ Missile evasion",
			
			"+ Armour level",
			"+ Defence vs plasma wepons",
			"+ Post-combat Fighter replacement",
			"+ Cheaper fleet deployment", 
			"+ Damage reduction", 
			
			"+ Fleet wide combat boost",
			"- Will take damage by running out of ammo"
		};
		/// <summary>
		/// Index 2 ends with a space so an account name can be appended directly. Indices 6 to 8
		/// describe the three saved-credential states: nothing saved, only the username saved, and
		/// both saved.
		/// </summary>
		public static string[] options = {"Game Options", "Application Sound", "Logged in as ", "LOG OUT", "Account storage",
												"Facebook authenticated.", "Username not saved.", "Username saved.\nPassword not saved.",
												"Username saved.\nPassword saved.", "You can change this status of account information at the login screen.", "Exit"};
		/// <summary>
		/// Indices 1 to 4 are sentence pieces that carry their own spaces. " need " or " needs "
		/// lets a caller match the verb to the subject, then an amount and " more credit." or "
		/// more dark matter." follows. For example, "You" + " need " + "50" + " more credit." reads
		/// "You need 50 more credit."
		/// </summary>
		public static string[] shopWords = {"Choose what you require", " need ", " needs ", " more credit.", " more dark matter.", "Loading availiable products.",
											"Exchange", "Exchange rate",
											"Exit", "FREE DARK MATTER", "Boosts", "Exchange Now", "Store", "Back", "Purchased"};
		/// <summary>
		/// Six names in the same order as resourceDescriptions, with "Pilots" at index 0 ahead of
		/// the five minerals.
		/// </summary>
		public static string[] resourceNames = {"Pilots", "Glocus", "Duranite", "Madioactus", "Superlite", "Purite"};


		public static string getStarterPack = "Get your Starter Pack!";
		/// <summary>
		/// The level 10 limit is literal text and is repeated in doubleDarkMatter, so the two
		/// strings have to be edited together if that wording changes.
		/// </summary>
		public static string offerExpires = "Offer expires at level 10!";

		/// <summary>
		/// Indices 7 and 8 are prefixes for numbers. "My progress:\n\nLevel " + 12 + "\nWar rating
		/// " + 300 leaves a blank line after the heading and puts the rating on its own line.
		/// Indices 9 to 12 are separate offer lines.
		/// </summary>
		public static string[] gameProgress = {
			"Unlock Percentage", "Weapons", "Ships", "Upgrades", "Databanks Percentage", "Ship Cards", "Data Banks", "My progress:\n\nLevel ", "\nWar rating ",
			"Limited offer - Earn double Dark Matter with any purchase!",
			"Get extra credit and XP each day!",
			"Get extra credit each day!",
			"Get free XP each day!"
		};
		/// <summary>
		/// Pieces of one welcome message. Index 2 and index 4 begin with a space, so each expects
		/// an amount before it. Index 1 has no trailing space, so the caller supplies the spacing
		/// between it and the number.
		/// </summary>
		public static string[] welcomeText = {
			"Welcome back!",
			"I've managed to collect", " credits", "during your break from the war. Come back each day for more credit!",
			" of the credits are due to your excellent performance in the war!",
			"Thanks!"
		};
		/// <summary>
		/// Indices 0 and 1 are headings that precede an opponent's name. Indices 6 to 11 end in ":
		/// " so a value can follow, as in "XP GAINED: " + 120.
		/// </summary>
		public static string[] battleOutcomes = {
			"YOU HAVE DEFEATED",
			"YOU LOST TO",
			"YOUR FLEET WAS VICTORIOUS",
			"MISSION FAILED",
			"Try a different fleet configuration to beat the mission.",
			"YOUR FLEET WAS ELIMINATED",
			"MISSION PAY: ",
			"CASH STOLEN: ",
			"XP GAINED: ",
			"Top weapon: ",
			"Top chassis: ",
			"Damage: ",
			"More missions are available!"
		};
		/// <summary>
		/// Four messages. Indices 2 and 3 both report an outdated version and differ only in the
		/// remedy they suggest.
		/// </summary>
		public static string[] connectIssues = {
			"Cannot communicate to server!",
			"Lost connection to server!",
			"Version is out of date, please update in the app store!",
			"Version is out of date, please refresh your browser's cache."
		};

		public static string doubleDarkMatter = "Double Dark Matter with purchase before level 10!";
		public static string[] restock = {"Restock", "Full Restock"};
		/// <summary>
		/// A mix of pieces. Indices 0, 1, 14, 16 and 18 start with a space and follow a number, as
		/// in "3" + " hours ago.". Indices 3 to 13 are ready-made durations. Indices 2, 15, 17 and
		/// 19 stand alone.
		/// </summary>
		public static string[] timeStrings = {" till ready", " to max",
											 "Need more resources",
											  "~8 hours", "under 5 mins", "10 minutes", "30 minutes", "1 hour", "2 hours",
											  "3 hours", "4 hours", "5 hours", "6 hours", "7 hours", " days ago.", "yesterday.",
											  " hours ago.", "1 hour ago.", " minutes ago.", "Just now"};
		/// <summary>
		/// Fragments joined with player names and amounts. An entry that ends in a space is
		/// followed by a value, and one that starts with a space follows a name. So "You raided " +
		/// name + " and stole " + amount uses indices 6 and 7. Most events have a form with a name
		/// and a shorter form without one, such as indices 0 and 1.
		/// </summary>
		public static string[] newsText = {
			" raided your system and stole ", "You were raided and lost ",
			" defeated you in a challenge and won ", "You were challenged and lost ",
			" cowardly fled when raiding your system.", "You defended against a raid.",
			"You raided ", " and stole ", "You raided another player stealing ",
			"You challenged "," and won ", "You won a challenge winning ",
			"You failed in your attack on ", "You failed in an attack.",
			"You gave up in your attack on ", "You retreated from a raid.",
			"You were hired by ", " and earned ", "You were hired earning ",
			"You were disbanded by ", "You were disbanded.",
			"You hired ", " for ", "You were hired earning ", "You disbanded ", " recovering ", 
			"You fired a mercenary earning ", "Your mercenary ", " was hired away from you earning you ", "Your mercenary was hired away providing "
		};

		/// <summary>
		/// Ten entries: five product names at 0 to 4, then their descriptions at 5 to 9 in the same
		/// order. So purchaseNames[i + 5] describes purchaseNames[i]; for example, index 3, "No
		/// Ads", pairs with index 8.
		/// </summary>
		public static string[] purchaseNames = {
			"Daily Credit Boost",
			"Daily XP Gain",
			"Equipment Upgrade Boost",
			"No Ads",
			"VIP",
			"Doubles the credits received each day.",
			"Gives bonus XP every day.",
			"Halves the time needed waiting for upgrades.",
			"Removes all ads from the app.",
			"Resources are not used up and also all of the above!"
		};
		/// <summary>
		/// Eighteen entries read in pairs. Each even index is a line of the briefing and the odd
		/// index after it is its reply label, for example 4 with 5 and 16 with 17. Dropping a
		/// single entry would swap every later briefing line with its reply.
		/// </summary>
		public static string[] introText = {
			"THE STAR SHIP: Sunny side up \nALBATROSS CARRIER CLASS", "Continue",//0
			"Welcome commander to your first assignment!", "Welcome", //2
			"We have got a snail infestation around Porkulon 2B.", "Not Porkulon 2B!", //4
			"Indeed, Porkulon 2B.\nWe cannot continue to the glorious galactic war with these snails here.", "That is terrible",
			"This snail scout was spotted recently near Porkulon 2B.\nSnails never travel alone though.", "Indeed sir",
			"Our boffin's projections estimate that exactly 71 snail ships will be here.", "Sounds accurate",
			"Take a destroyer and join up with Captain Twilly in H-Space.", "They look powerful", //10
			"You must clear the area of snails to re-open our route to the war zone.", "Surely sir",//12
			"Do well at this assignment, and I will see about getting you a personal fleet for the war!", "To battle!"
		};
		public static string[] resourceTutorial = {
			"Here, you will see descriptions of any resources you have availiable.",
			"Resources can be upgraded, and increased in quantity by calmly selecting the Upgrade button!",
			"Why not try this now?",
			"Further upgrades will require enough credit.",
			"Resources will replenish with time, but you can always speed that up by using a little Dark Matter."
		};

		/// <summary>
		/// Index 0 sits between a name and an amount, as in name + " attacked you. Raid them back
		/// to steal " + amount. Index 1 ends with a line break, so any text appended to it starts
		/// on a new line.
		/// </summary>
		public static string[] retaliateString = {" attacked you. Raid them back to steal ", "Retailiate!\n"};

		/// <summary>
		/// Index 1 begins with a space because it follows a number, giving for example "500 Cash
		/// per day". The other labels stand alone.
		/// </summary>
		public static string[] playerStats = {
			"Name", " Cash per day", "Level", "Battle honor", "War points", "Hire value"
		};
		/// <summary>
		/// Longer texts in the same six-slot order as resourceNames, with pilots at index 0. This
		/// differs from resDescriptions, whose index 0 is empty.
		/// </summary>
		public static string[] resourceDescriptions = {
			"A pilots average life expectancy is short. Very. Short. Luckly there are countless new recruits arriving at all times from the homeworld.",
			"These glowing crystals are magnetic, conductive, yellow and shiny. All factors necessary for building cool looking weapons to fit on our ships.",
			"Normally a crumbly red rock, just add a little steel, carbon fibers and love to make a really tough material for bigger ships and bigger guns.",
			"When scientists first found this glowing green radioactive mineral, they knew it would look good in nightclubs. It also works well in nuclear bombs.",
			"The name says it all, this material works perfectly for construcing sleak ships that fly swiftly though battle and asteroids with only minor cracks.",
			"If Glocus and Madioactus had a child, and painted it glistening blue, then this would be it. Useful for everything, just a tad hard to find."
		};
		/// <summary>
		/// Indices 3 to 6 end with "ready in " or "full in ", so a remaining time is appended
		/// directly. Index 3 and index 5 also carry a line break, which keeps the headline on its
		/// own line.
		/// </summary>
		public static string[] fleetResources = {
			"Resources required to field fleet!", "Upgrade required to field fleet!", "Fleet uses too many resources to field!",
			"Upgrade or restock to field fleet!\nResource ready in ", "Restock to field fleet!\nResource ready in ",//3
			"Upgrade increase stock supply!\nResource full in ", "Resource full in ", "Upgrade increase stock supply!", "Upgrade", "UPGRADE", "Refill", "Restock "
		};
		public static string yourWarFleet = "YOUR WAR FLEET";
		/// <summary>
		/// Indices 1 and 2 surround a level number: "\nLevel " + 12 + " required" puts "Level 12
		/// required" on a line below whatever comes before it.
		/// </summary>
		public static string[] fleetSize = { "Fleet Size", "\nLevel ", " required" };

		public static string[] homeTitles = {"RESOURCES", "MERCS", "RANKING", " SOCIAL"};

		/// <summary>
		/// Indices 4 to 6 are unit suffixes for a countdown, as in 2 + " hours" or 45 + "s".
		/// Indices 10 and 14 are long texts with their own line breaks.
		/// </summary>
		public static string[] mercText = {"Hired for", "Prep cost", "Preparing: ", "Ready!", " hours", " minutes", "s",
			"FIRE", "PREP NOW", "Preparation",
			"Unlock mercenaries at level 8!\n\nMercenaries are ships hired from other players who can participate in your battles to further increase the power of your war fleet.",
			"Find new mercenaries", "Hiring", "Hire cost", 
			"-You can hire mercenaries to help you out in challenges without using extra resources.\n\n-Your mercenaries also are prevented from attacking you.\n\n-If another player re-hires your mercenary you will make a small profit.\n\n-Mercenaries can be used once every 24 hours unless you pay a bonus."
		};

		/// <summary>
		/// Indices 6 and 7 wrap a card name, as in "Upgrade your " + name + " card now!". Several
		/// offer titles end in '\n' so that a second line can be appended below them.
		/// </summary>
		public static string[] dataBanksText = {
			"DATA BANKS", "Thank you for playing Star Pigs.\nWould you like to support us by reviewing the app? This will help us to provide more updates in the future.", "Rate now!", "Another time", "Please don't ask", //4
			"Select a card to upgrade!", "Upgrade your ", " card now!", // 7
			"Expand Databanks", "Databank Space", "Delete Cards", "Upgrade Card!", //11
			"Get Extra Cards\n", "Exclusive Starter Pack", //13
			"Get Extra Cards\n", "Five Extra Cards", "Get Level 20+ Cards\n", "Five Level 20+ Cards", "Get Level 30+ Cards\n", "Five Level 30+ Cards", "Get Level 40+ Cards\n", "Five Level 40+ Cards", //21
			"You have recieved new cards!", "Rare bonus card also availiable!", "Get Bonus\n1", "Bonus Card", "Ignore Bonus", //26
			"Continue", "Space Used: " //28
		};
		/// <summary>
		/// The inline markers count the entries so far rather than naming the next index, so
		/// "BATTLE!" on the line marked 15 is index 12. Indices 18 and 19 wrap a player name, with
		/// 18 ending and 19 starting with a space.
		/// </summary>
		public static string[] battleCore =	{"WAR Targets", "My Rank: ", "Level ", "Points ", "XP: ", "No cash!", "In battle!", "Steal: ", "Active Battles", "Resources required to battle!", //10
					"Turn Number ", "Activity:", "BATTLE!", "CLEAR", "VIEW", //15
					"Victorious", "Defeated", "Choose an opponent", "Sorry ", " is not availiable to fight at this time.", //20
					"Enter name here", "Loading Data...", //22
					"Get battle slots!", "Get now!", "Battle Slot", "Can earn: ", "XP: ", "Unique card: Legendary ", "Enter Mission", "Reply Mission", //30
					"Gained: ", "Lost: "
		};
		/// <summary>
		/// Indices 4 to 8 end with a space and act as prefixes to a name, like the ARMOURED field
		/// further down. Here each inline marker gives the index of the entry that follows it.
		/// </summary>
		public static string[] arenaText = {
			"After making your move, the enemy fleet will be able to attack back.",
			"Now the enemy can place their own cards on their turn.",
			"Your turn will end when you run out of energy to place cards or attack.",
			"Cancel Attack",
			
			"Armoured ", //4
			"Used ",
			"Damaged ",
			"Breached ",
			"Critical ",
			
			"ENTERING HEX-SPACE", //9
			"Waiting for opponent",
			"Abandon Battle",
			"Fleet command",
			"Prev",
			
			"Firing Range: ", //14
			"Range: ",
			"Next",
			"Mercenaries",
			"Back to Deck",
			
			"Waiting for confirmation", //19
			"End turn",
			"Tactical Retreat",
			"End Turn",
			"Select a card or hex",
			
			"Select a hex", //24
			"Select a destination",
			"Select additional ships",
			"Begin combat!" //27
		};
		/// <summary>
		/// Sixteen names, indices 0 to 15. The underscores are part of the names, as at index 8, so
		/// any display that wants spaces must replace them itself.
		/// </summary>
		public static string[] cNames = {"Oculus", "Gimba", "Raff",  //0
										"Floppy", "Danding", "Obabebibub",
										"Crunch", "Snarl", "Captain_Oink",
										"Banban", "Loocoo", "Felax",
										"Grim_Jaw", "Laika", "Brian",
										"Crucius"
		};
		/// <summary>
		/// Sixteen names, the same count as cNames, so one index in the range 0 to 15 can be used
		/// for either array.
		/// </summary>
		public static string[] eNames = {			"Immortal Watchers", "Savanna Alliance", "Doggy Minions to the Overlords",
													"Bunny Pirates", "Eastern Fringe", "Servants of Thoth",
													"Triassic Menace", "Aldebaran Singlularity", "Porker Federation",
													"Kleptocratic Sapian Republic of Truth and Order for all Peoples", "Indivisible Anarchy", "Cat Overlords",
													"Northen Warlords", "Far Reaches", "Savanna Alliance", "Accipiter Masters"
		};

		public static string chooseName = "Please choose a name for your account.";
		public static string passDontMatch = "Passwords do not match!";

		/// <summary>
		/// The trailing space lets a name follow directly, as in "Of the " + name.
		/// </summary>
		public static string ofThe = "Of the ";

		/// <summary>
		/// Nine independent tips, any of which can be shown on its own. The first three also open
		/// arenaBeforeArena, and appear at indices 1 to 3 of arenaBeforeChallenge.
		/// </summary>
		public static string[] arenaInArena = {				"Any participant can get a large credit reward at the end of the challenge.",
															"Taking part will give a large XP reward when the challenge ends.",
															"The winning alliance will get access to a powerful upgrade token to make their fleets even better!",
															"If your fleet is heavily damaged, consider replacing it with a new one.",
															"No resources are needed to take part in this challenge. But you will need to keep your fleet repaired.",
															"You can always flee from battle if things are going badly.",
															"Even losing a battle will help us in the war effort.",
															"Get your friends to help repair your fleet when it is damaged.",
															"Keep battling for your alliance to secure the victory."
		};

		/// <summary>
		/// Seven independent tips, read by index. Index 3 differs from its counterpart in
		/// arenaInArena, so the two arrays are not interchangeable.
		/// </summary>
		public static string[] arenaBeforeArena = {			"Any participant can get a large credit reward at the end of the challenge.",
														"Taking part will give a large XP reward when the challenge ends.",
														"The winning alliance will get access to a powerful upgrade token to make their fleets even better!",
														"Don't deploy cards into the challenge that you want to keep for your WAR fleet!",
														"No resources are needed to take part in this challenge. But you will need to keep your fleet repaired.",
														"Tell your friends to join your alliance for a greater chance of winning!",
														"Your cards decide on your fleet. Your alliance will select the ship design for you."
		};

		/// <summary>
		/// Nine tips. The three reward lines sit one index later here than in the other two arena
		/// arrays, because index 0 is an extra opening line.
		/// </summary>
		public static string[] arenaBeforeChallenge = {		"When the challenge opens, select your chosen alliance and prepare for glory!",
														"Any participant can get a large credit reward at the end of the challenge.",
														"Taking part will give a large XP reward when the challenge ends.",
														"The winning alliance will get access to a powerful upgrade token to make their fleets even better!",
														"Fight in the challenge by sending your cards to the war effort.",
														"Your selected fleet will fight other participants who have joined the battle.",
														"No resources are needed to take part in this challenge. But you will need to keep your fleet repaired.",
														"Come back once the challenge opens!",
														"Only your cards matter in the challenge, everyone uses the same designs."
		};

		/// <summary>
		/// Three alliance names. RANDOM_ALLIANCE is kept separately, so it is not one of these
		/// indices.
		/// </summary>
		public static string[] allianceNames = {"Savanna Scavs", "Middle Mist Empire", "Muddy Masters"};
		/// <summary>
		/// A long list read by index. Indices 2 and 3 start with '\n' so either can be appended
		/// after index 1. Pairs such as 19 and 20 surround a number, and "Fleet at " + 75 + "%
		/// strength" uses 33 and 34. Index 18 starts with a space so it follows an alliance name.
		/// </summary>
		public static string[] allianceText = {	"Welcome back to the war ",
												"Welcome to the alliance challenge!", "\nWe are currently winning the fight!", "\nWe need to fight harder to gain control!",
												"You have earned a reward for your efforts in the last Challenge!",
												"You have earned a super reward as your alliance was victorious in the last Challenge!",
												" Credits", " XP", "Only availiable to winners.",
												"Get Credits and XP\n1", "all rewards", "Get Upgrade Token", "Get Credits, XP and Upgrade Token\n1",
												"Loading Data...", 
												"Enter Next Alliance Battle!", "Join this Alliance!\n2", "Joining alliance", 
												"No alliance is yet to get the upper hand.", " is currently in 1st place!", "Challenge ends in ", " hours!",
												"Challenge ends in under two hours!",
												"A new challenge will open for signup in ",
												"Next alliance challenge event begins in ", "Next alliance challenge event begins in under two hours!",
												"Next alliance challenge event opens in ", "Next alliance challenge event opens in under two hours!",
												"Add a card",
												"Repair Fleet\n1",
												"Ask for help.",
												"Login for aid.",
												"Dispatch a new fleet",
												"Confirm this fleet!",
												"Fleet at ", "% strength", "Fleet at full strength", "Select",
												"Fleet Repair"
		};
		/// <summary>
		/// Suffixes in increasing powers of a thousand: index 0 for thousands, 1 for millions and 2
		/// for billions. So 2,500,000 shown with index 1 reads 2.5M. There is no entry past G, so
		/// larger values have no suffix to use.
		/// </summary>
		public static string[] numberUnits = {"k", "M", "G"};

		//-------------------------------------------------------------
		//-------------------------------------------------------------
		public static string WEBSITE_URL = "http://www.game-site.example/index.html";
		public static string WEBSITE_AND_FEEDBACK = "Website and Feedback";

		public static string OF_THE = "Of the ";
		/// <summary>
		/// %1 takes the account name and is followed by a line break, so "Connecting" appears on a
		/// second line. Like every %1 here, the caller must replace the token itself.
		/// </summary>
		public static string LOGGING_INTO_ACCOUNT = "Logging into account %1\nConnecting";
		public static string BACK = "Back";

		public static string CONNECTION_LOST = "Sorry, the connection to the server has been broken.";
		public static string CLICK_TO_CONTINUE = "Tap to continue";

		public static string FINDING_SERVER = "Identifying Server";

		public static string SAVE_PASSWORD = "Save Password?";
		public static string SAVE_USERNAME = "Save Username?";
		
		/// <summary>
		/// The reason strings below start with one or two line breaks, so appending one of them,
		/// such as USER_OR_PASS_WRONG, puts the reason under this heading after %1 has been
		/// replaced.
		/// </summary>
		public static string FAILED_TO_LOGIN = "Failed to log into account %1!";
		public static string COULDNT_CONNECT = "\nCouldn't connect to server.";
		public static string TRY_CONNECT_AGAIN = "\nCouldn't complete connection please try again.";
		public static string USER_OR_PASS_WRONG = "\nUsername or password incorrect.";
		public static string USERNAME_EXISTS = "\nUsername already exists.";
		public static string ISSUE_CONNECTING = "\n\nThere seems to be a problem connecting to the internet, StarPigs requires a internet connection for the multiplayer content.";
		public static string RETRY = "Retry";

		public static string SELECT_A_TARGET = "Select a target";
		public static string COMM_WITH_STOREKIT = "Communicating with StoreKit";
		public static string PURCHASE_CANCELLED = "Your purchase has been cancelled.";

		public static string MAX = "Max";

		public static string MinMerc = "MIN.";
		public static string MaxMerc = "MAX.";

		/// <summary>
		/// All five prefixes end in a space so a ship or card name can follow directly, as in ELITE
		/// + name.
		/// </summary>
		public static string ARMOURED = "Armoured ";
		public static string ELITE = "Elite ";
		public static string LEGENDARY = "Legendary ";
		public static string ENHANCED = "Enhanced ";
		public static string RARE = "Rare ";

		/// <summary>
		/// There is no trailing space, so a caller appending a level number has to add its own
		/// spacing or line break.
		/// </summary>
		public static string REACHED_LEVEL = "Reached level:";

		public static string NEW_UNLOCKS = "New unlocks";

		public static string CONTINUE = "Continue";

		public static string RETALIATION = "Retailiation";
		public static string HIRE = "HIRE";
		public static string RANDOM_ALLIANCE = "Random";

		/// <summary>
		/// Twelve entries. Indices 0 to 5 describe offers and 6 is a status label. Indices 7 to 10
		/// are durations ending in a line break, ordered from longest to shortest, and index 11 is
		/// the permanent option.
		/// </summary>
		public static string[] newShopText = {"Double the credits earned in missions and for logging in!",
			"Earn additional experience each day when logging in!",
			"Halves the time to wait for upgrades to be available again!",
			"Protect your credits and space station from stealth raids.",
			"No longer need to wait for your resources to refresh! As well as double credits, gain xp each day and half upgrade time!",
			"Making any purchase from this screen will give a one off bonus of 20 Dark Matter as well as disabling ads for the duration!",
			"Not Active", "Add a Month\n", "Add a Week\n", "Add a Day\n", "Add 8 hours\n", "Permanent Unlock"};
}
