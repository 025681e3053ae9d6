/*
 * Acts as the client's central controller: one scene object, reachable through the static inst,
 * owns the active view prefab and switches between views by mode. Each frame Update runs timers
 * (ad-reward point checks, reward count-up animations, level-up requests, resource refresh and
 * ping RPCs), FixedUpdate slides the navigation and stats bars, and OnGUI scales the
 * immediate-mode GUI to a virtual resolution and walks the tutorial gating, home screen, overlays
 * and battle-result screen. Server replies arrive through the [RPC] methods and change mode,
 * battleEnding and the reward fields that OnGUI then shows. Views must be swapped through
 * CloseOldView first, because it saves armoury or fleet edits to the server before destroying the
 * old view.
 */
using UnityEngine;
using System.Text;
using System.Security.Cryptography;
using System.Collections.Generic;

public class GameCore: uLink.MonoBehaviour {
	/// <summary>
	/// Assigned from outside; nothing in this class reads it.
	/// </summary>
	public int playerRegistrationType;
	
	public bool isTest = false;
	
	/// <summary>
	/// How every RPC here is sent; static code reads it through SendMode or inst.sendMode.
	/// </summary>
	public uLink.RPCMode sendMode;
	
	/// <summary>
	/// While above zero, Update skips its animations and level-up checks and OnGUI shows the
	/// welcome-bonus overlay, which returns early. Its dismiss button sets it back to zero.
	/// </summary>
	public static long bonusCash = 0;
	public static long extraBonusCash = 0;
	public static bool allianceSystemActive = false;
	
	/// <summary>
	/// Ad-reward point polling state. pointCheckDelay counts down in Update and asks for the point
	/// balance when it reaches zero. spendingPoints is nonzero while a spend request is in flight.
	/// checkSpacing is the retry gap in seconds, doubled on failure and reset to 5 on success.
	/// </summary>
	public static bool tapReady = false;
	private static float pointCheckDelay = 0;
	private static int spendingPoints = 0;
	private static int checkSpacing = 5;

	public static bool canRateApp = false;

	public static Text.LOCALE currentLanguage = Text.LOCALE.ENGLISH;
	
	/// <summary>
	/// Sent with every ping. It is also the rated-version threshold in uLink_OnConnectedToServer.
	/// </summary>
	public int clientVersion = 6;
	private int minimumServerVersion = 2;
	
	/// <summary>
	/// Seconds between pings. The timeout value is what each server reply loads into
	/// pingResponseTimeout.
	/// </summary>
	private float pingTime = 5;
	private float pingTimeoutTime = 60;
	
    public GameObject loginCore;
	public GameObject designCore;
	public GameObject fleetCore;
	public GameObject battleCore;
	public GameObject homeSystem;
	public GameObject challengeSetup;
	public GameObject battleArena;
	public GameObject purchaseInterface;
	public GameObject optionsInterface;

	public GameObject levelUpPopup;
	public GameObject intro;

	public bool fullQuality = true;
	private int bonusCard = -1;
	private List<int> newCardList;

	/// <summary>
	/// View modes held in mode. Disconnect sets mode 0 together with the login view.
	/// CloseOldViewIfStartedGame treats 1 to 4 as the menu views.
	/// </summary>
	private int MODE_ARMOURY = 1;
	private int MODE_DATA_BANKS = 2;
	private int MODE_BATTLE_CORE = 3;
	private int MODE_NEWS_VIEW = 4;
	private int MODE_BATTLE_BATTLE = 5;
	private int MODE_BATTLE_ENDING = 7;
	private int MODE_INTRO = 8;

	private int MODE_CHALLENGE_VIEW = 9;
	private int MODE_ALLIANCE_BATTLE_ENDING = 10;

	/// <summary>
	/// Index into fonts of the font currently assigned to the skin, so setFont can skip reassigning
	/// it.
	/// </summary>
	private static int currentFont = 0;

	/// <summary>
	/// Seconds until the next RefreshResources RPC; reset to 60 each time one is sent.
	/// </summary>
	private float refreshTick = 60.0f;
	
	public static GameObject currentLevelUpPopup;
	
	public static Color primaryColour;
	public static Color secondaryColour;

	public Texture2D logo;
	public Texture2D chineseLogo;
	/// <summary>
	/// Set in Awake and again in Update if missing. Every static helper here depends on it.
	/// </summary>
	public static GameCore inst;	
	public Texture tex;
	public Texture darkMatterTex;
	public Texture cashTex;
	public Texture[] mainIcons;	
	public GUISkin skin;
	public Font[] fonts;
	public Text.LOCALE setLocale = Text.LOCALE.AUTO;

	public GameObject currentView;
	public Camera cam;
	private string criticalMessage;

	public float levelUpDelay = 0;
	
	public static int designNum = 7;
	public static int resourceNum = 6;
	
	public int mode;
	public string enemyName = "ENEMY FLEET";

	private bool statsVisible = false;
	/// <summary>
	/// Animated positions. statsY eases toward the bottom bar's resting y (or off-screen), and
	/// navigationX eases toward 0 (or minus the bar width) in FixedUpdate.
	/// </summary>
	private float statsY;
	private bool showingAd = false;

	private bool showDataBanks = false;
	private bool showArmoury = false;
	private bool showBattleCore = false;
	private bool showNews = false;

	private bool navigationVisible = false;
	private float navigationX = 0;
	
	private TouchArea startUpArea;
	
	private float pingTick = 0;
	private bool connected = false;
	
	private float pingResponseTimeout = 0;
	
	private bool requestedInventory = false;
	
	private bool outOfDate = false;

	/// <summary>
	/// Decaying counts of pings sent and replies received. Their ratio colours the connection dot
	/// in DrawStats.
	/// </summary>
	private float pingsRet = 0;
	private float pingsOut = 0;

	/// <summary>
	/// Virtual GUI resolution computed each OnGUI. All layout is in these units.
	/// </summary>
	public static int originalWidth = 0;
	public static int originalHeight = 0;

	private bool scoreReported = false;
	private bool sectionChange;
	private long cashEarned;
	private long XPEarned;
	
	private long targetId;
	/// <summary>
	/// Result-screen code. -1 means nothing to show yet. 0 and 2 come from player battles, 1 and 3
	/// from mission battles (the mission text is looked up by targetId), and 4 and 5 are a ranked
	/// win and loss.
	/// </summary>
	private int battleEnding = -1;
	
	/// <summary>
	/// Expects "id|rating|name"; any other part count is ignored. The entry is flagged as the local
	/// player when the id matches, and the name is decoded with UnpackName.
	/// </summary>
	[RPC]
	private void RecieveTopPlayer(string s){
		string[] split = s.Split('|');
		if (split.Length != 3){return;}
		bool me = (long.Parse(split[0]) == UserPlayer.id);
		int rating = UserPlayer.SKILL_LEVEL(int.Parse(split[1]));
		string name = UnpackName(split[2]);
		TopPlayerList.Add(me, rating, name);
	}
	
	/// <summary>
	/// SetTime stores the server's clock in baseTime and the local Time.time at arrival in
	/// timeOffset. TimeNowCLIENT adds the seconds elapsed since then.
	/// </summary>
	private static float timeOffset = 0f;
	private static long baseTime = 0;
	
	public static uLink.RPCMode SendMode{
		get{
			return inst.sendMode;
		}
	}
	
	/// <summary>
	/// Drops the pending new-card highlights and bonus card. The navigation badge and getNewCards
	/// read these.
	/// </summary>
	public void ClearNewCards(){
		newCardList = null;
		bonusCard = -1;
	}

	public List<int> getNewCards(){
		return newCardList;
	}

	public int getBonusCard(){
		return bonusCard;
	}

	/// <summary>
	/// Hooked to the billing-not-supported event in Update. The reason is only shown to English
	/// users, because CriticalMessage filters by language.
	/// </summary>
	public static void CannotBillAndroid(string reason){
		Debug.Log("Cannot bill on this device: "+reason);
		inst.CriticalMessage(reason);
	}

	public void InitialiseOfflineTutorial(int tutorialStage){
	}

	/// <summary>
	/// Chinese, French, German and Russian system languages select their locale, and anything else
	/// stays English. A non-AUTO setLocale from the inspector overrides the detection.
	/// </summary>
	void Start () {
		if (Application.systemLanguage == SystemLanguage.Chinese ) {
			currentLanguage = Text.LOCALE.CHINA;
		}

		if (Application.systemLanguage == SystemLanguage.French ) {
			currentLanguage = Text.LOCALE.FRANCE;
		}

		if (Application.systemLanguage == SystemLanguage.German ) {
			currentLanguage = Text.LOCALE.GERMANY;
		}

		if (Application.systemLanguage == SystemLanguage.Russian ) {
			currentLanguage = Text.LOCALE.RUSSIA;
		}

		if (setLocale != Text.LOCALE.AUTO) {
			currentLanguage = setLocale;
		}

		switch(currentLanguage){
		case Text.LOCALE.ENGLISH:
			break;
		case Text.LOCALE.CHINA:
			logo = chineseLogo;
			TextUtil.setLanguageToChinese();
			break;
		case Text.LOCALE.RUSSIA:
			TextUtil.setLanguageToRussian();
			break;
		case Text.LOCALE.GERMANY:
			TextUtil.setLanguageToGerman();
			break;
		case Text.LOCALE.FRANCE:
			TextUtil.setLanguageToFrench();
			break;
		}

		// After the swap, only logo is used, so the spare Chinese texture reference is released.
		chineseLogo = null;

		GameCenterManager.instance.initialize();
		Debug.Log("GameCore Start");
	}
	
	/// <summary>
	/// Ad-offer view closed: schedules a balance check after the current retry gap.
	/// </summary>
	private static void ClosedView(TapjoyViewType view){
		pointCheckDelay = checkSpacing;
	}
	
	/// <summary>
	/// Spend failed. The in-flight marker is cleared and the retry gap doubles (5, 10, 20 seconds,
	/// and so on) before the next balance check.
	/// </summary>
	private static void Recheck(){
		Debug.Log("Failed to spend points...");
		spendingPoints = 0;
		checkSpacing *= 2;
		pointCheckDelay = checkSpacing;
	}
	
	/// <summary>
	/// Plugin ready. Enables polling and schedules the first balance check.
	/// </summary>
	private static void ConnectedToTapjob(){
		tapReady = true;
		pointCheckDelay = checkSpacing;
		spendingPoints = 0;
	}
	
	/// <summary>
	/// Both balance callbacks reset the backoff to 5 seconds and hand the amount to pointCheck.
	/// </summary>
	private static void GotTapPoints(int points){
		checkSpacing = 5;
		pointCheck(points);
	}
	
	private static void HaveTapPoints(int points){
		checkSpacing = 5;
		pointCheck(points);
	}
	
	/// <summary>
	/// Starts a spend of the whole balance only when none is in flight. Otherwise it just
	/// reschedules a check. A zero or negative balance does nothing, so polling stops until another
	/// callback sets a delay.
	/// </summary>
	private static void pointCheck(int points){
		if (points > 0){
			if (spendingPoints == 0){
				spendingPoints = points;
				Debug.Log("Trying to spend "+spendingPoints+" points.");
				TapjoyPlugin.SpendTapPoints(points);
			} else {
				pointCheckDelay = checkSpacing;
			}
		}
	}
	
	/// <summary>
	/// Spend confirmed. The server is told how many points were spent, and a new poll starts after
	/// 5 seconds.
	/// </summary>
	private static void SpentTapPoints(int points){
		Debug.Log ("Spent "+spendingPoints+" points.");
		// The second argument is a weighted sum of the player's dark matter, the spent points, XP
		// and level (weights 13, 17, 7 and 23), computed in long so it cannot overflow int.
		GameCore.inst.networkView.RPC("GetTapjoyDarkMatter", inst.sendMode, spendingPoints, ((long)UserPlayer.DarkMatter)*13+((long)spendingPoints)*17+((long)UserPlayer.XP)*7+((long)UserPlayer.LEVEL)*23);
		spendingPoints = 0;
		checkSpacing = 5;
		pointCheckDelay = checkSpacing; //Check again in 5 seconds.
	}
	
	//make sure it's at least 64 in RBG
	public void validateColours(int[] colours){
		// Compares the player's first colour with colours[0] per channel as absolute differences,
		// with blue counted at half weight. If they are too close, colours[0] is darkened in
		// place: masking the low two bits of each channel and shifting right by 2 divides every
		// channel by 4, so 0xFCFCFC becomes 0x3F3F3F.
		int diffR = Mathf.Abs((UserPlayer.colors[0]>>16)-(colours[0]>>16));
		int diffG = Mathf.Abs(((UserPlayer.colors[0]>>8)&0xFF)-((colours[0]>>8)&0xFF));
		int diffB = Mathf.Abs(((UserPlayer.colors[0])&0xFF)-((colours[0])&0xFF))/2;
		if (diffR + diffG + diffB < 64){
			colours[0] = (colours[0]&0xFCFCFC)>>2;
		}
	}
	
	
	[RPC]
	private void AllianceIsActiveNew(){
		allianceSystemActive = true;
	}
	
	/// <summary>
	/// Critical messages and the bottom battle banners are only shown for English.
	/// </summary>
	public static bool canViewCriticalMessages{
		get{
			return currentLanguage == Text.LOCALE.ENGLISH;
		}
	}
	
	public static bool useChineseNumbering{
		get{
			return currentLanguage == Text.LOCALE.CHINA;
		}
	}
	
	public static bool allowFacebook{
		get{
			return (currentLanguage != Text.LOCALE.CHINA);
		}
	}

	public static bool allowSpecialCharacters{
		get{
			return currentLanguage == Text.LOCALE.CHINA;
		}
	}
	
	/// <summary>
	/// Picks a font index from the requested size: 48 or more gives 3, 32 to 47 gives 2, 24 to 31
	/// gives 1, 18 to 23 gives 0, and under 18 gives 4. Chinese overrides this with 5, or 6 at 32
	/// and up. The chosen font is then pushed into every skin style.
	/// </summary>
	public static void setFont(int size){
		if (size == currentFont){
			return;
		}
		int f = 0;
		if (size >= 48){
			f = 3;
		} else if (size >= 32){
			f = 2;
		} else if (size >= 24){
			f = 1;
		} else if (size < 18){
			f = 4;
		}
		if (allowSpecialCharacters){
			f = 5;
			if (size >= 32){
				f = 6;
			}
		}
		// Reassigning the skin fonts is skipped when the index is unchanged, so repeated calls
		// with sizes in the same band cost nothing.
		if (currentFont == f){
			return;
		}
		currentFont = f;
		Font nF = inst.fonts[f];
		inst.skin.textField.font = nF;
		inst.skin.label.font = nF;
		inst.skin.box.font = nF;
		inst.skin.button.font = nF;
		foreach(GUIStyle style in inst.skin.customStyles){
			style.font = nF;
		}
	}

	/// <summary>
	/// Indices outside 0 to 5 fall back to a generic label instead of reading past the name table.
	/// </summary>
	public static string getResourceName(int i){
		if (i >= 0 && i <= 5){ 
			return Text.resourceNames[i];
		}
		return "Resource";
	}
	
	/// <summary>
	/// Adds c into costs element by element. costs must be at least as long as c.
	/// </summary>
	public static void addCosts(int[] costs, int[] c){
		for (int i = 0; i < c.Length; i++){
			costs[i] += c[i];
		}
	}

	/// <summary>
	/// Awake runs before any Start or Update, so other objects can use inst from their own Start.
	/// </summary>
	void Awake(){
		inst = this;
	}

	void OnLevelWasLoaded(){
	}

	public void drawDarkMatter(float x, float y){
		
		// The icon is a sixth of the virtual width, capped at 64, so any width of 384 or more
		// gives a 64-pixel icon. The amount is drawn to its right.
		int size = originalWidth/6;
		if (size > 64){ size = 64; }
		GUI.DrawTexture(new Rect(x, y, size, size), darkMatterTex);
		x += size;
		skin.label.alignment = TextAnchor.UpperLeft;
		GUI.Label(new Rect(x, y, 512, size), ""+UserPlayer.DarkMatter);
	}

	/// <summary>
	/// Right-aligned counterpart: the icon ends at x, and the 512-wide label ends where the icon
	/// begins.
	/// </summary>
	public void drawCash(float x, float y){
		int size = originalWidth/6;
		if (size > 64){ size = 64; }
		x -= size;
		GUI.DrawTexture(new Rect(x, y, size, size), cashTex);
		x-=512;
		skin.label.alignment = TextAnchor.UpperRight;
		GUI.Label(new Rect(x, y, 512, size), normaliseValue(UserPlayer.Credits));
	}
	
	/// <summary>
	/// The fixed-size cost and gain helpers draw a 32, 24 or 25 pixel icon followed by the
	/// formatted amount. The XP variant has no icon.
	/// </summary>
	public void drawCashCost(float x, float y, long cashCost){
		GUI.DrawTexture(new Rect(x, y, 32, 32), cashTex);
		x += 32;
		skin.label.alignment = TextAnchor.UpperLeft;
		GUI.Label(new Rect(x, y, 512, 32), ""+normaliseValue(cashCost));
	}
	
	public void drawCashCostSmall(float x, float y, long cashCost){
		GUI.DrawTexture(new Rect(x, y, 24, 24), cashTex);
		x += 24;
		skin.label.alignment = TextAnchor.UpperLeft;
		GUI.Label(new Rect(x, y, 512, 32), ""+normaliseValue(cashCost));
	}
	
	public void drawCashGain(float x, float y, long cashCost){
		GUI.DrawTexture(new Rect(x, y, 25, 25), cashTex);
		x += 25;
		skin.label.alignment = TextAnchor.UpperLeft;
		GUI.Label(new Rect(x, y, 512, 32), "+"+normaliseValue(cashCost));
	}

	public void drawXPGain(float x, float y, long cashCost){
		skin.label.alignment = TextAnchor.UpperLeft;
		GUI.Label(new Rect(x, y, 512, 32), "XP+"+normaliseValue(cashCost));
	}

	public void drawDarkMatterCost(float x, float y, int darkMatterCost){
		GUI.DrawTexture(new Rect(x, y, 32, 32), darkMatterTex);
		x += 32;
		skin.label.alignment = TextAnchor.UpperLeft;
		GUI.Label(new Rect(x, y, 512, 32), ""+darkMatterCost);
	}
	
	/// <summary>
	/// Formats with thousands separators by peeling off groups of three digits and zero-padding
	/// each one. For example, 1005 gives group 5, padded to "005", so the result is "1,005". Values
	/// below 1000, including negatives, are returned unchanged.
	/// </summary>
	public string normaliseValueLong(long val){
		string str = string.Empty;
		while(val >= 1000){
			long lowerVal = val % 1000;
			str = lowerVal+str;
			if (lowerVal < 100){
				str = "0"+str;
			}
			if (lowerVal < 10){
				str = "0"+str;
			}
			str = ","+str;
			val /= 1000;
		}
		str = val+str;
		return str;
	}
	/// <summary>
	/// Returns an abbreviated form using Text.numberUnits. Each later check overwrites the earlier
	/// one, so the largest threshold that matches wins.
	/// </summary>
	public string normaliseValue(long val){ //uses values between 1000 and 1000000000000 to give k,m,b,t
		string txt = ""+val;
		
		if (!useChineseNumbering){
			// Western units step by thousands. 2500 gives "2.5" plus unit 0, 15000 gives "15" plus
			// unit 0, and exactly 2000 stays "2000" because the first test is strict. Values of 10
			// billion or more keep the largest unit with a growing number.
			if (val > 2000){
				txt = (val/1000)+"."+((val/100)%10)+Text.numberUnits[0];
			}
			if (val >= 10000){
				txt = (val/1000)+Text.numberUnits[0];
			}
			
			if (val > 2000000){
				txt = (val/1000000)+"."+((val/100000)%10)+Text.numberUnits[1];
			}
			if (val >= 10000000){
				txt = (val/1000000)+Text.numberUnits[1];
			}
			
			if (val > 2000000000){
				txt = (val/1000000000)+"."+((val/100000000)%10)+Text.numberUnits[2];
			}
			if (val >= 10000000000L){
				txt = (val/1000000000)+Text.numberUnits[2];
			}
		} else {
			// Chinese units step at 10^3, 10^4, 10^6 and 10^8. For example, 35000 gives "3.5" plus
			// unit 1 (tens of thousands), and 150000 gives "15" plus unit 1.
			if (val > 2000){
				txt = (val/1000)+"."+((val/100)%10)+Text.numberUnits[0];
			}
			if (val >= 10000){
				txt = (val/1000)+Text.numberUnits[0];
			}

			if (val > 20000){
				txt = (val/10000)+"."+((val/1000)%10)+Text.numberUnits[1];
			}
			if (val >= 100000){
				txt = (val/10000)+Text.numberUnits[1];
			}

			if (val > 2000000){
				txt = (val/1000000)+"."+((val/100000)%10)+Text.numberUnits[2];
			}
			if (val >= 10000000){
				txt = (val/1000000)+Text.numberUnits[2];
			}
			
			if (val > 200000000){
				txt = (val/100000000)+"."+((val/10000000)%10)+Text.numberUnits[3];
			}
			if (val >= 1000000000){
				txt = (val/100000000)+Text.numberUnits[3];
			}
		}
		return txt;
	}

	void uLink_OnConnectedToServer() {
		LoginCore.wasDisconnected = false;
		
		// Each successful connection adds one to the stored count. Rating is offered from the
		// third onward, unless this client version was already rated.
		int launches = PlayerPrefs.GetInt("Launches", 0) + 1;
		int appRated = PlayerPrefs.GetInt("RatedVersion", 0);
		
		canRateApp = launches >= 3 && appRated < clientVersion;
		
		PlayerPrefs.SetInt("Launches", launches);
		PlayerPrefs.Save();

		// Lets OnGUI report the progress score once more for this connection.
		scoreReported = false;
	}

	/// <summary>
	/// Clears session state and the tutorial, returns to mode 0, and sets the flag the login screen
	/// reads.
	/// </summary>
	void uLink_OnDisconnectedFromServer() {
		connected = false;
		criticalMessage = null;
		UserPlayer.fbAuth = false;
		TutorialRenderer.clearTutorial();
		TutorialRenderer.tutorialState = 0;
		Debug.Log("Disconnected!");
		// A fresh login view is made unless the game is already in mode 0 with a view open, which
		// is the login screen itself.
		if (mode != 0 || currentView == null){
			CloseOldView();
			currentView = (GameObject)Instantiate(loginCore);
		} else {
			Debug.Log("Was in mode "+mode);
		}
		UserPlayer.resetTutorial = false;
		LoginCore.wasDisconnected = true;
		UserPlayer.ClearPlayer();
		cam.enabled = true;
		mode = 0;
	}

	/// <summary>
	/// Server-pushed banner text, kept only for English. DrawStats shows it across the bottom until
	/// tapped.
	/// </summary>
	[RPC]
	public void CriticalMessage(string message){
		if (canViewCriticalMessages){
			criticalMessage = message;
		}
	}

	public static int baseBarHeight(){
		return 75;
	}

	public static int navigationBarWidth(){
		return 200;
	}

	/// <summary>
	/// The texture is a 4 by 4 atlas. cicon/4 picks the column and cicon%4 the row, each cell 0.25
	/// wide with a 0.005 inset. For example, cicon 6 samples from (0.255, 0.505).
	/// </summary>
	public void DrawCharacterImage(float x, float y, float w, float h, int cicon){
        GUI.DrawTextureWithTexCoords(new Rect(x, y, w, h), tex, new Rect(0.005f + 0.25f * (cicon / 4), 0.005f + 0.25f * (cicon % 4), 0.24f, 0.24f));
	}
	
	/// <summary>
	/// Draws the bottom bar (options, website, credits, dark matter, XP, avatar) while it is on
	/// screen, then the battle banners, the critical message and the connection dot.
	/// </summary>
	private void DrawStats(){
		// The bar is drawn only once statsY has slid within 2 units of the bottom. Otherwise any
		// banner ad is removed.
		if (statsY <= originalHeight - 2){

		// The two bar-height terms cancel, so the bar's top is statsY itself.
		float y = statsY - baseBarHeight() + 75;

			// The banner ad appears once the tutorial reaches state 62 and the player lacks ad
			// freedom, and is destroyed again if either condition stops holding.
			if (!showingAd){
			if (TutorialRenderer.tutorialState >= 62 && !UserPlayer.HasAdFreedom){
				AdBinding.createAdBanner(true);
				showingAd = true;
			}
		} else {
			if (UserPlayer.HasAdFreedom || TutorialRenderer.tutorialState < 62){
				AdBinding.destroyAdBanner();
				showingAd = false;
			}
		}
		setFont(32);
		int barHeight = baseBarHeight();
		int barWidth = originalWidth - 150;

		GUI.Box(new Rect(0, y, 150+barWidth, barHeight), string.Empty, skin.customStyles[0]);
		
		// The space right of the two 75-wide buttons minus 64 is split into quarters: one for
		// credits, one for dark matter, and the rest for the XP bar.
		int widthBit = ((barWidth - 64)/4);
		int widthBit2 = ((barWidth - 64)/4);

		int x = 150;
		
		if (GUI.Button(new Rect(4, 4+y, 64, 64), string.Empty) && !BuyPopup.open){
			GameObject optionsView = (GameObject)Instantiate(optionsInterface);
		}
		
		if (GUI.Button(new Rect(79, 4+y, 64, 64), string.Empty) && !BuyPopup.open){
			Application.OpenURL(Text.WEBSITE_URL);
		}

		GUI.Label(new Rect(10, 7+y, 58, 58), mainIcons[29]);
		GUI.Label(new Rect(85, 7+y, 58, 58), mainIcons[30]);
		GUI.skin.label.alignment = TextAnchor.MiddleLeft;

		// newCash and newDarkMatter are the amounts not yet counted up. Clamping keeps the shown
		// value (total minus pending) from going negative.
		if (UserPlayer.newCash > UserPlayer.Credits){
			UserPlayer.newCash = UserPlayer.Credits;
		}

		if (UserPlayer.newDarkMatter > UserPlayer.DarkMatter){
			UserPlayer.newDarkMatter = UserPlayer.DarkMatter;
		}

		// While a count-up runs, the icon grows by ten units per glow unit and the label shows the
		// total minus the pending amount. Update shrinks both over time.
		if (UserPlayer.newCash > 0 || UserPlayer.newCashGlow > 0){
			float glowSplash = (UserPlayer.newCashGlow)*10;
			GUI.DrawTexture(new Rect(x-(glowSplash), y-glowSplash, barHeight+glowSplash*2, barHeight+glowSplash*2), cashTex);
			GUI.Label(new Rect(x+barHeight+10, y, widthBit - barHeight-10, barHeight), normaliseValue(UserPlayer.Credits-UserPlayer.newCash));
		} else {
			GUI.DrawTexture(new Rect(x, y, barHeight, barHeight), cashTex);
			GUI.Label(new Rect(x+barHeight+10, y, widthBit - barHeight-10, barHeight), normaliseValue(UserPlayer.Credits));
		}

		x += widthBit;

		if (UserPlayer.newDarkMatter > 0 || UserPlayer.newDMGlow > 0){
			float glowSplash = (UserPlayer.newDMGlow)*10;
			GUI.DrawTexture(new Rect(x-(glowSplash), y-glowSplash, barHeight+glowSplash*2, barHeight+glowSplash*2), darkMatterTex);
			GUI.Label(new Rect(x+barHeight+10, y, widthBit2 - barHeight-10, barHeight), normaliseValue(UserPlayer.DarkMatter-UserPlayer.newDarkMatter));
		} else {
			GUI.DrawTexture(new Rect(x, y+1, barHeight, barHeight-2), darkMatterTex);
			GUI.Label(new Rect(x+barHeight+10, y, widthBit2 - barHeight-10, barHeight), normaliseValue(UserPlayer.DarkMatter));
		}

		x += widthBit2;
		
		GUI.Box(new Rect(x+barHeight, y+barHeight/2-19, originalWidth-x-barHeight-32, 38), string.Empty, skin.customStyles[7]);
		
		int maxXpWidth = originalWidth-x-barHeight-32;
		// The fill is XP divided by a tenth of this level's configured cost, scaled to the bar
		// width, plus 16 for the rounded end.
		int w = (int)((maxXpWidth*UserPlayer.XP)/(ConfigurationClient.costs[UserPlayer.LEVEL]/10)+16);
		
		GUI.Box(new Rect(x+barHeight-16, y+barHeight/2-19, w, 38), string.Empty, skin.customStyles[8]);
			setFont(24);
			string xpString = ""+normaliseValue(UserPlayer.XP)+"/"+normaliseValue(UserPlayer.LevelUpXp);
			GUI.skin.label.alignment = TextAnchor.MiddleCenter;
			
			// The XP text is drawn twice, clipped by two groups: grey over the filled part and
			// white over the rest. The second label is shifted by -w so both copies line up as one
			// string.
			GUI.BeginGroup(new Rect(x+barHeight-16, y+barHeight/2-19, w, 38));
			GUI.color = Color.grey;
			GUI.Label(new Rect(32, 0, maxXpWidth-32, 38), xpString);
			GUI.EndGroup();
			
			GUI.BeginGroup(new Rect(x+barHeight-16+w, y+barHeight/2-19, maxXpWidth-w, 38));
			GUI.color = Color.white;
			GUI.Label(new Rect(32-w, 0, maxXpWidth-32, 38), xpString);
			GUI.EndGroup();
		
		GUI.Box(new Rect(x, y, barHeight, barHeight), string.Empty, skin.customStyles[3]);
		UserPlayer.drawPlayerImage(new Rect(x+6, y+6, barHeight-12, barHeight-12));
		GUI.Box(new Rect(x+barHeight-16, y+barHeight/2-19, (w+maxXpWidth)/2, 38), string.Empty, skin.customStyles[9]);
		
		} else {
			if (showingAd){
				AdBinding.destroyAdBanner();
				showingAd = false;
			}
		}
		// Banners go in the strip just above the bottom bar.
		int bottomHeight = originalHeight - baseBarHeight();
		
		if (canViewCriticalMessages){
		
			// battlesReady and battlesEnded are seconds left on banners set by startBattle and
			// RecieveBattleResultLong.
			if (battlesReady > 0 && mode != MODE_BATTLE_CORE){
				//It's your go in battle core, so think about it
				if (GUI.Button(new Rect(0, bottomHeight, 400, 75), "Your move in battle!")){
					goToBattleCore();
				}
			} else if (battlesEnded > 0){
				string btlTxt = string.Empty;
				if (battleEnding == 0){
					btlTxt = "You have defeated "+UnpackName(this.enemyName)+" stealing "+ normaliseValue(this.cashEarned)+".";
				}
				if (battleEnding == 2){
					btlTxt = "You were defeated by " + UnpackName(this.enemyName)+"|";
				}
				
				GUI.Box(new Rect(0, bottomHeight, 400, 75), btlTxt, skin.customStyles[3]);
			}
		}

		if (criticalMessage != null){
			if (GUI.Button(new Rect(0, bottomHeight, originalWidth, 75), criticalMessage)){
				criticalMessage = null;
			}
		}
		
		// Dot colour from the reply ratio: above 1 it is pure green, between 0.5 and 1 red fades
		// out (ratio 0.75 gives r 0.5, g 1), and below 0.5 green fades in toward pure red.
		if (pingsOut > 0){
			float g;
			float r;
			if (pingsRet > pingsOut){
				g = 1;
				r = 0;
			} else if (pingsRet > pingsOut*0.5){
				g = 1;
				r = 2-2*(pingsRet/pingsOut);
			} else {
				g = 2*(pingsRet/pingsOut);
				r = 1;
			}
			
			GUI.color = new Color(r, g, 0, 1);
			GUI.Label(new Rect(-4, (originalHeight-24), 16, 24), ".");
			GUI.color = Color.white;
		}
	}
	
	/// <summary>
	/// Overload with no badge count.
	/// </summary>
	private bool drawMainIcon(Rect position, string text, int imageId, bool enabled, bool selected){
		return drawMainIcon(position, text, imageId, enabled, selected, 0);
	}

	/// <summary>
	/// Draws one navigation entry with its text on the left and a square icon on the right, and
	/// returns true only on a click that no purchase popup blocks. The selected entry uses the next
	/// icon in mainIcons, enlarged by 5 on each side.
	/// </summary>
	private bool drawMainIcon(Rect position, string text, int imageId, bool enabled, bool selected, int updates){
		setFont(25);
		Rect imagePos = new Rect(position.x+position.width-position.height, position.y, position.height, position.height);
		Rect textPos = new Rect(position.x+12, position.y, position.width-12-position.height, position.height);
		
		Rect buttonPos = new Rect(position.x, position.y, position.width-position.height/4, position.height);
		
		if (selected){
			imagePos = new Rect(position.x+position.width-position.height-5, position.y-5, position.height+10, position.height+10);
			GUI.Box(position, string.Empty, skin.customStyles[3]);
			GUI.Label(textPos, text);
			GUI.DrawTexture(imagePos, mainIcons[imageId+1]);
		} else {
			if (enabled){
				// The mouse position is converted to virtual GUI units, with y flipped because
				// screen y grows upward. Hovering shows the next icon in the sheet.
				Vector2 clickPoint = new Vector2((Input.mousePosition.x*originalWidth)/Screen.width, originalHeight-(Input.mousePosition.y*originalHeight)/Screen.height);
				if (position.Contains(clickPoint)){
					imageId += 1;
				}
				// On a click, the method returns before drawing the label and icon, so the entry
				// is missing for that single frame.
				if (GUI.Button(buttonPos, string.Empty) && !BuyPopup.open){
					return true;
				}
				GUI.Label(textPos, text);
				GUI.DrawTexture(imagePos, mainIcons[imageId]);
				if (updates != 0){
					GUI.DrawTexture(new Rect(position.x+position.width-24, position.y+position.height-24, 24, 24), Gfx.inst.updateTex);
				}
			} else {
				GUI.Box(buttonPos, string.Empty, skin.customStyles[10]);
				GUI.color = Color.gray;
				GUI.Label(textPos, text);
				GUI.DrawTexture(imagePos, mainIcons[imageId]);
				GUI.color = Color.white;
			}
		}
		return false;
	}
	
	/// <summary>
	/// Reports the alliance battle result, closes the arena and switches to the ending screen.
	/// Outcome 0 or 1 becomes battleEnding 0 or 2, the codes the ending screen and the bottom
	/// banner use for player battles.
	/// </summary>
	public void AllianceBattleOutcome(int outcome, TargetDataClient target){
		this.networkView.RPC("EndChallenge", inst.sendMode, outcome);
		CloseOldView();
		this.mode = this.MODE_ALLIANCE_BATTLE_ENDING;
		this.battleEnding = outcome*2;
		this.enemyName = target.name;
	}
	
	/// <summary>
	/// Closes the current view (saving it if needed) and opens the challenge setup prefab.
	/// </summary>
	private void OpenChallengeView(){
		CloseOldView();
		this.mode = this.MODE_CHALLENGE_VIEW;
		this.currentView = (GameObject)Instantiate(challengeSetup.gameObject, new Vector3(0, 0, 0), Quaternion.identity);
	}

	public void AbandonAllianceBattle(){
		OpenChallengeView();
	}
		
	/// <summary>
	/// Draws the side bar: resource gauges, the main section entries, the starter-pack offer and
	/// the special-purchase button. Each entry's enabled flag comes from the show* fields that
	/// OnGUI sets earlier in the same frame.
	/// </summary>
	private void DrawNavigationButtons() {
		
		GUI.skin.label.alignment = TextAnchor.MiddleLeft;
		
		float x = navigationX;
		int y = 0;

		setFont(32);
		
		// OnGUI clears navigationVisible every frame, so the bar slides away whenever a battle is
		// running.
		if (mode != MODE_BATTLE_BATTLE){
			navigationVisible = true;
		}
		
		// Nothing is drawn once the bar has slid to within 5 units of fully hidden.
		if (navigationX > -(navigationBarWidth()-5)) {
		
			drawFleetCosts(navigationX);
			int height = 70;
			int width = 200;
			
			// The data banks badge adds new cards and a free-reward flag (three daily wins and the
			// reward not yet claimed). An upgrade token forces the badge to 1.
			int newCardCount = (newCardList == null ? 0 : newCardList.Count);
			int freeStuffBadge = 0;
			
			if (!UserPlayer.GotFreeStuff && UserPlayer.DailyVictories >= 3){ freeStuffBadge = 1; }
			
			int dataHighlight = newCardCount + freeStuffBadge;
			
			if (UserPlayer.HasUpgradeToken){ dataHighlight = 1; }
			
			if (drawMainIcon(new Rect(x, y, width, height), Text.titleText[14], 15, showDataBanks, mode == MODE_DATA_BANKS, dataHighlight)){
				CloseOldView();
				mode = MODE_DATA_BANKS;
				currentView = (GameObject)Instantiate(fleetCore.gameObject, new Vector3(0, 0, 0), Quaternion.identity);
			}
			y += height;
			if (drawMainIcon(new Rect(x, y, width, height), Text.titleText[15], 17, showArmoury, mode == MODE_ARMOURY)){
                designShip(0);
            }
			y += height;
			
			// The battle core badge counts active battles where it is the player's turn.
			int attackUps = 0;
			if (UserPlayer.activeBattles != null){
				foreach(ActiveBattleClient abatt in UserPlayer.activeBattles){
					if (abatt.myTurn){
						attackUps++;
					}
				}
			}
			
			if (drawMainIcon(new Rect(x, y, width, height), Text.titleText[16], 19, showBattleCore, mode == MODE_BATTLE_CORE, attackUps)){
				CloseOldView();
				mode = MODE_BATTLE_CORE;
				BattleCore.viewMode = 1;
				currentView = (GameObject)Instantiate(battleCore.gameObject, new Vector3(0, 0, 0), Quaternion.identity);
			}
			y += height;
			
			// The challenge entry exists only after the server has sent AllianceIsActiveNew, and
			// it is greyed out during the tutorial. When present, it pushes the later entries down
			// by one row.
			if (allianceSystemActive){
				bool newsActivate = showNews && !TutorialRenderer.tutorialActive();
				if (drawMainIcon(new Rect(x, y, width, height), Text.titleText[17], 21, newsActivate, mode == MODE_CHALLENGE_VIEW)){
					OpenChallengeView();
			    }
				y += height;
			}
			
			
			int newsUpdates = 0;
			
			// The home entry gets a badge at level 8 or above with no mercenaries and at least
			// 1000 credits.
			if (UserPlayer.LEVEL >= 8 && UserPlayer.MERCENARIES.Count == 0 && UserPlayer.Credits >= 1000){
				newsUpdates = 1;
			}
			if (drawMainIcon(new Rect(x, y, width, height), Text.titleText[18], 23, showNews, mode == MODE_NEWS_VIEW, newsUpdates)){
				CloseOldView();
				mode = MODE_NEWS_VIEW;
				currentView = (GameObject)Instantiate(homeSystem.gameObject, new Vector3(0, 0, 0), Quaternion.identity);
			}
			y += height;

			// The starter-pack offer shows below level 10 until bought. During the tutorial it is
			// drawn grey and its button result is ignored.
			if (UserPlayer.LEVEL < 10 && !UserPlayer.HasStarterPack){
				if (TutorialRenderer.tutorialActive()){
					GUI.color = Color.gray;
					GUI.Button(new Rect(x, y, width-10, height*2.5f), string.Empty);
					setFont(24);
					GUI.Label(new Rect(x+10, y, width-10, height), Text.getStarterPack);
					setFont(18);
					GUI.Label(new Rect(x+10, y+height*0.75f, width-10, height), Text.offerExpires);
					GUI.Label(new Rect(x, y+height*1.5f, width-10, height), inst.mainIcons[31]);
					setFont(24);
				} else {
					GUI.color = Color.yellow;
					if (GUI.Button(new Rect(x, y, width-10, height*2.5f), string.Empty)){
						getStarterPack();
					}
					GUI.color = Color.white;
					setFont(24);
					GUI.Label(new Rect(x+10, y, width-10, height), Text.getStarterPack);
					setFont(18);
					GUI.Label(new Rect(x+10, y+height*0.75f, width-10, height), Text.offerExpires);
					GUI.Label(new Rect(x, y+height*1.5f, width-10, height), inst.mainIcons[31]);
					setFont(24);
				}
				y += height;
			}
			
			// The special-purchase button at the bottom is inert while the tutorial runs or
			// billing is unavailable.
			bool deactivateButton = TutorialRenderer.tutorialActive();
			if (!BuyPopup.canBill){ deactivateButton = true; }
			
			if (deactivateButton){
				GUI.Button(new Rect(x, originalHeight-baseBarHeight()-height, width-height/4, height), string.Empty, GUI.skin.customStyles[10]);
				GUI.Label(new Rect(x+12, originalHeight-baseBarHeight()-height, width-12, height), Text.titleText[20]);
			} else {
				if (GUI.Button(new Rect(x, originalHeight-baseBarHeight()-height, width-height/4, height), string.Empty)){
					getSpecialPurchase();
				}
				GUI.Label(new Rect(x+12, originalHeight-baseBarHeight()-height, width-12, height), Text.titleText[20]);

				// Three icons orbit the button 120 degrees apart. The radius is 16 minus 8·sin²,
				// so it pulses between 8 and 16.
				for (int i = 0; i < 3; i++){
					float q = Time.timeSinceLevelLoad*3+i*Mathf.PI*2/3;
					float radius = 16-Mathf.Sin(Time.timeSinceLevelLoad*2)*Mathf.Sin(Time.timeSinceLevelLoad*2)*8;
					float xS = Mathf.Sin(q)*radius;
					float yS = Mathf.Cos(q)*radius;
					GUI.Label(new Rect(x+width-32-16+xS, originalHeight-baseBarHeight()-35-16-yS, 32, 32), mainIcons[32]);
				}
			}
		}
	}
	
	/// <summary>
	/// Negative counts draw nothing, and zero draws the badge without a number.
	/// </summary>
	public void DrawUpdate(float x, float y, int updates){
		if (updates < 0){ return; }
		GUI.DrawTexture(new Rect(x, y, 96, 96), Gfx.inst.updateTex);
		GUI.skin.label.alignment = TextAnchor.MiddleCenter;
		GUI.skin.label.normal.textColor = Color.white;
		if (updates > 0){
			GUI.Label(new Rect(x, y, 96, 96), updates+"");
		}
	}
	
	/// <summary>
	/// Counts missions possible at the player's level that are neither completed nor tried in
	/// BattleCore this session. A null tried-array counts every such mission.
	/// </summary>
	private int MissionsAvailiable(){
		int missionsAvailiable = 0;
		bool[] missionEnemyPossible = NPCFleetsClient.getMissionNumber(UserPlayer.LEVEL);
		for (int i = 0; i < missionEnemyPossible.Length; i++){
			if (!UserPlayer.MISSION[i] && missionEnemyPossible[i]){
				if (BattleCore.missionsTried == null || !BattleCore.missionsTried[i]){
					missionsAvailiable++;
				}
			}
		}
		return missionsAvailiable;
	}
	
	/// <summary>
	/// Runs at the fixed physics rate, so the 0.999 decay and the 0.1 easing depend on the fixed
	/// timestep, not the frame rate.
	/// </summary>
	private void FixedUpdate() {
		pingsOut = pingsOut * 0.999f;
		pingsRet = pingsRet * 0.999f;
		
		if (navigationVisible){
			navigationX = Mathf.Lerp(navigationX, 0, 0.1f);
		} else {
			navigationX = Mathf.Lerp(navigationX, -navigationBarWidth(), 0.1f);
		}

		if (statsVisible){
			statsY = Mathf.Lerp(statsY, originalHeight-baseBarHeight(), 0.1f);
		} else {
			statsY = Mathf.Lerp(statsY, originalHeight, 0.1f);
		}
	}
	
	/// <summary>
	/// Seconds left on the "your move" and "battle ended" banners. Update counts down only one at a
	/// time, the ready one first.
	/// </summary>
	private float battlesReady = 0;
	public float battlesEnded = 0;
	
	/// <summary>
	/// Per-frame timers. The order matters: the intro mode and the welcome bonus stop processing
	/// after the banner timers, so count-ups, level-up requests and pings pause during both.
	/// </summary>
	private void Update() {
		
		if (UserPlayer.playerData != null){
			// The balance request fires once, on the frame the delay crosses zero. Later callbacks
			// set a new delay.
			if (pointCheckDelay > 0){
				pointCheckDelay -= Time.deltaTime;
				if (pointCheckDelay <= 0){ //let's check our points then.
					TapjoyPlugin.GetTapPoints();
				}
			}
		}
		
		// Billing setup runs once per session: requestedInventory stays true after the first
		// attempt, even if billing turns out unsupported.
		if (UserPlayer.playerData != null && !requestedInventory && !BuyPopup.canBill){
			requestedInventory = true;
			
			GoogleIABManager.billingSupportedEvent += BuyPopup.CanBillAndroid;
			GoogleIABManager.billingNotSupportedEvent += CannotBillAndroid;
			
			string key = "YOUR_GOOGLE_PLAY_LICENSE_KEY";
			GoogleIAB.init(key);
		}
		
		if (startUpArea != null){
			startUpArea.updateScroll(Time.deltaTime);
		}
		
		
		if (battlesReady > 0){
			battlesReady -= Time.deltaTime;
		} else if (battlesEnded > 0){
			battlesEnded -= Time.deltaTime;
		}
		
		if (inst == null){
			inst = this;
		}
		
		if (mode == MODE_INTRO){
			return;
		}

		if (bonusCash > 0){ return; }
		
		if (UserPlayer.newCashGlow > 0){
			UserPlayer.newCashGlow = Mathf.Max(0, UserPlayer.newCashGlow - Time.deltaTime*10);
		}
		
		if (UserPlayer.newDMGlow > 0){
			UserPlayer.newDMGlow = Mathf.Max(0, UserPlayer.newDMGlow - Time.deltaTime);
		}
		
		// A cash count-up step happens each time the glow decays below 0.25 (about every 0.075
		// seconds at 10 per second). Large pending amounts shrink faster. For example, 300 becomes
		// 299, then 289, then 189 in one step.
		if (UserPlayer.newCash > 0 && UserPlayer.newCashGlow < 0.25f){
			UserPlayer.newCashGlow = 1;
			UserPlayer.newCash -= 1;
			// If the pending amount is under 1% of credits, the animation is skipped and the full
			// total shows at once.
			if (UserPlayer.Credits > UserPlayer.newCash*100){
				UserPlayer.newCash = 0;
			}
			if (UserPlayer.newCash > 25){ UserPlayer.newCash -= 10; }
			if (UserPlayer.newCash > 250){ UserPlayer.newCash -= 100; }
			if (UserPlayer.newCash > 2500){ UserPlayer.newCash -= 1000; }
			if (UserPlayer.newCash > 25000){ UserPlayer.newCash -= 10000; }
			if (UserPlayer.newCash > 250000){ UserPlayer.newCash -= 100000; }
			if (UserPlayer.newCash > 2500000){ UserPlayer.newCash -= 1000000; }
			if (UserPlayer.newCash > 25000000){ UserPlayer.newCash -= 10000000; }
			if (UserPlayer.newCash > 250000000){ UserPlayer.newCash -= 100000000; }
		}

		// Dark matter steps when its glow, which decays at 1 per second, falls below 0.5, so
		// roughly every half second.
		if (UserPlayer.newDarkMatter > 0 && UserPlayer.newDMGlow < 0.5f){
			UserPlayer.newDMGlow = 1;
			UserPlayer.newDarkMatter -= 1;
			if (UserPlayer.newDarkMatter > 25){ UserPlayer.newDarkMatter -= 9; }
			if (UserPlayer.newDarkMatter > 250){ UserPlayer.newDarkMatter -= 90; }
			if (UserPlayer.newDarkMatter > 2500){ UserPlayer.newDarkMatter -= 900; }
		}
		
		// Asks the server to level up once XP reaches the threshold below level 50, then waits 5
		// seconds before asking again. The request is held back while a purchase popup is open.
		if (UserPlayer.getInstance() != null && UserPlayer.LEVEL < 50){
			float v = (float)UserPlayer.XP/UserPlayer.LevelUpXp;
			if (v >= 1){
				if (levelUpDelay > 0){
					levelUpDelay -= Time.deltaTime;
				} else if (!BuyPopup.open){
					networkView.RPC("LevelUp", inst.sendMode);
					levelUpDelay = 5;
				}
			}
		}
		
		
		// With a logged-in player, resources are refreshed every 60 seconds and the server is
		// pinged every pingTime seconds. Each ping adds to pingsOut for the connection dot.
		if (UserPlayer.playerData != null){
			refreshTick -= Time.deltaTime;
			
			if (refreshTick <= 0 && networkView != null) {
				refreshTick = 60.0f;
				networkView.RPC("RefreshResources", inst.sendMode);
			}
			
			pingTick -= Time.deltaTime;
			pingResponseTimeout -= Time.deltaTime;
			
			if (pingTick <= 0 && networkView != null) {
				pingsOut += 1;
				pingTick = pingTime;

				networkView.RPC("pingServer", inst.sendMode, clientVersion);
			}
		}
	}
	
	/// <summary>
	/// Ping reply. A server verdict that the client is stale sets outOfDate, and OnGUI then shows
	/// the connection-issue box. The flag is never cleared here.
	/// </summary>
	[RPC]
	public void pingFromServer(int serverVersion, bool clientUpToDate){
		if (!clientUpToDate){
			outOfDate = true;
		}
		pingResponseTimeout = pingTimeoutTime;
		
		pingsRet += 1;
	}

	/// <summary>
	/// Screen pixels per virtual unit, as set in OnGUI. Other code can use it to map screen input.
	/// </summary>
	public static Vector3 guiScaling = new Vector3(1,1,1);

	/// <summary>
	/// Builds the virtual resolution: width is clamped to 960 to 1124 keeping the aspect ratio,
	/// then height is raised to at least 694. For example, 1920x1080 first becomes 1124x632, then
	/// 1233x694, drawn at a scale of about 1.56.
	/// </summary>
	void OnGUI() {
		originalWidth = Screen.width;
		originalHeight = Screen.height;
		
		if (originalWidth < 960){
			originalHeight = ( Screen.height * 960 ) / Screen.width;
			originalWidth = 960;
		}
		
		if (originalWidth > 1124){
			originalHeight = ( Screen.height * 1124 ) / Screen.width;
			originalWidth = 1124;
		}
		
		int expectedHeight = 694;
		if (originalHeight < expectedHeight){
			originalHeight = expectedHeight;
			originalWidth = ( Screen.width * originalHeight ) / Screen.height;
		}
		
		guiScaling.x = ((float)Screen.width)/originalWidth;
		guiScaling.y = ((float)Screen.height)/originalHeight;
		guiScaling.z = 1;

		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, guiScaling);

		// Reset each frame so only DrawNavigationButtons can keep the side bar shown.
		navigationVisible = false;
		
		if (mode == MODE_INTRO){
			return;
		}
		
		// Tutorial gating: every entry starts enabled and each matching state block below
		// overrides the flags. Later blocks win, and some blocks advance tutorialState so a
		// following block runs in the same frame.
		showDataBanks = true;
		showArmoury = true;
		showBattleCore = true;
		showNews = true;
		
		if (mode >= 0 && UserPlayer.getInstance() != null){
			if (mode != MODE_BATTLE_BATTLE && TutorialRenderer.tutorialState == 13){
				showDataBanks = false;
				showArmoury = false;
				showBattleCore = false;
				showNews = false;
				TutorialRenderer.setTutorial(13, 0, Text.tutorialText[36], true);
			}
			
			if (TutorialRenderer.tutorialState == TutorialRenderer.ENDED_ARENA_1){
				showDataBanks = false;
				showArmoury = false;
				showBattleCore = false;
				showNews = false;
				TutorialRenderer.setTutorial(4, 0, Text.tutorialText[37], true);
			}
			// Only the data banks entry is enabled here. The tutorial hint clears once that view
			// is open.
			if (TutorialRenderer.tutorialState == 15){
				showDataBanks = false;
				showArmoury = false;
				showBattleCore = false;
				showNews = false;
				showDataBanks = true;
				TutorialRenderer.setTutorial(4, 0, Text.tutorialText[38]);
				if (mode == MODE_DATA_BANKS){
					TutorialRenderer.clearTutorial();
				}
			}
			
			if (TutorialRenderer.tutorialState == 16 || TutorialRenderer.tutorialState == 17) {
				showDataBanks = false;
				showArmoury = false;
				showBattleCore = false;
				showNews = false;
			}
			
			if (TutorialRenderer.tutorialState == 18 || TutorialRenderer.tutorialState == 19 || TutorialRenderer.tutorialState == 20) {
				showArmoury = false;
				showNews = false;
				showDataBanks = false;
				showBattleCore = true;
			}
			if (TutorialRenderer.tutorialState == 20 && mode == MODE_BATTLE_BATTLE){
				TutorialRenderer.clearTutorial();
			}
			
			// Once mission 1 is complete, this jumps to ENDED_ARENA_2, which the next block
			// handles in the same frame.
			if (TutorialRenderer.tutorialState == 22){
				if (UserPlayer.MISSION[1]){
					TutorialRenderer.tutorialState = TutorialRenderer.ENDED_ARENA_2;
				} else {
					showArmoury = false;
					showNews = false;
					showDataBanks = false;
					showBattleCore = true;
				}
			}
			if (TutorialRenderer.tutorialState == TutorialRenderer.ENDED_ARENA_2){
				showDataBanks = false;
				showArmoury = UserPlayer.MISSION[1];
				showBattleCore = !UserPlayer.MISSION[1];
				showNews = false;
				if (mode == MODE_BATTLE_ENDING || mode == 0){
					if (UserPlayer.MISSION[1]){
						TutorialRenderer.setTutorial(4, 0, Text.tutorialText[39]);
					}
				}
				if (mode == MODE_ARMOURY){
					TutorialRenderer.tutorialState = 24;
					TutorialRenderer.hideTutorial();
				}
			}
			
			if (TutorialRenderer.tutorialState >= 24 && TutorialRenderer.tutorialState <= 32){
				showDataBanks = false;
				showArmoury = false;
				showBattleCore = false;
				showNews = false;
				
				if (TutorialRenderer.tutorialState == 30){
					showDataBanks = true;
					if (mode == MODE_DATA_BANKS){
						TutorialRenderer.clearTutorial();
					}
				}
				if (TutorialRenderer.tutorialState == 32){
					showBattleCore = true;
					if (mode == MODE_BATTLE_CORE){
						TutorialRenderer.clearTutorial();
					}
				}
			}
			
			if (TutorialRenderer.tutorialState == 33){
				showDataBanks = false;
				showArmoury = false;
				showBattleCore = false;
				showNews = false;
			}
			
			if (TutorialRenderer.tutorialState == 34 && UserPlayer.MISSION[2]){
				showDataBanks = true;
				showArmoury = false;
				showBattleCore = false;
				showNews = false;
				TutorialRenderer.setTutorial(13, 0, Text.tutorialText[40]);
				if (mode == MODE_DATA_BANKS){
					UserPlayer.DailyVictories = 3;
					TutorialRenderer.clearTutorial();
				}
			}
			
			if (TutorialRenderer.tutorialState >= 34 && TutorialRenderer.tutorialState <= 37){
				showDataBanks = true;
				showArmoury = !UserPlayer.MISSION[2];
				showBattleCore = !UserPlayer.MISSION[2];
				showNews = false;
			}
			
			if (TutorialRenderer.tutorialState >= 38 && TutorialRenderer.tutorialState <= 39){
				showDataBanks = true;
				showArmoury = true;
				showBattleCore = true;
				showNews = false;
			}
			
			if (TutorialRenderer.tutorialState == 40 && UserPlayer.MISSION[3]){
				showDataBanks = false;
				showArmoury = true;
				showBattleCore = false;
				showNews = false;
				TutorialRenderer.setTutorial(2, 0, Text.tutorialText[41]);
				if (mode == MODE_ARMOURY){
					UserPlayer.DailyVictories = 3;
					TutorialRenderer.clearTutorial();
				}
			}
			
			if (TutorialRenderer.tutorialState >= 41 && TutorialRenderer.tutorialState <= 45){
				showDataBanks = false;
				showArmoury = true;
				showBattleCore = false;
				showNews = false;
			}
			
			if (TutorialRenderer.tutorialState == 46 || TutorialRenderer.tutorialState == 47){
				if (mode != MODE_BATTLE_CORE){
					TutorialRenderer.hideTutorial();
				}
			}
			
			if (TutorialRenderer.tutorialState < 49){
				showNews = false;
			}
			// Before state 48, being low on the first resource or reaching level 10 with mission 3
			// done moves to 48, or to 62 if that resource is already upgraded. The state-48 block
			// then runs at once, so the usual result in one frame is 50 or 62.
			if (TutorialRenderer.tutorialState < 48){
				if (UserPlayer.RESOURCES[0] < 50 || UserPlayer.LEVEL >= 10){
					if (UserPlayer.MISSION[3]){
						TutorialRenderer.tutorialState = 48;
						if (UserPlayer.RESOURCE_LEVEL[0] > 1){
							TutorialRenderer.tutorialState = 62;
						}
					}
				}
			}

			if (TutorialRenderer.tutorialState == 48){
				if (UserPlayer.RESOURCES[0] < 50 || UserPlayer.LEVEL >= 10){
					TutorialRenderer.tutorialState = 50;
					if (UserPlayer.RESOURCE_LEVEL[0] > 1){
						TutorialRenderer.tutorialState = 62;
					}
				}
			}

			if (TutorialRenderer.tutorialState == 50 && mode != MODE_BATTLE_BATTLE){
				showDataBanks = false;
				showArmoury = false;
				showBattleCore = false;
				showNews = false;
				TutorialRenderer.setTutorial(4, 0, Text.tutorialText[42], true);
			}
			if (TutorialRenderer.tutorialState == 51){
				showDataBanks = false;
				showArmoury = false;
				showBattleCore = false;
				showNews = false;
				TutorialRenderer.setTutorial(4, 0, Text.tutorialText[43], true);
			}
			
			if (TutorialRenderer.tutorialState == 52){
				showDataBanks = false;
				showArmoury = false;
				showBattleCore = false;
				showNews = false;
				TutorialRenderer.setTutorial(4, 0, Text.tutorialText[44], true);
			}
			
			
			if (TutorialRenderer.tutorialState == 53){
				showDataBanks = false;
				showArmoury = false;
				showBattleCore = false;
				showNews = false;
				TutorialRenderer.setTutorial(4, 2, Text.tutorialText[45], true);
			}

			if (TutorialRenderer.tutorialState == 54){
				showDataBanks = false;
				showArmoury = false;
				showBattleCore = false;
				showNews = false;
				TutorialRenderer.setTutorial(4, 2, Text.tutorialText[46], true);
			}

			if (TutorialRenderer.tutorialState == 55){
				showDataBanks = false;
				showArmoury = false;
				showBattleCore = false;
				showNews = false;
				TutorialRenderer.setTutorial(0, 2, Text.tutorialText[47], true);
			}
			
			if (TutorialRenderer.tutorialState == 56){
				showDataBanks = false;
				showArmoury = false;
				showBattleCore = false;
				showNews = true;
				TutorialRenderer.setTutorial(2, 2, Text.tutorialText[48]);
				if (mode == MODE_NEWS_VIEW){
					TutorialRenderer.clearTutorial();
				}
			}

			if (TutorialRenderer.tutorialState >= 57 && TutorialRenderer.tutorialState <= 61){
				showDataBanks = false;
				showArmoury = false;
				showBattleCore = false;
				showNews = false;
			}
		}
		
		// Everything below needs a logged-in player. Before login, only scaling and tutorial flags
		// are set.
		if (UserPlayer.getInstance() == null) {
			return;
		}
		
        GUI.skin = skin;
        
		// The welcome bonus or pending social requests take over the screen and disable every
		// navigation entry.
		bool xpBeingGained = false;
		if (bonusCash > 0){ xpBeingGained = true; }
		if (UserPlayer.facebookRequests != null && mode != MODE_BATTLE_BATTLE && !TutorialRenderer.tutorialActive()){ xpBeingGained = true; }
		
		if (xpBeingGained){
			showDataBanks = false;
			showArmoury = false;
			showBattleCore = false;
			showNews = false;
		}
		
		// The home screen is the logo plus progress panels, shown only when no view is open and
		// nothing else is on screen.
		if (currentView == null && !xpBeingGained && !BuyPopup.open && !TutorialRenderer.tutorialActive() && mode != MODE_BATTLE_ENDING) {
			float logoWidth = originalWidth-navigationBarWidth();
			float lw = logoWidth;
			float texWidth = logo.width;
			float texHeight = logo.height;
			
			if (lw > texWidth){
				lw = texWidth;
			}
			// The logo is limited to the texture's own width and to half the screen height, then
			// it breathes by plus or minus 50 width and bobs 10 units vertically.
			if (lw > originalHeight/2*texWidth/texHeight){
				lw = originalHeight/2*texWidth/texHeight;
			}
			lw += Mathf.Sin(Time.realtimeSinceStartup)*50;
			float lh = lw*texHeight/texWidth;
			
			GUI.DrawTexture(new Rect(navigationBarWidth() + logoWidth/2-lw/2, Mathf.Sin(Time.realtimeSinceStartup)*10, lw, lh), logo);
                        
			int w = (originalWidth-navigationBarWidth())/2;
			int h = (originalHeight-baseBarHeight())/4;
			
			int y = h*2;
			
			int x = navigationBarWidth();
			
			int totalWeps = 0;
			int totalCheckWeps = 0;
			
			foreach(bool weapon in UserPlayer.WEAPONS){
				totalCheckWeps++;
				totalWeps += (weapon ? 1 : 0);
			}
			
			int totalMods = 0;
			int totalPossMods = 0;
			
			// Each owned chassis counts 5 of 5. Each level value packs three counters worth up to
			// 22 more.
			foreach(bool modu in UserPlayer.CHASSIS){
				totalPossMods += 5;
				totalMods += (modu ? 5 : 0);
			}
			
			int totalWepLevels = 0;
			int totalPossWepLevels = 0;
			
			// Unpacks digits modl%11, (modl/11)%3 and (modl/33)%11. For example, 100 gives 1 + 0 +
			// 3 = 4 toward the 22 possible.
			foreach(int modl in UserPlayer.ChassisLevel){
				totalMods += modl % 11 + (modl/11)%3 + (modl/33)%11;
				totalPossMods += 22;
			}
			
			// A weapon level counts wepl%11 plus wepl/11 out of 20.
			foreach(int wepl in UserPlayer.WeaponLevel){
				totalWepLevels += wepl % 11 + (wepl/11);
				totalPossWepLevels += 20;
			}
			
			int totalCardsMade = 0;
			int totalCardTypes = FleetComponentClient.components.Count;
			
			int cardPower = 0;
			
			bool[] cardTypesCollected = new bool[totalCardTypes];
			// A card value encodes its component as card/32 and its level as card%8. Distinct
			// components count toward collection, and levels add to card power.
			foreach(int card in UserPlayer.cards){
				int cardComponent = card/32;
				int compLevel = card%8;
			
				if (!cardTypesCollected[cardComponent]){
					cardTypesCollected[cardComponent] = true;
					totalCardsMade += 1;
				}
				
				cardPower += compLevel;
			}
			
			// Power is measured against 28 per component type.
			int totalPossCardPower = totalCardTypes*28;
			
			string rating = Text.gameProgress[7]+UserPlayer.LEVEL+Text.gameProgress[8]+UserPlayer.rating;

			setFont(24);			
			// The percentages use integer division before becoming floats, so they step in whole
			// percent.
			DrawProgressBox(new Rect(x, y, w, h), Text.gameProgress[0], new string[]{Text.gameProgress[1], Text.gameProgress[2], Text.gameProgress[3]}, new float[]{totalWeps*100/totalCheckWeps, totalMods*100/totalPossMods, totalWepLevels*100/totalPossWepLevels});
			DrawProgressBox(new Rect(x+w, y, w, h), Text.gameProgress[4], new string[]{Text.gameProgress[5], Text.gameProgress[6]}, new float[]{totalCardsMade*100/totalCardTypes, cardPower*100/totalPossCardPower});
			
			// Reported once per connection as a per-mille total, with level counted out of 50.
			if (!scoreReported){
				scoreReported = true;

				int current = totalWeps+totalMods+totalWepLevels+totalCardsMade+cardPower+UserPlayer.LEVEL;
				int max = totalCheckWeps+totalPossMods+totalPossWepLevels+totalCardTypes+totalPossCardPower+50;
				
				GameCenterManager.instance.ReportProgressScore(current*1000/max);
			}
			
			// The second row offers double dark matter under level 10, then whichever daily boost
			// is still missing. With both boosts active, only the rating box is shown, centred.
			if (UserPlayer.LEVEL < 10){
				GUI.Box(new Rect(x, y+h, w, h), rating, GUI.skin.customStyles[3]);
				if (GUI.Button(new Rect(x+w, y+h, w, h), Text.gameProgress[9])){
					getDoubleDarkMatter();
				}
			} else if (!UserPlayer.HasDailyCreditBoost && !UserPlayer.HasDailyXPBoost){
				GUI.Box(new Rect(x, y+h, w, h), rating, GUI.skin.customStyles[3]);
				if (GUI.Button(new Rect(x+w, y+h, w, h), Text.gameProgress[10])){
					getSpecialPurchase();
				}
			} else if (!UserPlayer.HasDailyCreditBoost){
				GUI.Box(new Rect(x, y+h, w, h), rating, GUI.skin.customStyles[3]);
				if (GUI.Button(new Rect(x+w, y+h, w, h), Text.gameProgress[11])){
					getSpecialPurchase();
				}
			} else if (!UserPlayer.HasDailyXPBoost){
				GUI.Box(new Rect(x, y+h, w, h), rating, GUI.skin.customStyles[3]);
				if (GUI.Button(new Rect(x+w, y+h, w, h), Text.gameProgress[12])){
					getSpecialPurchase();
				}
			} else {
				GUI.Box(new Rect(x+w/2f, y+h, w, h), rating, GUI.skin.customStyles[3]);
			}
		}
		
		DrawNavigationButtons();
		
		statsVisible = mode != MODE_BATTLE_BATTLE;
		
		DrawStats();
		
        // Welcome-bonus overlay. Its Continue button zeroes both bonus fields, and the early
        // return hides every later screen until then.
        if (bonusCash > 0){
			GUI.color = new Color(0,0,0,0.5f);
			GUI.Box(new Rect(navigationBarWidth(), 0, originalWidth-navigationBarWidth(), originalHeight-baseBarHeight()), string.Empty, GUI.skin.customStyles[3]);
			GUI.color = Color.white;
			float top = 100;
			
			int h = (originalHeight-baseBarHeight())/8;
			if (h > 48){ h = 48; }
			int leftW = navigationBarWidth();
			int left = leftW;
			int cW = originalWidth - left - leftW;
			// The text column is at least 12 rows of height wide, anchored to the right edge.
			if (cW < h*12){ cW = h*12; }
			int right = originalWidth - cW;
			
			int welcomeImage = 13;

			Gfx.inst.DrawPig(navigationBarWidth(), 0, 400, originalHeight-baseBarHeight(), welcomeImage);
			
			GUI.skin.label.alignment = TextAnchor.MiddleCenter;
			setFont((h*2)/3);
			GUI.Label(new Rect(right, top, originalWidth-right, h), Text.welcomeText[0]);
			top += h;
			GUI.Label(new Rect(right, top, originalWidth-right, h), Text.welcomeText[1]);
			top += h;
			
			setFont(h);
			GUI.Label(new Rect(right, top, originalWidth-right, h+16), normaliseValue(bonusCash)+Text.welcomeText[2]);
			top += h;
			
			setFont((h*2)/3);
			GUI.Label(new Rect(right, top, originalWidth-right, h*2), Text.welcomeText[3]);
			top += h*2;
			
			// The extra bonus line appears only for amounts over 1.
			if (extraBonusCash > 1){
				GUI.Label(new Rect(right, top, originalWidth-right, h*2), normaliseValue(extraBonusCash)+Text.welcomeText[4]);
				top += h*2;
			}
			
			setFont((h*2)/3);
			if (GUI.Button(new Rect(right + cW/10, top, originalWidth-right - cW/5, h), Text.welcomeText[5])){
				bonusCash = 0;
				extraBonusCash = 0;
			}
			
			return;
		}
		
		// The requests panel creates its scroll area once. Pressing the button drops all pending
		// requests.
		if (UserPlayer.facebookRequests != null && mode != MODE_BATTLE_BATTLE && !TutorialRenderer.tutorialActive()) {
			
			if (startUpArea == null){
				startUpArea = new TouchArea();
				startUpArea.scrollViewRect = new Rect(navigationBarWidth(), 150, originalWidth-navigationBarWidth(), originalHeight - baseBarHeight()-150);
			}
			
			GUI.Label(new Rect(navigationBarWidth() + 20, 0, 300, 150), "You have new requests!");
			float itemHeight = 140;
			float listHeight = UserPlayer.facebookRequests.Count*itemHeight;
			
			startUpArea.setViewRect(new Rect(0, 0, originalWidth-navigationBarWidth(), listHeight));
			
			bool allDone = startUpArea.start();
			
			bool allFinished = false;
			
			startUpArea.end();
			
			if (GUI.Button(new Rect(originalWidth-150, 0, 150, 75), allFinished ? "Skip" : "Finish")){
				UserPlayer.facebookRequests = null;
			}
		}
		
		// Battle result screen. Any leftover view is closed first. The panel waits for
		// battleEnding to be set by a result RPC and stays hidden behind popups or the tutorial.
		if (mode == MODE_BATTLE_ENDING || mode == MODE_ALLIANCE_BATTLE_ENDING) {
			
			if (currentView != null) {
				CloseOldView();
				cam.enabled = true;
			}
			
			if (battleEnding != -1 && !BuyPopup.open && !TutorialRenderer.tutorialActive()) {
				GUI.color = new Color(0,0,0,0.5f);
				GUI.Box(new Rect(navigationBarWidth(), 0, originalWidth-navigationBarWidth(), originalHeight-baseBarHeight()), string.Empty, GUI.skin.customStyles[3]);
				GUI.color = Color.white;
				
				TargetDataClient previousTarget = null;
				
				float top = 50;
				
				// The character picture depends on the outcome code. DrawPig returns how far the
				// picture reaches so the text starts after it.
				int victorImage = 4;
				
				if (battleEnding == 1){ victorImage = 13; }
				if (battleEnding == 2){ victorImage = 2; }
				if (battleEnding == 3){ victorImage = 0; }
				
				float cutBy;
				float victorX;
				
				Gfx.inst.DrawPig(navigationBarWidth(), 0, 300, originalHeight-baseBarHeight(), victorImage, out cutBy, out victorX);
				
				GUI.skin.label.alignment = TextAnchor.MiddleCenter;
				
				float left = navigationBarWidth() + cutBy;

				if (battleEnding == 0) {
					Label(new Rect(left, top, originalWidth-left, 64), Text.battleOutcomes[0]);
					top += 64;
                } else if (battleEnding == 2) {
					Label(new Rect(left, top, originalWidth-left, 64), Text.battleOutcomes[1]);
					top += 64;
				}
				
				GUI.skin.label.normal.textColor = Color.white;
				setFont(48);
				
				// The heading is the enemy name for alliance battles, the mission title for codes
				// 1 and 3, and otherwise the stored target's name, falling back to enemyName.
				if (mode == MODE_ALLIANCE_BATTLE_ENDING){
					Label(new Rect(left, top, originalWidth-left, 64), UnpackName(this.enemyName));
				} else if (battleEnding == 1 || battleEnding == 3){
					string[] mDesc = NPCFleetsClient.getMissionDesc((int)targetId);
					Label(new Rect(left, top, originalWidth-left, 64), mDesc[0]);
				} else {
					TargetDataClient target = UserPlayer.GetTarget(targetId);
				
					if (target != null) {
						Label(new Rect(left, top, originalWidth-left, 64), UnpackName(target.name));
					} else {
						Label(new Rect(left, top, originalWidth-left, 64), UnpackName(this.enemyName));
					}
				}
				setFont(32);
				top += 64;
				
				// Ranked results (4 and 5) add rank-change lines using sectionChange from
				// RecievePlayerRatingValue.
				if (battleEnding == 4){
					Label(new Rect(left, top, originalWidth-left, 64), Text.battleOutcomes[2]);
					top += 64;
					if (sectionChange){
						Label(new Rect(left, top, originalWidth-left, 64), Text.RANK_UP);
						top += 64;
					} else {
						Label(new Rect(left, top, originalWidth-left, 64), Text.WINS_NEEDED);
						top += 64;
					}
					Label(new Rect(left, top, originalWidth-left, 64), Text.RESOURCES_REFRESHED);
					top += 64;
				}
				if (battleEnding == 5 && sectionChange){
					Label(new Rect(left, top, originalWidth-left, 64), Text.RANK_DOWN);
					top += 64;
				}
				
				
				if (battleEnding == 1){
					Label(new Rect(left, top, originalWidth-left, 64), Text.battleOutcomes[2]);
					top += 64;
				} else if (battleEnding == 3){
					GUI.skin.label.normal.textColor = Color.red;
					Label(new Rect(left, top, originalWidth-left, 64), Text.battleOutcomes[3]);
					GUI.skin.label.normal.textColor = Color.white;
					top += 64;
					top += 32;
					string[] mDesc = NPCFleetsClient.getMissionDesc((int)targetId);
					if (mDesc.Length > 2){
						Label(new Rect(left, top, originalWidth-left, 64), mDesc[2]);
						top += 64;
					} else {
						Label(new Rect(left, top, originalWidth-left, 128), Text.battleOutcomes[4]);
						top += 128;
					}
				} else if (battleEnding == 2 && mode != MODE_ALLIANCE_BATTLE_ENDING){
					GUI.skin.label.normal.textColor = Color.red;
					Label(new Rect(left, top, originalWidth-left, 64), Text.battleOutcomes[5]);
					GUI.skin.label.normal.textColor = Color.white;
					top += 64;
				}
				
				top += 32;
				
				// Cash and XP lines are skipped for alliance battles and for zero amounts.
				if (mode != MODE_ALLIANCE_BATTLE_ENDING) {
					if (cashEarned > 0) {
						if (battleEnding == 1){
							Label(new Rect(left, top, originalWidth-left, 48), Text.battleOutcomes[6]+normaliseValue(cashEarned));
						} else {
							Label(new Rect(left, top, originalWidth-left, 48), Text.battleOutcomes[7]+normaliseValue(cashEarned));
						}
						top += 48;
					}

					if (XPEarned > 0) {
						Label(new Rect(left, top, originalWidth-left, 48), Text.battleOutcomes[8]+normaliseValue(XPEarned));
						top += 48;
					}
				}
				
				setFont(20);
				
				// Up to four top-damage lines are drawn: the player's and the enemy's best weapon
				// and chassis. The category whose top value is smallest is dropped. For example,
				// top values of 120, 80, 200 and 50 drop the enemy chassis line.
				int topTo = 0;
				float topAmount = 0;
				
				if (TopId(BattleArena.myWeaponDamage) > -1){
					topAmount = BattleArena.myWeaponDamage[TopId(BattleArena.myWeaponDamage)];
				}
				
				float tryTopAmount = 0;
				
				if (TopId(BattleArena.myChassisDamage) > -1){
					tryTopAmount = BattleArena.myChassisDamage[TopId(BattleArena.myChassisDamage)];
					if (tryTopAmount < topAmount){
						topTo = 1;
						topAmount = tryTopAmount;
					}
				}
				
				if (TopId(BattleArena.theirWeaponDamage) > -1){
					tryTopAmount = BattleArena.theirWeaponDamage[TopId(BattleArena.theirWeaponDamage)];
					if (tryTopAmount < topAmount){
						topTo = 2;
						topAmount = tryTopAmount;
					}
				}
				
				if (TopId(BattleArena.theirChassisDamage) > -1){
					tryTopAmount = BattleArena.theirChassisDamage[TopId(BattleArena.theirChassisDamage)];
					if (tryTopAmount < topAmount){
						topTo = 3;
						topAmount = tryTopAmount;
					}
				}
				
				int topId = TopId(BattleArena.myWeaponDamage);
				
				if (topId != -1 && topTo != 0){
					// Draw my top weapon
					Label(new Rect(left+56, top, originalWidth-left-56, 32), Text.battleOutcomes[9]+ConfigurationClient.weaponDat[topId].weaponName);
					top += 24;
					Label(new Rect(left+56, top, originalWidth-left-56, 32), Text.battleOutcomes[11]+(int)BattleArena.myWeaponDamage[topId]);
					
					int myIcon = ConfigurationClient.weaponDat[topId].icon;
					
					// The weapon atlas is 6 by 6 cells of 0.167. icon/6 picks the column and
					// icon%6 the row.
					GUI.DrawTextureWithTexCoords(new Rect(left - 56, top-24, 102, 48+8), Gfx.inst.weaponTex, new Rect((myIcon/6)*0.167f, (myIcon%6)*0.167f, 0.167f, 0.167f));
					top += 32;
				}
				
				topId = TopId(BattleArena.myChassisDamage);
				
				if (topId != -1 && topTo != 1){
					Label(new Rect(left+56, top, originalWidth-left-56, 32), Text.battleOutcomes[10]+ConfigurationClient.chassisDat[topId].chassisName);
					top += 24;
					Label(new Rect(left+56, top, originalWidth-left-56, 32), Text.battleOutcomes[11]+(int)BattleArena.myChassisDamage[topId]);
					
					GUI.DrawTexture(new Rect(left - 56, top-24, 102, 48+8), Gfx.inst.chassies[topId].shipTex);
					top += 32;
				}
				
				topId = TopId(BattleArena.theirWeaponDamage);
				
				if (topId != -1 && topTo != 2){
					GUI.color = Color.red;
					Label(new Rect(left+56, top, originalWidth-left-56, 32), Text.battleOutcomes[9]+ConfigurationClient.weaponDat[topId].weaponName);
					top += 24;
					Label(new Rect(left+56, top, originalWidth-left-56, 32), Text.battleOutcomes[11]+(int)BattleArena.theirWeaponDamage[topId]);
					GUI.color = Color.white;
					int myIcon = ConfigurationClient.weaponDat[topId].icon;
					
					GUI.DrawTextureWithTexCoords(new Rect(left - 56, top-24, 102, 48+8), Gfx.inst.weaponTex, new Rect((myIcon/6)*0.167f, (myIcon%6)*0.167f, 0.167f, 0.167f));
					top += 32;
				}
				
				topId = TopId(BattleArena.theirChassisDamage);
				
				if (topId != -1 && topTo != 3){
					GUI.color = Color.red;
					Label(new Rect(left+56, top, originalWidth-left-56, 32), Text.battleOutcomes[10]+ConfigurationClient.chassisDat[topId].chassisName);
					top += 24;
					Label(new Rect(left+56, top, originalWidth-left-56, 32), Text.battleOutcomes[11]+(int)BattleArena.theirChassisDamage[topId]);
					GUI.color = Color.white;
					
					GUI.DrawTexture(new Rect(left - 56, top-24, 102, 48+8), Gfx.inst.chassies[topId].shipTex);
					top += 32;
				}
				setFont(32);
				
				if (battleEnding == 1 && MissionsAvailiable() > 0) {
					Label(new Rect(left, top, originalWidth-left, 64), Text.battleOutcomes[12]);
					top += 64;
				}
			}

		}
		
		TutorialRenderer.drawTutorialBox();

		// Connection problems take priority over each other in order: no internet, no network
		// view, then an out-of-date client.
		if (Application.internetReachability == NetworkReachability.NotReachable){
			setFont(24);
			GUI.skin.box.alignment = TextAnchor.MiddleCenter;
			GUI.Box(new Rect(100, originalHeight-64, originalWidth - 200, 64), Text.connectIssues[0]);
		} else if (networkView == null){
			setFont(32);
			GUI.skin.box.alignment = TextAnchor.MiddleCenter;
			GUI.Box(new Rect(100, 100, originalWidth - 200, originalHeight - 200), Text.connectIssues[1]);
		} else if (outOfDate){
			setFont(32);
			GUI.skin.box.alignment = TextAnchor.MiddleCenter;
			GUI.Box(new Rect(100, 100, originalWidth - 200, originalHeight - 200), Text.connectIssues[3]);
		}
	}
	
	/// <summary>
	/// Returns the index of the largest value, but the first index chosen must be at least 1. For
	/// example, [0.5, 3, 2, 7] gives 3, and an empty array or all values below 1 give -1.
	/// </summary>
	private int TopId(float[] floats){
		int topID = -1;
		for (int i = 0; i < floats.Length; i++){
			if ((topID == -1 && floats[i] >= 1) || (topID > -1 && floats[i] > floats[topID])){
				topID = i;
			}
		}
		return topID;
	}
	
	/// <summary>
	/// Draws a titled box with one bar per name. Each percentage is mapped to a tier and a fill
	/// within that tier.
	/// </summary>
	public void DrawProgressBox(Rect pos, string title, string[] names, float[] values){
		GUI.Box(pos, string.Empty, GUI.skin.customStyles[3]);
		GUI.Label(new Rect(pos.x, pos.y, pos.width, 48), title);
		for (int i = 0; i < names.Length; i++){
			float value = values[i];
			
			bool middleLevel = false;
			
			Color nextColour = Color.white;
			Color currentColour = Color.white;
			
			// Tier bounds are 10%, 30% and 60%. For example, 45% becomes Lv3 with a fill of (0.45
			// - 0.3)/0.3 = 0.5.
			value /= 100;
			
			if (value < 0.1f){
				currentColour = new Color(0.5f, 0.9f, 1f, 1f);
				value /= 0.1f;
			} else if (value < 0.3f){
				middleLevel = true;
				nextColour = new Color(0.5f, 0.9f, 1f, 1f);
				currentColour = new Color(0.25f, 1f, 0.25f, 1f);
				value = (value-0.1f)/0.2f;
				// The suffix is appended into the caller's names array itself, so passing the same
				// array again adds another suffix.
				names[i] = names[i]+" Lv2";
			} else if (value < 0.6f){
				middleLevel = true;
				nextColour = new Color(0.25f, 1f, 0.25f, 1f);
				currentColour = new Color(1f, 1f, 0.5f, 1f);
				value = (value-0.3f)/0.3f;
				names[i] = names[i]+" Lv3";
			} else {
				middleLevel = true;
				nextColour = new Color(1f, 1f, 0.5f, 1f);
				currentColour = new Color(1, 1, 1, 1);
				value = (value-0.6f)/0.4f;
				names[i] = names[i]+" Lv4";
			}

			float y = pos.y+32+(i*28);
			
			GUI.Label(new Rect(pos.x, y, pos.width/2, 48), names[i]);
			
			GUI.color = nextColour;
			if (!middleLevel){
				// The full-width background uses the previous tier's colour. The foreground bar
				// always shows at least 10% of the width (value·0.9 + 0.1).
				GUI.DrawTextureWithTexCoords(new Rect(pos.x+pos.width/2, y+8, pos.width/2-5, 24), Gfx.inst.healthBarsTex, new Rect(0, 0.75f, 1, 0.25f));
			} else {
				GUI.DrawTextureWithTexCoords(new Rect(pos.x+pos.width/2, y+8, pos.width/2-5, 24), Gfx.inst.healthBarsTex, new Rect(0, 0.5f, 1, 0.25f));
			}
			GUI.color = currentColour;
			GUI.DrawTextureWithTexCoords(new Rect(pos.x+pos.width/2, y+8, (pos.width/2-5)*(value*0.9f+0.1f), 24), Gfx.inst.healthBarsTex, new Rect(0, 0.5f, 1, 0.25f));
			GUI.color = Color.white;
		}
	}
	
	/// <summary>
	/// Outlines text by drawing it in black offset by one unit in each of four directions, then
	/// draws it in the skin's own colour on top.
	/// </summary>
	public void Label(Rect rect, string text){
		Color skinColour = GUI.skin.label.normal.textColor;
		GUI.skin.label.normal.textColor = Color.black;
		
		GUI.Label(new Rect(rect.x - 1, rect.y, rect.width, rect.height), text);
		GUI.Label(new Rect(rect.x + 1, rect.y, rect.width, rect.height), text);
		
		GUI.Label(new Rect(rect.x, rect.y - 1, rect.width, rect.height), text);
		GUI.Label(new Rect(rect.x, rect.y + 1, rect.width, rect.height), text);
		
		GUI.skin.label.normal.textColor = skinColour;
		
		GUI.Label(rect, text);
	}
	
	/// <summary>
	/// Hex MD5 of the UTF-8 bytes. Each byte is padded to two lowercase digits, giving 32
	/// characters.
	/// </summary>
	public static string MD5(string strToEncrypt){
    	byte[] bytes = System.Text.Encoding.UTF8.GetBytes(strToEncrypt);
    
    	MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
    	byte[] hashBytes = md5.ComputeHash(bytes);
    
    	string hashString = "";
    
    	for (int i = 0; i < hashBytes.Length; i++){
        	hashString += System.Convert.ToString(hashBytes[i], 16).PadLeft(2, '0');
    	}
    
    	return hashString.PadLeft(32, '0');
	}
	
	/// <summary>
	/// Disconnecting here sends the client back through the disconnect handler.
	/// </summary>
	public void OnApplicationPause () {
		uLink.Network.Disconnect();
	}
	
	/// <summary>
	/// Closes only the menu views (modes 1 to 4).
	/// </summary>
	public void CloseOldViewIfStartedGame () {
		if (mode >= MODE_ARMOURY && mode <= MODE_NEWS_VIEW) {
			CloseOldView();
			cam.enabled = true;
		}
	}
	
	/// <summary>
	/// Restores the camera and normal time, then saves and destroys the current view. Armoury
	/// designs and colours, or the data-bank fleet, are sent to the server before the view is
	/// destroyed.
	/// </summary>
	public void CloseOldView() {
		cam.enabled = true;
		Time.timeScale = 1f;

		if (this.currentView != null) {
			Gfx.inst.SelectMenu();
			if (mode == MODE_ARMOURY){
				ShipDesign.selectedWep = null;
				if (inst.networkView != null){
					// A null reference while sending ends the connection instead of leaving the
					// edits unsaved on the client only.
					try{
						inst.networkView.RPC("UpdateDesigns", inst.sendMode, ServerUpgradeHandler.SAVE_CHASSIS, Packing.packString(UserPlayer.ChassisDesigns));
						inst.networkView.RPC("UpdateDesigns", inst.sendMode, ServerUpgradeHandler.SAVE_COLOUR, Packing.packInt(UserPlayer.colors));
					} catch (System.NullReferenceException){
						uLink.Network.Disconnect();
					}
	            }
			} else if (mode == MODE_DATA_BANKS){
				UserPlayer.FLEET = currentView.GetComponent<FleetCore>().SaveToString();
				if (inst.networkView != null){
					try{
						inst.networkView.RPC("UpdateDesigns", inst.sendMode, ServerUpgradeHandler.SAVE_FLEET, UserPlayer.FLEET);
					} catch (System.NullReferenceException){
						uLink.Network.Disconnect();
					}
				}			
			}
			Destroy(currentView.gameObject);
			currentView = null;
		} else if (mode == 0) {
			Gfx.inst.SelectMenu();
		}
	}

	public bool exitButton(float h){
		return GUI.Button(new Rect(0, originalHeight-75-h, 100, 75), "Exit");
	}

	/// <summary>
	/// The server time string is parsed as whole seconds. drawNewsReport treats TimeNowCLIENT in
	/// seconds as well.
	/// </summary>
	[RPC]
	protected void SetTime(string timeString){
		baseTime = long.Parse(timeString);
		timeOffset = Time.time;
	}
	
	public static long TimeNowCLIENT{
		get{
			return (long)(Time.time - timeOffset) + baseTime;
		}
	}
	
	/// <summary>
	/// Ends the local battle and asks the server for the result. battleEnding is reset to -1, so
	/// the result screen waits until the result RPC fills it.
	/// </summary>
	public void finishBattle(int battleStyle){

		Time.timeScale = 1f;
		
		mode = MODE_BATTLE_ENDING;
		battleEnding = -1;
		enemyName = currentView.GetComponent<BattleArena>().target.name;
		
		// Style 4 is ranked: only win (1) or not (0) is recorded, and the result arrives through
		// RecievePlayerRatingValue.
		if (battleStyle == 4){
			int battleResult = currentView.GetComponent<BattleArena>().battleHasEnded();
			
			string enemyId = currentView.GetComponent<BattleArena>().target.playerId+"";
			
			inst.networkView.RPC("RecordRankedOutcome", inst.sendMode, enemyId, battleResult== 1? 1 : 0);
			CloseOldView();
			mode = MODE_BATTLE_ENDING;
			cam.enabled = true;
			return;
		}

		if (currentView == null) {
			return;
		}

		int outcome = currentView.GetComponent<BattleArena>().battleHasEnded();
		
		string id = currentView.GetComponent<BattleArena>().target.playerId+"";
		
		CloseOldView();
		mode = MODE_BATTLE_ENDING;
		cam.enabled = true;
		inst.networkView.RPC("SendBattleResult", inst.sendMode, id, outcome);
	}

	/// <summary>
	/// The navigation helpers all close the current view first so it is saved, then instantiate the
	/// target prefab and set the matching mode.
	/// </summary>
	public void goToHome() {
		CloseOldView();
		mode = MODE_NEWS_VIEW;
		currentView = (GameObject)Instantiate(homeSystem.gameObject, new Vector3(0, 0, 0), Quaternion.identity);
	}


	public void goToFleetCore() {
		CloseOldView();
		mode = MODE_DATA_BANKS;
		currentView = (GameObject)Instantiate(fleetCore.gameObject, new Vector3(0, 0, 0), Quaternion.identity);
	}
	
	public void goToBattleCore() {
		Time.timeScale = 1f;
		CloseOldView();
		mode = MODE_BATTLE_CORE;
		BattleCore.viewMode = 1;
		currentView = (GameObject)Instantiate(battleCore.gameObject, new Vector3(0, 0, 0), Quaternion.identity);
	}

	public void designShip(int shipId) {
		CloseOldView();
        mode = MODE_ARMOURY;
		ShipDesign.currentDesign = shipId;
        currentView = (GameObject)Instantiate(designCore.gameObject, new Vector3(0, 0, 0), Quaternion.identity);
	}
	
	/// <summary>
	/// Checks affordability only and deducts nothing. When short, it opens the purchase popup with
	/// the needed amount and records the missed purchase.
	/// </summary>
	public static bool spendDarkMatter(int cost, string thing){
		if (UserPlayer.DarkMatter >= cost){
			return true;
		}
		GameObject purchaseInterface = (GameObject)Instantiate(inst.purchaseInterface);
		BuyPopup.Setup(0,cost,thing);
		UserPlayer.Record("CannotAfford"+thing);
		return false;
	}

	/// <summary>
	/// Same check for credits. No purchase record is made.
	/// </summary>
	public static bool spendCash(long cost, string thing){
		if (UserPlayer.Credits >= cost){
			return true;
		}
		GameObject purchaseInterface = (GameObject)Instantiate(inst.purchaseInterface);
		BuyPopup.Setup(cost,0,thing);
		return false;
	}
	
	public static void getStarterPack() {
		GameObject purchaseInterface = (GameObject)Instantiate(inst.purchaseInterface);
		BuyPopup.GetStarterPack();
	}

	public static void getDoubleDarkMatter() {
		GameObject purchaseInterface = (GameObject)Instantiate(inst.purchaseInterface);
		BuyPopup.Setup(Text.doubleDarkMatter);
	}
	
	/// <summary>
	/// Both currencies must suffice. The miss is recorded only when dark matter is the short one.
	/// </summary>
	public static bool spendCashAndDarkMatter(long cost, int dmCost, string thing){
		if (UserPlayer.Credits >= cost && UserPlayer.DarkMatter >= dmCost){
			return true;
		}
		GameObject purchaseInterface = (GameObject)Instantiate(inst.purchaseInterface);
		BuyPopup.Setup(cost,dmCost,thing);
		if (dmCost > UserPlayer.DarkMatter){
			UserPlayer.Record("CannotAfford"+thing);
		}
		return false;
	}

	public static void getSpecialPurchase(){
		GameObject purchaseInterface = (GameObject)Instantiate(inst.purchaseInterface);
		BuyPopup.Setup();
	}
	
	/// <summary>
	/// Distinct player ids seen by drawNewsReport since clearNewsIds last started a new list. While
	/// null, nothing is collected.
	/// </summary>
	private List<long> newsIds;
	
	public void clearNewsIds(){
		newsIds = new List<long>();
	}
	
	/// <summary>
	/// Builds one news line from its type and the age of the event. Events older than 30 days draw
	/// nothing.
	/// </summary>
	public void drawNewsReport(float x, float y, NewsEventClient news){
		long secondDif = (TimeNowCLIENT - news.time);
		int days = (int)(secondDif/(24*60*60));
		string ageText = (days+Text.timeStrings[14]);
		if (days > 30){
			return;
		}
		if (days == 1){
			ageText = Text.timeStrings[15];
		}

		// Age text becomes finer as the event gets newer. For example, 90000 seconds is 1 day (its
		// own wording), 7200 seconds is "2" plus the hours text, and 200 seconds is 3 minutes,
		// which falls under 5 and uses the just-now wording.
		if (days == 0){
			int hours = (int)(secondDif/(60*60));
			ageText = hours+Text.timeStrings[16];
			if (hours == 1){
				ageText = Text.timeStrings[17];
			}
			if (hours == 0){
				int minutes = (int)(secondDif/60);
				ageText = minutes+Text.timeStrings[18];
				if (minutes < 5){
					ageText = Text.timeStrings[19];
				}
			}
		}
		string name = UnpackName(news.playerName);
		string value = normaliseValue(news.val);
		string txt = string.Empty;

		GUI.skin.label.normal.textColor = Color.white;
		
		// Types 0, 1, 5 and 6 are shown in red. Every type has a nameless wording used when the
		// decoded name is empty. Unknown types draw an empty line.
		switch(news.type){
			case 0:
				txt = name + Text.newsText[0] + value + ".";
				GUI.skin.label.normal.textColor = Color.red;
				if (name == null || name.Equals(string.Empty)){
					txt = Text.newsText[1] + value + ".";
				}
			break;
			case 1:
				txt = name + Text.newsText[2] + value + "!";
				GUI.skin.label.normal.textColor = Color.red;
				if (name == null || name.Equals(string.Empty)){
					txt = Text.newsText[3] + value + ".";
				}
			break;
			case 2:
				txt = name + Text.newsText[4];
				if (name == null || name.Equals(string.Empty)){
					txt = Text.newsText[5];
				}
			break;
			case 3:
				txt = Text.newsText[6] + name + Text.newsText[7] + value + ".";
				if (name == null || name.Equals(string.Empty)){
					txt = Text.newsText[8] + value + ".";
				}
			break;
			case 4:
				txt = Text.newsText[9] + name + Text.newsText[10] + value + "!";
				if (name == null || name.Equals(string.Empty)){
					txt = Text.newsText[11] + value + ".";
				}
			break;
			case 5:
				txt = Text.newsText[12] + name + ".";
				GUI.skin.label.normal.textColor = Color.red;
				if (name == null || name.Equals(string.Empty)){
					txt = Text.newsText[13];
				}
			break;
			case 6:
				txt = Text.newsText[14] + name + ".";
				GUI.skin.label.normal.textColor = Color.red;
				if (name == null || name.Equals(string.Empty)){
					txt = Text.newsText[15];
				}
			break;
			case 7:
				txt = Text.newsText[16] + name + Text.newsText[17] + value + "!";
				if (name == null || name.Equals(string.Empty)){
					txt = Text.newsText[18] + value + ".";
				}
			break;
			case 8:
				txt = Text.newsText[19] + name + "!";
				if (name == null || name.Equals(string.Empty)){
					txt = Text.newsText[20];
				}
			break;
			case 9:
				txt = Text.newsText[21] + name + Text.newsText[22] + value + ".";
				if (name == null || name.Equals(string.Empty)){
					txt = Text.newsText[23] + value + ".";
				}
			break;
			case 10:
				txt = Text.newsText[24] + name + Text.newsText[25] + value + ".";
				if (name == null || name.Equals(string.Empty)){
					txt = Text.newsText[26] + value + ".";
				}
			break;
			case 11:
				txt = Text.newsText[27] + name + Text.newsText[28] + value + ".";
				if (name == null || name.Equals(string.Empty)){
					txt = Text.newsText[29] + value + ".";
				}
			break;
		}

		if (newsIds != null){
			if (!newsIds.Contains(news.playerId)){
				newsIds.Add(news.playerId);
			}
		}

		GUI.skin.label.alignment = TextAnchor.UpperLeft;
		GUI.Label(new Rect(x+150, y, 450, 40), txt);
		GUI.skin.label.normal.textColor = Color.gray;
		GUI.Label(new Rect(x+5, y, 145, 50), ageText);
	}

	/// <summary>
	/// Ranked result: maps win to code 4 and loss to 5, clears the rewards, and stores whether the
	/// skill section changed. Only wins add to the daily count.
	/// </summary>
	[RPC]
	private void RecievePlayerRatingValue(int section, int win){
		Time.timeScale = 1f;

		cashEarned = 0;
		XPEarned = 0;
		battleEnding = win==1?4:5;
		sectionChange = UserPlayer.SetSkill(section);
		if (win == 1){
			UserPlayer.DailyVictories++;
		}
	}
	
	/// <summary>
	/// The numbers arrive as strings and are parsed as long. A result for the battle on screen
	/// switches to the ending screen and clears the damage tables, so no top-damage lines are
	/// shown.
	/// </summary>
	[RPC]
	private void RecieveBattleResultLong(string cashString, string XPs, string missionString, int missionType, string battleId, string enemyName){
		
		long cash = long.Parse(cashString);
		long xp = long.Parse(XPs);
		long resultTargetId = long.Parse(missionString);
		
		if (mode == MODE_BATTLE_BATTLE && battleId.Length > 0){
			long resultBattleId = long.Parse(battleId);
			if (currentView.GetComponent<BattleArena>().battleId == resultBattleId){
				mode = MODE_BATTLE_ENDING;
				BattleArena.myChassisDamage = new float[0];
				BattleArena.theirChassisDamage = new float[0];
				BattleArena.myWeaponDamage = new float[0];
				BattleArena.theirWeaponDamage = new float[0];
			}
		}
		
		// On the ending screen the result is displayed, and codes 0 and 1 add a daily win.
		if (mode == MODE_BATTLE_ENDING){
			Time.timeScale = 1f;
			cashEarned = cash;
			XPEarned = xp;
			targetId = resultTargetId;
			battleEnding = missionType;
			this.enemyName = enemyName;
			if (battleEnding == 0 || battleEnding == 1){ //Win
				UserPlayer.DailyVictories++;
			}
        } else {
			// Results for battles not on screen show as a 10-second bottom banner instead, and do
			// not add to the daily count.
			battlesEnded = 10;
			cashEarned = cash;
			XPEarned = xp;
			targetId = resultTargetId;
			battleEnding = missionType;
			this.enemyName = enemyName;
		}
	}
	/// <summary>
	/// Handles a battle update from elsewhere. The same battle being shown is refreshed in place. A
	/// different battle, or any battle while outside the battle core and ending screens, only
	/// refreshes the list and notifies. Otherwise an unfinished battle is opened.
	/// </summary>
	public void startBattle(BattleDataClient battleData){
		Debug.Log("StartBattle function");
		bool notifyPlayer = false;

		if (mode == MODE_BATTLE_BATTLE){
			if (currentView.GetComponent<BattleArena>().battleId != battleData.battleId){
				notifyPlayer = true;
			} else {
				UserPlayer.nearPlayers = null;
				currentView.GetComponent<BattleArena>().ReSetupBattle(battleData);
				return;
			}
		} else if (mode != MODE_BATTLE_ENDING){
				if (mode != MODE_BATTLE_CORE){
					Debug.Log("Set notify");
					notifyPlayer = true;
			}
		}
		
		if (notifyPlayer){
			Debug.Log("Notifing");
			inst.networkView.RPC("GetBattles", inst.sendMode);
			
			// The "your move" banner appears only when the current player is the local one.
			if (battleData.players[battleData.currentPlayer].playerId == UserPlayer.id){
				battlesReady = 10;
			}
		} else {
			Debug.Log("In battle core so join battle?");
			
			// getResult of -1 means the battle is still running. Finished battles are not opened.
			int result = battleData.getResult();
			
			if (result != -1){
				Debug.Log("Battle has ended already");
			} else {
				Debug.Log("Battle not ended go to the battle!");
				UserPlayer.nearPlayers = null;
				Destroy(currentView);
				mode = MODE_BATTLE_BATTLE;
				currentView = (GameObject)Instantiate(battleArena.gameObject, new Vector3(0, 0, 0), Quaternion.identity);
				currentView.GetComponent<BattleArena>().setupBattle(battleData);
			}
		}
	}
	
	[RPC]
	public void giveBonusCard(int bonus){
		bonusCard = bonus;
	} 
	
	/// <summary>
	/// The first list passed is stored by reference and later cards are appended to it, so the
	/// caller's list changes too. The combined list is kept sorted ascending.
	/// </summary>
	public void addNewCards(List<int> newCards){
		if (newCardList == null){
			newCardList = newCards;
		} else {
			foreach(int card in newCards){
				newCardList.Add(card);
			}
		}
		newCardList.Sort();
	}
	
	/// <summary>
	/// Opens the arena directly against an NPC target. The old view is destroyed without the
	/// CloseOldView save step.
	/// </summary>
	public void startBattle(TargetDataClient target){
		Destroy(currentView);
		mode = MODE_BATTLE_BATTLE;
		currentView = (GameObject)Instantiate(battleArena.gameObject, Vector3.zero, Quaternion.identity);
		currentView.GetComponent<BattleArena>().setOpponentForPvE(target);
	}
	
	/// <summary>
	/// Server-started alliance battle. The ship lists arrive packed and are unpacked before setup.
	/// </summary>
	[RPC]
	public void AllianceBattleStart(string mySelectedShips, string theirSelectedShips, int theirAlliance, int theirIcon, string userName){
		Debug.Log("Starting an alliance battle.");
		
		Destroy(currentView);
		mode = MODE_BATTLE_BATTLE;
		currentView = (GameObject)Instantiate(battleArena.gameObject, Vector3.zero, Quaternion.identity);
		currentView.GetComponent<BattleArena>().setAllianceBattle(Packing.unPackInt(mySelectedShips), Packing.unPackInt(theirSelectedShips), theirAlliance, theirIcon, userName);
	}

	public int[] getResourceCost(int chassis){
		return getResourceCost(UserPlayer.ChassisDesigns[chassis]);
	}

	/// <summary>
	/// The design string is a chassis index followed by weapon indices, comma separated. Negative
	/// weapon entries are empty slots. Costs are summed from configuration.
	/// </summary>
	public static int[] getResourceCost(string d){
		int[] cost = new int[resourceNum];
		string[] designParts = d.Split(',');
		
		addCosts(cost, ConfigurationClient.chassisDat[int.Parse(designParts[0])].resourceCosts);
		
		for (int i = 1; i < designParts.Length; i++){
			int wep = int.Parse(designParts[i]);
			if (wep >= 0){
				addCosts(cost, ConfigurationClient.weaponDat[wep].resourceCosts);
			}
		}
		
		// Lower resources are folded into higher ones at half value. For example, [10,40,20,6,0,4]
		// becomes cost[3] = 26 and cost[1] = 0, then cost[5] = 17 and cost[3] = 0, giving
		// [10,0,20,0,0,17].
		if (cost[3] > 0 || cost[5] > 0){
			cost[3] += cost[1]/2;
			cost[1] = 0;
		}
		
		if (cost[4] > 0){
			cost[4] += cost[2]/2;
			cost[2] = 0;
		}
		
		if (cost[5] > 0){
			cost[5] += cost[3]/2;
			cost[3] = 0;
		}
		
		return cost;
	}

	/// <summary>
	/// Mercenary list reply. Entries are separated by '~'. The player's own entries replace the
	/// mercenary list, and the rest become new hires.
	/// </summary>
	[RPC]
	public void RecieveNewMercs(string mercStr){
		RequestManager.waiting = false;
		
		HomeSystem.newHires = new List<MercDataClient>();

		// An empty reply leaves the existing mercenary list unchanged and the new-hire list empty.
		if (mercStr.Length == 0){
			return;
		}
		
		string[] mercEntries = mercStr.Split('~');
		
		UserPlayer.MERCENARIES.Clear();

		foreach(string mercData in mercEntries){
			MercDataClient mercenary = new MercDataClient(mercData);
			if (mercenary.masterid == UserPlayer.id){
				UserPlayer.addMercDetails(mercenary);
			} else {
				HomeSystem.newHires.Add (mercenary);
			}
		}
	}

	/// <summary>
	/// Buckets a number of seconds into a wording. Anything from 28800 up uses the catch-all text.
	/// </summary>
	public static string GetTimeString(float timeToResources){
		string rsString = Text.timeStrings[3];
		
		if (timeToResources < 300){
			rsString = Text.timeStrings[4];
		} else if (timeToResources < 600){
			rsString = Text.timeStrings[5];
		} else if (timeToResources < 1800){
			rsString = Text.timeStrings[6];
		} else if (timeToResources < 3600){
			rsString = Text.timeStrings[7];
		} else if (timeToResources < 7200){
			rsString = Text.timeStrings[8];
		} else if (timeToResources < 10800){
			rsString = Text.timeStrings[9];
		} else if (timeToResources < 14400){
			rsString = Text.timeStrings[10];
		} else if (timeToResources < 18000){
			rsString = Text.timeStrings[11];
		} else if (timeToResources < 21600){
			rsString = Text.timeStrings[12];
		} else if (timeToResources < 28800){
			rsString = Text.timeStrings[13];
		}
		
		return rsString;
	}
	
	/// <summary>
	/// Draws resource gauges at the bottom of the side bar, bottom-up, with an estimated refill
	/// time. A restock button appears when the fleet needs more than is on hand, and an upgrade
	/// prompt when it needs more than capacity.
	/// </summary>
	private void drawFleetCosts(float navigationX){
		int[] fleetResources = UserPlayer.getFleetResources();
		
		int width = navigationBarWidth();

		int y = originalHeight - 70 - baseBarHeight();
		
		// Row height is a sixth of the space above 350, capped at 25.
		int h = (y - 350)/6;
		
		if (h > 25){ h = 25; }
		
		setFont(24);


		float timeToResources = 0;
		bool wayTooLong = false;
		// Gauge scale: the largest of 125, each fleet need plus 25 and each capacity plus 50,
		// capped at 1000.
		int maxCost = 125;


		for (int i = 0; i < fleetResources.Length; i++){
			if (fleetResources[i]+25 > maxCost){
				maxCost = fleetResources[i]+25;
			}
			if (fleetResources[i] > UserPlayer.RESOURCES[i]){
				if (fleetResources[i] > UserPlayer.RESOURCE_LEVEL[i]*100){
					timeToResources = 32400;
					wayTooLong = true;
				} else {
					// Capacity is RESOURCE_LEVEL·100. The first resource refills fully in 8 hours
					// and the others in 1. For example, capacity 200 holding 50 with a need of 150
					// gives 100·8·3600/200 = 14400 seconds.
					float refillTime = ((fleetResources[i]-UserPlayer.RESOURCES[i])*8)*60*60/(UserPlayer.RESOURCE_LEVEL[i]*100);
					if (i > 0) { refillTime /= 8; }
					
					// wayTooLong here marks that a shortage was found. The first shortage sets the
					// time, and later ones only raise it, so the slowest shortage wins.
					if (refillTime > timeToResources || !wayTooLong){
						timeToResources = refillTime;
						wayTooLong = true;
					}
				}
			}
		}
		
		for (int i = 0; i < 6; i++){
			if (UserPlayer.RESOURCE_LEVEL[i]*100+50 > maxCost){
				maxCost = UserPlayer.RESOURCE_LEVEL[i]*100+50;
			}
		}
		
		if (maxCost > 1000){ maxCost = 1000; }
		
		// Without any shortage, the estimate becomes the time to fill everything, the slowest
		// resource first.
		for (int i = 0; i < 6; i++){
			if (UserPlayer.RESOURCES[i] < UserPlayer.RESOURCE_LEVEL[i]*100){
				float refillTime = ((UserPlayer.RESOURCE_LEVEL[i]*100-UserPlayer.RESOURCES[i])*8)*60*60/(UserPlayer.RESOURCE_LEVEL[i]*100);
				if (i > 0) { refillTime /= 8; }
				if (refillTime > timeToResources && !wayTooLong){
					timeToResources = refillTime;
				}
			}
		}
		string rsString = string.Empty;
		if (timeToResources > 0) {
			
			rsString = GetTimeString(timeToResources);
			
			if (wayTooLong){
				rsString += Text.timeStrings[0];
			} else {
				rsString += Text.timeStrings[1];
			}
			
			// Estimates over 8 hours replace the text with a single long-wait message.
			if (timeToResources > 28800){
				rsString = Text.timeStrings[2];
				wayTooLong = true;
			}
		}
		
		// Tutorial state 55 fakes a shortage of 50 on the first resource so the restock button
		// appears.
		if (TutorialRenderer.tutorialState == 55){
			fleetResources[0] = (int)(UserPlayer.RESOURCES[0]+50);
		}
		
		int available = 0;
		
		bool fixResource = false;
		bool maxResource = false;
		
		for (int i = 0; i < fleetResources.Length; i++) {

			if (fleetResources[i] > UserPlayer.RESOURCES[i]){
				fixResource = true;
			}
			if (UserPlayer.RESOURCES[i] < UserPlayer.RESOURCE_LEVEL[i]*100){
				available += UserPlayer.restockResourceDarkMatter(i);
			}
			
			if (fleetResources[i] > UserPlayer.RESOURCE_LEVEL[i]*100){
				maxResource = true;
			}
		}
		
		// Restocking is offered after the first upgrade, and only if no need exceeds capacity. Its
		// price is the summed per-resource dark matter for every resource not full.
		if (fixResource && UserPlayer.RESOURCE_LEVEL[0] > 1 && !maxResource){
			y-=50;
			// The && means spendDarkMatter runs only on a click. Resources are filled locally and
			// one refill RPC is sent per resource.
			if (GUI.Button(new Rect(navigationX, y, width, 50), string.Empty) && spendDarkMatter(available, Text.restock[1])){
				UserPlayer.Record("RefillResources");
				Gfx.inst.SpeedUp();
				for (int i = 0; i < fleetResources.Length; i++) {
					UserPlayer.RESOURCES[i] = UserPlayer.RESOURCE_LEVEL[i]*100;
					inst.networkView.RPC("UpgradeLevelWithDM", inst.sendMode, ServerUpgradeHandler.RESOURCE_REFILL, i, UserPlayer.restockResourceDarkMatter(i));
				}
			}
			GUI.Label(new Rect(navigationX+navigationBarWidth()-120, y, 120, 50), Text.restock[0]);
			drawDarkMatterCost(navigationX, y+25-16, available);
		}
	
		// When a need exceeds capacity before resources 4 and 5 are unlocked, a flashing button
		// leads to the home view. The time text moves into it and is cleared below.
		if (mode != MODE_NEWS_VIEW && maxResource && UserPlayer.RESOURCE_LEVEL[0] > 1 && UserPlayer.RESOURCE_LEVEL[4] == 0 && UserPlayer.RESOURCE_LEVEL[5] == 0){
			y-=75;
			if ((Mathf.Sin(Time.timeSinceLevelLoad*10) > 0)){
				GUI.color = Color.green;
			}
			if (GUI.Button(new Rect(navigationX, y, width, 75), string.Empty)){
				goToHome();
			}
			GUI.color = Color.white;
			GUI.Label(new Rect(navigationX+5, y+5, width-10, 65), rsString);
			rsString = string.Empty;
		}
		for (int i = 0; i < fleetResources.Length; i++) {
			if (fleetResources[i] > 0 || UserPlayer.RESOURCE_LEVEL[i] > 0){

				string resourceName = Text.resourceNames[i];
				y -= h;
				
				// Bar lengths are amount·100/maxCost. For example, with maxCost 250, capacity 200
				// gives 80 units, 50 held gives 20, and a need of 150 gives 60. When short, the
				// red need bar sits under the yellow held bar.
				int maxLen = (UserPlayer.RESOURCE_LEVEL[i]*10000)/maxCost;
				int len = (int)(UserPlayer.RESOURCES[i]*100)/maxCost;
				int fixLen = (fleetResources[i]*100)/maxCost;
				int lineHeight = 24;
				
				GUI.DrawTextureWithTexCoords(new Rect(navigationX+100, y, maxLen, lineHeight), Gfx.inst.healthBarsTex, new Rect(0, 0.75f, 1, 0.25f));
				
				if (fleetResources[i] > UserPlayer.RESOURCES[i]){
					GUI.color = Color.red;
					GUI.DrawTextureWithTexCoords(new Rect(navigationX+100, y, fixLen, lineHeight), Gfx.inst.healthBarsTex, new Rect(0, 0.5f, 1, 0.25f));
					GUI.color = Color.yellow;
					GUI.DrawTextureWithTexCoords(new Rect(navigationX+100, y, len, lineHeight), Gfx.inst.healthBarsTex, new Rect(0, 0.5f, 1, 0.25f));
					GUI.color = Color.red;
				} else {
					GUI.color = Color.white;
					GUI.DrawTextureWithTexCoords(new Rect(navigationX+100, y, len, lineHeight), Gfx.inst.healthBarsTex, new Rect(0, 0.5f, 1, 0.25f));
					GUI.color = Color.green;
					GUI.DrawTextureWithTexCoords(new Rect(navigationX+100, y, fixLen, lineHeight), Gfx.inst.healthBarsTex, new Rect(0, 0.5f, 1, 0.25f));
					if (fixLen < 1){
						GUI.color = Color.white;
					}
				}
				
				GUI.skin.label.alignment = TextAnchor.MiddleLeft;
				setFont(18);
				GUI.Label(new Rect(navigationX, y, 125, h), resourceName);
				GUI.color = Color.white;
			}
		}

		y -= (h+20);
		
		GUI.skin.label.alignment = TextAnchor.LowerCenter;
		
		GUI.Label(new Rect(navigationX, y, 200, (h+20)), rsString);
		GUI.skin.label.alignment = TextAnchor.MiddleLeft;

		setFont(32);
	}

	/// <summary>
	/// Does nothing when no intro prefab is assigned.
	/// </summary>
	public void EnterIntro(){
		if (intro != null){
			Time.timeScale = 1f;
			CloseOldView();
			mode = MODE_INTRO;
			currentView = (GameObject)Instantiate(intro.gameObject, new Vector3(0, 0, 0), Quaternion.identity);
		}
	}
	
	/// <summary>
	/// A nonzero code is passed to the login view as an error. Zero creates fresh player data and
	/// closes the login view.
	/// </summary>
	[RPC]
	public void RecieveLogOnResult(int result){
		if (result != 0){
			if (currentView.GetComponent<LoginCore>() != null){
				currentView.GetComponent<LoginCore>().LogonError(result);
			}
		} else {
			connected = true;
			UserPlayer.playerData = new PlayerDataClient();
            inst.CloseOldView();
		}
	}

	/// <summary>
	/// Names made only of lowercase Latin letters, digits, underscore and the listed Greek letters
	/// (after lowercasing, with spaces as underscores) are returned unchanged. Other names are
	/// encoded from their UTF-8 bytes.
	/// </summary>
	public static string PackName(string name){
		char[] expectedChars = "abcdefghijklmnopqrstuvwxyz0123456789_αβγδεζηθικλμνξοπρςστυφχψωόάήιύϊϋώ".ToCharArray();
		
		string lowerCase = name.ToLowerInvariant().Replace(' ', '_');
		bool stillAllSimple = true;
		foreach(char c in lowerCase.ToCharArray()){
			bool has = false;
			for (int i = 0; i < expectedChars.Length; i++){
				if (expectedChars[i] == c){
					has = true;
				}
			}
			if (!has){
				stillAllSimple = false;
			}
		}
		if (stillAllSimple){
			return name;
		}
		
		// "*" marks an encoded name for UnpackName. A zero byte becomes '.'.
		string result = "*";
		byte[] nameBytes = Encoding.UTF8.GetBytes(name);
		foreach(int b in nameBytes){
			//Expects 0 to 255.
			int i = b;
			if (i == 0){
				result += '.';
			} else {
				// Each byte becomes four characters, 48 plus successive 6-bit digits, least
				// significant first. Bytes are below 256, so the last two are always '0'. For
				// example, byte 200 becomes "8300".
				result += (char)(48+i%64);
				result += (char)(48+(i>>6)%64);
				result += (char)(48+(i>>12)%64);
				result += (char)(48+(i>>18)%64);
			}
		}
		// Digit 44 produces a backslash, which is swapped for '+'. '+' is below 48, so it never
		// occurs otherwise.
		result = result.Replace("\\", "+");
		return result;
	}

	/// <summary>
	/// Reverses PackName: unencoded names pass through, and each four-character group is rebuilt
	/// into one byte before the bytes are decoded as UTF-8.
	/// </summary>
	public static string UnpackName(string name){
		if (!name.StartsWith("*")){
			return name;
		}
		name = name.Replace("+", "\\");
		name = name.Substring(1);
		char[] chars = name.ToCharArray();
		byte[] bytes = new byte[chars.Length/4];
		for (int i = 0; i < chars.Length; i+=4){
			bytes[i/4] = (byte)((chars[i]-48)+((chars[i+1]-48)<<6)+((chars[i+2]-48)<<12)+((chars[i+3]-48)<<18));
		}
		return Encoding.UTF8.GetString(bytes);
	}
}
