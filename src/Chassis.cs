/*
 * Holds a hull's movement, cost and combat stats, copied from ChassisDataClient by Initalise, and
 * manages the Slot components below it. Loadouts round-trip through a comma-separated string.
 * SaveToString writes the chassis id, then one weapon id per slot with -1 for an empty slot, and
 * loadFromBits reads the same layout back. Other methods show fighter meshes, recolour renderers
 * for a side, play death effects and pass boosts to the ShipAI and weapons beneath.
 */
using UnityEngine;

public class Chassis : MonoBehaviour {
	
	public float accel = 0.4f;
	public float speed = 4f;
	public float turnRate = 50f;

	public Texture2D shipTex;

	public bool breakOff;
	public bool isUpgrade = true;
	
	public Spaceshipshifter shipCentre;
	public Transform[] fighterSpawnPoints;

	public string chassisName;
	public int levelRequired;
	public int armour;
	public float footPrint;
	public int[] resourceCosts;
	public float evade;
	public int id;
	public ParticleSystem[] deathExplosions;


	
	private Slot[] slots;

	public void SetFighters(int fighterCount) 
	{
		// Enables the first fighterCount spawn-point meshes in array order and hides the rest;
		// e.g. 2 with four points shows two.
		foreach(Transform t in fighterSpawnPoints) 
		{
			if(fighterCount > 0) 
			{
				fighterCount--;
				t.GetComponent<MeshRenderer>().enabled = true;
			} 
			else 
			{
				t.GetComponent<MeshRenderer>().enabled = false;
			}
		}
	}

	public void Initalise(ChassisDataClient data) 
	{
		accel = data.accel;
		speed = data.speed;
		turnRate = data.turnRate;
		
		breakOff = data.breakOff;
		
		chassisName = data.chassisName;
		levelRequired = data.levelRequired;
		armour = data.armour;
		footPrint = data.footPrint;
		resourceCosts = data.resourceCosts;
		evade = data.evade;
		id = data.id;
		isUpgrade = data.isUpgrade;
	}

	public void armourBoost()
	{
		GetComponent<ShipAI>().armourBoost();
	}

	public void attackBoost()
	{
		foreach(Weapon w in GetComponentsInChildren<Weapon>())
		{
			// fireRate is the delay Weapon.SetFireDelay adds per cycle, so halving it doubles the
			// rate of fire.
			w.fireRate *= 0.5f;
		}
	}

	void OnDrawGizmos() {
		Gizmos.DrawWireSphere(transform.position, footPrint * 5f);
	}

	public void explodeMe(bool finalBoom) {
		if(finalBoom) {
			foreach(ParticleSystem p in deathExplosions) {
				p.Play(true);
			}
			Destroy(gameObject, 5);
		} else {
			// A non-final call has a 5% chance to start an effect that is not already playing, and
			// only when there are at least two effects.
			if(deathExplosions.Length > 1 && Random.value <= 0.05f) {
				int i = Random.Range(0, deathExplosions.Length - 1);
				if(!deathExplosions[i].isPlaying) {
					deathExplosions[i].Play();
				}
			}
		}
	}
	
	public void setShipColour(int side)
	{
		foreach(MeshRenderer m in GetComponentsInChildren<MeshRenderer>())
		{
			// The material layout follows the slot count: three slots get light, hull, hull; two
			// get hull, light; any other count gets a single hull material. Materials are picked
			// by side from Gfx.inst, and the old ones are destroyed first.
			if(m.materials.Length == 3)
			{
				Destroy(m.materials[0]);
				Destroy(m.materials[1]);
				Destroy(m.materials[2]);
				m.materials = new Material[]{Gfx.inst.lightMaterials[side], 
					Gfx.inst.hullMaterials[side], Gfx.inst.hullMaterials[side]};
			}
			else if(m.materials.Length == 2)
			{
				Destroy(m.materials[0]);
				Destroy(m.materials[1]);
				m.materials = new Material[]{Gfx.inst.hullMaterials[side], 
					Gfx.inst.lightMaterials[side]};
			}
			else
			{
				Destroy(m.materials[0]);
				m.material = Gfx.inst.hullMaterials[side];
			}
		}
	}

	void Start() {
		slots = GetComponentsInChildren<Slot>();
	}

	public void loadFromBits(string[] bits)
	{
		slots = GetComponentsInChildren<Slot>();
		int slotIndex = -1;
		// The first entry is skipped because it holds the chassis id; later entries map to slots
		// in order, and -1 clears a slot. For example, "3,5,-1" puts weapon 5 in slot 0 and
		// empties slot 1. More entries than slots, or non-numeric text, throw.
		foreach(string bit in bits)
		{
			if(slotIndex >= 0)
			{
				int wid = int.Parse(bit);
				if(wid >= 0)
				{
					slots[slotIndex].setWeapon(Gfx.inst.weapons[wid]);
				}
				else
				{
					slots[slotIndex].setWeapon(null);
				}
			}
			slotIndex++;
		}
	}

	public string SaveToString()
	{
		string s = string.Empty+id;
		// slots must already have been filled by Start, loadFromBits or getSlots.
		foreach(Slot slot in slots)
		{
			if(slot.weapon != null)
			{
				s += ","+slot.weapon.id;
			}
			else
			{
				s += ","+-1;
			}
		}
		return s;
	}

	public Slot[] getSlots() {
		if(slots == null) {
			slots = GetComponentsInChildren<Slot>();
		}
		return slots;
	}
}
