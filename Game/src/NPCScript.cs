/*
 * Drives five kinds of town NPC from one per-frame state machine chosen by the integer type: types
 * 0 to 4 play the Worker, Monk, Ghost, Clown and Firefighter animation clips. Start caches the
 * camera's DayNightScript, the Control object, the sprite and the animator, seeds worktimer at 200
 * and state at 1, and builds a private anchor object for types 2 and 3. Each Update first rebuilds
 * the threat list and keeps the nearest threat in near. It then runs the branch for this type,
 * which fills people and items from tagged scene objects, picks targets into mill and ghost, and
 * moves toward them along x only with MoveTowards. States change when worktimer counts down to
 * zero, and several branches also read DNS.Timer, DNS.Blend and DNS.days. Monks and clowns write
 * into other characters' Aborigen components, ghosts claim trees through ObjectScript, and
 * firefighters add hp to BuildingScript.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Every role shares the same public fields, and mill, ghost, people and items hold different kinds
/// of object depending on type, so read each field's meaning inside the branch for the current type
/// before changing it.
/// </summary>
public class NPCScript : MonoBehaviour
{
    /// <summary>
    /// Day/night source fetched from the main camera in Start. Timer, Blend, days, rlevel, down and
    /// dungeon gate behaviour across the roles.
    /// </summary>
    public DayNightScript DNS;

    /// <summary>
    /// Threats within 10 units. It is cleared and rebuilt from scratch every frame before near is
    /// chosen.
    /// </summary>
    public List<GameObject> enemies;
    /// <summary>
    /// Candidate list whose contents depend on type, cleared and refilled each frame. It holds idle
    /// persons for types 1 and 3, persons to scare for type 2, and badly damaged buildings for type
    /// 4.
    /// </summary>
    public List<GameObject> people;
    /// <summary>
    /// Second candidate list, cleared each frame together with enemies. It holds ghost NPCs that
    /// are not yet dying for type 1, empty grown trees for type 2, and wells for type 4.
    /// </summary>
    public List<GameObject> items;
    /// <summary>
    /// Home point. For types 2 and 3 it is a private empty object created in Start and moved to
    /// shift the patrol. For every other type it is the scene object tagged "ratusha", looked up
    /// again whenever it is null.
    /// </summary>
    public GameObject ratusha;
    /// <summary>
    /// Current target, whose kind depends on type: the person being converted or entertained (types
    /// 1 and 3), the tree being worked (type 2), the well (type 4), or the workplace the worker
    /// shuttles to (type 0). This class reads it for type 0 but never assigns it.
    /// </summary>
    public GameObject mill;
    /// <summary>
    /// Nearest threat, or null when none is in range. Every role checks it before doing its normal
    /// work.
    /// </summary>
    public GameObject near;
    /// <summary>
    /// Prefab spawned at a scared person's x, at y = -1.2, when a ghost's countdown runs out.
    /// </summary>
    public GameObject fear;
    /// <summary>
    /// Second target slot: the ghost being exorcised for type 1, the flee destination (the object
    /// tagged "ratusha") for type 3, and the building being extinguished for type 4.
    /// </summary>
    public GameObject ghost;
    /// <summary>
    /// Object tagged "Control". Its ControlScript.sound sets the audio volume.
    /// </summary>
    public GameObject controller;

    /// <summary>
    /// Selects the behaviour branch in Update. Values 0 to 4 have branches; any other value leaves
    /// the NPC only collecting threats each frame.
    /// </summary>
    public int type;
    /// <summary>
    /// Index of the role's state machine, set to 1 by Start. Its meaning differs per type, and each
    /// branch's switch lists the values it handles.
    /// </summary>
    public int state;

    /// <summary>
    /// Type 3 only. It is set after a performance so the clown patrols instead of seeking a person.
    /// It is cleared only by a one-in-four roll at a patrol transition: Random.Range(1, 5) returns
    /// 1 to 4, and only 1 clears it.
    /// </summary>
    public bool cooldown;

    /// <summary>
    /// Movement rate in units per second passed to MoveTowards. Fleeing and running set 1.1; calm
    /// walking sets 0.8.
    /// </summary>
    public float speed;
    /// <summary>
    /// Countdown shared by every state. Most branches subtract deltaTime * 30 per frame, so 200
    /// lasts about 6.7 seconds. Type 4 uses other rates, noted at its states.
    /// </summary>
    public float worktimer;
    public SpriteRenderer SR;
    public Animator anim;

    public AudioClip spawnsound;
    public AudioClip deathsound;
    /// <summary>
    /// Set once the death clip has started and never reset, because the object is destroyed at the
    /// end of that state.
    /// </summary>
    private bool deathplayed;

    /// <summary>
    /// Joins the results for several tags into one array, in the order the tags are given. A tag
    /// listed twice contributes its objects twice, and an empty tag array gives an empty array.
    /// Each tag goes through GameObject.FindGameObjectsWithTag, which returns only active objects.
    /// </summary>
    public static GameObject[] FindGameObjectsByTags(string[] tags)
    {
        List<GameObject> gos = new List<GameObject>();
        for (int i = 0; i < tags.Length; i++)
        {
            gos.AddRange(GameObject.FindGameObjectsWithTag(tags[i]));
        }
        return gos.ToArray();
    }

    /// <summary>
    /// Caches the references Update needs and seeds the countdown. DNS, controller, SR and anim are
    /// overwritten here whatever the inspector held, so the camera component, the "Control" object
    /// and this object's sprite and animator must exist.
    /// </summary>
    void Start()
    {
        DNS = Camera.main.GetComponent<DayNightScript>();
        controller = GameObject.FindGameObjectWithTag("Control");
        SR = gameObject.GetComponent<SpriteRenderer>();
        anim = gameObject.GetComponent<Animator>();
        worktimer = 200;
        state = 1;
        // Types 2 and 3 patrol around their own anchor rather than the hall. An empty object
        // placed 4 units to the right, at z 2, becomes ratusha, and later states move this object
        // to shift the patrol.
        if (type == 2 || type == 3)
        {
            ratusha = new GameObject();
            ratusha.transform.position = new Vector3(transform.position.x + 4, transform.position.y, 2);
        }
        // The spawn sound plays once, at 70% of the control's volume setting.
        if (type == 2)
        {
            GetComponent<AudioSource>().volume = controller.GetComponent<ControlScript>().sound * 0.7f;
            GetComponent<AudioSource>().PlayOneShot(spawnsound);
        }
        // The clown keeps the hall in ghost as its flee destination. The lookup happens only here,
        // so a hall created later is not seen.
        if (type == 3)
        {
            ghost = GameObject.FindGameObjectWithTag("ratusha");
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Keeps the volume at 70% of the control setting while DNS is neither down nor in a
        // dungeon. An NPC without an AudioSource skips the whole check.
        if (GetComponent<AudioSource>() != null && GetComponent<AudioSource>().volume != controller.GetComponent<ControlScript>().sound && !DNS.down && !DNS.dungeon)
        {
            GetComponent<AudioSource>().volume = controller.GetComponent<ControlScript>().sound * 0.7f;
        }
        // Types 2 and 3 are excluded so their private anchor is never replaced by the hall.
        if (ratusha == null && type != 2 && type != 3)
        {
            ratusha = GameObject.FindGameObjectWithTag("ratusha");
        }
        // For types 1 and 3, this forces night state 3 on every frame that DNS.Timer exceeds 2500.
        // The switch back to state 1 in their night branches therefore only holds once Timer is
        // 2500 or lower.
        if (type == 1 || type == 3)
        {
            if (DNS.Timer > 2500)
            {
                state = 3;
            }
        }
        // Both lists are cleared before any role refills them, so no candidate survives from an
        // earlier frame.
        items.Clear();
        enemies.Clear();
        // First threat group. An object with one of these tags counts only if it has an OrcScript
        // with hp above 0, has no BuildingScript, passes Haze.isVisible and is within 10 units.
        // Example: an orc 9.5 units away with hp 1 is added; the same orc at 10.0 is not.
        GameObject[] nords = FindGameObjectsByTags(new string[] { "enemy", "nordaxe", "nordbow", "skeleton", "skeletonarcher", "skeletonknight", "reaper" });
        foreach (GameObject nord in nords)
        {
            if (nord.GetComponent<BuildingScript>() == null && nord.GetComponent<OrcScript>() != null && nord.GetComponent<OrcScript>().hp > 0 && Haze.isVisible(nord.transform.position) && Vector2.Distance(transform.position, nord.transform.position) < 10)
            {
                enemies.Add(nord);
            }
        }
        // Second threat group, read through AborigenScript. It must be alive, not flagged exit,
        // have x above -400 and be within 10 units. The Haze check does not apply to this group.
        GameObject[] enemys = FindGameObjectsByTags(new string[] { "hound", "crab", "naga1", "naga2" });
        foreach (GameObject enemy in enemys)
        {
            if (enemy != null && enemy.GetComponent<AborigenScript>().hp > 0)
            {
                if (enemy.transform.position.x > -400 && !enemy.GetComponent<AborigenScript>().exit &&  Vector2.Distance(transform.position, enemy.transform.position) < 10)
                {
                    enemies.Add(enemy);
                }
            }
        }
        // Elementals, ghosts and bears threaten only types 0, 3 and 4, and only distance is
        // tested. Monks and ghosts ignore them, which lets a monk walk up to a ghost.
        if (type == 0 || type == 3 || type == 4)
        {
            GameObject[] mobs = FindGameObjectsByTags(new string[] { "elemental", "ghost", "bear"});
            foreach (GameObject mob in mobs)
            {
                if (Vector2.Distance(transform.position, mob.transform.position) < 10)
                {
                    enemies.Add(mob);
                }
            }
        }
        // near keeps the nearest threat and is cleared here once no threat is in range. Each role
        // treats a non-null near as "flee".
        if (enemies.Count > 0 && enemies != null)
        {
            // A fresh near starts from a random threat, and the loop below narrows it to the
            // closest one.
            if (near == null)
            {
                near = enemies[Random.Range(0, enemies.Count - 1)];
            }
            // Each threat is compared with the kept near, so near changes only to a strictly
            // closer threat. Example: near 6 units away and another threat at 4 makes the one at 4
            // the new near.
            foreach (GameObject nord in enemies)
            {
                if (near != null && Vector2.Distance(transform.position, nord.transform.position) < Vector2.Distance(transform.position, near.transform.position))
                {
                    near = nord;
                }
            }
        }
        else
        {
            near = null;
            // A worker that was fleeing (state 3 or 4) returns to the hall cycle at walking speed
            // and becomes visible again.
            if (type == 0)
            {
                if (state == 3 || state == 4)
                {
                    speed = 0.8f;
                    state = 1;
                    SR.enabled = true;
                }
            }
            // Monks and clowns drop back to walking speed and are shown again on every calm frame,
            // which undoes the hiding done while fleeing. Their state is left as it is.
            if (type == 1 || type == 3)
            {
                speed = 0.8f;
                SR.enabled = true;
            }
        }
        // Type 1 (Monk clips) turns idle persons into believers and exorcises ghosts. Each frame
        // it rebuilds its candidate lists and drops a person target that has become busy. It then
        // picks, in this order: flee from near, exorcise a ghost, convert a person, or patrol
        // around the hall.
        if (type == 1)
        {
            people.Clear();
            // Persons are found by the "man" and "woman" tags and read through their Aborigen
            // component.
            GameObject[] menslisto = GameObject.FindGameObjectsWithTag("man");
            if (menslisto != null)
            {
                foreach (GameObject menik in menslisto)
                {
                    // A person qualifies only if believer is 0 and every listed activity flag is
                    // false. Anyone working, sleeping, fighting, mining, travelling, carrying or
                    // learning is skipped. The same filter is applied to women below.
                    if (menik != null && !menik.GetComponent<Aborigen>().mining && !menik.GetComponent<Aborigen>().workbool && menik.GetComponent<Aborigen>().believer == 0 && !menik.GetComponent<Aborigen>().drinking && !menik.GetComponent<Aborigen>().dungeon && !menik.GetComponent<Aborigen>().plantprocess && !menik.GetComponent<Aborigen>().deplantbool && !menik.GetComponent<Aborigen>().plantsbool && !menik.GetComponent<Aborigen>().fightoff && !menik.GetComponent<Aborigen>().sleepbool && !menik.GetComponent<Aborigen>().drinking && !menik.GetComponent<Aborigen>().sex && !menik.GetComponent<Aborigen>().death && !menik.GetComponent<Aborigen>().bushbool && !menik.GetComponent<Aborigen>().workbool && !menik.GetComponent<Aborigen>().fight && !menik.GetComponent<Aborigen>().hunting && !menik.GetComponent<Aborigen>().down && !menik.GetComponent<Aborigen>().downer && !menik.GetComponent<Aborigen>().up && !menik.GetComponent<Aborigen>().upper && !menik.GetComponent<Aborigen>().workbool && !menik.GetComponent<Aborigen>().carrying && !menik.GetComponent<Aborigen>().learning && !menik.GetComponent<Aborigen>().reproprocess && !menik.GetComponent<Aborigen>().sleepbool && !menik.GetComponent<Aborigen>().hunting && !menik.GetComponent<Aborigen>().fight)
                    {
                        people.Add(menik);
                    }
                }
            }
            GameObject[] womenlisto = GameObject.FindGameObjectsWithTag("woman");
            if (womenlisto != null)
            {
                foreach (GameObject womanik in womenlisto)
                {
                    if (womanik != null && !womanik.GetComponent<Aborigen>().mining && !womanik.GetComponent<Aborigen>().workbool && womanik.GetComponent<Aborigen>().believer == 0 && !womanik.GetComponent<Aborigen>().drinking && !womanik.GetComponent<Aborigen>().dungeon && !womanik.GetComponent<Aborigen>().plantprocess && !womanik.GetComponent<Aborigen>().deplantbool && !womanik.GetComponent<Aborigen>().plantsbool && !womanik.GetComponent<Aborigen>().fightoff && !womanik.GetComponent<Aborigen>().sleepbool && !womanik.GetComponent<Aborigen>().drinking && !womanik.GetComponent<Aborigen>().sex && !womanik.GetComponent<Aborigen>().death && !womanik.GetComponent<Aborigen>().bushbool && !womanik.GetComponent<Aborigen>().workbool && !womanik.GetComponent<Aborigen>().fight && !womanik.GetComponent<Aborigen>().hunting && !womanik.GetComponent<Aborigen>().down && !womanik.GetComponent<Aborigen>().downer && !womanik.GetComponent<Aborigen>().up && !womanik.GetComponent<Aborigen>().upper && !womanik.GetComponent<Aborigen>().workbool && !womanik.GetComponent<Aborigen>().carrying && !womanik.GetComponent<Aborigen>().learning && !womanik.GetComponent<Aborigen>().reproprocess && !womanik.GetComponent<Aborigen>().sleepbool && !womanik.GetComponent<Aborigen>().hunting && !womanik.GetComponent<Aborigen>().fight)
                    {
                        people.Add(womanik);
                    }
                }
            }
            // Ghost NPCs already in their dying state 4 are not targeted again.
            GameObject[] scaryto = GameObject.FindGameObjectsWithTag("ghost");
            foreach (GameObject piece in scaryto)
            {
                if (piece.GetComponent<NPCScript>().state != 4)
                {
                    items.Add(piece);
                }
            }
            // The ghost target is kept across frames and replaced only when it is null, for
            // example after the ghost object is destroyed.
            if (ghost == null && items.Count != 0 && items != null)
            {
                ghost = items[Random.Range(0, items.Count - 1)];
            }
            // A chosen person is released as soon as it starts any activity or its mood, sleep or
            // hp is 0 or below. A new candidate can then be drawn below in the same frame.
            if (mill != null)
            {
                Aborigen mil = mill.GetComponent<Aborigen>();
                if (mil.dungeon || mil.workbool || mil.mood <= 0 || mil.sleep <= 0f || mil.hp <= 0 || mil.sex || mil.reproprocess || mil.death || mil.bushbool || mil.workbool || mil.deplantbool || mil.plantsbool || mil.plantprocess || mil.fight || mil.hunting || mil.down || mil.downer || mil.up || mil.upper || mil.workbool || mil.carrying || mil.learning || mil.reproprocess || mil.sleepbool || mil.hunting || mil.fight)
                {
                    mill = null;
                }
            }
            if (mill == null && people.Count != 0 && people != null)
            {
                mill = people[Random.Range(0, people.Count - 1)];
            }
            if (near == null)
            {
                // A ghost target takes priority over converting. At night (state 3) neither
                // applies and the patrol switch runs.
                if (ghost == null || state == 3)
                {
                    if (mill == null || state == 3)
                    {
                        // Patrol cycle. State 1 stands 4 units left of the hall and state 2 stands
                        // 4 units right, each for one countdown; state 3 hides at the hall.
                        // Example: with the hall at x 10, the monk cries at x 6, then at x 14, and
                        // so on.
                        switch (state)
                        {
                            case 1:
                                // Only x is compared and moved, with y kept at the monk's own
                                // height, and being within 0.25 units counts as arrived.
                                if (Vector2.Distance(transform.position, new Vector2(ratusha.transform.position.x - 4, transform.position.y)) > 0.25f)
                                {
                                    anim.Play("MonkWalk");
                                    transform.position = Vector3.MoveTowards(transform.position, new Vector3(ratusha.transform.position.x - 4, transform.position.y, transform.position.z), speed * Time.deltaTime);
                                }
                                else
                                {
                                    anim.Play("MonkCry");
                                    worktimer -= Time.deltaTime * 30;
                                    if (worktimer <= 0)
                                    {
                                        state = 2;
                                        // Random.Range with int arguments excludes the maximum, so
                                        // the new countdown is 200 to 399: about 6.7 to 13.3
                                        // seconds at 30 per second.
                                        worktimer = Random.Range(200, 400);
                                    }
                                }
                                // Facing: rotation 0 when the target lies to the right, 180 when
                                // it lies to the left, and unchanged when level in x. The same
                                // pattern follows every move in this class.
                                if (transform.position.x - (ratusha.transform.position.x - 4) < 0)
                                {
                                    transform.eulerAngles = new Vector3(0f, 0f, 0f);
                                }
                                if (transform.position.x - (ratusha.transform.position.x - 4) > 0)
                                {
                                    transform.eulerAngles = new Vector3(0f, 180f, 0f);
                                }
                                break;
                            case 2:
                                if (Vector2.Distance(transform.position, new Vector2(ratusha.transform.position.x + 4, transform.position.y)) > 0.25f)
                                {
                                    anim.Play("MonkWalk");
                                    transform.position = Vector3.MoveTowards(transform.position, new Vector3(ratusha.transform.position.x + 4, transform.position.y, transform.position.z), speed * Time.deltaTime);
                                }
                                else
                                {
                                    anim.Play("MonkCry");
                                    worktimer -= Time.deltaTime * 30;
                                    if (worktimer <= 0)
                                    {
                                        state = 1;
                                        worktimer = Random.Range(200, 400);
                                    }
                                }
                                if (transform.position.x - (ratusha.transform.position.x + 4) < 0)
                                {
                                    transform.eulerAngles = new Vector3(0f, 0f, 0f);
                                }
                                if (transform.position.x - (ratusha.transform.position.x + 4) > 0)
                                {
                                    transform.eulerAngles = new Vector3(0f, 180f, 0f);
                                }
                                break;
                            // Night: walk to the hall and hide the sprite on arrival. Patrolling
                            // resumes once Timer is at least 350; the forced state 3 at the top of
                            // Update sets the upper bound.
                            case 3:
                                if (Vector2.Distance(transform.position, new Vector2(ratusha.transform.position.x, transform.position.y)) > 0.25f)
                                {
                                    anim.Play("MonkWalk");
                                    transform.position = Vector3.MoveTowards(transform.position, new Vector3(ratusha.transform.position.x, transform.position.y, transform.position.z), speed * Time.deltaTime);
                                }
                                else
                                {
                                    SR.enabled = false;
                                    if (DNS.Timer >= 350)
                                    {
                                        state = 1;
                                    }
                                }
                                if (transform.position.x - (ratusha.transform.position.x) < 0)
                                {
                                    transform.eulerAngles = new Vector3(0f, 0f, 0f);
                                }
                                if (transform.position.x - (ratusha.transform.position.x) > 0)
                                {
                                    transform.eulerAngles = new Vector3(0f, 180f, 0f);
                                }
                                break;
                        }
                    }
                    else if (DNS.Timer >= 350 && DNS.Timer < 2500)
                    {
                        // Converting happens only while Timer is 350 to 2499, and only at the
                        // hall-independent position of the person's x. Outside that window the
                        // monk simply stands still, since no other branch runs.
                        if (Vector2.Distance(transform.position, new Vector2(mill.transform.position.x, transform.position.y)) > 0.25f)
                        {
                            anim.Play("MonkWalk");
                            transform.position = Vector3.MoveTowards(transform.position, new Vector3(mill.transform.position.x, transform.position.y, transform.position.z), speed * Time.deltaTime);
                        }
                        else
                        {
                            // Freezes the person while the talk lasts: walkcounter 2 and animate
                            // false, restored to 1 and true when the talk ends. The person is
                            // turned to face the monk by the reverse of the monk's own facing
                            // test.
                            mill.GetComponent<Aborigen>().walkcounter = 2;
                            mill.GetComponent<Aborigen>().animate = false;
                            if (mill.transform.position.x - transform.position.x < 0)
                            {
                                mill.transform.eulerAngles = new Vector3(0f, 0f, 0f);
                            }
                            if (mill.transform.position.x - transform.position.x > 0)
                            {
                                mill.transform.eulerAngles = new Vector3(0f, 180f, 0f);
                            }
                            anim.Play("MonkSpeak");
                            // The talk lasts one countdown, 200 at first and 200 to 399
                            // afterwards.
                            worktimer -= Time.deltaTime * 30;
                            if (worktimer <= 0)
                            {
                                // Setting believer to 1 keeps the person out of every later
                                // candidate list, since those lists require believer == 0.
                                mill.GetComponent<Aborigen>().believer = 1;
                                mill.GetComponent<Aborigen>().walkcounter = 1;
                                mill.GetComponent<Aborigen>().animate = true;
                                mill = null;
                                worktimer = Random.Range(200, 400);
                            }
                        }
                        // The null checks are needed because mill may have been cleared a few
                        // lines above in this same frame.
                        if (mill != null && transform.position.x - mill.transform.position.x < 0)
                        {
                            transform.eulerAngles = new Vector3(0f, 0f, 0f);
                        }
                        if (mill != null && transform.position.x - mill.transform.position.x > 0)
                        {
                            transform.eulerAngles = new Vector3(0f, 180f, 0f);
                        }
                    }
                }
                else if (DNS.Timer >= 350 && DNS.Timer < 2500)
                {
                    // Exorcism also needs Timer 350 to 2499. The monk walks to the ghost's x and,
                    // on arrival, turns the ghost to face it.
                    if (Vector2.Distance(transform.position, new Vector2(ghost.transform.position.x, transform.position.y)) > 0.25f)
                    {
                        anim.Play("MonkWalk");
                        transform.position = Vector3.MoveTowards(transform.position, new Vector3(ghost.transform.position.x, transform.position.y, transform.position.z), speed * Time.deltaTime);
                    }
                    else
                    {
                        if (ghost.transform.position.x - transform.position.x < 0)
                        {
                            ghost.transform.eulerAngles = new Vector3(0f, 0f, 0f);
                        }
                        if (ghost.transform.position.x - transform.position.x > 0)
                        {
                            ghost.transform.eulerAngles = new Vector3(0f, 180f, 0f);
                        }
                        // State 5 pins the ghost in place playing its idle clip, because the
                        // ghost's own state machine does nothing else in that state.
                        ghost.GetComponent<NPCScript>().state = 5;
                        anim.Play("MonkCry");
                        worktimer -= Time.deltaTime * 30;
                        if (worktimer <= 0)
                        {
                            // When the countdown ends, the ghost's claimed tree is marked empty
                            // and cleared if it still names this ghost as worknear, so other
                            // ghosts can use it. The ghost then enters dying state 4, which counts
                            // down the ghost's own leftover worktimer before the ghost is
                            // destroyed.
                            state = 1;
                            NPCScript gs = ghost.GetComponent<NPCScript>();
                            if (gs.mill != null && gs.mill.GetComponent<ObjectScript>() != null && gs.mill.GetComponent<ObjectScript>().worknear == ghost)
                            {
                                gs.mill.GetComponent<ObjectScript>().empty = true;
                                gs.mill.GetComponent<ObjectScript>().worknear = null;
                            }
                            gs.state = 4;
                            ghost = null;
                            worktimer = Random.Range(200, 400);
                        }
                    }
                    if (ghost != null && transform.position.x - ghost.transform.position.x < 0)
                    {
                        transform.eulerAngles = new Vector3(0f, 0f, 0f);
                    }
                    if (ghost != null && transform.position.x - ghost.transform.position.x > 0)
                    {
                        transform.eulerAngles = new Vector3(0f, 180f, 0f);
                    }
                }
            }
            else
            {
                // Fleeing. At night (state 3) the patrol branch already hides the monk, so this
                // part runs only in states 1 and 2.
                if (state != 3)
                {
                    // The speed test makes the switch happen once per flight. The first fleeing
                    // frame restores walkcounter 1 on a person being spoken to, then speed stays
                    // 1.1 until a calm frame sets 0.8 again.
                    if (speed != 1.1f)
                    {
                        if (mill != null)
                        {
                            mill.GetComponent<Aborigen>().walkcounter = 1;
                        }
                        speed = 1.1f;
                    }
                    anim.Play("MonkRun");
                    // The monk runs to the hall itself, not to an offset, and stays hidden there
                    // until near clears.
                    if (Vector2.Distance(transform.position, new Vector2(ratusha.transform.position.x, transform.position.y)) > 0.25f)
                    {
                        transform.position = Vector3.MoveTowards(transform.position, new Vector3(ratusha.transform.position.x, transform.position.y, transform.position.z), speed * Time.deltaTime);
                    }
                    else
                    {
                        SR.enabled = false;
                    }
                    if (transform.position.x - ratusha.transform.position.x < 0)
                    {
                        transform.eulerAngles = new Vector3(0f, 0f, 0f);
                    }
                    if (transform.position.x - ratusha.transform.position.x > 0)
                    {
                        transform.eulerAngles = new Vector3(0f, 180f, 0f);
                    }
                }
            }
        }
        // Type 2 (Ghost clips) wanders around its private anchor and lowers the mood of nearby
        // persons. Its candidates are any man or woman who is not mining, dead or in a dungeon. No
        // part of this branch reads near, so a ghost never flees.
        if (type == 2)
        {
            people.Clear();
            // Unlike the monk's filter, this list ignores activities and belief, so busy persons
            // are scared too.
            GameObject[] menslisto = GameObject.FindGameObjectsWithTag("man");
            if (menslisto != null)
            {
                foreach (GameObject menik in menslisto)
                {
                    if (menik != null && !menik.GetComponent<Aborigen>().mining && !menik.GetComponent<Aborigen>().death && !menik.GetComponent<Aborigen>().dungeon)
                    {
                        people.Add(menik);
                    }
                }
            }
            GameObject[] womenlisto = GameObject.FindGameObjectsWithTag("woman");
            if (womenlisto != null)
            {
                foreach (GameObject womanik in womenlisto)
                {
                    if (womanik != null && !womanik.GetComponent<Aborigen>().mining && !womanik.GetComponent<Aborigen>().death && !womanik.GetComponent<Aborigen>().dungeon)
                    {
                        people.Add(womanik);
                    }
                }
            }
            // States 1 and 2 take turns walking to the anchor, state 3 works a tree, state 4 dies,
            // and state 5 is held by a monk.
            switch (state)
            {
                case 1:
                    if (Vector2.Distance(transform.position, new Vector2(ratusha.transform.position.x, transform.position.y)) > 0.25f)
                    {
                        anim.Play("GhostWalk");
                        transform.position = Vector3.MoveTowards(transform.position, new Vector3(ratusha.transform.position.x, transform.position.y, transform.position.z), speed * Time.deltaTime);
                    }
                    else
                    {
                        anim.Play("GhostIdle");
                        worktimer -= Time.deltaTime * 30;
                        if (worktimer <= 0)
                        {
                            // Each listed person within 10 units loses 1 or 2 mood (the int
                            // maximum 3 is excluded), and a fear effect is spawned at that person.
                            foreach (GameObject curious in people)
                            {
                                if (Vector2.Distance(transform.position, curious.transform.position) < 10)
                                {
                                    curious.GetComponent<Aborigen>().mood -= Random.Range(1, 3);
                                    Instantiate(fear, new Vector2(curious.transform.position.x, -1.2f), curious.transform.rotation);
                                }
                            }
                            // Random.Range(1, 5) gives 1 to 4, so one time in four the ghost goes
                            // to work a tree. Otherwise the anchor jumps 8 to 15 units left and
                            // state 2 walks there. Example: anchor x 20 and a roll of 10 move the
                            // anchor to x 10.
                            if (Random.Range(1, 5) == 1)
                            {
                                state = 3;
                            }
                            else
                            {
                                state = 2;
                                ratusha.transform.position = new Vector3(ratusha.transform.position.x - Random.Range(8, 16), ratusha.transform.position.y, 2);
                            }
                            // The next wait is 150 to 249, roughly 5 to 8.3 seconds.
                            worktimer = Random.Range(150, 250);
                        }
                    }
                    if (transform.position.x - ratusha.transform.position.x < 0)
                    {
                        transform.eulerAngles = new Vector3(0f, 0f, 0f);
                    }
                    if (transform.position.x - ratusha.transform.position.x > 0)
                    {
                        transform.eulerAngles = new Vector3(0f, 180f, 0f);
                    }
                    break;
                // Mirror of state 1 that moves the anchor 8 to 15 units right, so the ghost drifts
                // back and forth around where it spawned unless the rolls run one way.
                case 2:
                    if (Vector2.Distance(transform.position, new Vector2(ratusha.transform.position.x, transform.position.y)) > 0.25f)
                    {
                        anim.Play("GhostWalk");
                        transform.position = Vector3.MoveTowards(transform.position, new Vector3(ratusha.transform.position.x, transform.position.y, transform.position.z), speed * Time.deltaTime);
                    }
                    else
                    {
                        anim.Play("GhostIdle");
                        worktimer -= Time.deltaTime * 30;
                        if (worktimer <= 0)
                        {
                            foreach (GameObject curious in people)
                            {
                                if (Vector2.Distance(transform.position, curious.transform.position) < 10)
                                {
                                    curious.GetComponent<Aborigen>().mood -= Random.Range(1, 3);
                                }
                                Instantiate(fear, new Vector2(curious.transform.position.x, -1.2f), curious.transform.rotation);
                            }
                            if (Random.Range(1, 5) == 1)
                            {
                                state = 3;
                            }
                            else
                            {
                                state = 1;
                                ratusha.transform.position = new Vector3(ratusha.transform.position.x + Random.Range(8, 16), ratusha.transform.position.y, 2);
                            }
                            worktimer = Random.Range(150, 250);
                        }
                    }
                    if (transform.position.x - ratusha.transform.position.x < 0)
                    {
                        transform.eulerAngles = new Vector3(0f, 0f, 0f);
                    }
                    if (transform.position.x - ratusha.transform.position.x > 0)
                    {
                        transform.eulerAngles = new Vector3(0f, 180f, 0f);
                    }
                    break;
                case 3:
                    // Candidate trees must have an ObjectScript with sapling 0 and empty set. The
                    // random pick here spans the whole list, and any nearer qualifying tree then
                    // replaces it.
                    GameObject[] trees = GameObject.FindGameObjectsWithTag("tree");
                    foreach (GameObject tree in trees)
                    {
                        if (tree != null && tree.GetComponent<ObjectScript>() != null && tree.GetComponent<ObjectScript>().sapling == 0 && tree.GetComponent<ObjectScript>().empty)
                        {
                            items.Add(tree);
                        }
                    }
                    if (mill == null && items.Count != 0)
                    {
                        mill = items[Random.Range(0, items.Count)];
                    }
                    // mill is not cleared when the work ends. On a later visit the search starts
                    // from the previous tree and changes only to a nearer empty one.
                    foreach (GameObject tree in trees)
                    {
                        if (mill != null && Vector2.Distance(transform.position, tree.transform.position) < Vector2.Distance(transform.position, mill.transform.position) && tree.GetComponent<ObjectScript>().sapling == 0 && tree.GetComponent<ObjectScript>().empty)
                        {
                            mill = tree;
                        }
                    }
                    // The tree is claimed on every frame by naming this ghost as worknear and
                    // clearing empty. The end of the work below and a monk's exorcism are the two
                    // places that release it.
                    if (mill != null)
                    {
                        mill.GetComponent<ObjectScript>().worknear = gameObject;
                        mill.GetComponent<ObjectScript>().empty = false;
                        if (Vector2.Distance(transform.position, new Vector2(mill.transform.position.x, transform.position.y)) > 0.25f)
                        {
                            anim.Play("GhostWalk");
                            transform.position = Vector3.MoveTowards(transform.position, new Vector3(mill.transform.position.x, transform.position.y, transform.position.z), speed * Time.deltaTime);
                        }
                        else
                        {
                            // The work lasts one countdown of 150 to 249 at 30 per second.
                            anim.Play("GhostWork");
                            worktimer -= Time.deltaTime * 30;
                            if (worktimer <= 0)
                            {
                                // Finishing frees the tree, scares the listed persons, and returns
                                // to state 1 with a new 150 to 249 countdown.
                                mill.GetComponent<ObjectScript>().empty = true;
                                mill.GetComponent<ObjectScript>().worknear = null;
                                foreach (GameObject curious in people)
                                {
                                    if (Vector2.Distance(transform.position, curious.transform.position) < 10)
                                    {
                                        curious.GetComponent<Aborigen>().mood -= Random.Range(1, 3);
                                    }
                                    Instantiate(fear, new Vector2(curious.transform.position.x, -1.2f), curious.transform.rotation);
                                }
                                state = 1;
                                worktimer = Random.Range(150, 250);
                            }
                        }
                        if (transform.position.x - mill.transform.position.x < 0)
                        {
                            transform.eulerAngles = new Vector3(0f, 0f, 0f);
                        }
                        if (transform.position.x - mill.transform.position.x > 0)
                        {
                            transform.eulerAngles = new Vector3(0f, 180f, 0f);
                        }
                    }
                    break;
                // Entered only when a monk finishes an exorcism. The countdown continues from
                // whatever worktimer held at that moment, and Destroy removes the object once it
                // reaches 0.
                case 4:
                        anim.Play("GhostDie");
                        // The death sound is played once, on the first frame of the dying state.
                        if (!deathplayed)
                        {
                            GetComponent<AudioSource>().PlayOneShot(deathsound);
                            deathplayed = true;
                        }
                        worktimer -= Time.deltaTime * 30;
                        if (worktimer <= 0)
                        {
                            Destroy(gameObject);
                        }
                    break;
                // Held by a monk standing beside it. Nothing in this branch leaves state 5; the
                // monk's exorcism code sets state 4.
                case 5:
                    anim.Play("GhostIdle");
                    break;
            }
        }
        // Type 3 (Clown clips) entertains unhappy persons. It uses the monk's filter with the
        // added need of mood 50 or lower, raises that person's mood, then takes a cooldown and
        // patrols around its private anchor. When a threat is near, it flees to the hall kept in
        // ghost.
        if (type == 3)
        {
            people.Clear();
            GameObject[] menslisto = GameObject.FindGameObjectsWithTag("man");
            if (menslisto != null)
            {
                foreach (GameObject menik in menslisto)
                {
                    if (menik != null && !menik.GetComponent<Aborigen>().mining && menik.GetComponent<Aborigen>().mood <= 50 && !menik.GetComponent<Aborigen>().workbool && menik.GetComponent<Aborigen>().believer == 0 && !menik.GetComponent<Aborigen>().drinking && !menik.GetComponent<Aborigen>().dungeon && !menik.GetComponent<Aborigen>().plantprocess && !menik.GetComponent<Aborigen>().deplantbool && !menik.GetComponent<Aborigen>().plantsbool && !menik.GetComponent<Aborigen>().fightoff && !menik.GetComponent<Aborigen>().sleepbool && !menik.GetComponent<Aborigen>().drinking && !menik.GetComponent<Aborigen>().sex && !menik.GetComponent<Aborigen>().death && !menik.GetComponent<Aborigen>().bushbool && !menik.GetComponent<Aborigen>().workbool && !menik.GetComponent<Aborigen>().fight && !menik.GetComponent<Aborigen>().hunting && !menik.GetComponent<Aborigen>().down && !menik.GetComponent<Aborigen>().downer && !menik.GetComponent<Aborigen>().up && !menik.GetComponent<Aborigen>().upper && !menik.GetComponent<Aborigen>().workbool && !menik.GetComponent<Aborigen>().carrying && !menik.GetComponent<Aborigen>().learning && !menik.GetComponent<Aborigen>().reproprocess && !menik.GetComponent<Aborigen>().sleepbool && !menik.GetComponent<Aborigen>().hunting && !menik.GetComponent<Aborigen>().fight)
                    {
                        people.Add(menik);
                    }
                }
            }
            GameObject[] womenlisto = GameObject.FindGameObjectsWithTag("woman");
            if (womenlisto != null)
            {
                foreach (GameObject womanik in womenlisto)
                {
                    if (womanik != null && !womanik.GetComponent<Aborigen>().mining && womanik.GetComponent<Aborigen>().mood <= 50 && !womanik.GetComponent<Aborigen>().workbool && womanik.GetComponent<Aborigen>().believer == 0 && !womanik.GetComponent<Aborigen>().drinking && !womanik.GetComponent<Aborigen>().dungeon && !womanik.GetComponent<Aborigen>().plantprocess && !womanik.GetComponent<Aborigen>().deplantbool && !womanik.GetComponent<Aborigen>().plantsbool && !womanik.GetComponent<Aborigen>().fightoff && !womanik.GetComponent<Aborigen>().sleepbool && !womanik.GetComponent<Aborigen>().drinking && !womanik.GetComponent<Aborigen>().sex && !womanik.GetComponent<Aborigen>().death && !womanik.GetComponent<Aborigen>().bushbool && !womanik.GetComponent<Aborigen>().workbool && !womanik.GetComponent<Aborigen>().fight && !womanik.GetComponent<Aborigen>().hunting && !womanik.GetComponent<Aborigen>().down && !womanik.GetComponent<Aborigen>().downer && !womanik.GetComponent<Aborigen>().up && !womanik.GetComponent<Aborigen>().upper && !womanik.GetComponent<Aborigen>().workbool && !womanik.GetComponent<Aborigen>().carrying && !womanik.GetComponent<Aborigen>().learning && !womanik.GetComponent<Aborigen>().reproprocess && !womanik.GetComponent<Aborigen>().sleepbool && !womanik.GetComponent<Aborigen>().hunting && !womanik.GetComponent<Aborigen>().fight)
                    {
                        people.Add(womanik);
                    }
                }
            }
            // Same release rule as the monk's person target: any activity, or mood, sleep or hp at
            // 0 or below, drops the target.
            if (mill != null)
            {
                Aborigen mil = mill.GetComponent<Aborigen>();
                if (mil.dungeon || mil.workbool || mil.mood <= 0 || mil.sleep <= 0f || mil.hp <= 0 || mil.sex || mil.reproprocess || mil.death || mil.bushbool || mil.workbool || mil.deplantbool || mil.plantsbool || mil.plantprocess || mil.fight || mil.hunting || mil.down || mil.downer || mil.up || mil.upper || mil.workbool || mil.carrying || mil.learning || mil.reproprocess || mil.sleepbool || mil.hunting || mil.fight)
                {
                    mill = null;
                }
            }
            if (mill == null && people.Count != 0 && people != null)
            {
                mill = people[Random.Range(0, people.Count - 1)];
            }
            if (near == null)
            {
                // The animator is turned off while hidden at night or after fleeing. It is turned
                // back on here once calm, except during night state 3.
                if (anim.enabled == false && state != 3)
                {
                    anim.enabled = true;
                }
                // Patrol runs whenever there is no person target, a cooldown is active, or it is
                // night.
                if (mill == null || cooldown || state == 3)
                {
                    switch (state)
                    {
                        // States 1 and 2 walk to the anchor, idle for one countdown, then shift
                        // the anchor 6 units and swap states: left from state 1, right from state
                        // 2. The clown therefore paces between two points 6 apart, and each swap
                        // has a one-in-four chance to end the cooldown.
                        case 1:
                            if (Vector2.Distance(transform.position, new Vector2(ratusha.transform.position.x, transform.position.y)) > 0.25f)
                            {
                                anim.Play("ClownWalk");
                                transform.position = Vector3.MoveTowards(transform.position, new Vector3(ratusha.transform.position.x, transform.position.y, transform.position.z), speed * Time.deltaTime);
                            }
                            else
                            {
                                anim.Play("ClownIdle");
                                worktimer -= Time.deltaTime * 30;
                                if (worktimer <= 0)
                                {
                                    state = 2;
                                    if (Random.Range(1, 5) == 1)
                                    {
                                        cooldown = false;
                                    }
                                    ratusha.transform.position = new Vector3(ratusha.transform.position.x - 6, ratusha.transform.position.y, 2);
                                    worktimer = Random.Range(150, 250);
                                }
                            }
                            if (transform.position.x - ratusha.transform.position.x < 0)
                            {
                                transform.eulerAngles = new Vector3(0f, 0f, 0f);
                            }
                            if (transform.position.x - ratusha.transform.position.x > 0)
                            {
                                transform.eulerAngles = new Vector3(0f, 180f, 0f);
                            }
                            break;
                        case 2:
                            if (Vector2.Distance(transform.position, new Vector2(ratusha.transform.position.x, transform.position.y)) > 0.25f)
                            {
                                anim.Play("ClownWalk");
                                transform.position = Vector3.MoveTowards(transform.position, new Vector3(ratusha.transform.position.x, transform.position.y, transform.position.z), speed * Time.deltaTime);
                            }
                            else
                            {
                                anim.Play("ClownIdle");
                                worktimer -= Time.deltaTime * 30;
                                if (worktimer <= 0)
                                {
                                    state = 1;
                                    if (Random.Range(1, 5) == 1)
                                    {
                                        cooldown = false;
                                    }
                                    ratusha.transform.position = new Vector3(ratusha.transform.position.x + 6, ratusha.transform.position.y, 2);
                                    worktimer = Random.Range(150, 250);
                                }
                            }
                            if (transform.position.x - ratusha.transform.position.x < 0)
                            {
                                transform.eulerAngles = new Vector3(0f, 0f, 0f);
                            }
                            if (transform.position.x - ratusha.transform.position.x > 0)
                            {
                                transform.eulerAngles = new Vector3(0f, 180f, 0f);
                            }
                            break;
                        // Night: hide at the anchor with sprite and animator off. When Timer
                        // reaches 350 the clown resumes state 1, with another cooldown roll.
                        case 3:
                            if (Vector2.Distance(transform.position, new Vector2(ratusha.transform.position.x, transform.position.y)) > 0.25f)
                            {
                                anim.Play("ClownWalk");
                                transform.position = Vector3.MoveTowards(transform.position, new Vector3(ratusha.transform.position.x, transform.position.y, transform.position.z), speed * Time.deltaTime);
                            }
                            else
                            {
                                // Turning off the animator here is what the check at the top of
                                // this calm branch later undoes.
                                anim.enabled = false;
                                SR.enabled = false;
                                if (DNS.Timer >= 350)
                                {
                                    state = 1;
                                    if (Random.Range(1, 5) == 1)
                                    {
                                        cooldown = false;
                                    }
                                }
                            }
                            if (transform.position.x - ratusha.transform.position.x < 0)
                            {
                                transform.eulerAngles = new Vector3(0f, 0f, 0f);
                            }
                            if (transform.position.x - ratusha.transform.position.x > 0)
                            {
                                transform.eulerAngles = new Vector3(0f, 180f, 0f);
                            }
                            break;
                    }
                }
                else if (cooldown == false && DNS.Timer >= 350 && DNS.Timer < 2500)
                {
                    // Performing needs no cooldown and Timer 350 to 2499. The clown stops once
                    // within 1 unit of the person instead of 0.25, so it halts a little short of
                    // them.
                    if (Vector2.Distance(transform.position, new Vector2(mill.transform.position.x, transform.position.y)) > 1)
                    {
                        anim.Play("ClownWalk");
                        transform.position = Vector3.MoveTowards(transform.position, new Vector3(mill.transform.position.x, transform.position.y, transform.position.z), speed * Time.deltaTime);
                    }
                    else
                    {
                        // The person is frozen and turned to face the clown for the act, exactly
                        // as the monk does during a talk.
                        mill.GetComponent<Aborigen>().walkcounter = 2;
                        mill.GetComponent<Aborigen>().animate = false;
                        if (mill.transform.position.x - transform.position.x < 0)
                        {
                            mill.transform.eulerAngles = new Vector3(0f, 0f, 0f);
                        }
                        if (mill.transform.position.x - transform.position.x > 0)
                        {
                            mill.transform.eulerAngles = new Vector3(0f, 180f, 0f);
                        }
                        anim.Play("ClownJuggler");
                        worktimer -= Time.deltaTime * 30;
                        if (worktimer <= 0)
                        {
                            if (Random.Range(1, 2) == 1)
                            {
                                // Mood rises by 5, 6 or 7, since the int maximum 8 is excluded.
                                mill.GetComponent<Aborigen>().mood += Random.Range(5, 8);
                            }
                            // The person is released and cooldown set, so the following frames
                            // patrol until a roll clears it. The next countdown is 200 to 399.
                            mill.GetComponent<Aborigen>().walkcounter = 1;
                            mill.GetComponent<Aborigen>().animate = true;
                            mill = null;
                            cooldown = true;
                            worktimer = Random.Range(200, 400);
                        }
                    }
                    if (mill != null && transform.position.x - mill.transform.position.x < 0)
                    {
                        transform.eulerAngles = new Vector3(0f, 0f, 0f);
                    }
                    if (mill != null && transform.position.x - mill.transform.position.x > 0)
                    {
                        transform.eulerAngles = new Vector3(0f, 180f, 0f);
                    }
                }
            }
            else
            {
                // Fleeing outside night. On the first fleeing frame a person being entertained is
                // released and speed becomes 1.1. The clown then runs to ghost, the hall found in
                // Start, and hides there with its animator off.
                if (state != 3)
                {
                    if (speed != 1.1f)
                    {
                        if (mill != null)
                        {
                            mill.GetComponent<Aborigen>().walkcounter = 1;
                        }
                        speed = 1.1f;
                    }
                    anim.Play("ClownRun");
                    if (Vector2.Distance(transform.position, new Vector2(ghost.transform.position.x, transform.position.y)) > 0.25f)
                    {
                        transform.position = Vector3.MoveTowards(transform.position, new Vector3(ghost.transform.position.x, transform.position.y, transform.position.z), speed * Time.deltaTime);
                    }
                    else
                    {
                        SR.enabled = false;
                        anim.enabled = false;
                    }
                    if (transform.position.x - ghost.transform.position.x < 0)
                    {
                        transform.eulerAngles = new Vector3(0f, 0f, 0f);
                    }
                    if (transform.position.x - ghost.transform.position.x > 0)
                    {
                        transform.eulerAngles = new Vector3(0f, 180f, 0f);
                    }
                }
            }
        }
        // Type 4 (Firefighter clips) acts only once DNS.rlevel is at least 1. Below that the whole
        // branch is skipped and the NPC stands still.
        if (type == 4 && DNS.rlevel >= 1)
        {
            people.Clear();
            // A building qualifies when its BuildingScript id is not one of the excluded values
            // and its hp is below a tenth of maxhp. Example: maxhp 500 gives a limit of 50, so hp
            // 49 qualifies and hp 50 does not. Tags listed twice add their buildings twice, which
            // only weights the random pick.
            GameObject[] buildings = FindGameObjectsByTags(new string[] { "armory", "building", "ratusha", "house", "tower", "wtower", "armory", "blacksmith", "bath", "chapel", "priton", "tavern", "smeltery", "outpost", "farm", "dwarfshop", "dummy", "gates", "henhouse", "barracks", "bakery", "mill", "tavern", "pigfarm", "goblinshop", "hospital"});
            foreach (GameObject building in buildings)
            {
                if (building.GetComponent<BuildingScript>() != null && building.GetComponent<BuildingScript>().building != 25 && building.GetComponent<BuildingScript>().building != 30 && building.GetComponent<BuildingScript>().building != 31 && building.GetComponent<BuildingScript>().building != 40 && building.GetComponent<BuildingScript>().building != 41 && building.GetComponent<BuildingScript>().building != 50 && building.GetComponent<BuildingScript>().building != 67 && building.GetComponent<BuildingScript>().building != 70 && building.GetComponent<BuildingScript>().hp < building.GetComponent<BuildingScript>().maxhp / 10)
                {
                    people.Add(building);
                }
            }
            // Every well is a candidate water source, whatever its distance.
            GameObject[] wells = FindGameObjectsByTags(new string[] { "well" });
            foreach (GameObject well in wells)
            {
                items.Add(well);
            }
            // A building stops being the target once repair brings its hp to a tenth of maxhp or
            // more.
            if (ghost != null)
            {
                BuildingScript ghst = ghost.GetComponent<BuildingScript>();
                if (ghst.hp >= ghst.maxhp / 10)
                {
                    ghost = null;
                }
            }
            if (ghost == null && people.Count != 0 && people != null)
            {
                ghost = people[Random.Range(0, people.Count - 1)];
            }
            if (mill == null && items.Count != 0 && items != null)
            {
                mill = items[Random.Range(0, items.Count - 1)];
            }
            // The hall is also looked up at the top of Update; this repeats the lookup while it is
            // still null.
            if (ratusha == null)
            {
                ratusha = GameObject.FindGameObjectWithTag("ratusha");
            }
            if (near == null)
            {
            if (ghost != null)
            {
                switch (state)
                {
                    // State 1 fetches water. With no well, the firefighter runs to the hall and
                    // waits there hidden. With a well, it goes to the well and waits for the take
                    // to finish.
                    case 1:
                        if (speed != 1.1f)
                        {
                            speed = 1.1f;
                        }
                        if (mill == null)
                        {
                            if (Vector2.Distance(transform.position, new Vector2(ratusha.transform.position.x, transform.position.y)) > 0.25f)
                            {
                                SR.enabled = true;
                                // Days 19 to 30 use the winter clips and any other day uses the
                                // normal ones. Example: day 20 plays FirefighterRunWinter, while
                                // day 31 plays FirefighterRun.
                                if (DNS.days < 19 || DNS.days >= 31)
                                {
                                    anim.Play("FirefighterRun");
                                }
                                else
                                {
                                    anim.Play("FirefighterRunWinter");
                                }
                                transform.position = Vector3.MoveTowards(transform.position, new Vector3(ratusha.transform.position.x, transform.position.y, transform.position.z), speed * Time.deltaTime);
                                // While running, worktimer is held at 300, so the hidden wait
                                // always starts full.
                                if (worktimer != 300f)
                                {
                                    worktimer = 300f;
                                }
                            }
                            else
                            {
                                // At 60 per second, 300 lasts 5 seconds, after which state++ moves
                                // to state 2 and the firefighter reappears.
                                worktimer -= Time.deltaTime * 60;
                                SR.enabled = false;
                                if (worktimer <= 0)
                                {
                                    state++;
                                    worktimer = 300;
                                    SR.enabled = true;
                                }
                            }
                            if (transform.position.x - ratusha.transform.position.x < 0)
                            {
                                transform.eulerAngles = new Vector3(0f, 0f, 0f);
                            }
                            if (transform.position.x - ratusha.transform.position.x > 0)
                            {
                                transform.eulerAngles = new Vector3(0f, 180f, 0f);
                            }
                        }
                        else
                        {
                            if (Vector2.Distance(transform.position, new Vector2(mill.transform.position.x, transform.position.y)) > 0.25f)
                            {
                                SR.enabled = true;
                                if (DNS.days < 19 || DNS.days >= 31)
                                {
                                    anim.Play("FirefighterRun");
                                }
                                else
                                {
                                    anim.Play("FirefighterRunWinter");
                                }
                                transform.position = Vector3.MoveTowards(transform.position, new Vector3(mill.transform.position.x, transform.position.y, transform.position.z), speed * Time.deltaTime);
                                // While walking, worktimer is held at 1. Nothing in this state
                                // counts it down at the well, so the change to state 2 happens
                                // only after AttackSpeedSwitcher sets it to 0.
                                if (worktimer != 1)
                                {
                                    worktimer = 1;
                                }
                            }
                            else
                            {
                                if (DNS.days < 19 || DNS.days >= 31)
                                {
                                    anim.Play("FirefighterTake");
                                }
                                else
                                {
                                    anim.Play("FirefighterTakeWinter");
                                }
                                if (worktimer <= 0)
                                {
                                    state++;
                                    worktimer = 1;
                                }
                            }
                            if (transform.position.x - mill.transform.position.x < 0)
                            {
                                transform.eulerAngles = new Vector3(0f, 0f, 0f);
                            }
                            if (transform.position.x - mill.transform.position.x > 0)
                            {
                                transform.eulerAngles = new Vector3(0f, 180f, 0f);
                            }
                        }
                        break;
                    // State 2 carries the water at walking speed to the building. Here the arrival
                    // distance is 0.5, and worktimer is again held at 1 while walking.
                    case 2:
                        SR.enabled = true;
                        if (speed != 0.8f)
                        {
                            speed = 0.8f;
                        }
                        if (Vector2.Distance(transform.position, new Vector2(ghost.transform.position.x, transform.position.y)) > 0.5f)
                        {
                            if (DNS.days < 19 || DNS.days >= 31)
                            {
                                anim.Play("FirefighterWalk");
                            }
                            else
                            {
                                anim.Play("FirefighterWalkWinter");
                            }
                            transform.position = Vector3.MoveTowards(transform.position, new Vector3(ghost.transform.position.x, transform.position.y, transform.position.z), speed * Time.deltaTime);
                            if (worktimer != 1)
                            {
                                worktimer = 1;
                            }
                        }
                        else
                        {
                            if (DNS.days < 19 || DNS.days >= 31)
                            {
                                anim.Play("FirefighterExtinguish");
                            }
                            else
                            {
                                anim.Play("FirefighterExtinguishWinter");
                            }
                            // As at the well, the pour completes only after AttackSpeedSwitcher
                            // has zeroed worktimer. Each pour adds 20 hp and returns to state 1
                            // for more water. Example: maxhp 500 and hp 30 become hp 50 after one
                            // pour, which reaches the limit and clears the target on the next
                            // frame.
                            if (worktimer <= 0)
                            {
                                ghost.GetComponent<BuildingScript>().hp += 20f;
                                state--;
                                worktimer = 1;
                            }
                        }
                        if (transform.position.x - ghost.transform.position.x < 0)
                        {
                            transform.eulerAngles = new Vector3(0f, 0f, 0f);
                        }
                        if (transform.position.x - ghost.transform.position.x > 0)
                        {
                            transform.eulerAngles = new Vector3(0f, 180f, 0f);
                        }
                        break;
                }
            }
            else
            {
                // With nothing to repair, the firefighter runs to the hall and hides there.
                if (speed != 1.1f)
                {
                    speed = 1.1f;
                }
                if (Vector2.Distance(transform.position, new Vector2(ratusha.transform.position.x, transform.position.y)) > 0.25f)
                {
                    SR.enabled = true;
                    if (DNS.days < 19 || DNS.days >= 31)
                    {
                        anim.Play("FirefighterRun");
                    }
                    else
                    {
                        anim.Play("FirefighterRunWinter");
                    }
                    transform.position = Vector3.MoveTowards(transform.position, new Vector3(ratusha.transform.position.x, transform.position.y, transform.position.z), speed * Time.deltaTime);
                }
                else
                {
                    SR.enabled = false;
                }
                if (transform.position.x - ratusha.transform.position.x < 0)
                {
                    transform.eulerAngles = new Vector3(0f, 0f, 0f);
                }
                if (transform.position.x - ratusha.transform.position.x > 0)
                {
                    transform.eulerAngles = new Vector3(0f, 180f, 0f);
                }
            }
        }
        else
        {
            // A threat in range overrides repair: the firefighter runs to the hall and hides
            // without changing state, so repair resumes from the same state once near clears.
            if (speed != 1.1f)
            {
                speed = 1.1f;
            }
            if (Vector2.Distance(transform.position, new Vector2(ratusha.transform.position.x, transform.position.y)) > 0.25f)
            {
                SR.enabled = true;
                if (DNS.days < 19 || DNS.days >= 31)
                {
                    anim.Play("FirefighterRun");
                }
                else
                {
                    anim.Play("FirefighterRunWinter");
                }
                transform.position = Vector3.MoveTowards(transform.position, new Vector3(ratusha.transform.position.x, transform.position.y, transform.position.z), speed * Time.deltaTime);
            }
            else
            {
                SR.enabled = false;
            }
            if (transform.position.x - ratusha.transform.position.x < 0)
            {
                transform.eulerAngles = new Vector3(0f, 0f, 0f);
            }
            if (transform.position.x - ratusha.transform.position.x > 0)
            {
                transform.eulerAngles = new Vector3(0f, 180f, 0f);
            }
        }
        }
        // Type 0 (Worker clips) shuttles between the hall and its workplace mill, hiding inside
        // each, and switches to flight when near is set.
        if (type == 0)
        {
            if (near != null)
            {
                // The worker runs to whichever shelter the threat is farther from than it is: the
                // workplace (state 3) when the threat is farther off than the workplace, and
                // otherwise the hall (state 4). A worker with no workplace runs to the hall.
                if (mill != null && Vector2.Distance(transform.position, near.transform.position) > Vector2.Distance(transform.position, mill.transform.position))
                {
                    if (state != 3)
                    {
                        // Speed and state are written only when the state changes, so later frames
                        // of the same flight keep the state already chosen.
                        speed = 1.1f;
                        state = 3;
                    }
                }
                else
                {
                    if (state != 4)
                    {
                        speed = 1.1f;
                        state = 4;
                    }
                }
            }
            // States: 1 waits in the hall, 2 works at mill, 3 flees to mill, and 4 flees to the
            // hall. The calm branch near the top of Update returns states 3 and 4 to state 1.
            switch (state)
            {
                case 1:
                    anim.Play("WorkerWalk");
                    if (Vector2.Distance(transform.position, new Vector2(ratusha.transform.position.x, transform.position.y)) > 0.25f)
                    {
                        transform.position = Vector3.MoveTowards(transform.position, new Vector3(ratusha.transform.position.x, transform.position.y, transform.position.z), speed * Time.deltaTime);
                    }
                    else
                    {
                        SR.enabled = false;
                        worktimer -= Time.deltaTime * 30;
                        // Leaving the hall also needs DNS.Blend below 0.7. At 0.7 or above the
                        // worker stays hidden with the countdown already spent and leaves on the
                        // first frame Blend drops.
                        if (worktimer <= 0 && DNS.Blend < 0.7f)
                        {
                            state = 2;
                            // The float overload includes both ends, so the stay is 150 to 350,
                            // about 5 to 11.7 seconds.
                            worktimer = Random.Range(150f, 350f);
                            SR.enabled = true;
                        }
                    }
                    if (transform.position.x - ratusha.transform.position.x < 0)
                    {
                        transform.eulerAngles = new Vector3(0f, 0f, 0f);
                    }
                    if (transform.position.x - ratusha.transform.position.x > 0)
                    {
                        transform.eulerAngles = new Vector3(0f, 180f, 0f);
                    }
                    break;
                case 2:
                    anim.Play("WorkerWalk");
                    if (mill != null)
                    {
                        if (Vector2.Distance(transform.position, new Vector2(mill.transform.position.x, transform.position.y)) > 0.25f)
                        {
                            transform.position = Vector3.MoveTowards(transform.position, new Vector3(mill.transform.position.x, transform.position.y, transform.position.z), speed * Time.deltaTime);
                        }
                        else
                        {
                            // Hidden at the workplace for one countdown, with the same Blend
                            // condition before it walks back to the hall.
                            SR.enabled = false;
                            worktimer -= Time.deltaTime * 30;
                            if (worktimer <= 0 && DNS.Blend < 0.7f)
                            {
                                state = 1;
                                worktimer = Random.Range(150f, 350f);
                                SR.enabled = true;
                            }
                        }
                        if (transform.position.x - mill.transform.position.x < 0)
                        {
                            transform.eulerAngles = new Vector3(0f, 0f, 0f);
                        }
                        if (transform.position.x - mill.transform.position.x > 0)
                        {
                            transform.eulerAngles = new Vector3(0f, 180f, 0f);
                        }
                    }
                    else
                    {
                        // Without a workplace, the worker walks to the hall and is destroyed when
                        // its countdown runs out there.
                        if (Vector2.Distance(transform.position, new Vector2(ratusha.transform.position.x, transform.position.y)) > 0.25f)
                        {
                            transform.position = Vector3.MoveTowards(transform.position, new Vector3(ratusha.transform.position.x, transform.position.y, transform.position.z), speed * Time.deltaTime);
                        }
                        else
                        {
                            SR.enabled = false;
                            worktimer -= Time.deltaTime * 30;
                            if (worktimer <= 0)
                            {
                                Destroy(gameObject);
                            }
                        }
                        if (transform.position.x - ratusha.transform.position.x < 0)
                        {
                            transform.eulerAngles = new Vector3(0f, 0f, 0f);
                        }
                        if (transform.position.x - ratusha.transform.position.x > 0)
                        {
                            transform.eulerAngles = new Vector3(0f, 180f, 0f);
                        }
                    }
                    break;
                // Fleeing to the workplace hides the worker there with no countdown. It stays
                // until a calm frame resets the state.
                case 3:
                    anim.Play("WorkerRun");
                    if (mill != null)
                    {
                        if (Vector2.Distance(transform.position, new Vector2(mill.transform.position.x, transform.position.y)) > 0.25f)
                        {
                            transform.position = Vector3.MoveTowards(transform.position, new Vector3(mill.transform.position.x, transform.position.y, transform.position.z), speed * Time.deltaTime);
                        }
                        else
                        {
                            SR.enabled = false;
                        }
                        if (transform.position.x - mill.transform.position.x < 0)
                        {
                            transform.eulerAngles = new Vector3(0f, 0f, 0f);
                        }
                        if (transform.position.x - mill.transform.position.x > 0)
                        {
                            transform.eulerAngles = new Vector3(0f, 180f, 0f);
                        }
                    }
                    else
                    {
                        // If the workplace is gone while fleeing, the worker ends as in state 2
                        // without one: hidden at the hall, then destroyed.
                        if (Vector2.Distance(transform.position, new Vector2(ratusha.transform.position.x, transform.position.y)) > 0.25f)
                        {
                            transform.position = Vector3.MoveTowards(transform.position, new Vector3(ratusha.transform.position.x, transform.position.y, transform.position.z), speed * Time.deltaTime);
                        }
                        else
                        {
                            SR.enabled = false;
                            worktimer -= Time.deltaTime * 30;
                            if (worktimer <= 0)
                            {
                                Destroy(gameObject);
                            }
                        }
                        if (transform.position.x - ratusha.transform.position.x < 0)
                        {
                            transform.eulerAngles = new Vector3(0f, 0f, 0f);
                        }
                        if (transform.position.x - ratusha.transform.position.x > 0)
                        {
                            transform.eulerAngles = new Vector3(0f, 180f, 0f);
                        }
                    }
                    break;
                // Flees to the hall and stays hidden until a calm frame returns the worker to
                // state 1.
                case 4:
                    anim.Play("WorkerRun");
                    if (Vector2.Distance(transform.position, new Vector2(ratusha.transform.position.x, transform.position.y)) > 0.25f)
                    {
                        transform.position = Vector3.MoveTowards(transform.position, new Vector3(ratusha.transform.position.x, transform.position.y, transform.position.z), speed * Time.deltaTime);
                    }
                    else
                    {
                        SR.enabled = false;
                    }
                    if (transform.position.x - ratusha.transform.position.x < 0)
                    {
                        transform.eulerAngles = new Vector3(0f, 0f, 0f);
                    }
                    if (transform.position.x - ratusha.transform.position.x > 0)
                    {
                        transform.eulerAngles = new Vector3(0f, 180f, 0f);
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// Zeroes worktimer, which ends any countdown on the next Update. The firefighter's take and
    /// pour steps depend on it because they never count worktimer down themselves. Nothing in this
    /// class calls it.
    /// </summary>
    void AttackSpeedSwitcher()
    {
        worktimer = 0;
    }
}
