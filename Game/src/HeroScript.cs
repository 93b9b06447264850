/*
 * Runs one player hero each frame. Start sets its stats and reads global upgrades from the
 * DayNightScript on the main camera. Update then works through a long chain of steps: reacquiring
 * references, faction type, portal travel, selection, gathering targets, automatic engagement,
 * orders, skills, melee, kill rewards and death. OnGUI and OnMouseOver handle selection, equipment
 * and skill buttons, and they only set flags and counters that the next Update consumes. Public
 * methods such as AttackspeedSwitcher, Shield, Ult, ShieldStop and UltStop are called from outside
 * this code. They time hits and skill effects against animation, so Update deals damage only after
 * they have set attackspeed, triggeredb or ulttriggered. The hero shares state with DNS, with
 * ControlScript through PercentScale and volume, and with other units by writing their hp, speed
 * and fight fields directly.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Hero unit driven by a per-frame state machine of bools (walk, fight, flagbool, shieldbool,
/// ultbool, reinc, swim) plus integer cooldowns counted in 1/60 s ticks. The int type picks the
/// hero kind and selects animations, voice clips, skill effects and panel textures; values 0 to 5
/// are used.
/// </summary>
public class HeroScript : MonoBehaviour
 {

	/// <summary>
	/// Taken from the main camera in Start and read by almost every method for global flags, menus,
	/// counters and colours, so Start must run before Update, OnGUI or OnMouseOver touch it.
	/// </summary>
	public DayNightScript DNS;

	/// <summary>
	/// Shared by every hero and overwritten each frame from ControlScript.percent, so the scale of
	/// Perc follows the last hero that ran Update.
	/// </summary>
	public static float PercentScale = 100.0f;

	/// <summary>
	/// Concatenates tag searches in the order given. An object carrying one of the tags appears
	/// once per matching tag, and an empty array yields an empty result.
	/// </summary>
	public static GameObject[] FindGameObjectsByTags(string[] tags) {
		List<GameObject> objs = new List<GameObject>();
		foreach (string tag in tags) {
			// Unity throws when asked for a tag that is not defined in the project, so one
			// misspelt tag in any caller's list aborts the whole search rather than returning
			// fewer objects.
			objs.AddRange(GameObject.FindGameObjectsWithTag(tag));
		}
		return objs.ToArray();
	}

	//method for changing values based on percentage
	public static float Perc(float rate) {
		// Uses the shorter side so sizes stay the same in portrait and landscape.
		float acc = Screen.height > Screen.width ? Screen.width : Screen.height;
		// On a 1920 by 1080 screen acc is 1080 and hundred is 10.8, so Perc(5) returns 54 pixels
		// with PercentScale at 100 and 27 pixels with PercentScale at 50.
		float hundred = acc / 100;
		return (hundred * rate) * (PercentScale/100);
	}

	/// <summary>
	/// Set when Update engages a target on its own; each kill check except the animal and cobold
	/// ones uses it, together with an empty candidate list, to walk the hero back to defpos, and
	/// selection or a click clears it so a commanded hero stays where it was sent.
	/// </summary>
	public bool triggered;
	

	/// <summary>
	/// Captured each frame the hero is fully idle and not walking; after a kill the hero returns
	/// here unless it is still the zero vector, which the kill checks treat as never set.
	/// </summary>
	public Vector3 defpos;
	/// <summary>
	/// Captured in Start and written back while idle, so the hero turns to its starting facing
	/// again after walking or fighting.
	/// </summary>
	public Vector3 defrot;

	/// <summary>
	/// Acts as a first-run marker: Start only initialises level, skill, hp and cooldowns while this
	/// is 0, then raises it.
	/// </summary>
	public int saveint;

	/// <summary>
	/// Candidate targets, cleared and refilled every Update. Clear is called with no null check, so
	/// the list depends on Unity serialising this public field into an instance. Skill area hits
	/// and automatic targeting both read it.
	/// </summary>
	public  List<GameObject> enemies;

	/// <summary>
	/// Picks animations, voices, skill effects and panel textures. The DNS faction flags in Update
	/// overwrite it every frame, so an inspector value lasts only while none of those flags is set.
	/// </summary>
	public int type;

	/// <summary>
	/// level counts unspent skill points, and skill counts points earned. Both start at 1 and rise
	/// together per 100 exp; unlocking a slot in OnGUI spends one level but leaves skill unchanged.
	/// </summary>
	public int level;
	public int skill;

	/// <summary>
	/// Equipped item ids, with 0 meaning none: necklace 1 to 3 and ring 1 to 4. Each id's bonus is
	/// added when it is picked in OnGUI and subtracted when it is taken off or swapped.
	/// </summary>
	public int necklace;
	public int ring;
	
	/// <summary>
	/// Index of the hit animation played in melee range: 0 to 4 for most types and 0 to 3 for type
	/// 4, where 0 and 1 fire a bullet instead of dealing melee damage.
	/// </summary>
	public int hittype;

	/// <summary>
	/// Set by Shield and cleared by Update right after the skill 1 area hit, so one cast lands one
	/// hit.
	/// </summary>
	public  bool triggeredb;
	/// <summary>
	/// Set by Ult and cleared by Update right after the ultimate's effect, so the effect happens
	/// once per cast.
	/// </summary>
	public  bool ulttriggered;
	private bool enemydead;
	/// <summary>
	/// Countdown that clears enemydead; while enemydead is true, kill rewards are not granted
	/// again.
	/// </summary>
	private float enemydeadfloat = 50.0f;

	/// <summary>
	/// True while the hero is selected. It owns the chosenm material, lets right-click orders
	/// through, opens the panel, stops automatic engagement and adds animals to the candidate list.
	/// </summary>
	public bool chosen;
	public bool choosed;
	/// <summary>
	/// Skill 2 in progress, set by its panel button. Update clears it by type, either at once or
	/// when cd2 drops past the thresholds near the end of the skill blocks.
	/// </summary>
	public bool flagbool;
	/// <summary>
	/// True during type 2's revive; it pauses the death countdown and plays KReinc until reincf
	/// runs out.
	/// </summary>
	public bool reinc;
	/// <summary>
	/// Skill 1 in progress. Update's skill block never clears it; ShieldStop or a move order does.
	/// </summary>
	public bool shieldbool;
	/// <summary>
	/// Ultimate in progress, cleared by UltStop, a move order or the cd4 checks after the skill
	/// blocks.
	/// </summary>
	public bool ultbool;
	public bool guishown;
	public bool walk;
	/// <summary>
	/// While true, the hero keeps its current target instead of switching to the nearest, and
	/// right-click orders leave walkpoint alone. It is cleared when the hero reaches attack range
	/// or whenever fight is false.
	/// </summary>
	public bool fightwalk;
	/// <summary>
	/// Requests the run animation. It is set while walking or closing on a target, and cleared on
	/// arrival, on kills and when a skill starts.
	/// </summary>
	public bool animate;
	public bool fight;
	/// <summary>
	/// Hover flag from OnMouseOver and OnMouseExit; it selects the shownm material and shows the
	/// health bar.
	/// </summary>
	public bool shown;
	/// <summary>
	/// mining or dungeon adds cobolds from anywhere on the map as candidates.
	/// </summary>
	public  bool mining;
	public  bool dungeon;
	/// <summary>
	/// With tropiccount, tropic chooses which x band accepts move clicks and whether forest
	/// creatures count as targets; each portal crossing sets both.
	/// </summary>
	public  bool tropic;
	/// <summary>
	/// Starts a portal crossing that Update handles first; any right-click order cancels it.
	/// </summary>
	public  bool swim;
	public bool necklaceb;
	public bool ringb;

	/// <summary>
	/// Portal leg, 1 to 4; the existing swim comments in Update describe each leg.
	/// </summary>
	public int swimint;
	public  int tropiccount;

	/// <summary>
	/// Whether each skill slot is unlocked. open3 also gives type 5 its heal aura and type 2 its F
	/// hit animations. open4 lets type 2 revive on death.
	/// </summary>
	public  bool open1;
	public  bool open2;
	public  bool open3;
	public  bool open4;
	/// <summary>
	/// Latched after the first attack announcement, so each hero plays it at most once.
	/// </summary>
	public  bool announcecheck;
	/// <summary>
	/// Lets the panel draw even when two or more soldiers are selected.
	/// </summary>
	public  bool masschosen;
	
	public Material def;
	public Material chosenm;
	public Material shownm;

	/// <summary>
	/// hp at or below 0 starts the death sequence. maxhp divides both health bars and the panel
	/// bar, so Start gives it 100 when it is left at 0.
	/// </summary>
	public float hp;
	public float maxhp;
	public float mana;
	public float maxmana;
	/// <summary>
	/// Revive countdown: it drops 30 per second from 60, so a revive takes 2 s before hp is
	/// refilled.
	/// </summary>
	public float reincf;
	/// <summary>
	/// hptimer counts down in ticks while out of combat; each time it reaches 0, one hp is restored
	/// and it reloads from maxhptimer.
	/// </summary>
	public float hptimer;
	public float maxhptimer;
	public float manatimer;

	/// <summary>
	/// Pixel widths of the hovering health bar and its frame, recomputed every Update from hp and
	/// the camera zoom and drawn in OnGUI at 1/2.5 of this width.
	/// </summary>
	public float HealthBarLength;
	public float MaxHealthBarLength;

	/// <summary>
	/// Death countdown from 18; the body is destroyed at 0, and the value 18 itself marks the first
	/// frame of death.
	/// </summary>
	public float death;
	/// <summary>
	/// Type 5 aura timer in ticks; 900 ticks between heals.
	/// </summary>
	public float healtimer;
	/// <summary>
	/// Cooldowns in 1/60 s ticks for skill slots 1, 2 and 4 (slot 3 is passive). They also time how
	/// long skill 2 and the ultimate keep their flags set.
	/// </summary>
	public float cd1, cd2, cd4;
	
	/// <summary>
	/// Melee damage per hit. It is raised by upgrades, items and skill 3, and DwarfHittypeSwitcher
	/// assigns it outright for ranged or close attacks.
	/// </summary>
	public int damage;
	/// <summary>
	/// walkcount alternates so a move voice line plays on every second order; it starts at 2 so the
	/// first order speaks. v1 picks which of four lines plays.
	/// </summary>
	public int walkcount;
	public int v1;


	public float armor;

	/// <summary>
	/// Icon shown on the child sprite above the hero while swim is true.
	/// </summary>
	public Sprite swimt;

	/// <summary>
	/// Portrait texture chosen in Start from the DNS flags; small1 to small6 are the candidates.
	/// </summary>
	public Texture2D small;

	public Texture2D small1;
	public Texture2D small2;
	public Texture2D small3;
	public Texture2D small4;
	public Texture2D small5;
	public Texture2D small6;

	//здоровье
	public Texture2D healthbar;

	public Texture2D frame;

	/// <summary>
	/// Slot icons for type 0. The groups below keep the same slot order for the other types: d for
	/// 1, k for 2, dr for 3, w for 4 and driad for 5.
	/// </summary>
	public Texture2D spell1;
	public Texture2D spell2;
	public Texture2D spell3;
	public Texture2D ulti;

	/// <summary>
	/// Drawn on a jewellery picker button whose item stock is empty.
	/// </summary>
	public Texture2D locked;
		
	/// <summary>
	/// Button drawn on a closed skill slot; clicking it spends a level point.
	/// </summary>
	public Texture2D newspell;
	
	public Texture2D dspell1;
	public Texture2D dspell2;
	public Texture2D dspell3;
	public Texture2D dulti;

	public Texture2D kspell1;
	public Texture2D kspell2;
	public Texture2D kspell3;
	public Texture2D kulti;

	public Texture2D drspell1;
	public Texture2D drspell2;
	public Texture2D drspell3;
	public Texture2D drulti;
	
	public Texture2D wspell1;
	public Texture2D wspell2;
	public Texture2D wspell3;
	public Texture2D wulti;

	public Texture2D hpt;
	public Texture2D dmgt;
	public Texture2D attackranget;
	public Texture2D healthinvbar;

	public Texture2D driad1;
	public Texture2D driad2;
	public Texture2D driad3;
	public Texture2D driadulti;

	/// <summary>
	/// Locked icons, four per type in slot order, drawn over a closed slot when no level point is
	/// left.
	/// </summary>
	public Texture2D driad1l;
	public Texture2D driad2l;
	public Texture2D driad3l;
	public Texture2D driad4l;

	public Texture2D druid1l;
	public Texture2D druid2l;
	public Texture2D druid3l;
	public Texture2D druid4l;

	public Texture2D worker1l;
	public Texture2D worker2l;
	public Texture2D worker3l;
	public Texture2D worker4l;

	public Texture2D war1l;
	public Texture2D war2l;
	public Texture2D war3l;
	public Texture2D war4l;

	public Texture2D knight1l;
	public Texture2D knight2l;
	public Texture2D knight3l;
	public Texture2D knight4l;

	public Texture2D pal1l;
	public Texture2D pal2l;
	public Texture2D pal3l;
	public Texture2D pal4l;
	/// <summary>
	/// Portrait drawn in the centre of the panel, one per type; clicking it starts the DNS movement
	/// mode for this hero.
	/// </summary>
	public Texture2D palt;
	public Texture2D wart;
	public Texture2D workt;
	public Texture2D darkt;
	public Texture2D druidt;
	public Texture2D driadt;

	/// <summary>
	/// expt fills the exp bar over the back strip, and fon is the panel background.
	/// </summary>
	public Texture2D expt;

	public Texture2D back;
	public Texture2D fon;

	/// <summary>
	/// Item textures: necklacet and ringt are the empty slots, ring1 to ring4 and neck1 to neck3
	/// match the equipped ids.
	/// </summary>
	public Texture2D necklacet, ringt, ring1, ring2, ring3, ring4, neck1, neck2, neck3;

	/// <summary>
	/// Target of walking; only x is used, since all movement keeps the hero's own y.
	/// </summary>
	public Vector3 walkpoint;

	/// <summary>
	/// Units per second passed to every MoveTowards call.
	/// </summary>
	public float speed;
	/// <summary>
	/// attackspeed gates melee hits: a hit lands only at 0 or below, and nothing in Update counts
	/// it down. AttackspeedSwitcher or a kill sets it to 0, and each hit or skill cast reloads
	/// maxattackspeed.
	/// </summary>
	public float attackspeed;
	public float maxattackspeed;
	/// <summary>
	/// Sets the hittype bands and the melee stop distance. With attackrange 4, a target beyond 3
	/// units gives hittype 0, one between 0.4 and 3 gives 1, and one within 0.4 gives 2 or 3.
	/// </summary>
	public float attackrange;
	/// <summary>
	/// exp drives level-ups at 100. maxexp is used only to scale the exp bar.
	/// </summary>
	public float exp;
	public float maxexp;
	
	public GUISkin main;

	/// <summary>
	/// Child object created in Start; its SpriteRenderer (SSSR) shows the swim icon.
	/// </summary>
	public GameObject spriteobj;
	/// <summary>
	/// Prefabs spawned by skills and events: healing on a heal, flag, dflag, rune2, magicbush and
	/// tower for skill 2, ravens and rune1 for skill 1, bush, treant and ult for ultimates, rune3
	/// on revive, and blood on melee hits.
	/// </summary>
	public GameObject healing;
	public GameObject trportal;
	public GameObject trportalback;
	/// <summary>
	/// Found lazily by tag while the desert feast is pending.
	/// </summary>
	public GameObject crowd;
	/// <summary>
	/// Current target. Kills clear it, and the automatic or melee block picks a new one from the
	/// candidates.
	/// </summary>
	public GameObject enemy;
	public GameObject bullet, bigbullet;
	public GameObject click;
	public GameObject blood;
	public GameObject flag, dflag;
	/// <summary>
	/// Spawned in pairs by type 2's skill 2 button.
	/// </summary>
	public GameObject skeleton;
	public GameObject ravens;
	public GameObject rune1;
	public GameObject rune2;
	public GameObject rune3;
	public GameObject bush;
	public GameObject magicbush;
	public GameObject tower;
	public GameObject treant;
	public GameObject shield;
	public GameObject ult;
	/// <summary>
	/// Ground marker that follows walkpoint or the current target, and is parked at y 60 when not
	/// needed.
	/// </summary>
	public GameObject flagg;
	/// <summary>
	/// Holder of ControlScript, found by tag in Start; Update checks it for null before reading
	/// scale and volume.
	/// </summary>
	public GameObject controller;
	
	public Animator anim;
	
	/// <summary>
	/// Hero position in screen pixels, refreshed in OnGUI and AttackspeedSwitcher and used to place
	/// floating numbers.
	/// </summary>
	public Vector3 screenPos;
	
	/// <summary>
	/// Source of AU; must be assigned, since Update fetches its AudioSource when AU is null.
	/// </summary>
	public GameObject weathersound;

	public GameObject announcesound;
		
	/// <summary>
	/// Which clip plays is decided at each call site by type and by whether Locale.Language is
	/// Russian or Ukrainian, not by the field name.
	/// </summary>
	public AudioClip attacka, attackar, ravensound;
	public AudioClip demontorch, reincarnation, skeletonsound, workerhit, driadspell;
	/// <summary>
	/// AU is weathersound's AudioSource and plays world effects such as ravens, revive, the demon
	/// torch and the dryad spell. thissource is the hero's own source for voice lines and hits;
	/// Update copies the sound setting into its volume every frame.
	/// </summary>
	public AudioSource AU;
	public AudioSource thissource;
	
	/// <summary>
	/// BC is resized for some faction types. SR carries the def, chosenm, shownm or damagedmat
	/// material. SSSR is the renderer on spriteobj.
	/// </summary>
	public BoxCollider2D BC;
	public SpriteRenderer SR;
	public SpriteRenderer SSSR;
	
	public AudioClip hit, shotgun;
	
	public AudioClip healsound;

	public AudioClip wrongsound;

	public AudioClip driuclick1, driuclick2, driuclick3;
	public AudioClip driuclick1r, driuclick2r, driuclick3r;

	public AudioClip driuwalk1, driuwalk2, driuwalk3;
	public AudioClip driuwalk1r, driuwalk2r, driuwalk3r;

	public AudioClip driuskill1, driuskill2, driuulti;
	public AudioClip driuskill1r, driuskill2r, driuultir;

	public AudioClip druclick1, druclick2, druclick3;
	public AudioClip druclick1r, druclick2r, druclick3r;

	public AudioClip druwalk1, druwalk2, druwalk3;
	public AudioClip druwalk1r, druwalk2r, druwalk3r;

	public AudioClip druskill1, druskill2, druulti;
	public AudioClip druskill1r, druskill2r, druultir;

	public AudioClip wattack1;

	public AudioClip wruclick1, wruclick2, wruclick3;
	public AudioClip wruclick1r, wruclick2r, wruclick3r;

	public AudioClip wruwalk1, wruwalk2, wruwalk3;
	public AudioClip wruwalk1r, wruwalk2r, wruwalk3r;

	public AudioClip wruskill1, wruskill2, wruulti;
	public AudioClip wruskill1r, wruskill2r, wruultir;

	public AudioClip attack1;

	public AudioClip click1, click2, click3, click4, click5;
	public AudioClip rclick1, rclick2, rclick3, rclick4, rclick5;

	public AudioClip s1, s2, s3;
	public AudioClip rs1;

	public AudioClip f3;
	public AudioClip rf3;

	public AudioClip rs2, rs3;
	public AudioClip death1;

	public AudioClip rshield1, rglag1, rult1;
	public AudioClip shield1, flag1, ult1;

	public AudioClip kraven;
	public AudioClip krraven1;

	public AudioClip kclick;
	public AudioClip rukclick;

	public AudioClip kgo;
	public AudioClip kgo1;

	public AudioClip krdeath1;
	public AudioClip krattack;

	public AudioClip kattack1;

	public AudioClip kclick1, kclick2, kclick3;
	public AudioClip krclick1, krclick2, krclick3;

	public AudioClip ks1, ks2, ks3;
	public AudioClip krs1;

	public AudioClip kf3;
	public AudioClip krf3;

	public AudioClip krs2, krs3;
	public AudioClip kdeath1;

	public AudioClip krshield1, krglag1, krult1;
	public AudioClip kshield1, kflag1, kult1;

	public AudioClip dattack1, dattack2;

	public AudioClip dclick1, dclick2, dclick3, dclick4, dclick5;
	public AudioClip drclick1, drclick2, drclick3, drclick4, drclick5;

	public AudioClip ds1, ds2, ds3;
	public AudioClip drs1;

	public AudioClip df3;
	public AudioClip drf3;

	public AudioClip drs2, drs3;
	public AudioClip ddeath1, drdeath1;

	public AudioClip drshield1, drglag1, drult1;
	public AudioClip dshield1;

	/// <summary>
	/// Flash state started by Damage: damaged turns it on and damagetimer counts it down.
	/// </summary>
	private bool damaged;
	private float damagetimer;

	public Material damagedmat;

	
	/// <summary>
	/// Rolls an initial hittype in 0..4, because the int overload of Random.Range excludes its
	/// upper bound.
	/// </summary>
	void Start () {
		hittype = Random.Range (0, 5);
		// These defaults apply on every Start, saved or not: v1 and walkcount make the first move
		// order speak, maxhptimer gives 1 hp per 250 ticks, and death and reincf load the death
		// and revive countdowns.
		v1 = 1;
		walkcount = 2;
		maxhptimer = 250.0f;
		maxexp = 100.0f;
		death = 18.0f;
		reincf = 60.0f;
		// Start-time facing, restored whenever the hero goes idle.
		defrot = transform.eulerAngles;
		anim = GetComponent<Animator>();
		
		if (saveint == 0) {
			level = 1;
			skill = 1;
			// Full health on a fresh hero; the next check catches a zero maxhp.
			hp = maxhp;
			// A maxhp left at 0 would make hp/maxhp divide by zero in the health bar, so a default
			// of 100 is used.
			if (hp == 0){
				hp = maxhp = 100.0f;
			}
			mana = maxmana;

			// Every skill is ready at once on a fresh hero.
			cd1 = cd2 = cd4 = 0;

			// Raising saveint stops this block from running again on a later Start, which would
			// reset level and hp.
			maxattackspeed = 150; saveint += 1;
		}
		
		SR = GetComponent<SpriteRenderer> ();
		
		// Start always leaves the hero unselected with the default material.
		chosen = false;
		SR.material = def;
		// Both tag lookups may return null. Update guards controller, and it looks flagg up again
		// later.
		controller = GameObject.FindGameObjectWithTag ("Control");
		flagg = GameObject.FindGameObjectWithTag ("flagg");
		attackspeed = 0;

		// A DayNightScript must sit on the main camera; every later DNS access assumes it does.
		DNS = Camera.main.GetComponent<DayNightScript> ();

		// Global upgrades on DNS are added on top of the inspector values each time Start runs.
		if (DNS.atckup) {
			damage += 5;
		}
		if (DNS.shieldup) {
			maxhp += 20;
			hp = maxhp;
		}
		if (DNS.speed) {
			speed += 0.2f;
		}

		// These checks run in order and each one overwrites the portrait, so the last flag that is
		// true wins; whitegod takes precedence over all the others.
		if (DNS.breadcount == 1) {
			small = small4;
			DNS.heroportrait = DNS.herop4;
		}
		if (DNS.dark) {
			small = small3;
			DNS.heroportrait = DNS.herop2;
		}
		if (DNS.nogod) {
			small = small5;
			DNS.heroportrait = DNS.herop6;
		}
		if (DNS.nature) {
			small = small6;
			DNS.heroportrait = DNS.herop5;
		}
		if (DNS.damagest == 5) {
			small = small2;
			DNS.heroportrait = DNS.herop3;
		}
		if (DNS.whitegod) {
			small = small1;
			DNS.heroportrait = DNS.herop1;
		}

		// Child sprite placed above the hero. OnGUI shows the swim icon on it while swim is true
		// and clears it otherwise.
		spriteobj = new GameObject ();
		// Parented before positioning, so the world offset set below is kept relative to the hero
		// as it moves.
		spriteobj.transform.SetParent (gameObject.transform);
		spriteobj.AddComponent<SpriteRenderer> ();
		spriteobj.transform.localScale = new Vector3 (0.5f, 0.5f, 0);
		// One unit above the hero and one unit nearer in z.
		spriteobj.transform.position = new Vector3 (transform.position.x, transform.position.y + 1, transform.position.z - 1);
		SSSR = spriteobj.GetComponent<SpriteRenderer> ();
	}

	/// <summary>
	/// Each frame runs the same order of steps: references and visuals, faction type, exp, portal
	/// legs, selection input, aura, target gathering, automatic engagement, cooldowns and regen,
	/// orders, animation, skills, melee, kill bookkeeping, and death. Later steps see flags set by
	/// earlier ones in the same frame, so moving a block changes behaviour.
	/// </summary>
	void Update () {

		// References are reacquired lazily here because Update uses them every frame and the scene
		// may not have them ready at Start.
		if (AU == null) {
			AU = weathersound.GetComponent<AudioSource>();
		}

		if (announcesound == null)
			{
				announcesound = GameObject.FindGameObjectWithTag("AS");
			}
	

		if (SR == null) {
			SR = GetComponent<SpriteRenderer>();
		}
		if (thissource == null) {
			thissource = GetComponent<AudioSource>();
		}
		if (BC == null) {
			BC = GetComponent<BoxCollider2D>();
		}

		if (!fight) {
			// A fightwalk left over from an earlier fight would otherwise freeze retargeting in
			// the next one.
			fightwalk = false;
		}

		// Damage flash: the timer drops 20 units per second from 10, so the flash lasts about 0.5
		// s. The material switches while the remainder modulo 10 is above 5.
		if (damaged) {
			// Trace: from 10, after 0.1 s the timer is 8 and 8 % 10 > 5 shows damagedmat; at 0.25
			// s it is 5 and def returns, so the flash is the first quarter second of the
			// half-second window.
			damagetimer -= Time.deltaTime * 20;
			if (damagetimer % 10 > 5) {
				SR.material = damagedmat;
			} else {
				SR.material = def;
			}

			// When the flash ends, the timer is reset to 10 and the selection material is restored
			// so that chosenm is not lost.
			if (damagetimer <= 0) {
				// Resetting here means a fresh Damage call always restarts the flash from 10.
				damagetimer = 10;
				damaged = false;

				if (!chosen) {
					SR.material = def;
				} else {
					SR.material = chosenm;
				}
			}
		}

		// The flash and chosen states own SR.material; only otherwise does hover select shownm.
		if (!damaged && !chosen) {
			if (shown) {
				SR.material = shownm;
			} else {
				SR.material = def;
			}
		}

		// The feast triggers once: desertfeast is cleared as soon as the hero comes within 4 units
		// of the crowd.
		if (DNS.desertfeast) {
			if (crowd == null) {
				crowd = GameObject.FindGameObjectWithTag("crowd");
			}

			if (crowd != null) 
			if (Vector2.Distance(transform.position, crowd.transform.position) < 4) {
				DNS.showaut = true;
				DNS.showautint = 45;
				DNS.desertfeast = false;
				DNS.feastmusic = true;
				chosen = false;
				SR.material = def;
			}
		}

		if (controller != null) {
			// Every hero writes the shared PercentScale here, and Perc reads it for all GUI
			// sizing.
			PercentScale = controller.GetComponent<ControlScript> ().percent;
			// Comparing first means the AudioSource volume is written only when the setting
			// changes.
			if (AU.volume != controller.GetComponent<ControlScript> ().sound) {
				AU.volume = controller.GetComponent<ControlScript>().sound;
			}
		}

		// Type 4 starts out of combat on hittype 0, the long-range shot, so that the first attack
		// fires a bullet.
		if (type == 4) if (!fight) if (hittype != 0) hittype = 0;

		// The DNS faction flags force the hero type every frame and resize the collider to fit
		// that sprite. When several flags are set, the last check wins.
		if (DNS.dark) {
			if (type != 2) type = 2;
			// The stored 0.6f reads back unchanged, so after the first write this comparison stays
			// false and the collider is not rewritten.
			if (BC.size.x != 0.6f)  {BC.size = new Vector2(0.6f, 0.7f); }
		}
		
		if (DNS.whitegod) if (type != 0) type = 0;

		if (DNS.damagest == 10) {
			if (type != 1) type = 1;
			// The offset is compared instead of the size, to detect whether this collider change
			// has already been applied.
			if (BC.offset.x != -0.2f) {BC.size = new Vector2(0.4f, 0.4f); BC.offset = new Vector2(-0.2f, -0.2f);}
		}


		if (DNS.nature) {
			if (type != 5) type = 5;
			if (BC.offset.x != -0.05f) {BC.size = new Vector2(0.4f, 0.4f); BC.offset = new Vector2(-0.05f, -0.05f);}
		}

		// Types 3 and 4 keep their inspector collider.
		if (DNS.breadcount == 1) {
			if (type != 3) type = 3;
		}

		if (DNS.nogod) {
			if (type != 4) type = 4;
		}
		// Each 100 exp grants one skill point (level) until skill reaches 4. After that, exp is
		// capped at 100.
		if (skill < 4) {
			// Trace: exp 104 at skill 2 gives skill 3, one more level point and exp 0; the extra 4
			// is discarded.
			if (exp >= 100) {skill += 1; level += 1; exp = 0;}
			} else {if (exp > 100) {exp = 100;}}

		// enemydeadfloat only counts down while a target exists, running at 30 per second from 50,
		// so about 1.7 s. It then allows a new kill reward.
		if (enemy != null) {
			if (enemydeadfloat > -1) {
				enemydeadfloat -= Time.deltaTime * 30;
			}
			if (enemydeadfloat <= 0) {
				enemydead = false;
				enemydeadfloat = 50;
			}
		}
		
		// swimint selects the portal leg: 1 and 3 walk to trportal and appear at trportalback,
		// while 2 and 4 go the other way. tropiccount records which tropic zone the hero ends up
		// in.
		if (swim) {
			if (swimint == 1) {
				// The animator is re-enabled because death and other states may have turned it
				// off.
				anim.enabled = true;
				if (trportal != null) {
					// z is forced to 2, the walking depth used by every MoveTowards target in this
					// class.
					transform.position = Vector3.MoveTowards(transform.position, new Vector3(trportal.transform.position.x, transform.position.y, 2), speed * Time.deltaTime);
				} else {
					// On the frame of the lookup the hero does not move; movement starts next
					// frame with the cached portal.
					trportal = GameObject.FindGameObjectWithTag("trportal");
				}
				// Facing is mirrored with a 180° Y rotation; 0 faces +x.
				if (transform.position.x - trportal.transform.position.x < 0) transform.eulerAngles = new Vector3(0, 0, 0);
				if (transform.position.x - trportal.transform.position.x > 0) transform.eulerAngles = new Vector3(0, 180, 0);
				// Arrival is judged on x only, within 0.5 units, because the y of the target is
				// replaced by the hero's own y.
				if (Vector2.Distance(transform.position, new Vector2(trportal.transform.position.x, transform.position.y)) < 0.5f) {
					if (trportalback == null) {
						trportalback = GameObject.FindGameObjectWithTag("trportalback");
					}
					// Teleport to the paired portal's x, keeping y and setting z back to 2.
					transform.position = new Vector3(trportalback.transform.position.x, transform.position.y, 2);
					// Arriving resets selection and combat so the hero does not keep fighting
					// across the portal.
					DNS.open4 = true; chosen = false; tropic = true; tropiccount = 0; fight = false;
					animate = false; swim = false;
				}
			}
			// Return leg: unlike leg 1 it leaves fight as it was, and clearing tropic puts move
			// clicks back in the eastern band.
			if (swimint == 2) {
				anim.enabled = true;
				if (trportalback != null) {
					transform.position = Vector3.MoveTowards(transform.position, new Vector3(trportalback.transform.position.x, transform.position.y, 2), speed * Time.deltaTime);
				} else {
					trportalback = GameObject.FindGameObjectWithTag("trportalback");
				}
				if (transform.position.x - trportalback.transform.position.x < 0) transform.eulerAngles = new Vector3(0, 0, 0);
				if (transform.position.x - trportalback.transform.position.x > 0) transform.eulerAngles = new Vector3(0, 180, 0);
				if (Vector2.Distance(transform.position, new Vector2(trportalback.transform.position.x, transform.position.y)) < 0.5f) {
					if (trportal == null) {
						trportal = GameObject.FindGameObjectWithTag("trportal");
					}
					transform.position = new Vector3(trportal.transform.position.x, transform.position.y, 2);
					DNS.open4 = true; chosen = false; tropic = false; tropiccount = 0;
					animate = false; swim = false;
				}
			}
			// This leg searches a different tag for trportalback, yet still reads trportal, which
			// must already be assigned.
			if (swimint == 3) {
				anim.enabled = true;
				
				if (trportalback == null) {
					trportalback = GameObject.FindGameObjectWithTag("desertportalback");
				}
				transform.position = Vector3.MoveTowards(transform.position, new Vector3(trportal.transform.position.x, transform.position.y, 2), speed * Time.deltaTime);
				if (transform.position.x - trportal.transform.position.x < 0) transform.eulerAngles = new Vector3(0, 0, 0);
				if (transform.position.x - trportal.transform.position.x > 0) transform.eulerAngles = new Vector3(0, 180, 0);
				if (Vector2.Distance(transform.position, new Vector2(trportal.transform.position.x, transform.position.y)) < 0.5f) {
					transform.position = new Vector3(trportalback.transform.position.x, transform.position.y, 2);
					DNS.open4 = true; chosen = false; tropic = true; tropiccount = 1; fight = false;
					animate = false; swim = false;
				}
			}
			// Neither portal is looked up on this leg, so it depends on both references cached by
			// an earlier leg.
			if (swimint == 4) {
				anim.enabled = true;
				transform.position = Vector3.MoveTowards(transform.position, new Vector3(trportalback.transform.position.x, transform.position.y, 2), speed * Time.deltaTime);
				if (transform.position.x - trportalback.transform.position.x < 0) transform.eulerAngles = new Vector3(0, 0, 0);
				if (transform.position.x - trportalback.transform.position.x > 0) transform.eulerAngles = new Vector3(0, 180, 0);
				if (Vector2.Distance(transform.position, new Vector2(trportalback.transform.position.x, transform.position.y)) < 0.5f) {
					transform.position = new Vector3(trportal.transform.position.x, transform.position.y, 2);
					DNS.open4 = true; chosen = false; tropic = false; tropiccount = 1;
					animate = false; swim = false;
				}
			}
		}

		// Box selection: choosed is set in OnGUI when the hero lies inside the drag rectangle.
		// Holding the left button then selects it while no heal, kill or build mode is active and
		// stargui exceeds 26.
		if (Input.GetMouseButton (0) && choosed && !DNS.healing && !DNS.killing && !DNS.building && DNS.stargui > 26) {
			// Cuts any voice line still playing so the selection line does not overlap it.
			thissource.Stop ();
			// vv is in 1..4 because the upper bound is excluded, so the branches that test vv == 5
			// never play.
			int vv = Random.Range(1, 5);
			// Russian and Ukrainian locales share the Russian voice set; every other language uses
			// the English clips.
			if (Locale.Language == "Russian" || Locale.Language == "Ukrainian")
			{
				if (type == 0) {
					if (vv == 1)
						thissource.PlayOneShot(rclick1);
					if (vv == 2) { thissource.PlayOneShot(rclick2); }
					if (vv == 3) { thissource.PlayOneShot(rclick3); }
					if (vv == 4) { thissource.PlayOneShot(rclick4); }
					if (vv == 5) { thissource.PlayOneShot(rclick5); }
				}
				if (type == 1) {
					if (vv == 1)
						thissource.PlayOneShot(drclick1);
					if (vv == 2) { thissource.PlayOneShot(drclick2); }
					if (vv == 3) { thissource.PlayOneShot(drclick3); }
					if (vv == 4) { thissource.PlayOneShot(drclick4); }
					if (vv == 5) { thissource.PlayOneShot(drclick5); }
				}
				if (type == 2) {
					if (vv == 1)
						thissource.PlayOneShot(krclick1);
					if (vv == 2) { thissource.PlayOneShot(krclick2); }
					if (vv == 3) { thissource.PlayOneShot(krclick3); }
					if (vv == 4) { thissource.PlayOneShot(rukclick); }
				}
				if (type == 3) {
					if (vv == 1)
						thissource.PlayOneShot(druclick1r);
					if (vv == 2) { thissource.PlayOneShot(druclick2r); }
					if (vv == 3) { thissource.PlayOneShot(druclick3r); }
					if (vv == 4) { thissource.PlayOneShot(druclick1r); }
				}
				if (type == 4) {
					if (vv == 1)
						thissource.PlayOneShot(wruclick1r);
					if (vv == 2) { thissource.PlayOneShot(wruclick2r); }
					if (vv == 3) { thissource.PlayOneShot(wruclick3r); }
					if (vv == 4) { thissource.PlayOneShot(wruclick1r); }
					if (vv == 5) { thissource.PlayOneShot(wruclick1r); }
				}
				if (type == 5) {
					if (vv == 1)
						thissource.PlayOneShot(driuclick1r);
					if (vv == 2) { thissource.PlayOneShot(driuclick2r); }
					if (vv == 3) { thissource.PlayOneShot(driuclick3r); }
					if (vv == 4) { thissource.PlayOneShot(driuclick1r); }
				}
			}
			else
			{
				if (type == 0) {
					if (vv == 1)
						thissource.PlayOneShot(click1);
					if (vv == 2) { thissource.PlayOneShot(click2); }
					if (vv == 3) { thissource.PlayOneShot(click3); }
					if (vv == 4) { thissource.PlayOneShot(click4); }
					if (vv == 5) { thissource.PlayOneShot(click5); }
				}
				if (type == 1) {
					if (vv == 1)
						thissource.PlayOneShot(dclick1);
					if (vv == 2) { thissource.PlayOneShot(dclick2); }
					if (vv == 3) { thissource.PlayOneShot(dclick3); }
					if (vv == 4) { thissource.PlayOneShot(dclick4); }
					if (vv == 5) { thissource.PlayOneShot(dclick5); }
				}
				if (type == 2) {
					if (vv == 1)
						thissource.PlayOneShot(kclick1);
					if (vv == 2) { thissource.PlayOneShot(kclick2); }
					if (vv == 3) { thissource.PlayOneShot(kclick3); }
					if (vv == 4) { thissource.PlayOneShot(kclick); }
				}
				if (type == 3) {
					if (vv == 1)
						thissource.PlayOneShot(druclick1);
					if (vv == 2) { thissource.PlayOneShot(druclick2); }
					if (vv == 3) { thissource.PlayOneShot(druclick3); }
					if (vv == 4) { thissource.PlayOneShot(druclick1); }
				}
				if (type == 4) {
					if (vv == 1)
						thissource.PlayOneShot(wruclick1r);
					if (vv == 2) { thissource.PlayOneShot(wruclick2r); }
					if (vv == 3) { thissource.PlayOneShot(wruclick3r); }
					if (vv == 4) { thissource.PlayOneShot(wruclick1r); }
				}
				if (type == 5) {
					if (vv == 1)
						thissource.PlayOneShot(driuclick1);
					if (vv == 2) { thissource.PlayOneShot(driuclick2); }
					if (vv == 3) { thissource.PlayOneShot(driuclick3); }
					if (vv == 4) { thissource.PlayOneShot(driuclick1); }
				}
			}
			// DNS.open4 is cleared on every selection and set again when a portal crossing ends.
			DNS.open4 = false;
			chosen = true;
			SR.material = chosenm;
								
			// Selecting the hero clears every Aborigen selection and closes the build and menu
			// panels, so only one kind of unit is commanded.
			foreach (GameObject x in DNS.people) {
				Aborigen Ab = x.GetComponent<Aborigen>();
				Ab.defchoose = false; Ab.chosen = false;
			}
			
			DNS.aborchoose = false;

			DNS.buildmenu = false;
			DNS.addmenu = false;
			DNS.mapmenu = false;
			DNS.wagons = false;
			DNS.settlegrade = false;
			DNS.choosemenu = false;
			DNS.relmenu = false;
			DNS.building = false;
			DNS.planting = false;
		}

		// flag is the prefab field, so with no prefab assigned this tag lookup runs every frame.
		if (flag == null) {
			flagg = GameObject.FindGameObjectWithTag("flagg");
		}

		if (controller != null) {
			// Copied every frame, so a sound setting change takes effect on the next frame.
			thissource.volume = controller.GetComponent<ControlScript>().sound;
		}
	
		// Type 5 with skill 3 heals nearby units: every 900 ticks, which is 15 s, each person or
		// soldier within 10 units gains 1 hp.
		if (open3 && type == 5) {
			// healtimer starts at 0, so the first heal lands on the first frame after skill 3
			// opens, then every 900 ticks.
			healtimer -= Time.deltaTime*60;
			
			if(healtimer <= 0) {
				
				foreach (GameObject x in DNS.people){
					if (Vector2.Distance(x.transform.position, this.transform.position) < 10) {
						// Every entry in DNS.people is assumed to carry Aborigen; soldiers are
						// checked for either script.
						x.GetComponent<Aborigen>().hp += 1;
					}
				}
				
				foreach (GameObject soldier in DNS.soldiers) {
					if (Vector2.Distance(soldier.transform.position, this.transform.position) < 10) {
						if (soldier.GetComponent<SoldierScript>() != null) 
							soldier.GetComponent<SoldierScript>().hp += 1;
						if (soldier.GetComponent<MercenaryScript>() != null) 
							soldier.GetComponent<MercenaryScript>().hp += 1;
					}
				}
				
				healtimer = 900;
				
			}
		}

		// Per-type spatial blend for the hero's voice; types 3 to 5 keep the inspector value.
		if (type == 0)
		if (thissource.spatialBlend != 0.7f) thissource.spatialBlend = 0.7f;
		if (type == 1)
		if (thissource.spatialBlend != 0.25f) thissource.spatialBlend = 0.25f;
		if (type == 2)
		if (thissource.spatialBlend != 0.01f) thissource.spatialBlend = 0.01f;

		// Hard clamp of the map's right edge at x = 405.
		if (transform.position.x > 405) transform.position = new Vector3(405, transform.position.y, transform.position.z);

		// Reports the hero's position to Haze each frame; the visibility filters below also ask
		// Haze.
		Haze.AddVisited (this.transform.position);
		Haze.AddConrolled (this.transform.position);

		// The candidate list is rebuilt every frame from tag searches; each group applies its own
		// conditions for alive, visible in Haze and within 20 units.
		enemies.Clear ();

		// enemies

		GameObject[] enemies1 = FindGameObjectsByTags (new string[] { "enemy", "skeleton", "skeletonarcher", "skeletonknight", "reaper" });

		// Objects under these tags count only if they carry OrcScript; entries without it are
		// skipped here.
		foreach (GameObject x in enemies1) {
			if (x.GetComponent<OrcScript> () != null)
			if (x.GetComponent<OrcScript>().hp > 0) 
			if (Haze.isVisible(x.transform.position))
			if (Vector2.Distance(transform.position, x.transform.position) < 20)
				{
					enemies.Add(x);
				}
		}

		// northerners

		if (DNS.nordtrust < 2) {
			GameObject[] enemies2 = FindGameObjectsByTags (new string[] { "nordaxe", "nordbow" });

			foreach (GameObject x in enemies2) {
				if (x.GetComponent<OrcScript> () != null)
				if (x.GetComponent<OrcScript>().hp > 0) 
				if (Haze.isVisible(x.transform.position))
				if (Vector2.Distance(transform.position, x.transform.position) < 20)
					{
						enemies.Add(x);
					}
			}
		}
		
		// necromancer

		GameObject[] enemies3 = GameObject.FindGameObjectsWithTag("necromancer");
		
		foreach (GameObject x in enemies3) {
			// The necromancer group adds the same alive, visible and in-range checks as the first
			// group.
			if (x != null)
			if (x.GetComponent<NecrScript>() != null)
			if (x.GetComponent<NecrScript>().hp > 0) 
			if (Haze.isVisible(x.transform.position))
			if (Vector2.Distance(transform.position, x.transform.position) < 20)
				{
					enemies.Add(x);
				}
		}
		
		//northerners

		GameObject[] enemies8 = GameObject.FindGameObjectsWithTag ("nord");
		
		// Nord-tagged units are added with no distance or visibility limit, so they are picked
		// from anywhere.
		foreach (GameObject x in enemies8) {
			// Every nord-tagged object is assumed to carry NordScript.
			if (x.GetComponent<NordScript>().hp > 0) {enemies.Add(x);}
		}

		//aborigens & elementals

		GameObject[] enemies9 = FindGameObjectsByTags (new string[] { "aborigen" , "elemental"});
		
		foreach (GameObject x in enemies9) {
			// Aborigens and elementals west of x = -660 are ignored.
			if (x.transform.position.x > -660)
			if (x.GetComponent<AborigenScript>().hp > 0) 
			if (Vector2.Distance(transform.position, x.transform.position) < 20)
				{
					enemies.Add(x);
				}
		}

		// specialized aborigens
		
		if (DNS.tropicwar || DNS.tribestrust <= -2) {
			GameObject[] enemies13 = GameObject.FindGameObjectsWithTag("aborigen");
			
			foreach (GameObject x in enemies13) {
				if (x.GetComponent<AborigenScript>().specialization == 1)
				if (x.GetComponent<AborigenScript>().hp > 0) 
				if (Haze.isVisible(x.transform.position))
				if (Vector2.Distance(transform.position, x.transform.position) < 20)
					{
						enemies.Add(x);
					}
			}
		
			GameObject[] enemies15 = GameObject.FindGameObjectsWithTag ("building");
			
			foreach (GameObject x in enemies15) {
				if (x.GetComponent<BuildingScript>() != null)
					if (x.GetComponent<BuildingScript>().building == 70) {
						if (Haze.isVisible(x.transform.position))
						if (Vector2.Distance(transform.position, x.transform.position) < 20) {
							enemies.Add(x);
						}
					}
			}
			
			GameObject[] enemies14 = GameObject.FindGameObjectsWithTag ("bungalow");
			
			foreach (GameObject x in enemies14) {
				if (x.GetComponent<BuildingScript>().building == 73) {
					if (Haze.isVisible(x.transform.position))
					if (Vector2.Distance(transform.position, x.transform.position) < 20) {
						enemies.Add(x);
					}
				}
			}
		}	
		
		// desert

		GameObject[] enemies22 = GameObject.FindGameObjectsWithTag("desertangry");

		// Every desertangry object is added with no hp, range or visibility check.
		foreach (GameObject x in enemies22) {
			enemies.Add(x);
		}
		
		// bandits

		GameObject[] enemies4 = FindGameObjectsByTags (new string[] { "bandit", "banditboss"});
		
		// Bandits need to be alive and within 20 units, but the Haze visibility test is not
		// applied.
		foreach (GameObject x in enemies4) {
			if (x.GetComponent<BanditScript>().hp > 0) {if (Vector2.Distance(transform.position, x.transform.position) < 20)
				{
					enemies.Add(x);
				}}
		}

		// coboldes & minecoboldes

		if (mining || dungeon) {
			// Cobolds join from any distance while mining or in a dungeon, with no visibility
			// test.
			GameObject[] enemies10 = FindGameObjectsByTags(new string[] {"cobold" , "minecobold" });
			
			foreach (GameObject x in enemies10) {
				if (x.GetComponent<CoboldScript>().hp > 0) {
					enemies.Add(x);
				}
			}
		}

		// forest

		GameObject[] enemies7 = FindGameObjectsByTags (new string[] { "hound" , "crab" , "naga1" , "naga2" });
		
		foreach (GameObject x in enemies7) {
			if (x != null)
			if (x.GetComponent<AborigenScript> ().hp > 0) 
					if ((tropic && tropiccount == 1 || x.transform.position.x > -400 && !tropic)
			    && !x.GetComponent<AborigenScript>().exit && Vector2.Distance (transform.position, x.transform.position) < 20) {
					enemies.Add(x);
					}
		}

		//northerners

		if (DNS.nordtrust < 2) {
		// Northern buildings need only be alive and within 20 units; visibility is not checked.
		GameObject[] enemies20 = FindGameObjectsByTags (new string [] { "nordratusha", "nordtower", "nordhouse" });

		foreach (GameObject x in enemies20) {
					if (x.GetComponent<BuildingScript>() != null)
						if (x.GetComponent<BuildingScript>().hp > 0)
						if (Vector2.Distance(transform.position, x.transform.position) < 20) {
								enemies.Add(x);
							}
				}
		}

		// animals

		if (chosen) {
			// Being selected clears DNS.open4 and triggered every frame.
			if (DNS.open4) DNS.open4 = false;
			if (triggered) triggered = false;
			// Animals are candidates only while the hero is selected. Automatic engagement is
			// skipped then, so the skill area hits, which iterate this list, are what reach
			// animals.
			GameObject[] enemies11 = GameObject.FindGameObjectsWithTag("animal");
			
			foreach (GameObject x in enemies11) {
				
				if (x.GetComponent<AnimalScript>().hp > 0) {
					enemies.Add(x);
				}
			}

			GameObject[] enemies17 = GameObject.FindGameObjectsWithTag ("deer");
			
			foreach (GameObject x in enemies17) {
				
				if (x.GetComponent<AnimalScript>().hp > 0) {
					enemies.Add(x);
				}
			}
			
			GameObject[] enemies16 = GameObject.FindGameObjectsWithTag ("bear");
			
			foreach (GameObject x in enemies16) {
				
				if (x.GetComponent<AnimalScript>().hp > 0) {
					enemies.Add(x);
				}
			}

		}

		// attack

		if (!chosen && !walk) {
			// Automatic engagement runs only for a hero that is neither selected nor walking to an
			// order point.
			if (enemy == null) {
				if (enemies.Count > 0) {
					if (enemies != null) {
						// The exclusive upper bound combined with Count - 1 means the last
						// candidate is never picked at random, and a single candidate always gives
						// index 0.
						enemy = enemies [Random.Range (0, enemies.Count - 1)];
					}
				}
			}

			// Retargeting to the nearest candidate is skipped during fightwalk so the hero keeps
			// the target it was sent to.
			if (fightwalk == false) {
				foreach (GameObject X in enemies) {
					if (enemy != null) {
						// Strictly nearer wins, so on a tie the current target is kept.
						if (Vector2.Distance (transform.position, X.transform.position) <
						    Vector2.Distance (transform.position, enemy.transform.position))
							enemy = X;
					}
				}
			}

			if (enemy != null) {
				if (!chosen) {
					// Engagement starts within 15 units. hittype is chosen from distance relative
					// to attackrange: beyond 75% gives 0, from 10% to 75% gives 1, and within 10%
					// gives 2 or 3.
					if (Vector2.Distance (transform.position, enemy.transform.position) < 15 && !swim) {
						if (!fight) {
							// Trace with attackrange 4 at distance 2: 2 is at most 3 and above
							// 0.4, so hittype 1.
							if (Vector2.Distance (transform.position, enemy.transform.position) > attackrange * 0.75f) {
								hittype = 0;
							} else if (Vector2.Distance (transform.position, enemy.transform.position) <= attackrange * 0.75f 
							           && Vector2.Distance (transform.position, enemy.transform.position) > attackrange * 0.1f) {
								hittype = 1;
							}

							if (Vector2.Distance (transform.position, enemy.transform.position) <= attackrange * 0.1f) {
								// Range(2, 4) yields 2 or 3, so the clamp below never fires.
								hittype = Random.Range (2, 4);
								if (hittype == 4)
									hittype = 3;
							}
						}

						// Each check below confirms the target has a live health component before
						// fight is set. A target with no matching script never starts a fight.
						if (enemy.tag == "nordaxe" || enemy.tag == "nordbow" || enemy.tag == "skeleton"
						    || enemy.tag == "skeletonarcher" || enemy.tag == "skeletonknight" || enemy.tag == "reaper") {
							if (enemy.GetComponent<OrcScript> () != null) {
								if (enemy.GetComponent<OrcScript> ().hp > 0) { walk = false; fight = true; }
							} else {
								// Under these tags, a target without OrcScript is read as a
								// building through BuildingScript.
								if (enemy.GetComponent<BuildingScript>().hp > 0) {walk = false; fight = true;}
							}
						}

						if (enemy.GetComponent<BuildingScript> () != null) {
							if (enemy.GetComponent<BuildingScript> ().hp > 0) {
								walk = false; fight = true;
							}
						}

						if (enemy.GetComponent<NordScript>() != null) {
							if (enemy.GetComponent<NordScript>().hp > 0) {
								walk = false; fight = true;
							}
						}

						if (enemy.GetComponent<TravelerScript>() != null) {
							if (enemy.GetComponent<TravelerScript>().hp > 0) {
								walk = false; fight = true;
							}
						}

						if (enemy.GetComponent<NecrScript>() != null) {
							if (enemy.GetComponent<NecrScript>().hp > 0) {
								walk = false; fight = true;
							}
						}

						if (enemy.GetComponent<AborigenScript>() != null) {
							if (enemy.GetComponent<AborigenScript>().hp > 0) {
								walk = false; fight = true;
							}
						}

						if (enemy.GetComponent<DesertScript>() != null) {
							if (enemy.GetComponent<DesertScript>().hp > 0) {
								walk = false; fight = true;
							}
						}

						// The component converts to true only when it exists and has not been
						// destroyed, so this is the same presence test as the others.
						if (enemy.GetComponent<BanditScript>()) {
							if (enemy.GetComponent<BanditScript>().hp > 0) {
								walk = false; fight = true;
							}
						}

						if (enemy.tag == "cobold" || enemy.tag == "minecobold") {
							// A cobold-tagged object named portal, or portal(Clone) as Unity names
							// an instantiated copy, is treated as a building.
							if (enemy.name != "portal(Clone)" && enemy.name != "portal") {
								if (enemy.GetComponent<CoboldScript>().hp > 0) {walk = false; fight = true;}
							} else {
								if (enemy.GetComponent<BuildingScript>().hp > 0) {walk = false; fight = true;}
							}
						}

						// The attack announcement plays once per hero, and only when the hero is
						// within 10 units of the camera.
						if (!announcecheck) {
						if (Vector2.Distance(transform.position, Camera.main.transform.position) < 10) {
								if (Locale.Language != "Russian" && Locale.Language != "Ukrainian"){
									// The announcement plays on the AS-tagged object's
									// AudioSource, not on the hero's own.
									announcesound.GetComponent<AudioSource>().PlayOneShot(attacka);
								} else {
									announcesound.GetComponent<AudioSource>().PlayOneShot(attackar);
								}
							announcecheck = true;
						}
						}
						// Set whenever a target is within 15 units, even if no fight started this
						// frame.
						triggered = true;
					}
				}
			}
		}
		// Cooldowns drop 60 per second, so 1200 is 20 s. They floor at about -5, and skill buttons
		// become ready at 0 or below.
		if (cd1 > -5)
			cd1 -= Time.deltaTime * 60;
		if (cd2 > -5)
			cd2 -= Time.deltaTime * 60;
		if (cd4 > -5)
			cd4 -= Time.deltaTime * 60;
		
		// Out of combat, 1 hp returns every maxhptimer ticks: 250 ticks is about 4.2 s, and the
		// type 0 skill 3 value of 150 gives 2.5 s.
		if (hp < maxhp) {
			if (!fight){
				// Trace with maxhptimer 250: hptimer drops 60 per second, so 1 hp returns about
				// every 4.2 s while the hero is not fighting.
				hptimer -= Time.deltaTime*60;
				if (hptimer <= 0) {
					hp += 1;
					hptimer = maxhptimer;
				}
			}
		}

		// The bar widens as the camera zooms in: at orthographicSize 5.6 the factor is 1, and at
		// 2.8 it is 1.5. Full hp at size 5.6 gives a length of 100.
		HealthBarLength = (hp / maxhp * 100) * (2 - Camera.main.GetComponent<Camera> ().orthographicSize / 5.6f);
		// Trace at orthographicSize 2.8: the factor is 2 - 0.5 = 1.5, so MaxHealthBarLength is 150
		// and OnGUI draws the frame 60 pixels wide.
		MaxHealthBarLength = 100 * (2 - Camera.main.GetComponent<Camera> ().orthographicSize / 5.6f);

		//с ПКМ пересягивание
		if (Input.GetMouseButtonDown (1) && chosen && hp > 0) {
			// Clearing DNS.open4 and stopping the voice happen on any right-click by a living
			// selected hero, even when the click lands on an ignored target.
			DNS.open4 = false;
			thissource.Stop ();
			// A zero-direction raycast from the clicked world point returns whatever collider lies
			// under the cursor.
			RaycastHit2D RC =
				Physics2D.Raycast (Camera.main.ScreenToWorldPoint (Input.mousePosition), Vector2.zero);	
			// Right-click moves the hero only onto empty ground or non-hostile colliders; clicks
			// on the listed creature tags are ignored. A null hit has its own identical branch
			// below.
			if (RC.collider != null 
			    && RC.collider.tag != "animal" && RC.collider.tag != "foresttent" &&
			    RC.collider.tag != "forestfire" && RC.collider.tag != "forestgates" && RC.collider.tag != "forestgates" &&
			    RC.collider.tag != "deer" && RC.collider.tag != "bear" && RC.collider.tag != "bandit" 
			    && RC.collider.tag != "aborigen" && RC.collider.tag != "elemental" && hit != null
			    && RC.collider.gameObject.GetComponent<AborigenScript>() == null
			    && RC.collider.tag != "skeleton" && RC.collider.tag != "reaper" && RC.collider.tag != "skeletonarcher"
			    && RC.collider.tag != "skeletonknight" && RC.collider.tag != "nordaxe" && RC.collider.tag != "nordbow" 
			    && RC.collider.tag != "desertangry" && RC.collider.tag != "cobold"
			    && RC.collider.tag != "nord") {
				// A move voice line plays on every second order, since walkcount resets to 0 and
				// is then incremented.
				if (walkcount == 2) {
					// Trace: walkcount 2 plays a line and becomes 0, then 1; the next order only
					// raises it to 2; the third order speaks again.
					if (Locale.Language == "Russian" || Locale.Language == "Ukrainian")
					{
						if (type == 0) {
							if (v1 == 1) {thissource.PlayOneShot (rs1); }
							if (v1 == 2) {thissource.PlayOneShot (rs2); }
							if (v1 == 3) {thissource.PlayOneShot (rf3); }
							if (v1 == 4) {thissource.PlayOneShot (rs1); }
						}
						if (type == 1) {
							if (v1 == 1) {thissource.PlayOneShot (drs1); }
							if (v1 == 2) {thissource.PlayOneShot (drs2); }
							if (v1 == 3) {thissource.PlayOneShot (drf3); }
							if (v1 == 3) {thissource.PlayOneShot (df3); }
							if (v1 == 4) {thissource.PlayOneShot (drs1); }
						}
						if (type == 2) {
							if (v1 == 1) {thissource.PlayOneShot (krs1); }
							if (v1 == 2) {thissource.PlayOneShot (krs2); }
							if (v1 == 3) {thissource.PlayOneShot (krf3); }
							if (v1 == 4) {thissource.PlayOneShot (krs1); }
						}
						if (type == 3) {
							if (v1 == 1) {thissource.PlayOneShot (druwalk1r);}
							if (v1 == 2) {thissource.PlayOneShot(druwalk3r); }
							if (v1 == 3) {thissource.PlayOneShot(druwalk2r); }
							if (v1 == 4) {thissource.PlayOneShot(druwalk1r); }
						}
						if (type == 4) {
							if (v1 == 1) {thissource.PlayOneShot(wruwalk1r); }
							if (v1 == 2) {thissource.PlayOneShot(wruwalk3r); }
							if (v1 == 3) {thissource.PlayOneShot(wruwalk2r); }
							if (v1 == 4) {thissource.PlayOneShot(wruwalk2r); }
						}
						if (type == 5) {
							if (v1 == 1) {thissource.PlayOneShot(driuwalk1r); }
							if (v1 == 2) {thissource.PlayOneShot(driuwalk3r); }
							if (v1 == 3) {thissource.PlayOneShot(driuwalk2r); }
							if (v1 == 4) {thissource.PlayOneShot(driuwalk1r); }
						}
					}
					else
					{
						if (type == 0) {
							if (v1 == 1) {thissource.PlayOneShot (s1); }
							if (v1 == 2) {thissource.PlayOneShot (s2); }
							if (v1 == 3) {thissource.PlayOneShot (f3); }
							if (v1 == 4) {thissource.PlayOneShot (s3); }
						}
						if (type == 1) {
							if (v1 == 1) {thissource.PlayOneShot (ds1); }
							if (v1 == 2) {thissource.PlayOneShot (ds2); }
							if (v1 == 3) {thissource.PlayOneShot (ds3); }
							if (v1 == 4) {thissource.PlayOneShot (ds2); }
						}
						if (type == 2) {
							if (v1 == 1) {thissource.PlayOneShot (ks1); }
							if (v1 == 2) {thissource.PlayOneShot (ks2); }
							if (v1 == 3) {thissource.PlayOneShot (kf3); }
							if (v1 == 4) {thissource.PlayOneShot (kf3); }
						}
						if (type == 3) {
							if (v1 == 1) {thissource.PlayOneShot (druwalk1);}
							if (v1 == 2) {thissource.PlayOneShot(druwalk2); }
							if (v1 == 3) {thissource.PlayOneShot(druwalk3); }
							if (v1 == 4) {thissource.PlayOneShot(druwalk2); }
						}
						if (type == 4) {
							if (v1 == 1) {thissource.PlayOneShot(wruwalk1); }
							if (v1 == 2) {thissource.PlayOneShot(wruwalk3); }
							if (v1 == 3) {thissource.PlayOneShot(wruwalk2); }
							if (v1 == 4) {thissource.PlayOneShot(wruwalk1); }
						}
						if (type == 5) {
							if (v1 == 1) {thissource.PlayOneShot(driuwalk1); }
							if (v1 == 2) {thissource.PlayOneShot(driuwalk2); }
							if (v1 == 3) {thissource.PlayOneShot(driuwalk3); }
							if (v1 == 4) {thissource.PlayOneShot(driuwalk2); }
						}
					}
					walkcount = 0;
					// Trace: v1 goes 1, 2, 3, 4, then jumps to a random 1 to 3, so after the first
					// cycle the fourth line comes up less often.
					v1 += 1;
					// v1 cycles 1..4 and then restarts at a random value from 1 to 3.
					if (v1 > 4) {v1 = Random.Range (1, 4); }
					
				}
				
				walkcount += 1;

				if (fightwalk == false) {
					// Trace: a click at x -1000 is accepted in tropic zone 0. A click at x -500
					// there fails every band, so the hero walks to its previous walkpoint instead.
					Vector3 mp = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0));
					// The click is accepted only inside the playable x band of the current zone:
					// east of -326 outside the tropics, -1018..-912 in tropic zone 0, and
					// -633..-410 in zone 1. Otherwise the old walkpoint stays.
					if (mp.x > -326 && !tropic || tropic && tropiccount == 0 && mp.x < -912 && mp.x > -1018 || tropic && tropiccount == 1 && mp.x < -410 && mp.x > -633)
						walkpoint = mp;
					// Tutorial step 3 advances once the player orders the hero east of x = -70,
					// and the hero is deselected.
					if (walkpoint.x > -70 && DNS.tutor == 3) {DNS.stargui += 1;
						chosen = false; SR.material = def;}
					// Stops melee at once, so the hero does not turn back to its old target before
					// leaving.
					fight = false;
					animate = false;
				}
				// A move order cancels a portal crossing in progress.
				swim = false;
				// A hunted animal is released from fight mode so it stops chasing the hero that
				// walked away.
				if (enemy != null){
					if (enemy.GetComponent<AnimalScript>() != null) {
						enemy.GetComponent<AnimalScript>().fight = false;
					}
				}

				// walk is set even when the click was outside the allowed band, sending the hero
				// to the unchanged walkpoint.
				walk = true;

				

				// Any move order cancels skills in progress; their cooldowns keep running.
				flagbool = false;
				shieldbool = false;
				ultbool = false;
				fight = false;
			}
			// A click on an ignored collider runs neither branch, so the hero keeps its current
			// action; only the flag animation below still plays.
			if (RC.collider == null) {
				if (walkcount == 2) {
					if (Locale.Language == "Russian" || Locale.Language == "Ukrainian")
					{
						if (type == 0) {
							if (v1 == 1) { thissource.PlayOneShot(rs1); }
							if (v1 == 2) { thissource.PlayOneShot(rs2); }
							if (v1 == 3) { thissource.PlayOneShot(rf3); }
							if (v1 == 4) { thissource.PlayOneShot(rs1); }
						}
						if (type == 1) {
							if (v1 == 1) { thissource.PlayOneShot(drs1); }
							if (v1 == 2) { thissource.PlayOneShot(drs2); }
							if (v1 == 3) { thissource.PlayOneShot(drf3); }
							if (v1 == 3) { thissource.PlayOneShot(df3); }
							if (v1 == 4) { thissource.PlayOneShot(drs1); }
						}
						if (type == 2) {
							if (v1 == 1) { thissource.PlayOneShot(krs1); }
							if (v1 == 2) { thissource.PlayOneShot(krs2); }
							if (v1 == 3) { thissource.PlayOneShot(krf3); }
							if (v1 == 4) { thissource.PlayOneShot(krs1); }
						}
						if (type == 3)
						{
							if (v1 == 1) { thissource.PlayOneShot(druwalk1r); }
							if (v1 == 2) { thissource.PlayOneShot(druwalk3r); }
							if (v1 == 3) { thissource.PlayOneShot(druwalk2r); }
							if (v1 == 4) { thissource.PlayOneShot(druwalk1r); }
						}
						if (type == 4)
						{
							if (v1 == 1) { thissource.PlayOneShot(wruwalk1r); }
							if (v1 == 2) { thissource.PlayOneShot(wruwalk3r); }
							if (v1 == 3) { thissource.PlayOneShot(wruwalk2r); }
							if (v1 == 4) { thissource.PlayOneShot(wruwalk2r); }
						}
						if (type == 5)
						{
							if (v1 == 1) { thissource.PlayOneShot(driuwalk1r); }
							if (v1 == 2) { thissource.PlayOneShot(driuwalk3r); }
							if (v1 == 3) { thissource.PlayOneShot(driuwalk2r); }
							if (v1 == 4) { thissource.PlayOneShot(driuwalk1r); }
						}
					}
					else
					{
						if (type == 0) {
							if (v1 == 1) { thissource.PlayOneShot(s1); }
							if (v1 == 2) { thissource.PlayOneShot(s2); }
							if (v1 == 3) { thissource.PlayOneShot(f3); }
							if (v1 == 4) { thissource.PlayOneShot(s3); }
						}
						if (type == 1) {
							if (v1 == 1) { thissource.PlayOneShot(ds1); }
							if (v1 == 2) { thissource.PlayOneShot(ds2); }
							if (v1 == 3) { thissource.PlayOneShot(ds3); }
							if (v1 == 4) { thissource.PlayOneShot(ds2); }
						}
						if (type == 2) {
							if (v1 == 1) { thissource.PlayOneShot(ks1); }
							if (v1 == 2) { thissource.PlayOneShot(ks2); }
							if (v1 == 3) { thissource.PlayOneShot(kf3); }
							if (v1 == 4) { thissource.PlayOneShot(kf3); }
						}
						if (type == 3)
						{
							if (v1 == 1) { thissource.PlayOneShot(druwalk1); }
							if (v1 == 2) { thissource.PlayOneShot(druwalk2); }
							if (v1 == 3) { thissource.PlayOneShot(druwalk3); }
							if (v1 == 4) { thissource.PlayOneShot(druwalk2); }
						}
						if (type == 4)
						{
							if (v1 == 1) { thissource.PlayOneShot(wruwalk1); }
							if (v1 == 2) { thissource.PlayOneShot(wruwalk3); }
							if (v1 == 3) { thissource.PlayOneShot(wruwalk2); }
							if (v1 == 4) { thissource.PlayOneShot(wruwalk1); }
						}
						if (type == 5)
						{
							if (v1 == 1) { thissource.PlayOneShot(driuwalk1); }
							if (v1 == 2) { thissource.PlayOneShot(driuwalk2); }
							if (v1 == 3) { thissource.PlayOneShot(driuwalk3); }
							if (v1 == 4) { thissource.PlayOneShot(driuwalk2); }
						}
					}
					walkcount = 0;
					v1 += 1;
					if (v1 > 4) { v1 = Random.Range(1, 4); }

				}

				walkcount += 1;

				if (fightwalk == false) {
					Vector3 mp = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0));
					if (mp.x > -326 && !tropic || tropic && tropiccount == 0 && mp.x < -912 && mp.x > -1018 || tropic && tropiccount == 1 && mp.x < -410 && mp.x > -633)
						walkpoint = mp;
					if (walkpoint.x > -70 && DNS.tutor == 3) {
						DNS.stargui += 1;
						chosen = false; SR.material = def;
					}
				}
				if (enemy != null) {
					if (enemy.GetComponent<AnimalScript>() != null) {
						enemy.GetComponent<AnimalScript>().fight = false;
					}
				}
				swim = false;
				walk = true;

				

				flagbool = false;
				shieldbool = false;
				ultbool = false;
				fight = false;
			}
			
			// The ground flag plays its drop animation on every accepted or ignored right-click.
			flagg.GetComponent<Animator>().Play("Blueflagdown");
		}

		if (animate && hp > 0) {
			if (!anim.enabled) anim.enabled = true;
			// The run animation is chosen each frame while animate holds and the hero is alive.
			if (type == 0)
				anim.Play ("PaladinRun");
			if (type == 1)
				anim.Play ("WarRun");
			if (type == 2)
				anim.Play ("KRun");
			if (type == 3)
				anim.Play("Drun");
			if (type == 4)
				anim.Play("WorkRun");
			if (type == 5)
				anim.Play("DriadWalk");
		}

		// In idle, the current position is remembered as defpos. After a kill the hero can walk
		// back there.
		if (!animate && !fight && !flagbool && !shieldbool && !ultbool && !reinc && hp > 0) {
			// defpos follows the hero only while it stands still; walking to an order point leaves
			// the old defpos in place until it stops.
			if (defpos != transform.position)
			if (!walk){
				defpos = transform.position;
				if (defrot != transform.eulerAngles) {
					transform.eulerAngles = defrot;
					// Reading the angles back stores Unity's normalised form, so the comparison
					// stops firing on later frames.
					defrot = transform.eulerAngles;
				}
			}
			if (type == 0)
				anim.Play ("PaladinIdle");
			if (type == 1)
				anim.Play ("DemonIdle");
			if (type == 2)
				anim.Play ("DeathIdle");
			if (type == 3)
				anim.Play("DruidIdle");
			if (type == 4)
				anim.Play("WorkIdle");
			if (type == 5)
				anim.Play("DryadIdle");
		}
		
		// Walking moves on x only and shows the ground flag at walkpoint until within 0.25. After
		// that the flag is parked off-screen at y 60.
		if (walk) {
			animate = true;
			// Trace: walkpoint.x 10 with the hero at x 9.8 is within 0.25, so the flag is parked
			// at y 60 while the hero finishes the last step.
			if (Vector2.Distance(transform.position, new Vector2(walkpoint.x, transform.position.y)) > 0.25f) {
				flagg.transform.position = new Vector3(walkpoint.x, -1.38f, 4f);
			} else {
				flagg.transform.position = new Vector3(walkpoint.x, 60f, 4f);
			}
			transform.position = Vector3.MoveTowards (transform.position, new Vector3 (walkpoint.x, transform.position.y, 2), speed * Time.deltaTime);
			if (transform.position.x - walkpoint.x < 0)
				transform.eulerAngles = new Vector3 (0, 0, 0);
			if (transform.position.x - walkpoint.x > 0)
				transform.eulerAngles = new Vector3 (0, 180, 0);
		}

		// Skill 2 (flagbool). The type 5 branch applies one 10-damage hit within 3 units and ends
		// the skill in the same frame. Types 3 and 4 spawn their object and set the 1500 cooldown
		// immediately.
		if (flagbool) {
			anim.enabled = true;
			if (type == 5 && hp > 0) {

				foreach (GameObject x in enemies) {
					if (Vector2.Distance(transform.position, x.transform.position) < 3) {

							// AddEntry takes the number to show and a screen point at the target's
							// x and a height taken from this hero's screenPos.
							ComboText.FontSize = Mathf.FloorToInt(Perc(5));
							ComboText.FontColor = DNS.bluecolor;
							ComboText.AddEntry(10, new Vector2(Camera.main.WorldToScreenPoint(x.transform.position).x, 
						                                                                   Screen.height - screenPos.y - Perc(22)));

						if (x.tag == "animal" || x.tag == "deer"|| x.tag == "bear") {
							x.GetComponent<AnimalScript>().hp -= 10; x.GetComponent<AnimalScript>().speed = 0;
							x.GetComponent<AnimalScript>().near = gameObject; x.GetComponent<AnimalScript>().fight = true;
						}
						if (x.tag == "nord") {
							x.GetComponent<NordScript>().hp -= 10;
						}
						// Necromancers take half the others' damage from this hit.
						if (x.tag == "necromancer") {
							x.GetComponent<NecrScript>().hp -= 5;
						}
						if (x.GetComponent<BanditScript>() != null) {
							x.GetComponent<BanditScript>().hp -= 10; x.GetComponent<BanditScript>().speed = 0;
						}
						if (x.tag == "enemy" || x.tag == "nordaxe" || x.tag == "nordbow" || x.tag == "skeleton"
						    || x.tag == "skeletonarcher" || x.tag == "skeletonknight" || x.tag == "reaper") {
							// Under these tags, a target with BuildingScript takes 5 instead of
							// 10.
							if (x.GetComponent<BuildingScript>() != null) {
								x.GetComponent<BuildingScript>().hp -= 5;
							} else {
								x.GetComponent<OrcScript>().hp -= 10; x.GetComponent<OrcScript>().speed = 0;
							}
						}
						if (x.tag == "desertangry") {
							x.GetComponent<DesertScript>().hp -= 10; x.GetComponent<DesertScript>().speed = 0;
						}

						if (x.GetComponent<AborigenScript>() != null) {
							x.GetComponent<AborigenScript>().hp -= 10;x.GetComponent<AborigenScript>().speed = 0;
						}

						if (x.tag == "cobold")
							x.GetComponent<CoboldScript>().hp -= 10;
					}
				}
				flagbool = false;
			}
			if (type == 2 && hp > 0) {
				anim.Play("KShield");
			}
			// Types 3 and 4 place their object without checking hp.
			if (type == 3) {
				Instantiate(magicbush, new Vector3(transform.position.x + 0.5f, -1.8f, 4), transform.rotation);
				cd2 = 1500; flagbool = false;
			}
			if (type == 4) {
				Instantiate(tower, new Vector3(transform.position.x + 0.5f, -1.5f, 4), transform.rotation);
				cd2 = 1500; flagbool = false;
			}
			if (type == 5 && hp > 0) {
				anim.Play("DriadSpell2");
			}
			if (type == 0 && hp > 0) {
				anim.Play("PaladinFlag");
			}
			if (type == 1 && hp > 0) {
				anim.Play("WarUlti");
			}
			// Types 0 to 2 spawn their skill object only once cd2 reaches zero, then set a
			// cooldown of about 25 s. Type 2 uses 1483 because its flag-clear threshold below is
			// 1400 instead of 1457.
			if (cd2 <= 0) {
				if (type == 0) {
					GameObject flagz = Instantiate (flag, new Vector3 (transform.position.x + 0.5f, -1.61f, 4), transform.rotation) as GameObject;
					cd2 = 1500;
				}
				if (type == 1) {
					GameObject d = Instantiate (dflag, new Vector3 (transform.position.x + 0.5f, -1.3f, 4), transform.rotation) as GameObject;
					cd2 = 1500;
				}
				if (type == 2) {
					Instantiate (rune2, new Vector2 (transform.position.x, 1.085f), transform.rotation);
					cd2 = 1483;
				}
			}
			// Any type reaching this block with cd2 at or below 0 has cd2 reset to 1500. Type 5
			// also slows enemies within 4 units.
			if (cd2 <= 0) {
				if (type == 5 && hp > 0) {
					
					anim.Play("DriadSpell2");

					// For type 5 this runs in the same frame as the 10-damage hit above: enemies
					// within 3 units take the hit, and all within 4 are slowed. The 25 here is
					// shown as a floating number only; no hp changes in this block.
					foreach (GameObject x in enemies) {
						if (Vector2.Distance(transform.position, x.transform.position) < 4) {
							ComboText.FontSize = Mathf.FloorToInt(Perc(5));
							ComboText.FontColor = DNS.bluecolor;
							ComboText.AddEntry(25, new Vector2(Camera.main.WorldToScreenPoint(x.transform.position).x, 
							                                                                   Screen.height - screenPos.y - Perc(22)));

							if (x.tag == "animal" || x.tag == "deer" || x.tag == "bear") {
								// Slowing sets speed outright, so the 0 written by the hit above
								// is replaced by 0.7 (0.8 for orcs) in the same frame.
								x.GetComponent<AnimalScript>().speed = 0.7f;
							}
							if (x.tag == "bandit") {
								x.GetComponent<BanditScript>().speed = 0.7f;
							}
							if (x.tag == "enemy" || x.tag == "nordaxe" || x.tag == "nordbow" || x.tag == "skeleton"
							    || x.tag == "skeletonarcher" || x.tag == "skeletonknight" || x.tag == "reaper") {
								if (x.GetComponent<OrcScript>() != null) {
									x.GetComponent<OrcScript>().speed = 0.8f;
								}
							}
							if (x.tag == "desertangry") {
								x.GetComponent<DesertScript>().speed = 0.7f;
							}

							if (x.GetComponent<AborigenScript>() != null) {
								x.GetComponent<AborigenScript>().speed = 0.7f;
							}
						}
					}
				}
				cd2 = 1500;
			}
		}

		// Skill 1. The hit is applied only after Shield() sets triggeredb, which ties the damage
		// to a moment in the animation; it is then locked out for 1200 ticks.
		if (shieldbool) {
			walk = false;
			// Reloading attackspeed means no melee hit lands until AttackspeedSwitcher fires again
			// after the cast.
			attackspeed = maxattackspeed;
			if (hp > 0) {
				if (type == 0) {
					anim.Play ("PaladinShield");
				}
				if (type == 1) {
					anim.Play ("WarShield");
				}
				if (type == 3)
				{
					anim.Play("DShield");
				}
				if (type == 4)
				{
					anim.Play("WorkShield");
				}
				if (type == 5)
				{
					anim.Play("DriadSpell1");
				}
			}

			// cd1 is read again here, so a cast armed by Shield resolves only while the slot is
			// ready, and its reload to 1200 stops repeat hits.
			if (cd1 <= 0 && triggeredb) {
				foreach (GameObject x in enemies) {
					// Type 4's skill 1 damage comes from the bigbullet fired in Shield(), so it is
					// skipped in this area hit.
					if (Vector2.Distance (transform.position, x.transform.position) < 2 && type != 4) {
						if (type == 2) {
								// Type 2 spawns ravens on each target hit, just above it.
								Instantiate (ravens, new Vector3 (x.transform.position.x, x.transform.position.y + 0.2f, 0),
						            transform.rotation);
						}

						ComboText.FontSize =  Mathf.FloorToInt(Perc(5));
						ComboText.FontColor = DNS.bluecolor;
						ComboText.AddEntry(25, new Vector2(Camera.main.WorldToScreenPoint(x.transform.position).x, 
						                                                               Screen.height - screenPos.y - Perc(22)));

						if (x.tag == "animal" || x.tag == "deer" || x.tag == "bear") {
							x.GetComponent<AnimalScript>().hp -= 25; x.GetComponent<AnimalScript>().near = gameObject;
							x.GetComponent<AnimalScript>().fight = true;
						}
						if (x.tag == "nord") {
							x.GetComponent<NordScript>().hp -= 25;
						}
						if (x.tag == "refugee1" || x.tag == "refugee2" || x.tag == "refugee3") {
							x.GetComponent<TravelerScript>().hp -= 20;
						}
						if (x.tag == "necromancer") {
							x.GetComponent<NecrScript>().hp -= 15;
						}
						if (x.tag == "bandit") {
							x.GetComponent<BanditScript>().hp -= 25;
						}
						if (x.tag == "enemy" || x.tag == "nordaxe" || x.tag == "nordbow" || x.tag == "skeleton"
						    || x.tag == "skeletonarcher" || x.tag == "skeletonknight" || x.tag == "reaper") {
							if (x.GetComponent<BuildingScript>() != null) {
								x.GetComponent<BuildingScript>().hp -= 13;
							} else {
									x.GetComponent<OrcScript>().hp -= 25;
							}
						}
						if (x.tag == "desertangry") {
							x.GetComponent<DesertScript>().hp -= 25;
						}

						// Any target with AborigenScript takes 30 whatever its tag, which includes
						// the hounds, crabs and nagas of the forest group.
						if (x.GetComponent<AborigenScript>() != null) {
							x.GetComponent<AborigenScript>().hp -= 30;
						}

						if (x.tag == "cobold")
							x.GetComponent<CoboldScript>().hp -= 30;
					}
				}
				cd1 = 1200;
				triggeredb = false;
			}
		
		}

		if (ultbool) {
			if (hp > 0) {
				anim.enabled = true;
				if (type == 0) {
					anim.Play ("PaladinUlti");
				}
				if (type == 1) {
					anim.Play ("WarUlti");
				}
				if (type == 3) {anim.Play("DUlti");}
				if (type == 4) {anim.Play("WorkUlti");}
				if (type == 5) {anim.Play("DriadUlti");}
			}

			// Ultimate damage lands only after Ult() sets ulttriggered. Types 3 and 5 skip the
			// 6-unit hit: type 3 turns enemies within 8 units into bushes, and type 5 spawns a
			// treant below.
			if (cd4 <= 0 && ulttriggered) {
				// Iterates over a copy because the type 3 branch removes entries from enemies
				// inside the loop.
				foreach (GameObject x in enemies.ToArray()) {
					// The 6-unit ultimate hit applies to types 0, 1, 2 and 4.
					if (type != 3 && type != 5 && Vector2.Distance (transform.position, x.transform.position) < 6) {
						ComboText.FontSize = Mathf.FloorToInt(Perc(5));
						ComboText.FontColor = DNS.bluecolor;
						ComboText.AddEntry(50, new Vector2(Camera.main.WorldToScreenPoint(x.transform.position).x, 
						                                                               Screen.height - screenPos.y - Perc(22)));

						if (x.tag == "animal" || x.tag == "deer" || x.tag == "bear") {
							x.GetComponent<AnimalScript>().hp -= 50; x.GetComponent<AnimalScript>().near = gameObject;
							x.GetComponent<AnimalScript>().fight = true;
						}
						if (x.tag == "nord") {
							x.GetComponent<NordScript>().hp -= 50;
						}
						if (x.tag == "refugee1" || x.tag == "refugee2" || x.tag == "refugee3") {
							x.GetComponent<TravelerScript>().hp -= 50;
						}
						if (x.tag == "necromancer") {
							x.GetComponent<NecrScript>().hp -= 35;
						}
						if (x.tag == "bandit") {
							x.GetComponent<BanditScript>().hp -= 50;
						}
						if (x.tag == "enemy" || x.tag == "nordaxe" || x.tag == "nordbow" || x.tag == "skeleton"
						    || x.tag == "skeletonarcher" || x.tag == "skeletonknight" || x.tag == "reaper") {
							if (x.GetComponent<BuildingScript>() != null) {
								x.GetComponent<BuildingScript>().hp -= 25;
							} else {
								x.GetComponent<OrcScript>().hp -= 50;
							}
						}
						if (x.tag == "desertangry") {
							x.GetComponent<DesertScript>().hp -= 50;
						}

						if (x.GetComponent<AborigenScript>() != null) {
							x.GetComponent<AborigenScript>().hp -= 50;
						}

						if (x.tag == "cobold")
							x.GetComponent<CoboldScript>().hp -= 50;
					}
					// Type 3 replaces each enemy within 8 units with a bush on the ground;
					// removing the object from the list keeps later blocks this frame from picking
					// it.
					if (type == 3 && Vector2.Distance(transform.position, x.transform.position) < 8) {
						
						Instantiate (bush, new Vector2 (x.transform.position.x, -2.15f), transform.rotation);
						enemies.Remove(x);
						Destroy (x);
					}
				}
				// The type 3 ultimate locks out for 20000 ticks, about 5.6 min; the others use
				// 4500 ticks, 75 s.
				if (type != 3) {cd4 = 4500;} else {cd4 = 20000;}
				ulttriggered = false;
			}
		}
		// Skill 2 ends after about 43 ticks of cooldown (1500 - 1457). Type 2 starts at 1483 and
		// clears at 1400, about 83 ticks.
		if (cd2 <= 1457 && type != 2) {
			// Trace for type 0: the flag spawns at cd2 1500, and flagbool clears at 1457, about
			// 0.7 s later.
			flagbool = false;
		}

		if (type == 2) {
			if (cd2 <= 1400) {
				flagbool = false;
			}
		}
		// The ultimate ends 130 ticks after the 4500 reset (before it, cd4 is at most 0 and the
		// ultimate waits for its clip's Ult). Type 5 instead spawns its treant once, about 215
		// ticks in, and then clears the flag.
		if (type != 5) {
			if (cd4 > 0 && cd4 <= 4370) {
				// Trace: cd4 is reset to 4500 when the hit lands, and at 4370, about 2.2 s later,
				// ultbool clears.
				ultbool = false;
			}
		} else {
			if (cd4 > 0 && cd4 <= 4285 && ultbool) {
				// Trace: 4500 minus 4285 is 215 ticks, about 3.6 s after the ultimate resolves,
				// when the treant is spawned.
				Instantiate(treant, new Vector3(transform.position.x + 1, -0.74f, 10), transform.rotation);
				ultbool = false;
			}
		}

		if (fight && hp > 0) {
			if (enemy == null) {
				if (enemies.Count > 0) {
					if (enemies != null) {
						// Count - 1 with the exclusive bound never yields the last candidate.
						enemy = enemies [Random.Range (0, enemies.Count - 1)];
					}
				}
			}

			if (enemy != null) {
				if (fightwalk == false) {
					// This retarget searches the whole scene by tag, not the filtered list, so it
					// can switch to unseen or distant tagged objects. Animals are taken only if
					// already fighting.
					GameObject[] e = FindGameObjectsByTags (new string[] { "animal" , "deer" ,"bear" , "enemy" , "nordaxe"
					, "nordbow" , "skeleton" , "reaper" , "skeletonarcher" , "skeletonknight" , "desertangry", "elemental" }); 

					// Animals are taken only while their fight flag is set; every other tagged
					// object nearer than the current target replaces it.
					foreach (GameObject X in e) {
						if (Vector2.Distance (transform.position, X.transform.position) <
						    Vector2.Distance (transform.position, enemy.transform.position)) {
							if (X.GetComponent<AnimalScript>() != null) {
								if (X.GetComponent<AnimalScript>().fight) enemy = X;
							} else {
								enemy = X;
							}
						}
					}
				}

				if (enemy != null) {
					if (transform.position.x - enemy.transform.position.x < 0)
						transform.eulerAngles = new Vector3 (0, 0, 0);
					if (transform.position.x - enemy.transform.position.x > 0)
						transform.eulerAngles = new Vector3 (0, 180, 0);

						// During melee the ground flag marks the target's x.
						flagg.transform.position = new Vector3(enemy.transform.position.x, -1.38f, 4);

						// Beyond attackrange, the hero closes in on x only. Within range it plays
						// a hit animation chosen by hittype.
						if (Vector2.Distance (transform.position, 
				      new Vector2 (enemy.transform.position.x, transform.position.y)) > attackrange) {

						transform.position = Vector3.MoveTowards (transform.position, 
						                                         new Vector3 (enemy.transform.position.x, transform.position.y, 2), 
						                                         speed * Time.deltaTime);
						animate = true;
					} else {
						if (fightwalk) {
								// Reaching range clears fightwalk, so nearest-target switching
								// resumes next frame.
								fightwalk = false;
						}
						animate = false;
						anim.enabled = true;
						// Hit animations wait while a skill flag is set, so skill animations are
						// not overridden.
						if (!flagbool && !shieldbool && !ultbool) {
							if (type == 0) {
								switch (hittype) {
								case 0:
									anim.Play ("PaladinHit");
										break;
								case 1:
									anim.Play ("PaladinHit2");
										break;
								case 2:
									anim.Play ("PaladinHit3");
										break;
								case 3:
									anim.Play ("PaladinHit4");
										break;
								case 4:
									anim.Play ("PaladinHit5");
										break;
								}
							}

							if (type == 1) {
								switch (hittype) {
								case 0:
									anim.Play ("WarHit");
										break;
								case 1:
									anim.Play ("Warhit2");
										break;
								case 2:
									anim.Play ("Warhit3");
										break;
								case 3:
									anim.Play ("Warhit4");
										break;
								case 4:
									anim.Play ("Warhit5");
										break;
								}
							}

							if (type == 2) {
								if (open3) {
									switch (hittype) {
									case 0:
										anim.Play ("FHit");
											break;
									case 1:
										anim.Play ("FHit2");
											break;
									case 2:
										anim.Play ("FHit3");
											break;
									case 3:
										anim.Play ("FHit4");
											break;
									case 4:
										anim.Play ("FHit5");
											break;
									}
								} else {
									switch (hittype) {
									case 0:
										anim.Play ("KHit");
											break;
									case 1:
										anim.Play ("KHit2");
											break;
									case 2:
										anim.Play ("KHit3");
											break;
									case 3:
										anim.Play ("KHit4");
											break;
									case 4:
										anim.Play ("KHit5");
											break;
									}
								}
							
							}

							if (type == 3)
							{
								switch (hittype)
								{
									case 0:
										anim.Play("Dhit");
										break;
									case 1:
										anim.Play("Dhit2");
										break;
									case 2:
										anim.Play("Dhit3");
										break;
									case 3:
										anim.Play("Dhit4");
										break;
									case 4:
										anim.Play("Dhit5");
										break;
								}
							}

							if (type == 5) {
								switch (hittype) {
								case 0:
									anim.Play ("DriadAttack");
									break;
								case 1:
									anim.Play ("DriadAttack2");
									break;
								case 2:
									anim.Play ("DriadAttack3");
									break;
								case 3:
									anim.Play ("DriadAttack4");
									break;
								case 4:
									anim.Play ("DriadAttack5");
									break;
								}
							}
							// Type 4 has no case for hittype 4; with that value the animator stays
							// in its current state.
							if (type == 4) {
								switch (hittype) {
									case 0:
										anim.Play("WorkAttackVeryLong");
										break;
									case 1:
										anim.Play("WorkAttackLong");
										break;
									case 2:
										anim.Play("WorkAttack");
										break;
									case 3:
										anim.Play("WorkAttack2");
										break;
								}
							}
						}

						//удар
						if (attackspeed <= 0) {
							//завершить удар и засчитать атаку юнита
							if (!shieldbool && !flagbool && !ultbool && hp > 0) {
								// Chances work out to 1/3 for dattack1, 2/9 for dattack2 and 4/9
								// for attack1.
								if (type == 1) {
									// Each Random.Range call draws separately, so the second test
									// is not the complement of the first.
									if (Random.Range (1, 4) == 1) {
										thissource.PlayOneShot (dattack1);	
									} else if (Random.Range (1, 4) == 2) {
										thissource.PlayOneShot (dattack2);
									} else {
										thissource.PlayOneShot (attack1);
									}
								}
								if (type == 2) {
									if (Locale.Language != "Russian" && Locale.Language != "Ukrainian")
									{
										if (Random.Range(1, 4) == 1) {
											thissource.PlayOneShot(kattack1);
										}
									}
									else
									{
										if (Random.Range(1, 4) == 1) {
											thissource.PlayOneShot(krattack);	
										}
									}
								}
								// Only non-Russian and non-Ukrainian locales get the type 4 attack
								// shout, one time in three.
								if (type == 4) {
										if (Locale.Language != "Russian" && Locale.Language != "Ukrainian")
						
										if (Random.Range(1, 4) == 1) {
										thissource.PlayOneShot(wattack1);
									} 
									
								} 
								// Type 4 hittypes 0 and 1 are ranged: they fire a bullet below
								// instead of dealing melee damage.
								if (type != 4 || type == 4 && hittype > 1) thissource.PlayOneShot (hit);
							}	
							if (type != 4 || type == 4 && hittype > 1) {
							//нанести урон
							if (enemy.GetComponent<AnimalScript>() != null) {
							    // Animals hit in melee are pointed at this hero and set to fight.
							    enemy.GetComponent<AnimalScript>().Damage(damage);
							    enemy.GetComponent<AnimalScript>().near = gameObject;
							    enemy.GetComponent<AnimalScript>().fight = true;
							}
							
							if (enemy.GetComponent<NordScript>() != null) {
								enemy.GetComponent<NordScript>().Damage(damage);
							}

							if (enemy.GetComponent<TravelerScript>() != null) {
								enemy.GetComponent<TravelerScript>().Damage(damage);
							}

							if (enemy.GetComponent<NecrScript>() != null) {
								enemy.GetComponent<NecrScript>().Damage(damage);
							}

							if (enemy.GetComponent<BanditScript>() != null) {
							    enemy.GetComponent<BanditScript>().Damage(damage);
							}
							
							// A target carrying both OrcScript and BuildingScript takes half
							// damage in this check and half again in the BuildingScript check
							// below.
							if (enemy.GetComponent<OrcScript>() != null) {
								if (enemy.GetComponent<BuildingScript>() != null) {
									enemy.GetComponent<BuildingScript>().hp -= damage/2;
								} else {
									enemy.GetComponent<OrcScript>().Damage(damage);
								}
							}
							
							// Integer division: with damage 15 each half is 7, so a building loses
							// 7, or 14 when it also carries OrcScript.
							if (enemy.GetComponent<BuildingScript>() != null) {
								if (enemy.GetComponent<BuildingScript>() != null) {
							    enemy.GetComponent<BuildingScript>().hp -= damage/2;
								}
							}
							if (enemy.tag == "desertangry") {
								enemy.GetComponent<DesertScript>().Damage(damage);
							}

							if (enemy.GetComponent<AborigenScript>() != null) {
								enemy.GetComponent<AborigenScript>().Damage(damage);
							}

							if (enemy.tag == "cobold") {
								enemy.GetComponent<CoboldScript>().Damage(damage);
							}

							// Blood appears under non-building targets except the skeleton,
							// skeleton archer, skeletonheavy and elemental tags.
							if (enemy.GetComponent<BuildingScript>() == null && enemy.tag != "skeleton" && enemy.tag != "skeletonarcher" 
							    && enemy.tag != "skeletonheavy" && enemy.tag != "elemental")
							Instantiate (blood, new Vector2 (enemy.transform.position.x, -2.052f), transform.rotation);


							}
							if (type == 4 && hittype < 2) {
								thissource.PlayOneShot(shotgun);
								// The bullet gets this hero as parent and the target as aim; its
								// own script handles the flight.
								GameObject b = Instantiate (bullet, transform.position, transform.rotation) as GameObject;
								b.GetComponent<ArrowScript>().parent = gameObject;
								b.GetComponent<ArrowScript>().aim = enemy;
							}

							// Reloading here means the next hit waits for another
							// AttackspeedSwitcher call.
							attackspeed = maxattackspeed;
						}
					}
					// Facing is set again after movement so it matches the final position this
					// frame.
					if (transform.position.x - enemy.transform.position.x < 0)
						transform.eulerAngles = new Vector3 (0, 0, 0);
					if (transform.position.x - enemy.transform.position.x > 0)
						transform.eulerAngles = new Vector3 (0, 180, 0);
				}
			}
		}
		// Kill bookkeeping per target kind: enemydead guards against a second exp or faith reward,
		// the target is cleared, and with no enemies left a triggered hero walks back to defpos.
		if (enemy != null)
		if (enemy.GetComponent<AnimalScript>() != null)
		if (enemy.GetComponent<AnimalScript>().hp <= 0) {
			// Animal kills clear fight but neither zero attackspeed nor walk back to defpos,
			// unlike the other kinds.
			if (!enemydead) {
			if (DNS.dark) DNS.faith += 1;
				exp += 6;
					// t is set to 3000 on the dead animal; its meaning lies in AnimalScript.
					enemy.GetComponent<AnimalScript>().t = 3000f;
					enemy.GetComponent<AnimalScript>().fight = false; enemy.GetComponent<AnimalScript>().near = null;
				enemydead = true;
			}
			animate = false;
 			enemy = null;
			fight = false;
			}
		
		if (enemy != null)
		if (enemy.GetComponent<TravelerScript>() != null) {
			if (enemy.GetComponent<TravelerScript>().hp <= 0) {
				// Zeroing attackspeed lets the next target be hit as soon as the hero reaches it.
				if (!enemydead) {attackspeed = 0;
					if (DNS.dark) DNS.faith += 1;
					exp += 6;
					enemydead = true;
				}
				animate = false;
				enemy = null;
				fight = false;
				// enemies.Count reflects this frame's candidates, so the walk back starts only
				// when nothing else hostile is in view.
				if (defpos != new Vector3(0, 0, 0) && triggered && enemies.Count < 1) {
					walkpoint = defpos;
					walk = true;
					triggered = false;
				}
			}
		}

		if (enemy != null)
		if (enemy.GetComponent<NordScript>() != null) {
			if (enemy.GetComponent<NordScript>().hp <= 0) {
				if (!enemydead) {attackspeed = 0;
					if (DNS.dark) DNS.faith += 3;
					exp += 6;
					enemydead = true;
				}
				animate = false;
				enemy = null;
				fight = false;
				if (defpos != new Vector3(0, 0, 0) && triggered && enemies.Count < 1) {
					walkpoint = defpos;
					walk = true;
					triggered = false;
				}
			}
		}

		if (enemy != null)
		if (enemy.GetComponent<NecrScript>() != null) {
			if (enemy.GetComponent<NecrScript>().hp <= 0) {
				if (!enemydead) {attackspeed = 0;
					if (DNS.dark) DNS.faith += 3;
					exp += 6;
					enemydead = true;
				}
				animate = false;
				enemy = null;
				fight = false;
				if (defpos != new Vector3(0, 0, 0) && triggered && enemies.Count < 1) {
					walkpoint = defpos;
					walk = true;
					triggered = false;
				}
			}
		}
		
		if (enemy != null)
		if (enemy.GetComponent<OrcScript>() != null) {
			if (enemy.GetComponent<OrcScript>().hp <= 0) {
				if (!enemydead) {attackspeed = 0;
					if (DNS.dark) {
						// Faith is granted only when the orc's death value is exactly 25 on the
						// frame of the kill.
						if (enemy.GetComponent<OrcScript>().death == 25) DNS.faith += 1;
					}
					exp += 4;
					enemydead = true;
				}
				animate = false;
				enemy = null;
				fight = false;
				if (defpos != new Vector3(0, 0, 0) && triggered && enemies.Count < 1) {
					walkpoint = defpos;
					walk = true;
					triggered = false;
				}
			}
		}
		
		if (enemy != null)
		if (enemy.GetComponent<BuildingScript>() != null) {
			if (enemy.tag == "nordhouse" || enemy.tag == "nordtower" || enemy.tag == "nordratusha") {
				// Northern buildings stop being targets once nordtrust is 2.
				if (DNS.nordtrust == 2) enemy = null;
			}
			// Building, desert, aborigen and cobold kills leave fight set, so the melee block
			// picks another candidate next frame if any remain.
			if (enemy != null && enemy.GetComponent<BuildingScript>().hp <= 0) {
				if (!enemydead) {attackspeed = 0;
					if (DNS.dark) DNS.faith += 3;
					exp += 6;
					enemydead = true;
				}
				animate = false;
				enemy = null;
				if (defpos != new Vector3(0, 0, 0) && triggered && enemies.Count < 1) {
					walkpoint = defpos;
					walk = true;
					triggered = false;
				}
			}
		}

		if (enemy != null)
		if (enemy.GetComponent<DesertScript>() != null) {
			if (enemy.GetComponent<DesertScript>().hp <= 0) {
				if (!enemydead) {attackspeed = 0;
					if (DNS.dark) {
						if (enemy.GetComponent<DesertScript>().death == 60) DNS.faith += 1;
					}
					exp += 6;
					enemydead = true;
				}
				animate = false;
				enemy = null;
				if (defpos != new Vector3(0, 0, 0) && triggered && enemies.Count < 1) {
					walkpoint = defpos;
					walk = true;
					triggered = false;
				}
			}
		}

		if (enemy != null)
		if (enemy.GetComponent<AborigenScript>() != null) {
			// Aborigens count as killed only once their death value is above 37, not at zero hp
			// alone.
			if (enemy.GetComponent<AborigenScript>().hp <= 0 && enemy.GetComponent<AborigenScript>().death > 37) {
				if (!enemydead) {attackspeed = 0;
					if (DNS.dark) DNS.faith += 1;
					exp += 6;
					enemydead = true;
				}
				animate = false;
				enemy = null;
				if (defpos != new Vector3(0, 0, 0) && triggered && enemies.Count < 1) {
					walkpoint = defpos;
					walk = true;
					triggered = false;
				}
			}
		}

		if (enemy != null)
		if (enemy.GetComponent<CoboldScript>() != null) {
			if (enemy.GetComponent<CoboldScript>().hp <= 0) {
				if (!enemydead) {attackspeed = 0;
					if (DNS.dark) {
						// Cobold kills never trigger the walk back to defpos.
						if (enemy.GetComponent<CoboldScript>().death == 38) DNS.faith += 1;
					}
					exp += 6;
					enemydead = true;
				}
				animate = false;
				enemy = null;
			}
		}

		// Reaching walkpoint within 0.15 on x ends walking; this also stops any walk set by other
		// branches.
		if (Vector2.Distance(transform.position, new Vector2(walkpoint.x, transform.position.y)) < 0.15f) {
			// This runs after every order and kill block, so a walk set this frame ends at once if
			// the hero already stands at its walkpoint.
			animate = false;
			walk = false;
		}

		
		// Death: type 2 with skill 4 ready revives once. It reinc-animates for 60 units at 30 per
		// second, 2 s, then restores full hp and sets a 20000-tick cooldown.
		if (hp <= 0) {
			// Cleared every frame while dead, so no order or fight resumes during the death
			// sequence.
			walk = false;
			fight = false;
			anim.enabled = true;
			if (type == 0) {
					anim.Play("PaladinDeath");
			}
			if (type == 1) {
					anim.Play("WarDeath");
			}
			if (type == 3) {
				anim.Play("Ddeath");
			}
			if (type == 4)
			{
				anim.Play("WorkDeath");
			}
			if (type == 5)
			{
				anim.Play("DriadDeath");
			}

			// Trace: type 2 with the ultimate unlocked and cd4 at 0 or below starts reinc, plays
			// the revive sound on AU and spawns rune3; cd4 20000 then blocks another revive for
			// about 5.6 min.
			if (type == 2 && cd4 <= 0 && open4) {reinc = true; 
				AU.PlayOneShot(reincarnation);
				Instantiate(rune3, new Vector2(transform.position.x, 0.11f), transform.rotation);
				cd4 = 20000;
			}
			
			// KDeath plays only when the revive did not start.
			if (type == 2 && !reinc) {
					anim.Play("KDeath");
			}
			
			if (reinc) {
				anim.Play("KReinc");
				reincf -= Time.deltaTime * 30;
				// reincf is reset to 60 so a later revive runs the full 2 s again.
				if (reincf <= 0) {hp = maxhp; reinc = false; reincf = 60;}
			}
			
			// The death line plays only on the first frame, while death is still exactly 18.
			if (death == 18) {
				if (type == 0) {
					thissource.PlayOneShot(death1);
				}
				
				if (type == 1) {
						if (Locale.Language == "Russian" || Locale.Language == "Ukrainian") {
							thissource.PlayOneShot(drdeath1);
						}
						else
						{
							thissource.PlayOneShot(ddeath1);
						}
				}
				
				if (type == 2) {
					if (Locale.Language == "Russian" || Locale.Language == "Ukrainian")
					{
						thissource.PlayOneShot(krdeath1);
					}
					else
					{
						thissource.PlayOneShot(kdeath1);
					}
				}
			
			}
			
			// The countdown pauses during reincarnation. From 18 at 10 per second the body is
			// destroyed after 1.8 s, and the global DNS upgrades are cleared.
			if (!reinc) death -= Time.deltaTime * 10;
			
			if (death <= 0) {
				// A hero's death removes the global attack, shield and speed upgrades that Start
				// added.
				DNS.shieldup = false; DNS.atckup = false; DNS.speed = false;
				if (flagg != null)
				flagg.transform.position = new Vector3(0f, 60f, 4f);
				if (DNS.seaspawn && tropic) {DNS.showaut = true;
					DNS.showautint = 54; DNS.showtimeraut = 550;}
				// Destroy takes effect at the end of the frame, so the rest of this Update still
				// runs.
				Destroy(gameObject);
			}
		}
		
		// Both DNS states force the hero unselected every frame.
		if (DNS.down || DNS.dungeon) {chosen = false; SR.material = def;}
		
	}
	
	/// <summary>
	/// IMGUI pass: updates box selection, draws the health bar, and when selected draws the hero
	/// panel with equipment and skill buttons. Button presses here change gameplay state.
	/// </summary>
	void OnGUI() {
		// OnGUI runs once per GUI event, so screenPos is refreshed several times a frame.
		screenPos = Camera.main.WorldToScreenPoint(transform.position);
		
		Vector3 objectPos = Camera.main.WorldToScreenPoint(transform.position);
		// GUI coordinates run downward, so the mouse-space y is flipped before the rectangle
		// tests.
		objectPos.y = Screen.height - objectPos.y;
		
		// The drag rectangle's top is the higher of the click point and the mouse, flipped to GUI y
		// (which runs downward while mouse y runs upward), so its height is never negative.
		if (Input.mousePosition.x > DNS.mouseclickx) {
			// Trace: click at (100, 200) and mouse at (300, 50) give a rect at x 100 and GUI y of
			// Screen.height minus 200, 200 wide and 150 high.
			if (new Rect(DNS.mouseclickx, Screen.height - Mathf.Max(Input.mousePosition.y, DNS.mouseclicky), Input.mousePosition.x - DNS.mouseclickx,
		             Mathf.Abs(Input.mousePosition.y - DNS.mouseclicky)).Contains(objectPos)) {
				choosed = true; }
			else {choosed = false;}
		}
		if (Input.mousePosition.x <= DNS.mouseclickx) {
			if (new Rect(Input.mousePosition.x, Screen.height - Mathf.Max(Input.mousePosition.y, DNS.mouseclicky), DNS.mouseclickx - Input.mousePosition.x, 
		             Mathf.Abs(Input.mousePosition.y - DNS.mouseclicky)).Contains(objectPos)) {
				choosed = true; }
			else {choosed = false;}
		}

		// DNS.Blend dims the whole GUI: 0 draws at full white and 1 at 0.6 grey.
		GUI.color = Color.Lerp (new Color (1, 1, 1, 1), new Color (0.6f, 0.6f, 0.6f, 1), DNS.Blend);

		// The health bar shows when the hero is selected, hovered, fighting or below half hp.
		if (chosen || shown || fight || hp < maxhp / 2) {
			if (!DNS.paused && !DNS.sure && !DNS.saveint && !DNS.down && !DNS.dungeon) {
				GUI.skin = main;
				main.box.fontSize = Mathf.FloorToInt(Perc(4));
				// When zoomed in below size 4.8 the bar's offset grows as the camera zooms.
				// Otherwise it sits at a fixed Perc(8) above the sprite.
				if (Camera.main.GetComponent<Camera>().orthographicSize < 4.8f) {
					// Trace at orthographicSize 3.6: the offset is Perc(4) times 3, or Perc(12).
					// At 4.8 it would be Perc(7.2), close to the fixed Perc(8) used above that
					// size.
					GUI.DrawTexture (new Rect (screenPos.x - HealthBarLength / 5, 
					                           Screen.height - screenPos.y - Perc (4) * (6.6f - Camera.main.GetComponent<Camera> ().orthographicSize), 
					                           HealthBarLength / 2.5f, 50), healthbar);
					GUI.DrawTexture (new Rect (screenPos.x - MaxHealthBarLength / 5, 
					                           Screen.height - screenPos.y - Perc (4) * (6.6f - Camera.main.GetComponent<Camera> ().orthographicSize) - 1, 
					                           MaxHealthBarLength / 2.5f, 52), frame);
				} else {
					// x minus a fifth of the length, with width a length over 2.5, centres each
					// bar on the hero's screen x.
					GUI.DrawTexture (new Rect (screenPos.x - HealthBarLength / 5, 
					                           Screen.height - screenPos.y - Perc (8), HealthBarLength / 2.5f, 50), healthbar);
					GUI.DrawTexture (new Rect (screenPos.x - MaxHealthBarLength / 5, 
					                           Screen.height - screenPos.y - Perc (8) - 1, 
					                           MaxHealthBarLength / 2.5f, 52), frame);
				}
			}
		}

		if (swim) {
			// Assigned only on change, so the renderer is not touched every GUI event.
			if (SSSR.sprite != swimt) SSSR.sprite = swimt;
		} else {
			if (SSSR.sprite != null) SSSR.sprite = null;
		}

		if (chosen && !DNS.paused && !DNS.sure && !DNS.saveint && !DNS.showaut && DNS.open) {
			// The panel is drawn only for a solo selection or a mass selection.
			if (DNS.soldierschosen.Count < 2 || masschosen) {
				GUI.depth = -2;
				GUI.DrawTexture (new Rect (Screen.width / 2 - Perc (39), Screen.height - Perc (15.5f), Perc (78), Perc (1)), back);
				// The exp bar has a minimum width of 21% so it stays visible at low exp.
				if (exp > 20) {
					// Trace: exp 50 gives half of Perc(78) centred on the screen. At exp 21 the
					// live width is already 0.21 of the bar, matching the fixed minimum below.
					GUI.DrawTexture (new Rect (Screen.width / 2 - exp / maxexp * Perc (39), Screen.height - Perc (15.5f), 
			                       exp / maxexp * Perc (78), Perc (1.8f)), expt);
				} else {
					GUI.DrawTexture (new Rect (Screen.width / 2 - 0.21f * Perc (39), Screen.height - Perc (15.5f), 
			                       Perc (78) * 0.21f, Perc (1.8f)), expt);
				}
				GUI.DrawTexture (new Rect (Screen.width / 2 - Perc (39.4f), Screen.height - Perc (16), Perc (78.8f), Perc (16)), fon);
				main.label.alignment = TextAnchor.UpperCenter;
				// The number on the bar is skill, the count of points earned.
				GUI.Label (new Rect (Screen.width / 2 - Perc (1.5f), Screen.height - Perc (15.8f), Perc (3), Perc (4)), "" + skill);
				main.label.alignment = TextAnchor.UpperLeft;
				// guishown reports whether the mouse is over the panel. The hit area grows to
				// include the open ring or necklace picker.
				if (!ringb && !necklaceb) {
					if (new Rect (Screen.width / 2 - Perc (39.4f), Screen.height - Perc (16), Perc (78.8f), Perc (16)).Contains (Event.current.mousePosition)) {
						guishown = true;
					} else {
						guishown = false;
					}
				} else {
					if (new Rect (Screen.width / 2 - Perc (39.4f), Screen.height - Perc (32.5f), Perc (78.8f), Perc (45)).Contains (Event.current.mousePosition)) {
						guishown = true;
					} else {
						guishown = false;
					}
				}
				if (type == 0) {
					GUI.DrawTexture (new Rect (Screen.width / 2 - Perc (5.175f), 
					                           Screen.height - Perc (12.4f), Perc (10.35f), Perc (11.85f)), palt);
				}
				if (type == 1) {
					GUI.DrawTexture (new Rect (Screen.width / 2 - Perc (5.175f), 
					                           Screen.height - Perc (12.4f), Perc (10.35f), Perc (11.85f)), wart);
				}
				if (type == 2) {
					GUI.DrawTexture (new Rect (Screen.width / 2 - Perc (5.175f), 
					                           Screen.height - Perc (12.4f), Perc (10.35f), Perc (11.85f)), darkt);
				}
				if (type == 3) {
					GUI.DrawTexture (new Rect (Screen.width / 2 - Perc (5.175f), 
					                           Screen.height - Perc (12.4f), Perc (10.35f), Perc (11.85f)), druidt);
				}
				if (type == 4) {
					GUI.DrawTexture (new Rect (Screen.width / 2 - Perc (5.175f), 
					                           Screen.height - Perc (12.4f), Perc (10.35f), Perc (11.85f)), workt);
				}
				if (type == 5) {
					GUI.DrawTexture (new Rect (Screen.width / 2 - Perc (5.175f), 
					                           Screen.height - Perc (12.4f), Perc (10.35f), Perc (11.85f)), driadt);
				}
				// Input.GetMouseButtonDown stays true for the whole frame, but the assignments are
				// the same each time, so repeated GUI events that frame give the same result.
				if (new Rect (Screen.width / 2 - Perc (5.175f), 
				              Screen.height - Perc (12.4f), Perc (10.35f), Perc (11.85f)).Contains (Event.current.mousePosition) &&
				    Input.GetMouseButtonDown (0)) {
					DNS.movement = true;
					DNS.moveobj = gameObject;
					DNS.moveint = 0;
					DNS.down = false;
					DNS.trdown = false;
				}
				// Trace at full hp: x is W/2 minus Perc(38.75) and the width is Perc(30). As hp
				// falls the bar narrows toward a point near W/2 minus Perc(23.25).
				GUI.DrawTexture (new Rect (Screen.width / 2 - Perc (23.25f) - Perc (15.5f) * hp / maxhp, Screen.height - Perc (15.05f), 
		                   hp / maxhp * Perc (30), Perc (6.5f)), healthinvbar);
				// Live stat labels: damage, then armor.
				GUI.Label (new Rect (Screen.width / 2 + Perc (18), Screen.height - Perc (13f), Perc (8), Perc (3.5f)), ": " + damage);
				GUI.Label (new Rect (Screen.width / 2 + Perc (29), Screen.height - Perc (13f), Perc (8), Perc (3.5f)), ": " + armor);
				main.button.alignment = TextAnchor.MiddleCenter;
				// Clicking the equipped ring returns it to DNS stock, undoes its bonus and opens
				// or closes the picker. Ring ids: 1 ruby +5 dmg, 2 sapphire +0.5 armor, 3
				// malachite +5 hp, 4 topaz +0.25 armor +3 dmg.
				if (ring == 0)
				if (GUI.Button (new Rect (Screen.width / 2 - Perc (28.75f), Screen.height - Perc (8.5f), Perc (8), Perc (8)), ringt)) {
					if (ring == 2) {DNS.sappherering += 1; armor -= 0.5f;}
					if (ring == 1) {DNS.rubyring += 1; damage -= 5;}
					if (ring == 3) {DNS.malachetering += 1; maxhp -= 5; hp -= 5;}
					if (ring == 4) {DNS.topazring += 1; armor -= 0.25f; damage -= 3;}
					ring = 0; ringb = !ringb; necklaceb = false;
				}
				if (ring == 1)
				if (GUI.Button (new Rect (Screen.width / 2 - Perc (28.75f), Screen.height - Perc (8.5f), Perc (8), Perc (8)), ring1)) {
					if (ring == 2) {DNS.sappherering += 1; armor -= 0.5f;}
					if (ring == 1) {DNS.rubyring += 1; damage -= 5;}
					if (ring == 3) {DNS.malachetering += 1; maxhp -= 5; hp -= 5;}
					if (ring == 4) {DNS.topazring += 1; armor -= 0.25f; damage -= 3;}
					ring = 0; ringb = !ringb; necklaceb = false;
				}
				if (ring == 2)
				if (GUI.Button (new Rect (Screen.width / 2 - Perc (28.75f), Screen.height - Perc (8.5f), Perc (8), Perc (8)), ring2)) {
					if (ring == 2) {DNS.sappherering += 1; armor -= 0.5f;}
					if (ring == 1) {DNS.rubyring += 1; damage -= 5;}
					if (ring == 3) {DNS.malachetering += 1; maxhp -= 5; hp -= 5;}
					if (ring == 4) {DNS.topazring += 1; armor -= 0.25f; damage -= 3;}
					ring = 0; ringb = !ringb; necklaceb = false;
				}	
				if (ring == 3)
				if (GUI.Button (new Rect (Screen.width / 2 - Perc (28.75f), Screen.height - Perc (8.5f), Perc (8), Perc (8)), ring3)) {
					if (ring == 2) {DNS.sappherering += 1; armor -= 0.5f;}
					if (ring == 1) {DNS.rubyring += 1; damage -= 5;}
					if (ring == 3) {DNS.malachetering += 1; maxhp -= 5; hp -= 5;}
					if (ring == 4) {DNS.topazring += 1; armor -= 0.25f; damage -= 3;}
					ring = 0; ringb = !ringb; necklaceb = false;
				}	
				if (ring == 4)
				if (GUI.Button (new Rect (Screen.width / 2 - Perc (28.75f), Screen.height - Perc (8.5f), Perc (8), Perc (8)), ring4)) {
					if (ring == 2) {DNS.sappherering += 1; armor -= 0.5f;}
					if (ring == 1) {DNS.rubyring += 1; damage -= 5;}
					if (ring == 3) {DNS.malachetering += 1; maxhp -= 5; hp -= 5;}
					if (ring == 4) {DNS.topazring += 1; armor -= 0.25f; damage -= 3;}
					ring = 0; ringb = !ringb; necklaceb = false;
				}
				
				if (necklace == 0)
				if (GUI.Button (new Rect (Screen.width / 2 - Perc (20.75f), Screen.height - Perc (8.5f), Perc (8), Perc (8)), necklacet)) {
						// An empty necklace slot only toggles the picker.
						necklace = 0; necklaceb = !necklaceb;
				}	
				
				if (necklace == 1)
				if (GUI.Button (new Rect (Screen.width / 2 - Perc (20.75f), Screen.height - Perc (8.5f), Perc (8), Perc (8)), neck1)) {
					// Taking a necklace off returns it to stock, removes its bonus and toggles the
					// picker.
					necklace = 0; DNS.redneck += 1;
					damage -= 5;
					necklaceb = !necklaceb;
				}
				
				if (necklace == 2)
				if (GUI.Button (new Rect (Screen.width / 2 - Perc (20.75f), Screen.height - Perc (8.5f), Perc (8), Perc (8)), neck2)) {
					necklace = 0; DNS.blueneck += 1;
					maxhp -= 5; hp -= 5;
					necklaceb = !necklaceb;
				}
				if (necklace == 3)
				if (GUI.Button (new Rect (Screen.width / 2 - Perc (20.75f), Screen.height - Perc (8.5f), Perc (8), Perc (8)), neck3)) {
					necklace = 0; DNS.yellowneck += 1;
					maxhp -= 2; hp -= 2; damage -= 3;
					necklaceb = !necklaceb;
				}
				// Picker buttons stack upward from the slot: red, then blue, then yellow.
				if (necklaceb) {
					if (DNS.redneck > 0) {
						if (GUI.Button (new Rect (Screen.width / 2 - Perc (20.75f), Screen.height - Perc (16.5f), Perc (8), Perc (8)), neck1)) {
							// Swapping first returns the worn necklace and removes its bonus, then
							// takes one from stock and applies the new bonus, so stats never
							// stack.
							if (necklace == 2) {DNS.blueneck += 1; maxhp -= 5; hp -= 5;}
							if (necklace == 1) {DNS.redneck += 1; damage -= 5;}
							if (necklace == 3) {DNS.yellowneck += 1; maxhp -= 2; hp -= 2; damage -= 3;}
							// Trace: wearing red and picking red gives redneck +1 and damage -5,
							// then redneck -1 and damage +5, so stock and damage end unchanged.
							DNS.redneck -= 1; damage += 5;
							necklace = 1;
							necklaceb = false;
						}
					} else {
						// The locked button's return value is ignored, so clicking it does
						// nothing.
						GUI.Button (new Rect (Screen.width / 2 - Perc (20.75f), Screen.height - Perc (16.5f), Perc (8), Perc (8)), locked);
					}
					
					if (DNS.blueneck > 0) {
						if (GUI.Button (new Rect (Screen.width / 2 - Perc (20.75f), Screen.height - Perc (24.5f), Perc (8), Perc (8)), neck2)) {
							if (necklace == 2) {DNS.blueneck += 1; maxhp -= 5; hp -= 5;}
							if (necklace == 1) {DNS.redneck += 1; damage -= 5;}
							if (necklace == 3) {DNS.yellowneck += 1; maxhp -= 2; hp -= 2; damage -= 3;}
							// Trace: wearing red and picking blue gives redneck +1 and damage -5,
							// then blueneck -1, maxhp +5 and hp +5, ending with necklace 2.
							DNS.blueneck -= 1; maxhp += 5; hp += 5;
							necklace = 2;
							necklaceb = false;
						}
					} else {GUI.Button (new Rect (Screen.width / 2 - Perc (20.75f), Screen.height - Perc (24.5f), Perc (8), Perc (8)), locked);}
					
					if (DNS.yellowneck > 0) {
						if (GUI.Button (new Rect (Screen.width / 2 - Perc (20.75f), Screen.height - Perc (32.5f), Perc (8), Perc (8)), neck3)) {
							if (necklace == 2) {DNS.blueneck += 1; maxhp -= 5; hp -= 5;}
							if (necklace == 1) {DNS.redneck += 1; damage -= 5;}
							if (necklace == 3) {DNS.yellowneck += 1; maxhp -= 2; hp -= 2; damage -= 3;}
							DNS.yellowneck -= 1; maxhp += 2; hp += 2; damage += 3;
							necklace = 3;
							necklaceb = false;
						}
					} else {GUI.Button (new Rect (Screen.width / 2 - Perc (20.75f), Screen.height - Perc (32.5f), Perc (8), Perc (8)), locked);}
					
					// Tooltips are drawn for whichever picker button the mouse is over, even a
					// locked one.
					if (new Rect (Screen.width / 2 - Perc (20.75f), 
					              Screen.height - Perc (32.5f), Perc (8), Perc (8)).Contains (Event.current.mousePosition)) {
						GUI.Box (new Rect (Event.current.mousePosition.x - Perc (20), 
						              Event.current.mousePosition.y - Perc (20), Perc (20), Perc (20)), "");
						GUI.Label (new Rect (Event.current.mousePosition.x - Perc (18), 
						              Event.current.mousePosition.y - Perc (18), Perc (16), Perc (28)), 
						        L.G ("Topaz necklace. Gives additional health and damage"));
					}
					if (new Rect (Screen.width / 2 - Perc (20.75f), 
					              Screen.height - Perc (24.5f), Perc (8), Perc (8)).Contains (Event.current.mousePosition)) {
						GUI.Box (new Rect (Event.current.mousePosition.x - Perc (20), 
						                   Event.current.mousePosition.y - Perc (20), Perc (20), Perc (20)), "");
						GUI.Label (new Rect (Event.current.mousePosition.x - Perc (18), 
						                     Event.current.mousePosition.y - Perc (18), Perc (16), Perc (28)), 
						           L.G ("Sapphire necklace. Gives additional health"));
					}
					if (new Rect (Screen.width / 2 - Perc (20.75f), 
					              Screen.height - Perc (16.5f), Perc (8), Perc (8)).Contains (Event.current.mousePosition)) {
						GUI.Box (new Rect (Event.current.mousePosition.x - Perc (20), 
						                   Event.current.mousePosition.y - Perc (20), Perc (20), Perc (20)), "");
						GUI.Label (new Rect (Event.current.mousePosition.x - Perc (18), 
						                     Event.current.mousePosition.y - Perc (18), Perc (16), Perc (28)), 
						           L.G ("Ruby necklace. Gives additional damage"));
					}
				}
				if (!necklaceb)
					if (new Rect (Screen.width / 2 - Perc (20.75f), 
				              Screen.height - Perc (8.5f), Perc (8), Perc (8)).Contains (Event.current.mousePosition)) {
						GUI.Box (new Rect (Event.current.mousePosition.x - Perc (25), 
						                   Event.current.mousePosition.y - Perc (10), Perc (25), Perc (10)), "");
						GUI.Label (new Rect (Event.current.mousePosition.x - Perc (23), 
						                     Event.current.mousePosition.y - Perc (7.5f), Perc (23), Perc (28)), 
						           L.G ("Your hero's necklace"));
				}

				// Ring picker buttons stack upward: ruby, sapphire, malachite, topaz.
				if (ringb) {
					if (DNS.rubyring > 0) {
						if (GUI.Button (new Rect (Screen.width / 2 - Perc (28.75f), Screen.height - Perc (16.5f), Perc (8), Perc (8)), ring1)) {
							// The same return-then-take order as necklaces keeps ring bonuses from
							// stacking.
							if (ring == 2) {DNS.sappherering += 1; armor -= 0.5f;}
							if (ring == 1) {DNS.rubyring += 1; damage -= 5;}
							if (ring == 3) {DNS.malachetering += 1; maxhp -= 5; hp -= 5;}
							if (ring == 4) {DNS.topazring += 1; armor -= 0.25f; damage -= 3;}
							DNS.rubyring -= 1; damage += 5;
							ring = 1;
							ringb = false;
						}
					} else {
						GUI.Button (new Rect (Screen.width / 2 - Perc (28.75f), Screen.height - Perc (16.5f), Perc (8), Perc (8)), locked);
					}
					
					if (DNS.sappherering > 0) {
						if (GUI.Button (new Rect (Screen.width / 2 - Perc (28.75f), Screen.height - Perc (24.5f), Perc (8), Perc (8)), ring2)) {
							if (ring == 2) {DNS.sappherering += 1; armor -= 0.5f;}
							if (ring == 1) {DNS.rubyring += 1; damage -= 5;}
							if (ring == 3) {DNS.malachetering += 1; maxhp -= 5; hp -= 5;}
							if (ring == 4) {DNS.topazring += 1; armor -= 0.25f; damage -= 3;}
							DNS.sappherering -= 1; armor += 0.5f;
							ring = 2;
							ringb = false;
						}
					} else {GUI.Button (new Rect (Screen.width / 2 - Perc (28.75f), Screen.height - Perc (24.5f), Perc (8), Perc (8)), locked);}
					
					if (DNS.malachetering > 0) {
						if (GUI.Button (new Rect (Screen.width / 2 - Perc (28.75f), Screen.height - Perc (32.5f), Perc (8), Perc (8)), ring3)) {
							if (ring == 2) {DNS.sappherering += 1; armor -= 0.5f;}
							if (ring == 1) {DNS.rubyring += 1; damage -= 5;}
							if (ring == 3) {DNS.malachetering += 1; maxhp -= 5; hp -= 5;}
							if (ring == 4) {DNS.topazring += 1; armor -= 0.25f; damage -= 3;}
							DNS.malachetering -= 1; maxhp += 5; hp += 5;
							ring = 3;
							ringb = false;
						}
					} else {GUI.Button (new Rect (Screen.width / 2 - Perc (28.75f), Screen.height - Perc (32.5f), Perc (8), Perc (8)), locked);}
					
					if (DNS.topazring > 0) {
						if (GUI.Button (new Rect (Screen.width / 2 - Perc (28.75f), Screen.height - Perc (40.5f), Perc (8), Perc (8)), ring4)) {
							if (ring == 2) {DNS.sappherering += 1; armor -= 0.5f;}
							if (ring == 1) {DNS.rubyring += 1; damage -= 5;}
							if (ring == 3) {DNS.malachetering += 1; maxhp -= 5; hp -= 5;}
							if (ring == 4) {DNS.topazring += 1; armor -= 0.25f; damage -= 3;}
							DNS.topazring -= 1; armor += 0.25f; damage += 3;
							ring = 4;
							ringb = false;
						}
					} else {GUI.Button (new Rect (Screen.width / 2 - Perc (28.75f), Screen.height - Perc (40.5f), Perc (8), Perc (8)), locked);}
					
					if (new Rect (Screen.width / 2 - Perc (28.75f), 
					              Screen.height - Perc (16.5f), Perc (8), Perc (8)).Contains (Event.current.mousePosition)) {
						GUI.Box (new Rect (Event.current.mousePosition.x - Perc (20), 
						                   Event.current.mousePosition.y - Perc (20), Perc (20), Perc (20)), "");
						GUI.Label (new Rect (Event.current.mousePosition.x - Perc (18), 
						                     Event.current.mousePosition.y - Perc (18.5f), Perc (16), Perc (28)), 
						           L.G ("Ruby ring. Gives additional damage"));
					}
					if (new Rect (Screen.width / 2 - Perc (28.75f), 
					              Screen.height - Perc (24.5f), Perc (8), Perc (8)).Contains (Event.current.mousePosition)) {
						GUI.Box (new Rect (Event.current.mousePosition.x - Perc (20), 
						                   Event.current.mousePosition.y - Perc (20), Perc (20), Perc (20)), "");
						GUI.Label (new Rect (Event.current.mousePosition.x - Perc (18), 
						                     Event.current.mousePosition.y - Perc (18.5f), Perc (16), Perc (28)), 
						           L.G ("Sapphire ring. Gives additional defence"));
					}
					if (new Rect (Screen.width / 2 - Perc (28.75f), 
					              Screen.height - Perc (32.5f), Perc (8), Perc (8)).Contains (Event.current.mousePosition)) {
						GUI.Box (new Rect (Event.current.mousePosition.x - Perc (20), 
						                   Event.current.mousePosition.y - Perc (20), Perc (20), Perc (20)), "");
						GUI.Label (new Rect (Event.current.mousePosition.x - Perc (18), 
						                     Event.current.mousePosition.y - Perc (18.5f), Perc (16), Perc (28)), 
						           L.G ("Malachite ring. Gives additional health points"));
					}
					if (new Rect (Screen.width / 2 - Perc (28.75f), 
					              Screen.height - Perc (40.5f), Perc (8), Perc (8)).Contains (Event.current.mousePosition)) {
						GUI.Box (new Rect (Event.current.mousePosition.x - Perc (20), 
						                   Event.current.mousePosition.y - Perc (20), Perc (20), Perc (20)), "");
						GUI.Label (new Rect (Event.current.mousePosition.x - Perc (18), 
						                     Event.current.mousePosition.y - Perc (18.5f), Perc (16), Perc (28)), 
						           L.G ("Topaz ring. Gives additional armor and damage"));
					}
				}
				
				if (!ringb)
					if (new Rect (Screen.width / 2 - Perc (28.75f), 
				              Screen.height - Perc (8.5f), Perc (8), Perc (8)).Contains (Event.current.mousePosition)) {
						GUI.Box (new Rect (Event.current.mousePosition.x - Perc (25), 
						                   Event.current.mousePosition.y - Perc (10), Perc (25), Perc (10)), "");
						GUI.Label (new Rect (Event.current.mousePosition.x - Perc (23), 
						                     Event.current.mousePosition.y - Perc (7.5f), Perc (23), Perc (28)), 
						           L.G ("Your hero's ring"));
				}

				//spells
				if (open1) {
					// Skill buttons show the ability while its cooldown has expired, and the
					// remaining seconds (cd / 60) otherwise.
					if (cd1 <= 0) {
						// Each type shows only its own button; the click sets shieldbool and
						// reloads attackspeed, and Update plays the animation and applies the hit
						// when Shield fires.
						if (type == 0 && GUI.Button (new Rect (Screen.width / 2 + Perc (6.75f), 
					                            Screen.height - Perc (8.75f), Perc (8), Perc (8)), spell1) && cd1 <= 0) {
							attackspeed = maxattackspeed;
							shieldbool = true;
							walk = false;
							animate = false;
								if (type == 0) {
									if (Locale.Language == "Russian" || Locale.Language == "Ukrainian")
									{
										thissource.PlayOneShot(rshield1);
									}
									else
									{
										thissource.PlayOneShot(shield1);
									}
								}
						}
						if (type == 1 && GUI.Button (new Rect (Screen.width / 2 + Perc (6.75f), 
					                            Screen.height - Perc (8.75f), Perc (8), Perc (8)), dspell1) && cd1 <= 0) {
							attackspeed = maxattackspeed;
							shieldbool = true;
							walk = false;
							animate = false;
							if (Locale.Language == "Russian" || Locale.Language == "Ukrainian")
							{
								thissource.PlayOneShot(drshield1);
							}
							else
							{
								thissource.PlayOneShot(dshield1);
							}
						}
						// Update's skill 1 block has no type 2 animation, so the KUlti animation
						// started here is the only one this cast plays.
						if (type == 2 && GUI.Button (new Rect (Screen.width / 2 + Perc (6.75f), 
					                            Screen.height - Perc (8.75f), Perc (8), Perc (8)), kspell1) && cd1 <= 0) {
							attackspeed = maxattackspeed;
							if (Locale.Language == "Russian" || Locale.Language == "Ukrainian")
							{
								thissource.PlayOneShot(krraven1);
							}
							else
							{
								thissource.PlayOneShot(kraven);
							}

							AU.PlayOneShot (ravensound);
							shieldbool = true;
							walk = false;
							animate = false;
							anim.Play ("KUlti");
							Instantiate(rune1, new Vector2(transform.position.x, 0.11f), transform.rotation);
						}

						if (type == 3 && GUI.Button(new Rect(Screen.width / 2 + Perc(6.75f),
							 Screen.height - Perc(8.75f), Perc(8), Perc(8)), drspell1) && cd1 <= 0)
						{
							attackspeed = maxattackspeed;
							if (Locale.Language == "Russian" || Locale.Language == "Ukrainian")
							{
								thissource.PlayOneShot(druskill1r);
							}
							else
							{
								thissource.PlayOneShot(druskill1);
							}
							shieldbool = true;
							walk = false;
							animate = false;
							anim.Play("DShield");
						}

						if (type == 4 && GUI.Button(new Rect(Screen.width / 2 + Perc(6.75f),
							Screen.height - Perc(8.75f), Perc(8), Perc(8)), wspell1) && cd1 <= 0)
						{
							attackspeed = maxattackspeed;
							if (Locale.Language == "Russian" || Locale.Language == "Ukrainian")
							{
								thissource.PlayOneShot(wruskill1r);
							}
							else
							{
								thissource.PlayOneShot(wruskill1);
							}
							anim.Play("WorkShield");
							shieldbool = true;
							walk = false;
							animate = false;
						}

						if (type == 5)
						{
							if (GUI.Button(new Rect(Screen.width / 2 + Perc(6.75f),
					                            Screen.height - Perc(8.75f), Perc(8), Perc(8)), driad1) && cd1 <= 0)
							{
								attackspeed = maxattackspeed;
								if (Locale.Language == "Russian" || Locale.Language == "Ukrainian")
								{
									thissource.PlayOneShot(driuskill1r);
								}
								else
								{
									thissource.PlayOneShot(driuskill1);
								}
								// The dryad's spell effect sound plays on AU, the world source.
								AU.PlayOneShot(driadspell);
								anim.Play("DriadSpell1");
								shieldbool = true;
								walk = false;
								animate = false;
							}
						}
						} else {
							// Trace: cd1 at 1199 shows 19, since 1199 / 60 is 19.98 and FloorToInt
							// rounds down.
							GUI.Button(new Rect(Screen.width / 2 + Perc(6.75f),
						                    Screen.height - Perc(8.75f), Perc(8), Perc(8)), "" + Mathf.FloorToInt(cd1 / 60));
						}	
					} else {
						if (GUI.Button (new Rect (Screen.width / 2 + Perc (6.75f), 
					                            Screen.height - Perc (8.75f), Perc (8), Perc (8)), newspell)) {
						    // Unlocking a slot spends one level point; with none left, the locked
						    // icon is drawn instead.
						    if (level > 0) {level -= 1; open1 = true;}
					    }
					    // With level 0, the locked icon is drawn after the unlock button in the
					    // same rect, so it is drawn over it.
					    if (level == 0 && !open1) {
						if (type == 0) {GUI.Button(new Rect(Screen.width / 2 + Perc(6.75f),
					                                  Screen.height - Perc(8.75f), Perc(8), Perc(8)), pal1l);}
						if (type == 1) {GUI.Button(new Rect(Screen.width / 2 + Perc(6.75f),
					                                  Screen.height - Perc(8.75f), Perc(8), Perc(8)), war1l);}
						if (type == 2) {GUI.Button(new Rect(Screen.width / 2 + Perc(6.75f),
					                                  Screen.height - Perc(8.75f), Perc(8), Perc(8)), knight1l);}
						if (type == 3) {
							GUI.Button(new Rect(Screen.width / 2 + Perc(6.75f),
							                    Screen.height - Perc(8.75f), Perc(8), Perc(8)), druid1l);}
						if (type == 4) {GUI.Button(new Rect(Screen.width / 2 + Perc(6.75f),
						                                    Screen.height - Perc(8.75f), Perc(8), Perc(8)), worker1l);}
						if (type == 5) {GUI.Button(new Rect(Screen.width / 2 + Perc(6.75f),
						                                    Screen.height - Perc(8.75f), Perc(8), Perc(8)), driad1l);}
					   }
					}	
						if (open2) {
						if (cd2 <= 0) {

							if (type == 0 && GUI.Button (new Rect (Screen.width / 2 + Perc (14.75f), 
					                               Screen.height - Perc (8.75f), Perc (8), Perc (8)), spell2) && cd2 <= 0) {
								flagbool = true;
								walk = false;
								animate = false;
									if (Locale.Language == "Russian" || Locale.Language == "Ukrainian")
									{
										thissource.PlayOneShot(rglag1);
									}
									else
									{
										thissource.PlayOneShot(flag1);
									}
							}
							if (type == 1 && GUI.Button (new Rect (Screen.width / 2 + Perc (14.75f), 
					                               Screen.height - Perc (8.75f), Perc (8), Perc (8)), dspell2) && cd2 <= 0) {
								// Type 1's skill 2 sound plays on AU; the dflag spawns later in
								// Update.
								flagbool = true;
								walk = false;
								animate = false;
								AU.PlayOneShot(demontorch);

							}
							// Type 2's skeletons spawn here at the click, one unit on each side;
							// rune2 spawns in Update.
							if (type == 2 && GUI.Button (new Rect (Screen.width / 2 + Perc (14.75f), 
					                               Screen.height - Perc (8.75f), Perc (8), Perc (8)), kspell2) && cd2 <= 0) {
								flagbool = true;
								walk = false;
								animate = false;
								AU.GetComponent<AudioSource>().PlayOneShot(skeletonsound);
								if (Locale.Language == "Russian" || Locale.Language == "Ukrainian")
								{
									thissource.PlayOneShot(krglag1);
								}
								else
								{
									thissource.PlayOneShot(kflag1);
								}

						    	Instantiate (skeleton, new Vector2 (transform.position.x - 1, -1.807f), transform.rotation);
						    	Instantiate (skeleton, new Vector2 (transform.position.x + 1, -1.807f), transform.rotation);
							}
							if (type == 3 && GUI.Button(new Rect(Screen.width / 2 + Perc(14.75f),
							                                       Screen.height - Perc(8.75f), Perc(8), Perc(8)), drspell2) && cd2 <= 0)
							{
								flagbool = true;
								walk = false;
								animate = false;
								if (Locale.Language == "Russian" || Locale.Language == "Ukrainian")
								{
									thissource.PlayOneShot(druskill2r);
								}
								else
								{
									thissource.PlayOneShot(druskill2);
								}
							}

							if (type == 4 && GUI.Button(new Rect(Screen.width / 2 + Perc(14.75f),
								Screen.height - Perc(8.75f), Perc(8), Perc(8)), wspell2) && cd2 <= 0)
							{
								flagbool = true;
								walk = false;
								animate = false;
								if (Locale.Language == "Russian" || Locale.Language == "Ukrainian")
								{
									thissource.PlayOneShot(wruskill2r);
								}
								else
								{
									thissource.PlayOneShot(wruskill2);
								}
							}

							if (type == 5 && GUI.Button(new Rect(Screen.width / 2 + Perc(14.75f),
							                                    Screen.height - Perc(8.75f), Perc(8), Perc(8)), driad2) && cd2 <= 0)
						    {
								if (Locale.Language == "Russian" || Locale.Language == "Ukrainian")
								{
									thissource.PlayOneShot(driuskill2r);
								}
								else
								{
									thissource.PlayOneShot(driuskill2);
								}
								flagbool = true;
								walk = false;
								animate = false;
						    }
						} else {
							GUI.Button (new Rect (Screen.width / 2 + Perc (14.75f), 
					                            Screen.height - Perc (8.75f), Perc (8), Perc (8)), "" + Mathf.FloorToInt (cd2 / 60));
						}
					} else {
						if (GUI.Button (new Rect (Screen.width / 2 + Perc (14.75f), 
					                            Screen.height - Perc (8.75f), Perc (8), Perc (8)), newspell)) {
							if (level > 0) {level -= 1; open2 = true;}
						}
						if (level == 0 && !open2) {
							if (type == 0) {GUI.Button(new Rect(Screen.width / 2 + Perc(14.75f),
					                                       Screen.height - Perc(8.75f), Perc(8), Perc(8)), pal2l);}
							if (type == 1) {GUI.Button(new Rect(Screen.width / 2 + Perc(14.75f),
					                                       Screen.height - Perc(8.75f), Perc(8), Perc(8)), war2l);}
							if (type == 2) {GUI.Button(new Rect(Screen.width / 2 + Perc(14.75f),
					                                       Screen.height - Perc(8.75f), Perc(8), Perc(8)), knight2l);}
							if (type == 3)
							{GUI.Button(new Rect(Screen.width / 2 + Perc(14.75f),
						                                       Screen.height - Perc(8.75f), Perc(8), Perc(8)), druid2l);}
							if (type == 4)
							{GUI.Button(new Rect(Screen.width / 2 + Perc(14.75f),
							                                       Screen.height - Perc(8.75f), Perc(8), Perc(8)), worker2l);}
							if (type == 5)
							{GUI.Button(new Rect(Screen.width / 2 + Perc(14.75f),
							                                       Screen.height - Perc(8.75f), Perc(8), Perc(8)), driad2l);}
					    }
					}		
					if (open3) {
						// Skill 3 is passive, so these buttons only show the icon; a click does
						// nothing.
						if (type == 0 && GUI.Button (new Rect (Screen.width / 2 + Perc (22.75f), 
					                               Screen.height - Perc (8.75f), Perc (8), Perc (8)), spell3)) {
					    }
						if (type == 1 && GUI.Button (new Rect (Screen.width / 2 + Perc (22.75f), 
					                               Screen.height - Perc (8.75f), Perc (8), Perc (8)), dspell3)) {
					    }
						if (type == 2 && GUI.Button (new Rect (Screen.width / 2 + Perc (22.75f), 
					                               Screen.height - Perc (8.75f), Perc (8), Perc (8)), kspell3)) {
					    }

						if (type == 3 && GUI.Button(new Rect(Screen.width / 2 + Perc(22.75f),
							                                       Screen.height - Perc(8.75f), Perc(8), Perc(8)), drspell3))
						{
						}

						if (type == 4 && GUI.Button(new Rect(Screen.width / 2 + Perc(22.75f),
							Screen.height - Perc(8.75f), Perc(8), Perc(8)), wspell3))
						{
						}

						if (type == 5 && GUI.Button(new Rect(Screen.width / 2 + Perc(22.75f),
							Screen.height - Perc(8.75f), Perc(8), Perc(8)), driad3))
						{
						}
					} else {
						if (GUI.Button (new Rect (Screen.width / 2 + Perc (22.75f), 
					                            Screen.height - Perc (8.75f), Perc (8), Perc (8)), newspell)) {
							// Skill 3 is a passive applied once at unlock: faster regen, damage,
							// attack speed or armor by type. Type 5's heal aura is handled in
							// Update.
							if (level > 0) {level -= 1; open3 = true; if (type == 0) {maxhptimer = 150;}
								if (type == 1) {damage += 5;}
								if (type == 2) {maxattackspeed = 120;}
								if (type == 3) {armor += 0.4f;}
								if (type == 4) {damage += 5;}
						    }
					    }
						if (level == 0 && !open3) {
						if (type == 0) {GUI.Button(new Rect(Screen.width / 2 + Perc(22.75f),
					                                      Screen.height - Perc(8.75f), Perc(8), Perc(8)), pal3l);}
						if (type == 1) {GUI.Button(new Rect(Screen.width / 2 + Perc(22.75f),
					                                      Screen.height - Perc(8.75f), Perc(8), Perc(8)), war3l);}
						if (type == 2) {GUI.Button(new Rect(Screen.width / 2 + Perc(22.75f),
					                                      Screen.height - Perc(8.75f), Perc(8), Perc(8)), knight3l);}
						if (type == 3)
						{GUI.Button(new Rect(Screen.width / 2 + Perc(22.75f),
						                                      Screen.height - Perc(8.75f), Perc(8), Perc(8)), druid3l);}
						if (type == 4)
						{GUI.Button(new Rect(Screen.width / 2 + Perc(22.75f),
						                                      Screen.height - Perc(8.75f), Perc(8), Perc(8)), worker3l);}
						if (type == 5)
						{GUI.Button(new Rect(Screen.width / 2 + Perc(22.75f),
						                                      Screen.height - Perc(8.75f), Perc(8), Perc(8)), driad3l);}
					    }
					}

					if (open4) {

						if (cd4 <= 0) {
							if (type == 0 && GUI.Button (new Rect (Screen.width / 2 + Perc (30.75f), 
					                             Screen.height - Perc (8.75f), Perc (8), Perc (8)), ulti) && cd4 <= 0) {
								ultbool = true;
								walk = false;
								animate = false;

							// This nested check can never be true inside the type 0 branch.
							if (type == 1) {
								Instantiate (ult, new Vector3 (transform.position.x, -1.6f, 3), transform.rotation);
							}
								if (type == 0) {
									if (Locale.Language == "Russian" || Locale.Language == "Ukrainian")
									{
										thissource.PlayOneShot(rult1);
									}
									else
									{
										thissource.PlayOneShot(ult1);
									}
								}
							}
							if (type == 1 && GUI.Button (new Rect (Screen.width / 2 + Perc (30.75f), 
					                             Screen.height - Perc (8.75f), Perc (8), Perc (8)), dulti) && cd4 <= 0) {
								ultbool = true;
								walk = false;
								animate = false;
								// eulerAngles.y below 90 means facing +x, so the ult spawns 1.5
								// units ahead of the hero either way.
								if (transform.eulerAngles.y < 90) {Instantiate(ult, new Vector3(transform.position.x + 1.5f, -1.5f, 0),
						            transform.rotation);
						    	}
						    	else
						    	{Instantiate(ult, new Vector3(transform.position.x - 1.5f, -1.5f, 0),
						            transform.rotation);
						    	}
							}
							// Type 2's button does nothing; its ultimate is the revive Update
							// triggers on death when cd4 is ready.
							if (type == 2 && GUI.Button (new Rect (Screen.width / 2 + Perc (30.75f), 
					                             Screen.height - Perc (8.75f), Perc (8), Perc (8)), kulti)) {
						    }

							if (type == 3 && GUI.Button (new Rect (Screen.width / 2 + Perc (30.75f), 
							                                      Screen.height - Perc (8.75f), Perc (8), Perc (8)), drulti) && cd4 <= 0) {
								if (Locale.Language == "Russian" || Locale.Language == "Ukrainian")
								{
									thissource.PlayOneShot(druultir);
								}
								else
								{
									thissource.PlayOneShot(druulti);
								}
								ultbool = true;
								walk = false;
								animate = false;
						    }

							if (type == 4 && GUI.Button(new Rect(Screen.width / 2 + Perc(30.75f),
						                                      Screen.height - Perc(8.75f), Perc(8), Perc(8)), wulti) && cd4 <= 0)
							{
								if (Locale.Language == "Russian" || Locale.Language == "Ukrainian")
								{
									thissource.PlayOneShot(wruultir);
								}
								else
								{
									thissource.PlayOneShot(wruulti);
								}
								ultbool = true;
								walk = false;
								animate = false;
							}

							// Type 5 sets only ultbool, leaving walk and animate as they were.
							if (type == 5 && GUI.Button(new Rect(Screen.width / 2 + Perc(30.75f),
							                                    Screen.height - Perc(8.75f), Perc(8), Perc(8)), driadulti) && cd4 <= 0)
						    {
								ultbool = true;
								if (Locale.Language == "Russian" || Locale.Language == "Ukrainian")
								{
									thissource.PlayOneShot(driuultir);
								}
								else
								{
									thissource.PlayOneShot(driuulti);
								}
							}
						} else {
							// The cooldown label counts whole seconds left, as for the other
							// slots.
							GUI.Button (new Rect (Screen.width / 2 + Perc (30.75f), 
					                            Screen.height - Perc (8.75f), Perc (8), Perc (8)), "" + Mathf.FloorToInt (cd4 / 60));
						}
						} else {
						if (GUI.Button (new Rect (Screen.width / 2 + Perc (30.75f), 
					                            Screen.height - Perc (8.75f), Perc (8), Perc (8)), newspell)) {
							// The ultimate additionally requires skill 4 or higher, that is three
							// prior level-ups.
							if (level > 0 && skill > 3) {level -= 1; open4 = true;}
						}
						// Trace: with skill 4, level 1 and the first three slots open, none of
						// these conditions holds, so only the unlock button shows.
						if (level == 0 || skill < 4) {
					        if (!open4) {
							if (!open1 || !open2 || !open3 || level == 0) {
								if (type == 0) {GUI.Button(new Rect(Screen.width / 2 + Perc(30.75f),
					                                          Screen.height - Perc(8.75f), Perc(8), Perc(8)), pal4l);}
								if (type == 1) {GUI.Button(new Rect(Screen.width / 2 + Perc(30.75f),
					                                          Screen.height - Perc(8.75f), Perc(8), Perc(8)), war4l);}
								if (type == 2) {GUI.Button(new Rect(Screen.width / 2 + Perc(30.75f),
					                                          Screen.height - Perc(8.75f), Perc(8), Perc(8)), knight4l);}
								if (type == 3)
								{GUI.Button(new Rect(Screen.width / 2 + Perc(30.75f),
							                                          Screen.height - Perc(8.75f), Perc(8), Perc(8)), druid4l);}
								if (type == 4)
								{GUI.Button(new Rect(Screen.width / 2 + Perc(30.75f),
							                                          Screen.height - Perc(8.75f), Perc(8), Perc(8)), worker4l);}
								if (type == 5)
								{GUI.Button(new Rect(Screen.width / 2 + Perc(30.75f),
							                                          Screen.height - Perc(8.75f), Perc(8), Perc(8)), driad4l);}
						    }
					        }
					    }
					}
					//spell description
					if (type == 0) {
						if (new Rect (Screen.width / 2 + Perc (6.75f), 
					              Screen.height - Perc (8.75f), Perc (8), Perc (8)).Contains (Event.current.mousePosition)) {
							GUI.Box (new Rect (Event.current.mousePosition.x, 
						                   Event.current.mousePosition.y - Perc (20), Perc (30), Perc (20)), L.G ("Shield strike"));
							GUI.Label (new Rect (Event.current.mousePosition.x + Perc (2.5f), 
						                     Event.current.mousePosition.y - Perc (16), Perc (26), Perc (25)), 
						           L.G ("The paladin strikes with his shield, dealing splash damage to nearby enemies.") 
						           + "\n" + L.G ("<color=yellow>Damage: 20-30 </color>"));
						}
						if (new Rect (Screen.width / 2 + Perc (14.75f), 
					              Screen.height - Perc (8.75f), Perc (8), Perc (8)).Contains (Event.current.mousePosition)) {
							GUI.Box (new Rect (Event.current.mousePosition.x, 
						                   Event.current.mousePosition.y - Perc (20), Perc (30), Perc (20)), L.G ("Battle banner"));
							GUI.Label (new Rect (Event.current.mousePosition.x + Perc (2.5f), 
						                     Event.current.mousePosition.y - Perc (16), Perc (26), Perc (25)), 
						           L.G ("The paladin puts a banner that gives additional defence to nearby allies for short time.") +
						           "\n" + L.G ("<color=yellow>Duration: 10 seconds </color>"));
						}
						if (new Rect (Screen.width / 2 + Perc (22.75f), 
					              Screen.height - Perc (8.75f), Perc (8), Perc (8)).Contains (Event.current.mousePosition)) {
							GUI.Box (new Rect (Event.current.mousePosition.x, 
						                   Event.current.mousePosition.y - Perc (20), Perc (30), Perc (20)), L.G ("Light patron"));
							GUI.Label (new Rect (Event.current.mousePosition.x + Perc (2.5f), 
						                     Event.current.mousePosition.y - Perc (16), Perc (26), Perc (25)), 
						           L.G ("The paladin has got faster health regeneration that other heroes.") + "\n" 
						           + L.G ("<color=yellow>1 HP in 2.5 seconds </color>"));
						}
						if (new Rect (Screen.width / 2 + Perc (30.75f), 
					              Screen.height - Perc (8.75f), Perc (8), Perc (8)).Contains (Event.current.mousePosition)) {
							// Tooltips for the ultimate slot open to the left of the mouse, since
							// that slot is furthest right.
							GUI.Box (new Rect (Event.current.mousePosition.x - Perc (30), 
						                   Event.current.mousePosition.y - Perc (20), Perc (30), Perc (20)), L.G ("Righteous anger"));
							GUI.Label (new Rect (Event.current.mousePosition.x - Perc (27.5f), 
						                     Event.current.mousePosition.y - Perc (16), Perc (26), Perc (25)), 
						           L.G ("The paladin becomes furious, rushing forward and smashing all enemies.") 
						           + "\n" + L.G ("<color=yellow>Damage: 50 </color>"));
						}
					}
					if (type == 1) {
						if (new Rect (Screen.width / 2 + Perc (6.75f), 
					              Screen.height - Perc (8.75f), Perc (8), Perc (8)).Contains (Event.current.mousePosition)) {
							GUI.Box (new Rect (Event.current.mousePosition.x, 
						                   Event.current.mousePosition.y - Perc (20), Perc (30), Perc (20)), L.G ("Hellfire beam"));
							GUI.Label (new Rect (Event.current.mousePosition.x + Perc (2.5f), 
						                     Event.current.mousePosition.y - Perc (16), Perc (26), Perc (25)), 
						           L.G ("The beam of hellfire strikes forward, burning all enemies.") + "\n" 
						           + L.G ("<color=yellow>Damage: 20-30 </color>"));
						}
						if (new Rect (Screen.width / 2 + Perc (14.75f), 
					              Screen.height - Perc (8.75f), Perc (8), Perc (8)).Contains (Event.current.mousePosition)) {
							GUI.Box (new Rect (Event.current.mousePosition.x, 
						                   Event.current.mousePosition.y - Perc (20), Perc (30), Perc (20)), L.G ("Hellfire torch"));
							GUI.Label (new Rect (Event.current.mousePosition.x + Perc (2.5f), 
						                     Event.current.mousePosition.y - Perc (16), Perc (26), Perc (25)), 
						           L.G ("The hellfire gives all nearby allies additional attackspeed for short time.") +
						           "\n" + L.G ("<color=yellow>Duration: 10 seconds </color>"));
						}
						if (new Rect (Screen.width / 2 + Perc (22.75f), 
					              Screen.height - Perc (8.75f), Perc (8), Perc (8)).Contains (Event.current.mousePosition)) {
							GUI.Box (new Rect (Event.current.mousePosition.x, 
						                   Event.current.mousePosition.y - Perc (20), Perc (30), Perc (20)), L.G ("Daemonic blood"));
							GUI.Label (new Rect (Event.current.mousePosition.x + Perc (2.5f), 
						                     Event.current.mousePosition.y - Perc (16), Perc (26), Perc (25)), 
						           L.G ("The daemonic blood gives your hero additional damage.") + "\n" 
						           + L.G ("<color=yellow>Damage + 5 </color>"));
						}
						if (new Rect (Screen.width / 2 + Perc (30.75f), 
					              Screen.height - Perc (8.75f), Perc (8), Perc (8)).Contains (Event.current.mousePosition)) {
							GUI.Box (new Rect (Event.current.mousePosition.x - Perc (30), 
						                   Event.current.mousePosition.y - Perc (20), Perc (30), Perc (20)), L.G ("Burning rage"));
							GUI.Label (new Rect (Event.current.mousePosition.x - Perc (27.5f), 
						                     Event.current.mousePosition.y - Perc (16), Perc (26), Perc (25)), 
						           L.G ("Lucifer casts a wave of lava that crushes your enemies.") + "\n" 
						           + L.G ("<color=yellow>Damage: 50 </color>"));
						}
					}
					if (type == 2) {
						if (new Rect (Screen.width / 2 + Perc (6.75f), 
					              Screen.height - Perc (8.75f), Perc (8), Perc (8)).Contains (Event.current.mousePosition)) {
							GUI.Box (new Rect (Event.current.mousePosition.x, 
						                   Event.current.mousePosition.y - Perc (20), Perc (30), Perc (20)), L.G ("Death's messengers"));
							GUI.Label (new Rect (Event.current.mousePosition.x + Perc (2.5f), 
						                     Event.current.mousePosition.y - Perc (16), Perc (26), Perc (25)), 
						           L.G ("A swarm of crows flies to your enemies, damaging them strongly.") +
						           "\n" + L.G ("<color=yellow>Damage: 20-30 </color>"));
						}
						if (new Rect (Screen.width / 2 + Perc (14.75f), 
					              Screen.height - Perc (8.75f), Perc (8), Perc (8)).Contains (Event.current.mousePosition)) {
							GUI.Box (new Rect (Event.current.mousePosition.x, 
						                   Event.current.mousePosition.y - Perc (20), Perc (30), Perc (20)), L.G ("Death's call"));
							GUI.Label (new Rect (Event.current.mousePosition.x + Perc (2.5f), 
						                     Event.current.mousePosition.y - Perc (16), Perc (26), Perc (25)), 
						           L.G ("The death knight calls his dead brothers to arms.") +
						           "\n" + L.G ("<color=yellow>Duration: 30 seconds </color>"));
						}
						if (new Rect (Screen.width / 2 + Perc (22.75f), 
					              Screen.height - Perc (8.75f), Perc (8), Perc (8)).Contains (Event.current.mousePosition)) {
							GUI.Box (new Rect (Event.current.mousePosition.x, 
						                   Event.current.mousePosition.y - Perc (20), Perc (30), Perc (20)), L.G ("Undead fury"));
							GUI.Label (new Rect (Event.current.mousePosition.x + Perc (2.5f), 
						                     Event.current.mousePosition.y - Perc (16), Perc (26), Perc (25)), 
						           L.G ("The death knight's attack speed increases."));
						}
						if (new Rect (Screen.width / 2 + Perc (30.75f), 
					              Screen.height - Perc (8.75f), Perc (8), Perc (8)).Contains (Event.current.mousePosition)) {
							GUI.Box (new Rect (Event.current.mousePosition.x - Perc (30), 
						                   Event.current.mousePosition.y - Perc (20), Perc (30), Perc (20)), L.G ("May never die"));
							GUI.Label (new Rect (Event.current.mousePosition.x - Perc (27.5f), 
						                     Event.current.mousePosition.y - Perc (16), Perc (26), Perc (25)), 
						           L.G ("The death knight revives with full hp.") + "\n" + L.G ("<color=yellow>Damage: 50 </color>"));
						}
					}
					if (type == 3) {
						if (new Rect (Screen.width / 2 + Perc (6.75f), 
					              Screen.height - Perc (8.75f), Perc (8), Perc (8)).Contains (Event.current.mousePosition)) {
							GUI.Box(new Rect(Event.current.mousePosition.x,
						                   Event.current.mousePosition.y - Perc(20), Perc(30), Perc(20)), L.G("Rage of the Nature"));
							GUI.Label(new Rect(Event.current.mousePosition.x + Perc(2.5f), 
						                     Event.current.mousePosition.y - Perc(16), Perc(26), Perc(25)), 
						           L.G ("Like a harvester with a sickle, druid cuts his enemies.") + "\n" 
						           + L.G ("<color=yellow>Damage: 20-30 </color>"));
						}
						if (new Rect (Screen.width / 2 + Perc (14.75f), 
					              Screen.height - Perc (8.75f), Perc (8), Perc (8)).Contains (Event.current.mousePosition)) {
							GUI.Box (new Rect (Event.current.mousePosition.x, 
						                   Event.current.mousePosition.y - Perc (20), Perc (30), Perc (20)), L.G ("Holy sprout"));
							GUI.Label (new Rect (Event.current.mousePosition.x + Perc (2.5f), 
						                     Event.current.mousePosition.y - Perc (16), Perc (26), Perc (25)), 
						           L.G ("Druid plants a holy sprout, which magical light protects minions around.") + "\n" 
						           + L.G ("<color=yellow>Duration: 10 seconds </color>"));
						}
						if (new Rect (Screen.width / 2 + Perc (22.75f), 
					              Screen.height - Perc (8.75f), Perc (8), Perc (8)).Contains (Event.current.mousePosition)) {
							GUI.Box (new Rect (Event.current.mousePosition.x, 
						                   Event.current.mousePosition.y - Perc (20), Perc (30), Perc (20)), L.G ("Thorny spikes"));
							GUI.Label (new Rect (Event.current.mousePosition.x + Perc (2.5f), 
						                     Event.current.mousePosition.y - Perc (16), Perc (26), Perc (25)), 
						           L.G ("Nature gives its' followers additional protection."));
						}
						if (new Rect (Screen.width / 2 + Perc (30.75f), 
					              Screen.height - Perc (8.75f), Perc (8), Perc (8)).Contains (Event.current.mousePosition)) {
							GUI.Box (new Rect (Event.current.mousePosition.x - Perc (30), 
						                   Event.current.mousePosition.y - Perc (20), Perc (30), Perc (20)), L.G ("Let there be plants!"));
							GUI.Label (new Rect (Event.current.mousePosition.x - Perc (27.5f), 
						                     Event.current.mousePosition.y - Perc (16), Perc (26), Perc (25)), 
						           L.G ("Nature can grant life or take it away.") + "\n" 
						           + L.G ("<color=yellow>Damage: 50 </color>"));
						}
					}
					if (type == 4) {
						if (new Rect (Screen.width / 2 + Perc (6.75f), 
					              Screen.height - Perc (8.75f), Perc (8), Perc (8)).Contains (Event.current.mousePosition)) {
							GUI.Box (new Rect (Event.current.mousePosition.x, 
						                   Event.current.mousePosition.y - Perc (20), Perc (30), Perc (20)), L.G ("Serious argument"));
							GUI.Label (new Rect (Event.current.mousePosition.x + Perc (2.5f), 
						                     Event.current.mousePosition.y - Perc (16), Perc (25), Perc (25)), 
						           L.G ("The moment when you're able to kill two birds (and not only them) with one stone")
						           + "\n" + L.G ("<color=yellow>Damage: 20-30 </color>"));
						}
						if (new Rect (Screen.width / 2 + Perc (14.75f), 
					              Screen.height - Perc (8.75f), Perc (8), Perc (8)).Contains (Event.current.mousePosition)) {
							GUI.Box (new Rect (Event.current.mousePosition.x, 
						                   Event.current.mousePosition.y - Perc (20), Perc (30), Perc (20)), L.G ("Oppression point"));
							GUI.Label (new Rect (Event.current.mousePosition.x + Perc (2.5f), 
						                     Event.current.mousePosition.y - Perc (16), Perc (25), Perc (25)), 
						           L.G ("Powerful turret will take care of your enemies.") +
						           "\n" + L.G ("<color=yellow>Duration: 40 seconds </color>"));
						}
						if (new Rect (Screen.width / 2 + Perc (22.75f), 
					              Screen.height - Perc (8.75f), Perc (8), Perc (8)).Contains (Event.current.mousePosition)) {
							GUI.Box (new Rect (Event.current.mousePosition.x, 
						                   Event.current.mousePosition.y - Perc (20), Perc (30), Perc (20)), L.G ("Heavy hand"));
							GUI.Label (new Rect (Event.current.mousePosition.x + Perc (2.5f), 
						                     Event.current.mousePosition.y - Perc (16), Perc (26), Perc (25)), 
						           L.G ("'My fist, your face and nobody else!' Increases hero's damage.") + "\n" 
						           + L.G ("<color=yellow>Damage + 5 </color>"));
						}
						if (new Rect (Screen.width / 2 + Perc (30.75f), 
					              Screen.height - Perc (8.75f), Perc (8), Perc (8)).Contains (Event.current.mousePosition)) {
							GUI.Box (new Rect (Event.current.mousePosition.x - Perc (30), 
						                   Event.current.mousePosition.y - Perc (20), Perc (30), Perc (20)), L.G ("Fire shell"));
							GUI.Label (new Rect (Event.current.mousePosition.x - Perc (27.5f), 
						                     Event.current.mousePosition.y - Perc (16), Perc (25), Perc (25)), 
						           L.G ("Say hello to my little friend!") + "\n" + L.G ("<color=yellow>Damage: 50 </color>"));
						}
					}
					if (type == 5) {
						if (new Rect (Screen.width / 2 + Perc (6.75f), 
					              Screen.height - Perc (8.75f), Perc (8), Perc (8)).Contains (Event.current.mousePosition)) {
							GUI.Box (new Rect (Event.current.mousePosition.x, 
						                   Event.current.mousePosition.y - Perc (20), Perc (30), Perc (20)), L.G ("Magic glaive"));
							GUI.Label (new Rect (Event.current.mousePosition.x + Perc (2.5f), 
						                     Event.current.mousePosition.y - Perc (16), Perc (26), Perc (25)), 
						           L.G ("Nobody could stand Dryad`s dash, thanks to her dissecting blade.") + "\n" 
						           + L.G ("<color=yellow>Damage: 20-30 </color>"));
						}
						if (new Rect (Screen.width / 2 + Perc (14.75f), 
					              Screen.height - Perc (8.75f), Perc (8), Perc (8)).Contains (Event.current.mousePosition)) {
							GUI.Box (new Rect (Event.current.mousePosition.x, 
						                   Event.current.mousePosition.y - Perc (20), Perc (30), Perc (20)), L.G ("Stampeding deer"));
							GUI.Label (new Rect (Event.current.mousePosition.x + Perc (2.5f), 
						                     Event.current.mousePosition.y - Perc (16), Perc (26), Perc (25)), 
						           L.G ("Her thrust could be compared with the dozens’ of mustangs hoofs knock.") + "\n" 
						           + L.G ("<color=yellow>Damage: 10-15 </color>"));
						}
						if (new Rect (Screen.width / 2 + Perc (22.75f), 
					              Screen.height - Perc (8.75f), Perc (8), Perc (8)).Contains (Event.current.mousePosition)) {
							GUI.Box (new Rect (Event.current.mousePosition.x, 
						                   Event.current.mousePosition.y - Perc (20), Perc (30), Perc (20)), L.G ("Wild growth"));
							GUI.Label (new Rect (Event.current.mousePosition.x + Perc (2.5f), 
						                     Event.current.mousePosition.y - Perc (16), Perc (26), Perc (25)), 
						           L.G ("The nature flourishes and blooms near her."));
						}
						if (new Rect (Screen.width / 2 + Perc (30.75f), 
					              Screen.height - Perc (8.75f), Perc (8), Perc (8)).Contains (Event.current.mousePosition)) {
							GUI.Box (new Rect (Event.current.mousePosition.x - Perc (30), 
						                   Event.current.mousePosition.y - Perc (30), Perc (30), Perc (30)), 
						         	L.G ("Wrath of the forest"));
							GUI.Label (new Rect (Event.current.mousePosition.x - Perc (27.5f), 
						                     Event.current.mousePosition.y - Perc (26), Perc (26), Perc (25)), 
						           L.G ("When she feels the lack of strength for the nature defense, she calls the Forest Guardian.") 
						           + "\n" + L.G ("<color=yellow>Damage: 50 </color>"));
						}
					}
				}	
			}
		} 
	
	/// <summary>
	/// Hover sets shown and mirrors fight into DNS.wrong. A left click either heals the hero in
	/// heal mode, or selects it.
	/// </summary>
	void OnMouseOver() {
		shown = true;
		DNS.wrong = fight;
		// Same gating as box selection: no kill or build mode, and stargui above 26.
		if (Input.GetMouseButtonDown (0) && !DNS.killing && !DNS.building && DNS.stargui > 26) {
			if (DNS.healing) {
				// Healing a fighting hero is refused. Otherwise it costs 10 faith, restores full
				// hp and ends heal mode.
				if (!fight) {
					ComboText.FontSize = Mathf.FloorToInt (Perc (4));
					ComboText.FontColor = DNS.healcolor;
					// The floating number is the hp restored: hp 40 of 100 shows 60.
					ComboText.AddEntry (Mathf.FloorToInt (maxhp - hp), new Vector2 (screenPos.x, screenPos.y - Perc (22)));
					hp = maxhp; DNS.faith -= 10;
					// Each heal raises godmood by 1 under whitegod while it is below 100.
					if (DNS.whitegod) if (DNS.godmood < 100) {DNS.godmood += 1;}
					DNS.magiccount += 1;
					Instantiate (healing, transform.position, transform.rotation);
					thissource.PlayOneShot (healsound);
					DNS.healing = false;
				} else {thissource.PlayOneShot(wrongsound); }
			} else {	
				// A direct click clears triggered, so finishing the current kill will not walk the
				// hero back to defpos.
				triggered = false;
				thissource.Stop ();
				// vv is 1 to 4, as in the box-selection path in Update.
				int vv = Random.Range(1, 5);
				if (Locale.Language == "Russian" || Locale.Language == "Ukrainian")
				{
					if (type == 0) {
						if (vv == 1)
							thissource.PlayOneShot(rclick1);
						if (vv == 2) { thissource.PlayOneShot(rclick2); }
						if (vv == 3) { thissource.PlayOneShot(rclick3); }
						if (vv == 4) { thissource.PlayOneShot(rclick4); }
						if (vv == 5) { thissource.PlayOneShot(rclick5); }
					}
					if (type == 1) {
						if (vv == 1)
							thissource.PlayOneShot(drclick1);
						if (vv == 2) { thissource.PlayOneShot(drclick2); }
						if (vv == 3) { thissource.PlayOneShot(drclick3); }
						if (vv == 4) { thissource.PlayOneShot(drclick4); }
						if (vv == 5) { thissource.PlayOneShot(drclick5); }
					}
					if (type == 2) {
						if (vv == 1)
							thissource.PlayOneShot(krclick1);
						if (vv == 2) { thissource.PlayOneShot(krclick2); }
						if (vv == 3) { thissource.PlayOneShot(krclick3); }
						if (vv == 4) { thissource.PlayOneShot(rukclick); }
					}

					if (type == 3) {
					if (vv == 1)
						thissource.PlayOneShot(druclick1r);
					if (vv == 2) { thissource.PlayOneShot(druclick2r); }
					if (vv == 3) { thissource.PlayOneShot(druclick3r); }
					if (vv == 4) { thissource.PlayOneShot(druclick1r); }
				}
				if (type == 4)
				{
					if (vv == 1)
						thissource.PlayOneShot(wruclick1r);
					if (vv == 2) { thissource.PlayOneShot(wruclick2r); }
					if (vv == 3) { thissource.PlayOneShot(wruclick3r); }
					if (vv == 4) { thissource.PlayOneShot(wruclick1r); }
					if (vv == 5) { thissource.PlayOneShot(wruclick1r); }
				}
				if (type == 5)
				{
					if (vv == 1)
						thissource.PlayOneShot(driuclick1r);
					if (vv == 2) { thissource.PlayOneShot(driuclick2r); }
					if (vv == 3) { thissource.PlayOneShot(driuclick3r); }
					if (vv == 4) { thissource.PlayOneShot(driuclick1r); }
				}
			}
			else
			{
				if (type == 0) {
					if (vv == 1)
						thissource.PlayOneShot(click1);
					if (vv == 2) { thissource.PlayOneShot(click2); }
					if (vv == 3) { thissource.PlayOneShot(click3); }
					if (vv == 4) { thissource.PlayOneShot(click4); }
					if (vv == 5) { thissource.PlayOneShot(click5); }
				}
				if (type == 1) {
					if (vv == 1)
						thissource.PlayOneShot(dclick1);
					if (vv == 2) { thissource.PlayOneShot(dclick2); }
					if (vv == 3) { thissource.PlayOneShot(dclick3); }
					if (vv == 4) { thissource.PlayOneShot(dclick4); }
					if (vv == 5) { thissource.PlayOneShot(dclick5); }
				}
				if (type == 2) {
					if (vv == 1)
						thissource.PlayOneShot(kclick1);
					if (vv == 2) { thissource.PlayOneShot(kclick2); }
					if (vv == 3) { thissource.PlayOneShot(kclick3); }
					if (vv == 4) { thissource.PlayOneShot(kclick); }
				}
				if (type == 3) {
					if (vv == 1)
						thissource.PlayOneShot(druclick1);
					if (vv == 2) { thissource.PlayOneShot(druclick2); }
					if (vv == 3) { thissource.PlayOneShot(druclick3); }
					if (vv == 4) { thissource.PlayOneShot(druclick1); }
				}
				if (type == 4)
				{
					if (vv == 1)
						thissource.PlayOneShot(wruclick1);
					if (vv == 2) { thissource.PlayOneShot(wruclick2); }
					if (vv == 3) { thissource.PlayOneShot(wruclick3); }
					if (vv == 4) { thissource.PlayOneShot(wruclick1); }
				}
				if (type == 5)
				{
					if (vv == 1)
						thissource.PlayOneShot(driuclick1);
					if (vv == 2) { thissource.PlayOneShot(driuclick2); }
					if (vv == 3) { thissource.PlayOneShot(driuclick3); }
					if (vv == 4) { thissource.PlayOneShot(driuclick1); }
				}
			}
				DNS.open4 = false;
			// The first click selects the hero alone and deselects soldiers. Any later click while
			// one_click is still set also selects soldiers within 20 units.
			if (!DNS.one_click) {
				chosen = true;
				SR.material = chosenm;
				foreach (GameObject x in DNS.people) {
					Aborigen Ab = x.GetComponent<Aborigen>();
					Ab.defchoose = false; Ab.chosen = false;
				}

				foreach (GameObject x in DNS.soldiers) {
					if (x.GetComponent<SoldierScript>() != null)
					x.GetComponent<SoldierScript>().chosen = false;
					if (x.GetComponent<MercenaryScript>() != null)
						x.GetComponent<MercenaryScript>().chosen = false;
					DNS.soldchoose = false;
				}
				// one_click is set here; the soldiers in range join on a later click while it
				// stays set.
				DNS.one_click = true;
				} else {
					chosen = true;
					SR.material = chosenm;
				
					foreach (GameObject x in DNS.people) {
						Aborigen Ab = x.GetComponent<Aborigen>();
						Ab.chosen = false;
						Ab.defchoose = false;
					}

					foreach (GameObject x in DNS.soldiers) {
						if (Vector2.Distance(transform.position, x.transform.position) < 20)
						{
							DNS.soldchoose = true;
							if (x.GetComponent<SoldierScript>() != null) {
							x.GetComponent<SoldierScript>().chosen = true; 
								x.GetComponent<SoldierScript>().one_click = true;
								// Selected soldiers get one_click and a delay of 8 on their own
								// scripts.
								x.GetComponent<SoldierScript>().delay = 8;
							}
							if (x.GetComponent<MercenaryScript>() != null) {
								x.GetComponent<MercenaryScript>().chosen = true;
								x.GetComponent<MercenaryScript>().one_click = true;
								x.GetComponent<MercenaryScript>().delay = 8;
							}
						}
					}
				}

			// As in box selection, choosing the hero closes the building and menu panels.
			DNS.aborchoose = false;

			DNS.buildmenu = false;
			DNS.addmenu = false;
			DNS.mapmenu = false;
			DNS.wagons = false;
			DNS.settlegrade = false;
			DNS.choosemenu = false;
			DNS.relmenu = false;
			DNS.building = false;
			DNS.planting = false;
			}
		}
	}
	
	void OnMouseExit() {
		// Leaving the sprite clears both hover flags.
		DNS.wrong = false; shown = false; 
	}

	/// <summary>
	/// Incoming damage is applied as-is, without using armor, and starts the damage flash for 10
	/// timer units.
	/// </summary>
	public void Damage(int damage) {
		hp -= damage;
		ComboText.FontSize =  Mathf.FloorToInt(Perc(3.7f));
		ComboText.FontColor = DNS.damagecolor;
		// The number is placed above the hero using screenPos from the last OnGUI.
		ComboText.AddEntry(damage, new Vector2(screenPos.x, Screen.height - screenPos.y - Perc (22)));
		damaged = true;
		damagetimer = 10;
	}

	/// <summary>
	/// Animation event: resets attackspeed so the next Update lands a hit, and shows the damage
	/// number, halved for buildings to match the damage applied.
	/// </summary>
	public void AttackspeedSwitcher() {
		// screenPos is refreshed here because OnGUI may not have run since the hero moved.
		attackspeed = 0; screenPos = Camera.main.WorldToScreenPoint(transform.position);
		if (enemy != null) {
			ComboText.FontSize =  Mathf.FloorToInt(Perc(3.5f));
			ComboText.FontColor = DNS.hitcolor;
			if (enemy.GetComponent<BuildingScript>() != null) {
			ComboText.AddEntry(damage/2, new Vector2(Camera.main.WorldToScreenPoint(enemy.transform.position).x, 
			                                         Screen.height - screenPos.y - Perc(22)));
		} else {
			ComboText.AddEntry(damage, new Vector2(Camera.main.WorldToScreenPoint(enemy.transform.position).x, 
			                                       Screen.height - screenPos.y - Perc(22)));
			}
		}
	}

	/// <summary>
	/// Range(0, 5) already yields 0..4.
	/// </summary>
	public void HittypeSwitcher() {
		hittype = Random.Range (0, 5);
		if (hittype == 5)
			hittype = 4;
	}

	/// <summary>
	/// Type 4 attack selection, probably from an animation event: distance sets both hittype and
	/// damage. Ranged shots deal 15, or 20 with skill 3; close hits deal 10, or 15 with skill 3.
	/// The atckup upgrade adds 5 to each.
	/// </summary>
	public void DwarfHittypeSwitcher() {
		if (enemy != null) {
			// Trace with attackrange 4: at distance 3.5 the shot is ranged, hittype 0, with damage
			// 15 (20 with atckup, 20 or 25 with skill 3).
			if (Vector2.Distance (transform.position, enemy.transform.position) > attackrange * 0.75f) {
				if (!open3) {
					if (!DNS.atckup) {damage = 15;} else {damage = 20;}
				} else {if (!DNS.atckup) {damage = 20;} else {damage = 25;}}
				hittype = 0;
			} else if (Vector2.Distance (transform.position, enemy.transform.position) <= attackrange * 0.75f &&
			           Vector2.Distance (transform.position, enemy.transform.position) > attackrange * 0.1f) {

				if (!open3) {
					if (!DNS.atckup) {damage = 15;} else {damage = 20;}
				} else {if (!DNS.atckup) {damage = 20;} else {damage = 25;}}
				hittype = 1;
			}
				// This check is separate from the chain above, but its range does not overlap the
				// other two, so at most one branch sets hittype.
				if (Vector2.Distance (transform.position, enemy.transform.position) <= attackrange * 0.1f) {
					if (!open3) {
						if (!DNS.atckup) {damage = 10;} else {damage = 15;}
					} else {
						if (!DNS.atckup) {damage = 15;} else {damage = 20;}
					}
					// Yields 2 or 3, the close animations.
					hittype = Random.Range (2, 4);
					if (hittype == 4)
						hittype = 3;
			}
		} else {
			hittype = 0;
		}
	}

	/// <summary>
	/// Animation event that arms the skill 1 hit for the next Update; type 4 fires a big bullet
	/// instead.
	/// </summary>
	public void Shield() {
		triggeredb = true;
		if (type == 4) {
			Debug.Log("ar");
		thissource.PlayOneShot (shotgun);
		// The big bullet gets this hero as parent and is aimed only when a target exists.
		GameObject b = Instantiate (bigbullet, transform.position, transform.rotation) as GameObject;
			b.GetComponent<ArrowScript>().parent = gameObject;
			if (enemy != null) {
				b.GetComponent<ArrowScript>().aim = enemy;
			}
		}
	}

	/// <summary>
	/// Animation event that arms the ultimate's damage for the next Update.
	/// </summary>
	public void Ult() {
		ulttriggered = true;
	}

	public void ShieldStop() {
		// Ends skill 1, so Update's skill 1 block stops running.
		shieldbool = false;
	}
	
	public void UltStop() {
		// Ends the ultimate, stopping its animation block in Update.
		ultbool = false;
	}

}
