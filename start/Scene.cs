// The start's scene: what the Unity scene and the inspector would hold. It creates the scene's objects and the
// prefabs with their public fields set (blank placeholder art, the data/ tables as TextAssets), and puts the login
// view in GameCore.currentView. Tests build the same scene through Scene.Build.
using System;
using System.IO;
using UnityEngine;

namespace Start
{
	/// <summary>
	/// Objects whose components read their fields on waking are created inactive, filled in, and
	/// only then activated; the helpers below return bare objects or components for the builders to
	/// fill.
	/// </summary>
	public static class Scene
	{
		// Station slots as StationDesign looks them up by name, with their sizes.
		static readonly string[] stationSlots = { "BasicTurret", "EnergyTurret", "FlakTurret", "LowerHeavyTurret", "PrimaryHeavyTurret",
			"HeavyEnergyTurret", "HeavyMissileTurret", "UpperMissileTurret", "ShieldModuleA", "ShieldModuleB" };
		/// <summary>
		/// Parallel to stationSlots: entry i is the size of slot i, so both arrays must keep the
		/// same length and order. Size 5 marks the two shield module slots.
		/// </summary>
		static readonly int[] stationSlotSizes = { 1, 2, 1, 3, 3, 3, 2, 2, 5, 5 };

		/// <summary>The folder holding data/ (the repository root): walks up from the program's folder.</summary>
		public static string DataFolder()
		{
			// Climbs one parent at a time from the program's folder; Path.GetDirectoryName returns
			// null above the root, which ends the loop. A data folder without chassisData.txt is
			// passed over.
			for (string d = AppContext.BaseDirectory; d != null; d = Path.GetDirectoryName(d))
				if (File.Exists(Path.Combine(d, "data", "chassisData.txt")))
					return Path.Combine(d, "data");
			throw new DirectoryNotFoundException("data/ not found above " + AppContext.BaseDirectory);
		}

		static Texture2D Tex(int w = 64, int h = 64) { return new Texture2D(w, h); }

		static Texture2D[] Texs(int n, int w = 64, int h = 64)
		{
			var a = new Texture2D[n];
			// Each entry is a separate blank texture of the same size.
			for (int i = 0; i < n; i++) a[i] = Tex(w, h);
			return a;
		}

		static GameObject Child(GameObject parent, string name)
		{
			var g = new GameObject(name);
			g.transform.parent = parent.transform;
			return g;
		}

		static Camera NewCamera(GameObject parent, string name)
		{
			var c = Child(parent, name).AddComponent<Camera>();
			c.fieldOfView = 60;
			return c;
		}

		static Material Mat(string name)
		{
			var m = new Material { name = name };
			m.SetColor("_Color", Color.white);
			m.SetColor("_TintColor", Color.white);
			return m;
		}

		static MeshRenderer Rend(GameObject g) { return g.AddComponent<MeshRenderer>(); }

		static GUISkin Skin()
		{
			var s = new GUISkin();
			// Checked at build time, so a skin without 13 custom styles stops the scene from being
			// built at all.
			if (s.customStyles.Length < 13)
				throw new InvalidOperationException("skin needs 13 custom styles");
			return s;
		}

		/// <summary>Builds the game's scene with the login view; serverList is LoginCore's server-list URL (null keeps the code's).</summary>
		public static GameCore Build(string serverList)
		{
			// Runs before any object exists, so a missing data folder throws before the scene is
			// partly made.
			string data = DataFolder();
			var root = new GameObject("Scene");

			// Configuration first: its Awake parses the tables that the prefabs below and GameCore.Start read.
			var cfgGo = new GameObject("Config");
			// Kept inactive so ConfigurationClient wakes only after all twenty TextAssets below
			// are assigned; the SetActive(true) after them is what triggers the parse.
			cfgGo.SetActive(false);
			var cfg = cfgGo.AddComponent<ConfigurationClient>();
			string chassis = File.ReadAllText(Path.Combine(data, "chassisData.txt"));
			string weapons = File.ReadAllText(Path.Combine(data, "weaponData.txt"));
			string cards = File.ReadAllText(Path.Combine(data, "cardData.txt"));
			string missions = File.ReadAllText(Path.Combine(data, "missionData.txt"));
			cfg.chassisData = new TextAsset(chassis); cfg.weaponData = new TextAsset(weapons);
			cfg.cardData = new TextAsset(cards); cfg.missionData = new TextAsset(missions);
			// The CNY, R, G and FR sets all get the same text as the default set, so whichever set
			// the configuration reads, it parses identical tables.
			cfg.chassisDataCNY = new TextAsset(chassis); cfg.weaponDataCNY = new TextAsset(weapons);
			cfg.cardDataCNY = new TextAsset(cards); cfg.missionDataCNY = new TextAsset(missions);
			cfg.chassisDataR = new TextAsset(chassis); cfg.weaponDataR = new TextAsset(weapons);
			cfg.cardDataR = new TextAsset(cards); cfg.missionDataR = new TextAsset(missions);
			cfg.chassisDataG = new TextAsset(chassis); cfg.weaponDataG = new TextAsset(weapons);
			cfg.cardDataG = new TextAsset(cards); cfg.missionDataG = new TextAsset(missions);
			cfg.chassisDataFR = new TextAsset(chassis); cfg.weaponDataFR = new TextAsset(weapons);
			cfg.cardDataFR = new TextAsset(cards); cfg.missionDataFR = new TextAsset(missions);
			cfgGo.SetActive(true);

			var mainCam = NewCamera(root, "Main Camera");

			// Graphics: chassis, weapon and bolt prefabs, textures and materials.
			var gfxGo = new GameObject("Gfx");
			gfxGo.SetActive(false);
			var gfx = gfxGo.AddComponent<Gfx>();
			// Engine.BuildingPrefabs is set while templates are built and cleared while the core
			// scene object is built; the toggles bracket each group.
			Engine.BuildingPrefabs = true;
			// ConfigurationClient.weaponDat is filled by activating the config object above. One
			// prefab per table row keeps gfx.weapons[i] the prefab for weapon id i.
			gfx.weapons = new Weapon[ConfigurationClient.weaponDat.Length];
			for (int i = 0; i < gfx.weapons.Length; i++)
				gfx.weapons[i] = WeaponPrefab(i);
			gfx.chassies = new Chassis[ConfigurationClient.chassisDat.Length];
			// Built after the weapons because ChassisPrefab picks slot default weapons from that
			// array.
			for (int i = 0; i < gfx.chassies.Length; i++)
				gfx.chassies[i] = ChassisPrefab(i, gfx.weapons);
			// One texture per card component, with a floor of 72.
			gfx.cardTextures = Texs(Math.Max(FleetComponentClient.components.Count, 72), 128, 160);
			gfx.extraCardTex = Texs(8, 128, 160);
			gfx.pigImages = Texs(16, 256, 256);
			gfx.healthBarsTex = Tex(256, 64);
			gfx.weaponTex = Tex(384, 384);
			gfx.rankImages = Tex(320, 64);
			gfx.updateTex = Tex();
			gfx.soundOnTex = Tex();
			gfx.soundOffTex = Tex();
			gfx.hullMaterials = new[] { Mat("hull0"), Mat("hull1") };
			gfx.lightMaterials = new[] { Mat("light0"), Mat("light1") };
			gfx.speedUpSound = new AudioClip(); gfx.speedDownSound = new AudioClip(); gfx.selectMenuSound = new AudioClip();
			gfx.unequipModuleSound = new AudioClip(); gfx.upgradeItemSound = new AudioClip(); gfx.selectHexSound = new AudioClip();
			gfx.selectCardSound = new AudioClip(); gfx.equipWeaponSound = new AudioClip(); gfx.loginSwoopSound = new AudioClip();
			gfx.blowTileSound = new AudioClip(); gfx.goodEventSound = new AudioClip(); gfx.badEventSound = new AudioClip();

			// The core object: GameCore, UserPlayer and the NetworkView they receive the server's RPCs on.
			Engine.BuildingPrefabs = false;
			var coreGo = new GameObject("Core");
			// Inactive so GameCore and UserPlayer wake only after the skin, fonts, cameras and
			// every view template are assigned.
			coreGo.SetActive(false);
			var gc = coreGo.AddComponent<GameCore>();
			coreGo.AddComponent<UserPlayer>();
			coreGo.AddComponent<uLink.NetworkView>();
			gc.sendMode = uLink.RPCMode.Server;
			gc.skin = Skin();
			gc.fonts = new Font[7];
			for (int i = 0; i < gc.fonts.Length; i++) gc.fonts[i] = new Font("font" + i);
			gc.logo = Tex(512, 128);
			gc.chineseLogo = Tex(512, 128);
			gc.tex = Tex(256, 256);
			gc.darkMatterTex = Tex(32, 32);
			gc.cashTex = Tex(32, 32);
			gc.mainIcons = Texs(33);
			gc.cam = NewCamera(root, "Camera");
			gc.setLocale = Text.LOCALE.AUTO;

			Engine.BuildingPrefabs = true;
			gc.loginCore = View<LoginCore>("LoginCore");
			// Null keeps LoginCore's own serverListUrl; Program always passes a URL, its default
			// or the --server-list value.
			if (serverList != null)
				gc.loginCore.GetComponent<LoginCore>().serverListUrl = serverList;
			gc.designCore = DesignView();
			gc.fleetCore = View<FleetCore>("FleetCore");
			gc.fleetCore.GetComponent<FleetCore>().cam = NewCamera(gc.fleetCore, "Camera");
			gc.battleCore = View<BattleCore>("BattleCore");
			gc.battleCore.GetComponent<BattleCore>().cam = NewCamera(gc.battleCore, "Camera");
			gc.homeSystem = View<HomeSystem>("HomeSystem");
			gc.homeSystem.GetComponent<HomeSystem>().cam = NewCamera(gc.homeSystem, "Camera");
			gc.challengeSetup = AllianceView();
			gc.battleArena = ArenaView();
			gc.purchaseInterface = View<BuyPopup>("BuyPopup");
			gc.optionsInterface = View<OptionsPopup>("OptionsPopup");
			gc.levelUpPopup = View<LevelupPopup>("LevelupPopup");
			gc.levelUpPopup.GetComponent<LevelupPopup>().isNewLevel = true;
			gc.intro = IntroView();
			Engine.BuildingPrefabs = false;

			// Gfx is activated before Core, so the graphics component wakes first.
			gfxGo.SetActive(true);
			coreGo.SetActive(true);
			// The current view is an instantiated copy, so gc.loginCore stays as the template for
			// later copies.
			gc.currentView = (GameObject)UnityEngine.Object.Instantiate(gc.loginCore);
			return gc;
		}

		/// <summary>The NamePacker test scene.</summary>
		public static NamePacker BuildNamePacker()
		{
			var go = new GameObject("NamePacker");
			go.SetActive(false);
			var np = go.AddComponent<NamePacker>();
			np.font = new Font("font0");
			NewCamera(go, "Camera");
			go.SetActive(true);
			return np;
		}

		static GameObject View<T>(string name) where T : UnityEngine.Component
		{
			var g = new GameObject(name);
			// Adds T by its Type, so each view object carries one T with default fields that
			// callers fill through GetComponent.
			g.AddComponent(typeof(T));
			return g;
		}

		static Weapon WeaponPrefab(int id)
		{
			var g = new GameObject("Weapon" + id);
			var w = g.AddComponent<Weapon>();
			w.id = id;
			w.turretSection = Child(g, "Turret").transform;
			// Two fire points under the turret, 0.4 apart sideways and 0.5 ahead of it.
			w.firePoints = new[] { Child(w.turretSection.gameObject, "FirePoint0").transform, Child(w.turretSection.gameObject, "FirePoint1").transform };
			w.firePoints[0].localPosition = new Vector3(-0.2f, 0, 0.5f);
			w.firePoints[1].localPosition = new Vector3(0.2f, 0, 0.5f);
			if (ConfigurationClient.weaponDat[id].size == 5) w.firePoints = new Transform[0];   // modules don't fire (fireRate 0)
			// The bolt is its own top-level object, not a child of the weapon, carrying the
			// explosion and shield-hit particle objects.
			var b = new GameObject("Bolt" + id);
			Rend(b);
			w.bolt = b.AddComponent<Bolt>();
			w.bolt.explosion = Particles("Explosion");
			w.bolt.shielded = Particles("Shielded");
			return w;
		}

		static GameObject Particles(string name)
		{
			var g = new GameObject(name);
			g.AddComponent<ParticleSystem>();
			return g;
		}

		// A hull: ordinary slots as linked pairs and single mounts, a module slot, fighter bays, explosions.
		static Chassis ChassisPrefab(int id, Weapon[] weapons)
		{
			var g = new GameObject("Chassis" + id);
			Rend(g).materials = new[] { Mat("light"), Mat("hull"), Mat("hull") };   // a hull's lights and paint, as setShipColour swaps them
			var c = g.AddComponent<Chassis>();
			c.id = id;
			c.shipTex = Tex(128, 128);
			c.shipCentre = Child(g, "ShipCentre").AddComponent<Spaceshipshifter>();
			// Every hull gets two fighter bay children with a renderer; on hulls not listed below
			// they exist but stay out of fighterSpawnPoints.
			var bays = new Transform[2];
			for (int i = 0; i < bays.Length; i++)
			{
				var bay = Child(g, "FighterSpawn" + i);
				Rend(bay).material = Mat("fighter");
				bays[i] = bay.transform;
			}
			if (id == 14 || id == 15) c.fighterSpawnPoints = bays;   // only the carriers launch fighters (ShipAI spawns from any hull with bays)
			c.deathExplosions = new[] { Child(g, "DeathExplosion").AddComponent<ParticleSystem>() };
			// Hull 16 takes every station slot from the parallel arrays at required level 0 and
			// returns before the paired mounts; NewSlot gives Chassis16 no default weapons.
			if (id == 16)
			{
				for (int i = 0; i < stationSlots.Length; i++)
					NewSlot(g, stationSlots[i], stationSlotSizes[i], 0, weapons);
				Child(g, "FighterLaunchBay");
				return c;
			}
			// Fighters: 3 light mounts (id 4) or 5 (id 5), as ShipAI's fighter designs fit them.
			int pairSize = id == 4 || id == 5 ? 1 : 2;
			Slot left = NewSlot(g, "SlotL", pairSize, 0, weapons);
			Slot right = NewSlot(g, "SlotR", pairSize, 0, weapons);
			// The pair point at each other through linked and sit 0.5 either side of the hull's
			// centre.
			left.linked = right; right.linked = left;
			left.transform.localPosition = new Vector3(-0.5f, 0, 0);
			right.transform.localPosition = new Vector3(0.5f, 0, 0);
			if (id == 4 || id == 5)
			{
				for (int i = 0; i < (id == 4 ? 1 : 3); i++)
					NewSlot(g, "Slot" + i, 1, 0, weapons);
				return c;
			}
			// Other hulls grow with their id: a main mount (heavy gun from hull 6, turret from hull 10), a mount
			// opened by rank 1, an ammo mount opened by rank 2 and a module opened by module level 1.
			NewSlot(g, "SlotMain", id >= 10 ? 4 : id >= 6 ? 3 : 2, 0, weapons);
			// Only required-level-0 slots get default weapons, so the rank, ammo and module slots
			// start empty. For hull 8 the main mount is size 3; for hull 3 it is size 2.
			NewSlot(g, "SlotRank", 2, 1, weapons);
			NewSlot(g, "SlotAmmo", 6, 2, weapons);
			NewSlot(g, "Module", 5, 1, weapons);
			return c;
		}

		// A slot, with a default weapon of its size that needs the lowest level.
		static Slot NewSlot(GameObject hull, string name, int size, int requiredLevel, Weapon[] weapons)
		{
			var s = Child(hull, name).AddComponent<Slot>();
			s.size = size;
			s.requiredLevel = requiredLevel;
			// Defaults go only to level-0 slots that are neither modules (5) nor ammo mounts (6),
			// and never on the station hull. A size-4 slot searches for a size-2 weapon. The pick
			// is the lowest levelRequired among unlimited-ammo, non-upgrade rows; since only a
			// strictly lower level replaces best, ties keep the earliest id.
			if (size != 5 && size != 6 && requiredLevel == 0 && hull.name != "Chassis16")
			{
				WeaponDataClient best = null;
				foreach (WeaponDataClient w in ConfigurationClient.weaponDat)
					if (w.size == (size == 4 ? 2 : size) && w.ammo < 0 && !w.isUpgrade && (best == null || w.levelRequired < best.levelRequired))
						best = w;
				// With no matching row the slot keeps no default. weapons[best.id] matches because
				// readData sets each id to its row index and WeaponPrefab i was built from row i.
				if (best != null)
					s.defaultWeapon = weapons[best.id];
			}
			return s;
		}

		static GameObject DesignView()
		{
			var g = View<ShipDesign>("ShipDesign");
			var d = g.GetComponent<ShipDesign>();
			d.cam = NewCamera(g, "Camera");
			var pivot = Child(g, "CamPivot");
			d.camPos = Child(pivot, "CamPos").transform;
			d.camPos.localPosition = new Vector3(0, 3, -10);
			d.shipCenter = Child(g, "ShipCenter").transform;
			d.ranges = new int[17];
			// Values run 10, 11, ..., 26, one per entry.
			for (int i = 0; i < d.ranges.Length; i++) d.ranges[i] = 10 + i;
			return g;
		}

		static GameObject AllianceView()
		{
			var g = View<Alliance>("Alliance");
			var a = g.GetComponent<Alliance>();
			a.skin = Skin();
			a.cam = NewCamera(g, "Camera");
			a.alliancePlanet = new Transform[3];
			a.allianceShips = new GameObject[3];
			for (int i = 0; i < 3; i++)
			{
				a.alliancePlanet[i] = Child(g, "Planet" + i).transform;
				// Planets sit at x = -20, 0 and 20, all 30 ahead of the origin.
				a.alliancePlanet[i].position = new Vector3(-20 + 20 * i, 0, 30);
				// Each alliance ship is a top-level object with its own explosion object, not a
				// child of the view.
				var ship = new GameObject("AllianceShip" + i);
				Rend(ship);
				ship.AddComponent<AllianceShip>().explosion = Particles("Explosion");
				a.allianceShips[i] = ship;
			}
			return g;
		}

		static GameObject ArenaView()
		{
			var g = View<BattleArena>("BattleArena");
			var a = g.GetComponent<BattleArena>();
			a.cam = NewCamera(g, "Camera");
			a.cam.fieldOfView = 75;   // wide enough on a 4:3 screen for our home hex to clear the hand column (BattleArena picks hexes right of it)
			a.gridCentre = Child(g, "GridCentre").transform;
			a.gridCamera = Child(g, "GridCamera").transform;
			// The grid camera sits 40 up and 30 back and turns to the origin; the view camera
			// copies its position and rotation afterwards, so the copy must follow LookAt.
			a.gridCamera.position = new Vector3(0, 40, -30);
			a.gridCamera.LookAt(Vector3.zero);
			a.cam.transform.position = a.gridCamera.position;
			a.cam.transform.rotation = a.gridCamera.rotation;
			a.myFleetPosition = Child(g, "MyFleet").transform;
			// The two fleets stand 30 either side of the origin on the x axis.
			a.myFleetPosition.position = new Vector3(-30, 0, 0);
			a.theirFleetPosition = Child(g, "TheirFleet").transform;
			a.theirFleetPosition.position = new Vector3(30, 0, 0);

			// The hex template is a top-level object with eight arrow renderers and a selection
			// child whose renderer and transform are both handed to HexScript.
			var hex = new GameObject("Hex");
			Rend(hex);
			var hs = hex.AddComponent<HexScript>();
			hs.hpArrows = new Renderer[8];
			for (int i = 0; i < hs.hpArrows.Length; i++) hs.hpArrows[i] = Rend(Child(hex, "Arrow" + i));
			var sel = Child(hex, "Selection");
			hs.selectionRenderer = Rend(sel);
			hs.selectionTransform = sel.transform;
			a.hex = hex;
			a.hexes = new GameObject[0];   // as the prefab holds it (Unity never leaves a public array null); alliance battles build none
			a.hexFlash = new GameObject("HexFlash");
			Rend(a.hexFlash);
			a.hexPop = Particles("HexPop");
			a.hexExplosion = Particles("HexExplosion");
			a.tileDamage = new GameObject("TileDamage");
			a.tileDamage.AddComponent<DamageRenderer>();
			// Eight hex materials and eight scenery objects, each scenery object with its own
			// renderer.
			a.hexMaterials = new Material[8];
			for (int i = 0; i < a.hexMaterials.Length; i++) a.hexMaterials[i] = Mat("hex" + i);
			a.scenery = new GameObject[8];
			for (int i = 0; i < a.scenery.Length; i++) { a.scenery[i] = new GameObject("Scenery" + i); Rend(a.scenery[i]); }
			return g;
		}

		static GameObject IntroView()
		{
			var g = View<Intro>("Intro");
			var it = g.GetComponent<Intro>();
			it.skin = Skin();
			it.cam = NewCamera(g, "Camera");
			// Each character position is an empty child transform at the view's origin.
			it.pigPosition = Child(g, "Pig").transform;
			it.captainPosition = Child(g, "Captain").transform;
			it.twillyPosition = Child(g, "Twilly").transform;
			it.snailPosition = Child(g, "Snail").transform;
			it.externPosition = Child(g, "Extern").transform;
			it.scientistAnims = new MeshRenderer[3];
			// Three scientist renderers, each on its own child.
			for (int i = 0; i < 3; i++) it.scientistAnims[i] = Rend(Child(g, "Scientist" + i));
			return g;
		}
	}
}
