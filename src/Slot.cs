using UnityEngine;

/// <summary>
/// A weapon mount on a chassis. The fitted weapon is a child of the slot.
/// size: 1-4 ordinary (4 also takes size 2), 5 a module, 6 ammo weapons of size 2 only, 0 unused.
/// requiredLevel: the chassis rank (upgrade type 1) an ordinary slot needs, or the module level
/// (type 3) a module slot needs; 0 means always open.
/// </summary>
public class Slot : MonoBehaviour
{
	public int size;
	public int requiredLevel;
	// The weapon prefab setDefault fits, or null.
	public Weapon defaultWeapon;
	// The mirror slot that gets the same weapon.
	public Slot linked;
	// The fitted weapon (an instance under this slot), or null.
	public Weapon weapon;

	void Awake()
	{
		if (weapon == null)
			weapon = GetComponentInChildren<Weapon>();
	}

	/// <summary>
	/// Removes the fitted weapon at once and, given a prefab, fits a copy of it under the slot at
	/// the slot's position and rotation. Null leaves the slot empty.
	/// </summary>
	public void setWeapon(Weapon prefab)
	{
		if (weapon != null)
			DestroyImmediate(weapon.gameObject);
		weapon = null;
		if (prefab != null)
		{
			weapon = (Weapon)Instantiate(prefab, transform.position, transform.rotation);
			weapon.transform.parent = transform;
		}
	}

	public void setDefault()
	{
		setWeapon(defaultWeapon);
	}

	/// <summary>
	/// True when the player's upgrades of the chassis this slot sits on open it: module slots
	/// (size 5) by the module level, the others by the rank.
	/// </summary>
	public bool isAvailiable()
	{
		if (requiredLevel <= 0)
			return true;
		Chassis c = getChassis();
		if (c == null)
			return false;
		int type = size == 5 ? 3 : 1;
		return UserPlayer.getChassisLevel(c.id, type) >= requiredLevel;
	}

	private Chassis getChassis()
	{
		Transform t = transform;
		while (t != null)
		{
			Chassis c = t.GetComponent<Chassis>();
			if (c != null)
				return c;
			t = t.parent;
		}
		return null;
	}
}
