/*
 * Sets up an Aborigen character when its scene object starts, then finds the world objects it is
 * tied to by stored identifiers. Start caches components, scales UI fonts, and spawns two helper
 * objects from the firstsecond prefab. Only when rand is 0 does it roll a full profile: position,
 * gender for children, name, perk, portrait type and unit tag. Whatever the rand path, it
 * schedules deferred lookups with Invoke for any hunting, bush or work target, adds its mood and
 * hygiene to the DayNightScript totals, and picks portraits. FindAnimal, FindStructure, FindTree,
 * FindStone and FindBush run later and resolve IDs with GameObject.Find.
 */
using System;
using UnityEngine;

public partial class Aborigen : MonoBehaviour
{
    /// <summary>
    /// Later steps read SR, anim and DNS, so these are fetched first; the rand == 0 block and the
    /// portrait selection both depend on state set here.
    /// </summary>
    private void Start()
    {
        thissource = GetComponent<AudioSource>();
        SR = GetComponent<SpriteRenderer>();
        // Aspect ratio as a float; the casts avoid integer division, so 1920 by 1080 gives about
        // 1.78 rather than 1.
        screens = (float)Screen.width / (float)Screen.height;
        walkcounter = 1;
        DNS = Camera.main.GetComponent<DayNightScript>();
        // Font sizes come from Perc and are floored to whole points, as font sizes are integers;
        // main uses 3.5 and inv uses 3.3.
        main.label.fontSize = Mathf.FloorToInt(Perc(3.5f));
        inv.label.fontSize = Mathf.FloorToInt(Perc(3.3f));
        main.button.fontSize = Mathf.FloorToInt(Perc(3.5f));
        inv.button.fontSize = Mathf.FloorToInt(Perc(3.3f));
        spriteobj.transform.localScale = new Vector2(0.5f, 0.5f);
        // Two copies of the firstsecond prefab are made at this object's pose; first stays on the
        // character and second is put 4.5 units to its left.
        first = Instantiate(firstsecond, base.transform.position, base.transform.rotation) as GameObject;
        second = Instantiate(firstsecond, base.transform.position, base.transform.rotation) as GameObject;
        first.transform.position = new Vector2(base.transform.position.x, base.transform.position.y);
        second.transform.position = new Vector2(base.transform.position.x - 4.5f, base.transform.position.y);
        this.anim = base.GetComponent<Animator>();
        this.partners.Clear();
        this.animate = true;
        if (this.rand == 0)
        {
            this.building = true;
            this.fighting = false;
            this.hygiene = UnityEngine.Random.Range(90, 100);
            // A random number from 1 to 99999 is appended to the GameObject name, so clones of one
            // prefab usually get different names.
            Aborigen aborigen = this;
            string name = aborigen.name;
            aborigen.name = name + UnityEngine.Random.Range(1, 100000);
            // Adults stand at y = -1.7 and children at y = -1.85; first and second are re-placed
            // after the move so they share the new y. Range(4.5f, 4.5f) returns exactly 4.5.
            if (this.child == 0)
            {
                base.transform.position = new Vector2(base.transform.position.x, -1.7f);
                this.first.transform.position = new Vector2(base.transform.position.x, base.transform.position.y);
                this.second.transform.position = new Vector2(base.transform.position.x - UnityEngine.Random.Range(4.5f, 4.5f), base.transform.position.y);
            }
            if (this.child == 1)
            {
                base.transform.position = new Vector2(base.transform.position.x, -1.85f);
                this.first.transform.position = new Vector2(base.transform.position.x, base.transform.position.y);
                this.second.transform.position = new Vector2(base.transform.position.x - UnityEngine.Random.Range(4.5f, 4.5f), base.transform.position.y);
                // Gender is rolled only for children, and adults keep the value already set.
                // Rounding a 0 to 1 float gives 0 below 0.5 and 1 above it, roughly even odds.
                this.gender = Mathf.RoundToInt(UnityEngine.Random.Range(0f, 1f));
                if (this.gender == 0)
                {
                    // clothint from 0 to 5 picks the outfit sprite; any other value leaves the
                    // current sprite in place.
                    if (this.clothint == 0)
                    {
                        this.SR.sprite = this.woman;
                    }
                    if (this.clothint == 1)
                    {
                        this.SR.sprite = this.warmwoman;
                    }
                    if (this.clothint == 2)
                    {
                        this.SR.sprite = this.ironwoman;
                    }
                    if (this.clothint == 3)
                    {
                        this.SR.sprite = this.copperwoman;
                    }
                    if (this.clothint == 4)
                    {
                        this.SR.sprite = this.dwarfwoman;
                    }
                    if (this.clothint == 5)
                    {
                        this.SR.sprite = this.leatherwoman;
                    }
                    // Both gender branches assign the same men controller, so the animator does
                    // not differ by gender here.
                    this.anim.runtimeAnimatorController = this.men;
                }
                else
                {
                    if (this.clothint == 0)
                    {
                        this.SR.sprite = this.man;
                    }
                    if (this.clothint == 1)
                    {
                        this.SR.sprite = this.warmman;
                    }
                    if (this.clothint == 2)
                    {
                        this.SR.sprite = this.ironman;
                    }
                    if (this.clothint == 3)
                    {
                        this.SR.sprite = this.copperman;
                    }
                    if (this.clothint == 4)
                    {
                        this.SR.sprite = this.dwarfman;
                    }
                    if (this.clothint == 5)
                    {
                        this.SR.sprite = this.leatherman;
                    }
                    this.anim.runtimeAnimatorController = this.men;
                }
            }
            // sextimer is copied from maxsextimer here, before the perk step below can change
            // maxsextimer, so sextimer starts at 250 whichever perk is rolled.
            this.maxsextimer = 250f;
            this.sextimer = this.maxsextimer;
            this.attackspeed = 5f;
            this.attackrange = 0.3f;
            // Integer Range excludes its upper bound, so mood is 75 to 79 and rand is 1 to 6.
            this.mood = UnityEngine.Random.Range(75, 80);
            this.rand = UnityEngine.Random.Range(1, 7);
            this.defence = 0;
            // The name list is picked by gender and then indexed by rand. For example, gender 1
            // with rand 4 gives Arthur.
            if (this.gender == 0)
            {
                switch (this.rand)
                {
                    case 1:
                        this.names = "Barbara";
                        break;

                    case 2:
                        this.names = "Sandra";
                        break;

                    case 3:
                        this.names = "Melisandra";
                        break;

                    case 4:
                        this.names = "Alice";
                        break;

                    case 5:
                        this.names = "Eliza";
                        break;

                    case 6:
                        this.names = "Ursula";
                        break;

                    case 7:
                        this.names = "Gerthrude";
                        break;
                }
            }
            if (this.gender == 1)
            {
                switch (this.rand)
                {
                    case 1:
                        this.names = "Derrick";
                        break;

                    case 2:
                        this.names = "Adolf";
                        break;

                    case 3:
                        this.names = "Geraldus";
                        break;

                    case 4:
                        this.names = "Arthur";
                        break;

                    case 5:
                        this.names = "Gunturd";
                        break;

                    case 6:
                        this.names = "Hlodvig";
                        break;

                    case 7:
                        this.names = "Max";
                        break;
                }
            }
            this.weapon = 0;
            this.yscale = -1.895f;
            this.plants.Clear();
            // These float timers come from integer rolls, so they are whole numbers: sleep 60 to
            // 99, deplanttimer 100 to 199, sleepingtimer 500 to 999.
            this.sleep = (float)UnityEngine.Random.Range(60, 100);
            this.deplanttimer = (float)UnityEngine.Random.Range(100, 200);
            this.sleepingtimer = (float)UnityEngine.Random.Range(500, 1000);
            // Sets the global time scale to normal speed, which affects every object in the scene,
            // not only this one.
            Time.timeScale = 1f;
            // Only children get a belief roll; Range(1, 3) yields 1 or 2, so believer is 1 about
            // half the time.
            if (this.child == 1)
            {
                if (UnityEngine.Random.Range(1, 3) == 1)
                {
                    this.believer = 1;
                }
                else
                {
                    this.believer = 0;
                }
            }
            this.workperiod = UnityEngine.Random.Range(750f, 1500f);
            this.sexperiod = UnityEngine.Random.Range(1200f, 3000f);
            // perk falls in 1 to 11. The next two blocks set the localized description through
            // L.G, and the two blocks after them apply stat changes.
            this.perk = UnityEngine.Random.Range(1, 12);
            // The female and male descriptions differ only at perk 1, where reproduction speed for
            // women becomes resistance to cold for men.
            if (this.gender == 0)
            {
                if (this.perk == 1)
                {
                    this.percstr = L.G("Has faster reproduction cycle than others");
                }
                if (this.perk == 2)
                {
                    this.percstr = L.G("Has got more hp than others");
                }
                if (this.perk == 3)
                {
                    this.percstr = L.G("Has got less hp than others");
                }
                if (this.perk == 4)
                {
                    this.percstr = L.G("Has slower reproduction cycle than others");
                }
                if (this.perk == 5)
                {
                    this.percstr = L.G("Works faster than others");
                }
                if (this.perk == 6)
                {
                    this.percstr = L.G("Works slower than others");
                }
                if (this.perk == 7)
                {
                    this.percstr = L.G("Produces more resources by working than others");
                }
                if (this.perk == 8)
                {
                    this.percstr = L.G("Takes less resources by working than others");
                }
                if (this.perk == 9)
                {
                    this.percstr = L.G("Mood decreases slower");
                }
                if (this.perk == 10)
                {
                    this.percstr = L.G("Mood decreases faster");
                }
                if (this.perk == 11)
                {
                    this.percstr = L.G("Has got more damage");
                }
                if (this.perk == 12)
                {
                    this.percstr = L.G("Has got less damage");
                }
            }
            if (this.gender == 1)
            {
                if (this.perk == 1)
                {
                    this.percstr = L.G("Never feels cold");
                }
                if (this.perk == 2)
                {
                    this.percstr = L.G("Has got more hp than others");
                }
                if (this.perk == 3)
                {
                    this.percstr = L.G("Has got less hp than others");
                }
                if (this.perk == 4)
                {
                    this.percstr = L.G("Has slower reproduction cycle than others");
                }
                if (this.perk == 5)
                {
                    this.percstr = L.G("Works faster than others");
                }
                if (this.perk == 6)
                {
                    this.percstr = L.G("Works slower than others");
                }
                if (this.perk == 7)
                {
                    this.percstr = L.G("Produces more resources by working than others");
                }
                if (this.perk == 8)
                {
                    this.percstr = L.G("Takes less resources by working than others");
                }
                if (this.perk == 9)
                {
                    this.percstr = L.G("Mood decreases slower");
                }
                if (this.perk == 10)
                {
                    this.percstr = L.G("Mood decreases faster");
                }
                if (this.perk == 11)
                {
                    this.percstr = L.G("Has got more damage");
                }
                if (this.perk == 12)
                {
                    this.percstr = L.G("Has got less damage");
                }
            }
            // Only perks 1 to 6 change numbers in Start; perks 7 to 11 set description text here
            // and nothing else. hp and maxhp are set together so a fresh character starts at full
            // health.
            if (this.gender == 0)
            {
                if (this.perk == 1)
                {
                    // With perk 1, maxsextimer goes from the default 250 to 200; perk 4 raises it
                    // to 300.
                    this.maxsextimer = 200f;
                }
                if (this.perk == 2)
                {
                    this.hp = 120f;
                    this.maxhp = this.hp;
                }
                if (this.perk == 3)
                {
                    this.hp = 80f;
                    this.maxhp = this.hp;
                }
                if (this.perk == 4)
                {
                    this.maxsextimer = 300f;
                }
                if (this.perk == 5)
                {
                    // Perks 5 and 6 set mintimer to 450 or 600; mintimer is not read anywhere in
                    // Start.
                    this.mintimer = 450f;
                }
                if (this.perk == 6)
                {
                    this.mintimer = 600f;
                }
            }
            if (this.gender == 1)
            {
                if (this.perk == 1)
                {
                    this.warm = 50;
                }
                if (this.perk == 2)
                {
                    this.hp = 130f;
                    this.maxhp = this.hp;
                }
                if (this.perk == 3)
                {
                    this.hp = 80f;
                    this.maxhp = this.hp;
                }
                if (this.perk == 4)
                {
                    // This runs after the random roll above, so a man with perk 4 gets exactly 250
                    // instead of a value from 500 to 999.
                    this.sleepingtimer = 250f;
                }
                if (this.perk == 5)
                {
                    this.mintimer = 450f;
                }
                if (this.perk == 6)
                {
                    this.mintimer = 600f;
                }
            }
            // type is 1 to 7 and chooses the portrait set below. A character with dtravel set
            // always gets type 2.
            this.type = UnityEngine.Random.Range(1, 8);
            if (this.type == 8)
            {
                this.type = 7;
            }
            if (this.dtravel)
            {
                this.type = 2;
            }
            // Damage and maximum attack speed are copied from the shared DayNightScript, so every
            // character that passes through here uses the same base values.
            this.damage = this.DNS.damagest;
            if (this.anim != base.GetComponent<Animator>())
            {
                this.anim = base.GetComponent<Animator>();
            }
            if (this.maxattackspeed != this.DNS.maxattackspeed)
            {
                this.maxattackspeed = this.DNS.maxattackspeed;
            }
            if (this.ratusha == null)
            {
                this.ratusha = GameObject.FindGameObjectWithTag("ratusha");
            }
            // The tag groups the unit for tag searches: adult women are woman, adult men are man,
            // and any child is Childs whatever its gender.
            if (this.gender == 0 && this.child == 0)
            {
                base.transform.tag = "woman";
            }
            else if (this.gender == 1 && this.child == 0)
            {
                base.transform.tag = "man";
            }
            else if (this.child == 1)
            {
                base.transform.tag = "Childs";
            }
        }
        // The child sprite object is placed 0.9 units above the character. This and all later
        // steps run whether or not the profile block ran.
        this.spriteobj.transform.position = new Vector2(base.transform.position.x, base.transform.position.y + 0.9f);
        // Each target lookup is deferred with Invoke. anicheck and bushcheck are set to true now
        // and cleared by FindAnimal and FindBush when they run, so they mark a lookup that is
        // still pending.
        if (this.hunting)
        {
            base.Invoke("FindAnimal", 0.25f);
            this.anicheck = true;
        }
        if (this.bushbool)
        {
            base.Invoke("FindBush", 0.25f);
            this.bushcheck = true;
        }
        // The work code picks the lookup. 1 and 3 use TreeID, 2, 4 and 5 use StoneID, 6 and 9
        // resolve ID at once as hospital or bath, and 8 or any value of 10 or more uses ID for a
        // structure; 7 triggers no lookup.
        if (this.workbool)
        {
            if (this.work == 1 || this.work == 3)
            {
                base.Invoke("FindTree", 0.15f);
            }
            if (this.work == 2 || this.work == 4 || this.work == 5)
            {
                base.Invoke("FindStone", 0.25f);
            }
            if (this.work == 6)
            {
                this.hosp = GameObject.Find(this.ID);
            }
            if (this.work == 8 || this.work >= 10)
            {
                base.Invoke("FindStructure", 0.25f);
            }
            if (this.work == 9)
            {
                this.bath = GameObject.Find(this.ID);
            }
        }
        // autosleepwork uses the same mapping keyed on hygienework, plus -2 for an animal and -5
        // for a bush; unlike the workbool branch, code 9 does nothing here.
        if (this.autosleepwork)
        {
            if (this.hygienework == -2)
            {
                base.Invoke("FindAnimal", 0.25f);
                this.anicheck = true;
            }
            if (this.hygienework == -5)
            {
                base.Invoke("FindBush", 0.25f);
                this.bushcheck = true;
            }
            if (this.hygienework == 1 || this.hygienework == 3)
            {
                base.Invoke("FindTree", 0.15f);
            }
            if (this.hygienework == 2 || this.hygienework == 4 || this.hygienework == 5)
            {
                base.Invoke("FindStone", 0.25f);
            }
            if (this.hygienework == 6)
            {
                this.hosp = GameObject.Find(this.ID);
            }
            if (this.hygienework == 8 || this.hygienework >= 10)
            {
                base.Invoke("FindStructure", 0.25f);
            }
        }
        this.animate = true;
        // Each Start adds this character's mood, floored, and hygiene to running sums on
        // DayNightScript; the sums grow by one character per call.
        this.DNS.averagemood += Mathf.FloorToInt(this.mood);
        this.DNS.averagehyg += this.hygiene;
        // Portrait, large portrait and large ill portrait are chosen from the set matching gender
        // and type. A type outside 1 to 7 leaves all three unchanged.
        if (this.gender == 1)
        {
            if (this.type == 1)
            {
                this.portrait = this.mant1;
            }
            if (this.type == 2)
            {
                this.portrait = this.mant2;
            }
            if (this.type == 3)
            {
                this.portrait = this.mant3;
            }
            if (this.type == 4)
            {
                this.portrait = this.mant4;
            }
            if (this.type == 5)
            {
                this.portrait = this.mant5;
            }
            if (this.type == 6)
            {
                this.portrait = this.mant6;
            }
            if (this.type == 7)
            {
                this.portrait = this.mant7;
            }
            if (this.type == 1)
            {
                this.portraitbig = this.mant1big;
            }
            if (this.type == 2)
            {
                this.portraitbig = this.mant2big;
            }
            if (this.type == 3)
            {
                this.portraitbig = this.mant3big;
            }
            if (this.type == 4)
            {
                this.portraitbig = this.mant4big;
            }
            if (this.type == 5)
            {
                this.portraitbig = this.mant5big;
            }
            if (this.type == 6)
            {
                this.portraitbig = this.mant6big;
            }
            if (this.type == 7)
            {
                this.portraitbig = this.mant7big;
            }
            if (this.type == 1)
            {
                this.portraitbigill = this.mant1bigill;
            }
            if (this.type == 2)
            {
                this.portraitbigill = this.mant2bigill;
            }
            if (this.type == 3)
            {
                this.portraitbigill = this.mant3bigill;
            }
            if (this.type == 4)
            {
                this.portraitbigill = this.mant4bigill;
            }
            if (this.type == 5)
            {
                this.portraitbigill = this.mant5bigill;
            }
            if (this.type == 6)
            {
                this.portraitbigill = this.mant6bigill;
            }
            if (this.type == 7)
            {
                this.portraitbigill = this.mant7bigill;
            }
        }
        if (this.gender == 0)
        {
            if (this.type == 1)
            {
                this.portrait = this.womant1;
            }
            if (this.type == 2)
            {
                this.portrait = this.womant2;
            }
            if (this.type == 3)
            {
                this.portrait = this.womant3;
            }
            if (this.type == 4)
            {
                this.portrait = this.womant4;
            }
            if (this.type == 5)
            {
                this.portrait = this.womant5;
            }
            if (this.type == 6)
            {
                this.portrait = this.womant6;
            }
            if (this.type == 7)
            {
                this.portrait = this.womant7;
            }
            if (this.type == 1)
            {
                this.portraitbig = this.womant1big;
            }
            if (this.type == 2)
            {
                this.portraitbig = this.womant2big;
            }
            if (this.type == 3)
            {
                this.portraitbig = this.womant3big;
            }
            if (this.type == 4)
            {
                this.portraitbig = this.womant4big;
            }
            if (this.type == 5)
            {
                this.portraitbig = this.womant5big;
            }
            if (this.type == 6)
            {
                this.portraitbig = this.womant6big;
            }
            if (this.type == 7)
            {
                this.portraitbig = this.womant7big;
            }
            if (this.type == 1)
            {
                this.portraitbigill = this.womant1bigill;
            }
            if (this.type == 2)
            {
                this.portraitbigill = this.womant2bigill;
            }
            if (this.type == 3)
            {
                this.portraitbigill = this.womant3bigill;
            }
            if (this.type == 4)
            {
                this.portraitbigill = this.womant4bigill;
            }
            if (this.type == 5)
            {
                this.portraitbigill = this.womant5bigill;
            }
            if (this.type == 6)
            {
                this.portraitbigill = this.womant6bigill;
            }
            if (this.type == 7)
            {
                this.portraitbigill = this.womant7bigill;
            }
        }
        // The AudioSource is fetched again here. The scene objects below are looked up by tag only
        // if still unset, so references assigned earlier are kept.
        this.thissource = base.GetComponent<AudioSource>();
        if (this.announcesound == null)
        {
            this.announcesound = GameObject.FindGameObjectWithTag("AS");
        }
        if (this.spriteobj != null)
        {
            this.SSSR = this.spriteobj.GetComponent<SpriteRenderer>();
        }
        if (this.meteor == null)
        {
            this.meteor = GameObject.FindGameObjectWithTag("meteorit");
        }
        if (this.controller == null)
        {
            this.controller = GameObject.FindGameObjectWithTag("Control");
        }
        if (this.trportalback == null)
        {
            this.trportalback = GameObject.FindGameObjectWithTag("trportalback");
        }
        if (this.trportal == null)
        {
            this.trportal = GameObject.FindGameObjectWithTag("trportal");
        }
        // The health bar width scales with camera zoom: an orthographic size of 5.6 gives 100, 2.8
        // gives 150, and 11.2 gives 0.
        this.MaxHealthBarLength = 100f * (2f - Camera.main.GetComponent<Camera>().orthographicSize / 5.6f);
    }

    /// <summary>
    /// Called by Invoke from Start. If no object has the name AniID, the ID is cleared so the
    /// character drops the missing target; anicheck is cleared either way.
    /// </summary>
    private void FindAnimal()
    {
        this.animal = GameObject.Find(this.AniID);
        if (this.animal == null)
        {
            this.AniID = string.Empty;
        }
        this.anicheck = false;
    }

    /// <summary>
    /// Called by Invoke from Start. workbool is set even if ID names nothing; in that case
    /// structure is null and no building is touched.
    /// </summary>
    private void FindStructure()
    {
        this.structure = GameObject.Find(this.ID);
        this.workbool = true;
        if (this.structure != null)
        {
            if (this.structure.GetComponent<BuildingScript>() != null)
            {
                if (this.structure.GetComponent<BuildingScript>() != null)
                {
                    // Building codes 14 and 20 are marked as farming, code 3 is marked built, and
                    // any other code is marked not empty. Each case also records this character as
                    // worknear.
                    if (this.structure.GetComponent<BuildingScript>().building != 14 && this.structure.GetComponent<BuildingScript>().building != 20 && this.structure.GetComponent<BuildingScript>().building != 3)
                    {
                        this.structure.GetComponent<BuildingScript>().empty = false;
                    }
                    else if (this.structure.GetComponent<BuildingScript>().building == 14 || this.structure.GetComponent<BuildingScript>().building == 20)
                    {
                        this.structure.GetComponent<BuildingScript>().farming = true;
                    }
                    else
                    {
                        this.structure.GetComponent<BuildingScript>().built = true;
                    }
                }
                this.structure.GetComponent<BuildingScript>().worknear = base.gameObject;
            }
            else
            {
                // A found object with no BuildingScript hides this character's own sprite
                // renderer.
                this.SR.enabled = false;
            }
        }
    }

    /// <summary>
    /// Called by Invoke from Start. It sets workbool and marks the tree's ObjectScript as not
    /// empty, so the tree counts as occupied by this worker.
    /// </summary>
    private void FindTree()
    {
        this.tree = GameObject.Find(this.TreeID);
        this.workbool = true;
        this.tree.GetComponent<ObjectScript>().empty = false;
    }

    /// <summary>
    /// Called by Invoke from Start. It only stores the stone found by StoneID; unlike the tree
    /// lookup, nothing on the stone is changed.
    /// </summary>
    private void FindStone()
    {
        this.stone = GameObject.Find(this.StoneID);
    }

    /// <summary>
    /// Called by Invoke from Start. A bush that is found is marked not empty; a missing bush is
    /// left alone, and bushcheck is cleared in both cases.
    /// </summary>
    private void FindBush()
    {
        this.bush = GameObject.Find(this.BushID);
        if (this.bush != null)
        {
            this.bush.GetComponent<ObjectScript>().empty = false;
        }
        this.bushcheck = false;
    }
}
