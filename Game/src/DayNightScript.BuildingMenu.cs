/*
 * Draws the immediate-mode build bar at the bottom of the screen and turns clicks on it into a
 * pending placement. BuildingMenu reads buildpage: page 1 shows category toggles whose open flags
 * (socchoose, agrichoose, facchoose, defchoose and the integer trap) live in fields, so an open
 * column stays open across GUI passes until a toggle or a successful pick closes it. Page 2 shows
 * one row of buttons whose set depends on rlevel. A structure click compares materials, per-type
 * counts and the stargui/tutor gates, then sets building, planting and build and reshapes the
 * shared houseobj's scale and collider; a refused click goes to PipBop.
 */
using UnityEngine;

public partial class DayNightScript
{
    /// <summary>
    /// Uses only immediate-mode GUI calls, so it has to run inside Unity's OnGUI pass, and the
    /// whole menu is rebuilt on each call; only the fields it writes carry over between calls.
    /// Materials are only compared here and never subtracted: the checks decide whether build,
    /// building, planting and houseobj get set, nothing more.
    /// </summary>
    void BuildingMenu()
    {
        // main is a shared GUISkin object, so forcing its label colour to white changes it for
        // every later label drawn with that skin, including the hover tooltips at the end of page
        // 1.
        GUI.skin = main;
        main.label.normal.textColor = Color.white;

        // Page 1 chooses between two layouts: a reduced bar with only the soc column, or the
        // categorised bar whose width depends on rlevel (six slots when rlevel >= 0, three when it
        // is negative).
        if (buildpage == 1)
        {
            // Reduced layout: when people is empty and stargui is above 26, or when no house
            // exists yet while days is below 3 or newyear is set. Example: days = 1, newyear
            // false, housescount = 0 takes this branch whatever stargui is; days = 3 with one
            // house and a non-empty people list falls through to the categorised bar.
            if ((people.Count == 0 && stargui > 26) || ((days < 3 || newyear) && housescount == 0))
            {
                // The stored rect is what the hover check at the end of page 1 tests, so it has to
                // match the toggle drawn just below; the offset argument 5.2 is half the 10.4
                // width argument, which keeps the lone column centred.
                socchooser = new Rect((Screen.width / 2) - Perc(5.2f), Screen.height - Perc(12f), Perc(10.4f), Perc(12f));
                // In this layout the closed toggle opens with no stargui gate. Opening also clears
                // the other three category flags and sets trap to 0, so after the click only the
                // soc column is open.
                if (!socchoose)
                {
                    GUI.skin = open1s;
                    // GUI.Button returns true only in the event where a click on it completes, so
                    // the body runs once per click. The button has no content of its own; its icon
                    // is drawn over it on the next line, since later GUI calls paint on top of
                    // earlier ones.
                    if (GUI.Button(new Rect((Screen.width / 2) - Perc(5.2f), Screen.height - Perc(12f), Perc(10.4f), Perc(12f)), ""))
                    {
                        socchoose = true;
                        agrichoose = false;
                        facchoose = false;
                        defchoose = false;
                        trap = 0;
                    }
                    GUI.DrawTexture(new Rect((Screen.width / 2) - Perc(5.2f), Screen.height - Perc(10f), Perc(10f), Perc(10f)), socchooset);

                    // With no house built, btowert is drawn beside the closed toggle; the open
                    // branch draws it higher up (Perc(27f) instead of Perc(19f)) so it moves up
                    // with the open column.
                    if (housescount == 0)
                    {
                        GUI.DrawTexture(new Rect((Screen.width / 2) + Perc(1f), Screen.height - Perc(19f), Perc(10f), Perc(10f)), btowert);
                    }
                    GUI.skin = main;
                }
                else
                {
                    GUI.skin = open1s;
                    // GUI.Button is the left operand so it is always evaluated and drawn; the
                    // stargui > 26 test then decides whether the click closes the column. Below
                    // that value the click is ignored and the column stays open.
                    if (GUI.Button(new Rect((Screen.width / 2) - Perc(5.2f), Screen.height - Perc(12f), Perc(10f), Perc(12f)), "") && stargui > 26)
                    {
                        socchoose = false;
                    }
                    GUI.DrawTexture(new Rect((Screen.width / 2) - Perc(5.2f), Screen.height - Perc(10f), Perc(10f), Perc(10f)), socchooset);
                    // Two house limits apply: reaching maxhousescount swaps the live button for
                    // lockedb, and the click test below also requires housescount < 4. Example:
                    // maxhousescount = 6 and housescount = 4 shows the live button, yet every
                    // click on it ends in PipBop.
                    if (housescount < maxhousescount)
                    {
                        GUI.skin = main;
                        if (GUI.Button(new Rect((Screen.width / 2) - Perc(5f), Screen.height - Perc(20f), Perc(10f), Perc(10f)), houset)) //house
                        {
                            // Every reason for refusal, whether too little wood or stone or too
                            // many houses, gives the same PipBop sound with no change to any flag.
                            if (wood >= 10 && stone >= 5 && housescount < 4)
                            {
                                // Placement mode: building and planting are written as a pair so
                                // only one of them is true after the pick, and build records which
                                // button chose it; every house button in this method writes 1.
                                building = true;
                                planting = false;
                                build = 1;

                                // Most structure picks reset HouseobjScript's timer to 5 and set
                                // collided before placement starts; what these two fields do is
                                // defined in HouseobjScript, not here.
                                houseobj.GetComponent<HouseobjScript>().timer = 5f;
                                houseobj.GetComponent<HouseobjScript>().collided = true;
                                // houseobj is one shared object reshaped for each pick: every
                                // button here scales it to 2 by 2 and then gives the collider its
                                // own offset and size (a house gets 1.9 by 3), and anything a
                                // button leaves unset keeps the value the previous pick wrote.
                                houseobj.transform.localScale = new Vector2(2f, 2f);
                                houseobj.GetComponent<BoxCollider2D>().offset = new Vector2(0f, 0f);
                                houseobj.GetComponent<BoxCollider2D>().size = new Vector2(1.9f, 3f);
                                // Closing the column on success hides its structure buttons from
                                // the next GUI pass while the placement is running.
                                socchoose = false;
                            }
                            else
                            {
                                // No flag changes on refusal, so the column stays open for another
                                // try.
                                PipBop();
                            }
                        }
                    }
                    else
                    {
                        // This button is drawn only for its look; its return value is discarded,
                        // so clicking it does nothing.
                        GUI.Button(new Rect((Screen.width / 2) - Perc(5f), Screen.height - Perc(20f), Perc(10f), Perc(10f)), lockedb);
                    }
                    if (housescount == 0)
                    {
                        GUI.DrawTexture(new Rect((Screen.width / 2) + Perc(1f), Screen.height - Perc(27f), Perc(10f), Perc(10f)), btowert);
                    }
                }
            }
            else
            {
                // Categorised bar with rlevel >= 0: slots at -29 (soc), -18.5 (agri), -8 (fac),
                // +2.5 (def), +13 (trap) and +23.5 (destroy), a step of 10.5 Perc units for
                // 10.4-wide toggles. With rlevel below 0 only soc, agri and fac are drawn, at -14,
                // -3.5 and +7, with the same 10.5 step, and def, trap and destroy do not appear.
                if (rlevel >= 0)
                {
                    // Stored for the hover tooltip and kept equal to the toggle rect drawn below.
                    socchooser = new Rect((Screen.width / 2) - Perc(29f), Screen.height - Perc(12f), Perc(10.4f), Perc(12f));
                    if (!socchoose)
                    {
                        GUI.skin = open1s;
                        if (GUI.Button(new Rect((Screen.width / 2) - Perc(29f), Screen.height - Perc(12f), Perc(10.4f), Perc(12f)), ""))
                        {
                            // Opening is gated: stargui above 26 opens it, and otherwise stargui
                            // 2, 3 or 16 opens it as long as tutor is not 3. Example: tutor 1 with
                            // stargui 3 opens the column; tutor 3 with stargui 3 leaves it shut,
                            // with no PipBop since this branch has no else.
                            if (stargui > 26 || (tutor != 3 && (stargui == 2 || stargui == 3 || stargui == 16)))
                            {
                                socchoose = true;
                                agrichoose = false;
                                facchoose = false;
                                defchoose = false;
                                trap = 0;
                            }
                        }
                        // btowert marks the toggle while stargui is 16; the !building test hides
                        // it as soon as any pick sets building.
                        if (stargui == 16 && !building)
                        {
                            GUI.DrawTexture(new Rect((Screen.width / 2) - Perc(23f), Screen.height - Perc(18f), Perc(10f), Perc(10f)), btowert);
                        }
                        // The icon is drawn at -28.5, half a unit right of the button's -29 edge,
                        // and 10 wide against the button's 10.4, so it sits inside the toggle.
                        GUI.DrawTexture(new Rect((Screen.width / 2) - Perc(28.5f), Screen.height - Perc(10f), Perc(10f), Perc(10f)), socchooset);
                    }
                    else
                    {
                        GUI.skin = open1s;
                        // Same close rule as the reduced layout: the button is always drawn, but
                        // only stargui above 26 lets the click close the column.
                        if (GUI.Button(new Rect((Screen.width / 2) - Perc(29f), Screen.height - Perc(12f), Perc(10.4f), Perc(12f)), "") && stargui > 26)
                        {
                            socchoose = false;
                        }
                        GUI.DrawTexture(new Rect((Screen.width / 2) - Perc(28.5f), Screen.height - Perc(10f), Perc(10f), Perc(10f)), socchooset);
                        GUI.skin = main;

                        // tutor picks between two house buttons. For any tutor other than 1 the
                        // live button exists only while housescount is below maxhousescount; for
                        // tutor 1 the button is always live and its own click test decides.
                        if (tutor != 1)
                        {
                            if (housescount < maxhousescount)
                            {
                                if (GUI.Button(new Rect((Screen.width / 2) - Perc(29f), Screen.height - Perc(20f), Perc(10f), Perc(10f)), houset)) //house
                                {
                                    // Unlike the reduced layout, this house pick also needs
                                    // stargui above 26, on top of 10 wood, 5 stone and fewer than
                                    // 4 houses.
                                    if (wood >= 10 && stone >= 5 && housescount < 4 && stargui > 26)
                                    {
                                        building = true;
                                        planting = false;
                                        build = 1;

                                        houseobj.GetComponent<HouseobjScript>().timer = 5f;
                                        houseobj.GetComponent<HouseobjScript>().collided = true;
                                        houseobj.transform.localScale = new Vector2(2f, 2f);
                                        houseobj.GetComponent<BoxCollider2D>().offset = new Vector2(0f, 0f);
                                        houseobj.GetComponent<BoxCollider2D>().size = new Vector2(1.9f, 3f);
                                        socchoose = false;
                                    }
                                    else
                                    {
                                        PipBop();
                                    }
                                }
                            }
                            else if (rlevel >= 3)
                            {
                                GUI.Button(new Rect((Screen.width / 2) - Perc(29f), Screen.height - Perc(20f), Perc(10f), Perc(10f)), houset);
                            }
                            else
                            {
                                GUI.Button(new Rect((Screen.width / 2) - Perc(29f), Screen.height - Perc(20f), Perc(10f), Perc(10f)), houset);
                            }
                        }
                        else
                        {
                            // The tutor 1 house button writes scale and collider but does not
                            // touch HouseobjScript's timer or collided fields.
                            if (GUI.Button(new Rect((Screen.width / 2) - Perc(29f), Screen.height - Perc(20f), Perc(10f), Perc(10f)), houset)) //house
                            {
                                if (wood >= 10 && stone >= 5 && housescount < 4 && stargui > 26)
                                {
                                    building = true;
                                    planting = false;
                                    build = 1;

                                    houseobj.transform.localScale = new Vector2(2f, 2f);
                                    houseobj.GetComponent<BoxCollider2D>().offset = new Vector2(0f, 0f);
                                    houseobj.GetComponent<BoxCollider2D>().size = new Vector2(1.9f, 3f);
                                    socchoose = false;
                                }
                                else
                                {
                                    PipBop();
                                }
                            }
                        }
                        // Rows in this column sit at fixed heights (house 20, well 30, bath 40,
                        // chapel 50, tavern 60, hospital 70, torch 80), so a row hidden by rlevel
                        // leaves a gap rather than moving the others. The well needs only stone,
                        // has no stargui gate, and stops accepting picks once wellcount reaches 5.
                        if (GUI.Button(new Rect((Screen.width / 2) - Perc(29f), Screen.height - Perc(30f), Perc(10f), Perc(10f)), wellt)) //well
                        {
                            if (stone >= 5 && wellcount < 5)
                            {
                                building = true;
                                planting = false;
                                build = 30;

                                // The well leaves HouseobjScript's fields as they were and gets a
                                // small 0.45 by 0.5 collider.
                                houseobj.transform.localScale = new Vector2(2f, 2f);
                                houseobj.GetComponent<BoxCollider2D>().offset = new Vector2(0f, 0f);
                                houseobj.GetComponent<BoxCollider2D>().size = new Vector2(0.45f, 0.5f);
                                socchoose = false;
                            }
                            else
                            {
                                PipBop();
                            }
                        }

                        if (GUI.Button(new Rect((Screen.width / 2) - Perc(29f), Screen.height - Perc(40f), Perc(10f), Perc(10f)), batht)) //bath
                        {
                            // Both a bathcount below 2 and stargui above 24 are required, so at
                            // most two baths can be picked through this button.
                            if (wood >= 10 && stone >= 5 && bathcount < 2 && stargui > 24)
                            {
                                building = true;
                                planting = false;
                                build = 25;

                                houseobj.GetComponent<HouseobjScript>().timer = 5f;
                                houseobj.GetComponent<HouseobjScript>().collided = true;
                                houseobj.transform.localScale = new Vector2(2f, 2f);
                                // The bath collider is raised by 0.2 on y, where most picks use a
                                // zero offset.
                                houseobj.GetComponent<BoxCollider2D>().offset = new Vector2(0f, 0.2f);
                                houseobj.GetComponent<BoxCollider2D>().size = new Vector2(1.65f, 2.18f);
                                socchoose = false;
                            }
                            else
                            {
                                PipBop();
                            }
                        }

                        // Second btowert mark, beside the bath slot, shown whenever stargui is 16;
                        // unlike the mark on the closed toggle it does not check building.
                        if (stargui == 16)
                        {
                            GUI.DrawTexture(new Rect((Screen.width / 2) - Perc(23f), Screen.height - Perc(37f), Perc(10f), Perc(10f)), btowert);
                        }

                        // Tavern and hospital need rlevel >= 1 and the torch needs 2; the chapel
                        // needs only the rlevel >= 0 already true in this branch.
                        if (rlevel >= 1)
                        {
                            if (GUI.Button(new Rect((Screen.width / 2) - Perc(29f), Screen.height - Perc(60f), Perc(10f), Perc(10f)), tavernt)) //tavern
                            {
                                // taverncount < 1 allows a single tavern, and the pick is refused
                                // until stargui passes 24.
                                if (wood >= 20 && stone >= 10 && taverncount < 1 && stargui > 24)
                                {
                                    building = true;
                                    planting = false;
                                    build = 9;

                                    houseobj.GetComponent<HouseobjScript>().timer = 5f;
                                    houseobj.GetComponent<HouseobjScript>().collided = true;
                                    houseobj.transform.localScale = new Vector2(2f, 2f);
                                    houseobj.GetComponent<BoxCollider2D>().offset = new Vector2(0f, 0f);
                                    houseobj.GetComponent<BoxCollider2D>().size = new Vector2(2.2f, 1.4f);
                                    socchoose = false;
                                }
                                else
                                {
                                    PipBop();
                                }
                            }
                        }

                        if (rlevel >= 1)
                        {
                            GUI.skin = main;
                            if (GUI.Button(new Rect((Screen.width / 2) - Perc(29f), Screen.height - Perc(70f), Perc(10f), Perc(10f)), hospitalt)) //hospital
                            {
                                // Hospital: one allowed (hospcount < 1), 10 wood and 10 stone,
                                // with no stargui gate.
                                if (wood >= 10 && stone >= 10 && hospcount < 1)
                                {
                                    building = true;
                                    planting = false;
                                    build = 22;

                                    houseobj.GetComponent<HouseobjScript>().timer = 5f;
                                    houseobj.GetComponent<HouseobjScript>().collided = true;
                                    houseobj.transform.localScale = new Vector2(2f, 2f);
                                    houseobj.GetComponent<BoxCollider2D>().offset = new Vector2(0.15f, 0f);
                                    houseobj.GetComponent<BoxCollider2D>().size = new Vector2(2.6f, 2.5f);
                                    socchoose = false;
                                }
                                else
                                {
                                    PipBop();
                                }
                            }
                        }

                        if (rlevel >= 2)
                        {
                            if (GUI.Button(new Rect((Screen.width / 2) - Perc(29f), Screen.height - Perc(80f), Perc(10f), Perc(10f)), torcht)) //torch
                            {
                                // The torch is the one pick in this column that turns planting on
                                // and building off; it needs torches >= 1 and no wood or stone.
                                // The value 2 it writes to build is also written by the tower
                                // button in the def column, which sets building instead of
                                // planting.
                                if (torches >= 1)
                                {
                                    building = false;
                                    planting = true;
                                    build = 2;

                                    houseobj.GetComponent<HouseobjScript>().timer = 5f;
                                    houseobj.GetComponent<HouseobjScript>().collided = true;
                                    houseobj.transform.localScale = new Vector2(2f, 2f);
                                    houseobj.GetComponent<BoxCollider2D>().offset = new Vector2(0f, 0f);
                                    houseobj.GetComponent<BoxCollider2D>().size = new Vector2(0.25f, 0.5f);
                                    socchoose = false;
                                }
                                else
                                {
                                    PipBop();
                                }
                            }
                        }

                        if (rlevel >= 0)
                        {
                            // Outside campaign the chapel button is live; in campaign it unlocks
                            // once days reaches 9, and until then lockedb fills its slot. Example:
                            // campaign with days = 8 shows lockedb, days = 9 shows the live chapel
                            // button.
                            if (!campaign || (campaign && days >= 9))
                            {
                                if (GUI.Button(new Rect((Screen.width / 2) - Perc(29f), Screen.height - Perc(50f), Perc(10f), Perc(10f)), chapelt)) //chapel
                                {
                                    // One chapel (chapelcount < 1) for 10 stone and 15 wood, with
                                    // no stargui gate.
                                    if (stone >= 10 && wood >= 15 && chapelcount < 1)
                                    {
                                        building = true;
                                        planting = false;
                                        build = 7;

                                        houseobj.GetComponent<HouseobjScript>().timer = 5f;
                                        houseobj.GetComponent<HouseobjScript>().collided = true;
                                        houseobj.transform.localScale = new Vector2(2f, 2f);
                                        houseobj.GetComponent<BoxCollider2D>().offset = new Vector2(0f, 0f);
                                        houseobj.GetComponent<BoxCollider2D>().size = new Vector2(1.9f, 2.45f);
                                        socchoose = false;
                                    }
                                    else
                                    {
                                        PipBop();
                                    }
                                }
                            }
                            else
                            {
                                GUI.Button(new Rect((Screen.width / 2) - Perc(29f), Screen.height - Perc(50f), Perc(10f), Perc(10f)), lockedb);
                            }
                        }
                    }
                }
                else
                {
                    // Three-slot layout for rlevel below 0: this soc column offers only house,
                    // well and bath, at x -14.
                    socchooser = new Rect((Screen.width / 2) - Perc(14f), Screen.height - Perc(12f), Perc(10.4f), Perc(12f));
                    if (!socchoose)
                    {
                        GUI.skin = open1s;
                        if (GUI.Button(new Rect((Screen.width / 2) - Perc(14f), Screen.height - Perc(12f), Perc(10.4f), Perc(12f)), ""))
                        {
                            // Same opening gate as the six-slot bar: stargui above 26, or stargui
                            // 2, 3 or 16 when tutor is not 3.
                            if (stargui > 26 || (tutor != 3 && (stargui == 2 || stargui == 3 || stargui == 16)))
                            {
                                socchoose = true;
                                agrichoose = false;
                                facchoose = false;
                                defchoose = false;
                                trap = 0;
                            }
                        }
                        if (stargui == 16 && !building)
                        {
                            // btowert sits 6 units right of the -14 toggle here, matching the
                            // 6-unit offset used at -23 beside the -29 toggle in the six-slot bar.
                            GUI.DrawTexture(new Rect((Screen.width / 2) - Perc(8f), Screen.height - Perc(18f), Perc(10f), Perc(10f)), btowert);
                        }
                        GUI.DrawTexture(new Rect((Screen.width / 2) - Perc(13.5f), Screen.height - Perc(10f), Perc(10f), Perc(10f)), socchooset);
                    }
                    else
                    {
                        GUI.skin = open1s;
                        if (GUI.Button(new Rect((Screen.width / 2) - Perc(14f), Screen.height - Perc(12f), Perc(10.4f), Perc(12f)), "") && stargui > 26)
                        {
                            socchoose = false;
                        }
                        GUI.DrawTexture(new Rect((Screen.width / 2) - Perc(13.5f), Screen.height - Perc(10f), Perc(10f), Perc(10f)), socchooset);
                        GUI.skin = main;

                        // Same tutor split as the six-slot bar: other tutors see lockedb-free
                        // inert icons once maxhousescount is reached, tutor 1 always gets the live
                        // house button.
                        if (tutor != 1)
                        {
                            if (housescount < maxhousescount)
                            {
                                if (GUI.Button(new Rect((Screen.width / 2) - Perc(14f), Screen.height - Perc(20f), Perc(10f), Perc(10f)), houset)) //house
                                {
                                    if (wood >= 10 && stone >= 5 && housescount < 4 && stargui > 26)
                                    {
                                        building = true;
                                        planting = false;
                                        build = 1;

                                        houseobj.GetComponent<HouseobjScript>().timer = 5f;
                                        houseobj.GetComponent<HouseobjScript>().collided = true;
                                        houseobj.transform.localScale = new Vector2(2f, 2f);
                                        houseobj.GetComponent<BoxCollider2D>().offset = new Vector2(0f, 0f);
                                        houseobj.GetComponent<BoxCollider2D>().size = new Vector2(1.9f, 3f);
                                        socchoose = false;
                                    }
                                    else
                                    {
                                        PipBop();
                                    }
                                }
                            }
                            else if (rlevel >= 3)
                            {
                                GUI.Button(new Rect((Screen.width / 2) - Perc(14f), Screen.height - Perc(20f), Perc(10f), Perc(10f)), houset);
                            }
                            else
                            {
                                GUI.Button(new Rect((Screen.width / 2) - Perc(14f), Screen.height - Perc(20f), Perc(10f), Perc(10f)), houset);
                            }
                        }
                        else
                        {
                            if (GUI.Button(new Rect((Screen.width / 2) - Perc(14f), Screen.height - Perc(20f), Perc(10f), Perc(10f)), houset)) //house
                            {
                                if (wood >= 10 && stone >= 5 && housescount < 4 && stargui > 26)
                                {
                                    building = true;
                                    planting = false;
                                    build = 1;

                                    houseobj.transform.localScale = new Vector2(2f, 2f);
                                    houseobj.GetComponent<BoxCollider2D>().offset = new Vector2(0f, 0f);
                                    houseobj.GetComponent<BoxCollider2D>().size = new Vector2(1.9f, 3f);
                                    socchoose = false;
                                }
                                else
                                {
                                    PipBop();
                                }
                            }

                            // While stargui is 2 or 3 under tutor 1, the chosen texture is drawn
                            // at x -24, left of the house button at -14.
                            if (stargui == 2 || stargui == 3)
                            {
                                GUI.DrawTexture(new Rect((Screen.width / 2) - Perc(24f), Screen.height - Perc(20f), Perc(10f), Perc(10f)), chosen);
                            }
                        }

                        // Same well rule as the six-slot bar: stone >= 5 and wellcount below 5, no
                        // stargui gate.
                        if (GUI.Button(new Rect((Screen.width / 2) - Perc(14f), Screen.height - Perc(30f), Perc(10f), Perc(10f)), wellt)) //well
                        {
                            if (stone >= 5 && wellcount < 5)
                            {
                                building = true;
                                planting = false;
                                build = 30;

                                houseobj.transform.localScale = new Vector2(2f, 2f);
                                houseobj.GetComponent<BoxCollider2D>().offset = new Vector2(0f, 0f);
                                houseobj.GetComponent<BoxCollider2D>().size = new Vector2(0.45f, 0.5f);
                                socchoose = false;
                            }
                            else
                            {
                                PipBop();
                            }
                        }

                        if (GUI.Button(new Rect((Screen.width / 2) - Perc(14f), Screen.height - Perc(40f), Perc(10f), Perc(10f)), batht)) //bath
                        {
                            // Same bath rule: under 2 baths and stargui above 24.
                            if (wood >= 10 && stone >= 5 && bathcount < 2 && stargui > 24)
                            {
                                building = true;
                                planting = false;
                                build = 25;

                                houseobj.GetComponent<HouseobjScript>().timer = 5f;
                                houseobj.GetComponent<HouseobjScript>().collided = true;
                                houseobj.transform.localScale = new Vector2(2f, 2f);
                                houseobj.GetComponent<BoxCollider2D>().offset = new Vector2(0f, 0.2f);
                                houseobj.GetComponent<BoxCollider2D>().size = new Vector2(1.65f, 2.18f);
                                socchoose = false;
                            }
                            else
                            {
                                PipBop();
                            }
                        }

                        // Shown beside the bath slot while stargui is 16 and nothing is being
                        // placed.
                        if (stargui == 16 && !building)
                        {
                            GUI.DrawTexture(new Rect((Screen.width / 2) - Perc(8f), Screen.height - Perc(37f), Perc(10f), Perc(10f)), btowert);
                        }
                    }
                }

                // agri column: at -18.5 in the six-slot bar with farm, pig farm, mill, bakery and
                // hen coop rows; at -3.5 in the three-slot bar with the farm only.
                if (rlevel >= 0)
                {
                    // Stored for the hover tooltip; the same rect is used for the toggle just
                    // below.
                    agrichooser = new Rect((Screen.width / 2) - Perc(18.5f), Screen.height - Perc(12f), Perc(10.4f), Perc(12f));
                    if (!agrichoose)
                    {
                        GUI.skin = open2s;
                        if (GUI.Button(new Rect((Screen.width / 2) - Perc(18.5f), Screen.height - Perc(12f), Perc(10.4f), Perc(12f)), ""))
                        {
                            // Opens when stargui is above 26, exactly 10, or 17 with tutor 1;
                            // other clicks are ignored without PipBop. Opening closes the other
                            // columns and sets trap to 0.
                            if (stargui > 26 || stargui == 10 || (tutor == 1 && stargui == 17))
                            {
                                agrichoose = true;
                                socchoose = false;
                                facchoose = false;
                                defchoose = false;
                                trap = 0;
                            }
                        }
                        GUI.DrawTexture(new Rect((Screen.width / 2) - Perc(18f), Screen.height - Perc(10f), Perc(10f), Perc(10f)), agrichooset);
                    }
                    else
                    {
                        GUI.skin = open2s;
                        // The close rule matches the other columns: the button is always drawn and
                        // only stargui above 26 lets it close.
                        if (GUI.Button(new Rect((Screen.width / 2) - Perc(18.4f), Screen.height - Perc(12f), Perc(10.4f), Perc(12f)), "") && stargui > 26)
                        {
                            agrichoose = false;
                        }
                        GUI.DrawTexture(new Rect((Screen.width / 2) - Perc(18f), Screen.height - Perc(10f), Perc(10f), Perc(10f)), agrichooset);
                        GUI.skin = main;
                        if (GUI.Button(new Rect((Screen.width / 2) - Perc(18.4f), Screen.height - Perc(20f), Perc(10f), Perc(10f)), farmt)) //farm
                        {
                            // Farm: 15 wood and fewer than 5 farms, no stargui gate; it closes
                            // agrichoose, not socchoose, on success.
                            if (wood >= 15 && farmcount < 5)
                            {
                                building = true;
                                planting = false;
                                build = 3;

                                houseobj.GetComponent<HouseobjScript>().timer = 5f;
                                houseobj.GetComponent<HouseobjScript>().collided = true;
                                houseobj.transform.localScale = new Vector2(2f, 2f);
                                // The farm collider is lowered by 0.62 on y and is 2.6 by 1.75,
                                // wider than it is tall.
                                houseobj.GetComponent<BoxCollider2D>().offset = new Vector2(0f, -0.62f);
                                houseobj.GetComponent<BoxCollider2D>().size = new Vector2(2.6f, 1.75f);
                                agrichoose = false;
                            }
                            else
                            {
                                PipBop();
                            }
                        }
                        if (rlevel >= 0)
                        {
                            // pigtame decides whether the pig farm slot holds the live button or
                            // lockedb.
                            if (pigtame)
                            {
                                if (GUI.Button(new Rect((Screen.width / 2) - Perc(18.4f), Screen.height - Perc(30f), Perc(10f), Perc(10f)), pigfarmt)) //pigfarm
                                {
                                    // Besides 10 wood, 10 stone and no existing pig farm, the
                                    // tutor/stargui test must pass. Example: tutor 0, stargui 25
                                    // passes; tutor 1, stargui 17 passes; tutor 1, stargui 30
                                    // fails because neither side holds; tutor 2 fails for any
                                    // stargui.
                                    if (wood >= 10 && stone >= 10 && pigfarmcount < 1 && ((tutor < 1 && stargui > 24) || (tutor == 1 && stargui == 17)))
                                    {
                                        building = true;
                                        planting = false;
                                        build = 12;

                                        houseobj.GetComponent<HouseobjScript>().timer = 5f;
                                        houseobj.GetComponent<HouseobjScript>().collided = true;
                                        houseobj.transform.localScale = new Vector2(2f, 2f);
                                        houseobj.GetComponent<BoxCollider2D>().offset = new Vector2(0f, 0f);
                                        houseobj.GetComponent<BoxCollider2D>().size = new Vector2(1.85f, 1.4f);
                                        agrichoose = false;
                                    }
                                    else
                                    {
                                        PipBop();
                                    }
                                }
                            }
                            else
                            {
                                GUI.Button(new Rect((Screen.width / 2) - Perc(18.4f), Screen.height - Perc(30f), Perc(10f), Perc(10f)), lockedb);
                            }
                        }
                        // btowert points toward the farm row region while stargui is 10.
                        if (stargui == 10)
                        {
                            GUI.DrawTexture(new Rect((Screen.width / 2) - Perc(13.4f), Screen.height - Perc(26f), Perc(10f), Perc(10f)), btowert);
                        }

                        if (rlevel >= 0)
                        {
                            if (GUI.Button(new Rect((Screen.width / 2) - Perc(18.4f), Screen.height - Perc(40f), Perc(10f), Perc(10f)), millt)) //mill
                            {
                                // Mill: one allowed (millcount < 1), 10 wood and 10 stone; its
                                // collider is narrow and tall, 0.9 by 2.18.
                                if (wood >= 10 && stone >= 10 && millcount < 1)
                                {
                                    building = true;
                                    planting = false;
                                    build = 6;

                                    houseobj.GetComponent<HouseobjScript>().timer = 5f;
                                    houseobj.GetComponent<HouseobjScript>().collided = true;
                                    houseobj.transform.localScale = new Vector2(2f, 2f);
                                    houseobj.GetComponent<BoxCollider2D>().offset = new Vector2(0f, 0f);
                                    houseobj.GetComponent<BoxCollider2D>().size = new Vector2(0.9f, 2.18f);
                                    agrichoose = false;
                                }
                                else
                                {
                                    PipBop();
                                }
                            }
                        }
                        if (rlevel >= 1)
                        {
                            if (GUI.Button(new Rect((Screen.width / 2) - Perc(18.4f), Screen.height - Perc(50f), Perc(10f), Perc(10f)), bakeryt)) //bakery
                            {
                                // Bakery: needs rlevel >= 1 and allows one (bakerycount < 1) for
                                // 10 wood and 5 stone.
                                if (wood >= 10 && stone >= 5 && bakerycount < 1)
                                {
                                    building = true;
                                    planting = false;
                                    build = 24;

                                    houseobj.GetComponent<HouseobjScript>().timer = 5f;
                                    houseobj.GetComponent<HouseobjScript>().collided = true;
                                    houseobj.transform.localScale = new Vector2(2f, 2f);
                                    houseobj.GetComponent<BoxCollider2D>().offset = new Vector2(0f, 0f);
                                    houseobj.GetComponent<BoxCollider2D>().size = new Vector2(2f, 1.58f);
                                    agrichoose = false;
                                }
                                else
                                {
                                    PipBop();
                                }
                            }
                        }
                        if (rlevel >= 2)
                        {
                            // The hen coop needs rlevel >= 2 and then hantame; without hantame
                            // lockedb fills the row at height 60.
                            if (hantame)
                            {
                                if (GUI.Button(new Rect((Screen.width / 2) - Perc(18.4f), Screen.height - Perc(60f), Perc(10f), Perc(10f)), hent)) //hencoop
                                {
                                    // Same tutor/stargui test as the pig farm, so tutor 1 can only
                                    // pick it while stargui is exactly 17.
                                    if (wood >= 10 && stone >= 10 && hencount < 1 && ((tutor < 1 && stargui > 24) || (tutor == 1 && stargui == 17)))
                                    {
                                        building = true;
                                        planting = false;
                                        build = 26;

                                        houseobj.GetComponent<HouseobjScript>().timer = 5f;
                                        houseobj.GetComponent<HouseobjScript>().collided = true;
                                        houseobj.transform.localScale = new Vector2(2f, 2f);
                                        houseobj.GetComponent<BoxCollider2D>().offset = new Vector2(0f, 0f);
                                        houseobj.GetComponent<BoxCollider2D>().size = new Vector2(1.37f, 1.04f);
                                        agrichoose = false;
                                    }
                                    else
                                    {
                                        PipBop();
                                    }
                                }
                            }
                            else
                            {
                                GUI.Button(new Rect((Screen.width / 2) - Perc(18.4f), Screen.height - Perc(60f), Perc(10f), Perc(10f)), lockedb);
                            }
                        }
                    }
                }
                else
                {
                    // Three-slot agri column at -3.5, offering the farm only.
                    agrichooser = new Rect((Screen.width / 2) - Perc(3.5f), Screen.height - Perc(12f), Perc(10.4f), Perc(12f));
                    if (!agrichoose)
                    {
                        GUI.skin = open2s;
                        if (GUI.Button(new Rect((Screen.width / 2) - Perc(3.5f), Screen.height - Perc(12f), Perc(10.4f), Perc(12f)), ""))
                        {
                            if (stargui > 26 || stargui == 10 || (tutor == 1 && stargui == 17))
                            {
                                agrichoose = true;
                                socchoose = false;
                                facchoose = false;
                                defchoose = false;
                                trap = 0;
                            }
                        }
                        GUI.DrawTexture(new Rect((Screen.width / 2) - Perc(3f), Screen.height - Perc(10f), Perc(10f), Perc(10f)), agrichooset);
                        // btowert is shown while stargui is 10, or 17 under tutor 1, and is hidden
                        // once building is set.
                        if (stargui == 10 || (tutor == 1 && stargui == 17))
                        {
                            if (!building)
                            {
                                GUI.DrawTexture(new Rect((Screen.width / 2) + Perc(1.5f), Screen.height - Perc(18f), Perc(10f), Perc(10f)), btowert);
                            }
                        }
                    }
                    else
                    {
                        GUI.skin = open2s;
                        if (GUI.Button(new Rect((Screen.width / 2) - Perc(3.5f), Screen.height - Perc(12f), Perc(10.4f), Perc(12f)), "") && stargui > 26)
                        {
                            agrichoose = false;
                        }
                        GUI.DrawTexture(new Rect((Screen.width / 2) - Perc(3f), Screen.height - Perc(10f), Perc(10f), Perc(10f)), agrichooset);
                        GUI.skin = main;
                        if (GUI.Button(new Rect((Screen.width / 2) - Perc(3.4f), Screen.height - Perc(20f), Perc(10f), Perc(10f)), farmt)) //farm
                        {
                            // Same farm rule as the six-slot bar: 15 wood, fewer than 5 farms.
                            if (wood >= 15 && farmcount < 5)
                            {
                                building = true;
                                planting = false;
                                build = 3;

                                houseobj.GetComponent<HouseobjScript>().timer = 5f;
                                houseobj.GetComponent<HouseobjScript>().collided = true;
                                houseobj.transform.localScale = new Vector2(2f, 2f);
                                houseobj.GetComponent<BoxCollider2D>().offset = new Vector2(0f, -0.62f);
                                houseobj.GetComponent<BoxCollider2D>().size = new Vector2(2.6f, 1.75f);
                                agrichoose = false;
                            }
                            else
                            {
                                PipBop();
                            }
                        }
                        // In the open state the mark moves up to height 27, beside the farm row,
                        // and only for stargui 10.
                        if (stargui == 10 && !building)
                        {
                            GUI.DrawTexture(new Rect((Screen.width / 2) + Perc(1.5f), Screen.height - Perc(27f), Perc(10f), Perc(10f)), btowert);
                        }
                    }
                }

                // fac column: at -8 in the six-slot bar with workshop, smeltery, wizard and armory
                // rows; at +7 in the three-slot bar with the workshop only.
                if (rlevel >= 0)
                {
                    facchooser = new Rect((Screen.width / 2) - Perc(8f), Screen.height - Perc(12f), Perc(10.4f), Perc(12f));
                    if (!facchoose)
                    {
                        GUI.skin = open3s;
                        if (GUI.Button(new Rect((Screen.width / 2) - Perc(8f), Screen.height - Perc(12f), Perc(10.4f), Perc(12f)), ""))
                        {
                            // Opens when stargui is above 26, or exactly 19 under tutor 1; other
                            // clicks are ignored.
                            if (stargui > 26 || (tutor == 1 && stargui == 19))
                            {
                                facchoose = true;
                                socchoose = false;
                                agrichoose = false;
                                defchoose = false;
                                trap = 0;
                            }
                        }
                        GUI.DrawTexture(new Rect((Screen.width / 2) - Perc(7.5f), Screen.height - Perc(10f), Perc(10f), Perc(10f)), facchooset);
                    }
                    else
                    {
                        GUI.skin = open3s;
                        // The close button here is given facchooset as content, and the same
                        // texture is drawn again over it on the next line.
                        if (GUI.Button(new Rect((Screen.width / 2) - Perc(8f), Screen.height - Perc(12f), Perc(10.4f), Perc(12f)), facchooset) && stargui > 26)
                        {
                            facchoose = false;
                        }
                        GUI.DrawTexture(new Rect((Screen.width / 2) - Perc(7.5f), Screen.height - Perc(10f), Perc(10f), Perc(10f)), facchooset);
                        GUI.skin = main;
                        if (GUI.Button(new Rect((Screen.width / 2) - Perc(8f), Screen.height - Perc(20f), Perc(10f), Perc(10f)), workshopt)) //workshop
                        {
                            // Workshop: one allowed, 10 wood and 5 stone, plus the tutor/stargui
                            // test. Example: tutor 0 and stargui 25 passes; tutor 1 passes only at
                            // stargui 19, so tutor 1 with stargui 30 is refused.
                            if (wood >= 10 && stone >= 5 && workshopcount < 1 && ((tutor < 1 && stargui > 24) || (tutor == 1 && stargui == 19)))
                            {
                                building = true;
                                planting = false;
                                build = 5;

                                houseobj.GetComponent<HouseobjScript>().timer = 5f;
                                houseobj.GetComponent<HouseobjScript>().collided = true;
                                houseobj.transform.localScale = new Vector2(2f, 2f);
                                houseobj.GetComponent<BoxCollider2D>().offset = new Vector2(0f, 0f);
                                houseobj.GetComponent<BoxCollider2D>().size = new Vector2(1.9f, 1.58f);
                                facchoose = false;
                            }
                            else
                            {
                                PipBop();
                            }
                        }
                        if (rlevel >= 0)
                        {
                            if (GUI.Button(new Rect((Screen.width / 2) - Perc(8f), Screen.height - Perc(30f), Perc(10f), Perc(10f)), smelteryt)) //smeltery
                            {
                                // smelint has to be below 1; the smeltery needs 10 wood and 10
                                // stone and has no stargui gate.
                                if (wood >= 10 && stone >= 10 && smelint < 1)
                                {
                                    building = true;
                                    planting = false;
                                    build = 17;

                                    houseobj.GetComponent<HouseobjScript>().timer = 5f;
                                    houseobj.GetComponent<HouseobjScript>().collided = true;
                                    houseobj.transform.localScale = new Vector2(2f, 2f);
                                    houseobj.GetComponent<BoxCollider2D>().offset = new Vector2(0f, 0f);
                                    houseobj.GetComponent<BoxCollider2D>().size = new Vector2(1.9f, 1.5f);
                                    facchoose = false;
                                }
                                else
                                {
                                    PipBop();
                                }
                            }
                        }
                        if (rlevel >= 2)
                        {
                            // In campaign the wizard row needs wizardfound; outside campaign it
                            // only needs rlevel >= 2. Without it lockedb holds the slot at height
                            // 40.
                            if (!campaign || (campaign && wizardfound))
                            {
                                if (GUI.Button(new Rect((Screen.width / 2) - Perc(8f), Screen.height - Perc(40f), Perc(10f), Perc(10f)), wizzardt)) //wizard
                                {
                                    // One allowed (wizardcount < 1) for 15 wood and 10 stone.
                                    if (wood >= 15 && stone >= 10 && wizardcount < 1)
                                    {
                                        building = true;
                                        planting = false;
                                        build = 18;

                                        houseobj.GetComponent<HouseobjScript>().timer = 5f;
                                        houseobj.GetComponent<HouseobjScript>().collided = true;
                                        houseobj.transform.localScale = new Vector2(2f, 2f);
                                        houseobj.GetComponent<BoxCollider2D>().offset = new Vector2(0f, 0f);
                                        houseobj.GetComponent<BoxCollider2D>().size = new Vector2(1.9f, 2.5f);
                                        facchoose = false;
                                    }
                                    else
                                    {
                                        PipBop();
                                    }
                                }
                            }
                            else
                            {
                                GUI.Button(new Rect((Screen.width / 2) - Perc(8f), Screen.height - Perc(40f), Perc(10f), Perc(10f)), lockedb);
                            }
                        }
                        if (rlevel >= 3)
                        {
                            // The armory row appears only from rlevel 3 and allows one
                            // (armorycount < 1).
                            if (GUI.Button(new Rect((Screen.width / 2) - Perc(8f), Screen.height - Perc(50f), Perc(10f), Perc(10f)), armoryt)) //armory
                            {
                                if (wood >= 10 && stone >= 5 && armorycount < 1)
                                {
                                    building = true;
                                    planting = false;
                                    build = 4;

                                    houseobj.GetComponent<HouseobjScript>().timer = 5f;
                                    houseobj.GetComponent<HouseobjScript>().collided = true;
                                    houseobj.transform.localScale = new Vector2(2f, 2f);
                                    houseobj.GetComponent<BoxCollider2D>().offset = new Vector2(0f, 0f);
                                    houseobj.GetComponent<BoxCollider2D>().size = new Vector2(2.2f, 1.6f);
                                    facchoose = false;
                                }
                                else
                                {
                                    PipBop();
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Three-slot fac column at +7; its workshop button sits at +6, one unit left
                    // of the toggle's x.
                    facchooser = new Rect((Screen.width / 2) + Perc(7f), Screen.height - Perc(12f), Perc(10.4f), Perc(12f));
                    if (!facchoose)
                    {
                        GUI.skin = open3s;
                        if (GUI.Button(new Rect((Screen.width / 2) + Perc(7f), Screen.height - Perc(12f), Perc(10.4f), Perc(12f)), ""))
                        {
                            if (stargui > 26 || (tutor == 1 && stargui == 19))
                            {
                                facchoose = true;
                                socchoose = false;
                                agrichoose = false;
                                defchoose = false;
                                trap = 0;
                            }
                        }
                        GUI.DrawTexture(new Rect((Screen.width / 2) + Perc(6.5f), Screen.height - Perc(10f), Perc(10f), Perc(10f)), facchooset);
                    }
                    else
                    {
                        GUI.skin = open3s;
                        if (GUI.Button(new Rect((Screen.width / 2) + Perc(7f), Screen.height - Perc(12f), Perc(10.4f), Perc(12f)), "") && stargui > 26)
                        {
                            facchoose = false;
                        }
                        GUI.DrawTexture(new Rect((Screen.width / 2) + Perc(6.5f), Screen.height - Perc(10f), Perc(10f), Perc(10f)), facchooset);
                        GUI.skin = main;
                        if (GUI.Button(new Rect((Screen.width / 2) + Perc(6f), Screen.height - Perc(20f), Perc(10f), Perc(10f)), workshopt)) //workshop
                        {
                            // Same workshop test as the six-slot bar, tutor/stargui gate included.
                            if (wood >= 10 && stone >= 5 && workshopcount < 1 && ((tutor < 1 && stargui > 24) || (tutor == 1 && stargui == 19)))
                            {
                                building = true;
                                planting = false;
                                build = 5;

                                houseobj.GetComponent<HouseobjScript>().timer = 5f;
                                houseobj.GetComponent<HouseobjScript>().collided = true;
                                houseobj.transform.localScale = new Vector2(2f, 2f);
                                houseobj.GetComponent<BoxCollider2D>().offset = new Vector2(0f, 0f);
                                houseobj.GetComponent<BoxCollider2D>().size = new Vector2(1.9f, 1.58f);
                                facchoose = false;
                            }
                            else
                            {
                                PipBop();
                            }
                        }
                        // Under tutor 1 at stargui 19 the chosen texture is drawn exactly over the
                        // workshop button's rect.
                        if (tutor == 1 && stargui == 19)
                        {
                            GUI.DrawTexture(new Rect((Screen.width / 2) + Perc(6f), Screen.height - Perc(20f), Perc(10f), Perc(10f)), chosen);
                        }
                    }
                }

                // The def column exists only in the six-slot bar; there is no three-slot version.
                if (rlevel >= 0)
                {
                    defchooser = new Rect((Screen.width / 2) + Perc(2.5f), Screen.height - Perc(12f), Perc(10.4f), Perc(12f));
                    if (!defchoose)
                    {
                        GUI.skin = open1s;
                        // Opening is gated by stargui > 26 in the button test itself, with no
                        // tutor exception, so no tutor value opens this column earlier.
                        if (GUI.Button(new Rect((Screen.width / 2) + Perc(2.5f), Screen.height - Perc(12f), Perc(10.4f), Perc(12f)), "") && stargui > 26)
                        {
                            defchoose = true;
                            socchoose = false;
                            agrichoose = false;
                            facchoose = false;
                            trap = 0;
                        }
                        GUI.DrawTexture(new Rect((Screen.width / 2) + Perc(2f), Screen.height - Perc(10f), Perc(10f), Perc(10f)), defchooset);
                    }
                    else
                    {
                        GUI.skin = open1s;
                        if (GUI.Button(new Rect((Screen.width / 2) + Perc(2.5f), Screen.height - Perc(12f), Perc(10.4f), Perc(12f)), "") && stargui > 26)
                        {
                            defchoose = false;
                        }
                        GUI.DrawTexture(new Rect((Screen.width / 2) + Perc(2f), Screen.height - Perc(10f), Perc(10f), Perc(10f)), defchooset);
                        GUI.skin = main;
                        if (rlevel >= 0)
                        {
                            // kazarma row at height 20: one allowed (kazarmicount < 1) for 10 wood
                            // and 10 stone.
                            if (GUI.Button(new Rect((Screen.width / 2) + Perc(2.5f), Screen.height - Perc(20f), Perc(10f), Perc(10f)), kazarmit)) //kazarma
                            {
                                if (wood >= 10 && stone >= 10 && kazarmicount < 1)
                                {
                                    building = true;
                                    planting = false;
                                    build = 27;

                                    houseobj.GetComponent<HouseobjScript>().timer = 5f;
                                    houseobj.GetComponent<HouseobjScript>().collided = true;
                                    houseobj.transform.localScale = new Vector2(2f, 2f);
                                    houseobj.GetComponent<BoxCollider2D>().offset = new Vector2(0f, 0f);
                                    houseobj.GetComponent<BoxCollider2D>().size = new Vector2(1.95f, 1.39f);
                                    defchoose = false;
                                }
                                else
                                {
                                    PipBop();
                                }
                            }
                        }
                        if (rlevel >= 1)
                        {
                            // The catapult row needs rlevel >= 1 and catapultability; without
                            // catapultability the locked texture fills the slot at height 40.
                            if (catapultability)
                            {
                                if (GUI.Button(new Rect((Screen.width / 2) + Perc(2.5f), Screen.height - Perc(40f), Perc(10f), Perc(10f)), catapultt))
                                {
                                    // The only pick here that also needs copper (5); up to three
                                    // catapults, since catapultcount must be below 3.
                                    if (wood >= 10 && stone >= 5 && copper >= 5 && catapultcount < 3)
                                    {
                                        building = true;
                                        planting = false;
                                        build = 28;

                                        houseobj.GetComponent<HouseobjScript>().timer = 5f;
                                        houseobj.GetComponent<HouseobjScript>().collided = true;
                                        houseobj.transform.localScale = new Vector2(2f, 2f);
                                        houseobj.GetComponent<BoxCollider2D>().offset = new Vector2(0f, 0f);
                                        houseobj.GetComponent<BoxCollider2D>().size = new Vector2(0.85f, 0.74f);
                                        defchoose = false;
                                    }
                                    else
                                    {
                                        PipBop();
                                    }
                                }
                            }
                            else
                            {
                                GUI.Button(new Rect((Screen.width / 2) + Perc(2.5f), Screen.height - Perc(40f), Perc(10f), Perc(10f)), locked);
                            }
                        }

                        if (rlevel >= 0)
                        {
                            // Rows are placed by height, not by the order they are drawn: this
                            // outpost row sits at 30, below the catapult drawn just before it at
                            // 40.
                            if (GUI.Button(new Rect((Screen.width / 2) + Perc(2.5f), Screen.height - Perc(30f), Perc(10f), Perc(10f)), outpostt)) //outpost
                            {
                                // Outpost: 15 wood and 5 leather with no count limit and no
                                // stargui gate.
                                if (wood >= 15 && leather >= 5)
                                {
                                    building = true;
                                    planting = false;
                                    build = 11;

                                    houseobj.GetComponent<HouseobjScript>().timer = 5f;
                                    houseobj.GetComponent<HouseobjScript>().collided = true;
                                    houseobj.transform.localScale = new Vector2(2f, 2f);
                                    houseobj.GetComponent<BoxCollider2D>().offset = new Vector2(0f, 0f);
                                    houseobj.GetComponent<BoxCollider2D>().size = new Vector2(2.3f, 2f);
                                    defchoose = false;
                                }
                                else
                                {
                                    PipBop();
                                }
                            }
                        }

                        if (rlevel >= 3)
                        {
                            if (GUI.Button(new Rect((Screen.width / 2) + Perc(2.5f), Screen.height - Perc(60f), Perc(10f), Perc(10f)), towert)) //tower
                            {
                                // Tower: rlevel 3, 25 wood and 10 stone, up to four (towercount <
                                // 4); it writes build 2 with building on, where the torch writes
                                // build 2 with planting on.
                                if (wood >= 25 && stone >= 10 && towercount < 4)
                                {
                                    building = true;
                                    planting = false;
                                    build = 2;

                                    houseobj.GetComponent<HouseobjScript>().timer = 5f;
                                    houseobj.GetComponent<HouseobjScript>().collided = true;
                                    houseobj.transform.localScale = new Vector2(2f, 2f);
                                    houseobj.GetComponent<BoxCollider2D>().offset = new Vector2(0f, 0f);
                                    houseobj.GetComponent<BoxCollider2D>().size = new Vector2(2f, 2.3f);
                                    defchoose = false;
                                }
                                else
                                {
                                    PipBop();
                                }
                            }
                        }
                        if (rlevel >= 2)
                        {
                            // This row draws barrackst, checks altarcount and writes build 8; it
                            // needs rlevel >= 2, 15 stone and 5 wood, and allows one.
                            if (GUI.Button(new Rect((Screen.width / 2) + Perc(2.5f), Screen.height - Perc(50f), Perc(10f), Perc(10f)), barrackst)) //altar
                            {
                                if (stone >= 15 && wood >= 5 && altarcount < 1)
                                {
                                    building = true;
                                    planting = false;
                                    build = 8;

                                    houseobj.GetComponent<HouseobjScript>().timer = 5f;
                                    houseobj.GetComponent<HouseobjScript>().collided = true;
                                    houseobj.transform.localScale = new Vector2(2f, 2f);
                                    houseobj.GetComponent<BoxCollider2D>().offset = new Vector2(0f, 0f);
                                    houseobj.GetComponent<BoxCollider2D>().size = new Vector2(1f, 1.2f);
                                    defchoose = false;
                                }
                                else
                                {
                                    PipBop();
                                }
                            }
                        }
                    }
                }

                // trap column: trap is an integer flag, 0 for closed and 1 for open, and opening
                // it clears the four category flags.
                if (rlevel >= 0)
                {
                    trapr = new Rect((Screen.width / 2) + Perc(13f), Screen.height - Perc(12f), Perc(10.4f), Perc(12f));
                    if (trap == 0)
                    {
                        GUI.skin = open2s;
                        if (GUI.Button(new Rect((Screen.width / 2) + Perc(13f), Screen.height - Perc(12f), Perc(10.4f), Perc(12f)), ""))
                        {
                            // Opening and closing both accept stargui above 26 or tutor 3, so
                            // under tutor 3 this column can be toggled at any stargui.
                            if (stargui > 26 || tutor == 3)
                            {
                                trap = 1;
                                socchoose = false;
                                agrichoose = false;
                                facchoose = false;
                                defchoose = false;
                            }
                        }
                        GUI.DrawTexture(new Rect((Screen.width / 2) + Perc(12.9f), Screen.height - Perc(10f), Perc(10f), Perc(10f)), trapst);
                    }
                    else
                    {
                        GUI.skin = open2s;
                        if (GUI.Button(new Rect((Screen.width / 2) + Perc(13f), Screen.height - Perc(12f), Perc(10.4f), Perc(12f)), ""))
                        {
                            if (stargui > 26 || tutor == 3)
                            {
                                trap = 0;
                            }
                        }
                        GUI.DrawTexture(new Rect((Screen.width / 2) + Perc(12.9f), Screen.height - Perc(10f), Perc(10f), Perc(10f)), trapst);
                        GUI.skin = main;
                        if (rlevel >= 0)
                        {
                            if (GUI.Button(new Rect((Screen.width / 2) + Perc(13f), Screen.height - Perc(20f), Perc(10f), Perc(10f)), trapboomt)) //boom trap
                            {
                                // Two nested gates: first stargui above 26, or tutor 3 with
                                // stargui below 5; then 3 beer and 5 stone. Example: tutor 3,
                                // stargui 4 with enough beer and stone starts placement; tutor 3,
                                // stargui 5 hits the outer else and gets PipBop.
                                if (stargui > 26 || (tutor == 3 && stargui < 5))
                                {
                                    if (beer >= 3 && stone >= 5)
                                    {
                                        building = true;
                                        planting = false;
                                        build = 15;

                                        houseobj.GetComponent<HouseobjScript>().timer = 5f;
                                        houseobj.GetComponent<HouseobjScript>().collided = true;
                                        houseobj.transform.localScale = new Vector2(2f, 2f);
                                        // The boom trap sets only the collider offset (0.075 up on
                                        // y); its collider size is whatever the previous pick
                                        // left.
                                        houseobj.GetComponent<BoxCollider2D>().offset = new Vector2(0f, 0.075f);
                                        trap = 0;
                                    }
                                    else
                                    {
                                        PipBop();
                                    }
                                }
                                else
                                {
                                    PipBop();
                                }
                            }
                        }
                        if (rlevel >= 1)
                        {
                            if (GUI.Button(new Rect((Screen.width / 2) + Perc(13f), Screen.height - Perc(30f), Perc(10f), Perc(10f)), trapspiket)) //spike trap
                            {
                                // Spike trap: rlevel 1, 5 iron and 5 wood, no count limit; like
                                // the boom trap it writes no collider size.
                                if (iron >= 5 && wood >= 5)
                                {
                                    building = true;
                                    planting = false;
                                    build = 16;

                                    houseobj.GetComponent<HouseobjScript>().timer = 5f;
                                    houseobj.GetComponent<HouseobjScript>().collided = true;
                                    houseobj.GetComponent<BoxCollider2D>().offset = new Vector2(0f, 0f);

                                    houseobj.transform.localScale = new Vector2(2f, 2f);
                                    trap = 0;
                                }
                                else
                                {
                                    PipBop();
                                }
                            }
                        }
                        if (rlevel >= 1)
                        {
                            if (GUI.Button(new Rect((Screen.width / 2) + Perc(13f), Screen.height - Perc(40f), Perc(10f), Perc(10f)), dummyt)) //target dummy
                            {
                                // Target dummy: rlevel 1, 5 flax and 5 wood, no count limit, and
                                // no collider size written.
                                if (flax >= 5 && wood >= 5)
                                {
                                    building = true;
                                    planting = false;
                                    build = 21;

                                    houseobj.GetComponent<HouseobjScript>().timer = 5f;
                                    houseobj.GetComponent<HouseobjScript>().collided = true;
                                    houseobj.GetComponent<BoxCollider2D>().offset = new Vector2(0f, 0f);

                                    houseobj.transform.localScale = new Vector2(2f, 2f);
                                    trap = 0;
                                }
                                else
                                {
                                    PipBop();
                                }
                            }
                        }
                    }
                }

                // Destroy slot at +23.5, drawn only in the six-slot bar; it has no open state and
                // acts on the click.
                if (rlevel >= 0)
                {
                    GUI.skin = open3s;
                    if (GUI.Button(new Rect((Screen.width / 2) + Perc(23.5f), Screen.height - Perc(12f), Perc(10.4f), Perc(12f)), "") && stargui > 26)
                    {
                        // Destroy mode reuses the placement flags: building on with build 31,
                        // while planting and the category flags are left as they were. Clearing
                        // the sprite and zeroing the collider size leave houseobj with nothing to
                        // draw and a zero-size collider.
                        building = true;
                        build = 31;
                        houseobj.GetComponent<SpriteRenderer>().sprite = null;
                        houseobj.GetComponent<BoxCollider2D>().size = new Vector2(0f, 0f);
                    }
                    GUI.DrawTexture(new Rect((Screen.width / 2) + Perc(23.25f), Screen.height - Perc(10f), Perc(10f), Perc(10f)), destroybuilding);
                }
            }

            // Tooltips are drawn last so they paint over every button and icon above.
            GUI.skin = main;

            // fontSize is an int, so the Perc result is floored; the size is reset here in each
            // pass.
            main.label.fontSize = Mathf.FloorToInt(Perc(3.2f));
            // Each stored chooser rect is tested against the current event's mouse position, so a
            // tooltip follows the cursor while it is over that toggle.
            if (socchooser.Contains(Event.current.mousePosition))
            {
                // The box ends at the cursor: it starts 25 left and 10 above it and is 25 by 10;
                // the label is inset 2.5 from the left and 1.5 from the top of the box.
                GUI.Box(new Rect(Event.current.mousePosition.x - Perc(25f), Event.current.mousePosition.y - Perc(10f), Perc(25f), Perc(10f)), "");
                GUI.Label(new Rect(Event.current.mousePosition.x - Perc(22.5f), Event.current.mousePosition.y - Perc(8.5f), Perc(22f), Perc(20f)), L.G("Infrastructure of the settlement"));
            }
            if (agrichooser.Contains(Event.current.mousePosition))
            {
                GUI.Box(new Rect(Event.current.mousePosition.x - Perc(25f), Event.current.mousePosition.y - Perc(10f), Perc(25f), Perc(10f)), "");
                GUI.Label(new Rect(Event.current.mousePosition.x - Perc(22.5f), Event.current.mousePosition.y - Perc(8.5f), Perc(22f), Perc(20f)), L.G("Agricultural economy of the settlement"));
            }
            if (facchooser.Contains(Event.current.mousePosition))
            {
                GUI.Box(new Rect(Event.current.mousePosition.x - Perc(25f), Event.current.mousePosition.y - Perc(10f), Perc(25f), Perc(10f)), "");
                GUI.Label(new Rect(Event.current.mousePosition.x - Perc(22.5f), Event.current.mousePosition.y - Perc(8.5f), Perc(22f), Perc(20f)), L.G("Industrial economy of the settlement"));
            }
            if (defchooser.Contains(Event.current.mousePosition))
            {
                // This box is 30 wide but starts the same 25 left of the cursor, so it reaches 5
                // past the cursor on the right.
                GUI.Box(new Rect(Event.current.mousePosition.x - Perc(25f), Event.current.mousePosition.y - Perc(10f), Perc(30f), Perc(10f)), "");
                GUI.Label(new Rect(Event.current.mousePosition.x - Perc(22.5f), Event.current.mousePosition.y - Perc(8.5f), Perc(22f), Perc(20f)), L.G("Military infrastructure of the settlement"));
            }
            if (trapr.Contains(Event.current.mousePosition))
            {
                // The trap box is smaller, 15 by 10, yet its label keeps the 22-wide rect,
                // starting 12.5 left of the cursor.
                GUI.Box(new Rect(Event.current.mousePosition.x - Perc(15f), Event.current.mousePosition.y - Perc(10f), Perc(15f), Perc(10f)), "");
                GUI.Label(new Rect(Event.current.mousePosition.x - Perc(12.5f), Event.current.mousePosition.y - Perc(8.5f), Perc(22f), Perc(20f)), L.G("Traps"));
            }
        }


        // Page 2: one row of buttons, with no open/closed columns and no tooltips; a successful
        // pick here does not change any of the category flags.
        if (buildpage == 2)
        {
            // Alignment is written on the shared skin objects and nothing here resets it, so the
            // three open skins keep LowerCenter after page 2 is left.
            open1s.button.alignment = TextAnchor.LowerCenter;
            open2s.button.alignment = TextAnchor.LowerCenter;
            open3s.button.alignment = TextAnchor.LowerCenter;
            // With no people, four lockedb buttons fill the four slots (-20.95, -10.45, +0.05,
            // +10.55), alternating open1s, open2s, open3s, open1s.
            if (people.Count == 0)
            {
                GUI.skin = open1s;
                GUI.Button(new Rect((Screen.width / 2) - Perc(20.95f), Screen.height - Perc(12f), Perc(10.4f), Perc(12f)), lockedb);
                GUI.skin = open2s;
                GUI.Button(new Rect((Screen.width / 2) - Perc(10.45f), Screen.height - Perc(12f), Perc(10.4f), Perc(12f)), lockedb);
                GUI.skin = open3s;
                GUI.Button(new Rect((Screen.width / 2) + Perc(0.05f), Screen.height - Perc(12f), Perc(10.4f), Perc(12f)), lockedb);
                GUI.skin = open1s;
                GUI.Button(new Rect((Screen.width / 2) + Perc(10.55f), Screen.height - Perc(12f), Perc(10.4f), Perc(12f)), lockedb);
            }
            else
            {
                // rlevel below 0: only the firecamp, centred at -5.2 in a 10.4-wide slot.
                if (rlevel < 0)
                {
                    GUI.skin = open1s;
                    if (GUI.Button(new Rect((Screen.width / 2) - Perc(5.2f), Screen.height - Perc(12f), Perc(10.4f), Perc(12f)), firecampt)) //firecamp
                    {
                        // Firecamp: 5 wood and stargui above 24, no count limit; its collider is
                        // tiny, 0.3 by 0.2.
                        if (wood >= 5 && stargui > 24)
                        {
                            building = true;
                            planting = false;
                            build = 19;

                            houseobj.GetComponent<HouseobjScript>().timer = 5f;
                            houseobj.GetComponent<HouseobjScript>().collided = true;
                            houseobj.transform.localScale = new Vector2(2f, 2f);
                            houseobj.GetComponent<BoxCollider2D>().offset = new Vector2(0f, 0f);
                            houseobj.GetComponent<BoxCollider2D>().size = new Vector2(0.3f, 0.2f);
                        }
                        else
                        {
                            PipBop();
                        }
                    }
                }
                // rlevel exactly 0: three slots at -15.7, -5.2 and +5.3, the same 10.5 step around
                // the centred -5.2 slot.
                if (rlevel == 0)
                {
                    GUI.skin = open1s;
                    if (GUI.Button(new Rect((Screen.width / 2) - Perc(15.7f), Screen.height - Perc(12f), Perc(10.4f), Perc(12f)), firecampt)) //firecamp
                    {
                        if (wood >= 5 && stargui > 24)
                        {
                            building = true;
                            planting = false;
                            build = 19;

                            houseobj.GetComponent<HouseobjScript>().timer = 5f;
                            houseobj.GetComponent<HouseobjScript>().collided = true;
                            houseobj.transform.localScale = new Vector2(2f, 2f);
                            houseobj.GetComponent<BoxCollider2D>().offset = new Vector2(0f, 0f);
                            houseobj.GetComponent<BoxCollider2D>().size = new Vector2(0.3f, 0.2f);
                        }
                        else
                        {
                            PipBop();
                        }
                    }
                    GUI.skin = open2s;
                    if (GUI.Button(new Rect((Screen.width / 2) - Perc(5.2f), Screen.height - Perc(12f), Perc(10.4f), Perc(12f)), tentt)) //tent
                    {
                        // Tent: 3 flax and 5 wood, stargui above 24, collider 0.7 by 0.4.
                        if (flax >= 3 && wood >= 5 && stargui > 24)
                        {
                            building = true;
                            planting = false;
                            build = 20;

                            houseobj.GetComponent<HouseobjScript>().timer = 5f;
                            houseobj.GetComponent<HouseobjScript>().collided = true;
                            houseobj.transform.localScale = new Vector2(2f, 2f);
                            houseobj.GetComponent<BoxCollider2D>().offset = new Vector2(0f, 0f);
                            houseobj.GetComponent<BoxCollider2D>().size = new Vector2(0.7f, 0.4f);
                        }
                        else
                        {
                            PipBop();
                        }
                    }
                    GUI.skin = open3s;
                    if (GUI.Button(new Rect((Screen.width / 2) + Perc(5.3f), Screen.height - Perc(12f), Perc(10.4f), Perc(12f)), undergroundbatht)) //underground bath
                    {
                        // Underground bath: 15 stone and stargui above 24, collider 1.15 by 0.8.
                        if (stone >= 15 && stargui > 24)
                        {
                            building = true;
                            planting = false;
                            build = 29;

                            houseobj.GetComponent<HouseobjScript>().timer = 5f;
                            houseobj.GetComponent<HouseobjScript>().collided = true;
                            houseobj.transform.localScale = new Vector2(2f, 2f);
                            houseobj.GetComponent<BoxCollider2D>().offset = new Vector2(0f, 0f);
                            houseobj.GetComponent<BoxCollider2D>().size = new Vector2(1.15f, 0.8f);
                        }
                        else
                        {
                            PipBop();
                        }
                    }
                }
                // rlevel 1 and above: four slots matching the locked layout; the mine stock takes
                // the second slot, the underground bath moves to the third and the tent to the
                // fourth.
                if (rlevel >= 1)
                {
                    GUI.skin = open1s;
                    if (GUI.Button(new Rect((Screen.width / 2) - Perc(20.95f), Screen.height - Perc(12f), Perc(10.4f), Perc(12f)), firecampt)) //firecamp
                    {
                        if (wood >= 5 && stargui > 24)
                        {
                            building = true;
                            planting = false;
                            build = 19;

                            houseobj.GetComponent<HouseobjScript>().timer = 5f;
                            houseobj.GetComponent<HouseobjScript>().collided = true;
                            houseobj.transform.localScale = new Vector2(2f, 2f);
                            houseobj.GetComponent<BoxCollider2D>().offset = new Vector2(0f, 0f);
                            houseobj.GetComponent<BoxCollider2D>().size = new Vector2(0.3f, 0.2f);
                        }
                        else
                        {
                            PipBop();
                        }
                    }
                    GUI.skin = open2s;
                    if (GUI.Button(new Rect((Screen.width / 2) - Perc(10.45f), Screen.height - Perc(12f), Perc(10.4f), Perc(12f)), minestockt)) //mine stock
                    {
                        // The mine stock needs stargui above 26, higher than the 24 the other page
                        // 2 buttons ask for, plus 10 wood and 10 stone.
                        if (wood >= 10 && stone >= 10 && stargui > 26)
                        {
                            building = true;
                            planting = false;
                            build = 23;

                            houseobj.GetComponent<HouseobjScript>().timer = 5f;
                            houseobj.GetComponent<HouseobjScript>().collided = true;
                            houseobj.transform.localScale = new Vector2(2f, 2f);
                            houseobj.GetComponent<BoxCollider2D>().offset = new Vector2(0f, 0f);
                            houseobj.GetComponent<BoxCollider2D>().size = new Vector2(2.2f, 1.5f);
                        }
                        else
                        {
                            PipBop();
                        }
                    }
                    GUI.skin = open3s;
                    if (GUI.Button(new Rect((Screen.width / 2) + Perc(0.05f), Screen.height - Perc(12f), Perc(10.4f), Perc(12f)), undergroundbatht)) //underground bath
                    {
                        // Same underground bath rule as at rlevel 0, only the slot changes to
                        // +0.05.
                        if (stone >= 15 && stargui > 24)
                        {
                            building = true;
                            planting = false;
                            build = 29;

                            houseobj.GetComponent<HouseobjScript>().timer = 5f;
                            houseobj.GetComponent<HouseobjScript>().collided = true;
                            houseobj.transform.localScale = new Vector2(2f, 2f);
                            houseobj.GetComponent<BoxCollider2D>().offset = new Vector2(0f, 0f);
                            houseobj.GetComponent<BoxCollider2D>().size = new Vector2(1.15f, 0.8f);
                        }
                        else
                        {
                            PipBop();
                        }
                    }
                    GUI.skin = open1s;
                    if (GUI.Button(new Rect((Screen.width / 2) + Perc(10.55f), Screen.height - Perc(12f), Perc(10.4f), Perc(12f)), tentt)) //tent
                    {
                        // Same tent rule as at rlevel 0, now in the rightmost slot at +10.55.
                        if (flax >= 3 && wood >= 5 && stargui > 24)
                        {
                            building = true;
                            planting = false;
                            build = 20;

                            houseobj.GetComponent<HouseobjScript>().timer = 5f;
                            houseobj.GetComponent<HouseobjScript>().collided = true;
                            houseobj.transform.localScale = new Vector2(2f, 2f);
                            houseobj.GetComponent<BoxCollider2D>().offset = new Vector2(0f, 0f);
                            houseobj.GetComponent<BoxCollider2D>().size = new Vector2(0.7f, 0.4f);
                        }
                        else
                        {
                            PipBop();
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// The refusal response: plays the pip-bop sound on the camera's own source.
    /// </summary>
    void PipBop()
    {
        // PlayOneShot adds the clip on top of anything the source is already playing instead of
        // replacing it, so quick repeated refusals overlap.
        thissource.PlayOneShot(pipbopsound);
    }
}
