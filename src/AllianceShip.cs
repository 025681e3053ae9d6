/*
 * Steers a ship each frame toward a point scattered around its assigned target, moving forward at
 * 50 units per second; within 50 units it stops turning, drifts straight for one second, then
 * spawns an explosion and destroys itself.
 */
using System;
using UnityEngine;

public class AllianceShip : MonoBehaviour
{
	public GameObject explosion;

	private bool death;

	private float deathTick;

	private Vector3 target;

	public AllianceShip()
	{
	}

	private void Update()
	{
		// Death is never cleared once set, so later frames skip the LookAt and the ship coasts on
		// its last heading.
		if ((base.transform.position - this.target).magnitude < 50f)
		{
			this.death = true;
		}
		if (this.death)
		{
			this.deathTick += Time.deltaTime;
			if (this.deathTick >= 1f)
			{
				GameObject blast = (GameObject)UnityEngine.Object.Instantiate(this.explosion, base.transform.position, base.transform.rotation);
				UnityEngine.Object.Destroy(blast, 10f);
				UnityEngine.Object.Destroy(base.gameObject);
			}
		}
		else
		{
			base.transform.LookAt(this.target);
		}
		base.transform.Translate(Vector3.forward * Time.deltaTime * 50f);
	}

	public void SetTarget(Vector3 target)
	{
		// Offsets by exactly 50 units in a random direction, so ships given the same target spread
		// around it.
		this.target = target + UnityEngine.Random.onUnitSphere * 50f;
	}
}
