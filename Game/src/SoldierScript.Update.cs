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
        if (this.controller == null)
        {
            // The controller object carries ControlScript, which is read below for both the UI
            // percent and the sound level. Until this tag search succeeds, both of those updates
            // are skipped for the frame, because the whole block that uses them tests the
            // controller for null first.
            this.controller = GameObject.FindGameObjectWithTag("Control");
        }
        if (this.announcesound == null)
        {
            // announcesound is read only when the attack announcement fires, and it is used there
            // without a null test. The tagged object must therefore exist by the time the first
            // soldier in DNS.soldiers engages.
            this.announcesound = GameObject.FindGameObjectWithTag("AS");
        }
        if (this.trportalback == null)
        {
            // Both portal objects are read by the travel modes with no null test, so both tagged
            // objects must exist before swim is raised on any unit.
            this.trportalback = GameObject.FindGameObjectWithTag("trportalback");
        }
        if (this.trportal == null)
        {
            this.trportal = GameObject.FindGameObjectWithTag("trportal");
        }
        // Hit flash. damagetimer starts at 10 and drops by 20 per second, so a flash lasts 0.5 s.
        bool damaged = this.damaged;
        // This method only counts the flash down and ends it. It never raises damaged itself, so a
        // flash starts from whatever hit handling sets the flag, and the timer is expected to be
        // 10 at that moment.
        if (damaged)
        {
            // Example: at 60 frames per second each frame removes about 0.33, so the 10 units of
            // the timer last about 30 frames, 15 of them tinted and 15 plain.
            this.damagetimer -= Time.deltaTime * 20f;
            // Catapults keep their material during the flash because they have no head renderer.
            if (!this.catapult)
            {
                // The damaged material shows while the timer is above 5, which is the first 0.25
                // s. The default material shows for the rest.
                if (this.damagetimer > 5f)
                {
                    // The head renderer is swapped together with SR. Without the second assignment
                    // the head would keep its normal look while the body flashes.
                    this.SR.material = this.damagedmat;
                    // headobj is read here without a null test, so it must already be assigned.
                    // The lookup that fills it runs later in the living block, so a soldier has to
                    // pass through one living frame before a hit can flash it.
                    this.headobj.GetComponent<SpriteRenderer>().material = this.damagedmat;
                }
                else
                {
                    // Switching at 5 rather than at 0 splits the half second into a tinted quarter
                    // and a plain quarter. It also leaves the head on defaultone before the timer
                    // runs out, because the reset block below touches only SR and never the head.
                    this.SR.material = this.defaultone;
                    this.headobj.GetComponent<SpriteRenderer>().material = this.defaultone;
                }
            }
            if (this.damagetimer <= 0f)
            {
                // Reset to 10 so the next hit gets a full 0.5 s flash.
                this.damagetimer = 10f;
                // Clearing damaged hands material control back to the selection code further down,
                // which writes chosenone, defaultone or shownone only while damaged is false.
                this.damaged = false;
                // When the flash ends, the material returns to the selection highlight if the unit
                // is still chosen.
                if (!this.chosen)
                {
                    this.SR.material = this.defaultone;
                }
                else
                {
                    this.SR.material = this.chosenone;
                }
            }
        }
        // Every use of the controller inside this block fetches ControlScript again with
        // GetComponent, so the tagged object must carry that component or these reads fail.
        if (this.controller != null)
        {
            // PercentScale is copied each frame from the control object so UI sizing follows the
            // global setting.
            PercentScale = this.controller.GetComponent<ControlScript>().percent;
            // The volume is stored as sound * 0.7, so it differs from sound and is reassigned
            // every frame unless sound is 0.
            if (this.thissource.volume != this.controller.GetComponent<ControlScript>().sound && !DNS.down && !DNS.dungeon)
            {
                // Example: sound 1 stores 0.7. On the next frame 0.7 still differs from 1, so 0.7
                // is written again; the value settles at once but the assignment repeats every
                // frame.
                this.thissource.volume = this.controller.GetComponent<ControlScript>().sound * 0.7f;
            }
            // This check comes after the volume update, so underground or in a dungeon the unit is
            // always muted, whatever the volume setting.
            if (DNS.down || DNS.dungeon)
            {
                // On return to the surface the first test sees the stored 0 against a non-zero
                // sound and restores sound * 0.7 on that same frame. With sound 0 both values are
                // 0 and the volume simply stays at 0.
                this.thissource.volume = 0f;
            }
        }
        // one_click is only counted down and cleared here. While it is true, the left-click
        // deselect test in the selection block is skipped, which keeps the selecting click itself
        // from deselecting the unit.
        if (this.one_click)
        {
            // Click debounce. delay is 6 and drops by 15 per second, so one_click blocks the
            // deselect click for 0.4 s.
            this.delay -= Time.deltaTime * 15f;
            if (this.delay <= 0f)
            {
                this.one_click = false;
                // delay is refilled to 6 so that the next time one_click is raised, the blocking
                // window is again the full 0.4 s rather than whatever was left over.
                this.delay = 6f;
            }
        }
        // hp is clamped before the health bar is computed, so healing or vampirism above maxhp
        // never draws a bar longer than full.
        if (this.hp > this.maxhp)
        {
            // Regeneration, vampirism and heals from other units can each push hp past maxhp. This
            // clamp, applied at the start of the following frame, is the only upper bound on hp
            // inside this method.
            this.hp = this.maxhp;
        }
        // The bar scales with zoom by (2 - orthographicSize / 5.6). Size 5.6 gives a factor of 1
        // and a full bar of 100. Size 2.8 gives 1.5 and a bar of 150. Size 11.2 gives 0, and
        // larger sizes give negative lengths.
        this.HealthBarLength = this.hp / this.maxhp * 100f * (2f - Camera.main.GetComponent<Camera>().orthographicSize / 5.6f);
        // The full bar uses the same zoom factor, so the ratio HealthBarLength /
        // MaxHealthBarLength stays hp / maxhp at any zoom. Example: hp 30 of 60 at size 5.6 gives
        // 50 of 100, and at size 2.8 it gives 75 of 150.
        this.MaxHealthBarLength = 100f * (2f - Camera.main.GetComponent<Camera>().orthographicSize / 5.6f);
        // Catapult state: workbool means a soldier is crewing it.
        if (this.catapult)
        {
            // On a catapult, workbool is raised by the soldier that arrives to crew it. A move
            // order never clears it here, because the order clears workbool only when the unit is
            // not a catapult.
            if (this.workbool)
            {
                // A crewed catapult must not keep a soldier as its target. Uncrewed catapults put
                // soldiers into near (see the soldier scan below), so that target is cleared once
                // crewing starts.
                if (this.near != null && this.near.tag == "soldier")
                {
                    // Only a soldier-tagged near is dropped, so a real enemy target that the
                    // catapult already held survives the change from uncrewed to crewed.
                    this.near = null;
                }
                // While crewed and idle, the catapult shows the catapultrip sprite instead of an
                // animation frame.
                if (!this.fight && this.hp > 0f && !this.walk)
                {
                    // The catapultrip sprite is set only while the catapult is idle and alive.
                    // Once it fights or walks, the animator, switched on just below, supplies the
                    // frames instead.
                    this.SR.sprite = this.catapultrip;
                }
                if (!this.anim.enabled)
                {
                    this.anim.enabled = true;
                }
                // The crewing soldier's object is inactive after it hands over, so this only keeps
                // its stored x matched to the catapult. Its y stays at whatever height it had when
                // it arrived.
                if (this.structure != null)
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
                // rip is also the sprite the death block shows on dead units, so an uncrewed
                // catapult looks the same as a dead unit until a soldier crews it.
                this.SR.sprite = this.rip;
            }
        }
        else
        {
            // Dead soldiers are retagged "dead". This drops them out of every search for "soldier"
            // tags, including heal and crew lookups.
            if (this.death && base.tag != "dead")
            {
                // The inequality test means the tag is written once and later frames skip the
                // assignment.
                base.tag = "dead";
            }
        }
        // The living block covers orders, scans, combat and animation. At hp 0 or less all of it
        // is skipped, and only the death visuals, the flag handling and the hp-based death clip at
        // the end of the method run.
        if (this.hp > 0f)
        {
            // The inventory view index is cleared whenever the unit is not selected.
            if (!this.chosen && this.invent != 0)
            {
                // Because the reset happens on every unselected frame, a unit that is selected
                // again always starts with invent at 0, which also means the full two-part
                // deselect test applies to it first.
                this.invent = 0;
            }
            // Catapults have no head, so the lookup is skipped for them. For a soldier the child
            // search repeats only while headobj is still null.
            if (this.headobj == null && !this.catapult)
            {
                // The head child name has a trailing space; renaming the child in the prefab
                // breaks this lookup.
                this.headobj = this.transform.FindChild("head ").gameObject;
            }
            // death and hp are separate fields. A unit whose death flag is set while hp is still
            // positive skips this whole block, including fog reveal, selection, travel and the
            // dembel walk.
            if (!this.death)
            {
                // Living soldiers reveal fog around their position every frame.
                Haze.AddVisited(this.transform.position);
                Haze.AddConrolled(this.transform.position);
                // fightwalk only makes sense during a fight, so it is cleared as soon as fight is
                // off.
                if (!this.fight)
                {
                    this.fightwalk = false;
                }
                // Selection by holding the left button while choosed is set. It is blocked while
                // building, killing, demobilising or dead.
                if (Input.GetMouseButton(0) && this.choosed && !this.dembel && !DNS.building && !DNS.killing && !this.death)
                {
                    // Tutorial gate. Selection is allowed freely once stargui is past 26. Before
                    // that, only at step 17 for the first person in DNS.people, or at tutorial 3,
                    // step 8, for gender 1.
                    if (DNS.stargui > 26 || (DNS.stargui == 17 && DNS.people[0] == base.gameObject) || (DNS.tutor == 3 && DNS.stargui == 8 && this.gender == 1))
                    {
                        // Both lists are taken fresh from the scene on each frame the button is
                        // held, so villagers spawned or destroyed since the last frame are seen as
                        // they are now.
                        GameObject[] men = GameObject.FindGameObjectsWithTag("man");
                        GameObject[] women = GameObject.FindGameObjectsWithTag("woman");
                        // Adult villagers (child == 0) are deselected so only one kind of unit is
                        // selected at a time. Children keep their flag.
                        foreach (GameObject woman in women)
                        {
                            // Every woman-tagged object must carry Aborigen, since this loop reads
                            // the component with no null test on either the element or the
                            // component.
                            if (woman.GetComponent<Aborigen>().child == 0)
                            {
                                woman.GetComponent<Aborigen>().chosen = false;
                            }
                        }
                        // FindGameObjectsWithTag returns an empty array, not null, so this test
                        // never skips the loop.
                        if (men != null)
                        {
                            foreach (GameObject villager in men)
                            {
                                // Unlike the woman loop above, each element is tested for null
                                // before its Aborigen is read, so a destroyed entry is skipped
                                // here.
                                if (villager != null && villager.GetComponent<Aborigen>().child == 0)
                                {
                                    villager.GetComponent<Aborigen>().chosen = false;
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
                        // soldchoose and soldier are the values the soldier panel reads. If
                        // several units pass this test in one frame, DNS.soldier ends as the last
                        // one whose Update ran.
                        DNS.soldchoose = true;
                        DNS.soldier = base.gameObject;
                        // Raising chosen here lets the right-click, deselect and flag blocks later
                        // in this same Update act on the unit without waiting for the next frame.
                        this.chosen = true;
                        // defchoose is cleared on every villager in DNS.people. A null entry there
                        // would throw.
                        foreach (GameObject person in DNS.people)
                        {
                            Aborigen ab = person.GetComponent<Aborigen>();
                            // Each entry of DNS.people must carry Aborigen, since the component is
                            // used without a null test.
                            ab.defchoose = false;
                        }
                        // gender 0 plays the ws or rws clips and gender 1 the ms or rms clips. Any
                        // other gender value passes neither test and the selection stays silent.
                        if (this.gender == 0)
                        {
                            // The integer Random.Range excludes the upper bound, so voice is 1 to 4
                            // and one of the four clips always plays.
                            int voice = Random.Range(1, 5);
                            // The current clip is stopped so repeated clicks never stack voice
                            // lines.
                            this.thissource.Stop();
                            // Russian and Ukrainian share the localised voice set; every other
                            // language uses the default clips.
                            if (Locale.Language == "Russian" || Locale.Language == "Ukrainian")
                            {
                                // GetMouseButton is true on every frame the button is held, so
                                // this whole selection block, voice included, repeats each frame.
                                // Stop means each repeat cuts off the previous line and starts a
                                // new random one.
                                if (voice == 1)
                                {
                                    this.thissource.PlayOneShot(this.rws1);
                                }
                                if (voice == 2)
                                {
                                    this.thissource.PlayOneShot(this.rws2);
                                }
                                if (voice == 3)
                                {
                                    this.thissource.PlayOneShot(this.rws3);
                                }
                                if (voice == 4)
                                {
                                    this.thissource.PlayOneShot(this.rws4);
                                }
                            }
                            else
                            {
                                if (voice == 1)
                                {
                                    this.thissource.PlayOneShot(this.ws1);
                                }
                                if (voice == 2)
                                {
                                    this.thissource.PlayOneShot(this.ws2);
                                }
                                if (voice == 3)
                                {
                                    this.thissource.PlayOneShot(this.ws3);
                                }
                                if (voice == 4)
                                {
                                    this.thissource.PlayOneShot(this.ws4);
                                }
                            }
                        }
                        if (this.gender == 1)
                        {
                            // This draw is separate from the one for gender 0. Since gender has a
                            // single value, at most one of the two blocks runs in a frame.
                            int voice = Random.Range(1, 5);
                            this.thissource.Stop();
                            // The language test compares exact strings, so a language name spelled
                            // any other way falls through to the default clip set.
                            if (Locale.Language == "Russian" || Locale.Language == "Ukrainian")
                            {
                                if (voice == 1)
                                {
                                    this.thissource.PlayOneShot(this.rms1);
                                }
                                if (voice == 2)
                                {
                                    this.thissource.PlayOneShot(this.rms2);
                                }
                                if (voice == 3)
                                {
                                    this.thissource.PlayOneShot(this.rms3);
                                }
                                if (voice == 4)
                                {
                                    this.thissource.PlayOneShot(this.rms4);
                                }
                            }
                            else
                            {
                                if (voice == 1)
                                {
                                    this.thissource.PlayOneShot(this.ms1);
                                }
                                if (voice == 2)
                                {
                                    this.thissource.PlayOneShot(this.ms2);
                                }
                                if (voice == 3)
                                {
                                    this.thissource.PlayOneShot(this.ms3);
                                }
                                if (voice == 4)
                                {
                                    this.thissource.PlayOneShot(this.ms4);
                                }
                            }
                        }
                    }
                }
                // Demobilisation: walk to structure on x only, then turn back into a villager. A
                // fight suspends this until it ends.
                if (this.dembel && !this.fight)
                {
                    // A move order is cancelled so the walk block below cannot pull the soldier
                    // away from structure.
                    if (this.walk)
                    {
                        this.walk = false;
                    }
                    // Arrival tolerance is 0.1 units. Only x is compared because the target keeps
                    // the soldier's own y.
                    if (Vector2.Distance(this.transform.position, new Vector2(this.structure.transform.position.x, this.transform.position.y)) > 0.1f)
                    {
                        // animate is raised on every frame of the walk to structure so the run
                        // clip keeps playing. It is not lowered on arrival, because the object is
                        // destroyed on that frame.
                        this.animate = true;
                        // MoveTowards never overshoots, so the last step lands exactly on
                        // structure's x. Example: speed 2 at 50 frames per second moves 0.04 per
                        // frame, so a gap of 4 units takes 100 frames.
                        this.transform.position = Vector3.MoveTowards(this.transform.position, new Vector3(this.structure.transform.position.x, this.transform.position.y, this.transform.position.z), this.speed * Time.deltaTime);
                        // Facing: 0 degrees on y looks right, 180 looks left. An exact x match
                        // keeps the current facing.
                        if (this.transform.position.x - this.structure.transform.position.x < 0f)
                        {
                            this.transform.eulerAngles = new Vector3(0f, 0f, 0f);
                        }
                        if (this.transform.position.x - this.structure.transform.position.x > 0f)
                        {
                            this.transform.eulerAngles = new Vector3(0f, 180f, 0f);
                        }
                    }
                    else
                    {
                        // The villager spawns at z + 1 so it sorts behind the soldier during the
                        // frame in which both exist.
                        GameObject villager = UnityEngine.Object.Instantiate(this.man, new Vector3(this.transform.position.x, this.transform.position.y, this.transform.position.z + 1f), this.transform.rotation) as GameObject;
                        // The Aborigen script is switched on before any field is written, and
                        // every line after this one writes into that same component.
                        villager.GetComponent<Aborigen>().enabled = true;
                        villager.GetComponent<Aborigen>().rand = 1;
                        villager.GetComponent<Aborigen>().names = this.names;
                        // hp is copied after the clamp at the top of this method, so it never
                        // exceeds maxhp; a wounded soldier becomes an equally wounded villager
                        // with the same maxhp.
                        villager.GetComponent<Aborigen>().hp = this.hp;
                        villager.GetComponent<Aborigen>().maxhp = this.maxhp;
                        villager.GetComponent<Aborigen>().gender = this.gender;
                        villager.GetComponent<Aborigen>().type = this.type;
                        villager.GetComponent<Aborigen>().perk = this.perk;
                        // mood and hygiene carry across unchanged and are also added to the
                        // settlement totals further down, so they count both on the villager and
                        // in the totals.
                        villager.GetComponent<Aborigen>().mood = this.mood;
                        villager.GetComponent<Aborigen>().hygiene = this.hygiene;
                        // weapon passes across unchanged, while wands, clothing and most helmets
                        // are stripped or returned to stock below.
                        villager.GetComponent<Aborigen>().weapon = this.weapon;
                        villager.GetComponent<Aborigen>().ring = this.ring;
                        // Wand bonuses are removed from damage before it is copied at the damagest
                        // branch below. The wand itself is never handed to the villager: 1 gives
                        // -10, 2 gives -5, 4 gives -15, and 3 has no bonus.
                        if (this.wand == 1)
                        {
                            // Example: wand 1 with damage 30 leaves 20 here, and the copy further
                            // down then gives the villager 18, or 15 when damagest is 5.
                            this.damage -= 10;
                        }
                        if (this.wand == 2)
                        {
                            this.damage -= 5;
                        }
                        if (this.wand == 4)
                        {
                            this.damage -= 15;
                        }
                        // The villager's wand is forced to 0 in every case, so a healing wand (3)
                        // is simply not carried over and changes no stat on the way.
                        villager.GetComponent<Aborigen>().wand = 0;
                        // Clothing 2, 3 and 4 goes back to the shared stock and its defence is
                        // removed: 2 gives -20, 3 gives -15, 4 gives -25. Any other value passes
                        // to the villager unchanged.
                        if (this.clothint != 2 && this.clothint != 3 && this.clothint != 4)
                        {
                            // clothint values other than 2, 3 and 4, such as 0, 1 and 5, stay on
                            // the villager with no stock change and no defence change.
                            villager.GetComponent<Aborigen>().clothint = this.clothint;
                        }
                        else
                        {
                            if (this.clothint == 2)
                            {
                                // Each stock counter rises by exactly one per returned item, and
                                // the matching defence bonus is removed before defence is copied
                                // further down.
                                DNS.armorcloth++;
                                this.defence -= 20;
                            }
                            if (this.clothint == 3)
                            {
                                DNS.coppercloth++;
                                this.defence -= 15;
                            }
                            if (this.clothint == 4)
                            {
                                DNS.dwarfsuit++;
                                // Example: defence 45 with clothing 4 drops to 20 here, and that
                                // reduced value is what reaches the villager.
                                this.defence -= 25;
                            }
                        }
                        // Helmet 3 stays on the villager. Every other helmet goes back to stock
                        // with its bonuses undone.
                        if (this.helmint == 3)
                        {
                            // A helmet 3 keeps its defence bonus on the villager, so defence is
                            // not reduced for it.
                            villager.GetComponent<Aborigen>().helmint = this.helmint;
                        }
                        else
                        {
                            if (this.helmint == 1)
                            {
                                // A winter hat goes back to stock with no defence change.
                                DNS.winterhat++;
                            }
                            if (this.helmint == 4)
                            {
                                DNS.helmet++;
                                // Example: defence 30 with clothing 2 and helmet 4 ends at 0
                                // before the copy, since 30 - 20 - 10 = 0.
                                this.defence -= 10;
                            }
                            if (this.helmint == 2)
                            {
                                DNS.copperhelmet++;
                                this.defence -= 7;
                            }
                            // Helmet 6 also takes away mask, which otherwise shortens the attack
                            // cooldown.
                            if (this.helmint == 6)
                            {
                                DNS.tropichelmet++;
                                // mask is cleared on the soldier before the mask copy further down
                                // reads it, so the villager does not inherit the shortened
                                // cooldown.
                                this.mask = false;
                                this.defence -= 5;
                            }
                            // Helmet 8 also takes away vampirism.
                            if (this.helmint == 8)
                            {
                                DNS.skeletonhelmet++;
                                // vampirizm is cleared on the soldier before the vampirizm copy
                                // further down reads it, so the villager does not keep the life
                                // drain.
                                this.vampirizm = false;
                                this.defence -= 5;
                            }
                            // Helmet 7 carries both a defence bonus and a damage bonus, and both
                            // are removed.
                            if (this.helmint == 7)
                            {
                                DNS.nordhelmet++;
                                this.defence -= 10;
                                // Example: damage 25 with helmet 7 drops to 20 here, and the
                                // villager then gets 18, or 15 when damagest is 5.
                                this.damage -= 5;
                            }
                            if (this.helmint == 5)
                            {
                                DNS.dwarfhelmet++;
                                this.defence -= 15;
                            }
                            if (this.helmint == 3)
                            {
                                DNS.leatherhelmet++;
                                this.defence -= 5;
                            }
                        }
                        // With damagest 5 the villager gets damage - 5, otherwise damage - 2.
                        // Example: damage 20 gives 15 or 18.
                        if (DNS.damagest == 5)
                        {
                            villager.GetComponent<Aborigen>().damage = this.damage - 5;
                        }
                        else
                        {
                            villager.GetComponent<Aborigen>().damage = this.damage - 2;
                        }
                        // With damagest 5, useddefence is subtracted as well. This must run after
                        // the gear removals above, because it reads the reduced defence.
                        if (DNS.damagest == 5)
                        {
                            // Example: defence 40 after the gear removals, with useddefence 10,
                            // gives the villager 30 under damagest 5 and 40 otherwise.
                            villager.GetComponent<Aborigen>().defence = this.defence - this.useddefence;
                        }
                        else
                        {
                            villager.GetComponent<Aborigen>().defence = this.defence;
                        }
                        // Attack timing and reach carry over unchanged; no gear in this method
                        // alters them.
                        villager.GetComponent<Aborigen>().maxattackspeed = this.maxattackspeed;
                        villager.GetComponent<Aborigen>().attackrange = this.attackrange;
                        villager.GetComponent<Aborigen>().vampirizm = this.vampirizm;
                        villager.GetComponent<Aborigen>().mask = this.mask;
                        // workbool and chosen start false, so the new villager is neither working
                        // nor selected on its first frame.
                        villager.GetComponent<Aborigen>().workbool = false;
                        villager.GetComponent<Aborigen>().chosen = false;
                        // The tag follows gender: 0 gives "woman", 1 gives "man". Other gender
                        // values leave the prefab tag.
                        if (villager.GetComponent<Aborigen>().gender == 0)
                        {
                            villager.gameObject.tag = "woman";
                        }
                        if (villager.GetComponent<Aborigen>().gender == 1)
                        {
                            villager.gameObject.tag = "man";
                        }
                        // One demobilised soldier counts down the nord quest counter while that
                        // quest stage is active, down to a floor of 0.
                        if (DNS.nordquest && DNS.nordquestint == 1 && DNS.counter > 0)
                        {
                            // Example: with the quest at stage 1 and counter 3, one demobilisation
                            // leaves 2. Once the counter is 0, further demobilisations leave it at
                            // 0.
                            DNS.counter--;
                        }
                        // The new villager's mood and hygiene are added to the settlement totals.
                        // The totals are sums, not recomputed averages.
                        DNS.averagemood += Mathf.FloorToInt(villager.GetComponent<Aborigen>().mood);
                        // Unlike mood just above, hygiene is added without flooring.
                        DNS.averagehyg += villager.GetComponent<Aborigen>().hygiene;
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
                // swim and swimint are only read and cleared in this method. A right-click move
                // order also lowers swim, which aborts any travel in progress.
                if (swim)
                {
                    // Mode 1 enters the tropic region with tropiccount 0.
                    if (this.swimint == 1)
                    {
                        // The animator is forced on during travel, but this block never raises
                        // animate, so whether the run clip plays depends on animate as it was left
                        // by earlier orders.
                        this.anim.enabled = true;
                        // Travel moves on x only, at the unit's speed, like a walking order; y
                        // changes only at the jump on arrival.
                        this.transform.position = Vector3.MoveTowards(this.transform.position, new Vector3(this.trportal.transform.position.x, this.transform.position.y, this.transform.position.z), this.speed * Time.deltaTime);
                        if (this.transform.position.x - this.trportal.transform.position.x < 0f)
                        {
                            this.transform.eulerAngles = new Vector3(0f, 0f, 0f);
                        }
                        if (this.transform.position.x - this.trportal.transform.position.x > 0f)
                        {
                            this.transform.eulerAngles = new Vector3(0f, 180f, 0f);
                        }
                        // Arrival needs 0.5 units of x distance, looser than the 0.1 used for
                        // walking orders.
                        if (Vector2.Distance(this.transform.position, new Vector2(this.trportal.transform.position.x, this.transform.position.y)) < 0.5f)
                        {
                            // After the x jump, y is snapped to the tropic ground at -1.59. The
                            // two gender branches set the same value.
                            this.transform.position = new Vector2(this.trportalback.transform.position.x, this.transform.position.y);
                            // open4 is raised on every region change, the same flag that the last
                            // deselection and the death of a selected unit raise.
                            DNS.open4 = true;
                            // chosen is cleared here, and later on this same frame the unselected
                            // branch sets SR to defaultone or shownone unless a hit flash is
                            // running.
                            this.chosen = false;
                            if (this.gender == 1)
                            {
                                this.transform.position = new Vector2(this.transform.position.x, -1.59f);
                            }
                            if (this.gender == 0)
                            {
                                this.transform.position = new Vector2(this.transform.position.x, -1.59f);
                            }
                            // Entering clears fight and selection, so the soldier does not keep
                            // chasing a target in the region it left.
                            this.tropic = true;
                            // tropiccount 0 selects the area 0 rules in the scan below: aborigines
                            // and buildings of type 70 and 73 may be hostile, and beasts are not
                            // hostile there.
                            this.tropiccount = 0;
                            // fight is cleared but near is not. The old target stays until a
                            // strictly closer enemy replaces it or a kill block clears it, and
                            // auto-engage ignores it while it is 15 or more units away.
                            this.fight = false;
                            this.animate = false;
                            this.animate = false;
                            // Clearing swim ends travel on the arrival frame; walk and walkpoint
                            // are left as they were.
                            this.swim = false;
                        }
                    }
                    // Mode 2 returns from tropiccount 0 to the home region at ground y -1.7.
                    if (this.swimint == 2)
                    {
                        this.anim.enabled = true;
                        this.transform.position = Vector3.MoveTowards(this.transform.position, new Vector3(this.trportalback.transform.position.x, this.transform.position.y, this.transform.position.z), this.speed * Time.deltaTime);
                        if (this.transform.position.x - this.trportalback.transform.position.x < 0f)
                        {
                            this.transform.eulerAngles = new Vector3(0f, 0f, 0f);
                        }
                        if (this.transform.position.x - this.trportalback.transform.position.x > 0f)
                        {
                            this.transform.eulerAngles = new Vector3(0f, 180f, 0f);
                        }
                        if (Vector2.Distance(this.transform.position, new Vector2(this.trportalback.transform.position.x, this.transform.position.y)) < 0.5f)
                        {
                            // Return takes x from trportal, the reverse of entry, which takes it
                            // from trportalback.
                            this.transform.position = new Vector2(this.trportal.transform.position.x, this.transform.position.y);
                            DNS.open4 = true;
                            this.chosen = false;
                            // The material is reset on return because selection was dropped while
                            // it was still highlighted.
                            this.SR.material = this.defaultone;
                            if (this.gender == 1)
                            {
                                this.transform.position = new Vector2(this.transform.position.x, -1.7f);
                            }
                            if (this.gender == 0)
                            {
                                this.transform.position = new Vector2(this.transform.position.x, -1.7f);
                            }
                            // tropic false switches the scan back to the home-region lists, where
                            // beasts are hostile only right of x -400.
                            this.tropic = false;
                            this.tropiccount = 0;
                            // Unlike entry, return does not clear fight, so a fighting unit keeps
                            // its fight flag across the jump.
                            this.animate = false;
                            this.swim = false;
                        }
                    }
                    // Mode 3 is the same as mode 1 but enters area 1 (tropiccount 1). Beasts are
                    // only hostile there, see the hound scan below.
                    if (this.swimint == 3)
                    {
                        this.anim.enabled = true;
                        this.transform.position = Vector3.MoveTowards(this.transform.position, new Vector3(this.trportal.transform.position.x, this.transform.position.y, this.transform.position.z), this.speed * Time.deltaTime);
                        if (this.transform.position.x - this.trportal.transform.position.x < 0f)
                        {
                            this.transform.eulerAngles = new Vector3(0f, 0f, 0f);
                        }
                        if (this.transform.position.x - this.trportal.transform.position.x > 0f)
                        {
                            this.transform.eulerAngles = new Vector3(0f, 180f, 0f);
                        }
                        if (Vector2.Distance(this.transform.position, new Vector2(this.trportal.transform.position.x, this.transform.position.y)) < 0.5f)
                        {
                            this.transform.position = new Vector2(this.trportalback.transform.position.x, this.transform.position.y);
                            DNS.open4 = true;
                            this.chosen = false;
                            if (this.gender == 1)
                            {
                                this.transform.position = new Vector2(this.transform.position.x, -1.59f);
                            }
                            if (this.gender == 0)
                            {
                                this.transform.position = new Vector2(this.transform.position.x, -1.59f);
                            }
                            this.tropic = true;
                            // tropiccount 1 selects the area 1 rules: the aborigine and building
                            // checks are skipped, and every living beast without exit is hostile
                            // regardless of its x.
                            this.tropiccount = 1;
                            this.fight = false;
                            this.animate = false;
                            this.animate = false;
                            this.swim = false;
                        }
                    }
                    // Mode 4 returns from area 1. tropiccount stays 1 but tropic becomes false.
                    if (this.swimint == 4)
                    {
                        this.anim.enabled = true;
                        this.transform.position = Vector3.MoveTowards(this.transform.position, new Vector3(this.trportalback.transform.position.x, this.transform.position.y, this.transform.position.z), this.speed * Time.deltaTime);
                        if (this.transform.position.x - this.trportalback.transform.position.x < 0f)
                        {
                            this.transform.eulerAngles = new Vector3(0f, 0f, 0f);
                        }
                        if (this.transform.position.x - this.trportalback.transform.position.x > 0f)
                        {
                            this.transform.eulerAngles = new Vector3(0f, 180f, 0f);
                        }
                        if (Vector2.Distance(this.transform.position, new Vector2(this.trportalback.transform.position.x, this.transform.position.y)) < 0.5f)
                        {
                            this.transform.position = new Vector2(this.trportal.transform.position.x, this.transform.position.y);
                            DNS.open4 = true;
                            this.chosen = false;
                            this.SR.material = this.defaultone;
                            if (this.gender == 1)
                            {
                                this.transform.position = new Vector2(this.transform.position.x, -1.7f);
                            }
                            if (this.gender == 0)
                            {
                                this.transform.position = new Vector2(this.transform.position.x, -1.7f);
                            }
                            this.tropic = false;
                            // tropiccount stays 1, but the scan and the order bands read it only
                            // while tropic is true, so it has no effect until the next entry sets
                            // it again.
                            this.tropiccount = 1;
                            this.animate = false;
                            this.swim = false;
                        }
                    }
                }
                // Crewing: walk to catapulta on x, then hand control to it. This does not apply to
                // catapults themselves.
                if (this.workbool && !this.catapult)
                {
                    // Crewing cancels a move order the same way the dembel walk does, so the walk
                    // block below cannot pull the soldier away from the catapult.
                    if (this.walk)
                    {
                        this.walk = false;
                    }
                    // catapulta is read without a null test, so it must be assigned before
                    // workbool is raised on a soldier. Arrival tolerance here is 0.1 units on x.
                    if (Vector2.Distance(this.transform.position, new Vector2(this.catapulta.transform.position.x, this.transform.position.y)) > 0.1f)
                    {
                        this.animate = true;
                        this.transform.position = Vector3.MoveTowards(this.transform.position, new Vector3(this.catapulta.transform.position.x, this.transform.position.y, this.transform.position.z), this.speed * Time.deltaTime);
                        if (this.transform.position.x - this.catapulta.transform.position.x < 0f)
                        {
                            this.transform.eulerAngles = new Vector3(0f, 0f, 0f);
                        }
                        if (this.transform.position.x - this.catapulta.transform.position.x > 0f)
                        {
                            this.transform.eulerAngles = new Vector3(0f, 180f, 0f);
                        }
                    }
                    else
                    {
                        // The catapult stores this soldier as structure, which it moves along and
                        // destroys when it dies.
                        this.catapulta.GetComponent<SoldierScript>().structure = base.gameObject;
                        // Raising workbool on the catapult switches it into its crewed branches:
                        // its animator turns on, a soldier held in near is dropped, and it joins
                        // the enemy scan, auto-engage and move orders.
                        this.catapulta.GetComponent<SoldierScript>().workbool = true;
                        // The collider, head, renderer and script are disabled and then the whole
                        // object is deactivated. After this, Update no longer runs for this
                        // soldier.
                        base.GetComponent<BoxCollider2D>().enabled = false;
                        this.animate = false;
                        // headobj was looked up earlier in the living block, so it is assigned by
                        // the time it is hidden here.
                        this.headobj.SetActive(false);
                        // A disabled MonoBehaviour gets no Update calls even if its object is
                        // reactivated, so the soldier stays dormant until both the object and the
                        // script are turned back on.
                        base.GetComponent<SoldierScript>().enabled = false;
                        // Deactivating the object does not stop the current call; the rest of this
                        // Update still runs to its end on this frame.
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
                // closenemies is rebuilt from the same frame's enemies, so it only ever holds
                // targets that were alive and visible this frame.
                this.closenemies.Clear();
                // people has two uses: wounded allies for soldiers and healers, and idle soldiers
                // for an uncrewed catapult.
                this.people.Clear();
                // Uncrewed catapults skip enemy and heal scans. Only crewed ones fight.
                if (!this.catapult || (this.catapult && this.workbool))
                {
                    // Home-region enemies. All of these need hp above 0 and must be visible
                    // through the fog.
                    if (!this.tropic)
                    {
                        // FindGameObjectsWithTag returns only active objects, so deactivated
                        // units, such as a soldier inside a catapult, never appear in any of these
                        // lists.
                        foreach (GameObject skeleton in GameObject.FindGameObjectsWithTag("skeleton"))
                        {
                            // OrcScript is tested for null first, so a skeleton-tagged object
                            // without it is skipped rather than read.
                            if (skeleton.GetComponent<OrcScript>() != null && skeleton.GetComponent<OrcScript>().hp > 0f && Haze.isVisible(skeleton.transform.position))
                            {
                                this.enemies.Add(skeleton);
                            }
                        }
                        foreach (GameObject skeletonArcher in GameObject.FindGameObjectsWithTag("skeletonarcher"))
                        {
                            if (skeletonArcher.GetComponent<OrcScript>() != null && skeletonArcher.GetComponent<OrcScript>().hp > 0f && Haze.isVisible(skeletonArcher.transform.position))
                            {
                                this.enemies.Add(skeletonArcher);
                            }
                        }
                        foreach (GameObject skeletonKnight in GameObject.FindGameObjectsWithTag("skeletonknight"))
                        {
                            if (skeletonKnight.GetComponent<OrcScript>() != null && skeletonKnight.GetComponent<OrcScript>().hp > 0f && Haze.isVisible(skeletonKnight.transform.position))
                            {
                                this.enemies.Add(skeletonKnight);
                            }
                        }
                        foreach (GameObject reaper in GameObject.FindGameObjectsWithTag("reaper"))
                        {
                            if (reaper.GetComponent<OrcScript>() != null && reaper.GetComponent<OrcScript>().hp > 0f && Haze.isVisible(reaper.transform.position))
                            {
                                this.enemies.Add(reaper);
                            }
                        }
                        // Nord units are hostile only while nordtrust is below 2.
                        if (DNS.nordtrust < 2)
                        {
                            foreach (GameObject enemy in GameObject.FindGameObjectsWithTag("enemy"))
                            {
                                // Objects tagged enemy that carry a BuildingScript are left out,
                                // so only units are taken from this tag.
                                if (enemy.GetComponent<BuildingScript>() == null && enemy.GetComponent<OrcScript>() != null && enemy.GetComponent<OrcScript>().hp > 0f && Haze.isVisible(enemy.transform.position))
                                {
                                    this.enemies.Add(enemy);
                                }
                            }
                            // These loops add a null test on each element and exclude objects with
                            // BuildingScript, the same filters used for the enemy tag.
                            foreach (GameObject nordAxe in GameObject.FindGameObjectsWithTag("nordaxe"))
                            {
                                if (nordAxe != null && nordAxe.GetComponent<BuildingScript>() == null && nordAxe.GetComponent<OrcScript>() != null && nordAxe.GetComponent<OrcScript>().hp > 0f && Haze.isVisible(nordAxe.transform.position))
                                {
                                    this.enemies.Add(nordAxe);
                                }
                            }
                            foreach (GameObject nordBow in GameObject.FindGameObjectsWithTag("nordbow"))
                            {
                                if (nordBow != null && nordBow.GetComponent<BuildingScript>() == null && nordBow.GetComponent<OrcScript>() != null && nordBow.GetComponent<OrcScript>().hp > 0f && Haze.isVisible(nordBow.transform.position))
                                {
                                    this.enemies.Add(nordBow);
                                }
                            }
                        }
                        // All three refugee tags use identical filters, and a refugee with its
                        // fight flag off is left out however close it is.
                        foreach (GameObject refugee in GameObject.FindGameObjectsWithTag("refugee1"))
                        {
                            // Travellers count only while their own fight flag is set.
                            if (refugee.GetComponent<TravelerScript>() != null && refugee.GetComponent<TravelerScript>().hp > 0 && refugee.GetComponent<TravelerScript>().fight && Haze.isVisible(refugee.transform.position))
                            {
                                this.enemies.Add(refugee);
                            }
                        }
                        foreach (GameObject refugee in GameObject.FindGameObjectsWithTag("refugee2"))
                        {
                            if (refugee.GetComponent<TravelerScript>() != null && refugee.GetComponent<TravelerScript>().hp > 0 && refugee.GetComponent<TravelerScript>().fight && Haze.isVisible(refugee.transform.position))
                            {
                                this.enemies.Add(refugee);
                            }
                        }
                        foreach (GameObject refugee in GameObject.FindGameObjectsWithTag("refugee3"))
                        {
                            if (refugee.GetComponent<TravelerScript>() != null && refugee.GetComponent<TravelerScript>().hp > 0 && refugee.GetComponent<TravelerScript>().fight && Haze.isVisible(refugee.transform.position))
                            {
                                this.enemies.Add(refugee);
                            }
                        }
                        // Nord units are taken whatever nordtrust is; only the enemy, nordaxe and
                        // nordbow tags and the nord buildings wait on nordtrust below 2.
                        foreach (GameObject nord in GameObject.FindGameObjectsWithTag("nord"))
                        {
                            if (nord != null && nord.GetComponent<NordScript>() != null && nord.GetComponent<NordScript>().hp > 0 && Haze.isVisible(nord.transform.position))
                            {
                                this.enemies.Add(nord);
                            }
                        }
                        // Necromancers, like every list in this block, are scanned only in the
                        // home region.
                        foreach (GameObject necromancer in GameObject.FindGameObjectsWithTag("necromancer"))
                        {
                            if (necromancer != null && necromancer.GetComponent<NecrScript>() != null && necromancer.GetComponent<NecrScript>().hp > 0 && Haze.isVisible(necromancer.transform.position))
                            {
                                this.enemies.Add(necromancer);
                            }
                        }
                        // Desert units become hostile when trust is negative or a desert travel
                        // fight is on. Every object tagged desertangry must carry a DesertScript.
                        if (DNS.trust < 0 || DNS.dtravelfighting)
                        {
                            // Example: trust -1 makes every visible living desertangry unit a
                            // target, while trust 0 does so only while dtravelfighting is set.
                            foreach (GameObject desertUnit in GameObject.FindGameObjectsWithTag("desertangry"))
                            {
                                if (desertUnit.GetComponent<DesertScript>().hp > 0 && Haze.isVisible(desertUnit.transform.position))
                                {
                                    this.enemies.Add(desertUnit);
                                }
                            }
                        }
                    }
                    // Tropic area 0 enemies, only while at war or when trust is at -2 or lower. A
                    // mining soldier ignores them.
                    if (this.tropic && !this.mining && this.tropiccount == 0)
                    {
                        // Example: tribestrust -1 keeps the tribe peaceful unless tropicwar is
                        // set, and -2 makes it hostile.
                        if (DNS.tropicwar || DNS.tribestrust <= -2)
                        {
                            // Every aborigen-tagged object must carry AborigenScript, since the
                            // component is read without a null test.
                            foreach (GameObject aborigen in GameObject.FindGameObjectsWithTag("aborigen"))
                            {
                                // Only aborigines of specialization 1 are targets, and everything
                                // with this tag must carry an AborigenScript.
                                if (aborigen.GetComponent<AborigenScript>().specialization == 1 && aborigen.GetComponent<AborigenScript>().hp > 0f && Haze.isVisible(aborigen.transform.position))
                                {
                                    this.enemies.Add(aborigen);
                                }
                            }
                            foreach (GameObject building in GameObject.FindGameObjectsWithTag("building"))
                            {
                                // Building types 70 and 73 are the only hostile structures here.
                                if (building.GetComponent<BuildingScript>() != null && building.GetComponent<BuildingScript>().building == 70 && Haze.isVisible(building.transform.position))
                                {
                                    this.enemies.Add(building);
                                }
                            }
                            foreach (GameObject bungalow in GameObject.FindGameObjectsWithTag("bungalow"))
                            {
                                // Every bungalow-tagged object must carry BuildingScript, as this
                                // loop reads it without a null test. Neither building loop here
                                // checks hp, only type and visibility.
                                if (bungalow.GetComponent<BuildingScript>().building == 73 && Haze.isVisible(bungalow.transform.position))
                                {
                                    this.enemies.Add(bungalow);
                                }
                            }
                        }
                    }
                    // Beasts are hostile in tropic area 1, or in the home region right of x =
                    // -400. They have no fog check, and those marked exit are skipped.
                    foreach (GameObject hound in GameObject.FindGameObjectsWithTag("hound"))
                    {
                        // Example: a hound at x -420 is ignored in the home region but hunted in
                        // area 1, and in area 0 no beast is hostile at all.
                        if (hound != null && hound.GetComponent<AborigenScript>().hp > 0f && ((this.tropic && this.tropiccount == 1) || (!this.tropic && hound.transform.position.x > -400f)))
                        {
                            if (!hound.GetComponent<AborigenScript>().exit)
                            {
                                this.enemies.Add(hound);
                            }
                        }
                    }
                    // Crabs and both naga tags use the same region and exit rules as hounds, and
                    // each object must carry AborigenScript.
                    foreach (GameObject crab in GameObject.FindGameObjectsWithTag("crab"))
                    {
                        if (crab != null && crab.GetComponent<AborigenScript>().hp > 0f && ((this.tropic && this.tropiccount == 1) || (!this.tropic && crab.transform.position.x > -400f)))
                        {
                            if (!crab.GetComponent<AborigenScript>().exit)
                            {
                                this.enemies.Add(crab);
                            }
                        }
                    }
                    foreach (GameObject naga in GameObject.FindGameObjectsWithTag("naga1"))
                    {
                        if (naga != null && naga.GetComponent<AborigenScript>().hp > 0f && ((this.tropic && this.tropiccount == 1) || (!this.tropic && naga.transform.position.x > -400f)))
                        {
                            if (!naga.GetComponent<AborigenScript>().exit)
                            {
                                this.enemies.Add(naga);
                            }
                        }
                    }
                    foreach (GameObject naga in GameObject.FindGameObjectsWithTag("naga2"))
                    {
                        if (naga != null && naga.GetComponent<AborigenScript>().hp > 0f && ((this.tropic && this.tropiccount == 1) || (!this.tropic && naga.transform.position.x > -400f)))
                        {
                            if (!naga.GetComponent<AborigenScript>().exit)
                            {
                                this.enemies.Add(naga);
                            }
                        }
                    }
                    // Nord buildings are targeted with no fog check and no region check while
                    // nordtrust is below 2.
                    if (DNS.nordtrust < 2)
                    {
                        // Nord buildings must carry BuildingScript and have hp above 0. The region
                        // is not tested, so they count from anywhere.
                        foreach (GameObject nordHall in GameObject.FindGameObjectsWithTag("nordratusha"))
                        {
                            if (nordHall != null && nordHall.GetComponent<BuildingScript>().hp > 0f)
                            {
                                this.enemies.Add(nordHall);
                            }
                        }
                        foreach (GameObject nordTower in GameObject.FindGameObjectsWithTag("nordtower"))
                        {
                            if (nordTower != null && nordTower.GetComponent<BuildingScript>().hp > 0f)
                            {
                                this.enemies.Add(nordTower);
                            }
                        }
                        foreach (GameObject nordHouse in GameObject.FindGameObjectsWithTag("nordhouse"))
                        {
                            if (nordHouse != null && nordHouse.GetComponent<BuildingScript>().hp > 0f)
                            {
                                this.enemies.Add(nordHouse);
                            }
                        }
                    }
                    // During the rogue war, every bandit and boss is an enemy.
                    bool roguewar = DNS.roguewar;
                    if (roguewar)
                    {
                        // During the rogue war every bandit is added, whatever its specialization.
                        foreach (GameObject bandit in GameObject.FindGameObjectsWithTag("bandit"))
                        {
                            if (bandit != null && bandit.GetComponent<BanditScript>().hp > 0 && Haze.isVisible(bandit.transform.position))
                            {
                                this.enemies.Add(bandit);
                            }
                        }
                        foreach (GameObject banditBoss in GameObject.FindGameObjectsWithTag("banditboss"))
                        {
                            if (banditBoss != null && banditBoss.GetComponent<BanditScript>().hp > 0 && Haze.isVisible(banditBoss.transform.position))
                            {
                                this.enemies.Add(banditBoss);
                            }
                        }
                    }
                    // Bandits of specialization 3 are always enemies. During the rogue war they
                    // are added a second time, which doubles their weight in the random pick
                    // below.
                    foreach (GameObject bandit in GameObject.FindGameObjectsWithTag("bandit"))
                    {
                        if (bandit != null && bandit.GetComponent<BanditScript>().specialization == 3 && bandit.GetComponent<BanditScript>().hp > 0 && Haze.isVisible(bandit.transform.position))
                        {
                            this.enemies.Add(bandit);
                        }
                    }
                    foreach (GameObject banditBoss in GameObject.FindGameObjectsWithTag("banditboss"))
                    {
                        if (banditBoss != null && banditBoss.GetComponent<BanditScript>().specialization == 3 && banditBoss.GetComponent<BanditScript>().hp > 0 && Haze.isVisible(banditBoss.transform.position))
                        {
                            this.enemies.Add(banditBoss);
                        }
                    }
                    // Heal candidates: living adults below maxhp within 12 units.
                    foreach (GameObject villager in GameObject.FindGameObjectsWithTag("man"))
                    {
                        // Children are never healed. Example: hp 9 of 10 at 8 units is added,
                        // while hp 10 of 10, or 9 of 10 at 12 units, is not.
                        if (villager != null && villager.GetComponent<Aborigen>().child == 0 && villager.GetComponent<Aborigen>().hp > 0f && villager.GetComponent<Aborigen>().hp < villager.GetComponent<Aborigen>().maxhp && Vector2.Distance(this.transform.position, villager.transform.position) < 12f)
                        {
                            this.people.Add(villager);
                        }
                    }
                    foreach (GameObject woman in GameObject.FindGameObjectsWithTag("woman"))
                    {
                        // Every woman-tagged object must carry Aborigen; unlike the man loop there
                        // is no null test on the element.
                        if (woman.GetComponent<Aborigen>().child == 0 && woman.GetComponent<Aborigen>().hp > 0f && woman.GetComponent<Aborigen>().hp < woman.GetComponent<Aborigen>().maxhp && Vector2.Distance(this.transform.position, woman.transform.position) < 12f)
                        {
                            this.people.Add(woman);
                        }
                    }
                    foreach (GameObject soldier in GameObject.FindGameObjectsWithTag("soldier"))
                    {
                        // This loop includes the scanning soldier itself when it is wounded, at
                        // distance 0, so a wounded healer can end up picking itself as friend.
                        if (soldier.GetComponent<SoldierScript>().hp > 0f && soldier.GetComponent<SoldierScript>().hp < soldier.GetComponent<SoldierScript>().maxhp && Vector2.Distance(this.transform.position, soldier.transform.position) < 12f)
                        {
                            this.people.Add(soldier);
                        }
                    }
                    // The hero is a heal candidate at any distance, and even at hp 0.
                    if (DNS.hero != null && DNS.hero.GetComponent<HeroScript>().hp < DNS.hero.GetComponent<HeroScript>().maxhp)
                    {
                        // The hero must carry HeroScript. It is added on hp alone, with no
                        // distance test and no death test.
                        this.people.Add(DNS.hero);
                    }
                    foreach (GameObject mercenary in GameObject.FindGameObjectsWithTag("mercenary"))
                    {
                        // Mercenaries count only while they are paid.
                        if (mercenary.GetComponent<MercenaryScript>().hp > 0f && mercenary.GetComponent<MercenaryScript>().hp < mercenary.GetComponent<MercenaryScript>().maxhp && DNS.payed && Vector2.Distance(this.transform.position, mercenary.transform.position) < 12f)
                        {
                            // DNS.payed gates every mercenary at once; while it is false, none of
                            // them is ever added.
                            this.people.Add(mercenary);
                        }
                    }
                    // closenemies holds enemies within 15 units. An empty closenemies sends the
                    // soldier home after a kill.
                    if (this.enemies.Count > 0 && this.enemies != null)
                    {
                        // Example: enemies at 10 and 20 units give closenemies one entry, the one
                        // at 10.
                        foreach (GameObject foe in this.enemies)
                        {
                            if (Vector2.Distance(this.transform.position, foe.transform.position) < 15f)
                            {
                                this.closenemies.Add(foe);
                            }
                        }
                        // An existing near from an earlier frame is kept here even if it has left
                        // the list, for example behind fog. It is replaced only by an enemy that
                        // is strictly closer.
                        if (this.near == null)
                        {
                            // The upper bound of the integer Random.Range is exclusive, so with
                            // one enemy both bounds are 0 and index 0 is chosen.
                            this.near = this.enemies[Random.Range(0, this.enemies.Count - 1)];
                        }
                        // The random seed target is then replaced by the nearest enemy. Strict
                        // less-than keeps the current target on ties.
                        foreach (GameObject foe in this.enemies)
                        {
                            // Example: near at 8 units and enemies at 5 and 6: the one at 5
                            // replaces 8, then 6 is not closer than 5, so near ends on the enemy
                            // at 5 units.
                            if (this.near != null && Vector2.Distance(this.transform.position, foe.transform.position) < Vector2.Distance(this.transform.position, this.near.transform.position))
                            {
                                this.near = foe;
                            }
                        }
                    }
                    // Repeats the seeding for a fighting soldier whose target was cleared this
                    // frame.
                    if (this.near == null && this.fight && this.enemies.Count > 0 && this.enemies != null)
                    {
                        this.near = this.enemies[Random.Range(0, this.enemies.Count - 1)];
                    }
                    // friend is the nearest wounded ally, used only by the healing wand (3).
                    if (this.people.Count > 0 && this.people != null)
                    {
                        // friend persists across frames like near and is seeded and tightened the
                        // same way, from people instead of enemies.
                        if (this.friend == null)
                        {
                            this.friend = this.people[Random.Range(0, this.people.Count - 1)];
                        }
                        foreach (GameObject person in this.people)
                        {
                            // A friend that has left people, for example by healing to full, stays
                            // until a strictly closer wounded ally appears or one of the death
                            // checks below drops it.
                            if (this.friend != null && Vector2.Distance(this.transform.position, person.transform.position) < Vector2.Distance(this.transform.position, this.friend.transform.position))
                            {
                                this.friend = person;
                            }
                        }
                    }
                    if (this.friend != null)
                    {
                        // A dead villager or soldier is dropped as friend.
                        if (this.friend.GetComponent<Aborigen>() != null && this.friend.GetComponent<Aborigen>().death)
                        {
                            // Both the Aborigen and the SoldierScript death flags are checked, so
                            // either kind of ally is released once it is marked dead.
                            this.friend = null;
                        }
                        if (this.friend != null && this.friend.GetComponent<SoldierScript>() != null && this.friend.GetComponent<SoldierScript>().death)
                        {
                            this.friend = null;
                        }
                    }
                    if (this.friend == null && this.fight && this.people.Count > 0 && this.people != null)
                    {
                        this.friend = this.people[Random.Range(0, this.people.Count - 1)];
                    }
                }
                // Uncrewed catapult: near becomes the nearest idle, living soldier within 12
                // units. The crewed check at line 105 clears it again later.
                if (this.catapult && !this.workbool)
                {
                    // Soldiers already fighting are left out, so the catapult only draws idle
                    // ones, and dead soldiers carry the tag dead and never appear here.
                    foreach (GameObject soldier in GameObject.FindGameObjectsWithTag("soldier"))
                    {
                        if (soldier.GetComponent<SoldierScript>().hp > 0f && !soldier.GetComponent<SoldierScript>().fight && Vector2.Distance(this.transform.position, soldier.transform.position) < 12f)
                        {
                            this.people.Add(soldier);
                        }
                    }
                    if (this.people.Count > 0 && this.people != null)
                    {
                        if (this.near == null)
                        {
                            this.near = this.people[Random.Range(0, this.people.Count - 1)];
                        }
                        foreach (GameObject person in this.people)
                        {
                            if (this.near != null && Vector2.Distance(this.transform.position, person.transform.position) < Vector2.Distance(this.transform.position, this.near.transform.position))
                            {
                                this.near = person;
                            }
                        }
                    }
                }
                // Regeneration: hptimer 300 falling by 15 per second gives +1 hp every 20 s while
                // below maxhp.
                if (this.hp < this.maxhp)
                {
                    // Example: at 60 frames per second each frame removes 0.25, so 1200 frames
                    // pass per hp point.
                    this.hptimer -= Time.deltaTime * 15f;
                    if (this.hptimer <= 0f)
                    {
                        this.hp += 1f;
                        // The timer is not reset when hp reaches maxhp, so regeneration after the
                        // next wound resumes from the leftover value rather than from 300.
                        this.hptimer = 300f;
                    }
                }
                if (this.chosen)
                {
                    // The selection material yields to the hit flash while damaged.
                    if (!this.damaged)
                    {
                        // Writing chosenone on every selected frame also restores the highlight as
                        // soon as a hit flash ends.
                        this.SR.sharedMaterial = this.chosenone;
                    }
                    // A right click is a move order. An uncrewed catapult ignores it.
                    bool buttonDown = Input.GetMouseButtonDown(1);
                    if (buttonDown)
                    {
                        // An uncrewed catapult ignores the whole order, including the voice line,
                        // the flag and the cancelling of fight.
                        if (!this.catapult || (this.catapult && this.workbool))
                        {
                            // While fightwalk is set the destination is kept, but walk is still
                            // switched on.
                            if (!this.fightwalk)
                            {
                                // Single selection: the click point becomes the walk point
                                // directly.
                                if (DNS.soldierschosen.Count < 2)
                                {
                                    // The click point uses screen depth 2. With an orthographic
                                    // camera the depth does not change the x and y taken from the
                                    // result.
                                    Vector3 point = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 2f));
                                    // Orders are accepted only in walkable x bands: home is x >
                                    // -326, tropic area 0 is -1018 to -912, area 1 is -633 to
                                    // -410.
                                    if (point.x > -326f && !this.tropic || (this.tropic && this.tropiccount == 0 && point.x < -912f && point.x > -1018f) || (this.tropic && this.tropiccount == 1 && point.x < -410f && point.x > -633f))
                                    {
                                        // Example: at home a click at x -330 is refused and one at
                                        // -320 accepted. A refused click leaves walkpoint
                                        // unchanged, yet walk is still raised below, so the
                                        // soldier heads for its previous point.
                                        this.walkpoint = point;
                                    }
                                }
                                else
                                {
                                    // Group selection: each soldier is offset 0.5 units per index
                                    // in soldierschosen, toward the camera centre. Example: index
                                    // 2 lands 1.0 unit from the click.
                                    Vector3 point = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0f));
                                    // The group branch uses screen depth 0 instead of 2 and
                                    // applies the same walkable bands before offsetting.
                                    if (point.x > -326f && !this.tropic || (this.tropic && this.tropiccount == 0 && point.x < -912f && point.x > -1018f) || (this.tropic && this.tropiccount == 1 && point.x < -410f && point.x > -633f))
                                    {
                                        if (point.x < Camera.main.transform.position.x)
                                        {
                                            // A soldier missing from the list gets IndexOf -1 and
                                            // is offset 0.5 the other way.
                                            this.walkpoint = new Vector2(point.x + (float)DNS.soldierschosen.IndexOf(base.gameObject) * 0.5f, point.y);
                                        }
                                        else
                                        {
                                            // Example: a click at x 10 with the camera at x 0 and
                                            // index 3 gives walkpoint x 8.5, and a click at x -10
                                            // gives -8.5.
                                            this.walkpoint = new Vector2(point.x - (float)DNS.soldierschosen.IndexOf(base.gameObject) * 0.5f, point.y);
                                        }
                                    }
                                }
                            }
                            // walk is raised even when fightwalk kept the old destination, and the
                            // combat block lowers it again on the same frame while near is set.
                            this.walk = true;
                            // A move order aborts any region travel in progress.
                            this.swim = false;
                            // A new order cancels demobilisation. Crewing is cancelled only for
                            // soldiers, since a catapult's workbool marks its crew.
                            this.dembel = false;
                            if (!this.catapult)
                            {
                                this.workbool = false;
                            }
                            if (!this.fightwalk)
                            {
                                // Without fightwalk the order ends the fight; with it, fight
                                // survives and the unit keeps attacking.
                                this.fight = false;
                                this.animate = false;
                            }
                            // Only the first selected unit speaks, and never the hero.
                            // soldierschosen must not be empty here.
                            if (DNS.soldierschosen[0].gameObject != DNS.hero && DNS.soldierschosen[0].gameObject == base.gameObject)
                            {
                                // Move orders use the wclick and rwclick clips for gender 0 and
                                // the mclick and rmclick clips for gender 1, a set separate from
                                // the selection lines.
                                if (this.gender == 0)
                                {
                                    int voice = Random.Range(1, 5);
                                    // GetMouseButtonDown is true for a single frame, so unlike the
                                    // selection voice this line plays once per click.
                                    this.thissource.Stop();
                                    if (Locale.Language == "Russian" || Locale.Language == "Ukrainian")
                                    {
                                        if (voice == 1)
                                        {
                                            this.thissource.PlayOneShot(this.rwclick1);
                                        }
                                        if (voice == 2)
                                        {
                                            this.thissource.PlayOneShot(this.rwclick2);
                                        }
                                        if (voice == 3)
                                        {
                                            this.thissource.PlayOneShot(this.rwclick3);
                                        }
                                        if (voice == 4)
                                        {
                                            this.thissource.PlayOneShot(this.rwclick4);
                                        }
                                    }
                                    else
                                    {
                                        if (voice == 1)
                                        {
                                            this.thissource.PlayOneShot(this.wclick1);
                                        }
                                        if (voice == 2)
                                        {
                                            this.thissource.PlayOneShot(this.wclick2);
                                        }
                                        if (voice == 3)
                                        {
                                            this.thissource.PlayOneShot(this.wclick3);
                                        }
                                        if (voice == 4)
                                        {
                                            this.thissource.PlayOneShot(this.wclick4);
                                        }
                                    }
                                }
                                if (this.gender == 1)
                                {
                                    int voice = Random.Range(1, 5);
                                    this.thissource.Stop();
                                    if (Locale.Language == "Russian" || Locale.Language == "Ukrainian")
                                    {
                                        if (voice == 1)
                                        {
                                            this.thissource.PlayOneShot(this.rmclick1);
                                        }
                                        if (voice == 2)
                                        {
                                            this.thissource.PlayOneShot(this.rmclick2);
                                        }
                                        if (voice == 3)
                                        {
                                            this.thissource.PlayOneShot(this.rmclick3);
                                        }
                                        if (voice == 4)
                                        {
                                            this.thissource.PlayOneShot(this.rmclick4);
                                        }
                                    }
                                    else
                                    {
                                        if (voice == 1)
                                        {
                                            this.thissource.PlayOneShot(this.mclick1);
                                        }
                                        if (voice == 2)
                                        {
                                            this.thissource.PlayOneShot(this.mclick2);
                                        }
                                        if (voice == 3)
                                        {
                                            this.thissource.PlayOneShot(this.mclick3);
                                        }
                                        if (voice == 4)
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
                    if (Input.GetMouseButtonDown(0) && !this.shown && !this.one_click)
                    {
                        // With the inventory open (invent != 0) only the horizontal test applies,
                        // so clicks over the lower panel stay.
                        if (this.invent == 0)
                        {
                            // The first group passes when the click lies outside the centre column
                            // of half-width Perc(39.9) or above height minus Perc(83.4). The
                            // second group passes for any click when fewer than two units are
                            // selected; otherwise the click must be at 350 px or more, at most
                            // width minus Perc(30), and not in the left strip of width Perc(31)
                            // below the top band. The 350 px limit is fixed and does not follow
                            // PercentScale.
                            if ((Input.mousePosition.x < (float)(Screen.width / 2) - Perc(39.9f) || Input.mousePosition.x > (float)(Screen.width / 2) + Perc(39.9f) || Input.mousePosition.y > (float)Screen.height - Perc(83.4f)) && (((Input.mousePosition.x >= Perc(31f) || Input.mousePosition.y >= (float)Screen.height - Perc(31f)) && Input.mousePosition.x <= (float)Screen.width - Perc(30f) && Input.mousePosition.x >= 350f) || DNS.soldierschosen.Count < 2))
                            {
                                // Each selected unit runs this test on its own, so in a group
                                // every unit clears only its own chosen flag.
                                this.chosen = false;
                                // The last selected unit also closes the soldier panel.
                                if (DNS.soldierschosen.Count < 2)
                                {
                                    // Only the last selected unit closes the panel and raises
                                    // open4; with two or more selected the panel stays open.
                                    DNS.soldchoose = false;
                                    DNS.open4 = true;
                                }
                            }
                        }
                        else
                        {
                            // With the inventory open only the x half of the test is used, so any
                            // click inside the centre column keeps the selection.
                            if (Input.mousePosition.x < (float)(Screen.width / 2) - Perc(39.9f) || Input.mousePosition.x > (float)(Screen.width / 2) + Perc(39.9f))
                            {
                                if (((Input.mousePosition.x >= Perc(31f) || Input.mousePosition.y >= (float)Screen.height - Perc(31f)) && Input.mousePosition.x <= (float)Screen.width - Perc(30f) && Input.mousePosition.x >= 350f) || DNS.soldierschosen.Count < 2)
                                {
                                    this.chosen = false;
                                    if (DNS.soldierschosen.Count < 2)
                                    {
                                        DNS.soldchoose = false;
                                        DNS.open4 = true;
                                    }
                                }
                            }
                        }
                    }
                    // A global deselect elsewhere clears this unit too.
                    if (!DNS.soldchoose)
                    {
                        // A panel closed by any other unit or code deselects this unit too, on
                        // this frame or the next depending on the order in which units update.
                        this.chosen = false;
                    }
                }
                else
                {
                    if (!this.damaged)
                    {
                        if (!this.shown)
                        {
                            // Unselected units show defaultone, or shownone while shown is set; a
                            // running hit flash keeps priority over both.
                            this.SR.sharedMaterial = this.defaultone;
                        }
                        else
                        {
                            this.SR.sharedMaterial = this.shownone;
                        }
                    }
                }
                // Executes a move order on x only. y is fixed per region.
                if (this.walk && !this.dembel)
                {
                    // animate is raised on every walking frame and lowered only on arrival, so the
                    // run clip covers the whole walk.
                    this.animate = true;
                    // While more than 0.25 units away the flag stands at the destination on the
                    // region's ground height. On arrival it is parked out of view at y = 60.
                    if (Vector2.Distance(this.transform.position, new Vector2(this.walkpoint.x, this.transform.position.y)) > 0.25f)
                    {
                        if (!this.tropic)
                        {
                            // The flag sits at a fixed depth of z 4. The ground height is -1.38 at
                            // home and -1.32 in the tropic.
                            this.flagg.transform.position = new Vector3(this.walkpoint.x, -1.38f, 4f);
                        }
                        else
                        {
                            this.flagg.transform.position = new Vector3(this.walkpoint.x, -1.32f, 4f);
                        }
                    }
                    else
                    {
                        // The flag is moved rather than hidden, and it keeps its x.
                        this.flagg.transform.position = new Vector3(this.walkpoint.x, 60f, 4f);
                        // Arrival tolerance for orders is 0.25, wider than the 0.1 used for the
                        // dembel walk and crewing.
                        this.walk = false;
                        this.animate = false;
                    }
                    // MoveTowards still runs on the arrival frame, so the last step toward
                    // walkpoint happens even after walk is lowered.
                    this.transform.position = Vector3.MoveTowards(this.transform.position, new Vector3(this.walkpoint.x, this.transform.position.y, this.transform.position.z), this.speed * Time.deltaTime);
                    if (this.transform.position.x - this.walkpoint.x < 0f)
                    {
                        this.transform.eulerAngles = new Vector3(0f, 0f, 0f);
                    }
                    if (this.transform.position.x - this.walkpoint.x > 0f)
                    {
                        this.transform.eulerAngles = new Vector3(0f, 180f, 0f);
                    }
                }
                // Auto-engage: an idle, unselected unit in mode 3 never starts a fight on its own.
                // An uncrewed catapult is excluded again below.
                if (this.near != null && this.mode != 3 && !this.walk && !this.chosen)
                {
                    // Crewed catapults auto-engage like soldiers; the outer test has already
                    // required the unit to be unselected and not walking.
                    if (!this.catapult || (this.catapult && this.workbool))
                    {
                        // Engagement radius is 15 units, the same as closenemies.
                        if (Vector2.Distance(this.transform.position, this.near.transform.position) < 15f)
                        {
                            // Nord and skeleton tags may hold a building without OrcScript. It is
                            // then judged by BuildingScript hp.
                            if (this.near.tag == "nordaxe" || this.near.tag == "nordbow" || this.near.tag == "skeleton" || this.near.tag == "skeletonarcher" || this.near.tag == "skeletonknight" || this.near.tag == "reaper")
                            {
                                // A tag in this group without OrcScript must carry BuildingScript,
                                // since the else branch reads it without a null test.
                                if (this.near.GetComponent<OrcScript>() != null)
                                {
                                    if (this.near.GetComponent<OrcScript>().hp > 0f)
                                    {
                                        this.walk = false;
                                        this.fight = true;
                                    }
                                }
                                else
                                {
                                    if (this.near.GetComponent<BuildingScript>().hp > 0f)
                                    {
                                        this.walk = false;
                                        this.fight = true;
                                    }
                                }
                            }
                            // altar and swamphouse targets are judged only by building hp, the
                            // same as the nord buildings.
                            if (this.near.tag == "nordratusha" || this.near.tag == "nordtower" || this.near.tag == "nordhouse" || this.near.tag == "altar" || this.near.tag == "swamphouse")
                            {
                                if (this.near.GetComponent<BuildingScript>().hp > 0f)
                                {
                                    this.walk = false;
                                    this.fight = true;
                                }
                            }
                            // From here the checks go by component rather than by tag, so any
                            // target carrying the script counts, and more than one test may set
                            // fight for the same target.
                            if (this.near.GetComponent<NordScript>() != null && this.near.GetComponent<NordScript>().hp > 0)
                            {
                                this.walk = false;
                                this.fight = true;
                            }
                            if (this.near.GetComponent<NecrScript>() != null && this.near.GetComponent<NecrScript>().hp > 0)
                            {
                                this.walk = false;
                                this.fight = true;
                            }
                            if (this.near.GetComponent<AborigenScript>() != null && this.near.GetComponent<AborigenScript>().hp > 0f)
                            {
                                this.walk = false;
                                this.fight = true;
                            }
                            if (this.near.GetComponent<DesertScript>() != null && this.near.GetComponent<DesertScript>().hp > 0)
                            {
                                this.walk = false;
                                this.fight = true;
                            }
                            if (this.near.GetComponent<BanditScript>() != null && this.near.GetComponent<BanditScript>().hp > 0)
                            {
                                this.walk = false;
                                this.fight = true;
                            }
                            // A cobold-tagged portal is a building and is judged by building hp.
                            if (this.near.tag == "cobold" || this.near.tag == "minecobold")
                            {
                                // Both the plain and the (Clone) name are excluded, since
                                // Instantiate appends (Clone) to the name of a copy.
                                if (this.near.name != "portal(Clone)" && this.near.name != "portal")
                                {
                                    if (this.near.GetComponent<CoboldScript>().hp > 0f)
                                    {
                                        this.walk = false;
                                        this.fight = true;
                                    }
                                }
                                else
                                {
                                    // A portal must carry BuildingScript, since it is read here
                                    // without a null test.
                                    if (this.near.GetComponent<BuildingScript>().hp > 0f)
                                    {
                                        this.walk = false;
                                        this.fight = true;
                                    }
                                }
                            }
                            // The first soldier in DNS.soldiers plays the attack announcement
                            // once. announcecheck is never cleared here.
                            if (DNS.soldiers.Count != 0 && !this.announcecheck && DNS.soldiers[0].gameObject == base.gameObject)
                            {
                                // announcecheck is per soldier and is never lowered in this
                                // method, so each soldier announces at most once here, and only
                                // the first entry of DNS.soldiers can announce at all.
                                if (Locale.Language != "Russian" && Locale.Language != "Ukrainian")
                                {
                                    // The announcement plays through the shared announcesound
                                    // source, not thissource, so the soldier's own mute
                                    // underground does not silence it.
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
                    // Without near this block does nothing except the cooldown refill at its end.
                    if (this.near != null)
                    {
                        if (!this.anim.enabled)
                        {
                            // The animator is turned on here because an idle crewed catapult and
                            // the death block each turn it off.
                            this.anim.enabled = true;
                        }
                        if (this.walk)
                        {
                            // Lowering walk stops the walk block from pulling the unit away from
                            // the fight on later frames.
                            this.walk = false;
                        }
                        // The flag follows the target at the home ground height, even inside the
                        // tropic region.
                        this.flagg.transform.position = new Vector3(this.near.transform.position.x, -1.38f, 4f);
                        // Example: attackrange 1.5 with the target 4 units to the right: the unit
                        // faces right and steps toward it each frame, then strikes once the gap on
                        // x is 1.5 or less.
                        if (Vector2.Distance(this.transform.position, new Vector2(this.near.transform.position.x, this.transform.position.y)) > this.attackrange)
                        {
                            this.animate = true;
                            if (this.transform.position.x - this.near.transform.position.x < 0f)
                            {
                                this.transform.eulerAngles = new Vector3(0f, 0f, 0f);
                            }
                            if (this.transform.position.x - this.near.transform.position.x > 0f)
                            {
                                this.transform.eulerAngles = new Vector3(0f, 180f, 0f);
                            }
                            // Facing is set before the step, so the sprite turns toward the target
                            // on the same frame it starts to move.
                            this.transform.position = Vector3.MoveTowards(this.transform.position, new Vector3(this.near.transform.position.x, this.transform.position.y, this.transform.position.z), this.speed * Time.deltaTime);
                        }
                        // Checked again after moving, so arriving and striking can happen in the
                        // same frame.
                        if (Vector2.Distance(this.transform.position, new Vector2(this.near.transform.position.x, this.transform.position.y)) <= this.attackrange)
                        {
                            // fightwalk ends on reaching range, so a later move order will end the
                            // fight again.
                            if (this.fightwalk)
                            {
                                this.fightwalk = false;
                            }
                            if (this.transform.position.x - this.near.transform.position.x < 0f)
                            {
                                this.transform.eulerAngles = new Vector3(0f, 0f, 0f);
                            }
                            if (this.transform.position.x - this.near.transform.position.x > 0f)
                            {
                                this.transform.eulerAngles = new Vector3(0f, 180f, 0f);
                            }
                            // Lowering animate keeps the run clip in the animation block from
                            // overriding the attack clip chosen below.
                            this.animate = false;
                            // The attack clip is chosen from weapon, gender and clothing. A
                            // clothint outside 0 to 5 plays no clip and the animator keeps its
                            // last one.
                            if (this.wand == 0 || this.wand == 3)
                            {
                                // Each weapon block repeats the same six clothing cases for both
                                // genders.
                                if (this.weapon == 0)
                                {
                                    // Here any gender other than 1 takes the woman clips, while
                                    // the voice blocks need gender exactly 0 or 1.
                                    if (this.gender == 1)
                                    {
                                        if (this.clothint == 0)
                                        {
                                            this.anim.Play("SoldierFisting");
                                        }
                                        if (this.clothint == 1)
                                        {
                                            this.anim.Play("FistingWarm");
                                        }
                                        if (this.clothint == 2)
                                        {
                                            this.anim.Play("FistingIron");
                                        }
                                        if (this.clothint == 3)
                                        {
                                            this.anim.Play("FistingBronze");
                                        }
                                        if (this.clothint == 4)
                                        {
                                            this.anim.Play("FistingDwarf");
                                        }
                                        if (this.clothint == 5)
                                        {
                                            this.anim.Play("FistingLeather");
                                        }
                                    }
                                    else
                                    {
                                        if (this.clothint == 0)
                                        {
                                            this.anim.Play("SoldierFistingWoman");
                                        }
                                        if (this.clothint == 1)
                                        {
                                            this.anim.Play("FistingWarmWoman");
                                        }
                                        if (this.clothint == 2)
                                        {
                                            this.anim.Play("FistingIronWoman");
                                        }
                                        if (this.clothint == 3)
                                        {
                                            this.anim.Play("FistingBronzeWoman");
                                        }
                                        if (this.clothint == 4)
                                        {
                                            this.anim.Play("FistingDwarfWoman");
                                        }
                                        if (this.clothint == 5)
                                        {
                                            this.anim.Play("FistingLeatherWoman");
                                        }
                                    }
                                }
                                if (this.weapon == 1)
                                {
                                    if (this.gender == 1)
                                    {
                                        if (this.clothint == 0)
                                        {
                                            this.anim.Play("SoldierClubing");
                                        }
                                        if (this.clothint == 1)
                                        {
                                            this.anim.Play("ClubingWarm");
                                        }
                                        if (this.clothint == 2)
                                        {
                                            this.anim.Play("ClubingIron");
                                        }
                                        if (this.clothint == 3)
                                        {
                                            this.anim.Play("ClubingBronze");
                                        }
                                        if (this.clothint == 4)
                                        {
                                            this.anim.Play("ClubingDwarf");
                                        }
                                        if (this.clothint == 5)
                                        {
                                            this.anim.Play("ClubingLeather");
                                        }
                                    }
                                    else
                                    {
                                        if (this.clothint == 0)
                                        {
                                            this.anim.Play("SoldierClubingWoman");
                                        }
                                        if (this.clothint == 1)
                                        {
                                            this.anim.Play("ClubingWarmWoman");
                                        }
                                        if (this.clothint == 2)
                                        {
                                            this.anim.Play("ClubingIronWoman");
                                        }
                                        if (this.clothint == 3)
                                        {
                                            this.anim.Play("ClubingBronzeWoman");
                                        }
                                        if (this.clothint == 4)
                                        {
                                            this.anim.Play("ClubingDwarfWoman");
                                        }
                                        if (this.clothint == 5)
                                        {
                                            this.anim.Play("ClubingLeatherWoman");
                                        }
                                    }
                                }
                                if (this.weapon == 2)
                                {
                                    if (this.gender == 1)
                                    {
                                        if (this.clothint == 0)
                                        {
                                            this.anim.Play("SoldierSwording");
                                        }
                                        if (this.clothint == 1)
                                        {
                                            this.anim.Play("SwordingWarm");
                                        }
                                        if (this.clothint == 2)
                                        {
                                            this.anim.Play("SwordingIron");
                                        }
                                        if (this.clothint == 3)
                                        {
                                            this.anim.Play("SwordingBronze");
                                        }
                                        if (this.clothint == 4)
                                        {
                                            this.anim.Play("SwordingDwarf");
                                        }
                                        if (this.clothint == 5)
                                        {
                                            this.anim.Play("SwordingLeather");
                                        }
                                    }
                                    else
                                    {
                                        if (this.clothint == 0)
                                        {
                                            this.anim.Play("SoldierSwordingWoman");
                                        }
                                        if (this.clothint == 1)
                                        {
                                            this.anim.Play("SwordingWarmWoman");
                                        }
                                        if (this.clothint == 2)
                                        {
                                            this.anim.Play("SwordingIronWoman");
                                        }
                                        if (this.clothint == 3)
                                        {
                                            this.anim.Play("SwordingBronzeWoman");
                                        }
                                        if (this.clothint == 4)
                                        {
                                            this.anim.Play("SwordingDwarfWoman");
                                        }
                                        if (this.clothint == 5)
                                        {
                                            this.anim.Play("WomanLeatherSwordingSoldier");
                                        }
                                    }
                                }
                                if (this.weapon == 3)
                                {
                                    if (this.gender == 1)
                                    {
                                        if (this.clothint == 0)
                                        {
                                            this.anim.Play("SoldierBowing");
                                        }
                                        if (this.clothint == 1)
                                        {
                                            this.anim.Play("BowingWarm");
                                        }
                                        if (this.clothint == 2)
                                        {
                                            this.anim.Play("BowingIron");
                                        }
                                        if (this.clothint == 3)
                                        {
                                            this.anim.Play("BowingBronze");
                                        }
                                        if (this.clothint == 4)
                                        {
                                            this.anim.Play("BowingDwarf");
                                        }
                                        if (this.clothint == 5)
                                        {
                                            this.anim.Play("BowingLeather");
                                        }
                                    }
                                    else
                                    {
                                        if (this.clothint == 0)
                                        {
                                            this.anim.Play("SoldierBowingWoman");
                                        }
                                        if (this.clothint == 1)
                                        {
                                            this.anim.Play("BowingWarmWoman");
                                        }
                                        if (this.clothint == 2)
                                        {
                                            this.anim.Play("BowingIronWoman");
                                        }
                                        if (this.clothint == 3)
                                        {
                                            this.anim.Play("BowingBronzeWoman");
                                        }
                                        if (this.clothint == 4)
                                        {
                                            this.anim.Play("BowingDwarfWoman");
                                        }
                                        if (this.clothint == 5)
                                        {
                                            this.anim.Play("BowingLeatherWoman");
                                        }
                                    }
                                }
                                if (this.weapon == 4)
                                {
                                    if (this.gender == 1)
                                    {
                                        if (this.clothint == 0)
                                        {
                                            this.anim.Play("shotgunfire");
                                        }
                                        if (this.clothint == 1)
                                        {
                                            this.anim.Play("ShotgunWarm");
                                        }
                                        if (this.clothint == 2)
                                        {
                                            this.anim.Play("ShotgunIron");
                                        }
                                        if (this.clothint == 3)
                                        {
                                            this.anim.Play("ShotgunBronze");
                                        }
                                        if (this.clothint == 4)
                                        {
                                            this.anim.Play("ShotgunDwarf");
                                        }
                                        if (this.clothint == 5)
                                        {
                                            this.anim.Play("ShotgunLeather");
                                        }
                                    }
                                    else
                                    {
                                        if (this.clothint == 0)
                                        {
                                            this.anim.Play("SoldierShootingWoman");
                                        }
                                        if (this.clothint == 1)
                                        {
                                            this.anim.Play("ShotgunWarmWoman");
                                        }
                                        if (this.clothint == 2)
                                        {
                                            this.anim.Play("ShotgunIronWoman");
                                        }
                                        if (this.clothint == 3)
                                        {
                                            this.anim.Play("ShotgunBronzeWoman");
                                        }
                                        if (this.clothint == 4)
                                        {
                                            this.anim.Play("ShotgunDwarfWoman");
                                        }
                                        if (this.clothint == 5)
                                        {
                                            this.anim.Play("ShotgunLeatherWoman");
                                        }
                                    }
                                }
                                if (this.weapon == 5)
                                {
                                    if (this.gender == 1)
                                    {
                                        if (this.clothint == 0)
                                        {
                                            this.anim.Play("Tomahawk");
                                        }
                                        if (this.clothint == 1)
                                        {
                                            this.anim.Play("TomahawkWarm");
                                        }
                                        if (this.clothint == 2)
                                        {
                                            this.anim.Play("TomahawkIron");
                                        }
                                        if (this.clothint == 3)
                                        {
                                            this.anim.Play("TomahawkBronze");
                                        }
                                        if (this.clothint == 4)
                                        {
                                            this.anim.Play("TomahawkDwarf");
                                        }
                                        if (this.clothint == 5)
                                        {
                                            this.anim.Play("TomahawkLeather");
                                        }
                                    }
                                    else
                                    {
                                        if (this.clothint == 0)
                                        {
                                            this.anim.Play("TomahawkWoman");
                                        }
                                        if (this.clothint == 1)
                                        {
                                            this.anim.Play("TomahawkWarmWoman");
                                        }
                                        if (this.clothint == 2)
                                        {
                                            this.anim.Play("TomahawkIronWoman");
                                        }
                                        if (this.clothint == 3)
                                        {
                                            this.anim.Play("TomahawkBronzeWoman");
                                        }
                                        if (this.clothint == 4)
                                        {
                                            this.anim.Play("TomahawkDwarfWoman");
                                        }
                                        if (this.clothint == 5)
                                        {
                                            this.anim.Play("TomahawkLeatherWoman");
                                        }
                                    }
                                }
                                if (this.weapon == 6)
                                {
                                    if (this.gender == 1)
                                    {
                                        if (this.clothint == 0)
                                        {
                                            this.anim.Play("DiskShot");
                                        }
                                        if (this.clothint == 1)
                                        {
                                            this.anim.Play("DiskShotWarm");
                                        }
                                        if (this.clothint == 2)
                                        {
                                            this.anim.Play("DiskShotIron");
                                        }
                                        if (this.clothint == 3)
                                        {
                                            this.anim.Play("DiskShotBronze");
                                        }
                                        if (this.clothint == 4)
                                        {
                                            this.anim.Play("DiskShotDwarf");
                                        }
                                        if (this.clothint == 5)
                                        {
                                            this.anim.Play("DiskShotLeather");
                                        }
                                    }
                                    else
                                    {
                                        if (this.clothint == 0)
                                        {
                                            this.anim.Play("DiskShotWoman");
                                        }
                                        if (this.clothint == 1)
                                        {
                                            this.anim.Play("DiskShotWarmWoman");
                                        }
                                        if (this.clothint == 2)
                                        {
                                            this.anim.Play("DiskShotIronWoman");
                                        }
                                        if (this.clothint == 3)
                                        {
                                            this.anim.Play("DiskShotBronzeWoman");
                                        }
                                        if (this.clothint == 4)
                                        {
                                            this.anim.Play("DiskShotDwarfWoman");
                                        }
                                        if (this.clothint == 5)
                                        {
                                            this.anim.Play("DiskShotLeatherWoman");
                                        }
                                    }
                                }
                                if (this.weapon == 7)
                                {
                                    if (this.gender == 1)
                                    {
                                        if (this.clothint == 0)
                                        {
                                            this.anim.Play("Kluchman");
                                        }
                                        if (this.clothint == 1)
                                        {
                                            this.anim.Play("KluchmanWarm");
                                        }
                                        if (this.clothint == 2)
                                        {
                                            this.anim.Play("KluchmanIron");
                                        }
                                        if (this.clothint == 3)
                                        {
                                            this.anim.Play("KluchmanBronze");
                                        }
                                        if (this.clothint == 4)
                                        {
                                            this.anim.Play("KluchmanDwarf");
                                        }
                                        if (this.clothint == 5)
                                        {
                                            this.anim.Play("KluchmanLeather");
                                        }
                                    }
                                    else
                                    {
                                        if (this.clothint == 0)
                                        {
                                            this.anim.Play("Kluchwoman");
                                        }
                                        if (this.clothint == 1)
                                        {
                                            this.anim.Play("KluchmanWarmWoman");
                                        }
                                        if (this.clothint == 2)
                                        {
                                            this.anim.Play("KluchmanIronWoman");
                                        }
                                        if (this.clothint == 3)
                                        {
                                            this.anim.Play("KluchmanBronzeWoman");
                                        }
                                        if (this.clothint == 4)
                                        {
                                            this.anim.Play("KluchmanDwarfWoman");
                                        }
                                        if (this.clothint == 5)
                                        {
                                            this.anim.Play("KluchmanLeatherWoman");
                                        }
                                    }
                                }
                                if (this.weapon == 8)
                                {
                                    if (this.gender == 1)
                                    {
                                        if (this.clothint == 0)
                                        {
                                            this.anim.Play("Nordaxeman");
                                        }
                                        if (this.clothint == 1)
                                        {
                                            this.anim.Play("NordaxeWarm");
                                        }
                                        if (this.clothint == 2)
                                        {
                                            this.anim.Play("NordaxeIron");
                                        }
                                        if (this.clothint == 3)
                                        {
                                            this.anim.Play("NordaxeBronze");
                                        }
                                        if (this.clothint == 4)
                                        {
                                            this.anim.Play("NordaxeDwarf");
                                        }
                                        if (this.clothint == 5)
                                        {
                                            this.anim.Play("NordaxeLeather");
                                        }
                                    }
                                    else
                                    {
                                        if (this.clothint == 0)
                                        {
                                            this.anim.Play("Nordaxewoman");
                                        }
                                        if (this.clothint == 1)
                                        {
                                            this.anim.Play("NordaxeWarmWoman");
                                        }
                                        if (this.clothint == 2)
                                        {
                                            this.anim.Play("NordaxeIronWoman");
                                        }
                                        if (this.clothint == 3)
                                        {
                                            this.anim.Play("NordaxeBronzeWoman");
                                        }
                                        if (this.clothint == 4)
                                        {
                                            this.anim.Play("NordaxeDwarfWoman");
                                        }
                                        if (this.clothint == 5)
                                        {
                                            this.anim.Play("NordaxeLeatherWoman");
                                        }
                                    }
                                }
                            }
                            // Wands 1, 2 and 4 have their own clip sets; wand 3 falls into the
                            // weapon clips above, and its healing clips play in the heal block
                            // further down.
                            if (this.wand == 1)
                            {
                                if (this.gender == 1)
                                {
                                    if (this.clothint == 0)
                                    {
                                        this.anim.Play("WandRubySoldier");
                                    }
                                    if (this.clothint == 1)
                                    {
                                        this.anim.Play("WandRubywarm");
                                    }
                                    if (this.clothint == 2)
                                    {
                                        this.anim.Play("WandRubyiron");
                                    }
                                    if (this.clothint == 3)
                                    {
                                        this.anim.Play("WandRubybronze");
                                    }
                                    if (this.clothint == 4)
                                    {
                                        this.anim.Play("WandRubydwarf");
                                    }
                                    if (this.clothint == 5)
                                    {
                                        this.anim.Play("WandRubyleather");
                                    }
                                }
                                else
                                {
                                    if (this.clothint == 0)
                                    {
                                        this.anim.Play("WandRubySoldierWoman");
                                    }
                                    if (this.clothint == 1)
                                    {
                                        this.anim.Play("WandRubywarmwoman");
                                    }
                                    if (this.clothint == 2)
                                    {
                                        this.anim.Play("WandRubyironwoman");
                                    }
                                    if (this.clothint == 3)
                                    {
                                        this.anim.Play("WandRubybronzewoman");
                                    }
                                    if (this.clothint == 4)
                                    {
                                        this.anim.Play("WandRubydwarfwoman");
                                    }
                                    if (this.clothint == 5)
                                    {
                                        this.anim.Play("WandRubyleatherwoman");
                                    }
                                }
                            }
                            if (this.wand == 2)
                            {
                                if (this.gender == 1)
                                {
                                    if (this.clothint == 0)
                                    {
                                        this.anim.Play("WandIceSoldier");
                                    }
                                    if (this.clothint == 1)
                                    {
                                        this.anim.Play("Wandicewarm");
                                    }
                                    if (this.clothint == 2)
                                    {
                                        this.anim.Play("Wandiceiron");
                                    }
                                    if (this.clothint == 3)
                                    {
                                        this.anim.Play("WandiceBronze");
                                    }
                                    if (this.clothint == 4)
                                    {
                                        this.anim.Play("Wandicedwarf");
                                    }
                                    if (this.clothint == 5)
                                    {
                                        this.anim.Play("Wandicelather");
                                    }
                                }
                                else
                                {
                                    if (this.clothint == 0)
                                    {
                                        this.anim.Play("WandIceSoldierWoman");
                                    }
                                    if (this.clothint == 1)
                                    {
                                        this.anim.Play("Wandicewarmwoman");
                                    }
                                    if (this.clothint == 2)
                                    {
                                        this.anim.Play("Wandiceironwoman");
                                    }
                                    if (this.clothint == 3)
                                    {
                                        this.anim.Play("Wandicebronzewoman");
                                    }
                                    if (this.clothint == 4)
                                    {
                                        this.anim.Play("Wandicedwarfwoman");
                                    }
                                    if (this.clothint == 5)
                                    {
                                        this.anim.Play("Wandiceileatherwoman");
                                    }
                                }
                            }
                            if (this.wand == 4)
                            {
                                if (this.gender == 1)
                                {
                                    if (this.clothint == 0)
                                    {
                                        this.anim.Play("WandTopazSoldier");
                                    }
                                    if (this.clothint == 1)
                                    {
                                        this.anim.Play("WandTopazwarm");
                                    }
                                    if (this.clothint == 2)
                                    {
                                        this.anim.Play("WandTopaziron");
                                    }
                                    if (this.clothint == 3)
                                    {
                                        this.anim.Play("WandTopazbronze");
                                    }
                                    if (this.clothint == 4)
                                    {
                                        this.anim.Play("WandTopazdwarf");
                                    }
                                    if (this.clothint == 5)
                                    {
                                        this.anim.Play("WandTopazleather");
                                    }
                                }
                                else
                                {
                                    if (this.clothint == 0)
                                    {
                                        this.anim.Play("WandTopazSoldierWoman");
                                    }
                                    if (this.clothint == 1)
                                    {
                                        this.anim.Play("WandTopazwarmwoman");
                                    }
                                    if (this.clothint == 2)
                                    {
                                        this.anim.Play("WandTopazironwoman");
                                    }
                                    if (this.clothint == 3)
                                    {
                                        this.anim.Play("WandTopazbronzewoman");
                                    }
                                    if (this.clothint == 4)
                                    {
                                        this.anim.Play("WandTopazdwarfwoman");
                                    }
                                    if (this.clothint == 5)
                                    {
                                        this.anim.Play("WandTopazleatherwoman");
                                    }
                                }
                            }
                            // Strike. Nothing in this method decreases attackspeed, so the
                            // countdown is expected elsewhere.
                            if (this.attackspeed <= 0f)
                            {
                                // Soldiers resolve the strike by weapon and wand; catapults fire a
                                // shell in the else branch.
                                if (!this.catapult)
                                {
                                    // Melee weapons show a damage number and blood at once. Bow
                                    // (3), gun (4), disk (6) and wands rely on their projectile.
                                    if (this.weapon != 3 && this.weapon != 4 && this.weapon != 6 && this.wand == 0)
                                    {
                                        // Blood spawns at the target's x on a fixed ground y of
                                        // -2.052.
                                        UnityEngine.Object.Instantiate<GameObject>(this.blood, new Vector2(this.near.transform.position.x, -2.052f), base.transform.rotation);
                                        // The text size is a share of the screen through Perc,
                                        // floored to a whole number.
                                        ComboText.FontSize = Mathf.FloorToInt(Perc(3.7f));
                                        ComboText.FontColor = DNS.hitcolor;
                                        // Example: damage 15 against a building shows 7, since
                                        // damage / 2 is integer division.
                                        if (this.near.GetComponent<BuildingScript>() != null)
                                        {
                                            // Buildings show half damage, matching the building hp
                                            // loss below.
                                            ComboText.AddEntry(this.damage / 2, new Vector2(Camera.main.WorldToScreenPoint(this.near.transform.position).x, (float)this.screenPos.y - Perc(22f)));
                                        }
                                        else
                                        {
                                            // screenPos is only read in this method; the number is
                                            // placed at the target's screen x and at screenPos.y
                                            // minus Perc(22).
                                            ComboText.AddEntry(this.damage, new Vector2(Camera.main.WorldToScreenPoint(this.near.transform.position).x, (float)this.screenPos.y - Perc(22f)));
                                        }
                                    }
                                    // Fist hits apply to whichever enemy scripts the target
                                    // carries. Several can apply to one object.
                                    if (this.weapon == 0 && this.wand == 0)
                                    {
                                        this.thissource.PlayOneShot(this.fistsound);
                                        // The fist block tests each enemy script in turn, so an
                                        // object carrying several of them receives a hit through
                                        // each one.
                                        if (this.near.GetComponent<OrcScript>() != null)
                                        {
                                            // Perk rule: perk 12 or food type 4 deals damage - 5,
                                            // and perk 11 deals damage + 5.
                                            if (this.perk != 11 && this.perk != 12 && DNS.foodtype != 4)
                                            {
                                                // Example: damage 20 deals 20 normally, 15 with perk
                                                // 12 or food type 4, and 25 with perk 11 when the
                                                // food type is not 4.
                                                this.near.GetComponent<OrcScript>().Damage(this.damage);
                                            }
                                            if (this.perk == 12 || DNS.foodtype == 4)
                                            {
                                                this.near.GetComponent<OrcScript>().Damage(this.damage - 5);
                                            }
                                            if (this.perk == 11)
                                            {
                                                this.near.GetComponent<OrcScript>().Damage(this.damage + 5);
                                            }
                                            if (this.weapon == 2 || this.weapon == 5 || this.weapon == 8)
                                            {
                                                if (Random.Range(1, 10) == 1 && this.near.GetComponent<OrcScript>().type != 1)
                                                {
                                                    this.near.GetComponent<OrcScript>().bloodb = true;
                                                }
                                            }
                                            if (this.vampirizm && this.hp < this.maxhp)
                                            {
                                                // Vampirism heals 10% of damage. Example: damage 20
                                                // gives +2 hp, which may pass maxhp until the clamp
                                                // next frame.
                                                this.hp += (float)this.damage * 0.1f;
                                            }
                                        }
                                        if (this.near.GetComponent<BuildingScript>() != null)
                                        {
                                            // A building loses a random 1 to (damage / 2 - 1).
                                            // Example: damage 20 gives 1 to 9. At damage below 4,
                                            // both bounds equal 1, so the loss is always 1.
                                            this.near.GetComponent<BuildingScript>().hp -= (float)Random.Range(1, this.damage / 2);
                                        }
                                        // Nord units take the same perk rule as OrcScript targets.
                                        if (this.near.GetComponent<NordScript>() != null)
                                        {
                                            if (this.perk != 11 && this.perk != 12 && DNS.foodtype != 4)
                                            {
                                                this.near.GetComponent<NordScript>().Damage(this.damage);
                                            }
                                            if (this.perk == 12 || DNS.foodtype == 4)
                                            {
                                                this.near.GetComponent<NordScript>().Damage(this.damage - 5);
                                            }
                                            if (this.perk == 11)
                                            {
                                                this.near.GetComponent<NordScript>().Damage(this.damage + 5);
                                            }
                                        }
                                        // Travellers are hit only in the fist block; the blade
                                        // block has no TravelerScript branch.
                                        if (this.near.GetComponent<TravelerScript>() != null)
                                        {
                                            if (this.perk != 11 && this.perk != 12 && DNS.foodtype != 4)
                                            {
                                                this.near.GetComponent<TravelerScript>().Damage(this.damage);
                                            }
                                            if (this.perk == 12 || DNS.foodtype == 4)
                                            {
                                                this.near.GetComponent<TravelerScript>().Damage(this.damage - 5);
                                            }
                                            if (this.perk == 11)
                                            {
                                                this.near.GetComponent<TravelerScript>().Damage(this.damage + 5);
                                            }
                                        }
                                        if (this.near.GetComponent<NecrScript>() != null)
                                        {
                                            if (this.perk != 11 && this.perk != 12 && DNS.foodtype != 4)
                                            {
                                                this.near.GetComponent<NecrScript>().Damage(this.damage);
                                            }
                                            if (this.perk == 12 || DNS.foodtype == 4)
                                            {
                                                this.near.GetComponent<NecrScript>().Damage(this.damage - 5);
                                            }
                                            if (this.perk == 11)
                                            {
                                                this.near.GetComponent<NecrScript>().Damage(this.damage + 5);
                                            }
                                        }
                                        if (this.near.GetComponent<BanditScript>() != null)
                                        {
                                            if (this.perk != 11 && this.perk != 12 && DNS.foodtype != 4)
                                            {
                                                this.near.GetComponent<BanditScript>().Damage(this.damage);
                                            }
                                            if (this.perk == 12 || DNS.foodtype == 4)
                                            {
                                                this.near.GetComponent<BanditScript>().Damage(this.damage - 5);
                                            }
                                            if (this.perk == 11)
                                            {
                                                this.near.GetComponent<BanditScript>().Damage(this.damage + 5);
                                            }
                                            if (this.weapon == 2 || this.weapon == 5 || this.weapon == 8)
                                            {
                                                if (Random.Range(1, 10) == 1)
                                                {
                                                    this.near.GetComponent<BanditScript>().bloodb = true;
                                                }
                                            }
                                        }
                                        if (this.near.GetComponent<DesertScript>() != null)
                                        {
                                            if (this.perk != 11 && this.perk != 12 && DNS.foodtype != 4)
                                            {
                                                this.near.GetComponent<DesertScript>().Damage(this.damage);
                                            }
                                            if (this.perk == 12 || DNS.foodtype == 4)
                                            {
                                                this.near.GetComponent<DesertScript>().Damage(this.damage - 5);
                                            }
                                            if (this.perk == 11)
                                            {
                                                this.near.GetComponent<DesertScript>().Damage(this.damage + 5);
                                            }
                                            if (this.weapon == 2 || this.weapon == 5 || this.weapon == 8)
                                            {
                                                if (Random.Range(1, 10) == 1)
                                                {
                                                    this.near.GetComponent<DesertScript>().bloodb = true;
                                                }
                                            }
                                        }
                                        if (this.near.GetComponent<AborigenScript>() != null)
                                        {
                                            if (this.perk != 11 && this.perk != 12 && DNS.foodtype != 4)
                                            {
                                                this.near.GetComponent<AborigenScript>().Damage(this.damage);
                                            }
                                            if (this.perk == 12 || DNS.foodtype == 4)
                                            {
                                                this.near.GetComponent<AborigenScript>().Damage(this.damage - 5);
                                            }
                                            if (this.perk == 11)
                                            {
                                                this.near.GetComponent<AborigenScript>().Damage(this.damage + 5);
                                            }
                                            if (this.weapon == 2 || this.weapon == 5 || this.weapon == 8)
                                            {
                                                if (Random.Range(1, 10) == 1 && this.near.GetComponent<AborigenScript>().specialization != 4)
                                                {
                                                    this.near.GetComponent<AborigenScript>().bloodb = true;
                                                }
                                            }
                                        }
                                        if (this.near.GetComponent<AnimalScript>() != null)
                                        {
                                            if (this.perk != 11 && this.perk != 12 && DNS.foodtype != 4)
                                            {
                                                this.near.GetComponent<AnimalScript>().Damage(this.damage);
                                            }
                                            if (this.perk == 12 || DNS.foodtype == 4)
                                            {
                                                this.near.GetComponent<AnimalScript>().Damage(this.damage - 5);
                                            }
                                            if (this.perk == 11)
                                            {
                                                this.near.GetComponent<AnimalScript>().Damage(this.damage + 5);
                                            }
                                            // An animal that is hit turns to fight this soldier.
                                            if (!this.near.GetComponent<AnimalScript>().fight)
                                            {
                                                this.near.GetComponent<AnimalScript>().fight = true;
                                            }
                                            // The animal's near is pointed at this soldier on
                                            // every hit, so it turns on whoever struck it last.
                                            this.near.GetComponent<AnimalScript>().near = base.gameObject;
                                        }
                                        // Cobolds named portal are buildings, so they skip
                                        // CoboldScript damage and take building hp loss instead.
                                        if (this.near.GetComponent<CoboldScript>() != null && this.near.name != "portal")
                                        {
                                            // Plain portal and portal(Clone) objects are both
                                            // skipped for CoboldScript damage.
                                            if (this.near.name != "portal(Clone)")
                                            {
                                                this.near.GetComponent<CoboldScript>().Damage(this.damage);
                                            }
                                        }
                                        // minecobold portals are recognised only by the plain
                                        // name, cobold portals by either name, and both lose
                                        // building hp like other buildings.
                                        if (((this.near.tag == "cobold" || this.near.tag == "minecobold") && this.near.name == "portal") || (this.near.tag == "cobold" && this.near.name == "portal(Clone)"))
                                        {
                                            this.near.GetComponent<BuildingScript>().hp -= (float)Random.Range(1, this.damage / 2);
                                        }
                                    }
                                    // Club, sword, tomahawk and key weapons hit like fists but
                                    // with the blade sound and without the bleed roll.
                                    if (this.weapon == 1 || this.weapon == 2 || this.weapon == 5 || this.weapon == 7)
                                    {
                                        // Weapons 1, 2, 5 and 7 share the sword sound and this
                                        // damage block.
                                        this.thissource.PlayOneShot(this.swordsound);
                                        // Only OrcScript hits feed vampirism; the other enemy
                                        // scripts in this block give no hp back.
                                        if (this.near.GetComponent<OrcScript>() != null)
                                        {
                                            if (this.perk != 12 && this.perk != 11 && DNS.foodtype != 4)
                                            {
                                                this.near.GetComponent<OrcScript>().Damage(this.damage);
                                            }
                                            if (this.perk == 12 || DNS.foodtype == 4)
                                            {
                                                this.near.GetComponent<OrcScript>().Damage(this.damage - 5);
                                            }
                                            if (this.perk == 11)
                                            {
                                                this.near.GetComponent<OrcScript>().Damage(this.damage + 5);
                                            }
                                            if (this.vampirizm && this.hp < this.maxhp)
                                            {
                                                this.hp += (float)this.damage * 0.1f;
                                            }
                                        }
                                        // Example: damage 10 removes 1 to 4 building hp, since
                                        // Random.Range(1, 5) excludes 5.
                                        if (this.near.GetComponent<BuildingScript>() != null)
                                        {
                                            this.near.GetComponent<BuildingScript>().hp -= (float)Random.Range(1, this.damage / 2);
                                        }
                                        if (this.near.GetComponent<NordScript>() != null)
                                        {
                                            if (this.perk != 12 && this.perk != 11 && DNS.foodtype != 4)
                                            {
                                                this.near.GetComponent<NordScript>().Damage(this.damage);
                                            }
                                            if (this.perk == 12 || DNS.foodtype == 4)
                                            {
                                                this.near.GetComponent<NordScript>().Damage(this.damage - 5);
                                            }
                                            if (this.perk == 11)
                                            {
                                                this.near.GetComponent<NordScript>().Damage(this.damage + 5);
                                            }
                                        }
                                        if (this.near.GetComponent<NecrScript>() != null)
                                        {
                                            if (this.perk != 11 && this.perk != 12 && DNS.foodtype != 4)
                                            {
                                                this.near.GetComponent<NecrScript>().Damage(this.damage);
                                            }
                                            if (this.perk == 12 || DNS.foodtype == 4)
                                            {
                                                this.near.GetComponent<NecrScript>().Damage(this.damage - 5);
                                            }
                                            if (this.perk == 11)
                                            {
                                                this.near.GetComponent<NecrScript>().Damage(this.damage + 5);
                                            }
                                        }
                                        if (this.near.GetComponent<BanditScript>() != null)
                                        {
                                            if (this.perk != 11 && this.perk != 12 && DNS.foodtype != 4)
                                            {
                                                this.near.GetComponent<BanditScript>().Damage(this.damage);
                                            }
                                            if (this.perk == 12 || DNS.foodtype == 4)
                                            {
                                                this.near.GetComponent<BanditScript>().Damage(this.damage - 5);
                                            }
                                            if (this.perk == 11)
                                            {
                                                this.near.GetComponent<BanditScript>().Damage(this.damage + 5);
                                            }
                                        }
                                        if (this.near.GetComponent<DesertScript>() != null)
                                        {
                                            if (this.perk != 12 && this.perk != 11 && DNS.foodtype != 4)
                                            {
                                                this.near.GetComponent<DesertScript>().Damage(this.damage);
                                            }
                                            if (this.perk == 12 || DNS.foodtype == 4)
                                            {
                                                this.near.GetComponent<DesertScript>().Damage(this.damage - 5);
                                            }
                                            if (this.perk == 11)
                                            {
                                                this.near.GetComponent<DesertScript>().Damage(this.damage + 5);
                                            }
                                        }
                                        if (this.near.GetComponent<AborigenScript>() != null)
                                        {
                                            if (this.perk != 12 && this.perk != 11 && DNS.foodtype != 4)
                                            {
                                                this.near.GetComponent<AborigenScript>().Damage(this.damage);
                                            }
                                            if (this.perk == 12 || DNS.foodtype == 4)
                                            {
                                                this.near.GetComponent<AborigenScript>().Damage(this.damage - 5);
                                            }
                                            if (this.perk == 11)
                                            {
                                                this.near.GetComponent<AborigenScript>().Damage(this.damage + 5);
                                            }
                                        }
                                        // In this block cobolds are hit through CoboldScript
                                        // whenever it is present, whatever the object's name.
                                        if (this.near.GetComponent<CoboldScript>() != null)
                                        {
                                            if (this.perk != 12 && this.perk != 11 && DNS.foodtype != 4)
                                            {
                                                this.near.GetComponent<CoboldScript>().Damage(this.damage);
                                            }
                                            if (this.perk == 12 || DNS.foodtype == 4)
                                            {
                                                this.near.GetComponent<CoboldScript>().Damage(this.damage - 5);
                                            }
                                            if (this.perk == 11)
                                            {
                                                this.near.GetComponent<CoboldScript>().Damage(this.damage + 5);
                                            }
                                        }
                                        if (this.near.GetComponent<AnimalScript>() != null)
                                        {
                                            if (this.perk != 11 && this.perk != 12 && DNS.foodtype != 4)
                                            {
                                                this.near.GetComponent<AnimalScript>().Damage(this.damage);
                                            }
                                            if (this.perk == 12 || DNS.foodtype == 4)
                                            {
                                                this.near.GetComponent<AnimalScript>().Damage(this.damage - 5);
                                            }
                                            if (this.perk == 11)
                                            {
                                                this.near.GetComponent<AnimalScript>().Damage(this.damage + 5);
                                            }
                                            if (!this.near.GetComponent<AnimalScript>().fight)
                                            {
                                                this.near.GetComponent<AnimalScript>().fight = true;
                                            }
                                            this.near.GetComponent<AnimalScript>().near = base.gameObject;
                                            // Cooldown reset, applied in order so the last match
                                            // wins: normal is max, mask is 0.75 × max, rage is max
                                            // / 2, and rage overrides mask. Example: max 40 gives
                                            // 40, 30 or 20.
                                            if (!this.rage)
                                            {
                                                // This reset sits inside the animal branch, so it
                                                // runs only for animal targets; the general reset
                                                // after the weapon branches covers the others.
                                                this.attackspeed = this.maxattackspeed;
                                            }
                                            if (this.mask)
                                            {
                                                this.attackspeed = this.maxattackspeed * 0.75f;
                                            }
                                            if (this.rage)
                                            {
                                                this.attackspeed = this.maxattackspeed / 2f;
                                            }
                                        }
                                    }
                                    // The bow spawns an arrow. ArrowScript receives the shooter
                                    // and target and applies the hit.
                                    if (this.weapon == 3)
                                    {
                                        // The arrow copies the shooter's rotation, so the facing
                                        // set above decides its starting rotation.
                                        GameObject shot = UnityEngine.Object.Instantiate<GameObject>(this.arrow, base.transform.position, base.transform.rotation);
                                        this.thissource.PlayOneShot(this.arrowsound);
                                        // ArrowScript gets both ends: parent is the shooter and
                                        // aim is the target at the moment of firing.
                                        shot.GetComponent<ArrowScript>().parent = base.gameObject;
                                        shot.GetComponent<ArrowScript>().aim = this.near;
                                        if (!this.rage)
                                        {
                                            this.attackspeed = this.maxattackspeed;
                                        }
                                        if (this.mask)
                                        {
                                            this.attackspeed = this.maxattackspeed * 0.75f;
                                        }
                                        if (this.rage)
                                        {
                                            this.attackspeed = this.maxattackspeed / 2f;
                                        }
                                    }
                                    if (this.weapon == 4)
                                    {
                                        // The gun sets no cooldown of its own and relies on the
                                        // general reset below.
                                        this.thissource.PlayOneShot(this.shootsound);
                                        GameObject shot = UnityEngine.Object.Instantiate<GameObject>(this.bullet, base.transform.position, base.transform.rotation);
                                        shot.GetComponent<ArrowScript>().parent = base.gameObject;
                                        shot.GetComponent<ArrowScript>().aim = this.near;
                                    }
                                    // Weapon 5 already dealt its damage in the blade block; this
                                    // block only sets its cooldown, which the general reset then
                                    // replaces.
                                    if (this.weapon == 5)
                                    {
                                        if (!this.rage)
                                        {
                                            this.attackspeed = this.maxattackspeed;
                                        }
                                        if (this.mask)
                                        {
                                            this.attackspeed = this.maxattackspeed * 0.75f;
                                        }
                                        if (this.rage)
                                        {
                                            this.attackspeed = this.maxattackspeed / 2f;
                                        }
                                    }
                                    if (this.weapon == 6)
                                    {
                                        // The disk spawns 0.2 units below centre.
                                        GameObject shot = UnityEngine.Object.Instantiate<GameObject>(this.disk, new Vector2(base.transform.position.x, base.transform.position.y - 0.2f), base.transform.rotation);
                                        shot.GetComponent<ArrowScript>().parent = base.gameObject;
                                        shot.GetComponent<ArrowScript>().aim = this.near;
                                        if (!this.rage)
                                        {
                                            // Example: max 40 gives 55, or 31 with mask, or 35
                                            // with rage; the general reset below then replaces
                                            // these with 40, 30 or 20.
                                            this.attackspeed = this.maxattackspeed + 15f;
                                        }
                                        if (this.mask)
                                        {
                                            this.attackspeed = this.maxattackspeed * 0.775f;
                                        }
                                        if (this.rage)
                                        {
                                            this.attackspeed = this.maxattackspeed / 2f + 15f;
                                        }
                                    }
                                    if (this.weapon == 7)
                                    {
                                        if (!this.rage)
                                        {
                                            // Example: max 40 gives 50 here, 30.4 with mask or 20
                                            // with rage, before the general reset replaces it.
                                            this.attackspeed = this.maxattackspeed + 10f;
                                        }
                                        if (this.mask)
                                        {
                                            this.attackspeed = this.maxattackspeed * 0.76f;
                                        }
                                        if (this.rage)
                                        {
                                            this.attackspeed = this.maxattackspeed / 2f;
                                        }
                                    }
                                    if (this.weapon == 8)
                                    {
                                        if (!this.rage)
                                        {
                                            this.attackspeed = this.maxattackspeed + 10f;
                                        }
                                        if (this.mask)
                                        {
                                            this.attackspeed = this.maxattackspeed * 0.76f;
                                        }
                                        if (this.rage)
                                        {
                                            this.attackspeed = this.maxattackspeed / 2f;
                                        }
                                    }
                                    if (this.wand == 1)
                                    {
                                        // The fireball, iceball and darkball are handed to
                                        // ArrowScript the same way as the arrow.
                                        GameObject shot = UnityEngine.Object.Instantiate<GameObject>(this.fireball, base.transform.position, base.transform.rotation);
                                        shot.GetComponent<ArrowScript>().parent = base.gameObject;
                                        shot.GetComponent<ArrowScript>().aim = this.near;
                                        if (!this.rage)
                                        {
                                            this.attackspeed = this.maxattackspeed;
                                        }
                                        if (this.mask)
                                        {
                                            this.attackspeed = this.maxattackspeed * 0.75f;
                                        }
                                        if (this.rage)
                                        {
                                            this.attackspeed = this.maxattackspeed / 2f;
                                        }
                                    }
                                    if (this.wand == 2)
                                    {
                                        GameObject shot = UnityEngine.Object.Instantiate<GameObject>(this.iceball, base.transform.position, base.transform.rotation);
                                        shot.GetComponent<ArrowScript>().parent = base.gameObject;
                                        shot.GetComponent<ArrowScript>().aim = this.near;
                                        if (!this.rage)
                                        {
                                            this.attackspeed = this.maxattackspeed;
                                        }
                                        if (this.mask)
                                        {
                                            this.attackspeed = this.maxattackspeed * 0.75f;
                                        }
                                        if (this.rage)
                                        {
                                            this.attackspeed = this.maxattackspeed / 2f;
                                        }
                                    }
                                    if (this.wand == 4)
                                    {
                                        GameObject shot = UnityEngine.Object.Instantiate<GameObject>(this.darkball, base.transform.position, base.transform.rotation);
                                        shot.GetComponent<ArrowScript>().parent = base.gameObject;
                                        shot.GetComponent<ArrowScript>().aim = this.near;
                                        if (!this.rage)
                                        {
                                            this.attackspeed = this.maxattackspeed;
                                        }
                                        if (this.mask)
                                        {
                                            this.attackspeed = this.maxattackspeed * 0.75f;
                                        }
                                        if (this.rage)
                                        {
                                            this.attackspeed = this.maxattackspeed / 2f;
                                        }
                                    }
                                    // This general reset follows every weapon branch, so each
                                    // weapon ends with the same cooldown rule.
                                    if (!this.rage)
                                    {
                                        // Example: max 40 ends at 40, at 30 with mask only, or at
                                        // 20 with rage whatever mask is.
                                        this.attackspeed = this.maxattackspeed;
                                    }
                                    if (this.mask)
                                    {
                                        this.attackspeed = this.maxattackspeed * 0.75f;
                                    }
                                    if (this.rage)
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
                                    // shootsound serves as both the gun sound and the catapult
                                    // launch sound.
                                    this.thissource.PlayOneShot(this.shootsound);
                                    GameObject shot = UnityEngine.Object.Instantiate<GameObject>(this.shell, base.transform.position, base.transform.rotation);
                                    shot.GetComponent<ShellScript>().speed = Mathf.Abs(base.transform.position.x - this.near.transform.position.x);
                                    // The catapult sets max first; the shared reset after this
                                    // branch still applies mask and rage.
                                    this.attackspeed = this.maxattackspeed;
                                }
                                // This reset runs after both soldier and catapult strikes, so
                                // every strike ends with a cooldown of max, 0.75 × max or max / 2.
                                if (!this.rage)
                                {
                                    this.attackspeed = this.maxattackspeed;
                                }
                                if (this.mask)
                                {
                                    this.attackspeed = this.maxattackspeed * 0.75f;
                                }
                                if (this.rage)
                                {
                                    this.attackspeed = this.maxattackspeed / 2f;
                                }
                            }
                        }
                    }
                    // Any leftover non-positive cooldown is refilled, so a unit is never left
                    // ready with no delay.
                    if (this.attackspeed <= 0f)
                    {
                        // This refill runs whether or not a strike happened, so a unit still
                        // closing in, or one with no target, is never left holding a ready
                        // cooldown.
                        if (!this.rage)
                        {
                            this.attackspeed = this.maxattackspeed;
                        }
                        if (this.mask)
                        {
                            this.attackspeed = this.maxattackspeed * 0.75f;
                        }
                        if (this.rage)
                        {
                            this.attackspeed = this.maxattackspeed / 2f;
                        }
                    }
                }
                // Kill handling, one block per enemy kind. Mode 1 keeps a dead target. A mining
                // soldier is handled in the cobold block.
                if (this.near != null && this.near.GetComponent<OrcScript>() != null && this.near.GetComponent<OrcScript>().hp <= 0f && !this.mining && this.mode != 1)
                {
                    // Faith is granted only on the frame the death value equals 25 exactly, so
                    // other death timings give none.
                    if (DNS.dark && this.near.GetComponent<OrcScript>().death == 25f && Random.Range(1, 2) == 1)
                    {
                        // Random.Range(1, 2) always returns 1, so under dark the only condition
                        // that varies is death being exactly 25.
                        DNS.faith++;
                    }
                    // closenemies was built from living enemies only, so the dead target itself
                    // never keeps the soldier fighting.
                    this.near = null;
                    if (this.closenemies.Count == 0)
                    {
                        this.fight = false;
                        this.animate = false;
                        // With no enemy within 15, the soldier walks back to defpos.
                        this.walkpoint = this.defpos;
                        // defpos is the return point; in this method it changes only when a mode 2
                        // unit goes idle.
                        this.walk = true;
                    }
                }
                // This repeats the kill test after near may have been cleared, so it fires only
                // when the block above did not, such as in mode 1, where the dead target is kept.
                if (this.near != null && this.near.GetComponent<OrcScript>() != null && this.near.GetComponent<OrcScript>().hp <= 0f && !this.mining)
                {
                    this.fightwalk = false;
                }
                if (this.near != null)
                {
                    // Peace with the north (nordtrust 2) drops nord building targets. Every object
                    // with these tags must carry a BuildingScript.
                    if (this.near.tag == "nordratusha" || this.near.tag == "nordtower" || this.near.tag == "nordhouse")
                    {
                        // Example: nordtrust rising to 2 mid-fight drops a nord building target
                        // here on the next frame, without sending the soldier home.
                        if (DNS.nordtrust == 2)
                        {
                            this.near = null;
                        }
                        if (this.near != null && this.near.GetComponent<BuildingScript>().hp <= 0f && !this.mining && this.mode != 1)
                        {
                            this.near = null;
                            if (this.closenemies.Count == 0)
                            {
                                this.fight = false;
                                this.animate = false;
                                this.walkpoint = this.defpos;
                                this.walk = true;
                            }
                        }
                        if (this.near != null && this.near.GetComponent<BuildingScript>() != null && this.near.GetComponent<BuildingScript>().hp <= 0f && !this.mining)
                        {
                            this.fightwalk = false;
                            // Zero cooldown lets the next target be struck immediately.
                            this.attackspeed = 0f;
                        }
                    }
                }
                if (this.near != null && this.near.tag == "nord" && !this.mining)
                {
                    // Every nord-tagged target must carry NordScript, since it is read here
                    // without a null test.
                    if (this.near.GetComponent<NordScript>().hp <= 0 && this.mode != 1)
                    {
                        bool dark = DNS.dark;
                        if (dark)
                        {
                            // Nord kills add faith under dark with no timing test and no roll.
                            DNS.faith++;
                        }
                        this.near = null;
                        if (this.closenemies.Count == 0)
                        {
                            this.fight = false;
                            this.animate = false;
                            this.walkpoint = this.defpos;
                            this.walk = true;
                        }
                    }
                    if (this.near != null && this.near.GetComponent<NordScript>() != null && this.near.GetComponent<NordScript>().hp <= 0 && !this.mining)
                    {
                        this.fightwalk = false;
                    }
                }
                if (this.near != null && this.near.tag == "necromancer" && !this.mining)
                {
                    if (this.near.GetComponent<NecrScript>().hp <= 0 && this.mode != 1)
                    {
                        bool dark2 = DNS.dark;
                        if (dark2)
                        {
                            DNS.faith++;
                        }
                        this.near = null;
                        if (this.closenemies.Count == 0)
                        {
                            this.fight = false;
                            this.animate = false;
                            this.walkpoint = this.defpos;
                            this.walk = true;
                        }
                    }
                    if (this.near != null && this.near.GetComponent<NecrScript>() != null && this.near.GetComponent<NecrScript>().hp <= 0 && !this.mining)
                    {
                        this.fightwalk = false;
                    }
                }
                if (this.near != null)
                {
                    if (this.near.tag == "bandit" || this.near.tag == "banditboss")
                    {
                        if (!this.mining && this.mode != 1 && this.near.GetComponent<BanditScript>().hp <= 0)
                        {
                            // Bandit faith needs dtimer exactly 38 at the moment of the check,
                            // like the exact 25 and 60 values used for other kinds.
                            if (DNS.dark && this.near.GetComponent<BanditScript>().dtimer == 38f)
                            {
                                DNS.faith++;
                            }
                            this.near = null;
                            if (this.closenemies.Count == 0)
                            {
                                this.fight = false;
                                this.animate = false;
                                this.walkpoint = this.defpos;
                                this.walk = true;
                            }
                        }
                    }
                    if (this.near != null && this.near.GetComponent<BanditScript>() != null && this.near.GetComponent<BanditScript>().hp <= 0 && !this.mining)
                    {
                        this.fightwalk = false;
                    }
                }
                if (this.near != null)
                {
                    if (this.near.tag == "desertangry" && !this.mining && this.mode != 1 && this.near.GetComponent<DesertScript>().hp <= 0)
                    {
                        // Desert faith needs death exactly 60 at the moment of the check.
                        if (DNS.dark && this.near.GetComponent<DesertScript>().death == 60f)
                        {
                            DNS.faith++;
                        }
                        this.near = null;
                        if (this.closenemies.Count == 0)
                        {
                            this.fight = false;
                            this.animate = false;
                            this.walkpoint = this.defpos;
                            this.walk = true;
                        }
                    }
                    if (this.near != null && this.near.GetComponent<DesertScript>() != null && this.near.GetComponent<DesertScript>().hp <= 0 && !this.mining)
                    {
                        this.fightwalk = false;
                    }
                }
                if (this.near != null)
                {
                    if (this.near.tag == "cobold" || this.near.tag == "minecobold")
                    {
                        // In the mine, a dead cobold is replaced by a random enemy. With none
                        // left, the soldier is moved to mine depth y -13.2 and stops.
                        if (this.mining && this.mode != 1)
                        {
                            if (this.near.name != "portal" && this.near.name != "portal(Clone)")
                            {
                                // Every non-portal cobold target must carry CoboldScript.
                                if (this.near.GetComponent<CoboldScript>().hp <= 0f)
                                {
                                    if (DNS.dark && this.near.GetComponent<CoboldScript>().death == 38f)
                                    {
                                        DNS.faith++;
                                    }
                                    if (this.enemies.Count != 0 && this.enemies != null)
                                    {
                                        // The next mine target is drawn at random from the enemy
                                        // list, not chosen by distance.
                                        this.near = this.enemies[Random.Range(0, this.enemies.Count - 1)];
                                    }
                                    else
                                    {
                                        this.near = null;
                                    }
                                    if (this.near == null)
                                    {
                                        if (this.gender == 1)
                                        {
                                            // y -13.2 is set only for gender 0 and 1, so any other
                                            // gender value keeps its y.
                                            this.transform.position = new Vector2(this.transform.position.x, -13.2f);
                                        }
                                        if (this.gender == 0)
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
                                if (this.near.GetComponent<BuildingScript>().hp <= 0f)
                                {
                                    // The run animation is raised with no new walkpoint.
                                    this.animate = true;
                                    this.near = null;
                                }
                            }
                        }
                    }
                    if (this.near != null && this.near.GetComponent<CoboldScript>() != null && this.near.GetComponent<CoboldScript>().hp <= 0f && this.mining)
                    {
                        this.fightwalk = false;
                    }
                }
                if (this.near != null)
                {
                    // A dead animal is parked with t 3000 and released. The enemy list is cleared
                    // so nothing is retargeted this frame.
                    if (this.near.GetComponent<AnimalScript>() != null && !this.mining && this.mode != 1 && this.near.GetComponent<AnimalScript>().hp <= 0f)
                    {
                        bool dark3 = DNS.dark;
                        if (dark3)
                        {
                            // Animals and aborigines add 2 faith under dark; every other kind adds
                            // 1.
                            DNS.faith += 2;
                        }
                        this.near.GetComponent<AnimalScript>().t = 3000f;
                        this.near.GetComponent<AnimalScript>().fight = false;
                        // The animal's own fight and near are cleared, so it stops targeting this
                        // soldier.
                        this.near.GetComponent<AnimalScript>().near = null;
                        this.enemies.Clear();
                        this.near = null;
                        // near was cleared just above, so this test always passes; after an animal
                        // kill the fight ends and the soldier does not walk back to defpos.
                        if (this.near == null)
                        {
                            this.fight = false;
                            this.animate = false;
                        }
                    }
                    if (this.near != null && this.near.GetComponent<AnimalScript>() != null && this.near.GetComponent<AnimalScript>().hp <= 0f && !this.mining)
                    {
                        this.fightwalk = false;
                    }
                }
                if (this.near != null && this.near.GetComponent<AborigenScript>() != null && !this.mining && this.mode != 1 && this.near.GetComponent<AborigenScript>().hp <= 0f)
                {
                    bool dark4 = DNS.dark;
                    if (dark4)
                    {
                        DNS.faith += 2;
                    }
                    this.near = null;
                    if (this.closenemies.Count == 0)
                    {
                        this.fight = false;
                        this.animate = false;
                        this.walkpoint = this.defpos;
                        this.walk = true;
                    }
                }
                if (this.near != null && this.near.GetComponent<AborigenScript>() != null && this.near.GetComponent<AborigenScript>().hp <= 0f && !this.mining)
                {
                    this.fightwalk = false;
                }
                // Healing wand (3): walks to friend and restores 5 hp per cooldown. Units that are
                // selected or walking do not heal.
                if (this.friend != null && this.wand == 3 && !this.walk && !this.chosen)
                {
                    // Healers approach friend on x and stop within attackrange, the same reach
                    // used for attacks.
                    if (Vector2.Distance(this.transform.position, new Vector2(this.friend.transform.position.x, this.transform.position.y)) > this.attackrange)
                    {
                        this.animate = true;
                        if (this.transform.position.x - this.friend.transform.position.x < 0f)
                        {
                            this.transform.eulerAngles = new Vector3(0f, 0f, 0f);
                        }
                        if (this.transform.position.x - this.friend.transform.position.x > 0f)
                        {
                            this.transform.eulerAngles = new Vector3(0f, 180f, 0f);
                        }
                        this.transform.position = Vector3.MoveTowards(this.transform.position, new Vector3(this.friend.transform.position.x, this.transform.position.y, this.transform.position.z), this.speed * Time.deltaTime);
                    }
                    // The reach test runs again after the step, so arriving and healing can happen
                    // on the same frame.
                    if (Vector2.Distance(this.transform.position, new Vector2(this.friend.transform.position.x, this.transform.position.y)) <= this.attackrange)
                    {
                        if (this.transform.position.x - this.friend.transform.position.x < 0f)
                        {
                            this.transform.eulerAngles = new Vector3(0f, 0f, 0f);
                        }
                        if (this.transform.position.x - this.friend.transform.position.x > 0f)
                        {
                            this.transform.eulerAngles = new Vector3(0f, 180f, 0f);
                        }
                        this.animate = false;
                        if (this.wand == 3)
                        {
                            if (this.gender == 1)
                            {
                                if (this.clothint == 0)
                                {
                                    this.anim.Play("WandMalachiteSoldier");
                                }
                                if (this.clothint == 1)
                                {
                                    this.anim.Play("WandMalachitewarm");
                                }
                                if (this.clothint == 2)
                                {
                                    this.anim.Play("WandMalachiteiron");
                                }
                                if (this.clothint == 3)
                                {
                                    this.anim.Play("WandMalachitebronze");
                                }
                                if (this.clothint == 4)
                                {
                                    this.anim.Play("WandMalachitedwarf");
                                }
                                if (this.clothint == 5)
                                {
                                    this.anim.Play("WandMalachiteleather");
                                }
                            }
                            else
                            {
                                if (this.clothint == 0)
                                {
                                    this.anim.Play("WandMalachiteSoldierWoman");
                                }
                                if (this.clothint == 1)
                                {
                                    this.anim.Play("WandMalachitewarmwoman");
                                }
                                if (this.clothint == 2)
                                {
                                    this.anim.Play("WandMalachiteironwoman");
                                }
                                if (this.clothint == 3)
                                {
                                    this.anim.Play("WandMalachitebronzewoman");
                                }
                                if (this.clothint == 4)
                                {
                                    this.anim.Play("WandMalachitedwarfwoman");
                                }
                                if (this.clothint == 5)
                                {
                                    this.anim.Play("WandMalachiteleatherwoman");
                                }
                            }
                        }
                        // Healing uses attackspeed, the same cooldown as strikes.
                        if (this.attackspeed <= 0f && this.wand == 3)
                        {
                            ComboText.FontSize = Mathf.FloorToInt(Perc(4f));
                            ComboText.FontColor = DNS.healcolor;
                            // The heal number is always shown as 5, 4 % of the screen tall, 26 %
                            // up.
                            ComboText.AddEntry(5, new Vector2(Camera.main.WorldToScreenPoint(this.friend.transform.position).x, (float)this.screenPos.y - Perc(26f)));
                            // Example: a friend at 48 of 50 gets +5 and reaches 53; a soldier
                            // friend is brought back to 50 by the hp clamp in its own Update.
                            if (this.friend.GetComponent<Aborigen>() != null)
                            {
                                // A friend who is already full is dropped instead of healed.
                                if (this.friend.GetComponent<Aborigen>().hp < this.friend.GetComponent<Aborigen>().maxhp)
                                {
                                    this.friend.GetComponent<Aborigen>().hp += 5f;
                                }
                                else
                                {
                                    // A full friend is released only when the cooldown fires, so
                                    // the healer may stand next to it until then.
                                    this.friend = null;
                                }
                            }
                            // friend is read again because the Aborigen branch may have just
                            // cleared it.
                            if (this.friend != null && this.friend.GetComponent<SoldierScript>() != null)
                            {
                                if (this.friend.GetComponent<SoldierScript>().hp < this.friend.GetComponent<SoldierScript>().maxhp)
                                {
                                    this.friend.GetComponent<SoldierScript>().hp += 5f;
                                }
                                else
                                {
                                    this.friend = null;
                                }
                            }
                            if (!this.rage)
                            {
                                this.attackspeed = this.maxattackspeed;
                            }
                            if (this.mask)
                            {
                                this.attackspeed = this.maxattackspeed * 0.75f;
                            }
                            if (this.rage)
                            {
                                this.attackspeed = this.maxattackspeed / 2f;
                            }
                            // With damagest 5, each heal has a 1 in 9 chance to raise godmood and
                            // faith, while godmood is below 100.
                            if (DNS.damagest == 5 && Random.Range(1, 10) == 1 && DNS.godmood < 100)
                            {
                                DNS.godmood++;
                                DNS.faith++;
                            }
                        }
                    }
                }
                // A fight with no target ends so the idle animation can take over.
                if (this.near == null && this.fight)
                {
                    this.fight = false;
                    this.animate = false;
                }
                // The head is reactivated after crewing or death logic hid it, as long as the unit
                // is alive.
                if (this.headobj != null && !this.headobj.activeSelf)
                {
                    this.headobj.SetActive(true);
                }
                // The run clip plays every frame while animate is set. Catapults have a single
                // walk clip.
                bool animate = this.animate;
                if (animate)
                {
                    // The animator is switched on because an uncrewed catapult, an idle crewed
                    // catapult and the death block each turn it off.
                    this.anim.enabled = true;
                    if (!this.catapult)
                    {
                        if (this.gender == 1)
                        {
                            if (this.clothint == 0)
                            {
                                // Clothing 0 to 5 each have a run clip; other clothint values
                                // leave the previous clip playing.
                                this.anim.Play("SoldierRun");
                            }
                            if (this.clothint == 1)
                            {
                                this.anim.Play("RunWarm");
                            }
                            if (this.clothint == 2)
                            {
                                this.anim.Play("RunIron");
                            }
                            if (this.clothint == 3)
                            {
                                this.anim.Play("RunBronze");
                            }
                            if (this.clothint == 4)
                            {
                                this.anim.Play("RunDwarf");
                            }
                            if (this.clothint == 5)
                            {
                                this.anim.Play("RunLeather");
                            }
                        }
                        else
                        {
                            if (this.clothint == 0)
                            {
                                this.anim.Play("SoldierRunWoman");
                            }
                            if (this.clothint == 1)
                            {
                                this.anim.Play("RunWarmWoman");
                            }
                            if (this.clothint == 2)
                            {
                                this.anim.Play("RunIronWoman");
                            }
                            if (this.clothint == 3)
                            {
                                this.anim.Play("RunBronzeWoman");
                            }
                            if (this.clothint == 4)
                            {
                                this.anim.Play("RunDwarfWoman");
                            }
                            if (this.clothint == 5)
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
                // This idle block runs only for living units that are neither moving nor fighting.
                if (!this.animate && !this.fight && this.hp > 0f)
                {
                    // Idle clips exist only for clothing 0, 2, 3 and 5. Values 1 and 4 keep the
                    // last clip.
                    if (this.wand != 3 || (this.wand == 3 && this.friend == null) || (this.wand == 3 && this.chosen))
                    {
                        if (this.catapult)
                        {
                            // Idle crewed catapults end each frame with the animator off, so the
                            // catapultrip sprite set at the top of this method stays visible.
                            this.anim.enabled = false;
                        }
                        else
                        {
                            // Mode 2 makes the current position the return point, so units in this
                            // mode stay where they stop.
                            if (this.mode == 2 && this.defpos != this.transform.position)
                            {
                                // Example: a mode 2 soldier that stops at x 5 gets defpos x 5, so
                                // after its next kill with no close enemies it walks back to 5.
                                this.defpos = this.transform.position;
                            }
                            if (this.gender == 0)
                            {
                                if (this.clothint == 0)
                                {
                                    this.anim.Play("SoldierIdleWoman");
                                }
                                if (this.clothint == 2)
                                {
                                    this.anim.Play("IronIdleWoman");
                                }
                                if (this.clothint == 3)
                                {
                                    this.anim.Play("CopperIdleWoman");
                                }
                                if (this.clothint == 5)
                                {
                                    this.anim.Play("LeatherIdleWoman");
                                }
                            }
                            else
                            {
                                if (this.clothint == 0)
                                {
                                    this.anim.Play("SoldierIdle");
                                }
                                if (this.clothint == 2)
                                {
                                    this.anim.Play("IronIdle");
                                }
                                if (this.clothint == 3)
                                {
                                    this.anim.Play("CopperIdle");
                                }
                                if (this.clothint == 5)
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
            // Each step of the death visuals checks the current state first and changes only what
            // differs.
            bool activeSelf = this.headobj.activeSelf;
            if (activeSelf)
            {
                this.headobj.SetActive(false);
            }
            if (this.SR.sprite != this.rip)
            {
                this.SR.sprite = this.rip;
            }
            bool enabled = this.anim.enabled;
            if (enabled)
            {
                // With the animator off, no clip can replace the rip sprite.
                this.anim.enabled = false;
            }
            bool chosen = this.chosen;
            if (chosen)
            {
                this.chosen = false;
                // open4 is raised whenever a selected unit dies, the same flag set on travel and
                // on the last deselection.
                DNS.open4 = true;
                // The panel closes only when this was the sole selected unit.
                if (DNS.soldierschosen.Count == 1)
                {
                    // Example: with three selected, a dying member clears only its own chosen flag
                    // and the panel stays open.
                    DNS.soldchoose = false;
                }
            }
        }
        // The flag is shown only while selected. A dead but selected unit keeps it active.
        bool chosen2 = this.chosen;
        if (chosen2)
        {
            if (!this.death)
            {
                if (!this.flagg.activeSelf)
                {
                    // A living selected unit shows both the flag object and its renderer.
                    this.flagg.SetActive(true);
                }
                if (!this.flagg.GetComponent<SpriteRenderer>().enabled)
                {
                    this.flagg.GetComponent<SpriteRenderer>().enabled = true;
                }
            }
            else
            {
                if (!this.flagg.activeSelf)
                {
                    // A dead selected unit only reactivates the flag object; its renderer is left
                    // as it was.
                    this.flagg.SetActive(true);
                }
            }
        }
        else
        {
            bool enabled2 = this.flagg.GetComponent<SpriteRenderer>().enabled;
            if (enabled2)
            {
                // Unselected units hide the flag through its renderer and leave the object active,
                // so the walk block can keep moving it.
                this.flagg.GetComponent<SpriteRenderer>().enabled = false;
            }
        }
        // The death clip matching the clothing plays while hp is 0 or less and death is not yet
        // set.
        if (this.hp <= 0f)
        {
            // Catapults take the countdown branch instead of a clip, since they have no head and
            // no clothing clips.
            if (!this.catapult)
            {
                bool activeSelf2 = this.headobj.activeSelf;
                if (activeSelf2)
                {
                    this.headobj.SetActive(false);
                }
                // The clip is requested every frame until death is set, and clothing 1 has no
                // death clip here, so such a unit keeps its previous clip.
                if (!this.death)
                {
                    if (this.gender == 1)
                    {
                        if (this.clothint == 0)
                        {
                            this.anim.Play("SoldierDeath");
                        }
                        if (this.clothint == 2)
                        {
                            this.anim.Play("DeathIron");
                        }
                        if (this.clothint == 3)
                        {
                            this.anim.Play("DeathBronze");
                        }
                        if (this.clothint == 4)
                        {
                            this.anim.Play("DeathDwarf");
                        }
                        if (this.clothint == 5)
                        {
                            this.anim.Play("DeathLeather");
                        }
                    }
                    else
                    {
                        if (this.clothint == 0)
                        {
                            this.anim.Play("SoldierDeathWoman");
                        }
                        if (this.clothint == 2)
                        {
                            this.anim.Play("DeathIronWoman");
                        }
                        if (this.clothint == 3)
                        {
                            this.anim.Play("DeathBronzeWoman");
                        }
                        if (this.clothint == 4)
                        {
                            this.anim.Play("DeathDwarfWoman");
                        }
                        if (this.clothint == 5)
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
                // CatapultDeath is requested on every frame of the countdown.
                this.anim.Play("CatapultDeath");
                // Example: a deathtimer of 40 lasts 2 s at 20 per second.
                if (this.deathtimer <= 0f)
                {
                    this.thissource.PlayOneShot(this.mdeath);
                    if (this.structure != null)
                    {
                        // The crew object is inactive and its script is off, so destroying it here
                        // is the only way it leaves the scene in this method.
                        UnityEngine.Object.Destroy(this.structure);
                    }
                    // The count drops on the frame the timer expires; Destroy takes effect at the
                    // frame end, so the catapult does not run this again.
                    DNS.catapultcount--;
                    UnityEngine.Object.Destroy(base.gameObject);
                }
            }
        }
    }
}
