using System;
using System.Collections;
using CommonUtil;
using uLink;
using UnityEngine;

public class LoginCore : uLink.MonoBehaviour
{
	public string serverListUrl = "http://www.game-server.example/IP.html";

	public static string hashedPass;

	public static string currentName;

	public static string currentPass;

	private string IP;

	private string defaultIP = "203.0.113.10";

	private int ipAttempts;

	public static LoginCore inst;

	private int cicon;

	private string cname;

	private int selectedPage;

	private bool first;

	private int savePass;

	private string cpass;

	private string cpass2;

	private int oldC = -1;

	private uLink.NetworkConnectionError logOnError;

	private int off;

	private int doff;

	private float attemptTime;

	private int pdoff;

	private bool hasConnection = true;

	private float remindToChangeName;

	private int selectedImage;

	private float imagesPosition;

	private float imagesPositionDesired;

	public static bool wasDisconnected;

	public void OnGUI()
	{
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, GameCore.guiScaling);
		GUI.skin = GameCore.inst.skin;
		drawCharacterSelect();
	}

	private void DrawPigs()
	{
		int num = Gfx.inst.pigImages.Length;
		float num2 = GameCore.originalWidth / num;
		for (int i = 0; i < num; i++)
		{
			Rect position = new Rect((float)i * num2, 0f, num2, num2);
			GUI.Box(position, string.Empty, GUI.skin.customStyles[3]);
			Gfx.inst.DrawPig(position.x, position.y, position.width, position.height, i);
		}
	}

	private void createNew()
	{
		cSelectPage = 1;
	}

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
		if (txt != null && txt.StartsWith("IP="))
		{
			IP = txt.Split('\n')[0].Split('=')[1];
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
		int @int = PlayerPrefs.GetInt("OfflineTutorial", -1);
		if (@int == -1)
		{
			return;
		}
		GameCore.inst.InitialiseOfflineTutorial(@int);
	}

	public void Start()
	{
		Debug.Log("Starting loginCore");
		selectedImage = UnityEngine.Random.Range(0, 15);
		inst = this;
		first = true;
		Debug.Log("Just before checking player preferences");
		bool flag = PlayerPrefs.GetInt("HaveAccount", 0) == 0;
		Debug.Log("Managed to check a player preference!");
		if (flag)
		{
			cSelectPage = 1;
		}
		cname = PlayerPrefs.GetString("NAME", string.Empty);
		cpass = PlayerPrefs.GetString("PASS", string.Empty);
		if (Application.platform != RuntimePlatform.OSXWebPlayer && Application.platform != RuntimePlatform.WindowsWebPlayer)
		{
			savePass = PlayerPrefs.GetInt("SavePass", 1);
		}
		else
		{
			savePass = PlayerPrefs.GetInt("SavePass", 0);
		}
		Debug.Log("Current name is " + currentName);
		if (currentName != null)
		{
			StartCoroutine(AttemptLogon());
		}
		Debug.Log("Completed the loginCore's setup :D");
	}

	private IEnumerator AttemptLogon()
	{
		yield return new WaitForSeconds(1f);
		while (IP == null || IP == string.Empty || IP.Equals("blank"))
		{
			yield return new WaitForSeconds(1f);
		}
		LogOn(currentName, currentPass);
	}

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
		uLink.NetworkConnectionError networkConnectionError = uLink.Network.Connect(IP, 7100, string.Empty, new object[5]
		{
			LoginType.Login_ReqisterFix,
			GameCore.PackName(name),
			GameCore.MD5(name + pass),
			icon,
			true
		});
		if (networkConnectionError != uLink.NetworkConnectionError.NoError)
		{
			cSelectPage = 5;
			logOnError = networkConnectionError;
			uLink.Network.Disconnect();
		}
	}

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
		uLink.NetworkConnectionError networkConnectionError = uLink.Network.Connect(IP, 7100, string.Empty, new object[5]
		{
			LoginType.Login_DerectlyFix,
			GameCore.PackName(name),
			GameCore.MD5(name + pass),
			-1,
			true
		});
		if (networkConnectionError != uLink.NetworkConnectionError.NoError)
		{
			cSelectPage = 5;
			logOnError = networkConnectionError;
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

	private int drawLogo(bool move)
	{
		float width = GameCore.originalWidth;
		float num = GameCore.inst.logo.width;
		float num2 = GameCore.inst.logo.height;
		if (width > num)
		{
			width = num;
		}
		if (width > (float)(GameCore.originalHeight / 2) * num / num2)
		{
			width = (float)(GameCore.originalHeight / 2) * num / num2;
		}
		int result = (int)(width * num2 / num);
		if (move)
		{
			width += Mathf.Sin(Time.realtimeSinceStartup) * 50f;
		}
		float num3 = width * num2 / num;
		GUI.DrawTexture(new Rect((float)(GameCore.originalWidth / 2) - width / 2f, Mathf.Sin(Time.realtimeSinceStartup) * 10f, width, num3), GameCore.inst.logo);
		if (wasDisconnected)
		{
			GameCore.setFont(32);
			GUI.skin.label.alignment = TextAnchor.UpperCenter;
			GUI.Label(new Rect(0f, 0f, GameCore.originalWidth - 200, 100f), Text.CONNECTION_LOST);
		}
		return result;
	}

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
		char[] array = "abcdefghijklmnopqrstuvwxyz0123456789_".ToCharArray();
		n = n.ToLowerInvariant().Replace(' ', '_');
		char[] array2 = n.ToCharArray();
		for (int i = 0; i < array2.Length; i++)
		{
			bool flag = false;
			for (int j = 0; j < array.Length; j++)
			{
				if (array[j] == array2[i])
				{
					flag = true;
				}
			}
			if (!flag)
			{
				array2[i] = '_';
			}
		}
		n = new string(array2);
		n = n.TrimStart('_');
		if (n.Length <= 0)
		{
			return n;
		}
		n = n.Substring(0, 1).ToUpperInvariant() + n.Substring(1).ToLowerInvariant();
		return n;
	}

	private void drawCharacterSelect()
	{
		GUI.skin.label.alignment = TextAnchor.MiddleCenter;
		if (IP == null || IP == string.Empty || IP.Equals("blank"))
		{
			GameCore.setFont(48);
			string str = Text.FINDING_SERVER;
			if ((float)(int)Time.time < Time.time - 0.25f)
			{
				str += ".";
			}
			if ((float)(int)Time.time < Time.time - 0.5f)
			{
				str += ".";
			}
			if ((float)(int)Time.time < Time.time - 0.75f)
			{
				str += ".";
			}
			int num = drawLogo(false);
			if (ipAttempts > 5)
			{
				GameCore.setFont(24);
				str += Text.ISSUE_CONNECTING;
			}
			GUI.Label(new Rect(50f, num, GameCore.originalWidth - 100, GameCore.originalHeight - num - 95), str);
		}
		else if (Gfx.inst == null)
		{
			GameCore.setFont(48);
			string str2 = "Unpacking Graphics";
			if ((float)(int)Time.time < Time.time - 0.25f)
			{
				str2 += ".";
			}
			if ((float)(int)Time.time < Time.time - 0.5f)
			{
				str2 += ".";
			}
			if ((float)(int)Time.time < Time.time - 0.75f)
			{
				str2 += ".";
			}
			int num2 = drawLogo(false);
			GUI.Label(new Rect(0f, num2, GameCore.originalWidth, GameCore.originalHeight - num2 - 95), str2);
		}
		else
		{
			if (cSelectPage == 5)
			{
				GameCore.setFont(48);
				string str3 = Text.FAILED_TO_LOGIN.Replace("%1", cname);
				if (logOnError == uLink.NetworkConnectionError.ConnectionFailed)
				{
					str3 += Text.COULDNT_CONNECT;
				}
				else if ((int)logOnError == -1)
				{
					str3 += Text.TRY_CONNECT_AGAIN;
				}
				else if (logOnError == uLink.NetworkConnectionError.InvalidPassword)
				{
					str3 += Text.USER_OR_PASS_WRONG;
				}
				else if ((int)logOnError == 128)
				{
					str3 += Text.USERNAME_EXISTS;
				}
				else
				{
					str3 = str3 + "\n" + logOnError;
				}
				int num3 = drawLogo();
				GUI.Label(new Rect(0f, num3, GameCore.originalWidth, GameCore.originalHeight - num3 - 95), str3);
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
				string str4 = Text.LOGGING_INTO_ACCOUNT.Replace("%1", cname);
				if ((float)(int)Time.time < Time.time - 0.25f)
				{
					str4 += ".";
				}
				if ((float)(int)Time.time < Time.time - 0.5f)
				{
					str4 += ".";
				}
				if ((float)(int)Time.time < Time.time - 0.75f)
				{
					str4 += ".";
				}
				if (attemptTime > 30f && GUI.Button(new Rect(GameCore.originalWidth - 250, GameCore.originalHeight - 85 - 75, 200f, 75f), Text.RETRY))
				{
					cSelectPage = 0;
					if (PlayerPrefs.GetInt("HaveAccount", 0) == 0)
					{
						cSelectPage = 1;
					}
					uLink.Network.Disconnect();
				}
				int num4 = drawLogo();
				GUI.Label(new Rect(0f, num4, GameCore.originalWidth, GameCore.originalHeight - num4), str4);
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
		if (PlayerPrefs.GetInt("AUTOLOGIN", 0) == 1)
		{
			string @string = PlayerPrefs.GetString("AUTONAME", "auto");
			string string2 = PlayerPrefs.GetString("AUTOPASS", "pass");
			LogOn(@string, string2);
		}
		int num = drawLogo();
		GUI.skin.textField.alignment = GUI.skin.button.alignment;
		GUI.skin.textField.font = GUI.skin.button.font;
		doff = 0;
		if (cname != string.Empty)
		{
			doff = 1;
			if (cpass != string.Empty)
			{
				doff = 2;
			}
		}
		if (doff != pdoff)
		{
			pdoff = doff;
			Gfx.inst.LoginSwoop();
		}
		int num2 = GameCore.originalWidth / 7;
		int num3 = (GameCore.originalHeight - num) / 8;
		GUI.skin.label.alignment = TextAnchor.MiddleCenter;
		if (doff == 1)
		{
			doff = -num2 * 3;
		}
		if (doff == 2)
		{
			doff = -num2 * 6;
		}
		if (first)
		{
			off = doff;
			first = false;
		}
		float num4 = 1f;
		float num5 = 1f;
		float num6 = 1f;
		float num7 = 1f;
		if (off < 0)
		{
			num4 = 1f + (float)(0 - off) * 0.2f / (float)(num2 * 3);
		}
		if (off < -num2 * 3)
		{
			num5 = 1f + (float)(-num2 * 3 - off) * 0.2f / (float)(num2 * 3);
		}
		if (off > -num2 * 3)
		{
			num6 = (float)off - 0.2f * (float)(-num2 * 3 - off);
		}
		else
		{
			num6 = off;
		}
		GUI.Box(new Rect((float)num2 - 20f + (float)off * num4, (float)num + (float)num3 - 20f, (float)(num2 * 2 + 40), (float)(num3 * 6 + 40)), string.Empty);
		GameCore.setFont(30);
		GUI.Label(new Rect((float)num2 + (float)off * num4, (float)num + (float)num3, (float)(num2 * 2), (float)(num3 * 2)), Text.buttonText[3]);
		GameCore.setFont(24);
		if (hasConnection)
		{
			if (GUI.Button(new Rect((float)num2 + (float)off * num4, (float)num + (float)num3 * 3f, (float)(num2 * 2), (float)(num3 * 3)), Text.buttonText[4]))
			{
				createNew();
			}
		}
		else if (GUI.Button(new Rect((float)num2 + (float)off * num4, (float)num + (float)num3 * 3f, (float)(num2 * 2), (float)(num3 * 3)), Text.buttonText[0]))
		{
			PlayerPrefs.SetInt("OfflineTutorial", 0);
			PlayerPrefs.Save();
			InitialiseOfflineTutorial();
			return;
		}
		GUI.Box(new Rect((float)(num2 * 4) - 20f + (float)off * num5, (float)num + (float)num3 - 20f, (float)(num2 * 2 + 40), (float)(num3 * 6 + 40)), string.Empty);
		GameCore.setFont(30);
		GUI.Label(new Rect((float)(num2 * 4) + (float)off * num5 - 10f, (float)num + (float)num3, (float)(num2 * 2 + 20), (float)(num3 * 2)), Text.buttonText[2]);
		GameCore.setFont(24);
		Rect screenRect = new Rect((float)(num2 * 4) + (float)off * num5, (float)num + (float)num3 * 3f, (float)(num2 * 2), (float)(num3 * 2));
		GUI.SetNextControlName("userName");
		if (GUI.GetNameOfFocusedControl().Equals("userName"))
		{
			GUI.color = new Color(Mathf.Sin(Time.realtimeSinceStartup * 5f) * 0.1f + 0.8f, Mathf.Sin(Time.realtimeSinceStartup * 5f) * 0.1f + 0.8f, Mathf.Sin(Time.realtimeSinceStartup * 5f) * 0.1f + 0.8f);
		}
		cname = sanitiseName(GUI.TextField(screenRect, cname, 16));
		if (cname == string.Empty)
		{
			GUI.Label(screenRect, Text.buttonText[5]);
			cpass = string.Empty;
			GUI.color = Color.white;
		}
		GUI.color = Color.white;
		GUI.Box(new Rect((float)(num2 * 7) - 20f + num6, (float)num + (float)num3 - 20f, (float)(num2 * 2 + 40), (float)(num3 * 6 + 40)), string.Empty);
		GameCore.setFont(30);
		GUI.Label(new Rect((float)(num2 * 7) + num6 - 10f, (float)num + (float)num3, (float)(num2 * 2 + 20), (float)(num3 * 2)), Text.buttonText[2]);
		GameCore.setFont(24);
		Rect screenRect2 = new Rect((float)(num2 * 7) + num6, (float)num + (float)num3 * 3f, (float)(num2 * 2), (float)(num3 * 2));
		Rect screenRect3 = new Rect((float)(num2 * 7) + num6, (float)num + (float)num3 * 5f, (float)(num2 * 2), (float)(num3 * 2));
		if (cname == string.Empty)
		{
			if (GameCore.allowFacebook)
			{
				if (UserPlayer.fbAuth)
				{
					if (GUI.Button(screenRect3, new GUIContent(" Authenticate", GameCore.inst.mainIcons[10])))
					{
					}
				}
				else if (GUI.Button(screenRect3, new GUIContent(" Login with facebook", GameCore.inst.mainIcons[10])))
				{
				}
			}
			GUI.PasswordField(screenRect2, cpass, '*', 24);
			GUI.Label(screenRect2, Text.buttonText[6]);
		}
		if (cname != string.Empty)
		{
			if (cpass == string.Empty)
			{
				if (GameCore.allowFacebook)
				{
					if (UserPlayer.fbAuth)
					{
						if (GUI.Button(screenRect3, new GUIContent(" Authenticate", GameCore.inst.mainIcons[10])))
						{
							LogOnViaFacebook(cname);
						}
					}
					else if (GUI.Button(screenRect3, new GUIContent(" Login with facebook", GameCore.inst.mainIcons[10])))
					{
						UserPlayer.logIntoFacebook();
					}
				}
			}
			else if (GUI.Button(screenRect3, Text.BACK))
			{
				cpass = string.Empty;
				cname = string.Empty;
			}
			GUI.SetNextControlName("pwd");
			if (GUI.GetNameOfFocusedControl().Equals("pwd"))
			{
				GUI.color = new Color(Mathf.Sin(Time.realtimeSinceStartup * 5f) * 0.1f + 0.8f, Mathf.Sin(Time.realtimeSinceStartup * 5f) * 0.1f + 0.8f, Mathf.Sin(Time.realtimeSinceStartup * 5f) * 0.1f + 0.8f);
			}
			cpass = GUI.PasswordField(screenRect2, cpass, '*', 24);
			if (cpass == string.Empty)
			{
				GUI.Label(screenRect2, Text.buttonText[6]);
			}
			GUI.color = Color.white;
			int num8 = 40;
			int num9 = 40;
			if (savePass == 0)
			{
				if (GUI.Button(new Rect(screenRect.x + screenRect.width, screenRect.y + screenRect.height - (float)num9, num8, num9), string.Empty, GUI.skin.customStyles[10]))
				{
					savePass = 1;
					PlayerPrefs.SetString("PASS", string.Empty);
					PlayerPrefs.SetInt("SavePass", 1);
					PlayerPrefs.Save();
				}
				if (cpass != string.Empty && GUI.Button(new Rect(screenRect2.x + screenRect2.width, screenRect2.y + screenRect2.height - (float)num9, num8, num9), string.Empty, GUI.skin.customStyles[10]))
				{
					savePass = 2;
					PlayerPrefs.SetInt("SavePass", 2);
					PlayerPrefs.Save();
				}
			}
			else if (savePass == 1)
			{
				if (GUI.Button(new Rect(screenRect.x + screenRect.width, screenRect.y + screenRect.height - (float)num9, num8, num9), string.Empty))
				{
					savePass = 0;
					PlayerPrefs.SetString("NAME", string.Empty);
					PlayerPrefs.SetString("PASS", string.Empty);
					PlayerPrefs.SetInt("SavePass", 0);
					PlayerPrefs.Save();
				}
				if (cpass != string.Empty && GUI.Button(new Rect(screenRect2.x + screenRect2.width, screenRect2.y + screenRect2.height - (float)num9, num8, num9), string.Empty, GUI.skin.customStyles[10]))
				{
					savePass = 2;
					PlayerPrefs.SetInt("SavePass", 2);
					PlayerPrefs.Save();
				}
				GameCore.setFont(18);
				GUI.Label(new Rect(screenRect.x + screenRect.width - 255f, screenRect.y + screenRect.height - 25f, 250f, 25f), Text.buttonText[7]);
			}
			else if (savePass == 2)
			{
				if (GUI.Button(new Rect(screenRect.x + screenRect.width, screenRect.y + screenRect.height - (float)num9, num8, num9), string.Empty))
				{
					savePass = 0;
					PlayerPrefs.SetString("NAME", string.Empty);
					PlayerPrefs.SetString("PASS", string.Empty);
					PlayerPrefs.SetInt("SavePass", 0);
					PlayerPrefs.Save();
				}
				if (cpass != string.Empty && GUI.Button(new Rect(screenRect2.x + screenRect2.width, screenRect2.y + screenRect2.height - (float)num9, num8, num9), string.Empty))
				{
					savePass = 1;
					PlayerPrefs.SetString("PASS", string.Empty);
					PlayerPrefs.SetInt("SavePass", 1);
					PlayerPrefs.Save();
				}
				GameCore.setFont(18);
				GUI.Label(new Rect(screenRect.x + screenRect.width - 255f, screenRect.y + screenRect.height - 25f, 250f, 25f), Text.buttonText[7]);
				if (cpass != string.Empty)
				{
					GUI.Label(new Rect(screenRect2.x + screenRect2.width - 255f, screenRect2.y + screenRect2.height - 25f, 250f, 25f), Text.buttonText[8]);
				}
			}
			GameCore.setFont(18);
			if (savePass < 2 && cpass != string.Empty)
			{
				GUI.Label(new Rect(screenRect2.x + screenRect2.width - 255f, screenRect2.y + screenRect2.height - 25f, 250f, 25f), Text.SAVE_PASSWORD);
			}
			if (savePass < 1 && cname != string.Empty)
			{
				GUI.Label(new Rect(screenRect.x + screenRect.width - 255f, screenRect.y + screenRect.height - 25f, 250f, 25f), Text.SAVE_USERNAME);
			}
			GameCore.setFont(24);
		}
		if (GUI.Button(new Rect((float)(num2 * 10) + (float)off * num7, (float)num + (float)num3 * 3f, (float)(num2 * 2), (float)(num3 * 3)), Text.buttonText[1] + "\n" + cname))
		{
			LogOn(cname, cpass);
		}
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

	private void renderCharacterSelectPage()
	{
		GUI.skin = GameCore.inst.skin;
		int num = drawLogo();
		int value = GameCore.originalWidth;
		int value2 = (GameCore.originalHeight - num) / 2;
		int val = value2;
		val = Mathf.Min(val, 128);
		val = Mathf.Min(val, value / 3);
		int num2 = (GameCore.originalWidth - val) / 2;
		num2 = Mathf.Min(num2, 128);
		int num3 = num + val / 8;
		int num4 = val * 3 / 4;
		int num5 = val;
		int num6 = -1;
		if (cSelectPage == 1)
		{
			num6 = selectedImage;
			float num7 = (float)(GameCore.originalWidth / 2) + imagesPosition;
			int num8 = selectedImage + 1;
			while (num7 > (float)(GameCore.originalWidth / 2))
			{
				num7 -= num4;
				num8--;
			}
			for (; num7 > (float)(-num4); num7 -= num4)
			{
				while (num8 < 0)
				{
					num8 += 16;
				}
				GUI.Box(new Rect(num7, num3, num4, num4), string.Empty, GUI.skin.customStyles[3]);
				GUI.DrawTextureWithTexCoords(new Rect(num7 + 5f, num3 + 5, num4 - 10, num4 - 10), GameCore.inst.tex, new Rect(0.005f + 0.25f * (float)(num8 / 4), 0.005f + 0.25f * (float)(num8 % 4), 0.24f, 0.24f));
				num8--;
			}
			num7 = (float)(GameCore.originalWidth / 2) + imagesPosition;
			num8 = selectedImage;
			while (num7 < (float)(GameCore.originalWidth / 2))
			{
				num7 += num4;
				num8++;
			}
			while (num7 < (float)GameCore.originalWidth)
			{
				while (num8 >= 16)
				{
					num8 -= 16;
				}
				GUI.Box(new Rect(num7, num3, num4, num4), string.Empty, GUI.skin.customStyles[3]);
				GUI.DrawTextureWithTexCoords(new Rect(num7 + 5f, num3 + 5, num4 - 10, num4 - 10), GameCore.inst.tex, new Rect(0.005f + 0.25f * (float)(num8 / 4), 0.005f + 0.25f * (float)(num8 % 4), 0.24f, 0.24f));
				num8++;
				num7 += num4;
			}
		}
		if (num6 != -1 || cSelectPage > 1)
		{
			if (cSelectPage == 1)
			{
				if (oldC != num6 || cname == string.Empty)
				{
					oldC = num6;
					cname = Text.cNames[num6];
				}
				GUI.Box(new Rect((float)(GameCore.originalWidth / 2 - (int)((float)num5 * 0.75f) - 5), (float)(num3 - 5 - num5 / 4), (float)((int)((float)num5 * 1.5f) + 10), (float)((int)((float)num5 * 1.5f) + 10)), string.Empty, GUI.skin.customStyles[3]);
				GUI.DrawTextureWithTexCoords(new Rect((float)(GameCore.originalWidth / 2 - (int)((float)num5 * 0.75f)), (float)(num3 - num5 / 4), (float)((int)((float)num5 * 1.5f)), (float)((int)((float)num5 * 1.5f))), GameCore.inst.tex, new Rect(0.005f + 0.25f * (float)(num6 / 4), 0.005f + 0.25f * (float)(num6 % 4), 0.24f, 0.24f));
			}
			else
			{
				GUI.Box(new Rect((float)(GameCore.originalWidth / 4 - (int)((float)num5 * 0.75f) - 5), (float)(num3 - 5 - num5 / 4), (float)((int)((float)num5 * 1.5f) + 10), (float)((int)((float)num5 * 1.5f) + 10)), string.Empty, GUI.skin.customStyles[3]);
				GUI.DrawTextureWithTexCoords(new Rect((float)(GameCore.originalWidth / 4 - (int)((float)num5 * 0.75f)), (float)(num3 - num5 / 4), (float)((int)((float)num5 * 1.5f)), (float)((int)((float)num5 * 1.5f))), GameCore.inst.tex, new Rect(0.005f + 0.25f * (float)(cicon / 4), 0.005f + 0.25f * (float)(cicon % 4), 0.24f, 0.24f));
			}
			int offsetY = num + (int)((float)num5 * 1.5f);
			value = GameCore.originalWidth;
			value2 = GameCore.originalHeight - offsetY;
			Rect screenRect;
			Rect screenRect2;
			if ((float)value > (float)value2 * 1.5f)
			{
				value /= 8;
				value2 /= 6;
				screenRect = new Rect(value, value2 + offsetY, value * 3, value2 * 4);
				screenRect2 = new Rect((float)(value * 5), value2 + offsetY, value * 2, value2 * 4);
			}
			else
			{
				value /= 6;
				value2 /= 7;
				screenRect = new Rect(value, value2 + offsetY, value * 4, value2 * 2);
				screenRect2 = new Rect(value, value2 * 4 + offsetY, value * 4, value2 * 2);
			}
			if (cSelectPage == 1)
			{
				GUI.Box(new Rect(screenRect.x - 20f, screenRect.y - 20f, screenRect.width + 40f, screenRect.height + 40f), string.Empty, GUI.skin.customStyles[3]);
				GameCore.setFont(20);
				GUI.skin.button.alignment = TextAnchor.MiddleCenter;
				GUI.skin.label.alignment = TextAnchor.MiddleCenter;
				if (remindToChangeName <= 0f)
				{
					if (GUI.Button(new Rect(screenRect2.x + screenRect2.width / 2f, screenRect2.y, screenRect2.width * 2f / 3f, screenRect2.height), Text.buttonText[9]))
					{
						if (cname.Length == 0 || cname.Equals(sanitiseName(Text.cNames[num6])))
						{
							remindToChangeName = 5f;
						}
						else
						{
							cicon = num6;
							cSelectPage = 2;
							cpass2 = string.Empty;
							cpass = string.Empty;
						}
					}
				}
				else
				{
					GUI.Button(new Rect(screenRect2.x + screenRect2.width / 2f, screenRect2.y, screenRect2.width * 2f / 3f, screenRect2.height), Text.buttonText[9], GUI.skin.customStyles[10]);
				}
				GameCore.setFont(20);
				GUI.color = new Color(0.8f, 0.8f, 0.8f, 1f);
				if (GUI.Button(new Rect(screenRect2.x - screenRect2.width / 6f, screenRect2.y, screenRect2.width * 2f / 3f, screenRect2.height), string.Empty))
				{
					cSelectPage = 0;
					cpass = string.Empty;
					cname = string.Empty;
				}
				GUI.skin.button.alignment = TextAnchor.MiddleCenter;
				GUI.color = Color.white;
				GUI.Label(new Rect(screenRect2.x - screenRect2.width / 6f + 5f, screenRect2.y, screenRect2.width * 2f / 3f - 10f, screenRect2.height), Text.buttonText[10]);
				GUI.SetNextControlName("userName");
				if (GUI.GetNameOfFocusedControl().Equals("userName"))
				{
					GUI.color = new Color(Mathf.Sin(Time.realtimeSinceStartup * 5f) * 0.1f + 0.8f, Mathf.Sin(Time.realtimeSinceStartup * 5f) * 0.1f + 0.8f, Mathf.Sin(Time.realtimeSinceStartup * 5f) * 0.1f + 0.8f);
				}
				GameCore.setFont(18);
				if (remindToChangeName <= 0f)
				{
					GUI.Label(new Rect(screenRect.x, screenRect.y + screenRect.height / 2f, screenRect.width, screenRect.height / 2f), Text.OF_THE + Text.eNames[num6]);
				}
				else
				{
					if (((int)(remindToChangeName * 4f) & 1) == 0)
					{
						GUI.Label(new Rect(screenRect.x - 4f, screenRect.y - 4f, 8f + screenRect.width, 8f + screenRect.height / 2f), string.Empty, GUI.skin.customStyles[3]);
					}
					else
					{
						GUI.color = Color.gray;
						GUI.Label(new Rect(screenRect.x - 4f, screenRect.y - 4f, 8f + screenRect.width, 8f + screenRect.height / 2f), string.Empty, GUI.skin.customStyles[3]);
					}
					GUI.Label(new Rect(screenRect.x, screenRect.y + screenRect.height / 2f, screenRect.width, screenRect.height / 2f), Text.chooseName);
					GUI.color = Color.white;
				}
				GameCore.setFont(24);
				cname = sanitiseName(GUI.TextField(new Rect(screenRect.x, screenRect.y, screenRect.width, screenRect.height / 2f), cname, 16));
				if (cname == string.Empty)
				{
					GUI.Label(new Rect(screenRect.x, screenRect.y, screenRect.width, screenRect.height / 2f), Text.buttonText[11]);
				}
				GUI.color = Color.white;
			}
			else if (cSelectPage == 2)
			{
				GUI.Box(new Rect(screenRect.x - 20f, screenRect.y - 20f, screenRect.width + 40f, screenRect.height + 40f), string.Empty, GUI.skin.customStyles[3]);
				GameCore.setFont(32);
				GUI.Label(new Rect(screenRect.x, screenRect.y, screenRect.width, screenRect.height / 2f), cname);
				GameCore.setFont(18);
				GUI.Label(new Rect(screenRect.x, screenRect.y + screenRect.height / 2f, screenRect.width, screenRect.height / 2f), Text.OF_THE + Text.eNames[cicon]);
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
				if (cpass == string.Empty || cpass != cpass2)
				{
					cpass = GUI.PasswordField(new Rect(screenRect2.x, screenRect2.y, screenRect2.width, screenRect2.height / 2f), cpass, '*', 24);
				}
				if (cpass == string.Empty)
				{
					GUI.Label(new Rect(screenRect2.x, screenRect2.y, screenRect2.width, screenRect2.height / 2f), Text.buttonText[12]);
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
						cpass2 = GUI.PasswordField(new Rect(screenRect2.x, screenRect2.y + screenRect2.height / 2f, screenRect2.width, screenRect2.height / 2f), cpass2, '*', 24);
						if (cpass2 == string.Empty)
						{
							GameCore.setFont(18);
							GUI.Label(new Rect(screenRect2.x, screenRect2.y + screenRect2.height / 2f, screenRect2.width, screenRect2.height / 2f), Text.buttonText[13]);
						}
						if (cpass2.Length > 0)
						{
							GameCore.setFont(18);
							GUI.color = Color.red;
							GUI.Label(new Rect(screenRect2.x, screenRect2.y - screenRect2.height / 2f, screenRect2.width, screenRect2.height / 2f), Text.passDontMatch);
						}
						GameCore.setFont(24);
						GUI.color = Color.white;
					}
					else
					{
						bool flag = Event.current.Equals(Event.KeyboardEvent("return"));
						if (GUI.Button(new Rect(screenRect2.x + 5f, screenRect2.y, screenRect2.width - 10f, screenRect2.height), Text.buttonText[14] + " " + cname + "!") || flag)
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
					GUI.Label(new Rect(screenRect2.x - 80f, screenRect2.y + screenRect2.height / 2f, screenRect2.width + 160f, screenRect2.height / 2f), Text.buttonText[15]);
				}
				if (cpass.Length == 0)
				{
					GameCore.setFont(18);
				}
				GameCore.setFont(24);
				GUI.skin.button.alignment = TextAnchor.MiddleCenter;
				if (GUI.Button(new Rect((float)(value * 1), (float)(num - num5 / 4 - num2 / 2), (float)(value * 2), (float)(num2 / 2)), Text.buttonText[19]))
				{
					cSelectPage = 1;
					cpass = string.Empty;
				}
				if (cpass.Length == 0 && GameCore.allowFacebook)
				{
					if (UserPlayer.fbAuth)
					{
						if (GUI.Button(new Rect((float)(value * 5), (float)(num + num5 - num2), (float)(value * 2), (float)(num2 / 2)), new GUIContent("Use Facebook for account", GameCore.inst.mainIcons[10])))
						{
							RegisterWithFacebook(cname, cicon);
						}
					}
					else if (GUI.Button(new Rect((float)(value * 5), (float)(num + num5 - num2), (float)(value * 2), (float)(num2 / 2)), new GUIContent("Log into Facebook", GameCore.inst.mainIcons[10])))
					{
						UserPlayer.logIntoFacebook();
					}
				}
			}
			else if (cSelectPage == 3)
			{
				GUI.Box(new Rect(screenRect.x - 20f, screenRect.y - 20f, screenRect.width + 40f, screenRect.height + 40f), string.Empty, GUI.skin.customStyles[3]);
				GameCore.setFont(32);
				GUI.Label(new Rect(screenRect.x, screenRect.y, screenRect.width, screenRect.height / 2f), cname);
				GameCore.setFont(18);
				GUI.Label(new Rect(screenRect.x, screenRect.y + screenRect.height / 2f, screenRect.width, screenRect.height / 2f), Text.ofThe + Text.eNames[cicon]);
				GameCore.setFont(24);
				string text = Text.buttonText[16];
				if ((float)(int)Time.time < Time.time - 0.25f)
				{
					text += ".";
				}
				if ((float)(int)Time.time < Time.time - 0.5f)
				{
					text += ".";
				}
				if ((float)(int)Time.time < Time.time - 0.75f)
				{
					text += ".";
				}
				GUI.Label(screenRect2, text);
			}
		}
		if (cSelectPage == 1)
		{
			if (GUI.Button(new Rect(0f, (float)(num + num5), (float)num2, (float)(num2 / 2)), Text.buttonText[17]) || GUI.Button(new Rect(0f, num - num5, GameCore.originalWidth / 2, num2 / 2 + num5 * 2), string.Empty, new GUIStyle()))
			{
				selectedImage--;
				if (selectedImage < 0)
				{
					selectedImage += 16;
				}
				imagesPosition -= num4;
				Gfx.inst.LoginSwoop();
			}
			if (GUI.Button(new Rect((float)(GameCore.originalWidth - num2), (float)(num + num5), (float)num2, (float)(num2 / 2)), Text.buttonText[18]) || GUI.Button(new Rect(GameCore.originalWidth / 2, num - num5, GameCore.originalWidth / 2, num2 / 2 + num5 * 2), string.Empty, new GUIStyle()))
			{
				selectedImage++;
				if (selectedImage >= 16)
				{
					selectedImage -= 16;
				}
				imagesPosition += num4;
				Gfx.inst.LoginSwoop();
			}
		}
	}

	private void renderPasswordPage()
	{
		renderCharacterSelectPage();
	}

	private void Update()
	{
		if (remindToChangeName > 0f)
		{
			remindToChangeName -= Time.deltaTime;
		}
		attemptTime += Time.deltaTime;
	}

	public void FixedUpdate()
	{
		if (IP == null || IP == string.Empty)
		{
			IP = "blank";
			StartCoroutine(LoadGameIP());
		}
		imagesPosition = Mathf.Lerp(imagesPosition, imagesPositionDesired, 0.1f);
		if (off != doff)
		{
			off = (off * 9 + doff) / 10;
			if (off < doff)
			{
				off++;
			}
			if (off > doff)
			{
				off--;
			}
		}
	}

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

	private void uLink_OnFailedToConnect(uLink.NetworkConnectionError error)
	{
		inst.cSelectPage = 0;
		inst.cpass2 = string.Empty;
		cSelectPage = 5;
		logOnError = error;
	}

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
