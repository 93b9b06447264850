/*
 * Declares a Unity component whose instances hold a large set of Inspector-exposed values: numeric
 * stats with starting values, countdown-style floats, boolean flags, string IDs, object
 * references, lists of scene objects, and the textures, sprites, materials, animator controllers
 * and audio clips assigned to it. Unity serializes public fields, so each initializer here is only
 * a default, and a value saved on a prefab or in a scene replaces it when the object loads. Two
 * static helpers need no instance: one gathers GameObjects under several tags into one array, and
 * the other converts a percentage into pixels measured against the smaller screen side.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using System.Xml.XPath;
using System.Xml.Schema;

public partial class Aborigen : MonoBehaviour
{

    public float screens;
    /// <summary>
    /// These floats start at fixed defaults (300, 500, 400). A value edited in the Inspector
    /// replaces them, so changing the number here does not change objects that were already saved.
    /// </summary>
    public float hygtimer = 300f;
    public float drinktimer = 500f;
    public float hprestored = 400f;

    /// <summary>
    /// attackspeed and maxattackspeed share the default of 50, so an instance starts with the two
    /// equal unless the Inspector sets them apart.
    /// </summary>
    public float fighttimer = 100f;
    public float attackspeed = 50f;
    public float maxattackspeed = 50f;
    public float attackrange = 0.4f;
    public bool announcecheck;
    public bool birdb;
    public int warm = 4;
    public int child = 1;
    /// <summary>
    /// damage is an int while hp is a float, so it is widened to float when the two meet in
    /// arithmetic.
    /// </summary>
    public int damage = 5;
    public bool damaged;
    public float damagetimer;
    public Material damagedmat;
    public bool fighting;
    public bool building;
	public bool anicheck;
	public bool bushcheck;
	public bool outoffight;
    /// <summary>
    /// These three floats default to 200, 150 and 350, and the Inspector can override each one.
    /// </summary>
    public float illtimer = 200f;
    public float coldtimers = 150f;
    public float moodtimer = 350f;
    public Texture2D minionmenu;
    public Texture2D perk1;
    public Texture2D perk2;
    public Texture2D perk3;
    public Texture2D perk4;
    public Texture2D perk5;
    public Texture2D perk6;
    public Texture2D perk7;
    public Texture2D perk8;
    public Texture2D perk9;
    public Texture2D perk10;
    public Texture2D perk11;
    public Texture2D perk12;
    public Texture2D perk13;

    public Texture2D prof1;
    public Texture2D prof2;
    public Texture2D prof3;
    public Texture2D prof4;
    public Texture2D prof5;

    public Texture2D arrowt;
    public Texture2D believert;
    public Texture2D atheistt;

    public Texture2D verygoodmood;
    public Texture2D goodmood;
    public Texture2D badmood;
    public Texture2D verybadmood;
    public Texture2D averagemood;
    public Vector3 screenPos;
    public GUISkin main;
    public GUISkin dead;
    public GUISkin delete;
    public GUISkin inv;
		/// <summary>
		/// Public strings that are not set in the Inspector deserialize as empty strings, not null.
		/// </summary>
		public string percstr;
    public string names;
    public string ID;
	public string AniID;
	public string BushID;
    public string TreeID;
    public string StoneID;
    public Texture2D healthinvbar;
    public Texture2D moodbar;
    /// <summary>
    /// Ran is private and has no SerializeField attribute, so Unity neither saves it nor shows it
    /// in the Inspector. It begins each run at 0.
    /// </summary>
    private int Ran;
    public int saveint;

    public int type;
    public int treecount;
    public int stonecount;
    public int pigcount;
	public int bushcount;
	public int digcount;
    public int perk;
    public float coldminus;

    public int walkcounter;


    /// <summary>
    /// The public lists below are serialized like the other fields, so their contents can be filled
    /// in the Inspector and saved with the object.
    /// </summary>
    public List<Vector2> path;
    public int rand;
    public int wand;
    public List<GameObject> bathes;
    public List<GameObject> underbathez;
    public List<GameObject> plants;
    public List<GameObject> mines;
    public List<GameObject> mineexits;
    public List<GameObject> enemies;
    public List<GameObject> bushes;
    public List<GameObject> taverns;
    public List<GameObject> animals;
    public List<GameObject> people;
    public List<GameObject> partners;
    public List<GameObject> houses;
    public List<GameObject> items;
    public List<GameObject> stock;
    public int ring;
    public int carry;
    public int work;
    public int hygienework;
    public int invent;
    public int believer;
    public int defence;
    public int weapon;
    public int clothint;
    public int helmint;
    public int swimint;
    public int animtype;
    public int cloth;
    public int hat;
    public int gender;
    public float speed;
    public bool animate;
    public bool death;
    public bool defchoose;
    public bool defend;
    public bool travel;
    public bool dtravel;
    public bool walk;
    public bool fightwalk;
    /// <summary>
    /// walkpoint is a Vector3 value type, so copying it into another variable and changing the copy
    /// leaves this field unchanged.
    /// </summary>
    public Vector3 walkpoint;
    public bool sex;
    public bool rage;
    public bool mask;
    public bool vampirizm;
    public bool drinkbool;
    public bool drinking;
    public bool starting;
    public bool carrying;
    public bool ova;
    public bool down;
    public bool upmine;
    public bool downer;
    public bool upper;
    public bool mining;
    public bool dungeon;
    public bool up;
    public bool bathup;
    public bool hospup;
    public bool chosen;
    public bool shown;
    public bool inventory;
    public bool sleepbool;
    public bool workbool;
    public bool autowork;
    public bool autosleepwork;
    public bool stonebool;
    public bool plantsbool;
    public bool deplantbool;
    public bool bushbool;
    public bool plantprocess;
    public bool planting;
    public bool fight;
    public bool fightoff;
	public bool learning;
	public bool hunting;
    public bool deplantprocess;
    public bool click;
	public bool reproprocess;
    public bool workprocess;
    public bool backtowork;
    public bool ill;
    public int illtype;
    public bool post;
    public bool swim;
    public bool tropic;
    public Texture2D deftexture;
    public Texture2D flagicon;
    public GameObject minespawner;
    public GameObject ash;
    public GameObject ghost;
    public GameObject birdy;

    public GameObject soldier;
    public GameObject structure;
    public GameObject bath;
    public GameObject defpoint;
    public GameObject defflag;
    public GameObject controller;
    public GameObject announcesound;
    public GameObject fireball;
    public GameObject darkball;
    public GameObject iceball;
    public GameObject healing;
    public GameObject trportal;
    public GameObject trportalback;
    public GameObject outpost;
    public GameObject blood;
    public GameObject ratusha;
    public GameObject meteor;
    public GameObject portal;
    public GameObject razlom;
    public GameObject razlomup;
    public GameObject headobj;
    public GameObject spriteobj;
	public GameObject seed;
	public GameObject pumpkin;
	public GameObject corn;
    public GameObject herbobj;
    public GameObject bush;


    public GameObject husband;
    public GameObject partner;

    public GameObject speaker;
    public GameObject house;
    public GameObject hosp;
    public GameObject sleephouse;
    public GameObject tavern;
    public GameObject barracks;
    public GameObject arrow;
    public GameObject disk;
    public GameObject wolf;

    public GameObject children;
    public GameObject mom;
    public GameObject mine;
    public GameObject mineexit;
    public GameObject exit;

    public float sleepingtimer;

    public float move;
    public float mintimer;
    public float maxtimer;
    public float deplanttimer;
    public float deplanttimer1;
    public GameObject first;
    public GameObject second;
    public GameObject bullet;
    public GameObject enemy;
	public GameObject farm;
	public GameObject animal;
    public GameObject near;
    public GameObject friend;
    public GameObject tree;
    public GameObject stone;
	public GameObject wheat;
    public GameObject nearstock;

    public Sprite woman;
    public Sprite warmwoman;
    public Sprite ironwoman;
    public Sprite copperwoman;
    public Sprite dwarfwoman;
    public Sprite leatherwoman;
    public Sprite man;
    public Sprite warmman;
    public Sprite ironman;
    public Sprite copperman;
    public Sprite dwarfman;
    public Sprite leatherman;
    public Sprite rip;

    public Texture2D stoneicon;
    public Texture2D downicon;
    public Texture2D upicon;
    public Texture2D woodicon;
    public Texture2D foodicon;
    public Texture2D meaticon;
    public Texture2D leathericon;
	public Texture2D seedsicon;
	public Texture2D mushicon;
    public Texture2D herbsicon;
    public Texture2D ironoreicon;
    public Texture2D copperoreicon;
    public Texture2D mithriloreicon;
    public Texture2D sapphire;
    public Texture2D malahite;
    public Texture2D ruby;
    public Texture2D topaz;
    public Texture2D swordslot;
    public Texture2D armorslot;
    public Texture2D helmslot;
    public Texture2D ringslot;
    public Texture2D autotexture;
    public Texture2D axetexture;
    public Texture2D stonetexture;
    public Texture2D clocktexture;
    public Texture2D sleeptexture;
    public Texture2D sleepicon;
    public Texture2D energyicon;
    public Texture2D moodicon;
    public Texture2D illt;
    public Texture2D warmt;
    public Texture2D coldt;
    public Texture2D invtexture;
    public Texture2D warmsuit;
    public Texture2D warmhat;
    public Texture2D deft;
    public Texture2D weapont;
    public Texture2D hygienet;
    public Texture2D healthbar;
    public Texture2D frame;
    public Texture2D hptexture;
    public Texture2D healwand;
    public Texture2D ringm;
    public Texture2D ringt;
    public Texture2D rings;
    public Texture2D ringr;
    public Texture2D leatherhelmet;
    public Texture2D leatherarmor;
    public Texture2D bet;
    public Texture2D bow;
    public Texture2D sword;
    public Texture2D ramka;
    public Texture2D gohome;
	public Texture2D bowt;
    public Texture2D busht;
	public Texture2D locked;

    public Sprite icondef;
    public Sprite iconadd;
    public Sprite iconhammer;
    public Sprite iconbeer;
    public Sprite iconsword;
    public Sprite iconbath;
    public Sprite iconwork;
    public Sprite iconstone;
	public Sprite iconcatch;
    public Sprite iconbook;
    public Sprite iconsickle;
    public Sprite autoiconsickle;
    public Sprite iconbow;
    public Sprite icondown;
    public Sprite iconsex;
    public Sprite iconheal;
    public Sprite iconup;
    public Sprite iconsleep;
    public Sprite autoiconwork;
    public Sprite autoiconstone;
	public Sprite autoiconbow;
    public Sprite iconcarry;
    public Sprite iconfightoff;

    /// <summary>
    /// This field is typed to the DayNightScript component, so the Inspector only accepts an object
    /// that carries that component.
    /// </summary>
    public DayNightScript DNS;

    public float HealthBarLength;
    public float MaxHealthBarLength;
    public float workperiod;
    public float sexperiod;

    public Material defaultone;
    public Material chosenone;
    public Material shownone;

    public Animator anim;
    public AudioSource thissource;

    public float waiting = 200f;
    public float sleeptimer = 300f;


    public AudioClip magic;
    public AudioClip attacka;
    public AudioClip attackar;
    public AudioClip shootsound;
    public AudioClip healsound;
    public AudioClip axesound;
    public AudioClip axesound1;
    public AudioClip axesound2;
    public AudioClip axesound3;
    public AudioClip axesound4;
    public AudioClip stonesound;
    public AudioClip stonesound1;
    public AudioClip stonesound2;
    public AudioClip stonesound3;
    public AudioClip stonesound4;
    public AudioClip fistsound;
    public AudioClip swordsound;
    public AudioClip arrowsound;
    public AudioClip deplantsound;
    public AudioClip deplantsound1;
    public AudioClip deplantsound2;
    public AudioClip deplantsound3;
    public AudioClip deplantsound4;
    public AudioClip ms1;
    public AudioClip ms2;
    public AudioClip ms3;
    public AudioClip ms4;
    public AudioClip rms1;
    public AudioClip rms2;
    public AudioClip rms3;
    public AudioClip rms4;
    public AudioClip mclick1;
    public AudioClip mclick2;
    public AudioClip mclick3;
    public AudioClip mclick4;
    public AudioClip wclick1;
    public AudioClip wclick2;
    public AudioClip wclick3;
    public AudioClip wclick4;
    public AudioClip rmclick1;
    public AudioClip rmclick2;
    public AudioClip rmclick3;
    public AudioClip rmclick4;
    public AudioClip rwclick1;
    public AudioClip rwclick2;
    public AudioClip rwclick3;
    public AudioClip rwclick4;
    public AudioClip ws1;
    public AudioClip ws2;
    public AudioClip ws3;
    public AudioClip ws4;
    public AudioClip rws1;
    public AudioClip rws2;
    public AudioClip rws3;
    public AudioClip rws4;
    public AudioClip mdeath;
    public AudioClip wdeath;
    public AudioClip fall;
    /// <summary>
    /// SR is private and unserialized, so it cannot be assigned in the Inspector, unlike the public
    /// SSSR below it.
    /// </summary>
    private SpriteRenderer SR;
    public SpriteRenderer SSSR;
    public RuntimeAnimatorController men;
    public RuntimeAnimatorController women;
    public GameObject firstsecond;
    /// <summary>
    /// hp, mood, sleep and cold each start at 100 with a matching max field also at 100. An
    /// instance therefore begins full unless the Inspector changes either value.
    /// </summary>
    public float hp = 100f;
    public float maxhp = 100f;
    public float mood = 100f;
    public float maxmood = 100f;
    public float sleep = 100f;
    public float maxsleep = 100f;
    /// <summary>
    /// minsleep defaults to 25, a quarter of the default maxsleep of 100.
    /// </summary>
    public float minsleep = 25f;
    public float cold = 100f;
    public float maxcold = 100f;
    /// <summary>
    /// hygiene is the only one of these stat fields declared as an int, so integer division and
    /// truncation apply to it.
    /// </summary>
    public int hygiene = 100;
    public float coldtimer = 250f;
    public float timer = 100f;
    public float Blend = 0.1f;
    public float deftimer = 480f;
    public float ragetimer = 600f;
    /// <summary>
    /// sextimer and worktimer each default to 250, the same as their max counterparts, so both
    /// begin at their maximum.
    /// </summary>
    public float sextimer = 250f;
    public float maxsextimer = 250f;
    public float worktimer = 250f;
    public float maxworktimer = 250f;
    public float yscale = -2.052f;

    /// <summary>
    /// The portrait fields come in three sets (plain, big, bigill). Each set has one generic field
    /// plus seven numbered man/woman pairs.
    /// </summary>
    public Texture2D portrait;
    public Texture2D mant1;
    public Texture2D womant1;
    public Texture2D mant2;
    public Texture2D womant2;
    public Texture2D mant3;
    public Texture2D womant3;
    public Texture2D mant4;
    public Texture2D womant4;
    public Texture2D mant5;
    public Texture2D womant5;
    public Texture2D mant6;
    public Texture2D womant6;
    public Texture2D mant7;
    public Texture2D womant7;
    public Texture2D portraitbig;
    public Texture2D mant1big;
    public Texture2D womant1big;
    public Texture2D mant2big;
    public Texture2D womant2big;
    public Texture2D mant3big;
    public Texture2D womant3big;
    public Texture2D mant4big;
    public Texture2D womant4big;
    public Texture2D mant5big;
    public Texture2D womant5big;
    public Texture2D mant6big;
    public Texture2D womant6big;
    public Texture2D mant7big;
    public Texture2D womant7big;
    public Texture2D portraitbigill;
    public Texture2D mant1bigill;
    public Texture2D womant1bigill;
    public Texture2D mant2bigill;
    public Texture2D womant2bigill;
    public Texture2D mant3bigill;
    public Texture2D womant3bigill;
    public Texture2D mant4bigill;
    public Texture2D womant4bigill;
    public Texture2D mant5bigill;
    public Texture2D womant5bigill;
    public Texture2D mant6bigill;
    public Texture2D womant6bigill;
    public Texture2D mant7bigill;
    public Texture2D womant7bigill;





    /// <summary>
    /// Builds a single array from the GameObjects found under every tag in tags, in tag order. An
    /// empty array yields an empty result, and a null array throws when the foreach starts. A tag
    /// listed twice adds its objects twice, because nothing removes duplicates.
    /// </summary>
    public static GameObject[] FindGameObjectsByTags(string[] tags)
    {
        // The List grows as each tag's results are appended, and the final array is made once at
        // the end.
        List<GameObject> taggedGameObjects = new List<GameObject>();

        foreach (string tag in tags)
        {
            // GameObject.FindGameObjectsWithTag returns only active objects, and it throws a
            // UnityException when the tag is not defined in the project's tag list. One bad tag
            // therefore aborts the whole call.
            taggedGameObjects.AddRange(GameObject.FindGameObjectsWithTag(tag));
        }

        // ToArray copies the gathered references into a new array that the caller owns.
        return taggedGameObjects.ToArray();
    }
    /// <summary>
    /// Converts rate, a percentage of the smaller screen dimension, into pixels, so GUI sizes keep
    /// their proportion in both portrait and landscape. For example, on a 1920x1080 screen the
    /// smaller side is 1080, one percent is 10.8, and Perc(5) returns 54.
    /// </summary>
    public static float Perc(float rate)
    {
        // The ternary chooses the width when the screen is taller than it is wide, and the height
        // otherwise. On a square screen both sides are equal, so either choice gives the same
        // value.
        float distance = Screen.height > Screen.width ? Screen.width : Screen.height;
        float percent = distance / 100f;
        // rate is neither clamped nor checked. A value over 100 returns more than the shorter
        // side, and a negative value returns a negative pixel count.
        return percent * rate;
    }
}
