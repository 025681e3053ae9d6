/*
 * Runs the login screen: it resolves a server address, draws one page per frame and opens a uLink
 * connection to log on or register. OnGUI calls drawCharacterSelect, which waits for IP and
 * Gfx.inst and then dispatches on cSelectPage: 0 is the returning-player panel, 1 to 3 are account
 * creation, 4 is logging in and 5 is failure. FixedUpdate starts LoadGameIP when IP is unset and
 * eases the sliding offsets, while Update advances the timers. LogOn and CreateAccount save
 * credentials according to savePass, store them in static fields and show page 4.
 * uLink_OnFailedToConnect and LogonError later set logOnError and page 5.
 */
using System;
using System.Collections;
using CommonUtil;
using uLink;
using UnityEngine;

public class LoginCore : uLink.MonoBehaviour
{
	/// <summary>
	/// Fetched by LoadGameIP; the reply must begin with "IP=" for its first line to supply the
	/// address.
	/// </summary>
	public string serverListUrl = "http://www.game-server.example/IP.html";

	/// <summary>
	/// MD5 of the name followed by the password, set by LogOn and CreateAccount; it matches the
	/// hash sent in the connect payload.
	/// </summary>
	public static string hashedPass;

	/// <summary>
	/// Static, so it outlives this component; when it is non-null at Start, AttemptLogon logs on
	/// again with it and currentPass.
	/// </summary>
	public static string currentName;

	public static string currentPass;

	/// <summary>
	/// Null or empty means unresolved and makes FixedUpdate start LoadGameIP; "blank" marks a
	/// lookup in flight so no second one starts. Every page except the waiting message needs a real
	/// value here.
	/// </summary>
	private string IP;

	private string defaultIP = "203.0.113.10";

	/// <summary>
	/// Count of failed downloads in LoadGameIP; above 5 the waiting message adds
	/// Text.ISSUE_CONNECTING.
	/// </summary>
	private int ipAttempts;

	public static LoginCore inst;

	/// <summary>
	/// Icon index fixed when the player leaves page 1; it is shown on pages 2 and 3 and passed to
	/// CreateAccount.
	/// </summary>
	private int cicon;

	private string cname;

	/// <summary>
	/// Backing field of cSelectPage; write through the property so the page-change animation runs.
	/// </summary>
	private int selectedPage;

	/// <summary>
	/// True until renderInitialPage first runs, so the panels start at their target offset instead
	/// of sliding in.
	/// </summary>
	private bool first;

	/// <summary>
	/// 0 saves nothing, 1 saves the name, 2 saves name and password; LogOn, CreateAccount and
	/// SavePrefs test it with &gt; 0 and &gt; 1.
	/// </summary>
	private int savePass;

	private string cpass;

	/// <summary>
	/// Confirmation password on page 2; the create button is offered only once it equals a
	/// non-empty cpass.
	/// </summary>
	private string cpass2;

	/// <summary>
	/// Last carousel icon whose default name was put into cname; -1 forces the first fill.
	/// </summary>
	private int oldC = -1;

	private uLink.NetworkConnectionError logOnError;

	/// <summary>
	/// Current horizontal shift in pixels of the initial-page panels; FixedUpdate moves it toward
	/// targetOff.
	/// </summary>
	private int off;

	/// <summary>
	/// Briefly holds the panel state 0, 1 or 2 in renderInitialPage, then is rewritten as a pixel
	/// shift of 0, minus three columns or minus six columns.
	/// </summary>
	private int targetOff;

	/// <summary>
	/// Seconds since the last logon attempt, reset there and advanced in Update; the Retry button
	/// on page 4 appears after 30.
	/// </summary>
	private float attemptTime;

	/// <summary>
	/// Panel state from the previous frame, so LoginSwoop fires once per change rather than every
	/// frame.
	/// </summary>
	private int lastPanel;

	/// <summary>
	/// When false, the initial page offers the offline tutorial in place of the create button.
	/// </summary>
	private bool hasConnection = true;

	/// <summary>
	/// Seconds left in the prompt to change the default name; while positive, the continue button
	/// does nothing and the name box flashes.
	/// </summary>
	private float remindToChangeName;

	/// <summary>
	/// Centre icon of the page-1 carousel, kept in 0..15 by wrapping.
	/// </summary>
	private int selectedImage;

	/// <summary>
	/// Pixel shift of the carousel strip; arrow clicks jump it by one thumbnail and FixedUpdate
	/// lerps it toward imagesPositionDesired, which produces the slide.
	/// </summary>
	private float imagesPosition;

	private float imagesPositionDesired;

	/// <summary>
	/// When set, drawLogo overlays Text.CONNECTION_LOST.
	/// </summary>
	public static bool wasDisconnected;

	public void OnGUI()
	{
		// All rectangles below are laid out in GameCore.originalWidth by originalHeight units;
		// this matrix scales them by GameCore.guiScaling.
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, GameCore.guiScaling);
		GUI.skin = GameCore.inst.skin;
		drawCharacterSelect();
	}

	private void DrawPigs()
	{
		// Gives each pig image an equal square share of the width along the top edge; for example,
		// 4 images across 1280 units are 320 square each.
		int pigCount = Gfx.inst.pigImages.Length;
		float pigSize = GameCore.originalWidth / pigCount;
		for (int i = 0; i < pigCount; i++)
		{
			Rect pigRect = new Rect(i * pigSize, 0f, pigSize, pigSize);
			GUI.Box(pigRect, string.Empty, GUI.skin.customStyles[3]);
			Gfx.inst.DrawPig(pigRect.x, pigRect.y, pigRect.width, pigRect.height, i);
		}
	}

	private void createNew()
	{
		cSelectPage = 1;
	}

	/// <summary>
	/// Resolves IP for the connect calls. Android takes a fixed address without downloading.
	/// Otherwise IP is held at "blank" during the request; on error it becomes null, which makes
	/// FixedUpdate retry, and ipAttempts grows.
	/// </summary>
	private IEnumerator LoadGameIP()
	{
		if (Application.platform == RuntimePlatform.Android)
		{
			IP = "203.0.113.20";
			yield break;
		}
		IP = "blank";
		WWW w = new WWW(serverListUrl);
		yield return w;
		if (w.error != null)
		{
			Debug.Log(w.error);
			IP = null;
			ipAttempts++;
			yield break;
		}
		string txt = w.text;
		// Takes the text after the first '=' on the first line, so "IP=a\nrest" gives "a"; any
		// other reply falls back to a fixed address.
		if (txt != null && txt.StartsWith("IP="))
		{
			IP = txt.Split('\n')[0].Split('=')[1];
			// The two checks run in order, so a reply equal to the first literal is rewritten to
			// the second and then, by the next test, to the third.
			if (IP.Equals("203.0.113.30"))
			{
				IP = "203.0.113.10";
			}
			if (IP.Equals("203.0.113.10"))
			{
				IP = "203.0.113.20";
			}
		}
		else
		{
			IP = "203.0.113.20";
		}
	}

	public void InitialiseOfflineTutorial()
	{
		// -1 is the default when no stage was stored, meaning no offline tutorial is pending; the
		// offline button stores 0 before calling this.
		int tutorialStage = PlayerPrefs.GetInt("OfflineTutorial", -1);
		if (tutorialStage == -1)
		{
			return;
		}
		GameCore.inst.InitialiseOfflineTutorial(tutorialStage);
	}

	public void Start()
	{
		Debug.Log("Starting loginCore");
		// Unity's integer Random.Range excludes the upper bound, so the carousel starts on an icon
		// from 0 to 14.
		selectedImage = UnityEngine.Random.Range(0, 15);
		inst = this;
		first = true;
		Debug.Log("Just before checking player preferences");
		// Without the HaveAccount flag, the screen opens on the new-character page instead of the
		// login panel.
		bool noAccount = PlayerPrefs.GetInt("HaveAccount", 0) == 0;
		Debug.Log("Managed to check a player preference!");
		if (noAccount)
		{
			cSelectPage = 1;
		}
		cname = PlayerPrefs.GetString("NAME", string.Empty);
		cpass = PlayerPrefs.GetString("PASS", string.Empty);
		// Web player builds default to saving nothing; other platforms default to saving the name.
		if (Application.platform != RuntimePlatform.OSXWebPlayer && Application.platform != RuntimePlatform.WindowsWebPlayer)
		{
			savePass = PlayerPrefs.GetInt("SavePass", 1);
		}
		else
		{
			savePass = PlayerPrefs.GetInt("SavePass", 0);
		}
		Debug.Log("Current name is " + currentName);
		// A name left in the static field means an earlier logon ran in this process, so log on
		// again once the address is known.
		if (currentName != null)
		{
			StartCoroutine(AttemptLogon());
		}
		Debug.Log("Completed the loginCore's setup :D");
	}

	private IEnumerator AttemptLogon()
	{
		// Waits a second, then polls once a second until LoadGameIP has produced a real address,
		// because Connect needs one.
		yield return new WaitForSeconds(1f);
		while (IP == null || IP == string.Empty || IP.Equals("blank"))
		{
			yield return new WaitForSeconds(1f);
		}
		LogOn(currentName, currentPass);
	}

	/// <summary>
	/// Setting the current page again is ignored; a real change logs and plays LoginSwoop when
	/// graphics exist, which they may not yet during Start.
	/// </summary>
	public int cSelectPage
	{
		get
		{
			return selectedPage;
		}
		set
		{
			if (selectedPage != value)
			{
				Debug.Log("Changing " + selectedPage + " to " + value);
				selectedPage = value;
				if (Gfx.inst != null)
				{
					Gfx.inst.LoginSwoop();
				}
			}
		}
	}

	private void RegisterWithFacebook(string name, int icon)
	{
	}

	/// <summary>
	/// Same sequence as LogOn, but sends Login_ReqisterFix with the chosen icon. Preferences are
	/// written before connecting, page 4 shows while waiting, and a Connect that fails at once goes
	/// straight to page 5 with its error.
	/// </summary>
	private void CreateAccount(string name, string pass, int icon)
	{
		if (savePass > 0)
		{
			PlayerPrefs.SetString("NAME", name);
		}
		if (savePass > 1)
		{
			PlayerPrefs.SetString("PASS", pass);
		}
		PlayerPrefs.SetInt("SavePass", savePass);
		PlayerPrefs.Save();
		cSelectPage = 4;
		attemptTime = 0f;
		hashedPass = GameCore.MD5(name + pass);
		currentName = name;
		currentPass = pass;
		// Payload order is login type, packed name, MD5 of name plus password, icon and true;
		// LogOn sends the same shape with -1 as the icon.
		uLink.NetworkConnectionError connectError = uLink.Network.Connect(IP, 7100, string.Empty, new object[5]
		{
			LoginType.Login_ReqisterFix,
			GameCore.PackName(name),
			GameCore.MD5(name + pass),
			icon,
			true
		});
		if (connectError != uLink.NetworkConnectionError.NoError)
		{
			cSelectPage = 5;
			logOnError = connectError;
			uLink.Network.Disconnect();
		}
	}

	/// <summary>
	/// Called from the login panel, Enter handling, auto-login and AttemptLogon. It saves name and
	/// password according to savePass, records hashedPass and the static credentials, then asks
	/// uLink to connect on port 7100.
	/// </summary>
	private void LogOn(string name, string pass)
	{
		Debug.Log("NAME: " + GameCore.PackName(name));
		if (savePass > 0)
		{
			PlayerPrefs.SetString("NAME", name);
		}
		if (savePass > 1)
		{
			PlayerPrefs.SetString("PASS", pass);
		}
		PlayerPrefs.SetInt("SavePass", savePass);
		PlayerPrefs.Save();
		cSelectPage = 4;
		attemptTime = 0f;
		hashedPass = GameCore.MD5(name + pass);
		currentName = name;
		currentPass = pass;
		uLink.NetworkConnectionError connectError = uLink.Network.Connect(IP, 7100, string.Empty, new object[5]
		{
			LoginType.Login_DerectlyFix,
			GameCore.PackName(name),
			GameCore.MD5(name + pass),
			-1,
			true
		});
		// Only immediate errors are handled here; later failures arrive through
		// uLink_OnFailedToConnect or LogonError.
		if (connectError != uLink.NetworkConnectionError.NoError)
		{
			cSelectPage = 5;
			logOnError = connectError;
			uLink.Network.Disconnect();
		}
	}

	private void LogOnViaFacebook(string name)
	{
	}

	private int drawLogo()
	{
		return drawLogo(true);
	}

	/// <summary>
	/// Returns the logo height before the wobble, so callers can lay out below it. Width is capped
	/// at the texture width and at the width whose height is half the screen; a 1024 by 512 logo on
	/// a 1280 by 720 screen is capped to 720 wide, giving 360. With move set, the width swings by
	/// up to 50 and the logo bobs by 10.
	/// </summary>
	private int drawLogo(bool move)
	{
		float width = GameCore.originalWidth;
		float logoWidth = GameCore.inst.logo.width;
		float logoHeight = GameCore.inst.logo.height;
		if (width > logoWidth)
		{
			width = logoWidth;
		}
		if (width > (GameCore.originalHeight / 2) * logoWidth / logoHeight)
		{
			width = (GameCore.originalHeight / 2) * logoWidth / logoHeight;
		}
		int result = (int)(width * logoHeight / logoWidth);
		if (move)
		{
			width += Mathf.Sin(Time.realtimeSinceStartup) * 50f;
		}
		GUI.DrawTexture(new Rect(GameCore.originalWidth / 2 - width / 2f, Mathf.Sin(Time.realtimeSinceStartup) * 10f, width, width * logoHeight / logoWidth), GameCore.inst.logo);
		if (wasDisconnected)
		{
			GameCore.setFont(32);
			GUI.skin.label.alignment = TextAnchor.UpperCenter;
			GUI.Label(new Rect(0f, 0f, GameCore.originalWidth - 200, 100f), Text.CONNECTION_LOST);
		}
		return result;
	}

	/// <summary>
	/// Applied to every edit of a name field. With special characters allowed, it only swaps
	/// quotes, slashes, brackets and listed punctuation for '_' and capitalises the first letter,
	/// so "o'neil" gives "O_neil".
	/// </summary>
	public static string sanitiseName(string n)
	{
		if (GameCore.allowSpecialCharacters)
		{
			n = n.Replace('\'', '_');
			n = n.Replace('"', '_');
			n = n.Replace('/', '_');
			n = n.Replace('\\', '_');
			n = n.Replace('(', '_');
			n = n.Replace(')', '_');
			n = n.Replace('{', '_');
			n = n.Replace('}', '_');
			n = n.Replace('[', '_');
			n = n.Replace(']', '_');
			n = n.Replace(',', '_');
			n = n.Replace('.', '_');
			n = n.Replace(';', '_');
			n = n.Replace(':', '_');
			n = n.Replace('#', '_');
			if (n.Length > 1)
			{
				n = n.Substring(0, 1).ToUpperInvariant() + n.Substring(1).ToLowerInvariant();
			}
			else
			{
				n = n.ToUpperInvariant();
			}
			return n;
		}
		// Otherwise the name is lowercased, spaces become '_', and any character outside a-z, 0-9
		// and '_' becomes '_'. Leading underscores are then trimmed and the first letter
		// capitalised: "  bob!" becomes "__bob_", then "Bob_". An all-invalid name returns empty.
		char[] allowedChars = "abcdefghijklmnopqrstuvwxyz0123456789_".ToCharArray();
		n = n.ToLowerInvariant().Replace(' ', '_');
		char[] chars = n.ToCharArray();
		for (int i = 0; i < chars.Length; i++)
		{
			bool allowed = false;
			for (int j = 0; j < allowedChars.Length; j++)
			{
				if (allowedChars[j] == chars[i])
				{
					allowed = true;
				}
			}
			if (!allowed)
			{
				chars[i] = '_';
			}
		}
		n = new string(chars);
		n = n.TrimStart('_');
		if (n.Length <= 0)
		{
			return n;
		}
		n = n.Substring(0, 1).ToUpperInvariant() + n.Substring(1).ToLowerInvariant();
		return n;
	}

	/// <summary>
	/// Pages 5 and 4 are tested in separate ifs ahead of the 0 to 3 chain, so a Retry that sets
	/// page 0 or 1 draws that page in the same frame.
	/// </summary>
	private void drawCharacterSelect()
	{
		GUI.skin.label.alignment = TextAnchor.MiddleCenter;
		if (IP == null || IP == string.Empty || IP.Equals("blank"))
		{
			GameCore.setFont(48);
			string message = Text.FINDING_SERVER;
			// Each test passes when the fractional part of Time.time exceeds its offset, so 0 to 3
			// dots cycle each second; at 3.6 seconds the first two tests hold and two dots are
			// shown.
			if ((int)Time.time < Time.time - 0.25f)
			{
				message += ".";
			}
			if ((int)Time.time < Time.time - 0.5f)
			{
				message += ".";
			}
			if ((int)Time.time < Time.time - 0.75f)
			{
				message += ".";
			}
			int logoBottom = drawLogo(false);
			if (ipAttempts > 5)
			{
				GameCore.setFont(24);
				message += Text.ISSUE_CONNECTING;
			}
			GUI.Label(new Rect(50f, logoBottom, GameCore.originalWidth - 100, GameCore.originalHeight - logoBottom - 95), message);
		}
		else if (Gfx.inst == null)
		{
			GameCore.setFont(48);
			string message = "Unpacking Graphics";
			if ((int)Time.time < Time.time - 0.25f)
			{
				message += ".";
			}
			if ((int)Time.time < Time.time - 0.5f)
			{
				message += ".";
			}
			if ((int)Time.time < Time.time - 0.75f)
			{
				message += ".";
			}
			int logoBottom = drawLogo(false);
			GUI.Label(new Rect(0f, logoBottom, GameCore.originalWidth, GameCore.originalHeight - logoBottom - 95), message);
		}
		else
		{
			if (cSelectPage == 5)
			{
				GameCore.setFont(48);
				string message = Text.FAILED_TO_LOGIN.Replace("%1", cname);
				if (logOnError == uLink.NetworkConnectionError.ConnectionFailed)
				{
					message += Text.COULDNT_CONNECT;
				}
				else if ((int)logOnError == -1)
				{
					message += Text.TRY_CONNECT_AGAIN;
				}
				else if (logOnError == uLink.NetworkConnectionError.InvalidPassword)
				{
					message += Text.USER_OR_PASS_WRONG;
				}
				else if ((int)logOnError == 128)
				{
					message += Text.USERNAME_EXISTS;
				}
				else
				{
					message = message + "\n" + logOnError;
				}
				int logoBottom = drawLogo();
				GUI.Label(new Rect(0f, logoBottom, GameCore.originalWidth, GameCore.originalHeight - logoBottom - 95), message);
				if (GUI.Button(new Rect(GameCore.originalWidth - 250, GameCore.originalHeight - 85 - 75, 200f, 75f), Text.RETRY))
				{
					cSelectPage = 0;
					if ((int)logOnError == 128)
					{
						cSelectPage = 1;
					}
					uLink.Network.Disconnect();
				}
			}
			if (cSelectPage == 4)
			{
				GameCore.setFont(48);
				string message = Text.LOGGING_INTO_ACCOUNT.Replace("%1", cname);
				if ((int)Time.time < Time.time - 0.25f)
				{
					message += ".";
				}
				if ((int)Time.time < Time.time - 0.5f)
				{
					message += ".";
				}
				if ((int)Time.time < Time.time - 0.75f)
				{
					message += ".";
				}
				// Retry appears only after 30 seconds of waiting; it returns to page 1 when no
				// account was ever recorded, and to page 0 otherwise.
				if (attemptTime > 30f && GUI.Button(new Rect(GameCore.originalWidth - 250, GameCore.originalHeight - 85 - 75, 200f, 75f), Text.RETRY))
				{
					cSelectPage = 0;
					if (PlayerPrefs.GetInt("HaveAccount", 0) == 0)
					{
						cSelectPage = 1;
					}
					uLink.Network.Disconnect();
				}
				int logoBottom = drawLogo();
				GUI.Label(new Rect(0f, logoBottom, GameCore.originalWidth, GameCore.originalHeight - logoBottom), message);
			}
			if (cSelectPage == 0)
			{
				renderInitialPage();
				drawWebsiteLink();
			}
			else if (cSelectPage == 1)
			{
				drawWebsiteLink();
				renderCharacterSelectPage();
			}
			else if (cSelectPage == 2 || cSelectPage == 3)
			{
				renderPasswordPage();
				drawWebsiteLink();
			}
		}
	}

	private void drawWebsiteLink()
	{
		if (GUI.Button(new Rect(GameCore.originalWidth - 200, 0f, 200f, 75f), Text.WEBSITE_AND_FEEDBACK))
		{
			Application.OpenURL(Text.WEBSITE_URL);
		}
	}

	private void renderInitialPage()
	{
		// While this preference is 1, every frame on this page calls LogOn with the stored auto
		// credentials, which moves to page 4.
		if (PlayerPrefs.GetInt("AUTOLOGIN", 0) == 1)
		{
			LogOn(PlayerPrefs.GetString("AUTONAME", "auto"), PlayerPrefs.GetString("AUTOPASS", "pass"));
		}
		int logoBottom = drawLogo();
		GUI.skin.textField.alignment = GUI.skin.button.alignment;
		GUI.skin.textField.font = GUI.skin.button.font;
		// Panel state: 0 with no name, 1 with a name, 2 with a name and a password.
		targetOff = 0;
		if (cname != string.Empty)
		{
			targetOff = 1;
			if (cpass != string.Empty)
			{
				targetOff = 2;
			}
		}
		if (targetOff != lastPanel)
		{
			lastPanel = targetOff;
			Gfx.inst.LoginSwoop();
		}
		// The screen is split into seven columns; the panels sit at columns 1, 4, 7 and 10, each
		// two wide, so a shift of three columns brings the next panel into view.
		int columnWidth = GameCore.originalWidth / 7;
		int rowHeight = (GameCore.originalHeight - logoBottom) / 8;
		GUI.skin.label.alignment = TextAnchor.MiddleCenter;
		if (targetOff == 1)
		{
			targetOff = -columnWidth * 3;
		}
		if (targetOff == 2)
		{
			targetOff = -columnWidth * 6;
		}
		if (first)
		{
			off = targetOff;
			first = false;
		}
		float createPanelSpeed = 1f;
		float namePanelSpeed = 1f;
		float passPanelOffset = 1f;
		float logOnPanelSpeed = 1f;
		// Speeds make the panels spread apart while sliding: at off of minus three columns the
		// create panel moves at 1.2 times, and beyond that the name panel speeds up the same way.
		// With columns of 100 and off at 0, the password panel sits 60 further right, closing to
		// its place as off reaches -300.
		if (off < 0)
		{
			createPanelSpeed = 1f - off * 0.2f / (columnWidth * 3);
		}
		if (off < -columnWidth * 3)
		{
			namePanelSpeed = 1f + (-columnWidth * 3 - off) * 0.2f / (columnWidth * 3);
		}
		if (off > -columnWidth * 3)
		{
			passPanelOffset = off - 0.2f * (-columnWidth * 3 - off);
		}
		else
		{
			passPanelOffset = off;
		}
		GUI.Box(new Rect(columnWidth - 20f + off * createPanelSpeed, logoBottom + rowHeight - 20f, columnWidth * 2 + 40, rowHeight * 6 + 40), string.Empty);
		GameCore.setFont(30);
		GUI.Label(new Rect(columnWidth + off * createPanelSpeed, logoBottom + rowHeight, columnWidth * 2, rowHeight * 2), Text.buttonText[3]);
		GameCore.setFont(24);
		if (hasConnection)
		{
			if (GUI.Button(new Rect(columnWidth + off * createPanelSpeed, logoBottom + rowHeight * 3f, columnWidth * 2, rowHeight * 3), Text.buttonText[4]))
			{
				createNew();
			}
		}
		else if (GUI.Button(new Rect(columnWidth + off * createPanelSpeed, logoBottom + rowHeight * 3f, columnWidth * 2, rowHeight * 3), Text.buttonText[0]))
		{
			PlayerPrefs.SetInt("OfflineTutorial", 0);
			PlayerPrefs.Save();
			InitialiseOfflineTutorial();
			return;
		}
		GUI.Box(new Rect(columnWidth * 4 - 20f + off * namePanelSpeed, logoBottom + rowHeight - 20f, columnWidth * 2 + 40, rowHeight * 6 + 40), string.Empty);
		GameCore.setFont(30);
		GUI.Label(new Rect(columnWidth * 4 + off * namePanelSpeed - 10f, logoBottom + rowHeight, columnWidth * 2 + 20, rowHeight * 2), Text.buttonText[2]);
		GameCore.setFont(24);
		Rect nameRect = new Rect(columnWidth * 4 + off * namePanelSpeed, logoBottom + rowHeight * 3f, columnWidth * 2, rowHeight * 2);
		GUI.SetNextControlName("userName");
		if (GUI.GetNameOfFocusedControl().Equals("userName"))
		{
			GUI.color = new Color(Mathf.Sin(Time.realtimeSinceStartup * 5f) * 0.1f + 0.8f, Mathf.Sin(Time.realtimeSinceStartup * 5f) * 0.1f + 0.8f, Mathf.Sin(Time.realtimeSinceStartup * 5f) * 0.1f + 0.8f);
		}
		// The name is capped at 16 characters and sanitised every frame; clearing it also clears
		// the password, which returns the panels to state 0.
		cname = sanitiseName(GUI.TextField(nameRect, cname, 16));
		if (cname == string.Empty)
		{
			GUI.Label(nameRect, Text.buttonText[5]);
			cpass = string.Empty;
			GUI.color = Color.white;
		}
		GUI.color = Color.white;
		GUI.Box(new Rect(columnWidth * 7 - 20f + passPanelOffset, logoBottom + rowHeight - 20f, columnWidth * 2 + 40, rowHeight * 6 + 40), string.Empty);
		GameCore.setFont(30);
		GUI.Label(new Rect(columnWidth * 7 + passPanelOffset - 10f, logoBottom + rowHeight, columnWidth * 2 + 20, rowHeight * 2), Text.buttonText[2]);
		GameCore.setFont(24);
		Rect passRect = new Rect(columnWidth * 7 + passPanelOffset, logoBottom + rowHeight * 3f, columnWidth * 2, rowHeight * 2);
		Rect passButtonRect = new Rect(columnWidth * 7 + passPanelOffset, logoBottom + rowHeight * 5f, columnWidth * 2, rowHeight * 2);
		// With no name, the password field is only drawn; its result is discarded, so nothing can
		// be typed until a name exists.
		if (cname == string.Empty)
		{
			if (GameCore.allowFacebook)
			{
				if (UserPlayer.fbAuth)
				{
					if (GUI.Button(passButtonRect, new GUIContent(" Authenticate", GameCore.inst.mainIcons[10])))
					{
					}
				}
				else if (GUI.Button(passButtonRect, new GUIContent(" Login with facebook", GameCore.inst.mainIcons[10])))
				{
				}
			}
			GUI.PasswordField(passRect, cpass, '*', 24);
			GUI.Label(passRect, Text.buttonText[6]);
		}
		if (cname != string.Empty)
		{
			if (cpass == string.Empty)
			{
				if (GameCore.allowFacebook)
				{
					if (UserPlayer.fbAuth)
					{
						if (GUI.Button(passButtonRect, new GUIContent(" Authenticate", GameCore.inst.mainIcons[10])))
						{
							LogOnViaFacebook(cname);
						}
					}
					else if (GUI.Button(passButtonRect, new GUIContent(" Login with facebook", GameCore.inst.mainIcons[10])))
					{
						UserPlayer.logIntoFacebook();
					}
				}
			}
			else if (GUI.Button(passButtonRect, Text.BACK))
			{
				cpass = string.Empty;
				cname = string.Empty;
			}
			GUI.SetNextControlName("pwd");
			if (GUI.GetNameOfFocusedControl().Equals("pwd"))
			{
				GUI.color = new Color(Mathf.Sin(Time.realtimeSinceStartup * 5f) * 0.1f + 0.8f, Mathf.Sin(Time.realtimeSinceStartup * 5f) * 0.1f + 0.8f, Mathf.Sin(Time.realtimeSinceStartup * 5f) * 0.1f + 0.8f);
			}
			cpass = GUI.PasswordField(passRect, cpass, '*', 24);
			if (cpass == string.Empty)
			{
				GUI.Label(passRect, Text.buttonText[6]);
			}
			GUI.color = Color.white;
			int checkBoxWidth = 40;
			int checkBoxHeight = 40;
			// The two small boxes toggle savePass: ticking the name box sets 1, ticking the
			// password box sets 2, and unticking clears the stored values that level no longer
			// keeps. Style 10 marks unticked boxes.
			if (savePass == 0)
			{
				if (GUI.Button(new Rect(nameRect.x + nameRect.width, nameRect.y + nameRect.height - checkBoxHeight, checkBoxWidth, checkBoxHeight), string.Empty, GUI.skin.customStyles[10]))
				{
					savePass = 1;
					PlayerPrefs.SetString("PASS", string.Empty);
					PlayerPrefs.SetInt("SavePass", 1);
					PlayerPrefs.Save();
				}
				if (cpass != string.Empty && GUI.Button(new Rect(passRect.x + passRect.width, passRect.y + passRect.height - checkBoxHeight, checkBoxWidth, checkBoxHeight), string.Empty, GUI.skin.customStyles[10]))
				{
					savePass = 2;
					PlayerPrefs.SetInt("SavePass", 2);
					PlayerPrefs.Save();
				}
			}
			else if (savePass == 1)
			{
				if (GUI.Button(new Rect(nameRect.x + nameRect.width, nameRect.y + nameRect.height - checkBoxHeight, checkBoxWidth, checkBoxHeight), string.Empty))
				{
					savePass = 0;
					PlayerPrefs.SetString("NAME", string.Empty);
					PlayerPrefs.SetString("PASS", string.Empty);
					PlayerPrefs.SetInt("SavePass", 0);
					PlayerPrefs.Save();
				}
				if (cpass != string.Empty && GUI.Button(new Rect(passRect.x + passRect.width, passRect.y + passRect.height - checkBoxHeight, checkBoxWidth, checkBoxHeight), string.Empty, GUI.skin.customStyles[10]))
				{
					savePass = 2;
					PlayerPrefs.SetInt("SavePass", 2);
					PlayerPrefs.Save();
				}
				GameCore.setFont(18);
				GUI.Label(new Rect(nameRect.x + nameRect.width - 255f, nameRect.y + nameRect.height - 25f, 250f, 25f), Text.buttonText[7]);
			}
			else if (savePass == 2)
			{
				if (GUI.Button(new Rect(nameRect.x + nameRect.width, nameRect.y + nameRect.height - checkBoxHeight, checkBoxWidth, checkBoxHeight), string.Empty))
				{
					savePass = 0;
					PlayerPrefs.SetString("NAME", string.Empty);
					PlayerPrefs.SetString("PASS", string.Empty);
					PlayerPrefs.SetInt("SavePass", 0);
					PlayerPrefs.Save();
				}
				if (cpass != string.Empty && GUI.Button(new Rect(passRect.x + passRect.width, passRect.y + passRect.height - checkBoxHeight, checkBoxWidth, checkBoxHeight), string.Empty))
				{
					savePass = 1;
					PlayerPrefs.SetString("PASS", string.Empty);
					PlayerPrefs.SetInt("SavePass", 1);
					PlayerPrefs.Save();
				}
				GameCore.setFont(18);
				GUI.Label(new Rect(nameRect.x + nameRect.width - 255f, nameRect.y + nameRect.height - 25f, 250f, 25f), Text.buttonText[7]);
				if (cpass != string.Empty)
				{
					GUI.Label(new Rect(passRect.x + passRect.width - 255f, passRect.y + passRect.height - 25f, 250f, 25f), Text.buttonText[8]);
				}
			}
			GameCore.setFont(18);
			if (savePass < 2 && cpass != string.Empty)
			{
				GUI.Label(new Rect(passRect.x + passRect.width - 255f, passRect.y + passRect.height - 25f, 250f, 25f), Text.SAVE_PASSWORD);
			}
			if (savePass < 1 && cname != string.Empty)
			{
				GUI.Label(new Rect(nameRect.x + nameRect.width - 255f, nameRect.y + nameRect.height - 25f, 250f, 25f), Text.SAVE_USERNAME);
			}
			GameCore.setFont(24);
		}
		if (GUI.Button(new Rect(columnWidth * 10 + off * logOnPanelSpeed, logoBottom + rowHeight * 3f, columnWidth * 2, rowHeight * 3), Text.buttonText[1] + "\n" + cname))
		{
			LogOn(cname, cpass);
		}
		// Enter in the name box logs on when both fields are filled, or moves focus to the
		// password. In the password box it logs on or moves focus back to the name. With neither
		// focused, it opens the new-character page.
		if (Event.current.Equals(Event.KeyboardEvent("return")))
		{
			if (GUI.GetNameOfFocusedControl().Equals("userName"))
			{
				if (cname.Length > 0 && cpass.Length > 0)
				{
					LogOn(cname, cpass);
				}
				else if (cpass.Length == 0)
				{
					GUI.FocusControl("pwd");
				}
			}
			else if (GUI.GetNameOfFocusedControl().Equals("pwd"))
			{
				if (cname.Length > 0 && cpass.Length > 0)
				{
					string name = cname;
					string pass = cpass;
					cSelectPage = 4;
					attemptTime = 0f;
					LogOn(name, pass);
				}
				else if (cname.Length == 0)
				{
					GUI.FocusControl("userName");
				}
			}
			else
			{
				cSelectPage = 1;
				GUI.FocusControl("userName");
			}
		}
	}

	/// <summary>
	/// Draws account creation: page 1 is the icon carousel and name entry, page 2 the password and
	/// confirmation, page 3 the waiting message. The icon size is the smallest of half the space
	/// under the logo, 128, and a third of the width.
	/// </summary>
	private void renderCharacterSelectPage()
	{
		GUI.skin = GameCore.inst.skin;
		int logoBottom = drawLogo();
		int unitWidth = GameCore.originalWidth;
		int unitHeight = (GameCore.originalHeight - logoBottom) / 2;
		int iconSize = unitHeight;
		iconSize = Mathf.Min(iconSize, 128);
		iconSize = Mathf.Min(iconSize, unitWidth / 3);
		int arrowWidth = (GameCore.originalWidth - iconSize) / 2;
		arrowWidth = Mathf.Min(arrowWidth, 128);
		int iconTop = logoBottom + iconSize / 8;
		int thumbSize = iconSize * 3 / 4;
		int chosenIcon = -1;
		if (cSelectPage == 1)
		{
			chosenIcon = selectedImage;
			// The strip is drawn in two passes from the centre outwards, left thumbnails with
			// decreasing icon numbers and right ones increasing, wrapping at 16. Each pass first
			// walks back past the centre, so the strip stays aligned while imagesPosition slides.
			float thumbX = GameCore.originalWidth / 2 + imagesPosition;
			int thumbIcon = selectedImage + 1;
			while (thumbX > GameCore.originalWidth / 2)
			{
				thumbX -= thumbSize;
				thumbIcon--;
			}
			for (; thumbX > -thumbSize; thumbX -= thumbSize)
			{
				while (thumbIcon < 0)
				{
					thumbIcon += 16;
				}
				GUI.Box(new Rect(thumbX, iconTop, thumbSize, thumbSize), string.Empty, GUI.skin.customStyles[3]);
				// Icons come from a 4 by 4 atlas in GameCore.inst.tex, at column icon / 4 and row
				// icon % 4, inset by 0.005 and 0.24 wide; icon 6 samples from (0.255, 0.505).
				GUI.DrawTextureWithTexCoords(new Rect(thumbX + 5f, iconTop + 5, thumbSize - 10, thumbSize - 10), GameCore.inst.tex, new Rect(0.005f + 0.25f * (thumbIcon / 4), 0.005f + 0.25f * (thumbIcon % 4), 0.24f, 0.24f));
				thumbIcon--;
			}
			thumbX = GameCore.originalWidth / 2 + imagesPosition;
			thumbIcon = selectedImage;
			while (thumbX < GameCore.originalWidth / 2)
			{
				thumbX += thumbSize;
				thumbIcon++;
			}
			while (thumbX < GameCore.originalWidth)
			{
				while (thumbIcon >= 16)
				{
					thumbIcon -= 16;
				}
				GUI.Box(new Rect(thumbX, iconTop, thumbSize, thumbSize), string.Empty, GUI.skin.customStyles[3]);
				GUI.DrawTextureWithTexCoords(new Rect(thumbX + 5f, iconTop + 5, thumbSize - 10, thumbSize - 10), GameCore.inst.tex, new Rect(0.005f + 0.25f * (thumbIcon / 4), 0.005f + 0.25f * (thumbIcon % 4), 0.24f, 0.24f));
				thumbIcon++;
				thumbX += thumbSize;
			}
		}
		if (chosenIcon != -1 || cSelectPage > 1)
		{
			if (cSelectPage == 1)
			{
				// A new carousel icon, or an emptied name, resets cname to that icon's default
				// name from Text.cNames.
				if (oldC != chosenIcon || cname == string.Empty)
				{
					oldC = chosenIcon;
					cname = Text.cNames[chosenIcon];
				}
				GUI.Box(new Rect(GameCore.originalWidth / 2 - (int)(iconSize * 0.75f) - 5, iconTop - 5 - iconSize / 4, (int)(iconSize * 1.5f) + 10, (int)(iconSize * 1.5f) + 10), string.Empty, GUI.skin.customStyles[3]);
				GUI.DrawTextureWithTexCoords(new Rect(GameCore.originalWidth / 2 - (int)(iconSize * 0.75f), iconTop - iconSize / 4, (int)(iconSize * 1.5f), (int)(iconSize * 1.5f)), GameCore.inst.tex, new Rect(0.005f + 0.25f * (chosenIcon / 4), 0.005f + 0.25f * (chosenIcon % 4), 0.24f, 0.24f));
			}
			else
			{
				GUI.Box(new Rect(GameCore.originalWidth / 4 - (int)(iconSize * 0.75f) - 5, iconTop - 5 - iconSize / 4, (int)(iconSize * 1.5f) + 10, (int)(iconSize * 1.5f) + 10), string.Empty, GUI.skin.customStyles[3]);
				GUI.DrawTextureWithTexCoords(new Rect(GameCore.originalWidth / 4 - (int)(iconSize * 0.75f), iconTop - iconSize / 4, (int)(iconSize * 1.5f), (int)(iconSize * 1.5f)), GameCore.inst.tex, new Rect(0.005f + 0.25f * (cicon / 4), 0.005f + 0.25f * (cicon % 4), 0.24f, 0.24f));
			}
			int offsetY = logoBottom + (int)(iconSize * 1.5f);
			unitWidth = GameCore.originalWidth;
			unitHeight = GameCore.originalHeight - offsetY;
			Rect nameRect;
			Rect controlsRect;
			// Wide space uses an 8 by 6 grid with the name and controls side by side; otherwise a
			// 6 by 7 grid stacks them.
			if (unitWidth > unitHeight * 1.5f)
			{
				unitWidth /= 8;
				unitHeight /= 6;
				nameRect = new Rect(unitWidth, unitHeight + offsetY, unitWidth * 3, unitHeight * 4);
				controlsRect = new Rect(unitWidth * 5, unitHeight + offsetY, unitWidth * 2, unitHeight * 4);
			}
			else
			{
				unitWidth /= 6;
				unitHeight /= 7;
				nameRect = new Rect(unitWidth, unitHeight + offsetY, unitWidth * 4, unitHeight * 2);
				controlsRect = new Rect(unitWidth, unitHeight * 4 + offsetY, unitWidth * 4, unitHeight * 2);
			}
			if (cSelectPage == 1)
			{
				GUI.Box(new Rect(nameRect.x - 20f, nameRect.y - 20f, nameRect.width + 40f, nameRect.height + 40f), string.Empty, GUI.skin.customStyles[3]);
				GameCore.setFont(20);
				GUI.skin.button.alignment = TextAnchor.MiddleCenter;
				GUI.skin.label.alignment = TextAnchor.MiddleCenter;
				if (remindToChangeName <= 0f)
				{
					if (GUI.Button(new Rect(controlsRect.x + controlsRect.width / 2f, controlsRect.y, controlsRect.width * 2f / 3f, controlsRect.height), Text.buttonText[9]))
					{
						// An empty name, or the icon's default name, is refused and starts a
						// five-second reminder. Otherwise the page moves to 2 with the icon fixed
						// in cicon and both password fields cleared.
						if (cname.Length == 0 || cname.Equals(sanitiseName(Text.cNames[chosenIcon])))
						{
							remindToChangeName = 5f;
						}
						else
						{
							cicon = chosenIcon;
							cSelectPage = 2;
							cpass2 = string.Empty;
							cpass = string.Empty;
						}
					}
				}
				else
				{
					GUI.Button(new Rect(controlsRect.x + controlsRect.width / 2f, controlsRect.y, controlsRect.width * 2f / 3f, controlsRect.height), Text.buttonText[9], GUI.skin.customStyles[10]);
				}
				GameCore.setFont(20);
				GUI.color = new Color(0.8f, 0.8f, 0.8f, 1f);
				if (GUI.Button(new Rect(controlsRect.x - controlsRect.width / 6f, controlsRect.y, controlsRect.width * 2f / 3f, controlsRect.height), string.Empty))
				{
					cSelectPage = 0;
					cpass = string.Empty;
					cname = string.Empty;
				}
				GUI.skin.button.alignment = TextAnchor.MiddleCenter;
				GUI.color = Color.white;
				GUI.Label(new Rect(controlsRect.x - controlsRect.width / 6f + 5f, controlsRect.y, controlsRect.width * 2f / 3f - 10f, controlsRect.height), Text.buttonText[10]);
				GUI.SetNextControlName("userName");
				if (GUI.GetNameOfFocusedControl().Equals("userName"))
				{
					GUI.color = new Color(Mathf.Sin(Time.realtimeSinceStartup * 5f) * 0.1f + 0.8f, Mathf.Sin(Time.realtimeSinceStartup * 5f) * 0.1f + 0.8f, Mathf.Sin(Time.realtimeSinceStartup * 5f) * 0.1f + 0.8f);
				}
				GameCore.setFont(18);
				if (remindToChangeName <= 0f)
				{
					GUI.Label(new Rect(nameRect.x, nameRect.y + nameRect.height / 2f, nameRect.width, nameRect.height / 2f), Text.OF_THE + Text.eNames[chosenIcon]);
				}
				else
				{
					// (int)(remaining * 4) changes every quarter second, so the box alternates
					// between normal and gray; at 4.9 seconds the value is 19, which gives gray.
					if (((int)(remindToChangeName * 4f) & 1) == 0)
					{
						GUI.Label(new Rect(nameRect.x - 4f, nameRect.y - 4f, 8f + nameRect.width, 8f + nameRect.height / 2f), string.Empty, GUI.skin.customStyles[3]);
					}
					else
					{
						GUI.color = Color.gray;
						GUI.Label(new Rect(nameRect.x - 4f, nameRect.y - 4f, 8f + nameRect.width, 8f + nameRect.height / 2f), string.Empty, GUI.skin.customStyles[3]);
					}
					GUI.Label(new Rect(nameRect.x, nameRect.y + nameRect.height / 2f, nameRect.width, nameRect.height / 2f), Text.chooseName);
					GUI.color = Color.white;
				}
				GameCore.setFont(24);
				cname = sanitiseName(GUI.TextField(new Rect(nameRect.x, nameRect.y, nameRect.width, nameRect.height / 2f), cname, 16));
				if (cname == string.Empty)
				{
					GUI.Label(new Rect(nameRect.x, nameRect.y, nameRect.width, nameRect.height / 2f), Text.buttonText[11]);
				}
				GUI.color = Color.white;
			}
			else if (cSelectPage == 2)
			{
				GUI.Box(new Rect(nameRect.x - 20f, nameRect.y - 20f, nameRect.width + 40f, nameRect.height + 40f), string.Empty, GUI.skin.customStyles[3]);
				GameCore.setFont(32);
				GUI.Label(new Rect(nameRect.x, nameRect.y, nameRect.width, nameRect.height / 2f), cname);
				GameCore.setFont(18);
				GUI.Label(new Rect(nameRect.x, nameRect.y + nameRect.height / 2f, nameRect.width, nameRect.height / 2f), Text.OF_THE + Text.eNames[cicon]);
				GameCore.setFont(24);
				GUI.SetNextControlName("pwd");
				if (GUI.GetNameOfFocusedControl().Equals("pwd"))
				{
					GUI.color = new Color(Mathf.Sin(Time.realtimeSinceStartup * 5f) * 0.1f + 0.8f, Mathf.Sin(Time.realtimeSinceStartup * 5f) * 0.1f + 0.8f, Mathf.Sin(Time.realtimeSinceStartup * 5f) * 0.1f + 0.8f);
					if (cpass != string.Empty && Event.current.Equals(Event.KeyboardEvent("return")))
					{
						GUI.FocusControl("pwd2");
					}
				}
				// The first field stays editable until it is non-empty and matches the
				// confirmation; once they match, both fields give way to the create button.
				if (cpass == string.Empty || cpass != cpass2)
				{
					cpass = GUI.PasswordField(new Rect(controlsRect.x, controlsRect.y, controlsRect.width, controlsRect.height / 2f), cpass, '*', 24);
				}
				if (cpass == string.Empty)
				{
					GUI.Label(new Rect(controlsRect.x, controlsRect.y, controlsRect.width, controlsRect.height / 2f), Text.buttonText[12]);
				}
				GUI.color = Color.white;
				if (cpass != string.Empty)
				{
					if (cpass != cpass2)
					{
						GUI.SetNextControlName("pwd2");
						if (GUI.GetNameOfFocusedControl().Equals("pwd2"))
						{
							GUI.color = new Color(Mathf.Sin(Time.realtimeSinceStartup * 5f) * 0.1f + 0.8f, Mathf.Sin(Time.realtimeSinceStartup * 5f) * 0.1f + 0.8f, Mathf.Sin(Time.realtimeSinceStartup * 5f) * 0.1f + 0.8f);
						}
						if (cpass2 == null)
						{
							cpass2 = string.Empty;
						}
						cpass2 = GUI.PasswordField(new Rect(controlsRect.x, controlsRect.y + controlsRect.height / 2f, controlsRect.width, controlsRect.height / 2f), cpass2, '*', 24);
						if (cpass2 == string.Empty)
						{
							GameCore.setFont(18);
							GUI.Label(new Rect(controlsRect.x, controlsRect.y + controlsRect.height / 2f, controlsRect.width, controlsRect.height / 2f), Text.buttonText[13]);
						}
						if (cpass2.Length > 0)
						{
							GameCore.setFont(18);
							GUI.color = Color.red;
							GUI.Label(new Rect(controlsRect.x, controlsRect.y - controlsRect.height / 2f, controlsRect.width, controlsRect.height / 2f), Text.passDontMatch);
						}
						GameCore.setFont(24);
						GUI.color = Color.white;
					}
					else
					{
						// Enter counts as pressing the button. CreateAccount then moves on to page
						// 4, or to page 5 if the connect fails at once.
						bool returnPressed = Event.current.Equals(Event.KeyboardEvent("return"));
						if (GUI.Button(new Rect(controlsRect.x + 5f, controlsRect.y, controlsRect.width - 10f, controlsRect.height), Text.buttonText[14] + " " + cname + "!") || returnPressed)
						{
							string name = cname;
							string pass = cpass;
							int icon = cicon;
							cSelectPage = 3;
							CreateAccount(name, pass, icon);
						}
					}
				}
				else
				{
					GameCore.setFont(18);
					GUI.Label(new Rect(controlsRect.x - 80f, controlsRect.y + controlsRect.height / 2f, controlsRect.width + 160f, controlsRect.height / 2f), Text.buttonText[15]);
				}
				if (cpass.Length == 0)
				{
					GameCore.setFont(18);
				}
				GameCore.setFont(24);
				GUI.skin.button.alignment = TextAnchor.MiddleCenter;
				// Going back to page 1 clears the password, so the confirmation has to be retyped
				// as well.
				if (GUI.Button(new Rect(unitWidth * 1, logoBottom - iconSize / 4 - arrowWidth / 2, unitWidth * 2, arrowWidth / 2), Text.buttonText[19]))
				{
					cSelectPage = 1;
					cpass = string.Empty;
				}
				if (cpass.Length == 0 && GameCore.allowFacebook)
				{
					if (UserPlayer.fbAuth)
					{
						if (GUI.Button(new Rect(unitWidth * 5, logoBottom + iconSize - arrowWidth, unitWidth * 2, arrowWidth / 2), new GUIContent("Use Facebook for account", GameCore.inst.mainIcons[10])))
						{
							RegisterWithFacebook(cname, cicon);
						}
					}
					else if (GUI.Button(new Rect(unitWidth * 5, logoBottom + iconSize - arrowWidth, unitWidth * 2, arrowWidth / 2), new GUIContent("Log into Facebook", GameCore.inst.mainIcons[10])))
					{
						UserPlayer.logIntoFacebook();
					}
				}
			}
			else if (cSelectPage == 3)
			{
				GUI.Box(new Rect(nameRect.x - 20f, nameRect.y - 20f, nameRect.width + 40f, nameRect.height + 40f), string.Empty, GUI.skin.customStyles[3]);
				GameCore.setFont(32);
				GUI.Label(new Rect(nameRect.x, nameRect.y, nameRect.width, nameRect.height / 2f), cname);
				GameCore.setFont(18);
				GUI.Label(new Rect(nameRect.x, nameRect.y + nameRect.height / 2f, nameRect.width, nameRect.height / 2f), Text.ofThe + Text.eNames[cicon]);
				GameCore.setFont(24);
				string message = Text.buttonText[16];
				if ((int)Time.time < Time.time - 0.25f)
				{
					message += ".";
				}
				if ((int)Time.time < Time.time - 0.5f)
				{
					message += ".";
				}
				if ((int)Time.time < Time.time - 0.75f)
				{
					message += ".";
				}
				GUI.Label(controlsRect, message);
			}
		}
		if (cSelectPage == 1)
		{
			// Each direction has a labelled button plus an invisible button covering half the
			// screen around the carousel. A click moves selectedImage one step, wrapping at 16,
			// and offsets the strip by one thumbnail so it slides back into place.
			if (GUI.Button(new Rect(0f, logoBottom + iconSize, arrowWidth, arrowWidth / 2), Text.buttonText[17]) || GUI.Button(new Rect(0f, logoBottom - iconSize, GameCore.originalWidth / 2, arrowWidth / 2 + iconSize * 2), string.Empty, new GUIStyle()))
			{
				selectedImage--;
				if (selectedImage < 0)
				{
					selectedImage += 16;
				}
				imagesPosition -= thumbSize;
				Gfx.inst.LoginSwoop();
			}
			if (GUI.Button(new Rect(GameCore.originalWidth - arrowWidth, logoBottom + iconSize, arrowWidth, arrowWidth / 2), Text.buttonText[18]) || GUI.Button(new Rect(GameCore.originalWidth / 2, logoBottom - iconSize, GameCore.originalWidth / 2, arrowWidth / 2 + iconSize * 2), string.Empty, new GUIStyle()))
			{
				selectedImage++;
				if (selectedImage >= 16)
				{
					selectedImage -= 16;
				}
				imagesPosition += thumbSize;
				Gfx.inst.LoginSwoop();
			}
		}
	}

	private void renderPasswordPage()
	{
		// Pages 2 and 3 reuse the page-1 layout, which branches on cSelectPage itself.
		renderCharacterSelectPage();
	}

	private void Update()
	{
		if (remindToChangeName > 0f)
		{
			remindToChangeName -= Time.deltaTime;
		}
		// Reset by each logon attempt, so this measures the wait for the current one.
		attemptTime += Time.deltaTime;
	}

	public void FixedUpdate()
	{
		// Setting "blank" before starting the coroutine keeps later steps from starting a second
		// lookup while the first is still running.
		if (IP == null || IP == string.Empty)
		{
			IP = "blank";
			StartCoroutine(LoadGameIP());
		}
		imagesPosition = Mathf.Lerp(imagesPosition, imagesPositionDesired, 0.1f);
		if (off != targetOff)
		{
			// Integer easing moves a tenth of the way and then one more pixel, so off always
			// reaches targetOff. From -595 toward -600, the division alone gives -595 again, and
			// the extra step makes it -596.
			off = (off * 9 + targetOff) / 10;
			if (off < targetOff)
			{
				off++;
			}
			if (off > targetOff)
			{
				off--;
			}
		}
	}

	/// <summary>
	/// Writes the current fields under the savePass rules, never the password on web player builds.
	/// When GameCore.inst.mode is 0, it closes the old view and sets mode 4.
	/// </summary>
	public void SavePrefs()
	{
		if (savePass > 0)
		{
			PlayerPrefs.SetString("NAME", cname);
		}
		if (savePass > 1 && Application.platform != RuntimePlatform.OSXWebPlayer && Application.platform != RuntimePlatform.WindowsWebPlayer)
		{
			PlayerPrefs.SetString("PASS", cpass);
		}
		PlayerPrefs.Save();
		if (GameCore.inst.mode == 0)
		{
			GameCore.inst.CloseOldView();
			GameCore.inst.mode = 4;
		}
	}

	/// <summary>
	/// uLink callback for a failed connection attempt. The page passes through 0 before 5, so the
	/// setter plays LoginSwoop for each change; the error is kept for the page-5 message.
	/// </summary>
	private void uLink_OnFailedToConnect(uLink.NetworkConnectionError error)
	{
		inst.cSelectPage = 0;
		inst.cpass2 = string.Empty;
		cSelectPage = 5;
		logOnError = error;
	}

	/// <summary>
	/// Maps a numeric logon result to logOnError for page 5: 20001 becomes 128, shown as
	/// Text.USERNAME_EXISTS with Retry back to page 1; 31878 becomes InvalidPassword; anything else
	/// becomes 70, shown by whichever page-5 branch matches it.
	/// </summary>
	public void LogonError(int error)
	{
		cSelectPage = 0;
		inst.cpass2 = string.Empty;
		Debug.LogError("RecieveLogOnResult " + error);
		cSelectPage = 5;
		logOnError = (uLink.NetworkConnectionError)70;
		if (error == 20001)
		{
			logOnError = (uLink.NetworkConnectionError)128;
		}
		if (error == 31878)
		{
			logOnError = uLink.NetworkConnectionError.InvalidPassword;
		}
	}
}
