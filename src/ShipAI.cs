/*
 * Runs one battle unit each frame. setSide sets armour, shields, fighter count and weapon stats
 * from upgrade arrays, cardStyle bits and boosts, and battleSetup then scales armour from the
 * maxArmour that setSide leaves. Update picks a target, fires weapons, steers and sets speed. Once
 * armour is spent, Update and FixedUpdate drift the wreck and finally explode it. Hits arrive
 * through damage and damageShield, which also wear down the pending-damage estimate that MayDie
 * raises and WillDie reads.
 */
using UnityEngine;

public class ShipAI : MonoBehaviour {

	public float armour;
	/// <summary>
	/// Armour at or below which Update takes the fleeing branch and fleeTime starts counting.
	/// </summary>
	public float fleeArmour;
	public float maxArmour;

	/// <summary>
	/// Set only in setSide. WillDie counts it only against energy attacks, and damageShield passes
	/// any overflow on to damage.
	/// </summary>
	private float shields;

	public ShipAI target = null;
	public Chassis c;
	public int shipGroup;
	/// <summary>
	/// Counts the times phase 1 ended by getting more than twice fireRange from the target.
	/// </summary>
	public float fighterAttackRuns = 0;
	float fighterSpawnDelay = 0;
	/// <summary>
	/// Fighters still to launch. It is also the index of the spawn point used for the next launch.
	/// </summary>
	int fighterCount = 0;

	/// <summary>
	/// While this timer or the other unit's timer is positive, the overlap nudge in Update skips
	/// the pair. Newly launched fighters get 5 seconds.
	/// </summary>
	float launchTimer = 0;

	public float timeSinceFire;
	public int side; // for AI against player
	public bool defensive; // if this has weapons that will shoot ahead

	public bool counterMeasures; // some chassies are effected by counter measures

	/// <summary>
	/// A drifting wreck only explodes if this is at least 1. A value below 1 only shrinks further,
	/// by 1% per FixedUpdate.
	/// </summary>
	public float weight = 1f;

	/// <summary>
	/// Drift velocity of the wreck, applied with Translate in local space.
	/// </summary>
	Vector3 deadVel = new Vector3();
	/// <summary>
	/// Running estimate of damage already heading this way. MayDie raises it, real hits and a decay
	/// of 1 per second lower it, and Update caps it at twice armour.
	/// </summary>
	float possibleIncommingDamage = 0;
	Vector3 deadAngle;
	float speed = 0;

	/// <summary>
	/// Phase 1 turns the unit away and lets it speed up to 4x chassis speed. It returns to 0 once
	/// the unit is beyond twice fireRange.
	/// </summary>
	public int phase = 0; // used for fighters, spin and charge past
	float fleeTime = 0;
	bool dead = false;

	/// <summary>
	/// Countdown in seconds. While it is positive the unit spins, and other units drop it as a
	/// target. When it runs out, the unit enters phase 1.
	/// </summary>
	public float evading = 0.0f;

	Weapon[] weapons;

	public float aliveRatio {
		get {
			// Example: 30 armour out of 120 gives 0.25.
			return armour / maxArmour;
		}
	}

	public bool hasShields() {
		return this.shields > 0;
	}

	public bool isAlive() {
		// A fleeing unit counts as gone once it has spent 5 seconds at or below fleeArmour and
		// reached speed 10, even with armour left. Every targeting loop therefore skips it.
		if(armour <= 0 || (fleeTime >= 5 && speed >= 10))
			return false;
		
		return true;
	}
	
	public void MayDie(float d) {
		// Only 90% is credited. Example: armour 50 and two MayDie(30) calls give 54, so
		// WillDie(false) becomes true.
		possibleIncommingDamage += d * .9f;
	}

	public bool WillDie(bool energyAttack) {
		if(energyAttack) {
			return (this.armour + this.shields) < possibleIncommingDamage;
		} else {
			return (this.armour) < possibleIncommingDamage;
		}
	}

	public void battleSetup(int armourRatio) {
		// armourRatio is in tenths of maxArmour. With maxArmour 100 and ratio 10, armour is 100
		// and fleeArmour is 100 - 200*0.45 = 10. With ratio 5, fleeArmour is 50 - 150*0.45 =
		// -17.5, which the living branch of Update never reaches.
		armour = maxArmour * armourRatio / 10.0f;
		fleeArmour = armour - ((armour + maxArmour) * .9f * .5f); 
		// scroller is the per-second sideways drift used after firing. targetAngleDir bends the
		// approach when the target is far away; it is zeroed for footprints over 1, so large units
		// head straight in.
		scroller = Random.insideUnitCircle;

		targetAngleDir = Random.onUnitSphere;

		if(getFootPrint() > 1) {
			targetAngleDir = Vector3.zero;
		}
	}

	Vector2 scroller;

	Vector3 targetAngleDir;

	public void OnGUI() {
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, GameCore.guiScaling);
		if(!isAlive())
			return;

		if(Camera.current == null) {
			return;
		}
		
		// The screen point is divided by the GUI scale to match the scaled GUI matrix. y is
		// flipped because screen space starts at the bottom while GUI space starts at the top.
		Vector3 sc = Camera.current.WorldToScreenPoint(transform.position + Vector3.up * c.footPrint * 2) / GameCore.guiScaling.x;
		float rx = sc.x;
		float ry = GameCore.originalHeight - sc.y;

		float w = armour / maxArmour;
		float r = 1 - armour / maxArmour;

		// The bar is drawn only for damaged units in front of the camera (z > 0).
		if(armour < maxArmour && sc.z > 0) {
			if(side == 0) {
				GUI.color = Gfx.inst.hullMaterials[0].GetColor("_Color");
			}

			if(side == 1) {
				GUI.color = Gfx.inst.hullMaterials[1].GetColor("_Color");
			}

			// Units with a footprint above 0.7 get a 64-pixel bar and the rest a 32-pixel bar,
			// each from its own band of the texture. The first draw is the filled width w and the
			// second draw is the remainder starting at w.
			if(c.footPrint > .7f) {
				GUI.DrawTextureWithTexCoords(new Rect(rx - 32, ry - 8, w * 64, 8), Gfx.inst.healthBarsTex, new Rect(0f, .75f, w,-.25f));
				GUI.DrawTextureWithTexCoords(new Rect(rx - 32 + w * 64, ry - 8, r * 64, 8), Gfx.inst.healthBarsTex, new Rect(w, 1f, r,-.25f));
			} else {
				GUI.DrawTextureWithTexCoords(new Rect(rx - 16, ry - 8, w * 32, 8), Gfx.inst.healthBarsTex, new Rect(0f, .25f, w/2,-.25f));
				GUI.DrawTextureWithTexCoords(new Rect(rx - 16 + w * 32, ry - 8, r * 32, 8), Gfx.inst.healthBarsTex, new Rect(w/2, .5f, r/2,-.25f));
			}
			
			GUI.color = Color.white;
		}
	}

	public float getFootPrint() {
		return c.footPrint;
	}

	public void damage(float d, Vector3 vel) {
		// Any hit on an evade-capable chassis ends its spin by forcing phase 1.
		if(c.evade > 0) {
			phase = 1; // armour breach, stop spinning
		}

		armour -= d;
		// Real hits use up the pending estimate, which is floored at zero.
		possibleIncommingDamage -= d;
		if(possibleIncommingDamage < 0) {
			possibleIncommingDamage = 0;
		}

		if(armour <= 0) {
			// The dead flag makes the detach, particle stop, drift setup and slot removal happen
			// once. Later hits only add tumble scaled by d / maxArmour.
			if(!this.dead) {
				c.transform.parent = null;
				foreach(ParticleSystem p in GetComponentsInChildren<ParticleSystem>()) {
					p.Stop();
				}
				this.dead = true;
				
				// The drift starts at the current forward speed plus twice the velocity of the
				// killing hit.
				deadVel = new Vector3(0, 0, speed);
				deadVel += vel * 2;

				deadAngle = Random.onUnitSphere* 0.1f;
				

				foreach(Slot s in GetComponentsInChildren<Slot>()) {
					Destroy(s.gameObject);
				}
			}
			deadAngle += Random.onUnitSphere * 0.1f * d / maxArmour;
		}
	}

	public void damageShield(float d) {
		shields -= d;
		if(shields <= 0) {
			// Overflow passes to armour. Example: shields 10 and a hit of 25 leave -15, so
			// damage(15) is applied and shields reset to 0.
			damage(-shields, Vector3.up);
			shields = 0;
		}
	}
	
	void FixedUpdate() {
		if(c == null) {
			c = GetComponent<Chassis>();
		}
		
		if(armour <= 0) {
			// Damping per step: footprints under 0.7 multiply by 0.99*0.25*0.5, footprints from
			// 0.7 to under 0.9 by 0.99*0.5, and the rest by 0.99 only.
			deadVel *= 0.99f;
			if(c.footPrint < .7f) {
				deadVel *= .25f;
			}
			if(c.footPrint < .9f) {
				deadVel *= .5f;
			}

			// Once the drift falls below 0.01, the meshes are hidden, the unit explodes, this
			// component is removed and the arena is asked to clear ships. While still moving,
			// explodeMe(false) is called each step.
			if(deadVel.magnitude <= 0.01f) {
				if(weight >= 1) {
					foreach(MeshRenderer m in GetComponentsInChildren<MeshRenderer>()) {
						m.enabled = false;
					}


					c.explodeMe(true);

					Destroy(this);
					BattleArena.inst.clearShips();
				}
				weight = weight * 0.99f;
			} else {
				c.explodeMe(false);
			}
		}
	}
	
	// Update is called once per frame
	void Update() {
		// This timer counts down even while dead or fleeing, before any early return.
		launchTimer -= Time.deltaTime;

		if(armour <= fleeArmour) {
			fleeTime += Time.deltaTime;
		}

		if(BattleArena.inst == null) {
			return;
		}

		timeSinceFire += Time.deltaTime;

		if(possibleIncommingDamage > 0) {
			// The cap follows the current armour, so the estimate shrinks as the unit is damaged.
			if(possibleIncommingDamage > armour * 2) {
				possibleIncommingDamage = armour * 2;
			}
			possibleIncommingDamage -= Time.deltaTime;
		}

		// A wreck only tumbles, drifts and sinks. The return skips all AI below.
		if(armour <= 0) {
			transform.Rotate(deadAngle);
			transform.Translate(deadVel * Time.deltaTime);

			// this is to stop them all landing ontop of each other (they don't collide)
			transform.position = transform.position + new Vector3(0f, -1f, 0f) * Time.deltaTime;
			return;
		}

		if(target != null) {
			// Targets that are evading, destroyed or have fled are dropped, and a new one is
			// chosen further down in this same frame.
			if(target.evading > 0) {
				target = null;
			} else if(target.armour <= 0) {
				target = null;
			} else if(!target.isAlive()) {
				target = null;
			}

			// spawn fighters
			if(c.fighterSpawnPoints != null && c.fighterSpawnPoints.Length > 0) {
				// Launches happen only while a target is set. While fighters remain, the delay is
				// 0.5 s and the count is decremented first, so spawn points are used from count-1
				// down to 0. After the last one, a fighter still launches every 10 s at point 0.
				if(fighterSpawnDelay <= 0) {
					fighterSpawnDelay = 10;				
					
					if(this.side == 0 && BattleArena.inst.BattleStyle == BattleArena.RAID && BattleBoostPopup.HasBoost("E")) {
						fighterSpawnDelay = 5;
					}
					
					if(fighterCount > 0) {
						fighterSpawnDelay = .5f;
						fighterCount--;


						c.SetFighters(fighterCount);
					}
					
					string bits = "4,10,10,10";
					
					// The chassis prefab index and the list passed to loadFromBits switch when
					// levelRequired is at least 50.
					int spawnId = 4;
					if(c.levelRequired >= 50) {
						spawnId = 5;
						bits = "5,26,-1,26,26,26";
					}
					
					GameObject spawned = (GameObject)Instantiate(Gfx.inst.chassies[spawnId].gameObject, c.fighterSpawnPoints[fighterCount].position, c.fighterSpawnPoints[0].rotation);
					
					Chassis spawnedChassis = spawned.GetComponent<Chassis>();
					spawnedChassis.loadFromBits(bits.Split(','));

					spawnedChassis.id = c.id;
					
					spawnedChassis.gameObject.AddComponent("ShipAI");
					// The fighter gets this unit's side with no upgrade arrays, so none of the
					// boost code in setSide runs for it. It also gets the same parent and a
					// 5-second launch timer.
					spawnedChassis.GetComponent<ShipAI>().setSide(side, null, null, 0);
					spawnedChassis.transform.parent = transform.parent;

					spawnedChassis.GetComponent<ShipAI>().launchTimer = 5f;
				} else {
					fighterSpawnDelay -= Time.deltaTime;
				}
			}
		}

		float accel = c.accel;
		float eSpeed = c.speed;

		ShipAI closest = null;

		float fireRange = 10;
		float preferedRange = 2;

		bool attemptEvade = c.breakOff;
		float turnRate = c.turnRate;

		// our move trough
		if(c.shipCentre != null) {
			c.shipCentre.currentSpeed = speed;
		}

		// The base range is 10 minus 5 per unit of footprint. It is then raised to the longest
		// range of any weapon with ammo (positive, or -1) whose minimum target size the current
		// target meets.
		fireRange -= 5 * c.footPrint;

		// max calcs for fire range, and target preference
		float targetSize = 0.54f; // default for battles with no weapons
		
		// Minimum enemy footprint to prefer. It is 0 for small units and ids 2 and 3, and is then
		// raised to the largest minimumTargetFootPrint among the weapons.
		if(c.footPrint <= 0.54f) { 
			targetSize = 0f;
		}

		if(c.id == 2 || c.id == 3) { 
			targetSize = 0f;
		}


		bool hasWeapons = false;

		// check and see what our weapons can do
		foreach(Weapon w in myWeapons()) {
			// Only ammo of exactly 0 counts as empty.
			if(w.ammo != 0) {
				hasWeapons = true;
			}

			if(w.fireRange > fireRange) {
				if(w.ammo > 0 || w.ammo == -1) {
					if(target == null || target.getFootPrint() >= w.minimumTargetFootPrint) {
						fireRange = w.fireRange;
					}
				}
			}

			if(w.minimumTargetFootPrint > targetSize) {
				targetSize = w.minimumTargetFootPrint;
			}
		}

		if(!hasWeapons) {
			// With no usable weapon the unit flees at once, since armour can never exceed
			// maxArmour here.
			fleeArmour = maxArmour; // cannot win, run away!
		}

		// find closest esne
		if(target == null) {
			float dist = 0;

			foreach(ShipAI s in BattleArena.inst.getShips()) {
				if(s.side != this.side && s.isAlive()) {
					float distanceToShip = (s.transform.position - transform.position).magnitude;
								
					// The first enemy found is taken. After that, an enemy big enough replaces a
					// too-small current target at any distance, while a closer enemy replaces it
					// only if the current target is too small or the newcomer is big enough.
					if((target == null) || (target.getFootPrint() < targetSize && s.getFootPrint() >= targetSize)) {
						dist = distanceToShip;
						target = s;
					} else if(distanceToShip < dist) {
						if(target.getFootPrint() < targetSize  || s.getFootPrint() >= targetSize) {
							dist = distanceToShip;
							target = s;
						}
					}

				}
			}
		}

		// still fire at anyone;
		
		float distance = 0;
		// Nearest living enemy regardless of size, used only to aim turret fire.
		foreach(ShipAI s in BattleArena.inst.getShips()) {
			if(s.side != this.side && s.isAlive()) {
				float distanceToShip = (s.transform.position - transform.position).magnitude;
				if(distanceToShip < distance || closest == null) {
					distance = distanceToShip;
					closest = s;
				}
			}
		}

		if(closest != null) {
			// fire weapons
			foreach(Weapon w in myWeapons()) {
				// Turrets get the nearest enemy first and then every living enemy in turn.
				w.fireTurretWeapons(closest.transform, this.side, this);
			}

			foreach(ShipAI s in BattleArena.inst.getShips()) {
				if(s.side != this.side && s.isAlive()) {
					foreach(Weapon w in myWeapons()) {
						w.fireTurretWeapons(s.transform, this.side, this);
					}
				}
			}
		}

		if(armour <= fleeArmour) {
			// Acceleration is doubled and speed has no cap here, so the fled condition in isAlive
			// is eventually met.
			speed += Time.deltaTime * accel * 2;
			transform.Translate(Vector3.forward * speed * Time.deltaTime);

			if(target != null) {

				// point gun turret at enemy
				Quaternion oldRotation = transform.rotation;
				// The heading is computed to face away from the target. The old rotation is
				// restored before firing, so turrets fire from the current heading, and the unit
				// then turns at most turnRate degrees per second.
				transform.LookAt(target.transform.position, Vector3.up);
				transform.RotateAroundLocal(Vector3.up, 180);

				Quaternion newRotation = transform.rotation;

				transform.rotation = oldRotation; // and rotate back

				foreach(Weapon w in myWeapons()) {
					w.fireTurretWeapons(target.transform, this.side, this);
				}

				transform.rotation = Quaternion.RotateTowards(transform.rotation, newRotation, Time.deltaTime * turnRate);
			}

		} else if(target != null) {
			Vector3 distanceDir = target.transform.position - transform.position;
			// Beyond 1.5x fireRange the unit aims at a point offset by targetAngleDir * fireRange,
			// so the approach swings wide; nearer in, it aims straight at the target.
			if(distanceDir.magnitude > fireRange * 1.5f) {
				distanceDir += targetAngleDir * fireRange;
			}

			Quaternion oldRotation = transform.rotation;
			transform.LookAt(transform.position + distanceDir, transform.up);
			if(phase == 1) { // point face sideways for escape, which forces the spinning
				transform.LookAt(transform.position - distanceDir, transform.up);
			}
			Quaternion newRotation = transform.rotation;
			transform.rotation = oldRotation;

			float targetAngle = Quaternion.Angle(transform.rotation, newRotation);

			// weapons are in turret, except the fighters
			if(phase == 0 && targetAngle <= preferedRange ) {
				foreach(Weapon w in myWeapons()) {
					w.fireForwardWeapons(target.transform, this.side, this);
				}
			}

			foreach(Weapon w in myWeapons()) {
				w.fireTurretWeapons(target.transform, this.side, this);
			}

			if(c.id < 4) { // just asteroids, but not cube ones or forks
				// The drift by scroller applies only while timeSinceFire is under 2.
				if(timeSinceFire < 2) {
					transform.Translate(Vector3.right * Time.deltaTime * scroller.x);
					transform.Translate(Vector3.up * Time.deltaTime * scroller.y);
				}
			}

			// evading?
			if(evading <= 0) {
				// While evading, the unit rolls about its forward axis instead of turning toward
				// the aim.
				transform.rotation = Quaternion.RotateTowards(transform.rotation, newRotation, Time.deltaTime * turnRate);
			} else {
				evading -= Time.deltaTime;
				if(evading <= 0) {
					phase = 1; // enter evade
				}
				transform.Rotate(transform.forward, Time.deltaTime * turnRate);
			}

			// moving
			if(phase == 1) { // arse after evade type is first case for free
				// Once the unit is more than twice fireRange away, it counts an attack run and
				// drops its target so the next frame picks a new one. The return also skips
				// movement and the overlap nudge for this frame.
				speed += Time.deltaTime * accel;
				if(speed > eSpeed * 4) {
					speed = eSpeed * 4;
				}

				if(distanceDir.magnitude > fireRange * 2) {
					fighterAttackRuns++;
					phase = 0;
					this.target = null; // look for other targets now
					return;
				}

			} else if(distanceDir.magnitude > fireRange) {
				// Facing more than 90 degrees away: small units ease off toward half speed, while
				// large ones brake harder. The floor at 0 below means neither reverses here.
				if(targetAngle > 90) {
					if(getFootPrint() < 1) {
						if(speed > eSpeed/2) {
							speed -= Time.deltaTime * accel * 0.5f;
						}
					} else {
						if(speed > -eSpeed / 2) {
							speed -= Time.deltaTime * accel * 2;
						}
					}

					if(speed < 0) {
						speed = 0;
					}
					
				} else {
					speed += Time.deltaTime * accel;
					if(speed > eSpeed) {
						speed = eSpeed;
					}
				}
			} else if(distanceDir.magnitude < fireRange && distanceDir.magnitude < 50 && phase != 1 && c.id != 16) { // cant die during charge
				// Braking grows as the unit closes in. Example: fireRange 10, distance 4 and accel
				// 2 give 1.2 per second, plus another 2 per second while still moving forward.
				// Reversing is capped at -eSpeed/2.
				speed -= Time.deltaTime * accel * (fireRange - distanceDir.magnitude) / fireRange;
				
				if(speed > 0) {
					speed -= Time.deltaTime * accel;
				}
				if(speed < -eSpeed / 2) {
					speed = -eSpeed / 2;
				}

				// Each of these cases switches to phase 1 to break off close to a target.
				if(attemptEvade && distanceDir.magnitude < 5) {
					phase = 1; // cant get any closer, just windsheild wiper now
				}

				if(target.armour >= this.armour * 2 && distanceDir.magnitude < fireRange * 0.5f) {
					phase = 1;
				}

				if(target.armour >= this.armour * 1 && distanceDir.magnitude < (getFootPrint() + target.getFootPrint()) * 5f) {
					phase = 1;
				}

				if(target.c.id == 16 && distanceDir.magnitude < (getFootPrint() + target.getFootPrint()) * 5f) {
					phase = 1;
				}
			}
			
			transform.Translate(Vector3.forward * speed * Time.deltaTime);

			// THE COLLISION HACK
			// Collide check, so asteroids dont hit eachother
			foreach(ShipAI s in BattleArena.inst.getShips()) {
				if(s == this)
					continue;

				Vector3 cd = transform.position - s.transform.position;

				// for those that spawned on top of eachother
				cd += new Vector3((Random.value - 0.5f) * 0.01f, (Random.value - 0.5f) * 0.01f, 0);

				float md = (c.footPrint + s.c.footPrint) * 4;
				if(cd.magnitude < md && c.footPrint <= s.c.footPrint && s.isAlive() && launchTimer <= 0 && s.launchTimer <= 0) { // smallest gets nuded
					transform.position = s.transform.position + cd * md / cd.magnitude;
				}
			}

		} else {
			// no target basically
			speed += Time.deltaTime * accel;
			transform.Translate(Vector3.forward * speed * Time.deltaTime);
		}
	}

	public Weapon[] myWeapons() {
		
		// Weapons are read once and cached, so later children are not seen.
		if(weapons == null) {
			weapons = GetComponentsInChildren<Weapon>();
		}
		return weapons;
	}

	public void setSide(int side) {
		setSide(side, null, null, 0);
	}


	public void setSide(int side, int[] wup, int[] cup, int cardStyle) {
		setSide(side, wup, cup, cardStyle, false);
	}

	public void setSide(int side, int[] wup, int[] cup, int cardStyle, bool useSpecialBoosts) {
		
		this.side = side; // mark where this unit spawened for reference

		foreach(Slot s in GetComponentsInChildren<Slot>()) { // reset all the particles including laser
			// Slots without a weapon are removed after a short delay.
			if(s.weapon == null) { // sometimes extra create dummy slots
				Destroy(s.gameObject, 0.1f);
				continue;
			}

			foreach(ParticleSystem ss in s.GetComponentsInChildren<ParticleSystem>()) {
				ss.enableEmission = false;
			}
		}
		
		// hack to stop evade ships from breaking their evade and palinting other things, destroy later so I am still checks that have this script
		foreach(Collider col in GetComponentsInChildren<Collider>()) {
			// The colliders are destroyed after 0.1 s, not at once.
			Destroy(col, 0.1f);
		}
		
		c = GetComponent<Chassis>();
		
		// Armour comes from the chassis. Shields stay 0 and every upgrade step is skipped unless
		// wup is given.
		this.armour = c.armour;

		this.shields = 0;

		if(wup != null) {
			// cardStyle is tested bit by bit. Shields equal shieldBoost * armour * 0.2; for
			// example, level 2 plus bit 1 with armour 100 gives 7 * 20 = 140.
			if((cardStyle & 16) == 16) { // ups armour
				this.armour *= 1.25f;
			}

			int shieldBoost = PlayerDataClient.getChassisLevel(cup, c.id, 2);
			if((cardStyle & 1) == 1) { // ups shields for defence 
				shieldBoost += 5;
			}
			if((cardStyle & 32) == 32) { // full random, gets shield as gambling extra
				shieldBoost += 10;
			}
			this.shields = shieldBoost * armour * 0.2f;

			// heavy cruiser boost
			if(useSpecialBoosts && BattleBoostPopup.HasBoost("A")) {
				if(c.id == 12 || c.id == 13) {
					armour *= 1.5f;
				}
			}

			// Evade-capable chassis gain 0.01 evade per level, and the rest gain 10% armour per
			// level. This happens after the shield value has been computed.
			if(c.evade > 0) {
				int evadeBoost = PlayerDataClient.getChassisLevel(cup, c.id, 0);
				c.evade = c.evade + evadeBoost * 0.01f;
			} else {
				int armourStats = PlayerDataClient.getChassisLevel(cup, c.id, 0);
				armour = armour * (1f + armourStats * 0.1f);
			}

			// spawns
			if(c.fighterSpawnPoints != null && c.fighterSpawnPoints.Length > 0) {
				// The fighter count uses integer maths. For 6 spawn points it is 3, then 4 at
				// level 1, or 6 at level 2.
				fighterCount = c.fighterSpawnPoints.Length / 2;
				int upgradeLevel = PlayerDataClient.getChassisLevel(cup, c.id, 1);

				if(upgradeLevel == 1) {
					fighterCount = c.fighterSpawnPoints.Length * 3/4;
				}
				if(upgradeLevel == 2) {
					fighterCount = c.fighterSpawnPoints.Length;
				}

				
				// weird case catch out if you dont refresh chassis from the shipyard and delete a model, poor planet!
				c.SetFighters(fighterCount);
			}

			// weapon effects etc
			foreach(Weapon w in myWeapons()) {
				int damagePerc = PlayerDataClient.getWeaponLevel(wup, w.id, 0);
				// Upgrades add 10% damage per damage level and 5% range per range level. These
				// multiply with the bit boosts; range level 2 with bits 4 and 512 gives 1.1 * 1.25
				// * 1.25.
				int rangePerc = PlayerDataClient.getWeaponLevel(wup, w.id, 1);

				// step boosts
				if(useSpecialBoosts) {
					if(BattleBoostPopup.HasBoost("G")) { // paticle lasers
						if(w.id == 2 || w.id == 3 || w.id == 4 || w.id == 8 || w.id == 9) {
							w.specialEffect = 1;
						}
					}

					if(BattleBoostPopup.HasBoost("M")) { // double ammo
						if(w.id == 5 || w.id == 6 || w.id == 7 || w.id == 15 || w.id == 16 || w.id == 17) {
							w.ammo *= 2;
						}
					}

					if(BattleBoostPopup.HasBoost("C")) { // accurate
						if(w.id == 10 || w.id == 11) {
							w.specialEffect = 2;
						}
					}

					if(BattleBoostPopup.HasBoost("L")) { // rapid
						if(w.id == 12 || w.id == 13 || w.id == 18 || w.id == 19 || w.id == 20) {
							w.specialEffect = 3;
						}
					}

					if(BattleBoostPopup.HasBoost("T")) { // scramble
						if(w.id == 21 || w.id == 22 || w.id == 33 || w.id == 34 || w.id == 35) {
							w.specialEffect = 4;
						}
					}

					if(BattleBoostPopup.HasBoost("R")) { // artillery
						if(w.id == 23 || w.id == 24 || w.id == 25 || w.id == 26 || w.id == 27) {
							w.fireRange *= 1.5f;
						}
					}

					if(BattleBoostPopup.HasBoost("P")) { // ricochet
						if(w.id == 28 || w.id == 29 || w.id == 30) {
							w.specialEffect = 5;
						}
					}

					if(BattleBoostPopup.HasBoost("I")) { // bouncy bullets
						if(w.id == 31 || w.id == 32) {
							w.specialEffect = 6;
						}
					}
				}

				// now the upgrade
				w.shotDamage *= (1f + damagePerc * .1f);
				w.fireRange *= (1f + rangePerc * .05f);

				if((cardStyle & 4) == 4) { // ups weapons for defence 
					w.fireRange *= 1.25f;
				}

				if((cardStyle & 512) == 512) {
					// all gets a slight boost
					w.fireRate *= 1.25f;
					w.shotDamage *= 1.25f;
					w.fireRange *= 1.25f;
				}
				
				
				if(c.id == 16) { // thunderer cannon, special hack for coding on that ship direct
					// Ammo of -1 is treated as unlimited by the range check in Update.
					w.ammo = -1;
					w.fireRange *= 5;
				}
			}

			if((cardStyle & 8) == 8) {
				this.counterMeasures = true;
			}


			foreach(Weapon w in myWeapons()) {
				if(w.defencive) {
					this.defensive = true;
					break;
				}
			}
		}

		// maxArmour captures every boost, so aliveRatio starts at 1 and battleSetup scales from
		// this value.
		maxArmour = armour;

		target = null;
		// The starting speed uses the chassis speed before bit 2 raises it. Those multipliers
		// change the Chassis component itself, so each call to setSide compounds them.
		speed = c.speed * 0.5f;

		if((cardStyle & 2) == 2) {  // all mover
			c.speed *= 1.5f;
			c.accel *= 1.5f;
			c.turnRate *= 1.5f;
		}
		
	}

	public void armourBoost() {
		// The ratio stays the same, but fleeArmour is left unchanged.
		this.armour *= 2;
		this.maxArmour *= 2;
	}
}
