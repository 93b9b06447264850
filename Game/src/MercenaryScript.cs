/*
 * Drives one hireable fighter unit. Before DNS.payed is set, it paces between two checkpoint
 * objects made in Start. Once hired, it can be selected, sent to a right-clicked point and set to
 * fight. Each Update rebuilds the list of hostile objects from many tags, keeps the nearest as
 * near, closes in along x and strikes when attackspeed is at or below 0; it then drops dead
 * targets and, outside mode 1, walks back to defpos when nothing is within 20. Selection comes
 * from a click in OnMouseOver, from a held left button while the OnGUI drag box holds the unit, or
 * from the group pick on a second click. OnGUI also computes screenPos, which Update and Damage
 * use for popups, and draws the health bar and, for a single selection, the command panel that
 * sets mode on every chosen unit. Start must run before the first Update, since DNS, SR, anim,
 * thissource and flagg are only assigned there.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Unity calls Start once before the first Update, Update every frame, OnGUI for each GUI event,
/// and OnMouseOver and OnMouseExit only while the object has a collider under the pointer. DNS, the
/// DayNightScript on the main camera, holds the shared game flags read throughout.
/// </summary>
public class MercenaryScript : MonoBehaviour
{

    /// <summary>
    /// Set to true on each frame the engage check fires. It is cleared while the unit is chosen,
    /// and whenever the unit heads back to defpos after a kill.
    /// </summary>
    public bool triggered;
    /// <summary>
    /// Rest position: after a kill with no enemy within 20, the unit walks here. While it is idle
    /// and not walking, this is overwritten with the current position.
    /// </summary>
    public Vector3 defpos;
    /// <summary>
    /// Facing applied when the unit comes to rest; the idle block writes it into
    /// transform.eulerAngles whenever defpos is refreshed.
    /// </summary>
    public Vector3 defrot;
    /// <summary>
    /// Full damage is passed to each target script's Damage on a strike. Building targets instead
    /// lose a random amount from 1 up to damage / 2 - 1.
    /// </summary>
    public int damage;
    /// <summary>
    /// Start copies this into maxhp, so it must be set in the Inspector. A zero here leaves maxhp
    /// 0, and the hp / maxhp ratios in the bar code then give NaN.
    /// </summary>
    public float hp;
    public float maxhp;
    public Vector3 walkpoint;
    public Vector3 screenPos;
    /// <summary>
    /// Strike cooldown: a strike lands only while this is at or below 0, and the strike then sets
    /// it to maxattackspeed. Nothing in this class counts it down.
    /// </summary>
    public float attackspeed;
    public float deathtimer;
    public float hpregen;
    /// <summary>
    /// Movement in world units per second. Start sets 0.75, so the 4.5-unit pace between
    /// checkpoints takes 6 seconds.
    /// </summary>
    public float speed;
    /// <summary>
    /// Pause counter shared by both checkpoints. Update counts it down 60 per second, but only
    /// while the unit stands at one of them.
    /// </summary>
    public float waiting;
    public float maxattackspeed;
    /// <summary>
    /// Compared only with the x distance to near. At or below it, the unit stops and strikes; above
    /// it, the unit keeps moving toward the target.
    /// </summary>
    public float attackrange;
    //rates n fluency.
    public float HealthBarLength;
    public float MaxHealthBarLength;
    /// <summary>
    /// Set once the unit has played the battle cry. Nothing in this class clears it, so each unit
    /// announces at most once in its lifetime.
    /// </summary>
    [Tooltip("Announced something. don't touch")]
    public bool announcecheck;
    /// <summary>
    /// Read only by the panel check in OnGUI, where it lets the panel show even when several units
    /// are chosen; this class does not set it.
    /// </summary>
    [Tooltip("Is char chosen by mass selection")]
    public bool masschosen;
    /// <summary>
    /// True while the unit is selected: it then takes right-click orders, shows the flag and uses
    /// the chosenone material. It is cleared whenever DNS.payed or DNS.soldchoose is false.
    /// </summary>
    [Tooltip("Is char chosen by player")]
    public bool chosen;
    /// <summary>
    /// Rewritten on GUI events by the drag-box test in OnGUI; Update turns it into a selection
    /// while the left button is held.
    /// </summary>
    [Tooltip("Choosed status")]
    public bool choosed;
    /// <summary>
    /// Set by OnMouseOver and cleared by OnMouseExit. It picks the shownone material, shows the
    /// world health bar and blocks the deselect click.
    /// </summary>
    [Tooltip("Shown status")]
    public bool shown;
    public bool death;
    /// <summary>
    /// True while engaged with near. It turns off in the same frame near becomes null, and it
    /// forces fightwalk off.
    /// </summary>
    public bool fight;
    /// <summary>
    /// True while heading to walkpoint. It blocks the engage check and is cleared on arrival within
    /// 0.25 on x, or when a fight starts.
    /// </summary>
    public bool walk;
    //change and walking status
    public bool animate;
    /// <summary>
    /// A right-click while this is true leaves walkpoint and fight unchanged and only clears this
    /// flag. This class only ever clears it.
    /// </summary>
    public bool fightwalk;
    public bool workbool;
    public Texture2D healthbar;
    public Texture2D healthbarframe;
    public Texture2D fon;
    public Texture2D armort;
    public Texture2D damaget;
    public Texture2D hpt;
    public Texture2D mant1;
    public Texture2D smallt;
    public Texture2D patrult;
    public Texture2D defendt;
    public Texture2D defchooset;
    public Texture2D autotexture;
    public Texture2D helmslot;
    public Texture2D swordslot;
    public Texture2D armorslot;
    public Texture2D ringslot;
    public Texture2D healthinvbar;
    //all textures.
    public Sprite def;
    /// <summary>
    /// Found by the AS tag in Update. Its AudioSource, not thissource, plays the battle cry.
    /// </summary>
    public GameObject announcesound;
    /// <summary>
    /// Found by the Control tag; its ControlScript supplies the percent scale and the sound volume
    /// each frame.
    /// </summary>
    public GameObject controller;
    /// <summary>
    /// Marker built from flaggprefab in Start. It sits at the walk target or at the fight target's
    /// x, and its sprite shows only while the unit is chosen.
    /// </summary>
    [Tooltip("Flag")]
    public GameObject flagg;
    public GameObject flaggprefab;
    public GameObject healing;
    /// <summary>
    /// Cleared and refilled every Update. Only entries with hp above 0 are added, so dead targets
    /// fall out by the next frame.
    /// </summary>
    public List<GameObject> enemies;
    /// <summary>
    /// The part of enemies within 20. When it is empty after a kill outside mode 1, the unit stops
    /// fighting and walks back to defpos.
    /// </summary>
    public List<GameObject> closeenemies;
    //lists
    public bool left;
    public bool one_click;
    /// <summary>
    /// Countdown for the one_click window. It is set to 6 on each selection and back to 6 when it
    /// expires.
    /// </summary>
    public float delay;
    /// <summary>
    /// first and second are created in Start and only steer the pacing before hire.
    /// </summary>
    [Tooltip("Walk checkpoints")]
    public GameObject first;
    public GameObject second;
    /// <summary>
    /// Current target. The search keeps it unless a listed enemy is closer, and the kill checks
    /// further down set it to null.
    /// </summary>
    public GameObject near;
    /// <summary>
    /// Spawned on each strike at the target's x and at a fixed y of -2.052.
    /// </summary>
    public GameObject blood;
    public GameObject elemblood;
    /// <summary>
    /// Reassigned in Start from this object's AudioSource, so any Inspector value is replaced.
    /// </summary>
    public AudioSource thissource;
    public AudioClip healsound;
    public AudioClip attacksound;
    public AudioClip attacka;
    public AudioClip attackar;
    /// <summary>
    /// ms1 to ms4 are the selection and order replies for most languages. rms1 to rms4 replace them
    /// when Locale.Language is Russian or Ukrainian.
    /// </summary>
    public AudioClip ms1;
    public AudioClip ms2;
    public AudioClip ms3;
    public AudioClip ms4;
    public AudioClip rms1;
    public AudioClip rms2;
    public AudioClip rms3;
    public AudioClip rms4;
    /// <summary>
    /// chosenone marks a selected hired unit, shownone a hovered one, and damagedmat flashes during
    /// the hit blink; defaultone is used otherwise.
    /// </summary>
    public Material chosenone;
    public Material defaultone;
    public Material shownone;
    public Material damagedmat;
    public Animator anim;
    //materials and animation!!!
    public SpriteRenderer SR;
    public DayNightScript DNS;
    public GUISkin main;
    /// <summary>
    /// Set by Damage. Update runs the blink while it is true and clears it when damagetimer reaches
    /// 0.
    /// </summary>
    private bool damaged;
    /// <summary>
    /// Blink countdown, set to 10 by Damage. While damaged is false, Update leaves it untouched.
    /// </summary>
    private float damagetimer;

    /// <summary>
    /// Static, so one value serves every instance and Perc. Each Update copies
    /// ControlScript.percent into it once the controller is found.
    /// </summary>
    public static float PercentScale = 100;

    /// <summary>
    /// The result is the tag groups joined in the order given; a tag listed twice adds its objects
    /// twice.
    /// </summary>
    public static GameObject[] FindGameObjectsByTags(string[] tags)
    {
        // Each tag is looked up with its own FindGameObjectsWithTag call. An empty tags array
        // gives an empty result, and Unity throws if a tag is not defined in the project.
        List<GameObject> objectsWithTags = new List<GameObject>();
        foreach (string tag in tags)
        {
            objectsWithTags.AddRange(GameObject.FindGameObjectsWithTag(tag));
        }
        return objectsWithTags.ToArray();
    }

    public static float Perc(float rate)
    {
        // Perc scales by the shorter screen side, so layouts keep their shape in portrait and
        // landscape. For example, at 1920x1080 with PercentScale 100, one unit is 10.8 px and
        // Perc(3.7f) is about 40 px.
        float timer = (Screen.height > Screen.width) ? Screen.width : Screen.height;

        float PercTimer = timer / 100.0f;

        // PercentScale 100 leaves the value as is; at 50 the same rate gives half, so Perc(3.7f)
        // at 1920x1080 drops to about 20 px.
        return (PercTimer * rate) * (PercentScale / 100.0f);

    }

    // Use this for initialization
    void Start()
    {
        // Start replaces the Inspector values of speed, mode, maxattackspeed and deathtimer.
        speed = 0.75f;
        mode = 2;
        // With maxattackspeed 90, each strike puts 90 into attackspeed.
        maxattackspeed = 90;
        deathtimer = 150;
        // The int overload of Random.Range gives 0 to 299 here, so at 60 per second the first
        // pause at a checkpoint lasts up to about 5 seconds.
        waiting = UnityEngine.Random.Range(0, 300);
        // maxhp is taken from the hp set in the Inspector, so hp must be set before play.
        maxhp = hp;
        // The pacing checkpoints are plain empty objects: first at the spawn point and second 4.5
        // units to its left, both at depth 2.
        first = new GameObject();
        // Each unit's checkpoints are named after it, so a unit named Mercenary gets
        // FirstMercenary and SecondMercenary.
        first.name = "First" + name;
        second = new GameObject();
        second.name = "Second" + name;

        first.transform.position = new Vector3(transform.position.x, transform.position.y, 2);
        second.transform.position = new Vector3(transform.position.x - 4.5f, transform.position.y, 2);
        // The flag starts far outside the play area and is moved in only when a target or walk
        // point exists.
        flagg = Instantiate(flaggprefab, new Vector3(-100, 150, 9), transform.rotation) as GameObject;
        // These four lookups are the only place these references are set. The object needs an
        // AudioSource, an Animator and a SpriteRenderer, and the main camera needs a
        // DayNightScript, for Update to run.
        thissource = GetComponent<AudioSource>();
        anim = GetComponent<Animator>();
        SR = GetComponent<SpriteRenderer>();
        DNS = Camera.main.GetComponent<DayNightScript>();

    }

    // Update is called once per frame
    void Update()
    {
        // The Control and AS objects are searched by tag every frame until found, so they may
        // appear after this unit spawns.
        if (controller == null)
        {
            controller = GameObject.FindGameObjectWithTag("Control");
        }
        if (announcesound == null)
        {
            announcesound = GameObject.FindGameObjectWithTag("AS");
        }
        if (damaged)
        {
            damagetimer -= Time.deltaTime * 20;
            // damagetimer starts at 10 and drops by 20 per second, so the blink lasts about half a
            // second: while the remainder is above 5 (roughly the first 0.25 s) the damaged
            // material shows, then the default one for the rest.
            if ((damagetimer % 10) > 5) { SR.material = damagedmat; }
            else { SR.material = defaultone; }
            if (damagetimer <= 0)
            {
                damagetimer = 10;
                damaged = false;
                // After the blink, the material returns to chosenone if the unit is selected,
                // otherwise to defaultone.
                if (!chosen) { SR.material = defaultone; }
                else { SR.material = chosenone; }
            }
        }
        if (one_click)
        {
            // delay counts down 15 per second from 6, so a fresh click stays marked as one_click
            // for about 0.4 s. The deselect check further down relies on this window to ignore the
            // click that just selected the unit.
            delay -= Time.deltaTime * 15;
            if (delay <= 0)
            {
                one_click = false;
                delay = 6;
            }
        }
        if (controller != null)
        {
            // ControlScript.percent feeds the static PercentScale, so every instance writes the
            // same value each frame.
            PercentScale = controller.GetComponent<ControlScript>().percent;

            // Sound follows the global volume at 70 percent, and is muted while DNS.down or
            // DNS.dungeon is on.
            if (thissource.volume != controller.GetComponent<ControlScript>().sound && DNS.down == false && DNS.dungeon == false)
            {
                thissource.volume = controller.GetComponent<ControlScript>().sound * 0.7f;
            }
            // This mute check runs after the volume update, so in these states the volume ends the
            // frame at 0.
            if (DNS.down == true || DNS.dungeon == true)
            {
                thissource.volume = 0;
            }
        }
        // A unit that is not yet hired cannot stay selected.
        if (chosen && DNS.payed == false) { chosen = false; }
        // Clamping keeps HealthBarLength from exceeding MaxHealthBarLength.
        if (hp > maxhp) { hp = maxhp; }
        // The bar length is the hp percentage times a zoom factor: orthographicSize 5.6 gives a
        // factor of 1 and 2.8 gives 1.5. So 50 of 100 hp at size 5.6 gives a length of 50.
        HealthBarLength = (hp / maxhp * 100f) * (2 - (Camera.main.GetComponent<Camera>().orthographicSize / 5.6f));
        // The frame length uses the same zoom factor at 100 percent, so at full hp the bar matches
        // the frame.
        MaxHealthBarLength = 100f * (2 - (Camera.main.GetComponent<Camera>().orthographicSize / 5.6f));
        // The position goes to Haze every frame, whether or not the unit is hired.
        Haze.AddVisited(transform.position);
        Haze.AddConrolled(transform.position);
        // fightwalk cannot outlive a fight, so any later right-click moves walkpoint again.
        if (fight == false) { fightwalk = false; }

        // GetMouseButton is true every frame the left button is held, so a drag box selects each
        // unit it covers once that unit's choosed turns true.
        if (Input.GetMouseButton(0))
        {
            // choosed comes from the drag-box test in the previous OnGUI pass. This path does not
            // check DNS.payed; before hire, the check near the top of Update clears chosen again
            // on the next frame.
            if (choosed && DNS.building == false && DNS.killing == false && !death)
            {
                // The click selection in OnMouseOver uses this same stargui and tutor gate.
                if (DNS.stargui > 26 || (DNS.stargui == 17 && DNS.people[0] == gameObject) || (DNS.tutor == 3 && DNS.stargui == 8))
                {
                    GameObject[] taken = GameObject.FindGameObjectsWithTag("man");
                    GameObject[] takenw = GameObject.FindGameObjectsWithTag("woman");

                    // Every man- or woman-tagged object whose Aborigen child field is 0 loses
                    // chosen. Each such object must carry an Aborigen component, since it is read
                    // without a check.
                    foreach (GameObject g in takenw)
                    {
                        if (g.GetComponent<Aborigen>().child == 0)
                            g.GetComponent<Aborigen>().chosen = false;
                    }
                    if (taken != null)
                    {
                        foreach (GameObject g in taken)
                        {
                            if (g != null && g.GetComponent<Aborigen>().child == 0)
                                g.GetComponent<Aborigen>().chosen = false;
                        }
                    }
                    // Selecting this unit closes the other DNS menus and leaves the build, plant
                    // and pause modes.
                    DNS.buildmenu = false;
                    DNS.addmenu = false;
                    DNS.mapmenu = false;
                    DNS.wagons = false;
                    DNS.settlegrade = false;
                    DNS.choosemenu = false;
                    DNS.relmenu = false;
                    DNS.building = false;
                    DNS.planting = false;
                    DNS.paused = false;
                    DNS.open4 = false;
                    // soldchoose and soldier point the selection state in DNS at this unit.
                    DNS.soldchoose = true;
                    DNS.soldier = gameObject;
                    chosen = true;
                    one_click = true;
                    delay = 6;
                    // Each entry in DNS.people must carry an Aborigen component.
                    foreach (GameObject g in DNS.people)
                    {
                        Aborigen ab = g.GetComponent<Aborigen>();
                        ab.defchoose = false;
                    }

                    // The int overload excludes 5, so u is 1 to 4, one value per voice clip.
                    int u = UnityEngine.Random.Range(1, 5);
                    thissource.Stop();
                    // Any other Locale.Language value uses the ms clips.
                    if (Locale.Language == "Russian" || Locale.Language == "Ukrainian")
                    {
                        if (u == 1) { thissource.PlayOneShot(rms1); }
                        if (u == 2) { thissource.PlayOneShot(rms2); }
                        if (u == 3) { thissource.PlayOneShot(rms3); }
                        if (u == 4) { thissource.PlayOneShot(rms4); }
                    }
                    else
                    {
                        if (u == 1) { thissource.PlayOneShot(ms1); }
                        if (u == 2) { thissource.PlayOneShot(ms2); }
                        if (u == 3) { thissource.PlayOneShot(ms3); }
                        if (u == 4) { thissource.PlayOneShot(ms4); }
                    }
                }
            }

        }

        // Before hiring, the unit paces between its two checkpoints, turning to face the way it
        // moves.
        if (DNS.payed == false)
        {
            if (left)
            {
                // While heading to first, animate turns on once the unit is more than 0.05 from
                // second. The arrival checks below turn it off at either end.
                if (Vector2.Distance(transform.position, second.transform.position) > 0.05f)
                {
                    animate = true;
                }
                transform.position = Vector3.MoveTowards(transform.position, first.transform.position,
               speed * Time.deltaTime);
                // Facing: y rotation 0 while the target lies to the right, 180 while it lies to
                // the left, and unchanged when x is equal.
                if (transform.position.x - first.transform.position.x < 0)
                {
                    transform.eulerAngles = new Vector3(0, 0, 0);
                }
                if (transform.position.x - first.transform.position.x > 0)
                {
                    transform.eulerAngles = new Vector3(0, 180, 0);
                }
            }
            if (!left)
            {
                if (Vector2.Distance(transform.position, first.transform.position) > 0.05f)
                {
                    animate = true;
                }
                transform.position = Vector3.MoveTowards(transform.position, second.transform.position,
               speed * Time.deltaTime);
                if (transform.position.x - second.transform.position.x < 0)
                {
                    transform.eulerAngles = new Vector3(0, 0, 0);
                }
                if (transform.position.x - second.transform.position.x > 0)
                {
                    transform.eulerAngles = new Vector3(0, 180, 0);
                }
            }

            // Arrival counts within 0.1 of a checkpoint. MoveTowards stops exactly on its target,
            // so the unit then stays there until waiting runs out.
            if (Vector2.Distance(transform.position, second.transform.position) < 0.1f)
            {
                animate = false;
                // waiting counts down 60 per second, so a new wait of 50 to 150 holds the unit at
                // a checkpoint for about 0.8 to 2.5 seconds.
                waiting -= Time.deltaTime * 60;
                if (waiting <= 0)
                {
                    // On ints, Random.Range excludes the upper bound, so Range(1, 2) always
                    // returns 1 and the walker always turns back once its wait runs out.
                    if (UnityEngine.Random.Range(1, 2) == 1)
                    {
                        left = true;
                    }
                    // The float overload includes both ends, so the next wait is 50 to 150.
                    waiting = UnityEngine.Random.Range(50f, 150f);
                }
            }
            // The same for first: once waiting runs out, left becomes false and the unit heads
            // back toward second.
            if (Vector2.Distance(transform.position, first.transform.position) < 0.1f)
            {
                animate = false;
                waiting -= Time.deltaTime * 60;
                if (waiting <= 0)
                {
                    if (UnityEngine.Random.Range(1, 2) == 1)
                    {
                        left = false;
                    }
                    waiting = UnityEngine.Random.Range(50f, 150f);
                }
            }
        }
        // The lists are rebuilt each frame. Elementals are always counted, even before hiring, but
        // the other hostiles only once the unit is hired.
        enemies.Clear();
        closeenemies.Clear();
        // Each elemental-tagged object must carry an AborigenScript, since its hp is read without
        // a check.
        GameObject[] emembers = FindGameObjectsByTags(new[] { "elemental" });
        foreach (GameObject e in emembers)
        {
            if (e != null && e.GetComponent<AborigenScript>().hp > 0 && Haze.isVisible(e.transform.position))
                enemies.Add(e);
        }
        if (DNS.payed)
        {
            // Only these tag groups and the Nord units below are limited to 20 at this stage. The
            // other groups pass on hp and visibility alone and are cut to 20 only in closeenemies.
            GameObject[] members = FindGameObjectsByTags(new[] { "enemy", "skeleton", "skeletonarcher", "skeletonknight", "reaper" });

            // Objects with these tags but no OrcScript are skipped rather than read.
            foreach (GameObject e in members)
            {
                if (e.GetComponent<OrcScript>() != null && e.GetComponent<OrcScript>().hp > 0 && Haze.isVisible(e.transform.position) && Vector2.Distance(transform.position, e.transform.position) < 20)
                    enemies.Add(e);
            }
            // Nord units and buildings count as hostile only while nordtrust is below 2.
            if (DNS.nordtrust < 2)
            {
                GameObject[] nmembers = FindGameObjectsByTags(new[] { "nordaxe", "nordbow" });

                foreach (GameObject e in nmembers)
                {
                    if (e.GetComponent<OrcScript>() != null && e.GetComponent<OrcScript>().hp > 0 && Haze.isVisible(e.transform.position) && Vector2.Distance(transform.position, e.transform.position) < 20)
                        enemies.Add(e);
                }
            }
            // Refugees count only while the fight flag of their TravelerScript is true.
            GameObject[] istmembers = FindGameObjectsByTags(new[] { "refugee1", "refugee2", "refugee3" });
            foreach (GameObject e in istmembers)
            {
                if (e.GetComponent<TravelerScript>() != null && e.GetComponent<TravelerScript>().hp > 0 && e.GetComponent<TravelerScript>().fight && Haze.isVisible(e.transform.position))
                    enemies.Add(e);
            }
            GameObject[] nordsa = GameObject.FindGameObjectsWithTag("nord");
            foreach (GameObject e in nordsa)
            {
                if (e != null && e.GetComponent<NordScript>() != null && e.GetComponent<NordScript>().hp > 0 && Haze.isVisible(e.transform.position))
                    enemies.Add(e);
            }
            GameObject[] necrs = GameObject.FindGameObjectsWithTag("necromancer");
            foreach (GameObject e in necrs)
            {
                if (e != null && e.GetComponent<NecrScript>() != null && e.GetComponent<NecrScript>().hp > 0 && Haze.isVisible(e.transform.position))
                    enemies.Add(e);
            }
            // Angry desert units need a DesertScript. They are hostile only while DNS.trust is
            // below 0 or DNS.dtravelfighting is set.
            if (DNS.trust < 0 || DNS.dtravelfighting == true)
            {
                GameObject[] dh = GameObject.FindGameObjectsWithTag("desertangry");
                foreach (GameObject e in dh)
                {
                    if (e.GetComponent<DesertScript>().hp > 0 && Haze.isVisible(e.transform.position))
                        enemies.Add(e);
                }
            }
            if (DNS.nordtrust < 2)
            {
                // Nord buildings are added without the visibility test, and each needs a
                // BuildingScript.
                GameObject[] nbuildings = FindGameObjectsByTags(new[] { "nordratusha", "nordtower", "nordhouse" });
                foreach (GameObject e in nbuildings)
                {
                    if (e != null && e.GetComponent<BuildingScript>().hp > 0)
                        enemies.Add(e);
                }
            }
            if (DNS.roguewar == true)
            {
                // During roguewar, a specialization-3 bandit passes both this loop and the next
                // one and is listed twice. The nearest-target search gives the same result either
                // way.
                GameObject[] bandits = FindGameObjectsByTags(new[] { "bandit", "banditboss" });
                foreach (GameObject e in bandits)
                {
                    if (e != null && e.GetComponent<BanditScript>().hp > 0 && Haze.isVisible(e.transform.position))
                        enemies.Add(e);
                }
            }
            // Bandits with specialization 3 count as hostile even when roguewar is off.
            GameObject[] sb = FindGameObjectsByTags(new[] { "bandit", "banditboss" });
            foreach (GameObject a in sb)
            {
                if (a != null && a.GetComponent<BanditScript>().specialization == 3 && a.GetComponent<BanditScript>().hp > 0 && Haze.isVisible(a.transform.position))
                    enemies.Add(a);
            }
            // Bears join only while their AnimalScript fight flag is on, which a strike from this
            // unit sets.
            GameObject[] bears = FindGameObjectsByTags(new[] { "bear" });
            foreach (GameObject e in bears)
            {
                if (e != null && e.GetComponent<AnimalScript>().fight && e.GetComponent<AnimalScript>().hp > 0 && Haze.isVisible(e.transform.position))
                    enemies.Add(e);
            }
            // closeenemies takes its members from enemies, so it inherits all the filters above.
            if (enemies.Count > 0)
            {
                foreach (GameObject e in enemies)
                {
                    if (Vector2.Distance(transform.position, e.transform.position) < 20)
                        closeenemies.Add(e);
                }
            }
            // Example: with near null and enemies at distances 8 and 12, the random pick from
            // Count - 1 slots takes index 0, and the loop then keeps whichever is closest. A
            // current near that is closer than every listed enemy stays, even if it has left the
            // list.
            if (enemies.Count > 0 && enemies != null)
            {
                if (near == null)
                {
                    // The upper bound is exclusive on ints, so this picks any index below Count -
                    // 1. With one enemy it picks index 0.
                    near = enemies[UnityEngine.Random.Range(0, enemies.Count - 1)];
                }
                foreach (GameObject g in enemies)
                {
                    if (near != null && Vector2.Distance(transform.position, g.transform.position) < Vector2.Distance(transform.position, near.transform.position))
                    {
                        near = g;
                    }
                }
            }
            if (near == null && fight == true && enemies.Count > 0 && enemies != null)
            {
                near = enemies[UnityEngine.Random.Range(0, enemies.Count - 1)];
            }
        }
        // Right-click orders are read only for a hired, selected unit. Every chosen unit runs this
        // block on the same frame, so each one takes the order.
        if (chosen && DNS.payed)
        {
            SR.sharedMaterial = chosenone;
            // GetMouseButtonDown(1) is true only on the frame the right button goes down, so each
            // click issues one order.
            if (Input.GetMouseButtonDown(1))
            {
                if (!fightwalk)
                {
                    if (DNS.soldierschosen.Count < 2)
                    {
                        // The click is turned into world space. The unit later moves along x
                        // alone, so only the x of walkpoint steers it.
                        Vector3 temp = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0.0f));
                        // Clicks whose world x is -326 or less leave walkpoint unchanged, but walk
                        // is still set below.
                        if (temp.x > -326)
                        {
                            walkpoint = temp;
                        }
                    }
                    else
                    {
                        // For a group the click is read the same way, and the offset below uses
                        // this unit's place in soldierschosen.
                        Vector3 temp = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0.0f));
                        if (temp.x > -326)
                        {
                            if (temp.x < Camera.main.gameObject.transform.position.x)
                            {
                                // When several units are chosen, each one shifts its target by
                                // half a unit per place in soldierschosen, toward the camera
                                // centre. Index 2 lands 1.0 unit over, so the group does not stack
                                // on one point.
                                walkpoint = new Vector2(temp.x + DNS.soldierschosen.IndexOf(gameObject) * 0.5f, temp.y);
                            }
                            else
                            {
                                walkpoint = new Vector2(temp.x - DNS.soldierschosen.IndexOf(gameObject) * 0.5f, temp.y);
                            }
                        }
                    }
                }
                // walk is set even when the click lay at x -326 or less, so the unit then heads to
                // its previous walkpoint.
                walk = true;
                if (!fightwalk)
                {
                    fight = false;
                }
                else { fightwalk = false; }
                int u = UnityEngine.Random.Range(1, 5);
                thissource.Stop();
                // Only one unit of the group plays a reply: the first chosen one, or the second
                // when the first is the hero, so voices do not overlap.
                if (DNS.soldierschosen[0].gameObject != DNS.hero)
                {
                    // This reads soldierschosen[0], and soldierschosen[1] when the first entry is
                    // DNS.hero, so the list must hold that many entries when an order is given.
                    if (DNS.soldierschosen[0].gameObject == gameObject)
                    {
                        if (Locale.Language == "Russian" || Locale.Language == "Ukrainian")
                        {
                            if (u == 1) { thissource.PlayOneShot(rms1); }
                            if (u == 2) { thissource.PlayOneShot(rms2); }
                            if (u == 3) { thissource.PlayOneShot(rms3); }
                            if (u == 4) { thissource.PlayOneShot(rms4); }
                        }
                        else
                        {
                            if (u == 1) { thissource.PlayOneShot(ms1); }
                            if (u == 2) { thissource.PlayOneShot(ms2); }
                            if (u == 3) { thissource.PlayOneShot(ms3); }
                            if (u == 4) { thissource.PlayOneShot(ms4); }
                        }
                    }
                }
                else
                {
                    if (DNS.soldierschosen[1].gameObject == gameObject)
                    {
                        if (Locale.Language == "Russian" || Locale.Language == "Ukrainian")
                        {
                            if (u == 1) { thissource.PlayOneShot(rms1); }
                            if (u == 2) { thissource.PlayOneShot(rms2); }
                            if (u == 3) { thissource.PlayOneShot(rms3); }
                            if (u == 4) { thissource.PlayOneShot(rms4); }
                        }
                        else
                        {
                            if (u == 1) { thissource.PlayOneShot(ms1); }
                            if (u == 2) { thissource.PlayOneShot(ms2); }
                            if (u == 3) { thissource.PlayOneShot(ms3); }
                            if (u == 4) { thissource.PlayOneShot(ms4); }
                        }
                    }
                }
                // Each order replays the flag's Redflagdown animation.
                flagg.GetComponent<Animator>().Play("Redflagdown");

            }
        }
        else
        {
            // Outside selection, the material follows hover, but it is left alone during the hit
            // blink so the blink stays visible.
            if (!damaged)
            {
                if (!shown) { SR.sharedMaterial = defaultone; }
                else { SR.sharedMaterial = shownone; }
            }
        }
        // Walking stops at once when hp is 0 or less.
        if (walk && DNS.payed && hp > 0)
        {
            animate = true;

            // The flag marks the walk target until the unit is within 0.25 of it on x. It is then
            // lifted to y 60, out of view, and walking stops.
            if (Vector2.Distance(transform.position, new Vector2(walkpoint.x, transform.position.y)) > 0.25f)
            { flagg.transform.position = new Vector3(walkpoint.x, -1.38f, 4); }
            else { flagg.transform.position = new Vector3(walkpoint.x, 60, 4); walk = false; animate = false; }

            // Only x changes while walking; y stays as is and z is pinned to 2, the same depth the
            // checkpoints use.
            transform.position = Vector3.MoveTowards(transform.position, new Vector3(walkpoint.x, transform.position.y, 2), speed * Time.deltaTime);
            // The unit faces the walk target with the same rule as in pacing.
            if (transform.position.x - walkpoint.x < 0)
            {
                transform.eulerAngles = new Vector3(0, 0, 0);
            }
            if (transform.position.x - walkpoint.x > 0)
            {
                transform.eulerAngles = new Vector3(0, 180, 0);
            }
        }

        // An enemy is engaged only within 15, while the lists below gather enemies within 20. Mode
        // 3 never engages here, and neither does a unit that is still walking.
        if (near != null && mode != 3 && !walk && DNS.payed && Vector2.Distance(transform.position, near.transform.position) < 15)
        {
            // For these tags, near is read as an OrcScript unit. An object without one is read as
            // a building and must carry a BuildingScript.
            if (near.tag == "nordaxe" || near.tag == "nordbow" || near.tag == "skeleton"
            || near.tag == "skeletonarcher" || near.tag == "skeletonknight" || near.tag == "reaper")
            {
                if (near.GetComponent<OrcScript>() != null)
                {
                    if (near.GetComponent<OrcScript>().hp > 0)
                    {
                        walk = false;
                        fight = true;
                    }
                }
                else if (near.GetComponent<BuildingScript>().hp > 0)
                {
                    walk = false;
                    fight = true;
                }
            }
            // Objects with these building tags must carry a BuildingScript.
            if (near.tag == "nordratusha" || near.tag == "nordtower" || near.tag == "nordhouse" || near.tag == "altar" || near.tag == "swamphouse")
            {
                if (near.GetComponent<BuildingScript>().hp > 0)
                {
                    walk = false;
                    fight = true;
                }
            }
            // From here the checks go by component rather than by tag. Any live match sets fight,
            // and further matches set the same flags again.
            if (near.GetComponent<NordScript>() != null && near.GetComponent<NordScript>().hp > 0)
            {
                walk = false;
                fight = true;
            }
            if (near.GetComponent<NecrScript>() != null && near.GetComponent<NecrScript>().hp > 0)
            {
                walk = false;
                fight = true;
            }
            if (near.GetComponent<AborigenScript>() != null && near.GetComponent<AborigenScript>().hp > 0)
            {
                walk = false;
                fight = true;
            }
            if (near.GetComponent<DesertScript>() != null && near.GetComponent<DesertScript>().hp > 0)
            {
                walk = false;
                fight = true;
            }
            if (near.GetComponent<BanditScript>() != null && near.GetComponent<BanditScript>().hp > 0)
            {
                walk = false;
                fight = true;
            }
            // Cobold-tagged portals, named portal or portal(Clone), are engaged through
            // BuildingScript; other cobolds go through CoboldScript.
            if (near.tag == "cobold" || near.tag == "minecobold")
            {
                if (near.name != "portal(Clone)" && near.name != "portal")
                {
                    if (near.GetComponent<CoboldScript>().hp > 0)
                    {
                        walk = false;
                        fight = true;
                    }
                }
                else
                {
                    if (near.GetComponent<BuildingScript>().hp > 0)
                    {
                        walk = false;
                        fight = true;
                    }
                }
            }
            // The battle cry plays only once per unit, and only from the first entry of
            // DNS.soldiers, so one voice speaks for the squad.
            if (DNS.soldiers.Count != 0 && announcecheck == false && DNS.soldiers[0].gameObject == gameObject)
            {
                if (Locale.Language != "Russian" && Locale.Language != "Ukrainian")
                {
                    announcesound.GetComponent<AudioSource>().PlayOneShot(attacka);
                }
                else { announcesound.GetComponent<AudioSource>().PlayOneShot(attackar); }
                announcecheck = true;
            }
            // triggered is cleared again every frame while the unit is chosen.
            triggered = true;
        }

        // Fighting needs a living unit and a target. While fighting, walking is cancelled and the
        // flag follows the target's x.
        if (fight && hp > 0 && near != null)
        {
            if (walk) { walk = false; }
            flagg.transform.position = new Vector3(near.transform.position.x, -1.38f, 4);
            // Range is measured on x alone, with the target projected onto the unit's own y, so
            // height differences never keep it from striking.
            if (Vector2.Distance(transform.position, new Vector2(near.transform.position.x, transform.position.y)) > attackrange)
            {
                // Out of range, the unit steps along x toward the target at speed, facing it.
                animate = true;
                if (transform.position.x - near.transform.position.x < 0)
                {
                    transform.eulerAngles = new Vector3(0, 0, 0);
                }
                if (transform.position.x - near.transform.position.x > 0)
                {
                    transform.eulerAngles = new Vector3(0, 180, 0);
                }
                transform.position = Vector3.MoveTowards(transform.position, new Vector3(near.transform.position.x, transform.position.y, 2), speed * Time.deltaTime);
            }
            // The same x-distance test is read again after the step, so a unit that arrives this
            // frame can strike in the same frame.
            if (Vector2.Distance(transform.position, new Vector2(near.transform.position.x, transform.position.y)) <= attackrange)
            {
                if (transform.position.x - near.transform.position.x < 0)
                {
                    transform.eulerAngles = new Vector3(0, 0, 0);
                }
                if (transform.position.x - near.transform.position.x > 0)
                {
                    transform.eulerAngles = new Vector3(0, 180, 0);
                }
                animate = false;
                // MercenaryFight is started on every in-range frame.
                anim.Play("MercenaryFight");
                // A strike lands only when attackspeed is at or below 0. It is then reset to
                // maxattackspeed, and within this class only AttackspeedSwitcher brings it back to
                // 0.
                if (attackspeed <= 0)
                {
                    Instantiate(blood, new Vector2(near.transform.position.x, -2.052f), transform.rotation);
                    GetComponent<AudioSource>().PlayOneShot(attacksound);
                    // Every target script present on near receives the hit, so an object with two
                    // of these components is hit twice.
                    if (near.GetComponent<OrcScript>() != null)
                    {
                        near.GetComponent<OrcScript>().Damage(damage);
                    }
                    if (near.GetComponent<BuildingScript>() != null)
                    {
                        // On ints, Range(1, damage / 2) excludes its bound. A damage of 10 gives 1
                        // to 4, while the number shown below is damage / 2.
                        near.GetComponent<BuildingScript>().hp -= UnityEngine.Random.Range(1, damage / 2);
                    }
                    if (near.GetComponent<NordScript>() != null)
                    {
                        near.GetComponent<NordScript>().Damage(damage);
                    }
                    if (near.GetComponent<TravelerScript>() != null)
                    {
                        near.GetComponent<TravelerScript>().Damage(damage);
                    }
                    if (near.GetComponent<NecrScript>() != null)
                    {
                        near.GetComponent<NecrScript>().Damage(damage);
                    }
                    if (near.GetComponent<BanditScript>() != null)
                    {
                        near.GetComponent<BanditScript>().Damage(damage);
                    }
                    if (near.GetComponent<DesertScript>() != null)
                    {
                        near.GetComponent<DesertScript>().Damage(damage);
                    }
                    if (near.GetComponent<AborigenScript>() != null)
                    {
                        near.GetComponent<AborigenScript>().Damage(damage);
                    }
                    if (near.GetComponent<AnimalScript>() != null)
                    {
                        near.GetComponent<AnimalScript>().Damage(damage);
                        // The first strike on a calm animal sets the animal's fight flag and
                        // points its near at this unit.
                        if (near.GetComponent<AnimalScript>().fight == false)
                        {
                            near.GetComponent<AnimalScript>().fight = true;
                            near.GetComponent<AnimalScript>().near = gameObject;
                        }
                    }
                    // Portal objects carry the cobold tags but take building damage instead, so
                    // they are excluded from the CoboldScript call and handled just below.
                    if (near.GetComponent<CoboldScript>() != null && near.name != "portal" && near.name != "portal(Clone)")
                    {
                        near.GetComponent<CoboldScript>().Damage(damage);
                    }
                    if (((near.tag == "cobold" || near.tag == "minecobold") && near.name == "portal") || (near.tag == "cobold" && near.name == "portal(Clone)"))
                    {
                        near.GetComponent<BuildingScript>().hp -= UnityEngine.Random.Range(1, damage / 2);
                    }
                    // Popup font size is Perc(3.7f) floored; at 1920x1080 that is 39.96, so 39.
                    ComboText.FontSize = Mathf.FloorToInt(Perc(3.7f));
                    ComboText.FontColor = DNS.hitcolor;
                    if (near.GetComponent<BuildingScript>() != null)
                    {
                        // x comes from the target's screen position and y from this unit's
                        // screenPos set in OnGUI, 18 scaled units above it.
                        ComboText.AddEntry(damage / 2, new Vector2(Camera.main.WorldToScreenPoint(near.transform.position).x,
                             screenPos.y - Perc(18)));
                    }
                    else
                    {
                        ComboText.AddEntry(damage, new Vector2(Camera.main.WorldToScreenPoint(near.transform.position).x,
                          screenPos.y - Perc(18)));
                    }

                    attackspeed = maxattackspeed;
                }
            }
        }

        // This step is skipped in mode 1 (aggressive). In the other modes a dead target is
        // dropped, and with nothing within 20 the unit walks back to defpos.
        if (near != null && near.GetComponent<OrcScript>() != null && near.GetComponent<OrcScript>().hp <= 0 && mode != 1)
        {
            if (DNS.dark)
            {
                // Comparing against a fixed death counter value grants faith only on the single
                // frame the counter holds that value, not on every frame after the kill.
                if (near.GetComponent<OrcScript>().death == 25 && UnityEngine.Random.Range(1, 2) == 1) { DNS.faith += 1; }
            }
            // With other enemies still within 20, fight stays on here but is cleared at the end of
            // this frame because near is null. The next frame's search picks a new near, and the
            // engage check within 15 starts the next fight.
            near = null;
            if (closeenemies.Count == 0)
            {
                fight = false;
                animate = false;
                // Returning to defpos is an ordinary walk, so the engage check stays blocked until
                // the unit arrives.
                walkpoint = defpos;
                walk = true;
                triggered = false;
            }
        }
        // In mode 1 a dead target is not dropped. It stays in near until a closer enemy replaces
        // it in the search or the object is gone.
        if (near != null && near.GetComponent<OrcScript>() != null && near.GetComponent<OrcScript>().hp <= 0)
        { fightwalk = false; }
        if (near != null)
        {
            if (near.tag == "nordratusha" || near.tag == "nordtower" || near.tag == "nordhouse")
            {
                // Once nordtrust reaches 2, Nord buildings stop being targets, even mid-fight.
                if (DNS.nordtrust == 2) { near = null; }
                // A Nord building at hp 0 or less is dropped like a dead unit, with the same
                // return to defpos.
                if (near != null && near.GetComponent<BuildingScript>().hp <= 0 && mode != 1)
                {
                    near = null;
                    if (closeenemies.Count == 0)
                    {
                        fight = false;
                        animate = false;
                        walkpoint = defpos;
                        walk = true;
                        triggered = false;
                    }
                }
                if (near != null && near.GetComponent<BuildingScript>() != null && near.GetComponent<BuildingScript>().hp <= 0)
                { fightwalk = false; }
            }
        }
        if (near != null && near.tag == "nord")
        {
            // A nord-tagged near must carry a NordScript. Faith is added here with no counter
            // check: near is cleared at once and the lists take only Nord units with hp above 0,
            // so in dark mode each unit that had this target adds 1 once.
            if (near.GetComponent<NordScript>().hp <= 0 && mode != 1)
            {
                if (DNS.dark)
                {

                    DNS.faith += 1;

                }
                near = null;
                if (closeenemies.Count == 0)
                {
                    fight = false;
                    animate = false;
                    walkpoint = defpos;
                    walk = true;
                    triggered = false;
                }
            }
            if (near != null && near.GetComponent<NordScript>() != null && near.GetComponent<NordScript>().hp <= 0)
            { fightwalk = false; }
        }
        // Necromancers follow the Nord pattern: in dark mode, one faith for each unit that had the
        // target.
        if (near != null && near.tag == "necromancer")
        {
            if (near.GetComponent<NecrScript>().hp <= 0 && mode != 1)
            {
                if (DNS.dark)
                {
                    DNS.faith += 1;

                }
                near = null;
                if (closeenemies.Count == 0)
                {
                    fight = false;
                    animate = false;
                    walkpoint = defpos;
                    walk = true;
                    triggered = false;
                }
            }
            if (near != null && near.GetComponent<NecrScript>() != null && near.GetComponent<NecrScript>().hp <= 0)
            { fightwalk = false; }
        }
        if (near != null)
        {
            if (near.tag == "bandit" || near.tag == "banditboss")
            {
                if (mode != 1 && near.GetComponent<BanditScript>().hp <= 0)
                {
                    if (DNS.dark)
                    {
                        // near is cleared on the first frame hp is 0 or less, so faith is added
                        // only if dtimer already equals 38 on that frame.
                        if (near.GetComponent<BanditScript>().dtimer == 38) { DNS.faith += 1; }

                    }
                    near = null;
                    if (closeenemies.Count == 0)
                    {
                        fight = false;
                        animate = false;
                        walkpoint = defpos;
                        walk = true;
                        triggered = false;
                    }
                }
            }
            if (near != null && near.GetComponent<BanditScript>() != null && near.GetComponent<BanditScript>().hp <= 0)
            { fightwalk = false; }
        }
        if (near != null)
        {
            if (near.tag == "desertangry")
            {
                if (mode != 1 && near.GetComponent<DesertScript>().hp <= 0)
                {
                    if (DNS.dark)
                    {
                        // The same rule applies with the DesertScript death counter at 60.
                        if (near.GetComponent<DesertScript>().death == 60) { DNS.faith += 1; }
                    }
                    near = null;
                    if (closeenemies.Count == 0)
                    {
                        fight = false;
                        animate = false;
                        walkpoint = defpos;
                        walk = true;
                        triggered = false;
                    }
                }
            }
            if (near != null && near.GetComponent<DesertScript>() != null && near.GetComponent<DesertScript>().hp <= 0)
            { fightwalk = false; }
        }
        if (near != null)
        {
            // Animals and aborigens grant 2 faith per kill in dark mode, where the others grant 1.
            if (near.GetComponent<AnimalScript>() != null && mode != 1)
            {
                if (near.GetComponent<AnimalScript>().hp <= 0)
                {
                    if (DNS.dark)
                    {

                        DNS.faith += 2;

                    }
                    near = null;
                    if (closeenemies.Count == 0)
                    {
                        fight = false;
                        animate = false;
                        walkpoint = defpos;
                        walk = true;
                        triggered = false;
                    }
                }
            }
            if (near != null && near.GetComponent<AnimalScript>() != null && near.GetComponent<AnimalScript>().hp <= 0)
            { fightwalk = false; }
        }
        // Aborigen targets give 2 faith in dark mode, with no counter check.
        if (near != null && near.GetComponent<AborigenScript>() != null && mode != 1)
        {
            if (near.GetComponent<AborigenScript>().hp <= 0)
            {
                if (DNS.dark)
                {
                    DNS.faith += 2;
                }
                near = null;
                if (closeenemies.Count == 0)
                {
                    fight = false;
                    animate = false;
                    walkpoint = defpos;
                    walk = true;
                    triggered = false;
                }
            }
        }
        if (near != null && near.GetComponent<AborigenScript>() != null && near.GetComponent<AborigenScript>().hp <= 0)
        { fightwalk = false; }
        // Without a target, fight is cleared so the idle branch below can reset the sprite.
        if (near == null && fight == true) { fight = false; }
        // After hire the pacing no longer runs, so an animate left on with neither walk nor fight
        // is switched off here.
        if (!walk && !fight && DNS.payed == true && animate)
        {
            animate = false;
        }
        if (animate)
        {
            // MercenaryWalk is replayed each frame while animate is on.
            anim.enabled = true; anim.Play("MercenaryWalk");
        }
        if (!animate && !fight)
        {
            // Disabling the Animator stops it from driving the sprite, so the def sprite set next
            // stays on screen.
            anim.enabled = false;
            SR.sprite = def;
            // defpos follows the unit whenever it rests, so after a fight it returns to where it
            // last stood, not to where it was hired.
            if (defpos != transform.position && !walk)
            {
                defpos = transform.position;
                // The unit turns to defrot on coming to rest, and defrot then keeps that value.
                if (defrot != transform.eulerAngles)
                {
                    transform.eulerAngles = defrot;
                    defrot = transform.eulerAngles;
                }
            }
        }
        // The deselection rules below run only for a chosen unit.
        if (chosen)
        {
            if (triggered)
            {
                triggered = false;
            }
            // Selection reactivates the flag if anything has deactivated it.
            if (flagg.activeSelf == false)
            {
                flagg.SetActive(true);
            }
            if (flagg.GetComponent<SpriteRenderer>().enabled == false)
            {
                flagg.GetComponent<SpriteRenderer>().enabled = true;
            }
            // shown blocks deselection when the click lands on this unit, and one_click blocks it
            // during the window after a selection.
            if (Input.GetMouseButtonDown(0) && shown == false && one_click == false)
            {
                // The first test is true when the click falls outside the panel's strip (centre
                // ±39.9 and the band set by 83.4). The inner test also keeps clicks on the side
                // menus from deselecting, unless at most one unit is chosen.
                if (Input.mousePosition.x < (Screen.width / 2 - Perc(39.9f)) || Input.mousePosition.x > (Screen.width / 2 + Perc(39.9f)) || Input.mousePosition.y > (Screen.height - Perc(83.4f)))
                {
                    if (!(Input.mousePosition.x < Perc(31) && Input.mousePosition.y < (Screen.height - Perc(31)))
                    && !(Input.mousePosition.x > (Screen.width - Perc(30)))
                    && !(Input.mousePosition.x < 350) || DNS.soldierschosen.Count < 2)
                    {
                        chosen = false;
                        // With a single selection, dropping it also closes the soldier panel and
                        // reopens menu 4.
                        if (DNS.soldierschosen.Count < 2) { DNS.soldchoose = false; DNS.open4 = true; }
                    }
                }
            }
            // When the soldier panel is closed elsewhere, this unit is deselected on the next
            // frame.
            if (DNS.soldchoose == false)
            {
                chosen = false;
            }
        }
        else
        {

            // When the unit is not chosen, only the flag's sprite is hidden; the flag object stays
            // active and keeps moving with walk and fight.
            if (flagg.GetComponent<SpriteRenderer>().enabled == true)
            {
                flagg.GetComponent<SpriteRenderer>().enabled = false;
            }
        }

        // Walking and fighting are gated on hp above 0, so a dead unit stops acting while
        // MercenaryDeath is restarted each frame until Destroy. The other Update steps still run
        // until then.
        if (hp <= 0)
        {
            anim.Play("MercenaryDeath");
            // deathtimer drops 60 per second from 150, so the body stays about 2.5 s before it is
            // destroyed.
            deathtimer -= Time.deltaTime * 60;
            if (deathtimer <= 0)
            {
                Destroy(gameObject);
            }
        }
    }
    void OnMouseOver()
    {
        // Hover and clicks are ignored while DNS.paused, DNS.sure or DNS.saveint is set.
        if (!DNS.paused && !DNS.sure && !DNS.saveint)
        {
            shown = true;
            // Only hired units can be clicked into selection here; the drag box in Update is the
            // other path.
            if (Input.GetMouseButtonDown(0) && DNS.payed == true && DNS.building == false && DNS.killing == false)
            {
                if (DNS.stargui > 26 || (DNS.stargui == 17 && DNS.people[0] == gameObject) || (DNS.tutor == 3 && DNS.stargui == 8))
                {
                    // When DNS.one_click is off, a click selects this unit alone. When it is on,
                    // the click came within the double-click window, so every soldier and
                    // mercenary within 20, and the hero if near, is selected as a group.
                    if (DNS.one_click == false)
                    {
                        // A pending heal is spent on this click, since DNS.healing is cleared
                        // after one use.
                        if (DNS.healing)
                        {
                            ComboText.FontSize = Mathf.FloorToInt(Perc(4f));
                            ComboText.FontColor = DNS.healcolor;
                            // The popup shows the missing hp floored: 37.5 of 100 shows 62.
                            ComboText.AddEntry(Mathf.FloorToInt(maxhp - hp), new Vector2(screenPos.x, screenPos.y - Perc(22)));
                            // Healing always fills hp to maxhp and costs 10 faith, whatever the
                            // missing amount; the popup shows the amount restored.
                            hp = maxhp;
                            DNS.faith -= 10;
                            // godmood rises by 1 per heal while DNS.whitegod is set, up to 100.
                            if (DNS.whitegod == true && DNS.godmood < 100) { DNS.godmood++; }
                            DNS.magiccount++;
                            Instantiate(healing, transform.position, transform.rotation);
                            thissource.PlayOneShot(healsound);
                            DNS.healing = false;
                        }
                        // Man and woman units are deselected the same way as in the drag path.
                        GameObject[] taken = GameObject.FindGameObjectsWithTag("man");
                        GameObject[] takenw = GameObject.FindGameObjectsWithTag("woman");

                        foreach (GameObject g in takenw)
                        {
                            if (g.GetComponent<Aborigen>().child == 0)
                                g.GetComponent<Aborigen>().chosen = false;
                        }
                        if (taken != null)
                        {
                            foreach (GameObject g in taken)
                            {
                                if (g != null && g.GetComponent<Aborigen>().child == 0)
                                    g.GetComponent<Aborigen>().chosen = false;
                            }
                        }
                        // A living hero is deselected so this unit is selected alone.
                        if (DNS.hero != null && DNS.hero.GetComponent<HeroScript>().hp > 0)
                        {
                            DNS.hero.GetComponent<HeroScript>().chosen = false;
                        }
                        DNS.buildmenu = false;
                        DNS.addmenu = false;
                        DNS.mapmenu = false;
                        DNS.wagons = false;
                        DNS.settlegrade = false;
                        DNS.choosemenu = false;
                        DNS.relmenu = false;
                        DNS.building = false;
                        DNS.planting = false;
                        DNS.paused = false;
                        DNS.open4 = false;
                        // Every unit in the previous group has its chosen flag cleared.
                        if (DNS.soldierschosen.Count > 0)
                        {
                            foreach (GameObject g in DNS.soldierschosen)
                            {
                                if (g.GetComponent<SoldierScript>() != null) { g.GetComponent<SoldierScript>().chosen = false; }
                                if (g.GetComponent<MercenaryScript>() != null) { g.GetComponent<MercenaryScript>().chosen = false; }
                                if (g.GetComponent<HeroScript>() != null) { g.GetComponent<HeroScript>().chosen = false; }
                            }
                        }
                        DNS.soldchoose = true;
                        DNS.soldier = gameObject;
                        chosen = true;
                        one_click = true;
                        delay = 6;
                        foreach (GameObject g in DNS.people)
                        {
                            Aborigen ab = g.GetComponent<Aborigen>();
                            ab.defchoose = false;
                        }

                        int u = UnityEngine.Random.Range(1, 5);
                        thissource.Stop();
                        if (Locale.Language == "Russian" || Locale.Language == "Ukrainian")
                        {
                            if (u == 1) { thissource.PlayOneShot(rms1); }
                            if (u == 2) { thissource.PlayOneShot(rms2); }
                            if (u == 3) { thissource.PlayOneShot(rms3); }
                            if (u == 4) { thissource.PlayOneShot(rms4); }
                        }
                        else
                        {
                            if (u == 1) { thissource.PlayOneShot(ms1); }
                            if (u == 2) { thissource.PlayOneShot(ms2); }
                            if (u == 3) { thissource.PlayOneShot(ms3); }
                            if (u == 4) { thissource.PlayOneShot(ms4); }
                        }
                        // DNS.one_click with DNS.delay 6 opens the double-click window. A click
                        // within it takes the group branch below.
                        DNS.one_click = true;
                        DNS.delay = 6;
                    }
                    else
                    {
                        // The group branch first drops chosen and defchoose on every Aborigen.
                        foreach (GameObject g in DNS.people)
                        {
                            Aborigen ab = g.GetComponent<Aborigen>();
                            ab.chosen = false;
                            ab.defchoose = false;
                        }
                        // Each soldier or mercenary in DNS.soldiers within 20 joins, including
                        // this unit at distance 0 if it is listed. This unit's own chosen is set
                        // only when at least one entry is within 20.
                        foreach (GameObject a in DNS.soldiers)
                        {

                            if (Vector2.Distance(transform.position, a.transform.position) < 20)
                            {
                                DNS.soldchoose = true;
                                chosen = true;
                                if (a.GetComponent<SoldierScript>() != null)
                                {
                                    a.GetComponent<SoldierScript>().chosen = true;
                                    // one_click on each member keeps the same click from
                                    // deselecting it in its own Update.
                                    a.GetComponent<SoldierScript>().one_click = true;
                                    a.GetComponent<SoldierScript>().delay = 6;
                                }
                                if (a.GetComponent<MercenaryScript>() != null)
                                {
                                    a.GetComponent<MercenaryScript>().chosen = true;
                                    a.GetComponent<MercenaryScript>().one_click = true;
                                    a.GetComponent<MercenaryScript>().delay = 6;
                                }
                            }
                        }
                        if (DNS.hero != null && Vector2.Distance(transform.position, DNS.hero.transform.position) < 20)
                        {
                            // The hero joins the group through DNS.heros and is highlighted with
                            // its chosen material.
                            DNS.heros.chosen = true;
                            DNS.hero.GetComponent<SpriteRenderer>().material = DNS.heros.chosenm;
                            DNS.heros.ringb = false;
                            DNS.heros.necklaceb = false;
                        }
                    }
                }
            }
        }
    }
    void OnMouseExit()
    {
        // Leaving the collider clears hover. This restores the default material and hides the bar
        // unless low hp or a fight keeps it.
        shown = false;
    }
    /// <summary>
    /// Per the tooltips: 1 is aggressive, 2 is defensive and 3 is hold ground. Start sets 2.
    /// </summary>
    public int mode = 1;
    void OnGUI()
    {
        // The world bar, the drag-box test and the panel run only while DNS.open and DNS.payed are
        // set and DNS.showaut is off. Otherwise screenPos keeps its last value.
        if (DNS.open && DNS.payed && DNS.showaut == false)
        {
            // GUI.depth -2 draws this script's GUI in front of scripts with a higher depth.
            GUI.depth = -2;
            screenPos = Camera.main.WorldToScreenPoint(transform.position);
            // WorldToScreenPoint gives y from the bottom, while IMGUI counts y from the top, so y
            // is flipped. Update and Damage read this screenPos, so it holds the value from the
            // last GUI pass.
            screenPos.y = (Screen.height - screenPos.y);
            // The bar shows while the unit is hovered, fighting, or below 50 hp.
            if (shown || hp < 50 || fight)
            {
                if (!death)
                {
                    // Below orthographicSize 4.8 the bar rises with zoom by Perc(4) times (6.6 -
                    // size): Perc(7.2) at size 4.8 and Perc(15.2) at 2.8, against a fixed Perc(8)
                    // otherwise.
                    if (Camera.main.GetComponent<Camera>().orthographicSize < 4.8f)
                    {
                        GUI.DrawTexture(new Rect(screenPos.x - (HealthBarLength / 5), screenPos.y - Perc(4) * (6.6f - Camera.main.GetComponent<Camera>().orthographicSize), HealthBarLength / 2, 50f), healthbar);
                        GUI.DrawTexture(new Rect(screenPos.x - (MaxHealthBarLength / 5), screenPos.y - Perc(4) * (6.6f - Camera.main.GetComponent<Camera>().orthographicSize) - 1f, MaxHealthBarLength / 2, 52f), healthbarframe);

                    }
                    else
                    {
                        // Bar and frame start a fifth of their length left of the unit and are
                        // half as wide. At size 5.6 MaxHealthBarLength is 100, so the frame spans
                        // 20 px left to 30 px right; heights are a fixed 50 and 52 px, with the
                        // frame 1 px higher.
                        GUI.DrawTexture(new Rect(screenPos.x - (HealthBarLength / 5), screenPos.y - Perc(8), HealthBarLength / 2, 50f), healthbar);
                        GUI.DrawTexture(new Rect(screenPos.x - (MaxHealthBarLength / 5), screenPos.y - Perc(8) - 1f, MaxHealthBarLength / 2, 52f), healthbarframe);

                    }
                }
            }


            if (Input.mousePosition.x > DNS.mouseclickx)
            {
                // The drag box runs from the press point stored in DNS to the current mouse
                // position, with heights flipped to GUI space. Each side of the press point gets
                // its own branch because Rect needs a positive width.
                if (new Rect(DNS.mouseclickx, Screen.height - Mathf.Max(Input.mousePosition.y, DNS.mouseclicky), (Input.mousePosition.x - DNS.mouseclickx), Mathf.Abs(-(Input.mousePosition.y) + DNS.mouseclicky)).Contains(screenPos)) { choosed = true; }
                else { choosed = false; }

            }
            // When the mouse x equals the press x, the width is 0 and Rect.Contains returns false,
            // so a plain click without a drag marks nothing.
            if (Input.mousePosition.x <= DNS.mouseclickx)
            {
                if (new Rect(Input.mousePosition.x, Screen.height - Mathf.Max(Input.mousePosition.y, DNS.mouseclicky), (DNS.mouseclickx - Input.mousePosition.x), Mathf.Abs(-(Input.mousePosition.y) + DNS.mouseclicky)).Contains(screenPos)) { choosed = true; }
                else { choosed = false; }
            }

            GUI.skin = main;
            main.button.alignment = TextAnchor.MiddleCenter;
            if (chosen && !DNS.paused)
            {
                // The panel shows for a single selection, or when masschosen is set.
                if (DNS.soldierschosen.Count < 2 || masschosen)
                {
                    // Both the small hotspot and the portrait start move mode for this unit and
                    // re-select it.
                    if (new Rect(Screen.width / 2 - Perc(13.8f), Screen.height - Perc(12.65f), Perc(7f), Perc(7f)).Contains(Event.current.mousePosition))
                    {
                        if (Input.GetMouseButtonDown(0))
                        {
                            DNS.soldchoose = true;
                            DNS.soldier = gameObject;
                            chosen = true;
                            one_click = true;
                            delay = 6;

                            // The move fields in DNS are pointed at this unit, and DNS.down and
                            // DNS.trdown are cleared.
                            DNS.movement = true;
                            DNS.moveobj = gameObject;
                            DNS.moveint = 0;
                            DNS.down = false;
                            DNS.trdown = false;
                        }
                    }

                    // The background spans centre ±39.9 units, the same strip that the deselect
                    // test in Update treats as the panel.
                    GUI.DrawTexture(new Rect((Screen.width / 2) - Perc(39.9f), Screen.height - Perc(40f), Perc(79.8f), Perc(40f)), fon);

                    GUI.DrawTexture(new Rect(Screen.width / 2 - Perc(2.75f), Screen.height - Perc(13f), Perc(10), Perc(10)), mant1);
                    if (new Rect(Screen.width / 2 - Perc(5f), Screen.height - Perc(13f), Perc(10), Perc(10)).Contains(Event.current.mousePosition))
                    {
                        if (Input.GetMouseButtonDown(0))
                        {
                            DNS.soldchoose = true;
                            DNS.soldier = gameObject;
                            chosen = true;
                            one_click = true;
                            delay = 6;

                            DNS.movement = true;
                            DNS.moveobj = gameObject;
                            DNS.moveint = 0;
                            DNS.down = false;
                            DNS.trdown = false;
                        }
                    }

                    // main is one shared skin, so the label alignment is set for the name and put
                    // back to UpperLeft for the labels drawn after it.
                    main.label.fontSize = Mathf.FloorToInt(Perc(3.2f));
                    main.label.alignment = TextAnchor.UpperCenter;
                    GUI.Label(new Rect(Screen.width / 2 - Perc(3.4f), Screen.height - Perc(3.25f), Perc(12f), Perc(10f)), L.G("Mercenary"));
                    main.label.alignment = TextAnchor.UpperLeft;

                    // The bar's left edge moves with hp. At full hp it starts 39.25 units left of
                    // centre and is 30 wide; at half hp it starts at 31.5 and is 15 wide.
                    GUI.DrawTexture(new Rect(Screen.width / 2 - Perc(23.75f) - Perc(15.5f) * hp / maxhp, Screen.height - Perc(15.05f), (hp / maxhp) * Perc(30), Perc(6.5f)), healthinvbar);

                    GUI.Label(new Rect(Screen.width / 2 + Perc(27.5f), Screen.height - Perc(13f), Perc(8f), Perc(3.5f)), ": 0");

                    GUI.Label(new Rect(Screen.width / 2 + Perc(16.5f), Screen.height - Perc(13f), Perc(8f), Perc(3.5f)), ": " + damage);
                    // Each mode button sets this unit and every SoldierScript or MercenaryScript
                    // in DNS.soldierschosen; a HeroScript in the list is not changed.
                    if (GUI.Button(new Rect(Screen.width / 2 + Perc(11.5f), Screen.height - Perc(8.5f), Perc(8f), Perc(8f)), patrult))
                    {
                        mode = 1;
                        if (DNS.soldierschosen.Count > 0)
                        {
                            foreach (GameObject g in DNS.soldierschosen)
                            {
                                if (g.GetComponent<SoldierScript>() != null) { g.GetComponent<SoldierScript>().mode = 1; }
                                if (g.GetComponent<MercenaryScript>() != null) { g.GetComponent<MercenaryScript>().mode = 1; }
                            }
                        }
                    }
                    if (GUI.Button(new Rect(Screen.width / 2 + Perc(19.5f), Screen.height - Perc(8.5f), Perc(8f), Perc(8f)), defendt))
                    {
                        mode = 2;
                        if (DNS.soldierschosen.Count > 0)
                        {
                            foreach (GameObject g in DNS.soldierschosen)
                            {
                                if (g.GetComponent<SoldierScript>() != null) { g.GetComponent<SoldierScript>().mode = 2; }
                                if (g.GetComponent<MercenaryScript>() != null) { g.GetComponent<MercenaryScript>().mode = 2; }
                            }
                        }
                    }
                    if (GUI.Button(new Rect(Screen.width / 2 + Perc(27.5f), Screen.height - Perc(8.5f), Perc(8f), Perc(8f)), defchooset))
                    {
                        mode = 3;
                        if (DNS.soldierschosen.Count > 0)
                        {
                            foreach (GameObject g in DNS.soldierschosen)
                            {
                                // Holding ground also ends any current fight for every chosen
                                // unit, not only for this one.
                                if (g.GetComponent<SoldierScript>() != null) { g.GetComponent<SoldierScript>().mode = 3; g.GetComponent<SoldierScript>().fight = false; g.GetComponent<SoldierScript>().fightwalk = false; }
                                if (g.GetComponent<MercenaryScript>() != null) { g.GetComponent<MercenaryScript>().mode = 3; g.GetComponent<MercenaryScript>().fight = false; g.GetComponent<MercenaryScript>().fightwalk = false; }
                            }
                        }
                    }
                    // autotexture is drawn over the button of the current mode.
                    if (mode == 1)
                    {
                        GUI.DrawTexture(new Rect(Screen.width / 2 + Perc(11.5f), Screen.height - Perc(8.5f), Perc(8f), Perc(8f)), autotexture);
                    }
                    if (mode == 2)
                    {
                        GUI.DrawTexture(new Rect(Screen.width / 2 + Perc(19.5f), Screen.height - Perc(8.5f), Perc(8f), Perc(8f)), autotexture);
                    }
                    if (mode == 3)
                    {
                        GUI.DrawTexture(new Rect(Screen.width / 2 + Perc(27.5f), Screen.height - Perc(8.5f), Perc(8f), Perc(8f)), autotexture);
                    }
                    GUI.Button(new Rect(Screen.width / 2 - Perc(39f), Screen.height - Perc(8.5f), Perc(8f), Perc(8f)), helmslot);
                    GUI.Button(new Rect(Screen.width / 2 - Perc(23f), Screen.height - Perc(8.5f), Perc(8f), Perc(8f)), swordslot);
                    GUI.Button(new Rect(Screen.width / 2 - Perc(31f), Screen.height - Perc(8.5f), Perc(8f), Perc(8f)), armorslot);

                    GUI.Button(new Rect(Screen.width / 2 - Perc(15f), Screen.height - Perc(8.5f), Perc(8f), Perc(8f)), ringslot);
                    // The hover tooltips use the same rects as the mode buttons, and each box is
                    // drawn above and to the left of the pointer.
                    if (new Rect(Screen.width / 2 + Perc(11.5f), Screen.height - Perc(8.5f), Perc(8f), Perc(8f)).Contains(Event.current.mousePosition))
                    {
                        GUI.Box(new Rect(Event.current.mousePosition.x - Perc(28), Event.current.mousePosition.y - Perc(25), Perc(28), Perc(25)), string.Empty);
                        GUI.Label(new Rect(Event.current.mousePosition.x - Perc(26), Event.current.mousePosition.y - Perc(23), Perc(25), Perc(25)), L.G("Aggressive mode. Your soldier eagers for blood and glory. After killing one enemy he'll start searching for next one to kill him too"));
                    }
                    if (new Rect(Screen.width / 2 + Perc(19.5f), Screen.height - Perc(8.5f), Perc(8f), Perc(8f)).Contains(Event.current.mousePosition))
                    {
                        GUI.Box(new Rect(Event.current.mousePosition.x - Perc(28), Event.current.mousePosition.y - Perc(25), Perc(28), Perc(25)), string.Empty);
                        GUI.Label(new Rect(Event.current.mousePosition.x - Perc(26), Event.current.mousePosition.y - Perc(23), Perc(25), Perc(25)), L.G("Defensive mode. Your soldier will go towards your enemy when he sees him, but won't chase him or search for other enemies"));
                    }
                    if (new Rect(Screen.width / 2 + Perc(27.5f), Screen.height - Perc(8.5f), Perc(8f), Perc(8f)).Contains(Event.current.mousePosition))
                    {
                        GUI.Box(new Rect(Event.current.mousePosition.x - Perc(25), Event.current.mousePosition.y - Perc(20), Perc(25), Perc(20)), string.Empty);
                        GUI.Label(new Rect(Event.current.mousePosition.x - Perc(23), Event.current.mousePosition.y - Perc(18), Perc(22), Perc(20)), L.G("Holding ground mode. Your soldier will stand where he is and won't join the battle untill enemies come close"));
                    }

                }
            }
        }
    }
    /// <summary>
    /// hp is not clamped here and may go below zero. Death is handled in Update once hp is 0 or
    /// less.
    /// </summary>
    public void Damage(int damage)
    {
        // The popup uses screenPos from the last OnGUI pass. While OnGUI's gate is closed, it
        // points to where the unit last was on screen.
        hp -= damage;
        ComboText.FontSize = Mathf.FloorToInt(Perc(3.7f));
        ComboText.FontColor = DNS.damagecolor;
        ComboText.AddEntry(damage, new Vector2(screenPos.x, screenPos.y - Perc(22)));
        damaged = true;
        // This restarts the blink in Update, even if one is already running.
        damagetimer = 10;
    }

    /// <summary>
    /// Setting 0 lets the next in-range frame of Update land a strike.
    /// </summary>
    public void AttackspeedSwitcher()
    {
        attackspeed = 0;
    }
}
