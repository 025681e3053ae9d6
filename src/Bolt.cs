/*
 * Moves a projectile toward its target each frame and resolves the hit against shields, hull, an
 * evade roll or a plain transform. A weapon spawns the bolt, sets its side and ids, then calls
 * setTarget with the damage it has already reserved on the target through MayDie. removeTarget
 * gives that amount back. While launchTime is positive, the bolt's heading blends with its launch
 * direction, and enemy defensive weapons near the target get a chance to intercept it. A bolt that
 * loses its target flies straight and is destroyed after ten seconds.
 */
using UnityEngine;

public class Bolt : MonoBehaviour {

	public float speed = 25f;
	public bool turn = true;
	public int specialEffect;
	public GameObject explosion;
	public GameObject shielded;
	float ticker;
	public Transform target;
	Vector3 targetOffset;
	float shotDamage;
	public bool vunerable = true;
	Vector3 launchDir;
	public int weaponId;
	public int chassisId;
	public int side;
	public float launchTime;
	public float home;

	/// <summary>
	/// These codes are compared against specialEffect, which the firing Weapon copies from its own
	/// field. A bolt carries one code, so at most one of these applies.
	/// </summary>
	static int DOUBLE_DAM_VS_SMALL = 1;
	static int DOUBLE_DAM_VS_LARGE = 2;
	static int SHIELD_PEN = 3;
	static int AOE_EFFECT = 4;
	static int PLASMA_BURN = 5;
	static int ION_BURN = 6; // Double damage when hitting sheilds

	public void setHoming()
	{
		home = 1;
	}

	public void pointAtTarget()
	{
		transform.LookAt(target.position + targetOffset);
	}

	public void removeTarget()
	{
		// Passing the negated damage gives back the amount the firing weapon reserved with MayDie.
		// Clearing target switches Update to straight flight and the ten-second timeout.
		if(target != null)
		{
			target.GetComponent<ShipAI>().MayDie(-shotDamage);
			target = null;
		}
	}

	float lastDefenceCheck;
	public void setTarget(Transform target, float fireSpread, float shotDamage)
	{
		this.target = target;
		this.shotDamage = shotDamage;
		launchDir = transform.forward;
		if(target.GetComponent<Chassis>() != null)
		{
			// onUnitSphere has length one, so the aim point sits exactly footPrint*fireSpread from
			// the target; e.g. footPrint 2 and spread 2.5 give a 5-unit offset.
			targetOffset = Random.onUnitSphere * target.GetComponent<Chassis>().footPrint * fireSpread;
		}
		else
		{
			targetOffset = Random.onUnitSphere;
		}
		ShipAI ai = target.GetComponent<ShipAI>();
		if(ai != null)
		{
			// Countermeasures only affect bolts still in their launch phase. They replace the
			// offset with ten footprints, so the bolt steers well wide of the ship.
			if(ai.counterMeasures && launchTime > 0)
			{
				targetOffset = Random.onUnitSphere * ai.getFootPrint() * 10;
			}
		}

	}

	public void explode()
	{

		// Splash damage hits every living ShipAI on the target's side within 20 units of the bolt,
		// the target included, for a quarter of shotDamage.
		if(specialEffect == AOE_EFFECT && target != null)
		{
			ShipAI t = target.GetComponent<ShipAI>();
			if(t != null)
			{
				foreach (Object o in FindObjectsOfType(typeof(ShipAI)))
				{
					ShipAI ship = (ShipAI)o;
					if(ship.side == t.side && ship.isAlive())
					{
						if((ship.transform.position - transform.position).magnitude < 20)
						{
							ship.damage(shotDamage*0.25f, Vector3.up);
						}
					}
				}
			}
		}

		GameObject boom = (GameObject)Instantiate(explosion, transform.position, transform.rotation * explosion.transform.rotation);
		Destroy(boom, 5);
		Destroy(gameObject);
	}

	// Update is called once per frame
	void Update () {

		if(target == null)
		{
			transform.Translate(Vector3.forward*speed*Time.deltaTime);
			ticker += Time.deltaTime;
			if(ticker > 10)
			{
				Destroy(gameObject);
			}
			return;
		}

		if(launchTime > 0)
		{
			launchTime -= Time.deltaTime;

			// lastDefenceCheck counts down from 0 to -1 and is reset after each poll, so defenders
			// are polled about once per second of the launch phase.
			if(lastDefenceCheck > -1)
			{
				lastDefenceCheck -= Time.deltaTime;
			}
			else
			{
				if(target != null && target.transform.parent != null)
				{

					lastDefenceCheck = 0;
					// Defenders are the ShipAI objects under the target's parent. The first weapon
					// that accepts the shot ends both loops, so each poll starts at most one
					// interception.
					foreach(ShipAI def in target.transform.parent.GetComponentsInChildren<ShipAI>())
					{
						if(def.defensive)
						{
							if(def.side != side)
							{
								bool foundWeaponTarget = false;
								foreach(Weapon w in def.GetComponentsInChildren<Weapon>())
								{
									// A bolt marked not vunerable can only be engaged by weapons
									// larger than size 2.
									if(vunerable || w.size > 2)
									{
										if(w.fireDefenciveTurret(transform, this))
										{
											foundWeaponTarget = true;
											break;
										}
									}
								}

								if(foundWeaponTarget)
								{
									break;
								}
							}
						}
					}
				}
			}

			if(launchTime <= 0)
			{
				// Pinning launchTime at -1 moves the bolt into the speed-boost phase, where it
				// stays negative, so the launch-phase checks never run again.
				launchTime = -1;
			}
		}
		if(launchTime < 0)
		{
			launchTime -= Time.deltaTime;
			speed += Time.deltaTime*10;
		}

		// An interception this frame calls removeTarget on this bolt, so the target can already be
		// gone here.
		if(target == null)
		{
			return;
		}

		Vector3 vectorToTarget = target.position - transform.position;

		ShipAI tsai = target.GetComponent<ShipAI>();
		if(tsai != null)
		{
			if(shielded != null && tsai.hasShields())
			{
				// The shield hit radius is this frame's travel plus five units per footprint plus
				// five; e.g. speed 25, deltaTime 0.02 and footprint 2 give 0.5+10+5 = 15.5.
				if(vectorToTarget.magnitude < speed * Time.deltaTime + tsai.getFootPrint()*5 + 5)
				{
					if(specialEffect == DOUBLE_DAM_VS_LARGE && tsai.getFootPrint() >= 1)
					{
						shotDamage *= 2;
					}
					if(specialEffect == DOUBLE_DAM_VS_SMALL && tsai.getFootPrint() < 1)
					{
						shotDamage *= 2;
					}
					vectorToTarget = transform.position - target.position;
					vectorToTarget.Normalize();
					// The shield effect is placed five units from the target centre on the bolt's
					// side and parented to the target, so it moves with the ship.
					GameObject boom = (GameObject)Instantiate(shielded, target.position + vectorToTarget*5, transform.rotation * shielded.transform.rotation);
					boom.transform.parent = target;
					Destroy(boom, 5);
					if(specialEffect == ION_BURN)
					{
						shotDamage *= 2;
					}
					if(specialEffect == SHIELD_PEN)
					{
						tsai.damageShield(shotDamage/2);
						tsai.damage(shotDamage/2, transform.forward);

					}
					else
					{
						tsai.damageShield(shotDamage);
					}
					Destroy(gameObject);
					return;
				}
			}
			else
			{
				// Without shields the +5 margin is dropped, so the bolt must come closer before it
				// connects.
				if(vectorToTarget.magnitude < speed * Time.deltaTime + target.GetComponent<ShipAI>().getFootPrint()*5)
				{
					if(specialEffect == DOUBLE_DAM_VS_LARGE && tsai.getFootPrint() >= 1)
					{
						shotDamage *= 2;
					}
					if(specialEffect == DOUBLE_DAM_VS_SMALL && tsai.getFootPrint() < 1)
					{
						shotDamage *= 2;
					}

					if(!tsai.isAlive())
					{
						removeTarget();
						return;
					}
					// A successful evade roll drops the target (and the damage reserved for it), so
					// the bolt flies on and times out.
					if(Random.Range(0.01f,1f) < tsai.GetComponent<Chassis>().evade) {
						tsai.evading = 1f;
						removeTarget();
					} else {
						// Damage is recorded before the plasma multiplier; e.g. 4 is recorded
						// while 6 is applied.
						BattleArena.AppliedWeaponDamage(side, weaponId, chassisId, shotDamage);
						if(specialEffect == PLASMA_BURN)
						{
							shotDamage *= 1.5f;
						}
						tsai.damage(shotDamage, transform.forward);
						explode();
						return;
					}
				}
			}
		}
		else
		{
			if(vectorToTarget.magnitude < speed * Time.deltaTime + 2.5f)
			{
				explode();
				return;
			}
		}

		// After setHoming, home starts at 1, so for about a second the bolt faces the target
		// centre and ignores the aim offset.
		if(home > 0 && vectorToTarget.magnitude > 1 && target != null)
		{
			transform.LookAt(target.transform.position);
			home -= Time.deltaTime;
		}
		vectorToTarget += targetOffset;

		// Steering stops for good once the bolt is within five units of the aim point.
		if(turn && vectorToTarget.magnitude > 5)
		{
			vectorToTarget.Normalize();

			// The remaining launchTime weights the launch direction; e.g. with 2 seconds left the
			// heading is the unit target direction plus twice launchDir, bending toward the target
			// as time runs out.
			if(launchTime > 0f)
				vectorToTarget += launchTime*launchDir;

			// A bolt whose launchTime was never set stays at 0 and is not steered here, so it
			// keeps the heading from pointAtTarget or homing.
			if(launchTime != 0f)
				transform.LookAt(transform.position + vectorToTarget);
		}
		else
		{
			turn = false;
		}
		transform.Translate(Vector3.forward*speed*Time.deltaTime);
		
		ticker += Time.deltaTime;

		if(ticker > 10)
		{
			Destroy(gameObject);
		}

	}


}
