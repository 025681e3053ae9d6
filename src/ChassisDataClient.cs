/*
 * Parses chassis definitions into one ChassisDataClient per newline-separated line. Each line
 * holds comma-separated key=value fields. Unknown keys are ignored, and missing keys keep their
 * defaults (accel 0.4, speed 4, turnRate 50, everything else zero, false or null). A blank line,
 * including one left by a trailing newline, still produces an entry with all defaults.
 */
using System;
using System.Globalization;

public class ChassisDataClient
{
	public bool breakOff;
	public string chassisName;
	public int levelRequired;
	public float accel = 0.4f;
	public int armour;
	public float speed = 4.0f;
	public float footPrint;
	public float turnRate = 50f;
	public int[] resourceCosts;
	public float evade;
	public int id;
	
	public bool isUpgrade;
	public int unlockDarkMatter;
	public int rank1DarkMatter;
	public int rank2DarkMatter;
	
	public ChassisDataClient(){}
	
	/// <summary>
	/// Example: the line "id=2,speed=5.5,breakOff,resourceCosts=1:2:3" gives id 2, speed 5.5,
	/// breakOff true and resourceCosts {1,2,3}.
	/// </summary>
	public static ChassisDataClient[] readData(string txt)
	{
		string [] lines = txt.Split('\n');
		ChassisDataClient[] chassisDat = new ChassisDataClient[lines.Length];
		for(int i=0; i<lines.Length; i++)
		{
			ChassisDataClient dat = new ChassisDataClient();
			string [] fields = lines[i].Split(',');
			foreach(string s in fields)
			{
				string [] sp = s.Split('=');
				if("accel".Equals(sp[0]))
				{
					// Floats are parsed with the invariant culture, so the decimal point is always
					// '.', whatever the device locale. The int.Parse calls use the current
					// culture.
					dat.accel = float.Parse(sp[1], NumberStyles.Float, CultureInfo.InvariantCulture);
				}
				if("speed".Equals(sp[0]))
				{
					dat.speed = float.Parse(sp[1], NumberStyles.Float, CultureInfo.InvariantCulture);
				}
				if("turnRate".Equals(sp[0]))
				{
					dat.turnRate = float.Parse(sp[1], NumberStyles.Float, CultureInfo.InvariantCulture);
				}
				if("breakOff".Equals(sp[0]))
				{
					// breakOff and isUpgrade are set by the key alone, and any value after '=' is
					// ignored.
					dat.breakOff = true;
				}
				if("chassisName".Equals(sp[0]))
				{
					dat.chassisName = sp[1];
				}
				if("levelRequired".Equals(sp[0]))
				{
					dat.levelRequired = int.Parse(sp[1]);
				}
				if("armour".Equals(sp[0]))
				{
					dat.armour = int.Parse(sp[1]);
				}
				if("footPrint".Equals(sp[0]))
				{
					dat.footPrint = float.Parse(sp[1], NumberStyles.Float, CultureInfo.InvariantCulture);
				}
				if("resourceCosts".Equals(sp[0]))
				{
					// resourceCosts is a colon-separated list, and its length sets the array size.
					string [] ep = sp[1].Split(':');
					dat.resourceCosts = new int[ep.Length];
					for(int k=0; k<ep.Length; k++)
					{
						dat.resourceCosts[k] = int.Parse(ep[k]);
					}
				}
				if("evade".Equals(sp[0]))
				{
					dat.evade = float.Parse(sp[1], NumberStyles.Float, CultureInfo.InvariantCulture);
				}
				if("id".Equals(sp[0]))
				{
					dat.id = int.Parse(sp[1]);
				}
				if("isUpgrade".Equals(sp[0]))
				{
					dat.isUpgrade = true;
				}
				if("dmUp".Equals(sp[0]))
				{
					dat.unlockDarkMatter = int.Parse(sp[1]);
				}
				if("r1Up".Equals(sp[0]))
				{
					dat.rank1DarkMatter = int.Parse(sp[1]);
					// r1Up also copies its value into rank2DarkMatter, so a line without r2Up gets
					// equal ranks. If r2Up comes before r1Up on the line, r1Up overwrites it.
					dat.rank2DarkMatter = dat.rank1DarkMatter;
				}
				if("r2Up".Equals(sp[0]))
				{
					dat.rank2DarkMatter = int.Parse(sp[1]);
				}
			}
			chassisDat[i] = dat;
		}
		return chassisDat;
	}
}
