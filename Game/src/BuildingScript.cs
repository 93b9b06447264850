/*
 * Start() sets up each building once from its numeric building kind, its level and its object
 * name. It chooses reload and timer values, starting hp and maxhp, and the watered, empty and
 * pressed flags. It also sizes the GUI skin fonts to the screen and gives the object a unique name
 * suffix from the DayNightScript on the main camera. The b flag limits the first setup block to a
 * single pass. Two static helpers gather objects under several tags and turn a percentage into
 * pixels of the shorter screen side.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public partial class BuildingScript : MonoBehaviour {
	public GUISkin main, buildskin, addskin, longskin, repair, bo, third, unthird, fourth, mech, fifth;
	public Texture2D redneckt, blueneckt, yellowneckt, wateredt, arrowdown, yes, gun, learnbar, gunup, faithicon, woodsicon, mythrilicon, rubyicon, healthbar, frame, soapicon, stonesicon, seedsicon, flaxicon, breadicon, beericon, ironicon, ironore,
	coppericon,copperore, mythrilore, leathericon, locked, woolhat, woolsuit, leathercuirass, leatherhelmet, ironcuirass, ironhelmet, coppercuirass, copperhelmet, torch, bet, sword, bow, ringtorch, ringbet, ringsword, ringbow;
	public Texture2D farm1, farm2, farm3,tower1,tower2,tower3,tools1,tools2,tools3, plant;
	public Vector3 screenPos;
	public Sprite fallen, builts, builts1, builts2, builts3, firsttower, secondtower, thirdtower, fourthtower, fifthtower, nightbuilding, nightupgradebuilding;
	public int building = 2;
	public int level = 1;
	int copperorei,mythrilorei,ironorei;
	public int alive = 3;
	public bool spawn;
	public bool construction;
	public bool destroyed;
	public string workername;
	public AudioClip shootsound;
	public int price;
	public bool farming;
	public int faith, num, num1;
	public AnimationClip buildanim;
	public float reptimer = 500;
	public bool repaired;
	public GameObject controller;
	public bool watered;
	public bool empty = true;
	public float reloading = 20;
	public float dtimer = 100;
	public List<AudioClip> sounds = new List<AudioClip>();
	public List<GameObject> aims = new List<GameObject>();
	public List<GameObject> buildings = new List<GameObject>();
	public List<GameObject> people = new List<GameObject>();
	public float hp;
	public int check, check1, check2;
	public float maxhp;
	public float posfloat;
	public bool start;
	public float starttimer;
	public bool checked1,pressed, animed, built,upgrade,beer,learning,damageup,chapel, armory, mill;
	public int bol1;
	public bool shown;
	public float ltimer;
	public float btimer;
	public float secondtimer;
	public float shottimer = 5;
	public float Blend;
	public GameObject nordaxe, spearman, thief, tribesman, cobold, stoneobj, desertwar, desertshot, desertswamp;
	public GameObject near, worknear;
	public GameObject arrow, bullet, targetSet;
	public int b=1;
	public Color DayColor;
	public Color RainColor;
	public Color NightColor;
	public DayNightScript DNS;
	bool sprite_state;
	public SpriteRenderer SR;
	public BoxCollider2D BC;
	public AudioSource thissource;
	public Animator anim;
	public Transform myTransform;
	/// <summary>
	/// Global multiplier applied by Perc; at 100 the result is unscaled, and at 50 every size is
	/// halved.
	/// </summary>
	public static float PercentScale = 100f;
	
	/// <summary>
	/// Results follow the order of the tags given. A tag listed twice adds its objects twice, and
	/// an empty array returns an empty array.
	/// </summary>
	public static GameObject[] FindGameObjectsByTags(string[] tags) {
		List<GameObject> found = new List<GameObject> ();
		foreach (string tag in tags) {
			found.AddRange (GameObject.FindGameObjectsWithTag (tag));
		}
		return found.ToArray();
	}
	
	/// <summary>
	/// Worked example at 1920x1080 with PercentScale 100: the shorter side gives 1080 / 100 = 10.8,
	/// and rate 3.3 gives 35.64. Start floors that to a font size of 35.
	/// </summary>
	public static float Perc (float rate){
		float round = Screen.height>Screen.width ? Screen.width : Screen.height;
		float howperc = round / 100f;
		return howperc * rate * (PercentScale/100f);
	}
	void Start(){
		DNS = Camera.main.GetComponent<DayNightScript> ();
		thissource = GetComponent<AudioSource> ();
		anim = GetComponent<Animator> ();
		// b starts at 1 and is set to 0 at the end of this block, so this setup does not run again
		// while b stays 0.
		if(b != 0){
			if (building == -1) {
				ltimer = transform.rotation.y;
			}
			if(building ==  14){
				reloading = 1500;
			}
			if(building ==  6){
				reloading = 1200;
			}
			if(building == 2 && level == 0){
				dtimer = 1500;
			}
			if(building == 80){
				// The integer form of Random.Range excludes its upper bound, so it returns 1 or 2.
				// The sprite is therefore left unflipped or turned 180 degrees with equal odds.
				if(UnityEngine.Random.Range(1,3)==1){
					transform.eulerAngles = new Vector3(0,0,0);
				}else
					transform.eulerAngles = new Vector3(0,180f,0);
			}
			// These exact-name checks must come before the ID suffix is added below; once the
			// suffix is appended, the names no longer match.
			if(gameObject.name == "Tower(Clone)"){
				hp = DNS.maxhp;
			}
			if(gameObject.name == "ratusha"){
				hp = 150;
			}
			if (gameObject.name == "House(Clone)"||gameObject.name == "armory(Clone)"){
				hp = 70;
			}
			if(building == 10){
				hp = 80;
			}
			if (level == 0) {
				posfloat = 0.2f;
			} else
				posfloat = 0.9f;
			if (building == 25 && b == 0|| building == 31) {
				btimer = UnityEngine.Random.Range (0, 12000);
			}
			// For building 26, maxhp keeps its value from the component's serialized or earlier
			// state instead of copying hp.
			if(building != 26)
			maxhp = hp;
			empty = true;
			if(building == 15){
				alive = 20;
			}
			if (main != null) {
				main.button.fontSize = Mathf.FloorToInt (Perc (3.3f));
				main.label.fontSize = Mathf.FloorToInt (Perc (3.3f));
			}
			if(bo!=null){
				bo.label.fontSize = Mathf.FloorToInt(Perc(3.3f));
				bo.button.fontSize = Mathf.FloorToInt(Perc(3.3f));
			}
			// The shared counter is incremented right after use, so every instance set up through
			// this block gets a different suffix.
			name += DNS.ID.ToString();
			DNS.ID++;
			b=0;
		}
		if (building == 6) {
			// For building 6, the child "vertushka" is held in thief. Its animation runs only when
			// the building is built and not empty, and the child is hidden while under
			// construction or destroyed.
			thief = transform.Find ("vertushka").gameObject;
			if (built == false || empty == true) {
				thief.GetComponent<Animator> ().enabled = false;
			} else
				thief.GetComponent<Animator> ().enabled = true;
			if (construction == true || destroyed == true) {
				thief.SetActive (false);
			} else
				thief.SetActive (true);
		}
		if (building != 3) {
			animed = false;
		}
		if(building == 4 || building == 5 || building == 6 || building == 7 || building == 8 || building == 18 || building==22||building==26||building==45){
			pressed = false;
			empty = true;
		}
		if(building == 14||building==20){
			chapel = false;
			farming = false;
		}
		if (building == 22) {
			reloading = 600;
		}
		if(building == 9){
			alive = 5;
		}
		if(building == 24 || building== 80){
			watered = true;
		}
		upgrade = false;
		SR = GetComponent<SpriteRenderer>();
		BC = GetComponent<BoxCollider2D>();
		if (main != null) {
			main.label.fontSize = Mathf.FloorToInt(Perc(3.3f));
		}
		// Buildings placed low (y at or below -10), gates, and building 9 all count as already
		// watered.
		if(transform.position.y<=-10|| tag == "gates"||tag == "gatesopen" || building == 9){
			watered = true;
		}
		myTransform = transform;
		screenPos = Camera.main.WorldToScreenPoint(myTransform.position);
		// Only the yaw is kept; the x and z rotation are reset to zero.
		myTransform.eulerAngles = new Vector3(0f, myTransform.eulerAngles.y,0f);
		DNS = Camera.main.GetComponent<DayNightScript> ();
		SR = GetComponent<SpriteRenderer>();
		// Takes the first object tagged "Control"; the result is null if none exists.
		controller = GameObject.FindGameObjectWithTag ("Control");
	}
}
