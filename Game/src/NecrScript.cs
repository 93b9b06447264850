/*
 * Drives a hostile necromancer unit. Each frame it rebuilds a list of attackable units from scene
 * tags, picks a target, walks toward it and summons skeletons or a reaper when close. With no
 * target it paces between two marker objects created in Start. Damage starts a short material
 * flash that Update plays out. Mouse hover and right-click give this object as a target to the
 * chosen hero, soldiers or mercenaries through shared DayNightScript state. When hp reaches zero,
 * a timed death animation runs, then the camera and day-night state are updated and the object is
 * destroyed.
 */
using UnityEngine;
using System.Xml.Serialization;
using System.Collections.Generic;

public class NecrScript : MonoBehaviour {
public int hp;
public float speed, attackspeed, deathtimer, waiting;
public Vector3 screenPos;
public Animator anim;

public bool animate, fight, death, left, shown;
public Texture2D sword;
public GameObject skel, hskel, askel, reaper, first, second;
public GameObject near;
public GameObject hero;
public List<GameObject> enemies;
public Transform myTransform;
public DayNightScript DNS;
/// <summary>
/// Concatenates the results of one tag lookup per entry, in tag order. A tag listed twice yields
/// its objects twice.
/// </summary>
public static GameObject[] FindGameObjectsByTags(string[] tags){

             List<GameObject> taggedObjects = new List<GameObject>();

             for(int i = 0; i < tags.Length; i++){
 
                 taggedObjects.AddRange( GameObject.FindGameObjectsWithTag( tags[i] ) );
 
             }
 
             return taggedObjects.ToArray();
         }

/// <summary>
/// Returns rate percent of the smaller screen side. For example, on 1920x1080 a is 1080, percent is
/// 10.8 and Perc(5) gives 54.
/// </summary>
public static float Perc(float rate) {
float a;
if (Screen.height > Screen.width) {
a = Screen.width;
} else {
a = Screen.height;
}
float percent = a / 100;
return percent * rate;
}
 
// Use this for initialization
void Start () {
myTransform = transform;
screenPos = Camera.main.WorldToScreenPoint(myTransform.position);
anim = GetComponent<Animator>();
DNS = Camera.main.GetComponent<DayNightScript>();
// These empty objects are patrol markers: first sits at the spawn point and second to its left,
// and the idle walk in Update shuttles between them.
first = new GameObject();
first.name = "First" + name;
second = new GameObject();
second.name = "Second" + name;
first.transform.position = new Vector2(myTransform.position.x, myTransform.position.y);
// Random.Range with equal bounds returns that bound, so second is always exactly 4.5 units left of
// the spawn.
second.transform.position = new Vector2(myTransform.position.x - Random.Range(4.5f, 4.5f), myTransform.position.y);
SR = GetComponent<SpriteRenderer>();
}

public SpriteRenderer SR;
/// <summary>
/// damaged and damagetimer hold the hit flash started by Damage; Update counts the timer down and
/// then clears the flag.
/// </summary>
bool damaged;
float damagetimer;

public Material damagedmat, shownmat, defmat;

// Update is called once per frame
void Update () {

if (damaged) {
// The timer falls 20 per second, so the flash from 10 to 0 lasts half a second. While the
// remainder is above 5 (timer between 10 and 5) the damaged material shows, then the default one.
damagetimer -= Time.deltaTime * 20;
if (damagetimer % 10 > 5) {
SR.material = damagedmat;
} else {
SR.material = defmat;
}
if (damagetimer <= 0) {
damagetimer = 10;
damaged = false;
SR.material = defmat;
}
}

// The hover highlight applies only while no flash is running and at least one soldier is selected.
if (!damaged) {
if (shown && DNS.soldierschosen.Count > 0) {
SR.material = shownmat;
} else {
SR.material = defmat;
}
}

// The target pool is rebuilt from scratch each frame, so units that die, hide or change state drop
// out without extra bookkeeping.
enemies.Clear();
GameObject[] men = GameObject.FindGameObjectsWithTag("man");
foreach (GameObject man in men) {
// Men count only when not dead, mining, swimming, tropic or in a dungeon, and only while their
// sprite is visible.
if (!man.GetComponent<Aborigen>().death && !man.GetComponent<Aborigen>().mining && !man.GetComponent<Aborigen>().swim && !man.GetComponent<Aborigen>().tropic && !man.GetComponent<Aborigen>().death && !man.GetComponent<Aborigen>().dungeon &&  man.GetComponent<SpriteRenderer>().enabled) {
enemies.Add(man);
}
}

GameObject[] women = GameObject.FindGameObjectsWithTag("woman");
foreach (GameObject woman in women) {
if (!woman.GetComponent<Aborigen>().death && !woman.GetComponent<Aborigen>().mining && !woman.GetComponent<Aborigen>().swim && !woman.GetComponent<Aborigen>().tropic && !woman.GetComponent<Aborigen>().death && !woman.GetComponent<Aborigen>().dungeon &&  woman.GetComponent<SpriteRenderer>().enabled) {
enemies.Add(woman);
}
}

GameObject[] soldiers = GameObject.FindGameObjectsWithTag("soldier");
foreach (GameObject soldier in soldiers) {
if (!soldier.GetComponent<SoldierScript>().death) {
enemies.Add(soldier);
}
}

GameObject[] catapults = GameObject.FindGameObjectsWithTag("catapult");
foreach (GameObject catapult in catapults) {
if (catapult.GetComponent<SoldierScript>().hp > 0) {
enemies.Add(catapult);
}
}

GameObject[] heros = GameObject.FindGameObjectsWithTag("hero");
foreach (GameObject her in heros) {
if (!her.GetComponent<HeroScript>().mining && !her.GetComponent<HeroScript>().dungeon) {
enemies.Add(her);
}
}

// Mercenaries are targets only while DNS.payed is set, and are then added with no state check.
if (DNS.payed) {
GameObject[] mercs = GameObject.FindGameObjectsWithTag("mercenary");
foreach (GameObject merc in mercs) {
enemies.Add(merc);
}
}

GameObject[] warDwarfs = GameObject.FindGameObjectsWithTag("dwarfwar");
foreach (GameObject warDwarf in warDwarfs) {
// War dwarfs are added only while their mining flag is true.
if (warDwarf.GetComponent<DwarfScript>().mining) {
enemies.Add(warDwarf);
}
}

if (hero == null) {
hero = GameObject.FindGameObjectWithTag("hero");
}

if (!death) {
// attackspeed is the summon cooldown; it drains 60 per second and stops once it passes -1.
if (attackspeed > -1) {
attackspeed -= Time.deltaTime * 60;
}
if (animate) {
if (!anim.enabled) {
anim.enabled = true;
}
anim.Play("NecrWalk");
} else {
if (!fight && !death) {
if (anim.enabled) {
anim.enabled = false;
}
}
}
if (enemies.Count != 0) {
// With no current target, a random pool member is taken; the closest-enemy scan below then refines
// the choice.
if (near == null) {
near = enemies[Random.Range(0, enemies.Count)];
}
}

// These checks release a target that has died or, for men and women, gone mining or down. They
// also end the fight so the patrol resumes.
if (near != null) {
if (near.GetComponent<Aborigen>() != null) {
if (near.GetComponent<Aborigen>().death) {
near = null;
fight = false;
}
}
}

if (near != null) {
if (near.GetComponent<SoldierScript>() != null) {
if (near.GetComponent<SoldierScript>().death) {
near = null;
fight = false;
}
}
}
if (near != null) {
if (near.tag == "man" || near.tag == "woman") {
if (near.GetComponent<Aborigen>().mining || near.GetComponent<Aborigen>().down || near.GetComponent<Aborigen>().death) {
near = null;
fight = false;
}
}
}

if (near != null) {
if (near.tag == "soldier" || near.tag == "catapult") {
if (near.GetComponent<SoldierScript>().death) {
near = null;
fight = false;
}
}
}

if (near != null) {
// Distance is measured at the necromancer's own height, so only horizontal separation matters.
// Under 20 units starts the fight, which stays on until the target is released.
if (Vector2.Distance(myTransform.position, new Vector2(near.transform.position.x, myTransform.position.y)) < 20) {
if (!fight) {
fight = true;
}
}
// Switches to any pool member strictly closer than the current target, so the nearest one ends up
// chosen.
foreach (GameObject enemy in enemies) {
if (Vector2.Distance(myTransform.position, enemy.transform.position) < Vector2.Distance(myTransform.position, near.transform.position)) {
near = enemy;
}
}
if (fight) {
// A Y rotation of 180 faces right when the target lies to the right, and 0 faces left. An equal x
// leaves the facing unchanged.
if (myTransform.position.x - near.transform.position.x < 0) {
myTransform.eulerAngles = new Vector3(0, 180, 0);
}
if (myTransform.position.x - near.transform.position.x > 0) {
myTransform.eulerAngles = new Vector3(0, 0, 0);
}
// Between 20 and 15 units it walks in; within 15 it stops and summons.
if (Vector2.Distance(myTransform.position, new Vector2(near.transform.position.x, myTransform.position.y)) > 15) {
if(!animate) {
animate = true;
}
myTransform.position = Vector2.MoveTowards(myTransform.position, new Vector2(near.transform.position.x, myTransform.position.y), speed * Time.deltaTime);
} else {
if (animate) {
animate = false;
}
anim.Play("NecrSpawn");
if (attackspeed <= 0) {
// Integer Random.Range excludes the max, so the reaper appears with a 1 in 29 chance. Otherwise a
// 1 in 3 roll splits evenly between hskel and askel, and the rest give a plain skel.
if (Random.Range(1, 30) == 1) {
Instantiate(reaper, new Vector3(myTransform.position.x + 2, -1.59f, 5), myTransform.rotation);
} else {
if (Random.Range(1, 4) == 1) {
if (Random.Range(1, 3) == 1) {
Instantiate(hskel, new Vector3(myTransform.position.x + 2, -1.807f, 5), myTransform.rotation);
} else {
Instantiate(askel, new Vector3(myTransform.position.x + 1, -1.807f, 5), myTransform.rotation);
}
} else {
Instantiate(skel, new Vector3(myTransform.position.x + 2, -1.807f, 5), myTransform.rotation);
}
}
// At a reset of 350 and a drain of 60 per second, the next summon comes after about 5.8 seconds.
attackspeed = 350;
}
}
}
}

if (!fight) {
// At either marker the walk pauses. waiting drains 60 per second, and a fresh value of 50 to 150
// gives a pause of roughly 0.8 to 2.5 seconds before heading to the other marker.
if (Vector2.Distance(myTransform.position, second.transform.position) < 0.1f) {
animate = false;
waiting -= Time.deltaTime * 60;
if (waiting <= 0) {
left = true;
waiting = Random.Range(50f, 150f);
}
}
if (Vector2.Distance(myTransform.position, first.transform.position) < 0.1f) {
animate = false;
waiting -= Time.deltaTime * 60;
if (waiting <= 0) {
left = false;
waiting = Random.Range(50f, 150f);
}
}
// When left is true it walks back toward first at the spawn point; when false, toward second.
if (left) {
if (Vector2.Distance(myTransform.position, first.transform.position) > 0.11f) {
animate = true;
}
myTransform.position = Vector3.MoveTowards(myTransform.position, first.transform.position, speed * Time.deltaTime);
if (myTransform.position.x - first.transform.position.x < 0) {
myTransform.eulerAngles = new Vector3(0, 180, 0);
}
if (myTransform.position.x - first.transform.position.x > 0) {
myTransform.eulerAngles = new Vector3(0, 0, 0);
}
}
if (!left) {
if (Vector2.Distance(myTransform.position, second.transform.position) > 0.11f) {
animate = true;
}
myTransform.position = Vector3.MoveTowards(myTransform.position, second.transform.position, speed * Time.deltaTime);
if (myTransform.position.x - second.transform.position.x < 0) {
myTransform.eulerAngles = new Vector3(0, 180, 0);
}
if (myTransform.position.x - second.transform.position.x > 0) {
myTransform.eulerAngles = new Vector3(0, 0, 0);
}
}
}

// This is checked only while alive, so death starts once. A deathtimer of 150 at 30 per second
// gives five seconds of death animation.
if (hp <= 0) {
DNS.quest = "";
death = true;
deathtimer = 150;
}
} else {
anim.Play("NecrDeath");
deathtimer -= Time.deltaTime * 30;
if (deathtimer <= 0) {
// After the animation the camera jumps to a fixed x, the day counter advances and DNS flags record
// the kill before the object is removed.
Camera.main.transform.position = new Vector3(-254, 0.65f, Camera.main.transform.position.z);
DNS.days++;
DNS.down = false;
DNS.trdown = false;
DNS.necrdead = true;
DNS.showaut = true;
DNS.showautint = 18;
DNS.showtimeraut = 850;
Destroy(gameObject);
}
}
}



void OnMouseOver () {
// Hover reacts only when a chosen hero exists or DNS is in soldier-choosing mode; shown feeds the
// highlight in Update.
if (hero != null || DNS.soldchoose) {
if ((hero != null && hero.GetComponent<HeroScript>().chosen) || DNS.soldchoose) {
if (!shown) {
if (hp > 0) {
shown = true;
}
}
// A right click sends the hero to this object's x through its flag and makes this object its fight
// target, unless the hero's shield or ult flag is set.
if (Input.GetMouseButtonDown(1) && !DNS.soldchoose && hp > 0) {
if (!DNS.heros.shieldbool && !DNS.heros.ultbool) {
hero.GetComponent<HeroScript>().walk = false;
hero.GetComponent<HeroScript>().fightwalk = true;
hero.GetComponent<HeroScript>().flagg.transform.position = new Vector3(myTransform.position.x, hero.GetComponent<HeroScript>().flagg.transform.position.y, 10);
hero.GetComponent<HeroScript>().fight = true;
hero.GetComponent<HeroScript>().enemy = gameObject;
}
}
// With fewer than two units selected, the single DNS.soldier is directed; otherwise every selected
// unit is. Hovering sets fightwalk, and a right click also sets fight and the target.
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

} else {
if (hp > 0) {
foreach (GameObject soldi in DNS.soldierschosen) {
if (soldi.GetComponent<HeroScript>() != null) {
soldi.GetComponent<HeroScript>().walk = false;
soldi.GetComponent<HeroScript>().fightwalk = true;
soldi.GetComponent<HeroScript>().flagg.transform.position = new Vector3(myTransform.position.x, soldi.GetComponent<HeroScript>().flagg.transform.position.y, 10);
if (Input.GetMouseButtonDown(1)) {
soldi.GetComponent<HeroScript>().fight = true;
soldi.GetComponent<HeroScript>().enemy = gameObject;
}
}

if (soldi.GetComponent<SoldierScript>() != null) {
soldi.GetComponent<SoldierScript>().fightwalk = true;
if (Input.GetMouseButtonDown(1)) {
soldi.GetComponent<SoldierScript>().fight = true;
soldi.GetComponent<SoldierScript>().near = gameObject;
}
}
if (soldi.GetComponent<MercenaryScript>() != null) {
soldi.GetComponent<MercenaryScript>().fightwalk = true;
if (Input.GetMouseButtonDown(1)) {
soldi.GetComponent<MercenaryScript>().fight = true;
soldi.GetComponent<MercenaryScript>().near = gameObject;
}
} 
}
}
}
}
}
}

void OnMouseExit () {
shown = false;
// Mirrors the hover branches by clearing fightwalk on soldiers and mercenaries.
if (DNS.soldierschosen.Count < 2) {
if (DNS.soldier != null && DNS.soldchoose) {
if (DNS.soldier.GetComponent<SoldierScript>() != null) {
DNS.soldier.GetComponent<SoldierScript>().fightwalk = false;
}
if (DNS.soldier.GetComponent<MercenaryScript>() != null) {
DNS.soldier.GetComponent<MercenaryScript>().fightwalk = false;
}
}
} else {
foreach (GameObject soldi in DNS.soldierschosen) {
if (soldi.GetComponent<SoldierScript>() != null) {
soldi.GetComponent<SoldierScript>().fightwalk = false;
} 
if (soldi.GetComponent<MercenaryScript>() != null) {
soldi.GetComponent<MercenaryScript>().fightwalk = false;
} 
}
}
}

/// <summary>
/// hp may drop below zero here; Update treats any value at or below zero as death. Each hit
/// restarts the flash at 10.
/// </summary>
public void Damage (int damage) {
hp -= damage;
damaged = true;
damagetimer = 10;
}
}
