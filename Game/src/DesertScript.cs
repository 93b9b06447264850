/*
 * Runs one desert-map unit every frame. It counts down status timers, shows or hides its sprite
 * based on fog and camera range, and then runs one of two combat routines chosen by
 * specialization. With specialization 1 the unit rebuilds a list of hostile objects found by tag,
 * locks onto the nearest one, walks to it (or first to a portal), and strikes on a cooldown that
 * only AttackspeedSwitcher or a dead target re-arms. When it dies it plays a death clip and then
 * destroys itself. With specialization 3 it patrols between two marker objects made in Start and
 * fights swamp creatures and swamp houses in range. Specialization 2 gets no combat logic in
 * Update; instead, mouse hover lets the chosen hero or soldiers target it, and OnGUI draws a sword
 * cursor. Start fills portal, DNS, SR, controller and the patrol markers, and Update reads all of
 * these.
 */
using System;
using System.Collections.Generic;
using System.Security;
using UnityEngine;

/// <summary>
/// Implements IDamagable so callers can lower hp through Damage. Most state is public fields. The
/// flags frozen, bloodb and started are only ever cleared in this class's code, never set, so
/// turning them on happens outside it.
/// </summary>
public class DesertScript : MonoBehaviour, IDamagable
{
    /// <summary>
    /// Concatenates FindGameObjectsWithTag results for each tag in order, so the array is grouped
    /// by tag. An empty tag array gives an empty array, and a tag repeated in the array yields its
    /// objects twice. Unity throws if a tag is not defined in the project.
    /// </summary>
    public static GameObject[] FindGameObjectsByTags(string[] tags)
    {
        List<GameObject> result = new List<GameObject>();

        foreach (string tag in tags)
        {
            result.AddRange(GameObject.FindGameObjectsWithTag(tag));
        }

        return result.ToArray();
    }
	/// <summary>
	/// Static, so every instance shares one value. Update overwrites it from ControlScript.percent
	/// whenever a controller exists and the unit is not a trader, so Perc uses the most recently
	/// copied scale.
	/// </summary>
	public static float PercentScale = 100; //инициализируем масштаб текста
	/// <summary>
	/// Turns a percentage of the shorter screen side into pixels, then applies PercentScale as a
	/// further percentage. Example: on a 1920x1080 screen, side is 1080 and side_tmp is 10.8.
	/// Perc(50) with PercentScale 100 gives 10.8 * 50 * 1 = 540 pixels; with PercentScale 50 it
	/// gives 270.
	/// </summary>
	public static float Perc(float rate)
	{
		
			float side = (Screen.height > Screen.width)? Screen.width:Screen.height;
			float side_tmp = side / 100.0f;
			return side_tmp * rate * (PercentScale / 100.0f);
		
	}
    /// <summary>
    /// Damage and bleed ticks subtract from hp with no lower clamp, so it can go negative. Every
    /// death check in Update tests hp &lt;= 0.
    /// </summary>
    public int hp = 100;
    /// <summary>
    /// Remaining bleed ticks while bloodb is set. Update decrements it once per tick and restores
    /// it to 5 when it reaches zero.
    /// </summary>
    public int bloodi;
    /// <summary>
    /// Selects the behaviour. Values 1 and 3 pick separate combat branches in Update, 2 enables
    /// hover targeting in OnMouseOver and OnGUI, and 4 only changes the speed chosen in Start.
    /// </summary>
    public int specialization = 1;
    /// <summary>
    /// Start sets this to 0.5 for type 1 and to 4 for every other type. Only the specialization 3
    /// branch compares against it.
    /// </summary>
    public float attackrange;
    public float timer = 500;
    /// <summary>
    /// Attack cooldown gate. Nothing in this class counts it down. Each strike reloads it to 75,
    /// 100 or 200, and the next strike waits until AttackspeedSwitcher, or a dead Aborigen target,
    /// sets it back to 0.
    /// </summary>
    public float attackspeed = 60;
    public int trade = 1;
    public Vector3 screenPos;
    public GameObject controller;
    public GameObject portal;
    public GameObject ratusha;
    public GameObject hero1;
    public GameObject desertratusha;
    public GameObject near;
    public GameObject arrow;
    public GameObject blood;
    public GameObject elemblood;
    public GameObject first;
    public GameObject second;
    public float waiting;
    public List<GameObject> enemies;
    /// <summary>
    /// Unit kind, used to choose animation clips and damage. Type 1 uses the Dwar melee clips, 2
    /// fires arrow prefabs, 3 uses Skeleton clips and 4 uses Treant clips.
    /// </summary>
    public int type;
    public int check;
    public float speed;
    /// <summary>
    /// Corpse countdown. Start resets it to 60, and Update drains 25 units per second once hp is at
    /// or below zero. The body therefore lingers about 2.4 seconds before Destroy.
    /// </summary>
    public float death = 10;
    /// <summary>
    /// Lifetime budget for type 3 and 4 units in specialization 1. It drains at 80 units per
    /// second, so 2400 lasts 30 seconds and 5000 lasts about 62.5 seconds before hp is forced to 0.
    /// </summary>
    public float skeltimer;
    /// <summary>
    /// Frozen duration in 60-per-second units. The first freeze lasts 150 units (2.5 s). Later ones
    /// last 200 units (about 3.3 s) because Update reloads 200 when a freeze expires.
    /// </summary>
    public float frozenf = 150;
    /// <summary>
    /// Time until the next bleed tick, in the same 60-per-second units. The first tick comes after
    /// 2.5 s, then every 200 units (about 3.3 s).
    /// </summary>
    public float bloodf = 150;
    /// <summary>
    /// Treant wake-up delay. While it is positive, a type 4 unit plays TreantIdle and skips the
    /// specialization 1 movement and fight logic.
    /// </summary>
    float starttimer;
    /// <summary>
    /// How long started stays true: 50 units, about 0.83 s. It is not reloaded when it expires.
    /// </summary>
    public float startedtimer = 50;
    /// <summary>
    /// Phase and direction flag. In specialization 1 it means the unit has passed the portal and
    /// may chase enemies. In specialization 3 it picks the patrol marker to walk to: true for
    /// first, false for second.
    /// </summary>
    public bool left;
    public bool frozen;
    public bool bloodb;
    /// <summary>
    /// Guards the one-time death sound and the kill count, so they happen on the first dying frame
    /// only.
    /// </summary>
    public bool de;
    public bool moving;
    /// <summary>
    /// Set while a specialization 2 unit is hovered with the hero chosen, and cleared on mouse
    /// exit. OnGUI draws the sword cursor while it is set.
    /// </summary>
    public bool shown;
    public bool trader;
    /// <summary>
    /// True while the unit is walking. Walk clips play only when it is set, and reaching a target
    /// or starting a fight clears it.
    /// </summary>
    public bool animate;
    public bool starting;
    public bool started;
    /// <summary>
    /// Set once the unit is within striking distance of near. The attack blocks run only while it
    /// is set, and the end-of-target checks clear it.
    /// </summary>
    public bool fight;
    public Sprite def;
    public Sprite idle;
    public Texture2D sword;
    public Texture2D frozent;
    public Texture2D bloodt;
    public Animator anim;
    public AudioSource thissource;
    public Animation walk;
    public Animation attack;
    public Animation deathanim;
    public AudioClip deathclip;
    public AudioClip attacksound;
    public DayNightScript DNS;
    public SpriteRenderer SR;
    public GUISkin main;
		

    // Use this for initialization
    void Start()
    {
        // Units of type 3 and 4 in specialization 1 get a limited lifetime that Update drains.
        // Every other unit leaves skeltimer at zero, and Update never reads it for them.
        if (specialization == 1 && type == 3)
        {
            skeltimer = 2400;
        }
        if (specialization == 1 && type == 4)
        {
            skeltimer = 5000;
        }
        // waiting starts at zero, so a patrolling unit turns around immediately on its first
        // arrival at a marker. Later pauses last 150 units (2.5 s).
        waiting = 0;
        if (specialization == 3)
        {
            // Patrol markers are only created for units spawned west of x = -400. The
            // specialization 3 patrol in Update reads first and second, so such units need to
            // spawn there.
            if (this.transform.position.x < -400)
            {
                // Random.Range with int arguments excludes the upper bound, so this is a 1-or-2
                // coin flip that decides whether the first leg heads to first.
                if (UnityEngine.Random.Range(1, 3) == 1)
                {
                    left = true;
                }
                // Two empty scene objects mark the ends of the patrol: first at the spawn point
                // and second 4 units to the left. Each is named after this unit.
                first = new GameObject();
                first.name = "First" + this.name;
                second = new GameObject();
                second.name = "Second" + this.name;
                first.transform.position = new Vector2(this.transform.position.x, this.transform.position.y);
                second.transform.position = new Vector2(this.transform.position.x - 4, this.transform.position.y);
            }
        }
        if (type == 1)
        {
            attackrange = 0.5f;
        }
        else
        {
            attackrange = 4f;
        }
        // Speed in world units per second for MoveTowards. Types 1, 2 and 4 move at a fixed 0.7
        // and other types get a random value from 0.7 to 0.9. Specialization 4 overrides all of
        // this with 0.8.
        if (specialization != 4)
        {
            if (type != 4 && type != 1 && type != 2)
            {
                speed = UnityEngine.Random.Range(0.7f, 0.9f);
            }
            else
            {
                speed = 0.7f;
            }
        }
        else
        {
            speed = 0.8f;
        }
        anim = GetComponent<Animator>();
        thissource = GetComponent<AudioSource>();
        animate = true;
        // Overrides the field default of 10, so every unit's corpse lingers the same 60 units.
        death = 60;
        if (type == 4)
        {
            starttimer = 200;
        }
        // Traders get a longer timer. Update also skips the volume and scale sync for them.
        if(trader==true)
        {
            timer=1500;
        }
        // Tag lookups return null when nothing carries the tag. Update dereferences portal and DNS
        // without checks, so those objects need to exist when Start runs.
        portal = GameObject.FindGameObjectWithTag("desertportalback");
        DNS = Camera.main.GetComponent<DayNightScript>();
        SR = transform.GetComponent<SpriteRenderer>();
        controller = GameObject.FindGameObjectWithTag("Control");
        desertratusha = GameObject.FindGameObjectWithTag("desertratusha"); 
    }

    /// <summary>
    /// Runs every frame in a fixed order: status timers, visibility, audio sync, hero lookup, then
    /// the specialization 1 or 3 routine. Timers scale by Time.deltaTime times 60 (or 80 or 25), so
    /// the 60-rate values read as frames at 60 fps.
    /// </summary>
    void Update()
    {
        if (specialization == 1)
        {
            if (type == 3 || type == 4)
            {
                if (hp > 0)
                {
                    skeltimer -= Time.deltaTime * 80;
                    // Forcing hp to 0 sends expiry through the normal death path below, so the
                    // sound and death clip play as usual.
                    if (skeltimer <= 0)
                    {
                        hp = 0;
                    }
                }
            }
        }
        if (frozen)
        {
            frozenf -= Time.deltaTime * 60;
            if (frozenf <= 0)
            {
                frozen = false;
                frozenf = 200;
            }
        }
        if (started)
        {
            // While started is set, a specialization 1 skeleton replays its rise clip. The chase
            // code below also waits for started to be false.
            if (specialization == 1 && type == 3)
            {
                anim.Play("SkeletonStart");
            }
            startedtimer -= Time.deltaTime * 60;
            if (startedtimer <= 0)
            {
                started = false;
            }
        }
        if (bloodb)
        {
            bloodf -= Time.deltaTime * 60;
            if (bloodf <= 0)
            {
                // Each tick costs 5 hp and spawns a blood effect, so a full five-tick bleed
                // removes 25 hp.
                hp -= 5;
                Instantiate(blood, transform.position, transform.rotation);
                bloodi--;
                bloodf = 200;
            }
            if (bloodi <= 0)
            {
                bloodb = false;
                bloodi = 5;
            }
        }
        if (type == 4)
        {
            // Until starttimer runs out, the treant holds its idle clip. The specialization 1
            // logic checks the same timer before moving it.
            if (starttimer > 0)
            {
                anim.Play("TreantIdle");
                starttimer -= Time.deltaTime * 60;
            }
        }
        // The unit is visible only when the haze reports its spot as seen and it is within 25
        // units horizontally of the camera. The camera point borrows the unit's own y, so height
        // does not count toward the distance.
        bool vis = (Haze.isVisible((Vector2)transform.position) && 
                                 Vector2.Distance((Vector2)transform.position, new Vector2(Camera.main.transform.position.x, transform.position.y)) < 25);
        // Writes the renderer only when the value actually changes.
        if (SR.enabled != vis)
        {
            SR.enabled = vis;
        }
        // Copies the shared text scale and the sound volume from ControlScript each frame. The
        // unit is muted while DNS.down or DNS.dungeon is set.
        if (controller != null && !trader)
        {
            PercentScale = controller.GetComponent<ControlScript>().percent;
            if(thissource!=null)
            {
                if (!DNS.down && !DNS.dungeon)
                {
                    thissource.volume = controller.GetComponent<ControlScript>().sound;
                }
                else
                {
                    thissource.volume = 0;
                }
            }

        }
        // Retried every frame until a hero-tagged object exists, because OnMouseOver reads hero1.
        if (hero1 == null)
        {
            hero1 = GameObject.FindGameObjectWithTag("hero");
        }
        if (specialization == 1)
        {
            // The hostile list is rebuilt from scratch every frame. near is kept across frames and
            // is replaced only when a closer listed enemy appears or a check below clears it.
            enemies.Clear();

            if (ratusha == null)
            {
                ratusha = GameObject.FindGameObjectWithTag("nordratusha");
            }
            // Nord units and buildings count as hostile only while DNS.nordtrust is below 2.
            if (DNS.nordtrust < 2)
            {
                GameObject[] choice = FindGameObjectsByTags(new string[] { "nordaxe", "nordbow" });
                foreach (GameObject cho in choice)
                {
                    // Every nordaxe and nordbow object is read through OrcScript, and only living
                    // ones are listed.
                    if (cho.GetComponent<OrcScript>().hp > 0)
                    {
                        enemies.Add(cho);
                    }
                }
            }
            GameObject[] choice2 = FindGameObjectsByTags(new string[] { "skeleton", "skeletonarcher", "skeletonknight", "reaper"});
            foreach (GameObject cho in choice2)
            {
                if (cho.GetComponent<OrcScript>().hp > 0)
                {
                    enemies.Add(cho);
                }
            }
            GameObject[] animal = FindGameObjectsByTags(new string[] { "animal", "deer", "bear"});
            foreach (GameObject an in animal)
            {
                // Animals join the list only when alive and already flagged fight, so wildlife
                // that is not fighting is left out.
                if (an.GetComponent<AnimalScript>().hp > 0 && an.GetComponent<AnimalScript>().fight)
                {
                    enemies.Add(an);
                }
            }
            GameObject[] nec = FindGameObjectsByTags(new string[] { "necromancer" });
            foreach (GameObject n in nec)
            {
                // Necromancers are targeted only within 15 units, measured as full 2D distance.
                if (n.GetComponent<NecrScript>().hp > 0 && Vector2.Distance((Vector2)transform.position, (Vector2)n.transform.position) < 15)
                {
                    enemies.Add(n);
                }
            }
            if (DNS.nordtrust < 2)
            {
                GameObject[] build = FindGameObjectsByTags(new string[] { "nordratusha", "nordtower", "nordhouse" });
                foreach (GameObject b in build)
                {
                    if (b.GetComponent<BuildingScript>().hp > 0)
                    {
                        enemies.Add(b);
                    }
                }
                // Nord workers are listed whatever their hp. Their hp is checked only later, when
                // deciding whether to stop fighting.
                GameObject[] nord = GameObject.FindGameObjectsWithTag("nord");
                foreach (GameObject no in nord)
                {
                    enemies.Add(no);
                }

            }
            GameObject[] nord1 = FindGameObjectsByTags(new string[] { "elemental" });
            foreach (GameObject no in nord1)
            {
                // Only elementals whose AborigenScript specialization is 2, 3 or 4 are hostile.
                if (no.GetComponent<AborigenScript>().specialization >= 2 && no.GetComponent<AborigenScript>().specialization <= 4)
                {
                    enemies.Add(no);
                }
            }
            // Bandits become targets only while DNS.roguewar is on.
            if (DNS.roguewar == true)
            {

                GameObject[] bandit = GameObject.FindGameObjectsWithTag("bandit");
                foreach (GameObject an in bandit)
                {
                    if (an.GetComponent<BanditScript>().hp > 0)
                    {
                        enemies.Add(an);
                    }
                }
            }


            // Random.Range with ints excludes the maximum, so the seed index is 0 to Count-2, or 0
            // when there is a single enemy. The loop below then moves near to the closest listed
            // enemy regardless.
            if (near == null && enemies.Count != 0)
            {
                near = enemies[UnityEngine.Random.Range(0, enemies.Count - 1)];
            }
            // Keeps near unless a listed enemy is strictly closer, so a tie leaves the current
            // target. Example: at x 0 with near at x 6 and listed enemies at 3 and -2, near
            // becomes the one at 3 first, then the one at -2.
            foreach (GameObject no in enemies)
            {

                if (near != null)
                {
                    if (Vector2.Distance((Vector2)transform.position, (Vector2)no.transform.position) < Vector2.Distance((Vector2)transform.position, (Vector2)near.transform.position))
                    {
                        near = no;
                    }
                }

            }
            if (hp > 0)
            {
                // Treants stand still until their start delay ends. Every other type proceeds at
                // once.
                if (type != 4 || starttimer <= 0)
                {
                    if (animate && type == 1)
                    {
                        anim.Play("Dwarwalk");
                    }
                    if (animate && fight == false && type == 2)
                    {
                        anim.Play("Dwarshootwalk");
                    }
                    if (animate == true && type == 3 && started == false)
                    {
                        anim.Play("SkeletonWalk");
                    }
                    if (animate == true && type == 4)
                    {
                        anim.Play("TreantWalk");
                    }
                    if (near == null && enemies.Count != 0)
                    {
                        near = enemies[UnityEngine.Random.Range(0, enemies.Count - 1)];
                    }
                    // Chase mode applies once left is set, and always for skeletons and
                    // treant-tagged units. Otherwise the unit first walks to the back portal.
                    if (left == true || type == 3 || tag == "treant")
                    {
                        if ((enemies.Count != 0) || near != null)
                        {
                            if (started == false)
                            {
                                // Faces right with no rotation and mirrors with a 180 degree y
                                // turn. Equal x keeps the last facing.
                                if (transform.position.x - near.transform.position.x < 0)
                                {
                                    transform.eulerAngles = new Vector3(0, 0, 0);
                                }
                                if (transform.position.x - near.transform.position.x > 0)
                                {
                                    transform.eulerAngles = new Vector3(0, 180, 0);
                                }

								// The gap is measured horizontally only, because the target point
								// uses this unit's y. Beyond 0.5 the unit walks; at 0.5 or less it
								// stops and sets fight. attackrange is not read in this branch.
								if (Vector2.Distance(new Vector2(transform.position.x, transform.position.y), new Vector2(near.transform.position.x, transform.position.y)) > 0.5f)
                                {
                                    animate = true;
                                    transform.position = Vector2.MoveTowards(transform.position, new Vector2(near.transform.position.x, transform.position.y), speed * Time.deltaTime);

                                }
							if (Vector2.Distance(new Vector2(transform.position.x, transform.position.y), new Vector2(near.transform.position.x, transform.position.y)) <= 0.5f)
                                {
                                    animate = false;
                                    fight = true;
                                }

                            }
                        }
                        else
                        {
                            // With nothing to chase, the sprite is set to def and animate is
                            // cleared. This makes the swap happen only on the first idle frame.
                            if (animate)
                            {
                                if (def != null)
                                {
                                    SR.sprite = def;
                                }
                                animate = false;
                            }
                        }
                    }
                    else
                    {
                        // Units other than skeletons, with left unset, walk to the object tagged
                        // desertportalback. Within 0.25 units horizontally, they jump to the x of
                        // DNS.desertportal and set left, so from the next frame they chase
                        // enemies.
                        if (type != 3)
                        {
                            if (transform.position.x - portal.transform.position.x < 0)
                            {
                                transform.eulerAngles = new Vector3(0, 0, 0);
                            }
                            if (transform.position.x - portal.transform.position.x > 0)
                            {
                                transform.eulerAngles = new Vector3(0, 180, 0);
                            }
                            if (Vector2.Distance(new Vector2(transform.position.x, transform.position.y), new Vector2(portal.transform.position.x, transform.position.y)) > 0.25f)
                            {
                                animate = true;
                                transform.position = Vector2.MoveTowards(transform.position, new Vector2(portal.transform.position.x, transform.position.y), speed * Time.deltaTime);
                            }
                            else
                            {
                                this.transform.position = new Vector3(DNS.desertportal.transform.position.x, transform.position.y, transform.position.z);
                                left = true;
                            }
                        }
                    }
                    // One strike per cooldown: the hit applies only when attackspeed is at or
                    // below zero, and then reloads it.
                    if (fight == true)
                    {
                        if (type == 1 || type == 3)
                        {
                            animate = false;
                            anim.enabled = true;
                            if (type == 1)
                            {
                                anim.Play("Dwarattack");
                            }
                            else
                            {
                                anim.Play("SkeletonFight");
                            }

                            if (attackspeed <= 0)
                            {
                                if (hp > 0)
                                {
                                    thissource.PlayOneShot(attacksound);
                                    // Named buildings skip the OrcScript branch, and those with
                                    // a BuildingScript take building damage. The checks below
                                    // still run for any target that has the matching component or
                                    // tag.
                                    if (near.name != "NordTower" && near.name != "nordhouse" && near.name != "nordratucha" && near.name != "swamphouse" && near.name != "BanditTent(Clone)")
                                    {
                                        if (near.GetComponent<OrcScript>() != null)
                                        {
                                            near.GetComponent<OrcScript>().fight = true;
                                            near.GetComponent<OrcScript>().Damage(5);
                                        }
                                    }
                                    else if (near.GetComponent<BuildingScript>() != null)
                                    {
                                        near.GetComponent<BuildingScript>().hp -= 2;
                                    }
                                    // Necromancer, animal, nord, bandit and Aborigen hits are
                                    // tested separately from the building check. A target carrying
                                    // several of these components or tags is hit by each one that
                                    // matches.
                                    if (near.GetComponent<NecrScript>() != null)
                                    {
                                        near.GetComponent<NecrScript>().fight = true;
                                        near.GetComponent<NecrScript>().Damage(5);
                                    }
                                    if (near.GetComponent<AnimalScript>() != null)
                                    {
                                        near.GetComponent<AnimalScript>().fight = true;
                                        near.GetComponent<AnimalScript>().Damage(8);
                                    }
                                    if (near.tag == "nord")
                                    {
                                        near.GetComponent<NordScript>().work = false;
                                        near.GetComponent<NordScript>().fight = true;
                                        near.GetComponent<NordScript>().hp -= 15;
                                        // Blood for nord and bandit hits spawns under the target
                                        // at a fixed ground height of y -2.052.
                                        Instantiate(blood, new Vector2(near.transform.position.x, -2.052f), transform.rotation);
                                    }
                                    if (near.tag == "bandit")
                                    {
                                        near.GetComponent<BanditScript>().Damage(8);
                                        Instantiate(blood, new Vector2(near.transform.position.x, -2.052f), transform.rotation);
                                    }

                                    if (near.GetComponent<AborigenScript>() != null)
                                    {
                                        near.GetComponent<AborigenScript>().Damage(8);
                                        if (near.tag == "elemental")
                                        {
                                            Instantiate(elemblood, near.transform.position, transform.rotation);
                                        }
                                    }

                                }
                                // Reloaded to 75 even on a frame where hp failed the check. The
                                // next strike waits for an outside reset to zero.
                                attackspeed = 75;
                            }

                        }
                        // Treants use the same target rules with heavier hits and a 200 reload.
                        // They deal 15 to orcs and animals, 10 to necromancers, 25 to nords, 20 to
                        // bandits and Aborigen units, and 5 to buildings.
                        if (type == 4)
                        {
                            animate = false;
                            anim.Play("TreantFight");
                            if (attackspeed <= 0)
                            {
                                if (hp > 0)
                                {
                                    if (near.name != "NordTower" && near.name != "nordhouse" && near.name != "nordratucha" && near.name != "swamphouse" && near.name != "BanditTent(Clone)")
                                    {
                                        if (near.GetComponent<OrcScript>() != null)
                                        {
                                            near.GetComponent<OrcScript>().fight = true;
                                            near.GetComponent<OrcScript>().Damage(15);
                                        }
                                    }
                                    else if (near.GetComponent<BuildingScript>() != null)
                                    {
                                        near.GetComponent<BuildingScript>().hp -= 5;
                                    }
                                    if (near.GetComponent<NecrScript>() != null)
                                    {
                                        near.GetComponent<NecrScript>().fight = true;
                                        near.GetComponent<NecrScript>().Damage(10);
                                    }
                                    if (near.GetComponent<AnimalScript>() != null)
                                    {
                                        near.GetComponent<AnimalScript>().fight = true;
                                        near.GetComponent<AnimalScript>().Damage(15);
                                    }
                                    if (near.tag == "nord")
                                    {
                                        near.GetComponent<NordScript>().work = false;
                                        near.GetComponent<NordScript>().fight = true;
                                        near.GetComponent<NordScript>().hp -= 25;
                                        Instantiate(blood, new Vector2(near.transform.position.x, -2.052f), transform.rotation);
                                    }
                                    if (near.tag == "bandit")
                                    {
                                        near.GetComponent<BanditScript>().Damage(20);
                                        Instantiate(blood, new Vector2(near.transform.position.x, -2.052f), transform.rotation);
                                    }
                                    if (near.GetComponent<AborigenScript>() != null)
                                    {
                                        near.GetComponent<AborigenScript>().Damage(20);
                                        if (near.tag == "elemental")
                                        {
                                            Instantiate(elemblood, near.transform.position, transform.rotation);
                                        }

                                    }
                                }

                                attackspeed = 200;
                            }
                        }
                        // Archers deal no damage here. They spawn the arrow prefab and hand it
                        // this unit as parent and near as aim through ArrowScript.
                        if (type == 2)
                        {
                            animate = false;
                            anim.Play("Dwarshoot");

                            if (attackspeed <= 0)
                            {
                                if (hp > 0)
                                {
                                    thissource.PlayOneShot(attacksound);
                                    GameObject arrow1 = Instantiate(arrow, transform.position, transform.rotation) as GameObject;
                                    arrow1.GetComponent<ArrowScript>().parent = gameObject;
                                    arrow1.GetComponent<ArrowScript>().aim = near;
                                    attackspeed = 100;
                                }
                            }
                        }
                        // These checks end the fight and resume walking once the current target's
                        // hp drops below zero.
                        if (near != null)
                        {
                            if (near.name != "NordTower" && near.name != "nordhouse" && near.name != "nordratucha" && near.name != "swamphouse" && near.name != "BanditTent(Clone)")
                            {
                                if (near.GetComponent<OrcScript>() != null)
                                {
                                    if (near.GetComponent<OrcScript>().hp < 0)
                                    {
                                        fight = false;
                                        animate = true;
                                    }
                                    if (near == null)
                                    {
                                        fight = false;
                                    }
                                }
                            }
                            else if (near.GetComponent<BuildingScript>().hp < 0)
                            {
                                fight = false;
                                animate = true;
                            }
                        }
                        if (near != null)
                        {
                            if (near.tag == "nord")
                            {
                                if (near.GetComponent<NordScript>().hp < 0)
                                {
                                    fight = false;
                                    animate = true;
                                }
                                if (near == null)
                                {
                                    fight = false;
                                }
                            }
                        }
                        if (near != null)
                        {
                            if (near.tag == "bandit")
                            {
                                if (near.GetComponent<BanditScript>().hp < 0)
                                {
                                    fight = false;
                                    animate = true;
                                }
                                if (near == null)
                                {
                                    fight = false;
                                }
                            }
                        }
                        // A dead Aborigen target is also dropped from near and the cooldown is
                        // zeroed, so the next target is struck as soon as fight is set again.
                        if (near != null && near.GetComponent<AborigenScript>() != null)
                        {
                            if (near.GetComponent<AborigenScript>().hp <= 0)
                            {
                                fight = false;
                                animate = true;
                                near = null;
                                attackspeed = 0;
                            }
                            if (near == null)
                            {
                                fight = false;
                            }
                        }

                    }
                }
            }
            // Death path. It runs every frame once hp is at or below zero, after the living block
            // above was skipped.
            if (hp <= 0)
            {
                if (de == false)
                {
                    thissource.PlayOneShot(deathclip);
                    // Counts a nomad kill only when the current target carries Aborigen or
                    // HeroScript. near is the last target this unit chose.
                    if (near != null && (near.GetComponent<Aborigen>() != null || near.GetComponent<HeroScript>() != null))
                    {
                        DNS.nomadkilled++;
                    }
                    de = true;
                }
                if (type == 1)
                {
                    anim.Play("Dwardeath");
                }
                if (type == 2)
                {
                    anim.Play("Dwarshootdeath");
                }
                if (type == 3)
                {
                    anim.Play("SkeletonDeath");
                }
                if (type == 4)
                {
                    anim.Play("TreantDeath");
                }
                death -= Time.deltaTime * 25;
                // Each dying frame, nord units in this frame's enemy list within 15 units
                // horizontally have their fight flag cleared.
                for (int i = 0; i < enemies.Count; i++)
                {
                    if (enemies[i].tag == "nord")
                    {
                        if (Vector2.Distance((Vector2)transform.position, new Vector2(enemies[i].transform.position.x, transform.position.y)) < 15)
                        {
                            enemies[i].GetComponent<NordScript>().fight = false;
                        }
                    }
                }
                // With death at 60 and a drain of 25 per second, this fires about 2.4 seconds
                // after hp ran out.
                if (death <= 0)
                {
                    Destroy(gameObject);
                }
            }
        }
        // Swamp-side routine. The hostile set is living crab, hound and naga units west of x =
        // -400 that have not exited, plus every swamphouse.
        if (specialization == 3)
        {
            enemies.Clear();
            if (ratusha == null)
            {
                ratusha = GameObject.FindGameObjectWithTag("nordratusha");
            }
            GameObject[] choice = FindGameObjectsByTags(new string[] { "crab", "hound", "naga1", "naga2"});
            foreach (GameObject cho in choice)
            {
                if (cho.GetComponent<AborigenScript>().hp > 0)
                {
                    if (cho.transform.position.x < -400 && !cho.GetComponent<AborigenScript>().exit)
                    {
                        enemies.Add(cho);
                    }
                }
            }
            GameObject[] nord = GameObject.FindGameObjectsWithTag("swamphouse");
            foreach (GameObject no in nord)
            {
                enemies.Add(no);
            }
            // Same seeding as in specialization 1: a random start that the nearest-enemy loop
            // below corrects.
            if (enemies.Count != 0 && near == null)
            {
                near = enemies[UnityEngine.Random.Range(0, enemies.Count - 1)];
            }

            // Patrol runs only with no target and no fight. It needs the first and second markers
            // from Start.
            if (!fight && near == null)
            {
                // On arriving at second (within 0.1 horizontally), the unit pauses while waiting
                // drains, then sets left so it heads back to first.
                if (Vector2.Distance((Vector2)transform.position, new Vector2(second.transform.position.x, transform.position.y)) <= 0.1f)
                {
                    animate = false;
                    waiting -= Time.deltaTime * 60;
                    if (waiting <= 0)
                    {
                        left = true;
                        waiting = 150;
                    }
                }
                // Mirror of the check above: at first, after the pause, left is cleared so the
                // unit walks to second.
                if (Vector2.Distance((Vector2)transform.position, new Vector2(first.transform.position.x, transform.position.y)) <= 0.1f)
                {
                    animate = false;
                    waiting -= Time.deltaTime * 60;
                    if (waiting <= 0)
                    {
                        left = false;
                        waiting = 150;
                    }
                }
                if (left == true)
                {
                    if (Vector2.Distance((Vector2)transform.position, new Vector2(first.transform.position.x, transform.position.y)) > 0.1f)
                    {
                        animate = true;
                    }
                    // This MoveTowards aims at the marker's full position, including y, unlike the
                    // chase code, which keeps this unit's height.
                    transform.position = Vector3.MoveTowards(transform.position, first.transform.position, speed * Time.deltaTime);
                    if (transform.position.x - first.transform.position.x < 0)
                    {
                        transform.eulerAngles = new Vector3(0, 0, 0);
                    }
                    if (transform.position.x - first.transform.position.x > 0)
                    {
                        transform.eulerAngles = new Vector3(0, 180, 0);
                    }
                }
                if (left == false)
                {
                    if (Vector2.Distance((Vector2)transform.position, new Vector2(second.transform.position.x, transform.position.y)) > 0.1f)
                    {
                        animate = true;
                    }
                    transform.position = Vector3.MoveTowards(transform.position, second.transform.position, speed * Time.deltaTime);
                    if (transform.position.x - second.transform.position.x < 0)
                    {
                        transform.eulerAngles = new Vector3(0, 0, 0);
                    }
                    if (transform.position.x - second.transform.position.x > 0)
                    {
                        transform.eulerAngles = new Vector3(0, 180, 0);
                    }
                }
                // When fully idle, the Animator is switched off and the static def sprite is
                // shown.
                if (animate == false && near == null && fight == false)
                {
                    anim.enabled = false;
                    SR.sprite = def;
                }
                else
                {
                    anim.enabled = true;
                    if (animate && type == 1)
                    {
                        anim.Play("Dwarwalk");
                    }
                    if (animate && type == 2)
                    {
                        anim.Play("Dwarshootwalk");
                    }
                    if (animate == true && type == 3 && started == false)
                    {
                        anim.Play("SkeletonWalk");
                    }
                    if (animate == true && type == 4)
                    {
                        anim.Play("TreantWalk");
                    }
                }

            }


            // Same strictly-closer scan as in specialization 1, so ties keep the current target.
            if (enemies.Count != 0)
            {
                foreach (GameObject no in enemies)
                {

                    if (near != null)
                    {
                        if (Vector2.Distance((Vector2)transform.position, (Vector2)no.transform.position) < Vector2.Distance((Vector2)transform.position, (Vector2)near.transform.position))
                        {
                            near = no;
                        }
                    }

                }
            }
            // While alive, the Animator is re-enabled every frame, and the walk clip for this type
            // plays when animate is set.
            if (hp > 0)
            {
                anim.enabled = true;
                if (animate && type == 1)
                {
                    anim.Play("Dwarwalk");
                }
                if (animate && type == 2)
                {
                    anim.Play("Dwarshootwalk");
                }
                if (animate == true && type == 3 && started == false)
                {
                    anim.Play("SkeletonWalk");
                }
                if (animate == true && type == 4)
                {
                    anim.Play("TreantWalk");
                }

                if (near != null && started == false)
                {
                    if (transform.position.x - near.transform.position.x < 0)
                    {
                        transform.eulerAngles = new Vector3(0, 0, 0);
                    }
                    if (transform.position.x - near.transform.position.x > 0)
                    {
                        transform.eulerAngles = new Vector3(0, 180, 0);
                    }
                    // The chase uses attackrange on the horizontal gap: a type 1 unit closes to
                    // 0.5 units and other types stop at 4. Moving out of range clears fight again.
                    if (Vector2.Distance(new Vector2(transform.position.x, transform.position.y), new Vector2(near.transform.position.x, transform.position.y)) > attackrange)
                    {
                        fight = false;
                        animate = true;
                        transform.position = Vector2.MoveTowards(transform.position, new Vector2(near.transform.position.x, transform.position.y), speed * Time.deltaTime);

                    }
                    if (Vector2.Distance(new Vector2(transform.position.x, transform.position.y), new Vector2(near.transform.position.x, transform.position.y)) <= attackrange)
                    {
                        animate = false;
                        fight = true;
                    }
                }

                if (fight == true)
                {
                    // A dead Aborigen target is dropped and the cooldown zeroed, so the next
                    // target is hit without waiting for a reset.
                    if (near != null && near.GetComponent<AborigenScript>() != null)
                    {
                        if (near.GetComponent<AborigenScript>().hp <= 0)
                        {
                            fight = false;
                            near = null;
                            animate = true;
                            attackspeed = 0;
                        }
                        if (near == null)
                        {
                            fight = false;
                        }
                    }

                    if (type == 1 || type == 3)
                    {
                        animate = false;
                        anim.enabled = true;
                        if (type != 3 && type != 4)
                        {
                            anim.Play("Dwarattack");
                        }
                        if (type == 3)
                        {
                            anim.Play("SkeletonFight");
                        }
                        if (attackspeed <= 0)
                        {

                            thissource.PlayOneShot(attacksound);
                            if (near != null)
                            {
                                // Aborigen targets lose 10 hp directly rather than through Damage,
                                // with blood at ground height. Swamphouses take 5 building damage.
                                if (near.GetComponent<AborigenScript>() != null)
                                {
                                    near.GetComponent<AborigenScript>().hp -= 10;
                                    Instantiate(blood, new Vector2(near.transform.position.x, -2.052f), transform.rotation);
                                }
                                else if (near.tag == "swamphouse")
                                {
                                    near.GetComponent<BuildingScript>().hp -= 5;
                                }
                            }
                            attackspeed = 75;

                        }
                        if (near != null)
                        {
                            if (near.GetComponent<AborigenScript>() != null)
                            {
                                if (near.GetComponent<AborigenScript>().hp < 0)
                                {
                                    fight = false;
                                    animate = true;
                                }
                                if (near == null)
                                {
                                    fight = false;
                                }
                            }
                            else if (near.GetComponent<BuildingScript>().hp < 0)
                            {
                                fight = false;
                                animate = true;
                            }
                        }
                    }
                    // Treants hit Aborigen units for 25 and swamphouses for 10, then reload to
                    // 200.
                    if (type == 4 && near != null)
                    {

                        animate = false;
                        if (type == 4)
                        {
                            anim.Play("TreantFight");
                        }
                        if (attackspeed <= 0)
                        {
                            if (near.GetComponent<AborigenScript>() != null)
                            {
                                near.GetComponent<AborigenScript>().hp -= 25;
                                Instantiate(blood, new Vector2(near.transform.position.x, -2.052f), transform.rotation);
                            }
                            else if (near.tag == "swamphouse")
                            {
                                near.GetComponent<BuildingScript>().hp -= 10;
                            }
                            attackspeed = 200;

                        }
                        if (near.GetComponent<AborigenScript>() != null)
                        {
                            if (near.GetComponent<AborigenScript>().hp < 0)
                            {
                                fight = false;
                                animate = true;
                            }
                            if (near == null)
                            {
                                fight = false;
                            }
                        }
                        else if (near.GetComponent<BuildingScript>().hp < 0)
                        {
                            fight = false;
                            animate = true;
                        }
                    }
                    // Archers fire on cooldown like in specialization 1. Arrows carry this unit
                    // and near through ArrowScript.
                    if (type == 2)
                    {
                        anim.Play("Dwarshoot");
                        animate = false;
                        if (attackspeed <= 0)
                        {
                            if (hp > 0)
                            {
                                thissource.PlayOneShot(attacksound);
                                GameObject arrow1 = Instantiate(arrow, transform.position, transform.rotation) as GameObject;
                                arrow1.GetComponent<ArrowScript>().parent = gameObject;
                                arrow1.GetComponent<ArrowScript>().aim = near;
                                attackspeed = 100;
                            }
                        }
                        if (near != null)
                        {
                            if (near.GetComponent<AborigenScript>() != null)
                            {
                                if (near.GetComponent<AborigenScript>().hp < 0)
                                {
                                    fight = false;
                                    animate = true;
                                }
                                if (near == null)
                                {
                                    fight = false;
                                }
                            }
                            else if (near.GetComponent<BuildingScript>().hp < 0)
                            {
                                fight = false;
                                animate = true;
                            }
                        }
                    }
                }
            }
            // In this branch, death plays Dwardeath for every type except 2, which plays
            // Dwarshootdeath. No kill is counted.
            if (hp <= 0)
            {
                if (de == false)
                {
                    thissource.PlayOneShot(deathclip);
                    de = true;
                }
                if (type != 2)
                {
                    anim.Play("Dwardeath");
                }
                else
                {
                    anim.Play("Dwarshootdeath");
                }
                death -= Time.deltaTime * 25;
                if (death <= 0)
                {
                    Destroy(gameObject);
                }
            }

        }
    }

    /// <summary>
    /// Hover targeting for specialization 2 units. Unity calls this every frame the cursor is over
    /// the collider, so GetMouseButtonDown(1) catches the right-click frame.
    /// </summary>
    void OnMouseOver()
    {
        if (specialization == 2)
        {
            if (hero1 != null && hero1.GetComponent<HeroScript>().chosen)
            {
                shown = true;

                if (Input.GetMouseButtonDown(1))
                {
                    hero1.GetComponent<HeroScript>().walk = false;
                    hero1.GetComponent<HeroScript>().fight = true;
                    hero1.GetComponent<HeroScript>().enemy = gameObject;
                }
            }
            // With fewer than two soldiers chosen, only DNS.soldier is used, and only while
            // DNS.soldchoose is set. Otherwise every chosen soldier gets the order. Hover alone
            // sets fightwalk; a right-click also sets fight and makes this unit their near.
            if (DNS.soldierschosen.Count < 2)
            {
                if (DNS.soldier != null)
                {
                    if (DNS.soldchoose)
                    {
                        DNS.soldier.GetComponent<SoldierScript>().fightwalk = true;
                        if (Input.GetMouseButtonDown(1))
                        {
                            DNS.soldier.GetComponent<SoldierScript>().fight = true;
                            DNS.soldier.GetComponent<SoldierScript>().near = gameObject;
                        }
                    }
                }
            }
            else
            {
                foreach (GameObject s in DNS.soldierschosen)
                {
                    s.GetComponent<SoldierScript>().fightwalk = true;
                    if (Input.GetMouseButtonDown(1))
                    {
                        s.GetComponent<SoldierScript>().fight = true;
                        s.GetComponent<SoldierScript>().near = gameObject;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Hides the sword cursor. Soldier fightwalk flags set during hover are left unchanged.
    /// </summary>
    void OnMouseExit()
    {
        shown = false;
    }

    /// <summary>
    /// While a specialization 2 unit is hovered, draws a 50 by 50 pixel sword at the mouse x. Its y
    /// is the unit's screen y plus Perc(50), which is half the shorter screen side at scale 100.
    /// screenPos is recomputed on every GUI event, and GUI.depth 2 places the sword behind GUI with
    /// lower depth.
    /// </summary>
    void OnGUI()
    {
        screenPos = Camera.main.WorldToScreenPoint(transform.position);
        GUI.depth = 2;
        if (specialization == 2 && shown == true)
        {
            GUI.DrawTexture(new Rect(Input.mousePosition.x, screenPos.y + Perc(50), 50, 50), sword);
        }
    }
    #region IDamagable implementation
    /// <summary>
    /// Subtracts with no clamp or death handling. Update notices hp &lt;= 0 on its next run and
    /// starts the death path.
    /// </summary>
    public void Damage(int damage)
    {
        this.hp -= damage;
    }
    #endregion
    /// <summary>
    /// Re-arms the attack. The strike blocks in Update fire on the next frame where fight is set
    /// and attackspeed is zero.
    /// </summary>
    public void AttackspeedSwitcher()
    {
        attackspeed = 0;
    }
}
