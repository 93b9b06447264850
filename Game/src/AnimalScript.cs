/*
 * Runs every wild animal from one Update, in a fixed order: freeze and bleed countdowns, material
 * choice, and on-screen gating of renderer, collider and audio. Then, for every specialization but
 * 2, it handles target upkeep, waypoint patrol, feeding or fishing, a bear's enemy scan and roar,
 * combat, pig taming and death; pen handling follows for every specialization. Start creates the
 * two waypoint objects and, on first spawn only (guarded by savecheck), the stats, timers and
 * unique name. State is shared through the DayNightScript on the main camera and through fields
 * this class writes directly on villager, soldier, mercenary, hero and building scripts, which is
 * how roars, strikes and orders reach other units. The mouse handlers turn hover and clicks into
 * hunt or attack orders on those same fields, while OnGUI draws the health bar, status icons,
 * auto-work button and a hunt button once the animal is dead.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Drives every wild animal's behaviour from one Update: wandering between two waypoints, grazing
/// or fishing, taming and penning, fighting and dying. It also draws the animal's overlay and
/// handles clicks that send villagers or soldiers after it. Behaviour branches on specialization: 1
/// walks, tames and is penned; 3 grazes; 4 roars, fishes and picks its own enemies. Within
/// specialization 3, type 1 also lies down and eats thorn bushes, while other types eat flowers.
/// </summary>
public class AnimalScript : MonoBehaviour, IDamagable
{
    /// <summary>
    /// Skin for the health bars and the dead animal's hunt button. Start sets its label and button
    /// font sizes to Perc(3.3), and OnGUI later sets the label to Perc(3.2) before drawing the hunt
    /// tooltip, so the size in effect depends on which ran last.
    /// </summary>
    public GUISkin main;
    public GUISkin caught;
    /// <summary>
    /// Skin for the auto-work button that appears above a live animal while its assigned worker
    /// hunts it.
    /// </summary>
    public GUISkin autoskin;
    /// <summary>
    /// Prefab instantiated on every bleed tick at the animal's position, and on every strike at the
    /// target's x with a fixed y of -2.052.
    /// </summary>
    public GameObject blood;
    public GameObject torch;
    /// <summary>
    /// Patrol endpoints made in Start as separate scene objects. A penned pig gets both moved
    /// inside its pen, so they decide where the animal walks while patrolling.
    /// </summary>
    public GameObject first;
    public GameObject second;
    /// <summary>
    /// Overloaded target: while the animal is unassigned it is the villager a left click would send
    /// hunting, and during a fight it is the opponent being chased and struck. It may hold a
    /// villager, soldier, catapult, mercenary or hero.
    /// </summary>
    public GameObject near;
    /// <summary>
    /// The worker from DNS.animalworkpeople tracked for this animal. The meteor handler, the cancel
    /// click and the auto-work button all act on it.
    /// </summary>
    public GameObject worknear;
    /// <summary>
    /// Another bear, found by the bear tag, whose fight this bear joins.
    /// </summary>
    public GameObject friend;
    /// <summary>
    /// The bear's current pick from enemies. Each frame it moves toward the closest candidate, and
    /// it is cleared when the target leaves the surface or dies.
    /// </summary>
    public GameObject enemy;
    /// <summary>
    /// One slot with a different meaning per specialization: the flower or thorn bush a grazer
    /// eats, the bridge a bear fishes at, and the pen a pig is led to or kept in.
    /// </summary>
    public GameObject farm;
    /// <summary>
    /// Hunt and click candidates, cleared and refilled every frame near the end of the behaviour
    /// block. Code earlier in Update reads the list as the previous frame left it.
    /// </summary>
    public List<GameObject> people;
    /// <summary>
    /// Assigned by reference from DNS.animalworkpeople while the animal lives, so changes made
    /// through DNS show up here without a rebuild.
    /// </summary>
    public List<GameObject> workpeople;
    /// <summary>
    /// Scratch list reused for food sources in range or for candidate pens, depending on
    /// specialization. Each user clears it before filling it.
    /// </summary>
    public List<GameObject> farms;
    /// <summary>
    /// The bear's target candidates, rebuilt from tags every frame.
    /// </summary>
    public List<GameObject> enemies;
    public List<GameObject> torches;
    /// <summary>
    /// Latched after a bear roars. While it is set, the walk and idle clips are skipped and the
    /// bear neither wanders nor fishes, so it stands facing its enemy. The flag is cleared when the
    /// bear is out of range with no fighting friend, or when it starts an attack.
    /// </summary>
    public bool roar;
    public bool starting;
    /// <summary>
    /// Set once the death sound has played. Nothing in this class resets it, and the object is
    /// destroyed when dying ends.
    /// </summary>
    public bool b;
    /// <summary>
    /// Hover highlight shown when a villager can be sent hunting. It also lets OnGUI draw the white
    /// cursor marker.
    /// </summary>
    public bool whiteb;
    /// <summary>
    /// Hover highlight shown when a hero or soldiers are selected, marking the animal as an attack
    /// target.
    /// </summary>
    public bool shown;
    /// <summary>
    /// Patrol direction: true walks toward first, false toward second. Meals and fishing set it
    /// when they end, so the walk resumes in a known direction.
    /// </summary>
    public bool left;
    /// <summary>
    /// True while no villager is assigned to this animal. Hunt orders set it false, while
    /// cancelling, kills and a stale worker set it true again. Feeding, fishing and the hunt button
    /// all require it.
    /// </summary>
    public bool empty;
    /// <summary>
    /// Chooses the walk clip over the idle one. Movement code sets it and the waypoint pause clears
    /// it.
    /// </summary>
    public bool animate;
    /// <summary>
    /// Combat flag. Here it is set when a bear closes in or joins its friend, and the combat block
    /// chases and strikes near while it is true.
    /// </summary>
    public bool fight;
    /// <summary>
    /// Pig states run taming, then tamed, then prisoned. This class never sets taming to true, only
    /// clears it, and it sets tamed only when a penned pig loses its pen.
    /// </summary>
    public bool taming;
    public bool tamed;
    /// <summary>
    /// Set when a tamed pig reaches its pen. From then on the pen's alive count decides when the
    /// pig is removed.
    /// </summary>
    public bool prisoned;
    /// <summary>
    /// Nothing in this class sets frozen or bloodb to true. Here they only count down and draw
    /// their status icon.
    /// </summary>
    public bool frozen;
    public bool bloodb;
    /// <summary>
    /// Private hit-flash state: Damage sets damaged and puts damagetimer at 10, and Update
    /// alternates the damaged and chosen materials until the timer runs out.
    /// </summary>
    bool damaged;
    float damagetimer;
    /// <summary>
    /// 1, 3 and 4 run the full behaviour for the pig, the grazers and the bear. 2 gets only status
    /// effects, materials, visibility and pen handling.
    /// </summary>
    public int specialization;
    /// <summary>
    /// Type 0 is the only value that plays deer clips and eats flowers; any other value plays camel
    /// clips and eats thorn bushes. Type 1 is also the value that lies down and is left out of hunt
    /// orders.
    /// </summary>
    public int type;
    /// <summary>
    /// Two meanings: the bleed ticks left while bloodb is set, and for camels the idle pick, where
    /// 1 plays CamelChew. A camel's idle roll can therefore change how many bleed ticks remain.
    /// </summary>
    public int bloodi;
    /// <summary>
    /// Falls below zero freely. Anything at or under 0 counts as dead, and a negative value also
    /// passes the overlay's cursor-distance test in OnGUI.
    /// </summary>
    public float hp = 100;
    /// <summary>
    /// Copied from hp at first spawn. It is the bear's regeneration cap and sets the health-bar
    /// frame width.
    /// </summary>
    public float maxhp;
    /// <summary>
    /// Freeze countdown in frames at 60 per second, reset to 200 when the freeze ends.
    /// </summary>
    public float frozenf = 200;
    /// <summary>
    /// Defaults to 0, so a wounded bear gains its first point on the first frame and then one every
    /// 360 frames. Example: from 90 of 100 hp, one point comes at once and the other nine take 9 ×
    /// 360 = 3240 frames, 54 s.
    /// </summary>
    public float hptimer;
    /// <summary>
    /// Bleed tick countdown. It is left at 200 after each tick, so only the first bleed in the
    /// animal's life waits 150 frames and later ones wait 200.
    /// </summary>
    public float bloodf = 150;
    /// <summary>
    /// Death countdown in frames. The 50 default is replaced by 200 on first spawn, and a restored
    /// animal keeps its saved value.
    /// </summary>
    public float t = 50;
    /// <summary>
    /// Horizontal reach for strikes, reset in every Start to 0.5 units, or 0.7 for bears.
    /// </summary>
    public float attackrange;
    /// <summary>
    /// The bear's horizontal offset from the bridge while fishing, rerolled in Start and after each
    /// fishing trip.
    /// </summary>
    public float rand;
    /// <summary>
    /// Base strike damage. Villagers and soldiers with defence 1 or more lose damage minus a tenth
    /// of their defence, floored: defence 25 gives 15 - 2.5 = 12.5, so 12. Heroes take damage / 3,
    /// and mercenaries a fixed 5.
    /// </summary>
    public int damage = 15;
    /// <summary>
    /// One counter shared by the waypoint pause, a grazer's meal and a bear's fishing. Each use
    /// overwrites the value the others left.
    /// </summary>
    public float waiting = 100;
    /// <summary>
    /// Strike cooldown gate: a strike needs it at or below 0.
    /// </summary>
    public float attackspeed = 80;
    /// <summary>
    /// Units per second for MoveTowards. First spawn replaces the 1.5 default with 0.7, so a
    /// 4.5-unit patrol leg takes about 4.5 / 0.7 = 6.4 s.
    /// </summary>
    public float speed = 1.5f;
    /// <summary>
    /// Frames until the next meal or fishing trip, counted at 60 per second while the animal
    /// wanders. On first spawn Start sets it to 0 for specialization 2 and to 900 to 2700 for
    /// grazers.
    /// </summary>
    public float timer = 300;
    /// <summary>
    /// 0 means first spawn. Start sets it to 1 after initializing the stats, so a saved and
    /// restored animal skips that setup.
    /// </summary>
    public int savecheck;
    public float Blend;
    /// <summary>
    /// Picked each frame at the top of Update: shownmat on hover, defaultmat when free or penned,
    /// chosenmat when assigned, and damagedmat alternating with chosenmat during a hit flash.
    /// </summary>
    public Material defaultmat;
    public Material chosenmat;
    public Material damagedmat;
    public Material shownmat;
    /// <summary>
    /// Stretched to hp/3 px wide, while the frame texture is drawn around it at maxhp/3 px.
    /// </summary>
    public Texture2D healthbar;
    public Texture2D sword;
    /// <summary>
    /// Status icons drawn beside the animal. The blood icon replaces the frost icon when both
    /// effects are active.
    /// </summary>
    public Texture2D frozent;
    public Texture2D bloodt;
    public Texture2D frame;
    /// <summary>
    /// Cursor marker drawn at Perc(10) size while whiteb is set.
    /// </summary>
    public Texture2D white;
    /// <summary>
    /// The animal's screen position from WorldToScreenPoint, with y measured up from the bottom.
    /// OnGUI subtracts it from Screen.height where IMGUI's top-left origin is needed.
    /// </summary>
    public Vector3 screenPos;
    public GameObject obj;
    /// <summary>
    /// The Control-tagged object whose ControlScript supplies the UI scale and the volume each
    /// frame.
    /// </summary>
    public GameObject controller;
    /// <summary>
    /// Taken from the main camera. It holds the shared state this class reads and writes: days,
    /// resources, idle villager and soldier lists, selection and tutorial flags, and the ID
    /// counter.
    /// </summary>
    public DayNightScript DNS;
    /// <summary>
    /// Enabled only while sprite_state is true.
    /// </summary>
    public BlendScript Blends;
    /// <summary>
    /// True when the animal passes the Haze and camera-distance test. It drives the renderer,
    /// collider, blend script, bear audio and the overlay.
    /// </summary>
    bool sprite_state;
    public SpriteRenderer SR;
    public BoxCollider2D BC;
    /// <summary>
    /// Cached in Start; Update and OnGUI use it for every position and rotation change.
    /// </summary>
    public Transform myTransform;
    public AudioSource thissource;
    public Animator anim;
    public AudioClip hit;
    public AudioClip attackk;

    Dictionary<Renderer, Material> _defaultMaterials;
    Dictionary<Renderer, Material> _damageMaterials;

    /// <summary>
    /// Gathers the objects for several tags into one array. A tag with no objects adds nothing, so
    /// an empty tag list gives an empty array.
    /// </summary>
    public static GameObject[] FindGameObjectsByTags(string[] tags)
    {
        List<GameObject> list = new List<GameObject>();
        foreach (string tag in tags)
        {
            // Results are appended without a duplicate check, so a tag listed twice adds its
            // objects twice.
            list.AddRange(GameObject.FindGameObjectsWithTag(tag));
        }
        return list.ToArray();
    }

    /// <summary>
    /// Shared by every animal and copied from the control object each frame. It stays 0 until the
    /// first Update runs, so Perc returns 0 before then.
    /// </summary>
    public static float PercentScale;

    /// <summary>
    /// Converts a percentage of the shorter screen side into pixels, then scales it by the user's
    /// PercentScale setting. Example: on a 1920x1080 screen with PercentScale 100, Perc(3.3f) =
    /// 10.8 * 3.3 = 35.64, which floors to a 35 px font.
    /// </summary>
    public static float Perc(float rate)
    {
        // Using the shorter side keeps sizes the same relative to the window, whether it is wider
        // or taller.
        float iBaseScreenSize = Screen.height > Screen.width ? Screen.width : Screen.height;
        float i1PC = iBaseScreenSize / 100f;
        // A PercentScale of 50 halves every size. The result is a float, and callers floor it
        // where they need a whole pixel count.
        return (i1PC * rate) * (PercentScale / 100f);
    }

    // Use this for initialization
    void Start()
    {
        myTransform = transform;
        // Start needs the main camera to carry DayNightScript, because DNS fields are read later
        // in Start.
        DNS = Camera.main.GetComponent<DayNightScript>();
        // BlendScript is toggled in every Update by visibility, so the GameObject needs one.
        Blends = GetComponent<BlendScript>();
        // Creates the two patrol waypoints as separate scene objects named after this animal. The
        // animal walks back and forth between them.
        first = new GameObject();
        // The waypoint names are built before the ID is appended to the animal's name further
        // down. On first spawn an animal named Deer with ID 7 gets waypoints FirstDeer and
        // SecondDeer, and is itself renamed Deer7.
        first.name = "First" + name;
        second = new GameObject();
        second.name = "Second" + name;

        if (specialization != 4)
        {
            // The Vector2 converts to a Vector3 with z 0, so non-bear waypoints sit at depth 0
            // whatever the animal's z.
            first.transform.position = new Vector2((float)myTransform.position.x, myTransform.position.y);
            // Random.Range(4.5f, 4.5f) always returns 4.5, so the second waypoint sits exactly 4.5
            // units to the left of the spawn point.
            second.transform.position = new Vector2((float)myTransform.position.x - UnityEngine.Random.Range(4.5f, 4.5f), myTransform.position.y);
        }

        else
        {
            // Bears keep a depth: the first waypoint uses z 2 and the second z 5. The fishing walk
            // also moves at z 5.
            first.transform.position = new Vector3((float)myTransform.position.x, myTransform.position.y, 2);
            // Both bear waypoints share the spawn y and differ in z, so the Vector3 MoveTowards in
            // the patrol walks the bear's depth between 2 and 5 as it goes.
            second.transform.position = new Vector3((float)myTransform.position.x - UnityEngine.Random.Range(4.5f, 4.5f), myTransform.position.y, 5);
        }

        // This setup runs only while savecheck is 0. An animal restored with savecheck already 1
        // keeps its saved hp, maxhp, timers and name.
        if (savecheck == 0)
        {
            // maxhp is taken from the inspector hp at first spawn. The health-bar frame width is
            // derived from it.
            maxhp = hp;
            // Setting empty on first spawn marks the animal as unassigned, while a restored animal
            // keeps its saved assignment state.
            empty = true;
            // Death countdown: 200 frames at 60 per second is about 3.3 seconds of death animation
            // before the object is destroyed.
            t = 200;

            // Specialization 2 starts with its timer at 0. Its Update skips the feeding code, so
            // the value is not counted down there.
            if (specialization == 2)

            {
                timer = 0;
            }

            if (specialization == 3)
            {
                // A grazer waits 900 to 2700 frames (15 to 45 s at 60 per second) before it first
                // looks for food.
                timer = UnityEngine.Random.Range(900, 2700);
            }

            // A first-spawned animal can strike as soon as it is in range.
            attackspeed = 0;
            // Overrides whatever speed the inspector set; restored animals keep their saved speed
            // instead.
            speed = 0.7f;
            // Appends the global counter and advances it, so each first-spawned animal gets a
            // distinct name.
            name = name + DNS.ID;
            // The counter lives on DNS, so every animal in the scene shares it.
            DNS.ID++;
            savecheck = 1;
        }

        if (specialization != 4)
        {
            // Runs on every Start, so attackrange is never taken from saved data.
            attackrange = 0.5f;
        }

        else
        {
            attackrange = 0.7f;
            // Per-bear offset of up to ±0.25 units at the fishing spot, so several bears do not
            // stand on the same point.
            rand = UnityEngine.Random.Range(-0.25f, 0.25f);
        }

        // Font sizes follow Perc, so they depend on the current PercentScale value.
        main.label.fontSize = Mathf.FloorToInt(Perc(3.3f));
        // Both sizes floor Perc(3.3). On a 1280x720 window with PercentScale 100 that is 7.2 × 3.3
        // = 23.76, so 23 px.
        main.button.fontSize = Mathf.FloorToInt(Perc(3.3f));

        // Update uses SR, BC, anim and thissource without null checks on most paths, so the
        // GameObject needs a SpriteRenderer, BoxCollider2D, Animator and AudioSource.
        SR = GetComponent<SpriteRenderer>();
        BC = GetComponent<BoxCollider2D>();
        anim = GetComponent<Animator>();
        thissource = GetComponent<AudioSource>();
        obj = this.gameObject;
        // When no Control object exists, Update skips the scale and volume sync, and PercentScale
        // keeps its previous value.
        controller = GameObject.FindGameObjectWithTag("Control");
    }

    // Update is called once per frame
    void Update()
    {
        // Freeze lasts 200 frames at 60 per second, about 3.3 seconds, then frozenf is reset for
        // the next freeze.
        if (frozen)
        {
            // Subtracting Time.deltaTime × 60 turns seconds into nominal 60-per-second frames, so
            // the duration stays the same at any frame rate.
            frozenf -= Time.deltaTime * 60;

            if (frozenf <= 0)
            {
                frozen = false;
                frozenf = 200;
            }
        }

        // Bleeding costs 5 hp per tick and spawns a blood effect. The first tick comes after 150
        // frames (2.5 s) and later ticks every 200 frames. It stops after bloodi ticks, and bloodi
        // is then reset to 5.
        if (bloodb)
        {
            bloodf -= Time.deltaTime * 60;

            if (bloodf <= 0)
            {
                // Bleeding runs before the death check and ignores hp, so it keeps lowering hp on
                // an animal that is already dying.
                hp = hp - 5;
                Instantiate(blood, myTransform.position, myTransform.rotation);
                // With bloodi at 5, five ticks remove 25 hp over 150 + 4 × 200 = 950 frames, about
                // 15.8 s.
                bloodi--;
                bloodf = 200;
            }

            // A bleed started with bloodi already at 0 ends on its first frame and only refills
            // bloodi to 5.
            if (bloodi <= 0)
            {
                bloodb = false;
                bloodi = 5;
            }
        }


        // Material priority while not flashing from a hit: the hover or highlight material wins.
        // After that comes the default material when the animal is free or penned, then the chosen
        // material when a villager is assigned.
        if (!damaged)
        {

            if (SR != null)
            {
                if (shown || whiteb)
                {
                    SR.material = shownmat;
                }

                else
                {

                    // A tamed animal that still has a villager assigned matches neither case and
                    // keeps the material it already had.
                    if (empty || prisoned)
                    {
                        SR.material = defaultmat;
                    }

                    else if (!empty && !tamed && !prisoned)
                    {
                        SR.material = chosenmat;
                    }
                }
            }
        }

        else
        {
            // The hit flash lasts 10 units at 20 per second, which is 0.5 s. While damagetimer %
            // 10 is above 5 (the first quarter second) the damaged material shows, and afterwards
            // the chosen one.
            damagetimer -= Time.deltaTime * 20;

            // For a timer between 0 and 10 the modulo is the value itself, so this acts as a plain
            // threshold. A frame that drives the timer below 0 gives a negative remainder and
            // shows the chosen material before the reset below.
            if (damagetimer % 10 > 5)
            {
                SR.material = damagedmat;
            }

            else
            {
                SR.material = chosenmat;
            }


            if (damagetimer <= 0) {
                damagetimer = 10;
                // Clearing damaged hands the material back to the choice above on the next frame.
                damaged = false;
            }

        }

        // The animal counts as on screen only if Haze reports it visible and it lies within 15
        // units horizontally of the camera. Renderer, collider and blending are all switched off
        // otherwise.
        if (Haze.isVisible(transform.position) && Vector2.Distance(myTransform.position, new Vector2(Camera.main.transform.position.x, myTransform.position.y)) < 15f)
        { sprite_state = true; }
        else sprite_state = false;

        // Blends is toggled every frame, so the blend script runs only while the animal is on
        // screen.
        Blends.enabled = sprite_state;


        if (controller != null)
        {
            // Every animal copies the same value into the static field, so all of them size their
            // overlay from the latest control setting.
            PercentScale = controller.GetComponent<ControlScript>().percent;
            // The audio volume follows the global sound setting every frame.
            thissource.volume = controller.GetComponent<ControlScript>().sound;

        }

        // Non-bears make sound only while fighting or dying. Bears make sound whenever visible.
        // Both are silent while the game is paused.
        if (specialization != 4)
        {
            // Disabling the AudioSource also cuts off a clip it is still playing, so a death sound
            // can be cut short once the source is disabled, for example by a pause.
            thissource.enabled = (fight || hp <= 0) && !DNS.paused && !DNS.pause;
        }

        else thissource.enabled = sprite_state && !DNS.paused && !DNS.pause;

        // Checking before assigning avoids setting the property when it is already right.
        if (SR.enabled != sprite_state)
            SR.enabled = sprite_state;

        // The collider is only turned on again while hp is above 0, so a dying animal stays
        // unclickable even when back on screen.
        if (BC.enabled != sprite_state && hp > 0)
            BC.enabled = (sprite_state && hp > 0) ? true : false;

        // Everything except specialization 2 runs the full behaviour below. Specialization 2 only
        // gets the bleeding, freeze, material, visibility and prison handling.
        if (specialization != 2)
        {
            // near is the villager a click would send hunting; it is picked from the people list
            // built at the end of the previous frame.
            if (near == null && people.Count > 0 && people != null) near = people[UnityEngine.Random.Range(0, people.Count - 1)];            
            // A dead villager target clears both near and fight, while the next line clears only
            // near for a dead hero.
            if (near != null && near.GetComponent<Aborigen>() != null && near.GetComponent<Aborigen>().hp <= 0) { near = null; fight = false; }
            if (near != null && near.GetComponent<HeroScript>() != null && near.GetComponent<HeroScript>().hp <= 0) near = null;

            // worknear is picked at random only when it is unset. The loop below replaces that
            // pick with a worker who is hunting this animal, if there is one.
            if (worknear == null && workpeople.Count != 0) { worknear = workpeople[UnityEngine.Random.Range(0, workpeople.Count - 1)]; }

            if (workpeople != null && workpeople.Count != 0)
            {
                // Entries of workpeople are read through Aborigen with no null check, so each one
                // needs that component.
                if (worknear != null && worknear.GetComponent<Aborigen>().hp <= 0) { worknear = null; }

                foreach (GameObject man in workpeople)
                {

                    if (man != null)
                    {
                        // If a villager in workpeople is hunting this animal, that villager
                        // replaces worknear.
                        if (worknear != null && man.GetComponent<Aborigen>().hunting && man.GetComponent<Aborigen>().animal == this.gameObject && man.GetComponent<Aborigen>().work != 2) worknear = man;

                        if (worknear == null) worknear = workpeople[UnityEngine.Random.Range(0, workpeople.Count - 1)];

                    }
                }
            }

            // If the tracked worker is hunting something else, this animal counts as unassigned
            // again.
            if (worknear != null && worknear.GetComponent<Aborigen>().animal != this.gameObject) { empty = true; }
            // The waypoint pause runs only for a calm, free, living animal; fighting, taming and
            // tamed animals are moved by their own blocks below.
            if (!fight && !tamed && !taming && hp > 0)
            {
                // The animal waits at a waypoint, counting waiting down at 60 per second, then
                // turns toward the other waypoint.
                if (Vector2.Distance(myTransform.position, second.transform.position) < 0.1f)
                {
                    animate = false;
                    waiting -= Time.deltaTime * 60;
                    if (waiting <= 0)
                    {
                        // Every type other than 1 only pauses and turns.
                        if (type != 1)
                        {
                            left = true;
                            // Integer Range(50, 150) returns 50 to 149 frames, about 0.8 to 2.5 s.
                            waiting = UnityEngine.Random.Range(50, 150);
                        }

                        else
                        {
                            // Range(1, 5) returns 1 to 4, so a camel lies down with a one-in-four
                            // chance. That rest takes 350 to 600 frames.
                            if (UnityEngine.Random.Range(1, 5) == 1)
                            {
                                // left is not changed after lying down, so the camel stays at this
                                // waypoint, waits out the rest and then rolls again.
                                anim.Play("CamelLay");
                                waiting = UnityEngine.Random.Range(350, 600);
                            }
                            else
                            {
                                // For camels bloodi also picks the idle animation (1 plays
                                // CamelChew). Range(1, 3) yields 1 or 2.
                                bloodi = UnityEngine.Random.Range(1, 3);
                                left = true;
                                // 200 to 349 frames, about 3.3 to 5.8 s.
                                waiting = UnityEngine.Random.Range(200, 350);
                            }
                        }
                    }
                }

                // Mirror of the block above for the first waypoint: when the wait ends, left is
                // cleared and the animal heads back to second.
                if (Vector2.Distance(myTransform.position, first.transform.position) < 0.1f)
                {
                    animate = false;

                    waiting -= Time.deltaTime * 60;

                    if (waiting <= 0)
                    {
                        if (type != 1)
                        {
                            left = false;
                            waiting = UnityEngine.Random.Range(50, 150);
                        }

                        else
                        {
                            if (UnityEngine.Random.Range(1, 5) == 1)
                            {
                                anim.Play("CamelLay");
                                waiting = UnityEngine.Random.Range(350, 600);
                            }
                            else
                            {
                                bloodi = UnityEngine.Random.Range(1, 3);
                                left = false;
                                waiting = UnityEngine.Random.Range(200, 350);
                            }
                        }
                    }
                }
            }

            // The clip is chosen after the waypoint pause and before movement. A pause that
            // cleared animate this frame therefore shows the idle clip, even if movement sets
            // animate true again later in the frame.
            if (hp > 0)
            {
                if (animate)
                {
                    if (specialization == 1)
                    {
                        anim.Play("AnimalWalk");
                    }

                    if (specialization == 3)
                    {
                        // Any type other than 0 plays the camel walk.
                        if (type == 0)
                            anim.Play("DeerWalk");
                        else anim.Play("CamelWalk");

                    }

                    // A roaring bear keeps its roar clip instead of walking.
                    if (specialization == 4 && !roar)
                    {
                        anim.Play("BearWalk");
                    }

                }

                else
                {
                    // Idle clips play only for a calm, free, living animal; fighting, taming and
                    // dying animals set their own clips further down.
                    if (!fight && !tamed && !taming && hp > 0)
                    {
                        if (specialization == 1)
                        {
                            anim.Play("Default");
                        }

                        if (specialization == 3)
                        {
                            // Grazers and bears play their idle animation only while not heading
                            // to food or fishing. That is when the timer is still running, a
                            // villager is assigned, or the day count is between 19 and 30.
                            if (timer > 0 || empty == false || (DNS.days >= 19 && DNS.days <= 30))
                            {
                                if (type == 0)
                                {
                                    anim.Play("DeerDefault");
                                }

                                else if (bloodi != 1)
                                    anim.Play("CamelDefault");
                                else anim.Play("CamelChew");
                            }
                        }

                        if (specialization == 4)
                        {
                            // Bears use the same condition as grazers, and a roaring bear keeps
                            // its roar clip.
                            if (timer > 0 || empty == false || (DNS.days >= 19 && DNS.days <= 30))
                            {
                                if (!roar)
                                {
                                    anim.Play("DefaultBear");
                                }
                            }
                        }
                    }

                }
            }

            // The three patrol walks below share one pattern. Grazers and bears add a feeding or
            // fishing step that takes over once their timer runs out.
            if (!fight && !tamed && !taming && hp > 0)
            {
                if (specialization == 1)
                {
                    // left means heading to the first waypoint, and !left to the second. The
                    // sprite faces the direction of travel by rotating 180 degrees around y.
                    if (left)
                    {
                        // On arrival, the pause block above clears animate every frame before the
                        // clip is chosen. This line sets it true again, but the arrived animal
                        // still shows its idle clip.
                        if (Vector2.Distance(myTransform.position, second.transform.position) > 0.05f)
                        {
                            animate = true;
                        }

                        // The Vector3 MoveTowards moves z too, so a pig also walks toward its
                        // waypoint's depth, which is 9 once it is penned.
                        myTransform.position = Vector3.MoveTowards(myTransform.position, first.transform.position, speed * Time.deltaTime);


                        // A target at larger x gives a 180-degree y rotation and one at smaller x
                        // gives 0. Equal x leaves the rotation as it was.
                        if (myTransform.position.x - first.transform.position.x < 0)
                        {
                            myTransform.eulerAngles = new Vector3(0, 180, 0);
                        }
                        if (myTransform.position.x - first.transform.position.x > 0)
                        {
                            myTransform.eulerAngles = new Vector3(0, 0, 0);
                        }
                    }

                    if (!left)
                    {
                        if (Vector2.Distance(myTransform.position, first.transform.position) > 0.05f)
                        {
                            animate = true;
                        }

                        myTransform.position = Vector3.MoveTowards(myTransform.position, second.transform.position, speed * Time.deltaTime);


                        if (myTransform.position.x - second.transform.position.x < 0)
                        {
                            myTransform.eulerAngles = new Vector3(0, 180, 0);
                        }
                        if (myTransform.position.x - second.transform.position.x > 0)
                        {
                            myTransform.eulerAngles = new Vector3(0, 0, 0);
                        }
                    }
                }

                if (specialization == 3)
                {
                    // Grazers wander only while the food timer runs, a villager is assigned, or
                    // the day is 19 to 30. On days 19 to 30 they never go to eat.
                    if (timer > 0 || DNS.days >= 19 && DNS.days <= 30 || !empty && !fight)
                    {
                        if (left)
                        {
                            if (Vector2.Distance(myTransform.position, second.transform.position) > 0.05f)
                            {
                                animate = true;
                            }

                            myTransform.position = Vector3.MoveTowards(myTransform.position, first.transform.position, speed * Time.deltaTime);


                            if (myTransform.position.x - first.transform.position.x < 0)
                            {
                                myTransform.eulerAngles = new Vector3(0, 180, 0);
                            }
                            if (myTransform.position.x - first.transform.position.x > 0)
                            {
                                myTransform.eulerAngles = new Vector3(0, 0, 0);
                            }
                        }

                        if (!left)
                        {
                            if (Vector2.Distance(myTransform.position, first.transform.position) > 0.05f)
                            {
                                animate = true;
                            }

                            myTransform.position = Vector3.MoveTowards(myTransform.position, second.transform.position, speed * Time.deltaTime);


                            if (myTransform.position.x - second.transform.position.x < 0)
                            {
                                myTransform.eulerAngles = new Vector3(0, 180, 0);
                            }
                            if (myTransform.position.x - second.transform.position.x > 0)
                            {
                                myTransform.eulerAngles = new Vector3(0, 0, 0);
                            }
                        }

                        // The food list is rebuilt every frame from sources within 80 units.
                        farms.Clear();

                        if (type == 0)
                        {
                            // Deer read the flower list kept on DNS and skip destroyed entries.
                            foreach (GameObject flower in DNS.flowerl) {
                                if (flower != null) {
                                    if (Vector2.Distance(myTransform.position, flower.transform.position) < 80) farms.Add(flower);
                                }
                            }                            
                        }

                        else
                        {
                            // Camels search by the thorn tag on every frame they wander, and the
                            // search finds only active objects.
                            GameObject[] bushes = GameObject.FindGameObjectsWithTag("thorn");

                            foreach (GameObject Bush in bushes)
                            {
                                // Both lists keep sources within 80 units by full 2D distance,
                                // while the choice below compares only horizontal distance.
                                if (Vector2.Distance(myTransform.position, Bush.transform.position) < 80) farms.Add(Bush);
                            }

                        }

                        // A random source is picked only when none is held.
                        if (farm == null && farms.Count != 0 && farms != null) farm = farms[UnityEngine.Random.Range(0, farms.Count - 1)];

                        if (farm != null && farms.Count != 0 && farms != null)
                        {



                            // A reserved source is dropped while the timer still runs. The loop
                            // below then swaps to a nearer source that is empty and not pressed,
                            // comparing only horizontal distance.
                            if (farm.GetComponent<ObjectScript>() != null && farm.GetComponent<ObjectScript>().pressed && timer > 0) farm = null;

                            // Sources without ObjectScript are never swapped in, so a camel whose
                            // bushes lack one keeps the bush it picked at random.
                            foreach (GameObject far in farms)
                            {
                                if (far.GetComponent<ObjectScript>() != null)
                                {
                                    // Example: with the animal at x 0, a held source at x 10 and a
                                    // free, unpressed one at x 4, the one at x 4 replaces it.
                                    if ((farm == null || Vector2.Distance(myTransform.position, new Vector2(far.transform.position.x, myTransform.position.y)) < Vector2.Distance(myTransform.position, new Vector2(farm.transform.position.x, myTransform.position.y))) &&
                                        far.GetComponent<ObjectScript>().empty && !far.GetComponent<ObjectScript>().pressed)
                                        farm = far;
                                }
                            }
                        }

                        // The food countdown runs at 60 per second, and only while wandering.
                        timer -= Time.deltaTime * 60;
                    }

                    // Feeding needs the timer spent, no fight and no assigned villager, so a hunt
                    // order stops the animal from heading to food.
                    if (timer <= 0 && !fight && empty)
                    {
                        if (DNS.days < 19 || DNS.days > 30)
                        {

                            if (farm != null)
                            {

                                // A camel's thorn bush needs no ObjectScript. A deer's flower must
                                // have one, because the flower's sapling is reset.
                                if (farm.GetComponent<ObjectScript>() != null || type != 0)
                                {
                                    // For deer, the flower's sapling is set to 0 on every frame of
                                    // the approach and the meal.
                                    if (type == 0) farm.GetComponent<ObjectScript>().sapling = 0;

                                    // The 0.5 units are horizontal: the animal stops walking once
                                    // it is this close in x, whatever the difference in y.
                                    if (Vector2.Distance(myTransform.position, new Vector2(farm.transform.position.x, myTransform.position.y)) > 0.5f)
                                    {
                                        animate = true;

                                        // Same facing rule as the patrol: food at larger x gives
                                        // 180 degrees.
                                        if ((float)farm.transform.position.x - (float)myTransform.position.x < 0)
                                        {
                                            myTransform.eulerAngles = new Vector3(0, 0, 0);
                                        }
                                        if ((float)farm.transform.position.x - (float)myTransform.position.x > 0)
                                        {
                                            myTransform.eulerAngles = new Vector3(0, 180, 0);
                                        }

                                        if (type == 0)
                                        {
                                            // The eating duration is set while walking to the
                                            // food: 200 frames for a deer and 500 for a camel.
                                            if (waiting != 200)
                                                waiting = 200;
                                        }

                                        else if (waiting != 500)
                                            waiting = 500;

                                        // Only x changes; the animal keeps its own y and z.
                                        myTransform.position = Vector3.MoveTowards(myTransform.position, new Vector3(farm.transform.position.x, myTransform.position.y, myTransform.position.z), speed * Time.deltaTime);
                                    }

                                    else
                                    {
                                        animate = false;
                                        if (type == 0)
                                        {
                                            if (specialization == 3) GetComponent<Animator>().Play("DeerEat");
                                        }

                                        else
                                        {
                                            GetComponent<Animator>().Play("CamelEat");
                                        }

                                        // 200 frames is about 3.3 s of eating for a deer, and 500
                                        // frames about 8.3 s for a camel.
                                        waiting = waiting - Time.deltaTime * 60;

                                        if (waiting <= 0)
                                        {
                                            if (type == 0)
                                            {
                                                // Only flowers are consumed. Camels leave the thorn
                                                // bush in place.
                                                Destroy(farm);
                                                farm = null;
                                            }
                                            // left false sends the animal toward the second
                                            // waypoint once it resumes wandering.
                                            left = false;
                                            waiting = 200;
                                            // After a meal the next one is 1500 to 2000 frames
                                            // away, about 25 to 33 s.
                                            timer = UnityEngine.Random.Range(1500, 2000);
                                            animate = true;
                                        }
                                    }
                                }
                            }

                            else timer = 2000;
                        }
                    }
                }

                if (specialization == 4)
                {
                    // A wounded bear regains 1 hp every 360 frames (6 s at 60 per second), up to
                    // maxhp.
                    if (hp < maxhp)
                    {
                        hptimer -= Time.deltaTime * 60;

                        if (hptimer <= 0)
                        {
                            hp++;
                            hptimer = 360;
                        }
                    }

                    // The bear's enemy list is rebuilt every frame. Villagers who are mining,
                    // swimming, out of the fight, in the tropics, dead or in the dungeon are left
                    // out, as are soldiers who are mining or working.
                    enemies.Clear();
                    GameObject[] people = GameObject.FindGameObjectsWithTag("man");

                    foreach (GameObject pe in people)
                    {
                        // Every man and woman object is read through Aborigen with no null check,
                        // so each one needs that component.
                        if (!pe.GetComponent<Aborigen>().mining && !pe.GetComponent<Aborigen>().swim && !pe.GetComponent<Aborigen>().fightoff && !pe.GetComponent<Aborigen>().tropic && !pe.GetComponent<Aborigen>().death && !pe.GetComponent<Aborigen>().dungeon && !pe.GetComponent<Aborigen>().death) enemies.Add(pe);
                    }

                    GameObject[] women = GameObject.FindGameObjectsWithTag("woman");

                    foreach (GameObject pe in women)
                    {
                        if (!pe.GetComponent<Aborigen>().mining && !pe.GetComponent<Aborigen>().swim && !pe.GetComponent<Aborigen>().fightoff && !pe.GetComponent<Aborigen>().tropic && !pe.GetComponent<Aborigen>().death && !pe.GetComponent<Aborigen>().dungeon && !pe.GetComponent<Aborigen>().death) enemies.Add(pe);
                    }

                    GameObject[] soldiers = GameObject.FindGameObjectsWithTag("soldier");

                    foreach (GameObject soldier in soldiers)
                    {
                        // Soldiers and catapults are read through SoldierScript in the same way,
                        // so each needs that component.
                        if (!soldier.GetComponent<SoldierScript>().mining && !soldier.GetComponent<SoldierScript>().workbool && !soldier.GetComponent<SoldierScript>().death) enemies.Add(soldier);
                    }

                    GameObject[] catapults = GameObject.FindGameObjectsWithTag("catapult");

                    foreach (GameObject a in catapults)
                    {
                        if (!a.GetComponent<SoldierScript>().death) enemies.Add(a);
                    }

                    GameObject[] heroes = GameObject.FindGameObjectsWithTag("hero");

                    foreach (GameObject pe in heroes)
                    {
                        enemies.Add(pe);
                    }

                    // Heroes and the monk, worker and clown tags are added with no state checks.
                    GameObject[] otherpeople = FindGameObjectsByTags(new string[] { "monk", "worker", "clown"});

                    foreach (GameObject pe in otherpeople)
                    {
                        enemies.Add(pe);
                    }

                    // The bear targets a random candidate at first, then the loop below moves it
                    // onto the closest one.
                    if (enemy == null && enemies.Count != 0 && enemies != null) enemy = enemies[UnityEngine.Random.Range(0, enemies.Count)];
                    // friend is the first bear found by tag. When that is this bear itself it is
                    // cleared, so this bear does not follow its own fight.
                    if (friend == null) friend = GameObject.FindGameObjectWithTag("bear");
                    if (friend == gameObject) friend = null;

                    // Each pass first clears near and fight if the current enemy is a dead
                    // villager, soldier or mercenary. It then moves enemy to pe if pe is closer by
                    // full 2D distance.
                    foreach (GameObject pe in enemies)
                    {
                        if (enemy != null)
                        {
                            // These checks clear only near and fight. enemy itself stays set until
                            // the tag checks after the attack step drop it.
                            if (enemy.tag == "man" || enemy.tag == "woman" || enemy.tag == "dead")
                            {
                                if (enemy.GetComponent<Aborigen>() != null && enemy.GetComponent<Aborigen>().death) { near = null; fight = false; }
                                if (enemy.GetComponent<SoldierScript>() != null && enemy.GetComponent<SoldierScript>().death) { near = null; fight = false; }
                                if (enemy.GetComponent<MercenaryScript>() != null && enemy.GetComponent<MercenaryScript>().hp <= 0) { near = null; fight = false; }
                            }

                            if ((Vector2.Distance(myTransform.position, pe.transform.position) < Vector2.Distance(myTransform.position, enemy.transform.position))) enemy = pe;
                        }
                    }

                    if (enemy != null)
                    {
                        // An enemy within 5 units horizontally makes the bear roar once (the roar
                        // flag). Roaring a villager who is not hunting scares them off the field.
                        if (Vector2.Distance(myTransform.position, new Vector2(enemy.transform.position.x, myTransform.position.y)) < 5)
                        {
                            // One roar per latch. roar stays true until the bear is out of roar
                            // range with no fighting friend, or until it starts an attack.
                            if (!roar)
                            {
                                if (!fight)
                                {
                                    anim.Play("BearRoar");
                                    if (myTransform.position.x - enemy.transform.position.x < 0)
                                    {
                                        myTransform.eulerAngles = new Vector3(0, 180, 0);
                                    }

                                    if (myTransform.position.x - enemy.transform.position.x > 0)
                                    {
                                        myTransform.eulerAngles = new Vector3(0, 0, 0);
                                    }

                                    // The roar uses the same hit clip as the death sound.
                                    thissource.PlayOneShot(hit);

                                    // A roared-at villager abandons every task. Each reserved
                                    // farm, bush, tree, stone, building or outpost is released, so
                                    // nothing stays locked to a villager who left.
                                    Aborigen man = enemy.GetComponent<Aborigen>();

                                    if (man != null)
                                    {
                                        // A villager who is hunting is not scared off and keeps
                                        // every task.
                                        if (!man.hunting)
                                        {
                                            // Both partners' flags are cleared, so the pair is
                                            // released together; this needs the partner to be set.
                                            if (man.reproprocess)
                                            {
                                                man.partner.GetComponent<Aborigen>().reproprocess = false;
                                                man.partner.GetComponent<Aborigen>().sex = false;
                                                man.sex = false;
                                                man.reproprocess = false;
                                            }

                                            // The reserved wheat object is freed and unpressed, so
                                            // another villager can take it.
                                            if (man.deplantbool)
                                            {
                                                man.wheat.GetComponent<ObjectScript>().empty = true;
                                                man.wheat.GetComponent<ObjectScript>().pressed = false;
                                                man.deplantbool = false;
                                            }

                                            // The barracks the villager was learning at is marked
                                            // free.
                                            if (man.learning)
                                            {
                                                man.barracks.GetComponent<BuildingScript>().empty = true;
                                                man.learning = false;
                                            }


                                            if (man.hunting)
                                            {
                                                if (man.animal != null)
                                                {
                                                    man.animal.GetComponent<AnimalScript>().fight = false;
                                                    man.animal.GetComponent<AnimalScript>().taming = false;
                                                    man.animal.GetComponent<AnimalScript>().empty = true;

                                                    if (man.animal.GetComponent<AnimalScript>().farm != null && man.animal.GetComponent<AnimalScript>().specialization == 1)
                                                    {
                                                        man.animal.GetComponent<AnimalScript>().farm.GetComponent<BuildingScript>().empty = true;
                                                        man.animal.GetComponent<AnimalScript>().farm.GetComponent<BuildingScript>().pressed = false;
                                                    }
                                                    man.AniID = string.Empty;
                                                }
                                                man.hunting = false;
                                                man.fight = false;
                                            }

                                            // The outpost is freed and the villager's link to it
                                            // is dropped.
                                            if (man.post)
                                            {
                                                man.outpost.GetComponent<BuildingScript>().empty = true;
                                                man.outpost = null;
                                                man.post = false;
                                            }

                                            // Only the farm's empty flag is reset here; pressed is
                                            // left as it was.
                                            if (man.plantprocess)
                                            {
                                                man.farm.GetComponent<BuildingScript>().empty = true;
                                                man.plantsbool = false;
                                                man.planting = false;
                                                man.plantprocess = false;
                                            }

                                            // The reserved bush is freed and unpressed.
                                            if (man.bushbool)
                                            {
                                                man.bush.GetComponent<ObjectScript>().empty = true;
                                                man.bush.GetComponent<ObjectScript>().pressed = false;
                                                man.bushbool = false;
                                            }

                                            if (man.workbool)
                                            {
                                                // Work codes 1 and 3 hold a tree, and 2, 4 and 5 a
                                                // stone. The reserved object is freed and its ID
                                                // string emptied.
                                                if (man.work == 1 || man.work == 3)
                                                {
                                                    man.tree.GetComponent<ObjectScript>().empty = true;
                                                    man.TreeID = string.Empty;
                                                    man.tree = null;
                                                }

                                                if (man.work == 2 || man.work == 4 || man.work == 5)
                                                {
                                                    man.stone.GetComponent<ObjectScript>().empty = true;
                                                    man.StoneID = string.Empty;
                                                    man.stone = null;
                                                }

                                                // Work 7 ends defending and destroys the villager's
                                                // defence point, if there is one.
                                                if (man.work == 7)
                                                {
                                                    man.defend = false;

                                                    if (man.defpoint != null)
                                                        Destroy(man.defpoint);
                                                }

                                                if (man.work == 8)
                                                {

                                                    if (man.structure.tag == "fisherhouse")
                                                    {
                                                        // A villager interrupted while working at a fisher
                                                        // house gives back 10 wood and 5 stone.
                                                        DNS.wood += 10;
                                                        DNS.stone += 5;
                                                    }

                                                    // Buildings 14 and 20 are released by clearing
                                                    // chapel and farming instead of empty and pressed.
                                                    if (man.structure.GetComponent<BuildingScript>().building != 14 && man.structure.GetComponent<BuildingScript>().building != 20)
                                                    {
                                                        man.structure.GetComponent<BuildingScript>().empty = true;
                                                        man.structure.GetComponent<BuildingScript>().pressed = false;
                                                    }

                                                    else
                                                    {
                                                        man.structure.GetComponent<BuildingScript>().chapel = false;
                                                        man.structure.GetComponent<BuildingScript>().farming = false;
                                                    }
                                                }

                                                // Work 11 and 12 also stop the building's Animator.
                                                if (man.work == 11 || man.work == 12)
                                                {
                                                    man.structure.GetComponent<BuildingScript>().empty = true;
                                                    man.structure.GetComponent<BuildingScript>().pressed = false;
                                                    man.structure.GetComponent<Animator>().Stop();
                                                }

                                                // Whatever the work code, the villager stops
                                                // auto-working and loses its work flags.
                                                man.autowork = false;

                                                man.workprocess = false;
                                                man.workbool = false;
                                            }

                                            // These movement flags are all cleared, whatever was
                                            // in progress.
                                            man.down = false;
                                            man.travel = false;
                                            man.upmine = false;
                                            man.downer = false;
                                            man.upper = false;
                                            man.swim = false;
                                            man.fight = false;

                                            // The bear warning is shown once per game, guarded by
                                            // bearcheck.
                                            if (!DNS.bearcheck)
                                            {
                                                DNS.showaut = true;
                                                DNS.showautint = 44;
                                                DNS.showtimeraut = 550;
                                                DNS.bearcheck = true;
                                            }

                                            // fightoff removes the villager from the bear's
                                            // candidate list on later frames.
                                            man.fightoff = true;
                                            man.outoffight = true;
                                            // roar is cleared here but set true just after this
                                            // block, so the bear still ends the frame latched.
                                            // waiting 100 restarts its pause at a waypoint.
                                            roar = false;
                                            waiting = 100;
                                        }
                                    }

                                    // The latch is set for any enemy kind. For a soldier or hero
                                    // in range, the only effects are the clip, the facing and the
                                    // sound.
                                    roar = true;
                                }

                            }
                        }

                        else
                        {

                            // Out of roar range, the bear calms down unless its friend bear is
                            // still fighting.
                            if (friend != null)
                            {
                                // If the friend is still fighting, this bear's roar and fight stay
                                // as they are.
                                if (!friend.GetComponent<AnimalScript>().fight)
                                {
                                    roar = false;
                                    fight = false;
                                }
                            }

                            else
                            {
                                roar = false;
                                fight = false;
                            }
                        }

                        // Within 3 units the bear attacks. Soldiers, mercenaries and heroes that
                        // are not walking under orders fight back at this bear.
                        if (Vector2.Distance(myTransform.position, new Vector2(enemy.transform.position.x, myTransform.position.y)) < 3 && !fight)
                        {
                            // The attack fires once per approach, because it requires !fight.
                            fight = true;
                            near = enemy;

                            // A soldier who is not walking under orders turns on this bear.
                            if (near.GetComponent<SoldierScript>() != null)
                            {
                                if (!near.GetComponent<SoldierScript>().walk)
                                {
                                    near.GetComponent<SoldierScript>().near = this.gameObject;
                                    near.GetComponent<SoldierScript>().fight = true;
                                }
                            }

                            if (near.GetComponent<MercenaryScript>() != null)
                            {
                                if (!near.GetComponent<MercenaryScript>().walk)
                                {
                                    near.GetComponent<MercenaryScript>().near = this.gameObject;
                                    near.GetComponent<MercenaryScript>().fight = true;
                                }
                            }

                            // A hero who is already fighting keeps its current enemy.
                            if (near.GetComponent<HeroScript>() != null)
                            {
                                if (!near.GetComponent<HeroScript>().walk && !near.GetComponent<HeroScript>().fight)
                                {
                                    near.GetComponent<HeroScript>().enemy = this.gameObject;
                                    near.GetComponent<HeroScript>().fight = true;
                                }
                            }

                            // Clearing roar lets the bear move again, and with fight set the
                            // combat block below chases near.
                            roar = false;
                        }

                        // A bear joins its friend's fight and targets the friend's opponent.
                        if (friend != null && friend.GetComponent<AnimalScript>().fight)
                        {
                            fight = true;
                            // near is copied from the friend on every frame the friend fights, so
                            // both bears strike the same target.
                            near = friend.GetComponent<AnimalScript>().near;

                            if (near.GetComponent<SoldierScript>() != null)
                            {
                                if (!near.GetComponent<SoldierScript>().walk)
                                {
                                    near.GetComponent<SoldierScript>().near = this.gameObject;
                                    near.GetComponent<SoldierScript>().fight = true;
                                }
                            }

                            if (near.GetComponent<MercenaryScript>() != null)
                            {
                                if (!near.GetComponent<MercenaryScript>().walk)
                                {
                                    near.GetComponent<MercenaryScript>().near = this.gameObject;
                                    near.GetComponent<MercenaryScript>().fight = true;
                                }
                            }

                            if (near.GetComponent<HeroScript>() != null)
                            {
                                if (!near.GetComponent<HeroScript>().walk && !near.GetComponent<HeroScript>().fight)
                                {
                                    near.GetComponent<HeroScript>().enemy = this.gameObject;
                                    near.GetComponent<HeroScript>().fight = true;
                                }
                            }

                            roar = false;

                        }

                        // Villagers who went underground, left or died are dropped as targets, so
                        // a new enemy is chosen next frame.
                        if (enemy.tag == "man" || enemy.tag == "woman")
                        {
                            // Any of these states drops the target, including down, which the
                            // candidate filter above does not check.
                            if (enemy.GetComponent<Aborigen>().mining || enemy.GetComponent<Aborigen>().tropic
                            || enemy.GetComponent<Aborigen>().dungeon || enemy.GetComponent<Aborigen>().death || enemy.GetComponent<Aborigen>().down || enemy.GetComponent<Aborigen>().fightoff) enemy = null;
                        }

                        // A target whose tag has become dead is dropped too.
                        if (enemy != null && (enemy.tag == "dead")) enemy = null;
                    }

                    // A roaring bear neither wanders nor fishes, so it stays put facing the enemy.
                    if (!roar)
                    {
                        // Bear wandering uses the same conditions as grazers. Its fishing timer
                        // does not run on days 19 to 30.
                        if (timer > 0 || DNS.days >= 19 && DNS.days <= 30 || !empty && !fight)
                        {
                            if (left)
                            {
                                if (Vector2.Distance(myTransform.position, second.transform.position) > 0.05f)
                                {
                                    animate = true;
                                }

                                myTransform.position = Vector3.MoveTowards(myTransform.position, first.transform.position, speed * Time.deltaTime);


                                if (myTransform.position.x - first.transform.position.x < 0)
                                {
                                    myTransform.eulerAngles = new Vector3(0, 180, 0);
                                }
                                if (myTransform.position.x - first.transform.position.x > 0)
                                {
                                    myTransform.eulerAngles = new Vector3(0, 0, 0);
                                }
                            }

                            if (!left)
                            {
                                if (Vector2.Distance(myTransform.position, first.transform.position) > 0.05f)
                                {
                                    animate = true;
                                }

                                myTransform.position = Vector3.MoveTowards(myTransform.position, second.transform.position, speed * Time.deltaTime);


                                if (myTransform.position.x - second.transform.position.x < 0)
                                {
                                    myTransform.eulerAngles = new Vector3(0, 180, 0);
                                }
                                if (myTransform.position.x - second.transform.position.x > 0)
                                {
                                    myTransform.eulerAngles = new Vector3(0, 0, 0);
                                }
                            }

                            if (DNS.days < 19 || DNS.days > 30) timer -= Time.deltaTime * 60;

                        }

                        // Fishing uses the same gate as feeding: timer spent, no fight, no
                        // villager assigned.
                        if (timer <= 0 && !fight && empty)
                        {
                            if (DNS.days < 19 || DNS.days > 30)
                            {
                                // Bears fish at the first object tagged "bridge". The target is
                                // kept until destroyed, since farm is not reset after fishing.
                                if (farm == null) farm = GameObject.FindGameObjectWithTag("bridge");

                                if (farm != null)
                                {
                                    // Both arguments convert to Vector2, so the fixed z of 5 is
                                    // ignored. Only x and y must match within 0.01.
                                    if (Vector2.Distance(myTransform.position, new Vector3(farm.transform.position.x + rand, myTransform.position.y, 5)) > 0.01f)
                                    {
                                        animate = true;

                                        if ((float)farm.transform.position.x + rand - (float)myTransform.position.x < 0)
                                        {
                                            myTransform.eulerAngles = new Vector3(0, 0, 0);
                                        }

                                        if ((float)farm.transform.position.x + rand - (float)myTransform.position.x > 0)
                                        {
                                            myTransform.eulerAngles = new Vector3(0, 180, 0);
                                        }

                                        // 600 is the fishing duration, re-armed on every walking
                                        // frame.
                                        if (waiting != 600)
                                        {
                                            waiting = 600;
                                        }

                                        // The bear keeps its y, shifts x to the bridge plus its
                                        // offset, and moves z toward 5.
                                        myTransform.position = Vector3.MoveTowards(myTransform.position, new Vector3(farm.transform.position.x + rand, myTransform.position.y, 5), speed * Time.deltaTime);

                                    }

                                    else
                                    {
                                        if (waiting > 0)
                                        {
                                            // animate doubles as a once flag: the fishing-start
                                            // clip plays on arrival and is not restarted on later
                                            // frames.
                                            if (animate) { GetComponent<Animator>().Play("BearFishStart"); animate = false; }
                                            // Fishing counts down at 30 per second, so waiting 600
                                            // is about 20 s at the spot.
                                            waiting -= Time.deltaTime * 30;
                                        }

                                        if (waiting <= 0)
                                        {
                                            // The offset is rerolled, so the next trip ends at a
                                            // different spot.
                                            rand = UnityEngine.Random.Range(-0.25f, 0.25f);
                                            // left true sends the bear toward the first waypoint.
                                            left = true;
                                            timer = UnityEngine.Random.Range(1500, 2000);
                                            waiting = 600;
                                            animate = true;
                                        }
                                    }
                                }

                                else timer = 2000;

                            }
                        }
                    }                    
                }
            }

            // Candidate villagers for hunting are rebuilt each frame. Only idle villagers are
            // used, plus non-villager soldiers and intact catapults while the animal is alive.
            people.Clear();

            if (hp > 0)
            {
                // Destroyed entries are skipped.
                foreach (GameObject man in DNS.notbusy)
                {
                    if (man != null)
                    {
                        people.Add(man);
                    }
                }

                // Soldiers carrying Aborigen are left out. Entries are read without a null check,
                // so each one must be live.
                foreach (GameObject man in DNS.soldiers)
                {
                    if (man.GetComponent<Aborigen>() == null)
                        people.Add(man);
                }

                GameObject[] catapults = GameObject.FindGameObjectsWithTag("catapult");

                foreach (GameObject catapult in catapults)
                {
                    // Only catapults with hp above 0 are added.
                    if (catapult.GetComponent<SoldierScript>().hp > 0) people.Add(catapult);
                }

                // workpeople refers to the shared list from DNS itself, not a copy.
                workpeople = DNS.animalworkpeople;
            }

            else
            {

                // A dead animal keeps idle villagers as candidates, and its hunt button in OnGUI
                // offers near from them.
                foreach (GameObject man in DNS.notbusy)
                {
                    if (man != null)
                    {
                        people.Add(man);
                    }
                }
            }

            // A second chance to pick near this frame, from the list just rebuilt.
            if (near == null && people.Count != 0 && people != null) near = people[UnityEngine.Random.Range(0, people.Count - 1)];

            // A tamed pig looks for a pen that is free, not reserved and finished. It only
            // switches pens while it is neither taming nor tamed.
            if (specialization == 1 && tamed)
            {

                farms.Clear();

                // Pens are found by the pigfarm tag, and only free, unreserved, finished pens
                // qualify.
                GameObject[] farming = GameObject.FindGameObjectsWithTag("pigfarm");

                if (farming != null)
                {

                    foreach (GameObject far in farming)
                    {
                        if (far != null && far.GetComponent<BuildingScript>() != null && far.GetComponent<BuildingScript>().empty && !far.GetComponent<BuildingScript>().pressed && !far.GetComponent<BuildingScript>().construction)
                        {
                            farms.Add(far);
                        }
                    }
                }

                if (farm != null)
                {
                    if (!farm.GetComponent<BuildingScript>().empty || farm.GetComponent<BuildingScript>().pressed) { if (!taming && !tamed && farms.Count != 0 && farms != null) farm = farms[UnityEngine.Random.Range(0, farms.Count - 1)]; }
                }

                // A pig that already holds a pen keeps it here; a random pen is picked only when
                // it holds none.
                if (farm == null && farms.Count != 0 && farms != null) farm = farms[UnityEngine.Random.Range(0, farms.Count - 1)];
            }

            // This block and its loop run only for an Aborigen target.
            if (near != null && near.GetComponent<Aborigen>() != null)
            {
                if (!fight)
                {
                    Aborigen man = near.GetComponent<Aborigen>();
                    // A busy villager is not kept as the click target. The loop after this check
                    // moves near to the horizontally closest candidate.
                    if (man.sex || man.hunting || man.down || man.downer || man.tropic || man.death || man.upper || man.dungeon || man.carrying || man.drinking || man.reproprocess || man.bushbool || man.mining || man.workbool || man.stonebool || man.sleepbool || man.plantprocess || man.deplantbool || man.fight || man.learning || man.hunting) { near = null; }
                }

                // The loop acts only while near is still set. A target cleared just above is
                // therefore replaced at the start of the next frame, not here.
                foreach (GameObject man in people)
                {

                    if (people.Count != 0 && near != null)
                    {

                        if (Vector2.Distance(this.transform.position, new Vector2(man.transform.position.x, this.transform.position.y)) < Vector2.Distance(this.transform.position, new Vector2(near.transform.position.x, this.transform.position.y))) { near = man; }
                    }
                }
            }

            // Both near and each candidate must carry Aborigen, so soldiers and catapults in
            // people never replace a villager here.
            foreach (GameObject man in people)
            {
                if (near != null && near.GetComponent<Aborigen>() != null && man.GetComponent<Aborigen>() != null)
                {
                    // Horizontal distance only, with the animal's own y used on both sides.
                    if (Vector2.Distance(myTransform.position, new Vector2(man.transform.position.x, myTransform.position.y)) < Vector2.Distance(myTransform.position, new Vector2(near.transform.position.x, myTransform.position.y)))
                        near = man;

                    // If the current target is busy, any candidate free of those activities takes
                    // over.
                    if (!fight)
                    {
                        Aborigen man2 = man.GetComponent<Aborigen>();
                        Aborigen man3 = near.GetComponent<Aborigen>();

                        if (man3.sex || man3.hunting || man3.downer || man3.tropic || man3.death || man3.upper || man3.dungeon || man3.carrying || man3.drinking || man3.reproprocess || man3.bushbool || man3.mining || man3.workbool || man3.stonebool || man3.sleepbool || man3.plantprocess || man3.deplantbool || man3.fight || man3.learning || man3.hunting)
                        {
                            // The replacement must be free of a shorter list of activities than
                            // the busy test above. A villager who is hunting or fighting can still
                            // replace a busy target.
                            if (!man2.carrying && !man2.death && !man2.downer && !man2.upper && !man2.dungeon && !man2.mining && !man2.drinking && !man2.sex && !man2.reproprocess && !man2.plantprocess && !man2.deplantbool && !man2.workbool && !man2.bushbool && !man2.stonebool && !man2.sleepbool) near = man;
                        }
                    }
                }
            }

            // In combat the animal switches to any villager or hero standing closer who is also
            // fighting.
            if (fight && hp > 0 && near != null)
            {
                // Candidates come from tags rather than people, so a villager busy with other
                // tasks still counts if it is fighting.
                GameObject[] ppl = FindGameObjectsByTags(new string[] { "man", "woman", "hero" });

                foreach (GameObject pl in ppl)
                {
                    // Full 2D distance here, unlike the horizontal checks elsewhere.
                    if (Vector2.Distance(myTransform.position, pl.transform.position) < Vector2.Distance(myTransform.position, near.transform.position))
                    {
                        if (pl.GetComponent<Aborigen>() != null && pl.GetComponent<Aborigen>().fight)
                        {
                            near = pl;
                        }

                        if (pl.GetComponent<HeroScript>() != null && pl.GetComponent<HeroScript>().fight)
                        {
                            near = pl;
                        }
                    }
                }

                // Non-bears stop chasing a villager or hero who is no longer fighting. Bears keep
                // pursuing.
                if (specialization != 4)
                {
                    if (near != null && near.GetComponent<Aborigen>() != null && !near.GetComponent<Aborigen>().fight) near = null;
                    if (near != null && near.GetComponent<HeroScript>() != null && !near.GetComponent<HeroScript>().fight) near = null;
                }

                if (near != null)
                {

                    if (near.transform.position.x - myTransform.position.x < 0)
                    {
                        myTransform.eulerAngles = new Vector3(0, 0, 0);
                    }

                    if (near.transform.position.x - myTransform.position.x > 0)
                    {
                        myTransform.eulerAngles = new Vector3(0, 180, 0);
                    }

                    // The range check compares only horizontal distance: the animal's x against
                    // the target, at the target's height. attackrange is 0.5, or 0.7 for bears.
                    if (Vector2.Distance(new Vector2(myTransform.position.x, near.transform.position.y), near.transform.position) > attackrange)
                    {
                        animate = true;
                        // A step in x only, at speed × deltaTime; the animal's y and z stay the
                        // same.
                        myTransform.position = Vector3.MoveTowards(myTransform.position, new Vector3(near.transform.position.x, myTransform.position.y, myTransform.position.z), speed * Time.deltaTime);
                    }

                    // Checked after the step, so an animal that closes the gap this frame strikes
                    // in the same frame.
                    if (Vector2.Distance(new Vector2(myTransform.position.x, near.transform.position.y), near.transform.position) <= attackrange)
                    {
                        animate = false;
                        if (hp > 0)
                        {
                            // The attack clip plays on every frame in range, not only on a strike.
                            if (specialization == 1)
                            {
                                anim.Play("AnimalAttack");
                            }

                            if (specialization == 3)
                            {
                                anim.Play("DeerAttack");
                            }

                            if (specialization == 4)
                            {
                                anim.Play("BearAttack");
                            }

                        }

                        // One strike per attackspeed cycle. It is set to 90 after hitting and in
                        // this class only returns to 0 through AttackspeedSwitcher.
                        if (attackspeed <= 0)
                        {

                            // Range(1, 5) yields 1 to 4, so an attack sound plays one strike in
                            // four.
                            if (specialization == 1 && UnityEngine.Random.Range(1, 5) == 1) thissource.PlayOneShot(attackk);
                            if (specialization == 3 && UnityEngine.Random.Range(1, 5) == 1) thissource.PlayOneShot(hit);
                            if (specialization == 4 && UnityEngine.Random.Range(1, 5) == 1) thissource.PlayOneShot(attackk);
                            // The blood effect appears at the target's x at a fixed height of
                            // -2.052, not at the target's own y.
                            Instantiate(blood, (Vector2)new Vector2(near.transform.position.x + 0.0f, -2.052f), transform.rotation);

                            if ((near.tag == "man" || near.tag == "woman"))
                            {
                                // Defence below 1 takes the full damage. Example for defence 40:
                                // FloorToInt(15 - 4) = 11.
                                if (near.GetComponent<Aborigen>().defence < 1)
                                    near.GetComponent<Aborigen>().Damage(damage);
                                else
                                    near.GetComponent<Aborigen>().Damage(Mathf.FloorToInt((float)damage - (float)near.GetComponent<Aborigen>().defence * 0.1f));

                                if (!near.GetComponent<Aborigen>().fight)
                                {
                                    near.GetComponent<Aborigen>().fight = true;
                                    // A struck idle villager fights back and is set as hunting
                                    // this animal.
                                    near.GetComponent<Aborigen>().hunting = true;
                                    near.GetComponent<Aborigen>().animal = this.gameObject;
                                }

                            }

                            // Soldiers and catapults use the same defence rule.
                            if ((near.tag == "soldier" || near.tag == "catapult"))
                            {
                                if (near.GetComponent<SoldierScript>().defence < 1)
                                    near.GetComponent<SoldierScript>().Damage(damage);
                                else
                                    near.GetComponent<SoldierScript>().Damage(Mathf.FloorToInt((float)damage - (float)near.GetComponent<SoldierScript>().defence * 0.1f));


                                // Only a soldier who is neither walking under orders nor already
                                // fighting turns on this animal.
                                if (!near.GetComponent<SoldierScript>().walk && !near.GetComponent<SoldierScript>().fight)
                                {
                                    near.GetComponent<SoldierScript>().fight = true;
                                    near.GetComponent<SoldierScript>().near = this.gameObject;
                                }

                            }

                            // Mercenaries take a flat 5, independent of damage and of any defence.
                            if ((near.GetComponent<MercenaryScript>() != null))
                            {
                                near.GetComponent<MercenaryScript>().Damage(5);
                            }

                            if ((near.tag == "hero"))
                            {
                                // Heroes take a third of the damage with integer division: 15 / 3
                                // = 5.
                                near.GetComponent<HeroScript>().Damage(damage / 3);

                                if (near.GetComponent<HeroScript>().type == 3 && near.GetComponent<HeroScript>().open3)
                                {
                                    // Range(1, 4) yields 1 to 3. Hero type 3 with open3 makes the
                                    // animal lose 5 hp one strike in three.
                                    if (UnityEngine.Random.Range(1, 4) == 1) hp = hp - 5;
                                }

                                // A hero who is neither walking nor fighting turns on this animal.
                                if (!near.GetComponent<HeroScript>().walk && !near.GetComponent<HeroScript>().fight)
                                {
                                    near.GetComponent<HeroScript>().fight = true;
                                    near.GetComponent<HeroScript>().enemy = this.gameObject;
                                }

                            }
                            attackspeed = 90;
                        }

                        if (near.tag == "man" || near.tag == "woman")
                        {
                            // The kill is marked here: the villager's death flag is set and its
                            // rotation reset.
                            if (near.GetComponent<Aborigen>().hp <= 0)
                            {
                                near.GetComponent<Aborigen>().death = true;
                                near.transform.eulerAngles = new Vector3(0, 0, 0);
                                // The animal becomes unassigned again.
                                empty = true;
                                // After killing a villager the animal picks another random
                                // candidate and stops fighting.
                                near = people.Count != 0 ? people[UnityEngine.Random.Range(0, people.Count - 1)] : null;
                                fight = false;
                            }
                        }

                        // A dead hero target also ends the fight and frees the animal.
                        if (near != null && (near.tag == "hero") && near.GetComponent<HeroScript>().hp <= 0)
                        {
                            empty = true;
                            near = people.Count != 0 ? people[UnityEngine.Random.Range(0, people.Count - 1)] : null;
                            fight = false;
                        }
                    }
                }

                // A dead target of any kind ends the fight.
                if (near != null && near.GetComponent<Aborigen>() != null && near.GetComponent<Aborigen>().hp <= 0) { near = null; fight = false; }
                if (near != null && near.GetComponent<SoldierScript>() != null && near.GetComponent<SoldierScript>().hp <= 0) { near = null; fight = false; }
                if (near != null && near.GetComponent<MercenaryScript>() != null && near.GetComponent<MercenaryScript>().hp <= 0) { near = null; fight = false; }
                if (near != null && near.GetComponent<HeroScript>() != null && near.GetComponent<HeroScript>().hp <= 0) { near = null; fight = false; }
            }

            if (taming && !tamed && specialization == 1)
            {
                // Taming stops when the villager assigned to this pig stops hunting.
                if (near != null && near.GetComponent<Aborigen>() != null && !near.GetComponent<Aborigen>().hunting) { taming = false; }
                // The taming clip plays on every frame of taming, overriding the idle clip chosen
                // earlier.
                anim.Play("AnimalTame");
            }

            if (tamed && hp > 0 && specialization == 1)
            {

                if (farm != null)
                {

                    if ((float)farm.transform.position.x - (float)myTransform.position.x < 0)
                    {
                        myTransform.eulerAngles = new Vector3(0, 0, 0);
                    }

                    if ((float)farm.transform.position.x - (float)myTransform.position.x > 0)
                    {
                        myTransform.eulerAngles = new Vector3(0, 180, 0);
                    }
                    // A tamed pig walks to its pen. Within 0.2 units it marks the pen occupied, is
                    // moved to depth 9 and patrols inside the pen. From then on it counts as
                    // prisoned rather than tamed.
                    if (Vector2.Distance(myTransform.position, new Vector2(farm.transform.position.x, myTransform.position.y)) > 0.2f)
                    {
                        animate = true;
                        myTransform.position = Vector3.MoveTowards(myTransform.position, new Vector3(farm.transform.position.x, myTransform.position.y, myTransform.position.z), speed * Time.deltaTime);
                    }

                    else
                    {
                        // Marking the pen occupied makes any wild pig still holding it drop it at
                        // the end of Update.
                        farm.GetComponent<BuildingScript>().empty = false;

                        // z 9 puts the pig at the depth of its pen waypoints.
                        myTransform.position = new Vector3(myTransform.position.x, myTransform.position.y, 9);

                        // The new waypoints lie 1.08 and 0.28 units left of the pen's x, a
                        // 0.8-unit patrol: a pen at x 10 gives 8.92 and 9.72.
                        first.transform.position = new Vector3(farm.transform.position.x - 1.08f, myTransform.position.y, 9);
                        second.transform.position = new Vector3(farm.transform.position.x - 0.28f, myTransform.position.y, 9);

                        // With tamed cleared, the waypoint pause and patrol resume for the penned
                        // pig, and the pen block at the end of Update takes over.
                        prisoned = true;
                        taming = false;
                        tamed = false;
                    }

                }

                else
                {
                    // Without a pen, the tamed pig looks only for pressed pens, a different filter
                    // from the free-pen search above.
                    farms.Clear();

                    GameObject[] farming = GameObject.FindGameObjectsWithTag("pigfarm");

                    if (farming != null)
                    {
                        foreach (GameObject far in farming)
                        {
                            if (far != null)
                            {
                                if (far.GetComponent<BuildingScript>().pressed)
                                {
                                    farms.Add(far);
                                }
                            }
                        }
                    }

                    if (farm != null)
                    {
                        if (!farm.GetComponent<BuildingScript>().empty || farm.GetComponent<BuildingScript>().pressed) { if (!taming && !tamed && farms.Count != 0 && farms != null) farm = farms[UnityEngine.Random.Range(0, farms.Count - 1)]; }
                    }

                    // If no pressed pen exists, farm stays null and the search repeats every
                    // frame.
                    if (farm == null && farms.Count != 0 && farms != null) farm = farms[UnityEngine.Random.Range(0, farms.Count - 1)];

                }
            }

            // Death plays out over t frames. A pig's death adds to the kill counters, and then the
            // object is destroyed.
            if (hp <= 0)
            {
                // The fight ends as soon as hp reaches 0.
                if (fight) fight = false;
                // 200 frames on first spawn, about 3.3 s.
                t -= Time.deltaTime * 60;

                if (specialization == 1)
                {
                    // b makes the death sound play only once.
                    if (!b) { thissource.PlayOneShot(hit); b = true; }
                    anim.Play("AnimalDeath");
                }

                if (specialization == 3)
                {
                    // Every grazer, camel included, plays DeerDeath, and grazers play no death
                    // sound.
                    anim.Play("DeerDeath");
                }

                if (specialization == 4)
                {
                    if (!b) { thissource.PlayOneShot(hit); b = true; }
                    anim.Play("BearDeath");
                }

                if (t <= 0)
                {
                    if (specialization == 1)
                    {
                        // Only pigs add to the kill counters.
                        DNS.pigskilled++;
                        DNS.killed++;
                    }
                    Destroy(this.gameObject);
                }
            }
        }

        // This pen handling runs for every specialization, outside the block above.
        if (prisoned)
        {

            // A penned pig is removed when its pen's alive count reaches 0, and the pen is reset
            // to free with alive 3.
            if (farm != null && specialization == 1)
            {
                if (farm.GetComponent<BuildingScript>().alive <= 0)
                {
                    farm.GetComponent<BuildingScript>().pressed = false;
                    farm.GetComponent<BuildingScript>().empty = true;
                    farm.GetComponent<BuildingScript>().alive = 3;
                    Destroy(this.gameObject);
                }
            }

            else
            {
                // A penned pig without a pen becomes tamed again and looks for a pressed pen.
                farms.Clear();

                GameObject[] farming = GameObject.FindGameObjectsWithTag("pigfarm");

                if (farming != null)
                {
                    foreach (GameObject far in farming)
                    {
                        if (far != null)
                        {
                            if (far.GetComponent<BuildingScript>().pressed)
                            {
                                farms.Add(far);
                            }
                        }
                    }
                }

                // With no pressed pen the pig is still set tamed, and the tamed block keeps
                // searching on the following frames.
                if (farms.Count != 0 && farms != null) farm = farms[UnityEngine.Random.Range(0, farms.Count - 1)];
                tamed = true;
                prisoned = false;
            }
        }

        if (farm != null && specialization == 1)
        {
            // A wild pig lets go of a pen that another animal now occupies.
            if (farm.GetComponent<BuildingScript>().empty == false && !taming && !tamed && !prisoned)
            {
                farm = null;
            }
        }
    }

    /// <summary>
    /// A meteor that lands below y 1 kills the animal. If a villager was assigned, that villager is
    /// released first.
    /// </summary>
    void OnTriggerEnter2D(Collider2D myCollision)
    {
        if (myCollision.tag == "meteor")
        {
            // Only meteors below y 1 count.
            if (myCollision.transform.position.y < 1)
            {

                // An assigned worker is released first.
                if (empty == false && worknear != null)
                {
                    fight = false;
                    worknear.GetComponent<Aborigen>().hunting = false;
                    worknear.GetComponent<Aborigen>().fight = false;
                    // hp 0 starts the death countdown on the next Update.
                    hp = 0;
                }
                else
                {
                    fight = false;
                    hp = 0;
                }
            }
        }
    }

    /// <summary>
    /// Hovering highlights the animal. When a hero or soldiers are selected, a right click orders
    /// them to attack it. Otherwise a left click sends near hunting it, or cancels an existing
    /// hunt. Camels (type 1) are left out of both.
    /// </summary>
    void OnMouseOver()
    {
        // A dead animal ignores hover and clicks here; its hunt button is drawn in OnGUI.
        if (hp > 0)
        {
            if (DNS.hero != null || DNS.soldchoose == true)
            {
                if (type != 1)
                {
                    // The attack branch needs the hero chosen or soldiers selected.
                    if ((DNS.hero != null && DNS.hero.GetComponent<HeroScript>().chosen == true) || DNS.soldchoose)
                    {
                        if (!shown)
                        {
                            if (type != 1) shown = true;
                        }


                        // The hero's attack order is ignored while its shield or ultimate is
                        // active.
                        if ((!DNS.soldchoose) && DNS.hero.GetComponent<HeroScript>().chosen == true && hp > 0 && Input.GetMouseButtonDown(1) && !DNS.heros.shieldbool && !DNS.heros.ultbool)
                        {

                            DNS.hero.GetComponent<HeroScript>().walk = false;
                            DNS.hero.GetComponent<HeroScript>().fightwalk = true;
                            // The hero's flag moves to the animal's x, keeping its own y, with a z
                            // of 10.
                            DNS.hero.GetComponent<HeroScript>().flagg.transform.position = new Vector3((float)myTransform.position.x, DNS.hero.GetComponent<HeroScript>().flagg.transform.position.y, 10);
                            DNS.hero.GetComponent<HeroScript>().fight = true;
                            DNS.hero.GetComponent<HeroScript>().enemy = this.gameObject;
                        }

                        // With fewer than two units chosen, only the single selected soldier is
                        // commanded. Otherwise every chosen unit is.
                        if (DNS.soldierschosen.Count < 2)
                        {
                            if (DNS.soldier != null && DNS.soldchoose == true && hp > 0)
                            {

                                if (DNS.soldier.GetComponent<SoldierScript>() != null)
                                {
                                    // fightwalk is set on hover and cleared by OnMouseExit; fight
                                    // and the target are set only on a right click.
                                    DNS.soldier.GetComponent<SoldierScript>().fightwalk = true;
                                    if (Input.GetMouseButtonDown(1))
                                    {
                                        DNS.soldier.GetComponent<SoldierScript>().fight = true;
                                        DNS.soldier.GetComponent<SoldierScript>().near = this.gameObject;
                                    }
                                }

                                if (DNS.soldier.GetComponent<MercenaryScript>() != null)
                                {
                                    DNS.soldier.GetComponent<MercenaryScript>().fightwalk = true;
                                    if (Input.GetMouseButtonDown(1))
                                    {
                                        DNS.soldier.GetComponent<MercenaryScript>().fight = true;
                                        DNS.soldier.GetComponent<MercenaryScript>().near = this.gameObject;
                                    }
                                }
                            }
                        }

                        else
                        {
                            if (hp > 0)
                            {
                                foreach (GameObject soldier in DNS.soldierschosen)
                                {
                                    // Heroes in the selection also have walk cleared and their
                                    // flag moved on hover, before any click.
                                    if (soldier.GetComponent<HeroScript>() != null)
                                    {
                                        soldier.GetComponent<HeroScript>().walk = false;
                                        soldier.GetComponent<HeroScript>().fightwalk = true;
                                        soldier.GetComponent<HeroScript>().flagg.transform.position = new Vector3((float)myTransform.position.x, soldier.GetComponent<HeroScript>().flagg.transform.position.y, 10);
                                        if (Input.GetMouseButtonDown(1))
                                        {
                                            soldier.GetComponent<HeroScript>().fight = true;
                                            soldier.GetComponent<HeroScript>().enemy = this.gameObject;
                                        }
                                    }

                                    if (soldier.GetComponent<SoldierScript>() != null)
                                    {
                                        soldier.GetComponent<SoldierScript>().fightwalk = true;
                                        if (Input.GetMouseButtonDown(1))
                                        {
                                            soldier.GetComponent<SoldierScript>().fight = true;
                                            soldier.GetComponent<SoldierScript>().near = this.gameObject;
                                        }
                                    }

                                    if (soldier.GetComponent<MercenaryScript>() != null)
                                    {
                                        soldier.GetComponent<MercenaryScript>().fightwalk = true;
                                        if (Input.GetMouseButtonDown(1))
                                        {
                                            soldier.GetComponent<MercenaryScript>().fight = true;
                                            soldier.GetComponent<MercenaryScript>().near = this.gameObject;
                                        }
                                    }
                                }
                            }
                        }

                    }
                }
            }

            // Hunt orders here need a hero that exists but is not chosen, and no selected
            // soldiers. With no hero at all, the branch below handles the same clicks.
            if (DNS.hero != null && type != 1)
            {
                if (DNS.hero.GetComponent<HeroScript>().chosen == false && DNS.soldchoose == false)
                {
                    // whiteb lights the animal only when a villager is available and the animal is
                    // neither tamed nor penned. DNS.hover is cleared at the same time.
                    if (empty && near != null && !tamed && !prisoned) { DNS.hover = false; whiteb = true; }
                    // Hovering an assigned animal whose worker has no NPCScript sets DNS.hover and
                    // drops the white highlight.
                    if (!empty && worknear != null)
                        if (worknear.GetComponent<NPCScript>() == null)
                        { DNS.hover = true; whiteb = false; }

                    if (empty)
                    {
                        // Hunting can be ordered only after the tutorial step (tutor at least 1 or
                        // stargui above 26), outside the tribute screen, and only for a villager
                        // with no current task.
                        if (Input.GetMouseButtonDown(0) && near != null && near.GetComponent<Aborigen>() != null && type != 1 && Input.GetMouseButtonDown(0) && !DNS.tribute)
                        {
                            if (DNS.tutor >= 1 || DNS.stargui > 26)
                            {
                                if (!near.GetComponent<Aborigen>().deplantbool && !near.GetComponent<Aborigen>().post && !near.GetComponent<Aborigen>().fightoff && !near.GetComponent<Aborigen>().tropic
                                && !near.GetComponent<Aborigen>().carrying && !near.GetComponent<Aborigen>().swim && !near.GetComponent<Aborigen>().drinking && !near.GetComponent<Aborigen>().sleepbool && !near.GetComponent<Aborigen>().bushbool
                                && !near.GetComponent<Aborigen>().mining && !near.GetComponent<Aborigen>().hunting && !near.GetComponent<Aborigen>().sex
                                && !near.GetComponent<Aborigen>().workprocess && !near.GetComponent<Aborigen>().workbool && !near.GetComponent<Aborigen>().stonebool && !near.GetComponent<Aborigen>().fight && !near.GetComponent<Aborigen>().reproprocess && !near.GetComponent<Aborigen>().upmine && !near.GetComponent<Aborigen>().down)
                                {

                                    // work 3 together with animal points the villager at this
                                    // animal.
                                    near.GetComponent<Aborigen>().work = 3;
                                    near.GetComponent<Aborigen>().animal = this.gameObject;
                                    // The hunt duration shrinks by 5 for each unit of the
                                    // villager's bushcount.
                                    near.GetComponent<Aborigen>().worktimer = UnityEngine.Random.Range(DNS.mintimer, DNS.maxtimer - near.GetComponent<Aborigen>().bushcount * 5);
                                    near.GetComponent<Aborigen>().hunting = true;
                                    // The villager's own audio is stopped so the voice line plays
                                    // alone.
                                    near.GetComponent<Aborigen>().thissource.Stop();

                                    if (near.GetComponent<Aborigen>().gender == 0)
                                    {
                                        // Range(1, 5) yields 1 to 4 and picks one of four voice
                                        // lines in the villager's gender and language.
                                        int rand = UnityEngine.Random.Range(1, 5);

                                        if (rand == 5) rand = 4;

                                        // Here only "Russian" selects the r-prefixed clips, while
                                        // the OnGUI hunt button also accepts "Ukrainian".
                                        if (Locale.Language == "Russian")
                                        {
                                            if (rand == 1) near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().rwclick1);
                                            if (rand == 2) near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().rwclick2);
                                            if (rand == 3) near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().rwclick3);
                                            if (rand == 4) near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().rwclick4);
                                        }

                                        else
                                        {
                                            if (rand == 1) near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().wclick1);
                                            if (rand == 2) near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().wclick2);
                                            if (rand == 3) near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().wclick3);
                                            if (rand == 4) near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().wclick4);
                                        }
                                    }

                                    // gender 1 uses the m-prefixed clips; any other gender value
                                    // plays no voice line.
                                    if (near.GetComponent<Aborigen>().gender == 1)
                                    {
                                        int rand = UnityEngine.Random.Range(1, 5);

                                        if (rand == 5) rand = 4;

                                        if (Locale.Language == "Russian")
                                        {
                                            if (rand == 1) near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().rmclick1);
                                            if (rand == 2) near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().rmclick2);
                                            if (rand == 3) near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().rmclick3);
                                            if (rand == 4) near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().rmclick4);
                                        }

                                        else
                                        {
                                            if (rand == 1) near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().mclick1);
                                            if (rand == 2) near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().mclick2);
                                            if (rand == 3) near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().mclick3);
                                            if (rand == 4) near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().mclick4);
                                        }
                                    }

                                    // The animal is marked as assigned, so the next click cancels
                                    // the hunt instead.
                                    empty = false;
                                }
                            }
                        }
                    }

                    else
                    {
                        // Cancelling releases both the clicked villager and the worker, and frees
                        // a pig's reserved pen.
                        if (Input.GetMouseButtonDown(0))
                        {
                            if (near != null)
                            {
                                near.GetComponent<Aborigen>().hunting = false;
                                near.GetComponent<Aborigen>().fight = false;
                                fight = false;
                                taming = false;
                                empty = true;

                                // A pig's pen is also released.
                                if (farm != null && specialization == 1)
                                {
                                    farm.GetComponent<BuildingScript>().empty = true;
                                    farm.GetComponent<BuildingScript>().pressed = false;
                                }
                            }

                            if (worknear != null)
                            {
                                worknear.GetComponent<Aborigen>().hunting = false;
                                worknear.GetComponent<Aborigen>().fight = false;
                                // Only the worker has autowork turned off.
                                worknear.GetComponent<Aborigen>().autowork = false;
                                fight = false;
                                taming = false;
                                empty = true;

                                if (farm != null && specialization == 1)
                                {
                                    farm.GetComponent<BuildingScript>().empty = true;
                                    farm.GetComponent<BuildingScript>().pressed = false;
                                }
                            }
                        }
                    }
                }
            }

            else
            {
                // This path runs when no hero exists.
                if (DNS.soldchoose == false)
                {
                    // Unlike the hero branch, the highlight here also requires stargui above 26.
                    if (empty && near != null && !tamed && !prisoned && DNS.stargui > 26) { DNS.hover = false; whiteb = true; }
                    if (!empty && worknear != null)
                        if (worknear.GetComponent<NPCScript>() == null)
                        { DNS.hover = true; whiteb = false; }

                    if (empty)
                    {
                        // Same order as in the hero branch, but without stopping the villager's
                        // current audio.
                        if (Input.GetMouseButtonDown(0) && near != null && type != 1 && Input.GetMouseButtonDown(0) && !DNS.tribute)
                        {
                            if (DNS.tutor >= 1 || DNS.stargui > 26)
                            {
                                if (!near.GetComponent<Aborigen>().deplantbool && !near.GetComponent<Aborigen>().post && !near.GetComponent<Aborigen>().fightoff && !near.GetComponent<Aborigen>().tropic
                                && !near.GetComponent<Aborigen>().carrying && !near.GetComponent<Aborigen>().swim && !near.GetComponent<Aborigen>().drinking && !near.GetComponent<Aborigen>().sleepbool && !near.GetComponent<Aborigen>().bushbool
                                && !near.GetComponent<Aborigen>().mining && !near.GetComponent<Aborigen>().hunting && !near.GetComponent<Aborigen>().sex
                                && !near.GetComponent<Aborigen>().workprocess && !near.GetComponent<Aborigen>().workbool && !near.GetComponent<Aborigen>().stonebool && !near.GetComponent<Aborigen>().fight && !near.GetComponent<Aborigen>().reproprocess && !near.GetComponent<Aborigen>().upmine && !near.GetComponent<Aborigen>().down)
                                {

                                    near.GetComponent<Aborigen>().work = 3;
                                    near.GetComponent<Aborigen>().animal = this.gameObject;
                                    near.GetComponent<Aborigen>().worktimer = UnityEngine.Random.Range(DNS.mintimer, DNS.maxtimer - near.GetComponent<Aborigen>().bushcount * 5);
                                    near.GetComponent<Aborigen>().hunting = true;

                                    if (near.GetComponent<Aborigen>().gender == 0)
                                    {
                                        int rand = UnityEngine.Random.Range(1, 5);

                                        if (rand == 5) rand = 4;

                                        if (Locale.Language == "Russian")
                                        {
                                            if (rand == 1) near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().rwclick1);
                                            if (rand == 2) near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().rwclick2);
                                            if (rand == 3) near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().rwclick3);
                                            if (rand == 4) near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().rwclick4);
                                        }

                                        else
                                        {
                                            if (rand == 1) near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().wclick1);
                                            if (rand == 2) near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().wclick2);
                                            if (rand == 3) near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().wclick3);
                                            if (rand == 4) near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().wclick4);
                                        }
                                    }

                                    if (near.GetComponent<Aborigen>().gender == 1)
                                    {
                                        int rand = UnityEngine.Random.Range(1, 5);

                                        if (rand == 5) rand = 4;

                                        if (Locale.Language == "Russian")
                                        {
                                            if (rand == 1) near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().rmclick1);
                                            if (rand == 2) near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().rmclick2);
                                            if (rand == 3) near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().rmclick3);
                                            if (rand == 4) near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().rmclick4);
                                        }

                                        else
                                        {
                                            if (rand == 1) near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().mclick1);
                                            if (rand == 2) near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().mclick2);
                                            if (rand == 3) near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().mclick3);
                                            if (rand == 4) near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().mclick4);
                                        }
                                    }

                                    empty = false;
                                }
                            }
                        }
                    }

                    else
                    {
                        // Same cancel as in the hero branch.
                        if (Input.GetMouseButtonDown(0))
                        {
                            if (near != null)
                            {
                                near.GetComponent<Aborigen>().hunting = false;
                                near.GetComponent<Aborigen>().fight = false;
                                fight = false;
                                taming = false;
                                empty = true;

                                if (farm != null && specialization == 1)
                                {
                                    farm.GetComponent<BuildingScript>().empty = true;
                                    farm.GetComponent<BuildingScript>().pressed = false;
                                }
                            }

                            if (worknear != null)
                            {
                                worknear.GetComponent<Aborigen>().hunting = false;
                                worknear.GetComponent<Aborigen>().fight = false;
                                worknear.GetComponent<Aborigen>().autowork = false;
                                fight = false;
                                taming = false;
                                empty = true;

                                if (farm != null && specialization == 1)
                                {
                                    farm.GetComponent<BuildingScript>().empty = true;
                                    farm.GetComponent<BuildingScript>().pressed = false;
                                }
                            }
                        }
                    }
                }
            }

            // Runs whether or not a hero exists. For a camel, which the block above skips, this is
            // the only place selected soldiers get orders; for other animals the block above has
            // already set the same fields this frame.
            if (DNS.soldchoose)
            {
                if (DNS.soldierschosen.Count < 2)
                {

                    if (DNS.soldier != null && DNS.soldchoose == true)
                    {

                        if (DNS.soldier.GetComponent<SoldierScript>() != null)
                        {
                            DNS.soldier.GetComponent<SoldierScript>().fightwalk = true;
                            if (Input.GetMouseButtonDown(1))
                            {
                                DNS.soldier.GetComponent<SoldierScript>().fight = true;
                                DNS.soldier.GetComponent<SoldierScript>().near = this.gameObject;
                            }
                        }

                        if (DNS.soldier.GetComponent<MercenaryScript>() != null)
                        {
                            DNS.soldier.GetComponent<MercenaryScript>().fightwalk = true;
                            if (Input.GetMouseButtonDown(1))
                            {
                                DNS.soldier.GetComponent<MercenaryScript>().fight = true;
                                DNS.soldier.GetComponent<MercenaryScript>().near = this.gameObject;
                            }
                        }
                    }
                }

                else
                {
                    // Only soldiers and mercenaries in the selection are handled here, not heroes.
                    foreach (GameObject soldier in DNS.soldierschosen)
                    {
                        if (soldier.GetComponent<SoldierScript>() != null)
                        {
                            soldier.GetComponent<SoldierScript>().fightwalk = true;
                            if (Input.GetMouseButtonDown(1))
                            {
                                soldier.GetComponent<SoldierScript>().fight = true;
                                soldier.GetComponent<SoldierScript>().near = this.gameObject;
                            }
                        }

                        if (soldier.GetComponent<MercenaryScript>() != null)
                        {
                            soldier.GetComponent<MercenaryScript>().fightwalk = true;
                            if (Input.GetMouseButtonDown(1))
                            {
                                soldier.GetComponent<MercenaryScript>().fight = true;
                                soldier.GetComponent<MercenaryScript>().near = this.gameObject;
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Ends hover: clears the highlight and the attack-cursor state of the selected units.
    /// </summary>
    void OnMouseExit()
    {
        shown = false;
        whiteb = false;
        // Leaving any animal clears DNS.hover.
        DNS.hover = false;

        // Mirrors the selection split in OnMouseOver, so the same units lose fightwalk.
        if (DNS.soldierschosen.Count < 2)
        {
            if (DNS.soldier != null && DNS.soldchoose == true)
            {
                if (DNS.soldier.GetComponent<SoldierScript>() != null)
                {
                    DNS.soldier.GetComponent<SoldierScript>().fightwalk = false;
                }

                if (DNS.soldier.GetComponent<MercenaryScript>() != null)
                {
                    DNS.soldier.GetComponent<MercenaryScript>().fightwalk = false;
                }

            }
        }

        else
        {
            // Heroes in the selection keep fightwalk here.
            foreach (GameObject soldier in DNS.soldierschosen)
            {
                if (soldier.GetComponent<SoldierScript>() != null)
                {
                    soldier.GetComponent<SoldierScript>().fightwalk = false;
                }

                if (soldier.GetComponent<MercenaryScript>() != null)
                {
                    soldier.GetComponent<MercenaryScript>().fightwalk = false;
                }
            }
        }
    }

    /// <summary>
    /// Draws the IMGUI overlay: auto-work button, status icons and health bar for a live animal
    /// near the cursor, a hunt button for a dead one, and the white cursor marker. OnGUI can run
    /// several times per frame, once for each GUI event, and the button clicks are handled here
    /// rather than in Update.
    /// </summary>
    void OnGUI()
    {
        // screenPos is recomputed on every OnGUI call.
        screenPos = Camera.main.WorldToScreenPoint(myTransform.position);

        // Nothing in this block is drawn unless DNS.open is set and the animal is on screen.
        if (DNS.open && sprite_state)
        {
            // The overlay shows within 200 px of the cursor. Opacity is (1 - d/200) * 2, so 100 px
            // gives 1, 150 px gives 0.5, and nearer is fully opaque.
            if (Vector2.Distance(screenPos, Input.mousePosition) < 200 || hp < 0)
            {
                // The outer test passes at any cursor distance once hp is negative, but at exactly
                // 0 the cursor must still be within 200 px. Live animals take this branch, and
                // dead ones the hunt button below.
                if (hp > 0)
                {
                    float opacity = (1 - Vector2.Distance(screenPos, Input.mousePosition) / 200f) * 2f;
                    GUI.color = new Color(1f, 1f, 1f, opacity);
                    GUI.skin = autoskin;
                    if (worknear != null)
                        if (!empty && worknear.GetComponent<Aborigen>().hunting && worknear.GetComponent<Aborigen>().work != 2 && !worknear.GetComponent<Aborigen>().autowork && DNS.tutor < 1) { if (GUI.Button(new Rect(screenPos.x - 25, Screen.height - screenPos.y - 100, 50, 50), string.Empty)) { worknear.GetComponent<Aborigen>().autowork = true; } }

                    // Status icons sit on the side the animal faces: y rotation 0 is offset 45 px
                    // to the left.
                    if (myTransform.rotation.eulerAngles.y == 0)
                    {
                        // The icon's y is screenPos.y plus Perc(42), which is 453.6 px on a
                        // 1080-pixel-high window at PercentScale 100.
                        if (frozen && !bloodb) GUI.DrawTexture(new Rect(screenPos.x - 45, screenPos.y + Perc(42f), 50, 50), frozent);
                        if (bloodb) GUI.DrawTexture(new Rect(screenPos.x - 45, screenPos.y + Perc(42f), 50, 50), bloodt);
                    }

                    else
                    {
                        if (frozen && !bloodb) GUI.DrawTexture(new Rect(screenPos.x, screenPos.y + Perc(42f), 50, 50), frozent);
                        if (bloodb) GUI.DrawTexture(new Rect(screenPos.x, screenPos.y + Perc(42f), 50, 50), bloodt);
                    }

                    if (Haze.isVisible(transform.position))
                    {
                        // Groups as (stargui above 26 and tutor below 1), or (tutor 1 and stargui
                        // 18), or (tutor 2 and stargui 2).
                        if (DNS.stargui > 26 && DNS.tutor < 1 || DNS.tutor == 1 && DNS.stargui == 18 || (DNS.tutor == 2 && DNS.stargui == 2))
                        {
                            if (!prisoned)
                            {
                                GUI.depth = 5;
                                // The colour fades from white toward grey as DNS.Blend goes from 0
                                // to 1. Its alpha comes from the cursor distance, with a factor of
                                // 2.5 instead of 2.
                                GUI.color = Color.Lerp(new Color(1f, 1f, 1f, (1 - Vector2.Distance(screenPos, Input.mousePosition) / 200f) * 2.5f), new Color(0.6f, 0.6f, 0.6f, (1 - Vector2.Distance(screenPos, Input.mousePosition) / 200f) * 2.5f), DNS.Blend);

                                if (!DNS.paused && specialization == 1)
                                {

                                    GUI.skin = main;

                                    if (!DNS.down && !DNS.dungeon && hp > 0)
                                    {
                                        // Below orthographic size 4.8 the bar's lift scales with
                                        // zoom; otherwise a fixed offset is used.
                                        if (Camera.main.GetComponent<Camera>().orthographicSize < 4.8f)
                                        {
                                            // IMGUI's y axis runs downward, hence Screen.height -
                                            // screenPos.y. The bar is hp/3 px wide and centred by
                                            // hp/6, so 100 hp gives 33 px. When zoomed in it is
                                            // lifted by Perc(4) * (6.6 - orthographicSize); at
                                            // size 3 that is Perc(4) * 3.6.
                                            GUI.DrawTexture(new Rect(screenPos.x - hp / 6, Screen.height - screenPos.y - Perc(4f) * (6.6f - Camera.main.GetComponent<Camera>().orthographicSize), hp / 3, 50), healthbar);
                                            // The frame is maxhp/3 wide and 52 px high, one pixel
                                            // beyond the bar above and below, so a damaged animal
                                            // shows a shorter bar inside a full frame. At 60 of
                                            // 100 hp the bar is 20 px wide inside a 33.3 px frame.
                                            GUI.DrawTexture(new Rect(screenPos.x - maxhp / 6, Screen.height - screenPos.y - Perc(4f) * (6.6f - Camera.main.GetComponent<Camera>().orthographicSize) - 1, maxhp / 3, 52), frame);
                                        }

                                        else
                                        {
                                            // At this zoom the bar is lifted by Perc(8), which is
                                            // 86.4 px on a 1080-pixel-high window at PercentScale
                                            // 100. Its x offset is hp/5, 20 px at 100 hp, while
                                            // the frame stays centred by maxhp/6.
                                            GUI.DrawTexture(new Rect(screenPos.x - hp / 5, Screen.height - screenPos.y - Perc(8f), hp / 3, 50), healthbar);
                                            GUI.DrawTexture(new Rect(screenPos.x - maxhp / 6, Screen.height - screenPos.y - Perc(8f) - 1, maxhp / 3, 52), frame);
                                        }
                                    }
                                }

                                if (!DNS.paused && specialization == 3)
                                {

                                    GUI.skin = main;

                                    if (!DNS.down && !DNS.dungeon && hp > 0)
                                    {
                                        if (Camera.main.GetComponent<Camera>().orthographicSize < 4.8f)
                                        {
                                            // Grazers use twice the pig's lift, Perc(8) × (6.6 -
                                            // size). At size 3 on a 1080-pixel-high window at
                                            // PercentScale 100, the bar sits 86.4 × 3.6 = 311 px
                                            // above the animal.
                                            GUI.DrawTexture(new Rect(screenPos.x - hp / 6, Screen.height - screenPos.y - Perc(8f) * (6.6f - Camera.main.GetComponent<Camera>().orthographicSize), hp / 3, 50), healthbar);
                                            GUI.DrawTexture(new Rect(screenPos.x - maxhp / 6, Screen.height - screenPos.y - Perc(8f) * (6.6f - Camera.main.GetComponent<Camera>().orthographicSize) - 1, maxhp / 3, 52), frame);
                                        }

                                        else
                                        {
                                            // At wider zoom the grazer bar is lifted by Perc(12),
                                            // which is 129.6 px in the same setting.
                                            GUI.DrawTexture(new Rect(screenPos.x - hp / 6, Screen.height - screenPos.y - Perc(12f), hp / 3, 50), healthbar);
                                            GUI.DrawTexture(new Rect(screenPos.x - maxhp / 6, Screen.height - screenPos.y - Perc(12f) - 1, maxhp / 3, 52), frame);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }


                else if (near != null && fight == false && empty && DNS.tutor < 1)
                {
                    GUI.skin = main;
                    // GUI.Button is evaluated first, so the click is taken even when the
                    // villager's state rules the order out, and then nothing else happens.
                    if (GUI.Button(new Rect(screenPos.x - 25, Screen.height - screenPos.y - 150, 50, 50), string.Empty) &&
                        !near.GetComponent<Aborigen>().hunting && !near.GetComponent<Aborigen>().fightoff && !near.GetComponent<Aborigen>().plantprocess && !near.GetComponent<Aborigen>().death && !near.GetComponent<Aborigen>().sleepbool
                        && !near.GetComponent<Aborigen>().tropic && !near.GetComponent<Aborigen>().swim && !near.GetComponent<Aborigen>().carrying && !near.GetComponent<Aborigen>().bushbool && !near.GetComponent<Aborigen>().downer
                        && !near.GetComponent<Aborigen>().upper && !near.GetComponent<Aborigen>().dungeon && !near.GetComponent<Aborigen>().drinking && !near.GetComponent<Aborigen>().down && !near.GetComponent<Aborigen>().sex
                        && !near.GetComponent<Aborigen>().reproprocess && !near.GetComponent<Aborigen>().mining && empty && !near.GetComponent<Aborigen>().upmine && !near.GetComponent<Aborigen>().deplantbool
                        && !near.GetComponent<Aborigen>().plantsbool && !near.GetComponent<Aborigen>().fight && !near.GetComponent<Aborigen>().workbool && !near.GetComponent<Aborigen>().hunting && !near.GetComponent<Aborigen>().learning)
                    {

                        Aborigen man = near.GetComponent<Aborigen>();
                        // hunting is set before the voice line, and the work fields follow after
                        // it.
                        man.hunting = true;

                        if (near.GetComponent<Aborigen>().gender == 0)
                        {
                            // Range(1, 4) yields 1 to 3, so only the first three voice lines play
                            // here.
                            int rand = UnityEngine.Random.Range(1, 4);

                            // Here both "Russian" and "Ukrainian" select the r-prefixed clips.
                            if (Locale.Language == "Russian" || Locale.Language == "Ukrainian")
                            {
                                if (rand == 1) near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().rwclick1);
                                if (rand == 2) near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().rwclick2);
                                if (rand == 3) near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().rwclick3);
                                if (rand == 4) near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().rwclick4);
                            }

                            else
                            {
                                if (rand == 1) near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().wclick1);
                                if (rand == 2) near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().wclick2);
                                if (rand == 3) near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().wclick3);
                                if (rand == 4) near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().wclick4);
                            }
                        }

                        if (near.GetComponent<Aborigen>().gender == 1)
                        {
                            int rand = UnityEngine.Random.Range(1, 4);

                            if (Locale.Language == "Russian" || Locale.Language == "Ukrainian")
                            {
                                if (rand == 1) near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().rmclick1);
                                if (rand == 2) near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().rmclick2);
                                if (rand == 3) near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().rmclick3);
                                if (rand == 4) near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().rmclick4);
                            }

                            else
                            {
                                if (rand == 1) near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().mclick1);
                                if (rand == 2) near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().mclick2);
                                if (rand == 3) near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().mclick3);
                                if (rand == 4) near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().mclick4);
                            }
                        }

                        // As with the click order, the animal is marked assigned, and autowork is
                        // cleared on the villager.
                        empty = false;
                        near.GetComponent<Aborigen>().work = 3;
                        near.GetComponent<Aborigen>().autowork = false;
                        near.GetComponent<Aborigen>().animal = this.gameObject;
                    }

                    // This overrides the Perc(3.3) label size that Start set on the skin.
                    main.label.fontSize = Mathf.FloorToInt(Perc(3.2f));

                    // The tooltip shows while the cursor is over the button: a box Perc(15) by
                    // Perc(8) up and to the left of the cursor, holding the label text.
                    if (new Rect(screenPos.x - 25, Screen.height - screenPos.y - 150, 50, 50).Contains(Event.current.mousePosition))
                    {
                        GUI.depth = 2;
                        main.label.normal.textColor = Color.white;
                        GUI.Box(new Rect(Event.current.mousePosition.x - Perc(15), Event.current.mousePosition.y - Perc(8), Perc(15), Perc(8)), string.Empty);
                        GUI.Label(new Rect(Event.current.mousePosition.x - Perc(13), Event.current.mousePosition.y - Perc(6.5f), Perc(13), Perc(19)), L.G("Flay"));
                    }
                }
            }
        }

        // The white cursor marker follows the mouse while a hunt can be ordered, unless the hero
        // is selected.
        if (whiteb && DNS.open)
        {
            // Without a hero, the marker depends only on the animal being free.
            if (DNS.hero == null)
            {
                if (empty)
                {
                    GUI.DrawTexture(new Rect(Event.current.mousePosition.x, Event.current.mousePosition.y, Perc(10f), Perc(10f)), white);
                }
            }

            else if (empty && !DNS.heros.chosen)
            {
                // With a hero, the marker is hidden while the hero is chosen.
                GUI.DrawTexture(new Rect(Event.current.mousePosition.x, Event.current.mousePosition.y, Perc(10f), Perc(10f)), white);
            }
        }
    }

    /// <summary>
    /// Subtracts damage without a lower bound; hp can go negative. Starts the 0.5 s hit flash.
    /// </summary>
    public void Damage(int damage)
    {

        // Example: a 15-damage hit on 100 hp leaves 85. A hit larger than the remaining hp leaves
        // a negative value, which Update treats as dead.
        hp = hp - damage;
        // Setting damaged hands the material over to the flash branch in Update until damagetimer
        // runs out.
        damaged = true;
        damagetimer = 10;
    }

    /// <summary>
    /// The only place in this class that makes the next strike available.
    /// </summary>
    public void AttackspeedSwitcher()
    {
        attackspeed = 0;
    }
}
