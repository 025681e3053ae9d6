/// <summary>
/// Holds the game's user-facing English text as public static strings and string arrays on one
/// class with no methods, so text is reached by field name or by position in an array. Static
/// initializers set every field before any of them is first read, and none is readonly or const, so
/// any code can reassign a field or overwrite an array element for all later readers. Many arrays
/// are read by index, and their trailing "//n" comments mark those positions, so inserting or
/// removing an entry shifts every later index. Some entries carry a literal "%1" token, "\n" line
/// breaks, or leading and trailing spaces so they can be joined with names and numbers.
/// </summary>
public class Text2
{
	/// <summary>
	/// The "%1" token is plain text, not a composite format item like "{0}", so string.Format
	/// returns it unchanged; the count goes in by text replacement, e.g. Replace("%1", "10") gives
	/// "You need at least 10 cards in your deck to fight."
	/// </summary>
	public static string minimumCards = ("You need at least %1 cards in your deck to fight.");
	/// <summary>
	/// The raid count is written into the sentence itself, so changing it means editing this
	/// literal; nothing here computes it.
	/// </summary>
	public static string battleBoosts = ("Selecting a boost will provide it's effects for your next 5 raids.");
	public static string boostsDarkMatter = ("Make sure you enter a battle with enough dark matter to not miss out on boosts.");
	public static string activeBoost = ("Boost Active");
	/// <summary>
	/// The three literals join once, when the field is initialised, into one two-line string:
	/// "Unlock for 5 Battles", a line break, then "5" alone on the second line.
	/// </summary>
	public static string getBoost = ("Unlock for 5 Battles" + "\n" + "5");
	/// <summary>
	/// Uses the same literal "%1" token as minimumCards, and the minus sign is part of the text:
	/// replacing the token with "3" gives "-3 Energy", while replacing it with "-3" would give "--3
	/// Energy".
	/// </summary>
	public static string energyUse = ("-%1 Energy");
	/// <summary>
	/// Mirrors energyUse with a fixed plus sign, so replacing "%1" with "3" gives "+3 Energy".
	/// </summary>
	public static string energyGain = ("+%1 Energy");
	/// <summary>
	/// Thirteen effect sentences, valid indexes 0 to 12; reading index 13 throws
	/// IndexOutOfRangeException. Each entry is a complete sentence with its own full stop, so it
	/// can be shown on its own without added punctuation.
	/// </summary>
	public static string[] boostEffects = {"Basic weapons deal double damage against Small targets.",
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
											"Doubles launch rate of fighter craft."};
	
	public static string startBattle = ("Start Battle");
	/// <summary>
	/// These three upper-case names are still ordinary mutable static strings, not constants, and
	/// they behave exactly like the lower-case fields around them.
	/// </summary>
	public static string STATION_HAS_NO_GUNS = ("Your defence station currently has no weapons!");
	public static string UNWANTED_STATION_CARDS = ("Use unwanted cards to power up your station.");
	public static string NO_CARDS_FOR_THIS_UPGRADE = ("You have no cards that can power up this section of the station.");
	
	
	/// <summary>
	/// 26 names at indexes 0 to 25. Index 0 is "Station Not Constructed", so built tiers start at 1
	/// and "Ultimate War Moon" at 25 is the last; index 6, for example, gives "Basic Defence
	/// Station". The trailing comma after the last entry adds no element.
	/// </summary>
	public static string[] stationChassisName = {"Station Not Constructed",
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
													"Ultimate War Moon",
													};
	
	/// <summary>
	/// The level number is fixed inside the literal and has no "%1" token, so it cannot be filled
	/// in the way energyUse is.
	/// </summary>
	public static string lev15Req = ("Level 15 Required");
	
	/// <summary>
	/// Five group names at indexes 0 to 4. Their order (light, heavy, fighter, missile, armour)
	/// matches the order of the five rows of stationGotEffects, which the inline comments there
	/// mark, so one group index selects both a name here and a row there.
	/// </summary>
	public static string[] stationGroupNames = {	"Light Turrets",
													"Heavy Turrets",
													"Fighter Escort",
													"Missile Turrets",
													"Armour Plating"
													};
	
	/// <summary>
	/// Jagged array of five rows with six strings each. Index 0 of every row is string.Empty, so
	/// upgrade text sits at 1 to 5; for example, stationGotEffects[3][2] is "Heavy Missile Packs".
	/// "Rail Turrets" appears at index 4 in both the light and heavy rows, so the text alone does
	/// not identify a row. Because the array is jagged, a row could be swapped for one of another
	/// length; all five rows here hold six entries.
	/// </summary>
	public static string[][] stationGotEffects = 
											new string[][] { 	
													new string[] { //Light
														string.Empty,
														"Gun Turrets",
														"Coil Turrets",
														"Additional Laser Turrets",
														"Rail Turrets",
														"Additional Flak Turrets"
														},
													
													new string[] { //Heavy
														string.Empty,
														"Cannon Turrets",
														"Heavy Cannon Turrets",
														"Additional Lance Turrets",
														"Rail Turrets",
														"Plasma Turrets"
														},
													
													new string[] { //Fighters
														string.Empty,
														"Light Escort",
														"Heavy Escort",
														"Bomber Escort",
														"Interceptor Escort",
														"Fighter Launch Bays"
														},
													
													new string[] { //Missiles
														string.Empty,
														"Missile Packs",
														"Heavy Missile Packs",
														"Advanced Missiles",
														"Heavy Advanced Missiles",
														"Proton Turrets"
														},
													
													new string[] { //Armour
														string.Empty,
														"Extra Armour",
														"Tough Armour",
														"Energised Armour",
														"Shielded Armour",
														"Ultimate Armour"
														},
													};

    /// <summary>
    /// 21 titles at indexes 0 to 20, with the last two marked by comments. Entry 20 holds a line
    /// break, so it shows as "WAR" over "Store". "Evasion" and "Armour" also appear in buttonText
    /// at 36 and 37, but those are separate literals, so editing one array leaves the other
    /// unchanged.
    /// </summary>
    public static string[] titleText = {
										 "Weapons",
										 "Upgrades",
										 "UPGRADE TIMER",
										 "READY",
										 "Evasion",
										 "Armour",
										 "Shield",
										 "Rank",
										 "Modules",
										 "Damage",
										 "Range",
										 "Add",
										 "Clear",
										 "Buy",
										 "Data Banks",
										 "Ship Armoury",
										 "Missions Battles",
										 "Alliances",
										 "Home Base",
										 "Expand Fleet",   // 19
										 "WAR\nStore"  //20
									  };
	/// <summary>
	/// 43 labels at indexes 0 to 42, each marked by a trailing comment; inserting an entry shifts
	/// every later index and leaves those comments wrong. Not every entry is a short caption: 15
	/// and 30 are full sentences, and 7 and 8 are status lines.
	/// </summary>
	public static string[] buttonText = {
		"START GAME",  //0
		"LOG-IN WITH", //1
		"EXISTING ACCOUNT", //2
		"New Account", //3
		"CREATE A NEW CHARACTER", //4
		"Enter your username", //5
		"Enter your StarPigs password", //6
		"Username saved", //7
		"Password saved", //8
		"Select this character", //9
		"Login with an existing account", //10
		"Enter a username", //11
		"Enter a password", //12
		"Re-enter the password", //13
		"Start Playing", //14
		"Please enter a password.", //15
		"Registering new account", //16
		"Prev", //17
		"Next", //18
		"Select another character", //19
		"Tactical Retreat",  //20
		"Back to Menu", //21
		"Target", //22
		"Begin attack!", //23
		"Steal", //24
		"Attack!", //25
		"STEALTH RAID", //26
		"OPEN CHALLENGE", //27
		"Delete Unwanted Cards", //28
		"Cancel Deletion", //29
		"Databanks are full. Delete unwanted cards to free up space.", //30
		"Win battles for free cards", //31
		"GET FREE CARDS NOW", //32
		"Return tomorrow for more free cards", //33
		"Ship Chassis",  //34
		"Speed up", //35
		"Evasion", //36
		"Armour", //37
		"Shields", //38
		"Loadout Upgrade", //39
		"Module Slot", //40
		"Chassis upgrades are locked until level 4", //41
		"Weapon Unlock" //42
	};

	/// <summary>
	/// 64 tutorial lines at indexes 0 to 63. Indexes 2 and 5 hold identical text but stay separate
	/// entries, so each step keeps its own index. Many lines use "\n" to split a message over two
	/// lines, e.g. entry 7 breaks after "Data Banks!".
	/// </summary>
	public static string[] tutorialText = {
		"Welcome to the Armoury sir!\nI am here to see to all your weaponary needs.", //0
		"I have provided the means to improve the weapons on your ships", //1
		"Select the Upgrade button now!", //2
		"You can improve both damage and range of the ships here.", //3
		"Try upgrading your basic gun now.", //4
		"Select the Upgrade button now!", //5
		"Further upgrades will require you to wait until our systems are ready again or you can use Dark Matter.", //6
		"Stop dillydalling here and get to the Data Banks!\nI have some more ships for your fleet.", //7
		"Welcome back sir!\nI wish to show how to equip new weapons to the ships", //8
		"Select the new Cororant Corvette on the right of the display.", //9
		"Leave the Upgrade view by selecting the Ship Chassis button.", //10
		"Leave the Weapons view by selecting the Ship Chassis button.", //11
		"Now you can select the Weapons button to see what is availiable for the selected ship.", //12
		"Here you can both unlock new weapons as well as add them to your ships.", //13
		"Different weapons can be good in different situations.\nThe flak defence can shoot down missiles, while the basic gun deals more damage.", //14
		"Welcome to the the battle captain!", //15
		"Do you recall your combat training?", //16
		"No! Well, that shouldn't be a problem. I'll load up HEX-SPACE for you.", //17
		"This is HEX-SPACE, you can see our destroyers on the left.\nThe snail scouts can also be seen.", //18
		"You can order your ships around by simply clicking on them and selecting a destination.", //19
		"Now your destroyer is next to the snail scout. Select it as a target.", //20
		"Great!\nNow select your destroyer as the attacker.", //21
		"You are now ready to engage the enemy!\nPress that big button to attack.", //22
		"Now one of the snails has been vaporised, move your destroyer towards the other pair.", //23
		"Using HEX-SPACE, you can speed up combat by attacking multiple enemies at once.", //24
		"Try selecting both of the remaining snail scouts.", //25
		"Now select your destroyer again as the attacker.", //26
		"All that is left now is to attack!", // 27
		"Well done, with these snails out of the way we are one step closer towards joining the war!", //28
		"The snails are out in force this time. You will need to group up your forces.", //29
		"Select ships from your fleet and place them in HEX-SPACE,", //30
		"Be careful out there, use your fighters to scout ahead.", //31
		"There are lots more snails on the way, try to push them back as fast as possible.", //32
		"Select a ship squadron.", //33
		"Choose an empty sector to move to!", //34
		"Choose a sector to capture!", //35
		"Great job back there captain!\nYou'll need a bit more firepower now though.", //36
		"Before you go onto to clearing out more of the snails. Take a visit to the DATA BANKS.", //37
		"You use the DATA BANKS to enhance your battle fleet.\nGo there now.", //38
		"Our boffins have developed some new tech.\nVisit the armoury to take a look.", //39
		"You have performed well enough to earn more ships for your fleet\nVisit the DATA BANKS no to collect them.", //40
		"Your efforts have opened up the way to the war! But before that the boffin needs to see you first.\nVisit the ARMOURY.", //41
		"You are doing very well in your battles, but our limited resources will not last for ever.", //42
		"Every ship you send into a battle is piloted by brave pigs who risk everything for you.", //43
		"Since all our fleet commanders need pilots, we have decided to share recruits based on your skill as a leader.", //44
		"You can see a bar in the lower left of your display.", //45
		"This bar denotes how many pilots you have and how many you need.", //46
		"If you don't have enough pilots, this will happen...", //47
		"To requisition more pilots, and other resources as our technology improves; visit the Home Base screen.", //48
		"Access to PvP war locked\nDefeat the remaining snails around Porkulon 2B to gain access!", //49
		"Here we will be able to challenge other fleets in the war as well as go on special missions.", //50
		"Of course, with these snails around Porkulon 2B, the war is shut out to us.", //51
		"So go ahead and take your fleet to crush those snails!\nThe war needs you!", //52
		"This is it! The snails have been pushed back from Porkulon 2B far enough so you can join the war proper!", //53
		"Here you can either continue fighting the snails, or you can venture forth into the war!", //54
		"Those snails are grouping up after the initial attack.\nOne destroyer just will not do.", //55
		"I have supplied you some additional ships to use.\nJust select these new ships to add them to your fleet.", //56
		"Great, now you are ready to continue destroying the snail fleet.\nGo to the MISSIONS page to continue.", //57
		"Your next mission will take you into an asteroid belt, you will need to add these new fighters to your fleet.", //58
		"Your fleet is ready for battle.\n Go to the MISSIONS page to continue.", //59
		"Each day you can earn more ships for your fleet by winning challenges.", //60
		"Three victories will unlock these ships.\nCollect your free cards now.", //61
		"You can also use Dark Matter to get more cards.", //62
		"Completing one more challenge will allow us to enter the war.\nWhen you are ready visit the MISSIONS page" //63
	};
	
	/// <summary>
	/// Six entries aligned with resourceNames by position. Index 0 is string.Empty in the slot
	/// where resourceNames has "Pilots", and index 1, the yellow material, lines up with "Glocus",
	/// which resourceDescriptions[1] also describes as yellow. Each entry stacks "Key: Value" lines
	/// with "\n", and the number of lines varies from entry to entry.
	/// </summary>
	public static string[] resDescriptions ={
												string.Empty,
												"Colour: Yellow\nRarity: Common\nToxicity: None\nSource: Lava pits\nUsed for lasers and advanced ships.",
												"Colour: Red\nRarity: Uncommon\nToxicity: None\nIntresting Fact: None\nMakes super strong alloys for bigger ships.",
												"Colour: Green\nRarity: Rare\nToxicity: High\nOther use: Zombie Paint\nGreat for nuclear powered weapons.",
												"Colour: Silver\nRarity: High\nAmazingly strong material required for advanced ships.",
												"Colour: Blue\nRarity: Legendary\nUses: Anything really powerful really."
											};
	
	/// <summary>
	/// 46 entries at indexes 0 to 45, with trailing comments naming the item at each index. Indexes
	/// 0, 1, 9, 10, 12, 17, 26, 31 and 33 are string.Empty; they give those positions no text but
	/// keep every later entry at its index, so removing one would misalign everything after it.
	/// Entries 2 to 35 open with a "Damage:" line, while 36 to 45 are single sentences with no stat
	/// lines.
	/// </summary>
	public static string[] wepDescriptions ={
												string.Empty,
												string.Empty,
												"Damage: Low\nRange: Low\nRate of Fire: High\nJacket: Full Metal\nA simple weapon for early ships.", //[2] Basic Guns
												"Damage: Low\nRange: Low\nRate of Fire: High\nJacket: Full Metal\nGreat for shooting down fighters.", //[3] Flak Defences
												"Damage: Medium\nRange: Low\nRate of Fire: Very High\nBarrels: 6\nRips up small ships easily.", //[4] Heavy Guns
												"Damage: Low\nRange: Extreme\nShots: 1\nAnnoyance: High\nOnly can be stopped a flak turret.", //[5] Glocus Missile Pack
												"Damage: Low\nRange: Extreme\nShots: 4\nAnnoyance: Extreme\nFit these on your corvettes.", //[6] Quad Missile Packs
												"Damage: Medium\nRange: Extreme\nShots 10\nKills: Bombers\nTurns cruisers into missile platforms.", //[7] Missile Salvos
												"Damage: Medium\nRange:Medium\nRate of Fire: Low\nBarrels: 1, really big\nDestroys small craft in a single shot.", //[8] Coilgun
												string.Empty,
												string.Empty,
												"Damage: Medium\nRange: Medium\nRate of Fire: Medium\nMagnetic Field: Purple\nAdvanced upgrade over our old tech.", //[11] Magnus Coil
												string.Empty,
												"Damage: Medium\nRange: Long\nRate of Fire: Low\nWorst Fear: Shields\nShoot down targets from afar.", //[13] Hypercharged Coils
												"Damage: High\nRange: Point blank\nShots: 1\nProvides: Payback\nGives fighters that extra punch.", //[14] Glocus Missile Salvo
												"Damage: High\nRange: Extreme\nShots: 10\nGives added long range support against swarming fighters.", //[15] Superlite Salvo
												"Damage: Medium\nRange: Extreme\nShots 4\nPrimary User: Griefer\nNow tougher and more annoying.", //[16] 4x Armour Piercing Missiles
												string.Empty,
												"Damage: High\nRange: Long\nRate of Fire: Constant\nPenetration: High\nWears down enemy shields.", //[18] Mega Magnus Coil
												"Damage: High\nRange: Long\nRate of Fire: Constant\nShoots at: Everything\nNo turning required.", //[19] Turreted Magnus Coil
												"Damage: High\nRange: Long\nRate of Fire: Constant\nAwesome: Yes\nNow we can snipe heavy ships from afar.", //[20] Hypercharged Rail Gun
												"Damage: Extreme\nRange: High\nShots: 1\nAwesome: Yes\nTakes out destroyers easily.", //[21] Advanced Missiles
												"Damage: Extreme\nRange: High\nStots: 2\nFor when you really need to kill that capital ship.", //[22] Superlite Torpedoes
												"Damage: High\nRange: Low\nRate of Fire: Low\nTrail: Helix\nMakes destroyers dangerous again.", //[23] Plasma Cannon
												"Damage: High\nRange: Low\nRate of Fire: Low\nTrail: Helix\nNow with an 180 degree firing arc.", //[24] Turreted Plasma Cannon
												"Damage: High\nRange: Medium\nRate of Fire: Good\nTargets: Slow and big\nPowerful anti capital ship gun.", //[25] World Cracker
												string.Empty,
												"Damage: High\nRange: Low\nRate of Fire: Medium\nMiniturised to fit onto fighters!", //[27] Laser
												"Damage: Extreme\nRange: Medium\nRate of Fire: Low\nEnergy: Pure Green\nPossibly more powerful than a torpedo.", //[28] Lance
												"Damage: Extreme\nRange: Medium\nRate of Fire: Low\nAny heavy ship near this will die quickly. Unless shields are in play.", //[29] Turreted Lance
												"Damage: Massive\nRange: Long\nExplosion: Large\nShields: Will fall\nDeath on a stick.", //[30] Intergalactic Torpedoes
												string.Empty,
												"Damage: High\nRange: Medium\nSparkles: Lots\nUltimate turret weapon for taking out smaller craft.", //[32] Magnus Pulsar
												string.Empty,
											    "Damage: Insane\nRange: Long\nShots: 4\nNow at least 4 things will die an atomic death.", //[34] Nuclear Trident Torpedoes
												"Damage: Insane\nRange: Long\nShots: 1\nHoming explosive death anyone?", //[35] Mesonic Warhead Torpedo
												"Gives a massive boost to a ship's shields. Providing much needed defence against lasers.", //[36] Matter Disruptor
												"Lets your ships chase down their targets with extra big engines.", //[37] Tech Engines
												"Increses the range of all your weapons.", //[38] Range Module
												"Makes incomming missiles and torpedoes miss most of the time.", //[39] Countermeasures
												"Increases the raw armour of a ship.", //[40] Plating Module
												"Massively boosts shielding against energy weapons.", //[41] 4.0 Pellicular Shields
												"Fighters will not lose health after a battle with this ship included.", //[42] Repita Pod
												"Makes all additional ships cheaper when this ship is in play.", //[43] Free Markets
												"Repairs damage after each combat.", //[44] Repair Bay
												"Improves the fighting power of all ships in the battle." //[45] Celos De Verdad
											};
	
	/// <summary>
	/// 16 chassis descriptions at indexes 0 to 15, named by trailing comments. Entries 5, 6, 10 and
	/// 11 have no "Armour:" line, and line counts range from three to five, so a layout cannot
	/// assume a fixed number of lines.
	/// </summary>
	public static string[] chaDescriptions = {
												"Armour: Low\nWeapons: Simple Guns\nMobility: Good\nSimplicity: Complete\nBasic workhorse of your fleet.",//[0] Starter Raider
												"Armour: Medium\nWeapons: Simple Guns\nMobility: Good\nPlan: Attack\nTough enough to withstand cannons.",//[1]Anicetus Raider
												"Armour: Low\nWeapons: Turrets\nMobility: Good\nDiet: Fighter Craft\nAn effective fighter defence ship.",//[2] Anicetus Aster
												"Armour: Medium\nWeapons: Turrets\nMobility: Good\nUses: Customisable\nGreat all round small ship.",//[3] Cororant Corvette
												"Armour: None\nWeapons: Hardly any\nMobility: Amazing\nSpeed: Unmatched\nSwarm large targets with these.",//[4] Starter Escort
												"Evasion: Good\nMobility: Good\nAwesome: Very\nSkilled enough to dodge incomming fire.",//[5] Melynoe Aerie
												"Evasion: Insane\nMobility: Great\nEvasive as a fighter, yet loaded with weapons.",//[6] Ububis Interceptor
												"Armour: Medium\nWeapons: Heavy Guns\nMobility: Medium\nDesign: Brick\nVulnerable to fighters.",//[7] Cerberus Cruiser
												"Armour: Medium\nWeapons: Turrets\nMobility: Medium\nFears: Nothing\nGreat all round ship.",//[8] Pharaoh Destroyer
												"Armour: High\nWeapons: Heavy Guns\nMobility: Low\nTough heavy craft great at attacking larger ships.",//[9] Kratos Support Cruiser
												"Weapons: Big Bomb\nMobility: Ok\nVision: Tunneled\nThe ultimate anti cruiser weapon.",//[10] Flame
												"Weapons: Bombs\nMobility: OK\nDefences: Turrets\nWith a larger payload, this ship is feared.",//[11] Death Knight
												"Armour: High\nWeapons: Heavy Turrets\nMobility: Low\nSize: Massive\nKnown to defeat a whole fleet.",//[12] Hades Battle Cruiser
												"Armour: Insane\nWeapons: All of them\nKnown to defeat a whole fleet of cruisers!",//[13] Plutarch Battleship
												"Armour: Medium\nWeapons: Fighters\nRole: Support\nKeep these ships in the back lines.",//[14] Orbis Carrier
												"Armour: High\nWeapons: Interceptors\nThe most dangerous ship in existance."//[15]Apparition NoHxD
										};
	/// <summary>
	/// Twelve short tags. Entries 0 to 10 begin with "+ " and entry 11 begins with "- ", so the
	/// sign that marks a benefit or a drawback is part of the text itself.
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
	/// Eleven entries at indexes 0 to 10, which matches the "//11" after the closing brace. Index 2
	/// ends with a space so a name can follow, e.g. "Logged in as " + "Pilot1" gives "Logged in as
	/// Pilot1"; indexes 6 to 8 are three alternative storage statuses.
	/// </summary>
	public static string[] options = {"Game Options",
										"Application Sound",
										"Logged in as ",
										"LOG OUT",
										"Account storage",
										"Facebook authenticated.",
										"Username not saved.",
										"Username saved.\nPassword not saved.",
										"Username saved.\nPassword saved.",
										"You can change this status of account information at the login screen.",
										"Exit"
									}; //11
	
	/// <summary>
	/// Fifteen entries at indexes 0 to 14. Entries 1 and 2 have spaces on both sides and 3 and 4
	/// start with one, so they can sit between values: "Ship" + " needs " + "50" + " more credit."
	/// gives "Ship needs 50 more credit."
	/// </summary>
	public static string[] shopWords ={"Choose what you require",//0
									   " need ",
									   " needs ",
									   " more credit.",
									   " more dark matter.",
									   "Loading availiable products.",
									   "Exchange",
									   "Exchange rate",
									   "Exit",
									   "FREE DARK MATTER",
									   "Boosts",
									   "Exchange Now",//11
									   "Store",
									   "Back",
									   "Purchased" //14
									  };
	
	/// <summary>
	/// Six names at indexes 0 to 5. "Pilots" is at 0 and the five materials follow, in the same
	/// slot order as resDescriptions and resourceDescriptions, so one resource index works in all
	/// three arrays.
	/// </summary>
	public static string[] resourceNames = {"Pilots", //0
											"Glocus", //1
											"Duranite", //2
											"Madioactus", //3
											"Superlite", //4
											"Purite" //5
									 	   };
	
	public static string getStarterPack = ("Get your Starter Pack!");
	public static string offerExpires = ("Offer expires at level 10!");
	
	/// <summary>
	/// Thirteen entries at indexes 0 to 12. Entry 7 ends with "Level " and entry 8 starts with
	/// "\nWar rating ", so joining them with numbers, as in "My progress:\n\nLevel " + "12" +
	/// "\nWar rating " + "300", gives a heading, a blank line, then one line per stat.
	/// </summary>
	public static string[] gameProgress = {"Unlock Percentage", //0
										   "Weapons", //1
										   "Ships", //2
										   "Upgrades", //3
										   "Databanks Percentage", //4
										   "Ship Cards", //5
										   "Data Banks", //6
										   "My progress:\n\nLevel ", //7
										   "\nWar rating ", //8
										   "Limited offer - Earn double Dark Matter with any purchase!", //9
										   "Get extra credit and XP each day!", //10
										   "Get extra credit each day!", //11
										   "Get free XP each day!" //12
									  };
	
	/// <summary>
	/// Six pieces, most of them fragments. Entries 2 and 4 begin with a space so they can follow a
	/// number: "120" + " credits" gives "120 credits". Entry 3 is a full clause and entry 5 is a
	/// caption.
	/// </summary>
	public static string[] welcomeText = {"Welcome back!",
											"I've managed to collect",
											" credits",
											"during your break from the war. Come back each day for more credit!",
											" of the credits are due to your excellent performance in the war!",
											"Thanks!"
									  };

	/// <summary>
	/// Thirteen entries at indexes 0 to 12. Entries 6 to 11 end with ": " so a value can follow
	/// directly, e.g. "XP GAINED: " + "250" gives "XP GAINED: 250". Entries 0 and 1 have no
	/// trailing space, so a separator must be added before a name is appended.
	/// </summary>
	public static string[] battleOutcomes = {"YOU HAVE DEFEATED",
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
	/// Four messages. 0 and 1 report server contact failures, and 2 and 3 give the same out-of-date
	/// warning but point to two different update routes: the app store and the browser cache.
	/// </summary>
	public static string[] connectIssues ={ "Cannot communicate to server!",
											"Lost connection to server!",
											"Version is out of date, please update in the app store!",
											"Version is out of date, please refresh your browser's cache."
										  };
	
	public static string doubleDarkMatter = "Double Dark Matter with purchase before level 10!";
	
	public static string[] restock = { "Restock",
									   "Full Restock"
									 };
	
	/// <summary>
	/// Twenty entries at indexes 0 to 19. Entries 0 and 1 start with a space to follow a time
	/// value, and 3 to 13 are fixed durations. Entries 14, 16 and 18 start with a space for a
	/// count, so "3" + " days ago." gives "3 days ago.", while 15, 17 and 19 are complete on their
	/// own. The trailing comma after 19 adds no element.
	/// </summary>
	public static string[] timeStrings = { " till ready",
										   " to max",
										   "Need more resources",
										   "~8 hours",//5+h
										   "under 5 mins",
										   "10 minutes",
										   "30 minutes",
										   "1 hour",
										   "2 hours",
										   "3 hours",
										   "4 hours",
										   "5 hours",
										   "6 hours",
										   "7 hours",//13
										   " days ago.", //14
										   "yesterday.", //15
										   " hours ago.", //16
										   "1 hour ago.",//17
										   " minutes ago.", //18
										   "Just now", //19
									  };
	
	/// <summary>
	/// Thirty fragments at indexes 0 to 29, meant to be joined with names and amounts: "Pilot1" +
	/// newsText[0] + "200" gives "Pilot1 raided your system and stole 200". Entries 16 to 18 have
	/// no index comments but still sit at those positions. Entries 18 and 23 hold identical text at
	/// different indexes.
	/// </summary>
	public static string[] newsText = {" raided your system and stole ", //0
									   "You were raided and lost ", //1
									   " defeated you in a challenge and won ", //2
									   "You were challenged and lost ", //3
									   " cowardly fled when raiding your system.", //4
									   "You defended against a raid.", //5
									   "You raided ", //6
									   " and stole ", //7
									   "You raided another player stealing ",//8
									   "You challenged ", //9
									   " and won ",//10
									   "You won a challenge winning ",//11
									   "You failed in your attack on ",//12
									   "You failed in an attack.", //13
									   "You gave up in your attack on ",//14
									   "You retreated from a raid.", //15
									   "You were hired by ",
									   " and earned ",
									   "You were hired earning ",
									   "You were disbanded by ",//19
									   "You were disbanded.", //20
									   "You hired ", //21
									   " for ", //22
									   "You were hired earning ", //23
									   "You disbanded ", //24
									   " recovering ", //25
									   "You fired a mercenary earning ", //26
									   "Your mercenary ", //27
									   " was hired away from you earning you ",//28
									   "Your mercenary was hired away providing " //29
									  };
	
	/// <summary>
	/// Ten entries: names at 0 to 4 and their descriptions at 5 to 9 in the same order, so the
	/// description for name i is at i + 5. For example, 3 "No Ads" pairs with 8 "Removes all ads
	/// from the app."
	/// </summary>
	public static string[] purchaseNames = {
		"Daily Credit Boost", //0
		"Daily XP Gain", //1
		"Equipment Upgrade Boost", //2
		"No Ads", //3
		"VIP", //4
		"Doubles the credits received each day.", //5
		"Gives bonus XP every day.", //6
		"Halves the time needed waiting for upgrades.", //7
		"Removes all ads from the app.", //8
		"Resources are not used up and also all of the above!" //9
	};

	/// <summary>
	/// Eighteen lines at indexes 0 to 17. From index 2 on, each even index holds a speech and the
	/// next odd index holds its short reply: 4 "We have got a snail infestation..." is answered by
	/// 5 "Not Porkulon 2B!", and 17 "To battle!" is the last reply. The trailing comma adds no
	/// element.
	/// </summary>
	public static string[] introText = { "THE STAR SHIP: Sunny side up \nALBATROSS CARRIER CLASS",
										 "Continue",
		
										 "Welcome commander to your first assignment!", //2
										 "Welcome",
										 "We have got a snail infestation around Porkulon 2B.",
										 "Not Porkulon 2B!",
										 "Indeed, Porkulon 2B.\nWe cannot continue to the glorious galactic war with these snails here.",
										 "That is terrible", //7
										 "This snail scout was spotted recently near Porkulon 2B.\nSnails never travel alone though.",
										 "Indeed sir", 
										 "Our boffin's projections estimate that exactly 71 snail ships will be here.", //10
										 "Sounds accurate", 
										 "Take a destroyer and join up with Captain Twilly in H-Space.",
										 "They look powerful", 
										 "You must clear the area of snails to re-open our route to the war zone.", //14
										 "Surely sir", 
										 "Do well at this assignment, and I will see about getting you a personal fleet for the war!", 
										 "To battle!", //17
		
		
									  };
	
	
	
	/// <summary>
	/// Five tutorial lines in step order at indexes 0 to 4, each a complete sentence.
	/// </summary>
	public static string[] resourceTutorial = { "Here, you will see descriptions of any resources you have availiable.",
										 	   "Resources can be upgraded, and increased in quantity by calmly selecting the Upgrade button!",
										 	   "Why not try this now?", 
										 	   "Further upgrades will require enough credit.", 
										 	   "Resources will replenish with time, but you can always speed that up by using a little Dark Matter."
									  		};

	/// <summary>
	/// Entry 0 starts with a space so a name can come before it and an amount after: "Pilot1" +
	/// entry + "300" gives "Pilot1 attacked you. Raid them back to steal 300". Entry 1 ends with a
	/// line break so further text lands on the next line.
	/// </summary>
	public static string[] retaliateString = {" attacked you. Raid them back to steal ",	//0
											 "Retailiate!\n" //1
											};

	/// <summary>
	/// Six labels. Entry 1 starts with a space so it can follow an amount: "500" + " Cash per day"
	/// gives "500 Cash per day".
	/// </summary>
	public static string[] playerStats = {"Name", //0
										  " Cash per day", //1
										  "Level", //2
										  "Battle honor", //3
										  "War points", //4
										  "Hire value" //5
	};

	/// <summary>
	/// Six long descriptions aligned with resourceNames: index 0 covers pilots, index 1 describes
	/// the yellow crystals named Glocus, and entry 5 names Glocus and Madioactus, which sit at
	/// resource indexes 1 and 3.
	/// </summary>
	public static string[] resourceDescriptions = {"A pilots average life expectancy is short. Very. Short. Luckly there are countless new recruits arriving at all times from the homeworld.",
													"These glowing crystals are magnetic, conductive, yellow and shiny. All factors necessary for building cool looking weapons to fit on our ships.",
													"Normally a crumbly red rock, just add a little steel, carbon fibers and love to make a really tough material for bigger ships and bigger guns.", 
													"When scientists first found this glowing green radioactive mineral, they knew it would look good in nightclubs. It also works well in nuclear bombs.",
													"The name says it all, this material works perfectly for construcing sleak ships that fly swiftly though battle and asteroids with only minor cracks.", 
													"If Glocus and Madioactus had a child, and painted it glistening blue, then this would be it. Useful for everything, just a tad hard to find."
													};
	/// <summary>
	/// Twelve entries at indexes 0 to 11. Entries 3 and 4 end with "Resource ready in " and 5 and 6
	/// end with "Resource full in ", so a time string from timeStrings can follow; entries 3 to 5
	/// break onto a second line before that phrase. Entry 11 ends with a space for a following
	/// word.
	/// </summary>
	public static string[] fleetResources = {"Resources required to field fleet!", //0
											 "Upgrade required to field fleet!", //1
											 "Fleet uses too many resources to field!", //2
											 "Upgrade or restock to field fleet!\nResource ready in ", //3
											 "Restock to field fleet!\nResource ready in ", //4
											 "Upgrade increase stock supply!\nResource full in ", //5
											 "Resource full in ", //6
											 "Upgrade increase stock supply!", //7
											 "Upgrade", //8
											 "UPGRADE", //9
											 "Refill", //10
											 "Restock "//11
											};
	
	public static string yourWarFleet = "YOUR WAR FLEET";
	/// <summary>
	/// Three pieces for a requirement line: "Fleet Size" + "\nLevel " + "15" + " required" gives
	/// "Fleet Size", then "Level 15 required" on the next line.
	/// </summary>
	public static string[] fleetSize = {"Fleet Size", "\nLevel ", " required"};
	/// <summary>
	/// Four tab titles. Only index 3, " SOCIAL", carries a leading space.
	/// </summary>
	public static string[] homeTitles = {"RESOURCES", //0
										 "MERCS", //1
										 "RANKING", //2
										 " SOCIAL"}; //3
		
	/// <summary>
	/// Fifteen entries. Index 14 has no comment and holds the long help text, whose "\n\n"
	/// separators split it into four dash-led paragraphs. Entries 4 and 5 start with a space for a
	/// number, e.g. "3" + " hours", and entry 6 is a single-letter suffix.
	/// </summary>
	public static string[] mercText = { "Hired for", //0
										"Prep cost", //1
										"Preparing: ", //2
										"Ready!", //3
										" hours", //4
										" minutes", //5
										"s", //6
										"FIRE", //7
										"PREP NOW", //8
										"Preparation", //9
										"Unlock mercenaries at level 8!\n\nMercenaries are ships hired from other players who can participate in your battles to further increase the power of your war fleet.", //10
										"Find new mercenaries", //11
										"Hiring", //12
										"Hire cost", //13
		"-You can hire mercenaries to help you out in challenges without using extra resources.\n\n-Your mercenaries also are prevented from attacking you.\n\n-If another player re-hires your mercenary you will make a small profit.\n\n-Mercenaries can be used once every 24 hours unless you pay a bonus."
									   };
	
	
	
	/// <summary>
	/// 29 entries at indexes 0 to 28. Entries 12 and 14 are identical. From 14 to 21, each even
	/// entry is a heading ending in "\n" and the next entry is its label, e.g. 16 with 17. Entries
	/// 6 and 7 wrap a card name: "Upgrade your " + "Laser" + " card now!".
	/// </summary>
	public static string[] dataBanksText = {"DATA BANKS",//0
											"Thank you for playing Star Pigs.\nWould you like to support us by reviewing the app? This will help us to provide more updates in the future.",//1
											"Rate now!",
											"Another time",
											"Please don't ask",//4
											"Select a card to upgrade!",//5
											"Upgrade your ",
											" card now!",
											"Expand Databanks",//8
											"Databank Space",//9
											"Delete Cards",
											"Upgrade Card!",//11
											"Get Extra Cards\n",
											"Exclusive Starter Pack",
											"Get Extra Cards\n",//14
											"Five Extra Cards",
											"Get Level 20+ Cards\n",
											"Five Level 20+ Cards",
											"Get Level 30+ Cards\n", //18
											"Five Level 30+ Cards",
											"Get Level 40+ Cards\n",
											"Five Level 40+ Cards",
											"You have recieved new cards!",//22
											"Rare bonus card also availiable!",
											"Get Bonus\n1",
											"Bonus Card", //25
											"Ignore Bonus",
											"Continue",
											"Space Used: " //28
		
									   };
		
	/// <summary>
	/// 32 entries at indexes 0 to 31. Entries 4 and 26 are both "XP: ". Entries 18 and 19 wrap a
	/// name: "Sorry " + "Pilot1" + " is not availiable to fight at this time." Several entries end
	/// with ": " or a space so a value can follow.
	/// </summary>
	public static string[] battleCore = { "WAR Targets",//0
									   	  "My Rank: ",
									   	  "Level ",
									   	  "Points ",
									   	  "XP: ",
									      "No cash!",//5
									      "In battle!",
									      "Steal: ",//7
									      "Active Battles",//8
			  							  "Resources required to battle!",
									      "Turn Number ",//10
									      "Activity:", //11
									   	  "BATTLE!",
									   	  "CLEAR",//13
									   	  "VIEW",
									   	  "Victorious",
									   	  "Defeated",
									   	  "Choose an opponent",//17
									   	  "Sorry ",
									   	  " is not availiable to fight at this time.",
									   	  "Enter name here",
									   	  "Loading Data...",//21
									   	  "Get battle slots!",
									   	  "Get now!",
									   	  "Battle Slot",//24
									   	  "Can earn: ",
									   	  "XP: ",
									   	  "Unique card: Legendary ",
									   	  "Enter Mission",//28
									   	  "Reply Mission",
									   	  "Gained: ",
									   	  "Lost: "//31
									  };
	
	/// <summary>
	/// 28 entries at indexes 0 to 27. Entries 4 to 8 are prefixes ending in a space, e.g. "Damaged
	/// " + "Laser". Entries 20 "End turn" and 22 "End Turn" differ only in letter case and are
	/// separate indexes. "Prev" and "Next" at 13 and 16 are separate from the copies in buttonText.
	/// </summary>
	public static string[] arenaText = { "After making your move, the enemy fleet will be able to attack back.",//0
										 "Now the enemy can place their own cards on their turn.",
										 "Your turn will end when you run out of energy to place cards or attack.",
										 "Cancel Attack",
										 "Armoured ",//4
										 "Used ",
										 "Damaged ",
										 "Breached ",
										 "Critical ",
										 "ENTERING HEX-SPACE", //9
									     "Waiting for opponent",
										 "Abandon Battle",
										 "Fleet command",
										 "Prev",//13
										 "Firing Range: ",
										 "Range: ",
										 "Next",
										 "Mercenaries",//17
										 "Back to Deck",
										 "Waiting for confirmation",
										 "End turn",
										 "Tactical Retreat",//21
										 "End Turn",
										 "Select a card or hex",
										 "Select a hex",
										 "Select a destination",//25
									     "Select additional ships",
									     "Begin combat!"};
	
	/// <summary>
	/// Sixteen names at indexes 0 to 15, the same length as eNames, so any index from 0 to 15 is
	/// valid in both arrays.
	/// </summary>
	public static string[] cNames ={
									 "Oculus",
									 "Gimba",
									 "Raff",
									 "Floppy",
									 "Danding",
									 "Obabebibub",
									 "Crunch",
									 "Snarl",
									 "Captain_Oink",
									 "Banban",
									 "Loocoo",
									 "Felax",
									 "Grim_Jaw",
									 "Laika",
									 "Brian",
									 "Crucius"
									};
	
	/// <summary>
	/// Sixteen names; indexes 1 and 14 are both "Savanna Alliance", so looking up that text, e.g.
	/// with Array.IndexOf, returns 1 and never 14.
	/// </summary>
	public static string[] eNames ={
									 "Immortal Watchers",
									 "Savanna Alliance",
									 "Doggy Minions to the Overlords",
									 "Bunny Pirates",
									 "Eastern Fringe",
									 "Servants of Thoth",
									 "Triassic Menace",
									 "Aldebaran Singlularity",
									 "Porker Federation",
									 "Kleptocratic Sapian Republic of Truth and Order for all Peoples",
									 "Indivisible Anarchy",
									 "Cat Overlords",
									 "Northen Warlords",
									 "Far Reaches",
									 "Savanna Alliance",
									 "Accipiter Masters"
									};	
	
	public static string chooseName = "Please choose a name for your account.";
	public static string passDontMatch = "Passwords do not match!";
	/// <summary>
	/// Holds the same text as OF_THE but is a separate field, so reassigning one leaves the other
	/// unchanged.
	/// </summary>
	public static string ofThe = "Of the ";
	
	/// <summary>
	/// Nine tips. The first three match, word for word, the first three of arenaBeforeArena and
	/// entries 1 to 3 of arenaBeforeChallenge, but each array holds its own copy, so an edit must
	/// be made in every array.
	/// </summary>
	public static string[] arenaInArena = { "Any participant can get a large credit reward at the end of the challenge.",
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
	/// Seven tips; index 3 is the one entry that differs from the matching slot in arenaInArena,
	/// and entries 5 and 6 are unique to this array.
	/// </summary>
	public static string[] arenaBeforeArena = { "Any participant can get a large credit reward at the end of the challenge.",
												"Taking part will give a large XP reward when the challenge ends.",
												"The winning alliance will get access to a powerful upgrade token to make their fleets even better!",
												"Don't deploy cards into the challenge that you want to keep for your WAR fleet!",
												"No resources are needed to take part in this challenge. But you will need to keep your fleet repaired.",
												"Tell your friends to join your alliance for a greater chance of winning!",
												"Your cards decide on your fleet. Your alliance will select the ship design for you."
											  };
	
	/// <summary>
	/// Nine tips. Index 0 comes before the three tips shared with the other arena arrays, so those
	/// shared tips sit here at 1 to 3 rather than 0 to 2.
	/// </summary>
	public static string[] arenaBeforeChallenge = {"When the challenge opens, select your chosen alliance and prepare for glory!",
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
	/// Three alliance names at indexes 0 to 2; RANDOM_ALLIANCE further down is a separate field,
	/// not a fourth entry.
	/// </summary>
	public static string[] allianceNames = {"Savanna Scavs",
											"Middle Mist Empire",
											"Muddy Masters"
										   };
	
	/// <summary>
	/// 38 entries at indexes 0 to 37. 19 and 20 share one source line, and its "//20" comment marks
	/// " hours!", so "Challenge ends in " + "5" + " hours!" builds one line. Entries 33 and 34 wrap
	/// a percentage: "Fleet at " + "75" + "% strength". Entries 2 and 3 start with "\n" so they
	/// follow another line.
	/// </summary>
	public static string[] allianceText = {"Welcome back to the war ", //0
										   "Welcome to the alliance challenge!", 
										   "\nWe are currently winning the fight!", 
										   "\nWe need to fight harder to gain control!", 
										   "You have earned a reward for your efforts in the last Challenge!", 
										   "You have earned a super reward as your alliance was victorious in the last Challenge!",//5
			
										   " Credits", " XP", 
			
										   "Only availiable to winners.", 
			
										   "Get Credits and XP\n1",
										   "all rewards", 
										   "Get Upgrade Token", //11
			
										   "Get Credits, XP and Upgrade Token\n1",
										   "Loading Data...", 
										   "Enter Next Alliance Battle!", //14
			
										   "Join this Alliance!\n2",
										   "Joining alliance",
										   "No alliance is yet to get the upper hand.", 
										   " is currently in 1st place!",
			
										   "Challenge ends in ", " hours!", //20
										   "Challenge ends in under two hours!", 
										   "A new challenge will open for signup in ", 
										
										   "Next alliance challenge event begins in ", //23
										   "Next alliance challenge event begins in under two hours!", 
										   "Next alliance challenge event opens in ", 
										   "Next alliance challenge event opens in under two hours!", //26
										
										   "Add a card", 
										   "Repair Fleet\n1",
										   "Ask for help.", 
										   "Login for aid.", 
										   "Dispatch a new fleet", 
										   "Confirm this fleet!",
			
										   "Fleet at ", "% strength", 
										   "Fleet at full strength", 
										   "Select", //36
			
										   "Fleet Repair"//37
									 	  };

	/// <summary>
	/// The SI prefix letters kilo, mega and giga in ascending order, so the letter at index i
	/// matches a factor of 1000 raised to the power i + 1.
	/// </summary>
	public static string[] numberUnits = {"k",
										  "M",
										  "G"};
	
	public static string WEBSITE_URL = "http://www.spacegame.example/index.html";
	public static string WEBSITE_AND_FEEDBACK = "Website and Feedback";
	public static string OF_THE = "Of the ";
	/// <summary>
	/// The "%1" token is replaced as text, as in minimumCards; with "Pilot1" the result shows
	/// "Logging into account Pilot1" over "Connecting".
	/// </summary>
	public static string LOGGING_INTO_ACCOUNT = "Logging into account %1\nConnecting";
	public static string BACK = "Back";
	public static string CONNECTION_LOST = "Sorry, the connection to the server has been broken.";
	public static string CLICK_TO_CONTINUE = "Tap to continue";
	public static string FINDING_SERVER = "Identifying Server";
	public static string SAVE_PASSWORD = "Save Password?";
	public static string SAVE_USERNAME = "Save Username?";
	/// <summary>
	/// The messages after this one start with "\n", so appending one puts the reason on its own
	/// line: FAILED_TO_LOGIN with "%1" replaced, followed by USER_OR_PASS_WRONG, reads as two
	/// lines.
	/// </summary>
	public static string FAILED_TO_LOGIN = "Failed to log into account %1!";
	public static string COULDNT_CONNECT = "\nCouldn't connect to server.";
	public static string TRY_CONNECT_AGAIN = "\nCouldn't complete connection please try again.";
	public static string USER_OR_PASS_WRONG = "\nUsername or password incorrect.";
	public static string USERNAME_EXISTS = "\nUsername already exists.";
	/// <summary>
	/// Starts with "\n\n", which leaves a blank line between this message and any text in front of
	/// it.
	/// </summary>
	public static string ISSUE_CONNECTING = "\n\nThere seems to be a problem connecting to the internet, StarPigs requires a internet connection for the multiplayer content.";
	public static string RETRY = "Retry";
	public static string SELECT_A_TARGET = "Select a target";
	public static string COMM_WITH_STOREKIT = "Communicating with StoreKit";
	public static string PURCHASE_CANCELLED = "Your purchase has been cancelled.";
	/// <summary>
	/// Same text as arenaText[4] but a separate field. These five prefixes end with a space, so
	/// ELITE + "Laser" gives "Elite Laser".
	/// </summary>
	public static string ARMOURED = "Armoured ";
	public static string ELITE = "Elite ";
	public static string LEGENDARY = "Legendary ";
	public static string ENHANCED = "Enhanced ";
	public static string RARE = "Rare ";
	public static string REACHED_LEVEL = "Reached level:";
	public static string NEW_UNLOCKS = "New unlocks";
	public static string CONTINUE = "Continue";
	/// <summary>
	/// MAX differs from MaxMerc by letter case and a full stop; they are distinct fields with
	/// distinct text.
	/// </summary>
	public static string MAX = "Max";
	public static string MinMerc = "MIN.";
	public static string MaxMerc = "MAX.";
	public static string RETALIATION = "Retailiation";
	public static string HIRE = "HIRE";
	public static string RANDOM_ALLIANCE = "Random";
	
	/// <summary>
	/// Twelve entries at indexes 0 to 11. Entries 7 to 10 end with "\n" so a value follows on the
	/// next line, while 6 and 11 are stand-alone status labels.
	/// </summary>
	public static string[] newShopText = {"Double the credits earned in missions and for logging in!",//0
									      "Earn additional experience each day when logging in!",//1
									      "Halves the time to wait for upgrades to be available again!",//2
									      "Protect your credits and space station from stealth raids.",//3
									      "No longer need to wait for your resources to refresh! As well as double credits, gain xp each day and half upgrade time!",//4
									      "Making any purchase from this screen will give a one off bonus of 20 Dark Matter as well as disabling ads for the duration!",//5
									      "Not Active",//6
									      "Add a Month\n",//7
									      "Add a Week\n",//8
									      "Add a Day\n",//9
									      "Add 8 hours\n",//10
									      "Permanent Unlock"//11
									     };
}
