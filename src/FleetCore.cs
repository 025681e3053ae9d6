/*
 * Shows the player's fleet and card library as two scrolling IMGUI panels and moves cards between
 * them. Fleet and deck entries are packed integers: cardId*32 + (copies-1)*8 + style. The stack
 * field in bits 3-4 holds 0..3, meaning 1..4 copies. Start parses the saved fleet string and calls
 * refreshDeck, which subtracts fleet copies from the owned cards. OnGUI then redraws both panels
 * each frame; clicks go through takeFromDeck, addToFleet and addToDeck and write the result back
 * with SaveToString. Layout sizes from one frame (fleetWid, cardsHeight) set the scroll content
 * size for the next.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class FleetCore : uLink.MonoBehaviour {
	
	/// <summary>
	/// Holds a card name and its rectangle so DrawCardSet can draw every name after all cards, on
	/// top of them.
	/// </summary>
	class TextBox {
		public Rect box;
		public string text;
		
		public TextBox (Rect box, string text ) {
			this.box = box;
			this.text = text;
		}
	}
	
	TouchArea fleetArea;
	TouchArea cardsArea;
	
	public Camera cam;
	
	/// <summary>
	/// Packed entries, one per distinct card and style, each holding up to four copies.
	/// </summary>
	int[] fleet;
	/// <summary>
	/// Owned cards minus fleet copies. A negative entry -(id+8) marks a card and style whose copies
	/// are all in the fleet; it keeps the slot so addToDeck can bring it back.
	/// </summary>
	int[] deck;
	
	int fleethei;
	/// <summary>
	/// Content width of the fleet scroll view, measured by the last drawFleets call.
	/// </summary>
	int fleetWid;
	/// <summary>
	/// Content height of the card scroll view, measured by the last drawCards call.
	/// </summary>
	int cardsHeight;
				
	bool deleteMode;
	/// <summary>
	/// One flag per deck index, created when delete mode is entered; DrawCardSet indexes it by the
	/// position in the array it draws.
	/// </summary>
	bool[] cardsToDelete;
	
	bool showRatePopup;
	
	bool upgradeMode;
	/// <summary>
	/// Packed id of the card picked in upgrade mode, or -1 when none is picked.
	/// </summary>
	int selectedUpgrade = -1;
	
	bool showBuyButtons;
	
	bool allowFleetRemoval;
	
	/// <summary>
	/// Rebuilds deck from UserPlayer.cards, then takes stackField+1 copies for each fleet entry.
	/// fleet must already be filled, so Start calls this only after parsing. Example: fleet entry
	/// 179 (card 5, copies field 2, style 3) takes three copies of id 163.
	/// </summary>
	public void refreshDeck () {
		deck = new int[UserPlayer.cards.Length];
		for ( int i = 0; i < UserPlayer.cards.Length; i++ ) {
			deck[i] = UserPlayer.cards[i];
		}
		
		foreach ( int shipId in fleet ) {
			int cardId = shipId / 32;
			int stackField = (shipId / 8) & 3;
			int cardStyle = shipId & 7;
			
			// The stack field holds copies minus one, so the loop runs stackField+1 times.
			for ( int i = 0; i <= stackField; i++ ) {
				takeFromDeck( cardId, cardStyle );
			}
		}
	}
	
	/// <summary>
	/// Adds one copy of a card and style to the fleet and returns false when it can't. It first
	/// counts the copies in all entries and refuses once that total reaches UserPlayer.FleetSize.
	/// It then adds to a matching entry, or appends a new entry holding one copy.
	/// </summary>
	public bool addToFleet ( int cardId, int cardStyle ) {
		int id = cardId * 32 + cardStyle;
		// -25 is ~24, which clears bits 3 and 4, so the masked entry compares only card and style
		// and ignores the copy count.
		int mask = -25;
		
		
		int totalCardsInFleet =0;
		for ( int i = 0; i < fleet.Length; i++ ) {
			int stackField = (fleet[i] / 8) & 3;
			totalCardsInFleet += stackField+1;
		}
		
		if ( totalCardsInFleet >= UserPlayer.FleetSize ) {
			// When the fleet is full, the fleet view scrolls near its end, where the fleet-size
			// upgrade button is drawn.
			fleetArea.scrollPosition = new Vector2( fleetWid-200, 0 );
			return false;
		}
		
		for ( int i = 0; i < fleet.Length; i++ ) {
			if ( ((fleet[i]) & mask) == id ) {
				int stackField = (fleet[i] / 8) & 3;
				// An entry holds at most four copies (field 3). A full matching entry makes the
				// call fail instead of opening a second entry.
				if ( stackField < 3 ) {
					fleet[i] = id + ((stackField+1)*8);
					return true;
				}
				return false;
			}
		}
		
		// Grows the array by one; fleet is always sized exactly to its entries.
		int[] fleetCopy = new int[fleet.Length+1];
		for ( int i = 0; i < fleet.Length; i++ ) {
			fleetCopy[i] = fleet[i];
		}
		fleetCopy[fleet.Length] = id;
		fleet = fleetCopy;
		return true;
	}
	
	/// <summary>
	/// Returns one copy to the deck. A positive matching entry gains a copy if it has fewer than
	/// four. A negative (emptied) entry is reset to id, meaning one copy. If no entry matches, or
	/// the match is full, nothing changes.
	/// </summary>
	public void addToDeck ( int cardId, int cardStyle ) {
		int id = cardId * 32 + cardStyle;
		int mask = -25;
		for ( int i = 0; i < deck.Length; i++ ) {
			if ( deck[i] >= 0 ) {
				if ( ((deck[i]) & mask) == id ) {
					int stackField = (deck[i] / 8) & 3;
					if ( stackField < 3 ) {
						deck[i] = id + ((stackField+1)*8);
						return;
					}
				}
			} else {
				// Negating restores id+8, and the mask strips the 8, so exhausted entries still
				// match by card and style.
				if ( ((-deck[i]) & mask) == id ) {
					deck[i] = id;
					return;
				}
			}
		}
	}
	
	/// <summary>
	/// Removes one copy from the deck and reports success. With copies left it decrements the
	/// field. On the last copy it stores -(id+8) instead of deleting, so the deck keeps its length
	/// and order. Negative entries are skipped, so an exhausted card returns false. Example: 171
	/// (two copies of id 163) becomes 163, then -171.
	/// </summary>
	public bool takeFromDeck ( int cardId, int cardStyle ) {
		int id = cardId * 32 + cardStyle;
		int mask = -25;
		for ( int i = 0; i < deck.Length; i++ ) {
			if ( deck[i] >= 0 ) {
				if ( ((deck[i]) & mask) == id ) {
					int stackField = ((deck[i] >> 3) & 3);
					if ( stackField > 0 ) {
						deck[i] = id + ((stackField-1)*8);
						return true;
					} else {
						deck[i] = -(id + (1*8));
						return true;
					}
				}
			}
		}
		return false;
	}
	
	// Use this for initialization
	void Start () {
		fleet = new int[0];
		
		// The saved format is "count,id,id,...", written by SaveToString; the first number sizes
		// the array.
		String[] fleetStrings = UserPlayer.FLEET.Split( ',' );
		fleet = new int[int.Parse(fleetStrings[0])];
		
		for ( int i = 1; i < fleetStrings.Length; i++ ) {
			fleet[i-1] = int.Parse( fleetStrings[i] );
		}
					
		refreshDeck();
		
		// The fleet panel is 155 units high. The rectangles below repeat the layout OnGUI
		// computes, so the scroll areas match the drawn panels.
		int fleethei = 155;
		int navWid = GameCore.navigationBarWidth();
		int wid = GameCore.originalWidth - navWid;
		int top = 0;
		int hei = GameCore.originalHeight - top - GameCore.baseBarHeight();

		fleetArea = new TouchArea();
		cardsArea = new TouchArea();
		// The 40-unit offsets leave room for each panel's title row.
		fleetArea.scrollViewRect = new Rect( navWid + 8, top - 4 + 40, wid - 16, fleethei - 40 );
		cardsArea.scrollViewRect = new Rect( navWid + 10, top + fleethei + 40, wid - 5, hei - fleethei - 40 );
	}
	
	// Update is called once per frame
	void Update () {
		
		// Advances both scroll areas every frame, even while the buy popup is open.
		fleetArea.updateScroll( Time.deltaTime );
		cardsArea.updateScroll( Time.deltaTime );
		
		if ( BuyPopup.open ) {
			return;
		}
	}
	
	/// <summary>
	/// Writes the count and then every packed id, e.g. "2,163,179"; Start parses this same layout.
	/// </summary>
	public string SaveToString () {
		
		string str = "" + fleet.Length;
		
		foreach ( int id in fleet ) {
			str += "," + id;
		}
		
		return str;
	}
	
	/// <summary>
	/// Sums the copies over all entries; the tutorial checks in OnGUI use this total.
	/// </summary>
	public int cardsInFleet () {
		int totalCardsInFleet =0;
		for ( int i = 0; i < fleet.Length; i++ ) {
			int copies = ((fleet[i] >> 3) & 3) + 1;
			totalCardsInFleet += copies;
		}
		return totalCardsInFleet;
	}
	
	/// <summary>
	/// Draws the fleet panel with one slot per copy, so an entry with three copies takes three
	/// slots. Clicking a slot returns that copy to the deck and saves the fleet. When the fleet is
	/// full, the same row ends with the fleet-size upgrade button. The last x position is kept in
	/// fleetWid as the next frame's scroll width.
	/// </summary>
	public void drawFleets ( int left, int top, int wid, int hei, bool buttonsActive ) {
		GUI.Box( new Rect( left, top, wid, hei ), "", GUI.skin.box );
		
		GUI.skin.label.alignment = TextAnchor.MiddleCenter;
		GUI.Label( new Rect( left, top, wid, 40 ), Text.yourWarFleet );
		
		hei -= 40;
		top += 40;
		
		int xx = 0;
		int yy = 0;
		
		// Slots are square and clamped to 64..96. Example: wid 816 gives (816-16)/8 = 100, clamped
		// to 96.
		int slotWid = (wid - 16) / 8;
		if ( slotWid < 64 ) {
			slotWid = 64;
		}
		if ( slotWid > 96 ) {
			slotWid = 96;
		}
		int slotHei = slotWid;
		
		int minXpos = wid - 16 - slotWid;
		
		// Keeps the scroll content at least as wide as the visible panel minus one slot.
		if ( fleetWid < minXpos ) {
			fleetWid = minXpos;
		}
		
		fleetArea.viewRect = new Rect( 0, 0, fleetWid, hei - 32 );
		// Button clicks count only if the touch area reports no scrolling gesture and the caller
		// allows input.
		bool buttonsActive2 = fleetArea.start() && buttonsActive;
		
		int maxFleetSize = UserPlayer.FleetSizeRaw;
		int ourFleetSize = UserPlayer.FleetSize;
		int cardsInFleet = 0;
		for ( int i = 0; i < fleet.Length; i++ ) {
			int cardID = fleet[i] / 32;
			int stackSize = ((fleet[i] >> 3) & 3) + 1;
			int style = fleet[i] & 7;
			
			FleetComponentClient comp = FleetComponentClient.getComponent(cardID);
			
			for ( int j = 0; j < stackSize; j++ ) {
			
				cardsInFleet++;
				
				GUI.Box ( new Rect( xx, yy, slotWid, slotHei ), "", GUI.skin.customStyles[1] );
			
				GUI.DrawTexture( new Rect(xx+4,yy+4,slotWid-8,slotHei-8), Gfx.inst.cardTextures[cardID] );
				
				int cost = comp.costWithStyle( style, false );
				
				// Odd styles carry the weapon icon; styles 6 and 7 carry the defense icon.
				bool hasWeapon = (style == 1) || (style == 3) || (style == 5) || (style == 7);
				bool hasDefense = (style == 6) || (style == 7);
				
				// Badge by style: 0-1 use texture 2, 2-3 use 3, 4-6 use 4, 7 uses 5.
				int tex = 2;
				
				if ( style >= 2 ) {
					tex = 3;
				}
				if ( style >= 4 ) {
					tex = 4;
				}
				if ( style >= 7 ) {
					tex = 5;
				}
				GUI.DrawTexture( new Rect( xx, yy, 40, 40 ), Gfx.inst.extraCardTex[tex] );
				
				GUI.skin.label.alignment = TextAnchor.MiddleCenter;
				GameCore.setFont(18);
				GUI.Label( new Rect( xx, yy, 40, 40 ), "" + cost );
				GameCore.setFont(24);
				if ( hasWeapon ) {
					GUI.DrawTexture( new Rect( xx, yy+32, 16, 16 ), Gfx.inst.extraCardTex[0] );
				}
				
				if ( hasDefense ) {
					GUI.DrawTexture( new Rect( xx, yy+48, 16, 16 ), Gfx.inst.extraCardTex[1] );
				}
				
				
				// GUI.Button comes first in the condition so the button is created every frame;
				// the other checks only gate the click.
				if ( GUI.Button ( new Rect( xx, yy, slotWid, slotHei ), new GUIContent(), new GUIStyle() ) && buttonsActive2 && allowFleetRemoval ) {
					Gfx.inst.SelectCard();
					
					if ( stackSize > 1 ) {
						// Rebuilds the entry with one copy fewer: a field of stackSize-1 becomes
						// stackSize-2.
						fleet[i] = cardID * 32 + (stackSize-2)*8 + style;
					} else {
						// Removes the last copy by copying every other entry into a new array one
						// shorter.
						int[] newFleet = new int[fleet.Length-1];
						for ( int k = 0; k < fleet.Length; k++ ) {
							if ( k < i ) {
								newFleet[k] = fleet[k];
							} else
							if ( k > i ) {
								newFleet[k-1] = fleet[k];
							}
						}
						fleet = newFleet;
					}
					addToDeck( cardID, style );
					// Persists the fleet right away after each removal.
					UserPlayer.FLEET = SaveToString();
				}
				
				xx += slotWid;
				
			}
		}
		fleetWid = xx;
		
		// Upgrade Fleet
		{
			// Check for fleet-size upgrade
			int[] fleetLevels = new int[]{ 9, 19, 29, 39, 49 };
			// The upgrade button shows only when the fleet is full and FleetSizeRaw is below 5.
			// The level needed comes from fleetLevels[FleetSizeRaw]; for example, raw 2 needs
			// LEVEL 29.
			if ( cardsInFleet >= ourFleetSize ) {
				if ( maxFleetSize < 5 ) {
					if ( UserPlayer.LEVEL >= fleetLevels[maxFleetSize] ) {
						// Dark matter is spent only when the click is accepted and input is
						// active, because && stops at the first false term.
						if ( GUI.Button ( new Rect( xx, yy, slotWid*5/2, slotHei-10 ), Text.titleText[19] +"\n" ) && buttonsActive2 && GameCore.spendDarkMatter( 5, Text.fleetSize[0] ) ) {
							
							UserPlayer.Record( "ExpandFleet" );
							
							Gfx.inst.SpeedUp();
							// Sends the current raw level to the server; this code does not change
							// the fleet size.
							GameCore.inst.networkView.RPC ( "UpgradeLevel", GameCore.inst.sendMode, ServerUpgradeHandler.FLEET_SIZE, maxFleetSize );
						}
						GUI.Label( new Rect( xx+10, yy+slotHei-42, 30, 30 ), "5" );
						GUI.Label( new Rect( xx+35, yy+slotHei-42, 30, 30 ), GameCore.inst.mainIcons[13] );
					} else {
						GUI.Label( new Rect( xx, yy, slotWid*5/2, slotHei-10 ), Text.titleText[19] +""+Text.fleetSize[1]+""+fleetLevels[maxFleetSize]+""+Text.fleetSize[2], GUI.skin.customStyles[10] );
					}
					
					xx += slotWid*5/2;
					fleetWid += slotWid*5/2;
				}
			}
		}					
		
		fleetArea.end();
		// The copies/limit counter appears once the fleet is full or the player has reached level
		// 5.
		if ( cardsInFleet >= ourFleetSize || UserPlayer.LEVEL >= 5 ) {
			GUI.Label( new Rect( GameCore.originalWidth - 110, 0, 100, 40 ), "("+cardsInFleet+"/"+ourFleetSize+")" );
		}
		
	}
	
	/// <summary>
	/// Draws the entries of the given array as a grid, starting at x,y. After each card it wraps to
	/// a new row once x passes maxWid. The final position comes back through xx,yy so callers can
	/// continue below. A click does one of three things by mode: picks an upgrade target, toggles
	/// deletion, or moves a copy into the fleet.
	/// </summary>
	public void DrawCardSet ( int[] deck, int x, int y, int w, int h, int maxWid, bool active, out int xx, out int yy ) {
		List<TextBox> texts = new List<TextBox>();
		bool showTutorialHighlights = false;
		if ( TutorialRenderer.tutorialState == 17 ) {
			// During tutorial step 17 the highlight is on while the sine is positive, so it blinks
			// about every half second.
			if ( Mathf.Sin(Time.timeSinceLevelLoad * 12) > 0 ) {
				showTutorialHighlights = true;
			}
		}
		for ( int i = 0; i < deck.Length; i++ ) {
			int shipId = deck[i];
			bool negative = false;
			if ( shipId < 0 ) {
				shipId = -shipId;
				negative = true;
			}
			int cardID = shipId / 32;
			int stackSize = ((shipId / 8) & 3)+1;
			int style = shipId & 7;
			
			// Upgrade mode leaves out style 7 cards, exhausted entries and components with no
			// ships.
			if ( upgradeMode ) {
				if ( style == 7 ) {
					continue;
				}
			}
			
			if ( upgradeMode ) {
				if ( negative ) {
					continue;
				}
			}
			
			FleetComponentClient comp = FleetComponentClient.getComponent(cardID);
			if ( comp == null ) {
				continue;
			}
			if ( upgradeMode ) {
				if ( comp.numShips() == 0 ) {
					continue;
				}
			}
			
			bool locked = false;
			if ( !upgradeMode ) {
				// Outside upgrade mode, a card is locked if its chassis isn't unlocked or its
				// level is above the player's.
				if ( comp.primaryChassis >= 0 ) {
					if ( !UserPlayer.CHASSIS[comp.primaryChassis] ) {
						locked = true;
					}
				}
				if ( comp.componentLevel > UserPlayer.LEVEL ) {
					locked = true;
				}
			}
			
			Rect myRect = new Rect( x, y, w, h);
			
			bool deletable = deleteMode;
			if ( style == 7 ) {
				deletable = false;
			}
			// A card can't be marked for deletion while any fleet entry has the same card and
			// style.
			if ( deletable ) {
				for ( int j = 0; j < fleet.Length; j++ ) {
					if ( cardID == fleet[j] / 32 && style == (fleet[j] & 7) ) {
						deletable = false;
						break;
					}
				}
			}
					
			if ( !upgradeMode ) {
				if ( negative || locked ) {
					GUI.color = Color.gray;
				}
			}
			
			// The selected upgrade shows its style two steps higher, capped at 7, so the cost and
			// badge preview the result.
			if ( upgradeMode && shipId == selectedUpgrade ) {
				GUI.color = Color.yellow;
				style += 2;
				if ( style > 7 ) {
					style = 7;
				}
			}
			
			if ( showTutorialHighlights && !negative ) {
				GUI.color = Color.yellow;
			}
			
			GUI.Box( myRect, "", GUI.skin.customStyles[1] );
			
			GUI.DrawTexture( new Rect(x+4,y+4,w-8,w-8), Gfx.inst.cardTextures[cardID] );
			GUI.color = Color.white;
			
			// The name rectangle starts h-w above the image bottom and is 2*(h-w) tall. For w 96,
			// h 128 it is at y+64, 64 high.
			texts.Add( new TextBox( new Rect( x+4, y+w-(h-w), w-8, (h-w)*2 ), comp.componentName ) );
			
			int cost = comp.costWithStyle( style, false );
			
			bool hasWeapon = (style == 1) || (style == 3) || (style == 5) || (style == 7);
			bool hasDefense = (style == 6) || (style == 7);
			
			int tex = 2;
			
			if ( style >= 2 ) {
				tex = 3;
			}
			if ( style >= 4 ) {
				tex = 4;
			}
			if ( style >= 7 ) {
				tex = 5;
			}
			GUI.DrawTexture( new Rect( x, y, 40, 40 ), Gfx.inst.extraCardTex[tex] );
			
			GUI.skin.label.alignment = TextAnchor.MiddleCenter;
			GameCore.setFont(18);
			GUI.Label( new Rect( x, y, 40, 40 ), ""+cost );
			if ( hasWeapon ) {
				GUI.DrawTexture( new Rect( x+w-32, y, 32, 32 ), Gfx.inst.extraCardTex[0] );
			}
			
			if ( hasDefense ) {
				GUI.DrawTexture( new Rect( x+w-32, y+h-32, 32, 32 ), Gfx.inst.extraCardTex[1] );
			}
			
			if ( locked ) {
				GUI.DrawTexture( new Rect( x+w/2-24, y+h/2-24, 48, 48 ), GameCore.inst.mainIcons[12] );
			}
			
			if ( stackSize > 1 && !negative ) {
				GUI.Label( new Rect( x+8, y+32, 64, 32 ), "x"+stackSize );
			}
			
			if ( upgradeMode ) {
				if ( GUI.Button( myRect, GUIContent.none, GUIStyle.none ) && active ) {
					selectedUpgrade = shipId;
				}
			} else
			if ( deleteMode ) {
				
				if ( deletable ) {
				
				
					// cardsToDelete[i] refers to position i of the array passed in, so it only
					// lines up with the deck array it was sized from.
					if ( cardsToDelete[i] ) {
						GUI.color = Color.red;
						GUI.Button( new Rect( x+w-32, y, 32, 32 ), "X" );
						GUI.color = Color.white;
					}
					if ( GUI.Button( new Rect( x, y, w, h ), GUIContent.none, GUIStyle.none ) && active ) {
						Gfx.inst.UnequipModule();
						cardsToDelete[i] = !cardsToDelete[i];
					}
				}
			} else {
				// takeFromDeck runs only after a real click. If addToFleet then refuses (fleet
				// full or entry at four copies), the copy goes back, so the deck is unchanged.
				if ( GUI.Button( new Rect( x, y, w, h ), GUIContent.none, GUIStyle.none ) && active && takeFromDeck( cardID, style ) ) {
					if ( !addToFleet(cardID, style) ) {
						addToDeck( cardID, style );
					} else {
						Gfx.inst.SelectCard();
						GameCore.inst.ClearNewCards();
						UserPlayer.FLEET = SaveToString();
					}
				}	
			}
					
				
			x += w;
			// Wrapping happens after advancing, so a card may still start at any x up to maxWid.
			if ( x > maxWid ) {
				x = 0;
				y += h;
			}
		}
		GameCore.setFont(8);
		GUI.skin.label.alignment = TextAnchor.MiddleCenter;
		// Names are drawn in a second pass with the small font so they sit above all card
		// graphics.
		foreach ( TextBox nameBox in texts ) {
			GUI.Label( nameBox.box, nameBox.text );
		}
		
		xx = x;
		yy = y;
	}
	
	/// <summary>
	/// Draws the library panel. A header row depends on the mode: upgrade confirmation, delete
	/// confirm/cancel, full-library options, or free, token and purchase buttons. Below it come the
	/// pending new cards and bonus card if any, otherwise the deck. The final y is stored in
	/// cardsHeight as the next frame's scroll height.
	/// </summary>
	public void drawCards ( int left, int top, int wid, int hei, bool buttonsActive ) {
		GUI.Box( new Rect( left, top, wid, hei ), "", GUI.skin.box );
		
		left += 10;
		wid -= 5;
				
		GUI.skin.label.alignment = TextAnchor.MiddleCenter;
		GUI.Label( new Rect( left, top, wid, 40 ), Text.dataBanksText[0] );
		
		hei -= 40;
		top += 40;
		
		int xx = 0;
		int yy = 0;
		
		int slotWid = (wid - 37) / 8;
		if ( slotWid < 64 ) {
			slotWid = 64;
		}
		if ( slotWid > 96 ) {
			slotWid = 96;
		}
		// Library slots are 4:3 portrait, e.g. 96 wide by 128 high.
		int slotHei = slotWid*4/3;
		
		int minXpos = wid - 16 - slotWid;
				
		int maxCardsInDeck = UserPlayer.MaxCards;
		
		cardsArea.viewRect = new Rect( -5, 0, wid-37, cardsHeight );
		bool buttonsActive2 = cardsArea.start() && buttonsActive;
		
		xx = 0;
		yy = 0;
		
		int whichCost = slotWid*3/2;
		
		if ( upgradeMode ) {
			if ( selectedUpgrade == -1 ) {
				GUI.Label( new Rect( xx, yy, minXpos, 50 ), Text.dataBanksText[5] );
			} else {
				string upgradeStr = FleetComponentClient.getComponentLongName( selectedUpgrade );
				if ( GUI.Button( new Rect( xx, yy, minXpos, 50 ), Text.dataBanksText[6] + upgradeStr + Text.dataBanksText[7] ) ) {
					Gfx.inst.SpeedUp();
					// Sends the whole packed id of the chosen card and leaves upgrade mode.
					GameCore.inst.networkView.RPC( "UseUpgradeToken", GameCore.inst.sendMode, selectedUpgrade );
					upgradeMode = false;
					UserPlayer.RemoveUpgradeToken();
				}
			}
			yy += 50;
			
			DrawCardSet( deck, xx, yy, slotWid, slotHei, minXpos, buttonsActive2 && buttonsActive, out xx, out yy );
			
			// If the last row was partly filled, moves down a full row.
			if ( xx > 0 ) {
				xx = 0;
				yy += slotHei;
			}

			yy += 60;
		} else {
			if ( deleteMode ) {
				if ( GUI.Button( new Rect( xx+minXpos-300, yy, 150, slotHei ), Text.buttonText[28] ) && buttonsActive2 ) {
					Gfx.inst.SpeedDown();

					// Indices go out highest first. Any index-based removal on the receiving side
					// then leaves the lower indices still to be sent in place.
					for ( int i = deck.Length-1; i >= 0; i-- ) {
						if ( cardsToDelete[i] ) {
							GameCore.inst.networkView.RPC( "UpgradeItem", GameCore.inst.sendMode, ServerUpgradeHandler.DELETE_FROM_LIB, i, 0, 0 );
						}
					}
					deleteMode = false;
					
				}
				if ( GUI.Button( new Rect( xx+minXpos-150, yy, 150, slotHei ), Text.buttonText[29] ) && buttonsActive2 ) {
					Gfx.inst.UnequipModule();
					deleteMode = false;
				}
				yy += slotHei;
			} else {
				
				// When the library is full and no new cards are waiting, the row offers a library
				// expansion and delete mode instead of card purchases.
				if ( deck.Length >= maxCardsInDeck ) {
					if ( GameCore.inst.getNewCards () == null ) {
						GUI.Label( new Rect( xx, yy, minXpos-300, slotHei ), Text.buttonText[30] );
						if ( UserPlayer.MaxCardsRaw < 10 ) {
							// Expansion price is indexed by MaxCardsRaw; for example, raw 6 costs
							// 10.
							int[] cardUpgradePrices = new int[] { 5, 5, 5, 5, 5, 10, 10, 15, 15, 20 };
							if ( GUI.Button( new Rect( xx+minXpos-150, yy, 150, slotHei ), Text.dataBanksText[8] ) && buttonsActive2 ) {

								UserPlayer.Record( "ExpandLibrary" );
								
								
								if ( GameCore.spendDarkMatter( cardUpgradePrices[UserPlayer.MaxCardsRaw], Text.dataBanksText[9] ) ) {
									Gfx.inst.SpeedUp();
									GameCore.inst.networkView.RPC ( "UpgradeLevel", GameCore.inst.sendMode, ServerUpgradeHandler.LIBRARY_SIZE, UserPlayer.MaxCardsRaw );
								}
								
							}
							GUI.Label( new Rect( slotWid+minXpos-150-10, yy+slotHei-42, 30, 30 ), cardUpgradePrices[UserPlayer.MaxCardsRaw]+"" );
							GUI.Label( new Rect( slotWid+minXpos-150-35, yy+slotHei-42, 30, 30 ), GameCore.inst.mainIcons[13] );
						}
						if ( GUI.Button( new Rect( xx+minXpos-300, yy, 150, slotHei ), Text.dataBanksText[10] ) && buttonsActive2 ) {
							Gfx.inst.UnequipModule();
							deleteMode = true;
							// Starts with nothing marked; the flags line up with the current deck
							// indices.
							cardsToDelete = new bool[deck.Length];
						}
						yy += slotHei;
					}
				} else {

					if ( UserPlayer.HasUpgradeToken ) {
						showBuyButtons = false;
						if ( GUI.Button( new Rect( xx, yy, whichCost, slotHei ), Text.dataBanksText[11] ) && buttonsActive2 ) {
							upgradeMode = true;
						}
						xx += whichCost+slotWid/8;
					} else
					if ( !UserPlayer.GotFreeStuff ) {
							
						// Before three daily victories, three pips show progress; each lit pip is
						// one victory. At three, the claim button replaces them.
						if ( UserPlayer.DailyVictories < 3 ) {
							GameCore.setFont(18);
							GUI.Label ( new Rect( xx, yy, whichCost, slotHei-whichCost/3), Text.buttonText[31] );
							GUI.color = UserPlayer.DailyVictories >= 1 ? Color.cyan : Color.white;
							GUI.DrawTextureWithTexCoords ( new Rect( xx+whichCost/10,yy+slotHei-whichCost/3,whichCost/5,whichCost/6), Gfx.inst.healthBarsTex, new Rect( 0, 0, 0.5f, 0.25f ) );
							GUI.color = UserPlayer.DailyVictories >= 2 ? Color.cyan : Color.white;
							GUI.DrawTextureWithTexCoords ( new Rect( xx+whichCost*4/10,yy+slotHei-whichCost/3,whichCost/5,whichCost/6), Gfx.inst.healthBarsTex, new Rect( 0, 0, 0.5f, 0.25f ) );
							GUI.color = UserPlayer.DailyVictories >= 3 ? Color.cyan : Color.white;
							GUI.DrawTextureWithTexCoords ( new Rect( xx+whichCost*7/10,yy+slotHei-whichCost/3,whichCost/5,whichCost/6), Gfx.inst.healthBarsTex, new Rect( 0, 0, 0.5f, 0.25f ) );
							GUI.color = Color.white;
							GameCore.setFont(24);
						} else 
						if ( GUI.Button ( new Rect( xx, yy, whichCost, slotHei ), Text.buttonText[32] ) && buttonsActive2 ) {
							Gfx.inst.SpeedUp();
							
							
							// Marks the free cards as claimed and clears the saved victory count
							// before asking the server for cards (request 0).
							UserPlayer.GotFreeStuff = true;
							PlayerPrefs.SetInt( "Victories", 0 );
							PlayerPrefs.SetString( "Retaliation", "" );
							PlayerPrefs.Save();
							
							if ( GameCore.canRateApp && UserPlayer.LEVEL >= 5 ) {
								showRatePopup = true;
							}

							GameCore.inst.networkView.RPC( "GetMoreCards", GameCore.SendMode, 0 );
						}
						xx += whichCost+slotWid/8;
					} else {		
						GameCore.setFont(18);
						GUI.Label ( new Rect( xx, yy, whichCost, slotHei ), Text.buttonText[33] );
						GameCore.setFont(24);
						
						xx += whichCost+slotWid/8;
					}	
					// When buy buttons are hidden, a greyed button is drawn in their place and its
					// click is ignored.
					if ( !showBuyButtons ) {
						GUI.Button ( new Rect( xx, yy, whichCost, slotHei ), Text.dataBanksText[12], GUI.skin.customStyles[10] );
						GUI.skin.label.alignment = TextAnchor.MiddleRight;
						GUI.Label( new Rect( xx+10, yy+slotHei-32, 30, 30 ), "5" );
						GUI.Label( new Rect( xx+35, yy+slotHei-32, 30, 30 ), GameCore.inst.mainIcons[13] );
						xx += whichCost+slotWid/8;
					} else {
						
						// Purchase tiers 1 to 4 cost 5, 10, 15 and 20 dark matter. Tiers 2 to 4
						// unlock at levels 25, 35 and 45.
						if ( GUI.Button ( new Rect( xx, yy, whichCost, slotHei ), Text.dataBanksText[14] ) && buttonsActive2 && GameCore.spendDarkMatter( 5, Text.dataBanksText[15] ) ) {
							UserPlayer.Record( "BuyCards-5" );
							Gfx.inst.SpeedUp();
							GameCore.inst.networkView.RPC( "GetMoreCards", GameCore.SendMode, 1 );
						}
						GUI.skin.label.alignment = TextAnchor.MiddleRight;
						GUI.Label( new Rect( xx+10, yy+slotHei-32, 30, 30 ), "5" );
						GUI.Label( new Rect( xx+35, yy+slotHei-32, 30, 30 ), GameCore.inst.mainIcons[13] );
						xx += whichCost+slotWid/8;
						if ( UserPlayer.LEVEL >= 25 ) {
							if ( GUI.Button ( new Rect( xx, yy, whichCost, slotHei ), Text.dataBanksText[16] ) && buttonsActive2 && GameCore.spendDarkMatter( 10, Text.dataBanksText[17] ) ) {
								UserPlayer.Record( "BuyCards-10" );
								Gfx.inst.SpeedUp();
								GameCore.inst.networkView.RPC( "GetMoreCards", GameCore.inst.sendMode, 2 );
							}
							GUI.Label( new Rect( xx+10, yy+slotHei-32, 30, 30 ), "10" );
							GUI.Label( new Rect( xx+35, yy+slotHei-32, 30, 30 ), GameCore.inst.mainIcons[13] );
							xx += whichCost+slotWid/8;
						}
						if ( UserPlayer.LEVEL >= 35 ) {
							if ( GUI.Button ( new Rect( xx, yy, whichCost, slotHei ), Text.dataBanksText[18] ) && buttonsActive2 && GameCore.spendDarkMatter( 15, Text.dataBanksText[19] ) ) {
								UserPlayer.Record( "BuyCards-15" );
								Gfx.inst.SpeedUp();
								GameCore.inst.networkView.RPC( "GetMoreCards", GameCore.inst.sendMode, 3 );
							}
							GUI.Label( new Rect( xx+10, yy+slotHei-32, 30, 30 ), "15" );
							GUI.Label( new Rect( xx+35, yy+slotHei-32, 30, 30 ), GameCore.inst.mainIcons[13] );
							xx += whichCost+slotWid/8;
						}
						if ( UserPlayer.LEVEL >= 45 ) {
							if ( GUI.Button ( new Rect( xx, yy, whichCost, slotHei ), Text.dataBanksText[20] ) && buttonsActive2 && GameCore.spendDarkMatter( 20, Text.dataBanksText[21] ) ) {
								UserPlayer.Record( "BuyCards-20" );
								Gfx.inst.SpeedUp();
								GameCore.inst.networkView.RPC( "GetMoreCards", GameCore.inst.sendMode, 4 );
							}
							GUI.Label( new Rect( xx+10, yy+slotHei-32, 30, 30 ), "20" );
							GUI.Label( new Rect( xx+35, yy+slotHei-32, 30, 30 ), GameCore.inst.mainIcons[13] );
							xx += whichCost+slotWid/8;
						}
						
					}	
				}
			}
			
			if ( xx > 0 ) {
				xx = 0;
				yy += slotHei;
			}
			
			// Pending new cards replace the deck view until they are cleared. Clicks on them go
			// through DrawCardSet, which moves them into the fleet.
			if ( !upgradeMode && GameCore.inst.getNewCards() != null ) {
				GUI.skin.label.alignment = TextAnchor.MiddleLeft;
				GUI.Label ( new Rect( 10, yy, wid-10, 32 ), Text.dataBanksText[22] );
				yy += 32;
				
				Gfx.inst.DrawPig ( xx, yy, slotWid, slotHei, 1 );
				
				bool newCardsActive = buttonsActive;

				// While a bonus card is offered, the new cards can't be clicked.
				if ( GameCore.inst.getBonusCard() != -1 ) {
					newCardsActive = false;
				}
				
				DrawCardSet( GameCore.inst.getNewCards().ToArray(), xx+slotWid, yy, slotWid, slotHei, minXpos, newCardsActive, out xx, out yy );
		
				if ( xx > 0 ) {
					xx = 0;
					yy += slotHei;
				}
				yy += 10;
				
				GameCore.setFont( 24 );
				
				if ( GameCore.inst.getBonusCard() != -1 ) {
					GUI.color = Color.yellow;
					GUI.Label ( new Rect( 20+10*Mathf.Sin(Time.timeSinceLevelLoad), yy, wid-10, 32 ), Text.dataBanksText[23] );
					GUI.color = Color.white;
					yy += 32;
					
					int[] one = new int[1];
					one[0] = GameCore.inst.getBonusCard();
					
					Gfx.inst.DrawPig ( xx, yy, slotWid, slotHei, 10 );
					
					// The bonus card is drawn with input off; it can only be taken through the buy
					// button below.
					DrawCardSet ( one, xx+slotWid, yy, slotWid, slotHei, minXpos, false, out xx, out yy );
					yy += 20;
					
					GameCore.setFont( 24 );
					
					if ( deleteMode || GUI.Button ( new Rect( xx+200, yy, 150, 75 ), Text.dataBanksText[24] ) ) {
						// Buying the bonus card costs 1 dark matter. Pending new cards are cleared
						// only if the spend succeeds.
						if ( GameCore.spendDarkMatter( 1, Text.dataBanksText[25] ) ) {
							UserPlayer.Record( "BonusCard-1" );
							GameCore.inst.networkView.RPC( "BuyBonusCard", GameCore.inst.sendMode, GameCore.inst.getBonusCard() );
							GameCore.inst.ClearNewCards();
							
						}
					}
					GUI.DrawTexture ( new Rect( xx+200+55-15, yy+75-32-15, 32, 32 ), GameCore.inst.darkMatterTex );
					if ( deleteMode || GUI.Button ( new Rect( xx+400, yy, 150, 75 ), Text.dataBanksText[26] ) ) {
						Gfx.inst.UnequipModule();
						GameCore.inst.ClearNewCards();
					}
					yy += 85;
					
					yy += slotHei-20;
				} else {
					if ( deleteMode || GUI.Button ( new Rect( xx+100, yy, 150, 75 ), Text.dataBanksText[27] ) ) {
						Gfx.inst.UnequipModule();
						GameCore.inst.ClearNewCards();
					}
					yy += 85;
				}
			} else {
			
				DrawCardSet( deck, xx, yy, slotWid, slotHei, minXpos, buttonsActive2 && buttonsActive, out xx, out yy );
				
				if ( xx > 0 ) {
					xx = 0;
					yy += slotHei;
				}
				
				GUI.skin.label.alignment = TextAnchor.MiddleCenter;
				// The count line shows when the cap is over 50, or the deck is within 25 of it,
				// and the deck isn't full. Example: cap 40, deck 20 shows "20/40".
				if ( maxCardsInDeck > 50 || deck.Length > maxCardsInDeck-25 ) {
					if ( deck.Length < maxCardsInDeck ) {
						GUI.Label( new Rect( 0, yy, wid, 32 ), Text.dataBanksText[28] +deck.Length+"/"+maxCardsInDeck );
						yy += 32;
					}
				}
			}
		}
		
		cardsArea.end();
		// Stored for the next frame's viewRect height.
		cardsHeight = yy;
	}
	
	void OnGUI () {
		// Scales the fixed design resolution (originalWidth by originalHeight) to the screen, so
		// all layout numbers are in design units.
		GUI.matrix = Matrix4x4.TRS( Vector3.zero, Quaternion.identity, GameCore.guiScaling );
		
		GUI.color = Color.white;
		GUI.DrawTexture( new Rect(0, 0, GameCore.originalWidth, GameCore.originalHeight ), GameCore.inst.mainIcons[25] );
		
		// Both flags reset every frame and are cleared again below by tutorial steps that must
		// limit what the player can do.
		showBuyButtons = true;
		allowFleetRemoval=true;
		if ( TutorialRenderer.tutorialState == 16 ) {
			showBuyButtons = false;
			TutorialRenderer.setTutorial( 4, 0, Text.tutorialText[55], true );
		} else
		if ( TutorialRenderer.tutorialState == 17 ) {
			showBuyButtons = false;
			TutorialRenderer.setTutorial( 4, 0, Text.tutorialText[56] );
			// Step 17 ends once the fleet holds five copies; step 31 ends once it holds nine.
			if ( cardsInFleet() >= 5 ) {
				TutorialRenderer.clearTutorial();
			}
		}
		
		if ( TutorialRenderer.tutorialState == 18 ) {
			showBuyButtons = false;
			allowFleetRemoval=false;
			TutorialRenderer.setTutorial( 10, 0, Text.tutorialText[57] );
		} 
		
		if ( TutorialRenderer.tutorialState == 31 ) {
			showBuyButtons = false;
			TutorialRenderer.setTutorial( 4, 0, Text.tutorialText[58] );
			if ( cardsInFleet() >= 9 ) {
				TutorialRenderer.clearTutorial();
			}
		}
		
		if ( TutorialRenderer.tutorialState == 32 ) {
			showBuyButtons = false;
			allowFleetRemoval=false;
			TutorialRenderer.setTutorial( 2, 0, Text.tutorialText[59] );
		}
		
		if ( TutorialRenderer.tutorialState == 35 ) {
			TutorialRenderer.setTutorial( 13, 0, Text.tutorialText[60], true );
		} else
		if ( TutorialRenderer.tutorialState == 36 ) {
			TutorialRenderer.setTutorial( 1, 0, Text.tutorialText[61] );
			if ( UserPlayer.GotFreeStuff ) {
				TutorialRenderer.clearTutorial();
			}
		}
		
		if ( TutorialRenderer.tutorialState == 37 ) {
			TutorialRenderer.setTutorial( 1, 0, Text.tutorialText[62], true );
		} else
		if ( TutorialRenderer.tutorialState == 38 ) {
			TutorialRenderer.setTutorial( 13, 0, Text.tutorialText[63], true );
		}
		
		GameCore.setFont( 24 );
		
		bool active = true;
		
		// While the buy popup is open, both panels draw but ignore clicks.
		if ( BuyPopup.open ) {
			active = false;
		}
		
		GUI.skin = GameCore.inst.skin;
		
		int fleethei = 155;
		int navWid = GameCore.navigationBarWidth();
		int wid = GameCore.originalWidth - navWid;
		int top = 0;
		int hei = GameCore.originalHeight - top - GameCore.baseBarHeight();
		
		// The fleet panel is drawn first at the top, and the library fills the rest of the height
		// below it.
		drawFleets ( navWid, top, wid, fleethei, active );

		drawCards ( navWid, top+fleethei, wid, hei - fleethei, active );
	}
}
