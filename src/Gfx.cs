using UnityEngine;

/// <summary>
/// The scene's store of art and sound: ship and weapon prefabs, card and character textures, the
/// two sides' ship materials, and the sound cues. One lives in the scene; inst is set in Awake.
/// It also gives the prefabs the stats and names of the data tables (see applyTables).
/// </summary>
public class Gfx : MonoBehaviour
{
	public static Gfx inst;

	// Prefabs, indexed by chassis id and weapon id.
	public Chassis[] chassies;
	public Weapon[] weapons;

	// Card pictures by component id, and the badges drawn over them.
	public Texture2D[] cardTextures;
	public Texture2D[] extraCardTex;
	// Character pictures for DrawPig.
	public Texture2D[] pigImages;
	// Bar atlas in four rows of 0.25.
	public Texture2D healthBarsTex;
	// Weapon icons, 6 by 6.
	public Texture2D weaponTex;
	// Five rank cells across.
	public Texture2D rankImages;
	public Texture2D updateTex;

	// One of each per side: 0 is the left fleet, 1 the right.
	public Material[] hullMaterials;
	public Material[] lightMaterials;

	// Icons of the sound toggle.
	public Texture2D soundOnTex;
	public Texture2D soundOffTex;

	public AudioClip speedUpSound;
	public AudioClip speedDownSound;
	public AudioClip selectMenuSound;
	public AudioClip unequipModuleSound;
	public AudioClip upgradeItemSound;
	public AudioClip selectHexSound;
	public AudioClip selectCardSound;
	public AudioClip equipWeaponSound;
	public AudioClip loginSwoopSound;
	public AudioClip blowTileSound;
	public AudioClip goodEventSound;
	public AudioClip badEventSound;

	/// <summary>
	/// Kept in PlayerPrefs "Sound" (1 on, 0 off); when off the cues play nothing.
	/// </summary>
	private bool soundOn = true;

	// The tables last given to the prefabs.
	private ChassisDataClient[] appliedChassis;
	private WeaponDataClient[] appliedWeapons;

	void Awake()
	{
		inst = this;
		soundOn = PlayerPrefs.GetInt("Sound", 1) == 1;
	}

	void Start()
	{
		applyTables();
	}

	void Update()
	{
		applyTables();
	}

	/// <summary>
	/// Gives chassies[i] the stats of ConfigurationClient.chassisDat[i] and weapons[i] those of
	/// weaponDat[i], through Chassis.Initalise and Weapon.Initalise. It runs at Start and again
	/// whenever ConfigurationClient holds other tables than the ones last applied: GameCore.Start
	/// swaps in the language's tables, and may run before or after this Start, so by the first
	/// Update of the frame (before any OnGUI) the prefabs carry the language's names. Ships made
	/// afterwards copy the prefabs. Holes in the prefab arrays and blank table lines (no name)
	/// are passed over.
	/// </summary>
	private void applyTables()
	{
		ChassisDataClient[] cd = ConfigurationClient.chassisDat;
		if (cd != null && cd != appliedChassis && chassies != null)
		{
			for (int i = 0; i < chassies.Length && i < cd.Length; i++)
			{
				if (chassies[i] != null && cd[i] != null && cd[i].chassisName != null)
					chassies[i].Initalise(cd[i]);
			}
			appliedChassis = cd;
		}
		WeaponDataClient[] wd = ConfigurationClient.weaponDat;
		if (wd != null && wd != appliedWeapons && weapons != null)
		{
			for (int i = 0; i < weapons.Length && i < wd.Length; i++)
			{
				if (weapons[i] != null && wd[i] != null && wd[i].weaponName != null)
					weapons[i].Initalise(wd[i]);
			}
			appliedWeapons = wd;
		}
	}

	/// <summary>
	/// Packed 0xRRGGBB to an opaque colour, e.g. 0xFF0000 is red.
	/// </summary>
	public static Color getColor(int rgb)
	{
		return new Color(((rgb >> 16) & 255) / 255f, ((rgb >> 8) & 255) / 255f, (rgb & 255) / 255f, 1f);
	}

	/// <summary>
	/// Tints one side's ships: the hull's _Color takes c0 and its _Color2 c2 (the armoury keeps
	/// these two apart), the lights' _Color takes c1. The hull colour is also the side's health bar
	/// colour (ShipAI).
	/// </summary>
	public void setColours(int side, int c0, int c1, int c2)
	{
		if (hullMaterials != null && side < hullMaterials.Length && hullMaterials[side] != null)
		{
			hullMaterials[side].SetColor("_Color", getColor(c0));
			hullMaterials[side].SetColor("_Color2", getColor(c2));
		}
		if (lightMaterials != null && side < lightMaterials.Length && lightMaterials[side] != null)
		{
			lightMaterials[side].SetColor("_Color", getColor(c1));
		}
	}

	public void DrawPig(float x, float y, float w, float h, int img)
	{
		float cutBy;
		float drawnX;
		DrawPig(x, y, w, h, img, out cutBy, out drawnX);
	}

	/// <summary>
	/// Draws pigImages[img] as large as fits in the rectangle, keeping its shape, centred across
	/// and standing on the bottom edge. drawnX is the picture's left edge and cutBy the width used
	/// from x to the picture's right edge, so text beside it starts at x+cutBy. A missing picture
	/// draws nothing and uses no width.
	/// </summary>
	public void DrawPig(float x, float y, float w, float h, int img, out float cutBy, out float drawnX)
	{
		cutBy = 0;
		drawnX = x;
		if (pigImages == null || img < 0 || img >= pigImages.Length || pigImages[img] == null)
			return;
		Texture2D t = pigImages[img];
		float dw = w;
		float dh = h;
		if (t.width > 0 && t.height > 0)
		{
			float scale = Mathf.Min(w / t.width, h / t.height);
			dw = t.width * scale;
			dh = t.height * scale;
		}
		drawnX = x + (w - dw) / 2;
		cutBy = drawnX - x + dw;
		GUI.DrawTexture(new Rect(drawnX, y + h - dh, dw, dh), t);
	}

	/// <summary>
	/// The sound on/off toggle of the options window; a click flips it and saves it.
	/// </summary>
	public void soundButton(Rect r)
	{
		if (GUI.Button(r, new GUIContent(soundOn ? "ON" : "OFF", soundOn ? soundOnTex : soundOffTex)))
		{
			soundOn = !soundOn;
			PlayerPrefs.SetInt("Sound", soundOn ? 1 : 0);
			SelectMenu();
		}
	}

	private void play(AudioClip clip)
	{
		if (soundOn && clip != null)
			AudioSource.PlayClipAtPoint(clip, transform.position);
	}

	public void SpeedUp() { play(speedUpSound); }
	public void SpeedDown() { play(speedDownSound); }
	public void SelectMenu() { play(selectMenuSound); }
	public void UnequipModule() { play(unequipModuleSound); }
	public void UpgradeItem() { play(upgradeItemSound); }
	public void SelectHex() { play(selectHexSound); }
	public void SelectCard() { play(selectCardSound); }
	public void EquipWeapon() { play(equipWeaponSound); }
	public void LoginSwoop() { play(loginSwoopSound); }
	public void blowTile() { play(blowTileSound); }
	public void GoodEvent() { play(goodEventSound); }
	public void BadEvent() { play(badEventSound); }
}
