using System;

using uLink;

using UnityEngine;

public class ConfigurationClient : uLink.MonoBehaviour 
{
	public TextAsset chassisData;
	public TextAsset weaponData;
	public TextAsset cardData;
	public TextAsset missionData;
	
	public TextAsset chassisDataCNY;
	public TextAsset weaponDataCNY;
	public TextAsset cardDataCNY;
	public TextAsset missionDataCNY;
	
	public TextAsset chassisDataR;
	public TextAsset weaponDataR;
	public TextAsset cardDataR;
	public TextAsset missionDataR;
	
	public TextAsset chassisDataG;
	public TextAsset weaponDataG;
	public TextAsset cardDataG;
	public TextAsset missionDataG;
	
	public TextAsset chassisDataFR;
	public TextAsset weaponDataFR;
	public TextAsset cardDataFR;
	public TextAsset missionDataFR;
	
	//unity scripts will need this
	public static ConfigurationClient inst;
	
	public static WeaponDataClient[] weaponDat;
	public static ChassisDataClient[] chassisDat;
	
	//purchase of a whole fleet ends up with a modified cost depending on how you want to do it, dark matter is the most expensive, coin the cheapest
	public static long [] designCashCosts = {0, 0, 0, 1500, 20000, 500000};
	public static long [] fleetCashCosts = { 100, 1000, 100000, 10000000, 1000000000};
	
	//unity scripts will need this
	public static int [][] resourceLevels = {new int[]{1,3,5,7,9,12,15,18,21,24},  new int[]{10,11,12,13,14,17,20,23,26,29}, new int[]{15,16,17,18,19,22,25,28,31,34}, new int[]{20,21,22,25,28,31,34,37,40,43}, new int[]{30,33,35,37,39,41,43,45,47,49}, new int[]{35,36,37,38,40,42,44,46,48,50}};
	//costs of each resource to turn into dark matter, and the dark matter values
	//unity scripts will need this
	public static int [] resourceDMC = new int[]{1, 2, 3, 4, 5, 6};
	
	public static long [] costs = new long[]{
0, 500,1000,1500,2000,2500,3000,3500,4000,4500,
5000,10000,20000,40000,80000,150000,225000,300000,450000,600000,
925000,1250000,1875000,2500000,3750000,5000000,7500000,10000000,15000000,20000000,
30000000,40000000,60000000,80000000,115000000,150000000,225000000,300000000,450000000,600000000,
925000000,1250000000,1875000000,2500000000,3750000000,5000000000,7500000000,10000000000,15000000000,20000000000,
30000000000};
	public static int [] DM = new int[]{10, 84, 225, 500, 1337};
	/// <summary>
	/// English data is read in Awake; other locales replace it here, and an unlisted locale leaves
	/// English in place.
	/// </summary>
	public void LoadTextData()
	{
		switch(GameCore.currentLanguage)
		{
		case Text.LOCALE.CHINA:
			weaponDat = WeaponDataClient.readData(weaponDataCNY.text);
			chassisDat = ChassisDataClient.readData(chassisDataCNY.text);
			FleetComponentClient.readData(cardDataCNY.text);
			NPCFleetsClient.readData(missionDataCNY.text);
			break;
		case Text.LOCALE.RUSSIA:
			weaponDat = WeaponDataClient.readData(weaponDataR.text);
			chassisDat = ChassisDataClient.readData(chassisDataR.text);
			FleetComponentClient.readData(cardDataR.text);
			NPCFleetsClient.readData(missionDataR.text);
			break;
		case Text.LOCALE.GERMANY:
			weaponDat = WeaponDataClient.readData(weaponDataG.text);
			chassisDat = ChassisDataClient.readData(chassisDataG.text);
			FleetComponentClient.readData(cardDataG.text);
			NPCFleetsClient.readData(missionDataG.text);
			break;
		case Text.LOCALE.FRANCE:
			weaponDat = WeaponDataClient.readData(weaponDataFR.text);
			chassisDat = ChassisDataClient.readData(chassisDataFR.text);
			FleetComponentClient.readData(cardDataFR.text);
			NPCFleetsClient.readData(missionDataFR.text);
			break;
		}
	}
	public int GetProductId(string productName)
    {
		return -1;
	}
	
	//called each time the server/client game starts, configuration text files are read.
	void Awake()
	{
		// Assigned before parsing so other scripts can reach the instance.
		inst = this;
		
		weaponDat = WeaponDataClient.readData(weaponData.text);
		chassisDat = ChassisDataClient.readData(chassisData.text);
		FleetComponentClient.readData(cardData.text);
		NPCFleetsClient.readData(missionData.text);
		
		//destroy stuff we have read in to save memory
		chassisData = null;
		weaponData = null;
		cardData = null;
		missionData = null;
	}
	
	
	/// <summary>
	/// Design is a name followed by weapon numbers; -1 means an empty slot. Each weapon effect
	/// 1..10 sets bit (effect-1), e.g. effects 1 and 5 give 1|16 = 17.
	/// </summary>
	public static int getSpecials(string design, int pow)
	{
		int effectEncoded = 0;
		string [] sp = design.Split(',');
		int part = -1;//first part is name
		foreach(string s in sp)
		{
			if(part>=0)
			{
				int wepNo = int.Parse(s);
				if(wepNo>=0)
				{
					if(weaponDat[wepNo].effect == 1)
						effectEncoded |= 1;
					if(weaponDat[wepNo].effect == 2)
						effectEncoded |= 2;
					if(weaponDat[wepNo].effect == 3)
						effectEncoded |= 4;
					if(weaponDat[wepNo].effect == 4)
						effectEncoded |= 8;
					if(weaponDat[wepNo].effect == 5)
						effectEncoded |= 16;
					if(weaponDat[wepNo].effect == 6)
						effectEncoded |= 32;
					if(weaponDat[wepNo].effect == 7)
						effectEncoded |= 64;
					if(weaponDat[wepNo].effect == 8)
						effectEncoded |= 128;
					if(weaponDat[wepNo].effect == 9)
						effectEncoded |= 256;
					if(weaponDat[wepNo].effect == 10)
						effectEncoded |= 512;
				}
			}
			part++;
		}
		//enough to make power 7 due to overlaps!
		if((pow==1||pow==3||pow==5||pow==7) )
		{
			if((effectEncoded&16)==0)
				effectEncoded |= 16;//free brawl
			else if((effectEncoded&2)==0)
				effectEncoded |= 2;//free avionics
			else if((effectEncoded&8)==0)
				effectEncoded |= 8;//free energy vamp
			else if ((effectEncoded&256)==0)
				effectEncoded |= 256;//free melding

		}
		// Runs after the odd-power grant, so power 7 can gain two free effects.
		if((pow==6||pow==7))
		{
			if((effectEncoded&4)==0)
				effectEncoded |= 4;//free fuel
			else if((effectEncoded&2)==0)
				effectEncoded |= 2;//free avionics
			else if((effectEncoded&8)==0)
				effectEncoded |= 8;//free energy vamp
			else if ((effectEncoded&256)==0)
				effectEncoded |= 256;//free melding
			
		}
		
		return effectEncoded;
	}
}
