/*
 * Checks the scene-side classes against small objects built in place. ArenaBuilder must give the
 * right hex grid ids, positions and neighbour lists. A Slot must open according to the player's
 * decoded chassis levels and swap its fitted weapon copies. Gfx must copy table rows onto its
 * prefabs and set the colours for each side. SlotTests and GfxTableTests change static state such
 * as UserPlayer.playerData and Gfx.inst, so they run in the "engine" collection and clear it
 * around each test.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// The rules the battle grid, the ship slots and the art store rest on.

public class ArenaGridTests
{
	// The fixed list server battles leave out (BattleArena.setupBattle).
	static readonly Vector2[] serverIgnored = {
		new Vector2(3,0), new Vector2(3,-1), new Vector2(3,-2), new Vector2(3,-3), new Vector2(2,-2),
		new Vector2(2,-3), new Vector2(1,-3), new Vector2(0,-3), new Vector2(0,3), new Vector2(-1,3),
		new Vector2(-2,3), new Vector2(-3,2), new Vector2(-2,2), new Vector2(-3,2), new Vector2(-3,1),
		new Vector2(-3,0) };

	[Fact]
	public void HexCountIsTheWholeHexagonWhateverIsLeftOut()
	{
		// A radius-n hexagon has 3n(n+1)+1 hexes, 19 for radius 2 and 37 for radius 3, and the
		// left-out list does not shrink either array.
		Assert.Equal(19, new ArenaBuilder(2, new Vector2[0]).getHexPos().Length);
		Assert.Equal(37, new ArenaBuilder(3, serverIgnored).getHexPos().Length);
		Assert.Equal(37, new ArenaBuilder(3, serverIgnored).getConnections().Length);
	}

	[Fact]
	public void IdsRunRowByRowFromOurSide()
	{
		ArenaBuilder b = new ArenaBuilder(2, null);
		// Ids run by row r from -2. Row -2 holds q 0 to 2 (ids 0 to 2) and row -1 holds q -1 to 2
		// (ids 3 to 6), so (0,0), third in row 0, gets id 9.
		Assert.Equal(0, b.getHexId(0, -2));
		Assert.Equal(9, b.getHexId(0, 0));
		Assert.Equal(18, b.getHexId(0, 2));
		// For (2,1), q + r = 3, which lies outside radius 2, so the hex has no id.
		Assert.Equal(-1, b.getHexId(2, 1));
		Assert.Equal(-1, b.getHexId(3, 0));

		int last = -1;
		for (int r = -2; r <= 2; r++)
			for (int q = -2; q <= 2; q++)
			{
				int id = b.getHexId(q, r);
				if (id < 0)
					continue;
				Assert.Equal(last + 1, id);
				last = id;
			}
		Assert.Equal(18, last);
	}

	[Fact]
	public void NeighboursAreTheAdjacentHexesBothWays()
	{
		ArenaBuilder b = new ArenaBuilder(2, null);
		Vector3[] pos = b.getHexPos();
		int[][] con = b.getConnections();
		// The centre has six neighbours, a corner three, and an edge hex between two corners four.
		Assert.Equal(6, con[b.getHexId(0, 0)].Length);
		Assert.Equal(3, con[b.getHexId(2, -2)].Length);
		Assert.Equal(4, con[b.getHexId(1, -2)].Length);
		for (int i = 0; i < pos.Length; i++)
			foreach (int n in con[i])
			{
				// Neighbours sit 100 units apart, and every link is listed from both ends.
				Assert.Equal(100f, (pos[i] - pos[n]).magnitude, 2);
				Assert.Contains(i, con[n]);
			}
		Assert.Equal(pos[b.getHexId(1, -1)], b.getPosition(new Vector2(1, -1)));
		// x grows with r.
		Assert.True(pos[b.getHexId(0, -2)].x < pos[b.getHexId(0, 2)].x);
	}

	[Fact]
	public void LeftOutHexesKeepPlaceButJoinNothing()
	{
		ArenaBuilder b = new ArenaBuilder(3, serverIgnored);
		int[][] con = b.getConnections();
		// (0,3) is in the left-out list.
		int gone = b.getHexId(0, 3);
		Assert.Null(con[gone]);
		Assert.Equal(b.getPosition(new Vector2(0, 3)), b.getHexPos()[gone]);
		int nulls = 0;
		foreach (int[] c in con)
		{
			if (c == null) { nulls++; continue; }
			Assert.DoesNotContain(gone, c);
		}
		// The list has 16 entries, but (-3,2) appears twice, so only 15 hexes lose their
		// connections.
		Assert.Equal(15, nulls);
		// Outside the grid too (planets).
		Assert.Equal(100f, (b.getPosition(new Vector2(4, 0)) - b.getPosition(new Vector2(3, 0))).magnitude, 2);
	}
}

[Collection("engine")]
public class SlotTests : IDisposable
{
	public SlotTests()
	{
		Engine.Reset();
		UserPlayer.playerData = new PlayerDataClient();
		UserPlayer.playerData.ChassisLevel = new int[17];
	}

	public void Dispose()
	{
		UserPlayer.playerData = null;
		Engine.Reset();
	}

	// The ChassisLevel value holding only this level of this upgrade type, found through
	// PlayerDataClient's own decoding.
	static int encode(int type, int level)
	{
		// Tries values from 0 upward until one decodes to this level for this type and to 0 for
		// the other three. With weights 1, 11, 33 and 363, encode(1, 2) is 22 and encode(3, 1) is
		// 363.
		for (int v = 0; v < 5000; v++)
		{
			bool ok = true;
			for (int t = 0; t < 4 && ok; t++)
				ok = PlayerDataClient.getChassisLevel(new int[]{v}, 0, t) == (t == type ? level : 0);
			if (ok)
				return v;
		}
		throw new InvalidOperationException("no encoding for type " + type);
	}

	static Slot slotOn(int chassisId, int size, int requiredLevel)
	{
		// The chassis id is set only on the object carrying Chassis, and the slot is built two
		// levels below that object.
		GameObject ship = new GameObject("ship", typeof(Chassis));
		ship.GetComponent<Chassis>().id = chassisId;
		GameObject mount = new GameObject("mount");
		mount.transform.parent = ship.transform;
		GameObject s = new GameObject("slot", typeof(Slot));
		s.transform.parent = mount.transform;
		Slot slot = s.GetComponent<Slot>();
		slot.size = size;
		slot.requiredLevel = requiredLevel;
		return slot;
	}

	static Weapon weaponPrefab(int id)
	{
		// Marked as a prefab; SetWeaponSwapsTheFittedCopyAtOnce expects the slot to fit a copy of
		// it, never this object itself.
		GameObject g = new GameObject("w" + id).MarkPrefab();
		Weapon w = (Weapon)g.AddComponent(typeof(Weapon));
		w.id = id;
		return w;
	}

	[Fact]
	public void OrdinarySlotsOpenByRankOfTheirChassis()
	{
		Slot open = slotOn(3, 2, 0);
		Slot rank2 = slotOn(3, 2, 2);
		// A required level of 0 is open with no upgrades at all.
		Assert.True(open.isAvailiable());
		Assert.False(rank2.isAvailiable());

		UserPlayer.playerData.ChassisLevel[3] = encode(1, 1);
		// The type-1 digit of the slot's own chassis entry decides, and 1 is still below the
		// required 2.
		Assert.False(rank2.isAvailiable());
		UserPlayer.playerData.ChassisLevel[3] = encode(1, 2);
		Assert.True(rank2.isAvailiable());
		// Other upgrades, or another chassis's rank, do not count.
		UserPlayer.playerData.ChassisLevel[3] = encode(0, 10);
		UserPlayer.playerData.ChassisLevel[4] = encode(1, 2);
		Assert.False(rank2.isAvailiable());
	}

	[Fact]
	public void ModuleSlotsOpenByModuleLevel()
	{
		// A size-5 slot is checked against the type-3 digit, so type 1 at 2 leaves it shut and
		// type 3 at 1 opens it.
		Slot module = slotOn(5, 5, 1);
		UserPlayer.playerData.ChassisLevel[5] = encode(1, 2);
		Assert.False(module.isAvailiable());
		UserPlayer.playerData.ChassisLevel[5] = encode(3, 1);
		Assert.True(module.isAvailiable());
	}

	[Fact]
	public void SetWeaponSwapsTheFittedCopyAtOnce()
	{
		Slot s = slotOn(3, 2, 0);
		Weapon a = weaponPrefab(7);
		Weapon b = weaponPrefab(9);
		s.setWeapon(a);
		// The second call replaces the first fitted copy at once, so only one Weapon child is
		// left.
		s.setWeapon(b);
		Weapon[] fitted = s.GetComponentsInChildren<Weapon>();
		Assert.Single(fitted);
		Assert.Equal(9, fitted[0].id);
		Assert.Same(fitted[0], s.weapon);
		Assert.NotSame(b, s.weapon);

		s.defaultWeapon = a;
		// Passing null empties the slot, and setDefault then fits a copy of defaultWeapon.
		s.setWeapon(null);
		Assert.True(s.weapon == null);
		Assert.Empty(s.GetComponentsInChildren<Weapon>());
		s.setDefault();
		Assert.Equal(7, s.weapon.id);
	}
}

[Collection("engine")]
public class GfxTableTests : IDisposable
{
	public GfxTableTests()
	{
		Engine.Reset();
	}

	public void Dispose()
	{
		// Clears the tables and Gfx.inst that these tests set, so later tests in the collection
		// start without them.
		ConfigurationClient.chassisDat = null;
		ConfigurationClient.weaponDat = null;
		Gfx.inst = null;
		Engine.Reset();
	}

	static Gfx makeGfx(int ships, int guns)
	{
		Gfx g = (Gfx)new GameObject("gfx").AddComponent(typeof(Gfx));
		g.chassies = new Chassis[ships];
		for (int i = 0; i < ships; i++)
		{
			GameObject p = new GameObject("c" + i).MarkPrefab();
			g.chassies[i] = (Chassis)p.AddComponent(typeof(Chassis));
			// "prefab" marks values no table row has overwritten, so a row that was skipped can be
			// seen.
			g.chassies[i].chassisName = "prefab";
		}
		g.weapons = new Weapon[guns];
		for (int i = 0; i < guns; i++)
		{
			GameObject p = new GameObject("w" + i).MarkPrefab();
			g.weapons[i] = (Weapon)p.AddComponent(typeof(Weapon));
			g.weapons[i].weaponName = "prefab";
		}
		return g;
	}

	static WeaponDataClient gun(int id, string name, float damage)
	{
		WeaponDataClient w = new WeaponDataClient();
		w.id = id;
		w.weaponName = name;
		w.shotDamage = damage;
		w.ammo = -1;
		return w;
	}

	[Fact]
	public void PrefabsTakeTheTablesAndTheLanguagesTablesAfterThem()
	{
		Gfx g = makeGfx(3, 2);
		Assert.Same(g, Gfx.inst);
		// The trailing "\n" leaves a blank third line, so no row is given for prefab 2.
		ConfigurationClient.chassisDat = ChassisDataClient.readData("id=0,chassisName=Scout,armour=40,speed=6\nid=1,chassisName=Brick,armour=900\n");
		ConfigurationClient.weaponDat = new WeaponDataClient[]{ gun(0, "Laser", 2), gun(1, "Flak", 5) };
		// After one engine step, each prefab carries the values from the table row with its index.
		Engine.Step();
		Assert.Equal("Brick", g.chassies[1].chassisName);
		Assert.Equal(900, g.chassies[1].armour);
		Assert.Equal(6f, g.chassies[0].speed);
		Assert.Equal(1, g.chassies[1].id);
		// A blank last line leaves the prefab as it is.
		Assert.Equal("prefab", g.chassies[2].chassisName);
		Assert.Equal("Flak", g.weapons[1].weaponName);
		Assert.Equal(5f, g.weapons[1].shotDamage);

		// GameCore.Start loading another language's tables, after Gfx has started.
		ConfigurationClient.chassisDat = ChassisDataClient.readData("id=0,chassisName=Eclaireur\nid=1,chassisName=Brique,armour=900");
		ConfigurationClient.weaponDat = new WeaponDataClient[]{ gun(0, "Laser FR", 2), gun(1, "DCA", 5) };
		Engine.Step();
		Assert.Equal("Brique", g.chassies[1].chassisName);
		Assert.Equal("DCA", g.weapons[1].weaponName);
	}

	[Fact]
	public void ColoursArePackedRgbAndTintTheirSide()
	{
		// 0xFF8000 splits into r 255, g 128 and b 0, each divided by 255, with alpha 1.
		Color c = Gfx.getColor(0xFF8000);
		Assert.Equal(1f, c.r, 3);
		Assert.Equal(128 / 255f, c.g, 3);
		Assert.Equal(0f, c.b, 3);
		Assert.Equal(1f, c.a, 3);

		Gfx g = makeGfx(0, 0);
		g.hullMaterials = new Material[]{ new Material(), new Material() };
		g.lightMaterials = new Material[]{ new Material(), new Material() };
		// Side 1's hull and light materials take the first two colours, and side 0's hull material
		// is left as it was.
		g.setColours(1, 0x0000FF, 0x00FF00, 0xFF0000);
		Assert.Equal(Gfx.getColor(0x0000FF), g.hullMaterials[1].GetColor("_Color"));
		Assert.Equal(Gfx.getColor(0x00FF00), g.lightMaterials[1].GetColor("_Color"));
		Assert.NotEqual(Gfx.getColor(0x0000FF), g.hullMaterials[0].GetColor("_Color"));
	}
}
