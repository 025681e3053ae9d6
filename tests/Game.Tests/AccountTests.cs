// Account and session jobs (J1-J8, J44, J46), driven through the log-in screen as a player would.
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class AccountTests
	{
		// Fills the new-account pages: name, character, the two passwords.
		static void FillNewAccount(GameRun g, string name, string pass, string pass2)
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
		public void CreateAccountLandsInTheIntroAndATakenNameIsRefused()
		{
			using (var g = new GameRun())
			{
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
	}
}
