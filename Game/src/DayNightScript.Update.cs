/*
 * Runs the per-frame loop of the day clock and its overlays. Update refreshes cached references,
 * records where a mouse drag starts, advances Timer and the day counters, and queues season
 * messages. It then runs time-scale control, wheel scrolling, the message countdown, achievement
 * reporting and debug keys, in that order. OnGUI draws whichever windows their flags have opened.
 * The steps share state through the class's fields: showaut, showautint and showtimeraut describe
 * the message on screen, which ShowAut counts down and TimeScaleController reads to decide whether
 * to freeze time, and curtime is the speed restored when a freeze ends.
 */
using UnityEngine;

public partial class DayNightScript : MonoBehaviour {
    /// <summary>
    /// Unity runs this on the fixed time step and does not call it while Time.timeScale is 0, so
    /// Locale.Apply stops during the freezes set elsewhere in this class.
    /// </summary>
    void FixedUpdate()
    {        
        Locale.Apply();
    }

    /// <summary>
    /// Runs the day clock as the menu runs its sky (MenuScript.Update): Timer goes from 0 to 3000
    /// at 20 a second of game time, Blend follows it (MenuScript.SkyBlend), and each wrap of Timer
    /// starts a new day.
    /// </summary>
    void Update()
    {
        // Runs first so that tagged objects spawned after start, or objects destroyed since the
        // last frame, are looked up again before the rest of the frame.
        NullComponentFuller();
        // The units' drag box (their OnGUI) runs from where the left button went down. While the
        // button is up the point follows the mouse, so only a drag makes a box.
        if (Input.GetMouseButtonDown(0) || !Input.GetMouseButton(0))
        {
            // Input.mousePosition is in screen pixels with the origin at the bottom left, unlike
            // Event.current.mousePosition used in ChapelVoid, whose y grows downward.
            mouseclickx = Input.mousePosition.x;
            mouseclicky = Input.mousePosition.y;
        }
        // The start idle runs out at 60 ticks a second, as DesertScript's does; the villagers'
        // panels wait for it (Aborigen's OnGUI).
        if (starttimer > 0)
            starttimer -= Time.deltaTime * 60;
        // Time.deltaTime is scaled by Time.timeScale, so the clock stands still during a freeze
        // and runs double at speed 2. At speed 1 a full day of 3000 takes 150 seconds.
        Timer += Time.deltaTime * 20;
        Blend = MenuScript.SkyBlend(Timer, Blend);
        // Only the second half of the cycle updates SunsetBlend: Blend 0.75 gives 0.5 and Blend 1
        // gives 0. At or below 0.5 it keeps its last value.
        if (Blend > 0.5f)
            SunsetBlend = (1 - Blend) * 2;
        // Timer is set to 0 rather than reduced by 3000, so any overshoot is dropped: 3000.4
        // starts the next day at 0. At most one day can pass per frame.
        if (Timer > 3000)
        {
            Timer = 0;
            // days drives the season check here and the day-36 achievement. alldays is raised
            // alongside it, though the Alpha6 debug key raises only days.
            days++;
            alldays++;
            // A new season is announced on the day the ground changes (SoilScript): autumn on day
            // 13, winter on 19, spring on 31 (ShowAutDraw's messages 1 to 3).
            int season = days == 13 ? 1 : days == 19 ? 2 : days == 31 ? 3 : 0;
            // Days other than 13, 19 and 31 give 0, and 0 queues nothing, so an ordinary day
            // starts no message.
            if (season > 0)
            {
                showaut = true;
                showautint = season;
                // 550 sits under ShowAut's 551 cap. Season messages are below 4, so ShowAut
                // freezes time. With Time.deltaTime then 0, it takes 3 a frame once stargui passes
                // 26, which is about 184 frames to run out.
                showtimeraut = 550f;
            }
        }
        // ShowAut runs after TimeScaleController, so its freeze for messages below 4, or its
        // restore of curtime when a message ends, is the scale the next frame starts with.
        TimeScaleController();
        Scroller();
        ShowAut();
        SetSteamAchievement();
        DebugInput1();
    }

    /// <summary>
    /// The windows run every GUI event while their flags are set: the chapel, the traders, the
    /// construction menu with its tooltips, and the current story message.
    /// </summary>
    void OnGUI()
    {
        // The chapel is checked first: ChapelVoid clears trade, hattrade and buildmenu, so while
        // it is open the later windows are skipped in the same call. OnGUI runs once per GUI
        // event, which can be several times a frame.
        if (chapelb)
            ChapelVoid();
        if (trade)
            Trading();
        if (hattrade)
            HatTrading();
        if (buildmenu)
        {
            BuildingMenu();
            // Immediate-mode GUI paints in call order, so the descriptions drawn here appear over
            // the menu.
            BuildingMenuDescr();
        }
        // ShowAutDraw only draws; the message's timing is kept by ShowAut, called from Update.
        if (showaut)
            ShowAutDraw();
    }

    /// <summary>
    /// Does nothing while debug is set, so nothing reaches Steam then. Each test stands alone, so
    /// passing a higher tier also sets every lower tier of the same counter in the same call. A
    /// condition that holds calls SetAchievement and StoreStats on every frame it holds.
    /// </summary>
    void SetSteamAchievement()
    {
        if (!debug)
        {
            // Wood has tiers at 50 and 100: allwood of 120 sets ID29 and ID30 in the same call.
            if (allwood >= 50)
            {
                Steamworks.SteamUserStats.SetAchievement("ID29");
                Steamworks.SteamUserStats.StoreStats();
            }
            if (allwood >= 100)
            {
                Steamworks.SteamUserStats.SetAchievement("ID30");
                Steamworks.SteamUserStats.StoreStats();
            }
            if (allstone >= 50)
            {
                Steamworks.SteamUserStats.SetAchievement("ID31");
                Steamworks.SteamUserStats.StoreStats();
            }
            // nordskilled is checked at 1, 10, 100 and 1000, with the pigskilled test placed
            // between the tiers. No test depends on another, so their order has no effect.
            if (nordskilled >= 1)
            {
                Steamworks.SteamUserStats.SetAchievement("ID32");
                Steamworks.SteamUserStats.StoreStats();
            }
            if (nordskilled >= 10)
            {
                Steamworks.SteamUserStats.SetAchievement("ID33");
                Steamworks.SteamUserStats.StoreStats();
            }
            if (pigskilled >= 50)
            {
                Steamworks.SteamUserStats.SetAchievement("ID34");
                Steamworks.SteamUserStats.StoreStats();
            }
            if (nordskilled >= 100)
            {
                Steamworks.SteamUserStats.SetAchievement("ID35");
                Steamworks.SteamUserStats.StoreStats();
            }
            if (nordskilled >= 1000)
            {
                Steamworks.SteamUserStats.SetAchievement("ID36");
                Steamworks.SteamUserStats.StoreStats();
            }
            if (wagonback)
            {
                Steamworks.SteamUserStats.SetAchievement("ID37");
                Steamworks.SteamUserStats.StoreStats();
            }
            // savebuildings tiers are 1, 10, 100 and 1000, for ID9 to ID12.
            if (savebuildings >= 1)
            {
                Steamworks.SteamUserStats.SetAchievement("ID9");
                Steamworks.SteamUserStats.StoreStats();
            }
            if (savebuildings >= 10)
            {
                Steamworks.SteamUserStats.SetAchievement("ID10");
                Steamworks.SteamUserStats.StoreStats();
            }
            if (savebuildings >= 100)
            {
                Steamworks.SteamUserStats.SetAchievement("ID11");
                Steamworks.SteamUserStats.StoreStats();
            }
            if (savebuildings >= 1000)
            {
                Steamworks.SteamUserStats.SetAchievement("ID12");
                Steamworks.SteamUserStats.StoreStats();
            }
            // The aborkilled, swampkilled and nomadkilled counters are tested tier by tier,
            // interleaved: all at 1, then at 10, then at 100, followed by the 1000 tiers listed
            // below.
            if (aborkilled >= 1)
            {
                Steamworks.SteamUserStats.SetAchievement("ID13");
                Steamworks.SteamUserStats.StoreStats();
            }
            if (swampkilled >= 1)
            {
                Steamworks.SteamUserStats.SetAchievement("ID14");
                Steamworks.SteamUserStats.StoreStats();
            }
            if (nomadkilled >= 1)
            {
                Steamworks.SteamUserStats.SetAchievement("ID15");
                Steamworks.SteamUserStats.StoreStats();
            }
            if (aborkilled >= 10)
            {
                Steamworks.SteamUserStats.SetAchievement("ID16");
                Steamworks.SteamUserStats.StoreStats();
            }
            if (swampkilled >= 10)
            {
                Steamworks.SteamUserStats.SetAchievement("ID17");
                Steamworks.SteamUserStats.StoreStats();
            }
            if (nomadkilled >= 10)
            {
                Steamworks.SteamUserStats.SetAchievement("ID18");
                Steamworks.SteamUserStats.StoreStats();
            }
            if (aborkilled >= 100)
            {
                Steamworks.SteamUserStats.SetAchievement("ID19");
                Steamworks.SteamUserStats.StoreStats();
            }
            if (swampkilled >= 100)
            {
                Steamworks.SteamUserStats.SetAchievement("ID20");
                Steamworks.SteamUserStats.StoreStats();
            }
            if (nomadkilled >= 100)
            {
                Steamworks.SteamUserStats.SetAchievement("ID21");
                Steamworks.SteamUserStats.StoreStats();
            }
            if (swampkilled >= 1000)
            {
                Steamworks.SteamUserStats.SetAchievement("ID23");
                Steamworks.SteamUserStats.StoreStats();
            }
            if (nomadkilled >= 1000)
            {
                Steamworks.SteamUserStats.SetAchievement("ID24");
                Steamworks.SteamUserStats.StoreStats();
            }
            // magiccount tiers are 1 and 1000.
            if (magiccount >= 1)
            {
                Steamworks.SteamUserStats.SetAchievement("ID25");
                Steamworks.SteamUserStats.StoreStats();
            }
            if (magiccount >= 1000)
            {
                Steamworks.SteamUserStats.SetAchievement("ID26");
                Steamworks.SteamUserStats.StoreStats();
            }
            // An exact match, not a threshold. It holds only while days is exactly 36, and since
            // days changes only at a wrap or by the Alpha6 debug key, that lasts a whole day of
            // the clock.
            if (days == 36)
            {
                Steamworks.SteamUserStats.SetAchievement("ID27");
                Steamworks.SteamUserStats.StoreStats();
            }
            // Also an exact match, so savedays must equal 360 at the moment this runs.
            if (savedays == 360)
            {
                Steamworks.SteamUserStats.SetAchievement("ID28");
                Steamworks.SteamUserStats.StoreStats();
            }
        }
    }

    /// <summary>
    /// Mouse-wheel zoom and vertical pan, blocked while any of the listed menus, trades or outcome
    /// windows is up. A forward wheel (positive axis) shrinks orthographicSize by twice the axis
    /// and lowers the camera by 1.6 times the axis; backward does the reverse. For example, axis
    /// 0.1 takes size from 3 to 2.8 and y from 0 to -0.16. The surface (none of down, trdown,
    /// dungeon set), the down/trdown layer and the dungeon each have their own limits.
    /// </summary>
    void Scroller()
    {
        if (!tropicchoose)
        {
            if (!movement)
            {
                if (!mapmenu && !tropichelp)
                {
                    if (!choosemenu)
                    {
                        if (!trade && !dtrade && !locust && !win && !tribute && !badtribute && !goodtribute && !lose)
                        {
                            if (Input.GetAxis("Mouse ScrollWheel") > 0)
                            {
                                // Limits are checked before the step, so one step can pass them:
                                // size 1.1 with axis 0.1 ends at 0.9, after which zooming in
                                // stops. The same holds for each y bound below.
                                if (GetComponent<Camera>().orthographicSize > 1f)
                                    GetComponent<Camera>().orthographicSize += -(Input.GetAxis("Mouse ScrollWheel") * 2f);

                                if (!down)
                                {
                                    if (!trdown)
                                    {
                                        if (!dungeon)
                                        {
                                            if (myTransform.position.y > -1.8f)
                                                myTransform.position = new Vector3(myTransform.position.x, myTransform.position.y - 0.8f * (Input.GetAxis("Mouse ScrollWheel") * 2f), myTransform.position.z);
                                        }
                                    }
                                }

                                // down and trdown share one layer, kept between -13.16 and -10.55.
                                // The dungeon has its own bounds.
                                if (down || trdown)
                                {
                                    if (myTransform.position.y > -13.16f)
                                        myTransform.position = new Vector3(myTransform.position.x, myTransform.position.y - 0.8f * (Input.GetAxis("Mouse ScrollWheel") * 2f), myTransform.position.z);
                                }
                                if (dungeon)
                                {
                                    if (myTransform.position.y > -25.64f)
                                        myTransform.position = new Vector3(myTransform.position.x, myTransform.position.y - 0.8f * (Input.GetAxis("Mouse ScrollWheel") * 2f), myTransform.position.z);
                                }
                            }
                            if (Input.GetAxis("Mouse ScrollWheel") < 0)
                            {
                                // Underground, zoom-out stops at 4.2; the surface allows 5.6.
                                if (down || trdown || dungeon)
                                {
                                    if (GetComponent<Camera>().orthographicSize < 4.2f)
                                        GetComponent<Camera>().orthographicSize += -(Input.GetAxis("Mouse ScrollWheel") * 2f);
                                }

                                if (!down)
                                {
                                    if (!trdown)
                                    {
                                        if (!dungeon)
                                        {
                                            if (GetComponent<Camera>().orthographicSize < 5.6f)
                                                GetComponent<Camera>().orthographicSize += -(Input.GetAxis("Mouse ScrollWheel") * 2f);
                                        }
                                    }
                                }
                                if (!down)
                                {
                                    if (!dungeon)
                                    {
                                        if (!trdown)
                                        {
                                            // The surface ceiling depends on zoom: below size 4.2
                                            // the camera rises only to 0.65, otherwise to 1.77.
                                            // The size read here already includes this call's
                                            // zoom-out step.
                                            if (GetComponent<Camera>().orthographicSize < 4.2f)
                                            {
                                                if (myTransform.position.y < 0.65f)
                                                    myTransform.position = new Vector3(myTransform.position.x, myTransform.position.y - 0.8f * (Input.GetAxis("Mouse ScrollWheel") * 2f), myTransform.position.z);
                                            }
                                            else
                                            {
                                                if (myTransform.position.y < 1.77f)
                                                    myTransform.position = new Vector3(myTransform.position.x, myTransform.position.y - 0.8f * (Input.GetAxis("Mouse ScrollWheel") * 2f), myTransform.position.z);
                                            }
                                        }
                                    }
                                }
                                if (down || trdown)
                                {
                                    if (myTransform.position.y < -10.55f)
                                        myTransform.position = new Vector3(myTransform.position.x, myTransform.position.y - 0.8f * (Input.GetAxis("Mouse ScrollWheel") * 2f), myTransform.position.z);
                                }
                                // Dungeon upper bound, paired with the -25.64 lower bound.
                                if (dungeon)
                                {
                                    if (myTransform.position.y < -22.85f)
                                        myTransform.position = new Vector3(myTransform.position.x, myTransform.position.y - 0.8f * (Input.GetAxis("Mouse ScrollWheel") * 2f), myTransform.position.z);
                                }
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Times the message on screen. Only numbers below 20 other than 8, 9 and 17, plus 30 and 41,
    /// are handled; any other showautint is left untouched here. The timer is clamped to 551,
    /// messages below 4 freeze time, and boom is cleared while one shows.
    /// </summary>
    void ShowAut()
    {
        if (showaut)
        {
            if (showautint != 8)
            {
                if (showautint != 9)
                {
                    if (showautint != 17)
                    {
                        if (showautint < 20 || showautint == 30 || showautint == 41)
                        {
                            if (showtimeraut > 551f)
                                showtimeraut = 551f;
                            if (showautint < 4)
                                Time.timeScale = 0;

                            if (boom)
                                boom = false;
                            // The countdown waits until stargui passes 26. When time is frozen
                            // Time.deltaTime is 0, so a fixed 3 is taken each frame; otherwise 110
                            // per second of scaled time, so 550 lasts 5 seconds at speed 1.
                            if (stargui > 26)
                            {
                                if (Time.deltaTime == 0)
                                    showtimeraut -= 3f;
                                else
                                    showtimeraut -= Time.deltaTime * 110;
                            }

                            // On expiry some messages lead to another: 18 chains to 33, and 0 to
                            // 48 with a dwarf and a sea beast spawned. Time is restored to curtime
                            // even after a chain. For 33 and 48, which are above 22 and not 30 or
                            // 41, TimeScaleController freezes it again next frame when tutor is
                            // below 1.
                            if (showtimeraut <= 0)
                            {
                                showaut = false;
                                if (showautint == 18)
                                {
                                    showaut = true;
                                    showautint = 33;
                                    showtimeraut = 500f;
                                }
                                if (showautint == 0)
                                {
                                    showaut = true;
                                    showautint = 48;
                                    showtimeraut = 500f;

                                    // The dwarf's hp is set to 1 right after it is created.
                                    GameObject Dwarf = Instantiate(dwarprefab, new Vector3(-634f, -1.735f, 2), myTransform.rotation) as GameObject;
                                    Dwarf.GetComponent<DesertScript>().hp = 1;
                                    Haze.AddVisited(Dwarf.transform.position);
                                    Haze.AddConrolled(Dwarf.transform.position);

                                    GameObject Beast = Instantiate(seabeast, new Vector3(-637f, -1.7f, 5), myTransform.rotation) as GameObject;
                                    Beast.GetComponent<AborigenScript>().exit = false;
                                }
                                
                                // open4 is set whenever a timed message ends, chained or not.
                                open4 = true;
                                Time.timeScale = curtime;
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Picks Time.timeScale for the frame. With tutor below 1, the first test freezes time and the
    /// second restores it; when neither holds, the scale is left as it is. Tutor values 1 to 4 each
    /// have their own rule based on stargui alone, ignoring menus and pause. Afterwards speeded and
    /// pause are cleared to match the resulting scale.
    /// </summary>
    void TimeScaleController()
    {
        if (tutor < 1)
        {
            // && binds tighter than ||, so message 22 freezes only once stargui passes 26, and
            // every message above 22 freezes except 30 and 41. paused and the tribute and choice
            // flags freeze regardless of any message.
            if (paused || badtribute || goodtribute || aborchoose || showaut && (showautint == 8 || showautint == 9 || showautint == 17 || showautint == 20 || showautint == 21 || showautint == 22 && stargui > 26 || showautint > 22 && showautint != 30 && showautint != 41))
                Time.timeScale = 0f;
            else if (showaut && showautint != 8 && showautint != 9 && showautint != 17 || stargui == 2 || stargui == 5 && !minebuilt || (stargui == 6 || stargui == 8 || stargui == 10 || stargui == 12 || stargui == 14 || stargui == 16 || stargui == 18 || stargui == 20 || stargui == 22 || stargui >= 27 && flagchoose && !speeded && !sockill && !beerboom && !statuebool && !pause && !sure && !showaut && !paused && !choosemenu && !aborchoose && !hattrade && !choose && !win && (!trade || trade && tradechoose == 1) && (!desertwar && !dtrade && !thiefsuccess && !thieffailure && !tropicchoose && !lose && !dwarftec && !tribute && !travelchosen && !travelfight && !dtravelchosen && !dtravelfight && !dtravelaway)))
            {
                // By precedence, the resume test passes for any shown message other than 8, 9 and
                // 17 that the freeze test did not catch, and for stargui 2, for stargui 5 before
                // minebuilt, and for the even values 6 to 22 whatever other flags say. The long
                // list of closed windows applies only to stargui 27 and up with flagchoose. Coming
                // out of a freeze resets curtime to 1, so time resumes at normal speed.
                if (Time.timeScale == 0)
                {
                    pause = false;
                    curtime = 1;
                    Time.timeScale = curtime;
                }
                else
                {
                    Time.timeScale = curtime;
                }
            }
        }

        // tutor 1 freezes only at stargui 8.
        if (tutor == 1)
        {
            if (stargui == 8)
                Time.timeScale = 0;
            else
                Time.timeScale = curtime;
        }

        // tutor 2 runs time only for stargui 2 to 6.
        if (tutor == 2)
        {
            if (stargui > 6 || stargui < 2)
                Time.timeScale = 0;
            else
                Time.timeScale = curtime;
        }
        // tutor 3 runs time for stargui above 5 except 8 and 9; 0 to 5 freeze.
        if (tutor == 3)
        {
            if (stargui > 5 && stargui != 8 && stargui != 9)
                Time.timeScale = curtime;
            else
                Time.timeScale = 0;
        }
        // tutor 4 freezes only at stargui 3.
        if (tutor == 4)
        {
            if (stargui != 3)
                Time.timeScale = curtime;
            else
                Time.timeScale = 0;
        }

        // speeded survives only at scales other than 0 and 1, such as 2; pause is cleared at 1 and
        // 2. These read the scale this method set, before ShowAut may change it.
        if (Time.timeScale == 0)
            speeded = false;
        if (Time.timeScale == 1)
        {
            speeded = false;
            pause = false;
        }

        if (Time.timeScale == 2)
            pause = false;
    }

    /// <summary>
    /// Each cached reference is looked up only while it is null. Unity's == null is also true for
    /// destroyed objects, so a destroyed target is searched for again. FindGameObjectWithTag
    /// returns null when no active object has the tag, so the lookup repeats every frame until one
    /// appears.
    /// </summary>
    void NullComponentFuller()
    {
        if (SL == null)
            SL = GetComponent<SaveLoad>();

        if (desertratusha == null)
            desertratusha = GameObject.FindGameObjectWithTag("desertratusha");

        if (trportal == null)
            trportal = GameObject.FindGameObjectWithTag("trportal");

        if (desertportal == null)
            desertportal = GameObject.FindGameObjectWithTag("desertportal");

        // The hero is found by its tag, as the other scripts find it; heros can only be filled
        // once hero exists. Until then it stays null.
        if (hero == null)
            hero = GameObject.FindGameObjectWithTag("hero");
        if (heros == null)
        {
            if (hero != null)
                heros = hero.GetComponent<HeroScript>();
        }

        // Sound sources are taken only from sound objects already assigned; a null birdsound,
        // undergroundsound or wolfsound leaves its source as it was.
        if (birdsound != null)
            if (birdsource == null)
                birdsource = birdsound.GetComponent<AudioSource>();

        if (undergroundsound != null)
            if (undersource == null)
                undersource = undergroundsound.GetComponent<AudioSource>();

        if (thissource == null)
            thissource = GetComponent<AudioSource>();

        if (wolfsound != null)
            if (wolfsource == null)
                wolfsource = wolfsound.GetComponent<AudioSource>();

        // The wagon is searched for only while wagonsent or wagonback is set.
        if (wagonsent || wagonback)
        {
            if (wagonobj == null)
                wagonobj = GameObject.FindGameObjectWithTag("wagon");
        }
    }

    /// <summary>
    /// Cheat keys, active only while debug is set. Number keys add 50 of a resource (Alpha6 adds a
    /// day instead), keypad keys spawn enemies at the camera's x near ground height, and Equals
    /// toggles the HazeScript component.
    /// </summary>
    void DebugInput1()
    {
        if (debug)
        {
            if (Input.GetKeyDown(KeyCode.Alpha1))
                wood += 50;
            if (Input.GetKeyDown(KeyCode.Alpha2))
                stone += 50;
            if (Input.GetKeyDown(KeyCode.Alpha3))
                iron += 50;
            if (Input.GetKeyDown(KeyCode.Alpha4))
                mythril += 50;            
            if (Input.GetKeyDown(KeyCode.Alpha5))
                copper += 50;
            // Only days moves; Timer and alldays are untouched. The season check reads days only
            // at a wrap, so pressing this at day 11 makes it 12 and the next wrap gives 13 and
            // autumn.
            if (Input.GetKeyDown(KeyCode.Alpha6))
                days += 1;
            if (Input.GetKeyDown(KeyCode.Alpha7))
                seeds += 50;
            if (Input.GetKeyDown(KeyCode.Alpha8))
                flax += 50;

            if (Input.GetKeyDown(KeyCode.Alpha9))
                malachite += 50;

            if (Input.GetKeyDown(KeyCode.Alpha0))
                sapphire += 50;

            // A Vector2 converts to a Vector3 with z 0, so these spawns sit at z 0 while the
            // skeleton and skeleton archer use z 5.
            if (Input.GetKeyDown(KeyCode.Keypad0))
                Instantiate(nordaxe, new Vector2(myTransform.position.x, -1.855f), myTransform.rotation);

            if (Input.GetKeyDown(KeyCode.Keypad1))
                Instantiate(nordbow, new Vector2(myTransform.position.x, -1.855f), myTransform.rotation);

            if (Input.GetKeyDown(KeyCode.Keypad2))
                Instantiate(skeleton, new Vector3(myTransform.position.x, -1.807f, 5), myTransform.rotation);

            if (Input.GetKeyDown(KeyCode.Keypad3))
                Instantiate(skeletonarcher, new Vector3(myTransform.position.x, -1.807f, 5), myTransform.rotation);

            if (Input.GetKeyDown(KeyCode.Keypad4))
                Instantiate(skeletonheavy, new Vector2(myTransform.position.x, -1.855f), myTransform.rotation);

            if (Input.GetKeyDown(KeyCode.Keypad5))
                Instantiate(reaper, new Vector2(myTransform.position.x, -1.855f), myTransform.rotation);

            // 250 is 12.5 seconds of clock at speed 1. The wrap check in Update has already run
            // this frame, so a push past 3000 starts the new day next frame.
            if (Input.GetKeyDown(KeyCode.Keypad7))
                Timer += 250f;

            if (Input.GetKeyDown(KeyCode.Keypad9))
            {
                // The two traders spawn 30 units to either side of ratusha.
                Instantiate(dtrader, new Vector3(ratusha.transform.position.x + 30f, -1.7f, 3), myTransform.rotation);
                Instantiate(gtrader, new Vector3(ratusha.transform.position.x - 30f, -1.84f, 3), myTransform.rotation);
            }

            if (Input.GetKeyDown(KeyCode.Keypad8))
            {
                // Random.Range with int arguments excludes the upper bound, so x is a whole number
                // from 0 to 59.
                GameObject meteor1 = Instantiate(meteor, new Vector3(Random.Range(0, 60), 10, 5), myTransform.rotation) as GameObject;
                meteoritint++;

                // The camera jumps to 8 right of the meteor with y 0.65 and size 4.2, values
                // Scroller uses for the zoomed-in surface. The layer flags are cleared so Scroller
                // applies surface limits.
                myTransform.position = new Vector3(meteor1.transform.position.x + 8f, 0.65f, -10f);
                GetComponent<Camera>().orthographicSize = 4.2f;

                down = false;
                trdown = false;
                dungeon = false;
            }
            if (Input.GetKeyDown(KeyCode.Equals))
                GetComponent<HazeScript>().enabled = !GetComponent<HazeScript>().enabled;
        }
    }

    /// <summary>
    /// Draws the chapel window on each GUI call while it is open, closing every other window first.
    /// Three offerings trade stock for godmood. Each is refused unless all its costs are on hand
    /// and godmood is low enough that the gain ends at 100 or below: meat 10 for 15 up to 85; hleb
    /// 10 and beer 2 for 30 up to 70; hleb 10, meat 10 and beer 3 for 50 up to 50. With godmood 86,
    /// the meat offering does nothing and nothing is spent.
    /// </summary>
    void ChapelVoid()
    {
        trade = false;
        hattrade = false;
        dtrade = false;
        locust = false;
        choose = false;

        relations = false;
        addmenu = false;
        buildmenu = false;
        relmenu = false;
        choosemenu = false;
        mapmenu = false;

        // The changes are made on the shared boxes skin. Alignment goes back to UpperLeft after
        // the centered text so the tooltips are left aligned, while the white text color stays set
        // for later drawing.
        GUI.skin = boxes;
        boxes.label.normal.textColor = Color.white;
        GUI.Box(new Rect((Screen.width / 2) - Perc(20), (Screen.height / 2) - Perc(20), Perc(40), Perc(40)), string.Empty);

        boxes.label.alignment = TextAnchor.UpperCenter;
        GUI.Label(new Rect((Screen.width / 2) - Perc(18), (Screen.height / 2) - Perc(12), Perc(36), Perc(30)), L.G("Have you ever heard about sacrifices? It's simple - the more you give, the more you get"));
        boxes.label.alignment = TextAnchor.UpperLeft;
        // The offering buttons are 10 wide at -17.5, -5 and +7.5 from center in Perc units, 2.5
        // apart, all starting 5 below center inside the 40-wide box.
        if (GUI.Button(new Rect((Screen.width / 2) - Perc(17.5f), (Screen.height / 2) + Perc(5), Perc(10), Perc(10)), food2))
        {
            if (meat >= 10)
            {
                if (godmood <= 85)
                {
                    meat -= 10;
                    godmood += 15;
                }
            }
        }
        if (GUI.Button(new Rect((Screen.width / 2) - Perc(5), (Screen.height / 2) + Perc(5), Perc(10), Perc(10)), food3))
        {
            if (hleb >= 10)
            {
                if (beer >= 2)
                {
                    if (godmood <= 70)
                    {
                        hleb -= 10;
                        beer -= 2;
                        godmood += 30;
                    }
                }
            }
        }

        if (GUI.Button(new Rect((Screen.width / 2) +  Perc(7.5f), (Screen.height / 2) + Perc(5), Perc(10), Perc(10)), food4))
        {
            if (hleb >= 10)
            {
                if (meat >= 10)
                {
                    if (beer >= 3)
                    {
                        if (godmood <= 50)
                        {
                            hleb -= 10;
                            meat -= 10;
                            beer -= 3;
                            godmood += 50;
                        }
                    }
                }
            }
        }

        // The close button sits in the top-right corner of the box. Clearing chapelb ends drawing
        // from the next OnGUI call; the rest of this call still draws.
        if (GUI.Button(new Rect((Screen.width / 2) + Perc(15), (Screen.height / 2) - Perc(20), Perc(5), Perc(5)), "x"))
        {
            chapelb = false;
        }

        // The hover rects repeat the button rects, so moving a button means changing its rect here
        // too. Each tooltip panel is drawn up and to the left of the cursor, ending at it.
        if (new Rect((Screen.width / 2) - Perc(17.5f), (Screen.height / 2) + Perc(5), Perc(10), Perc(10)).Contains(Event.current.mousePosition))
        {
            GUI.DrawTexture(new Rect(Event.current.mousePosition.x - Perc(30), Event.current.mousePosition.y - Perc(30), Perc(30), Perc(30)), bigfon);

            GUI.Label(new Rect(Event.current.mousePosition.x - Perc(28), Event.current.mousePosition.y - Perc(28), Perc(26), Perc(24)), L.G("You can take the edge of your hunger with this. Your god will be gracious"));
            GUI.DrawTexture(new Rect(Event.current.mousePosition.x - Perc(28), Event.current.mousePosition.y - Perc(7), Perc(4), Perc(4)), meatt);
            // The count shows stock against cost even when short: with 7 meat it reads ": 7/10".
            GUI.Label(new Rect(Event.current.mousePosition.x - Perc(23), Event.current.mousePosition.y - Perc(6), Perc(10), Perc(4)), ": " + meat + "/10");
        }
        if (new Rect((Screen.width / 2) - Perc(5), (Screen.height / 2) + Perc(5), Perc(10), Perc(10)).Contains(Event.current.mousePosition))
        {
            GUI.DrawTexture(new Rect(Event.current.mousePosition.x - Perc(30), Event.current.mousePosition.y - Perc(30), Perc(30), Perc(30)), bigfon);

            GUI.Label(new Rect(Event.current.mousePosition.x - Perc(28), Event.current.mousePosition.y - Perc(28), Perc(26), Perc(24)), L.G("Now the God will finally have an opportunity to drink some ale. Wouldn't you be happy in his place?"));
            GUI.DrawTexture(new Rect(Event.current.mousePosition.x - Perc(28), Event.current.mousePosition.y - Perc(12), Perc(4), Perc(4)), hlebt);
            GUI.Label(new Rect(Event.current.mousePosition.x - Perc(23), Event.current.mousePosition.y - Perc(11), Perc(10), Perc(4)), ": " + hleb + "/10");

            GUI.DrawTexture(new Rect(Event.current.mousePosition.x - Perc(28), Event.current.mousePosition.y - Perc(7), Perc(4), Perc(4)), beericon);
            GUI.Label(new Rect(Event.current.mousePosition.x - Perc(23), Event.current.mousePosition.y - Perc(6), Perc(10), Perc(4)), ": " + beer + "/2");
        }

        if (new Rect((Screen.width / 2) + Perc(7.5f), (Screen.height / 2) + Perc(5), Perc(10), Perc(10)).Contains(Event.current.mousePosition))
        {
            GUI.DrawTexture(new Rect(Event.current.mousePosition.x - Perc(30), Event.current.mousePosition.y - Perc(30), Perc(30), Perc(30)), bigfon);

            GUI.Label(new Rect(Event.current.mousePosition.x - Perc(28), Event.current.mousePosition.y - Perc(28), Perc(26), Perc(24)), L.G("Miraculous! A lot of food, a lot of ale. Your God will be in seventh heaven after this. Though he is there already... it seems..."));
            // In this tooltip, meat and hleb share a row with hleb to the right, and beer sits
            // below as in the others.
            GUI.DrawTexture(new Rect(Event.current.mousePosition.x - Perc(15), Event.current.mousePosition.y - Perc(12), Perc(4), Perc(4)), hlebt);
            GUI.Label(new Rect(Event.current.mousePosition.x - Perc(10), Event.current.mousePosition.y - Perc(11), Perc(10), Perc(4)), ": " + hleb + "/10");
            GUI.DrawTexture(new Rect(Event.current.mousePosition.x - Perc(28), Event.current.mousePosition.y - Perc(12), Perc(4), Perc(4)), meatt);
            GUI.Label(new Rect(Event.current.mousePosition.x - Perc(23), Event.current.mousePosition.y - Perc(11), Perc(10), Perc(4)), ": " + meat + "/10");

            GUI.DrawTexture(new Rect(Event.current.mousePosition.x - Perc(28), Event.current.mousePosition.y - Perc(7), Perc(4), Perc(4)), beericon);
            GUI.Label(new Rect(Event.current.mousePosition.x - Perc(23), Event.current.mousePosition.y - Perc(6), Perc(10), Perc(4)), ": " + beer + "/3");
        }
    }
}
