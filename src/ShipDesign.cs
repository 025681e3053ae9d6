/*
 * Runs the ship design screen, which keeps one chassis instance under shipCenter. It rebuilds that
 * chassis from a comma-separated design string (a chassis index, then weapon ids as calculateName
 * reads them) and saves the edited design back into UserPlayer.ChassisDesigns from OnGUI. OnGUI
 * draws the frame, the stat lines and the panel picked by selectedSection: the chassis list (0,
 * also shown beside the station editor at 3), hull and weapon upgrades (1), or the weapon list
 * (2). Purchases are charged locally through GameCore and then sent to the server as UpgradeLevel,
 * UpgradeItem or UpgradeItemWithDM RPCs. Update scales and previews the hull, steps the tutorial
 * and sets unusedMods, which DrawUpgrades reads, while an invisible draggable window in rotateShip
 * sets the angle that Update applies to the camera pivot. The panels share chassisHeight: each
 * records its content height so the next call can size its scroll view, and Start must build the
 * scroll panes through ResetPanels first.
 */
using System;

using System.Collections.Generic;

using UnityEngine;

using uLink;




public class ShipDesign : uLink.MonoBehaviour

{

    /// <summary>
    /// The one hull instance under shipCenter being edited, replaced by loadFromString and
    /// OpenStationDesign. DrawUpgrades, DrawWeapons and the stat lines in OnGUI read it directly,
    /// so a chassis has to be loaded before they run.
    /// </summary>
    private Chassis currentChassis;

    /// <summary>
    /// Set to the prefab of a weapon right after the player unlocks it in DrawWeapons.
    /// </summary>
    public static Weapon selectedWep;

    /// <summary>
    /// Camera offset point: its parent is turned by angle in Update, and its local position is
    /// eased toward ranges[currentDesign] in OnGUI.
    /// </summary>
    public Transform camPos;

    /// <summary>
    /// Index into UserPlayer.ChassisDesigns and ranges for the design being edited, and 16 while
    /// the station is open. SaveToString never writes a chassis whose id is 16.
    /// </summary>
    public static int currentDesign = 0;

    public Camera cam;

    /// <summary>
    /// Spawn pose and parent for every instantiated hull.
    /// </summary>
    public Transform shipCenter;

    /// <summary>
    /// Scroll panes built by ResetPanels: upgradeArea for DrawUpgrades, weaponArea for DrawWeapons
    /// and shipArea for DrawChassises. Update advances the scrolling of all three every frame.
    /// </summary>
    private TouchArea upgradeArea;

    private TouchArea weaponArea;

    private TouchArea shipArea;

    /// <summary>
    /// View angle in degrees, recomputed by rotateShip from the drag window's x position and
    /// applied in Update as a pivot yaw of 90 - angle.
    /// </summary>
    private float angle = 0;

    private Vector2 weaponPos;

    /// <summary>
    /// Camera distance per design, indexed by currentDesign in OnGUI. It therefore needs an entry
    /// at index 16 for the station as well as one for each ship slot.
    /// </summary>
    public int[] ranges;



    /// <summary>
    /// Content height recorded by whichever panel drew last, used as the scroll view height on the
    /// next call. DrawChassises and DrawUpgrades add 5 px of padding; DrawWeapons adds none.
    /// </summary>
    private float chassisHeight = 0;



    /// <summary>
    /// 0 is the chassis list, 1 the upgrades, 2 the weapons and 3 the station editor. OnGUI picks
    /// the panel from this value, and Update leaves empty slots unfilled while it is 3.
    /// </summary>
    private int selectedSection = 0;



    /// <summary>

    /// The window rect.

    /// </summary>

    public Rect windowRect;



    /// <summary>
    /// Angle that applies while the drag window sits at its rest x of 150. rotateShip copies the
    /// current angle into it when the window snaps back, so the view doesn't jump.
    /// </summary>
    private float startAngle = -90;



    private float oldAngle = 0;



    /// <summary>
    /// Count of consecutive rotateShip calls in which angle did not change. More than 5 with the
    /// mouse up lets the window snap back. OnGUI runs several times per frame, so this counts calls
    /// rather than frames.
    /// </summary>
    private int restDelay;



    /// <summary>
    /// Sizes the window and the scroll panes from the screen size, hands rendering to cam, loads
    /// the current design and applies the player's colours. DrawChassises also calls it when
    /// shipArea has not been built yet.
    /// </summary>
    private void ResetPanels()
    {
        // The first call stores the screen size as the GUI reference size, and later calls keep
        // the stored value. Every layout in this class is measured in those units.
        if (GameCore.originalWidth == 0)
            GameCore.originalWidth = Screen.width;
        if (GameCore.originalHeight == 0)
            GameCore.originalHeight = Screen.height;

        windowRect = new Rect(0, 0, GameCore.originalWidth, GameCore.originalHeight);

        // Switches off each camera that draws to the screen, leaving cameras that render into a
        // texture running, so that cam alone shows the ship.
        foreach (Camera c in Camera.allCameras)
        {
            if (c.targetTexture == null)
                c.enabled = false;
        }
        cam.enabled = true;

        // An empty design string means the slot has no saved ship, so its bare hull is loaded.
        if (UserPlayer.ChassisDesigns[currentDesign] != null)
            loadFromString(currentDesign);
        Gfx.inst.setColours(0, UserPlayer.colors[0], UserPlayer.colors[1], UserPlayer.colors[2]);
        upgradeArea = new TouchArea();
        // The upgrade pane starts 75 px down, below the evolution timer box that DrawUpgrades
        // draws in the same column. The weapon pane uses the full height, and all three panes end
        // above the base bar.
        upgradeArea.scrollViewRect = new Rect(GameCore.originalWidth - 300 - 32, 75, 332, GameCore.originalHeight - GameCore.baseBarHeight() - 75);

        weaponArea = new TouchArea();
        weaponArea.scrollViewRect = new Rect(GameCore.originalWidth - 300 - 32, 0, 332, GameCore.originalHeight - GameCore.baseBarHeight());

        shipArea = new TouchArea();
        shipArea.scrollViewRect = new Rect(GameCore.originalWidth - 200 - 32, 0, 232, GameCore.originalHeight - GameCore.baseBarHeight());
    }

    void Start()
    {
        // Builds the panes before the first OnGUI call, which draws into them.
        ResetPanels();

    }

    private bool unusedMods = false;

    // Update is called once per frame

    void Update()
    {

        // The panes scroll by frame time even while their panel is hidden.
        upgradeArea.updateScroll(Time.deltaTime);

        weaponArea.updateScroll(Time.deltaTime);
        shipArea.updateScroll(Time.deltaTime);
        if (currentChassis != null)
        {
            // Moves this component's own transform forward at the hull's speed every frame.
            transform.Translate(Vector3.forward * Time.deltaTime * currentChassis.speed);
            // Chassis stat 0 sets the preview size: small hulls (footPrint up to 0.5) shrink and
            // larger ones grow by 2.5% per level. For example, level 4 gives a scale of 0.9 or
            // 1.1, and level 10 gives 0.75 or 1.25.
            int sizeLevel = UserPlayer.getChassisLevel(currentChassis.id, 0);
            if (currentChassis.footPrint <= 0.5f)
                currentChassis.transform.localScale = new Vector3(1, 1, 1) * (1 + (-sizeLevel * 0.025f));
            else
                currentChassis.transform.localScale = new Vector3(1, 1, 1) * (1 + (sizeLevel * 0.025f));
        }


        // Tutorial steps for this screen. Each branch shows the text for its state, and some
        // branches clear it once the player opens the panel or buys the upgrade that step asks
        // for.
        if (TutorialRenderer.tutorialState == 24)
            TutorialRenderer.setTutorial(7, 1, Text.tutorialText[0], true);

        if (TutorialRenderer.tutorialState == 25)
            TutorialRenderer.setTutorial(7, 1, Text.tutorialText[1], true);

        if (TutorialRenderer.tutorialState == 26) // means when you are in hull menu
        {
            TutorialRenderer.setTutorial(7, 1, Text.tutorialText[2]); // explain hull box stuff


            if (selectedSection == 1) // if its the upgrade panel
                TutorialRenderer.clearTutorial(); // hide the tutorial text
        }

        if (TutorialRenderer.tutorialState == 27)
        {
            TutorialRenderer.setTutorial(7, 1, Text.tutorialText[3], true); // draw the other 3 boxes
        }

        if (TutorialRenderer.tutorialState == 28)
        {
            TutorialRenderer.setTutorial(7, 1, Text.tutorialText[4]); // explain that these boxes show how many slots there are

            if (selectedSection != 1) // if its not the upgrade panel
                TutorialRenderer.setTutorial(2, 1, Text.tutorialText[5]); // point up at the tab

            // Weapon ids 2 and 4, stat 0 (damage) or stat 1 (range), the same stat indexes
            // DrawUpgrades sends for weapon rows.
            if (UserPlayer.getWeaponLevel(2, 0) > 0 || UserPlayer.getWeaponLevel(2, 1) > 0 || UserPlayer.getWeaponLevel(4, 0) > 0 || UserPlayer.getWeaponLevel(4, 1) > 0) // if you have done one of the 4 weapon upgrades
                TutorialRenderer.clearTutorial(); // hide the tutorial
        }

        if (TutorialRenderer.tutorialState == 29)
            TutorialRenderer.setTutorial(7, 1, Text.tutorialText[6], true); // explain the stats

        if (TutorialRenderer.tutorialState == 30)
            TutorialRenderer.setTutorial(2, 0, Text.tutorialText[7], false); // tap the top left box

        if (TutorialRenderer.tutorialState == 41)
            TutorialRenderer.setTutorial(7, 1, Text.tutorialText[8], true); // talk about lvl 5 bonus

        if (TutorialRenderer.tutorialState == 42)
        {
            TutorialRenderer.setTutorial(7, 1, Text.tutorialText[9]); // explain the scrolling

            if (selectedSection == 1) // if its the upgrade panel
                TutorialRenderer.setTutorial(7, 0, Text.tutorialText[10], false); // highlight the scrolling area

            if (selectedSection == 2) // if its teh weapon panel
                TutorialRenderer.setTutorial(7, 0, Text.tutorialText[11], false); // highlight the scrolling arrea

            // Step 42 clears once design slot 2 is open. Step 43 sends the player back to 42 if
            // they move to another slot or to the upgrade panel, and clears on the weapon panel.
            if (currentDesign == 2)
                TutorialRenderer.clearTutorial();


        }

        if (TutorialRenderer.tutorialState == 43)
        {
            if (currentDesign != 2)
                TutorialRenderer.tutorialState = 42;
            else
            {
                TutorialRenderer.setTutorial(7, 0, Text.tutorialText[12]);

                if (selectedSection == 1) // if its the upgrade panel
                    TutorialRenderer.tutorialState = 42;

                if (selectedSection == 2) // if its teh weapon panel
                    TutorialRenderer.clearTutorial();
            }
        }

        if (TutorialRenderer.tutorialState == 44)
            TutorialRenderer.setTutorial(7, 1, Text.tutorialText[13], true);

        if (TutorialRenderer.tutorialState == 45)
            TutorialRenderer.setTutorial(7, 1, Text.tutorialText[14], true);


        // With the starting angle of -90 the pivot yaw is 180. Dragging the rotation window
        // changes angle, and this line picks up the change the next frame.
        camPos.parent.localRotation = Quaternion.Euler(0, -angle + 90, 0);

        // Recomputed every frame. It becomes true when any size-5 slot on the hull is unavailable,
        // and that is what lets DrawUpgrades offer the module upgrade.
        unusedMods = false;
        if (currentChassis != null)
        {
            // Reapplies colour set 0, which ResetPanels and the colour picker fill through
            // Gfx.setColours, so a newly picked colour shows at once.
            currentChassis.setShipColour(0);
            // Keeps each slot in line with its availability and keeps the previewed weapons
            // firing.
            foreach (Slot s in currentChassis.GetComponentsInChildren<Slot>())
            {
                if (s.GetComponentInChildren<Weapon>() != null && !s.isAvailiable())
                {
                    // shouldnt make it this far but clear this slot if it cant have a weapon
                    Destroy(s.GetComponentInChildren<Weapon>().gameObject);
                }
                // Empty available slots get their default weapon, except in the station editor,
                // where slots stay as they were set.
                if (s.weapon == null && s.isAvailiable() && selectedSection != 3)
                {
                    s.setDefault();
                }
                if (s.size == 5 && !s.isAvailiable())
                    unusedMods = true;

                if (s.weapon != null)
                    s.weapon.fireWeapons();
            }
        }
    }


    /// <summary>
    /// Names a saved design slot by passing its stored string to calculateName.
    /// </summary>
    public static string getName(int id)
    {
        return calculateName(UserPlayer.ChassisDesigns[id]);
    }



    /// <summary>
    /// Replaces the scene's hull with the one stored in design slot dId. bits[0] picks the prefab
    /// from Gfx.inst.chassies, and the whole array goes to Chassis.loadFromBits.
    /// </summary>
    public void loadFromString(int dId)
    {

        // Loading a ship leaves the station editor and returns to the chassis list.
        if (selectedSection == 3)
            selectedSection = 0;
        currentDesign = dId;
        string[] bits = UserPlayer.ChassisDesigns[currentDesign].Split(',');
        // Split never returns an empty array: an empty string gives one empty field, which the
        // check below turns into the bare hull.
        if (bits.Length == 0)
            return;

        // With an empty first field, the slot index itself becomes the chassis index. For example,
        // slot 3 loads chassies[3] with no other fields.
        if (bits[0].Equals(string.Empty)) // default(empty) string: the bare hull of this slot
            bits = new string[] { "" + dId };


        // Every Chassis in the scene is destroyed, not only currentChassis. Unity carries out
        // these Destroy calls at the end of the frame, after which the new hull is the only one
        // left.
        UnityEngine.Object[] oldChassis = FindObjectsOfType(typeof(Chassis));
        foreach (UnityEngine.Object old in oldChassis)
        {
            Destroy(((Chassis)old).gameObject);
        }

        // The first field must parse as an int that falls inside Gfx.inst.chassies.
        GameObject g = (GameObject)Instantiate(Gfx.inst.chassies[int.Parse(bits[0])].gameObject, shipCenter.position, shipCenter.rotation);
        g.transform.parent = shipCenter;
        currentChassis = g.GetComponent<Chassis>();
        currentChassis.loadFromBits(bits);
    }



    /// <summary>
    /// Writes the live hull back into its design slot. OnGUI calls this on every pass, so edits
    /// persist without a separate save step.
    /// </summary>
    public void SaveToString()
    {
        // Chassis 16 is the station, which has no ship design slot.
        if (currentChassis.id == 16)
            return;

        string save = currentChassis.SaveToString();
        // An empty result is never stored, and the slot is reassigned only when the text differs.
        if (save != null && save.Length > 0)
            if (!UserPlayer.ChassisDesigns[currentDesign].Equals(save))
                UserPlayer.ChassisDesigns[currentDesign] = save;
    }


    /// <summary>
    /// Returns the live design string. With no hull it returns "None", which calculateName turns
    /// into "NEW!" because "None" doesn't parse as a chassis index.
    /// </summary>
    public string getString()
    {
        if (currentChassis == null)
            return "None";
        else
            return currentChassis.SaveToString();
    }




    /// <summary>
    /// Builds a display name by scoring weapon prefixes. Each weapon adds its size + 1 to the
    /// running total of its prefix. In each of three groups, the prefix whose running total last
    /// beat that group's best becomes the group's word.
    /// </summary>
    public static string calculateName(string design)
    {
        if (Gfx.inst == null)
            return "Cool ship name with guns";

        int biggestCount = 0;
        int biggestCountA = 0;
        int biggestCountM = 0;
        string bigestName = string.Empty;
        string bigestNameA = string.Empty;
        string bigestNameM = string.Empty;
        if (design == null || design.Length == 0)
            return "NEW!";
        string[] bits = design.Split(',');
        // bits[0] must parse as a chassis index; anything else names the design "NEW!".
        int chassisIndex = 0;
        if (!int.TryParse(bits[0], out chassisIndex))
            return "NEW!";

        // Totals are shared across all groups, so a prefix collects score from every weapon that
        // carries it, whatever the weapon's size or ammo.
        Dictionary<string, int> prefixAmounts = new Dictionary<string, int>();

        // [0] is the chassis name, nothing intresting there
        for (int i = 1; i < bits.Length; i++)
        {
            // Negative ids mark empty slots and are skipped. Every other field must parse as an
            // int that indexes Gfx.inst.weapons.
            int wid = int.Parse(bits[i]);
            if (wid > -1)
            {
                Weapon wep = Gfx.inst.weapons[wid];
                if (prefixAmounts.ContainsKey(wep.prefix))
                {
                    // This is the same as adding size + 1 to the existing total. For example, two
                    // size-2 weapons with one prefix score 3 and then 6.
                    int newScore = prefixAmounts[wep.prefix] + 1 + wep.size;
                    prefixAmounts.Remove(wep.prefix);
                    prefixAmounts.Add(wep.prefix, newScore);
                }
                else
                {
                    prefixAmounts.Add(wep.prefix, wep.size + 1);
                }

                // Ammo weapons up to size 4 pick the suffix, non-ammo weapons up to size 4 pick
                // the word before the chassis name, and size-5 modules pick the leading word. Only
                // a strictly higher total replaces a group's best, so a tie keeps the earlier
                // prefix.
                if (wep.ammo > 0)
                {
                    if (wep.size <= 4)
                        if (prefixAmounts[wep.prefix] > biggestCountA)
                        {
                            biggestCountA = prefixAmounts[wep.prefix];
                            bigestNameA = wep.prefix;
                        }
                }
                else
                {
                    if (wep.size <= 4)
                        if (prefixAmounts[wep.prefix] > biggestCount)
                        {
                            biggestCount = prefixAmounts[wep.prefix];
                            bigestName = wep.prefix;
                        }
                }

                if (wep.size == 5)

                    if (prefixAmounts[wep.prefix] > biggestCountM)
                    {
                        biggestCountM = prefixAmounts[wep.prefix];
                        bigestNameM = wep.prefix;
                    }
            }
        }

        // The parts are joined with no separator, so any spacing must come from the prefixes and
        // the chassis name. A group with no weapons adds an empty string.
        return bigestNameM + bigestName + Gfx.inst.chassies[chassisIndex].chassisName + bigestNameA;
    }



    /// <summary>
    /// Swaps the ship for station chassis 16 and switches to section 3. There, OnGUI hands the
    /// panel to the StationDesign component added here.
    /// </summary>
    private void OpenStationDesign()
    {
        selectedSection = 3;
        Gfx.inst.SelectHex();
        clearChassis();
        // Setting 16 here also makes OnGUI read ranges[16] for the camera distance.
        currentDesign = 16;
        UnityEngine.Object[] oldChassis = FindObjectsOfType(typeof(Chassis));
        foreach (UnityEngine.Object old in oldChassis)
        {
            Destroy(((Chassis)old).gameObject);
        }

        GameObject g = (GameObject)Instantiate(Gfx.inst.chassies[16].gameObject, shipCenter.position, shipCenter.rotation);
        // StationDesign is added before SetupSpaceStation runs, and OnGUI later fetches it from
        // currentChassis to draw the station GUI.
        g.AddComponent(typeof(StationDesign));
        g.transform.parent = shipCenter;
        currentChassis = g.GetComponent<Chassis>();
        StationDesign.SetupSpaceStation(currentChassis);
    }







    /// <summary>
    /// Draws the scrolling list of hulls. The station comes first, or sits greyed at the end below
    /// level 15. Then comes each design slot up to MAX_DESIGNS whose level requirement is met.
    /// Unlocked slots load their design when tapped, and locked ones show their prices and buy the
    /// hull.
    /// </summary>
    public void DrawChassises(bool buttonsActive)
    {

        int pre = 75;
        int w = 200;
        float yCount = 0;

        // Builds the panes if this runs before ResetPanels has.
        if (shipArea == null)
            ResetPanels();

        // SPACE STATION DECLERATIONS
        bool spaceStationUnlocked = UserPlayer.LEVEL >= 15;


        // The content height comes from the previous call's chassisHeight, so a list that grows is
        // sized correctly one call later.
        shipArea.setViewRect(new Rect(0, 0, w, chassisHeight));
        // Taps count only when shipArea.start() returns true and buttons are active.
        bool usable = (shipArea.start() && (buttonsActive));

        GUI.Box(new Rect(0, 0, w, chassisHeight), string.Empty, GUI.skin.customStyles[3]);
        yCount += 5;
        ///////////////////////////// SPACE STATION BOX \\\\\\\\\\\\\\\\\\\\\\\\\\\\\

        if (spaceStationUnlocked)
        {
            GUIStyle design = new GUIStyle();
            Texture2D page = Gfx.inst.chassies[16].GetComponent<Chassis>().shipTex;
            design.normal.background = page;

            // The hull image is right-aligned in the 200 px column, with the name in the left two
            // thirds. Each entry is at least 88 px tall.
            GUI.Label(new Rect(0 + w - page.width, yCount, page.width, page.height), string.Empty, design);

            GUI.skin.label.alignment = TextAnchor.UpperRight;

            float designBoxHeight = page.height;
            if (designBoxHeight < 88)
                designBoxHeight = 88;


            GameCore.setFont(18);
            GUI.Label(new Rect(0, yCount, w * 2 / 3, designBoxHeight), StationDesign.GetStationName());

            // An invisible button over the whole entry makes it tappable. It does nothing when the
            // station editor is already open.
            if (GUI.Button(new Rect(0, yCount, w, designBoxHeight), string.Empty, new GUIStyle()) && usable)
            {
                if (selectedSection != 3)
                    OpenStationDesign();
            }
            yCount += designBoxHeight;
        }

        ///////////////////////////// SHIP BOXES \\\\\\\\\\\\\\\\\\\\\\\\\\\\\

        for (int i = 0; i < UserPlayer.MAX_DESIGNS; i++)
        {
            // Slot 7 is listed whatever the player's level.
            if (UserPlayer.LEVEL >= Gfx.inst.chassies[i].levelRequired || i == 7 /*Meteor*/)
            {
                // Hulls not marked as upgrades unlock by themselves once their level is reached.
                if (!Gfx.inst.chassies[i].isUpgrade)
                    UserPlayer.CHASSIS[i] = true;

                if (UserPlayer.CHASSIS[i])
                {
                    string name = getName(i);
                    GUIStyle design = new GUIStyle();
                    Texture2D page = Gfx.inst.chassies[i].GetComponent<Chassis>().shipTex;
                    design.normal.background = page;

                    float designBoxHeight = page.height;
                    if (designBoxHeight < 88)
                        designBoxHeight = 88;

                    GUI.Label(new Rect(0 + w - page.width, yCount, page.width, page.height), string.Empty, design);

                    GUI.skin.label.alignment = TextAnchor.UpperRight;
                    GameCore.setFont(18);
                    GUI.Label(new Rect(0, yCount, w * 2 / 3, designBoxHeight), name);
                    GameCore.setFont(24);

                    // A tap resets the view, destroys the old hull and loads this slot's design,
                    // then stops drawing the list for this call.
                    if (GUI.Button(new Rect(0, yCount, w, designBoxHeight), string.Empty, new GUIStyle()) && usable)
                    {
                        Gfx.inst.SelectHex();
                        clearChassis();
                        currentDesign = i;
                        loadFromString(currentDesign);
                        return;
                    }
                    yCount += designBoxHeight;
                }
                else
                {
                    GUIStyle design = new GUIStyle(); Texture2D page = Gfx.inst.chassies[i].GetComponent<Chassis>().shipTex;
                    design.normal.background = page;

                    GUI.color = Color.gray;
                    GUI.Label(new Rect(0 + w - page.width, yCount, page.width, page.height), string.Empty, design);

                    GUI.color = Color.white;

                    int ico = GameCore.inst.mainIcons[12].width / 2;

                    float designBoxHeight = page.height;
                    if (designBoxHeight < 88)
                        designBoxHeight = 88;


                    // The dark matter price comes from ConfigurationClient.chassisDat, and the
                    // cash price from the cost table entry for the hull's required level.
                    int cost = EnhancePrice(ConfigurationClient.chassisDat[i].unlockDarkMatter);

                    // mainIcons[12], sized to half its width, is centred on the greyed hull image.
                    GUI.Label(new Rect(0 + w - page.width / 2 - ico / 2, yCount + page.height / 2 - ico / 2, ico, ico), GameCore.inst.mainIcons[12]);

                    GUI.Label(new Rect(0, yCount + designBoxHeight - 40, w - pre - 20, 40), GameCore.inst.normaliseValue(ConfigurationClient.costs[Gfx.inst.chassies[i].levelRequired]));
                    GUI.Label(new Rect(w - pre - 24, yCount + designBoxHeight - 40, 24, 24), GameCore.inst.cashTex);

                    if (cost > 0)
                    {
                        GUI.Label(new Rect(w - pre, yCount + designBoxHeight - 40, pre - 30, 40), cost.ToString());
                        GUI.Label(new Rect(w - 34, yCount + designBoxHeight - 44, 30, 30), GameCore.inst.mainIcons[13]);
                    }
                    GUI.skin.label.alignment = TextAnchor.UpperRight;
                    GameCore.setFont(18);
                    GUI.Label(new Rect(0, yCount, w * 2 / 3, designBoxHeight), Gfx.inst.chassies[i].chassisName);
                    GameCore.setFont(24);

                    // With no dark matter price only cash is charged; otherwise both are charged
                    // and the purchase is recorded. In both cases the local charge must succeed
                    // before the RPC asks the server to unlock design i.
                    if (cost == 0)
                    {
                        if (GUI.Button(new Rect(0, yCount, w, designBoxHeight), string.Empty, new GUIStyle()) && usable)
                            if (GameCore.spendCash(ConfigurationClient.costs[Gfx.inst.chassies[i].levelRequired], "Chassis"))
                            {
                                Gfx.inst.SpeedUp();
                                GameCore.inst.networkView.RPC("UpgradeLevel", GameCore.inst.sendMode, ServerUpgradeHandler.UNLOCK_DESIGN, i);
                            }
                    }
                    else
                    {
                        if (GUI.Button(new Rect(0, yCount, w, designBoxHeight), string.Empty, new GUIStyle()) && usable)
                            if (GameCore.spendCashAndDarkMatter(ConfigurationClient.costs[Gfx.inst.chassies[i].levelRequired], cost, "Chassis"))
                            {
                                if (cost > 0)
                                    UserPlayer.Record("UnlockShip");
                                Gfx.inst.SpeedUp();
                                GameCore.inst.networkView.RPC("UpgradeLevel", GameCore.inst.sendMode, ServerUpgradeHandler.UNLOCK_DESIGN, i);
                            }
                    }
                    yCount += designBoxHeight;
                }
            }
        }


        /// LOCKED \\\

        if (!spaceStationUnlocked)
        {
            GUIStyle design = new GUIStyle();
            Texture2D page = Gfx.inst.chassies[16].GetComponent<Chassis>().shipTex;
            design.normal.background = page;

            GUI.color = Color.gray;
            GUI.Label(new Rect(0 + w - page.width, yCount, page.width, page.height), string.Empty, design);

            GUI.color = Color.white;

            int ico = GameCore.inst.mainIcons[12].width / 2;

            float designBoxHeight = page.height;
            if (designBoxHeight < 88)
                designBoxHeight = 88;



            GUI.Label(new Rect(0 + w - page.width / 2 - ico / 2, yCount + page.height / 2 - ico / 2, ico, ico), GameCore.inst.mainIcons[12]);
            // Below level 15 the station shows greyed, with the level requirement text.
            GUI.Label(new Rect(10, yCount + designBoxHeight - 60, w - pre - 20, 60), Text.lev15Req);


            GUI.skin.label.alignment = TextAnchor.UpperRight;
            GameCore.setFont(18);
            GUI.Label(new Rect(0, yCount, w * 2 / 3, designBoxHeight), Text.stationChassisName[3]);
            yCount += designBoxHeight;
        }
        ///////////////////////////////////  SPACE STATION ENDS \\\\\\\\\\\\\\\\\\\\\\\\\\\\\
        shipArea.end();
        // Stores the list height plus 5 px of padding for the next call's view rect.
        chassisHeight = yCount + 5;
    }





    /// <summary>
    /// Body of the rotation window. The whole empty window is a drag handle, and its x position is
    /// what turns the ship.
    /// </summary>
    private void DoMyWindow(int windowID)
    {
        GUI.DragWindow();
    }




    /// <summary>
    /// Rotates the chassis on the GUI.
    /// </summary>

    public void rotateShip(bool buttonsActive)
    {

        // There is no rotation control while the station editor is open.
        if (selectedSection == 3) // station
            return;

        // GUI.Window returns the dragged rect, so windowRect carries the drag from one call to the
        // next.
        windowRect = GUI.Window(0, windowRect, DoMyWindow, new GUIContent());

        // Each pixel right of the rest x of 150 turns the view by 0.5 degrees. For example,
        // startAngle -90 with the window dragged to x = 250 gives -140.
        angle = startAngle - (windowRect.x - 150) * 0.5f;
        if (buttonsActive)
        {
            // Once the mouse is up and angle has stayed still for more than 5 calls, the window
            // jumps back to x = 150. startAngle then takes the current angle, so the next drag
            // continues from the same view.
            if (!Input.GetMouseButton(0))
            {
                if (restDelay > 5)
                {
                    windowRect = new Rect(150, 150, (GameCore.originalWidth - 200) - 150, GameCore.originalHeight - 150 - GameCore.baseBarHeight());
                    startAngle = angle;
                }
            }
        }


        // A change in angle restarts the stillness count.
        if (oldAngle == angle)
            restDelay++;
        else
            restDelay = 0;

        oldAngle = angle;
    }















    /// <summary>
    /// Draws the two tab buttons and the three-slot colour picker. While a colour slot is being
    /// chosen (selCol not -1), the tabs are hidden and an 8 by 2 palette takes their place.
    /// </summary>
    public void drawShipUpgrades(bool buttonsActive)
    {
        int tabX = 200;
        int w = 200;
        int h = 75;
        if (selCol == -1)
        {
            if (selectedSection != 2)
            {
                // Each tab toggles. When its panel is open, the same button shows the close text
                // and returns to the chassis list.
                if (GUI.Button(new Rect(200, 50, w, h), Text.titleText[0]) && buttonsActive) // wep
                {
                    selectedSection = 2;
                    Gfx.inst.SelectMenu();
                }
            }
            else
            {
                if (GUI.Button(new Rect(200, 50, w, h), Text.buttonText[34]) && buttonsActive)
                {
                    selectedSection = 0;
                    Gfx.inst.SelectMenu();
                }
            }

            tabX += w;
            // The upgrade tab appears from level 2.
            if (UserPlayer.LEVEL >= 2)
            {
                if (selectedSection != 1)
                {
                    if (GUI.Button(new Rect(tabX, 50, w, h), Text.titleText[1]) && buttonsActive)
                    {
                        selectedSection = 1;
                        Gfx.inst.SelectMenu();
                    }
                }
                else
                {
                    if (GUI.Button(new Rect(tabX, 50, w, h), Text.buttonText[34]) && buttonsActive)
                    {
                        selectedSection = 0;
                        Gfx.inst.SelectMenu();
                    }
                }
            }
        }
        tabX += w;




        {
            w = 62;
            h = 62;
            // Converts the screen mouse position to GUI units. y is flipped because
            // Input.mousePosition starts at the bottom, and both axes are divided by guiScaling.x.
            Vector2 mouse = new Vector2(Input.mousePosition.x / GameCore.guiScaling.x, GameCore.originalHeight - Input.mousePosition.y / GameCore.guiScaling.x);
            if (selCol != -1)
            {
                for (int x = 0; x < 8; x++)
                {
                    for (int y = 0; y < 2; y++)
                    {
                        // Palette cell for colourList[x * 2 + y]. The cells are 62 px squares
                        // starting at x = 200.
                        Rect r = new Rect(200 + x * w, y * w, w, h);
                        if (selCol != -1)
                        {
                            // The colour already in the slot being edited is drawn grey.
                            if (UserPlayer.colors[selCol] == colourList[x * 2 + y])
                                GUI.color = Color.gray;
                        }

                        // Slots 0 and 2 can't share a colour, so picking the other slot's colour
                        // swaps them. For example, with colors[0] = A and colors[2] = B, editing
                        // slot 0 and picking B leaves colors[0] = B and colors[2] = A. Slot 1 has
                        // no such rule.
                        if ((selCol == 0 && UserPlayer.colors[2] == colourList[x * 2 + y]) ||
                            (selCol == 2 && UserPlayer.colors[0] == colourList[x * 2 + y]))
                        {
                            if (GUI.Button(r, string.Empty, GUI.skin.customStyles[10]) && buttonsActive)
                            {
                                // 2 - selCol is the other of slots 0 and 2.
                                UserPlayer.colors[2 - selCol] = UserPlayer.colors[selCol];
                                UserPlayer.colors[selCol] = colourList[x * 2 + y];
                                Gfx.inst.setColours(0, UserPlayer.colors[0], UserPlayer.colors[1], UserPlayer.colors[2]);
                                selCol = -1;
                            }

                        }
                        else
                        {
                            if (GUI.Button(r, string.Empty) && buttonsActive)
                            {
                                UserPlayer.colors[selCol] = colourList[x * 2 + y];
                                Gfx.inst.setColours(0, UserPlayer.colors[0], UserPlayer.colors[1], UserPlayer.colors[2]);
                                selCol = -1;
                            }
                        }
                        GUI.color = Color.white;
                        GUI.Label(r, GameCore.inst.mainIcons[26]);
                        GUI.color = Gfx.getColor(colourList[x * 2 + y]);
                        GUI.Label(r, GameCore.inst.mainIcons[27]);
                        GUI.color = Color.white;
                    }
                }
            }
            // The three current colours are shown as swatches down the left, and the one being
            // edited is shifted 25 px to the right.
            for (int y = 0; y < 3; y++)
            {
                Rect r = new Rect(210 + (selCol == y ? 25 : 0), 125 + w * y + 10, w, h);
                GUI.color = Color.white;
                GUI.Label(r, GameCore.inst.mainIcons[26]);
                GUI.color = Gfx.getColor(UserPlayer.colors[y]);
                GUI.Label(r, GameCore.inst.mainIcons[27]);

                // Raw mouse input is used here instead of a GUI button. A press inside a swatch
                // starts editing that slot and returns to the chassis list.
                if (Input.GetMouseButtonDown(0) && buttonsActive)
                {
                    if (r.Contains(mouse))
                    {
                        selCol = y;
                        selectedSection = 0;
                    }
                }
            }

        }
        GUI.color = Color.white;


    }

    /// <summary>
    /// Draws a cash price with its icon, then moves 100 px left to draw the dark matter price so
    /// both fit on one line. A zero amount is skipped, and with no cash price the dark matter price
    /// takes the cash position.
    /// </summary>
    private void drawCash(int x, int y, int w, int h, long cost, int dmCost)
    {
        if (cost > 0)
        {
            GUI.Label(new Rect(x, y, w, h), GameCore.inst.normaliseValue(cost));
            GUI.Label(new Rect(x + w - 4, y - 2, 24, 24), GameCore.inst.cashTex);
            x -= 100;
        }

        if (dmCost > 0)
        {
            GUI.Label(new Rect(x, y, w, h), string.Empty + dmCost);
            GUI.Label(new Rect(x + w, y, 30, 30), GameCore.inst.mainIcons[13]);
        }
    }


    /// <summary>
    /// Draws the level bar.
    /// </summary>
    /// <param name="x">The x coordinate.</param>
    /// <param name="y">The y coordinate.</param>
    /// <param name="w">The w.</param>
    /// <param name="h">The h.</param>
    /// <param name="percentage">The filled fraction of the bar.</param>
    private void drawLevelBar(int x, int y, int w, int h, float percentage)
    {
        // A grey full-width track is drawn only when the bar isn't full. The filled part is then
        // drawn at w * percentage in the primary colour; for example, level 3 of 10 fills 30% of
        // w. Both draws use the same band of healthBarsTex, v 0.5 to 0.75.
        if (percentage < 1)
        {
            GUI.color = Color.gray;
            GUI.DrawTextureWithTexCoords(new Rect(x, y, w, h), Gfx.inst.healthBarsTex, new Rect(0, 0.5f, 1, 0.25f));
        }

        if (percentage > 0)
        {
            GUI.color = GameCore.primaryColour;
            GUI.DrawTextureWithTexCoords(new Rect(x, y, w * percentage, h), Gfx.inst.healthBarsTex, new Rect(0, 0.5f, 1, 0.25f));
        }
        GUI.color = Color.white;
    }


    /// <summary>
    /// Draws the upgrades.
    /// </summary>

    private void DrawUpgrades(bool buttonsActive)
    {



        /////////////////////////////// EVO BOX \\\\\\\\\\\\\\\\\\\\\\

        int pre = 75;
        // The panel is 300 px wide, and rows are drawn 5 px narrower. It holds the evolution timer
        // box, then the hull upgrades, then damage and range rows for each weapon type mounted.
        // Each purchase charges locally, sets RequestManager.waiting and sends the stat index and
        // current level to the server.
        int w = 300;
        // mulity button box
        int p = GameCore.originalWidth - w;

        int yCount = 0;
        int maxHeight = GameCore.originalHeight - 75 - pre;
        int totalCost = 0;

        // EVO BUTTON PART

        int diff = (int)(UserPlayer.LevelUpTime - GameCore.TimeNowCLIENT);
        // Remaining evolution time shown as m:ss. For example, diff = 125 gives "2:05", because
        // seconds under 10 get a leading zero.
        string timeLeft = (diff / 60) + ":";

        int secs = diff % 60;
        if (secs <= 9)
        {
            timeLeft += "0" + secs;
        }
        else
        {
            timeLeft += secs;
        }

        GUI.skin.label.alignment = TextAnchor.MiddleCenter;

        GUI.Box(new Rect(p, 0, w, pre), string.Empty);

        // Once the timer has run out, the box shows the ready text. While it runs, ExtraDmCost
        // goes into totalCost and is added to the dark matter prices below, and players without
        // the timer boost also get a purchase button.
        if (diff <= 0)
        {
            GameCore.setFont(18);
            GUI.Label(new Rect(p, 0, w, 40), Text.titleText[2]);
            GameCore.setFont(24);
            GUI.Label(new Rect(p, 30, w, pre - 30), Text.titleText[3]);
        }
        else if (!UserPlayer.HasUpgradeTimerBoost)
        {
            GameCore.setFont(18);
            GUI.Label(new Rect(p, 0, w, 40), Text.titleText[2]);
            GameCore.setFont(24);
            GUI.color = Color.red;
            GUI.Label(new Rect(p, 30, w / 2, pre - 30), timeLeft);
            GUI.color = Color.white;
            totalCost = UserPlayer.ExtraDmCost;
            if (GUI.Button(new Rect(p + w / 2, 30, w / 2 - 5, pre - 30 - 5), Text.buttonText[35]))
            {
                GameCore.getSpecialPurchase();
            }
        }
        else
        {
            GameCore.setFont(18);
            GUI.Label(new Rect(p, 0, w, 40), Text.titleText[2]);
            GameCore.setFont(24);
            GUI.color = Color.red;
            GUI.Label(new Rect(p, 30, w, pre - 30), timeLeft); ;
            GUI.color = Color.white;
            totalCost = UserPlayer.ExtraDmCost;
        }
        GUI.skin.label.alignment = TextAnchor.UpperRight;

        /////////////////// END OF EVO BUTTON PART \\\\\\\\\\\\\\\\\\\\


        if (chassisHeight < maxHeight)
        {
            p += 32;
        }
        // The view height comes from the previous call's chassisHeight.
        upgradeArea.setViewRect(new Rect(0, 0, w, chassisHeight));
        bool usable = (upgradeArea.start() && (buttonsActive));
        GUI.Box(new Rect(0, 0, w, chassisHeight), string.Empty, GUI.skin.customStyles[3]);
        GUI.skin.label.alignment = TextAnchor.UpperRight;
        w -= 5;
        GameCore.setFont(32);
        yCount += 5;
        GUI.Label(new Rect(0, yCount, w, 40), currentChassis.chassisName);
        GameCore.setFont(24);
        yCount += 35;

        // From level 4 the hull upgrades can be bought. Below it, the else branch shows them at
        // first-level prices with buttons whose result is ignored, under a notice.
        if (UserPlayer.LEVEL >= 4)
        {
            // Small hulls (footPrint up to 0.5) get the row titled titleText[4] and the rest the
            // row titled titleText[5]. Both raise chassis stat 0, which Update also uses for the
            // preview scale.
            if (currentChassis.footPrint <= 0.5f)
            {
                int sizeLevel = UserPlayer.getChassisLevel(currentChassis.id, 0);
                drawLevelBar(5, yCount + 4, w / 2 - 24, 24, sizeLevel / 10.0f);

                if (sizeLevel < 10)
                {

                    GUI.Label(new Rect(0, yCount, w - pre, 30), Text.titleText[4]);
                    // The cash price is a tenth of the hull's level cost per next level; for
                    // example, a base of 1000 at level 3 costs 1000 * 4 / 10 = 400. From level 5
                    // one dark matter is added, plus totalCost.
                    long cost = ConfigurationClient.costs[Gfx.inst.chassies[currentChassis.id].levelRequired] * (sizeLevel + 1) / 10;
                    int dmCost = ((sizeLevel >= 5 ? 1 : 0) + totalCost);

                    dmCost = EnhancePrice(dmCost);
                    drawCash(0, yCount + 30, w - pre - 20, 40, cost, dmCost);

                    if (RequestManager.B(new Rect(w - pre, yCount, pre, 40), "+") && usable)
                        if (GameCore.spendCashAndDarkMatter(cost, dmCost, Text.buttonText[36]))
                        {
                            if (dmCost > 0)
                                UserPlayer.Record("UpgradeEvasion");
                            Gfx.inst.SpeedUp();
                            RequestManager.waiting = true;
                            // The arguments are the upgrade type, the hull id, the stat index, the
                            // level being raised from and the dark matter charged.
                            GameCore.inst.networkView.RPC("UpgradeItemWithDM", GameCore.inst.sendMode, ServerUpgradeHandler.UPGRADE_CHASSIS, currentChassis.id, 0, sizeLevel, dmCost);
                        }
                    yCount += 60;
                }
                else
                {
                    // At level 10 the row shows MAX and a + label in customStyles[10] instead of a
                    // button.
                    GUI.Label(new Rect(0, yCount, w - pre, pre), Text.titleText[4] + " MAX");
                    GUI.Label(new Rect(w - pre, yCount, pre, 40), "+", GUI.skin.customStyles[10]);
                    yCount += 60;
                }
            }
            else
            {

                int moveLevel = UserPlayer.getChassisLevel(currentChassis.id, 0);
                drawLevelBar(5, yCount + 4, w / 2 - 24, 24, moveLevel / 10.0f);

                if (moveLevel < 10)
                {


                    GUI.Label(new Rect(0, yCount, w - pre, 30), Text.titleText[5]);
                    long cost = ConfigurationClient.costs[Gfx.inst.chassies[currentChassis.id].levelRequired] * (moveLevel + 1) / 10;
                    int dmCost = ((moveLevel >= 5 ? 1 : 0) + totalCost);

                    dmCost = EnhancePrice(dmCost);
                    drawCash(0, yCount + 30, w - pre - 20, 40, cost, dmCost);

                    if (RequestManager.B(new Rect(w - pre, yCount, pre, 40), "+") && usable)
                        if (GameCore.spendCashAndDarkMatter(cost, dmCost, Text.buttonText[37]))
                        {
                            if (dmCost > 0)
                                UserPlayer.Record("UpgradeArmour");
                            Gfx.inst.SpeedUp();
                            RequestManager.waiting = true;
                            GameCore.inst.networkView.RPC("UpgradeItemWithDM", GameCore.inst.sendMode, ServerUpgradeHandler.UPGRADE_CHASSIS, currentChassis.id, 0, moveLevel, dmCost);
                        }

                    yCount += 60;
                }
                else
                {
                    GUI.Label(new Rect(0, yCount, w - pre, pre), Text.titleText[5] + " MAX");
                    GUI.Label(new Rect(w - pre, yCount, pre, 40), "+", GUI.skin.customStyles[10]);
                    yCount += 60;
                }
            }

            /////////////////////////////////////// SHIELD BOX \\\\\\\\\\\\\\\\\\\\\\\\\\
            if (UserPlayer.LEVEL >= 13)
            {
                // Shields are stat 2 and are offered from level 13. Their dark matter price is 1
                // plus totalCost at every level.
                int shieldLevel = UserPlayer.getChassisLevel(currentChassis.id, 2);

                drawLevelBar(5, yCount + 4, w / 2 - 24, 24, shieldLevel / 10.0f);

                if (shieldLevel < 10)
                {
                    GUI.Label(new Rect(0, yCount, w - pre, 30), Text.titleText[6]);
                    long cost = ConfigurationClient.costs[Gfx.inst.chassies[currentChassis.id].levelRequired] * (shieldLevel + 1) / 10;
                    int dmCost = EnhancePrice(1) + totalCost;

                    drawCash(0, yCount + 30, w - pre - 20, 40, cost, dmCost);

                    if (RequestManager.B(new Rect(w - pre, yCount, pre, 40), "+") && usable)
                        if (GameCore.spendCashAndDarkMatter(cost, dmCost, Text.buttonText[38]))
                        {
                            if (dmCost > 0)
                                UserPlayer.Record("UpgradeShields");
                            Gfx.inst.SpeedUp();
                            RequestManager.waiting = true;
                            GameCore.inst.networkView.RPC("UpgradeItemWithDM", GameCore.inst.sendMode, ServerUpgradeHandler.UPGRADE_CHASSIS, currentChassis.id, 2, shieldLevel, dmCost);
                        }

                    yCount += 60;
                }
                else
                {
                    GUI.Label(new Rect(0, yCount, w - pre, pre), Text.titleText[6] + " MAX");
                    GUI.Label(new Rect(w - pre, yCount, pre, 40), "+", GUI.skin.customStyles[10]);
                    yCount += 60;
                }
            }




            /////////////////////////////////////// Rank BOX \\\\\\\\\\\\\\\\\\\\\\\\\\
            int rankLevel = UserPlayer.getChassisLevel(currentChassis.id, 1);

            // Rank is stat 1 and has only 2 levels, so the bar fills by halves. The cash price is
            // the level cost times rank + 2, so 2x then 3x, and the dark matter price comes from
            // the hull's rank1 or rank2 config.
            drawLevelBar(5, yCount + 4, w / 2 - 24, 24, rankLevel / 2.0f);

            if (rankLevel < 2)
            {
                GUI.Label(new Rect(0, yCount, w - pre, 30), Text.titleText[7]);
                long cost = ConfigurationClient.costs[Gfx.inst.chassies[currentChassis.id].levelRequired] * (rankLevel + 2);

                int dmCost = totalCost;
                if (rankLevel == 0)
                    dmCost += EnhancePrice(ConfigurationClient.chassisDat[currentChassis.id].rank1DarkMatter);
                if (rankLevel == 1)
                    dmCost += EnhancePrice(ConfigurationClient.chassisDat[currentChassis.id].rank2DarkMatter);


                drawCash(0, yCount + 30, w - pre - 20, 40, cost, dmCost);

                if (RequestManager.B(new Rect(w - pre, yCount, pre, 40), "+") && usable)
                    if (GameCore.spendCashAndDarkMatter(cost, dmCost, Text.buttonText[39]))
                    {
                        if (dmCost > 0)
                            UserPlayer.Record("UpgradeRank");
                        Gfx.inst.SpeedUp();
                        RequestManager.waiting = true;
                        GameCore.inst.networkView.RPC("UpgradeItemWithDM", GameCore.inst.sendMode, ServerUpgradeHandler.UPGRADE_CHASSIS, currentChassis.id, 1, rankLevel, dmCost);
                    }

                yCount += 60;
            }
            else
            {
                GUI.Label(new Rect(0, yCount, w - pre, pre), Text.titleText[7] + " MAX");
                GUI.Label(new Rect(w - pre, yCount, pre, 40), "+", GUI.skin.customStyles[10]);
                yCount += 60;
            }


            /////////////////////////////////////// MODULE BOX \\\\\\\\\\\\\\\\\\\\\\\\\\

            int modLevel = UserPlayer.getChassisLevel(currentChassis.id, 3);

            // The module upgrade (stat 3, two levels) is offered only while Update has found an
            // unavailable size-5 slot. It costs 25 dark matter and goes through UpgradeItem, which
            // sends no price. Otherwise a level already bought shows as a bar with no button.
            if (modLevel < 2 && unusedMods)
            {

                drawLevelBar(5, yCount + 4, w / 2 - 24, 24, modLevel / 2.0f);
                GUI.Label(new Rect(0, yCount, w - pre, 30), Text.titleText[8]);
                drawCash(0, yCount + 30, w - pre - 20, 40, 0, EnhancePrice(25));

                if (RequestManager.B(new Rect(w - pre, yCount, pre, 40), "+") && usable)
                    if (GameCore.spendDarkMatter(25, Text.buttonText[40]))
                    {
                        UserPlayer.Record("UpgradeModules");
                        Gfx.inst.SpeedUp();
                        RequestManager.waiting = true;
                        GameCore.inst.networkView.RPC("UpgradeItem", GameCore.inst.sendMode, ServerUpgradeHandler.UPGRADE_CHASSIS, currentChassis.id, 3, modLevel);
                    }

                yCount += 60;
            }
            else
                if (modLevel > 0)
                {

                    drawLevelBar(5, yCount + 4, w / 2 - 24, 24, modLevel / 2.0f);
                    GUI.Label(new Rect(0, yCount, w - pre, 30), Text.titleText[8]);
                    yCount += 60;
                }
        }
        else
        {
            GUI.color = GameCore.secondaryColour;
            GUI.Label(new Rect(0, yCount, w, 80), Text.buttonText[41]);
            GUI.color = Color.white;
            yCount += 80;
            // Preview rows priced at level 0 of stat 0, plus the rank row at twice the level cost.
            // totalCost is shown as their dark matter price.
            if (currentChassis.footPrint <= 0.5f)
            {
                GUI.Label(new Rect(0, yCount, w - pre, 30), Text.titleText[4]);
                long cost = ConfigurationClient.costs[Gfx.inst.chassies[currentChassis.id].levelRequired] * (0 + 1) / 10;

                drawCash(0, yCount + 30, w - pre - 20, 40, cost, totalCost);
                GUI.Button(new Rect(w - pre, yCount, pre, 40), "+", GUI.skin.customStyles[10]);

                yCount += 60;
            }
            else
            {
                GUI.Label(new Rect(0, yCount, w - pre, 30), Text.titleText[5]);
                long cost = ConfigurationClient.costs[Gfx.inst.chassies[currentChassis.id].levelRequired] * (0 + 1) / 10;

                drawCash(0, yCount + 30, w - pre - 20, 40, cost, totalCost);
                GUI.Button(new Rect(w - pre, yCount, pre, 40), "+", GUI.skin.customStyles[10]);

                yCount += 60;
            }
            GUI.Label(new Rect(0, yCount, w - pre, 30), Text.titleText[7]);
            long rankCost = ConfigurationClient.costs[Gfx.inst.chassies[currentChassis.id].levelRequired] * 2;

            drawCash(0, yCount + 30, w - pre - 20, 40, rankCost, totalCost);
            GUI.Button(new Rect(w - pre, yCount, pre, 40), "+", GUI.skin.customStyles[10]);

            yCount += 60;
        }

        /// WEPS
        bool[] showWeps = new bool[Gfx.inst.weapons.Length];
        // Marks each weapon type mounted on the hull, so a type gets one block of rows however
        // many copies are mounted. weaponDat ids index this array, whose size comes from
        // Gfx.inst.weapons.
        foreach (Slot s in currentChassis.getSlots())
        {
            if (s.weapon != null)
                showWeps[s.weapon.id] = true;
        }

        foreach (WeaponDataClient wep in ConfigurationClient.weaponDat)
            if (showWeps[wep.id] && wep.size < 5)
            {
                // Weapon stat 0 (damage) and stat 1 (range) each go up to 10. They are priced like
                // the hull rows, but from the weapon's own required level.
                int damageLevel = UserPlayer.getWeaponLevel(wep.id, 0);
                int rangeLevel = UserPlayer.getWeaponLevel(wep.id, 1);

                GameCore.setFont(32);
                yCount += 5;
                GUI.Label(new Rect(0, yCount, w, 40), wep.weaponName);
                GameCore.setFont(24);
                yCount += 35;

                drawLevelBar(5, yCount + 4, w / 2 - 24, 24, damageLevel / 10.0f);

                if (damageLevel < 10)
                {
                    GUI.Label(new Rect(0, yCount, w - pre, 40), Text.titleText[9]);
                    long cost = ConfigurationClient.costs[wep.levelRequired] * (damageLevel + 1) / 10;
                    int dmCost = totalCost + (damageLevel >= 5 ? 1 : 0);

                    drawCash(0, yCount + 30, w - pre - 20, 40, cost, dmCost);

                    // A row can be bought only for a weapon the player owns or one not marked as
                    // an upgrade; other weapons show the + label only.
                    if (UserPlayer.WEAPONS[wep.id] || wep.isUpgrade == false)
                    {
                        if (RequestManager.B(new Rect(w - pre, yCount, pre, 40), "+") && usable)
                            if (GameCore.spendCashAndDarkMatter(cost, dmCost, Text.titleText[9]))
                            {
                                if (dmCost > 0)
                                    UserPlayer.Record("UpgradeDamage");
                                Gfx.inst.SpeedUp();
                                RequestManager.waiting = true;
                                GameCore.inst.networkView.RPC("UpgradeItemWithDM", GameCore.inst.sendMode, ServerUpgradeHandler.UPGRADE_WEAPON, wep.id, 0, damageLevel, dmCost);
                            }
                    }
                    else
                    {
                        GUI.Label(new Rect(w - pre, yCount, pre, 40), "+", GUI.skin.customStyles[10]);
                    }
                    yCount += 60;
                }
                else
                {
                    GUI.Label(new Rect(0, yCount, w - pre, 40), Text.titleText[9] + " MAX");
                    GUI.Label(new Rect(w - pre, yCount, pre, 40), "+", GUI.skin.customStyles[10]);
                    yCount += 60;
                }

                drawLevelBar(5, yCount + 4, w / 2 - 24, 24, rangeLevel / 10.0f);


                if (rangeLevel < 10)
                {
                    GUI.Label(new Rect(0, yCount, w - pre, 40), Text.titleText[10]);
                    long cost = ConfigurationClient.costs[wep.levelRequired] * (rangeLevel + 1) / 10;
                    int dmCost = totalCost + (rangeLevel >= 5 ? 1 : 0);

                    drawCash(0, yCount + 30, w - pre - 20, 40, cost, dmCost);

                    if (UserPlayer.WEAPONS[wep.id] || wep.isUpgrade == false)
                    {
                        if (RequestManager.B(new Rect(w - pre, yCount, pre, 40), "+") && usable)
                            if (GameCore.spendCashAndDarkMatter(cost, dmCost, Text.titleText[10]))
                            {
                                if (dmCost > 0)
                                    UserPlayer.Record("UpgradeRange");
                                Gfx.inst.SpeedUp();
                                RequestManager.waiting = true;
                                GameCore.inst.networkView.RPC("UpgradeItemWithDM", GameCore.inst.sendMode, ServerUpgradeHandler.UPGRADE_WEAPON, wep.id, 1, rangeLevel, dmCost);
                            }
                    }
                    else
                    {
                        GUI.Label(new Rect(w - pre, yCount, pre, 40), "+", GUI.skin.customStyles[10]);
                    }
                    yCount += 60;
                }
                else
                {
                    GUI.Label(new Rect(0, yCount, w - pre, 40), Text.titleText[10] + " MAX");
                    GUI.Label(new Rect(w - pre, yCount, pre, 40), "+", GUI.skin.customStyles[10]);
                    yCount += 60;
                }


            }

        upgradeArea.end();
        // Stores the height plus 5 px of padding for the next call.
        chassisHeight = yCount + 5;
    }





    /// <summary>
    /// Enhances the price.
    /// </summary>
    /// <param name="oldCost">The old cost.</param>
    /// <returns></returns>
    private int EnhancePrice(int oldCost)
    {

        // Returns the price as given, so every price passed through here is shown and charged at
        // its configured value.
        return oldCost;
    }




    /// <summary>
    /// Draws the weapons.
    /// </summary>
    private void DrawWeapons(bool buttonsActive)
    {
        // Lists the weapons that fit the hull's available slots, with equip, unequip or unlock
        // buttons, in the weaponArea pane.
        GameCore.setFont(24);
        int h = 88;
        int width = 300;
        int yCount = 0;


        weaponArea.setViewRect(new Rect(0, 0, width, chassisHeight));
        bool usable = (weaponArea.start() && (buttonsActive));

        GUI.skin.label.alignment = TextAnchor.UpperRight;

        // values
        int[] wepAmount = new int[Gfx.inst.weapons.Length];

        // Both arrays are indexed by slot size 0 to 6: whether any slot of that size is available,
        // and how many are.
        bool[] slotAvailiable = new bool[7];
        int[] maxSlots = new int[7];

        foreach (Slot s in currentChassis.getSlots())
        {
            if (!slotAvailiable[s.size] && s.isAvailiable())
                slotAvailiable[s.size] = true;

            if (s.isAvailiable())
                maxSlots[s.size]++;

            if (s.weapon != null)
                wepAmount[s.weapon.id]++;
        }

        // Size-4 slots also take size-2 weapons (see checkSize), so they count toward size 2. For
        // example, two size-2 slots and one size-4 slot make maxSlots[2] = 3.
        slotAvailiable[2] |= slotAvailiable[4];
        maxSlots[2] += maxSlots[4];

        bool antiMS = false;
        // Size-6 slots take only size-2 ammo weapons, so they add to size 2 as well. While any is
        // available, non-ammo size-2 weapons are left out of the list.
        if (slotAvailiable[6])
        {
            slotAvailiable[2] |= slotAvailiable[6];
            maxSlots[2] += maxSlots[6];
            antiMS = true;
        }

        foreach (WeaponDataClient wep in ConfigurationClient.weaponDat)
            if (slotAvailiable[wep.size])
            {
                if (wep.size == 2 && antiMS && wep.ammo <= 0)
                {
                    // dont show MS
                }
                else
                {
                    // Only weapons at or below the player's level are listed, and those not marked
                    // as upgrades unlock by themselves.
                    if (wep.levelRequired <= UserPlayer.LEVEL)
                    {
                        if (!wep.isUpgrade)
                            UserPlayer.WEAPONS[wep.id] = true;
                        if (UserPlayer.WEAPONS[wep.id])
                        {
                            // Equip is offered while the weapon sits on fewer slots than could
                            // hold it. A module (size 5) is offered only while none of it is
                            // mounted.
                            bool show = maxSlots[wep.size] > wepAmount[wep.id];
                            if (wep.size == 5)
                                show = wepAmount[wep.id] == 0;
                            if (show)
                            {
                                if (GUI.Button(new Rect(width - h, yCount, h, h), Text.titleText[11]) && usable)
                                {
                                    Gfx.inst.EquipWeapon();
                                    if (wep.size != 5)
                                        foreach (Slot s in currentChassis.getSlots())
                                        {
                                            // Fills the first compatible available slot that
                                            // doesn't already hold this weapon, plus that slot's
                                            // linked slot, then stops.
                                            if (s.isAvailiable() && checkSize(s.size, wep.size, (wep.ammo > 0)))
                                            {
                                                if (s.weapon == null || s.weapon.id != wep.id)
                                                {
                                                    s.setWeapon(Gfx.inst.weapons[wep.id]);
                                                    if (s.linked != null)
                                                        s.linked.setWeapon(Gfx.inst.weapons[wep.id]);
                                                    break;
                                                }

                                            }
                                        }
                                    else
                                    {
                                        // Modules shift down the compatible slots. The new module
                                        // goes into the first, whatever it displaced goes into the
                                        // next, and so on until an empty slot is reached. For
                                        // example, slots holding a and nothing become b and a when
                                        // b is equipped; when every slot is full, the last
                                        // displaced module is left off.
                                        Weapon moving = Gfx.inst.weapons[wep.id];
                                        foreach (Slot s in currentChassis.getSlots())
                                        {
                                            if (s.isAvailiable() && moving != null && checkSize(s.size, wep.size, (wep.ammo > 0)))
                                            {

                                                // The displaced module is carried as its prefab from
                                                // Gfx.inst.weapons, which is what setWeapon
                                                // receives.
                                                Weapon previous;
                                                if (s.weapon == null)
                                                    previous = null;
                                                else
                                                    previous = Gfx.inst.weapons[s.weapon.id];

                                                s.setWeapon(moving);
                                                moving = previous;
                                            }
                                        }
                                    }
                                }
                            }
                            else if (wep.size == 5)
                            {
                                // A mounted module gets an unequip button instead, which clears
                                // the first slot holding it.
                                if (GUI.Button(new Rect(width - h, yCount, h, h), Text.titleText[12]) && usable)
                                {
                                    Gfx.inst.UnequipModule();


                                    foreach (Slot s in currentChassis.getSlots())
                                    {
                                        if (s.isAvailiable() && checkSize(s.size, wep.size, (wep.ammo > 0)) && s.weapon != null && s.weapon.id == wep.id)
                                        {

                                            s.setWeapon(null);
                                            break;
                                        }
                                    }
                                }
                            }
                            else
                                GUI.Label(new Rect(width - h, yCount, h, h), Text.MAX, GUI.skin.customStyles[10]);


                            /// end of show stuffs
                            int icon = ConfigurationClient.weaponDat[wep.id].icon;
                            // weaponTex is a 6 by 6 icon atlas: column icon / 6 and row icon % 6,
                            // with each cell 0.167 of the texture. For example, icon 8 uses u
                            // 0.167 and v 0.334.
                            GUI.DrawTextureWithTexCoords(new Rect(0, yCount, width - h, h), Gfx.inst.weaponTex, new Rect(icon / 6 * 0.167f, icon % 6 * 0.167f, 0.167f, 0.167f));
                            GUI.Label(new Rect(0, yCount, width - h, 30), wep.weaponName);

                            if (wepAmount[wep.id] > 0)
                            {
                                GUI.skin.label.alignment = TextAnchor.LowerLeft;
                                GUI.Label(new Rect(0, yCount, width - h, h), "x " + wepAmount[wep.id]);
                                GUI.skin.label.alignment = TextAnchor.UpperRight;
                            }

                            yCount += h;
                        }
                        else
                            if (!UserPlayer.WEAPONS[wep.id])
                            {
                                // A locked weapon shows its cash and dark matter prices. A zero
                                // dark matter price charges cash only; otherwise both are charged
                                // and recorded. After the local charge, the weapon is marked
                                // owned, the server is asked to unlock it and it becomes
                                // selectedWep.
                                int dmCost = EnhancePrice(ConfigurationClient.weaponDat[wep.id].unlockDarkMatter);


                                if (GUI.Button(new Rect(width - h, yCount, h, h), Text.titleText[13]) && usable)
                                {
                                    if (dmCost == 0)
                                    {
                                        if (GameCore.spendCash(ConfigurationClient.costs[wep.levelRequired], Text.buttonText[42]))
                                        {
                                            Gfx.inst.SpeedUp();
                                            RequestManager.waiting = true;
                                            UserPlayer.WEAPONS[wep.id] = true;
                                            GameCore.inst.networkView.RPC("UpgradeLevel", GameCore.inst.sendMode, ServerUpgradeHandler.UNLOCK_WEAPON, wep.id);
                                            selectedWep = Gfx.inst.weapons[wep.id];
                                        }
                                    }
                                    else
                                    {
                                        if (GameCore.spendCashAndDarkMatter(ConfigurationClient.costs[wep.levelRequired], dmCost, Text.buttonText[42]))
                                        {
                                            if (dmCost > 0)
                                                UserPlayer.Record("UnlockWeapon");
                                            Gfx.inst.SpeedUp();
                                            RequestManager.waiting = true;
                                            UserPlayer.WEAPONS[wep.id] = true;
                                            GameCore.inst.networkView.RPC("UpgradeLevel", GameCore.inst.sendMode, ServerUpgradeHandler.UNLOCK_WEAPON, wep.id);
                                            selectedWep = Gfx.inst.weapons[wep.id];
                                        }
                                    }
                                }


                                GUI.color = Color.gray;
                                int icon = ConfigurationClient.weaponDat[wep.id].icon;
                                GUI.DrawTextureWithTexCoords(new Rect(0, yCount, width - h, h), Gfx.inst.weaponTex, new Rect(icon / 6 * 0.167f, icon % 6 * 0.167f, 0.167f, 0.167f));
                                GUI.color = Color.white;
                                GUI.Label(new Rect(0 + h / 4, yCount + h / 4, h / 2, h / 2), GameCore.inst.mainIcons[12]);
                                GUI.Label(new Rect(0, yCount, width - h, 30), wep.weaponName);

                                GUI.Label(new Rect(0, yCount + 20, width - h - 20, 50), GameCore.inst.normaliseValue(ConfigurationClient.costs[wep.levelRequired]));
                                GUI.Label(new Rect(width - h - 24, yCount + 18, 24, 34), GameCore.inst.cashTex);
                                if (dmCost > 0)
                                {
                                    GUI.Label(new Rect(0, yCount + 20 + 30, width - h - 20, 50), dmCost.ToString());
                                    GUI.Label(new Rect(width - h - 24, yCount + 18 + 30, 30, 30), GameCore.inst.mainIcons[13]);
                                }
                                yCount += h;
                            }
                    }
                }
            }

        weaponArea.end();

        // No padding is added here, unlike the other panels.
        chassisHeight = yCount;
    }

    /// <summary>
    /// Decides whether a slot of slotSize accepts a weapon. Size-6 slots take only size-2 ammo
    /// weapons, size-4 slots take size 4 or 2, and other sizes need an exact match. For example,
    /// (4, 2, false) is true and (2, 4, false) is false.
    /// </summary>
    private bool checkSize(int slotSize, int weaponSize, bool weaponUsesAmmo)
    {
        if (slotSize == 6)
            return (weaponSize == 2 && weaponUsesAmmo);
            
        else
            return slotSize == weaponSize || (slotSize == 4 && weaponSize == 2);
    }

    /// <summary>
    /// Picker palette of 16 entries, read as colourList[x * 2 + y] over an 8 by 2 grid. The values
    /// are what UserPlayer.colors stores and Gfx.getColor turns into colours.
    /// </summary>
    private int[] colourList = new int[]{ 8046831, 3562672, 8947967, 65535,
                                          15694536, 11548236, 16729156, 13386956,
                                          13168506, 11925714, 6062134, 65280,
                                          16287812, 16768392, 16776960, 16777215 };

    /// <summary>
    /// Colour slot being edited, 0 to 2, or -1 while the picker is closed.
    /// </summary>
    private int selCol = -1;

    /// <summary>
    /// Called to render the screen
    /// </summary>
    void OnGUI()
    {
        // All layout below uses the reference-size units, scaled by guiScaling.
        GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, GameCore.guiScaling);

        GUI.skin = GameCore.inst.skin;

        // While the buy popup is open, every panel still draws but ignores taps.
        bool canDoStuffs = true;
        if (BuyPopup.open)
            canDoStuffs = false;

        rotateShip(canDoStuffs);
        // Frame boxes around the ship view: a 200 px list column on the left, the bottom bar, a
        // 232 px panel column on the right and a 125 px strip along the top. The view is the area
        // between them.
        int pre = 200;
        int width = (GameCore.originalWidth - pre - 32) - pre;


        int preH = 125;
        int height = GameCore.originalHeight - GameCore.baseBarHeight() - preH;
        GUI.color = Color.black;
        GUI.Box(new Rect(0, 0, pre, GameCore.originalHeight - GameCore.baseBarHeight()), string.Empty, GUI.skin.customStyles[11]);
        GUI.Box(new Rect(0, GameCore.originalHeight - GameCore.baseBarHeight(), GameCore.originalWidth, GameCore.baseBarHeight()), string.Empty, GUI.skin.customStyles[11]);
        GUI.Box(new Rect(GameCore.originalWidth - pre - 32, 0, pre + 32, GameCore.originalHeight - 75), string.Empty, GUI.skin.customStyles[11]);
        GUI.Box(new Rect(pre, 0, GameCore.originalWidth - pre - 32 - pre, preH), string.Empty, GUI.skin.customStyles[11]);
        GUI.color = Color.white;
        GUI.Box(new Rect(pre, preH, width, height), string.Empty, GUI.skin.customStyles[12]);

        if (selectedSection != 3)
        {
            // Stat lines stack upward from the bottom of the view at 26 px each: one line if any
            // weapon is defensive, and one per mounted module.
            int bonusHeight = preH + height - 10;
            GUI.skin.label.alignment = TextAnchor.MiddleLeft;
            bool defenceShown = false, hasNonAmmoWeapon = false, needsAmmo = false;

            foreach (Weapon w in currentChassis.GetComponentsInChildren<Weapon>())
            {
                if (w.defencive && !defenceShown)
                {
                    defenceShown = true;
                    bonusHeight -= 26;
                    GameCore.setFont(20);
                    GUI.Label(new Rect(pre + 10, bonusHeight, width - 20, 26), Text.boosts[0]);
                }//defencive
                if (w.size != 5)
                {
                    if (w.ammo > 0)
                        needsAmmo = true;
                    if (w.ammo <= 0)
                        hasNonAmmoWeapon = true;
                }
                if (w.size == 5)
                {
                    string modfyingStat;
                    // Module effect codes 1 to 10 map to the Text.boosts line with the same index.
                    // Any other code shows an INVALID MODULE line with the effect and the weapon
                    // id.
                    switch (ConfigurationClient.weaponDat[w.id].effect)
                    {
                        case 1: modfyingStat = Text.boosts[1]; break;
                        case 2: modfyingStat = Text.boosts[2]; break;
                        case 3: modfyingStat = Text.boosts[3]; break;
                        case 4: modfyingStat = Text.boosts[4]; break;
                        case 5: modfyingStat = Text.boosts[5]; break;
                        case 6: modfyingStat = Text.boosts[6]; break;
                        case 7: modfyingStat = Text.boosts[7]; break;
                        case 8: modfyingStat = Text.boosts[8]; break;
                        case 9: modfyingStat = Text.boosts[9]; break;
                        case 10: modfyingStat = Text.boosts[10]; break;
                        default:
                            modfyingStat = "INVALID MODULE " + ConfigurationClient.weaponDat[w.id].effect + " : " + w.id;
                            break;
                    }


                    bonusHeight -= 26;
                    GameCore.setFont(20);
                    GUI.Label(new Rect(pre + 10, bonusHeight, width - 20, 26), modfyingStat);
                }

            }
            // Shows a red warning when the hull carries ammo weapons and no non-module weapon that
            // works without ammo.
            if (needsAmmo && !hasNonAmmoWeapon)
            {
                bonusHeight -= 26;
                GameCore.setFont(20);
                GUI.color = Color.red;
                GUI.Label(new Rect(pre + 10, bonusHeight, width - 20, 26), Text.boosts[11]);
                GUI.color = Color.white;
            }
        }

        if (selectedSection != 3)
        {
            // The title is computed from the live hull on each pass, so it changes as weapons
            // change.
            GUI.Label(new Rect(200, 0, 400, 50), calculateName(getString()), GUI.skin.customStyles[3]);

        }

        // Section 3 also draws the chassis list next to the station editor, so the player can
        // switch back to a ship.
        if (selectedSection == 0 || selectedSection == 3)
            DrawChassises(canDoStuffs);
        if (selectedSection == 1)
            DrawUpgrades(canDoStuffs);
        if (selectedSection == 2)
            DrawWeapons(canDoStuffs);

        if (selectedSection != 3)
            drawShipUpgrades(canDoStuffs);
        else
            currentChassis.GetComponent<StationDesign>().RenderGUI();

        // ranges needs an entry for currentDesign, including 16 for the station.
        float offsetDistance = ranges[currentDesign];

        // reset to center
        cam.transform.localPosition = new Vector3(0, 0, 0);

        //move to preferd ranges
        Vector3 desired = camPos.transform.localPosition.normalized * offsetDistance;

        // Slerp by deltaTime eases camPos toward the preferred distance along its current
        // direction. OnGUI runs several times per frame, so the easing steps more than once per
        // frame.
        camPos.transform.localPosition = Vector3.Slerp(camPos.transform.localPosition, desired, Time.deltaTime);

        // The design is saved on every pass.
        SaveToString();

        if (selectedSection != 3)
            if (Application.platform == RuntimePlatform.WindowsEditor && currentChassis != null)
            {
                // Editor-only readout of the current design string.
                GUI.TextArea(new Rect(0, GameCore.originalHeight - 100, GameCore.originalWidth, 100), currentChassis.SaveToString());
            }
    }




    /// <summary>
    /// Clears the chassis.
    /// </summary>
    public void clearChassis()
    {
        // Resets this component's rotation and angle, then destroys the current hull.
        // loadFromString or OpenStationDesign creates the next one.
        transform.localRotation = Quaternion.Euler(0, 0, 0);
        angle = 0;
        if (currentChassis != null)
        {
            Destroy(currentChassis.gameObject);
        }
    }
}
