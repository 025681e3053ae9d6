/*
 * Builds fleets in the scene by instantiating chassis prefabs under a centre transform, following
 * a fleet component's layout string. The layout starts with a ship count, followed by triples of
 * design or chassis index and x and z offsets. The public overloads differ only in where they look
 * up ship designs. AddStation builds a station and then adds fighter cards according to the
 * enemy's fighter power.
 */
using UnityEngine;

public class BattleFleetHandler
{
	private static BattleFleetHandler instance;
 	/// <summary>
 	/// Lazily creates a single shared handler on first access.
 	/// </summary>
 	public static BattleFleetHandler inst
	{
		get
		{
			if(instance==null)
			{
				instance = new BattleFleetHandler();
			}
			return instance;
		}
	}
	
	public void AddShipsFromCard(Transform centre,FleetComponentClient cardComponent,string design)
	{
		string[] parts = cardComponent.fleetLayout.Split(',');

		// Random.Range with ints returns a whole number from -25 to 24. One value is shared by
		// every ship from the card, so the group shifts up or down together.
		float displace = Random.Range(-25,25);
		// The loop runs once per ship. With a count of 2, i takes the values 1 and 4, and each i
		// points at the start of a triple.
		for(int i = 1; i < int.Parse(parts[0])*3; i+=3)
		{
			
			// This overload uses the same design for every ship and ignores the index stored in
			// each triple.
			int type = int.Parse(design.Split(',')[0]);
			GameObject temp = (GameObject)Object.Instantiate(Gfx.inst.chassies[type].gameObject,centre.position,centre.rotation);
			temp.transform.parent = centre;
			
			Chassis me = temp.GetComponent<Chassis>();
			me.loadFromBits(design.Split(','));
			
			
			float x = float.Parse(parts[i+1]);
			// Each ship is lowered by twice its footprint. Translate works in the ship's local
			// space, which copies centre's rotation, so the x and z offsets follow the fleet's
			// facing.
			float y = -me.footPrint*2;
			float z = float.Parse(parts[i+2]);

						
			temp.transform.Translate(new Vector3(x,y,z));
			temp.transform.position+=Vector3.up*displace;
			
		}
	}
	
	public void AddShipsFromCard(Transform centre,FleetComponentClient cardComponent, TargetDataClient player)
	{
		string[] parts = cardComponent.fleetLayout.Split(',');

		float displace = Random.Range(-25,25);
		
		
		for(int i = 1; i < int.Parse(parts[0])*3; i+=3)
		{
			int index = int.Parse(parts[i]);
			int type = int.Parse(player.shipDesigns[index].Split(',')[0]);
			GameObject temp = (GameObject)Object.Instantiate(Gfx.inst.chassies[type].gameObject,centre.position,centre.rotation);
			temp.transform.parent = centre;
			
			Chassis me = temp.GetComponent<Chassis>();
			me.loadFromBits(player.shipDesigns[index].Split(','));
			
			
			float x = float.Parse(parts[i+1]);
			float y = -me.footPrint*2;
			float z = float.Parse(parts[i+2]);

						
			temp.transform.Translate(new Vector3(x,y,z));
			temp.transform.position+=Vector3.up*displace;
		}
	}
	
	public void AddStation(Transform centre,FleetComponentClient cardComponent,TargetDataClient enemy)
	{
				
		// Chassis prefab 16 is used as the station body.
		int index = 16;
		
		GameObject temp = (GameObject)Object.Instantiate(Gfx.inst.chassies[index].gameObject,centre.position,centre.rotation);
		temp.transform.parent = centre;
			
		Chassis me = temp.GetComponent<Chassis>();
		
		StationDesign.SetupSpaceStation( me, enemy.stationTurretPower, enemy.stationGunPower, 
			enemy.stationFighterPower, enemy.stationMissilePower, enemy.stationArmourPower);
		
		// Fighter power 1 adds card 17 and 2 adds card 19. Power 3 adds cards 19 and 40, and power
		// 4 or more adds cards 40 and 21.
		if(enemy.stationFighterPower==1)
		{
			AddShipsFromCard(centre,FleetComponentClient.getComponent(17),enemy);
		}
		
		if(enemy.stationFighterPower==2)
		{
			AddShipsFromCard(centre,FleetComponentClient.getComponent(19),enemy);
		}
		
		if(enemy.stationFighterPower==3)
		{
			AddShipsFromCard(centre,FleetComponentClient.getComponent(19),enemy);
		}

		if(enemy.stationFighterPower>=3)
		{
			AddShipsFromCard(centre,FleetComponentClient.getComponent(40),enemy);
		}
		
		if(enemy.stationFighterPower>=4)
		{
			AddShipsFromCard(centre,FleetComponentClient.getComponent(21),enemy);
		}
	}
	
	public void AddShipsFromCard(Transform centre,FleetComponentClient cardComponent,BattlePlayerClient player)
	{
		string[] parts = cardComponent.fleetLayout.Split(',');

		float displace = Random.Range(-25,25);
		
		
		for(int i = 1; i < int.Parse(parts[0])*3; i+=3)
		{
			int index = int.Parse(parts[i]);
			int type = int.Parse(player.designs[index].Split(',')[0]);
			GameObject temp = (GameObject)Object.Instantiate(Gfx.inst.chassies[type].gameObject,centre.position,centre.rotation);
			temp.transform.parent = centre;
			
			Chassis me = temp.GetComponent<Chassis>();
			me.loadFromBits(player.designs[index].Split(','));
			
			
			float x = float.Parse(parts[i+1]);
			float y = -me.footPrint*2;
			float z = float.Parse(parts[i+2]);

						
			temp.transform.Translate(new Vector3(x,y,z));
			temp.transform.position+=Vector3.up*displace;
		}
	}
	
	private void AddShipsFromCard(Transform centre,FleetComponentClient cardComponent)
	{
		string[] parts = cardComponent.fleetLayout.Split(',');

		
		for(int i = 1; i < int.Parse(parts[0])*3; i+=3)
		{
			
			// Here the triple's first value is the chassis type itself, and no random height
			// offset is applied.
			int type = int.Parse(parts[i]);
			GameObject temp = (GameObject)Object.Instantiate(Gfx.inst.chassies[type].gameObject,centre.position,centre.rotation);
			temp.transform.parent = centre;
			
			Chassis me = temp.GetComponent<Chassis>();

			// All Slot children are destroyed immediately, which leaves bare hulls.
			foreach(Slot s in me.GetComponentsInChildren<Slot>())
			{
				Object.DestroyImmediate(s.gameObject);
			}
			
			
			float x = float.Parse(parts[i+1]);
			float y = -me.footPrint*2;
			float z = float.Parse(parts[i+2]);

						
			temp.transform.Translate(new Vector3(x,y,z));
		}
	}
}
