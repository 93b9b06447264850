using UnityEngine;

public partial class SoldierScript : MonoBehaviour
{
    /// <summary>
    /// Runs once per frame for a soldier or a catapult. The order matters: lookups and timers
    /// first, then orders and travel, then the target scan, then combat, then animation, and death
    /// last so it overrides everything before it.
    /// </summary>
    private void Update()
    {
        // Scene objects found by tag are cached. The search repeats each frame until it succeeds,
        // so a missing tagged object costs a tag search every frame.
        bool flag = this.controller == null;
        if (flag)
        {
            this.controller = GameObject.FindGameObjectWithTag("Control");
        }
        bool flag2 = this.announcesound == null;
        if (flag2)
        {
            this.announcesound = GameObject.FindGameObjectWithTag("AS");
        }
        bool flag3 = this.trportalback == null;
        if (flag3)
        {
            this.trportalback = GameObject.FindGameObjectWithTag("trportalback");
        }
        bool flag5 = this.trportal == null;
        if (flag5)
        {
            this.trportal = GameObject.FindGameObjectWithTag("trportal");
        }
        // Hit flash. damagetimer starts at 10 and drops by 20 per second, so a flash lasts 0.5 s.
        bool damaged = this.damaged;
        if (damaged)
        {
            this.damagetimer -= Time.deltaTime * 20f;
            // Catapults keep their material during the flash because they have no head renderer.
            bool flag7 = !this.catapult;
            if (flag7)
            {
                // The damaged material shows while the timer is above 5, which is the first 0.25
                // s. The default material shows for the rest.
                bool flag8 = this.damagetimer > 5f;
                if (flag8)
                {
                    this.SR.material = this.damagedmat;
                    this.headobj.GetComponent<SpriteRenderer>().material = this.damagedmat;
                }
                else
                {
                    this.SR.material = this.defaultone;
                    this.headobj.GetComponent<SpriteRenderer>().material = this.defaultone;
                }
            }
            bool flag9 = this.damagetimer <= 0f;
            if (flag9)
            {
                // Reset to 10 so the next hit gets a full 0.5 s flash.
                this.damagetimer = 10f;
                this.damaged = false;
                // When the flash ends, the material returns to the selection highlight if the unit
                // is still chosen.
                bool flag10 = !this.chosen;
                if (flag10)
                {
                    this.SR.material = this.defaultone;
                }
                else
                {
                    this.SR.material = this.chosenone;
                }
            }
        }
        bool flag11 = this.controller != null;
        if (flag11)
        {
            // PercentScale is copied each frame from the control object so UI sizing follows the
            // global setting.
            PercentScale = this.controller.GetComponent<ControlScript>().percent;
            // The volume is stored as sound * 0.7, so it differs from sound and is reassigned
            // every frame unless sound is 0.
            bool flag12 = this.thissource.volume != this.controller.GetComponent<ControlScript>().sound && !DNS.down && !DNS.dungeon;
            if (flag12)
            {
                this.thissource.volume = this.controller.GetComponent<ControlScript>().sound * 0.7f;
            }
            // This check comes after the volume update, so underground or in a dungeon the unit is
            // always muted, whatever the volume setting.
            bool flag13 = DNS.down || DNS.dungeon;
            if (flag13)
            {
                this.thissource.volume = 0f;
            }
        }
        bool flag14 = this.one_click;
        if (flag14)
        {
            // Click debounce. delay is 6 and drops by 15 per second, so one_click blocks the
            // deselect click for 0.4 s.
            this.delay -= Time.deltaTime * 15f;
            bool flag15 = this.delay <= 0f;
            if (flag15)
            {
                this.one_click = false;
                this.delay = 6f;
            }
        }
        // hp is clamped before the health bar is computed, so healing or vampirism above maxhp
        // never draws a bar longer than full.
        bool flag16 = this.hp > this.maxhp;
        if (flag16)
        {
            this.hp = this.maxhp;
        }
        // The bar scales with zoom by (2 - orthographicSize / 5.6). Size 5.6 gives a factor of 1
        // and a full bar of 100. Size 2.8 gives 1.5 and a bar of 150. Size 11.2 gives 0, and
        // larger sizes give negative lengths.
        this.HealthBarLength = this.hp / this.maxhp * 100f * (2f - Camera.main.GetComponent<Camera>().orthographicSize / 5.6f);
        this.MaxHealthBarLength = 100f * (2f - Camera.main.GetComponent<Camera>().orthographicSize / 5.6f);
        // Catapult state: workbool means a soldier is crewing it.
        bool flag17 = this.catapult;
        if (flag17)
        {
            bool flag18 = this.workbool;
            if (flag18)
            {
                // A crewed catapult must not keep a soldier as its target. Uncrewed catapults put
                // soldiers into near (see the soldier scan below), so that target is cleared once
                // crewing starts.
                bool flag19 = this.near != null && this.near.tag == "soldier";
                if (flag19)
                {
                    this.near = null;
                }
                // While crewed and idle, the catapult shows the catapultrip sprite instead of an
                // animation frame.
                bool flag20 = !this.fight && this.hp > 0f && !this.walk;
                if (flag20)
                {
                    this.SR.sprite = this.catapultrip;
                }
                bool flag21 = !this.anim.enabled;
                if (flag21)
                {
                    this.anim.enabled = true;
                }
                bool flag22 = this.structure != null;
                if (flag22)
                {
                    // The crewing soldier, held in structure, is dragged along x with the catapult
                    // and keeps its own y.
                    this.structure.transform.position = new Vector2(base.transform.position.x, this.structure.transform.position.y);
                }
            }
            else
            {
                // An uncrewed catapult is frozen on the rip sprite with the animator off.
                bool enabled = this.anim.enabled;
                if (enabled)
                {
                    this.anim.enabled = false;
                }
                this.SR.sprite = this.rip;
            }
        }
        else
        {
            // Dead soldiers are retagged "dead". This drops them out of every search for "soldier"
            // tags, including heal and crew lookups.
            bool flag25 = this.death && base.tag != "dead";
            if (flag25)
            {
                base.tag = "dead";
            }
        }
        bool flag26 = this.hp > 0f;
        if (flag26)
        {
            // The inventory view index is cleared whenever the unit is not selected.
            bool flag27 = !this.chosen && this.invent != 0;
            if (flag27)
            {
                this.invent = 0;
            }
            bool flag28 = this.headobj == null && !this.catapult;
            if (flag28)
            {
                // The head child name has a trailing space; renaming the child in the prefab
                // breaks this lookup.
                this.headobj = this.transform.FindChild("head ").gameObject;
            }
            bool flag29 = !this.death;
            if (flag29)
            {
                // Living soldiers reveal fog around their position every frame.
                Haze.AddVisited(this.transform.position);
                Haze.AddConrolled(this.transform.position);
                // fightwalk only makes sense during a fight, so it is cleared as soon as fight is
                // off.
                bool flag30 = !this.fight;
                if (flag30)
                {
                    this.fightwalk = false;
                }
                // Selection by holding the left button while choosed is set. It is blocked while
                // building, killing, demobilising or dead.
                bool flag31 = Input.GetMouseButton(0) && this.choosed && !this.dembel && !DNS.building && !DNS.killing && !this.death;
                if (flag31)
                {
                    // Tutorial gate. Selection is allowed freely once stargui is past 26. Before
                    // that, only at step 17 for the first person in DNS.people, or at tutorial 3,
                    // step 8, for gender 1.
                    bool flag32 = DNS.stargui > 26 || (DNS.stargui == 17 && DNS.people[0] == base.gameObject) || (DNS.tutor == 3 && DNS.stargui == 8 && this.gender == 1);
                    if (flag32)
                    {
                        GameObject[] array = GameObject.FindGameObjectsWithTag("man");
                        GameObject[] array2 = GameObject.FindGameObjectsWithTag("woman");
                        // Adult villagers (child == 0) are deselected so only one kind of unit is
                        // selected at a time. Children keep their flag.
                        foreach (GameObject gameObject in array2)
                        {
                            bool flag33 = gameObject.GetComponent<Aborigen>().child == 0;
                            if (flag33)
                            {
                                gameObject.GetComponent<Aborigen>().chosen = false;
                            }
                        }
                        // FindGameObjectsWithTag returns an empty array, not null, so this test
                        // never skips the loop.
                        bool flag34 = array != null;
                        if (flag34)
                        {
                            foreach (GameObject gameObject2 in array)
                            {
                                bool flag35 = gameObject2 != null && gameObject2.GetComponent<Aborigen>().child == 0;
                                if (flag35)
                                {
                                    gameObject2.GetComponent<Aborigen>().chosen = false;
                                }
                            }
                        }
                        // Every other menu and mode is closed so the soldier panel opens alone.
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
                        DNS.soldchoose = true;
                        DNS.soldier = base.gameObject;
                        this.chosen = true;
                        // defchoose is cleared on every villager in DNS.people. A null entry there
                        // would throw.
                        foreach (GameObject gameObject3 in DNS.people)
                        {
                            Aborigen component = gameObject3.GetComponent<Aborigen>();
                            component.defchoose = false;
                        }
                        bool flag36 = this.gender == 0;
                        if (flag36)
                        {
                            // The integer Random.Range excludes the upper bound, so num is 1 to 4
                            // and one of the four clips always plays.
                            int num = Random.Range(1, 5);
                            // The current clip is stopped so repeated clicks never stack voice
                            // lines.
                            this.thissource.Stop();
                            // Russian and Ukrainian share the localised voice set; every other
                            // language uses the default clips.
                            bool flag37 = Locale.Language == "Russian" || Locale.Language == "Ukrainian";
                            if (flag37)
                            {
                                bool flag38 = num == 1;
                                if (flag38)
                                {
                                    this.thissource.PlayOneShot(this.rws1);
                                }
                                bool flag39 = num == 2;
                                if (flag39)
                                {
                                    this.thissource.PlayOneShot(this.rws2);
                                }
                                bool flag40 = num == 3;
                                if (flag40)
                                {
                                    this.thissource.PlayOneShot(this.rws3);
                                }
                                bool flag41 = num == 4;
                                if (flag41)
                                {
                                    this.thissource.PlayOneShot(this.rws4);
                                }
                            }
                            else
                            {
                                bool flag42 = num == 1;
                                if (flag42)
                                {
                                    this.thissource.PlayOneShot(this.ws1);
                                }
                                bool flag43 = num == 2;
                                if (flag43)
                                {
                                    this.thissource.PlayOneShot(this.ws2);
                                }
                                bool flag44 = num == 3;
                                if (flag44)
                                {
                                    this.thissource.PlayOneShot(this.ws3);
                                }
                                bool flag45 = num == 4;
                                if (flag45)
                                {
                                    this.thissource.PlayOneShot(this.ws4);
                                }
                            }
                        }
                        bool flag46 = this.gender == 1;
                        if (flag46)
                        {
                            int num2 = Random.Range(1, 5);
                            this.thissource.Stop();
                            bool flag47 = Locale.Language == "Russian" || Locale.Language == "Ukrainian";
                            if (flag47)
                            {
                                bool flag48 = num2 == 1;
                                if (flag48)
                                {
                                    this.thissource.PlayOneShot(this.rms1);
                                }
                                bool flag49 = num2 == 2;
                                if (flag49)
                                {
                                    this.thissource.PlayOneShot(this.rms2);
                                }
                                bool flag50 = num2 == 3;
                                if (flag50)
                                {
                                    this.thissource.PlayOneShot(this.rms3);
                                }
                                bool flag51 = num2 == 4;
                                if (flag51)
                                {
                                    this.thissource.PlayOneShot(this.rms4);
                                }
                            }
                            else
                            {
                                bool flag52 = num2 == 1;
                                if (flag52)
                                {
                                    this.thissource.PlayOneShot(this.ms1);
                                }
                                bool flag53 = num2 == 2;
                                if (flag53)
                                {
                                    this.thissource.PlayOneShot(this.ms2);
                                }
                                bool flag54 = num2 == 3;
                                if (flag54)
                                {
                                    this.thissource.PlayOneShot(this.ms3);
                                }
                                bool flag55 = num2 == 4;
                                if (flag55)
                                {
                                    this.thissource.PlayOneShot(this.ms4);
                                }
                            }
                        }
                    }
                }
                // Demobilisation: walk to structure on x only, then turn back into a villager. A
                // fight suspends this until it ends.
                bool flag56 = this.dembel && !this.fight;
                if (flag56)
                {
                    // A move order is cancelled so the walk block below cannot pull the soldier
                    // away from structure.
                    bool flag57 = this.walk;
                    if (flag57)
                    {
                        this.walk = false;
                    }
                    // Arrival tolerance is 0.1 units. Only x is compared because the target keeps
                    // the soldier's own y.
                    bool flag58 = Vector2.Distance(this.transform.position, new Vector2(this.structure.transform.position.x, this.transform.position.y)) > 0.1f;
                    if (flag58)
                    {
                        this.animate = true;
                        this.transform.position = Vector3.MoveTowards(this.transform.position, new Vector3(this.structure.transform.position.x, this.transform.position.y, this.transform.position.z), this.speed * Time.deltaTime);
                        // Facing: 0 degrees on y looks right, 180 looks left. An exact x match
                        // keeps the current facing.
                        bool flag59 = this.transform.position.x - this.structure.transform.position.x < 0f;
                        if (flag59)
                        {
                            this.transform.eulerAngles = new Vector3(0f, 0f, 0f);
                        }
                        bool flag60 = this.transform.position.x - this.structure.transform.position.x > 0f;
                        if (flag60)
                        {
                            this.transform.eulerAngles = new Vector3(0f, 180f, 0f);
                        }
                    }
                    else
                    {
                        // The villager spawns at z + 1 so it sorts behind the soldier during the
                        // frame in which both exist.
                        GameObject gameObject4 = UnityEngine.Object.Instantiate(this.man, new Vector3(this.transform.position.x, this.transform.position.y, this.transform.position.z + 1f), this.transform.rotation) as GameObject;
                        gameObject4.GetComponent<Aborigen>().enabled = true;
                        gameObject4.GetComponent<Aborigen>().rand = 1;
                        gameObject4.GetComponent<Aborigen>().names = this.names;
                        gameObject4.GetComponent<Aborigen>().hp = this.hp;
                        gameObject4.GetComponent<Aborigen>().maxhp = this.maxhp;
                        gameObject4.GetComponent<Aborigen>().gender = this.gender;
                        gameObject4.GetComponent<Aborigen>().type = this.type;
                        gameObject4.GetComponent<Aborigen>().perk = this.perk;
                        gameObject4.GetComponent<Aborigen>().mood = this.mood;
                        gameObject4.GetComponent<Aborigen>().hygiene = this.hygiene;
                        gameObject4.GetComponent<Aborigen>().weapon = this.weapon;
                        gameObject4.GetComponent<Aborigen>().ring = this.ring;
                        // Wand bonuses are removed from damage before it is copied at the damagest
                        // branch below. The wand itself is never handed to the villager: 1 gives
                        // -10, 2 gives -5, 4 gives -15, and 3 has no bonus.
                        bool flag61 = this.wand == 1;
                        if (flag61)
                        {
                            this.damage -= 10;
                        }
                        bool flag62 = this.wand == 2;
                        if (flag62)
                        {
                            this.damage -= 5;
                        }
                        bool flag63 = this.wand == 4;
                        if (flag63)
                        {
                            this.damage -= 15;
                        }
                        gameObject4.GetComponent<Aborigen>().wand = 0;
                        // Clothing 2, 3 and 4 goes back to the shared stock and its defence is
                        // removed: 2 gives -20, 3 gives -15, 4 gives -25. Any other value passes
                        // to the villager unchanged.
                        bool flag64 = this.clothint != 2 && this.clothint != 3 && this.clothint != 4;
                        if (flag64)
                        {
                            gameObject4.GetComponent<Aborigen>().clothint = this.clothint;
                        }
                        else
                        {
                            bool flag65 = this.clothint == 2;
                            if (flag65)
                            {
                                DNS.armorcloth++;
                                this.defence -= 20;
                            }
                            bool flag66 = this.clothint == 3;
                            if (flag66)
                            {
                                DNS.coppercloth++;
                                this.defence -= 15;
                            }
                            bool flag67 = this.clothint == 4;
                            if (flag67)
                            {
                                DNS.dwarfsuit++;
                                this.defence -= 25;
                            }
                        }
                        // Helmet 3 stays on the villager. Every other helmet goes back to stock
                        // with its bonuses undone.
                        bool flag68 = this.helmint == 3;
                        if (flag68)
                        {
                            gameObject4.GetComponent<Aborigen>().helmint = this.helmint;
                        }
                        else
                        {
                            bool flag69 = this.helmint == 1;
                            if (flag69)
                            {
                                DNS.winterhat++;
                            }
                            bool flag70 = this.helmint == 4;
                            if (flag70)
                            {
                                DNS.helmet++;
                                this.defence -= 10;
                            }
                            bool flag71 = this.helmint == 2;
                            if (flag71)
                            {
                                DNS.copperhelmet++;
                                this.defence -= 7;
                            }
                            // Helmet 6 also takes away mask, which otherwise shortens the attack
                            // cooldown.
                            bool flag72 = this.helmint == 6;
                            if (flag72)
                            {
                                DNS.tropichelmet++;
                                this.mask = false;
                                this.defence -= 5;
                            }
                            // Helmet 8 also takes away vampirism.
                            bool flag73 = this.helmint == 8;
                            if (flag73)
                            {
                                DNS.skeletonhelmet++;
                                this.vampirizm = false;
                                this.defence -= 5;
                            }
                            // Helmet 7 carries both a defence bonus and a damage bonus, and both
                            // are removed.
                            bool flag74 = this.helmint == 7;
                            if (flag74)
                            {
                                DNS.nordhelmet++;
                                this.defence -= 10;
                                this.damage -= 5;
                            }
                            bool flag75 = this.helmint == 5;
                            if (flag75)
                            {
                                DNS.dwarfhelmet++;
                                this.defence -= 15;
                            }
                            bool flag76 = this.helmint == 3;
                            if (flag76)
                            {
                                DNS.leatherhelmet++;
                                this.defence -= 5;
                            }
                        }
                        // With damagest 5 the villager gets damage - 5, otherwise damage - 2.
                        // Example: damage 20 gives 15 or 18.
                        bool flag77 = DNS.damagest == 5;
                        if (flag77)
                        {
                            gameObject4.GetComponent<Aborigen>().damage = this.damage - 5;
                        }
                        else
                        {
                            gameObject4.GetComponent<Aborigen>().damage = this.damage - 2;
                        }
                        // With damagest 5, useddefence is subtracted as well. This must run after
                        // the gear removals above, because it reads the reduced defence.
                        bool flag78 = DNS.damagest == 5;
                        if (flag78)
                        {
                            gameObject4.GetComponent<Aborigen>().defence = this.defence - this.useddefence;
                        }
                        else
                        {
                            gameObject4.GetComponent<Aborigen>().defence = this.defence;
                        }
                        gameObject4.GetComponent<Aborigen>().maxattackspeed = this.maxattackspeed;
                        gameObject4.GetComponent<Aborigen>().attackrange = this.attackrange;
                        gameObject4.GetComponent<Aborigen>().vampirizm = this.vampirizm;
                        gameObject4.GetComponent<Aborigen>().mask = this.mask;
                        gameObject4.GetComponent<Aborigen>().workbool = false;
                        gameObject4.GetComponent<Aborigen>().chosen = false;
                        // The tag follows gender: 0 gives "woman", 1 gives "man". Other gender
                        // values leave the prefab tag.
                        bool flag79 = gameObject4.GetComponent<Aborigen>().gender == 0;
                        if (flag79)
                        {
                            gameObject4.gameObject.tag = "woman";
                        }
                        bool flag80 = gameObject4.GetComponent<Aborigen>().gender == 1;
                        if (flag80)
                        {
                            gameObject4.gameObject.tag = "man";
                        }
                        // One demobilised soldier counts down the nord quest counter while that
                        // quest stage is active, down to a floor of 0.
                        bool flag81 = DNS.nordquest && DNS.nordquestint == 1 && DNS.counter > 0;
                        if (flag81)
                        {
                            DNS.counter--;
                        }
                        // The new villager's mood and hygiene are added to the settlement totals.
                        // The totals are sums, not recomputed averages.
                        DNS.averagemood += Mathf.FloorToInt(gameObject4.GetComponent<Aborigen>().mood);
                        DNS.averagehyg += gameObject4.GetComponent<Aborigen>().hygiene;
                        DNS.soldchoose = false;
                        // The move flag is hidden and selection is released before Destroy, so no
                        // panel is left pointing at a destroyed soldier.
                        this.flagg.SetActive(false);
                        this.SR.enabled = true;
                        DNS.soldchoose = false;
                        DNS.soldier = null;
                        // Destroy takes effect at the end of the frame, so the rest of this Update
                        // still runs on this object.
                        UnityEngine.Object.Destroy(base.gameObject);
                    }
                }
                // Travel between regions. Modes 1 and 3 walk to trportal and reappear at
                // trportalback. Modes 2 and 4 walk to trportalback and reappear at trportal.
                bool swim = this.swim;
                if (swim)
                {
                    // Mode 1 enters the tropic region with tropiccount 0.
                    bool flag82 = this.swimint == 1;
                    if (flag82)
                    {
                        this.anim.enabled = true;
                        this.transform.position = Vector3.MoveTowards(this.transform.position, new Vector3(this.trportal.transform.position.x, this.transform.position.y, this.transform.position.z), this.speed * Time.deltaTime);
                        bool flag83 = this.transform.position.x - this.trportal.transform.position.x < 0f;
                        if (flag83)
                        {
                            this.transform.eulerAngles = new Vector3(0f, 0f, 0f);
                        }
                        bool flag84 = this.transform.position.x - this.trportal.transform.position.x > 0f;
                        if (flag84)
                        {
                            this.transform.eulerAngles = new Vector3(0f, 180f, 0f);
                        }
                        // Arrival needs 0.5 units of x distance, looser than the 0.1 used for
                        // walking orders.
                        bool flag85 = Vector2.Distance(this.transform.position, new Vector2(this.trportal.transform.position.x, this.transform.position.y)) < 0.5f;
                        if (flag85)
                        {
                            // After the x jump, y is snapped to the tropic ground at -1.59. The
                            // two gender branches set the same value.
                            this.transform.position = new Vector2(this.trportalback.transform.position.x, this.transform.position.y);
                            DNS.open4 = true;
                            this.chosen = false;
                            bool flag86 = this.gender == 1;
                            if (flag86)
                            {
                                this.transform.position = new Vector2(this.transform.position.x, -1.59f);
                            }
                            bool flag87 = this.gender == 0;
                            if (flag87)
                            {
                                this.transform.position = new Vector2(this.transform.position.x, -1.59f);
                            }
                            // Entering clears fight and selection, so the soldier does not keep
                            // chasing a target in the region it left.
                            this.tropic = true;
                            this.tropiccount = 0;
                            this.fight = false;
                            this.animate = false;
                            this.animate = false;
                            this.swim = false;
                        }
                    }
                    // Mode 2 returns from tropiccount 0 to the home region at ground y -1.7.
                    bool flag88 = this.swimint == 2;
                    if (flag88)
                    {
                        this.anim.enabled = true;
                        this.transform.position = Vector3.MoveTowards(this.transform.position, new Vector3(this.trportalback.transform.position.x, this.transform.position.y, this.transform.position.z), this.speed * Time.deltaTime);
                        bool flag89 = this.transform.position.x - this.trportalback.transform.position.x < 0f;
                        if (flag89)
                        {
                            this.transform.eulerAngles = new Vector3(0f, 0f, 0f);
                        }
                        bool flag90 = this.transform.position.x - this.trportalback.transform.position.x > 0f;
                        if (flag90)
                        {
                            this.transform.eulerAngles = new Vector3(0f, 180f, 0f);
                        }
                        bool flag91 = Vector2.Distance(this.transform.position, new Vector2(this.trportalback.transform.position.x, this.transform.position.y)) < 0.5f;
                        if (flag91)
                        {
                            this.transform.position = new Vector2(this.trportal.transform.position.x, this.transform.position.y);
                            DNS.open4 = true;
                            this.chosen = false;
                            // The material is reset on return because selection was dropped while
                            // it was still highlighted.
                            this.SR.material = this.defaultone;
                            bool flag92 = this.gender == 1;
                            if (flag92)
                            {
                                this.transform.position = new Vector2(this.transform.position.x, -1.7f);
                            }
                            bool flag93 = this.gender == 0;
                            if (flag93)
                            {
                                this.transform.position = new Vector2(this.transform.position.x, -1.7f);
                            }
                            this.tropic = false;
                            this.tropiccount = 0;
                            this.animate = false;
                            this.swim = false;
                        }
                    }
                    // Mode 3 is the same as mode 1 but enters area 1 (tropiccount 1). Beasts are
                    // only hostile there, see the hound scan below.
                    bool flag94 = this.swimint == 3;
                    if (flag94)
                    {
                        this.anim.enabled = true;
                        this.transform.position = Vector3.MoveTowards(this.transform.position, new Vector3(this.trportal.transform.position.x, this.transform.position.y, this.transform.position.z), this.speed * Time.deltaTime);
                        bool flag95 = this.transform.position.x - this.trportal.transform.position.x < 0f;
                        if (flag95)
                        {
                            this.transform.eulerAngles = new Vector3(0f, 0f, 0f);
                        }
                        bool flag96 = this.transform.position.x - this.trportal.transform.position.x > 0f;
                        if (flag96)
                        {
                            this.transform.eulerAngles = new Vector3(0f, 180f, 0f);
                        }
                        bool flag97 = Vector2.Distance(this.transform.position, new Vector2(this.trportal.transform.position.x, this.transform.position.y)) < 0.5f;
                        if (flag97)
                        {
                            this.transform.position = new Vector2(this.trportalback.transform.position.x, this.transform.position.y);
                            DNS.open4 = true;
                            this.chosen = false;
                            bool flag98 = this.gender == 1;
                            if (flag98)
                            {
                                this.transform.position = new Vector2(this.transform.position.x, -1.59f);
                            }
                            bool flag99 = this.gender == 0;
                            if (flag99)
                            {
                                this.transform.position = new Vector2(this.transform.position.x, -1.59f);
                            }
                            this.tropic = true;
                            this.tropiccount = 1;
                            this.fight = false;
                            this.animate = false;
                            this.animate = false;
                            this.swim = false;
                        }
                    }
                    // Mode 4 returns from area 1. tropiccount stays 1 but tropic becomes false.
                    bool flag100 = this.swimint == 4;
                    if (flag100)
                    {
                        this.anim.enabled = true;
                        this.transform.position = Vector3.MoveTowards(this.transform.position, new Vector3(this.trportalback.transform.position.x, this.transform.position.y, this.transform.position.z), this.speed * Time.deltaTime);
                        bool flag101 = this.transform.position.x - this.trportalback.transform.position.x < 0f;
                        if (flag101)
                        {
                            this.transform.eulerAngles = new Vector3(0f, 0f, 0f);
                        }
                        bool flag102 = this.transform.position.x - this.trportalback.transform.position.x > 0f;
                        if (flag102)
                        {
                            this.transform.eulerAngles = new Vector3(0f, 180f, 0f);
                        }
                        bool flag103 = Vector2.Distance(this.transform.position, new Vector2(this.trportalback.transform.position.x, this.transform.position.y)) < 0.5f;
                        if (flag103)
                        {
                            this.transform.position = new Vector2(this.trportal.transform.position.x, this.transform.position.y);
                            DNS.open4 = true;
                            this.chosen = false;
                            this.SR.material = this.defaultone;
                            bool flag104 = this.gender == 1;
                            if (flag104)
                            {
                                this.transform.position = new Vector2(this.transform.position.x, -1.7f);
                            }
                            bool flag105 = this.gender == 0;
                            if (flag105)
                            {
                                this.transform.position = new Vector2(this.transform.position.x, -1.7f);
                            }
                            this.tropic = false;
                            this.tropiccount = 1;
                            this.animate = false;
                            this.swim = false;
                        }
                    }
                }
                // Crewing: walk to catapulta on x, then hand control to it. This does not apply to
                // catapults themselves.
                bool flag106 = this.workbool && !this.catapult;
                if (flag106)
                {
                    bool flag107 = this.walk;
                    if (flag107)
                    {
                        this.walk = false;
                    }
                    bool flag108 = Vector2.Distance(this.transform.position, new Vector2(this.catapulta.transform.position.x, this.transform.position.y)) > 0.1f;
                    if (flag108)
                    {
                        this.animate = true;
                        this.transform.position = Vector3.MoveTowards(this.transform.position, new Vector3(this.catapulta.transform.position.x, this.transform.position.y, this.transform.position.z), this.speed * Time.deltaTime);
                        bool flag109 = this.transform.position.x - this.catapulta.transform.position.x < 0f;
                        if (flag109)
                        {
                            this.transform.eulerAngles = new Vector3(0f, 0f, 0f);
                        }
                        bool flag110 = this.transform.position.x - this.catapulta.transform.position.x > 0f;
                        if (flag110)
                        {
                            this.transform.eulerAngles = new Vector3(0f, 180f, 0f);
                        }
                    }
                    else
                    {
                        // The catapult stores this soldier as structure, which it moves along and
                        // destroys when it dies.
                        this.catapulta.GetComponent<SoldierScript>().structure = base.gameObject;
                        this.catapulta.GetComponent<SoldierScript>().workbool = true;
                        // The collider, head, renderer and script are disabled and then the whole
                        // object is deactivated. After this, Update no longer runs for this
                        // soldier.
                        base.GetComponent<BoxCollider2D>().enabled = false;
                        this.animate = false;
                        this.headobj.SetActive(false);
                        base.GetComponent<SoldierScript>().enabled = false;
                        base.gameObject.SetActive(false);
                        this.SR.enabled = false;
                        // workbool is cleared on the soldier so it does not re-enter crewing when
                        // it is reactivated.
                        this.workbool = false;
                    }
                }
                // Target and heal lists are rebuilt from scratch every frame. Only near and friend
                // persist between frames.
                this.enemies.Clear();
                this.closenemies.Clear();
                this.people.Clear();
                // Uncrewed catapults skip enemy and heal scans. Only crewed ones fight.
                bool flag111 = !this.catapult || (this.catapult && this.workbool);
                if (flag111)
                {
                    // Home-region enemies. All of these need hp above 0 and must be visible
                    // through the fog.
                    bool flag112 = !this.tropic;
                    if (flag112)
                    {
                        foreach (GameObject gameObject7 in GameObject.FindGameObjectsWithTag("skeleton"))
                        {
                            bool flag115 = gameObject7.GetComponent<OrcScript>() != null && gameObject7.GetComponent<OrcScript>().hp > 0f && Haze.isVisible(gameObject7.transform.position);
                            if (flag115)
                            {
                                this.enemies.Add(gameObject7);
                            }
                        }
                        foreach (GameObject gameObject8 in GameObject.FindGameObjectsWithTag("skeletonarcher"))
                        {
                            bool flag116 = gameObject8.GetComponent<OrcScript>() != null && gameObject8.GetComponent<OrcScript>().hp > 0f && Haze.isVisible(gameObject8.transform.position);
                            if (flag116)
                            {
                                this.enemies.Add(gameObject8);
                            }
                        }
                        foreach (GameObject gameObject9 in GameObject.FindGameObjectsWithTag("skeletonknight"))
                        {
                            bool flag117 = gameObject9.GetComponent<OrcScript>() != null && gameObject9.GetComponent<OrcScript>().hp > 0f && Haze.isVisible(gameObject9.transform.position);
                            if (flag117)
                            {
                                this.enemies.Add(gameObject9);
                            }
                        }
                        foreach (GameObject gameObject10 in GameObject.FindGameObjectsWithTag("reaper"))
                        {
                            bool flag118 = gameObject10.GetComponent<OrcScript>() != null && gameObject10.GetComponent<OrcScript>().hp > 0f && Haze.isVisible(gameObject10.transform.position);
                            if (flag118)
                            {
                                this.enemies.Add(gameObject10);
                            }
                        }
                        // Nord units are hostile only while nordtrust is below 2.
                        bool flag119 = DNS.nordtrust < 2;
                        if (flag119)
                        {
                            foreach (GameObject gameObject11 in GameObject.FindGameObjectsWithTag("enemy"))
                            {
                                // Objects tagged enemy that carry a BuildingScript are left out,
                                // so only units are taken from this tag.
                                bool flag120 = gameObject11.GetComponent<BuildingScript>() == null && gameObject11.GetComponent<OrcScript>() != null && gameObject11.GetComponent<OrcScript>().hp > 0f && Haze.isVisible(gameObject11.transform.position);
                                if (flag120)
                                {
                                    this.enemies.Add(gameObject11);
                                }
                            }
                            foreach (GameObject gameObject12 in GameObject.FindGameObjectsWithTag("nordaxe"))
                            {
                                bool flag121 = gameObject12 != null && gameObject12.GetComponent<BuildingScript>() == null && gameObject12.GetComponent<OrcScript>() != null && gameObject12.GetComponent<OrcScript>().hp > 0f && Haze.isVisible(gameObject12.transform.position);
                                if (flag121)
                                {
                                    this.enemies.Add(gameObject12);
                                }
                            }
                            foreach (GameObject gameObject13 in GameObject.FindGameObjectsWithTag("nordbow"))
                            {
                                bool flag122 = gameObject13 != null && gameObject13.GetComponent<BuildingScript>() == null && gameObject13.GetComponent<OrcScript>() != null && gameObject13.GetComponent<OrcScript>().hp > 0f && Haze.isVisible(gameObject13.transform.position);
                                if (flag122)
                                {
                                    this.enemies.Add(gameObject13);
                                }
                            }
                        }
                        foreach (GameObject gameObject17 in GameObject.FindGameObjectsWithTag("refugee1"))
                        {
                            // Travellers count only while their own fight flag is set.
                            bool flag126 = gameObject17.GetComponent<TravelerScript>() != null && gameObject17.GetComponent<TravelerScript>().hp > 0 && gameObject17.GetComponent<TravelerScript>().fight && Haze.isVisible(gameObject17.transform.position);
                            if (flag126)
                            {
                                this.enemies.Add(gameObject17);
                            }
                        }
                        foreach (GameObject gameObject18 in GameObject.FindGameObjectsWithTag("refugee2"))
                        {
                            bool flag127 = gameObject18.GetComponent<TravelerScript>() != null && gameObject18.GetComponent<TravelerScript>().hp > 0 && gameObject18.GetComponent<TravelerScript>().fight && Haze.isVisible(gameObject18.transform.position);
                            if (flag127)
                            {
                                this.enemies.Add(gameObject18);
                            }
                        }
                        foreach (GameObject gameObject19 in GameObject.FindGameObjectsWithTag("refugee3"))
                        {
                            bool flag128 = gameObject19.GetComponent<TravelerScript>() != null && gameObject19.GetComponent<TravelerScript>().hp > 0 && gameObject19.GetComponent<TravelerScript>().fight && Haze.isVisible(gameObject19.transform.position);
                            if (flag128)
                            {
                                this.enemies.Add(gameObject19);
                            }
                        }
                        foreach (GameObject gameObject20 in GameObject.FindGameObjectsWithTag("nord"))
                        {
                            bool flag129 = gameObject20 != null && gameObject20.GetComponent<NordScript>() != null && gameObject20.GetComponent<NordScript>().hp > 0 && Haze.isVisible(gameObject20.transform.position);
                            if (flag129)
                            {
                                this.enemies.Add(gameObject20);
                            }
                        }
                        foreach (GameObject gameObject21 in GameObject.FindGameObjectsWithTag("necromancer"))
                        {
                            bool flag130 = gameObject21 != null && gameObject21.GetComponent<NecrScript>() != null && gameObject21.GetComponent<NecrScript>().hp > 0 && Haze.isVisible(gameObject21.transform.position);
                            if (flag130)
                            {
                                this.enemies.Add(gameObject21);
                            }
                        }
                        // Desert units become hostile when trust is negative or a desert travel
                        // fight is on. Every object tagged desertangry must carry a DesertScript.
                        bool flag131 = DNS.trust < 0 || DNS.dtravelfighting;
                        if (flag131)
                        {
                            foreach (GameObject gameObject22 in GameObject.FindGameObjectsWithTag("desertangry"))
                            {
                                bool flag132 = gameObject22.GetComponent<DesertScript>().hp > 0 && Haze.isVisible(gameObject22.transform.position);
                                if (flag132)
                                {
                                    this.enemies.Add(gameObject22);
                                }
                            }
                        }
                    }
                    // Tropic area 0 enemies, only while at war or when trust is at -2 or lower. A
                    // mining soldier ignores them.
                    bool flag133 = this.tropic && !this.mining && this.tropiccount == 0;
                    if (flag133)
                    {
                        bool flag134 = DNS.tropicwar || DNS.tribestrust <= -2;
                        if (flag134)
                        {
                            foreach (GameObject gameObject23 in GameObject.FindGameObjectsWithTag("aborigen"))
                            {
                                // Only aborigines of specialization 1 are targets, and everything
                                // with this tag must carry an AborigenScript.
                                bool flag135 = gameObject23.GetComponent<AborigenScript>().specialization == 1 && gameObject23.GetComponent<AborigenScript>().hp > 0f && Haze.isVisible(gameObject23.transform.position);
                                if (flag135)
                                {
                                    this.enemies.Add(gameObject23);
                                }
                            }
                            foreach (GameObject gameObject24 in GameObject.FindGameObjectsWithTag("building"))
                            {
                                // Building types 70 and 73 are the only hostile structures here.
                                bool flag136 = gameObject24.GetComponent<BuildingScript>() != null && gameObject24.GetComponent<BuildingScript>().building == 70 && Haze.isVisible(gameObject24.transform.position);
                                if (flag136)
                                {
                                    this.enemies.Add(gameObject24);
                                }
                            }
                            foreach (GameObject gameObject25 in GameObject.FindGameObjectsWithTag("bungalow"))
                            {
                                bool flag137 = gameObject25.GetComponent<BuildingScript>().building == 73 && Haze.isVisible(gameObject25.transform.position);
                                if (flag137)
                                {
                                    this.enemies.Add(gameObject25);
                                }
                            }
                        }
                    }
                    // Beasts are hostile in tropic area 1, or in the home region right of x =
                    // -400. They have no fog check, and those marked exit are skipped.
                    foreach (GameObject gameObject26 in GameObject.FindGameObjectsWithTag("hound"))
                    {
                        bool flag138 = gameObject26 != null && gameObject26.GetComponent<AborigenScript>().hp > 0f && ((this.tropic && this.tropiccount == 1) || (!this.tropic && gameObject26.transform.position.x > -400f));
                        if (flag138)
                        {
                            bool flag139 = !gameObject26.GetComponent<AborigenScript>().exit;
                            if (flag139)
                            {
                                this.enemies.Add(gameObject26);
                            }
                        }
                    }
                    foreach (GameObject gameObject27 in GameObject.FindGameObjectsWithTag("crab"))
                    {
                        bool flag140 = gameObject27 != null && gameObject27.GetComponent<AborigenScript>().hp > 0f && ((this.tropic && this.tropiccount == 1) || (!this.tropic && gameObject27.transform.position.x > -400f));
                        if (flag140)
                        {
                            bool flag141 = !gameObject27.GetComponent<AborigenScript>().exit;
                            if (flag141)
                            {
                                this.enemies.Add(gameObject27);
                            }
                        }
                    }
                    foreach (GameObject gameObject28 in GameObject.FindGameObjectsWithTag("naga1"))
                    {
                        bool flag142 = gameObject28 != null && gameObject28.GetComponent<AborigenScript>().hp > 0f && ((this.tropic && this.tropiccount == 1) || (!this.tropic && gameObject28.transform.position.x > -400f));
                        if (flag142)
                        {
                            bool flag143 = !gameObject28.GetComponent<AborigenScript>().exit;
                            if (flag143)
                            {
                                this.enemies.Add(gameObject28);
                            }
                        }
                    }
                    foreach (GameObject gameObject29 in GameObject.FindGameObjectsWithTag("naga2"))
                    {
                        bool flag144 = gameObject29 != null && gameObject29.GetComponent<AborigenScript>().hp > 0f && ((this.tropic && this.tropiccount == 1) || (!this.tropic && gameObject29.transform.position.x > -400f));
                        if (flag144)
                        {
                            bool flag145 = !gameObject29.GetComponent<AborigenScript>().exit;
                            if (flag145)
                            {
                                this.enemies.Add(gameObject29);
                            }
                        }
                    }
                    // Nord buildings are targeted with no fog check and no region check while
                    // nordtrust is below 2.
                    bool flag146 = DNS.nordtrust < 2;
                    if (flag146)
                    {
                        foreach (GameObject gameObject30 in GameObject.FindGameObjectsWithTag("nordratusha"))
                        {
                            bool flag147 = gameObject30 != null && gameObject30.GetComponent<BuildingScript>().hp > 0f;
                            if (flag147)
                            {
                                this.enemies.Add(gameObject30);
                            }
                        }
                        foreach (GameObject gameObject31 in GameObject.FindGameObjectsWithTag("nordtower"))
                        {
                            bool flag148 = gameObject31 != null && gameObject31.GetComponent<BuildingScript>().hp > 0f;
                            if (flag148)
                            {
                                this.enemies.Add(gameObject31);
                            }
                        }
                        foreach (GameObject gameObject32 in GameObject.FindGameObjectsWithTag("nordhouse"))
                        {
                            bool flag149 = gameObject32 != null && gameObject32.GetComponent<BuildingScript>().hp > 0f;
                            if (flag149)
                            {
                                this.enemies.Add(gameObject32);
                            }
                        }
                    }
                    // During the rogue war, every bandit and boss is an enemy.
                    bool roguewar = DNS.roguewar;
                    if (roguewar)
                    {
                        foreach (GameObject gameObject33 in GameObject.FindGameObjectsWithTag("bandit"))
                        {
                            bool flag150 = gameObject33 != null && gameObject33.GetComponent<BanditScript>().hp > 0 && Haze.isVisible(gameObject33.transform.position);
                            if (flag150)
                            {
                                this.enemies.Add(gameObject33);
                            }
                        }
                        foreach (GameObject gameObject34 in GameObject.FindGameObjectsWithTag("banditboss"))
                        {
                            bool flag151 = gameObject34 != null && gameObject34.GetComponent<BanditScript>().hp > 0 && Haze.isVisible(gameObject34.transform.position);
                            if (flag151)
                            {
                                this.enemies.Add(gameObject34);
                            }
                        }
                    }
                    // Bandits of specialization 3 are always enemies. During the rogue war they
                    // are added a second time, which doubles their weight in the random pick
                    // below.
                    foreach (GameObject gameObject35 in GameObject.FindGameObjectsWithTag("bandit"))
                    {
                        bool flag152 = gameObject35 != null && gameObject35.GetComponent<BanditScript>().specialization == 3 && gameObject35.GetComponent<BanditScript>().hp > 0 && Haze.isVisible(gameObject35.transform.position);
                        if (flag152)
                        {
                            this.enemies.Add(gameObject35);
                        }
                    }
                    foreach (GameObject gameObject36 in GameObject.FindGameObjectsWithTag("banditboss"))
                    {
                        bool flag153 = gameObject36 != null && gameObject36.GetComponent<BanditScript>().specialization == 3 && gameObject36.GetComponent<BanditScript>().hp > 0 && Haze.isVisible(gameObject36.transform.position);
                        if (flag153)
                        {
                            this.enemies.Add(gameObject36);
                        }
                    }
                    // Heal candidates: living adults below maxhp within 12 units.
                    foreach (GameObject gameObject37 in GameObject.FindGameObjectsWithTag("man"))
                    {
                        bool flag154 = gameObject37 != null && gameObject37.GetComponent<Aborigen>().child == 0 && gameObject37.GetComponent<Aborigen>().hp > 0f && gameObject37.GetComponent<Aborigen>().hp < gameObject37.GetComponent<Aborigen>().maxhp && Vector2.Distance(this.transform.position, gameObject37.transform.position) < 12f;
                        if (flag154)
                        {
                            this.people.Add(gameObject37);
                        }
                    }
                    foreach (GameObject gameObject38 in GameObject.FindGameObjectsWithTag("woman"))
                    {
                        bool flag155 = gameObject38.GetComponent<Aborigen>().child == 0 && gameObject38.GetComponent<Aborigen>().hp > 0f && gameObject38.GetComponent<Aborigen>().hp < gameObject38.GetComponent<Aborigen>().maxhp && Vector2.Distance(this.transform.position, gameObject38.transform.position) < 12f;
                        if (flag155)
                        {
                            this.people.Add(gameObject38);
                        }
                    }
                    foreach (GameObject gameObject39 in GameObject.FindGameObjectsWithTag("soldier"))
                    {
                        bool flag156 = gameObject39.GetComponent<SoldierScript>().hp > 0f && gameObject39.GetComponent<SoldierScript>().hp < gameObject39.GetComponent<SoldierScript>().maxhp && Vector2.Distance(this.transform.position, gameObject39.transform.position) < 12f;
                        if (flag156)
                        {
                            this.people.Add(gameObject39);
                        }
                    }
                    // The hero is a heal candidate at any distance, and even at hp 0.
                    bool flag157 = DNS.hero != null && DNS.hero.GetComponent<HeroScript>().hp < DNS.hero.GetComponent<HeroScript>().maxhp;
                    if (flag157)
                    {
                        this.people.Add(DNS.hero);
                    }
                    foreach (GameObject gameObject40 in GameObject.FindGameObjectsWithTag("mercenary"))
                    {
                        // Mercenaries count only while they are paid.
                        bool flag158 = gameObject40.GetComponent<MercenaryScript>().hp > 0f && gameObject40.GetComponent<MercenaryScript>().hp < gameObject40.GetComponent<MercenaryScript>().maxhp && DNS.payed && Vector2.Distance(this.transform.position, gameObject40.transform.position) < 12f;
                        if (flag158)
                        {
                            this.people.Add(gameObject40);
                        }
                    }
                    // closenemies holds enemies within 15 units. An empty closenemies sends the
                    // soldier home after a kill.
                    bool flag159 = this.enemies.Count > 0 && this.enemies != null;
                    if (flag159)
                    {
                        foreach (GameObject gameObject41 in this.enemies)
                        {
                            bool flag160 = Vector2.Distance(this.transform.position, gameObject41.transform.position) < 15f;
                            if (flag160)
                            {
                                this.closenemies.Add(gameObject41);
                            }
                        }
                        bool flag161 = this.near == null;
                        if (flag161)
                        {
                            // The upper bound of the integer Random.Range is exclusive, so with
                            // one enemy both bounds are 0 and index 0 is chosen.
                            this.near = this.enemies[Random.Range(0, this.enemies.Count - 1)];
                        }
                        // The random seed target is then replaced by the nearest enemy. Strict
                        // less-than keeps the current target on ties.
                        foreach (GameObject gameObject42 in this.enemies)
                        {
                            bool flag162 = this.near != null && Vector2.Distance(this.transform.position, gameObject42.transform.position) < Vector2.Distance(this.transform.position, this.near.transform.position);
                            if (flag162)
                            {
                                this.near = gameObject42;
                            }
                        }
                    }
                    // Repeats the seeding for a fighting soldier whose target was cleared this
                    // frame.
                    bool flag163 = this.near == null && this.fight && this.enemies.Count > 0 && this.enemies != null;
                    if (flag163)
                    {
                        this.near = this.enemies[Random.Range(0, this.enemies.Count - 1)];
                    }
                    // friend is the nearest wounded ally, used only by the healing wand (3).
                    bool flag164 = this.people.Count > 0 && this.people != null;
                    if (flag164)
                    {
                        bool flag165 = this.friend == null;
                        if (flag165)
                        {
                            this.friend = this.people[Random.Range(0, this.people.Count - 1)];
                        }
                        foreach (GameObject gameObject43 in this.people)
                        {
                            bool flag166 = this.friend != null && Vector2.Distance(this.transform.position, gameObject43.transform.position) < Vector2.Distance(this.transform.position, this.friend.transform.position);
                            if (flag166)
                            {
                                this.friend = gameObject43;
                            }
                        }
                    }
                    bool flag167 = this.friend != null;
                    if (flag167)
                    {
                        // A dead villager or soldier is dropped as friend.
                        bool flag168 = this.friend.GetComponent<Aborigen>() != null && this.friend.GetComponent<Aborigen>().death;
                        if (flag168)
                        {
                            this.friend = null;
                        }
                        bool flag169 = this.friend != null && this.friend.GetComponent<SoldierScript>() != null && this.friend.GetComponent<SoldierScript>().death;
                        if (flag169)
                        {
                            this.friend = null;
                        }
                    }
                    bool flag170 = this.friend == null && this.fight && this.people.Count > 0 && this.people != null;
                    if (flag170)
                    {
                        this.friend = this.people[Random.Range(0, this.people.Count - 1)];
                    }
                }
                // Uncrewed catapult: near becomes the nearest idle, living soldier within 12
                // units. The crewed check at line 105 clears it again later.
                bool flag171 = this.catapult && !this.workbool;
                if (flag171)
                {
                    foreach (GameObject gameObject44 in GameObject.FindGameObjectsWithTag("soldier"))
                    {
                        bool flag172 = gameObject44.GetComponent<SoldierScript>().hp > 0f && !gameObject44.GetComponent<SoldierScript>().fight && Vector2.Distance(this.transform.position, gameObject44.transform.position) < 12f;
                        if (flag172)
                        {
                            this.people.Add(gameObject44);
                        }
                    }
                    bool flag173 = this.people.Count > 0 && this.people != null;
                    if (flag173)
                    {
                        bool flag174 = this.near == null;
                        if (flag174)
                        {
                            this.near = this.people[Random.Range(0, this.people.Count - 1)];
                        }
                        foreach (GameObject gameObject45 in this.people)
                        {
                            bool flag175 = this.near != null && Vector2.Distance(this.transform.position, gameObject45.transform.position) < Vector2.Distance(this.transform.position, this.near.transform.position);
                            if (flag175)
                            {
                                this.near = gameObject45;
                            }
                        }
                    }
                }
                // Regeneration: hptimer 300 falling by 15 per second gives +1 hp every 20 s while
                // below maxhp.
                bool flag176 = this.hp < this.maxhp;
                if (flag176)
                {
                    this.hptimer -= Time.deltaTime * 15f;
                    bool flag177 = this.hptimer <= 0f;
                    if (flag177)
                    {
                        this.hp += 1f;
                        this.hptimer = 300f;
                    }
                }
                bool flag178 = this.chosen;
                if (flag178)
                {
                    // The selection material yields to the hit flash while damaged.
                    bool flag179 = !this.damaged;
                    if (flag179)
                    {
                        this.SR.sharedMaterial = this.chosenone;
                    }
                    // A right click is a move order. An uncrewed catapult ignores it.
                    bool buttonDown = Input.GetMouseButtonDown(1);
                    if (buttonDown)
                    {
                        bool flag181 = !this.catapult || (this.catapult && this.workbool);
                        if (flag181)
                        {
                            // While fightwalk is set the destination is kept, but walk is still
                            // switched on.
                            bool flag182 = !this.fightwalk;
                            if (flag182)
                            {
                                // Single selection: the click point becomes the walk point
                                // directly.
                                bool flag183 = DNS.soldierschosen.Count < 2;
                                if (flag183)
                                {
                                    Vector3 vector = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 2f));
                                    // Orders are accepted only in walkable x bands: home is x >
                                    // -326, tropic area 0 is -1018 to -912, area 1 is -633 to
                                    // -410.
                                    bool flag184 = vector.x > -326f && !this.tropic || (this.tropic && this.tropiccount == 0 && vector.x < -912f && vector.x > -1018f) || (this.tropic && this.tropiccount == 1 && vector.x < -410f && vector.x > -633f);
                                    if (flag184)
                                    {
                                        this.walkpoint = vector;
                                    }
                                }
                                else
                                {
                                    // Group selection: each soldier is offset 0.5 units per index
                                    // in soldierschosen, toward the camera centre. Example: index
                                    // 2 lands 1.0 unit from the click.
                                    Vector3 vector2 = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0f));
                                    bool flag185 = vector2.x > -326f && !this.tropic || (this.tropic && this.tropiccount == 0 && vector2.x < -912f && vector2.x > -1018f) || (this.tropic && this.tropiccount == 1 && vector2.x < -410f && vector2.x > -633f);
                                    if (flag185)
                                    {
                                        bool flag186 = vector2.x < Camera.main.transform.position.x;
                                        if (flag186)
                                        {
                                            // A soldier missing from the list gets IndexOf -1 and
                                            // is offset 0.5 the other way.
                                            this.walkpoint = new Vector2(vector2.x + (float)DNS.soldierschosen.IndexOf(base.gameObject) * 0.5f, vector2.y);
                                        }
                                        else
                                        {
                                            this.walkpoint = new Vector2(vector2.x - (float)DNS.soldierschosen.IndexOf(base.gameObject) * 0.5f, vector2.y);
                                        }
                                    }
                                }
                            }
                            this.walk = true;
                            this.swim = false;
                            // A new order cancels demobilisation. Crewing is cancelled only for
                            // soldiers, since a catapult's workbool marks its crew.
                            this.dembel = false;
                            bool flag187 = !this.catapult;
                            if (flag187)
                            {
                                this.workbool = false;
                            }
                            bool flag188 = !this.fightwalk;
                            if (flag188)
                            {
                                this.fight = false;
                                this.animate = false;
                            }
                            // Only the first selected unit speaks, and never the hero.
                            // soldierschosen must not be empty here.
                            bool flag189 = DNS.soldierschosen[0].gameObject != DNS.hero && DNS.soldierschosen[0].gameObject == base.gameObject;
                            if (flag189)
                            {
                                bool flag190 = this.gender == 0;
                                if (flag190)
                                {
                                    int num3 = Random.Range(1, 5);
                                    this.thissource.Stop();
                                    bool flag191 = Locale.Language == "Russian" || Locale.Language == "Ukrainian";
                                    if (flag191)
                                    {
                                        bool flag192 = num3 == 1;
                                        if (flag192)
                                        {
                                            this.thissource.PlayOneShot(this.rwclick1);
                                        }
                                        bool flag193 = num3 == 2;
                                        if (flag193)
                                        {
                                            this.thissource.PlayOneShot(this.rwclick2);
                                        }
                                        bool flag194 = num3 == 3;
                                        if (flag194)
                                        {
                                            this.thissource.PlayOneShot(this.rwclick3);
                                        }
                                        bool flag195 = num3 == 4;
                                        if (flag195)
                                        {
                                            this.thissource.PlayOneShot(this.rwclick4);
                                        }
                                    }
                                    else
                                    {
                                        bool flag196 = num3 == 1;
                                        if (flag196)
                                        {
                                            this.thissource.PlayOneShot(this.wclick1);
                                        }
                                        bool flag197 = num3 == 2;
                                        if (flag197)
                                        {
                                            this.thissource.PlayOneShot(this.wclick2);
                                        }
                                        bool flag198 = num3 == 3;
                                        if (flag198)
                                        {
                                            this.thissource.PlayOneShot(this.wclick3);
                                        }
                                        bool flag199 = num3 == 4;
                                        if (flag199)
                                        {
                                            this.thissource.PlayOneShot(this.wclick4);
                                        }
                                    }
                                }
                                bool flag200 = this.gender == 1;
                                if (flag200)
                                {
                                    int num4 = Random.Range(1, 5);
                                    this.thissource.Stop();
                                    bool flag201 = Locale.Language == "Russian" || Locale.Language == "Ukrainian";
                                    if (flag201)
                                    {
                                        bool flag202 = num4 == 1;
                                        if (flag202)
                                        {
                                            this.thissource.PlayOneShot(this.rmclick1);
                                        }
                                        bool flag203 = num4 == 2;
                                        if (flag203)
                                        {
                                            this.thissource.PlayOneShot(this.rmclick2);
                                        }
                                        bool flag204 = num4 == 3;
                                        if (flag204)
                                        {
                                            this.thissource.PlayOneShot(this.rmclick3);
                                        }
                                        bool flag205 = num4 == 4;
                                        if (flag205)
                                        {
                                            this.thissource.PlayOneShot(this.rmclick4);
                                        }
                                    }
                                    else
                                    {
                                        bool flag206 = num4 == 1;
                                        if (flag206)
                                        {
                                            this.thissource.PlayOneShot(this.mclick1);
                                        }
                                        bool flag207 = num4 == 2;
                                        if (flag207)
                                        {
                                            this.thissource.PlayOneShot(this.mclick2);
                                        }
                                        bool flag208 = num4 == 3;
                                        if (flag208)
                                        {
                                            this.thissource.PlayOneShot(this.mclick3);
                                        }
                                        bool flag209 = num4 == 4;
                                        if (flag209)
                                        {
                                            this.thissource.PlayOneShot(this.mclick4);
                                        }
                                    }
                                }
                            }
                            // The flag animation marks the new destination.
                            this.flagg.GetComponent<Animator>().Play("Redflagdown");
                        }
                    }
                    // A left click outside the panel area deselects. Screen edges are measured
                    // with Perc, so the band follows PercentScale. In a group, clicks in the left
                    // or right strips and under 350 px do not deselect.
                    bool flag210 = Input.GetMouseButtonDown(0) && !this.shown && !this.one_click;
                    if (flag210)
                    {
                        // With the inventory open (invent != 0) only the horizontal test applies,
                        // so clicks over the lower panel stay.
                        bool flag211 = this.invent == 0;
                        if (flag211)
                        {
                            bool flag212 = (Input.mousePosition.x < (float)(Screen.width / 2) - Perc(39.9f) || Input.mousePosition.x > (float)(Screen.width / 2) + Perc(39.9f) || Input.mousePosition.y > (float)Screen.height - Perc(83.4f)) && (((Input.mousePosition.x >= Perc(31f) || Input.mousePosition.y >= (float)Screen.height - Perc(31f)) && Input.mousePosition.x <= (float)Screen.width - Perc(30f) && Input.mousePosition.x >= 350f) || DNS.soldierschosen.Count < 2);
                            if (flag212)
                            {
                                this.chosen = false;
                                // The last selected unit also closes the soldier panel.
                                bool flag213 = DNS.soldierschosen.Count < 2;
                                if (flag213)
                                {
                                    DNS.soldchoose = false;
                                    DNS.open4 = true;
                                }
                            }
                        }
                        else
                        {
                            bool flag214 = Input.mousePosition.x < (float)(Screen.width / 2) - Perc(39.9f) || Input.mousePosition.x > (float)(Screen.width / 2) + Perc(39.9f);
                            if (flag214)
                            {
                                bool flag215 = ((Input.mousePosition.x >= Perc(31f) || Input.mousePosition.y >= (float)Screen.height - Perc(31f)) && Input.mousePosition.x <= (float)Screen.width - Perc(30f) && Input.mousePosition.x >= 350f) || DNS.soldierschosen.Count < 2;
                                if (flag215)
                                {
                                    this.chosen = false;
                                    bool flag216 = DNS.soldierschosen.Count < 2;
                                    if (flag216)
                                    {
                                        DNS.soldchoose = false;
                                        DNS.open4 = true;
                                    }
                                }
                            }
                        }
                    }
                    // A global deselect elsewhere clears this unit too.
                    bool flag217 = !DNS.soldchoose;
                    if (flag217)
                    {
                        this.chosen = false;
                    }
                }
                else
                {
                    bool flag218 = !this.damaged;
                    if (flag218)
                    {
                        bool flag219 = !this.shown;
                        if (flag219)
                        {
                            this.SR.sharedMaterial = this.defaultone;
                        }
                        else
                        {
                            this.SR.sharedMaterial = this.shownone;
                        }
                    }
                }
                // Executes a move order on x only. y is fixed per region.
                bool flag220 = this.walk && !this.dembel;
                if (flag220)
                {
                    this.animate = true;
                    // While more than 0.25 units away the flag stands at the destination on the
                    // region's ground height. On arrival it is parked out of view at y = 60.
                    bool flag221 = Vector2.Distance(this.transform.position, new Vector2(this.walkpoint.x, this.transform.position.y)) > 0.25f;
                    if (flag221)
                    {
                        bool flag222 = !this.tropic;
                        if (flag222)
                        {
                            this.flagg.transform.position = new Vector3(this.walkpoint.x, -1.38f, 4f);
                        }
                        else
                        {
                            this.flagg.transform.position = new Vector3(this.walkpoint.x, -1.32f, 4f);
                        }
                    }
                    else
                    {
                        this.flagg.transform.position = new Vector3(this.walkpoint.x, 60f, 4f);
                        this.walk = false;
                        this.animate = false;
                    }
                    this.transform.position = Vector3.MoveTowards(this.transform.position, new Vector3(this.walkpoint.x, this.transform.position.y, this.transform.position.z), this.speed * Time.deltaTime);
                    bool flag223 = this.transform.position.x - this.walkpoint.x < 0f;
                    if (flag223)
                    {
                        this.transform.eulerAngles = new Vector3(0f, 0f, 0f);
                    }
                    bool flag224 = this.transform.position.x - this.walkpoint.x > 0f;
                    if (flag224)
                    {
                        this.transform.eulerAngles = new Vector3(0f, 180f, 0f);
                    }
                }
                // Auto-engage: an idle, unselected unit in mode 3 never starts a fight on its own.
                // An uncrewed catapult is excluded again below.
                bool flag225 = this.near != null && this.mode != 3 && !this.walk && !this.chosen;
                if (flag225)
                {
                    bool flag226 = !this.catapult || (this.catapult && this.workbool);
                    if (flag226)
                    {
                        // Engagement radius is 15 units, the same as closenemies.
                        bool flag227 = Vector2.Distance(this.transform.position, this.near.transform.position) < 15f;
                        if (flag227)
                        {
                            // Nord and skeleton tags may hold a building without OrcScript. It is
                            // then judged by BuildingScript hp.
                            bool flag228 = this.near.tag == "nordaxe" || this.near.tag == "nordbow" || this.near.tag == "skeleton" || this.near.tag == "skeletonarcher" || this.near.tag == "skeletonknight" || this.near.tag == "reaper";
                            if (flag228)
                            {
                                bool flag229 = this.near.GetComponent<OrcScript>() != null;
                                if (flag229)
                                {
                                    bool flag230 = this.near.GetComponent<OrcScript>().hp > 0f;
                                    if (flag230)
                                    {
                                        this.walk = false;
                                        this.fight = true;
                                    }
                                }
                                else
                                {
                                    bool flag231 = this.near.GetComponent<BuildingScript>().hp > 0f;
                                    if (flag231)
                                    {
                                        this.walk = false;
                                        this.fight = true;
                                    }
                                }
                            }
                            bool flag232 = this.near.tag == "nordratusha" || this.near.tag == "nordtower" || this.near.tag == "nordhouse" || this.near.tag == "altar" || this.near.tag == "swamphouse";
                            if (flag232)
                            {
                                bool flag233 = this.near.GetComponent<BuildingScript>().hp > 0f;
                                if (flag233)
                                {
                                    this.walk = false;
                                    this.fight = true;
                                }
                            }
                            bool flag234 = this.near.GetComponent<NordScript>() != null && this.near.GetComponent<NordScript>().hp > 0;
                            if (flag234)
                            {
                                this.walk = false;
                                this.fight = true;
                            }
                            bool flag235 = this.near.GetComponent<NecrScript>() != null && this.near.GetComponent<NecrScript>().hp > 0;
                            if (flag235)
                            {
                                this.walk = false;
                                this.fight = true;
                            }
                            bool flag236 = this.near.GetComponent<AborigenScript>() != null && this.near.GetComponent<AborigenScript>().hp > 0f;
                            if (flag236)
                            {
                                this.walk = false;
                                this.fight = true;
                            }
                            bool flag237 = this.near.GetComponent<DesertScript>() != null && this.near.GetComponent<DesertScript>().hp > 0;
                            if (flag237)
                            {
                                this.walk = false;
                                this.fight = true;
                            }
                            bool flag238 = this.near.GetComponent<BanditScript>() != null && this.near.GetComponent<BanditScript>().hp > 0;
                            if (flag238)
                            {
                                this.walk = false;
                                this.fight = true;
                            }
                            // A cobold-tagged portal is a building and is judged by building hp.
                            bool flag239 = this.near.tag == "cobold" || this.near.tag == "minecobold";
                            if (flag239)
                            {
                                bool flag240 = this.near.name != "portal(Clone)" && this.near.name != "portal";
                                if (flag240)
                                {
                                    bool flag241 = this.near.GetComponent<CoboldScript>().hp > 0f;
                                    if (flag241)
                                    {
                                        this.walk = false;
                                        this.fight = true;
                                    }
                                }
                                else
                                {
                                    bool flag242 = this.near.GetComponent<BuildingScript>().hp > 0f;
                                    if (flag242)
                                    {
                                        this.walk = false;
                                        this.fight = true;
                                    }
                                }
                            }
                            // The first soldier in DNS.soldiers plays the attack announcement
                            // once. announcecheck is never cleared here.
                            bool flag243 = DNS.soldiers.Count != 0 && !this.announcecheck && DNS.soldiers[0].gameObject == base.gameObject;
                            if (flag243)
                            {
                                bool flag244 = Locale.Language != "Russian" && Locale.Language != "Ukrainian";
                                if (flag244)
                                {
                                    this.announcesound.GetComponent<AudioSource>().PlayOneShot(this.attacka);
                                }
                                else
                                {
                                    this.announcesound.GetComponent<AudioSource>().PlayOneShot(this.attackar);
                                }
                                this.announcecheck = true;
                            }
                        }
                    }
                }
                // Combat. The soldier closes in on x until within attackrange, then strikes
                // whenever attackspeed is at or below 0.
                bool fight = this.fight && !this.death;
                if (fight)
                {
                    bool flag245 = this.near != null;
                    if (flag245)
                    {
                        bool flag246 = !this.anim.enabled;
                        if (flag246)
                        {
                            this.anim.enabled = true;
                        }
                        bool flag247 = this.walk;
                        if (flag247)
                        {
                            this.walk = false;
                        }
                        // The flag follows the target at the home ground height, even inside the
                        // tropic region.
                        this.flagg.transform.position = new Vector3(this.near.transform.position.x, -1.38f, 4f);
                        bool flag248 = Vector2.Distance(this.transform.position, new Vector2(this.near.transform.position.x, this.transform.position.y)) > this.attackrange;
                        if (flag248)
                        {
                            this.animate = true;
                            bool flag249 = this.transform.position.x - this.near.transform.position.x < 0f;
                            if (flag249)
                            {
                                this.transform.eulerAngles = new Vector3(0f, 0f, 0f);
                            }
                            bool flag250 = this.transform.position.x - this.near.transform.position.x > 0f;
                            if (flag250)
                            {
                                this.transform.eulerAngles = new Vector3(0f, 180f, 0f);
                            }
                            this.transform.position = Vector3.MoveTowards(this.transform.position, new Vector3(this.near.transform.position.x, this.transform.position.y, this.transform.position.z), this.speed * Time.deltaTime);
                        }
                        // Checked again after moving, so arriving and striking can happen in the
                        // same frame.
                        bool flag251 = Vector2.Distance(this.transform.position, new Vector2(this.near.transform.position.x, this.transform.position.y)) <= this.attackrange;
                        if (flag251)
                        {
                            bool flag252 = this.fightwalk;
                            if (flag252)
                            {
                                this.fightwalk = false;
                            }
                            bool flag253 = this.transform.position.x - this.near.transform.position.x < 0f;
                            if (flag253)
                            {
                                this.transform.eulerAngles = new Vector3(0f, 0f, 0f);
                            }
                            bool flag254 = this.transform.position.x - this.near.transform.position.x > 0f;
                            if (flag254)
                            {
                                this.transform.eulerAngles = new Vector3(0f, 180f, 0f);
                            }
                            this.animate = false;
                            // The attack clip is chosen from weapon, gender and clothing. A
                            // clothint outside 0 to 5 plays no clip and the animator keeps its
                            // last one.
                            bool flag255 = this.wand == 0 || this.wand == 3;
                            if (flag255)
                            {
                                bool flag256 = this.weapon == 0;
                                if (flag256)
                                {
                                    bool flag257 = this.gender == 1;
                                    if (flag257)
                                    {
                                        bool flag258 = this.clothint == 0;
                                        if (flag258)
                                        {
                                            this.anim.Play("SoldierFisting");
                                        }
                                        bool flag259 = this.clothint == 1;
                                        if (flag259)
                                        {
                                            this.anim.Play("FistingWarm");
                                        }
                                        bool flag260 = this.clothint == 2;
                                        if (flag260)
                                        {
                                            this.anim.Play("FistingIron");
                                        }
                                        bool flag261 = this.clothint == 3;
                                        if (flag261)
                                        {
                                            this.anim.Play("FistingBronze");
                                        }
                                        bool flag262 = this.clothint == 4;
                                        if (flag262)
                                        {
                                            this.anim.Play("FistingDwarf");
                                        }
                                        bool flag263 = this.clothint == 5;
                                        if (flag263)
                                        {
                                            this.anim.Play("FistingLeather");
                                        }
                                    }
                                    else
                                    {
                                        bool flag264 = this.clothint == 0;
                                        if (flag264)
                                        {
                                            this.anim.Play("SoldierFistingWoman");
                                        }
                                        bool flag265 = this.clothint == 1;
                                        if (flag265)
                                        {
                                            this.anim.Play("FistingWarmWoman");
                                        }
                                        bool flag266 = this.clothint == 2;
                                        if (flag266)
                                        {
                                            this.anim.Play("FistingIronWoman");
                                        }
                                        bool flag267 = this.clothint == 3;
                                        if (flag267)
                                        {
                                            this.anim.Play("FistingBronzeWoman");
                                        }
                                        bool flag268 = this.clothint == 4;
                                        if (flag268)
                                        {
                                            this.anim.Play("FistingDwarfWoman");
                                        }
                                        bool flag269 = this.clothint == 5;
                                        if (flag269)
                                        {
                                            this.anim.Play("FistingLeatherWoman");
                                        }
                                    }
                                }
                                bool flag270 = this.weapon == 1;
                                if (flag270)
                                {
                                    bool flag271 = this.gender == 1;
                                    if (flag271)
                                    {
                                        bool flag272 = this.clothint == 0;
                                        if (flag272)
                                        {
                                            this.anim.Play("SoldierClubing");
                                        }
                                        bool flag273 = this.clothint == 1;
                                        if (flag273)
                                        {
                                            this.anim.Play("ClubingWarm");
                                        }
                                        bool flag274 = this.clothint == 2;
                                        if (flag274)
                                        {
                                            this.anim.Play("ClubingIron");
                                        }
                                        bool flag275 = this.clothint == 3;
                                        if (flag275)
                                        {
                                            this.anim.Play("ClubingBronze");
                                        }
                                        bool flag276 = this.clothint == 4;
                                        if (flag276)
                                        {
                                            this.anim.Play("ClubingDwarf");
                                        }
                                        bool flag277 = this.clothint == 5;
                                        if (flag277)
                                        {
                                            this.anim.Play("ClubingLeather");
                                        }
                                    }
                                    else
                                    {
                                        bool flag278 = this.clothint == 0;
                                        if (flag278)
                                        {
                                            this.anim.Play("SoldierClubingWoman");
                                        }
                                        bool flag279 = this.clothint == 1;
                                        if (flag279)
                                        {
                                            this.anim.Play("ClubingWarmWoman");
                                        }
                                        bool flag280 = this.clothint == 2;
                                        if (flag280)
                                        {
                                            this.anim.Play("ClubingIronWoman");
                                        }
                                        bool flag281 = this.clothint == 3;
                                        if (flag281)
                                        {
                                            this.anim.Play("ClubingBronzeWoman");
                                        }
                                        bool flag282 = this.clothint == 4;
                                        if (flag282)
                                        {
                                            this.anim.Play("ClubingDwarfWoman");
                                        }
                                        bool flag283 = this.clothint == 5;
                                        if (flag283)
                                        {
                                            this.anim.Play("ClubingLeatherWoman");
                                        }
                                    }
                                }
                                bool flag284 = this.weapon == 2;
                                if (flag284)
                                {
                                    bool flag285 = this.gender == 1;
                                    if (flag285)
                                    {
                                        bool flag286 = this.clothint == 0;
                                        if (flag286)
                                        {
                                            this.anim.Play("SoldierSwording");
                                        }
                                        bool flag287 = this.clothint == 1;
                                        if (flag287)
                                        {
                                            this.anim.Play("SwordingWarm");
                                        }
                                        bool flag288 = this.clothint == 2;
                                        if (flag288)
                                        {
                                            this.anim.Play("SwordingIron");
                                        }
                                        bool flag289 = this.clothint == 3;
                                        if (flag289)
                                        {
                                            this.anim.Play("SwordingBronze");
                                        }
                                        bool flag290 = this.clothint == 4;
                                        if (flag290)
                                        {
                                            this.anim.Play("SwordingDwarf");
                                        }
                                        bool flag291 = this.clothint == 5;
                                        if (flag291)
                                        {
                                            this.anim.Play("SwordingLeather");
                                        }
                                    }
                                    else
                                    {
                                        bool flag292 = this.clothint == 0;
                                        if (flag292)
                                        {
                                            this.anim.Play("SoldierSwordingWoman");
                                        }
                                        bool flag293 = this.clothint == 1;
                                        if (flag293)
                                        {
                                            this.anim.Play("SwordingWarmWoman");
                                        }
                                        bool flag294 = this.clothint == 2;
                                        if (flag294)
                                        {
                                            this.anim.Play("SwordingIronWoman");
                                        }
                                        bool flag295 = this.clothint == 3;
                                        if (flag295)
                                        {
                                            this.anim.Play("SwordingBronzeWoman");
                                        }
                                        bool flag296 = this.clothint == 4;
                                        if (flag296)
                                        {
                                            this.anim.Play("SwordingDwarfWoman");
                                        }
                                        bool flag297 = this.clothint == 5;
                                        if (flag297)
                                        {
                                            this.anim.Play("WomanLeatherSwordingSoldier");
                                        }
                                    }
                                }
                                bool flag298 = this.weapon == 3;
                                if (flag298)
                                {
                                    bool flag299 = this.gender == 1;
                                    if (flag299)
                                    {
                                        bool flag300 = this.clothint == 0;
                                        if (flag300)
                                        {
                                            this.anim.Play("SoldierBowing");
                                        }
                                        bool flag301 = this.clothint == 1;
                                        if (flag301)
                                        {
                                            this.anim.Play("BowingWarm");
                                        }
                                        bool flag302 = this.clothint == 2;
                                        if (flag302)
                                        {
                                            this.anim.Play("BowingIron");
                                        }
                                        bool flag303 = this.clothint == 3;
                                        if (flag303)
                                        {
                                            this.anim.Play("BowingBronze");
                                        }
                                        bool flag304 = this.clothint == 4;
                                        if (flag304)
                                        {
                                            this.anim.Play("BowingDwarf");
                                        }
                                        bool flag305 = this.clothint == 5;
                                        if (flag305)
                                        {
                                            this.anim.Play("BowingLeather");
                                        }
                                    }
                                    else
                                    {
                                        bool flag306 = this.clothint == 0;
                                        if (flag306)
                                        {
                                            this.anim.Play("SoldierBowingWoman");
                                        }
                                        bool flag307 = this.clothint == 1;
                                        if (flag307)
                                        {
                                            this.anim.Play("BowingWarmWoman");
                                        }
                                        bool flag308 = this.clothint == 2;
                                        if (flag308)
                                        {
                                            this.anim.Play("BowingIronWoman");
                                        }
                                        bool flag309 = this.clothint == 3;
                                        if (flag309)
                                        {
                                            this.anim.Play("BowingBronzeWoman");
                                        }
                                        bool flag310 = this.clothint == 4;
                                        if (flag310)
                                        {
                                            this.anim.Play("BowingDwarfWoman");
                                        }
                                        bool flag311 = this.clothint == 5;
                                        if (flag311)
                                        {
                                            this.anim.Play("BowingLeatherWoman");
                                        }
                                    }
                                }
                                bool flag312 = this.weapon == 4;
                                if (flag312)
                                {
                                    bool flag313 = this.gender == 1;
                                    if (flag313)
                                    {
                                        bool flag314 = this.clothint == 0;
                                        if (flag314)
                                        {
                                            this.anim.Play("shotgunfire");
                                        }
                                        bool flag315 = this.clothint == 1;
                                        if (flag315)
                                        {
                                            this.anim.Play("ShotgunWarm");
                                        }
                                        bool flag316 = this.clothint == 2;
                                        if (flag316)
                                        {
                                            this.anim.Play("ShotgunIron");
                                        }
                                        bool flag317 = this.clothint == 3;
                                        if (flag317)
                                        {
                                            this.anim.Play("ShotgunBronze");
                                        }
                                        bool flag318 = this.clothint == 4;
                                        if (flag318)
                                        {
                                            this.anim.Play("ShotgunDwarf");
                                        }
                                        bool flag319 = this.clothint == 5;
                                        if (flag319)
                                        {
                                            this.anim.Play("ShotgunLeather");
                                        }
                                    }
                                    else
                                    {
                                        bool flag320 = this.clothint == 0;
                                        if (flag320)
                                        {
                                            this.anim.Play("SoldierShootingWoman");
                                        }
                                        bool flag321 = this.clothint == 1;
                                        if (flag321)
                                        {
                                            this.anim.Play("ShotgunWarmWoman");
                                        }
                                        bool flag322 = this.clothint == 2;
                                        if (flag322)
                                        {
                                            this.anim.Play("ShotgunIronWoman");
                                        }
                                        bool flag323 = this.clothint == 3;
                                        if (flag323)
                                        {
                                            this.anim.Play("ShotgunBronzeWoman");
                                        }
                                        bool flag324 = this.clothint == 4;
                                        if (flag324)
                                        {
                                            this.anim.Play("ShotgunDwarfWoman");
                                        }
                                        bool flag325 = this.clothint == 5;
                                        if (flag325)
                                        {
                                            this.anim.Play("ShotgunLeatherWoman");
                                        }
                                    }
                                }
                                bool flag326 = this.weapon == 5;
                                if (flag326)
                                {
                                    bool flag327 = this.gender == 1;
                                    if (flag327)
                                    {
                                        bool flag328 = this.clothint == 0;
                                        if (flag328)
                                        {
                                            this.anim.Play("Tomahawk");
                                        }
                                        bool flag329 = this.clothint == 1;
                                        if (flag329)
                                        {
                                            this.anim.Play("TomahawkWarm");
                                        }
                                        bool flag330 = this.clothint == 2;
                                        if (flag330)
                                        {
                                            this.anim.Play("TomahawkIron");
                                        }
                                        bool flag331 = this.clothint == 3;
                                        if (flag331)
                                        {
                                            this.anim.Play("TomahawkBronze");
                                        }
                                        bool flag332 = this.clothint == 4;
                                        if (flag332)
                                        {
                                            this.anim.Play("TomahawkDwarf");
                                        }
                                        bool flag333 = this.clothint == 5;
                                        if (flag333)
                                        {
                                            this.anim.Play("TomahawkLeather");
                                        }
                                    }
                                    else
                                    {
                                        bool flag334 = this.clothint == 0;
                                        if (flag334)
                                        {
                                            this.anim.Play("TomahawkWoman");
                                        }
                                        bool flag335 = this.clothint == 1;
                                        if (flag335)
                                        {
                                            this.anim.Play("TomahawkWarmWoman");
                                        }
                                        bool flag336 = this.clothint == 2;
                                        if (flag336)
                                        {
                                            this.anim.Play("TomahawkIronWoman");
                                        }
                                        bool flag337 = this.clothint == 3;
                                        if (flag337)
                                        {
                                            this.anim.Play("TomahawkBronzeWoman");
                                        }
                                        bool flag338 = this.clothint == 4;
                                        if (flag338)
                                        {
                                            this.anim.Play("TomahawkDwarfWoman");
                                        }
                                        bool flag339 = this.clothint == 5;
                                        if (flag339)
                                        {
                                            this.anim.Play("TomahawkLeatherWoman");
                                        }
                                    }
                                }
                                bool flag340 = this.weapon == 6;
                                if (flag340)
                                {
                                    bool flag341 = this.gender == 1;
                                    if (flag341)
                                    {
                                        bool flag342 = this.clothint == 0;
                                        if (flag342)
                                        {
                                            this.anim.Play("DiskShot");
                                        }
                                        bool flag343 = this.clothint == 1;
                                        if (flag343)
                                        {
                                            this.anim.Play("DiskShotWarm");
                                        }
                                        bool flag344 = this.clothint == 2;
                                        if (flag344)
                                        {
                                            this.anim.Play("DiskShotIron");
                                        }
                                        bool flag345 = this.clothint == 3;
                                        if (flag345)
                                        {
                                            this.anim.Play("DiskShotBronze");
                                        }
                                        bool flag346 = this.clothint == 4;
                                        if (flag346)
                                        {
                                            this.anim.Play("DiskShotDwarf");
                                        }
                                        bool flag347 = this.clothint == 5;
                                        if (flag347)
                                        {
                                            this.anim.Play("DiskShotLeather");
                                        }
                                    }
                                    else
                                    {
                                        bool flag348 = this.clothint == 0;
                                        if (flag348)
                                        {
                                            this.anim.Play("DiskShotWoman");
                                        }
                                        bool flag349 = this.clothint == 1;
                                        if (flag349)
                                        {
                                            this.anim.Play("DiskShotWarmWoman");
                                        }
                                        bool flag350 = this.clothint == 2;
                                        if (flag350)
                                        {
                                            this.anim.Play("DiskShotIronWoman");
                                        }
                                        bool flag351 = this.clothint == 3;
                                        if (flag351)
                                        {
                                            this.anim.Play("DiskShotBronzeWoman");
                                        }
                                        bool flag352 = this.clothint == 4;
                                        if (flag352)
                                        {
                                            this.anim.Play("DiskShotDwarfWoman");
                                        }
                                        bool flag353 = this.clothint == 5;
                                        if (flag353)
                                        {
                                            this.anim.Play("DiskShotLeatherWoman");
                                        }
                                    }
                                }
                                bool flag354 = this.weapon == 7;
                                if (flag354)
                                {
                                    bool flag355 = this.gender == 1;
                                    if (flag355)
                                    {
                                        bool flag356 = this.clothint == 0;
                                        if (flag356)
                                        {
                                            this.anim.Play("Kluchman");
                                        }
                                        bool flag357 = this.clothint == 1;
                                        if (flag357)
                                        {
                                            this.anim.Play("KluchmanWarm");
                                        }
                                        bool flag358 = this.clothint == 2;
                                        if (flag358)
                                        {
                                            this.anim.Play("KluchmanIron");
                                        }
                                        bool flag359 = this.clothint == 3;
                                        if (flag359)
                                        {
                                            this.anim.Play("KluchmanBronze");
                                        }
                                        bool flag360 = this.clothint == 4;
                                        if (flag360)
                                        {
                                            this.anim.Play("KluchmanDwarf");
                                        }
                                        bool flag361 = this.clothint == 5;
                                        if (flag361)
                                        {
                                            this.anim.Play("KluchmanLeather");
                                        }
                                    }
                                    else
                                    {
                                        bool flag362 = this.clothint == 0;
                                        if (flag362)
                                        {
                                            this.anim.Play("Kluchwoman");
                                        }
                                        bool flag363 = this.clothint == 1;
                                        if (flag363)
                                        {
                                            this.anim.Play("KluchmanWarmWoman");
                                        }
                                        bool flag364 = this.clothint == 2;
                                        if (flag364)
                                        {
                                            this.anim.Play("KluchmanIronWoman");
                                        }
                                        bool flag365 = this.clothint == 3;
                                        if (flag365)
                                        {
                                            this.anim.Play("KluchmanBronzeWoman");
                                        }
                                        bool flag366 = this.clothint == 4;
                                        if (flag366)
                                        {
                                            this.anim.Play("KluchmanDwarfWoman");
                                        }
                                        bool flag367 = this.clothint == 5;
                                        if (flag367)
                                        {
                                            this.anim.Play("KluchmanLeatherWoman");
                                        }
                                    }
                                }
                                bool flag368 = this.weapon == 8;
                                if (flag368)
                                {
                                    bool flag369 = this.gender == 1;
                                    if (flag369)
                                    {
                                        bool flag370 = this.clothint == 0;
                                        if (flag370)
                                        {
                                            this.anim.Play("Nordaxeman");
                                        }
                                        bool flag371 = this.clothint == 1;
                                        if (flag371)
                                        {
                                            this.anim.Play("NordaxeWarm");
                                        }
                                        bool flag372 = this.clothint == 2;
                                        if (flag372)
                                        {
                                            this.anim.Play("NordaxeIron");
                                        }
                                        bool flag373 = this.clothint == 3;
                                        if (flag373)
                                        {
                                            this.anim.Play("NordaxeBronze");
                                        }
                                        bool flag374 = this.clothint == 4;
                                        if (flag374)
                                        {
                                            this.anim.Play("NordaxeDwarf");
                                        }
                                        bool flag375 = this.clothint == 5;
                                        if (flag375)
                                        {
                                            this.anim.Play("NordaxeLeather");
                                        }
                                    }
                                    else
                                    {
                                        bool flag376 = this.clothint == 0;
                                        if (flag376)
                                        {
                                            this.anim.Play("Nordaxewoman");
                                        }
                                        bool flag377 = this.clothint == 1;
                                        if (flag377)
                                        {
                                            this.anim.Play("NordaxeWarmWoman");
                                        }
                                        bool flag378 = this.clothint == 2;
                                        if (flag378)
                                        {
                                            this.anim.Play("NordaxeIronWoman");
                                        }
                                        bool flag379 = this.clothint == 3;
                                        if (flag379)
                                        {
                                            this.anim.Play("NordaxeBronzeWoman");
                                        }
                                        bool flag380 = this.clothint == 4;
                                        if (flag380)
                                        {
                                            this.anim.Play("NordaxeDwarfWoman");
                                        }
                                        bool flag381 = this.clothint == 5;
                                        if (flag381)
                                        {
                                            this.anim.Play("NordaxeLeatherWoman");
                                        }
                                    }
                                }
                            }
                            bool flag382 = this.wand == 1;
                            if (flag382)
                            {
                                bool flag383 = this.gender == 1;
                                if (flag383)
                                {
                                    bool flag384 = this.clothint == 0;
                                    if (flag384)
                                    {
                                        this.anim.Play("WandRubySoldier");
                                    }
                                    bool flag385 = this.clothint == 1;
                                    if (flag385)
                                    {
                                        this.anim.Play("WandRubywarm");
                                    }
                                    bool flag386 = this.clothint == 2;
                                    if (flag386)
                                    {
                                        this.anim.Play("WandRubyiron");
                                    }
                                    bool flag387 = this.clothint == 3;
                                    if (flag387)
                                    {
                                        this.anim.Play("WandRubybronze");
                                    }
                                    bool flag388 = this.clothint == 4;
                                    if (flag388)
                                    {
                                        this.anim.Play("WandRubydwarf");
                                    }
                                    bool flag389 = this.clothint == 5;
                                    if (flag389)
                                    {
                                        this.anim.Play("WandRubyleather");
                                    }
                                }
                                else
                                {
                                    bool flag390 = this.clothint == 0;
                                    if (flag390)
                                    {
                                        this.anim.Play("WandRubySoldierWoman");
                                    }
                                    bool flag391 = this.clothint == 1;
                                    if (flag391)
                                    {
                                        this.anim.Play("WandRubywarmwoman");
                                    }
                                    bool flag392 = this.clothint == 2;
                                    if (flag392)
                                    {
                                        this.anim.Play("WandRubyironwoman");
                                    }
                                    bool flag393 = this.clothint == 3;
                                    if (flag393)
                                    {
                                        this.anim.Play("WandRubybronzewoman");
                                    }
                                    bool flag394 = this.clothint == 4;
                                    if (flag394)
                                    {
                                        this.anim.Play("WandRubydwarfwoman");
                                    }
                                    bool flag395 = this.clothint == 5;
                                    if (flag395)
                                    {
                                        this.anim.Play("WandRubyleatherwoman");
                                    }
                                }
                            }
                            bool flag396 = this.wand == 2;
                            if (flag396)
                            {
                                bool flag397 = this.gender == 1;
                                if (flag397)
                                {
                                    bool flag398 = this.clothint == 0;
                                    if (flag398)
                                    {
                                        this.anim.Play("WandIceSoldier");
                                    }
                                    bool flag399 = this.clothint == 1;
                                    if (flag399)
                                    {
                                        this.anim.Play("Wandicewarm");
                                    }
                                    bool flag400 = this.clothint == 2;
                                    if (flag400)
                                    {
                                        this.anim.Play("Wandiceiron");
                                    }
                                    bool flag401 = this.clothint == 3;
                                    if (flag401)
                                    {
                                        this.anim.Play("WandiceBronze");
                                    }
                                    bool flag402 = this.clothint == 4;
                                    if (flag402)
                                    {
                                        this.anim.Play("Wandicedwarf");
                                    }
                                    bool flag403 = this.clothint == 5;
                                    if (flag403)
                                    {
                                        this.anim.Play("Wandicelather");
                                    }
                                }
                                else
                                {
                                    bool flag404 = this.clothint == 0;
                                    if (flag404)
                                    {
                                        this.anim.Play("WandIceSoldierWoman");
                                    }
                                    bool flag405 = this.clothint == 1;
                                    if (flag405)
                                    {
                                        this.anim.Play("Wandicewarmwoman");
                                    }
                                    bool flag406 = this.clothint == 2;
                                    if (flag406)
                                    {
                                        this.anim.Play("Wandiceironwoman");
                                    }
                                    bool flag407 = this.clothint == 3;
                                    if (flag407)
                                    {
                                        this.anim.Play("Wandicebronzewoman");
                                    }
                                    bool flag408 = this.clothint == 4;
                                    if (flag408)
                                    {
                                        this.anim.Play("Wandicedwarfwoman");
                                    }
                                    bool flag409 = this.clothint == 5;
                                    if (flag409)
                                    {
                                        this.anim.Play("Wandiceileatherwoman");
                                    }
                                }
                            }
                            bool flag410 = this.wand == 4;
                            if (flag410)
                            {
                                bool flag411 = this.gender == 1;
                                if (flag411)
                                {
                                    bool flag412 = this.clothint == 0;
                                    if (flag412)
                                    {
                                        this.anim.Play("WandTopazSoldier");
                                    }
                                    bool flag413 = this.clothint == 1;
                                    if (flag413)
                                    {
                                        this.anim.Play("WandTopazwarm");
                                    }
                                    bool flag414 = this.clothint == 2;
                                    if (flag414)
                                    {
                                        this.anim.Play("WandTopaziron");
                                    }
                                    bool flag415 = this.clothint == 3;
                                    if (flag415)
                                    {
                                        this.anim.Play("WandTopazbronze");
                                    }
                                    bool flag416 = this.clothint == 4;
                                    if (flag416)
                                    {
                                        this.anim.Play("WandTopazdwarf");
                                    }
                                    bool flag417 = this.clothint == 5;
                                    if (flag417)
                                    {
                                        this.anim.Play("WandTopazleather");
                                    }
                                }
                                else
                                {
                                    bool flag418 = this.clothint == 0;
                                    if (flag418)
                                    {
                                        this.anim.Play("WandTopazSoldierWoman");
                                    }
                                    bool flag419 = this.clothint == 1;
                                    if (flag419)
                                    {
                                        this.anim.Play("WandTopazwarmwoman");
                                    }
                                    bool flag420 = this.clothint == 2;
                                    if (flag420)
                                    {
                                        this.anim.Play("WandTopazironwoman");
                                    }
                                    bool flag421 = this.clothint == 3;
                                    if (flag421)
                                    {
                                        this.anim.Play("WandTopazbronzewoman");
                                    }
                                    bool flag422 = this.clothint == 4;
                                    if (flag422)
                                    {
                                        this.anim.Play("WandTopazdwarfwoman");
                                    }
                                    bool flag423 = this.clothint == 5;
                                    if (flag423)
                                    {
                                        this.anim.Play("WandTopazleatherwoman");
                                    }
                                }
                            }
                            // Strike. Nothing in this method decreases attackspeed, so the
                            // countdown is expected elsewhere.
                            bool flag424 = this.attackspeed <= 0f;
                            if (flag424)
                            {
                                bool flag425 = !this.catapult;
                                if (flag425)
                                {
                                    // Melee weapons show a damage number and blood at once. Bow
                                    // (3), gun (4), disk (6) and wands rely on their projectile.
                                    bool flag426 = this.weapon != 3 && this.weapon != 4 && this.weapon != 6 && this.wand == 0;
                                    if (flag426)
                                    {
                                        UnityEngine.Object.Instantiate<GameObject>(this.blood, new Vector2(this.near.transform.position.x, -2.052f), base.transform.rotation);
                                        ComboText.FontSize = Mathf.FloorToInt(Perc(3.7f));
                                        ComboText.FontColor = DNS.hitcolor;
                                        bool flag427 = this.near.GetComponent<BuildingScript>() != null;
                                        if (flag427)
                                        {
                                            // Buildings show half damage, matching the building hp
                                            // loss below.
                                            ComboText.AddEntry(this.damage / 2, new Vector2(Camera.main.WorldToScreenPoint(this.near.transform.position).x, (float)this.screenPos.y - Perc(22f)));
                                        }
                                        else
                                        {
                                            ComboText.AddEntry(this.damage, new Vector2(Camera.main.WorldToScreenPoint(this.near.transform.position).x, (float)this.screenPos.y - Perc(22f)));
                                        }
                                    }
                                    // Fist hits apply to whichever enemy scripts the target
                                    // carries. Several can apply to one object.
                                    bool flag428 = this.weapon == 0 && this.wand == 0;
                                    if (flag428)
                                    {
                                        this.thissource.PlayOneShot(this.fistsound);
                                        bool flag429 = this.near.GetComponent<OrcScript>() != null;
                                        if (flag429)
                                        {
                                            // Perk rule: perk 12 or food type 4 deals damage - 5,
                                            // and perk 11 deals damage + 5. With food type 4 and
                                            // no perk both the normal and the reduced call run, so
                                            // two hits land.
                                            bool flag430 = this.perk != 11 && this.perk != 12;
                                            if (flag430)
                                            {
                                                this.near.GetComponent<OrcScript>().Damage(this.damage);
                                            }
                                            bool flag431 = this.perk == 12 || DNS.foodtype == 4;
                                            if (flag431)
                                            {
                                                this.near.GetComponent<OrcScript>().Damage(this.damage - 5);
                                            }
                                            bool flag432 = this.perk == 11;
                                            if (flag432)
                                            {
                                                this.near.GetComponent<OrcScript>().Damage(this.damage + 5);
                                            }
                                            bool flag433 = this.weapon == 2 || this.weapon == 5 || this.weapon == 8;
                                            if (flag433)
                                            {
                                                bool flag434 = Random.Range(1, 10) == 1 && this.near.GetComponent<OrcScript>().type != 1;
                                                if (flag434)
                                                {
                                                    this.near.GetComponent<OrcScript>().bloodb = true;
                                                }
                                            }
                                            bool flag435 = this.vampirizm && this.hp < this.maxhp;
                                            if (flag435)
                                            {
                                                // Vampirism heals 10% of damage. Example: damage 20
                                                // gives +2 hp, which may pass maxhp until the clamp
                                                // next frame.
                                                this.hp += (float)this.damage * 0.1f;
                                            }
                                        }
                                        bool flag436 = this.near.GetComponent<BuildingScript>() != null;
                                        if (flag436)
                                        {
                                            // A building loses a random 1 to (damage / 2 - 1).
                                            // Example: damage 20 gives 1 to 9. At damage below 4,
                                            // both bounds equal 1, so the loss is always 1.
                                            this.near.GetComponent<BuildingScript>().hp -= (float)Random.Range(1, this.damage / 2);
                                        }
                                        bool flag437 = this.near.GetComponent<NordScript>() != null;
                                        if (flag437)
                                        {
                                            bool flag438 = this.perk != 11 && this.perk != 12;
                                            if (flag438)
                                            {
                                                this.near.GetComponent<NordScript>().Damage(this.damage);
                                            }
                                            bool flag439 = this.perk == 12 || DNS.foodtype == 4;
                                            if (flag439)
                                            {
                                                this.near.GetComponent<NordScript>().Damage(this.damage - 5);
                                            }
                                            bool flag440 = this.perk == 11;
                                            if (flag440)
                                            {
                                                this.near.GetComponent<NordScript>().Damage(this.damage + 5);
                                            }
                                        }
                                        bool flag441 = this.near.GetComponent<TravelerScript>() != null;
                                        if (flag441)
                                        {
                                            bool flag442 = this.perk != 11 && this.perk != 12;
                                            if (flag442)
                                            {
                                                this.near.GetComponent<TravelerScript>().Damage(this.damage);
                                            }
                                            bool flag443 = this.perk == 12 || DNS.foodtype == 4;
                                            if (flag443)
                                            {
                                                this.near.GetComponent<TravelerScript>().Damage(this.damage - 5);
                                            }
                                            bool flag444 = this.perk == 11;
                                            if (flag444)
                                            {
                                                this.near.GetComponent<TravelerScript>().Damage(this.damage + 5);
                                            }
                                        }
                                        bool flag445 = this.near.GetComponent<NecrScript>() != null;
                                        if (flag445)
                                        {
                                            bool flag446 = this.perk != 11 && this.perk != 12;
                                            if (flag446)
                                            {
                                                this.near.GetComponent<NecrScript>().Damage(this.damage);
                                            }
                                            bool flag447 = this.perk == 12 || DNS.foodtype == 4;
                                            if (flag447)
                                            {
                                                this.near.GetComponent<NecrScript>().Damage(this.damage - 5);
                                            }
                                            bool flag448 = this.perk == 11;
                                            if (flag448)
                                            {
                                                this.near.GetComponent<NecrScript>().Damage(this.damage + 5);
                                            }
                                        }
                                        bool flag449 = this.near.GetComponent<BanditScript>() != null;
                                        if (flag449)
                                        {
                                            bool flag450 = this.perk != 11 && this.perk != 12;
                                            if (flag450)
                                            {
                                                this.near.GetComponent<BanditScript>().Damage(this.damage);
                                            }
                                            bool flag451 = this.perk == 12 || DNS.foodtype == 4;
                                            if (flag451)
                                            {
                                                this.near.GetComponent<BanditScript>().Damage(this.damage - 5);
                                            }
                                            bool flag452 = this.perk == 11;
                                            if (flag452)
                                            {
                                                this.near.GetComponent<BanditScript>().Damage(this.damage + 5);
                                            }
                                            bool flag453 = this.weapon == 2 || this.weapon == 5 || this.weapon == 8;
                                            if (flag453)
                                            {
                                                bool flag454 = Random.Range(1, 10) == 1;
                                                if (flag454)
                                                {
                                                    this.near.GetComponent<BanditScript>().bloodb = true;
                                                }
                                            }
                                        }
                                        bool flag455 = this.near.GetComponent<DesertScript>() != null;
                                        if (flag455)
                                        {
                                            bool flag456 = this.perk != 11 && this.perk != 12;
                                            if (flag456)
                                            {
                                                this.near.GetComponent<DesertScript>().Damage(this.damage);
                                            }
                                            bool flag457 = this.perk == 12 || DNS.foodtype == 4;
                                            if (flag457)
                                            {
                                                this.near.GetComponent<DesertScript>().Damage(this.damage - 5);
                                            }
                                            bool flag458 = this.perk == 11;
                                            if (flag458)
                                            {
                                                this.near.GetComponent<DesertScript>().Damage(this.damage + 5);
                                            }
                                            bool flag459 = this.weapon == 2 || this.weapon == 5 || this.weapon == 8;
                                            if (flag459)
                                            {
                                                bool flag460 = Random.Range(1, 10) == 1;
                                                if (flag460)
                                                {
                                                    this.near.GetComponent<DesertScript>().bloodb = true;
                                                }
                                            }
                                        }
                                        bool flag461 = this.near.GetComponent<AborigenScript>() != null;
                                        if (flag461)
                                        {
                                            bool flag462 = this.perk != 11 && this.perk != 12;
                                            if (flag462)
                                            {
                                                this.near.GetComponent<AborigenScript>().Damage(this.damage);
                                            }
                                            bool flag463 = this.perk == 12 || DNS.foodtype == 4;
                                            if (flag463)
                                            {
                                                this.near.GetComponent<AborigenScript>().Damage(this.damage - 5);
                                            }
                                            bool flag464 = this.perk == 11;
                                            if (flag464)
                                            {
                                                this.near.GetComponent<AborigenScript>().Damage(this.damage + 5);
                                            }
                                            bool flag465 = this.weapon == 2 || this.weapon == 5 || this.weapon == 8;
                                            if (flag465)
                                            {
                                                bool flag466 = Random.Range(1, 10) == 1 && this.near.GetComponent<AborigenScript>().specialization != 4;
                                                if (flag466)
                                                {
                                                    this.near.GetComponent<AborigenScript>().bloodb = true;
                                                }
                                            }
                                        }
                                        bool flag467 = this.near.GetComponent<AnimalScript>() != null;
                                        if (flag467)
                                        {
                                            bool flag468 = this.perk != 11 && this.perk != 12;
                                            if (flag468)
                                            {
                                                this.near.GetComponent<AnimalScript>().Damage(this.damage);
                                            }
                                            bool flag469 = this.perk == 12 || DNS.foodtype == 4;
                                            if (flag469)
                                            {
                                                this.near.GetComponent<AnimalScript>().Damage(this.damage - 5);
                                            }
                                            bool flag470 = this.perk == 11;
                                            if (flag470)
                                            {
                                                this.near.GetComponent<AnimalScript>().Damage(this.damage + 5);
                                            }
                                            // An animal that is hit turns to fight this soldier.
                                            bool flag471 = !this.near.GetComponent<AnimalScript>().fight;
                                            if (flag471)
                                            {
                                                this.near.GetComponent<AnimalScript>().fight = true;
                                            }
                                            this.near.GetComponent<AnimalScript>().near = base.gameObject;
                                        }
                                        // Cobolds named portal are buildings, so they skip
                                        // CoboldScript damage and take building hp loss instead.
                                        bool flag472 = this.near.GetComponent<CoboldScript>() != null && this.near.name != "portal";
                                        if (flag472)
                                        {
                                            bool flag473 = this.near.name != "portal(Clone)";
                                            if (flag473)
                                            {
                                                this.near.GetComponent<CoboldScript>().Damage(this.damage);
                                            }
                                        }
                                        bool flag474 = ((this.near.tag == "cobold" || this.near.tag == "minecobold") && this.near.name == "portal") || (this.near.tag == "cobold" && this.near.name == "portal(Clone)");
                                        if (flag474)
                                        {
                                            this.near.GetComponent<BuildingScript>().hp -= (float)Random.Range(1, this.damage / 2);
                                        }
                                    }
                                    // Club, sword, tomahawk and key weapons hit like fists but
                                    // with the blade sound and without the bleed roll.
                                    bool flag475 = this.weapon == 1 || this.weapon == 2 || this.weapon == 5 || this.weapon == 7;
                                    if (flag475)
                                    {
                                        this.thissource.PlayOneShot(this.swordsound);
                                        bool flag476 = this.near.GetComponent<OrcScript>() != null;
                                        if (flag476)
                                        {
                                            bool flag477 = this.perk != 12 && this.perk != 11;
                                            if (flag477)
                                            {
                                                this.near.GetComponent<OrcScript>().Damage(this.damage);
                                            }
                                            bool flag478 = this.perk == 12 || DNS.foodtype == 4;
                                            if (flag478)
                                            {
                                                this.near.GetComponent<OrcScript>().Damage(this.damage - 5);
                                            }
                                            bool flag479 = this.perk == 11;
                                            if (flag479)
                                            {
                                                this.near.GetComponent<OrcScript>().Damage(this.damage + 5);
                                            }
                                            bool flag480 = this.vampirizm && this.hp < this.maxhp;
                                            if (flag480)
                                            {
                                                this.hp += (float)this.damage * 0.1f;
                                            }
                                        }
                                        bool flag481 = this.near.GetComponent<BuildingScript>() != null;
                                        if (flag481)
                                        {
                                            this.near.GetComponent<BuildingScript>().hp -= (float)Random.Range(1, this.damage / 2);
                                        }
                                        bool flag482 = this.near.GetComponent<NordScript>() != null;
                                        if (flag482)
                                        {
                                            bool flag483 = this.perk != 12 && this.perk != 11;
                                            if (flag483)
                                            {
                                                this.near.GetComponent<NordScript>().Damage(this.damage);
                                            }
                                            bool flag484 = this.perk == 12 || DNS.foodtype == 4;
                                            if (flag484)
                                            {
                                                this.near.GetComponent<NordScript>().Damage(this.damage - 5);
                                            }
                                            bool flag485 = this.perk == 11;
                                            if (flag485)
                                            {
                                                this.near.GetComponent<NordScript>().Damage(this.damage + 5);
                                            }
                                        }
                                        bool flag486 = this.near.GetComponent<NecrScript>() != null;
                                        if (flag486)
                                        {
                                            bool flag487 = this.perk != 11 && this.perk != 12;
                                            if (flag487)
                                            {
                                                this.near.GetComponent<NecrScript>().Damage(this.damage);
                                            }
                                            bool flag488 = this.perk == 12 || DNS.foodtype == 4;
                                            if (flag488)
                                            {
                                                this.near.GetComponent<NecrScript>().Damage(this.damage - 5);
                                            }
                                            bool flag489 = this.perk == 11;
                                            if (flag489)
                                            {
                                                this.near.GetComponent<NecrScript>().Damage(this.damage + 5);
                                            }
                                        }
                                        bool flag490 = this.near.GetComponent<BanditScript>() != null;
                                        if (flag490)
                                        {
                                            bool flag491 = this.perk != 11 && this.perk != 12;
                                            if (flag491)
                                            {
                                                this.near.GetComponent<BanditScript>().Damage(this.damage);
                                            }
                                            bool flag492 = this.perk == 12 || DNS.foodtype == 4;
                                            if (flag492)
                                            {
                                                this.near.GetComponent<BanditScript>().Damage(this.damage - 5);
                                            }
                                            bool flag493 = this.perk == 11;
                                            if (flag493)
                                            {
                                                this.near.GetComponent<BanditScript>().Damage(this.damage + 5);
                                            }
                                        }
                                        bool flag494 = this.near.GetComponent<DesertScript>() != null;
                                        if (flag494)
                                        {
                                            bool flag495 = this.perk != 12 && this.perk != 11;
                                            if (flag495)
                                            {
                                                this.near.GetComponent<DesertScript>().Damage(this.damage);
                                            }
                                            bool flag496 = this.perk == 12 || DNS.foodtype == 4;
                                            if (flag496)
                                            {
                                                this.near.GetComponent<DesertScript>().Damage(this.damage - 5);
                                            }
                                            bool flag497 = this.perk == 11;
                                            if (flag497)
                                            {
                                                this.near.GetComponent<DesertScript>().Damage(this.damage + 5);
                                            }
                                        }
                                        bool flag498 = this.near.GetComponent<AborigenScript>() != null;
                                        if (flag498)
                                        {
                                            bool flag499 = this.perk != 12 && this.perk != 11;
                                            if (flag499)
                                            {
                                                this.near.GetComponent<AborigenScript>().Damage(this.damage);
                                            }
                                            bool flag500 = this.perk == 12 || DNS.foodtype == 4;
                                            if (flag500)
                                            {
                                                this.near.GetComponent<AborigenScript>().Damage(this.damage - 5);
                                            }
                                            bool flag501 = this.perk == 11;
                                            if (flag501)
                                            {
                                                this.near.GetComponent<AborigenScript>().Damage(this.damage + 5);
                                            }
                                        }
                                        bool flag502 = this.near.GetComponent<CoboldScript>() != null;
                                        if (flag502)
                                        {
                                            bool flag503 = this.perk != 12 && this.perk != 11;
                                            if (flag503)
                                            {
                                                this.near.GetComponent<CoboldScript>().Damage(this.damage);
                                            }
                                            bool flag504 = this.perk == 12 || DNS.foodtype == 4;
                                            if (flag504)
                                            {
                                                this.near.GetComponent<CoboldScript>().Damage(this.damage - 5);
                                            }
                                            bool flag505 = this.perk == 11;
                                            if (flag505)
                                            {
                                                this.near.GetComponent<CoboldScript>().Damage(this.damage + 5);
                                            }
                                        }
                                        bool flag506 = this.near.GetComponent<AnimalScript>() != null;
                                        if (flag506)
                                        {
                                            bool flag507 = this.perk != 11 && this.perk != 12;
                                            if (flag507)
                                            {
                                                this.near.GetComponent<AnimalScript>().Damage(this.damage);
                                            }
                                            bool flag508 = this.perk == 12 || DNS.foodtype == 4;
                                            if (flag508)
                                            {
                                                this.near.GetComponent<AnimalScript>().Damage(this.damage - 5);
                                            }
                                            bool flag509 = this.perk == 11;
                                            if (flag509)
                                            {
                                                this.near.GetComponent<AnimalScript>().Damage(this.damage + 5);
                                            }
                                            bool flag510 = !this.near.GetComponent<AnimalScript>().fight;
                                            if (flag510)
                                            {
                                                this.near.GetComponent<AnimalScript>().fight = true;
                                            }
                                            this.near.GetComponent<AnimalScript>().near = base.gameObject;
                                            // Cooldown reset, applied in order so the last match
                                            // wins: normal is max, mask is 0.75 × max, rage is max
                                            // / 2, and rage overrides mask. Example: max 40 gives
                                            // 40, 30 or 20.
                                            bool flag511 = !this.rage;
                                            if (flag511)
                                            {
                                                this.attackspeed = this.maxattackspeed;
                                            }
                                            bool flag512 = this.mask;
                                            if (flag512)
                                            {
                                                this.attackspeed = this.maxattackspeed * 0.75f;
                                            }
                                            bool flag513 = this.rage;
                                            if (flag513)
                                            {
                                                this.attackspeed = this.maxattackspeed / 2f;
                                            }
                                        }
                                    }
                                    // The bow spawns an arrow. ArrowScript receives the shooter
                                    // and target and applies the hit.
                                    bool flag514 = this.weapon == 3;
                                    if (flag514)
                                    {
                                        GameObject gameObject46 = UnityEngine.Object.Instantiate<GameObject>(this.arrow, base.transform.position, base.transform.rotation);
                                        this.thissource.PlayOneShot(this.arrowsound);
                                        gameObject46.GetComponent<ArrowScript>().parent = base.gameObject;
                                        gameObject46.GetComponent<ArrowScript>().aim = this.near;
                                        bool flag515 = !this.rage;
                                        if (flag515)
                                        {
                                            this.attackspeed = this.maxattackspeed;
                                        }
                                        bool flag516 = this.mask;
                                        if (flag516)
                                        {
                                            this.attackspeed = this.maxattackspeed * 0.75f;
                                        }
                                        bool flag517 = this.rage;
                                        if (flag517)
                                        {
                                            this.attackspeed = this.maxattackspeed / 2f;
                                        }
                                    }
                                    bool flag518 = this.weapon == 4;
                                    if (flag518)
                                    {
                                        this.thissource.PlayOneShot(this.shootsound);
                                        GameObject gameObject47 = UnityEngine.Object.Instantiate<GameObject>(this.bullet, base.transform.position, base.transform.rotation);
                                        gameObject47.GetComponent<ArrowScript>().parent = base.gameObject;
                                        gameObject47.GetComponent<ArrowScript>().aim = this.near;
                                    }
                                    bool flag519 = this.weapon == 5;
                                    if (flag519)
                                    {
                                        bool flag520 = !this.rage;
                                        if (flag520)
                                        {
                                            this.attackspeed = this.maxattackspeed;
                                        }
                                        bool flag521 = this.mask;
                                        if (flag521)
                                        {
                                            this.attackspeed = this.maxattackspeed * 0.75f;
                                        }
                                        bool flag522 = this.rage;
                                        if (flag522)
                                        {
                                            this.attackspeed = this.maxattackspeed / 2f;
                                        }
                                    }
                                    bool flag523 = this.weapon == 6;
                                    if (flag523)
                                    {
                                        // The disk spawns 0.2 units below centre.
                                        GameObject gameObject48 = UnityEngine.Object.Instantiate<GameObject>(this.disk, new Vector2(base.transform.position.x, base.transform.position.y - 0.2f), base.transform.rotation);
                                        gameObject48.GetComponent<ArrowScript>().parent = base.gameObject;
                                        gameObject48.GetComponent<ArrowScript>().aim = this.near;
                                        bool flag524 = !this.rage;
                                        if (flag524)
                                        {
                                            this.attackspeed = this.maxattackspeed + 15f;
                                        }
                                        bool flag525 = this.mask;
                                        if (flag525)
                                        {
                                            this.attackspeed = this.maxattackspeed * 0.775f;
                                        }
                                        bool flag526 = this.rage;
                                        if (flag526)
                                        {
                                            this.attackspeed = this.maxattackspeed / 2f + 15f;
                                        }
                                    }
                                    bool flag527 = this.weapon == 7;
                                    if (flag527)
                                    {
                                        bool flag528 = !this.rage;
                                        if (flag528)
                                        {
                                            this.attackspeed = this.maxattackspeed + 10f;
                                        }
                                        bool flag529 = this.mask;
                                        if (flag529)
                                        {
                                            this.attackspeed = this.maxattackspeed * 0.76f;
                                        }
                                        bool flag530 = this.rage;
                                        if (flag530)
                                        {
                                            this.attackspeed = this.maxattackspeed / 2f;
                                        }
                                    }
                                    bool flag531 = this.weapon == 8;
                                    if (flag531)
                                    {
                                        bool flag532 = !this.rage;
                                        if (flag532)
                                        {
                                            this.attackspeed = this.maxattackspeed + 10f;
                                        }
                                        bool flag533 = this.mask;
                                        if (flag533)
                                        {
                                            this.attackspeed = this.maxattackspeed * 0.76f;
                                        }
                                        bool flag534 = this.rage;
                                        if (flag534)
                                        {
                                            this.attackspeed = this.maxattackspeed / 2f;
                                        }
                                    }
                                    bool flag535 = this.wand == 1;
                                    if (flag535)
                                    {
                                        GameObject gameObject49 = UnityEngine.Object.Instantiate<GameObject>(this.fireball, base.transform.position, base.transform.rotation);
                                        gameObject49.GetComponent<ArrowScript>().parent = base.gameObject;
                                        gameObject49.GetComponent<ArrowScript>().aim = this.near;
                                        bool flag536 = !this.rage;
                                        if (flag536)
                                        {
                                            this.attackspeed = this.maxattackspeed;
                                        }
                                        bool flag537 = this.mask;
                                        if (flag537)
                                        {
                                            this.attackspeed = this.maxattackspeed * 0.75f;
                                        }
                                        bool flag538 = this.rage;
                                        if (flag538)
                                        {
                                            this.attackspeed = this.maxattackspeed / 2f;
                                        }
                                    }
                                    bool flag539 = this.wand == 2;
                                    if (flag539)
                                    {
                                        GameObject gameObject50 = UnityEngine.Object.Instantiate<GameObject>(this.iceball, base.transform.position, base.transform.rotation);
                                        gameObject50.GetComponent<ArrowScript>().parent = base.gameObject;
                                        gameObject50.GetComponent<ArrowScript>().aim = this.near;
                                        bool flag540 = !this.rage;
                                        if (flag540)
                                        {
                                            this.attackspeed = this.maxattackspeed;
                                        }
                                        bool flag541 = this.mask;
                                        if (flag541)
                                        {
                                            this.attackspeed = this.maxattackspeed * 0.75f;
                                        }
                                        bool flag542 = this.rage;
                                        if (flag542)
                                        {
                                            this.attackspeed = this.maxattackspeed / 2f;
                                        }
                                    }
                                    bool flag543 = this.wand == 4;
                                    if (flag543)
                                    {
                                        GameObject gameObject51 = UnityEngine.Object.Instantiate<GameObject>(this.darkball, base.transform.position, base.transform.rotation);
                                        gameObject51.GetComponent<ArrowScript>().parent = base.gameObject;
                                        gameObject51.GetComponent<ArrowScript>().aim = this.near;
                                        bool flag544 = !this.rage;
                                        if (flag544)
                                        {
                                            this.attackspeed = this.maxattackspeed;
                                        }
                                        bool flag545 = this.mask;
                                        if (flag545)
                                        {
                                            this.attackspeed = this.maxattackspeed * 0.75f;
                                        }
                                        bool flag546 = this.rage;
                                        if (flag546)
                                        {
                                            this.attackspeed = this.maxattackspeed / 2f;
                                        }
                                    }
                                    // This general reset follows every weapon branch, so each
                                    // weapon ends with the same cooldown rule.
                                    bool flag547 = !this.rage;
                                    if (flag547)
                                    {
                                        this.attackspeed = this.maxattackspeed;
                                    }
                                    bool flag548 = this.mask;
                                    if (flag548)
                                    {
                                        this.attackspeed = this.maxattackspeed * 0.75f;
                                    }
                                    bool flag549 = this.rage;
                                    if (flag549)
                                    {
                                        this.attackspeed = this.maxattackspeed / 2f;
                                    }
                                }
                                else
                                {
                                    // Catapult shot: the shell's speed field is given the
                                    // horizontal distance to the target. Example: 8 units away
                                    // sets 8.
                                    this.anim.Play("CatapultShot");
                                    this.thissource.PlayOneShot(this.shootsound);
                                    GameObject gameObject52 = UnityEngine.Object.Instantiate<GameObject>(this.shell, base.transform.position, base.transform.rotation);
                                    gameObject52.GetComponent<ShellScript>().speed = Mathf.Abs(base.transform.position.x - this.near.transform.position.x);
                                    this.attackspeed = this.maxattackspeed;
                                }
                                bool flag550 = !this.rage;
                                if (flag550)
                                {
                                    this.attackspeed = this.maxattackspeed;
                                }
                                bool flag551 = this.mask;
                                if (flag551)
                                {
                                    this.attackspeed = this.maxattackspeed * 0.75f;
                                }
                                bool flag552 = this.rage;
                                if (flag552)
                                {
                                    this.attackspeed = this.maxattackspeed / 2f;
                                }
                            }
                        }
                    }
                    // Any leftover non-positive cooldown is refilled, so a unit is never left
                    // ready with no delay.
                    bool flag553 = this.attackspeed <= 0f;
                    if (flag553)
                    {
                        bool flag554 = !this.rage;
                        if (flag554)
                        {
                            this.attackspeed = this.maxattackspeed;
                        }
                        bool flag555 = this.mask;
                        if (flag555)
                        {
                            this.attackspeed = this.maxattackspeed * 0.75f;
                        }
                        bool flag556 = this.rage;
                        if (flag556)
                        {
                            this.attackspeed = this.maxattackspeed / 2f;
                        }
                    }
                }
                // Kill handling, one block per enemy kind. Mode 1 keeps a dead target. A mining
                // soldier is handled in the cobold block.
                bool flag557 = this.near != null && this.near.GetComponent<OrcScript>() != null && this.near.GetComponent<OrcScript>().hp <= 0f && !this.mining && this.mode != 1;
                if (flag557)
                {
                    // Faith is granted only on the frame the death value equals 25 exactly, so
                    // other death timings give none.
                    bool flag558 = DNS.dark && this.near.GetComponent<OrcScript>().death == 25f && Random.Range(1, 2) == 1;
                    if (flag558)
                    {
                        DNS.faith++;
                    }
                    this.near = null;
                    bool flag559 = this.closenemies.Count == 0;
                    if (flag559)
                    {
                        this.fight = false;
                        this.animate = false;
                        // With no enemy within 15, the soldier walks back to defpos.
                        this.walkpoint = this.defpos;
                        this.walk = true;
                    }
                }
                bool flag560 = this.near != null && this.near.GetComponent<OrcScript>() != null && this.near.GetComponent<OrcScript>().hp <= 0f && !this.mining;
                if (flag560)
                {
                    this.fightwalk = false;
                }
                bool flag561 = this.near != null;
                if (flag561)
                {
                    // Peace with the north (nordtrust 2) drops nord building targets. Every object
                    // with these tags must carry a BuildingScript.
                    bool flag562 = this.near.tag == "nordratusha" || this.near.tag == "nordtower" || this.near.tag == "nordhouse";
                    if (flag562)
                    {
                        bool flag563 = DNS.nordtrust == 2;
                        if (flag563)
                        {
                            this.near = null;
                        }
                        bool flag564 = this.near != null && this.near.GetComponent<BuildingScript>().hp <= 0f && !this.mining && this.mode != 1;
                        if (flag564)
                        {
                            this.near = null;
                            bool flag565 = this.closenemies.Count == 0;
                            if (flag565)
                            {
                                this.fight = false;
                                this.animate = false;
                                this.walkpoint = this.defpos;
                                this.walk = true;
                            }
                        }
                        bool flag566 = this.near != null && this.near.GetComponent<BuildingScript>() != null && this.near.GetComponent<BuildingScript>().hp <= 0f && !this.mining;
                        if (flag566)
                        {
                            this.fightwalk = false;
                            // Zero cooldown lets the next target be struck immediately.
                            this.attackspeed = 0f;
                        }
                    }
                }
                bool flag567 = this.near != null && this.near.tag == "nord" && !this.mining;
                if (flag567)
                {
                    bool flag568 = this.near.GetComponent<NordScript>().hp <= 0 && this.mode != 1;
                    if (flag568)
                    {
                        bool dark = DNS.dark;
                        if (dark)
                        {
                            DNS.faith++;
                        }
                        this.near = null;
                        bool flag569 = this.closenemies.Count == 0;
                        if (flag569)
                        {
                            this.fight = false;
                            this.animate = false;
                            this.walkpoint = this.defpos;
                            this.walk = true;
                        }
                    }
                    bool flag570 = this.near != null && this.near.GetComponent<NordScript>() != null && this.near.GetComponent<NordScript>().hp <= 0 && !this.mining;
                    if (flag570)
                    {
                        this.fightwalk = false;
                    }
                }
                bool flag571 = this.near != null && this.near.tag == "necromancer" && !this.mining;
                if (flag571)
                {
                    bool flag572 = this.near.GetComponent<NecrScript>().hp <= 0 && this.mode != 1;
                    if (flag572)
                    {
                        bool dark2 = DNS.dark;
                        if (dark2)
                        {
                            DNS.faith++;
                        }
                        this.near = null;
                        bool flag573 = this.closenemies.Count == 0;
                        if (flag573)
                        {
                            this.fight = false;
                            this.animate = false;
                            this.walkpoint = this.defpos;
                            this.walk = true;
                        }
                    }
                    bool flag574 = this.near != null && this.near.GetComponent<NecrScript>() != null && this.near.GetComponent<NecrScript>().hp <= 0 && !this.mining;
                    if (flag574)
                    {
                        this.fightwalk = false;
                    }
                }
                bool flag575 = this.near != null;
                if (flag575)
                {
                    bool flag576 = this.near.tag == "bandit" || this.near.tag == "banditboss";
                    if (flag576)
                    {
                        bool flag577 = !this.mining && this.mode != 1 && this.near.GetComponent<BanditScript>().hp <= 0;
                        if (flag577)
                        {
                            bool flag578 = DNS.dark && this.near.GetComponent<BanditScript>().dtimer == 38f;
                            if (flag578)
                            {
                                DNS.faith++;
                            }
                            this.near = null;
                            bool flag579 = this.closenemies.Count == 0;
                            if (flag579)
                            {
                                this.fight = false;
                                this.animate = false;
                                this.walkpoint = this.defpos;
                                this.walk = true;
                            }
                        }
                    }
                    bool flag580 = this.near != null && this.near.GetComponent<BanditScript>() != null && this.near.GetComponent<BanditScript>().hp <= 0 && !this.mining;
                    if (flag580)
                    {
                        this.fightwalk = false;
                    }
                }
                bool flag581 = this.near != null;
                if (flag581)
                {
                    bool flag582 = this.near.tag == "desertangry" && !this.mining && this.mode != 1 && this.near.GetComponent<DesertScript>().hp <= 0;
                    if (flag582)
                    {
                        bool flag583 = DNS.dark && this.near.GetComponent<DesertScript>().death == 60f;
                        if (flag583)
                        {
                            DNS.faith++;
                        }
                        this.near = null;
                        bool flag584 = this.closenemies.Count == 0;
                        if (flag584)
                        {
                            this.fight = false;
                            this.animate = false;
                            this.walkpoint = this.defpos;
                            this.walk = true;
                        }
                    }
                    bool flag585 = this.near != null && this.near.GetComponent<DesertScript>() != null && this.near.GetComponent<DesertScript>().hp <= 0 && !this.mining;
                    if (flag585)
                    {
                        this.fightwalk = false;
                    }
                }
                bool flag586 = this.near != null;
                if (flag586)
                {
                    bool flag587 = this.near.tag == "cobold" || this.near.tag == "minecobold";
                    if (flag587)
                    {
                        // In the mine, a dead cobold is replaced by a random enemy. With none
                        // left, the soldier is moved to mine depth y -13.2 and stops.
                        bool flag588 = this.mining && this.mode != 1;
                        if (flag588)
                        {
                            bool flag589 = this.near.name != "portal" && this.near.name != "portal(Clone)";
                            if (flag589)
                            {
                                bool flag590 = this.near.GetComponent<CoboldScript>().hp <= 0f;
                                if (flag590)
                                {
                                    bool flag591 = DNS.dark && this.near.GetComponent<CoboldScript>().death == 38f;
                                    if (flag591)
                                    {
                                        DNS.faith++;
                                    }
                                    bool flag592 = this.enemies.Count != 0 && this.enemies != null;
                                    if (flag592)
                                    {
                                        this.near = this.enemies[Random.Range(0, this.enemies.Count - 1)];
                                    }
                                    else
                                    {
                                        this.near = null;
                                    }
                                    bool flag593 = this.near == null;
                                    if (flag593)
                                    {
                                        bool flag594 = this.gender == 1;
                                        if (flag594)
                                        {
                                            this.transform.position = new Vector2(this.transform.position.x, -13.2f);
                                        }
                                        bool flag595 = this.gender == 0;
                                        if (flag595)
                                        {
                                            this.transform.position = new Vector2(this.transform.position.x, -13.2f);
                                        }
                                        this.fight = false;
                                        this.animate = false;
                                    }
                                }
                            }
                            else
                            {
                                // A destroyed portal clears the target and sets the run animation.
                                bool flag596 = this.near.GetComponent<BuildingScript>().hp <= 0f;
                                if (flag596)
                                {
                                    this.animate = true;
                                    this.near = null;
                                }
                            }
                        }
                    }
                    bool flag597 = this.near != null && this.near.GetComponent<CoboldScript>() != null && this.near.GetComponent<CoboldScript>().hp <= 0f && this.mining;
                    if (flag597)
                    {
                        this.fightwalk = false;
                    }
                }
                bool flag598 = this.near != null;
                if (flag598)
                {
                    // A dead animal is parked with t 3000 and released. The enemy list is cleared
                    // so nothing is retargeted this frame.
                    bool flag599 = this.near.GetComponent<AnimalScript>() != null && !this.mining && this.mode != 1 && this.near.GetComponent<AnimalScript>().hp <= 0f;
                    if (flag599)
                    {
                        bool dark3 = DNS.dark;
                        if (dark3)
                        {
                            DNS.faith += 2;
                        }
                        this.near.GetComponent<AnimalScript>().t = 3000f;
                        this.near.GetComponent<AnimalScript>().fight = false;
                        this.near.GetComponent<AnimalScript>().near = null;
                        this.enemies.Clear();
                        this.near = null;
                        bool flag600 = this.near == null;
                        if (flag600)
                        {
                            this.fight = false;
                            this.animate = false;
                        }
                    }
                    bool flag601 = this.near != null && this.near.GetComponent<AnimalScript>() != null && this.near.GetComponent<AnimalScript>().hp <= 0f && !this.mining;
                    if (flag601)
                    {
                        this.fightwalk = false;
                    }
                }
                bool flag602 = this.near != null && this.near.GetComponent<AborigenScript>() != null && !this.mining && this.mode != 1 && this.near.GetComponent<AborigenScript>().hp <= 0f;
                if (flag602)
                {
                    bool dark4 = DNS.dark;
                    if (dark4)
                    {
                        DNS.faith += 2;
                    }
                    this.near = null;
                    bool flag603 = this.closenemies.Count == 0;
                    if (flag603)
                    {
                        this.fight = false;
                        this.animate = false;
                        this.walkpoint = this.defpos;
                        this.walk = true;
                    }
                }
                bool flag604 = this.near != null && this.near.GetComponent<AborigenScript>() != null && this.near.GetComponent<AborigenScript>().hp <= 0f && !this.mining;
                if (flag604)
                {
                    this.fightwalk = false;
                }
                // Healing wand (3): walks to friend and restores 5 hp per cooldown. Units that are
                // selected or walking do not heal.
                bool flag605 = this.friend != null && this.wand == 3 && !this.walk && !this.chosen;
                if (flag605)
                {
                    bool flag606 = Vector2.Distance(this.transform.position, new Vector2(this.friend.transform.position.x, this.transform.position.y)) > this.attackrange;
                    if (flag606)
                    {
                        this.animate = true;
                        bool flag607 = this.transform.position.x - this.friend.transform.position.x < 0f;
                        if (flag607)
                        {
                            this.transform.eulerAngles = new Vector3(0f, 0f, 0f);
                        }
                        bool flag608 = this.transform.position.x - this.friend.transform.position.x > 0f;
                        if (flag608)
                        {
                            this.transform.eulerAngles = new Vector3(0f, 180f, 0f);
                        }
                        this.transform.position = Vector3.MoveTowards(this.transform.position, new Vector3(this.friend.transform.position.x, this.transform.position.y, this.transform.position.z), this.speed * Time.deltaTime);
                    }
                    bool flag609 = Vector2.Distance(this.transform.position, new Vector2(this.friend.transform.position.x, this.transform.position.y)) <= this.attackrange;
                    if (flag609)
                    {
                        bool flag610 = this.transform.position.x - this.friend.transform.position.x < 0f;
                        if (flag610)
                        {
                            this.transform.eulerAngles = new Vector3(0f, 0f, 0f);
                        }
                        bool flag611 = this.transform.position.x - this.friend.transform.position.x > 0f;
                        if (flag611)
                        {
                            this.transform.eulerAngles = new Vector3(0f, 180f, 0f);
                        }
                        this.animate = false;
                        bool flag612 = this.wand == 3;
                        if (flag612)
                        {
                            bool flag613 = this.gender == 1;
                            if (flag613)
                            {
                                bool flag614 = this.clothint == 0;
                                if (flag614)
                                {
                                    this.anim.Play("WandMalachiteSoldier");
                                }
                                bool flag615 = this.clothint == 1;
                                if (flag615)
                                {
                                    this.anim.Play("WandMalachitewarm");
                                }
                                bool flag616 = this.clothint == 2;
                                if (flag616)
                                {
                                    this.anim.Play("WandMalachiteiron");
                                }
                                bool flag617 = this.clothint == 3;
                                if (flag617)
                                {
                                    this.anim.Play("WandMalachitebronze");
                                }
                                bool flag618 = this.clothint == 4;
                                if (flag618)
                                {
                                    this.anim.Play("WandMalachitedwarf");
                                }
                                bool flag619 = this.clothint == 5;
                                if (flag619)
                                {
                                    this.anim.Play("WandMalachiteleather");
                                }
                            }
                            else
                            {
                                bool flag620 = this.clothint == 0;
                                if (flag620)
                                {
                                    this.anim.Play("WandMalachiteSoldierWoman");
                                }
                                bool flag621 = this.clothint == 1;
                                if (flag621)
                                {
                                    this.anim.Play("WandMalachitewarmwoman");
                                }
                                bool flag622 = this.clothint == 2;
                                if (flag622)
                                {
                                    this.anim.Play("WandMalachiteironwoman");
                                }
                                bool flag623 = this.clothint == 3;
                                if (flag623)
                                {
                                    this.anim.Play("WandMalachitebronzewoman");
                                }
                                bool flag624 = this.clothint == 4;
                                if (flag624)
                                {
                                    this.anim.Play("WandMalachitedwarfwoman");
                                }
                                bool flag625 = this.clothint == 5;
                                if (flag625)
                                {
                                    this.anim.Play("WandMalachiteleatherwoman");
                                }
                            }
                        }
                        bool flag626 = this.attackspeed <= 0f && this.wand == 3;
                        if (flag626)
                        {
                            ComboText.FontSize = Mathf.FloorToInt(Perc(4f));
                            ComboText.FontColor = DNS.healcolor;
                            // The heal number is always shown as 5, 4 % of the screen tall, 26 %
                            // up.
                            ComboText.AddEntry(5, new Vector2(Camera.main.WorldToScreenPoint(this.friend.transform.position).x, (float)this.screenPos.y - Perc(26f)));
                            bool flag627 = this.friend.GetComponent<Aborigen>() != null;
                            if (flag627)
                            {
                                // A friend who is already full is dropped instead of healed.
                                bool flag628 = this.friend.GetComponent<Aborigen>().hp < this.friend.GetComponent<Aborigen>().maxhp;
                                if (flag628)
                                {
                                    this.friend.GetComponent<Aborigen>().hp += 5f;
                                }
                                else
                                {
                                    this.friend = null;
                                }
                            }
                            bool flag629 = this.friend != null && this.friend.GetComponent<SoldierScript>() != null;
                            if (flag629)
                            {
                                bool flag630 = this.friend.GetComponent<SoldierScript>().hp < this.friend.GetComponent<SoldierScript>().maxhp;
                                if (flag630)
                                {
                                    this.friend.GetComponent<SoldierScript>().hp += 5f;
                                }
                                else
                                {
                                    this.friend = null;
                                }
                            }
                            bool flag631 = !this.rage;
                            if (flag631)
                            {
                                this.attackspeed = this.maxattackspeed;
                            }
                            bool flag632 = this.mask;
                            if (flag632)
                            {
                                this.attackspeed = this.maxattackspeed * 0.75f;
                            }
                            bool flag633 = this.rage;
                            if (flag633)
                            {
                                this.attackspeed = this.maxattackspeed / 2f;
                            }
                            // With damagest 5, each heal has a 1 in 9 chance to raise godmood and
                            // faith, while godmood is below 100.
                            bool flag634 = DNS.damagest == 5 && Random.Range(1, 10) == 1 && DNS.godmood < 100;
                            if (flag634)
                            {
                                DNS.godmood++;
                                DNS.faith++;
                            }
                        }
                    }
                }
                // A fight with no target ends so the idle animation can take over.
                bool flag635 = this.near == null && this.fight;
                if (flag635)
                {
                    this.fight = false;
                    this.animate = false;
                }
                // The head is reactivated after crewing or death logic hid it, as long as the unit
                // is alive.
                bool flag636 = this.headobj != null && !this.headobj.activeSelf;
                if (flag636)
                {
                    this.headobj.SetActive(true);
                }
                // The run clip plays every frame while animate is set. Catapults have a single
                // walk clip.
                bool animate = this.animate;
                if (animate)
                {
                    this.anim.enabled = true;
                    bool flag637 = !this.catapult;
                    if (flag637)
                    {
                        bool flag638 = this.gender == 1;
                        if (flag638)
                        {
                            bool flag639 = this.clothint == 0;
                            if (flag639)
                            {
                                this.anim.Play("SoldierRun");
                            }
                            bool flag640 = this.clothint == 1;
                            if (flag640)
                            {
                                this.anim.Play("RunWarm");
                            }
                            bool flag641 = this.clothint == 2;
                            if (flag641)
                            {
                                this.anim.Play("RunIron");
                            }
                            bool flag642 = this.clothint == 3;
                            if (flag642)
                            {
                                this.anim.Play("RunBronze");
                            }
                            bool flag643 = this.clothint == 4;
                            if (flag643)
                            {
                                this.anim.Play("RunDwarf");
                            }
                            bool flag644 = this.clothint == 5;
                            if (flag644)
                            {
                                this.anim.Play("RunLeather");
                            }
                        }
                        else
                        {
                            bool flag645 = this.clothint == 0;
                            if (flag645)
                            {
                                this.anim.Play("SoldierRunWoman");
                            }
                            bool flag646 = this.clothint == 1;
                            if (flag646)
                            {
                                this.anim.Play("RunWarmWoman");
                            }
                            bool flag647 = this.clothint == 2;
                            if (flag647)
                            {
                                this.anim.Play("RunIronWoman");
                            }
                            bool flag648 = this.clothint == 3;
                            if (flag648)
                            {
                                this.anim.Play("RunBronzeWoman");
                            }
                            bool flag649 = this.clothint == 4;
                            if (flag649)
                            {
                                this.anim.Play("RunDwarfWoman");
                            }
                            bool flag650 = this.clothint == 5;
                            if (flag650)
                            {
                                this.anim.Play("RunLeatherWoman");
                            }
                        }
                    }
                    else
                    {
                        this.anim.Play("CatapultWalk");
                    }
                }
                bool flag651 = !this.animate && !this.fight && this.hp > 0f;
                if (flag651)
                {
                    // Idle clips exist only for clothing 0, 2, 3 and 5. Values 1 and 4 keep the
                    // last clip.
                    bool flag652 = this.wand != 3 || (this.wand == 3 && this.friend == null) || (this.wand == 3 && this.chosen);
                    if (flag652)
                    {
                        bool flag653 = this.catapult;
                        if (flag653)
                        {
                            this.anim.enabled = false;
                        }
                        else
                        {
                            // Mode 2 makes the current position the return point, so units in this
                            // mode stay where they stop.
                            bool flag654 = this.mode == 2 && this.defpos != this.transform.position;
                            if (flag654)
                            {
                                this.defpos = this.transform.position;
                            }
                            bool flag655 = this.gender == 0;
                            if (flag655)
                            {
                                bool flag656 = this.clothint == 0;
                                if (flag656)
                                {
                                    this.anim.Play("SoldierIdleWoman");
                                }
                                bool flag657 = this.clothint == 2;
                                if (flag657)
                                {
                                    this.anim.Play("IronIdleWoman");
                                }
                                bool flag658 = this.clothint == 3;
                                if (flag658)
                                {
                                    this.anim.Play("CopperIdleWoman");
                                }
                                bool flag659 = this.clothint == 5;
                                if (flag659)
                                {
                                    this.anim.Play("LeatherIdleWoman");
                                }
                            }
                            else
                            {
                                bool flag660 = this.clothint == 0;
                                if (flag660)
                                {
                                    this.anim.Play("SoldierIdle");
                                }
                                bool flag661 = this.clothint == 2;
                                if (flag661)
                                {
                                    this.anim.Play("IronIdle");
                                }
                                bool flag662 = this.clothint == 3;
                                if (flag662)
                                {
                                    this.anim.Play("CopperIdle");
                                }
                                bool flag663 = this.clothint == 5;
                                if (flag663)
                                {
                                    this.anim.Play("LeatherIdle");
                                }
                            }
                        }
                    }
                }
            }
        }
        // Death visuals, applied every frame. The selection is released so the panel does not stay
        // on a dead unit.
        bool death = this.death;
        if (death)
        {
            bool activeSelf = this.headobj.activeSelf;
            if (activeSelf)
            {
                this.headobj.SetActive(false);
            }
            bool flag665 = this.SR.sprite != this.rip;
            if (flag665)
            {
                this.SR.sprite = this.rip;
            }
            bool enabled = this.anim.enabled;
            if (enabled)
            {
                this.anim.enabled = false;
            }
            bool chosen = this.chosen;
            if (chosen)
            {
                this.chosen = false;
                DNS.open4 = true;
                // The panel closes only when this was the sole selected unit.
                bool flag666 = DNS.soldierschosen.Count == 1;
                if (flag666)
                {
                    DNS.soldchoose = false;
                }
            }
        }
        // The flag is shown only while selected. A dead but selected unit keeps it active.
        bool chosen2 = this.chosen;
        if (chosen2)
        {
            bool flag668 = !this.death;
            if (flag668)
            {
                bool flag669 = !this.flagg.activeSelf;
                if (flag669)
                {
                    this.flagg.SetActive(true);
                }
                bool flag670 = !this.flagg.GetComponent<SpriteRenderer>().enabled;
                if (flag670)
                {
                    this.flagg.GetComponent<SpriteRenderer>().enabled = true;
                }
            }
            else
            {
                bool flag671 = !this.flagg.activeSelf;
                if (flag671)
                {
                    this.flagg.SetActive(true);
                }
            }
        }
        else
        {
            bool enabled2 = this.flagg.GetComponent<SpriteRenderer>().enabled;
            if (enabled2)
            {
                this.flagg.GetComponent<SpriteRenderer>().enabled = false;
            }
        }
        // The death clip matching the clothing plays while hp is 0 or less and death is not yet
        // set.
        bool flag672 = this.hp <= 0f;
        if (flag672)
        {
            bool flag673 = !this.catapult;
            if (flag673)
            {
                bool activeSelf2 = this.headobj.activeSelf;
                if (activeSelf2)
                {
                    this.headobj.SetActive(false);
                }
                bool flag674 = !this.death;
                if (flag674)
                {
                    bool flag675 = this.gender == 1;
                    if (flag675)
                    {
                        bool flag676 = this.clothint == 0;
                        if (flag676)
                        {
                            this.anim.Play("SoldierDeath");
                        }
                        bool flag677 = this.clothint == 2;
                        if (flag677)
                        {
                            this.anim.Play("DeathIron");
                        }
                        bool flag678 = this.clothint == 3;
                        if (flag678)
                        {
                            this.anim.Play("DeathBronze");
                        }
                        bool flag679 = this.clothint == 4;
                        if (flag679)
                        {
                            this.anim.Play("DeathDwarf");
                        }
                        bool flag680 = this.clothint == 5;
                        if (flag680)
                        {
                            this.anim.Play("DeathLeather");
                        }
                    }
                    else
                    {
                        bool flag681 = this.clothint == 0;
                        if (flag681)
                        {
                            this.anim.Play("SoldierDeathWoman");
                        }
                        bool flag682 = this.clothint == 2;
                        if (flag682)
                        {
                            this.anim.Play("DeathIronWoman");
                        }
                        bool flag683 = this.clothint == 3;
                        if (flag683)
                        {
                            this.anim.Play("DeathBronzeWoman");
                        }
                        bool flag684 = this.clothint == 4;
                        if (flag684)
                        {
                            this.anim.Play("DeathDwarfWoman");
                        }
                        bool flag685 = this.clothint == 5;
                        if (flag685)
                        {
                            this.anim.Play("DeathLeatherWoman");
                        }
                    }
                }
            }
            else
            {
                // A catapult's wreck lasts deathtimer / 20 seconds, then its crew (structure) and
                // the catapult are destroyed and the count is lowered.
                this.deathtimer -= Time.deltaTime * 20f;
                this.anim.Play("CatapultDeath");
                bool flag686 = this.deathtimer <= 0f;
                if (flag686)
                {
                    this.thissource.PlayOneShot(this.mdeath);
                    bool flag687 = this.structure != null;
                    if (flag687)
                    {
                        UnityEngine.Object.Destroy(this.structure);
                    }
                    DNS.catapultcount--;
                    UnityEngine.Object.Destroy(base.gameObject);
                }
            }
        }
    }
}
