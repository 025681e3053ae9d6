// Account and session jobs, driven through the log-in screen as a player would.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class AccountTests
	{
		/// <summary>Logs in from the log-in screen as an existing account and lands on the main screen, the
		/// welcome-back bonus (if the server gives one) dismissed. For other tests: e.g. LogInAs(g, "Rival_20", "rival").</summary>
		internal static void LogInAs(GameRun g, string name, string pass)
		{
			GameServer.Account a = g.server.FindAccount(name);
			bool bonus = a != null && g.server.options.welcomeBonus && a.lastBonusDay < GameServer.Server.Day();
			FillLogIn(g, name, pass);
			Host.Key("return");
			g.Until(() => GameCore.inst.currentView == null && UserPlayer.playerData != null, "the main screen");
			if (bonus) g.Click(Text.welcomeText[5]);   // "Thanks!"
			g.WaitFor(Text.titleText[14]);             // the nav bar's "Data Banks"
			g.Until(() => Host.Controls.Any(c => c.Kind == "Button" && c.Rect.x == 4 && Math.Abs(c.Rect.y - 697) < 0.5f), "the bottom bar in place");
		}

		// The existing-account page: name, Return, password (Return or "LOG-IN WITH" then logs in).
		static void FillLogIn(GameRun g, string name, string pass)
		{
			g.Until(() => GameRun.Shows(Text.buttonText[10]) || GameRun.Shows(Text.buttonText[5]), "the log-in screen");
			if (GameRun.Shows(Text.buttonText[10])) ClickLabel(g, Text.buttonText[10]);   // "Login with an existing account"
			g.WaitFor(Text.buttonText[5]);             // "Enter your username"
			GUIRecord field = Host.Controls.First(c => c.Kind == "TextField");
			Host.Click(field.Rect.center.x, field.Rect.center.y);
			Host.Type(name);
			Host.Key("return");
			Host.Type(pass);
		}

		// Clicks the centre of a label drawn over an empty button.
		static void ClickLabel(GameRun g, string text)
		{
			g.WaitFor(text);
			GUIRecord label = Host.Controls.First(c => c.Text == text);
			Host.Click(label.Rect.center.x, label.Rect.center.y);
		}

		// The bottom bar's two 64x64 buttons: options and website.
		static void ClickOptions(GameRun g)
		{
			Host.Click(36, 729);
			g.WaitFor("Game Options");
			Host.Wait(1);   // the popup slides into place
		}
		static void ClickBarWebsite() { Host.Click(111, 729); }

		// Fills the new-account pages: name, character, the two passwords.
		internal static void FillNewAccount(GameRun g, string name, string pass, string pass2)
		{
			g.WaitFor("Select this character");
			Host.Click(300, 450);
			Host.Type(name);
			g.Click("Select this character");
			g.WaitFor("Enter a password");
			Host.Click(700, 420);
			Host.Type(pass);
			g.WaitFor("Re-enter the password");
			Host.Click(700, 600);
			Host.Type(pass2);
		}

		[Fact]
		public void CreateAccountWantsANewNameLandsInTheIntroAndRefusesATakenName()
		{
			using (var g = new GameRun())
			{
				g.WaitFor("Select this character");
				for (int i = 0; i < 16 && !GameRun.Shows("Captain_"); i++)   // a default name with a capital inside
				{
					g.Click("Next");
					Host.Wait(0.1f);   // the field shows the new portrait's name from the next pass
				}
				g.Click("Select this character");
				g.WaitFor(Text.chooseName);
				Host.Wait(5);
				FillNewAccount(g, "Alice", "secret", "secret");
				g.Click("Start Playing Alice!");
				g.WaitFor("Continue");
				Assert.Equal(8, GameCore.inst.mode); // the intro
			}
			using (var g = new GameRun())
			{
				FillNewAccount(g, "Rival_01", "x", "x");
				g.Click("Start Playing Rival_01!");
				g.WaitFor("Username already exists.");
			}
		}

		[Fact]
		public void LogInRefusesAWrongPasswordAndLogsInAgainAfterADroppedConnection()
		{
			using (var g = new GameRun())
			{
				FillLogIn(g, "Rival_20", "wrong");
				g.Click("LOG-IN WITH");
				g.WaitFor("Username or password incorrect.");
			}
			// The name no longer saved: the choice holds after a restart, which keeps the preferences (a new scene clears them).
			var prefs = (System.Collections.Generic.Dictionary<string, object>)typeof(PlayerPrefs).GetField("store", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
			var kept = new System.Collections.Generic.Dictionary<string, object>();
			using (var g = new GameRun())
			{
				ClickLabel(g, Text.buttonText[10]);   // "Login with an existing account"
				g.WaitFor(Text.buttonText[5]);        // "Enter your username"
				GUIRecord field = Host.Controls.First(c => c.Kind == "TextField");
				Host.Click(field.Rect.center.x, field.Rect.center.y);
				Host.Type("Rival_20");                // with a name the save switches show
				g.WaitFor(Text.buttonText[7]);
				Rect saved = Host.Controls.First(c => c.Text == Text.buttonText[7]).Rect;   // "Username saved", left of its switch
				Host.Click(saved.xMax + 25, saved.yMax - 20);
				g.Until(() => !GameRun.Shows(Text.buttonText[7]), "the name no longer saved");
				foreach (var p in prefs) kept[p.Key] = p.Value;
			}
			using (var g = new GameRun())
			{
				foreach (var p in kept) prefs[p.Key] = p.Value;
				FillLogIn(g, "Rival_20", "rival");
				g.WaitFor(Text.SAVE_USERNAME);
				Assert.False(GameRun.Shows(Text.buttonText[7]));
			}
			using (var g = new GameRun())
			{
				LogInAs(g, "Rival_20", "rival");
				Assert.Equal("Rival_20", UserPlayer.NAME);
				GameServer.Account a = g.server.FindAccount("Rival_20");
				GameServer.Client first = g.server.ClientsOf(a).Single();
				g.server.Close(first);
				g.Until(() => GameCore.inst.currentView != null, "the log-in view after the drop");
				g.Until(() => GameCore.inst.currentView == null && g.server.ClientsOf(a).Count == 1, "logged in again");
				Assert.NotSame(first, g.server.ClientsOf(a).Single());
			}
		}

		[Fact]
		public void LogOutReturnsToTheLogInScreen()
		{
			using (var g = new GameRun())
			{
				LogInAs(g, "Rival_20", "rival");
				ClickOptions(g);
				g.Click("LOG OUT");
				g.WaitFor("Sorry, the connection to the server has been broken.");
				g.WaitFor("Select this character");
				Assert.Equal(0, GameCore.inst.mode);
				Host.Wait(3);   // no log-in again by itself
				Assert.Empty(g.server.ClientsOf(g.server.FindAccount("Rival_20")));
			}
		}

		[Fact]
		public void OptionsChangeThePortraitOnExitAndSwitchTheSound()
		{
			using (var g = new GameRun())
			{
				LogInAs(g, "Rival_20", "rival");
				GameServer.Account a = g.server.FindAccount("Rival_20");
				int before = a.icon;
				ClickOptions(g);
				g.Click("Next");
				g.Click("Next");
				g.Click("Prev");
				g.Click("ON");
				g.WaitFor("OFF");
				Assert.Equal(0, PlayerPrefs.GetInt("Sound", 1));
				Assert.Equal(before, a.icon);          // sent only on Exit
				g.Click("Exit");
				g.Until(() => a.icon == (before + 1) % 16, "ChangeImage on the server");
				Assert.Equal(a.icon, UserPlayer.ICON);
				g.Until(() => !GameRun.Shows("LOG OUT"), "the options closed");
			}
		}

		[Fact]
		public void WebsiteButtonsHandTheAddressToTheHost()
		{
			GameRun.CapturingOutput(output =>
			{
				using (var g = new GameRun())
				{
					g.WaitFor("Select this character");
					g.Click("Website and Feedback");
					Assert.Contains("OpenURL " + Text.WEBSITE_URL, output.ToString());
					output.GetStringBuilder().Clear();
					LogInAs(g, "Rival_20", "rival");
					ClickBarWebsite();
					Assert.Contains("OpenURL " + Text.WEBSITE_URL, output.ToString());
				}
			});
		}

		[Fact]
		public void WelcomeBackShowsTheCollectedCreditsUntilThanks()
		{
			using (var g = new GameRun())
			{
				GameServer.Account a = g.server.FindAccount("Rival_20");
				long cash = a.cash;
				FillLogIn(g, "Rival_20", "rival");
				Host.Key("return");
				g.WaitFor("Welcome back!");
				Assert.True(a.cash > cash);
				Assert.True(GameRun.Shows(GameCore.inst.normaliseValue(a.cash - cash) + " credits"), Host.ScreenText());
				g.Click("Thanks!");
				g.WaitFor("Unlock Percentage");
				Assert.False(GameRun.Shows("Welcome back!"));
				g.WaitFor(GameCore.inst.normaliseValue(a.cash));   // the bar counts up to the new total
			}
		}

		[Fact]
		public void ServerMessagePingsAndOutOfDateNotice()
		{
			var options = new GameServer.Options { message = "Servers restart at noon", minClientVersion = 7 };
			using (var g = new GameRun(options))
			{
				LogInAs(g, "Rival_20", "rival");
				g.Click("Servers restart at noon");
				g.Until(() => !GameRun.Shows("Servers restart at noon"), "the message dismissed");
				g.WaitFor("Version is out of date");
				// Pings every 5 s; the dot is green while the answers keep up with them.
				float Ping(string f) => (float)typeof(GameCore).GetField(f, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(GameCore.inst);
				Host.Wait(11);
				g.Until(() => Ping("pingsOut") >= 2 && Ping("pingsRet") >= Ping("pingsOut") - 0.01f, "every ping answered");
				Assert.True(GameRun.Shows("."));
			}
		}

		[Fact]
		public void MachineLanguageSwitchesTextsAndTablesAtStart()
		{
			FieldInfo[] texts = typeof(Text).GetFields(BindingFlags.Public | BindingFlags.Static).Where(f => !f.IsLiteral && !f.IsInitOnly).ToArray();
			object[] english = texts.Select(f => f.GetValue(null)).ToArray();
			string lang = Environment.GetEnvironmentVariable("LANG");
			try
			{
				foreach (var (env, locale, select) in new[] {
					("fr_FR.UTF-8", Text.LOCALE.FRANCE, TextFR.buttonText[9]), ("de_DE.UTF-8", Text.LOCALE.GERMANY, TextG.buttonText[9]),
					("ru_RU.UTF-8", Text.LOCALE.RUSSIA, TextR.buttonText[9]), ("zh_CN.UTF-8", Text.LOCALE.CHINA, TextCNY.buttonText[9]) })
				{
					Environment.SetEnvironmentVariable("LANG", env);
					using (var g = new GameRun())
					{
						object tables = ConfigurationClient.weaponDat;   // read by Awake
						g.WaitFor(select);   // "Select this character" in that language
						Assert.Equal(locale, GameCore.currentLanguage);
						Assert.NotSame(tables, ConfigurationClient.weaponDat);   // read again from the language's slot
						if (locale != Text.LOCALE.FRANCE) continue;
						LogInAs(g, "Rival_20", "rival");
						g.WaitFor(TextFR.gameProgress[0]);
					}
				}
			}
			finally
			{
				Environment.SetEnvironmentVariable("LANG", lang);
				GameCore.currentLanguage = Text.LOCALE.ENGLISH;
				for (int i = 0; i < texts.Length; i++) texts[i].SetValue(null, english[i]);
			}
		}

		[Fact]
		public void MainScreenShowsProgressBoxesAndRating()
		{
			using (var g = new GameRun())
			{
				LogInAs(g, "Rival_20", "rival");
				GameServer.Account a = g.server.FindAccount("Rival_20");
				g.WaitFor("Unlock Percentage");
				g.WaitFor("Databanks Percentage");
				g.WaitFor("My progress:\n\nLevel " + a.level + "\nWar rating " + a.rating);
				Assert.True(GameRun.Shows("Get extra credit and XP each day!"));   // level 10+ without daily boosts
			}
		}

		[Fact]
		public void NamePackerShowsThePackedNameItsLengthAndTheNameAgain()
		{
			Engine.Reset();
			Start.Scene.BuildNamePacker();
			Host.Frames(2);
			Host.Click(200, 25);
			Host.Type("Zoë Ünal");
			Host.Frames(2);
			string[] labels = Host.Controls.Where(c => c.Kind == "Label").Select(c => c.Text).ToArray();
			Assert.StartsWith("*", labels[0]);
			Assert.Equal(labels[0].Length.ToString(), labels[1]);
			Assert.Equal("Zoë Ünal", labels[2]);
			Engine.Reset();
		}
	}
}
