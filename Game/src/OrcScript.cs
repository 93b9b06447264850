/*
 * Controls one non-player unit per GameObject: hostile attackers in specializations 1 to 3, and
 * visiting figures selected by the diplomat, trader, dtrader and gtrader flags. Start fixes speed,
 * look variant, stats and stay length, and creates two patrol markers for specialization 2
 * patrollers. Update then runs every frame: it refills enemies and fightenemies from tagged scene
 * objects, chooses near, moves along x and attacks whenever attackspeed allows. Visitors walk to
 * ratusha, wait while timer runs down or a choice is made, then head for desertratusha and destroy
 * themselves once far away. OnGUI draws health bars, icons and buttons and stores screenPos for
 * the next Update, and OnMouseOver and OnMouseExit turn clicks into orders for the hero and chosen
 * soldiers. Shared game state is read and written through the DayNightScript on the main camera,
 * and Damage, AttackspeedSwitcher and HitTypeSwitcher are the public entry points.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Implements IDamagable through Damage at the end of the class, which is how other scripts hurt
/// this unit. Many fields change meaning with the role flags. timer is a stay counter for visitors.
/// frozenf is a freeze timer for hostile units but a performance cooldown for musicians (trader
/// with specialization 4). fight means in attack range for hostile units but stay in progress for
/// visitors.
/// </summary>
public class OrcScript : MonoBehaviour, IDamagable {
    /// <summary>
    /// Current health, and also the starting maximum, because Start copies the inspector value into
    /// maxhp. At or below 0, Update switches to the death branch and turns off the BoxCollider2D,
    /// and OnGUI stops drawing this unit. Nothing clamps it, so several hits in one frame can push
    /// it well below 0.
    /// </summary>
    public float hp = 100;
    public int orctype;
    /// <summary>
    /// Screen position of the unit, written by OnGUI from Camera.main.WorldToScreenPoint and read
    /// by Update to place the order button, so Update works with the value from the previous GUI
    /// pass. Screen y points up, which is why the GUI code flips it with Screen.height -
    /// screenPos.y.
    /// </summary>
    public Vector3 screenPos;
    /// <summary>
    /// GUI-space y of the 50-pixel order button. Update recomputes it only for hostile
    /// specialization 1 and 2 units while the hero is not chosen and DNS.aborchoose is off;
    /// otherwise the last value is kept.
    /// </summary>
    public float screeny;
    public float maxhp;
    public int damage;
    /// <summary>
    /// Selects the type 1 melee fight animation: 0 plays SkeletonFight and 1 plays SkeletonFight2.
    /// HitTypeSwitcher is the only code here that changes it.
    /// </summary>
    public int hittype;
    public int savecheck;
    /// <summary>
    /// Variant within a specialization. For specialization 2, -1 marks a patroller that walks
    /// between first and second; once a target comes within 25 units Update sets it to 0 and the
    /// unit uses the attacking branch. Types 1 and 3 get speed 0.65, and type 2 uses reversed
    /// facing angles everywhere.
    /// </summary>
    public int type;
    /// <summary>
    /// For hostile units, 1 is ranged and shoots arrow within 6.5 units, 2 is melee at 0.5 units,
    /// and 3 is melee aimed at villagers whose tropic flag is set. For traders, values 1 to 7 pick
    /// the visitor behaviour and stopping distance in Update.
    /// </summary>
    public int specialization = 1;
    /// <summary>
    /// Appearance variant that picks animation names and idle sprites. Start draws it for some
    /// types: 1 to 4, or 1 to 8 for specialization 2 type 0 from day 5 on. Values above 4 get fixed
    /// stats of 60 hp and 5 damage, or 10 damage for variant 6.
    /// </summary>
    public int nordtype;
    /// <summary>
    /// Patrol endpoints for specialization 2 type -1. Start creates them as unparented empty
    /// objects, so they stay in place while the unit walks between them.
    /// </summary>
    public GameObject first;
    public GameObject second;
    /// <summary>
    /// Pause at a patrol endpoint, in 1/60 second units. It starts at 0, so the first arrival turns
    /// around at once; later pauses are drawn between 50 and 150, about 0.8 to 2.5 seconds.
    /// </summary>
    public float waiting;
    public GameObject controller;
    public GameObject ratusha;
    public GameObject hero;
    public GameObject desertratusha;
    public GameObject workshop;
    public GameObject blood;
    public GameObject elemblood;
    /// <summary>
    /// Current attack target for hostile units. Dtrader and gtrader instead store an object tagged
    /// goblin or dwarf, and open the choice only when that object also stands within 5.1 of
    /// ratusha. The death branch reads it to decide whether the kill counters rise.
    /// </summary>
    public GameObject near;
    /// <summary>
    /// Villager that the OnGUI order button sends against this unit. Update keeps it on the closest
    /// eligible entry of fightenemies. OnGUI sets it to null after a successful order, so a new one
    /// is drawn.
    /// </summary>
    public GameObject fightnear;
    public GameObject arrow;
    public float speed;
    /// <summary>
    /// Bleed ticks left. Each tick removes 5 hp, and at 0 bleeding stops and the count returns to
    /// 5, so one full bleed costs 25 hp.
    /// </summary>
    public int bloodi = 5;
    /// <summary>
    /// Stay counter for visitors, in frame-based units. Start gives traders 2500 or 12000. At 60
    /// per second, the 12000 of specializations 3 to 5 lasts 200 seconds. Specializations 6 and 7
    /// count at 10 per second, so their 2500 lasts 250 seconds. At or below 0 the visitor walks off
    /// toward desertratusha.
    /// </summary>
    public float timer = 500;
    /// <summary>
    /// Attack cooldown. An arrow sets it to 120 and a melee hit to 150, and an attack fires only at
    /// 0 or below. Update never lowers it; only Start and AttackspeedSwitcher set it back to 0.
    /// </summary>
    public float attackspeed = 60;
    public int trade = 1;
    /// <summary>
    /// Corpse countdown: after hp reaches 0 it falls by 15 per second and the object is destroyed
    /// at 0. Start raises values under 25 to 25, so a corpse lasts at least about 1.7 seconds; the
    /// default 60 gives 4 seconds.
    /// </summary>
    public float death = 60;
    /// <summary>
    /// Both lists are cleared near the top of each Update and refilled from scene tags later in the
    /// same frame. enemies holds what this unit may attack; fightenemies holds the units the player
    /// can send against it.
    /// </summary>
    public List<GameObject> enemies;
    public List<GameObject> fightenemies;
    /// <summary>
    /// Freeze countdown: 200 units, about 3.3 seconds at 60 per second, reset to 200 when the
    /// freeze ends. For specialization 4 traders it is the paid-performance cooldown counted down
    /// in OnGUI, and specialization 7 traders also read it before leaving.
    /// </summary>
    public float frozenf = 200;
    /// <summary>
    /// Frame units until the next bleed tick. With the default 0, the first 5 hp are lost on the
    /// first frame of bleeding, then every 200 units after that.
    /// </summary>
    public float bloodf;
    public bool frozen;
    public bool bloodb;
    /// <summary>
    /// Copy of the hero's chosen flag, refreshed in Update. While it is true, the health bar, the
    /// order button and the screeny update are skipped.
    /// </summary>
    private bool hschosen;
    /// <summary>
    /// Patrol direction: true heads for first, false heads for second.
    /// </summary>
    public bool left;
    public bool looted;
    /// <summary>
    /// True while the pointer hovers this unit during a hero or soldier selection. Update then
    /// applies shownmat, but only while DNS.soldierschosen is not empty.
    /// </summary>
    public bool shown;
    public bool diplomat;
    public bool de;
    public bool dtrader;
    public bool gtrader;
    public bool trader;
    /// <summary>
    /// Walking versus standing. Each role's branch sets it, then chooses between a walk animation
    /// and a still idle or default sprite based on it.
    /// </summary>
    public bool animate;
    /// <summary>
    /// One-shot latch. For hostile units it records that the first random target has been drawn, so
    /// later frames only refine near by distance. Visitors set it on arrival.
    /// </summary>
    public bool starting;
    /// <summary>
    /// For hostile units, true while the target is in range and attacks may happen. For visitors it
    /// marks the running stay, which OnMouseOver and OnGUI check before accepting clicks and
    /// drawing buttons.
    /// </summary>
    public bool fight;
    /// <summary>
    /// Intro state. While it is set, Update replays the type's start animation, blocks walking
    /// toward targets and suppresses walk animations, until startedtimer (50 units, about 0.8
    /// seconds) runs out.
    /// </summary>
    public bool started;
    public float startedtimer = 50;
    public Texture2D healthbar;
    public Texture2D frame;
    public Texture2D quest;
    public Texture2D sword;
    public Texture2D frozent;
    /// <summary>
    /// Drawn as the bleeding icon, and also as the price icon in the musicians' and presents
    /// tooltips.
    /// </summary>
    public Texture2D bloodt;
    public GameObject obj;
    public DayNightScript DNS;
    /// <summary>
    /// Whether the sprite renderer and BlendScript should be on this frame. Update computes it from
    /// Haze.isVisible and the horizontal distance to the camera.
    /// </summary>
    private bool sprite_state = false;
    public BoxCollider2D BC;
    public SpriteRenderer SR;
    /// <summary>
    /// Shared by every instance and by the static Perc. Update copies ControlScript.percent into it
    /// each frame, so GUI sizes follow the controller's setting.
    /// </summary>
    public static float PercentScale = 100;
    public Sprite def;
    public Sprite def2;
    public Sprite def3;
    public Sprite def4;
    public AudioSource thissource;
    public Animator anim;
    public AudioClip deathclip;
    public AudioClip attackclip;
    public GUISkin main;
    public Sprite idle;
    public Transform myTransform;
    /// <summary>
    /// Hit-flash state set by Damage. damagetimer runs down from 10 at 20 per second, so a flash
    /// lasts half a second.
    /// </summary>
    private bool damaged;
    private float damagetimer;
    public Material damagedmat;
    public Material defmat;
    public Material shownmat;

    /// <summary>
    /// Concatenates FindGameObjectsWithTag results in tag order. A tag given twice, like barracks
    /// in the building lists below, adds its objects twice. Unity throws if a tag is not defined in
    /// the project.
    /// </summary>
    public static GameObject[] FindGameObjectsByTags(string[] tags) {
        var objs = new List<GameObject>();
        foreach(var tag in tags) objs.AddRange(GameObject.FindGameObjectsWithTag(tag));
        return objs.ToArray();
    }

    /// <summary>
    /// Converts a percentage of the shorter screen side into pixels, then scales it by
    /// PercentScale. Example: on a 1920x1080 screen, Perc(8) uses 1080, so 1080 / 100 * 8 = 86.4,
    /// times 100 / 100 = 86.4. With PercentScale at 50 the result is 43.2.
    /// </summary>
    public static float Perc(float rate) {
        float perc;
        if (Screen.height > Screen.width) perc = Screen.width;
        else perc = Screen.height;
        float perc1 = perc / 100;
        return perc1 * rate * (PercentScale / 100);
    }

    /// <summary>
    /// Runs once before the first Update. DNS and controller must be resolved first, because later
    /// steps and every Update read them; the main camera therefore needs a DayNightScript, and a
    /// Control-tagged object must exist.
    /// </summary>
    private void Start() {
        DNS = Camera.main.GetComponent<DayNightScript>();
        controller = GameObject.FindGameObjectWithTag("Control");
        thissource = GetComponent<AudioSource>();
        anim = GetComponent<Animator>();
        animate = true;
        // maxhp is taken from the inspector hp here. The variants above 4 overwrite both with 60
        // below.
        maxhp = hp;
        if (death < 25) death = 25;
        // Visitors walk at 0.7 and hostile units at 0.75. Types 1 and 3 are then set to 0.65,
        // which overrides a visitor's speed too.
        if (!diplomat && !trader && !dtrader && !gtrader) speed = 0.75f;
        else speed = 0.7f;
        if (type == 1 || type == 3)
            speed = 0.65f;
        if (specialization == 2) {
            // Integer Random.Range excludes its upper bound, so a patroller draws 1 to 4. From day
            // 5 on, a type 0 unit draws 1 to 8, which can reach the variants above 4.
            if (type == -1) nordtype = UnityEngine.Random.Range(1, 5);
            if (nordtype == 5) nordtype = 4;
            if (DNS.days >= 5 && type == 0) nordtype = UnityEngine.Random.Range(1, 9);
            if (nordtype == 9) nordtype = 8;
            // Variants above 4 ignore the inspector stats: hp and maxhp become 60, and damage
            // becomes 10 for variant 6 or 5 for the others. A type 0 unit before day 5 keeps its
            // inspector nordtype.
            if (nordtype > 4) {
                if (nordtype == 6) damage = 10;
                else damage = 5;
                maxhp = 60;
                hp = maxhp;
            }
        }
        else {
            // Every unit outside specialization 2 with type 0, visitors included, draws a variant
            // from 1 to 4. Other types keep the inspector value.
            if (type == 0) nordtype = UnityEngine.Random.Range(1, 5);
            if (nordtype == 5) nordtype = 4;
        }
        if (trader) {
            // Traders of specializations 3, 4 and 5 stay 12000 units, and all other traders 2500.
            // Specializations 1 and 2 count down only while DNS.trade is off, so 2500 means about
            // 42 seconds of non-trading time at 60 per second.
            if (specialization != 3 && specialization != 4 && specialization != 5) timer = 2500;
            else timer = 12000;
        }
        myTransform = transform;
        // Only patrollers get endpoints: first at the spawn point and second 4.5 units to its
        // left. The names include this object's name, so each pair can be told apart in the
        // hierarchy.
        if (specialization == 2 && type == -1 && !diplomat && !trader && !gtrader && !dtrader) {
            first = new GameObject();
            first.name = "First" + name;
            second = new GameObject();
            second.name = "Second" + name;
            first.transform.position = new Vector2(myTransform.position.x, myTransform.position.y);
            second.transform.position = new Vector2(myTransform.position.x - UnityEngine.Random.Range(4.5f, 4.5f), myTransform.position.y);
        }
        // A zero cooldown lets the first attack fire as soon as a target is in range.
        attackspeed = 0;
        // main is a GUISkin asset, so changing its label font size affects every script that draws
        // with that skin. Example: a 1080-pixel-tall screen at PercentScale 100 gives Perc(3.3) =
        // 35.64, floored to 35.
        if (!trader && main != null) main.label.fontSize = Mathf.FloorToInt(Perc(3.3f));
        // Visitors need an exit point; when none was assigned, the object named Aim is used.
        if (diplomat || trader || dtrader || gtrader)
            if (desertratusha == null)
                desertratusha = GameObject.Find("Aim");
        // When neither debug mode nor an initialized SteamManager is present, Start stops here. SR
        // and ratusha are then fetched lazily in Update, while BC and obj keep whatever the
        // inspector gave them.
        if (!DNS.debug && !SteamManager.Initialized) return;
        SR = GetComponent<SpriteRenderer>();
        BC = GetComponent<BoxCollider2D>();
        obj = gameObject;
        ratusha = GameObject.FindGameObjectWithTag("ratusha");
    }

    /// <summary>
    /// Runs in phases: UI scale and intro animation, visibility, materials and audio, the button
    /// position, clearing the target lists, and death handling. For living units it then runs
    /// facing, freeze and bleed timers, the visitor behaviours, and finally target gathering and
    /// combat for hostile units. Most timers subtract Time.deltaTime times 60, so their values are
    /// in 1/60 second units whatever the frame rate.
    /// </summary>
    private void Update() {
        // controller must carry a ControlScript. It is read every frame, so a change to its
        // percent resizes all GUI drawn through Perc.
        PercentScale = controller.GetComponent<ControlScript>().percent;
        // The start animation is replayed every frame of the intro, and only the listed
        // specialization and type pairs have one. startedtimer is never reset here, so the intro
        // runs at most once per object.
        if (started) {
            if (type == 1 && specialization == 2) anim.Play("SkeletonStart");
            if (type == 1 && specialization == 1) anim.Play("SkeletonArcherStart");
            if (type == 3 && specialization == 2) anim.Play("SkeletonHeavyStart");
            if (type == 4 && specialization == 2) anim.Play("ReaperStart");
            startedtimer -= Time.deltaTime * 60;
            if (startedtimer <= 0) started = false;
        }
        // Start may have returned before these were set, so they are looked up here until found.
        if (ratusha == null) ratusha = GameObject.FindGameObjectWithTag("ratusha");
        if (SR == null) SR = GetComponent<SpriteRenderer>();
        // Visible only when Haze.isVisible accepts the position and the unit is less than 15 units
        // from the camera horizontally. The camera point is taken at the unit's own y, so height
        // does not count. Example: camera x 10 and unit x 26 give 16, so the sprite is hidden.
        if (myTransform != null)
            sprite_state = Haze.isVisible(myTransform.position) && Vector2.Distance(myTransform.position, new Vector2(Camera.main.transform.position.x, myTransform.position.y)) < 15;
        else myTransform = transform;
        // This object must have a BlendScript. The enabled flags are written only when they differ
        // from the wanted state.
        if (GetComponent<BlendScript>().enabled != sprite_state) GetComponent<BlendScript>().enabled = sprite_state;
        if (SR != null && SR.enabled != sprite_state) SR.enabled = sprite_state;
        // Dead units lose their collider, which also ends mouse hover and meteor triggers on the
        // corpse.
        if (BC != null) BC.enabled = hp > 0;
        // Hit flash started by Damage. damagetimer falls from 10 at 20 per second, and damagetimer
        // % 10 > 5 holds while it is between 10 and 5. So the damaged material shows for the first
        // quarter second and the default for the second, after which the flash ends.
        if (damaged) {
            damagetimer -= Time.deltaTime * 20;
            if (damagetimer % 10 > 5) SR.material = damagedmat;
            else SR.material = defmat;
            if (damagetimer <= 0) {
                damagetimer = 10;
                damaged = false;
                SR.material = defmat;
            }
        }
        // Outside a flash, hostile units show shownmat while hovered with soldiers selected, and
        // defmat otherwise. Visitors keep their material.
        if (!damaged)
            if (!trader && !gtrader && !dtrader && !diplomat)
                if (shown && DNS.soldierschosen.Count > 0) SR.material = shownmat;
                else SR.material = defmat;
        // Hostile unit sounds play at 80 percent of ControlScript.sound. They are muted while
        // DNS.down or DNS.dungeon is set, and the source is disabled while the game is paused.
        if (controller != null && !trader && !gtrader && !dtrader && !diplomat && thissource != null) {
            if (!DNS.down && !DNS.dungeon) thissource.volume = controller.GetComponent<ControlScript>().sound * 0.8f;
            else thissource.volume = 0;
            thissource.enabled = !DNS.paused && !DNS.pause;
        }
        // Places the order button in GUI coordinates, 50 pixels above the health bar, which OnGUI
        // draws at the same height without that offset. Zoomed in below size 4.8, the lift grows
        // with 6.6 minus the size. Example on a 1080-pixel screen at scale 100 and size 4.2:
        // Perc(4) = 43.2, times 2.4 = 103.68, so screeny = 1080 - screenPos.y - 153.68. Type 4
        // uses Perc(10) and Perc(12) for a higher bar.
        if (!trader && !diplomat && !gtrader && !dtrader)
            if (specialization == 1 || specialization == 2)
                if (!hschosen) {
                    if (!DNS.aborchoose)
                        if (specialization == 2 && type == 4) {
                            if (Camera.main.GetComponent<Camera>().orthographicSize < 4.8f) screeny = Screen.height - screenPos.y - Perc(10f) * (6.6f - Camera.main.GetComponent<Camera>().orthographicSize) - 50;
                            else screeny = Screen.height - screenPos.y - Perc(12f) - 50;
                        }
                        else if (Camera.main.GetComponent<Camera>().orthographicSize < 4.8f) screeny = Screen.height - screenPos.y - Perc(4f) * (6.6f - Camera.main.GetComponent<Camera>().orthographicSize) - 50;
                        else screeny = Screen.height - screenPos.y - Perc(8f) - 50;
                }
        // Both lists are refilled from scene tags further down, so each frame starts from empty
        // lists.
        enemies.Clear();
        fightenemies.Clear();
        if (hero == null) hero = GameObject.FindGameObjectWithTag("hero");
        // The specialization 2 type 2 unit cannot bleed: its flag is cleared every frame before
        // the bleed step runs.
        if (specialization == 2 && type == 2 && bloodb == true) bloodb = false;
        // Dying: the death animation for the specialization, type and variant is played every
        // frame until the corpse is removed.
        if (hp <= 0) {
            if (specialization == 1) {
                if (type == 0) {
                    if (nordtype == 1) anim.Play("NordBowDeath");
                    if (nordtype == 2) anim.Play("NordBowDeath2");
                    if (nordtype == 3) anim.Play("NordBowDeath3");
                    if (nordtype == 4) anim.Play("NordBowDeath4");
                }
                else if (type == 1) anim.Play("SkeletonArcherDeath");

            }
            if (specialization == 2) {
                if (type == 0) {
                    if (nordtype == 1) anim.Play("NordDeath");
                    if (nordtype == 2) anim.Play("NordDeath2");
                    if (nordtype == 3) anim.Play("NordDeath3");
                    if (nordtype == 4) anim.Play("NordDeath4");
                    if (nordtype == 5) anim.Play("BerserkDeath");
                    if (nordtype == 6) anim.Play("BerserkDeath2");
                    if (nordtype == 7) anim.Play("BerserkDeath3");
                    if (nordtype == 8) anim.Play("BerserkDeath4");
                }
                else if (type == 1) anim.Play("SkeletonDeath");
                else if (type == 2) anim.Play("BossDeath");
                else if (type == 3) anim.Play("SkeletonHeavyDeath");
                else if (type == 4) anim.Play("ReaperDeath");
            }
            if (specialization == 3 && type == 0) {
                if (nordtype == 1) anim.Play("NordDeath");
                if (nordtype == 2) anim.Play("NordDeath2");
                if (nordtype == 3) anim.Play("NordDeath3");
                if (nordtype == 4) anim.Play("NordDeath4");
            }
            // de makes the kill bookkeeping and the death sound happen only once per unit.
            if (!de) {
                if (DNS.tutor == 3) DNS.stargui++;
                if (type == 1) {
                    // The integer range is 1 to 9, so a type 1 kill adds a skeletonhelmet with a 1
                    // in 9 chance. Other types raise nordskilled and killed only when the last
                    // target carries an Aborigen or a HeroScript.
                    if (UnityEngine.Random.Range(1, 10) == 5) DNS.skeletonhelmet++;
                }
                else if (near != null)
                    if (near.GetComponent<Aborigen>() != null || near.GetComponent<HeroScript>() != null) {
                        DNS.nordskilled++;
                        DNS.killed++;
                    }
                // Type 2 dies without a death sound.
                if (type != 2) thissource.PlayOneShot(deathclip);
                de = true;
            }
            foreach (GameObject en in enemies) {
                if (en.tag == "man" || en.tag == "woman") en.GetComponent<Aborigen>().fight = false;
                if (en.tag == "soldier" || en.tag == "catapult") en.GetComponent<SoldierScript>().fight = false;
                if (en.tag == "desert" || en.tag == "undeaddesert" || en.tag == "treant") en.GetComponent<DesertScript>().fight = false;
            }
            // Example: death 60, falling at 15 per second, reaches 0 after 4 seconds; then type 1
            // corpses may add resources and the object is destroyed.
            death -= Time.deltaTime * 15;
            if (death <= 0) {
                if (type == 1) {
                    // Integer Random.Range(1, 2) always returns 1, so this adds 1 to 3 wood. The
                    // iron roll below succeeds 1 time in 9.
                    if (UnityEngine.Random.Range(1, 2) == 1) DNS.wood += UnityEngine.Random.Range(1, 4);
                    if (UnityEngine.Random.Range(1, 2) == 2) DNS.stone += UnityEngine.Random.Range(1, 4);
                    if (UnityEngine.Random.Range(1, 10) == 3) DNS.iron += 1;
                }
                Destroy(gameObject);
            }
        }
        if (hp > 0){
            // Facing: a target at a larger x sets rotation y to 0, and one at a smaller x sets
            // 180; equal x leaves the rotation unchanged. Type 2 uses the reverse angles for the
            // same side. Without enemies the unit faces ratusha instead, which must already have
            // been found.
            if (!diplomat && !trader && enemies != null && enemies.Count != 0) {
                if (type != 2) {
                    if (myTransform.position.x - enemies[0].transform.position.x < 0) myTransform.eulerAngles = new Vector3(0, 0, 0);
                    if (myTransform.position.x - enemies[0].transform.position.x > 0) myTransform.eulerAngles = new Vector3(0, 180, 0);
                }
                if (type == 2) {
                    if (myTransform.position.x - enemies[0].transform.position.x < 0) myTransform.eulerAngles = new Vector3(0, 180, 0);
                    if (myTransform.position.x - enemies[0].transform.position.x > 0) myTransform.eulerAngles = new Vector3(0, 0, 0);
                }
            }
            else {
                if (myTransform.position.x - ratusha.transform.position.x < 0) myTransform.eulerAngles = new Vector3(0, 0, 0);
                if (myTransform.position.x - ratusha.transform.position.x > 0) myTransform.eulerAngles = new Vector3(0, 180, 0);
            }
            // A freeze lasts 200 units, about 3.3 seconds at 60 per second, and frozenf is reset
            // so the next freeze lasts as long. OnGUI shows the frozen icon during this time.
            if (frozen) {
                frozenf -= Time.deltaTime * 60;
                if (frozenf <= 0) {
                    frozen = false;
                    frozenf = 200;
                }
            }
            // Bleeding. Every 200 frame units (about 3.3 s) it takes 5 hp and spawns a blood
            // splash at ground height under itself. After 5 ticks, 25 hp in total, it stops and
            // bloodi is restored for the next bleed.
            if (bloodb) {
                bloodf -= Time.deltaTime * 60;
                if (bloodf <= 0) {
                    hp -= 5;
                    Instantiate(blood, new Vector2(transform.position.x, -2.052f), transform.rotation);
                    bloodi -= 1;
                    bloodf = 200;
                }
                if (bloodi <= 0) {
                    bloodb = false;
                    bloodi = 5;
                }
            }
            // Diplomat: it registers itself as DNS.nordposol, walks to ratusha, waits there for a
            // tribute decision, then leaves. The walk target keeps the unit's own y and uses z 5.
            if (diplomat) {
                if (DNS.nordposol != gameObject) DNS.nordposol = gameObject;
                if (timer > 0) {
                    if (Vector2.Distance(myTransform.position, ratusha.transform.position) > 5.1f && !DNS.badtribute && !DNS.goodtribute) {
                        animate = true;
                        myTransform.position = Vector3.MoveTowards(myTransform.position, new Vector3(ratusha.transform.position.x, myTransform.position.y, 5), speed * Time.deltaTime);
                        if (myTransform.position.x - ratusha.transform.position.x < 0) myTransform.eulerAngles = new Vector3(0, 0, 0);
                        if (myTransform.position.x - ratusha.transform.position.x > 0) myTransform.eulerAngles = new Vector3(0, 180, 0);
                    }
                    // Reaching the band between 5.1 and 5.3 units raises DNS.tribute and freezes
                    // time with Time.timeScale = 0. With deltaTime then at 0, the diplomat stays
                    // in the band and repeats this every frame until DNS.badtribute or
                    // DNS.goodtribute zeroes timer. Outside debug mode it also sets the Steam
                    // achievement ID6 through Steamworks.
                    if (Vector2.Distance(myTransform.position, ratusha.transform.position) > 5.1f && Vector2.Distance(myTransform.position, ratusha.transform.position) < 5.3f) {
                        if (!DNS.debug)Steamworks.SteamUserStats.SetAchievement("ID6");
                        DNS.tribute = true;
                        Time.timeScale = 0;
                    }
                    if (Vector2.Distance(myTransform.position, ratusha.transform.position) < 5.1f) animate = false;
                    // A tribute decision ends the wait at once by zeroing timer, which starts the
                    // leave branch in the same frame.
                    if (DNS.badtribute || DNS.goodtribute) timer = 0;
                }
                // Leaving: it faces right first, turns toward desertratusha, and is destroyed once
                // more than 60 units from ratusha.
                if (timer <= 0) {
                    animate = true;
                    myTransform.eulerAngles = new Vector3(0, 0, 0);
                    myTransform.position = Vector3.MoveTowards(myTransform.position, new Vector3(
                        desertratusha.transform.position.x, myTransform.position.y, 5), speed * Time.deltaTime);
                    if (myTransform.position.x - desertratusha.transform.position.x < 0)
                        myTransform.eulerAngles = new Vector3(0, 0, 0);
                    if (myTransform.position.x - desertratusha.transform.position.x > 0)
                        myTransform.eulerAngles = new Vector3(0, 180, 0);
                    if (Vector2.Distance(myTransform.position, ratusha.transform.position) > 60) Destroy(gameObject);
                }
                // Walking plays PosolWalk at normal speed. Standing freezes the animator with
                // speed 0 and shows the idle sprite.
                if (animate == true) {
                    anim.speed = 1;
                    anim.Play("PosolWalk");
                }
                if (animate == false) {
                    anim.speed = 0;
                    SR.sprite = idle;
                }
            }
            if (trader) {
                // Specializations 1 and 2, and any value outside 3 to 7, share this behaviour:
                // walk to 6.1 units from ratusha, stay while the player trades, then leave.
                // DNS.arrived stays true from the first step of the approach until the trader
                // starts leaving.
                if (specialization != 3 && specialization != 4 && specialization != 5 && specialization != 6 && specialization != 7) {
                    if (timer > 0) {
                        if (Vector2.Distance(myTransform.position, ratusha.transform.position) > 6.1f) {
                        myTransform.position = Vector3.MoveTowards(myTransform.position, new Vector3(ratusha.transform.position.x, myTransform.position.y, 5), speed * Time.deltaTime);
                        DNS.arrived = true;
                        animate = true;
                        }
                    if (Vector2.Distance(myTransform.position, ratusha.transform.position) <= 6.1f) animate = false;
                    // The 6.15 to 6.2 band is crossed only while walking in. At speed 0.7 and 60
                    // frames per second the trader moves about 0.0117 units per frame, so at equal
                    // heights these notice values are set for about four frames.
                    if (Vector2.Distance(myTransform.position, ratusha.transform.position) <= 6.2f &&
                        Vector2.Distance(myTransform.position, ratusha.transform.position) > 6.15f) {
                        DNS.showaut = true;
                        DNS.showautint = 11;
                        DNS.showtimeraut = 550;
                        }
                    }
                    if (animate) {
                        if (specialization == 1) anim.Play("TraderWalk");
                        if (specialization == 2) anim.Play("GabeWalk");
                    }
                    if (!animate) {
                        anim.Play("Idle");
                        SR.sprite = idle;
                    }
                    // At the stop, the timer runs only while DNS.trade is off, so the stay is
                    // paused while a trade is open.
                    if (Vector2.Distance(myTransform.position, ratusha.transform.position) <= 6.1f) {
                        if (SR.sprite != idle) {
                            SR.sprite = idle;
                            animate = false;
                        }
                        if (!DNS.trade) timer -= Time.deltaTime * 60;
                    }
                    // DNS.looted removes the trader at once, whatever phase it is in.
                    if (DNS.looted) Destroy(gameObject);
                    // Leaving: DNS.arrived is cleared, and the object is destroyed beyond 120
                    // units from ratusha.
                    if (timer <= 0) {
                        myTransform.eulerAngles = new Vector3(0, 0, 0);
                        myTransform.position = Vector3.MoveTowards(myTransform.position, new Vector3(
                            desertratusha.transform.position.x, myTransform.position.y, 5), speed * Time.deltaTime);
                        if (myTransform.position.x - desertratusha.transform.position.x < 0) myTransform.eulerAngles = new Vector3(0, 0, 0);
                        if (myTransform.position.x - desertratusha.transform.position.x > 0) myTransform.eulerAngles = new Vector3(0, 180, 0);
                        DNS.arrived = false;
                        animate = true;
                        if (Vector2.Distance(myTransform.position, ratusha.transform.position) > 120) Destroy(gameObject);
                    }
                }
                // Specialization 3 stops 45 units from ratusha. While standing, its animator is
                // disabled and the idle sprite shows. fight stays true until the 12000-unit stay
                // ends after 200 seconds; then it leaves and is destroyed past 120 units.
                if (specialization == 3) {
                    if (timer > 0) {
                        if (Vector2.Distance(myTransform.position, ratusha.transform.position) > 45) {
                        myTransform.position = Vector3.MoveTowards(myTransform.position, new Vector3(ratusha.transform.position.x, myTransform.position.y, 5), speed * Time.deltaTime);
                        animate = true;
                        }
                    if (Vector2.Distance(myTransform.position, ratusha.transform.position) <= 45) animate = false;
                    }
                    if (animate) anim.Play("HalloweenWalk");
                    if (!animate) {
                        if (anim.enabled) anim.enabled = false;
                        SR.sprite = idle;
                    }
                    if (Vector2.Distance(myTransform.position, ratusha.transform.position) <= 45) {
                        if (GetComponent<SpriteRenderer>().sprite != idle) SR.sprite = idle;
                        if (animate) animate = false;
                        if (!starting) starting = true;
                        if (timer > 0) fight = true;
                        timer -= Time.deltaTime * 60;
                    }
                    if (timer <= 0) {
                        fight = false;
                        myTransform.eulerAngles = new Vector3(0, 0, 0);
                        myTransform.position = Vector3.MoveTowards(myTransform.position, new Vector3(
                            desertratusha.transform.position.x, myTransform.position.y, 5), speed * Time.deltaTime);
                        if (myTransform.position.x - desertratusha.transform.position.x < 0) myTransform.eulerAngles = new Vector3(0, 0, 0);
                        if (myTransform.position.x - desertratusha.transform.position.x > 0) myTransform.eulerAngles = new Vector3(0, 180, 0);
                        animate = true;
                        anim.enabled = true;
                        if (Vector2.Distance(myTransform.position, ratusha.transform.position) > 120) Destroy(gameObject);
                    }
                }
                // Musicians (specialization 4) stop 52 units from ratusha. On the first frame of
                // arrival they are placed at y -1.25, and they are put back at y -1.6 when they
                // leave; they are destroyed past 100 units.
                if (specialization == 4) {
                    if (timer > 0) {
                        if(Vector2.Distance(myTransform.position, ratusha.transform.position) > 52)
                            {
                            myTransform.position = Vector3.MoveTowards(myTransform.position, new Vector3(
                                ratusha.transform.position.x, myTransform.position.y, 5), speed * Time.deltaTime);
                            animate = true;
                            }
                        if (Vector2.Distance(myTransform.position, ratusha.transform.position) <= 52)
                            if (animate) {
                                transform.position = new Vector3(transform.position.x, -1.25f, transform.position.z);
                                animate = false;
                            }
                    }
                    if (animate) {
                        if (!anim.enabled) anim.enabled = true;
                        anim.Play("HalloweenWalk");
                    }
                    // While standing, HalloweenPlay runs as long as frozenf, the cooldown started
                    // by the paid performance in OnGUI, is above 0. frozenf starts at 200 from
                    // Start, so the first arrival plays briefly before the musicians fall still on
                    // the idle sprite.
                    if (!animate) {
                        if (frozenf > 0) {
                            if (!anim.enabled) anim.enabled = true;
                            anim.Play("HalloweenPlay");
                        }
                        else {
                            if (anim.enabled) anim.enabled = false;
                            SR.sprite = idle;
                        }
                    }
                    if (Vector2.Distance(myTransform.position, ratusha.transform.position) <= 52) {
                        if (animate) animate = false;
                        if (!starting) starting = true;
                        if (timer > 0) fight = true;
                        timer -= Time.deltaTime * 60;
                    }
                    // The musicians leave only when both the stay is over and no performance
                    // cooldown is running (frozenf at or below 0). OnGUI clamps frozenf at 0 while
                    // fight is true; fight is cleared only inside this block.
                    if (timer <= 0 && frozenf <= 0) {
                        if (fight) {
                            // Guarded by fight, so the y reset happens once, on the first frame of
                            // leaving.
                            transform.position = new Vector3(transform.position.x, -1.6f, transform.position.z);
                            fight = false;
                        }
                        myTransform.eulerAngles = new Vector3(0, 0, 0);
                        myTransform.position = Vector3.MoveTowards(myTransform.position, new Vector3(
                            desertratusha.transform.position.x, myTransform.position.y, 5), speed * Time.deltaTime);
                        if (myTransform.position.x - desertratusha.transform.position.x < 0) myTransform.eulerAngles = new Vector3(0, 0, 0);
                        if (myTransform.position.x - desertratusha.transform.position.x > 0) myTransform.eulerAngles = new Vector3(0, 180, 0);
                        animate = true;
                        anim.enabled = true;
                        if (Vector2.Distance(myTransform.position, ratusha.transform.position) > 100) Destroy(gameObject);
                    }
                }
                // Specialization 5 stops 59 units from ratusha. While fight is true, a left click
                // within 59 units sets DNS.pumpkinb in OnMouseOver. The stay lasts 12000 units,
                // and the object is destroyed past 120.
                if (specialization == 5) {
                    if (timer > 0) {
                        if(Vector2.Distance(myTransform.position, ratusha.transform.position) > 59)
                            {
                            myTransform.position = Vector3.MoveTowards(myTransform.position, new Vector3(
                                ratusha.transform.position.x, myTransform.position.y, 5), speed * Time.deltaTime);
                            animate = true;
                            }
                        if (Vector2.Distance(myTransform.position, ratusha.transform.position) <= 59) animate = false;
                    }
                    if (animate) {
                        if (!anim.enabled) anim.enabled = true;
                        anim.Play("HalloweenTrader");
                    }
                    if (!animate) {
                        if (anim.enabled) anim.enabled = false;
                        SR.sprite = idle;
                    }
                    if (Vector2.Distance(myTransform.position, ratusha.transform.position) <= 59) {
                        if (animate) animate = false;
                        if (!starting) starting = true;
                        if (timer > 0) fight = true;
                        timer -= Time.deltaTime * 60;
                    }
                    if (timer <= 0) {
                        fight = false;
                        myTransform.eulerAngles = new Vector3(0, 0, 0);
                        myTransform.position = Vector3.MoveTowards(myTransform.position, new Vector3(
                            desertratusha.transform.position.x, myTransform.position.y, 5), speed * Time.deltaTime);
                        if (myTransform.position.x - desertratusha.transform.position.x < 0) myTransform.eulerAngles = new Vector3(0, 0, 0);
                        if (myTransform.position.x - desertratusha.transform.position.x > 0) myTransform.eulerAngles = new Vector3(0, 180, 0);
                        animate = true;
                        anim.enabled = true;
                        if (Vector2.Distance(myTransform.position, ratusha.transform.position) > 120) Destroy(gameObject);
                    }
                }
                // Specialization 6 stops 11 units from ratusha and sits while standing, keeping
                // its animator on. Its timer falls at 10 per second, so 2500 lasts 250 seconds;
                // clicks during that time set DNS.popsb.
                if (specialization == 6) {
                    if (timer > 0) {
                        if (Vector2.Distance(myTransform.position, ratusha.transform.position) > 11) {
                            myTransform.position = Vector3.MoveTowards(myTransform.position, new Vector3(ratusha.transform.position.x, myTransform.position.y, 5), speed * Time.deltaTime);
                        animate = true;
                        }
                        if (Vector2.Distance(myTransform.position, ratusha.transform.position) <= 11) animate = false;
                    }
                    if (animate) {
                        if (!anim.enabled) anim.enabled = true;
                        anim.Play("SantaWalk");
                    }
                    if (!animate) anim.Play("SantaSit");
                    if (Vector2.Distance(myTransform.position, ratusha.transform.position) <= 11) {
                        if (animate) animate = false;
                        if (!starting) starting = true;
                        if (timer > 0) fight = true;
                        timer -= Time.deltaTime * 10;
                    }
                    if (timer <= 0) {
                        fight = false;
                        myTransform.eulerAngles = new Vector3(0, 0, 0);
                        myTransform.position = Vector3.MoveTowards(myTransform.position, new Vector3(
                            desertratusha.transform.position.x, myTransform.position.y, 5), speed * Time.deltaTime);
                        if (myTransform.position.x - desertratusha.transform.position.x < 0) myTransform.eulerAngles = new Vector3(0, 0, 0);
                        if (myTransform.position.x - desertratusha.transform.position.x > 0) myTransform.eulerAngles = new Vector3(0, 180, 0);
                        animate = true;
                        anim.enabled = true;
                        if (Vector2.Distance(myTransform.position, ratusha.transform.position) > 120) Destroy(gameObject);
                    }
                }
                // Specialization 7 stops 18 units from ratusha and approaches only before day 31.
                // Its timer also falls at 10 per second, and OnGUI shows the presents button while
                // fight is true. It is destroyed past 100 units.
                if (specialization == 7) {
                    if (timer > 0 && DNS.days < 31) {
                        if (Vector2.Distance(myTransform.position, ratusha.transform.position) > 18) {
                        myTransform.position = Vector3.MoveTowards(myTransform.position, new Vector3(ratusha.transform.position.x, myTransform.position.y, 5), speed * Time.deltaTime);
                        animate = true;
                        }
                        if (Vector2.Distance(myTransform.position, ratusha.transform.position) <= 18) animate = false;
                    }
                    if (animate) {
                        if (!anim.enabled) anim.enabled = true;
                        anim.Play("ElvesWalk");
                    }
                    if (!animate) anim.Play("ElvesSit");
                    if (Vector2.Distance(myTransform.position, ratusha.transform.position) <= 18) {
                        if (animate) animate = false;
                        if (!starting) starting = true;
                        if (timer > 0) fight = true;
                        timer -= Time.deltaTime * 10;
                    }
                    // From day 31 on, this leave branch runs every frame regardless of the timer.
                    if ((timer <= 0 && frozenf < 0) || DNS.days > 30) {
                        fight = false;
                        myTransform.eulerAngles = new Vector3(0, 0, 0);
                        myTransform.position = Vector3.MoveTowards(myTransform.position, new Vector3(
                            desertratusha.transform.position.x, myTransform.position.y, 5), speed * Time.deltaTime);
                        if (myTransform.position.x - desertratusha.transform.position.x < 0) myTransform.eulerAngles = new Vector3(0, 0, 0);
                        if (myTransform.position.x - desertratusha.transform.position.x > 0) myTransform.eulerAngles = new Vector3(0, 180, 0);
                        animate = true;
                        anim.enabled = true;
                        if (Vector2.Distance(myTransform.position, ratusha.transform.position) > 100) Destroy(gameObject);
                    }
                }
            }
            // Dtrader: near holds an object tagged goblin. The dtrader walks to 5.1 units from
            // ratusha while DNS.chooseint is neither 4 nor 5 and its timer is positive. chooseint
            // 4 sends it off to place the workshop, and chooseint 3 sends it away.
            if (dtrader) {
                if (near == null) near = GameObject.FindGameObjectWithTag("goblin");
                if (DNS.chooseint != 4 && DNS.chooseint != 5 && timer > 0) {
                    if (myTransform.position.x - ratusha.transform.position.x < 0) myTransform.eulerAngles = new Vector3(0, 0, 0);
                    if (myTransform.position.x - ratusha.transform.position.x > 0) myTransform.eulerAngles = new Vector3(0, 180, 0);
                    if (Vector2.Distance(myTransform.position, ratusha.transform.position) > 5.1f) {
                        myTransform.position = Vector3.MoveTowards(myTransform.position, new Vector3(ratusha.transform.position.x, myTransform.position.y, 1), speed * Time.deltaTime);
                        animate = true;
                    }
                    if (Vector2.Distance(myTransform.position, ratusha.transform.position) <= 5.1f) animate = false;
                }
                if (DNS.chooseint == 4) {
                    animate = true;
                    // A new empty object is created on every frame of this walk and destroyed
                    // again at the end of this block. It only marks the point 80 units to the right
                    // of the town hall.
                    GameObject tltrader = new GameObject();
                    tltrader.transform.position = new Vector2(ratusha.transform.position.x + 80, myTransform.position.y);
                    myTransform.position = Vector3.MoveTowards(myTransform.position, new Vector3(tltrader.transform.position.x, myTransform.position.y, 3), speed * Time.deltaTime);
                    if (myTransform.position.x - tltrader.transform.position.x < 0) myTransform.eulerAngles = new Vector3(0, 0, 0);
                    if (myTransform.position.x - tltrader.transform.position.x > 0) myTransform.eulerAngles = new Vector3(0, 180, 0);
                    // Within 1.5 units of the marker, it places the workshop prefab at y -0.83, z
                    // 1. Destroy is deferred to the end of the frame, so the rest of Update still
                    // runs and the marker below is still destroyed.
                    if (Vector2.Distance(myTransform.position, new Vector2(tltrader.transform.position.x, myTransform.position.y)) < 1.5f) {
                        GameObject d = workshop;
                        Instantiate(d, new Vector3(myTransform.position.x, -0.83f, 1), myTransform.rotation);
                        Destroy(gameObject);
                    }
                    Destroy(tltrader);
                }
                // chooseint 3 ends the dtrader's stay at once.
                if (DNS.chooseint == 3) timer = 0;
                // Leaving clears DNS.arrived and removes the object once it is more than 30 units
                // from ratusha.
                if (timer <= 0) {
                    myTransform.eulerAngles = new Vector3(0, 0, 0);
                    myTransform.position = Vector3.MoveTowards(myTransform.position, new Vector3(
                        desertratusha.transform.position.x, myTransform.position.y, 3), speed * Time.deltaTime);
                    if (myTransform.position.x - desertratusha.transform.position.x < 0) myTransform.eulerAngles = new Vector3(0, 0, 0);
                    if (myTransform.position.x - desertratusha.transform.position.x > 0) myTransform.eulerAngles = new Vector3(0, 180, 0);
                    DNS.arrived = false;
                    animate = true;
                    if (Vector2.Distance(myTransform.position, ratusha.transform.position) > 30) Destroy(gameObject);
                }
                // Walking enables the animator with dtraderwalk; standing disables it and shows
                // the idle sprite.
                if (animate) {
                    anim.enabled = true;
                    anim.Play("dtraderwalk");
                }
                if (!animate) {
                    anim.enabled = false;
                    SR.sprite = idle;
               }
               // At the stop, if the goblin also stands within 5.1 units of ratusha and no tribute
               // is pending, DNS.down and DNS.dungeon are cleared. With chooseint 0, the camera is
               // then moved to ratusha at y 0.65 with size 4.2 and the choice opens. This repeats
               // every frame the conditions hold, so the camera is held there.
               if (DNS.chooseint != 4)
                    if (Vector2.Distance(myTransform.position, ratusha.transform.position) <= 5.1f) {
                        if (near != null && Vector2.Distance(near.transform.position, ratusha.transform.position) <= 5.1f && !DNS.tribute) {
                            DNS.down = false;
                            DNS.dungeon = false;
                            if (DNS.chooseint == 0) {
                                Camera.main.transform.position = new Vector3(ratusha.transform.position.x, 0.65f, -10);
                                Camera.main.GetComponent<Camera>().orthographicSize = 4.2f;
                                DNS.building = false;
                                DNS.planting = false;
                                DNS.choose = true;
                            }
                        }
                        SR.sprite = idle;
                    }
            }
            // Gtrader mirrors dtrader, using the dwarf-tagged object. chooseint 5 sends it to
            // place the workshop at y -0.6, z 3, and chooseint 2 sends it away. It only enables or
            // disables its animator without playing a named walk state, and its choice does not
            // clear DNS.building or DNS.planting.
            if (gtrader) {
                if (near == null) near = GameObject.FindGameObjectWithTag("dwarf");
                if (DNS.chooseint != 5 && DNS.chooseint != 4 && timer > 0) {
                    if (myTransform.position.x - ratusha.transform.position.x < 0) myTransform.eulerAngles = new Vector3(0, 0, 0);
                    if (myTransform.position.x - ratusha.transform.position.x > 0) myTransform.eulerAngles = new Vector3(0, 180, 0);
                    if (Vector2.Distance(myTransform.position, ratusha.transform.position) > 5.1f) {
                        myTransform.position = Vector3.MoveTowards(myTransform.position, new Vector3(
                            ratusha.transform.position.x, myTransform.position.y, 1), speed * Time.deltaTime);
                        animate = true;
                    }
                    if (Vector2.Distance(myTransform.position, ratusha.transform.position) <= 5.1f) animate = false;
                }
                if (DNS.chooseint == 5) {
                    animate = true;
                    GameObject oltrader = new GameObject();
                    oltrader.transform.position = new Vector2(ratusha.transform.position.x + 80, myTransform.position.y);
                    myTransform.position = Vector3.MoveTowards(myTransform.position, new Vector3(oltrader.transform.position.x, myTransform.position.y, 1), speed * Time.deltaTime);
                    if (myTransform.position.x - oltrader.transform.position.x < 0) myTransform.eulerAngles = new Vector3(0, 0, 0);
                    if (myTransform.position.x - oltrader.transform.position.x > 0) myTransform.eulerAngles = new Vector3(0, 180, 0);
                    if (Vector2.Distance(myTransform.position, new Vector2(oltrader.transform.position.x, myTransform.position.y)) < 1.5f) {
                        GameObject d = workshop;
                        Instantiate(d, new Vector3(myTransform.position.x, -0.6f, 3), myTransform.rotation);
                        Destroy(gameObject);
                    }
                    Destroy(oltrader);
                }
                // chooseint 2 ends the gtrader's stay at once.
                if (DNS.chooseint == 2) timer = 0;
                if (timer <= 0) {
                    myTransform.eulerAngles = new Vector3(0, 0, 0);
                    myTransform.position = Vector3.MoveTowards(myTransform.position, new Vector3(desertratusha.transform.position.x, myTransform.position.y, 1), speed * Time.deltaTime);
                    if (myTransform.position.x - desertratusha.transform.position.x < 0) myTransform.eulerAngles = new Vector3(0, 0, 0);
                    if (myTransform.position.x - desertratusha.transform.position.x > 0) myTransform.eulerAngles = new Vector3(0, 180, 0);
                    DNS.arrived = false;
                    animate = true;
                    if (Vector2.Distance(myTransform.position, ratusha.transform.position) > 30) Destroy(gameObject);
                }
                if (animate) {
                    anim.enabled = true;
                }
                if (!animate) {
                    anim.enabled = false;
                   SR.sprite = idle;
                }
                if (DNS.chooseint != 5) {
                if (Vector2.Distance(myTransform.position, ratusha.transform.position) <= 5.1f) {
                        if (near != null && Vector2.Distance(near.transform.position, ratusha.transform.position) <= 5.1f && !DNS.tribute) {
                            DNS.down = false;
                            DNS.dungeon = false;
                            if (DNS.chooseint == 0) {
                                Camera.main.transform.position = new Vector3(ratusha.transform.position.x, 0.65f, -10);
                                Camera.main.GetComponent<Camera>().orthographicSize = 4.2f;
                                DNS.choose = true;
                            }
                        }
                        SR.sprite = idle;
                    }
                }
            }
            // Hostile behaviour. When DNS.nordtrust is 2 or more, only specialization 2 patrollers
            // still run this block; every other hostile unit stops gathering targets, moving and
            // attacking.
            if (!trader && !diplomat && !dtrader && !gtrader) {
                if (DNS.nordtrust < 2 || (specialization == 2 && type == -1)) {
                    if (hero != null) {
                        // hschosen follows the hero's chosen flag, and falls back to false when
                        // there is no hero.
                        if (hschosen != hero.GetComponent<HeroScript>().chosen)
                            hschosen = hero.GetComponent<HeroScript>().chosen;
                    }
                    else if (hschosen) hschosen = false;
                    // Specialization 1 gathers targets. These are visible living villagers not
                    // mining, swimming, in tropic or in the dungeon; living soldiers and
                    // catapults; heroes outside mines and dungeons; mercenaries, only while
                    // DNS.payed; dwarfwar units, only while mining; forest units within 25 units
                    // on x; living buildings whose building code is not 72, -3, 12, 13 or 15; and
                    // every stock object. List order matters for the random pick.
                    if (specialization == 1) {
                        var m = GameObject.FindGameObjectsWithTag("man");
                        foreach (GameObject i in m) if (!i.GetComponent<Aborigen>().death && !i.GetComponent<Aborigen>().mining && !i.GetComponent<Aborigen>().swim && !i.GetComponent<Aborigen>().tropic && !i.GetComponent<Aborigen>().death && !i.GetComponent<Aborigen>().dungeon && i.GetComponent<SpriteRenderer>().enabled) enemies.Add(i);
                        var w = GameObject.FindGameObjectsWithTag("woman");
                        foreach (GameObject i in w) if (!i.GetComponent<Aborigen>().death && !i.GetComponent<Aborigen>().mining && !i.GetComponent<Aborigen>().swim && !i.GetComponent<Aborigen>().tropic && !i.GetComponent<Aborigen>().death && !i.GetComponent<Aborigen>().dungeon && i.GetComponent<SpriteRenderer>().enabled) enemies.Add(i);
                        var ss = GameObject.FindGameObjectsWithTag("soldier");
                        foreach (GameObject s in ss) if (!s.GetComponent<SoldierScript>().death) enemies.Add(s);
                        var cats = GameObject.FindGameObjectsWithTag("catapult");
                        foreach (GameObject s in cats) if (s.GetComponent<SoldierScript>().hp > 0) enemies.Add(s);
                        var heros = GameObject.FindGameObjectsWithTag("hero");
                        foreach (GameObject s in heros) if (!s.GetComponent<HeroScript>().mining && !s.GetComponent<HeroScript>().dungeon && s.GetComponent<HeroScript>().hp > 0) enemies.Add(s);
                        if (DNS.payed) {
                            var merc = GameObject.FindGameObjectsWithTag("mercenary");
                            foreach (GameObject s in merc) if (s.GetComponent<MercenaryScript>().hp > 0) enemies.Add(s);
                        }
                        var dwarfwar = GameObject.FindGameObjectsWithTag("dwarfwar");
                        foreach (GameObject s in dwarfwar) if (s.GetComponent<DwarfScript>().mining) enemies.Add(s);
                        // fightenemies holds the units the player can send: villagers passing the
                        // same checks that are not already fighting, soldiers not in tropic,
                        // living catapults, and elemental-tagged objects with an OrcScript at x
                        // above -500.
                        var fm = GameObject.FindGameObjectsWithTag("man");
                        foreach (GameObject f in fm) if (!f.GetComponent<Aborigen>().death && !f.GetComponent<Aborigen>().mining && !f.GetComponent<Aborigen>().swim && !f.GetComponent<Aborigen>().tropic && !f.GetComponent<Aborigen>().death && !f.GetComponent<Aborigen>().fight && !f.GetComponent<Aborigen>().dungeon && f.GetComponent<SpriteRenderer>().enabled) fightenemies.Add(f);
                        var fss = GameObject.FindGameObjectsWithTag("soldier");
                        foreach (GameObject s in fss) if (!s.GetComponent<SoldierScript>().death && !s.GetComponent<SoldierScript>().tropic) fightenemies.Add(s);
                        var fcats = GameObject.FindGameObjectsWithTag("catapult");
                        foreach (GameObject s in fcats) if (s.GetComponent<SoldierScript>().hp > 0) fightenemies.Add(s);
                        var fwm = GameObject.FindGameObjectsWithTag("woman");
                        foreach (GameObject f in fwm) if (!f.GetComponent<Aborigen>().death && !f.GetComponent<Aborigen>().mining && !f.GetComponent<Aborigen>().swim && !f.GetComponent<Aborigen>().tropic && !f.GetComponent<Aborigen>().death && !f.GetComponent<Aborigen>().fight && !f.GetComponent<Aborigen>().dungeon && f.GetComponent<SpriteRenderer>().enabled) fightenemies.Add(f);
                        var elms = GameObject.FindGameObjectsWithTag("elemental");
                        foreach (GameObject s in elms)
                            if (s.GetComponent<OrcScript>() != null)
                                if (s.transform.position.x > -500) fightenemies.Add(s);
                        var forest = FindGameObjectsByTags(new string[] { "desert", "undeaddesert", "treant", "desertshoot", "desertswamp" });
                        foreach (GameObject s in forest) if (Vector2.Distance(myTransform.position, new Vector2(s.transform.position.x, myTransform.position.y)) < 25 && s.GetComponent<DesertScript>().hp > 0) enemies.Add(s);
                        var tags = new string[] {
                            "building", "fisherhouse", "bath", "chapel", "barracks", "well", "ratusha",
                            "house", "pigfarm", "barracks", "tower", "wtower", "armory", "blacksmith",
                            "priton", "tavern", "smeltery", "outpost", "farm", "dwarfshop", "dummy",
                            "gates", "goblinshop", "hospital", "mill"
                        };
                        var tmp = FindGameObjectsByTags(tags);
                        foreach (GameObject i in tmp)
                            if (i.GetComponent<BuildingScript>() != null)
                                if (
                                    i.GetComponent<BuildingScript>().building != 72 &&
                                    i.GetComponent<BuildingScript>().building != -3 &&
                                    i.GetComponent<BuildingScript>().building != 12 &&
                                    i.GetComponent<BuildingScript>().building != 13 &&
                                    i.GetComponent<BuildingScript>().building != 15 &&
                                    i.GetComponent<BuildingScript>().hp > 0
                                ) enemies.Add(i);
                        var stock = GameObject.FindGameObjectsWithTag("stock");
                        foreach (GameObject s in stock) enemies.Add(s);
                        // near is drawn at random only on the first frame that has targets;
                        // starting keeps later frames from redrawing it.
                        if (enemies.Count != 0 && enemies != null && !starting) {
                            near = enemies[UnityEngine.Random.Range(0, enemies.Count)];
                            starting = true;
                        }
                        // Specialization 1 walk animations play only while walking, alive and past
                        // the intro.
                        if (animate && hp > 0 && !started && specialization == 1) {
                            if (type == 0) {
                                if (nordtype == 1) anim.Play("NordBowWalk");
                                if (nordtype == 2) anim.Play("NordBowWalk2");
                                if (nordtype == 3) anim.Play("NordBowWalk3");
                                if (nordtype == 4) anim.Play("NordBowWalk4");
                            }
                            else if (type == 1) anim.Play("SkeletonArcherWalk");
                        }
                        // near can still be null here, for example after the previous target was
                        // destroyed; a random entry then takes its place.
                        if (near == null) near = enemies[UnityEngine.Random.Range(0, enemies.Count)];
                        if (near != null) {
                            if (near.GetComponent<Aborigen>() != null && near.GetComponent<Aborigen>().death) near = null;
                            // If these checks clear near, this frame ends here with fight off, and a
                            // new random target is drawn from enemies on the next frame.
                            if((near != null) && (near.GetComponent<SoldierScript>()!= null) && (near.GetComponent<SoldierScript>().death)) near = null;
                            if((near != null) && (near.GetComponent<MercenaryScript>() != null) && (near.GetComponent<MercenaryScript>().hp <= 0)) near = null;
                            if (near == null) {
                                fight = false;
                                return;
                            }
                            // Attack range is 6.5 units, measured in 2D. Beyond it the unit walks
                            // on x only, keeping its own y, unless the intro is still running;
                            // within it the unit stops and fight is set. Example: a target 8 units
                            // away is approached at 0.75 units per second.
                            if (Vector2.Distance(myTransform.position, near.transform.position) > 6.5f) {
                                animate = true;
                                fight = false;
                                if (!started) myTransform.position = Vector2.MoveTowards(
                                    myTransform.position, new Vector2(near.transform.position.x, myTransform.position.y),
                                    speed * Time.deltaTime
                                );
                                if (myTransform.position.x - near.transform.position.x < 0)
                                    myTransform.eulerAngles = new Vector3(0, 0, 0);
                                if (myTransform.position.x - near.transform.position.x > 0)
                                    myTransform.eulerAngles = new Vector3(0, 180, 0);
                            }
                            if (Vector2.Distance(myTransform.position, near.transform.position) <= 6.5f) {
                                animate = false;
                                fight = true;
                            }
                            // Nearest search on horizontal distance only: each candidate's y is
                            // replaced with this unit's y, and Vector2.Distance ignores z. Only a
                            // strictly closer entry replaces near, so ties keep the current
                            // target. If near is a mining, downed or dead villager or a dead
                            // soldier, the entry being visited takes its place even when it is
                            // farther away.
                            foreach (GameObject i in enemies) {
                                if (
                                    Vector2.Distance(
                                        myTransform.position,
                                        new Vector3(i.transform.position.x, myTransform.position.y, myTransform.position.z)
                                    ) <
                                    Vector2.Distance(
                                        myTransform.position,
                                        new Vector3(near.transform.position.x, myTransform.position.y, myTransform.position.z)
                                    )
                                ) near = i;
                                if (near.tag == "man" || near.tag == "woman") {
                                    if (
                                        near.GetComponent<Aborigen>().mining || near.GetComponent<Aborigen>().down ||
                                        near.GetComponent<Aborigen>().death
                                    ) near = i;
                                }
                                if (near.tag == "soldier" || near.tag == "catapult") {
                                    if (near.GetComponent<SoldierScript>().death) near = i;
                                }
                            }
                        }
                        // Same refinement for fightnear, using full 2D distance and also skipping
                        // villagers on post or already fighting. It only runs once fightnear is
                        // set; the line after the loop seeds it with a random entry, so the
                        // closest one is found from the following frame on.
                        foreach (GameObject i in fightenemies) {
                            if (fightnear != null) {
                                if (
                                    Vector2.Distance(myTransform.position, i.transform.position) <
                                    Vector2.Distance(myTransform.position, fightnear.transform.position)
                                ) fightnear = i;
                                if (fightnear.tag == "man" || fightnear.tag == "woman") {
                                    if (
                                        fightnear.GetComponent<Aborigen>().mining || fightnear.GetComponent<Aborigen>().post ||
                                        fightnear.GetComponent<Aborigen>().down || fightnear.GetComponent<Aborigen>().death ||
                                        fightnear.GetComponent<Aborigen>().fight
                                    ) fightnear = i;
                                }
                            }
                        }
                        if (fightenemies.Count != 0 && fightnear == null) fightnear = fightenemies[UnityEngine.Random.Range(0, fightenemies.Count)];
                    }
                    if (specialization == 2) {
                        // Patroller: it gathers only villagers, soldiers, catapults, heroes and
                        // paid mercenaries, and walks between first and second until a target
                        // comes close.
                        if (type == -1) {
                            var m = GameObject.FindGameObjectsWithTag("man");
                            foreach (GameObject i in m) if (!i.GetComponent<Aborigen>().death && !i.GetComponent<Aborigen>().mining && !i.GetComponent<Aborigen>().swim && !i.GetComponent<Aborigen>().tropic && !i.GetComponent<Aborigen>().dungeon && !i.GetComponent<Aborigen>().death && i.GetComponent<SpriteRenderer>().enabled) enemies.Add(i);
                            var w = GameObject.FindGameObjectsWithTag("woman");
                            foreach (GameObject i in w) if (!i.GetComponent<Aborigen>().death && !i.GetComponent<Aborigen>().mining && !i.GetComponent<Aborigen>().swim && !i.GetComponent<Aborigen>().tropic && !i.GetComponent<Aborigen>().dungeon && !i.GetComponent<Aborigen>().death && i.GetComponent<SpriteRenderer>().enabled) enemies.Add(i);
                            var ss = GameObject.FindGameObjectsWithTag("soldier");
                            foreach (GameObject s in ss) if (!s.GetComponent<SoldierScript>().death) enemies.Add(s);
                            var cats = GameObject.FindGameObjectsWithTag("catapult");
                            foreach (GameObject s in cats) if (s.GetComponent<SoldierScript>().hp > 0) enemies.Add(s);
                            var heros = GameObject.FindGameObjectsWithTag("hero");
                            foreach (GameObject s in heros) if (!s.GetComponent<HeroScript>().mining && !s.GetComponent<HeroScript>().dungeon && s.GetComponent<HeroScript>().hp > 0) enemies.Add(s);
                            if (DNS.payed) {
                                var merc = GameObject.FindGameObjectsWithTag("mercenary");
                                foreach (GameObject s in merc) if (s.GetComponent<MercenaryScript>().hp > 0) enemies.Add(s);
                            }
                            // As in specialization 1, only the first frame with targets draws near
                            // at random.
                            if (enemies.Count != 0 && enemies != null && !starting) {
                                near = enemies[UnityEngine.Random.Range(0, enemies.Count)];
                                starting = true;
                            }
                            // The patroller's search also replaces villagers that are swimming, in
                            // tropic or in the dungeon.
                            foreach (GameObject i in enemies)
                                if (near != null) {
                                    if (
                                        Vector2.Distance(myTransform.position, new Vector3(i.transform.position.x, myTransform.position.y, myTransform.position.z))
                                        < Vector2.Distance(myTransform.position, new Vector3(near.transform.position.x, myTransform.position.y, myTransform.position.z))
                                    ) near = i;
                                    if (near.tag == "man" || near.tag == "woman") {
                                        if (
                                            near.GetComponent<Aborigen>().mining || near.GetComponent<Aborigen>().swim ||
                                            near.GetComponent<Aborigen>().tropic || near.GetComponent<Aborigen>().dungeon ||
                                            near.GetComponent<Aborigen>().death || near.GetComponent<Aborigen>().down
                                        ) near = i;
                                    }
                                    if (near.tag == "soldier" || near.tag == "catapult")
                                        if (near.GetComponent<SoldierScript>().death) near = i;
                                }
                            if (near == null) {
                                if (enemies.Count != 0) near = enemies[UnityEngine.Random.Range(0, enemies.Count)];
                            }
                            else {
                                // A target closer than 25 units, by full distance, turns the
                                // patroller into type 0, so from the next frame it uses the
                                // attacking branch and stops patrolling. Example: a villager 30
                                // units away is ignored, and one 24 units away triggers the
                                // switch. If DNS.nordtrust is 2 or more at that point, the unit
                                // then leaves the hostile block altogether.
                                if (Vector2.Distance(transform.position, near.transform.position) < 25) type = 0;
                                if (near.tag == "man" || near.tag == "woman" || near.tag == "dead" || near.tag == "soldier" || near.tag == "catapult") {
                                    if ((near.GetComponent<Aborigen>() != null) && (near.GetComponent<Aborigen>().death)) {
                                        near = null;
                                        animate = true;
                                    }
                                    if ((near != null) && (near.GetComponent<SoldierScript>() != null) && (near.GetComponent<SoldierScript>().death)) {
                                        near = null;
                                        animate = true;
                                    }
                                }
                                if ((near != null) && (near.GetComponent<MercenaryScript>() != null) && (near.GetComponent<MercenaryScript>().hp <= 0)) {
                                    near = null;
                                    animate = true;
                                }
                            }
                            // When left is true the unit walks to first, otherwise to second.
                            // Within 0.1 units of an endpoint it stands and counts waiting down at
                            // 60 per second, then flips left and draws a new pause of 50 to 150
                            // units. animate is set once the unit is more than 0.05 units from the
                            // endpoint it came from.
                            if (left) {
                                if (Vector2.Distance(myTransform.position, second.transform.position) > 0.05f) animate = true;
                                myTransform.position = Vector3.MoveTowards(myTransform.position, first.transform.position, speed * Time.deltaTime);
                                if (myTransform.position.x - first.transform.position.x < 0) myTransform.eulerAngles = new Vector3(0, 0, 0);
                                if (myTransform.position.x - first.transform.position.x > 0) myTransform.eulerAngles = new Vector3(0, 180, 0);
                            }
                            if (!left) {
                                if (Vector2.Distance(myTransform.position, first.transform.position) > 0.05f) animate = true;
                                myTransform.position = Vector3.MoveTowards(myTransform.position, second.transform.position, speed * Time.deltaTime);
                                if (myTransform.position.x - second.transform.position.x < 0) myTransform.eulerAngles = new Vector3(0, 0, 0);
                                if (myTransform.position.x - second.transform.position.x > 0) myTransform.eulerAngles = new Vector3(0, 180, 0);
                            }
                            if (Vector2.Distance(myTransform.position, second.transform.position) < 0.1f) {
                                animate = false;
                                waiting -= Time.deltaTime * 60;
                                if (waiting <= 0) {
                                    left = true;
                                    waiting = UnityEngine.Random.Range(50f, 150f);
                                }
                            }
                            if (Vector2.Distance(myTransform.position, first.transform.position) < 0.1f) {
                                animate = false;
                                waiting -= Time.deltaTime * 60;
                                if (waiting <= 0) {
                                    left = false;
                                    waiting = UnityEngine.Random.Range(50f, 150f);
                                }
                            }
                            // Walking plays the variant's walk animation. Standing outside a fight
                            // disables the animator and shows def to def4 for variants 1 to 4;
                            // variants 5 to 8 keep the last frame shown.
                            if (animate) {
                                anim.enabled = true;
                                if (nordtype == 1) anim.Play("NordWalk");
                                if (nordtype == 2) anim.Play("NordWalk2");
                                if (nordtype == 3) anim.Play("NordWalk3");
                                if (nordtype == 4) anim.Play("NordWalk4");
                                if (nordtype == 5) anim.Play("BerserkWalk");
                                if (nordtype == 6) anim.Play("BerserkWalk2");
                                if (nordtype == 7) anim.Play("BerserkWalk3");
                                if (nordtype == 8) anim.Play("BerserkWalk4");
                            }
                            else if (!fight && hp > 0) {
                                anim.enabled = false;
                                if (nordtype == 1) SR.sprite = def;
                                if (nordtype == 2) SR.sprite = def2;
                                if (nordtype == 3) SR.sprite = def3;
                                if (nordtype == 4) SR.sprite = def4;
                            }
                        }
                        else {
                            // Type 1 units to the right of x -188 are killed once DNS.Timer
                            // exceeds 1500. Update's death branch then plays their death and
                            // removes them.
                            if (type == 1 && DNS.Timer > 1500) {
                                if (transform.position.x > -188) hp = 0;
                            }
                            var m = GameObject.FindGameObjectsWithTag("man");
                            foreach (GameObject i in m) if (!i.GetComponent<Aborigen>().death && !i.GetComponent<Aborigen>().mining && !i.GetComponent<Aborigen>().swim && !i.GetComponent<Aborigen>().tropic && !i.GetComponent<Aborigen>().dungeon && !i.GetComponent<Aborigen>().death && i.GetComponent<SpriteRenderer>().enabled) enemies.Add(i);
                            var w = GameObject.FindGameObjectsWithTag("woman");
                            foreach (GameObject i in w) if (!i.GetComponent<Aborigen>().death && !i.GetComponent<Aborigen>().mining && !i.GetComponent<Aborigen>().swim && !i.GetComponent<Aborigen>().tropic && !i.GetComponent<Aborigen>().dungeon && !i.GetComponent<Aborigen>().death && i.GetComponent<SpriteRenderer>().enabled) enemies.Add(i);
                            var ss = GameObject.FindGameObjectsWithTag("soldier");
                            foreach (GameObject s in ss) if (!s.GetComponent<SoldierScript>().death) enemies.Add(s);
                            var cats = GameObject.FindGameObjectsWithTag("catapult");
                            foreach (GameObject s in cats) if (s.GetComponent<SoldierScript>().hp > 0) enemies.Add(s);
                            var heros = GameObject.FindGameObjectsWithTag("hero");
                            foreach (GameObject s in heros) if (!s.GetComponent<HeroScript>().mining && !s.GetComponent<HeroScript>().dungeon && s.GetComponent<HeroScript>().hp > 0) enemies.Add(s);
                            // Here paid mercenaries are added without an hp check.
                            if (DNS.payed) {
                                var merc = GameObject.FindGameObjectsWithTag("mercenary");
                                foreach (GameObject s in merc) enemies.Add(s);
                            }
                            var dwarfwar = GameObject.FindGameObjectsWithTag("dwarfwar");
                            foreach (GameObject s in dwarfwar) if (s.GetComponent<DwarfScript>().mining) enemies.Add(s);
                            var fm = GameObject.FindGameObjectsWithTag("man");
                            foreach (GameObject f in fm) if (!f.GetComponent<Aborigen>().death && !f.GetComponent<Aborigen>().mining && !f.GetComponent<Aborigen>().swim && !f.GetComponent<Aborigen>().tropic && !f.GetComponent<Aborigen>().fight && !f.GetComponent<Aborigen>().post && !f.GetComponent<Aborigen>().death && !f.GetComponent<Aborigen>().dungeon && f.GetComponent<SpriteRenderer>().enabled) fightenemies.Add(f);
                            var fw = GameObject.FindGameObjectsWithTag("woman");
                            foreach (GameObject f in fw) if (!f.GetComponent<Aborigen>().death && !f.GetComponent<Aborigen>().mining && !f.GetComponent<Aborigen>().swim && !f.GetComponent<Aborigen>().tropic && !f.GetComponent<Aborigen>().fight && !f.GetComponent<Aborigen>().post && !f.GetComponent<Aborigen>().death && !f.GetComponent<Aborigen>().dungeon && f.GetComponent<SpriteRenderer>().enabled) fightenemies.Add(f);
                            // Here elemental-tagged objects with an AborigenScript at x above -500
                            // become attack targets.
                            var elms = GameObject.FindGameObjectsWithTag("elemental");
                            foreach (GameObject s in elms)
                                if (s.GetComponent<AborigenScript>() != null)
                                    if (s.transform.position.x > -500) enemies.Add(s);
                            var forest = FindGameObjectsByTags(new string[] { "desert", "undeaddesert", "treant", "desertshoot", "desertswamp" });
                            foreach (GameObject s in forest) if (Vector2.Distance(myTransform.position, new Vector2(s.transform.position.x, myTransform.position.y)) < 25 && s.GetComponent<DesertScript>().hp > 0) enemies.Add(s);
                            var tags = new string[] {
                                "building", "fisherhouse", "bath", "chapel", "barracks", "well", "ratusha",
                                "house", "pigfarm", "barracks", "tower", "wtower", "armory", "blacksmith",
                                "priton", "tavern", "smeltery", "outpost", "farm", "dwarfshop", "dummy",
                                "gates", "goblinshop", "hospital", "mill"
                            };
                            var tmp = FindGameObjectsByTags(tags);
                            foreach (GameObject i in tmp)
                                if (i.GetComponent<BuildingScript>() != null)
                                    if (
                                        i.GetComponent<BuildingScript>().building != 72 &&
                                        i.GetComponent<BuildingScript>().building != -3 &&
                                        i.GetComponent<BuildingScript>().building != 12 &&
                                        i.GetComponent<BuildingScript>().building != 13 &&
                                        i.GetComponent<BuildingScript>().building != 15 &&
                                        i.GetComponent<BuildingScript>().hp > 0
                                    ) enemies.Add(i);
                            var stock = GameObject.FindGameObjectsWithTag("stock");
                            foreach (GameObject s in stock) enemies.Add(s);
                            if (enemies.Count != 0 && enemies != null && !starting) {
                                near = enemies[UnityEngine.Random.Range(0, enemies.Count)];
                                starting = true;
                            }
                            // A dead villager or soldier target is dropped: fighting stops, the
                            // animator is stopped, and animate is set so a walk is chosen next.
                            if (near != null) {
                                if (near.tag == "man" || near.tag == "woman" || near.tag == "dead" || near.tag == "soldier" || near.tag == "catapult") {
                                    if (near.GetComponent<Aborigen>() != null && near.GetComponent<Aborigen>().death) {
                                        near = null;
                                        fight = false;
                                        anim.Stop();
                                        animate = true;
                                    }
                                    if (near != null && near.GetComponent<SoldierScript>() != null && near.GetComponent<SoldierScript>().death) {
                                        near = null;
                                        fight = false;
                                        anim.Stop();
                                        animate = true;
                                    }
                                }
                            }
                            // Same nearest search on x as in specialization 1, with villagers that
                            // are swimming, in tropic or in the dungeon also replaced.
                            foreach (GameObject i in enemies) if (near != null) {
                                    if (Vector2.Distance(myTransform.position, new Vector3(i.transform.position.x, myTransform.position.y, myTransform.position.z)) < Vector2.Distance(myTransform.position, new Vector3(near.transform.position.x, myTransform.position.y, myTransform.position.z))) near = i;
                                    if (near.tag == "man" || near.tag == "woman") {
                                        if (near.GetComponent<Aborigen>().mining || near.GetComponent<Aborigen>().swim || near.GetComponent<Aborigen>().tropic || near.GetComponent<Aborigen>().dungeon || near.GetComponent<Aborigen>().death || near.GetComponent<Aborigen>().down)
                                            near = i;
                                    }
                                    if (near.tag == "soldier" || near.tag == "catapult") {
                                        if (near.GetComponent<SoldierScript>().death) near = i;
                                    }
                                }
                            // fightnear is refined by full 2D distance, skipping villagers that
                            // are mining, swimming, in tropic, in the dungeon, on post, dead or
                            // fighting.
                            foreach (GameObject i in fightenemies) {
                                if (fightnear != null) {
                                    if (Vector2.Distance(myTransform.position, i.transform.position) < Vector2.Distance(myTransform.position, fightnear.transform.position)) fightnear = i;
                                    if (fightnear.tag == "man" || fightnear.tag == "woman") {
                                        if (fightnear.GetComponent<Aborigen>().mining || fightnear.GetComponent<Aborigen>().swim || fightnear.GetComponent<Aborigen>().tropic || fightnear.GetComponent<Aborigen>().dungeon || fightnear.GetComponent<Aborigen>().post || fightnear.GetComponent<Aborigen>().death || fightnear.GetComponent<Aborigen>().fight) fightnear = i;
                                    }
                                }
                            }
                            if (
                                fightenemies.Count != 0 && fightenemies != null && fightnear == null
                            ) fightnear = fightenemies[UnityEngine.Random.Range(0, fightenemies.Count)];
                            // Walk animations play only while walking, alive and past the intro;
                            // type selects the set, and nordtype selects within type 0.
                            if (animate && hp > 0 && !started) {
                                if (specialization == 1) {
                                    if (type == 0) {
                                        if (nordtype == 1) anim.Play("NordBowWalk");
                                        if (nordtype == 2) anim.Play("NordBowWalk2");
                                        if (nordtype == 3) anim.Play("NordBowWalk3");
                                        if (nordtype == 4) anim.Play("NordBowWalk4");
                                    }
                                    else if (type == 1) anim.Play("SkeletonArcherWalk");
                                }
                                if (specialization == 2) {
                                    if (type == 0) {
                                        if (nordtype == 1) anim.Play("NordWalk");
                                        if (nordtype == 2) anim.Play("NordWalk2");
                                        if (nordtype == 3) anim.Play("NordWalk3");
                                        if (nordtype == 4) anim.Play("NordWalk4");
                                        if (nordtype == 5) anim.Play("BerserkWalk");
                                        if (nordtype == 6) anim.Play("BerserkWalk2");
                                        if (nordtype == 7) anim.Play("BerserkWalk3");
                                        if (nordtype == 8) anim.Play("BerserkWalk4");
                                    }
                                    else if (type == 1) anim.Play("SkeletonWalk");
                                    else if (type == 2) anim.Play("BossWalk");
                                    else if (type == 3) anim.Play("SkeletonHeavyWalk");
                                    else if (type == 4) anim.Play("ReaperWalk");
                                }
                            }
                            // Fallback random pick when every earlier step left near empty.
                            if (near == null) near = enemies[UnityEngine.Random.Range(0, enemies.Count)];
                            if (near != null) {
                                if (type != 2) {
                                    if (myTransform.position.x - near.transform.position.x < 0) myTransform.eulerAngles = new Vector3(0, 0, 0);
                                    if (myTransform.position.x - near.transform.position.x > 0) myTransform.eulerAngles = new Vector3(0, 180, 0);
                                }
                                if (type == 2) {
                                    if (myTransform.position.x - near.transform.position.x < 0) myTransform.eulerAngles = new Vector3(0, 180, 0);
                                    if (myTransform.position.x - near.transform.position.x > 0) myTransform.eulerAngles = new Vector3(0, 0, 0);
                                }
                                // Melee range is 0.5 units on x only: the target point is taken at
                                // this unit's y. Example: own x 2.8 and target x 3.2 give 0.4, so
                                // the unit stops and fight is set.
                                if (Vector2.Distance(new Vector2(myTransform.position.x, myTransform.position.y), new Vector2(near.transform.position.x, myTransform.position.y)) > 0.5f) {
                                    animate = true;
                                    fight = false;
                                    if (!started) myTransform.position = Vector2.MoveTowards(myTransform.position, new Vector2(near.transform.position.x, myTransform.position.y), speed * Time.deltaTime);
                                }
                                if (Vector2.Distance(new Vector2(myTransform.position.x, myTransform.position.y), new Vector2(near.transform.position.x, myTransform.position.y)) <=0.5f) {
                                    animate = false;
                                    fight = true;
                                }
                            }
                        }
                    }
                    // Specialization 3 reverses the villager filter: only villagers whose tropic
                    // flag is set are targets. Forest units count within 15 units, and
                    // aborigen-tagged objects with an AborigenScript at x -500 or below are added.
                    if (specialization == 3) {
                        var m = GameObject.FindGameObjectsWithTag("man");
                        foreach (GameObject i in m) if (!i.GetComponent<Aborigen>().death && !i.GetComponent<Aborigen>().mining && !i.GetComponent<Aborigen>().swim && i.GetComponent<Aborigen>().tropic && !i.GetComponent<Aborigen>().dungeon && !i.GetComponent<Aborigen>().death && i.GetComponent<SpriteRenderer>().enabled) enemies.Add(i);
                        var ss = GameObject.FindGameObjectsWithTag("soldier");
                        foreach (GameObject s in ss) if (!s.GetComponent<SoldierScript>().death) enemies.Add(s);
                        var cats = GameObject.FindGameObjectsWithTag("catapult");
                        foreach (GameObject s in cats) if (s.GetComponent<SoldierScript>().hp > 0) enemies.Add(s);
                        var w = GameObject.FindGameObjectsWithTag("woman");
                        foreach (GameObject i in w) if (!i.GetComponent<Aborigen>().death && !i.GetComponent<Aborigen>().mining && !i.GetComponent<Aborigen>().swim && i.GetComponent<Aborigen>().tropic && !i.GetComponent<Aborigen>().dungeon && !i.GetComponent<Aborigen>().death && i.GetComponent<SpriteRenderer>().enabled) enemies.Add(i);
                        var heros = GameObject.FindGameObjectsWithTag("hero");
                        foreach (GameObject s in heros) if (!s.GetComponent<HeroScript>().mining && !s.GetComponent<HeroScript>().dungeon && s.GetComponent<HeroScript>().hp > 0) enemies.Add(s);
                        if (DNS.payed) {
                            var merc = GameObject.FindGameObjectsWithTag("mercenary");
                            foreach (GameObject s in merc) enemies.Add(s);
                        }
                        var fm = GameObject.FindGameObjectsWithTag("man");
                        foreach (GameObject f in fm) if (!f.GetComponent<Aborigen>().death && !f.GetComponent<Aborigen>().mining && !f.GetComponent<Aborigen>().swim && f.GetComponent<Aborigen>().tropic && !f.GetComponent<Aborigen>().fight && !f.GetComponent<Aborigen>().post && !f.GetComponent<Aborigen>().death && !f.GetComponent<Aborigen>().dungeon && f.GetComponent<SpriteRenderer>().enabled) fightenemies.Add(f);
                        var fw = GameObject.FindGameObjectsWithTag("woman");
                        foreach (GameObject f in fw) if (!f.GetComponent<Aborigen>().death && !f.GetComponent<Aborigen>().mining && !f.GetComponent<Aborigen>().swim && f.GetComponent<Aborigen>().tropic && !f.GetComponent<Aborigen>().fight && !f.GetComponent<Aborigen>().post && !f.GetComponent<Aborigen>().death && !f.GetComponent<Aborigen>().dungeon && f.GetComponent<SpriteRenderer>().enabled) fightenemies.Add(f);
                        var fss = GameObject.FindGameObjectsWithTag("soldier");
                        foreach (GameObject s in fss) if (!s.GetComponent<SoldierScript>().death) enemies.Add(s);
                        var fcats = GameObject.FindGameObjectsWithTag("catapult");
                        foreach (GameObject s in fcats) if (s.GetComponent<SoldierScript>().hp > 0) enemies.Add(s);
                        var elms = GameObject.FindGameObjectsWithTag("aborigen");
                        foreach (GameObject s in elms) if (s.GetComponent<AborigenScript>() != null) if (s.transform.position.x <= -500) enemies.Add(s);
                        var forest = FindGameObjectsByTags(new string[] { "desert", "undeaddesert", "treant", "desertshoot", "desertswamp" });
                        foreach (GameObject s in forest) if (Vector2.Distance(myTransform.position, new Vector2(s.transform.position.x, myTransform.position.y)) < 15 && s.GetComponent<DesertScript>().hp > 0) enemies.Add(s);
                        var tags = new string[] {
                            "building", "fisherhouse", "bath", "chapel", "barracks", "well", "ratusha",
                            "house", "pigfarm", "barracks", "tower", "wtower", "armory", "blacksmith",
                            "priton", "tavern", "smeltery", "outpost", "farm", "dwarfshop", "dummy",
                            "gates", "goblinshop", "hospital", "mill"
                        };
                        var tmp = FindGameObjectsByTags(tags);
                        foreach (GameObject i in tmp)
                            if (
                                i.GetComponent<BuildingScript>().building != 72 &&
                                i.GetComponent<BuildingScript>().building != -3 &&
                                i.GetComponent<BuildingScript>().building != 12 &&
                                i.GetComponent<BuildingScript>().building != 13 &&
                                i.GetComponent<BuildingScript>().building != 15 &&
                                i.GetComponent<BuildingScript>().hp > 0
                            ) enemies.Add(i);
                        var stock = GameObject.FindGameObjectsWithTag("stock");
                        foreach (GameObject s in stock) enemies.Add(s);
                        if (enemies.Count != 0 && enemies != null && !starting) {
                            near = enemies[UnityEngine.Random.Range(0, enemies.Count)];
                            starting = true;
                        }
                        // The null check here happens before the death checks. If a check clears
                        // near, the rest of that pass is skipped.
                        foreach (GameObject i in enemies) {
                            if (near != null) {
                                if (near.tag == "man" || near.tag == "woman" || near.tag == "dead" || near.tag == "soldier" || near.tag == "catapult") {
                                    if (near.GetComponent<Aborigen>() != null && near.GetComponent<Aborigen>().death) {
                                        near = null;
                                        fight = false;
                                    }
                                    if (near != null && near.GetComponent<SoldierScript>() != null && near.GetComponent<SoldierScript>().death) {
                                        near = null;
                                        fight = false;
                                    }
                                }
                                if (near == null) continue;
                                if (
                                    Vector2.Distance(myTransform.position, new Vector3(i.transform.position.x, myTransform.position.y, myTransform.position.z))
                                    < Vector2.Distance(myTransform.position, new Vector3(near.transform.position.x, myTransform.position.y, myTransform.position.z))
                                ) near = i;
                                if (near.tag == "man" || near.tag == "woman") {
                                    // In this search a villager target that is not in tropic is
                                    // replaced, the reverse of the other branches.
                                    if (near.GetComponent<Aborigen>().mining || near.GetComponent<Aborigen>().swim || !near.GetComponent<Aborigen>().tropic || near.GetComponent<Aborigen>().dungeon || near.GetComponent<Aborigen>().death || near.GetComponent<Aborigen>().down) near = i;
                                }
                                if (near.tag == "soldier" || near.tag == "catapult") {
                                    if (near.GetComponent<SoldierScript>().death) near = i;
                                }
                            }
                        }
                        // fightnear is refined by full 2D distance here as well, and villagers
                        // outside tropic are skipped.
                        foreach (GameObject i in fightenemies) {
                            if (fightnear != null) {
                                if (
                                    Vector2.Distance(myTransform.position, i.transform.position) <
                                    Vector2.Distance(myTransform.position, fightnear.transform.position)
                                ) fightnear = i;
                                if (fightnear.tag == "man" || fightnear.tag == "woman") {
                                    if (fightnear.GetComponent<Aborigen>().mining || fightnear.GetComponent<Aborigen>().swim || !fightnear.GetComponent<Aborigen>().tropic || fightnear.GetComponent<Aborigen>().dungeon || fightnear.GetComponent<Aborigen>().post || fightnear.GetComponent<Aborigen>().death || fightnear.GetComponent<Aborigen>().fight) fightnear = i;
                                }
                            }
                        }
                        if (fightenemies.Count != 0 && fightenemies != null && fightnear == null) fightnear = fightenemies[UnityEngine.Random.Range(0, fightenemies.Count)];
                        if (animate) {
                            if (nordtype == 1) anim.Play("NordWalk");
                            if (nordtype == 2) anim.Play("NordWalk2");
                            if (nordtype == 3) anim.Play("NordWalk3");
                            if (nordtype == 4) anim.Play("NordWalk4");
                        }
                        // Fallback random pick, followed by facing and the 0.5-unit melee approach
                        // as in specialization 2.
                        if (near == null) near = enemies[UnityEngine.Random.Range(0, enemies.Count)];
                        if (near != null) {
                            if (type != 2) {
                                if (myTransform.position.x - near.transform.position.x < 0) myTransform.eulerAngles = new Vector3(0, 0, 0);
                                if (myTransform.position.x - near.transform.position.x > 0) myTransform.eulerAngles = new Vector3(0, 180, 0);
                            }
                            if (type == 2) {
                                if (myTransform.position.x - near.transform.position.x < 0) myTransform.eulerAngles = new Vector3(0, 180, 0);
                                if (myTransform.position.x - near.transform.position.x > 0) myTransform.eulerAngles = new Vector3(0, 0, 0);
                            }
                            if (Vector2.Distance(new Vector2(myTransform.position.x, myTransform.position.y), new Vector2(near.transform.position.x, myTransform.position.y)) > 0.5f) {
                                animate = true;
                                fight = false;
                                if (!started) myTransform.position = Vector2.MoveTowards(myTransform.position, new Vector2(near.transform.position.x, myTransform.position.y), speed * Time.deltaTime);
                            }
                            if (Vector2.Distance(new Vector2(myTransform.position.x, myTransform.position.y), new Vector2(near.transform.position.x, myTransform.position.y)) <= 0.5f) {
                                animate = false;
                                fight = true;
                            }
                        }
                    }
                    // Attack step for all hostile specializations. It works with the near chosen
                    // above, and turns the unit to face it every frame, with type 2 reversed.
                    if (fight) {
                        if (type != 2) {
                            if (myTransform.position.x - near.transform.position.x < 0) myTransform.eulerAngles = new Vector3(0, 0, 0);
                            if (myTransform.position.x - near.transform.position.x > 0) myTransform.eulerAngles = new Vector3(0, 180, 0);
                        }
                        if (type == 2) {
                            if (myTransform.position.x - near.transform.position.x < 0) myTransform.eulerAngles = new Vector3(0, 180, 0);
                            if (myTransform.position.x - near.transform.position.x > 0) myTransform.eulerAngles = new Vector3(0, 0, 0);
                        }
                        if (specialization == 1) {
                            // Ranged attack: within 6.5 units the variant's shooting animation
                            // plays. Once the cooldown is at 0, an arrow is spawned at this unit
                            // with parent and aim filled in, and the cooldown is set to 120.
                            if (Vector2.Distance(myTransform.position, near.transform.position) <= 6.5f && hp > 0) {
                                if (animate) animate = false;
                                if (specialization == 1) {
                                    if (type == 0) {
                                        if (nordtype == 1) anim.Play("NordBowAttack");
                                        if (nordtype == 2) anim.Play("NordBowAttack2");
                                        if (nordtype == 3) anim.Play("NordBowAttack3");
                                        if (nordtype == 4) anim.Play("NordBowAttack4");
                                    }
                                    else if (type == 1) anim.Play("SkeletonArcherShoot");
                                }
                                if (attackspeed <= 0) {
                                    GameObject arrowf = Instantiate(arrow, myTransform.position, myTransform.rotation) as GameObject;
                                    arrowf.GetComponent<ArrowScript>().parent = gameObject;
                                    arrowf.GetComponent<ArrowScript>().aim = near;
                                    attackspeed = 120;
                                }
                            }
                            else if (!animate && hp > 0) animate = true;
                            // After the ranged step, a dead target of any kind ends the fight and
                            // restarts walking. Villager, soldier and building targets are also
                            // cleared from near, so a new one is chosen next frame.
                            if (near.tag == "desert" || near.tag == "undeaddesert" || near.tag == "treant") {
                                if (near.GetComponent<DesertScript>().hp <= 0) {
                                    fight = false;
                                    animate = true;
                                }
                            }
                            if (near.tag == "mercenary") {
                                if (near.GetComponent<MercenaryScript>().hp <= 0) {
                                    fight = false;
                                    animate = true;
                                }
                            }
                            // Heroes are recognized by their HeroScript component rather than by
                            // tag.
                            if (near.GetComponent<HeroScript>() != null) {
                                if (near.GetComponent<HeroScript>().hp <= 0) {
                                    fight = false;
                                    animate = true;
                                }
                            }
                            if (near.tag == "dwarfwar") {
                                if (near.GetComponent<DwarfScript>().hp <= 0) {
                                    fight = false;
                                    animate = true;
                                }
                            }
                            if (near.tag == "elemental") {
                                if (near.GetComponent<AborigenScript>().hp <= 0) {
                                    fight = false;
                                    animate = true;
                                }
                            }
                            if (near.tag == "man" || near.tag == "woman" || near.tag == "child") {
                                if (near.GetComponent<Aborigen>().hp <= 0) {
                                    fight = false;
                                    animate = true;
                                    near = null;
                                }
                                if (near == null) {
                                    fight = false;
                                }
                            }
                            if (near != null && (near.tag == "soldier" || near.tag == "catapult")) {
                                if (near.GetComponent<SoldierScript>().hp <= 0) {
                                    fight = false;
                                    animate = true;
                                    near = null;
                                }
                                if (near == null) {
                                    fight = false;
                                }
                            }
                            // A fightnear villager with no hp left is cleared here, so Update
                            // picks another one next frame.
                            if (fightnear != null) {
                            if (fightnear.tag == "man" || fightnear.tag == "woman") {
                                    if (fightnear.GetComponent<Aborigen>().hp <= 0) {
                                        fight = false;
                                        animate = true;
                                        fightnear = null;
                                    }
                                }
                            }
                            if (near != null && near.GetComponent<BuildingScript>() != null) {
                                if (near.GetComponent<BuildingScript>().hp <= 0) {
                                    near = null;
                                    fight = false;
                                    animate = true;
                                }
                                if (near == null) {
                                    fight = false;
                                }
                            }
                        }
                        // Melee attack within 0.5 units on x. The animation depends on type: type
                        // 1 picks by hittype, and type 4 picks one of two reaper attacks at random
                        // each frame, since the integer range 1 to 2 gives even odds.
                        if (specialization == 2 && near != null) {
                            if (Vector2.Distance(new Vector2(myTransform.position.x, myTransform.position.y), new Vector2(near.transform.position.x, myTransform.position.y)) <=0.5f) {
                                if (type == 0) {
                                    if (nordtype == 1) anim.Play("NordAttack");
                                    if (nordtype == 2) anim.Play("NordAttack2");
                                    if (nordtype == 3) anim.Play("NordAttack3");
                                    if (nordtype == 4) anim.Play("NordAttack4");
                                    if (nordtype == 5) anim.Play("BerserkAttack");
                                    if (nordtype == 6) anim.Play("BerserkAttack2");
                                    if (nordtype == 7) anim.Play("BerserkAttack3");
                                    if (nordtype == 8) anim.Play("BerserkAttack4");
                                }
                                else if (type == 1) {
                                    switch (hittype) {
                                        case 0:
                                            anim.Play("SkeletonFight");
                                            break;
                                        case 1:
                                            anim.Play("SkeletonFight2");
                                            break;
                                    }
                                }
                                else if (type == 2) anim.Play("BossFight");
                                else if (type == 3) anim.Play("SkeletonHeavyFight");
                                else if (type == 4) {
                                    if (UnityEngine.Random.Range(1, 3) == 1) anim.Play("ReaperAttack");
                                    else anim.Play("ReaperAttack2");
                                }
                                if (attackspeed <= 0 && hp > 0) {
                                    // Buildings take half damage, with integer division: damage 5
                                    // removes 2 hp and damage 10 removes 5.
                                    if (near.GetComponent<BuildingScript>() != null) near.GetComponent<BuildingScript>().hp -= damage / 2;
                                    if (near.tag == "man" || near.tag == "woman") {
                                        GameObject bloodf = blood;
                                        Instantiate(bloodf, new Vector2(near.transform.position.x, -2.052f), transform.rotation);
                                        // A struck villager fights back unless fightoff is set,
                                        // and targets this unit. Its sleepbool, workbool, sex,
                                        // planting and hunting flags are cleared, and sexperiod is
                                        // set to 2000.
                                        if (!near.GetComponent<Aborigen>().fightoff) near.GetComponent<Aborigen>().fight = true;
                                        near.GetComponent<Aborigen>().near = gameObject;
                                        near.GetComponent<Aborigen>().sleepbool = false;
                                        near.GetComponent<Aborigen>().workbool = false;
                                        near.GetComponent<Aborigen>().sexperiod = 2000;
                                        near.GetComponent<Aborigen>().sex = false;
                                        near.GetComponent<Aborigen>().deplantbool = false;
                                        near.GetComponent<Aborigen>().plantprocess = false;
                                        near.GetComponent<Aborigen>().plantsbool = false;
                                        near.GetComponent<Aborigen>().hunting = false;
                                        // Defence reduces the damage by a percentage, rounded
                                        // down. Example: damage 10 with defence 30 gives floor(10
                                        // * 0.7) = 7.
                                        if (near.GetComponent<Aborigen>().defence > 0) near.GetComponent<Aborigen>().Damage(Mathf.FloorToInt(damage * (1 - near.GetComponent<Aborigen>().defence / 100f)));
                                        if (near.GetComponent<Aborigen>().defence == 0) near.GetComponent<Aborigen>().Damage(damage);
                                    }
                                    if (near.tag == "soldier" || near.tag == "catapult") {
                                        if (near.tag == "soldier") {
                                            GameObject bloodf = blood;
                                            Instantiate(bloodf, new Vector2(near.transform.position.x, -2.052f), transform.rotation);
                                        }
                                        if (!near.GetComponent<SoldierScript>().walk) {
                                            near.GetComponent<SoldierScript>().near = gameObject;
                                            near.GetComponent<SoldierScript>().fight = true;
                                        }
                                        // Soldiers and catapults take 75 percent, reduced by their
                                        // defence and floored. Example: damage 10 with defence 50
                                        // gives floor(10 * 0.75 * 0.5) = 3; with no defence it
                                        // gives floor(7.5) = 7. Only soldiers spawn blood, and one
                                        // that is not walking turns to fight back.
                                        if (near.GetComponent<SoldierScript>().defence > 0) near.GetComponent<SoldierScript>().Damage(
                                            Mathf.FloorToInt(damage * 0.75f * (1 - near.GetComponent<SoldierScript>().defence / 100f))
                                        );
                                        if (near.GetComponent<SoldierScript>().defence == 0) near.GetComponent<SoldierScript>().Damage(Mathf.FloorToInt(damage * 0.75f));
                                    }
                                    if (near.tag == "desert" || near.tag == "undeaddesert" || near.tag == "treant") {
                                        GameObject bloodf = blood;
                                        Instantiate(bloodf, new Vector2(near.transform.position.x, -2.052f), transform.rotation);
                                        // Forest units take full damage through their own Damage
                                        // method.
                                        near.GetComponent<DesertScript>().Damage(damage);
                                    }
                                    if (near.tag == "mercenary") {
                                        GameObject bloodf = blood;
                                        Instantiate(bloodf, new Vector2(near.transform.position.x, -2.052f), transform.rotation);
                                        // A mercenary that is not walking turns to fight this
                                        // unit, and takes full damage.
                                        if (!near.GetComponent<MercenaryScript>().walk) {
                                            near.GetComponent<MercenaryScript>().near = gameObject;
                                            near.GetComponent<MercenaryScript>().fight = true;
                                        }
                                        near.GetComponent<MercenaryScript>().Damage(damage);
                                    }
                                    // Dwarfwar units have hp lowered directly rather than through
                                    // a Damage method.
                                    if (near.tag == "dwarfwar") {
                                        GameObject bloodf = blood;
                                        Instantiate(bloodf, new Vector2(near.transform.position.x, -2.052f), transform.rotation);
                                        near.GetComponent<DwarfScript>().hp -= damage;
                                    }
                                    if (near.tag == "hero") {
                                        // A hero that is neither walking nor marching to fight
                                        // turns on this unit, and takes full damage.
                                        if (!near.GetComponent<HeroScript>().walk && !near.GetComponent<HeroScript>().fightwalk) {
                                            near.GetComponent<HeroScript>().fight = true;
                                            near.GetComponent<HeroScript>().enemy = gameObject;
                                        }
                                        GameObject bloodf = blood;
                                        Instantiate(bloodf, new Vector2(near.transform.position.x, -2.052f), transform.rotation);
                                        near.GetComponent<HeroScript>().Damage(damage);
                                        // A hero of type 3 with open3 hurts this unit back by 3 hp
                                        // with a 1 in 3 chance per hit, since the integer range is
                                        // 1 to 3.
                                        if (near.GetComponent<HeroScript>().type == 3 && near.GetComponent<HeroScript>().open3 && UnityEngine.Random.Range(1, 4) == 1) hp -= 3;
                                    }
                                    if (near.tag == "elemental") {
                                        Instantiate(elemblood, myTransform.position, myTransform.rotation);
                                        // Elementals take 1.5 times the damage, floored, so 5
                                        // becomes 7.
                                        near.GetComponent<AborigenScript>().Damage(Mathf.FloorToInt(damage * 1.5f));
                                    }
                                    // Melee cooldown of 150; the next hit waits until attackspeed
                                    // is back at 0.
                                    attackspeed = 150;
                                }
                                // After the hit, a dead target ends the fight; villager, soldier
                                // and building targets are also dropped from near.
                                if (near.tag == "desert" || near.tag == "undeaddesert" || near.tag == "treant")
                                    if (near.GetComponent<DesertScript>().hp <= 0) {
                                        fight = false;
                                        animate = true;
                                    }
                                if (near.tag == "mercenary" && near.GetComponent<MercenaryScript>().hp <= 0) {
                                    fight = false;
                                    animate = true;
                                }
                                if (near.tag == "dwarfwar" && near.GetComponent<DwarfScript>().hp <= 0) {
                                    fight = false;
                                    animate = true;
                                }
                                if (near.tag == "elemental" && near.GetComponent<AborigenScript>().hp <= 0) {
                                    fight = false;
                                    animate = true;
                                }
                                if (near.GetComponent<HeroScript>() != null)
                                    if (near.GetComponent<HeroScript>().hp <= 0) {
                                        fight = false;
                                        animate = true;
                                    }
                                if (near.tag == "man" || near.tag == "woman" || near.tag == "child") {
                                    if (near.GetComponent<Aborigen>().hp <= 0) {
                                        fight = false;
                                        animate = true;
                                        near = null;
                                    }
                                    if (near == null) fight = false;
                                }
                                if (near != null)
                                    if (
                                        near.tag == "soldier" || near.tag == "catapult"
                                    ) {
                                        if (near.GetComponent<SoldierScript>().hp <= 0) {
                                            fight = false;
                                            animate = true;
                                            near = null;
                                        }
                                        if (near == null) fight = false;
                                    }
                                if (
                                    near != null &&
                                    near.GetComponent<BuildingScript>() != null
                                )
                                    if (near.GetComponent<BuildingScript>().hp <= 0) {
                                        near = null;
                                        fight = false;
                                        animate = true;
                                    }
                                if (near == null) fight = false;
                            }
                        }
                        // Specialization 3 plays its attack whenever fight is set; the 0.5-unit
                        // check that set fight is its only range check. Buildings lose a flat 5 hp
                        // unless their building code is 70. Heroes take 75 percent, floored,
                        // soldiers take full damage reduced by defence, and aborigen-tagged
                        // targets take double.
                        if (specialization == 3 && near != null) {
                            if (nordtype == 1) anim.Play("NordAttack");
                            if (nordtype == 2) anim.Play("NordAttack2");
                            if (nordtype == 3) anim.Play("NordAttack3");
                            if (nordtype == 4) anim.Play("NordAttack4");
                            if (attackspeed <= 0 && hp > 0) {
                                if (near.GetComponent<BuildingScript>() != null && near.GetComponent<BuildingScript>().building != 70)
                                    near.GetComponent<BuildingScript>().hp -= 5;
                                if (near.tag == "man" || near.tag == "woman") {
                                    GameObject bloodf = blood;
                                    Instantiate(bloodf, new Vector2(near.transform.position.x, -2.052f), transform.rotation);
                                    if (!near.GetComponent<Aborigen>().fightoff) near.GetComponent<Aborigen>().fight = true;
                                    near.GetComponent<Aborigen>().near = gameObject;
                                    near.GetComponent<Aborigen>().sleepbool = false;
                                    near.GetComponent<Aborigen>().workbool = false;
                                    near.GetComponent<Aborigen>().sexperiod = 2000;
                                    near.GetComponent<Aborigen>().sex = false;
                                    near.GetComponent<Aborigen>().deplantbool = false;
                                    near.GetComponent<Aborigen>().plantprocess = false;
                                    near.GetComponent<Aborigen>().plantsbool = false;
                                    near.GetComponent<Aborigen>().hunting = false;
                                    if (near.GetComponent<Aborigen>().defence > 0) near.GetComponent<Aborigen>().Damage(Mathf.FloorToInt(damage * (1 - near.GetComponent<Aborigen>().defence / 100f)));
                                    if (near.GetComponent<Aborigen>().defence == 0) near.GetComponent<Aborigen>().Damage(damage);
                                }
                                if (near.tag == "soldier" || near.tag == "catapult") {
                                    if (near.tag == "soldier") {
                                        GameObject bloodf = blood;
                                        Instantiate(bloodf, new Vector2(near.transform.position.x, -2.052f), transform.rotation);
                                    }
                                    if (!near.GetComponent<SoldierScript>().walk) {
                                        near.GetComponent<SoldierScript>().near = gameObject;
                                        near.GetComponent<SoldierScript>().fight = true;
                                    }
                                    // The defence is the soldier's own, from its SoldierScript.
                                    if (near.GetComponent<SoldierScript>().defence > 0) near.GetComponent<SoldierScript>().Damage(Mathf.FloorToInt(damage * (1 - near.GetComponent<SoldierScript>().defence / 100f)));
                                    if (near.GetComponent<SoldierScript>().defence == 0) near.GetComponent<SoldierScript>().Damage(damage);
                                }
                                if (near.tag == "desert" || near.tag == "undeaddesert" || near.tag == "treant") {
                                    GameObject bloodf = blood;
                                    Instantiate(bloodf, new Vector2(near.transform.position.x, -2.052f), transform.rotation);
                                    near.GetComponent<DesertScript>().Damage(damage);
                                }
                                if (near.tag == "mercenary") {
                                    GameObject bloodf = blood;
                                    Instantiate(bloodf, new Vector2(near.transform.position.x, -2.052f), transform.rotation);
                                    near.GetComponent<MercenaryScript>().Damage(damage);
                                }
                                if (near.tag == "hero") {
                                    if (!near.GetComponent<HeroScript>().walk && !near.GetComponent<HeroScript>().fightwalk) {
                                        near.GetComponent<HeroScript>().fight = true;
                                        near.GetComponent<HeroScript>().enemy = gameObject;
                                    }
                                    GameObject bloodf = blood;
                                    Instantiate(bloodf, new Vector2(near.transform.position.x, -2.052f), transform.rotation);
                                    near.GetComponent<HeroScript>().Damage(Mathf.FloorToInt(damage * 0.75f));
                                    if (near.GetComponent<HeroScript>().type == 3 && near.GetComponent<HeroScript>().open3 && UnityEngine.Random.Range(1, 4) == 1) hp -= 3;
                                }
                                if (near.tag == "aborigen") {
                                    Instantiate(blood, myTransform.position, myTransform.rotation);
                                    near.GetComponent<AborigenScript>().Damage(damage * 2);
                                }
                                attackspeed = 150;
                            }
                            if (near.tag == "desert" || near.tag == "undeaddesert" || near.tag == "treant")
                                if (near.GetComponent<DesertScript>().hp <= 0) {
                                    fight = false;
                                    animate = true;
                                }
                            if (near.tag == "mercenary" && near.GetComponent<MercenaryScript>().hp <= 0) {
                                fight = false;
                                animate = true;
                            }
                            if (near.tag == "elemental" && near.GetComponent<AborigenScript>().hp <= 0) {
                                fight = false;
                                animate = true;
                            }
                            if (near.GetComponent<HeroScript>() != null)
                                if (near.GetComponent<HeroScript>().hp <= 0) {
                                    fight = false;
                                    animate = true;
                                }
                            if (near.tag == "man" || near.tag == "woman" || near.tag == "child") {
                                if (near.GetComponent<Aborigen>().hp <= 0) {
                                    fight = false;
                                    animate = true;
                                    near = null;
                                }
                                if (near == null && fight) fight = false;
                            }
                            if (near != null && (near.tag == "soldier" || near.tag == "catapult"))
                                if (near.GetComponent<SoldierScript>().hp <= 0) {
                                    fight = false;
                                    animate = true;
                                }
                            if (
                                near != null && near.GetComponent<BuildingScript>() != null
                            )
                                if (near.GetComponent<BuildingScript>().hp <= 0) {
                                    near = null;
                                    fight = false;
                                    animate = true;
                                }
                            if (near == null && fight) fight = false;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// A meteor that hits at ground level (y below 1) kills this character outright. Villagers
    /// within 25 units stop fighting. Entries in enemies without an Aborigen component are
    /// skipped.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D myCollision) {
        // Setting hp to 0 leaves the death animation, kill counting and removal to the next
        // Update.
        if (myCollision.tag == "meteor" && myCollision.transform.position.y < 1) {
            fight = false;
            foreach (GameObject i in enemies)
                if (Vector2.Distance(myTransform.position, new Vector2(i.transform.position.x, myTransform.position.y)) < 25 && i.GetComponent<Aborigen>() != null) i.GetComponent<Aborigen>().fight = false;
            hp = 0;
        }
    }

    /// <summary>
    /// Unity calls this every frame the pointer is over the collider, so clicks are read here with
    /// GetMouseButtonDown. Update disables the collider at hp 0, which ends these calls for
    /// corpses.
    /// </summary>
    void OnMouseOver() {
        // A left click on a trader at its stop opens the trade: specialization 1 sets DNS.trade,
        // which also pauses its stay timer, and specialization 2 sets DNS.hattrade.
        if (trader && Vector2.Distance(myTransform.position, ratusha.transform.position) <= 6.1f && Input.GetMouseButtonDown(0))
            if (specialization != 3 && specialization != 4) {
                if (specialization == 1) DNS.trade = true;
                if (specialization == 2) DNS.hattrade = true;
            }
        // Specializations 5 and 6 accept a left click within 59 units while their stay is running.
        if (trader && Vector2.Distance(myTransform.position, ratusha.transform.position) <= 59 && Input.GetMouseButtonDown(0)) {
            if (specialization == 5) if (fight) DNS.pumpkinb = true;
            if (specialization == 6) if (fight) DNS.popsb = true;
        }
        // A hostile unit whose target is tagged gatesopen drops that target when hovered.
        if (
            !trader && !diplomat && !dtrader && !gtrader && near != null
            && near.tag == "gatesopen"
        ) near = null;
        // The hero is read only when it exists.
        if (!trader && !diplomat && !dtrader && !gtrader && (hero != null || DNS.soldchoose))
            if ((hero != null && hero.GetComponent<HeroScript>().chosen) || DNS.soldchoose) {
                // Hovering during a hero or soldier selection marks the unit for the highlight
                // material.
                if (!shown && hp > 0) shown = true;
                // A right click with the hero chosen, outside soldier selection and with neither
                // shield nor ult active, sends the hero at this unit. Walking stops, the hero's
                // flag moves to this unit's x at z 10, and this unit becomes its enemy.
                if (Input.GetMouseButtonDown(1) && !DNS.soldchoose && hp > 0 && !DNS.heros.shieldbool && !DNS.heros.ultbool) {
                    hero.GetComponent<HeroScript>().walk = false;
                    hero.GetComponent<HeroScript>().fightwalk = true;
                    hero.GetComponent<HeroScript>().flagg.transform.position = new Vector3(myTransform.position.x, hero.GetComponent<HeroScript>().flagg.transform.position.y, 10);
                    hero.GetComponent<HeroScript>().fight = true;
                    hero.GetComponent<HeroScript>().enemy = gameObject;
                }
                // With fewer than two units in DNS.soldierschosen, the single DNS.soldier is used:
                // hovering sets fightwalk, and a right click commits fight and target. With two or
                // more, every chosen hero, soldier and mercenary is handled. Heroes already have
                // walk cleared and their flag moved on hover; the attack itself waits for the
                // right click.
                if (DNS.soldierschosen.Count < 2) {
                    if (DNS.soldier != null && DNS.soldchoose && hp > 0) {
                        if (DNS.soldier.GetComponent<SoldierScript>() != null) {
                            DNS.soldier.GetComponent<SoldierScript>().fightwalk = true;
                            if (Input.GetMouseButtonDown(1)) {
                                DNS.soldier.GetComponent<SoldierScript>().fight = true;
                                DNS.soldier.GetComponent<SoldierScript>().near = gameObject;
                            }
                        }
                        if (DNS.soldier.GetComponent<MercenaryScript>() != null) {
                            DNS.soldier.GetComponent<MercenaryScript>().fightwalk = true;
                            if (Input.GetMouseButtonDown(1)) {
                                DNS.soldier.GetComponent<MercenaryScript>().fight = true;
                                DNS.soldier.GetComponent<MercenaryScript>().near = gameObject;
                            }
                        }
                    }
                }
                else if (hp > 0) {
                    foreach (GameObject i in DNS.soldierschosen) {
                        if (i.GetComponent<HeroScript>() != null) {
                            i.GetComponent<HeroScript>().walk = false;
                            i.GetComponent<HeroScript>().fightwalk = true;
                            i.GetComponent<HeroScript>().flagg.transform.position = new Vector3(myTransform.position.x, i.GetComponent<HeroScript>().flagg.transform.position.y, 10);
                            if (Input.GetMouseButtonDown(1)) {
                                i.GetComponent<HeroScript>().fight = true;
                                i.GetComponent<HeroScript>().enemy = gameObject;
                            }
                        }
                        if (i.GetComponent<SoldierScript>() != null) {
                            i.GetComponent<SoldierScript>().fightwalk = true;
                            if (Input.GetMouseButtonDown(1)) {
                                i.GetComponent<SoldierScript>().fight = true;
                                i.GetComponent<SoldierScript>().near = gameObject;
                            }
                        }
                        if (i.GetComponent<MercenaryScript>() != null) {
                            i.GetComponent<MercenaryScript>().fightwalk = true;
                            if (Input.GetMouseButtonDown(1)) {
                                i.GetComponent<MercenaryScript>().fight = true;
                                i.GetComponent<MercenaryScript>().near = gameObject;
                            }
                        }
                    }
                }
            }
        // A left click on a dtrader while DNS.chooseint is 2, or on a gtrader while it is 3,
        // reopens the choice.
        if (dtrader && DNS.chooseint == 2 && Input.GetMouseButtonDown(0)) DNS.choose = true;
        if (gtrader && DNS.chooseint == 3 && Input.GetMouseButtonDown(0)) DNS.choose = true;
    }

    /// <summary>
    /// Undoes the hover state: shown is cleared, and fightwalk is reset on the soldier or on the
    /// chosen soldiers and mercenaries. Changes made to heroes on hover are left as they are.
    /// </summary>
    void OnMouseExit() {
        shown = false;
        if (DNS.soldierschosen.Count < 2) {
            if (DNS.soldier != null && DNS.soldchoose) {
                if (DNS.soldier.GetComponent<SoldierScript>() != null) DNS.soldier.GetComponent<SoldierScript>().fightwalk = false;
                if (DNS.soldier.GetComponent<MercenaryScript>() != null) DNS.soldier.GetComponent<MercenaryScript>().fightwalk = false;
            }
        }
        else foreach (GameObject i in DNS.soldierschosen) {
                if (i.GetComponent<SoldierScript>() != null) i.GetComponent<SoldierScript>().fightwalk = false;
                if (i.GetComponent<MercenaryScript>() != null) i.GetComponent<MercenaryScript>().fightwalk = false;
            }
    }

    /// <summary>
    /// Runs once per GUI event, at least for layout and repaint each frame, so anything changed
    /// here per call advances more than once per frame. It also stores screenPos for Update.
    /// Nothing is drawn unless Haze.isVisible accepts the position, DNS.open is set and the unit is
    /// alive.
    /// </summary>
    void OnGUI() {
        screenPos = Camera.main.WorldToScreenPoint(myTransform.position);
        if (Haze.isVisible(myTransform.position) && DNS.open && hp > 0) {
            // Tints all GUI from white toward 60 percent grey by DNS.Blend. Lerp clamps the blend
            // to 0 to 1, so 0.5 gives 0.8 grey.
            GUI.color = Color.Lerp(
                new Color(1, 1, 1, 1), new Color(0.6f, 0.6f, 0.6f, 1), DNS.Blend
            );
            // Lower GUI.depth draws on top, so the musicians' button at depth 1 sits above other
            // units' widgets at depth 2.
            GUI.depth = 2;
            if (trader && specialization == 4) {
                GUI.depth = 1;
                if (fight) {
                    GUI.skin = main;
                    // The performance cooldown counts down here by deltaTime times 30 per call and
                    // is held at 0. Update's exit check needs it at or below 0.
                    if (frozenf > 0) frozenf -= Time.deltaTime * 30;
                    if (frozenf < 0) frozenf = 0;
                    // The musicians' button, 200 pixels above the unit, needs at least 3 vegs and
                    // an expired cooldown. Half the time the cooldown becomes 1200 and deathclip
                    // plays; otherwise it becomes 1350. Every person in DNS.people then gains 10
                    // mood, capped at 100.
                    if (GUI.Button(new Rect(screenPos.x - 25, Screen.height - screenPos.y - 200, 50, 50), string.Empty))
                        if (DNS.vegs >= 3 && frozenf <= 0) {
                            if (UnityEngine.Random.Range(1, 3) == 1) {
                                frozenf = 1200;
                                thissource.PlayOneShot(deathclip);
                            }
                            else frozenf = 1350;
                            DNS.vegs -= 3;
                            if (DNS.vegs == DNS.mushrooms) DNS.mushrooms -= 3;
                            foreach (GameObject i in DNS.people) {
                                i.GetComponent<Aborigen>().mood += 10;
                                if (i.GetComponent<Aborigen>().mood > 100) i.GetComponent<Aborigen>().mood = 100;
                            }
                        }
                    // Hover tooltip: the cooldown is shown as frozenf / 60, floored, so 1200 reads
                    // 20, followed by the vegs held against the price of 3.
                    if (new Rect(screenPos.x - 25, Screen.height - screenPos.y - 200, 50, 50).Contains(Event.current.mousePosition)) {
                        GUI.Box(new Rect(Event.current.mousePosition.x, Event.current.mousePosition.y, Perc(29f), Perc(30f)), string.Empty);
                        GUI.Label(new Rect(Event.current.mousePosition.x + Perc(2.5f), Event.current.mousePosition.y + Perc(3f), Perc(26f), Perc(28f)), L.G("Pay the musicians to increase mood of your people. ") + L.G("Cooldown: ") + Mathf.FloorToInt(frozenf / 60));
                        GUI.DrawTexture(new Rect(Event.current.mousePosition.x + Perc(3f), Event.current.mousePosition.y + Perc(23f), Perc(5f), Perc(5f)), bloodt);
                        GUI.Label(new Rect(Event.current.mousePosition.x + Perc(8f), Event.current.mousePosition.y + Perc(24.5f), Perc(22f), Perc(5f)), ": " + DNS.vegs + "/3");
                    }
                }
            }
            // Status icon beside the unit: 45 pixels left of it when rotation y is 0, and at its x
            // otherwise. Bleeding wins over frozen when both are set.
            if (myTransform.rotation.eulerAngles.y == 0) {
                if (frozen && !bloodb) GUI.DrawTexture(new Rect(
                    screenPos.x - 45,
                    screenPos.y + Perc(42f), 50, 50), frozent
                );
                if (bloodb) GUI.DrawTexture(new Rect(screenPos.x - 45, screenPos.y + Perc(42f), 50, 50), bloodt);
            }
            else {
                if (frozen && !bloodb) GUI.DrawTexture(new Rect(screenPos.x, screenPos.y + Perc(42f), 50, 50), frozent);
                if (bloodb) GUI.DrawTexture(new Rect(screenPos.x, screenPos.y + Perc(42f), 50, 50), bloodt);
            }
            GUI.skin = main;
            // Quest marker over a dtrader or gtrader at its stop with time left, lifted with zoom
            // like the health bar.
            if (dtrader || gtrader)
                if (ratusha != null && Vector2.Distance(myTransform.position, ratusha.transform.position) <= 5.1f && timer > 0)
                if (Camera.main.GetComponent<Camera>().orthographicSize < 4.8f) GUI.DrawTexture(new Rect(
                    screenPos.x - 20, Screen.height - screenPos.y - Perc(12f) * (6.6f - Camera.main.GetComponent<Camera>().orthographicSize), 40, 40), quest
                );
                else GUI.DrawTexture(new Rect(screenPos.x - 20, Screen.height - screenPos.y - Perc(14), 40, 40), quest);
            if (trader)
            {
                if (ratusha != null && Vector2.Distance(myTransform.position, ratusha.transform.position) <= 6.1f && timer > 0)
                    if (Camera.main.GetComponent<Camera>().orthographicSize < 4.8f) GUI.DrawTexture(new Rect(
                        screenPos.x - 20, Screen.height - screenPos.y - Perc(12f) * (6.6f - Camera.main.GetComponent<Camera>().orthographicSize), 40, 40), quest
                    );
                else GUI.DrawTexture(new Rect(screenPos.x - 20, Screen.height - screenPos.y - Perc(14), 40, 40), quest);
                // Presents button for specialization 7 during its stay, costing 3 pops.
                // DNS.present is drawn from 1 to 4, and the gain shrinks with it: 2 to 5 for 1, 2
                // to 4 for 2, 2 to 3 for 3, and exactly 2 for 4, since integer ranges exclude the
                // top.
                if (specialization == 7 && fight) {
                    GUI.skin = main;
                    if (GUI.Button(new Rect(screenPos.x - 25, Screen.height - screenPos.y - 250, 50, 50), string.Empty))
                        if (DNS.pops >= 3) {
                            DNS.pops -= 3;
                            DNS.presentb = true;
                            DNS.present = UnityEngine.Random.Range(1, 5);
                            if (DNS.present == 1) DNS.presentgain = UnityEngine.Random.Range(2, 6);
                            if (DNS.present == 2) DNS.presentgain = UnityEngine.Random.Range(2, 5);
                            if (DNS.present == 3) DNS.presentgain = UnityEngine.Random.Range(2, 4);
                            if (DNS.present == 4) DNS.presentgain = UnityEngine.Random.Range(2, 3);
                            if (DNS.present == 5) DNS.presentgain = 1;
                        }
                    if (new Rect(screenPos.x - 25, Screen.height - screenPos.y - 250, 50, 50).Contains(Event.current.mousePosition)) {
                        GUI.Box(new Rect(Event.current.mousePosition.x + Perc(1f), Event.current.mousePosition.y, Perc(23f), Perc(15f)), string.Empty);
                        GUI.Label(new Rect(Event.current.mousePosition.x + Perc(3f), Event.current.mousePosition.y + Perc(2f), Perc(20f), Perc(16f)), L.G("Get presents for candies!"));
                        GUI.DrawTexture(new Rect(Event.current.mousePosition.x + Perc(2.75f), Event.current.mousePosition.y + Perc(9f), Perc(5f), Perc(5f)), bloodt);
                        GUI.Label(new Rect(Event.current.mousePosition.x + Perc(8f), Event.current.mousePosition.y + Perc(10f), Perc(22f), Perc(5f)), ": " + DNS.pops + "/3");
                    }
                }
            }
            // Health bar for hostile units while the hero is not chosen, no villager selection is
            // open and DNS.nordtrust is below 2.
            if (!trader && !diplomat && !gtrader && !dtrader)
                if (specialization == 1 || specialization == 2)
                    if (!hschosen && !DNS.aborchoose && DNS.nordtrust < 2) {
                        if (specialization == 2 && type == 4) {
                            if (Camera.main.GetComponent<Camera>().orthographicSize < 4.8f) {
                                // Bar width is hp / 3, centred on the unit. The frame is maxhp / 3
                                // wide, 2 pixels taller and 1 pixel higher. Example: hp 60 of 100
                                // gives a 20-pixel bar starting 10 pixels left of centre, inside a
                                // 33.3-pixel frame.
                                GUI.DrawTexture(new Rect(
                                    screenPos.x - hp / 6, Screen.height - screenPos.y - Perc(10f) * (6.6f - Camera.main.GetComponent<Camera>().orthographicSize), (hp / 3), 50), healthbar
                                );
                                GUI.DrawTexture(new Rect(
                                    screenPos.x - maxhp / 6, Screen.height - screenPos.y - Perc(10f)
                                    * (6.6f - Camera.main.GetComponent<Camera>().orthographicSize) - 1, (maxhp / 3), 52), frame
                                );
                            }
                            else {
                                GUI.DrawTexture(new Rect(screenPos.x - hp / 6,
                                    Screen.height - screenPos.y - Perc(12f), (hp / 3), 50), healthbar
                                );
                                GUI.DrawTexture(new Rect(
                                    screenPos.x - maxhp / 6, Screen.height - screenPos.y - Perc(12f) - 1, (maxhp / 3), 52), frame
                                );
                            }
                        }
                        else {
                            if (Camera.main.GetComponent<Camera>().orthographicSize < 4.8f) {
                                GUI.DrawTexture(new Rect(
                                    screenPos.x - hp / 6,
                                    Screen.height - screenPos.y - Perc(4) * (6.6f - Camera.main.GetComponent<Camera>().orthographicSize), (hp / 3), 50), healthbar
                                );
                                GUI.DrawTexture(new Rect(
                                    screenPos.x - maxhp / 6,
                                    Screen.height - screenPos.y - Perc(4) * (6.6f - Camera.main.GetComponent<Camera>().orthographicSize) - 1, (maxhp / 3), 52), frame
                                );
                            }
                            else {
                                GUI.DrawTexture(new Rect(
                                    screenPos.x - hp / 6,
                                    Screen.height - screenPos.y - Perc(8f), (hp / 3), 50), healthbar
                                );
                                GUI.DrawTexture(new Rect(
                                    screenPos.x - maxhp / 6,
                                    Screen.height - screenPos.y - Perc(8f) - 1, (maxhp / 3), 52), frame
                                );
                            }
                        }
                        if (DNS.nordtrust < 2) {
                            if (type != 4) {
                                // Order button at screeny. On click it sends fightnear against
                                // this unit, but only if that villager is not swimming, in tropic,
                                // dead or on post, and has sleep and mood above 0. Its current
                                // activity is cancelled first: its partner, crop, barracks,
                                // animal, farm, tree or stone is released by clearing flags or
                                // marking it empty. fightnear is then cleared, so Update picks a
                                // new one.
                                if (GUI.Button(new Rect(screenPos.x - 20, screeny, 50, 50), string.Empty))
                                    if (fightnear != null && !fightnear.GetComponent<Aborigen>().swim && !fightnear.GetComponent<Aborigen>().tropic && !fightnear.GetComponent<Aborigen>().death && !fightnear.GetComponent<Aborigen>().post)
                                        if (fightnear.GetComponent<Aborigen>().sleep > 0 && fightnear.GetComponent<Aborigen>().mood > 0) {
                                            Aborigen san = fightnear.GetComponent<Aborigen>();
                                            san.sexperiod = 2000;
                                            if (san.reproprocess) {
                                                san.partner.GetComponent<Aborigen>().reproprocess = false;
                                                san.partner.GetComponent<Aborigen>().sex = false;
                                                san.sex = false;
                                                san.reproprocess = false;
                                            }
                                            if (san.deplantbool) {
                                                san.wheat.GetComponent<ObjectScript>().empty = true;
                                                san.wheat.GetComponent<ObjectScript>().pressed = false;
                                                san.deplantbool = false;
                                            }
                                            if (san.learning) {
                                                san.barracks.GetComponent<BuildingScript>().empty = true;
                                                san.learning = false;
                                            }
                                            if (san.hunting) {
                                                san.animal.GetComponent<AnimalScript>().fight = false;
                                                san.animal.GetComponent<AnimalScript>().empty = true;
                                                san.hunting = false;
                                            }
                                            if (san.plantprocess) {
                                                san.farm.GetComponent<BuildingScript>().empty = true;
                                                san.plantsbool = false;
                                                san.planting = false;
                                                san.plantprocess = false;
                                            }
                                            san.fightoff = false;
                                            san.down = false;
                                            if (san.workbool) {
                                                if (san.work == 1 || san.work == 3) san.tree.GetComponent<ObjectScript>().empty = true;
                                                if (san.work == 2 || san.work == 4 || san.work == 5)
                                                    san.stone.GetComponent<ObjectScript>().empty = true;
                                                san.workbool = false;
                                            }
                                            san.autowork = false;
                                            san.stonebool = false;
                                            fightnear.GetComponent<Aborigen>().fightoff = false;
                                            fightnear.GetComponent<Aborigen>().fight = true;
                                            fightnear.GetComponent<Aborigen>().near = gameObject;
                                            fightnear = null;
                                        }
                            }
                            else if (GUI.Button(new Rect(screenPos.x - 20, screeny, 50, 50), string.Empty))
                                if (fightnear != null && !fightnear.GetComponent<Aborigen>().swim && !fightnear.GetComponent<Aborigen>().tropic && !fightnear.GetComponent<Aborigen>().death && !fightnear.GetComponent<Aborigen>().post)
                                    if (fightnear.GetComponent<Aborigen>().sleep > 0 && fightnear.GetComponent<Aborigen>().mood > 0) {
                                        // Same order for type 4 units, whose button sits at their
                                        // higher screeny.
                                        Aborigen san = fightnear.GetComponent<Aborigen>();
                                        san.sexperiod = 2000;
                                        if (san.reproprocess) {
                                            san.partner.GetComponent<Aborigen>().reproprocess = false;
                                            san.partner.GetComponent<Aborigen>().sex = false;
                                            san.sex = false;
                                            san.reproprocess = false;
                                        }
                                        if (san.deplantbool) {
                                            san.wheat.GetComponent<ObjectScript>().empty = true;
                                            san.wheat.GetComponent<ObjectScript>().pressed = false;
                                            san.deplantbool = false;
                                        }
                                        if (san.learning) {
                                            san.barracks.GetComponent<BuildingScript>().empty = true;
                                            san.learning = false;
                                        }
                                        if (san.hunting) {
                                            san.animal.GetComponent<AnimalScript>().fight = false;
                                            san.animal.GetComponent<AnimalScript>().empty = true;
                                            san.hunting = false;
                                        }
                                        if (san.plantprocess) {
                                            san.farm.GetComponent<BuildingScript>().empty = true;
                                            san.plantsbool = false;
                                            san.planting = false;
                                            san.plantprocess = false;
                                        }
                                        san.fightoff = false;
                                        san.down = false;
                                        if (san.workbool) {
                                            if (san.work == 1 || san.work == 3) san.tree.GetComponent<ObjectScript>().empty = true;
                                            if (san.work == 2 || san.work == 4 || san.work == 5)
                                                san.stone.GetComponent<ObjectScript>().empty = true;
                                            san.workbool = false;
                                        }
                                        san.autowork = false;
                                        san.stonebool = false;
                                        fightnear.GetComponent<Aborigen>().fightoff = false;
                                        fightnear.GetComponent<Aborigen>().fight = true;
                                        fightnear.GetComponent<Aborigen>().near = gameObject;
                                        fightnear = null;
                                    }
                            if (!trader && !diplomat && !gtrader && !dtrader)
                                if (specialization == 3) {
                                    screenPos = Camera.main.WorldToScreenPoint(myTransform.position);
                                    if (fightnear != null && GUI.Button(new Rect(screenPos.x - 20, Screen.height - screenPos.y - 100, 50, 50), string.Empty)
                                        && !fightnear.GetComponent<Aborigen>().swim && !fightnear.GetComponent<Aborigen>().post &&
                                        fightnear.GetComponent<Aborigen>().tropic && !fightnear.GetComponent<Aborigen>().death &&
                                        !fightnear.GetComponent<Aborigen>().post
                                        && fightnear.GetComponent<Aborigen>().sleep > 0 && fightnear.GetComponent<Aborigen>().mood > 0
                                    ) {
                                        Aborigen san = fightnear.GetComponent<Aborigen>();
                                        san.sexperiod = 2000;
                                        if (san.reproprocess) {
                                            san.partner.GetComponent<Aborigen>().reproprocess = false;
                                            san.partner.GetComponent<Aborigen>().sex = false;
                                            san.sex = false;
                                            san.reproprocess = false;
                                        }
                                        if (san.deplantbool) {
                                            san.wheat.GetComponent<ObjectScript>().empty = true;
                                            san.wheat.GetComponent<ObjectScript>().pressed = false;
                                            san.deplantbool = false;
                                        }
                                        if (san.learning) {
                                            san.barracks.GetComponent<BuildingScript>().empty = true;
                                            san.learning = false;
                                        }
                                        if (san.hunting) {
                                            san.animal.GetComponent<AnimalScript>().fight = false;
                                            san.animal.GetComponent<AnimalScript>().empty = true;
                                            san.hunting = false;
                                        }
                                        if (san.plantprocess) {
                                            san.farm.GetComponent<BuildingScript>().empty = true;
                                            san.plantsbool = false;
                                            san.planting = false;
                                            san.plantprocess = false;
                                        }
                                        san.down = false;
                                        if (san.workbool) {
                                            if (san.work == 1 || san.work == 3) san.tree.GetComponent<ObjectScript>().empty = true;
                                            if (san.work == 2 || san.work == 4 || san.work == 5)
                                                san.stone.GetComponent<ObjectScript>().empty = true;
                                            san.workbool = false;
                                        }
                                        san.fightoff = false;
                                        san.autowork = false;
                                        san.stonebool = false;
                                        fightnear.GetComponent<Aborigen>().fight = true;
                                        fightnear.GetComponent<Aborigen>().near = gameObject;
                                        fightnear = null;
                                    }
                                }
                        }
                    }
        }
    }

    /// <summary>
    /// Re-arms the attack: the zeroed cooldown lets the next arrow or melee hit fire on the next
    /// in-range frame, and the attack sound plays now. Update never lowers attackspeed, so attacks
    /// repeat only as often as this is called.
    /// </summary>
    public void AttackspeedSwitcher() {
        attackspeed = 0;
        thissource.PlayOneShot(attackclip);
    }

    /// <summary>
    /// Picks the next type 1 fight animation, 0 or 1, since integer Random.Range excludes 2.
    /// </summary>
    public void HitTypeSwitcher() {
        hittype = UnityEngine.Random.Range(0, 2);
        if (hittype == 2) hittype = 1;
    }

    /// <summary>
    /// Lowers hp by the given amount without clamping and starts a half-second hit flash. Update
    /// handles death once hp is at or below 0. A negative amount would raise hp.
    /// </summary>
    public void Damage(int damage) {
        hp -= damage;
        damaged = true;
        damagetimer = 10;
    }
}
