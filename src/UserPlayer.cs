using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using uLink;
using Prime31;

public class UserPlayer : uLink.MonoBehaviour {

    public static bool isYellowDiamond = false;
    /// <summary>
    /// RPC from the server that sets the shared static flag for every reader of isYellowDiamond.
    /// </summary>
    [RPC]
    public void getYellowDiamond(bool diamondStatus)
    {
        UserPlayer.isYellowDiamond = diamondStatus;
    }


    /// <summary>
    /// Single shared store behind nearly every static accessor here; IsSetup reports whether it
    /// exists, and ClearPlayer resets it to null.
    /// </summary>
    public static PlayerDataClient playerData = null;
    /// <summary>
    /// Five zeros handed out by PowerLevels until playerData exists.
    /// </summary>
    private static int[] tempPower = new int[5];
    public static int ExtraDmCost //cost of additional defense battles in DM
    {
        get
        {
            return 1;
        }
    }
    public static long LevelUpXp
    {
        get
        {
            // Looks up the cost table at the current level; with no player data LEVEL is 50, so
            // costs must have at least 51 entries.
            return ConfigurationClient.costs[LEVEL] / 10;
        }
    }
    public static long MaxSteal
    {
        get
        {
            return ConfigurationClient.costs[LEVEL] * 2 / LEVEL;
        }
    }
    public static long MaxXPGain
    {
        get
        {
            // Example: cost 1000 at level 40 gives 1000*2/40/10 = 5, and levelsAllowed is
            // (160-72)/40 = 2, so the result is 2.
            long result = ConfigurationClient.costs[LEVEL] * 2 / LEVEL / 10;
            // Integer division keeps this below 4: it is negative under level 18, 1 from 24 to 35,
            // 2 from 36 to 71 and 3 from level 72 up, so only level 36 and above divide the
            // result.
            int levelsAllowed = (4 * LEVEL - 72) / LEVEL;
            if (levelsAllowed > 1)
                result /= levelsAllowed;
            return result;
        }
    }
    public static int MinCardsAllowed
    {
        get
        {
            if (LEVEL < 20)
                return LEVEL;
            return 20;
        }
    }
    public static bool HasMinCards
    {
        get
        {
            // FLEET is a comma list whose first field is the entry count; the remaining fields are
            // packed card values.
            string[] fleetFields = FLEET.Split(',');
            int entryCount = int.Parse(fleetFields[0]);

            int[] fleetList = new int[entryCount];
            for (int i = 1; i < fleetFields.Length; i++)
                fleetList[i - 1] = Convert.ToInt32(fleetFields[i]);

            int fleetSpace = 0;
            for (int i = 0; i < fleetList.Length; i++)
            {
                // Bits above the low three hold copies minus one. Example: 21/8 = 2, 2%4 = 2, so
                // entry 21 counts as 3 cards.
                int cardNum = (byte)(fleetList[i] / 8) % 4 + 1;
                fleetSpace += cardNum;
            }
            return fleetSpace >= MinCardsAllowed;
        }
    }
	public static int[] PowerLevels {
		get {
			if (playerData == null) {
				return tempPower;
			}
			return playerData.stationPowerLevels;
		}
	}
	
	/// <summary>
	/// Returns the dark matter price to refill one resource: 0 for VIP, the base price from
	/// ConfigurationClient when stock is near the cap, otherwise a price scaled by the shortfall,
	/// clamped to 1..99.
	/// </summary>
	public static int restockResourceDarkMatter (int resourceId) {
		if (IsVIP) {
			return 0;
		}
		int cost = ConfigurationClient.resourceDMC[resourceId];
		// The cap is RESOURCE_LEVEL*100, so stock within 100 of it keeps the base price unchanged.
		if (RESOURCES[resourceId] < RESOURCE_LEVEL[resourceId] * 100 - 100) {
			// Example: base 10, level 3, stock 50 gives 10*(300-50)/200 = 12.5, which truncates to
			// 12.
			cost = (int)(cost * (RESOURCE_LEVEL[resourceId] * 100f - RESOURCES[resourceId]) / 200);
			if (cost < 1) {
				cost = 1; 
			}
		}
		if (cost > 99)
			return 99;
		return cost;
	}
	
	/// <summary>
	/// Stores the new rating and returns true only when it lands in a different SKILL_LEVEL tier,
	/// e.g. 95 to 105 goes from tier 6 to 7.
	/// </summary>
	public static bool SetSkill(int newVal)
	{
		int oldVal = playerData.skillRating;
		playerData.skillRating = newVal;
		return !(SKILL_LEVEL(oldVal) == SKILL_LEVEL(newVal));
	}
	public static int SkillLevel
	{
		get
		{
			return SKILL_LEVEL(playerData.skillRating);
		}
	}
	/// <summary>
	/// Maps a skill rating to tiers 0..26 by fixed ascending thresholds; negatives give 0 and 9900
	/// or more gives 26.
	/// </summary>
	public static int SKILL_LEVEL(int v)
	{
		if (v < 10)
			return 0;
		if (v < 20)
			return 1;
		if (v < 30)
			return 2;
		if (v < 40)
			return 3;
		if (v < 50)
			return 4;
		if (v < 60)
			return 5;
		if (v < 100)
			return 6;
		if (v < 150)
			return 7;
		if (v < 250)
			return 8;
		if (v < 350)
			return 9;
		if (v < 500)
			return 10;
		if (v < 1000)
			return 11;
		if (v < 2000)
			return 12;
		if (v < 3000)
			return 13;
		if (v < 4000)
			return 14;
		if (v < 5000)
			return 15;
		if (v < 6000)
			return 16;
		if (v < 6700)
			return 17;
		if (v < 7100)
			return 18;
		if (v < 7500)
			return 19;
		if (v < 7900)
			return 20;
		if (v < 8300)
			return 21;
		if (v < 8700)
			return 22;
		if (v < 9100)
			return 23;
		if (v < 9500)
			return 24;
		if (v < 9900)
			return 25;
		return 26;
	}

    public static int DarkMatterPerLevel
    {
        get
        {
            // Each crew-based rate below reads crewFacebookIds, so it needs playerData set and
            // that array non-null.
            if (UserPlayer.getFacebookCrewIds().Length == 0)
                return 1;
            // One extra per three crew beyond the first: 4 crew gives 1 + 3/3 = 2.
            return 1 + (UserPlayer.getFacebookCrewIds().Length - 1) / 3;
        }
    }
    public static float CashPerLevel
    {
        get
        {
            if (UserPlayer.getFacebookCrewIds().Length == 0)
                return 1.0f;
            // Integer division happens before the multiply: 2 crew gives (2+1)/3 = 1, so 1.05; 1
            // crew gives 1.0.
            return 1.0f + (UserPlayer.getFacebookCrewIds().Length + 1) / 3 * 0.05f;
        }
    }
    public static float XPGainRate
    {
        get
        {
            if (UserPlayer.getFacebookCrewIds().Length == 0)
                return 1f;
            // Unlike CashPerLevel this counts crew without the +1, so 2 crew gives 1.0 and 3 gives
            // 1.05.
            return 1 + (UserPlayer.getFacebookCrewIds().Length / 3) * 0.05f;
        }
    }
    /// <summary>
    /// These five timers are the expiry times of timed bonuses; RecieveTimedBonuses sets them and
    /// the Has* properties compare them with GameCore.TimeNowCLIENT.
    /// </summary>
    public static long DoubleGoldTime { get { return playerData.doubleGoldTime; } set { playerData.doubleGoldTime = value; } }
    public static long DoubleXPTime { get { return playerData.doubleXpTime; } set { playerData.doubleXpTime = value; } }
    public static long HalfUpgradeTime { get { return playerData.halfUpgradeTime; } set { playerData.halfUpgradeTime = value; } }
    public static long ProtectionTime { get { return playerData.protectionTime; } set { playerData.protectionTime = value; } }
    public static long VIPTime { get { return playerData.vipTime; } set { playerData.vipTime = value; } }

    public static int MaximumCrewMembers
    {
        get
        {
            // Three members below level 8, then one more every two levels, reaching the cap of 15
            // at level 30.
            if (LEVEL < 8)
                return 3;
            if (LEVEL < 10)
                return 4;
            if (LEVEL < 12)
                return 5;
            if (LEVEL < 14)
                return 6;
            if (LEVEL < 16)
                return 7;
            if (LEVEL < 18)
                return 8;
            if (LEVEL < 20)
                return 9;
            if (LEVEL < 22)
                return 10;
            if (LEVEL < 24)
                return 11;
            if (LEVEL < 26)
                return 12;
            if (LEVEL < 28)
                return 13;
            if (LEVEL < 30)
                return 14;
            return 15;
        }
    }

	public static void ClearPlayer() {
		playerData = null;
	}

	public static TargetDataClient GetTarget(long targetId){
		return playerData.GetTarget(targetId);
	}
	
	private static bool gotFreeStuff = false;
	public static bool GotFreeStuff { 
		get { return gotFreeStuff; }
		set { gotFreeStuff = value; }
	}
	public static bool RecievedOneOff {
		get { 
			// True when any timed bonus field has ever been given a positive value, whether or not
			// it has expired.
			return DoubleGoldTime > 0 || 
				DoubleXPTime > 0 ||
				HalfUpgradeTime > 0 ||
				ProtectionTime > 0 ||
				VIPTime > 0;
		}
	}

    public static int DailyVictories {
		get {
			return playerData.victories;
		}
		set {
			playerData.victories = value;
			// The PlayerPrefs copy under "Victories" is only written while GotFreeStuff, set by
			// RecieveLevels, is false.
			if (!GotFreeStuff) {
				Debug.Log("Setting Victories");
				PlayerPrefs.SetInt("Victories", value);
				PlayerPrefs.Save();
				Debug.Log("Setting Victories Done");
			}
		}
	}
	public static List<NewsEventClient> NewsList {
		get {
			return playerData.NEWS;
		}
	}
	public static string[] ChassisDesigns {
		get {
			if(playerData == null){ 
				// Before setup, 16 placeholder design names "0".."15" stand in, matching
				// MAX_DESIGNS.
				return new string[]{"0", "1", "2", "3", "4", "5", "6", "7", "8", "9", "10", "11", "12", "13", "14", "15"};
			}
			return playerData.DESIGNS;
		}
	}
	public static long LevelUpTime { get { return playerData.LevelUpTime; } set { playerData.LevelUpTime = value; } }
	public static long XP { get { return playerData.XP; } set { playerData.XP = value; } }
	public static long HireValue { get { return playerData.hireCost; } set { playerData.hireCost = value; } }
	public static long Credits { get { return playerData.CASH; } set { playerData.CASH = value; } }
	/// <summary>
	/// Sends the spend to the server by RPC and also deducts it locally at once rather than waiting
	/// for a reply.
	/// </summary>
	public static void UseUpDarkMatter(int dmToUse) {
		GameCore.inst.networkView.RPC ("UseDarkMatter", GameCore.inst.sendMode, dmToUse);
		playerData.DARK_MATTER -= dmToUse;
	}
	public static int DarkMatter {
		get {
			if (playerData == null)
				return 0;
			return playerData.DARK_MATTER;
		}
		set {
			playerData.DARK_MATTER = value;
		}
	}
	public static int MAX_DESIGNS { get { return 16; } }
	/// <summary>
	/// Prefers a downloaded profile picture (playerImage); otherwise draws a tile from the 4x4
	/// atlas in GameCore.inst.tex, then overlays a VIP badge.
	/// </summary>
	public static void drawPlayerImage(Rect position) {
		if (playerImage != null) {
			GUI.DrawTexture (position, playerImage);
		}
		else if (playerData != null) {
			// Tile column is ICON/4 and row ICON%4, each tile 0.25 wide with a 0.005 inset and
			// 0.24 size; ICON 6 samples from (0.255, 0.505).
			GUI.DrawTextureWithTexCoords (position, GameCore.inst.tex, new Rect (0.005f + 0.25f * (playerData.ICON / 4), 0.005f + 0.25f * (playerData.ICON % 4), 0.24f, 0.24f));
		} else {
			// Without player data the atlas tile at column 1, row 1 is used.
			GUI.DrawTextureWithTexCoords (position, GameCore.inst.tex, new Rect (0.005f + 0.25f * 1, 0.005f + 0.25f * 1, 0.24f, 0.24f));
		}
		if (IsVIP)
		    GUI.DrawTexture(new Rect(position.x + position.width - position.width / 2, position.y, position.width / 2, position.height / 2), GameCore.inst.darkMatterTex);
	}
	public static int ICON { get { return playerData.ICON; } set { playerData.ICON = value; } }
	public static int LEVEL {
		get {
			if (playerData == null)
				return 50;
			return playerData.LEVEL;
		}
	}
	
	/// <summary>
	/// FLEET_SIZE packs several fields in mixed radix: bits 0-2 fleet size, then (F/8)%11 max
	/// cards, (F/88)%8 max battles, and flag bits of F/704. Example: F = 1234 gives 2 (FleetSize
	/// 24), 154%11 = 0 (MaxCards 50), 14%8 = 6 (MaxBattles 9), and 1234/704 = 1 (credit boost).
	/// </summary>
	public static int FleetSizeRaw { get { return playerData.FLEET_SIZE & 7; } }
	public static int FleetSize { get { return 20 + FleetSizeRaw * 2; } }
	public static int MaxCardsRaw { get { return (playerData.FLEET_SIZE / 8) % 11; } }
	public static int MaxCards { get { return 50 + 20 * MaxCardsRaw; } }
	public static int MaxBattlesRaw {  get { return (playerData.FLEET_SIZE / 88) % 8; } }
	public static int MaxBattles { get { return 3 + MaxBattlesRaw; } }
	
	/// <summary>
	/// Flag bits of FLEET_SIZE/704: 1 credit boost, 2 XP boost, 4 upgrade timer, 8 ad freedom, 16
	/// VIP, 32 starter pack, 64 upgrade token.
	/// </summary>
	public static bool HasPermDailyCreditBoost { get {return ((playerData.FLEET_SIZE / 704) & 1) != 0; } }
	public static bool HasPermDailyXPBoost { get { return ((playerData.FLEET_SIZE / 704) & 2) != 0; } }
	public static bool HasPermUpgradeTimerBoost { get { return ((playerData.FLEET_SIZE / 704) & 4) != 0; } }
	public static bool IsPermVIP {
		get {
			if (playerData == null)
				return false;
			return ((playerData.FLEET_SIZE / 704) & 16) != 0;
		}
	}
	
	public static bool HasDailyCreditBoost { get  {
			// Each timed boost is active while the client clock is before its expiry; after that
			// only the permanent flag bit counts.
			if (GameCore.TimeNowCLIENT < DoubleGoldTime) 
				return true; 
			return ((playerData.FLEET_SIZE / 704) & 1) != 0; 
		} }
	public static bool HasDailyXPBoost { get  { 
			if (GameCore.TimeNowCLIENT < DoubleXPTime) 
				return true; 
			return ((playerData.FLEET_SIZE / 704) & 2) != 0; 
		} }
	public static bool HasUpgradeTimerBoost { get  { 
			if (GameCore.TimeNowCLIENT < HalfUpgradeTime) 
				return true; 
			return ((playerData.FLEET_SIZE / 704) & 4) != 0; 
		} }
	
	public static bool HasAdFreedom { get {
			// Any active timed bonus or VIP also grants ad freedom, besides the flag bit 8.
			if (IsVIP || GameCore.TimeNowCLIENT < DoubleGoldTime || GameCore.TimeNowCLIENT < DoubleXPTime || GameCore.TimeNowCLIENT < HalfUpgradeTime || GameCore.TimeNowCLIENT < ProtectionTime)
				return true;
			return ((playerData.FLEET_SIZE / 704) & 8) != 0;
		}
	}
	/// <summary>
	/// False before setup; otherwise true for the permanent flag or while VIPTime has not passed.
	/// </summary>
	public static bool IsVIP { get  {
				if (playerData == null)
					return false;
				if (IsPermVIP)
					return true;
				if (GameCore.TimeNowCLIENT < VIPTime) 
					return true;
				return ((playerData.FLEET_SIZE / 704) & 16) != 0;
			}
	}
	public static bool HasStarterPack { get  { return ((playerData.FLEET_SIZE / 704) & 32) != 0; } }
	public static bool HasUpgradeToken { get  { return ((playerData.FLEET_SIZE / 704) & 64) != 0; } }
	public static void RemoveUpgradeToken() {
		// ORing then subtracting the same mask clears every bit set in 0xB000 (45056, which is 64
		// × 704) and leaves the rest as they were.
		playerData.FLEET_SIZE |= 0x00B000;
		playerData.FLEET_SIZE -= 0x00B000;
	}
	
	public static string FLEET {
		get {
			if (playerData == null)
				return "1,0";
			return playerData.FLEET;
		}
		set {
			playerData.FLEET = value;
		}
	}
	public static string NAME {
		get {
			if (playerData == null)
				return "No one";
			return GameCore.UnpackName(playerData.name);
		}
	}

	public static List<MercDataClient> MERCENARIES {
		get {
			return playerData.MERCENARIES;
		}
	}
	public static List<NearPlayerClient> nearPlayers {
		get { 
			return playerData.nearPlayers;
		}
		set { 
			playerData.nearPlayers = value;
		}
	}
	public static void RemoveBattle(ActiveBattleClient battle){
		playerData.removeBattle (battle.battleId);
	}
	public static List<ActiveBattleClient> activeBattles {
		get { 
			return playerData.activeBattles;
		}
		set { 
			playerData.activeBattles = value;
		}
	}
	
	public static int[] cards{
		get { 
			if (playerData == null)
				return new int[0];
			return playerData.cards;
		}
	}
	public static int[] RESOURCE_LEVEL{
		get { 
			return playerData.RESOURCE_LEVEL;
		}
	}
	public static float[] RESOURCES{
		get { 
			return playerData.RESOURCES;
		}
	}
	public static int[] ChassisLevel{
		get { 
			return playerData.ChassisLevel;
		}
	}
	public static int[] WeaponLevel{
		get { 
			return playerData.WeaponLevel;
		}
	}
	public static long id {
		get {
			return playerData.id;
		}
	}
	public static int[] colors {
		get { 
			// Default colours used by callers before setup; RecieveDesigns later replaces them
			// from the server.
			if (playerData == null) return new int[]{0x00FFFFFF, 0x00FF0000, 0x0000FFFF};
			return playerData.colors;
		}
	}
	
	public static PlayerDataClient getInstance(){
		return playerData;
	}
	public static int getChassisLevel(int chas, int type){
		if (playerData == null) {
			return 0;
		}
		return playerData.getChassisLevel (chas, type);
	}
	public static int getWeaponLevel(int wep, int type){
		return playerData.getWeaponLevel (wep, type);
	}
	public static bool[] MISSION { get	{  return playerData.MISSION; }	}
	public static bool[] CHASSIS {
		get { 
			if(playerData == null){ 
				// Before setup all 16 chassis count as unlocked.
				return new bool[]{true, true, true, true, true, true, true, true, true, true, true, true, true, true, true, true};
			}
			return playerData.CHASSIS;
		}
	}
	public static bool[] WEAPONS {
		get { 
			return playerData.WEAPONS;
		}
	}
	public static int points{
		get {
			return playerData.points;
		}
	}
	public static int rating{
		get {
			return playerData.rating;
		}
	}
	/// <summary>
	/// Compares each fleet requirement with the same index of RESOURCES; any shortfall fails, and
	/// an empty requirement array passes.
	/// </summary>
	public static bool hasEnoughResourcesToBattle() {
		int[] fleetResources = getFleetResources();
		for (int i = 0; i < fleetResources.Length; i++) {
			if (RESOURCES[i] < fleetResources[i])
				return false;
		}
		return true;
	}
	
	public static bool IsSetup    { get { return playerData != null; } }
	
	public static int[] getFleetResources(){
		return playerData.getFleetResources ();
	}
	
	public static void addMercDetails(MercDataClient merc){
		playerData.addMercDetails (merc);
	}
	
	public static bool hasBattle(long battleId){
		// Linear scan of the ids unpacked by RecieveBattles.
		foreach (long currentBattleId in playerData.BATTLES){
			if(currentBattleId == battleId) return true;
		}
		return false;
	}

	public static string[] getFacebookCrewIds()
    {
        return playerData.crewFacebookIds;
    }
    [RPC]
    protected void RecieveFacebookCrew(string packedCrew)
    { 
    }
    /// <summary>
    /// Coroutine: waits a second, asks the Graph API for the crew member's picture, reads
    /// picture.data.url from the nested Hashtables, then starts the download on GameCore.inst.
    /// </summary>
    public IEnumerator LoadCrewImage(string crewId)
    {
        yield return new WaitForSeconds(1.0f);

        Facebook.instance.graphRequest(crewId + "?fields=picture",
                                        HTTPVerb.GET,
                                        delegate(string error, object obj)
                                        {
                                            if (error != null)
                                            {
                                                Debug.Log("GraphAPI error " + error);
                                                return;
                                            }

                                            if (obj != null)
                                            {
                                                // we receive a Hashtable from the serializer; build our object from it
                                                var graphPath = obj as Hashtable;
                                                if (graphPath == null)
                                                {
                                                    Debug.Log("Null table?");
                                                    return;
                                                }
                                                var pic = graphPath["picture"] as Hashtable;
                                                // Reading these keys assumes the reply has a picture
                                                // object with a data entry; a missing key yields
                                                // null here.
                                                var data = pic["data"] as Hashtable;
                                                string url = data["url"].ToString();

                                                GameCore.inst.StartCoroutine(LoadCrewImageUrl(crewId, url));
                                            }
                                        });
    }

    /// <summary>
    /// Caches the downloaded texture by crew id; if an entry already exists, the later download is
    /// dropped.
    /// </summary>
    private IEnumerator LoadCrewImageUrl(string crewId, string url)
    {
        WWW www = new WWW(url);
        yield return www;
        if (!facebookImages.ContainsKey(crewId))
            facebookImages.Add(crewId, www.texture);
    }

    [RPC]
    protected void RecieveStationLevels (string data) {
		// Replaces the array that PowerLevels returns.
		playerData.stationPowerLevels = Packing.unPackInt (data);
	}
    [RPC]
    protected void RecieveTimedBonuses(string bonuses)
    {
        long[] t = Packing.unPackLong(bonuses);
        // Fields arrive in the order gold, XP, half upgrade, protection, VIP; a reply with fewer
        // than five values changes none of them.
        if (t.Length >= 5)
        {
            DoubleGoldTime = t[0];
            DoubleXPTime = t[1];
            HalfUpgradeTime = t[2];
            ProtectionTime = t[3];
            VIPTime = t[4];
        }
    }

	[RPC]
	protected void RecieveCredit(string cash, int darkMatter, int icon){
		// The cash difference must be taken before playerData.CASH is overwritten below.
		long val = long.Parse(cash);
		// newCash starts at -1, so the first credit update after start only arms it at 0 and shows
		// no gain; later rises replace it with the difference, e.g. 100 to 150 sets 50.
		if (UserPlayer.newCash == -1) {
			UserPlayer.newCash = 0;
		} else if (val > playerData.CASH)
			UserPlayer.newCash = val - playerData.CASH;
		if (UserPlayer.newDarkMatter == -1)
			UserPlayer.newDarkMatter = 0;
		else if (darkMatter > playerData.DARK_MATTER) {
			// Dark matter gains add up, unlike cash, and a rise also marks the buy popup's
			// purchase as done.
			UserPlayer.newDarkMatter += darkMatter - playerData.DARK_MATTER;
			BuyPopup.purchaseState = BuyPopup.PurchaseState.DONE;
		}
		playerData.CASH = val;
		playerData.DARK_MATTER = darkMatter;
		playerData.ICON = icon;
	}

    [RPC]
    protected void RecieveBonusCredit(string cash, string bonus, string extraBonus)
    {
        playerData.CASH = long.Parse(cash);
        // Example: bonus "100" and extraBonus "20" give bonusCash 120, extraBonusCash 20, and
        // newCash 120.
        GameCore.bonusCash = long.Parse(bonus) + long.Parse(extraBonus);
        newCash = GameCore.bonusCash;
        GameCore.extraBonusCash = long.Parse(extraBonus);
    }

    public static float newCashGlow = 0.0f;
    public static float newDMGlow = 0.0f;
    private void OnApplicationPause(bool paused)
    {
        // flurryActive keeps analytics sessions paired: pausing ends an open session and resuming
        // starts one only if none is open.
        if (paused && flurryActive)
        {
            flurryActive = false;
            FlurryAndroid.onEndSession();
        }
        if (!paused && !flurryActive)
        {
            flurryActive = true;
            FlurryAndroid.setUserID(SystemInfo.deviceUniqueIdentifier);
            FlurryAndroid.onStartSession("YOUR_FLURRY_API_KEY", false, false);
        }
    }
    private void OnApplicationQuit()
    {
        if (flurryActive)
        {
            flurryActive = false;
            FlurryAndroid.onEndSession();
        }
    }


    private static bool flurryActive = false;
    public static void Record(string e)
    {
        FlurryAndroid.logEvent(e);
    }

	[RPC]
	private void RecieveId(string id, string name) {
		playerData.setThisId (long.Parse (id));
		playerData.name = name;
        if (!flurryActive)
        {
            FlurryAndroid.setUserID(SystemInfo.deviceUniqueIdentifier);
            FlurryAndroid.onStartSession("YOUR_FLURRY_API_KEY", false, false);
            flurryActive = true;
        }

        if (BuyPopup.canBill)
            GoogleIAB.queryInventory(BuyPopup.inventoryNames);
	}

    [RPC]
    private void CanDoARatedBattle()
    {
        BattleCore.canPlayRanked = true;
    }

	[RPC]
	private void RecieveBattleStats(int points, int skillRating, int rating) {
		playerData.points = points;
		playerData.skillRating = skillRating;
		playerData.rating = rating;
		// Reported score weighs rating ten times points: 500 points and rating 12 report 620.
		GameCenterManager.instance.ReportWarScore(points + rating * 10);
	}

	[RPC]
	private void RecieveUnlocks (string chassis, string weapons, string resources,
	                             int fleetsize, string missions, string wl, string cl, string luT) {
		RequestManager.waiting = false;
		playerData.CHASSIS = Packing.unPackBool (chassis);
		playerData.WEAPONS = Packing.unPackBool (weapons);
		playerData.RESOURCE_LEVEL = Packing.unPackInt (resources);
		playerData.FLEET_SIZE = fleetsize;
		playerData.MISSION = Packing.unPackBool (missions);
		playerData.WeaponLevel = Packing.unPackInt (wl);
		playerData.ChassisLevel = Packing.unPackInt (cl);
		
		playerData.LevelUpTime = long.Parse (luT);
		if (!disableTutorial) {
			// resetTutorial makes this catch-up run at most once while the flag stays false; the
			// mission checks only raise tutorialState, and MISSION needs at least five entries.
			if (!resetTutorial){
				resetTutorial = true;
				if (MISSION [0] && TutorialRenderer.tutorialState < 13)
					TutorialRenderer.tutorialState = TutorialRenderer.ENDED_ARENA_1;
				if (MISSION [1] && TutorialRenderer.tutorialState < TutorialRenderer.ENDED_ARENA_2)
					TutorialRenderer.tutorialState = TutorialRenderer.ENDED_ARENA_2;
				if (MISSION [2] && TutorialRenderer.tutorialState < 34)
					TutorialRenderer.tutorialState = 34;
				if (MISSION [3] && TutorialRenderer.tutorialState < 40)
					TutorialRenderer.tutorialState = 40;
				if (MISSION [4] && TutorialRenderer.tutorialState < 48)
					TutorialRenderer.tutorialState = 48;
				// Level 10 or higher, or an upgraded first resource below stage 62, jumps to stage
				// 62; the level rule sets it even from a higher stage.
				if (LEVEL >= 10)
					TutorialRenderer.tutorialState = 62;
				if (RESOURCE_LEVEL [0] > 1 && TutorialRenderer.tutorialState < 62)
					TutorialRenderer.tutorialState = 62;

			}
			// Runs on every unlock update, not only the first: the intro is entered whenever
			// mission 0 is not done.
			if (!MISSION [0])
				GameCore.inst.EnterIntro ();
		} else {
			TutorialRenderer.tutorialState = 62;
		}
	}
	[RPC]
	private void RecieveLevels (int level, string XP, string HireCost,bool freeStuff) {
		// The level-up popup appears only for a rise of exactly one to level 3 or above; the check
		// must come before LEVEL is overwritten, and a jump of two levels shows none.
		if (playerData.LEVEL + 1 == level && level > 2){
			Instantiate (GameCore.inst.levelUpPopup, new Vector3(0,0,0), Quaternion.identity);
			playerData.LevelUpTime =  GameCore.TimeNowCLIENT;
			GameCore.inst.levelUpDelay = 0;
			BattleCore.missionsTried = null;
		}
		playerData.LEVEL = level;
		playerData.XP = long.Parse (XP);
		playerData.hireCost = long.Parse (HireCost);
		GotFreeStuff = freeStuff;
		// Reset on every call, whether or not a level-up happened.
		GameCore.inst.levelUpDelay = 0;
	}
	[RPC]
	private void RecieveBattles (string battles){
		playerData.BATTLES = Packing.unPackLong (battles);
	}
	[RPC]
	private void RecieveDesigns (string designs, string fleet, string deck, string colours, string levelUpTime) {
		RequestManager.waiting = false;
		// Kept so GotNewCards can compare the deck before and after this update.
		int[] oldCards = playerData.cards;
		playerData.DESIGNS = Packing.unPackString (designs);
		playerData.FLEET = fleet;
		playerData.cards = Packing.unPackInt (deck);
		playerData.colors = Packing.unPackInt (colours);
		playerData.LevelUpTime = long.Parse(levelUpTime);
		// colours needs at least two entries for the primary and secondary colours.
		GameCore.primaryColour = Gfx.getColor (playerData.colors [0]);
		GameCore.secondaryColour = Gfx.getColor (playerData.colors [1]);
		// In mode 2 the current view is expected to have a FleetCore, whose deck is refreshed to
		// show the new cards.
		if (GameCore.inst.mode == 2) {
			(GameCore.inst.currentView.GetComponent("FleetCore") as FleetCore).refreshDeck ();
		}
		// Decks of two entries or fewer before the update skip the new-card notice.
		if (oldCards.Length > 2)
			GotNewCards (oldCards, playerData.cards);
	}

    /// <summary>
    /// Merge walk over two decks that must be sorted by card id; each value packs amount =
    /// ((byte)(v/8))%4 (copies minus one) and card id = v - amount*8. Example: old 21 (card 5,
    /// amount 2) and new 29 (card 5, amount 3) add one copy of card 5.
    /// </summary>
    private void GotNewCards(int[] oldCards, int[] newCards){
		List<int> newlyGotten = new List<int> ();
		int n = 0;
		int o = 0;
		while (n < newCards.Length && o < oldCards.Length) {
			int amountInOldDeck = ((byte)(oldCards[o] / 8)) % 4;
			int cardInOldDeck = oldCards[o] - amountInOldDeck * 8;
			int amountInNewDeck = ((byte)(newCards[n] / 8)) % 4;
			int cardInNewDeck = newCards[n] - amountInNewDeck * 8;
			if (cardInOldDeck == cardInNewDeck) {
				for (int i = amountInOldDeck; i < amountInNewDeck; i++)
					newlyGotten.Add (cardInNewDeck);
				o++;
				n++;
			} else if (cardInOldDeck < cardInNewDeck) {
				o++;
			} else if (cardInNewDeck < cardInOldDeck) {
				// A card only in the new deck adds amount+1 copies, its full count.
				for (int i = 0; i <= amountInNewDeck; i++)
					newlyGotten.Add (cardInNewDeck);
				n++;
			}
		}
		// Whatever is left of the new deck after the old one runs out is all new.
		for (; n < newCards.Length; n++) {
			int amountInNewDeck = ((byte)(newCards[n] / 8)) % 4;
			int cardInNewDeck = newCards[n] - amountInNewDeck * 8;
			for (int i = 0; i <= amountInNewDeck; i++)
				newlyGotten.Add (cardInNewDeck);

		}
		if (newlyGotten.Count > 0) {
			GameCore.inst.addNewCards(newlyGotten);
		}
	}


	[RPC]
	private void RecieveResources (string resources) {
		playerData.RESOURCES = Packing.unPackFloat (resources); 
	}

	[RPC]
	private void RecieveFriend (string friendString) {
		playerData.addFriendDetails(new FriendDataClient(friendString));
	}
	[RPC]
	private void RecieveNews(string newsString) {
		playerData.addNews (new NewsEventClient(newsString));
	}

	public static void setupForOffline() {
		startLocalGame ();
		playerData.LEVEL = 10;
		playerData.MISSION [0] = true;
		playerData.MISSION [1] = true;
		playerData.MISSION [2] = true;
		playerData.MISSION [3] = true;
		playerData.MISSION [4] = true;
		TutorialRenderer.tutorialState = 62;
	}

	public static void startLocalGame() {
		playerData = new PlayerDataClient ();
		playerData.name = "LocalPlayer";
		playerData.ICON = 0;
		GameCore.inst.CloseOldView ();
	}

	[RPC]
	private void RecieveTarget(string targetString) {
		RequestManager.waiting = false;
		
		GameCore.inst.startBattle (new TargetDataClient (targetString, false));
	}

	[RPC]
	private void RecieveRatedBattleTarget(string targetString, int powerDifference) {
		// Buckets the power gap into ids 0..6, with 3 for -25..25; later checks override earlier
		// ones, so 60 gives 5 and -80 gives 0.
		powerStringId = 3;
		if (powerDifference > 25)
			powerStringId = 4;
		if (powerDifference > 50)
			powerStringId = 5;
		if (powerDifference > 75)
			powerStringId = 6;
		if (powerDifference < -25)
			powerStringId = 2;
		if (powerDifference < -50)
			powerStringId = 1;
		if (powerDifference < -75)
			powerStringId = 0;
		RequestManager.waiting = false;

		// The true flag marks the target as a rated battle, where RecieveTarget passes false.
		GameCore.inst.startBattle (new TargetDataClient (targetString, true));
	}
	public static int powerStringId = 0;
	
	[RPC]
	private void RecieveMerc(string mercString) {
		playerData.addMercDetails (new MercDataClient(mercString));
	}

	[RPC]
	private void RecieveActiveBattles(string activeBattles) {
		string[] battles = activeBattles.Split (',');
		playerData.activeBattles = new List<ActiveBattleClient>();
		// Six fields per battle; integer division drops a trailing partial record.
		int numActiveBattles = battles.Length / 6;
		for (int i = 0; i < numActiveBattles; i++) {
			ActiveBattleClient battle = new ActiveBattleClient(battles[i*6], Convert.ToInt32(battles[i*6+1]), Convert.ToInt64(battles[i*6+2]), Convert.ToInt32(battles[i*6+3])==1, Convert.ToInt32(battles[i*6+4]), Convert.ToInt64(battles[i*6+5]));
			// UserPlayer.activeBattles is the list just created, so this removes an earlier entry
			// with the same id and the later one wins; the break avoids changing the list while
			// enumerating it.
			foreach (ActiveBattleClient staleBattle in UserPlayer.activeBattles) {
				if (staleBattle.battleId == battle.battleId) {
					UserPlayer.activeBattles.Remove(staleBattle);
					break;
				}
			}
			playerData.activeBattles.Add(battle);
		}
	}

	[RPC]
	private void RecieveNearRanks(string nearRanks) {
		string[] fields = nearRanks.Split (',');
		playerData.nearPlayers = new List<NearPlayerClient>();
		// Seven fields per nearby player; a trailing partial record is ignored.
		int nearCount = fields.Length / 7;
		for (int i = 0; i < nearCount; i++) {
			playerData.nearPlayers.Add(new NearPlayerClient(fields[i*7], Convert.ToInt32(fields[i*7+1]), Convert.ToInt64(fields[i*7+2]), Convert.ToInt32(fields[i*7+3]), Convert.ToInt32(fields[i*7+4]), Convert.ToInt64(fields[i*7+5]), Convert.ToInt32(fields[i*7+6])));
		}
	}

	
	[RPC]
	private void JoinBattle(string battleDataString, string battleIdStr) {
		RequestManager.waiting = false;
		BattleDataClient battleData = new BattleDataClient();
		// The id is set before loadData reads the rest of the battle string.
		battleData.battleId = Convert.ToInt64(battleIdStr);
		battleData.loadData (battleDataString);
		GameCore.inst.startBattle (battleData);
	}
	
	void uLink_OnConnectedToServer() {
    }

    public static void OpenFacebookSession()
    {
        GameCore.inst.StartCoroutine(facebookInner());
    }

    /// <summary>
    /// Only waits two seconds and does nothing further.
    /// </summary>
    public static IEnumerator facebookInner()
    {
        yield return new WaitForSeconds(2.0f);
    }

    private static IEnumerator loadPlayerRequests()
    {
        yield break;
    }
    /// <summary>
    /// The Graph request answers through the callback after this coroutine has already ended; the
    /// callback replaces facebookFriends and adds each friend id once, starting its image load.
    /// </summary>
    private static IEnumerator loadPlayerFriends()
    {
        Facebook.instance.graphRequest("me/friends",
                                       HTTPVerb.GET,
                                       delegate(string error, object obj)
                                       {
                                           if (error != null)
                                           {
                                               Debug.Log("GraphAPI error " + error);
                                               return;
                                           }

                                           if (obj != null)
                                           {
                                               var graphPath = obj as Hashtable;
                                               facebookFriends = new Dictionary<string, FacebookFriend>();
                                               ArrayList friends = graphPath["data"] as ArrayList;
                                               foreach (object item in friends)
                                               {
                                                   Hashtable friend = item as Hashtable;
                                                   string id = friend["id"].ToString();
                                                   if (!facebookFriends.ContainsKey(id))
                                                   {
                                                       FacebookFriend f = new FacebookFriend(friend);
                                                       GameCore.inst.StartCoroutine(f.LoadImage());
                                                       facebookFriends.Add(id, f);
                                                   }
                                               }
                                           }
                                       });
        yield break;
    }
    /// <summary>
    /// Sets playerImage, which drawPlayerImage then prefers over the atlas icon.
    /// </summary>
    private static IEnumerator loadPlayerImage(string imageUrl)
    {
        WWW www = new WWW(imageUrl);
        yield return www;
        playerImage = www.texture;
    }
    [RPC]
    public void ReauthenticatedWithFacebook(bool success)
    {
    }

    public static string myFacebookId;
    public static Dictionary<string, Texture2D> facebookImages = new Dictionary<string, Texture2D>();
    public static Dictionary<string, FacebookFriend> facebookFriends;
    public static List<FacebookRequest> facebookRequests;
    public static Texture2D playerImage = null;
	public static bool fbAuth = false;

    public static void logIntoFacebook()
    {
        // fbAuth records whether the last login attempt succeeded.
        Facebook.instance.login(delegate(bool success) { fbAuth = success; });
    }

	/// <summary>
	/// Set once RecieveUnlocks has done its tutorial catch-up; disableTutorial forces stage 62
	/// instead.
	/// </summary>
	public static bool resetTutorial = false;
	public static bool disableTutorial = false;

	/// <summary>
	/// -1 means no credit update has arrived yet; RecieveCredit turns it into 0 and then into the
	/// latest gain.
	/// </summary>
	public static long newCash = -1;
	public static int newDarkMatter = -1;
}
