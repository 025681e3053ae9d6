using System;
using System.Globalization;

/// <summary>
/// One weapon or module of the weapon table; the sibling of ChassisDataClient.
/// </summary>
public class WeaponDataClient
{
	public int id;
	public int size;
	public string weaponName = string.Empty;
	public string prefix = string.Empty;
	public int levelRequired;
	public float minimumTargetFootPrint;
	public float fireRate = 0.5f;
	public float fireSpread = 2.5f;
	public float fireRange = 30f;
	public float shotDamage = 1f;
	public int ammo = -1;
	public int shots = 1;
	public int[] resourceCosts = new int[6];
	public bool isUpgrade;
	public bool defencive;
	public int effect;
	public int icon;
	public int unlockDarkMatter;
	
	public WeaponDataClient(){}
	
	/// <summary>
	/// One weapon per line, and the line number is the id. Fields are comma-separated key=value
	/// pairs: weaponName, prefix (kept with its spaces), size (1..4 weapons, 5 module),
	/// levelRequired, minimumTargetFootPrint, fireRate, fireSpread, fireRange, shotDamage,
	/// ammo (-1 unlimited), shots, effect (0 none, 1..10 module effect), icon (cell of the 6x6
	/// atlas), dmUp (dark matter to unlock), resourceCosts=a:b:c:d:e:f; isUpgrade and defencive
	/// are flags. Unknown keys are ignored; numbers are read in invariant culture; a '\r' at a
	/// line end and empty lines at the end of the text are dropped.
	/// </summary>
	public static WeaponDataClient[] readData(string txt)
	{
		string [] lines = txt.Split('\n');
		int count = lines.Length;
		while(count > 0 && lines[count-1].Trim().Length == 0)
			count--;
		WeaponDataClient[] weaponDat = new WeaponDataClient[count];
		for(int i=0; i<count; i++)
		{
			WeaponDataClient dat = new WeaponDataClient();
			dat.id = i;
			foreach(string s in lines[i].TrimEnd('\r').Split(','))
			{
				int eq = s.IndexOf('=');
				string key = eq < 0 ? s : s.Substring(0, eq);
				string val = eq < 0 ? string.Empty : s.Substring(eq + 1);
				switch(key)
				{
				case "weaponName": dat.weaponName = val; break;
				case "prefix": dat.prefix = val; break;
				case "size": dat.size = readInt(val); break;
				case "levelRequired": dat.levelRequired = readInt(val); break;
				case "minimumTargetFootPrint": dat.minimumTargetFootPrint = readFloat(val); break;
				case "fireRate": dat.fireRate = readFloat(val); break;
				case "fireSpread": dat.fireSpread = readFloat(val); break;
				case "fireRange": dat.fireRange = readFloat(val); break;
				case "shotDamage": dat.shotDamage = readFloat(val); break;
				case "ammo": dat.ammo = readInt(val); break;
				case "shots": dat.shots = readInt(val); break;
				case "effect": dat.effect = readInt(val); break;
				case "icon": dat.icon = readInt(val); break;
				case "dmUp": dat.unlockDarkMatter = readInt(val); break;
				case "isUpgrade": dat.isUpgrade = true; break;
				case "defencive": dat.defencive = true; break;
				case "resourceCosts":
					string [] ep = val.Split(':');
					dat.resourceCosts = new int[ep.Length];
					for(int k=0; k<ep.Length; k++)
						dat.resourceCosts[k] = readInt(ep[k]);
					break;
				}
			}
			weaponDat[i] = dat;
		}
		return weaponDat;
	}
	
	static int readInt(string s)
	{
		return int.Parse(s.Trim(), CultureInfo.InvariantCulture);
	}
	
	static float readFloat(string s)
	{
		return float.Parse(s.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture);
	}
}
