/*
 * Fires Bolt projectiles for one ship weapon, using stats copied from WeaponDataClient by
 * Initalise. fireDelay is the shared cooldown: Update counts it down, SetFireDelay refills it and
 * returns how many shots are owed, and each firing method checks it first. Forward weapons (sizes
 * 0, 2, 4) and turrets (1, 3) reserve a shot's damage on the target with MayDie and pass the same
 * amount to the bolt. Defensive weapons are called by Bolt to intercept incoming missiles, then
 * keep shooting short-lived bolts at them for fireRate seconds.
 */
using UnityEngine;

public class Weapon : MonoBehaviour {
	
	public int size;
	public float fireRate = 0.5f;
	public string weaponName;
	public int levelRequired;
	public float fireSpread = 2.5f;
	public float fireRange = 30f;
	public float shotDamage = 1f;
	public float fireArc = 90f;
	public int specialEffect;
	
	public Transform turretSection;
	
	public string prefix;
	public int currentFirePoint;
	public Transform[] firePoints;
	public Bolt bolt;
	public float minimumTargetFootPrint;
	float fireDelay;
		
	public int ammo = -1;
	
	public int[] resourceCosts;
	public bool defencive;
	public int id;
	public bool isUpgrade = true;
	public int shots;
	int shotno;
	
	Bolt defendingProjectile;
	float defenceTime;
	
	Transform firePoint {
		get {
			// Returns null when there are no fire points, which fireWeapons checks.
			if(firePoints.Length == 0)
			{
				return null;
			}
			return firePoints[currentFirePoint];
		}
	}
	
	void nextFirePoint()
	{
		// Fire points cycle backwards with wraparound; e.g. with three points the index goes 0, 2,
		// 1, 0.
		currentFirePoint--;
		if(currentFirePoint < 0)
		{
			currentFirePoint += firePoints.Length;
		}
	}
	
	// Use this for initialization
	public void Initalise (WeaponDataClient data) {
		size = data.size;
		weaponName = data.weaponName;
		levelRequired = data.levelRequired;
		prefix = data.prefix;
		minimumTargetFootPrint = data.minimumTargetFootPrint;
		
		fireRate = data.fireRate;
		fireSpread = data.fireSpread;
		fireRange = data.fireRange;
		shotDamage = data.shotDamage;
		ammo = data.ammo;
		resourceCosts = data.resourceCosts;
		isUpgrade = data.isUpgrade;
		defencive = data.defencive;
		id = data.id;
		shots = data.shots;
	}
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if(fireDelay > 0)
		{
			fireDelay -= Time.deltaTime;
		}
		else
		{
			// A negative leftover is reset to zero here, so elapsed time does not build up across
			// idle frames.
			fireDelay = 0;
		}
		
		if(defenceTime > 0)
		{
			defenceTime -= Time.deltaTime;
			if(turretSection != null)
			{
				// Each frame of the defence window spawns a 0.25-second bolt at the intercepted
				// projectile when the turret can face it within fireArc; otherwise the turret
				// rotation is restored.
				Transform target = defendingProjectile.transform;
				
				
				Quaternion lastRotation = turretSection.rotation;
				turretSection.LookAt(target, transform.up);
				if(Quaternion.Angle(turretSection.parent.rotation, turretSection.rotation) < fireArc)
				{
					Bolt c = (Bolt)Instantiate(bolt, firePoint.position, firePoint.rotation);
					c.specialEffect = specialEffect;
					Destroy(c.gameObject, 0.25f);
					c.transform.parent = BattleArena.inst.transform;
					c.setTarget(target, fireSpread, shotDamage);
				}
				else
				{
					turretSection.rotation = lastRotation;
				}
			}
			if(defenceTime <= 0)
			{
				// When the window ends, the intercepted projectile is exploded, which is what
				// removes it.
				defendingProjectile.explode();
				defendingProjectile = null;
			}
		}
	}

	public void useAmmo(ShipAI shooter)
	{
		// A negative ammo count means unlimited ammo, with none of the side effects below.
		if(ammo < 0)
		{
			return;
		}
		ammo--;
		foreach(Weapon w in shooter.GetComponentsInChildren<Weapon>())
		{
			if(w != this)
			{
				// Each limited-ammo shot delays every other weapon on the shooter by one second.
				w.fireDelay+= 1;
			}
		}
		if(ammo == 0)
		{
			fireRange = 0;
		}
	}
	
	public float SetFireDelay()
	{
		float v = 0f;
		// Adds cooldown until it is positive and counts the shots that fit. In a burst each shot
		// adds 0.1 and the last adds the rest of fireRate; e.g. shots 3 and fireRate 1 add 0.1,
		// 0.1, 0.8, one second per burst.
		while(fireDelay <= 0)
		{
			v += 1;
			if(shots == 1)
			{
				fireDelay += fireRate;
			}
			else
			{
				shotno++;
				if(shotno >= shots)
				{
					fireDelay += fireRate - (shots -1)*0.1f;
					shotno = 0;
				}
				else
				{
					fireDelay += 0.1f;
				}
			}
		}
		return v;
	}
	
	
	public void fireWeapons()
	{
		if(fireDelay <= 0 && !defencive && firePoint != null)
		{
			SetFireDelay();
			Bolt c = (Bolt)Instantiate(bolt, firePoint.position, firePoint.rotation);
			c.specialEffect = specialEffect;
			c.transform.parent = GameCore.inst.currentView.transform;
			Destroy(c.gameObject, 5);
			
			if(ammo > 0)
			{
				ammo--;
				if(ammo <= 0)
				{
					// An empty magazine costs five extra seconds and is refilled from
					// ConfigurationClient.weaponDat for this id.
					fireDelay += 5f;
					ammo = ConfigurationClient.weaponDat[id].ammo;
				}
			}
			nextFirePoint();
		}
	}
	
	public void fireForwardWeapons(Transform target, int side, ShipAI shooter)
	{
		if(ammo == 0)
		{
			return;
		}
		if(size == 0 || size == 2 || size == 4)
		{
			float inc = 0;
			if(target.GetComponent<ShipAI>() != null)
			{
				if(target.GetComponent<ShipAI>().getFootPrint() < minimumTargetFootPrint && id != 14)
				{
					return;
				}
				// Limited-ammo weapons hold fire when WillDie reports true for the target, passing
				// whether this weapon's bolt has a shield effect.
				if(target.GetComponent<ShipAI>().WillDie(bolt.shielded != null)
						&& ammo > 0)
				{
					return;
				}
				// Range is extended by five units per footprint, the same allowance Bolt uses for
				// its hull hit radius.
				inc = 5*target.GetComponent<ShipAI>().getFootPrint();
			}
			
			if(fireDelay <= 0)
			{
				if((transform.position - target.transform.position).magnitude <= fireRange + inc)
				{
					float firedShots = SetFireDelay();
					Bolt c = (Bolt)Instantiate(bolt, firePoint.position, firePoint.rotation);
					c.specialEffect = specialEffect;
					c.side = side;
					c.weaponId = id;
					c.chassisId = shooter.c.id;
					
					c.transform.parent = BattleArena.inst.transform;
					// Each bolt carries firedShots/shots of shotDamage, e.g. 3 per bolt for damage
					// 9 over a 3-shot burst. MayDie gets the same value, so Bolt.removeTarget can
					// give it back.
					c.setTarget(target, fireSpread, firedShots*shotDamage / this.shots);
					c.pointAtTarget();
					if(target.GetComponent<ShipAI>() != null)
					{
						target.GetComponent<ShipAI>().MayDie(firedShots*shotDamage / this.shots);
					}
					shooter.timeSinceFire = 0;
					
					useAmmo(shooter);
					if(ammo == 0)
					{
						// Once the ammo runs out, the weapon's parent object is destroyed.
						Destroy(transform.parent.gameObject);
					}
					nextFirePoint();
				}
			}
		}
	}
	
	
	public bool fireDefenciveTurret(Transform target, Bolt incommingProjectile)
	{
		if(ammo == 0)
		{
			return false;
		}
		if(!defencive)
		{
			return false;
		}
		if(fireDelay <= 0)
		{
			// Defensive reach is fifteen times fireRange.
			if((target.position - transform.position).magnitude < fireRange*15)
			{
				if(turretSection != null)
				{
					Quaternion lastRotation = turretSection.rotation;
					turretSection.LookAt(target, transform.up);
					if(Quaternion.Angle(turretSection.parent.rotation, turretSection.rotation) < fireArc)
					{
						float firedShots = SetFireDelay();
						// defenceTime opens the window in which Update keeps shooting at the
						// projectile.
						defenceTime = fireRate;
						defendingProjectile = incommingProjectile;
						
						
						// Dropping the projectile's target gives back its reserved damage, and the
						// projectile flies straight until Update explodes it.
						defendingProjectile.removeTarget();
						
												
						Bolt c = (Bolt)Instantiate(bolt, firePoint.position, firePoint.rotation);
						c.specialEffect = specialEffect;
						Destroy(c.gameObject, 2);
						c.transform.parent = BattleArena.inst.transform;
						c.setTarget(target, fireSpread, firedShots*shotDamage / this.shots);
						
						nextFirePoint();
						return true;
					}
					else
					{
						turretSection.rotation = lastRotation;
					}
				}
			}
		}
		return false;
	}
	
	public void fireTurretWeapons(Transform target, int side, ShipAI shooter)
	{
		if(ammo == 0)
		{
			return;
		}
		if(size == 1 || size == 3)
		{
			float inc = 0;
			if(target.GetComponent<ShipAI>() != null)
			{
				if(target.GetComponent<ShipAI>().getFootPrint() < minimumTargetFootPrint)
				{
					return;
				}
				if(target.GetComponent<ShipAI>().WillDie(bolt.shielded != null)
						&& ammo > 0)
				{
					return;
				}
				inc = 5*target.GetComponent<ShipAI>().getFootPrint();
			}
			
			if(fireDelay <= 0)
			{
				if((transform.position - target.transform.position).magnitude <= fireRange + inc)
				{
					if(turretSection == null)
					{	
						turretSection = transform;
					}
					Quaternion lastRotation = turretSection.rotation;
					turretSection.LookAt(target, transform.up);
					if(Quaternion.Angle(turretSection.parent.rotation, turretSection.rotation) < fireArc)
					{
						// Fires when the turret already points within 5 degrees of the target, or
						// when the weapon has limited ammo; in that case the turret snaps back to
						// its old rotation before firing.
						if(Quaternion.Angle(turretSection.rotation,lastRotation) < 5 || ammo > 0)
						{
							float firedShots = SetFireDelay();
							if(ammo > 0)
							{
								turretSection.rotation = lastRotation;
							}
							Bolt c = (Bolt)Instantiate(bolt, firePoint.position, firePoint.rotation);
							c.specialEffect = specialEffect;
							c.side = side;
							c.weaponId = id;
							c.chassisId = shooter.c.id;
							
							c.transform.parent = BattleArena.inst.transform;
							c.setTarget(target, fireSpread, firedShots*shotDamage / this.shots);
							
							// Size 1 turrets fire homing bolts.
							if(size == 1) {
								c.setHoming();
							}
							if(target.GetComponent<ShipAI>() != null)
							{
								target.GetComponent<ShipAI>().MayDie(firedShots*shotDamage / this.shots);
							}
							
							useAmmo(shooter);
						}
						else
						{
							// Otherwise the turret turns part way, and a 0.01 s delay makes it
							// retry shortly after.
							turretSection.rotation = Quaternion.Slerp (lastRotation, turretSection.rotation, Time.deltaTime*2);
							fireDelay = 0.01f;
						}
					}
					else
					{
						turretSection.rotation = lastRotation;
					}
					nextFirePoint();
				}
			}
		}
	}
}
