/// <summary>
/// Kit (module) effects. The numbers are the weapon table's effect values 1..10, which follow
/// Text.boosts[1..10]: 1 defence vs energy, 2 speed, 3 weapon range, 4 missile evasion, 5 armour,
/// 6 defence vs plasma, 7 fighter replacement, 8 cheaper deployment, 9 damage reduction (repair),
/// 10 fleet-wide boost.
/// </summary>
public class GameKit
{
	public enum EFFECT
	{
		ADDENERGYRESIST = 1,
		SMALLSHIP = 2,
		BIGWEAPON = 3,
		ADDROCKETRESIST = 4,
		ADDSHIPARMOUR = 5,
		ADDPROJECTILERESIST = 6,
		BIGSHIP = 7,
		THIEVES = 8,
		LIFESTEALER = 9,
		ADDWEAPONDAMAGE = 10
	}
}
