/*
 * Checks, without a running scene, the rules the game's data code keeps. Packing must round-trip
 * its arrays and keep its output free of ',' and '|'. The level arrays must decode as mixed-radix
 * digits, and NearPlayerClient rows must order by their score. The data/ tables loaded through
 * ConfigurationClient must have the sizes and id ranges the rest of the code indexes by.
 * DataTableTests shares static engine state, so it runs in the "engine" collection and resets that
 * state before and after each test.
 */
using System;
using System.Collections.Generic;
using System.IO;
using MyUrlUtility;
using UnityEngine;
using Xunit;

// The rules the game's own data classes and the data/ tables rest on.

public class PackingTests
{
	[Fact]
	public void ArraysComeBackAsTheyWent()
	{
		// Values at both ends of each range would show sign or overflow slips in the text form.
		int[] ints = { 0, -1, 7, int.MaxValue, int.MinValue };
		long[] longs = { 0L, -5L, 1700000000123L, long.MinValue };
		bool[] bools = { true, false, false, true };
		// The strings hold commas, semicolons, pipes, percent signs and an empty entry, and each
		// must come back as the same literal text.
		string[] strings = { "0,2,2,-1", "a;b|c%d", "", "plain", "%2C" };

		Assert.Equal(ints, Packing.unPackInt(Packing.packInt(ints)));
		Assert.Equal(longs, Packing.unPackLong(Packing.packLong(longs)));
		Assert.Equal(bools, Packing.unPackBool(Packing.packBool(bools)));
		Assert.Equal(strings, Packing.unPackString(Packing.packString(strings)));
		// -0.1f and 123456.7f have no exact binary form, and Assert.Equal compares the floats
		// exactly, so the packed text must rebuild the same float rather than a rounded one.
		Assert.Equal(new float[] { 0f, 1.5f, -0.1f, 123456.7f },
			Packing.unPackFloat(Packing.packFloat(new float[] { 0f, 1.5f, -0.1f, 123456.7f })));
	}

	[Fact]
	public void PackedTextHoldsNoCommaOrPipe()
	{
		string[] packed = {
			Packing.packInt(new int[] { 1, -2, 3 }),
			Packing.packLong(new long[] { 10L, 20L }),
			Packing.packFloat(new float[] { 0.5f, 2f }),
			Packing.packBool(new bool[] { true, false }),
			Packing.packString(new string[] { "4,10,10,10", "5,26,-1,26|x" }),
		};
		// Each packed form must be able to sit as a single field in a comma- or pipe-separated
		// message.
		foreach (string p in packed)
		{
			Assert.DoesNotContain(",", p);
			Assert.DoesNotContain("|", p);
		}
		// Alliance splits its message on ',' and unpacks field 1.
		string message = "2," + Packing.packInt(new int[] { 16, -1, 4 }) + ",0,0,80";
		// Splitting on ',' gives field 1 back as the whole packed array, which only works because
		// packing left no comma in it.
		Assert.Equal(new int[] { 16, -1, 4 }, Packing.unPackInt(message.Split(',')[1]));
	}

	[Fact]
	public void EmptyOrMissingTextIsAnEmptyArray()
	{
		// Both null and "" must give an empty array rather than throw, so callers can unpack
		// absent fields directly.
		foreach (string s in new string[] { null, "" })
		{
			Assert.Empty(Packing.unPackInt(s));
			Assert.Empty(Packing.unPackLong(s));
			Assert.Empty(Packing.unPackFloat(s));
			Assert.Empty(Packing.unPackBool(s));
			Assert.Empty(Packing.unPackString(s));
		}
		// An empty array packs to "", which the loop above shows unpacks to an empty array again.
		Assert.Equal("", Packing.packInt(new int[0]));
	}

	[Fact]
	public void UrlTokenLastCharacterCountsThePadding()
	{
		// Lengths 0 to 7 cover every padding count, 0, 1 and 2 '=' characters.
		for (int n = 0; n < 8; n++)
		{
			byte[] bytes = new byte[n];
			for (int i = 0; i < n; i++)
				bytes[i] = (byte)(250 - 37 * i);
			string b64 = Convert.ToBase64String(bytes);
			string trimmed = b64.TrimEnd('=');
			// Builds the token form by dropping the padding, swapping '+' and '/' for '-' and '_',
			// and appending the count of dropped '=' as one digit; one byte's "xx==" becomes
			// "xx2", and no bytes give just "0".
			string token = trimmed.Replace('+', '-').Replace('/', '_') + (b64.Length - trimmed.Length);
			Assert.Equal(bytes, Base64Encode.UrlTokenDecode(token));
		}
	}
}

public class LevelLookupTests
{
	[Fact]
	public void ChassisLevelDigitsAreArmourRankShieldModules()
	{
		// 7 + 22 + 297 + 363 = 689. With digit weights 1, 11, 33 and 363, type 0 is a base-11
		// digit, type 1 a base-3 digit, type 2 a base-11 digit and type 3 the rest, so the four
		// lookups read back 7, 2, 9 and 1.
		int[] cup = { 0, 7 + 11 * 2 + 33 * 9 + 363 * 1 };
		Assert.Equal(7, PlayerDataClient.getChassisLevel(cup, 1, 0));
		Assert.Equal(2, PlayerDataClient.getChassisLevel(cup, 1, 1));
		Assert.Equal(9, PlayerDataClient.getChassisLevel(cup, 1, 2));
		Assert.Equal(1, PlayerDataClient.getChassisLevel(cup, 1, 3));
		// Entry 0 is 0, so every type on that id reads 0.
		Assert.Equal(0, PlayerDataClient.getChassisLevel(cup, 0, 2));
	}

	[Fact]
	public void WeaponLevelDigitsAreDamageAndRange()
	{
		// 43 = 10 + 11 * 3, so type 0 is the value mod 11 and type 1 is the next digit.
		int[] wup = { 10 + 11 * 3 };
		Assert.Equal(10, PlayerDataClient.getWeaponLevel(wup, 0, 0));
		Assert.Equal(3, PlayerDataClient.getWeaponLevel(wup, 0, 1));
	}

	[Fact]
	public void MissingArraysOrIdsGiveLevelZero()
	{
		Assert.Equal(0, PlayerDataClient.getChassisLevel(null, 3, 0));
		// An id past the array's end, 16 for length 2 or 45 for length 1, reads as level 0 instead
		// of throwing.
		Assert.Equal(0, PlayerDataClient.getChassisLevel(new int[2], 16, 1));
		Assert.Equal(0, PlayerDataClient.getWeaponLevel(null, 0, 0));
		Assert.Equal(0, PlayerDataClient.getWeaponLevel(new int[] { 5 }, 45, 1));
	}

	[Fact]
	public void ThePlayersOwnLevelsUseItsArrays()
	{
		PlayerDataClient p = new PlayerDataClient();
		// 4 + 198 = 202. 202 mod 11 gives 4 for type 0, type 1 is (202 / 11) mod 3 = 0, and 202 /
		// 33 gives 6 for type 2.
		p.ChassisLevel = new int[] { 0, 0, 4 + 33 * 6 };
		p.WeaponLevel = new int[] { 2 + 11 * 5 };
		// The instance methods decode the player's own ChassisLevel and WeaponLevel arrays the
		// same way the static ones do.
		Assert.Equal(4, p.getChassisLevel(2, 0));
		Assert.Equal(6, p.getChassisLevel(2, 2));
		Assert.Equal(5, p.getWeaponLevel(0, 1));
	}
}

public class NearPlayerOrderTests
{
	/// <summary>
	/// Only the name, playerId, points and ratingDiff vary between rows; the other arguments are
	/// the same for every row.
	/// </summary>
	static NearPlayerClient Row(long id, int points, int ratingDiff)
	{
		return new NearPlayerClient("Rival_" + id, 5, 1000, 0, points, id, ratingDiff);
	}

	[Fact]
	public void RowsSortByPointsAndRatingDiffHighestFirst()
	{
		List<NearPlayerClient> rows = new List<NearPlayerClient> {
			Row(1, 100, 0), Row(2, 300, -50), Row(3, 90, 40), Row(4, 250, 0), Row(5, 200, 50) };
		// Scores (points + ratingDiff) are 100, 250, 130, 250 and 250. The three rows at 250 are
		// expected in the order of their points, 300, 250 and 200, followed by row 3 at 130 and
		// row 1 at 100.
		rows.Sort();
		Assert.Equal(new long[] { 2, 4, 5, 3, 1 }, rows.ConvertAll(r => r.playerId).ToArray());
	}

	[Fact]
	public void OwnRowGoesBeforeTheFirstRowBelowThePlayer()
	{
		// BattleCore.drawRanks: the player's row is put before the first sorted row whose
		// points+ratingDiff is below the player's points.
		List<NearPlayerClient> rows = new List<NearPlayerClient> { Row(7, 10, 0), Row(8, 500, 0), Row(9, 120, 5) };
		rows.Sort();
		int myPoints = 100;
		// Sorted, the rows are 8 (500), 9 (125) and 7 (10), so the first score under 100 is at
		// index 2.
		int at = rows.FindIndex(r => r.points + r.ratingDiff < myPoints);
		Assert.Equal(2, at);
		Assert.All(rows.GetRange(0, at), r => Assert.True(r.points + r.ratingDiff >= myPoints));
	}
}

[Collection("engine")]
public class DataTableTests : IDisposable
{
	public DataTableTests()
	{
		Engine.Reset();
		GameObject go = new GameObject("Config");
		// Built inactive so the four table assets are set before Awake runs.
		go.SetActive(false);
		ConfigurationClient cfg = go.AddComponent<ConfigurationClient>();
		string data = DataFolder();
		cfg.chassisData = new TextAsset(File.ReadAllText(Path.Combine(data, "chassisData.txt")));
		cfg.weaponData = new TextAsset(File.ReadAllText(Path.Combine(data, "weaponData.txt")));
		cfg.cardData = new TextAsset(File.ReadAllText(Path.Combine(data, "cardData.txt")));
		cfg.missionData = new TextAsset(File.ReadAllText(Path.Combine(data, "missionData.txt")));
		go.SetActive(true);	// Awake parses the tables
	}

	public void Dispose()
	{
		// FleetResourcesAddEachCardTimesItsCopies sets this static, so it is cleared here before
		// the engine reset.
		UserPlayer.playerData = null;
		Engine.Reset();
	}

	static string DataFolder()
	{
		// Walks up from the test binary's folder to the folder holding Game.sln and reads the
		// tables from its data folder, wherever the build output lands.
		for (DirectoryInfo d = new DirectoryInfo(AppContext.BaseDirectory); d != null; d = d.Parent)
			if (File.Exists(Path.Combine(d.FullName, "Game.sln")))
				return Path.Combine(d.FullName, "data");
		throw new DirectoryNotFoundException("Game.sln not found above " + AppContext.BaseDirectory);
	}

	[Fact]
	public void ChassisTableHasTheStationAndTheFighters()
	{
		ChassisDataClient[] ch = ConfigurationClient.chassisDat;
		// The table has 17 chassis, each with id equal to its index, because chassisDat is indexed
		// by id.
		Assert.Equal(17, ch.Length);
		for (int i = 0; i < ch.Length; i++)
		{
			Assert.Equal(i, ch[i].id);
			Assert.Equal(6, ch[i].resourceCosts.Length);
			Assert.InRange(ch[i].levelRequired, 0, 50);
		}
		// A footprint under 0.5 marks the small craft, the same threshold the card test below
		// uses.
		Assert.True(ch[4].footPrint < 0.5f && ch[5].footPrint < 0.5f);
		Assert.True(ch[12].footPrint >= 1f);
		Assert.Equal(50, ch[15].levelRequired);	// its fighters are interceptors (ShipAI)
		// There is one description per chassis except the last one, index 16.
		Assert.Equal(16, Text.chaDescriptions.Length);
		// The station is never a level-up unlock: LevelupPopup has no description for it.
		Assert.False(ch[16].levelRequired >= 1 && ch[16].levelRequired <= 50);
		// A machine whose culture writes decimals with a comma reads the table the same.
		System.Globalization.CultureInfo culture = System.Globalization.CultureInfo.CurrentCulture;
		// de-DE writes decimals with a comma, so reading the table with the current culture would
		// not give 0.4 for the first chassis's accel.
		System.Globalization.CultureInfo.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
		try { Assert.Equal(0.4f, ChassisDataClient.readData(File.ReadAllText(Path.Combine(DataFolder(), "chassisData.txt")))[0].accel); }
		finally { System.Globalization.CultureInfo.CurrentCulture = culture; }
	}

	[Fact]
	public void WeaponTableHas46WeaponsWithModulesAsEffects()
	{
		WeaponDataClient[] w = ConfigurationClient.weaponDat;
		// The weapon count must equal the number of entries in Text.wepDescriptions.
		Assert.Equal(46, w.Length);
		Assert.Equal(Text.wepDescriptions.Length, w.Length);
		for (int i = 0; i < w.Length; i++)
		{
			Assert.Equal(i, w[i].id);
			Assert.InRange(w[i].size, 1, 6);
			Assert.InRange(w[i].icon, 0, 35);
			Assert.InRange(w[i].levelRequired, 1, 50);
			Assert.Equal(6, w[i].resourceCosts.Length);
			Assert.True(w[i].shots >= 1);
			// Weapons 36 to 45 are exactly the size-5 ones and carry effect i - 35, so 36 has
			// effect 1 and 45 has effect 10; every other weapon has effect 0.
			Assert.Equal(i >= 36 ? i - 35 : 0, w[i].effect);
			Assert.Equal(i >= 36, w[i].size == 5);
		}
		Assert.True(w[0].defencive);
		Assert.True(w[5].ammo > 0 && w[2].ammo < 0);
		// The ten EFFECT values, 1 to 10, are exactly the effects those ten weapons carry.
		foreach (GameKit.EFFECT e in Enum.GetValues(typeof(GameKit.EFFECT)))
			Assert.InRange((int)e, 1, 10);
		Assert.Equal(10, Enum.GetValues(typeof(GameKit.EFFECT)).Length);
	}

	[Fact]
	public void CardTableHasTheCardsTheCodeNamesByNumber()
	{
		List<FleetComponentClient> cards = FleetComponentClient.components;
		Assert.Equal(72, cards.Count);
		foreach (FleetComponentClient c in cards)
		{
			// A layout is one leading field followed by three fields per ship, and the first field
			// of each three, at indexes 1, 4, 7 and so on, is a chassis id from 0 to 16.
			string[] f = c.fleetLayout.Split(',');
			Assert.Equal(1 + 3 * c.numShips(), f.Length);
			for (int i = 1; i < f.Length; i += 3)
				Assert.InRange(int.Parse(f[i]), 0, 16);
		}
		foreach (int id in new int[] { 16, 17, 18, 19, 20, 21, 39, 40, 41, 42 })
			Assert.True(ConfigurationClient.chassisDat[cards[id].primaryChassis].footPrint < 0.5f, "card " + id);
		// Cards 59 to 66 are special cards with no ships.
		for (int id = 59; id <= 66; id++)
		{
			Assert.True(cards[id].componentSpecial);
			Assert.Equal(0, cards[id].numShips());
		}
		// Card 71 uses chassis 16, and its get level is above 50, the highest levelRequired the
		// chassis and weapon tables allow.
		Assert.Equal(16, cards[71].primaryChassis);
		Assert.True(cards[71].componentGetLevel > 50);
	}

	[Fact]
	public void MissionTableStartsWithTheTutorial()
	{
		// getMissionNumber returns one flag per table mission for a given level. At level 1 the
		// first four are set, at level 50 all are, and the array has the same length at every
		// level.
		bool[] atLevel1 = NPCFleetsClient.getMissionNumber(1);
		Assert.True(atLevel1.Length >= 5);
		Assert.True(atLevel1[0] && atLevel1[1] && atLevel1[2] && atLevel1[3]);
		Assert.True(NPCFleetsClient.getMissionNumber(50).Length == atLevel1.Length);
		Assert.All(NPCFleetsClient.getMissionNumber(50), Assert.True);
		for (int i = 0; i < atLevel1.Length; i++)
			Assert.NotEmpty(NPCFleetsClient.getMissionDesc(i)[1]);

		PlayerDataClient p = new PlayerDataClient();
		// A new player's MISSION array has one flag per table mission.
		Assert.Equal(atLevel1.Length, p.MISSION.Length);
		long[] fresh = NPCFleetsClient.GetReward(p, 4);
		p.MISSION[4] = true;
		// Marking mission 4 as done changes its reward, so entry 1 drops to 0 and entry 3 to -1.
		long[] replay = NPCFleetsClient.GetReward(p, 4);
		Assert.True(fresh[1] > 0 && fresh[3] >= 0);
		Assert.Equal(0, replay[1]);
		Assert.Equal(-1, replay[3]);
	}

	[Fact]
	public void FleetResourcesAddEachCardTimesItsCopies()
	{
		UserPlayer.playerData = new PlayerDataClient();
		// Card 1 (two destroyers) once, card 2 (one heavy destroyer) with 3 copies: 2 + 3 pilots.
		UserPlayer.playerData.FLEET = "2,32," + (2 * 32 + 2 * 8);
		// Only the first of the six resource totals is nonzero, so neither card needs any other
		// resource.
		int[] need = UserPlayer.playerData.getFleetResources();
		Assert.Equal(new int[] { 5, 0, 0, 0, 0, 0 }, need);
	}
}
