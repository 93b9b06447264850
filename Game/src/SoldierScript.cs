/*
 * Prepares a soldier or catapult unit when it enters the scene, and provides two static helpers
 * for tag lookups and screen-relative sizing. Start caches its components and the DayNightScript
 * on the main camera, creates the unit's own flag, and sets speed according to whether
 * DNS.damagest is 5. Only while b is still 0 does it add a god-mood defence bonus and draw a
 * weapon, armour and helmet from the shared stock counters on DNS, taking one of each item it
 * uses. Non-catapults then get large and small portrait textures chosen by gender and type.
 */
using UnityEngine;
using System.Collections.Generic;

public partial class SoldierScript : MonoBehaviour {
	/// <summary>
	/// Global size multiplier in percent used by Perc: 100 leaves sizes unchanged and 50 halves
	/// them.
	/// </summary>
	public static float PercentScale = 100;
	
	/// <summary>
	/// Results are concatenated in the order of the tags array, so a repeated tag name returns its
	/// objects twice, and an empty array returns an empty array.
	/// </summary>
	public static GameObject[] FindGameObjectsByTags(string[] tags)
	{
		List<GameObject> goslist = new List<GameObject> ();
		foreach (string tag in tags)
		{
			goslist.AddRange(GameObject.FindGameObjectsWithTag (tag));
		}
		return goslist.ToArray();
		
	}
	
	/// <summary>
	/// Converts a percentage of the shorter screen side into pixels, then applies PercentScale; on
	/// 1920x1080 with rate 10, ss is 1080, way is 10.8 and the result is 108, or 54 if PercentScale
	/// is 50.
	/// </summary>
	public static float Perc(float rate)
	{
		float ss = Screen.height > Screen.width ? Screen.width : Screen.height;
		float way = ss/100;
		return way*rate*(PercentScale/100);
	}
	public Vector3 screenPos;
	private float deathtimer = 100f;
	private Vector3 defpos;
	/// <summary>
	/// Acts as a one-time setup flag: 0 means the spawn sound, mood bonus and gear have not been
	/// applied yet, and Start sets it to 1 once they have.
	/// </summary>
	public int b;
	public float hp;
	public float maxhp;
	public float hptimer;
	public float HealthBarLength;
	public float MaxHealthBarLength;
	/// <summary>
	/// Accumulates every defence bonus from Start on top of any inspector value: mood, then armour,
	/// then helmet.
	/// </summary>
	public int defence;
	/// <summary>
	/// Holds only the mood part of defence (1 to 3) and is left as it was when no mood bonus
	/// applies.
	/// </summary>
	public int useddefence;
	public int damage;
	public int gender;
	public int helmint;
	public int clothint;
	public int weapon;
	public int wand;
	public int ring;
	public int type;
	public int perk;
	public int invent;
	public int swimint;
	public float mood;
	public int hygiene;
	public int mode;
	public string names;
	private bool choosed;
	public int tropiccount;
	public bool announcecheck;
	public bool masschosen;
	public bool chosen;
	public bool shown;
	public bool swim;
	public bool death;
	public bool fight;
	public bool rage;
	public bool vampirizm;
	public bool mask;
	public bool walk;
	public bool mining;
	public bool tropic;
	public bool animate;
	public bool fightwalk;
	public bool dembel;
	public bool catapult;
	public bool workbool;
	public bool one_click;
	public float delay;
	public float speed;
	public float attackspeed;
	public float maxattackspeed;
	public float attackrange;
	public GameObject trportal;
	public GameObject trportalback;
	public GameObject announcesound;
	public GameObject controller;
	public GameObject man;
	public GameObject headobj;
	public GameObject flagg;
	public GameObject flaggprefab;
	public GameObject disk;
	public GameObject arrow;
	public GameObject bullet;
	public GameObject darkball;
	public GameObject fireball;
	public GameObject iceball;
	public GameObject healing;
	public GameObject near;
	public GameObject friend;
	public GameObject structure;
	public GameObject shell;
	public GameObject catapulta;
	public List<GameObject> enemies;
	public List<GameObject> closenemies;
	public List<GameObject> people;
	public Vector3 walkpoint;
	public Texture2D fon;
	public Texture2D locked;
	public Texture2D armort;
	public Texture2D damaget;
	public Texture2D hpt;
	public Texture2D healthinvbar;
	public Texture2D healthbar;
	public Texture2D healthframe;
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
	public Sprite rip;
	public Sprite catapultrip;
	public DayNightScript DNS;
	public SpriteRenderer SR;
	public AudioClip attacka;
	public AudioClip attackar;
	public AudioClip spawn;
	public AudioClip fistsound;
	public AudioClip swordsound;
	public AudioClip arrowsound;
	public AudioClip shootsound;
	public AudioClip healsound;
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
	public Texture2D patrult;
	public Texture2D defendt;
	public Texture2D defchooset;
	public Texture2D swordslot;
	public Texture2D armorslot;
	public Texture2D helmslot;
	public Texture2D ringslot;
	public Texture2D autotexture;
	public Texture2D armor;
	public Texture2D copperhelmet;
	public Texture2D copperarmor;
	public Texture2D helmet;
	public Texture2D tropichelmet;
	public Texture2D keyt;
	public Texture2D diskgunt;
	public Texture2D firewand;
	public Texture2D icewand;
	public Texture2D healwand;
	public Texture2D darkwand;
	public Texture2D ringm;
	public Texture2D ringt;
	public Texture2D rings;
	public Texture2D ringr;
	public Texture2D leatherhelmet;
	public Texture2D leatherarmor;
	public Texture2D dwarfhelmet;
	public Texture2D dwarfarmor;
	public Texture2D nordhelmett;
	public Texture2D nordaxet;
	public Texture2D skeletonhelmett;
	public Texture2D bet;
	public Texture2D battleaxe;
	public Texture2D shotgun;
	public Texture2D bow;
	public Texture2D sword;
	public Texture2D mant;
	public Texture2D womant;
	public Texture2D smallt;
	public Texture2D smallt1;
	public Texture2D smallt2;
	public Texture2D smallt3;
	public Texture2D smallt4;
	public Texture2D smallt5;
	public Texture2D smallt6;
	public Texture2D smallt7;
	public Texture2D smallt8;
	public Texture2D smallt9;
	public Texture2D smallt10;
	public Texture2D smallt11;
	public Texture2D smallt12;
	public Texture2D smallt13;
	public Texture2D smallt14;
	public Texture2D smallt15;
	public AudioSource thissource;
	public Animator anim;
	public GUISkin main;
	public GUISkin dead;
	public GUISkin delete;
	public GUISkin addskin;
	public Material chosenone;
	public Material defaultone;
	public Material shownone;
	public GameObject blood;
	public bool damaged;
	public float damagetimer;
	public Material damagedmat;

	// Use this for initialization
	void Start () {
		SR = GetComponent<SpriteRenderer> ();
		anim = GetComponent<Animator> ();
		thissource = GetComponent<AudioSource> ();
		DNS = Camera.main.GetComponent<DayNightScript>();
		// Each unit gets a separate flag instance from flaggprefab, placed at a fixed world
		// position rather than at the unit, with the unit's rotation.
		flagg = Instantiate (flaggprefab, new Vector3(-100f, 150f, 9f), transform.rotation) as GameObject;
		// Only non-catapults are retagged; the catapult branch keeps its tag and overwrites name,
		// health, range and attack speed.
		if(catapult == false)
		{
			if (DNS.damagest == 5) {
				speed = 1f;
			} else {
				speed = 0.9f;
			}
			tag = "soldier";
		}
		else
		{
			names = "Catapult";
			maxhp = 150f;
			hp = 150f;
			if (DNS.damagest == 5) {
				speed = 0.75f;
			} else {
				speed = 0.7f;
			}
			attackrange = 10f;
			maxattackspeed = 250f;
		}
		if(b == 0)
		{
			// The mood bonus applies only when damagest is 5, and the ranges do not overlap, so at
			// most one applies; godmood 80 adds 2, and godmood below 50 adds nothing.
			if (DNS.damagest == 5) {
				if(DNS.godmood >= 90)
				{
					defence+=3;
					useddefence = 3;
				}
				if(DNS.godmood >= 75 && DNS.godmood < 90)
				{
					defence+=2;
					useddefence = 2;
				}
				if(DNS.godmood >= 50 && DNS.godmood < 75)
				{
					defence+=1;
					useddefence = 1;
				}
			}
			thissource.PlayOneShot(spawn);
			// Both slots are reset to zero first, so the helmet and armour checks below always run
			// for a fresh soldier; a catapult takes no gear. A weapon that was already set is kept.
			helmint = 0;
			clothint = 0;
			mode = 2;
			// Weapons are tried in priority order: sword (+20 damage, range 0.5), then bow (+10,
			// range 3.5), then betcount (+5, range 0.5). Only one is taken, and when all stocks
			// are empty weapon stays 0 with damage and range unchanged.
			if(weapon == 0 && catapult == false)
			{
				if(DNS.swords>0)
				{
					weapon = 2;
					attackrange = 0.5f;
					damage+=20;
					DNS.swords--;
				}
				else
				{
					if(DNS.bows>0)
					{
						weapon = 3;
						attackrange = 3.5f;
						DNS.bows--;
						damage+=10;
					}
					else
					{
						if(DNS.betcount>0)
						{
							weapon = 1;
							attackrange = 0.5f;
							damage+=5;
							DNS.betcount--;
						}
					}
				}
			}
			// Armour priority is armorcloth (+20, clothint 2), then coppercloth (+15, clothint 3),
			// then leathercloth (+10, clothint 5). With armorcloth at 0 and coppercloth at 1, this
			// soldier takes copper and the next one falls through to leather.
			if(clothint == 0 && catapult == false)
			{
				if(DNS.armorcloth>0)
				{
					clothint = 2;
					defence+=20;
					DNS.armorcloth--;
				}
				else
				{
					if(DNS.coppercloth>0)
					{
						defence+=15;
						clothint = 3;
						DNS.coppercloth--;
					}
					else
					{
						if(DNS.leathercloth>0)
						{
							defence+=10;
							clothint = 5;
							DNS.leathercloth--;
						}
					}
				}
			}
			// Helmet priority is helmet (+10, helmint 4), then copperhelmet (+7, helmint 2), then
			// leatherhelmet (+5, helmint 3). A soldier with a mood of 95 who gets full armour and
			// a helmet gains 3 + 20 + 10 = 33 defence.
			if(helmint == 0 && catapult == false)
			{
				if(DNS.helmet>0)
				{
					helmint = 4;
					defence+=10;
					DNS.helmet--;
				}
				else
				{
					if(DNS.copperhelmet>0)
					{
						helmint = 2;
						defence+=7;
						DNS.copperhelmet--;
					}
					else
					{
						if(DNS.leatherhelmet>0)
						{
							helmint = 3;
							defence+=5;
							DNS.leatherhelmet--;
						}
					}
				}
			}
			// This is set after all stock is drawn, so the gear block is skipped whenever b is
			// already nonzero.
			b=1;
		}
		// Portrait selection is skipped for catapults, which keep whatever textures were assigned
		// in the inspector.
		if(catapult == false)
		{
			// Gender 1 fills mant, and any other value fills womant; a type outside 1 to 7 matches
			// no branch and leaves the inspector texture in place.
			if(gender == 1)
			{
				if(type == 1)
				{
					mant = mant1;
				}
				if(type == 2)
				{
					mant = mant2;
				}
				if(type == 3)
				{
					mant = mant3;
				}
				if(type == 4)
				{
					mant = mant4;
				}
				if(type == 5)
				{
					mant = mant5;
				}
				if(type == 6)
				{
					mant = mant6;
				}
				if(type == 7)
				{
					mant = mant7;
				}
			}
			else
			{
				if(type == 1)
				{
					womant = womant1;
				}
				if(type == 2)
				{
					womant = womant2;
				}
				if(type == 3)
				{
					womant = womant3;
				}
				if(type == 4)
				{
					womant = womant4;
				}
				if(type == 5)
				{
					womant = womant5;
				}
				if(type == 6)
				{
					womant = womant6;
				}
				if(type == 7)
				{
					womant = womant7;
				}
			}
			// Small icons are numbered across both genders: gender 1 uses smallt1, 3, 5, 7, 9, 12
			// and 14 for types 1 to 7, and other genders use smallt2, 4, 6, 8, 10, 13 and 15.
			if(gender == 1)
			{
				if(type == 1)
				{
					smallt = smallt1;
				}
				if(type == 2)
				{
					smallt = smallt3;
				}
				if(type == 3)
				{
					smallt = smallt5;
				}
				if(type == 4)
				{
					smallt = smallt7;
				}
				if(type == 5)
				{
					smallt = smallt9;
				}
				if(type == 6)
				{
					smallt = smallt12;
				}
				if(type == 7)
				{
					smallt = smallt14;
				}
			}
			else
			{
				if(type == 1)
				{
					smallt = smallt2;
				}
				if(type == 2)
				{
					smallt = smallt4;
				}
				if(type == 3)
				{
					smallt = smallt6;
				}
				if(type == 4)
				{
					smallt = smallt8;
				}
				if(type == 5)
				{
					smallt = smallt10;
				}
				if(type == 6)
				{
					smallt = smallt13;
				}
				if(type == 7)
				{
					smallt = smallt15;
				}
			}
		}
	}
}
