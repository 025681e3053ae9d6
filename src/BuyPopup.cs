/*
 * Runs an in-game shop popup and the Android in-app billing callbacks behind it, using Unity's
 * immediate-mode GUI. Static state (the product table, purchase state, status text and shortfall
 * amounts) is shared by the billing event handlers and by whichever popup instance is drawing, so
 * a purchase can finish after the popup is gone. The flow is: CanBillAndroid registers handlers
 * and queries the store, GotGoogleInventory fills the product table, and a purchase ends in
 * Verify. Verify's coroutine then either consumes the product or reports it to the server over
 * RPC, and a DONE state makes OnGUI destroy the popup.
 */
using UnityEngine;
using System.Collections;

public class BuyPopup : uLink.MonoBehaviour {
	
	/// <summary>
	/// Indexed in step with inventoryNames, so slot i holds the store's details for
	/// inventoryNames[i]. It stays null until the inventory query succeeds, and slots whose id the
	/// store did not return stay null.
	/// </summary>
	static GoogleSkuInfo[] availiableProducts;
	/// <summary>
	/// Order matters: indexes 0 to 4 are the dark matter packs, which ConsumePurchase consumes (the
	/// i&lt;5 test), and other code reads fixed indexes 5, 6, 7, 9 and 10 (10 is the starter pack).
	/// </summary>
	public static string[] inventoryNames = new string[]{"star_pigs_dark_matter_1","star_pigs_dark_matter_2","star_pigs_dark_matter_3","star_pigs_dark_matter_4","star_pigs_dark_matter_5","daily_credit","daily_xp","unlock_speed","freedom_from_ads","star_pigs_vip", "star_pigs_starter_pack" };
	
	/// <summary>
	/// Set as soon as the inventory query is sent, not when it succeeds.
	/// </summary>
	public static bool canBill = false;
	public enum PurchaseState { BEFORE, INPROCESS, AWAITCONFIRM, DONE, ERROR, BEFORE_CAN_CANCEL, INPROCESS_CAN_CANCEL }
	public static float openPercentage = 0f;
	public static string infotext;
	/// <summary>
	/// Drives which screen OnGUI draws. The billing callbacks write it from static code, so every
	/// open popup sees the change.
	/// </summary>
	public static PurchaseState purchaseState = PurchaseState.BEFORE;
	/// <summary>
	/// Update sets this true on every frame while a popup exists, and each close path sets it false
	/// next to Destroy.
	/// </summary>
	public static bool open;
	
	public static void CanBillAndroid()
	{
			// Registers handlers with += each time it runs. The signature auto-verify flag is set
			// before the query so that it applies to the results.
			GoogleIABManager.queryInventoryFailedEvent += GameCore.CannotBillAndroid;
			
			GoogleIABManager.queryInventorySucceededEvent += GotGoogleInventory;
			GoogleIABManager.purchaseSucceededEvent += DidGooglePurchase;
			GoogleIABManager.purchaseFailedEvent += FailedGooglePurchase;
			GoogleIABManager.consumePurchaseSucceededEvent += ConsumedPurchase;
		GoogleIABManager.consumePurchaseFailedEvent += FailedToConsume;
		
		GoogleIAB.setAutoVerifySignatures(true);
		GoogleIAB.queryInventory(inventoryNames);

		canBill = true;
	}
	
	//ANDROID PURCHASE CODE HERE
	public static void GotGoogleInventory(System.Collections.Generic.List<GooglePurchase> purchases, System.Collections.Generic.List<GoogleSkuInfo> info)
	{
		// A fresh array on every successful query, so products missing from this answer become
		// null and their buttons stop drawing.
		availiableProducts = new GoogleSkuInfo[inventoryNames.Length];
		foreach(GoogleSkuInfo g in info)
		{
			for(int i=0; i<inventoryNames.Length; i++)
			{
				// Matching by id puts each product at its inventoryNames position, whatever order
				// the store returns them in. Ids that are not in the list are dropped.
				if(g.productId == inventoryNames[i])
				{
					availiableProducts[i] = g;
				}
			}
		}
		
		//And verify all the things we've needed to that we haven't already
		foreach(GooglePurchase p in purchases)
		{
			// Any purchase the store still reports as owned is run through the same
			// consume-or-report path as a new purchase.
			Verify(p);
		}
	}
	
	public static void FailedGooglePurchase(string reason)
	{
		// Both failure handlers send the popup to its ERROR screen. The text suffix tells a
		// purchase failure apart from a consume failure.
		purchaseState = PurchaseState.ERROR;
		infotext = reason + " P FAIL";
	}

	public static void FailedToConsume(string reason)
	{
		purchaseState = PurchaseState.ERROR;
		infotext = reason + " C FAIL";
	}
	
	//PAY ONLY
	public static void DidGooglePurchase(GooglePurchase purchase)
	{
		//Only if we have successfully gotten the purchase, do we wish to verify it...
		if(!purchase.purchaseState.Equals(GooglePurchase.GooglePurchaseState.Purchased))
		{
			// A purchase that came back in any other state goes back to the shop screen, not the
			// error screen, and is never verified.
			infotext = purchase.productId + " PS FAIL";
			purchaseState = PurchaseState.BEFORE;
			return;
		}
		
						//SO we can't start a coroutine from a static function,
						//BUT we can make this function handle all verifications as a coroutine
						//of its own, static though. It's a bit rubbish, but could be worse.
						//That way SOMETHING will complete the purchase in the background while we
						//close the pop up window one way or the other... The downside is that should
						//the purchase fail, then their is some delay while it takes its alloted time
						//to determine that we didn't buy anything.
		
		Verify(purchase);

	}

	/// <summary>
	/// Static callbacks cannot start coroutines themselves, so this borrows GameCore.inst as the
	/// host. The coroutine therefore keeps running after this popup is destroyed.
	/// </summary>
	public static void Verify( GooglePurchase purchase )
	{
		GameCore.inst.StartCoroutine(ConsumePurchase(purchase));
	}

	static IEnumerator ConsumePurchase( GooglePurchase purchase )
	{
		// The two one-second waits only show progress text. Any purchase takes at least two
		// seconds to leave this coroutine.
		infotext = "Verify " + purchase.productId;
		yield return new WaitForSeconds(1f);
		infotext = "SENDING "+ purchase.productId;
		yield return new WaitForSeconds(1f);
		
		// A scan over the whole list keeps the last match. An id that matches nothing leaves i at
		// -1, which also takes the consume branch below.
		int i = -1;
		for(int j = 0; j<inventoryNames.Length; j++)
		{
			if(inventoryNames[j] == purchase.productId) i = j;
		}
		
		// The dark matter packs (indexes 0 to 4) are consumed first, and the server is only told
		// in ConsumedPurchase once the store confirms. Every other product is reported at once and
		// marked DONE.
		if(i<5)
		{
			infotext = purchase.productId+ " PS CONSUME";
			purchaseState = PurchaseState.INPROCESS;
			GoogleIAB.consumeProduct(purchase.productId);
		}
		else
		{
			infotext = purchase.productId+ " PS USE " + i;
			
			// The server is told the product id, and the popup closes on its next OnGUI because
			// the state is DONE.
			GameCore.inst.networkView.RPC("android_VerifyTransactionDone", GameCore.inst.sendMode, purchase.productId);
			purchaseState = PurchaseState.DONE;
		}
	}

	public static void ConsumedPurchase(GooglePurchase purchase)
	{
		// Set before the lookup, so the popup closes even when the id is not recognised.
		purchaseState = PurchaseState.DONE;
		infotext = "Consuming " + purchase.productId;
		
		int i = -1;
		for(int j = 0; j<inventoryNames.Length; j++)
		{
			if(inventoryNames[j] == purchase.productId) i = j;
		}
		
		if(i != -1)
		{
			// Only the dark matter packs get a numbered analytics record, for example index 2
			// records "PurchasedDM3".
			if(i<5) UserPlayer.Record("PurchasedDM"+(i+1));
			
			infotext = "Consumed! " + purchase.productId + " i = " + i;
			GameCore.inst.networkView.RPC("android_VerifyTransactionDone", GameCore.inst.sendMode, purchase.productId);
			infotext = "Consumed! " + purchase.productId + " i = " + i + " DONE";
		}
		else
		{
			infotext = "Failed to consume " + purchase.productId;
		}
		
	}
	
	/// <summary>
	/// Width and row height for the expanded shop, kept in fields so that every Draw helper can use
	/// them without taking them as parameters.
	/// </summary>
	float shopWid, shopHei;
	/// <summary>
	/// Once any VIP button is pressed without yellow diamond status, it stays true for the life of
	/// this popup and the buttons are replaced by a notice.
	/// </summary>
	bool mustBeYellowDiamond;

    private string url_params_from_server = string.Empty;

	void DrawExpandedShop(float l, float t, float w, float h)
	{
		shopWid = w;
		
		// The 20 units taken off here shift the group down under the header label.
		h -= 20;
		GUI.BeginGroup(new Rect(l, t+20, w, h));
			// y carries each row's bottom edge into the next row's draw call. Each helper returns
			// top plus its height.
			float y = 0;
			if(!UserPlayer.RecievedOneOff)
			{
				// Seven row heights when the one-off bonus line is shown, six without it. The VIP
				// option takes two rows.
				shopHei = h/7;
				y = DrawExtraBonuses( 0 );
			}
			else
			{
				shopHei = h/6;	
			}
			if(!UserPlayer.HasPermDailyCreditBoost)
			{
				y = DrawMonthlyOption(y, Text.newShopText[0], UserPlayer.DoubleGoldTime, true, true, true, GameCore.inst.cashTex, "newgold");
			}
			if(!UserPlayer.HasPermDailyXPBoost)
			{
				y = DrawMonthlyOption(y, Text.newShopText[1], UserPlayer.DoubleXPTime, true, true, true, null, "newxp");
			}
			if(!UserPlayer.HasPermUpgradeTimerBoost)
			{
				y = DrawMonthlyOption(y, Text.newShopText[2], UserPlayer.HalfUpgradeTime, false, true, true, GameCore.inst.mainIcons[16], "newupgrade");
			}
			// Protection has no permanent variant, so it is always drawn and offers only the day
			// button.
			y = DrawMonthlyOption(y, Text.newShopText[3], UserPlayer.ProtectionTime, true, false, false, Gfx.inst.cardTextures[62], "newprotect");
			if(!UserPlayer.IsPermVIP)
			{
				y = DrawVipOption(y, Text.newShopText[4], UserPlayer.VIPTime);
			}
		GUI.EndGroup();
	}
	
	void CurrentTimeBar( Rect position, long expiryTime )
	{
			// timeLeft is in the same units as GameCore.TimeNowCLIENT. The tier limits below treat
			// it as seconds.
			long timeLeft = expiryTime - GameCore.TimeNowCLIENT;
			if(timeLeft <= 0)
			{
					GUI.Label( position, Text.newShopText[6]);
					return;
			}
				
		//Length of the bar being
				float l = 1;
				bool minute = false;
				
				Color bar = Color.white, colour = Color.white;
			//1)	10 seconds				-> hour	//minute...
				if(timeLeft < 60*60)
				{
					minute = true;
					colour = Color.white;
					
					l = timeLeft/(60f*60*1);
				}
			//24)	10 minutes - 			-> day
				else if(timeLeft < 60*60*24)
				{
					bar = Color.white;
					colour = Color.blue;
					// For example, 2 hours left gives l = (7200-3600)/82800, about 0.04, a nearly
					// empty blue fill over a white bar.
					l = (timeLeft-(60*60*1)) / (60f*60*23);
				}
			//7	10 hours -					-> week
				else if(timeLeft < 60*60*24*7)
				{
					bar = Color.blue;
					colour = Color.green;
					l = (timeLeft-(60*60*24*1)) / (60f*60*24*6);
				}
			//30	10 days -				-> month
				else if(timeLeft < 60*60*24*30)
				{
					bar = Color.green;
					colour = Color.yellow;
					
					l = (timeLeft-(60*60*24*7)) / (60f*60*24*23);
				}
			//365 10 month - 365d			-> yellow
				else
				{
					// Thirty days or more shows a full yellow bar with no background tier.
					l = 1;
					colour = Color.yellow;
				}
				
				
			float h = position.height;
			// Caps the bar at 32 units high and centres it vertically in the given rect.
			if(h > 32) h = 32;
			Rect r = new Rect(position.x, position.y+position.height/2-h/2, position.width, h);
				if(minute)
				{
					GUI.DrawTextureWithTexCoords(r, Gfx.inst.healthBarsTex, new Rect(0,0.75f, 1, 0.25f));
				}
				else
				{
					GUI.color = bar;
					GUI.DrawTextureWithTexCoords(r, Gfx.inst.healthBarsTex, new Rect(0,0.5f, 1, 0.25f));
				}
				GUI.color = colour;
				// The fill reuses the same texture strip as the background, and its width is
				// scaled by l.
				GUI.DrawTextureWithTexCoords(new Rect(r.x, r.y, r.width*l, r.height), Gfx.inst.healthBarsTex, new Rect(0,0.5f, 1, 0.25f));
				GUI.color = Color.white;
		
	}
	
	float DrawExtraBonuses( float top )
	{
		GameCore.setFont(18);
		GUI.Label(new Rect(50, top, shopWid-100, shopHei), Text.newShopText[5]);
		return top+shopHei;
	}
	
	float DrawMonthlyOption(float top, string description, long expiryTime, bool day, bool week, bool month, Texture tex, string thing)
	{
		// Changes the shared skin's label alignment, which later labels also get until something
		// resets it.
		GUI.skin.label.alignment = TextAnchor.MiddleLeft;
		
		GameCore.setFont(18);
		GUI.Label(new Rect(150, top, shopWid-200, 30), description);
		// Buttons are laid out right to left, each 125 wide. With month, week and day on, they sit
		// at shopWid-225, shopWid-350 and shopWid-475, and boxIndex ends at 4.
		int boxIndex = 1;
		if(month)
		{
			if(GUI.Button(new Rect(shopWid - 100 - 125*boxIndex, 30+top, 125, shopHei-30), Text.newShopText[7]+GetPrice(thing, 3)))
			{
				// The product id is the row key with a duration suffix, for example
				// "newgold1month".
				StartPurchase(thing+"1month");
			}
			boxIndex++;
		}
		if(week)
		{
			if(GUI.Button(new Rect(shopWid - 100 - 125*boxIndex, 30+top, 125, shopHei-30), Text.newShopText[8]+GetPrice(thing, 2)))
			{
				StartPurchase(thing+"1week");
			}
			boxIndex++;
		}
		if(day)
		{
			if(GUI.Button(new Rect(shopWid - 100 - 125*boxIndex, 30+top, 125, shopHei-30), Text.newShopText[9]+GetPrice(thing, 1)))
			{
				StartPurchase(thing+"1day");
			}
			boxIndex++;
			// The 8 hour option is offered only for rows with a day option but no week option.
			if(!week)
			{
				if(GUI.Button(new Rect(shopWid - 100 - 125*boxIndex, 30+top, 125, shopHei-30), Text.newShopText[10]+GetPrice(thing, 0)))
				{
					StartPurchase(thing+"8hours");
				}
				boxIndex++;
			}
		}
		
		GameCore.setFont(24);
                // The time bar fills whatever width is left of the buttons. After three buttons
                // that is shopWid-700.
                CurrentTimeBar(new Rect(175, top+ 30, shopWid-125*boxIndex-200, shopHei-30), expiryTime);
		if(tex == null)
		{
			// With no texture given, a pig picture with a small icon in its corner stands in.
			Gfx.inst.DrawPig(50, top, 100, shopHei, 8);
			GUI.DrawTexture(new Rect(50+100-32, top+shopHei-32, 32, 32), GameCore.inst.mainIcons[32]);
		}
		else
		{
			GUI.DrawTexture(new Rect(50, top, 100, shopHei), tex);
		}
		return top + shopHei;
	}
	
	/// <summary>
	/// Takes two row heights: description and pig in the first row, buttons and timer in the
	/// second.
	/// </summary>
	float DrawVipOption(float top, string description, long expiryTime)
	{
		GUI.skin.label.alignment = TextAnchor.MiddleLeft;
		int boxIndex = 1;
		// Without yellow diamond status, every button only sets mustBeYellowDiamond, and the whole
		// option is greyed.
		if(!UserPlayer.isYellowDiamond)
		{
			GameCore.setFont(18);
			GUI.Label(new Rect(150, top, shopWid-400, shopHei), description);
			GameCore.setFont(24);
			Gfx.inst.DrawPig(50, top, 100, shopHei*2, 11);
			GUI.color = Color.gray;
			top += shopHei;
			if(mustBeYellowDiamond)
			{
				GUI.Label(new Rect(shopWid - 200 - (400), top, 500, shopHei), TextCNY.VipRequiresYellowDiamond);
			}
			else
			{
				if(GUI.Button(new Rect(shopWid - 200 - 100*boxIndex, top, 200, shopHei), Text.newShopText[11]))
				{
					mustBeYellowDiamond = true;
				}
				// The permanent button is 200 wide, so boxIndex jumps by 2 to put the next
				// 100-wide button clear of it.
				boxIndex+=2;
				GameCore.setFont(18);
				if(GUI.Button(new Rect(shopWid - 100 - 100*boxIndex, top, 100, shopHei), Text.newShopText[7]+GetPrice("newvip", 3)))
				{
					mustBeYellowDiamond = true;
				}
				boxIndex++;
				if(GUI.Button(new Rect(shopWid - 100 - 100*boxIndex, top, 100, shopHei), Text.newShopText[8]+GetPrice("newvip", 2)))
				{
					mustBeYellowDiamond = true;
				}
				boxIndex++;
				if(GUI.Button(new Rect(shopWid - 100 - 100*boxIndex, top, 100, shopHei), Text.newShopText[9]+GetPrice("newvip", 1)))
				{
					mustBeYellowDiamond = true;
				}
			}
			boxIndex++;
			GUI.color = Color.white;
			GameCore.setFont(24);
			return top + shopHei;
		}
		else
		{
			GameCore.setFont(18);
			GUI.Label(new Rect(150, top, shopWid-400, shopHei), description);
			GameCore.setFont(24);
			Gfx.inst.DrawPig(50, top, 100, shopHei*2, 11);
			top += shopHei;
			boxIndex = 1;
			// With status, the permanent button sits at shopWid-300, then month, week and day at
			// shopWid-400, -500 and -600, which leaves the timer shopWid-800 wide.
			if(GUI.Button(new Rect(shopWid - 200 - 100*boxIndex, top, 200, shopHei), Text.newShopText[11]))
			{
				StartPurchase("newvippermanent");
			}
			boxIndex += 2;
			GameCore.setFont(18);
			if(GUI.Button(new Rect(shopWid - 100 - 100*boxIndex, top, 100, shopHei), Text.newShopText[7]+GetPrice("newvip", 3)))
			{
				StartPurchase("newvip1month");
			}
			boxIndex++;
			if(GUI.Button(new Rect(shopWid - 100 - 100*boxIndex, top, 100, shopHei), Text.newShopText[8]+GetPrice("newvip", 2)))
			{
				StartPurchase("newvip1week");
			}
			boxIndex++;
			if(GUI.Button(new Rect(shopWid - 100 - 100*boxIndex, top, 100, shopHei), Text.newShopText[9]+GetPrice("newvip", 1)))
			{
				StartPurchase("newvip1day");
			}
			boxIndex++;
			
			GameCore.setFont(24);
                CurrentTimeBar(new Rect(175, top, shopWid-200-100*boxIndex, shopHei), expiryTime);
			return top+shopHei;
		}
	}
	
	string GetPrice(string thing, int strength)
	{
                if (strength == 0)
                {
                        thing = thing + "8hrs";
                }
                if (strength == 1)
                {
                        thing = thing + "1day";
                }
                if (strength == 2)
                {
                        thing = thing + "1week";
                }
                if (strength == 3)
                {
                        thing = thing + "1month";
                }
                if (strength == 4)
                {
                        thing = thing + "permanent";
                }
                return "-";
	}
	
	/// <summary>
	/// While openPercentage is between 0 and 100 it rises by 100/30 per second, taking about 30
	/// seconds, and is held at 99. A value of 100 or more instead counts seconds and resets to 0
	/// once past 125.
	/// </summary>
	void Update()
	{
		open = true;	
		if(openPercentage > 0f)
		{
			if(openPercentage < 100)
			{
				openPercentage += Time.deltaTime * (100f/30f);
				if(openPercentage > 99) openPercentage = 99;
			}
			else
			{
				openPercentage += Time.deltaTime;
				if(openPercentage > 100+25) openPercentage = 0;
			}
		}
	}
	
	
	/// <summary>
	/// Static state set by the Setup overloads and read by OnGUI. buyMode 0 is the dark matter and
	/// exchange page, 1 is the boosts and VIP page.
	/// </summary>
	static string desc;
	static int buyMode = 0;
	
	/// <summary>
	/// cc and dmc are shortfalls, not prices: how many more credits or dark matter the player
	/// needs.
	/// </summary>
	static long cc;
	static int dmc;
	
	public static void Setup(long cashCost, int dmCost, string description)
	{
		// Example: a cost of 500 credits with 800 held gives -300, which is clamped to 0 below, so
		// no shortfall is shown.
		cc = cashCost - UserPlayer.Credits;
		dmc = dmCost - UserPlayer.DarkMatter;
		desc = description;
		
		if(cc<0) cc = 0;
		if(dmc<0) dmc = 0;
		
		buyMode = 0;
		purchaseState = PurchaseState.BEFORE;
	}
	
	/// <summary>
	/// Opens straight onto the boosts page with no shortfall message.
	/// </summary>
	public static void Setup()
	{
		cc = 0;
		dmc = 0;
		desc = "";
		buyMode = 1;
		purchaseState = PurchaseState.BEFORE;
		
	}
	
	public static void Setup(string d)
	{
		cc = 0;
		dmc = 0;
		desc = d;
		buyMode = 0;
		purchaseState = PurchaseState.BEFORE;
	}
	
	public static void GetStarterPack()
	{
		cc = 0;
		dmc = 0;
		desc = "";
		buyMode = 0;
		
		// Index 10 is the starter pack. Without loaded product details the popup stays on the shop
		// screen.
		if(availiableProducts != null && availiableProducts.Length>10 && availiableProducts[10] != null)	
		{
			purchaseState = PurchaseState.INPROCESS;
			GoogleIAB.purchaseProduct(availiableProducts[10].productId);
		}
		else
		{
			//Uhm, something went wrong, NOT SURE what we do here
			purchaseState = PurchaseState.BEFORE;
		}
	}
	
	/// <summary>
	/// The product id goes straight to the store without checking the loaded product table. The
	/// state waits for a billing callback to move it on.
	/// </summary>
	static void StartPurchase(string purchaseThing)
	{		
		purchaseState = PurchaseState.INPROCESS;
		GoogleIAB.purchaseProduct(purchaseThing);
	}
	
	/// <summary>
	/// fadeValue drives the overlay alpha from 0 towards 1, and guiPosition slides the box in from
	/// 1 (off screen) to 0.
	/// </summary>
	float fadeValue = 0;
	
	float guiPosition = 1;
	
	public void FixedUpdate()
	{
		// A fixed fraction per physics step gives an eased approach that slows near the target and
		// never quite reaches it.
		fadeValue = Mathf.Lerp(fadeValue, 1, 0.1f);
		guiPosition = Mathf.Lerp(guiPosition, 0, 0.25f);
	}
	
	/// <summary>
	/// Amount of dark matter chosen for exchange, kept between 1 and 2000 by OnGUI.
	/// </summary>
	int dmCount = 1;
	
	public long DmToCash(long dmCount) // $
	{
		// The cash per unit rises in steps of ten units because dmCount/10 is integer division.
		// For 25: a = 100+25*2*5 = 350, and b = 25*350 = 8750.
		long a = 100 + dmCount*(dmCount/10)*5;
		
		
		long b = dmCount*a;
		
		return b;
	}
	
	public void OnGUI()
	{
        // Everything is laid out in the original resolution and scaled by GameCore.guiScaling.
        GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, GameCore.guiScaling);
		
		GUI.depth = -2;
		GUI.skin = GameCore.inst.skin;
		
		
		// Full-screen yellow tint whose alpha follows fadeValue.
		GUI.color = new Color(1,1,0, fadeValue);
		GUI.DrawTexture(new Rect(0,0, GameCore.originalWidth, GameCore.originalHeight), GameCore.inst.mainIcons[25]);
		GUI.skin.label.normal.textColor = Color.white;
		
		GUI.color = Color.white;
		
		int w = 600, h = 440;
		if(buyMode == 1)
		{
			w = GameCore.originalWidth - 100;
			h = GameCore.originalHeight - 125;
		}
		
		int x = GameCore.originalWidth/2 - w/2;
		// y equals top - (top+h)*guiPosition. At guiPosition 1 the box sits exactly one height
		// above the screen, and at 0 it is centred in the height above the bottom 125 units.
		float y = (GameCore.originalHeight-125)/2 - h/2 - ((GameCore.originalHeight-125)/2-h/2+h)*guiPosition;
		
		GUI.Box(new Rect(x,y,w,h), "");
		GameCore.setFont(24);
		
		switch(purchaseState)
		{
			case PurchaseState.BEFORE:
			{
				if(buyMode==0)
				{
					GUI.Label(new Rect(x,y, w, 40), Text.shopWords[0]);
					
					GUI.skin.label.alignment = TextAnchor.MiddleCenter;
					if(dmc<0)
					{
						GUI.Label(new Rect(x, y+30, w, 60), desc);
					}
					else if(cc>0 && dmc>0)
					{
						// Picks shopWords[1] or [2] depending on whether desc ends in "s", then
						// shows the shortfall in credits, or in dark matter when only that is
						// short.
						GUI.Label(new Rect(x, y+30, w, 60), desc+(desc.EndsWith("s")?Text.shopWords[1]:Text.shopWords[2])+GameCore.inst.normaliseValue(cc)+Text.shopWords[3]);
					}
					else if(cc>0)
					{
						GUI.Label(new Rect(x, y+30, w, 60), desc+(desc.EndsWith("s")?Text.shopWords[1]:Text.shopWords[2])+GameCore.inst.normaliseValue(cc)+Text.shopWords[3]);
					}
					else if(dmc>0)
					{
						GUI.Label(new Rect(x, y+30, w, 60), desc+(desc.EndsWith("s")?Text.shopWords[1]:Text.shopWords[2])+GameCore.inst.normaliseValue(dmc)+Text.shopWords[4]);
					}
					
					
					y += 40;
					float x1 = x+50, x2 = x+300;
					// yy starts 75 below y and is shared by the pack list and the exchange panel.
					float yy = y-125;
					float h1 = 64;
					
					x1 += 100;
					yy += 200;
					
					x2 += 25;
					
					bool success = false;
					bool gotCustom = false;
					
					if(availiableProducts != null)
					{
						drawDM(ConfigurationClient.DM[0], x1, yy, 0);
						yy+=h1;
						drawDM(ConfigurationClient.DM[1], x1, yy, 1);
						yy+=h1;
						drawDM(ConfigurationClient.DM[2], x1, yy, 2);
						yy+=h1;
						drawDM(ConfigurationClient.DM[3], x1, yy, 3);
						yy+=h1;
						drawDM(ConfigurationClient.DM[4], x1, yy, 4);
						
						success = true;
						
						// Rewinds yy to the second pack row so that the exchange panel starts
						// level with it.
						yy-=h1*4;
					}
					else
					{
						success = true;
					}
					
					// In the editor a corner button reports the largest dark matter pack to the
					// server directly, skipping the store.
					if(Application.isEditor)
					{
						if(GUI.Button(new Rect(0,0,100,100), "DM5"))
						{
							GameCore.inst.networkView.RPC("android_VerifyTransactionDone", GameCore.inst.sendMode, "star_pigs_dark_matter_5");
						}
					}
					if(!success)
					{
						GUI.Label(new Rect(x+50, yy, 200, h1*5), "Dark Matter can only be purchased on enabled devices.");
					}
					
					h1 = h1/2;
					
					//Sized AFTER the above
					if(!gotCustom)
					{
					
								// The same price rule as DmToCash: cash per unit for the chosen
								// amount, and tnd is the total cash received.
								long price = 100 + dmCount*(dmCount/10)*5; 
							   
								long tnd = dmCount*price;
				
					
								
								GUI.skin.label.alignment = TextAnchor.MiddleCenter;
								GUI.Label(new Rect(x2, yy, 250, h1), Text.shopWords[6]);
								yy += h1;
								if(dmCount>1)
								{
									// Steps can take dmCount below 1, for example 50 minus 100.
									// The else branch pulls it back to 1 on the next frame.
									if(GUI.Button(new Rect(x2, yy, 75, 50), "-")) dmCount--;
									if(GUI.Button(new Rect(x2, yy+50, 75, 50), "--")) dmCount-=10;
									if(GUI.Button(new Rect(x2, yy+100, 75, 50), "---")) dmCount-=100;
								}
								else
								{
									GUI.Button(new Rect(x2, yy+50, 75, 50), "--", GUI.skin.customStyles[10]);
									GUI.Button(new Rect(x2, yy+100, 75, 50), "---", GUI.skin.customStyles[10]);
									GUI.Button(new Rect(x2, yy, 75, 50), "-", GUI.skin.customStyles[10]);
									// At 1 the minus buttons are drawn with a disabled style and
									// do nothing.
									dmCount = 1;
								}
								if(dmCount<2000)
								{
									if(GUI.Button(new Rect(x2+250-75, yy+100, 75, 50), "+++"))
									{
										// Below 100, "+++" jumps to exactly 100 rather than
										// adding, so 1 becomes 100. "++" works the same way at 10.
										if(dmCount<100) dmCount = 0;
										dmCount+=100;
									}
									if(GUI.Button(new Rect(x2+250-75, yy+50, 75, 50), "++"))
									{
										if(dmCount<10) dmCount = 0;
										dmCount+=10;
									}
									if(GUI.Button(new Rect(x2+250-75, yy, 75, 50), "+")) dmCount++;
								}
								else
								{
									GUI.Button(new Rect(x2+250-75, yy+50, 75, 50), "++", GUI.skin.customStyles[10]);
									GUI.Button(new Rect(x2+250-75, yy+100, 75, 50), "+++", GUI.skin.customStyles[10]);
									GUI.Button(new Rect(x2+250-75, yy, 75, 50), "+", GUI.skin.customStyles[10]);
									// A step past 2000 (for example 1950 + 100) is shown for one
									// frame and then clamped back to 2000 here.
									dmCount = 2000;
								}
								yy+=h1;
								GUI.DrawTexture(new Rect((x2+250/2-h1/2), yy-h1, h1, h1), GameCore.inst.darkMatterTex);
								GUI.Label(new Rect(x2, yy, 250, h1), dmCount+"");
								yy+=h1;
								GUI.Label(new Rect(x2, yy, 250, h1), "to");
								yy+=h1;
								yy+=h1;
								// Greyed when this amount would still not cover the credit
								// shortfall.
								if(cc>tnd) GUI.color = Color.gray;
								GUI.DrawTexture(new Rect((x2+250/2-h1/2), yy-h1, h1, h1), GameCore.inst.cashTex);
								GUI.Label(new Rect(x2, yy, 250, h1), GameCore.inst.normaliseValue(tnd)+"");
								yy+=h1;
								GUI.color = Color.white;
								GUI.Label(new Rect(x2, yy, 250, h1), Text.shopWords[7]);
								yy+=h1;
								GUI.Label(new Rect(x2, yy, 200, h1), "=");
								GUI.Label(new Rect(x2+125, yy, 125, h1), ""+GameCore.inst.normaliseValue(price));
								GUI.DrawTexture(new Rect(x2+100 -h1/2 - h1, yy, h1, h1), GameCore.inst.darkMatterTex);
								GUI.DrawTexture(new Rect(x2+100 -h1/2 + h1, yy, h1, h1), GameCore.inst.cashTex);
								yy+=h1;
								// The exchange is offered only when the player holds at least
								// dmCount dark matter. The amount is sent to the server, and the
								// popup closes at once.
								if(UserPlayer.DarkMatter >= dmCount)
								{
									if(GUI.Button(new Rect(x2+25, yy, 200, h1*3/2), Text.shopWords[11]))
									{
										UserPlayer.Record("ExchangeToCoins");
										GameCore.inst.networkView.RPC("AddCoins", GameCore.inst.sendMode, 1, dmCount);
										Destroy(gameObject);
										open = false;
									}
								}
								else
								{
									GUI.Button(new Rect(x2, yy, 250, h1*3/2), Text.shopWords[11], GUI.skin.customStyles[10]);
								}
					}
					
					
					if(GUI.Button(new Rect(100, GameCore.originalHeight-25-GameCore.baseBarHeight(), 100, 75), Text.shopWords[8]))
					{
						Destroy(gameObject);
						open = false;
						
					}
					
					if(GUI.Button(new Rect(GameCore.originalWidth-200, GameCore.originalHeight-25-GameCore.baseBarHeight(), 100, 75), Text.shopWords[10]))
					{
						buyMode = 1;
					}
				}
				else if(buyMode==1)
				{
					GUI.Label(new Rect(x,y, w, 40), Text.shopWords[0]);
					
					
					// Two columns of width w1 with an h1 gap, and three row heights h2 inside the
					// box under the title.
					float x1 = x+10, h1 = 25, w1 = (w-h1-20)/2, y1 = y+50, h2 = (h-60-h1*2)/3;
					
					//Draw
					if(availiableProducts != null)
					{
						// Ids 5, 6, 7 and 9 are the inventoryNames positions of the credit, XP,
						// upgrade speed and VIP products. VIP spans both columns.
						DrawSpecialPurchase(x1,		y1, 	w1,h2,	Text.purchaseNames[0], 5, UserPlayer.HasDailyCreditBoost, 	Text.purchaseNames[5], 10);
						DrawSpecialPurchase(x1+w1+h1,y1, 	w1,h2, 	Text.purchaseNames[1], 6, UserPlayer.HasDailyXPBoost, 	Text.purchaseNames[6], 8);
						DrawSpecialPurchase(x1,		y1+h2+h1, 	w1,h2, 	Text.purchaseNames[2], 7, UserPlayer.HasUpgradeTimerBoost, Text.purchaseNames[7], 7);
						DrawSpecialPurchase(x1,		y1+h2*2+h1*2,w1*2+h1,h2, 	Text.purchaseNames[4], 9, UserPlayer.IsVIP,			 	  Text.purchaseNames[9], 11);
					}
					else
					{
						// Without store product details, the full expanded shop with its own
						// product ids is drawn.
						DrawExpandedShop(x+10, y+10, w-20, h-20);
					}
					
					if(GUI.Button(new Rect(100, GameCore.originalHeight-25-GameCore.baseBarHeight(), 100, 75), Text.shopWords[8]))
					{
						Destroy(gameObject);
						open = false;
					}
					
					if(GUI.Button(new Rect(GameCore.originalWidth-200, GameCore.originalHeight-25-GameCore.baseBarHeight(), 100, 75), Text.shopWords[12]))
					{
						buyMode = 0;
					}
				}
				
			} break;
			
			case PurchaseState.BEFORE_CAN_CANCEL:
			{
				GUI.skin.label.alignment = TextAnchor.UpperCenter;
				// Both cancellable waiting states show animated dots and let the player return to
				// the shop. The store request itself is not cancelled here.
				GUI.Label(new Rect(x, y+60, w, 40), ddd(Text.COMM_WITH_STOREKIT));
			
				if(GUI.Button(new Rect(100, GameCore.originalHeight-25-GameCore.baseBarHeight(), 100, 75), Text.shopWords[13]))
                {
					purchaseState = PurchaseState.BEFORE;
				}
			} break;
			case PurchaseState.INPROCESS_CAN_CANCEL:
			{
				GUI.skin.label.alignment = TextAnchor.UpperCenter;
				GUI.Label(new Rect(x, y+60, w, 40), ddd(Text.COMM_WITH_STOREKIT));
			
				if(GUI.Button(new Rect(100, GameCore.originalHeight-25-GameCore.baseBarHeight(), 100, 75), Text.shopWords[13]))
                {
					purchaseState = PurchaseState.BEFORE;
				}
			} break;
			case PurchaseState.INPROCESS:
			{
				GUI.skin.label.alignment = TextAnchor.UpperCenter;
				GUI.Label(new Rect(x, y+60, w, 40), Text.COMM_WITH_STOREKIT); 
			} break;
			case PurchaseState.AWAITCONFIRM:
			{
				GUI.skin.label.alignment = TextAnchor.UpperCenter;
					GUI.color = Color.gray;
				GUI.Label(new Rect(x, y+60, w, 40), Text.COMM_WITH_STOREKIT);
					GUI.color = Color.white;
				GUI.Label(new Rect(x+20, y+100, w-40, 120), "Please wait while the galactic council aquires your new dark matter!");
			} break;
			
			// Reaching DONE by any path closes the popup on the next GUI pass.
			case PurchaseState.DONE:
			{	
                Debug.Log("Purchase completed - close");
				Destroy(gameObject);
				open = false;
			} break;
			
			case PurchaseState.ERROR:
			{
				GUI.skin.label.alignment = TextAnchor.UpperCenter;
                    GUI.color = Color.gray;
                GUI.Label(new Rect(x, y+60, w, 40), Text.COMM_WITH_STOREKIT);
                    GUI.color = Color.white;
                GUI.Label(new Rect(x+20, y+100, w-40, 120), Text.PURCHASE_CANCELLED);
				if(GUI.Button(new Rect(100, GameCore.originalHeight-25-GameCore.baseBarHeight(), 100, 75), Text.shopWords[13]))
                {
					purchaseState = PurchaseState.BEFORE;
				}
			} break;
		}
		
		if(url_params_from_server != string.Empty)
		{
			
		}
	}
	
	/// <summary>
	/// Adds one dot for each quarter of a second past, using the fractional part of Time.time. At
	/// 12.6 seconds two tests pass, giving two dots.
	/// </summary>
	string ddd( string tStr )
	{	//Multiple dots
		
		if((int)Time.time<Time.time-0.25f)
			tStr += ".";
		if((int)Time.time<Time.time-0.5f)
			tStr += ".";
		if((int)Time.time<Time.time-0.75f)
			tStr += ".";
		
		return tStr;
		
	}
	
	public void DrawSpecialPurchase(float x, float y, float w, float h, string name, int id, bool have, string desc, int pigImage)
	{
		// Draws nothing unless the store returned details for this product. An owned product shows
		// an inert box and the owned label instead of a buy button and price.
		if(availiableProducts != null && availiableProducts.Length>id && availiableProducts[id] != null)
		{
			GUI.skin.label.alignment = TextAnchor.MiddleCenter;
			
			int h1 = 48;
			
			float w1 = w/2;
			
			Rect rr = new Rect(x+w1-140, y+h-h1-32, 140, 32);
			
			if(have)
			{
				GUI.Box(new Rect(x,y, w1, h-h1), "");
			}
			else if(GUI.Button(new Rect(x,y, w1, h-h1), ""))
			{
				// Unlike the other buy buttons, this does not change purchaseState, so the popup
				// stays on the shop screen while the store works.
				GoogleIAB.purchaseProduct(availiableProducts[id].productId);
			}
			
			Gfx.inst.DrawPig(x+10, y+10, w1-20, h-20-h1, pigImage);
			
			if(have)
			{
				GUI.Label(rr, Text.shopWords[14]);
			}
			else
			{
				if(!Application.isEditor)
				{
					// The store price text is hidden in the editor.
					GUI.Label(rr, availiableProducts[id].price);
				}
			}
			GUI.Label(new Rect(x, y+h-h1, w, h1), name);
			
			GUI.Label(new Rect(x+w1, y, w-w1, h-h1), desc);
		}
	}
	
	public void drawDM(int q, float x, float y, int i)
	{
		if(availiableProducts != null && availiableProducts.Length>i && availiableProducts[i] != null)
		{
			// Greys a pack that holds less dark matter than the current shortfall.
			if(dmc > q)
			{
				GUI.color = Color.gray;
			}
			
			if(GUI.Button(new Rect(x-100, y-16, 250, 64), ""))
			{
				UserPlayer.Record("ViewDM"+(i+1));
				
				purchaseState = PurchaseState.INPROCESS;
				GoogleIAB.purchaseProduct(availiableProducts[i].productId);
			}
			
			string tnd = q+"";
			// Below level 10 the pack amount is shown with an "x2" mark. The value q itself is not
			// changed.
			if(UserPlayer.LEVEL<10) tnd += "x2";
			
			GUI.DrawTexture(new Rect(x,y, 32, 32), GameCore.inst.darkMatterTex);
			GUI.skin.label.alignment = TextAnchor.MiddleRight;
			GUI.Label(new Rect(x-100,y, 100, 32), tnd);
			GUI.skin.label.alignment = TextAnchor.MiddleLeft;
			GUI.Label(new Rect(x+32,y, 100, 32), availiableProducts[i].price);
			GUI.color = Color.white;
		}
	}
	
	 /// <summary>
	 /// Steps the state through INPROCESS and AWAITCONFIRM to DONE, two seconds apart, without
	 /// contacting the store.
	 /// </summary>
	 IEnumerator DoPurchase()
	{
		purchaseState = PurchaseState.INPROCESS;
		
		yield return new WaitForSeconds(2f);
		purchaseState = PurchaseState.AWAITCONFIRM;
		
		yield return new WaitForSeconds(2f);
		purchaseState = PurchaseState.DONE;
		
	}
}
