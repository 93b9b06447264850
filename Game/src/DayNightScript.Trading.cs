/*
 * Runs the visiting trader's screen with Unity's immediate-mode GUI, driven by the integer
 * tradechoose. At 0 it shows a greeting dialog with Trade and Rob buttons, at 1 an offer window,
 * and at any other value only a close button. In the offer window, holding a mouse button over a
 * resource icon steps a give or get count, and each step moves a shared score, value. On Deal,
 * value decides whether the exchange happens for certain, on a one-in-five roll, or not at all.
 * The counts, value and the repeat timer are class fields, so they persist between calls until
 * Deal or the close button clears them.
 */
using System.Xml.Serialization;
using UnityEngine;
using System.Linq;
using Steamworks;
using System;

public partial class DayNightScript : MonoBehaviour
{
    /// <summary>
    /// Every GUI element here is drawn and hit-tested again on each call. Layout rects come from
    /// Perc, and the same Rect expression is written once for drawing and once for hit-testing.
    /// </summary>
    private void Trading()
    {
        // Every state except the offer window sets timeScale to 0, pausing scaled time. The offer
        // window leaves timeScale as it finds it. When that is still 0, the hold timers below
        // count calls instead of time.
        if (tradechoose != 1) Time.timeScale = 0;
        // These flags are cleared on every call, so the other menus stay shut for as long as this
        // method keeps running.
        if (boom) boom = false;
        dtrade = false;
        hattrade = false;
        relations = false;
        buildmenu = false;
        addmenu = false;
        relmenu = false;
        choosemenu = false;
        mapmenu = false;
        // boxes is a shared skin object, so the label colour and alignments set on it here remain
        // after this method returns.
        GUI.skin = boxes;
        boxes.label.normal.textColor = Color.white;
        if (tradechoose == 0)
        {
            // The greeting is a dialog strip along the bottom of the screen, with the trader's
            // portrait drawn over its left end.
            GUI.DrawTexture(new Rect(Screen.width / 2 - Perc(60), Screen.height - Perc(25), Perc(120), Perc(15)), dialogt);
            GUI.DrawTexture(new Rect(Screen.width / 2 - Perc(58), Screen.height - Perc(27), Perc(15), Perc(15)), traderfacet);
            GUI.Label(new Rect(Screen.width / 2 - Perc(40), Screen.height - Perc(23), Perc(65), Perc(20)), L.G("My lord, I'm glad to greet you from the name of the Great Eastern Kingdom."));
            GUI.skin = longskin;
            // The font size is set on the shared longskin, not per button. Trade is drawn at 3.3
            // and Rob at the smaller 3, and the size is restored to 3.3 at the end of this branch.
            longskin.button.fontSize = Mathf.FloorToInt(Perc(3.3f));
            if (GUI.Button(new Rect(Screen.width / 2 + Perc(8.5f),
                    Screen.height - Perc(20.5f), Perc(14.4f), Perc(6)), L.G("Trade")))
            {
                // Setting tradechoose to 1 shows the offer window from the next call on. With
                // ctrade at 4, a later Deal takes offered seeds from seeds, because flour is used
                // only when ctrade is 2.
                tradechoose = 1;
                ctrade = 4;
            }
            longskin.button.fontSize = Mathf.FloorToInt(Perc(3f));
            if (GUI.Button(new Rect(Screen.width / 2 + Perc(42.5f),
                    Screen.height - Perc(20.5f), Perc(14.4f), Perc(6)), L.G("Rob the trader")))
            {
                // Outside debug mode, the robbery sets a Steam achievement and StoreStats sends
                // the change to Steam.
                if (!debug)
                {
                    SteamUserStats.SetAchievement("ID39");
                    SteamUserStats.StoreStats();
                }
                // Integer Random.Range excludes its upper bound. Wood gains 5 to 14 and stone 5 to
                // 9. Seeds gain 5 to 7 with chance 1 in 2, since Range(1, 3) yields 1 or 2. Iron
                // gains 1 to 3 with chance 1 in 9. Leather gains 1 to 4 with chance 1 in 4.
                wood += UnityEngine.Random.Range(5, 15);
                stone += UnityEngine.Random.Range(5, 10);
                if (UnityEngine.Random.Range(1, 3) == 1)
                    seeds += UnityEngine.Random.Range(5, 8);
                if (UnityEngine.Random.Range(1, 10) == 2)
                    iron += UnityEngine.Random.Range(1, 4);
                if (UnityEngine.Random.Range(1, 5) == 3)
                    leather += UnityEngine.Random.Range(1, 5);
                // trust drops only while it is above -99, and then by a full 50, so it can end
                // well below -99. For example, -98 becomes -148, after which further robberies
                // leave it unchanged.
                if (trust > -99)
                trust -= 50;
                // Clearing trade ends the visit straight from the greeting, without opening the
                // offer window; tradechoose stays at 0.
                looted = true;
                trade = false;
            }

            longskin.button.fontSize = Mathf.FloorToInt(Perc(3.3f));
        }

        if (tradechoose == 1)
        {
            // The offer window is a background panel with a gold inner panel. It holds a give row
            // at Perc(20) above centre and a get row at Perc(3) above centre. Each row has five
            // 10-unit cells, in order wood, stone, seeds, leather and iron.
            GUI.DrawTexture(new Rect(Screen.width / 2 - Perc(30), Screen.height / 2 - Perc(30), Perc(60), Perc(60)),
                bigfon);
            GUI.DrawTexture(new Rect(Screen.width / 2 - Perc(28), Screen.height / 2 - Perc(28), Perc(56), Perc(56)),
                goldt);
            GUI.skin = boxes;
            // The header labels are centred at the top of their rect, while the counts below use
            // LowerRight.
            boxes.button.alignment = TextAnchor.MiddleCenter;
            boxes.label.alignment = TextAnchor.UpperCenter;
            GUI.Label(new Rect(Screen.width / 2 - Perc(25), Screen.height / 2 - Perc(25), Perc(50), Perc(30)),
                L.G("You give:"));
            // With LowerRight, each count sits in the lower right of its icon. The count label is
            // 9 units square, drawn at the same corner as the 10-unit cell.
            boxes.label.alignment = TextAnchor.LowerRight;
            // A single timer, caravantradetimer, serves all ten cells. Releasing either button
            // resets it to 15, so a later hold never inherits a part-drained timer.
            if (Input.GetMouseButtonUp(1) || Input.GetMouseButtonUp(0))
                caravantradetimer = 15;
            // The icon is drawn as a GUI.Button, but its return value is ignored. The cell is
            // hit-tested by hand with an identical Rect and read through Input, which is how right
            // clicks and held buttons are handled. If the two Rects drift apart, clicks stop
            // matching the icon.
            GUI.Button(new Rect(Screen.width / 2 - Perc(25), Screen.height / 2 - Perc(20), Perc(10), Perc(10)),
                woodsicon);
            if (new Rect(Screen.width / 2 - Perc(25), Screen.height / 2 - Perc(20), Perc(10), Perc(10))
                .Contains(Event.current.mousePosition))
            {
                // A fresh press sets the timer to 1 so that the first step comes almost at once.
                // The held branch below subtracts from it in the same call. While paused, that
                // subtraction is exactly 1, so the press itself makes a step. At timeScale 1 and
                // 60 frames a second, it is about 0.5, so the step lands on a later call.
                if (Input.GetMouseButtonDown(0) && wood > woodgive)
                {
                    caravantradetimer = 1;
                }

                if (Input.GetMouseButtonDown(1) && woodgive > -1)
                {
                    caravantradetimer = 1;
                }

                // The test wood > woodgive caps the offer at the stock held. With 3 wood, the
                // count stops rising at 3.
                if (Input.GetMouseButton(0) && wood > woodgive)
                {
                    // While scaled time runs, each call drains the timer by 30 times
                    // Time.deltaTime. When timeScale is 0, Time.deltaTime is also 0, so the timer
                    // drains 1 per call instead and repeats every 15 calls.
                    if (Time.timeScale != 0)
                        caravantradetimer -= Time.deltaTime * 30;
                    else
                        caravantradetimer -= 1;
                    if (caravantradetimer <= 0)
                    {
                        // value is the running balance of the deal: offering raises it and
                        // requesting lowers it. Each offered wood adds 2. Both the Deal button and
                        // the Success chance label read value.
                        woodgive += 1;
                        value += 2;
                        caravantradetimer = 15;
                    }
                }

                // The right button counts down, gated only on the count being above 0.
                if (Input.GetMouseButton(1) && woodgive > 0)
                {
                    if (Time.timeScale != 0)
                        caravantradetimer -= Time.deltaTime * 30;
                    else
                        caravantradetimer -= 1;
                    if (caravantradetimer <= 0)
                    {
                        woodgive -= 1;
                        value -= 2;
                        caravantradetimer = 15;
                    }
                }
            }

            // The steps here never take a count below 0, and the else branch still prints 0 for a
            // negative count.
            if (woodgive >= 0)
                GUI.Label(new Rect(Screen.width / 2 - Perc(25), Screen.height / 2 - Perc(20), Perc(9), Perc(9)),
                    woodgive.ToString());
            else
                GUI.Label(new Rect(Screen.width / 2 - Perc(25), Screen.height / 2 - Perc(20), Perc(9), Perc(9)), "0");
            GUI.Button(new Rect(Screen.width / 2 - Perc(15), Screen.height / 2 - Perc(20), Perc(10), Perc(10)),
                stonesicon);
            if (new Rect(Screen.width / 2 - Perc(15), Screen.height / 2 - Perc(20), Perc(10), Perc(10))
                .Contains(Event.current.mousePosition))
            {
                if (Input.GetMouseButtonDown(0) && stone > stonegive)
                {
                    caravantradetimer = 1;
                }

                if (Input.GetMouseButtonDown(1) && stonegive > -1)
                {
                    caravantradetimer = 1;
                }

                if (Input.GetMouseButton(0) && stone > stonegive)
                {
                    if (Time.timeScale != 0)
                        caravantradetimer -= Time.deltaTime * 30;
                    else
                        caravantradetimer -= 1;
                    if (caravantradetimer <= 0)
                    {
                        stonegive += 1;
                        // change picks one resource that weighs one more on both sides: 1 selects
                        // stone, 2 seeds, 3 leather and 4 iron. Wood ignores it. The give weights
                        // are wood 2, stone 1, seeds 1, leather 2 and iron 5, each raised by one
                        // for the chosen resource.
                        if (change != 1)
                            value += 1;
                        else
                            value += 2;
                        caravantradetimer = 15;
                    }
                }

                if (Input.GetMouseButton(1) && stonegive > 0)
                {
                    if (Time.timeScale != 0)
                        caravantradetimer -= Time.deltaTime * 30;
                    else
                        caravantradetimer -= 1;
                    if (caravantradetimer <= 0)
                    {
                        stonegive -= 1;
                        // Removing a stone subtracts the weight read from change at the moment of
                        // removal.
                        if (change != 1)
                            value -= 1;
                        else
                            value -= 2;
                        caravantradetimer = 15;
                    }
                }
            }

            if (stonegive >= 0)
                GUI.Label(new Rect(Screen.width / 2 - Perc(15), Screen.height / 2 - Perc(20), Perc(9), Perc(9)),
                    stonegive.ToString());
            else
                GUI.Label(new Rect(Screen.width / 2 - Perc(15), Screen.height / 2 - Perc(20), Perc(9), Perc(9)), "0");
            GUI.Button(new Rect(Screen.width / 2 - Perc(5), Screen.height / 2 - Perc(20), Perc(10), Perc(10)),
                seedsicon);
            if (new Rect(Screen.width / 2 - Perc(5), Screen.height / 2 - Perc(20), Perc(10), Perc(10))
                .Contains(Event.current.mousePosition))
            {
                // The seeds cap compares against seeds, whichever stock a Deal later deducts from.
                if (Input.GetMouseButtonDown(0) && seeds > seedsgive)
                {
                    caravantradetimer = 1;
                }

                if (Input.GetMouseButtonDown(1) && seedsgive > -1)
                {
                    caravantradetimer = 1;
                }

                if (Input.GetMouseButton(0) && seeds > seedsgive)
                {
                    if (Time.timeScale != 0)
                        caravantradetimer -= Time.deltaTime * 30;
                    else
                        caravantradetimer -= 1;
                    if (caravantradetimer <= 0)
                    {
                        seedsgive += 1;
                        if (change != 2)
                            value += 1;
                        else
                            value += 2;
                        caravantradetimer = 15;
                    }
                }

                if (Input.GetMouseButton(1) && seedsgive > 0)
                {
                    if (Time.timeScale != 0)
                        caravantradetimer -= Time.deltaTime * 30;
                    else
                        caravantradetimer -= 1;
                    if (caravantradetimer <= 0)
                    {
                        seedsgive -= 1;
                        if (change != 2)
                            value -= 1;
                        else
                            value -= 2;
                        caravantradetimer = 15;
                    }
                }
            }

            if (seedsgive >= 0)
                GUI.Label(new Rect(Screen.width / 2 - Perc(5), Screen.height / 2 - Perc(20), Perc(9), Perc(9)),
                    seedsgive.ToString());
            else
                GUI.Label(new Rect(Screen.width / 2 - Perc(5), Screen.height / 2 - Perc(20), Perc(9), Perc(9)), "0");
            GUI.Button(new Rect(Screen.width / 2 + Perc(5), Screen.height / 2 - Perc(20), Perc(10), Perc(10)),
                leathert);
            if (new Rect(Screen.width / 2 + Perc(5), Screen.height / 2 - Perc(20), Perc(10), Perc(10))
                .Contains(Event.current.mousePosition))
            {
                // Leather follows the same press, hold and cap pattern, with weight 2, or 3 when
                // change is 3.
                if (Input.GetMouseButtonDown(0) && leather > leathergive)
                {
                    caravantradetimer = 1;
                }

                if (Input.GetMouseButtonDown(1) && leathergive > -1)
                {
                    caravantradetimer = 1;
                }

                if (Input.GetMouseButton(0) && leather > leathergive)
                {
                    if (Time.timeScale != 0)
                        caravantradetimer -= Time.deltaTime * 30;
                    else
                        caravantradetimer -= 1;
                    if (caravantradetimer <= 0)
                    {
                        leathergive += 1;
                        if (change != 3)
                            value += 2;
                        else
                            value += 3;
                        caravantradetimer = 15;
                    }
                }

                if (Input.GetMouseButton(1) && leathergive > 0)
                {
                    if (Time.timeScale != 0)
                        caravantradetimer -= Time.deltaTime * 30;
                    else
                        caravantradetimer -= 1;
                    if (caravantradetimer <= 0)
                    {
                        leathergive -= 1;
                        if (change != 3)
                            value -= 2;
                        else
                            value -= 3;
                        caravantradetimer = 15;
                    }
                }
            }

            if (leathergive >= 0)
                GUI.Label(new Rect(Screen.width / 2 + Perc(5), Screen.height / 2 - Perc(20), Perc(9), Perc(9)),
                    leathergive.ToString());
            else
                GUI.Label(new Rect(Screen.width / 2 + Perc(5), Screen.height / 2 - Perc(20), Perc(9), Perc(9)), "0");
            GUI.Button(new Rect(Screen.width / 2 + Perc(15), Screen.height / 2 - Perc(20), Perc(10), Perc(10)),
                ironicon);
            if (new Rect(Screen.width / 2 + Perc(15), Screen.height / 2 - Perc(20), Perc(10), Perc(10))
                .Contains(Event.current.mousePosition))
            {
                // Iron is the heaviest offer, at 5 a unit, or 6 when change is 4. For example,
                // three iron raise value by 15.
                if (Input.GetMouseButtonDown(0) && iron > irongive)
                {
                    caravantradetimer = 1;
                }

                if (Input.GetMouseButtonDown(1) && irongive > -1)
                {
                    caravantradetimer = 1;
                }

                if (Input.GetMouseButton(0) && iron > irongive)
                {
                    if (Time.timeScale != 0)
                        caravantradetimer -= Time.deltaTime * 30;
                    else
                        caravantradetimer -= 1;
                    if (caravantradetimer <= 0)
                    {
                        irongive += 1;
                        if (change != 4)
                            value += 5;
                        else
                            value += 6;
                        caravantradetimer = 15;
                    }
                }

                if (Input.GetMouseButton(1) && irongive > 0)
                {
                    if (Time.timeScale != 0)
                        caravantradetimer -= Time.deltaTime * 30;
                    else
                        caravantradetimer -= 1;
                    if (caravantradetimer <= 0)
                    {
                        irongive -= 1;
                        if (change != 4)
                            value -= 5;
                        else
                            value -= 6;
                        caravantradetimer = 15;
                    }
                }
            }

            if (irongive >= 0)
                GUI.Label(new Rect(Screen.width / 2 + Perc(15), Screen.height / 2 - Perc(20), Perc(9), Perc(9)),
                    irongive.ToString());
            else
                GUI.Label(new Rect(Screen.width / 2 + Perc(15), Screen.height / 2 - Perc(20), Perc(9), Perc(9)), "0");
            // The get row below mirrors the give row, but its steps lower value.
            boxes.label.alignment = TextAnchor.UpperCenter;
            GUI.Label(new Rect(Screen.width / 2 - Perc(25), Screen.height / 2 - Perc(8), Perc(50), Perc(30)),
                L.G("You get:"));
            boxes.label.alignment = TextAnchor.LowerRight;
            GUI.Button(new Rect(Screen.width / 2 - Perc(25), Screen.height / 2 - Perc(3), Perc(10), Perc(10)),
                woodsicon);
            if (new Rect(Screen.width / 2 - Perc(25), Screen.height / 2 - Perc(3), Perc(10), Perc(10))
                .Contains(Event.current.mousePosition))
            {
                // Get cells have no stock check on the left button, so any amount can be
                // requested; only value, checked on Deal, limits the outcome.
                if (Input.GetMouseButtonDown(0))
                {
                    caravantradetimer = 1;
                }

                if (Input.GetMouseButtonDown(1) && woodget > -1)
                {
                    caravantradetimer = 1;
                }

                if (Input.GetMouseButton(0))
                {
                    if (Time.timeScale != 0)
                        caravantradetimer -= Time.deltaTime * 30;
                    else
                        caravantradetimer -= 1;
                    if (caravantradetimer <= 0)
                    {
                        // Each requested wood subtracts 5, against the 2 an offered wood adds. The
                        // get weights are wood 5, stone 1, seeds 2, leather 3 and iron 7, each
                        // raised by one for the resource chosen by change.
                        woodget += 1;
                        value -= 5;
                        caravantradetimer = 15;
                    }
                }

                if (Input.GetMouseButton(1) && woodget > 0)
                {
                    if (Time.timeScale != 0)
                        caravantradetimer -= Time.deltaTime * 30;
                    else
                        caravantradetimer -= 1;
                    if (caravantradetimer <= 0)
                    {
                        woodget -= 1;
                        value += 5;
                        caravantradetimer = 15;
                    }
                }
            }

            if (woodget >= 0)
                GUI.Label(new Rect(Screen.width / 2 - Perc(25), Screen.height / 2 - Perc(3), Perc(9), Perc(9)),
                    woodget.ToString());
            else
                GUI.Label(new Rect(Screen.width / 2 - Perc(25), Screen.height / 2 - Perc(3), Perc(9), Perc(9)), "0");
            GUI.Button(new Rect(Screen.width / 2 - Perc(15), Screen.height / 2 - Perc(3), Perc(10), Perc(10)),
                stonesicon);
            if (new Rect(Screen.width / 2 - Perc(15), Screen.height / 2 - Perc(3), Perc(10), Perc(10))
                .Contains(Event.current.mousePosition))
            {
                if (Input.GetMouseButtonDown(0))
                {
                    caravantradetimer = 1;
                }

                if (Input.GetMouseButtonDown(1) && stoneget > -1)
                {
                    caravantradetimer = 1;
                }

                if (Input.GetMouseButton(0))
                {
                    if (Time.timeScale != 0)
                        caravantradetimer -= Time.deltaTime * 30;
                    else
                        caravantradetimer -= 1;
                    if (caravantradetimer <= 0)
                    {
                        // Requested stone costs 1, or 2 when change is 1, matching the weights of
                        // the give row's stone cell.
                        stoneget += 1;
                        if (change != 1)
                            value -= 1;
                        else
                            value -= 2;
                        caravantradetimer = 15;
                    }
                }

                if (Input.GetMouseButton(1) && stoneget > 0)
                {
                    if (Time.timeScale != 0)
                        caravantradetimer -= Time.deltaTime * 30;
                    else
                        caravantradetimer -= 1;
                    if (caravantradetimer <= 0)
                    {
                        stoneget -= 1;
                        if (change != 1)
                            value += 1;
                        else
                            value += 2;
                        caravantradetimer = 15;
                    }
                }
            }

            if (stoneget >= 0)
                GUI.Label(new Rect(Screen.width / 2 - Perc(15), Screen.height / 2 - Perc(3), Perc(9), Perc(9)),
                    stoneget.ToString());
            else
                GUI.Label(new Rect(Screen.width / 2 - Perc(15), Screen.height / 2 - Perc(3), Perc(9), Perc(9)), "0");
            GUI.Button(new Rect(Screen.width / 2 - Perc(5), Screen.height / 2 - Perc(3), Perc(10), Perc(10)),
                seedsicon);
            if (new Rect(Screen.width / 2 - Perc(5), Screen.height / 2 - Perc(3), Perc(10), Perc(10))
                .Contains(Event.current.mousePosition))
            {
                if (Input.GetMouseButtonDown(0))
                {
                    caravantradetimer = 1;
                }

                if (Input.GetMouseButtonDown(1) && seedsget > -1)
                {
                    caravantradetimer = 1;
                }

                if (Input.GetMouseButton(0))
                {
                    if (Time.timeScale != 0)
                        caravantradetimer -= Time.deltaTime * 30;
                    else
                        caravantradetimer -= 1;
                    if (caravantradetimer <= 0)
                    {
                        // Requested seeds cost 2, or 3 when change is 2, and a Deal always adds
                        // them to seeds.
                        seedsget += 1;
                        if (change != 2)
                            value -= 2;
                        else
                            value -= 3;
                        caravantradetimer = 15;
                    }
                }

                if (Input.GetMouseButton(1) && seedsget > 0)
                {
                    if (Time.timeScale != 0)
                        caravantradetimer -= Time.deltaTime * 30;
                    else
                        caravantradetimer -= 1;
                    if (caravantradetimer <= 0)
                    {
                        seedsget -= 1;
                        if (change != 2)
                            value += 2;
                        else
                            value += 3;
                        caravantradetimer = 15;
                    }
                }
            }

            if (seedsget >= 0)
                GUI.Label(new Rect(Screen.width / 2 - Perc(5), Screen.height / 2 - Perc(3), Perc(9), Perc(9)),
                    seedsget.ToString());
            else
                GUI.Label(new Rect(Screen.width / 2 - Perc(5), Screen.height / 2 - Perc(3), Perc(9), Perc(9)), "0");
            GUI.Button(new Rect(Screen.width / 2 + Perc(5), Screen.height / 2 - Perc(3), Perc(10), Perc(10)),
                leathert);
            if (new Rect(Screen.width / 2 + Perc(5), Screen.height / 2 - Perc(3), Perc(10), Perc(10))
                .Contains(Event.current.mousePosition))
            {
                if (Input.GetMouseButtonDown(0))
                {
                    caravantradetimer = 1;
                }

                if (Input.GetMouseButtonDown(1) && leatherget > -1)
                {
                    caravantradetimer = 1;
                }

                if (Input.GetMouseButton(0))
                {
                    if (Time.timeScale != 0)
                        caravantradetimer -= Time.deltaTime * 30;
                    else
                        caravantradetimer -= 1;
                    if (caravantradetimer <= 0)
                    {
                        // Requested leather costs 3, or 4 when change is 3.
                        leatherget += 1;
                        if (change != 3)
                            value -= 3;
                        else
                            value -= 4;
                        caravantradetimer = 15;
                    }
                }

                if (Input.GetMouseButton(1) && leatherget > 0)
                {
                    if (Time.timeScale != 0)
                        caravantradetimer -= Time.deltaTime * 30;
                    else
                        caravantradetimer -= 1;
                    if (caravantradetimer <= 0)
                    {
                        leatherget -= 1;
                        if (change != 3)
                            value += 3;
                        else
                            value += 4;
                        caravantradetimer = 15;
                    }
                }
            }

            if (leatherget >= 0)
                GUI.Label(new Rect(Screen.width / 2 + Perc(5), Screen.height / 2 - Perc(3), Perc(9), Perc(9)),
                    leatherget.ToString());
            else
                GUI.Label(new Rect(Screen.width / 2 + Perc(5), Screen.height / 2 - Perc(3), Perc(9), Perc(9)), "0");
            GUI.Button(new Rect(Screen.width / 2 + Perc(15), Screen.height / 2 - Perc(3), Perc(10), Perc(10)),
                ironicon);
            if (new Rect(Screen.width / 2 + Perc(15), Screen.height / 2 - Perc(3), Perc(10), Perc(10))
                .Contains(Event.current.mousePosition))
            {
                if (Input.GetMouseButtonDown(0))
                {
                    caravantradetimer = 1;
                }

                if (Input.GetMouseButtonDown(1) && ironget > -1)
                {
                    caravantradetimer = 1;
                }

                if (Input.GetMouseButton(0))
                {
                    if (Time.timeScale != 0)
                        caravantradetimer -= Time.deltaTime * 30;
                    else
                        caravantradetimer -= 1;
                    if (caravantradetimer <= 0)
                    {
                        // Requested iron costs 7, or 8 when change is 4. So offering one iron and
                        // requesting one iron nets -2 without change, or -2 with it as well.
                        ironget += 1;
                        if (change != 4)
                            value -= 7;
                        else
                            value -= 8;
                        caravantradetimer = 15;
                    }
                }

                if (Input.GetMouseButton(1) && ironget > 0)
                {
                    if (Time.timeScale != 0)
                        caravantradetimer -= Time.deltaTime * 30;
                    else
                        caravantradetimer -= 1;
                    if (caravantradetimer <= 0)
                    {
                        ironget -= 1;
                        if (change != 4)
                            value += 7;
                        else
                            value += 8;
                        caravantradetimer = 15;
                    }
                }
            }

            if (ironget >= 0)
                GUI.Label(new Rect(Screen.width / 2 + Perc(15), Screen.height / 2 - Perc(3), Perc(9), Perc(9)),
                    ironget.ToString());
            else
                GUI.Label(new Rect(Screen.width / 2 + Perc(15), Screen.height / 2 - Perc(3), Perc(9), Perc(9)), "0");
            // Deal does nothing unless some count is above 0. vegsget is part of this test, though
            // no cell here changes it.
            if (GUI.Button(new Rect(Screen.width / 2 - Perc(10), Screen.height / 2 + Perc(16), Perc(20), Perc(8)),
                L.G("Deal")))
            {
                if (woodget > 0 || stoneget > 0 || vegsget > 0 || seedsget > 0 || leatherget > 0 || ironget > 0 ||
                    woodgive > 0 || stonegive > 0 || seedsgive > 0 || leathergive > 0 || irongive > 0)
                {
                    // A negative value closes the window and the visit, sets caravanbad, and moves
                    // no goods.
                    if (value < 0)
                    {
                        tradechoose = 0;
                        trade = false;
                        diplomacy = false;
                        norddiplomacy = false;
                        tropicdiplomacy = false;
                        caravanbad = true;
                    }

                    // A value of 0 to 4 also closes the visit. Random.Range(1, 6) yields 1 to 5,
                    // so the exchange happens with chance 1 in 5 and otherwise caravanbad is set.
                    if (value >= 0 && value < 5)
                    {
                        tradechoose = 0;
                        trade = false;
                        diplomacy = false;
                        norddiplomacy = false;
                        tropicdiplomacy = false;
                        if (UnityEngine.Random.Range(1, 6) == 1)
                        {
                            // Offered goods are subtracted and requested goods added. Offered
                            // seeds come from flour when ctrade is 2, but requested seeds always
                            // go to seeds.
                            wood -= woodgive;
                            stone -= stonegive;
                            if (ctrade != 2)
                                seeds -= seedsgive;
                            else
                                flour -= seedsgive;
                            leather -= leathergive;
                            iron -= irongive;
                            wood += woodget;
                            stone += stoneget;
                            seeds += seedsget;
                            leather += leatherget;
                            iron += ironget;
                            caravangood = true;
                        }
                        else
                        {
                            caravanbad = true;
                        }
                    }

                    // A value of 5 or more always completes the exchange. For example, offering 3
                    // iron (+15) for 2 wood (-10) gives 5 and a sure deal, while asking 3 wood
                    // (-15) gives 0 and only the one-in-five roll. The three ranges do not overlap
                    // and none of them changes value, so exactly one branch runs.
                    if (value >= 5)
                    {
                        wood -= woodgive;
                        stone -= stonegive;
                        if (ctrade != 2)
                            seeds -= seedsgive;
                        else
                            flour -= seedsgive;
                        leather -= leathergive;
                        iron -= irongive;
                        wood += woodget;
                        stone += stoneget;
                        seeds += seedsget;
                        leather += leatherget;
                        iron += ironget;
                        tradechoose = 0;
                        trade = false;
                        diplomacy = false;
                        norddiplomacy = false;
                        tropicdiplomacy = false;
                        caravangood = true;
                    }

                    // The value and the per-resource counts are reset after a Deal.
                    woodget = 0;
                    // The reset runs whatever the outcome, so the next offer window starts empty.
                    vegsget = 0;
                    stoneget = 0;
                    seedsget = 0;
                    leatherget = 0;
                    ironget = 0;
                    woodgive = 0;
                    stonegive = 0;
                    seedsgive = 0;
                    leathergive = 0;
                    irongive = 0;
                    // Because value is zeroed, the next window opens showing Medium until a cell
                    // is used.
                    value = 0;
                }
            }

            // The chance label uses the same thresholds as Deal. Below 0 is Low, 0 to 4 is Medium
            // and covers the one-in-five roll, and 5 or more is High.
            boxes.label.alignment = TextAnchor.UpperCenter;
            if (value < 0)
                GUI.Label(new Rect(Screen.width / 2 - Perc(25), Screen.height / 2 + Perc(10), Perc(50), Perc(30)),
                    L.G("Success chance: ") + L.G("Low"));
            if (value >= 0 && value < 5)
                GUI.Label(new Rect(Screen.width / 2 - Perc(25), Screen.height / 2 + Perc(10), Perc(50), Perc(30)),
                    L.G("Success chance: ") + L.G("Medium"));
            if (value >= 5)
                GUI.Label(new Rect(Screen.width / 2 - Perc(25), Screen.height / 2 + Perc(10), Perc(50), Perc(30)),
                    L.G("Success chance: ") + L.G("High"));
            // UpperLeft is the label alignment left on the shared boxes skin once this window has
            // been drawn.
            boxes.label.alignment = TextAnchor.UpperLeft;
            // The close button clears every count, including meatget and beerget, which the Deal
            // reset does not touch. It sets tradechoose back to 0, the greeting state, but leaves
            // trade set.
            if (GUI.Button(new Rect(Screen.width / 2 + Perc(25), Screen.height / 2 - Perc(30), Perc(5), Perc(5)), "x"))
            {
                woodget = 0;
                vegsget = 0;
                stoneget = 0;
                seedsget = 0;
                leatherget = 0;
                meatget = 0;
                beerget = 0;
                ironget = 0;
                woodgive = 0;
                stonegive = 0;
                seedsgive = 0;
                leathergive = 0;
                irongive = 0;
                value = 0;
                tradechoose = 0;
            }
        }

        else if (tradechoose != 0)
        {
            // This branch is reached only when tradechoose is neither 0 nor 1, and it draws
            // nothing but a close button in the main skin.
            GUI.skin = main;
            if (GUI.Button(new Rect(Screen.width / 2 + Perc(20), Screen.height / 2 - Perc(20), Perc(5), Perc(5)),
                L.G("x")))
            {
                // Only trade is cleared here; tradechoose keeps its value.
                trade = false;
            }
        }
    }
}
