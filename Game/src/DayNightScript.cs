/*
 * Holds the state for one Unity component as fields only, with no methods in this declaration. The
 * fields are asset references (textures, GUI skins, audio clips, sprites, movie textures, prefab
 * or scene GameObjects), numeric counters and timers, boolean flags, strings, colours and lists of
 * GameObjects. Unity serializes the public fields and shows them in the Inspector, where values
 * saved with the scene or prefab replace the C# defaults when the component loads. The private
 * fields are not serialized and start at their C# defaults on every new instance. Because the
 * class is declared partial, the compiler merges every partial declaration named DayNightScript
 * into one class, so all of these fields belong to one object.
 */
using UnityEngine;
using System.Collections.Generic;


public partial class DayNightScript : MonoBehaviour {
	/// <summary>
	/// Private and unserialized, so the Inspector cannot set it; it is false on each new instance
	/// until code in the class assigns it.
	/// </summary>
	private bool spawned;
	
	/// <summary>
	/// Public GameObject slots are serialized references. Each stays null until a prefab or scene
	/// object is dragged onto it in the Inspector or code assigns it. If the referenced object is
	/// destroyed, Unity's overloaded equality makes the field compare equal to null even though the
	/// field still holds a reference.
	/// </summary>
	public GameObject spawnobj;
	public GameObject animobj;
	public GameObject mineobj;
	public GameObject randomspawner;
	/// <summary>
	/// A Rect stores x, y, width and height as floats. An unset Rect is zero-sized at the origin,
	/// so any area it describes is empty until the Inspector or code gives it a size.
	/// </summary>
	public Rect socchooser;
	public Rect agrichooser;
	public Rect facchooser;
	public Rect defchooser;
	public Rect trapr;
	/// <summary>
	/// These public bools are serialized, so each one starts at whatever the Inspector saved for
	/// it, or false if nothing was saved. Any script that holds a reference to this component can
	/// read or write them directly.
	/// </summary>
	public bool wrong;
	public bool campaign;
	public bool minebuilt;
	public bool nordfight;
	public bool norddestr;
	public bool plague;
	public bool wizardfound;
	public bool grainquest;
	public bool desertfeast;
	public bool feastmusic;

	/// <summary>
	/// Like the flags above, these are plain public bools with no initializers. A maintainer
	/// changing their start value must check the saved Inspector value, which wins over a C#
	/// initializer, and not only the code.
	/// </summary>
	public bool seaspawn;
	public bool resmin;
	public bool one_click;
	public bool milltutor;
	public bool questbool;
	public bool nordquest;
	public bool nordpay;
	
	/// <summary>
	/// Serialized floats that start at 0 unless the Inspector saved another value. Nothing here
	/// ties them to screen or world coordinates.
	/// </summary>
	public float mouseclickx;
	public float mouseclicky;
	/// <summary>
	/// Texture2D slots are asset references and are null until assigned. Replacing one in the
	/// Inspector changes only this component instance, not the asset itself.
	/// </summary>
	public Texture2D mouseclickzone;
	public Texture2D spellzone;
	public Texture2D seasont;

	public Texture2D hovert;
	
	public Texture2D crossicon;
	
	public Texture2D hammert;
	
	public Texture2D soldiersmenu;
	
	public Texture2D plus;
	
	public Texture2D banner1;
	public Texture2D banner2;
	public Texture2D banner3;
	public Texture2D banner4;
	
	public Texture2D godfon;
	
	//Вопросы
	public Texture2D questpanel;
	/// <summary>
	/// Serialized texture slot with the same assignment and null rules as the other Texture2D
	/// fields.
	/// </summary>
	public Texture2D questpanelsmall;
	/// <summary>
	/// Public strings are serialized, so their text can be set and saved in the Inspector and also
	/// overwritten by code at runtime.
	/// </summary>
	public string quest;
	public string questname;
	
	//Герои
	string herospell1;
	/// <summary>
	/// These string fields have no access modifier, so C# makes them private. Unity therefore does
	/// not serialize them, and each one holds null until code in the class assigns it.
	/// </summary>
	string herospell2;
	string herospell3;
	string herospell4;
	/// <summary>
	/// Unlike the private string fields just above, this one is public and serialized, so its value
	/// can come from the Inspector.
	/// </summary>
	public string heroname;
	
	public Texture2D wagont;
	public Texture2D wagontbig;
	public Texture2D ratiot;
	public Texture2D settlet;
	
	/// <summary>
	/// Serialized ints that start at 0 unless the Inspector saved another value. Because they are
	/// plain int, arithmetic on them wraps silently on overflow outside a checked context.
	/// </summary>
	public int counter;
	public int flagchooseint;
	public int godchooseint;
	
	/// <summary>
	/// Public serialized int. Nothing in this declaration makes it unique across components.
	/// </summary>
	public int ID;
	
	/// <summary>
	/// Public bools with the same Inspector-first initial value rule as the other flags.
	/// </summary>
	public bool flagchoose;
	public bool necrdead;
	
	public bool desertfound;
	public bool desertbroken;
	public bool ritual;
	public bool diplearn;
	
	public bool move;
	public bool pause;
	public bool speeded;
	
	public bool millbool;
	public bool beerboom;
	public bool statuebool;
	
	public bool deschange;
	public bool nordchangeb;
	
	public bool sockill;
	
	/// <summary>
	/// Serialized ints; no range is enforced by the declarations, so negative values are possible
	/// if code or the Inspector sets them.
	/// </summary>
	public int change;
	public int nordchange;
	public int sockillint;
	
	/// <summary>
	/// These four bools have no access modifier, so they are private and unserialized. They always
	/// start false on a new instance, and other scripts cannot reach them.
	/// </summary>
	bool facchoose;
	bool socchoose;
	bool agrichoose;
	bool defchoose;
	
	/// <summary>
	/// Public serialized flag; false unless saved otherwise.
	/// </summary>
	public bool bearcheck;

	/// <summary>
	/// Face and icon texture slots are independent references. Several may point to the same asset,
	/// and any may be left null.
	/// </summary>
	public Texture2D mercenaryface;
	public Texture2D reaperface;
	public Texture2D nekrface;
	public Texture2D nagaface;
	public Texture2D gold;

	/// <summary>
	/// Each of these is a separate Texture2D slot with no link between them in the type system;
	/// they must be assigned one by one.
	/// </summary>
	public Texture2D flagchoosemenu;
	public Texture2D defchooset;
	public Texture2D facchooset;
	public Texture2D agrichooset;
	public Texture2D socchooset;
	public Texture2D destroybuilding;
	
	//Торговля
	public bool caravantrade;
	/// <summary>
	/// Public trade-area fields are ordinary serialized bools and ints. No relation between them is
	/// enforced here, so keeping them consistent is up to the code that writes them.
	/// </summary>
	public bool caravanbad;
	public bool caravangood;
	public int ctrade;
	public int averagemood;
	public int averagehyg;
	public int godmood;
	
	/// <summary>
	/// Serialized ints, all 0 by default, with no lower or upper bound on their values.
	/// </summary>
	public int woodgive;
	public int stonegive;
	public int irongive;
	public int seedsgive;
	public int leathergive;
	
	/// <summary>
	/// A second group of serialized ints with the same defaults and the same absence of bounds.
	/// </summary>
	public int woodget;
	public int stoneget;
	public int ironget;
	public int vegsget;
	public int seedsget;
	public int leatherget;
	public int meatget;
	public int beerget;
	public int value;

	/// <summary>
	/// Private and unserialized, so it is always false on a new instance and cannot be preset in
	/// the Inspector.
	/// </summary>
	bool townhallbuilt;
	/// <summary>
	/// Serialized float starting at 0; being a float, repeated additions of small amounts
	/// accumulate rounding error.
	/// </summary>
	public float movetimer;
	
	/// <summary>
	/// Scene or prefab reference; null until assigned.
	/// </summary>
	public GameObject necromancer;
	
	public GameObject nordaxeguard;
	public GameObject refugee1;
	public GameObject refugee2;
	public GameObject refugee3;
	
	/// <summary>
	/// Two independent GameObject references; nothing requires them to differ or to be set.
	/// </summary>
	public GameObject crowd;
	public GameObject crowdo;
	
	public GameObject littlecrab;
	
	public GameObject mano;
	public GameObject womano;
	
	/// <summary>
	/// Prefab or scene reference slot, null until assigned.
	/// </summary>
	public GameObject soldier;
	
	/// <summary>
	/// Each caravan slot is its own serialized reference and may be left empty independently of the
	/// others.
	/// </summary>
	public GameObject caravan;
	public GameObject ncaravan;
	public GameObject caravandes;
	public GameObject caravannord;

	
	public GameObject tcaravan;
	public GameObject caravantropic;
	
	public GameObject trportal;
	public GameObject desertportal;

	
	/// <summary>
	/// GameObject references for scene or prefab objects; null until set.
	/// </summary>
	public GameObject lightobj;
	public GameObject wheat;
	public GameObject bush;
	
	public SaveLoad SL;
	
	/// <summary>
	/// A GUISkin bundles the GUIStyles that Unity's immediate-mode GUI uses when it is assigned to
	/// GUI.skin. These slots are null until an asset is assigned.
	/// </summary>
	public GUISkin godskin;
	public GUISkin maps;
	public GUISkin playskin;
	public GUISkin pauseskin;
	public GUISkin speedskin;
	public GUISkin questskin;
	public GUISkin backs;
	
	/// <summary>
	/// Separate GUISkin slot with the same null-until-assigned rule.
	/// </summary>
	public GUISkin choosing;
	
	/// <summary>
	/// Texture2D slots; unassigned ones hold null.
	/// </summary>
	public Texture2D sleep1;
	public Texture2D sleep2;
	public Texture2D sleep3;
	public Texture2D sleept;
	
	public Texture2D carryt;
	public Texture2D drinkt;

	/// <summary>
	/// Three separate texture slots; no code here selects between them.
	/// </summary>
	public Texture2D gaveragemood;
	public Texture2D maveragemood;
	public Texture2D baveragemood;
	public Texture2D hygienet;
	
	
	/// <summary>
	/// Texture assets for GUI drawing, null until assigned.
	/// </summary>
	public Texture2D playt;
	public Texture2D pauset;
	public Texture2D speedt;
	
	/// <summary>
	/// Texture2D references; each is independent and may be null.
	/// </summary>
	public Texture2D white;
	public Texture2D pesok;
	public Texture2D tuz;
	public Texture2D goblin;
	public Texture2D gnom;
	public Texture2D sever;
	public Texture2D cloz;
	public Texture2D wiped;
	
	public Texture2D controlfon;
	
	public Texture2D polzun;
	
	public Texture2D bigfon;
	
	/// <summary>
	/// Serialized texture slots with no fixed relation to one another.
	/// </summary>
	public Texture2D window1;
	public Texture2D window2;
	public Texture2D window3;
	
	public Texture2D resourcepanel;
	public Texture2D extrapanel;
	
	/// <summary>
	/// Four texture slots declared together; none is chosen or defaulted by this declaration.
	/// </summary>
	public Texture2D wint;
	public Texture2D springt;
	public Texture2D sumt;
	public Texture2D autt;
	/// <summary>
	/// GUISkin slots, null until an asset is dragged in.
	/// </summary>
	public GUISkin open1s;
	public GUISkin open2s;
	public GUISkin open3s;
	
	public GUISkin sock1;
	public GUISkin sock2;
	public GUISkin sock3;

	
	/// <summary>
	/// Two more GUISkin references with the same assignment rules.
	/// </summary>
	public GUISkin leftsmallskin;
	public GUISkin rightsmallskin;
	
	public GUISkin revives;
	/// <summary>
	/// Public bools that start false unless the Inspector saved true; any script can flip them.
	/// </summary>
	public bool debug;
	public bool newyear;
	public bool rooster;
	public bool sure;
	public bool saveint;
	public bool saveshow;
	public bool exit;
	public bool saved;
	public bool showaut;
	/// <summary>
	/// Serialized ints starting at 0.
	/// </summary>
	public int notbusycount;
	public int tutor;
	public int showautint;
	
	
	/// <summary>
	/// Serialized floats starting at 0 unless the Inspector saved another value.
	/// </summary>
	public float showtimeraut;
	public float undertimer;
	/// <summary>
	/// Plain serialized ints; no range or enumeration constrains their values here.
	/// </summary>
	public int dialog;
	public int gabedialog;
	public int ddialog;
	public int days;
	public int rainchance;
	public int buildcount;
	public int woodgain;
	public int stonegain;
	public int killed;
	public bool herotutor;
	public int stargui;
	public int pay;
	public int skelint;
	public int died;
	
	/// <summary>
	/// Serialized floats. Their start values come from the saved Inspector data, so a value left in
	/// the scene from an earlier session carries over to play.
	/// </summary>
	public float Timer;
	public float believetimer;
	public float thiefstimer;
	public float wagontimer;
	public float positionx;
	public float Blend;
	public float SunsetBlend;
	
	/// <summary>
	/// A long run of public serialized bools, all false unless saved otherwise. The declarations
	/// impose no mutual exclusion between any of them.
	/// </summary>
	public bool hover;
	public bool destruct;
	public bool payed;
	public bool settlegrade;
	public bool foodchoose;
	public bool atckup;
	public bool shieldup;
	public bool speed;
	public bool sacred;
	public bool dwarftec;
	public bool dwarftecacc;
	public bool dwarfdrill;
	public bool dwarfmet;
	public bool goblinmet;
	public bool colonized;
	public bool tropichelp;
	public bool relations;
	public bool travelchosen;
	public bool dtravelcolon;
	public bool dtravelchosen;
	public bool dtravelfight;
	public bool dtravelfighting;
	public bool dtravelaway;
	public bool dtravelleaving;
	public bool travelaway;
	public bool travelfight;
	public bool travelhelp;
	public bool dark;
	public bool darkspellb;
	public bool whitespellb;
	public bool buildspellb;
	public bool whitegod;
	public bool nature;
	public bool nogod;
	public bool modern;
	public bool looted;
	public bool coboldover;
	public bool open;
	public bool open1;
	public bool open2;
	public bool open3;
	public bool open4;
	public bool checking;
	public bool rain;
	public bool mist;
	public bool down;
	public bool trdown;
	public bool dungeon;
	public bool arrived;
	public bool mousestop;
	public bool tribute;
	public bool desertspawn;
	public bool paused;
	public bool gunup;
	public bool totemism;
	public bool thiefs;
	public bool thiefsent;
	public bool thieffailure;
	public bool thiefsuccess;
	public bool wagons;
	public bool cutting;
	public bool wagonability;
	public bool catapultability;
	public bool smeltability;
	public bool rabhunt;
	public bool pigtame;
	public bool hantame;
	public bool wagonsent;
	public bool wagonbroken;
	public bool wagonfight;
	public bool wagonback;
	public bool diplomacy;
	public bool dwarfdiplomacy;
	public bool goblindiplomacy;
	public bool tropicdiplomacy;
	public bool norddiplomacy;
	public bool desertwar;
	public bool tropicwar;
	public bool tropicchoose;
	public bool roguewar;
	public bool roguepeace;
	public bool roguechoose;
	public bool roguethink;
	public bool rogueup;
	public bool nordwar;
	public bool nordsend;
	public bool desertsend;
	public bool deserthelp;
	public bool goodtribute;
	public bool choosetrade;
	public bool choosetrade2;
	public bool badtribute;
	public bool orcspawn;
	public bool skelspawn;
	public bool boom;
	public bool hunger;
	public bool learning;
	public bool killing;
	public bool warkilling;
	public bool starting;
	public bool healing;
	public bool building;
	public bool locust;
	public bool planting;
	public bool choosemenu;
	/// <summary>
	/// Private and unserialized, so it starts at 0 on every new instance even though it sits among
	/// public fields.
	/// </summary>
	int chose;
	/// <summary>
	/// Public serialized bools again; these and the ones below can be preset in the Inspector.
	/// </summary>
	public bool mapmenu;
	public bool mapswitch;
	public bool addmenu;
	public bool win;
	public bool lose;
	public bool pausedsure;
	public bool relmenu;
	public bool chapelb;
	public bool pumpkinb;
	public bool popsb;
	public bool presentb;
	/// <summary>
	/// Serialized ints with default 0.
	/// </summary>
	public int present;
	public int presentgain;
	public bool trade;
	public bool hattrade;
	public bool dtrade;
	public bool aborchoose;
	public bool soldchoose;
	public bool choose;
	public bool collided;
	
	/// <summary>
	/// Serialized int counters. Each starts at 0 unless saved otherwise and can go negative if code
	/// subtracts past zero.
	/// </summary>
	public int settlepoints;
	public int dwarftecint;
	public int thiefint;
	public int nordskilled;
	public int pigskilled;
	public int aborkilled;
	public int swampkilled;
	public int nomadkilled;
	public int taverncount;
	public int chapelcount;
	public int totemscount;
	public int magiccount;
	public int beercount;
	public int breadcount;
	public int tradechoose;
	public int atint;
	public int meteoritint;
	public int tradersint;
	public int trap;
	public int chooseint;
	public int spi;
	public int b;
	public int spawni;
	public int bread;
	public int hleb;
	public int vegs;
	public int pops;
	public int mushrooms;
	public int flour;
	public int herbs;
	public int drugs;
	public int meat;
	
	/// <summary>
	/// Texture2D slots; each is assigned separately and may be null.
	/// </summary>
	public Texture2D loset;
	public Texture2D goldt;
	public Texture2D diplomacyt;
	public Texture2D gravet;
	public Texture2D wheelt;
	public Texture2D lumbert;
	public Texture2D statuet;
	public Texture2D drunkt;
	public Texture2D boart;
	public Texture2D banditt;
	public Texture2D nomadt;
	public Texture2D cursort;
	public Texture2D maxoldt;
	public Texture2D okrit;
	public Texture2D posolt;
	public Texture2D jarlt;
	public Texture2D gabet;
	public Texture2D tradert;
	public Texture2D tropicfacet;
	public Texture2D magefacet;
	public Texture2D dwarfacet;
	public Texture2D dstrangert;
	public Texture2D dwarft;
	public Texture2D strangerfacet;
	public Texture2D traderfacet;
	public Texture2D sheikhfacet;
	public Texture2D madfacet;
	public Texture2D banditfacet;
	public Texture2D guidet;
	public Texture2D face1;
	public Texture2D face2;
	public Texture2D face3;
	public Texture2D dialogt;
	public Texture2D illicon;
	public Texture2D posolicon;
	public Texture2D deserticon;
	public Texture2D fighticon;
	public Texture2D nofoodicon;
	public Texture2D norationicon;
	public Texture2D open4t;
	public Texture2D fones;
	public Texture2D sunspell;
	public Texture2D darkspell;
	public Texture2D warspell;
	public Texture2D naturespell;
	public Texture2D foodspell;
	public Texture2D buildspell;
	public Texture2D ironhelmet;
	public Texture2D hlebt;
	public Texture2D mushst;
	public Texture2D flouricon;
	public Texture2D herbst;
	public Texture2D vegst;
	public Texture2D popsicon;
	public Texture2D meatt;
	public Texture2D food1;
	public Texture2D food2;
	public Texture2D food3;
	public Texture2D food4;
	public Texture2D food5;
	public Texture2D food6;
	
	/// <summary>
	/// Private unserialized float, so it always starts at 0 and cannot be tuned from the Inspector.
	/// </summary>
	float boomy;
	/// <summary>
	/// Public serialized ints, starting at 0 unless the Inspector saved another value.
	/// </summary>
	public int millcount;
	public int smelint;
	public int catapultcount;
	public int beer;
	public int leather;
	public int damagest;
	public int wtribute;
	public int stribute;
	public int tradeint;
	public int getint;
	public int wagonint;
	public int wood;
	public int allwood;
	public int wagonwood;
	public int maxwagonwood;
	public int wagonmeat;
	public int wagonstone;
	public int wagonswords;
	public int flax;
	public int wagonleather;
	public int iron;
	public int ironore;
	public int mythril;
	public int mythrilore;
	public int ruby;
	public int sapphire;
	public int malachite;
	public int topaz;
	public int copper;
	public int copperore;
	public int wagoniron;
	public int maxwagoniron;
	public int stone;
	public int allstone;
	public int soap;
	public int illcount;
	public int faith;
	public int revivefaith;
	public int torches;
	public int price;
	public int money;
	public int trust;
	public int nordtrust;
	public int dwarftrust;
	public int goblintrust;
	public int tribestrust;
	public int num;
	public int army;
	/// <summary>
	/// Serialized Vector2; it starts at (0, 0) unless saved otherwise, and as a struct it is copied
	/// on assignment.
	/// </summary>
	public Vector2 pos;
	/// <summary>
	/// Serialized ints with default 0 and no enforced range.
	/// </summary>
	public int temperature;
	public int guitemperature;
	public int winterhat;
	public int wintercloth;
	public int leatherhelmet;
	public int leathercloth;
	public int copperhelmet;
	public int coppercloth;
	public int rubywand;
	public int sappherewand;
	public int malachetewand;
	public int topazwand;
	public int rubyring;
	public int sappherering;
	public int malachetering;
	public int topazring;
	public int redneck;
	public int blueneck;
	public int yellowneck;
	public int helmet;
	public int armorcloth;
	public int tropichelmet;
	public int nordhelmet;
	public int skeletonhelmet;
	public int betcount;
	public int swords;
	public int battleaxes;
	public int nordaxes;
	public int bows;
	public int shotguns;
	public int diskguns;
	public int keys;
	/// <summary>
	/// Serialized floats starting at 0.
	/// </summary>
	public float maxattackspeed;
	public float reloadtimer;
	public float skelreload;
	/// <summary>
	/// Serialized ints starting at 0.
	/// </summary>
	public int illint;
	public int intbroken;
	public int animals;
	public int maxabs;
	public int alldays;
	public int savedays;
	public int savebuildings;
	public int firecount;
	public int firemax;
	public int towercount;
	public int housescount;
	public int maxhousescount;
	public int wellcount;
	public int farmcount;
	public int farmint;
	public int pigfarmcount;
	public int hencount;
	public int kazarmicount;
	public int armorycount;
	public int bakerycount;
	public int bathcount;
	public int altarcount;
	public int wizardcount;
	public int workshopcount;
	public int pritoncount;
	public int babcount;
	public int barcount;
	public int hospcount;
	public int fabricscount;
	public int portalcount;
	public int childrens;
	public int seeds;
	public int dwarfsuit;
	public int dwarfhelmet;
	
	/// <summary>
	/// Public serialized strings that can be filled in the Inspector or overwritten by code.
	/// </summary>
	public string godname;
	public string sockname;
	public string swood;
	public string siron;
	public string sstone;
	public string sseeds;
	
	/// <summary>
	/// GameObject references, typically prefabs or scene objects; null until assigned.
	/// </summary>
	public GameObject nordratushaprefab;
	public GameObject nordhouseprefab;
	public GameObject nordtowerprefab;
	public GameObject nordhouseinactive;
	public GameObject dwarprefab;
	public GameObject dwarshootprefab;
	public GameObject bear;
	public GameObject gates;
	public GameObject bungalow;
	public GameObject abortower;
	public GameObject desertprefab;
	public GameObject seabeast;
	
	/// <summary>
	/// Unity deserializes a public List into a live list object, so on a loaded component this is a
	/// list whose element order matches the Inspector order. Entries may still be null if a slot
	/// was left empty.
	/// </summary>
	public List<AudioClip> Deathclips;
	/// <summary>
	/// Serialized list of GUISkin references with the same ordering and null-entry rules as the
	/// list above.
	/// </summary>
	public List<GUISkin> Skins;
	/// <summary>
	/// Lists of GameObject references. They may contain duplicates, and destroying a GameObject
	/// does not remove it from a list, so destroyed entries remain and compare equal to null until
	/// removed. Any script with access can add or remove entries, so iterating while others modify
	/// a list is unsafe in C#.
	/// </summary>
	public List<GameObject> people;
	public List<GameObject> squad1;
	public List<GameObject> squad2;
	public List<GameObject> squad3;
	public List<GameObject> squad4;
	public List<GameObject> soldiers;
	public List<GameObject> soldierschosen;
	public List<GameObject> notbusy;
	public List<GameObject> animalworkpeople;
	public List<GameObject> objectscripts;
	public List<GameObject> loggers;
	public List<GameObject> pickers;
	public List<GameObject> hunters;
	public List<GameObject> bushers;
	public List<GameObject> sleepers;
	public List<GameObject> bathers;
	public List<GameObject> farmers;
	public List<GameObject> lovers;
	public List<GameObject> farmlist;
	public List<GameObject> buildings;
	public List<GameObject> houseslist;
	public List<GameObject> enemies;
	public List<GameObject> treesl;
	public List<GameObject> stonel;
	public List<GameObject> flowerl;
	public List<GameObject> buildingl;
	public List<GameObject> anims;
	public List<GameObject> objects;
	public List<GameObject> children;
	
	/// <summary>
	/// Single GameObject slots, null until assigned; nothing here links any of them to the string
	/// fields that follow.
	/// </summary>
	public GameObject chapelman;
	public GameObject healman;
	public GameObject millman;
	public GameObject bakeman;
	public GameObject bathman;
	public GameObject henman;
	public GameObject pigman;
	public GameObject smeltman;
	public GameObject smithman;
	public GameObject tavernman;
	/// <summary>
	/// Public serialized strings declared separately from the GameObject fields above. The type
	/// system keeps no link between a string and any object.
	/// </summary>
	public string chapelmans;
	public string healmans;
	public string millmans;
	public string bakemans;
	public string bathmans;
	public string henmans;
	public string pigmans;
	public string smeltmans;
	public string smithmans;
	public string tavernmans;
	
	/// <summary>
	/// Prefab or scene references; each can be left unset.
	/// </summary>
	public GameObject skeleton;
	public GameObject skeletonarcher;
	public GameObject skeletonheavy;
	public GameObject nordaxe;
	public GameObject nordbow;
	public GameObject reaper;
	public GameObject camelcaravan;
	public GameObject gtrader;
	public GameObject dtrader;
	public GameObject posol;
	public GameObject hallow;
	public GameObject hallom;
	public GameObject hallot;
	public GameObject elves;
	public GameObject santa;
	public GameObject nordposol;
	public GameObject gabe;
	public GameObject fence;
	public GameObject fencetwo;
	public GameObject lightn;
	public GameObject warspello;
	public GameObject naturespello;
	public GameObject sunspello;
	public GameObject darkspello;
	public GameObject foodspello;
	public GameObject buildspello;
	public GameObject drill;
	public GameObject totem;
	public GameObject priton;
	public GameObject firecamp;
	public GameObject minestock;
	public GameObject tent;
	public GameObject thief;
	public GameObject trapboom;
	public GameObject trapspike;
	public GameObject wagon;
	public GameObject wagonobj;
	public GameObject wagonbackobj;
	public GameObject man1;
	public GameObject man2;
	public GameObject sunset;
	public GameObject SunPivot;
	public GameObject MoonPivot;
	public GameObject controller;
	public GameObject hero;
	public GameObject pal;
	public GameObject portal;
	public GameObject dwarf;
	public GameObject dwarfboss;
	public GameObject stranger;
	public GameObject tstranger;
	public GameObject dtstranger;
	public GameObject bandit;
	public GameObject banditstr;
	public GameObject banditboss;
	public GameObject dwarescape;
	public GameObject desertescape;
	public GameObject meteor;
	public GameObject altar;
	public GameObject hospital;
	public GameObject firefly;
	public GameObject mouseeffects;
	public GameObject houseobj;
	public GameObject tree;
	public GameObject torch;
	public GameObject tower;
	public GameObject outpost;
	public GameObject btower;
	public GameObject house;
	public GameObject dummy;
	public GameObject weathersound;
	public GameObject chapel;
	public GameObject farm;
	public GameObject armory;
	public GameObject mill;
	public GameObject hen;
	public GameObject workshop;
	public GameObject weather;
	public GameObject wolfsound;
	public GameObject plantsound;
	public GameObject announcesound;
	public GameObject birdsound;
	public GameObject undergroundsound;
	public GameObject snowyweather;
	public GameObject ratusha;
	public GameObject tavern;
	public GameObject pigfarm;
	public GameObject barracks;
	public GameObject catapult;
	public GameObject smeltery;
	public GameObject kazarmi;
	public GameObject well;
	public GameObject bakery;
	public GameObject bath;
	public GameObject undergroundbath;
	public GameObject wizzardtower;
	public GameObject nordratusha;
	public GameObject desertratusha;
	public GameObject tropicman;
	public GameObject desertwarrior;
	
	/// <summary>
	/// MovieTexture is Unity's video texture type. These slots hold references to video assets and
	/// are null until assigned.
	/// </summary>
	public MovieTexture movie;
	public MovieTexture druid1;
	public MovieTexture druid2;
	public MovieTexture druid4;
	public MovieTexture paladin1;
	public MovieTexture paladin2;
	public MovieTexture paladin4;
	public MovieTexture demon1;
	public MovieTexture demon2;
	public MovieTexture demon4;
	public MovieTexture dryad1;
	public MovieTexture dryad2;
	public MovieTexture dryad4;
	public MovieTexture dark1;
	public MovieTexture dark2;
	public MovieTexture dark4;
	public MovieTexture worker1;
	public MovieTexture worker2;
	public MovieTexture worker4;
	
	/// <summary>
	/// Texture2D slots for GUI images; any left unassigned stay null.
	/// </summary>
	public Texture2D killinghand;
	public Texture2D healinghand;
	public Texture2D healinghandred;
	public Texture2D hero1;
	public Texture2D hero2;
	public Texture2D hero3;
	public Texture2D relmenut;
	public Texture2D settleup;
	public Texture2D foodchooset;
	public Texture2D yes;
	public Texture2D up1;
	public Texture2D up2;
	public Texture2D up3;
	public Texture2D up4;
	public Texture2D up5;
	public Texture2D up6;
	public Texture2D up7;
	public Texture2D up8;
	public Texture2D up9;
	public Texture2D accident;
	public Texture2D dwarfsuitt;
	public Texture2D dwarfhelmett;
	public Texture2D tomahawkt;
	public Texture2D tribeshelmett;
	public Texture2D nordhelmett;
	public Texture2D nordaxet;
	public Texture2D axeicon;
	public Texture2D pickicon;
	public Texture2D bushicon;
	public Texture2D hunticon;
	public Texture2D hammericon;
	public Texture2D axeiconb;
	public Texture2D pickiconb;
	public Texture2D bushiconb;
	public Texture2D hunticonb;
	public Texture2D hammericonb;
	public Texture2D axeiconchosenb;
	public Texture2D pickiconchosenb;
	public Texture2D bushiconchosenb;
	public Texture2D hunticonchosenb;
	public Texture2D hammericonchosenb;
	public Texture2D bigswordiconchosenb;
	public Texture2D upicon;
	public Texture2D upiconb;
	public Texture2D downicon;
	public Texture2D downiconb;
	public Texture2D map;
	public Texture2D map2;
	public Texture2D mapicon;
	public Texture2D mapiconhome1;
	public Texture2D mapiconhome2;
	public Texture2D addicon;
	public Texture2D wagonicon;
	public Texture2D controlicon;
	public Texture2D wargod;
	public Texture2D sungod;
	public Texture2D darkgod;
	public Texture2D foodgod;
	public Texture2D naturegod;
	public Texture2D buildgod;
	public Texture2D wargodsmall;
	public Texture2D sungodsmall;
	public Texture2D darkgodsmall;
	public Texture2D foodgodsmall;
	public Texture2D naturegodsmall;
	public Texture2D buildgodsmall;
	public Texture2D locked;
	public Texture2D gohome;
	public Texture2D modernicon;
	public Texture2D soapicon;
	public Texture2D treet;
	public Texture2D torcht;
	public Texture2D torchtt;
	public Texture2D swordst;
	public Texture2D deadt;
	public Texture2D man;
	public Texture2D woman;
	public Texture2D heroportrait;
	public string herophrase;
	public Texture2D herop1;
	public Texture2D paladinfull;
	public Texture2D herop2;
	public Texture2D herop3;
	public Texture2D herop4;
	public Texture2D herop5;
	public Texture2D herop6;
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
	public Texture2D stonesicon;
	public Texture2D seedsicon;
	public Texture2D ironicon;
	public Texture2D mythrilicon;
	public Texture2D coppericon;
	public Texture2D ironoreicon;
	public Texture2D copperoreicon;
	public Texture2D mythriloreicon;
	public Texture2D rubyicon;
	public Texture2D sapphireicon;
	public Texture2D malachiteicon;
	public Texture2D topazicon;
	public Texture2D woodsicon;
	public Texture2D armoricon;
	public Texture2D gunicon;
	public Texture2D swordicon;
	public Texture2D bigswordicon;
	public Texture2D bigswordiconb;
	public Texture2D flaxicon;
	public Texture2D breadsicon;
	public Texture2D beericon;
	public Texture2D beericon3;
	public Texture2D faithicon;
	public Texture2D houset;
	public Texture2D hospitalt;
	public Texture2D lockedb;
	public Texture2D lock2;
	public Texture2D totemt;
	public Texture2D pritont;
	public Texture2D trapboomt;
	public Texture2D trapspiket;
	public Texture2D dummyt;
	public Texture2D tavernt;
	public Texture2D trapst;
	public Texture2D pigfarmt;
	public Texture2D hent;
	public Texture2D millt;
	public Texture2D outpostt;
	public Texture2D gatest;
	public Texture2D towert;
	public Texture2D chapelt;
	public Texture2D wellt;
	public Texture2D barrackst;
	public Texture2D kazarmit;
	public Texture2D catapultt;
	public Texture2D smelteryt;
	public Texture2D bakeryt;
	public Texture2D batht;
	public Texture2D undergroundbatht;
	public Texture2D wizzardt;
	public Texture2D farmt;
	public Texture2D workshopt;
	public Texture2D armoryt;
	public Texture2D firecampt;
	public Texture2D minestockt;
	public Texture2D tentt;
	public Texture2D btowert;
	public Texture2D leathert;
	public Texture2D diskgunt;
	public Texture2D keyt;
	public Texture2D lightning;
	public Texture2D vitality;
	public Texture2D close;
	public Texture2D killingt;
	public Texture2D healingt;
	public Texture2D reltexture;
	public Texture2D cropt;
	public Texture2D black;
	public Texture2D back;
	public Texture2D openbuild;
	public Texture2D right;
	public Texture2D left;
	public Texture2D choosetexture;
	public Texture2D chosen;
	
	/// <summary>
	/// Sprite slots reference sprite assets, which a SpriteRenderer can display. They are null
	/// until assigned.
	/// </summary>
	public Sprite fence1;
	public Sprite fence2;
	public Sprite fence31;
	public Sprite fence32;
	public Sprite fence33;
	public Sprite fence34;
	public Sprite fence35;
	public Sprite fence36;
	public Sprite hospitals;
	public Sprite houses;
	public Sprite woodenhouses;
	public Sprite firecamps;
	public Sprite minestocks;
	public Sprite tents;
	public Sprite totems;
	public Sprite pritons;
	public Sprite trapbooms;
	public Sprite trapspikes;
	public Sprite dummys;
	public Sprite torchspr;
	public Sprite mills;
	public Sprite hens;
	public Sprite outposts;
	public Sprite taverns;
	public Sprite pigfarms;
	public Sprite towers;
	public Sprite farms;
	public Sprite armorys;
	public Sprite chapels;
	public Sprite btowers;
	public Sprite wells;
	public Sprite barrackss;
	public Sprite kazarmis;
	public Sprite catapults;
	public Sprite smelterys;
	public Sprite bakerys;
	public Sprite baths;
	public Sprite undergroundbaths;
	public Sprite wizards;
	public Sprite treespr;
	public Sprite winterspr;
	public Sprite workshops;
	
	/// <summary>
	/// Private and unserialized, so it is false on each new instance.
	/// </summary>
	bool announcecheck;
	
	/// <summary>
	/// AudioClip slots reference sound assets; a clip plays only through an AudioSource.
	/// </summary>
	public AudioClip seasound;
	public AudioClip nofoodr;
	public AudioClip nofood;
	public AudioClip nordar;
	public AudioClip norda;
	public AudioClip illar;
	public AudioClip illa;
	
	/// <summary>
	/// Separate AudioClip references, null until assigned.
	/// </summary>
	public AudioClip pipbopsound;
	public AudioClip watersound;
	public AudioClip demonspellsound;
	public AudioClip lightspellsound;
	public AudioClip magicspellsound;
	public AudioClip treegrowth;
	public AudioClip buildsound;
	public AudioClip killingsound;

	/// <summary>
	/// AudioClip slots with no default clip chosen in this declaration.
	/// </summary>
	public AudioClip wintercl;
	public AudioClip springcl;
	public AudioClip maincl;
	public AudioClip christmascl;
	public AudioClip autumncl;
	public AudioClip secondcl;
	
	public AudioClip desertcl;
	
	public AudioClip desertcl2;

	public AudioClip feastcl;
	public AudioClip tropiccl;
	public AudioClip nordcl;
	public AudioClip swampcl;
	public AudioClip seacl;
	public AudioClip minecl;
	public AudioClip dungeoncl;
	/// <summary>
	/// AudioClip references; each one is assigned independently.
	/// </summary>
	public AudioClip rains;
	public AudioClip wolfcl;
	public AudioClip roostercl;
	public AudioClip nights;
	public AudioClip birds;
	public AudioClip seagulls;
	public AudioClip frogs;
	public AudioClip wind;
	public AudioClip deswind;
	public AudioClip undersound;
	public AudioClip thunder;
	
	/// <summary>
	/// Private and unserialized, so it starts as the default Color struct, with all four channels
	/// 0, until code sets it.
	/// </summary>
	Color SkyColor;
	/// <summary>
	/// Public Color fields are serialized, so their values come from the Inspector. Without a saved
	/// value, a Color field stays at the default struct with all channels 0.
	/// </summary>
	public Color healcolor;
	public Color hitcolor;
	public Color bluecolor;
	public Color damagecolor;
	public Color questcolor;
	public Color SwampColor;
	
	public Color GrayColor;
	
	/// <summary>
	/// Serialized Color values. Nothing here guarantees they differ from one another or are opaque.
	/// </summary>
	public Color DayStarsColor;
	public Color NightStarsColor;
	public Color DaySunsetColor;
	public Color DaySunsetColor1;
	public Color DaySunsetColor2;
	public Color NightSunsetColor;
	public Color RainColor;
	/// <summary>
	/// Serialized ints starting at 0.
	/// </summary>
	public int suntype;
	public int ifsaved;
	public Color DayColor;
	public Color NightColor;
	
	/// <summary>
	/// GUISkin slots, null until assigned.
	/// </summary>
	public GUISkin main;
	public GUISkin rightskin;
	public GUISkin leftskin;
	public GUISkin longskin;
	public GUISkin openskin;
	public GUISkin closeskin;
	public GUISkin boxes;
	
	public GUISkin tutorialskin;
	
	/// <summary>
	/// Public field of a component type, serialized as an object reference, so it can be set in the
	/// Inspector or by code and is null until then.
	/// </summary>
	public HouseobjScript hscript;
	
	/// <summary>
	/// Private and unserialized, so it holds null on each new instance until code in the class
	/// assigns it.
	/// </summary>
	Aborigen ab;
	
	/// <summary>
	/// AudioSource references point at components that play clips. Each slot must be assigned, or
	/// set up by code, before anything plays through it.
	/// </summary>
	public AudioSource birdsource;
	public AudioSource undersource;
	public AudioSource thissource;
	public AudioSource wolfsource;
	
	/// <summary>
	/// Public serialized bools and ints, false and 0 by default.
	/// </summary>
	public bool movement;
	public bool movechoose;
	public int moveint;
	public int squadint;
	public int spacecounter;
	/// <summary>
	/// Single GameObject reference, null until assigned.
	/// </summary>
	public GameObject moveobj;
	/// <summary>
	/// Serialized reference to a HeroScript component; it is separate from the GameObject field
	/// named hero, and nothing in this declaration keeps the two consistent.
	/// </summary>
	public HeroScript heros;
	
	/// <summary>
	/// Serialized Transform reference. It is set only by the Inspector or by code, not
	/// automatically to this object's own transform.
	/// </summary>
	public Transform myTransform;
	
	/// <summary>
	/// Private and unserialized SpriteRenderer reference, null until code in the class assigns it.
	/// </summary>
	SpriteRenderer suns;
}
