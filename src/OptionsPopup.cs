/*
 * Shows a modal options panel that fades in and slides down from above the screen, letting the
 * player log out, see the saved-password setting and pick a character icon. Start copies the
 * current icon into a working field, and changes stay local until Done. FixedUpdate eases the fade
 * and slide values that OnGUI reads, while Update keeps BuyPopup.open set for as long as the panel
 * exists.
 */
using UnityEngine;
// Popup for player. Change nickname, char image, or exit game
public class OptionsPopup : MonoBehaviour
{
	private int icon;
	private float fadeValue;
	/// <summary>
	/// Slide factor, where 1 places the panel fully above the screen and 0 at its resting spot.
	/// </summary>
	private float guiPosition = 1f;
	// Use this for initialization
	void Start()
	{
		icon = UserPlayer.ICON;
	}
	// Update is called once per frame
	void Update()
	{
		BuyPopup.open = true;
	}

	public void FixedUpdate()
	{
		// Each fixed step covers 10% of the remaining fade and 25% of the remaining slide, so both
		// only approach their targets.
		fadeValue = Mathf.Lerp( fadeValue, 1f, 0.1f );
		guiPosition = Mathf.Lerp( guiPosition, 0f, 0.25f );
	}
	// On screen
	public void OnGUI()
	{
		GUI.matrix = Matrix4x4.TRS( Vector3.zero, Quaternion.identity, GameCore.guiScaling );
		GUI.depth = -2;
		GUI.skin = GameCore.inst.skin;
		GUI.color = new Color( 0.25f, 0.25f, 0.25f, fadeValue );
		GUI.DrawTexture( new Rect( 0f, 0f, GameCore.originalWidth, GameCore.originalHeight ), GameCore.inst.mainIcons[25] );
		GUI.skin.label.normal.textColor = Color.white;
		GUI.color = Color.white;

		// ---- Logout and any menu  ----
		int w = 600;	// Width
		int h = 504;	// Height
		int x = ( GameCore.originalWidth / 2 ) - ( w / 2 );	// x Location
		// At guiPosition 1, y becomes resting y minus (resting y plus h), which is -h, hiding the
		// panel just above the top edge.
		float y = ( ( GameCore.originalHeight - 125 ) / 2) - ( h / 2 ) - ( ( ( GameCore.originalHeight - 125 ) / 2 - h / 2 + h ) * guiPosition );	// Y location
		GUI.Box( new Rect( x - 10, y, w + 20, h ), string.Empty );
		GameCore.setFont( 24 );
		GUI.Label( new Rect( x, y, w, 40 ), Text.options[0] );	// 'Extra Menu'
		y += 64;
		// Nickname
		GUI.Label( new Rect( x, y, w / 2, 64 ), Text.options[1] );	// 'Nickname:'
		// Sound button
		Gfx.inst.soundButton( new Rect( x + w / 2 + w / 4 - 32, y, 64, 64 ) );
		y += 96;
		GUI.Label( new Rect( x, y, w / 2, 64 ), Text.options[2] + UserPlayer.NAME );
		GUI.color = Color.red;
		if( GUI.Button( new Rect( x + w / 2 + w / 4 - 75, y, 150, 64 ), Text.options[3] ) )	// 'Logout'
		{
			// Logout discards any unsaved icon choice.
			LoginCore.currentName = null;
			uLink.Network.Disconnect();
			Destroy( gameObject );
			BuyPopup.open = false;
		}
		GUI.color = Color.white;
		// A value other than 0, 1 or 2 shows no label.
		int savePassChoice = PlayerPrefs.GetInt( "SavePass", 0 );
		y += 96;
		GUI.Label( new Rect( x, y, w / 2, 64 ), Text.options[4] );	// 'Save Password:'
		if ( UserPlayer.fbAuth )
			GUI.Label( new Rect( x + w / 2, y, w / 2, 64 ), Text.options[5] );
		else
		{
			if ( savePassChoice == 0 )
				GUI.Label( new Rect( x + w / 2, y, w / 2, 64 ), Text.options[6] );	// 'Hold Till Logout'
			if ( savePassChoice == 1 )
				GUI.Label( new Rect( x + w / 2, y, w / 2, 64 ), Text.options[7]);	// 'Save Password'
			if( savePassChoice == 2 )
				GUI.Label( new Rect( x + w / 2, y, w / 2, 64 ), Text.options[8]);	// 'Do not Save'
			y += 64;
			GUI.Label( new Rect( x, y, w, 64 ), Text.options[9] );	// 'Character Icon:'
			y += 64;
		}
		GameCore.inst.DrawCharacterImage( x + w / 2 - 32, y, 64, 64, icon );
		// Prev and Next buttons
		if( GUI.Button( new Rect( x + 10, y, w / 2 - 20 - 32, 64 ), Text.buttonText[17] ) )
		{
			icon--;
			// Icons wrap within 0 to 15, so going back from 0 gives 15.
			if ( icon < 0 ) icon = 15;
		}
		if( GUI.Button( new Rect( x + w / 2 + 32 + 10, y, w / 2 - 20 - 32, 64 ), Text.buttonText[18] ) )
		{
			icon++;
			if ( icon > 15 ) icon = 0;
		}
		y += 64;
		// Done button
		GUI.skin.label.alignment = TextAnchor.MiddleCenter;
		if( GUI.Button( new Rect( 100, GameCore.originalHeight - 25 - GameCore.baseBarHeight(), 100, 75 ), Text.options[10] ) )
		{
			// The RPC is sent only on a real change, so closing unchanged sends nothing.
			if( icon != UserPlayer.ICON )
			{
				UserPlayer.ICON = icon;
				GameCore.inst.networkView.RPC<int>( "ChangeImage", GameCore.inst.sendMode, icon );
			}
			Destroy( gameObject );
			BuyPopup.open = false;
		}
	}
}
