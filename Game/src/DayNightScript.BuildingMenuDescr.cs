/*
 * Draws hover tooltips for the building menu: on each GUI pass it tests the mouse position against
 * the rectangles of the build buttons, and for each button under the cursor it draws a box with a
 * description and, for most buildings, cost rows that show the stock held against the amount
 * needed. Which buttons are tested, and where, depends on the open page (buildpage 1 or 2), the
 * category flags, the value of rlevel and some unlock flags such as pigtame, hantame and
 * catapultability. Button rectangles are anchored to the horizontal centre and bottom edge of the
 * screen, while tooltip rectangles are placed relative to the cursor. The only state it sets is
 * GUI.skin and the colour and alignment of that skin's label style; everything else is read only.
 */
using UnityEngine;

public partial class DayNightScript : MonoBehaviour
{
    /// <summary>
    /// Has to run during an OnGUI pass, because it reads Event.current and calls GUI.Box, GUI.Label
    /// and GUI.DrawTexture, which Unity only allows there. It returns nothing and reacts to no
    /// click. Each pass it redraws whatever tooltip the cursor is over, so a tooltip appears as
    /// soon as the pointer enters a button's rectangle and is gone on the first pass after the
    /// pointer leaves. Every block is an independent if, so all matching blocks draw, in the order
    /// they appear.
    /// </summary>
    public void BuildingMenuDescr()
    {
        // Assigning GUI.skin makes every following Box and Label in this pass use the styles of
        // the boxes skin, so the boxes drawn with an empty string show only that skin's box
        // background. The assignment stays in effect for GUI code that runs after this method
        // until something else sets GUI.skin.
        GUI.skin = boxes;
        // This writes to the label style held by the boxes skin, so any other code that draws
        // labels with this skin afterwards also gets white text, not just the tooltips below.
        boxes.label.normal.textColor = Color.white;
        // UpperLeft pins the text to the top-left corner of each label rectangle. The label rects
        // below are inset Perc(2) to Perc(3) from the corner of their box, so the first line
        // starts just inside that corner instead of being centred in the tall label rect.
        boxes.label.alignment = TextAnchor.UpperLeft;
        // Page 1 lays its buttons out in Perc(10)-square cells stacked upward from the bottom
        // edge. Rows sit at Screen.height minus Perc(20), Perc(30) and so on up to Perc(80), one
        // row every Perc(10), and each category has its own column measured from Screen.width / 2.
        // Screen.width / 2 is integer division, so an odd width such as 1921 gives 960 before the
        // float offset is applied.
        if (buildpage == 1)
        {
            // Social column. Four mutually exclusive cases decide which house, bath, well and
            // other cells are tested: houses and people both present, an early-game or newyear
            // state, a negative rlevel, and everything else. The tavern and hospital checks after
            // this chain run whichever case was taken.
            if (socchoose)
            {
                // The full social layout needs both counters to be non-zero. With housescount 2
                // and an empty people list, for example, this branch is skipped and the conditions
                // below decide, however high rlevel is.
                if (housescount != 0 && people.Count != 0)
                {
                    // Chooses between the cost tooltip and the locked message for the house. With
                    // housescount 3 and maxhousescount 4 the cost tooltip is drawn. At 4 of 4 the
                    // locked message is drawn instead, unless rlevel is exactly 3, in which case
                    // the count is not compared at all.
                    if (housescount < maxhousescount || rlevel == 3)
                    {
                        // A non-negative rlevel puts the house cell at Perc(29) left of centre. A
                        // negative one moves it Perc(15) to the right, to Perc(14) left of centre,
                        // and the bath and well below follow the same rule.
                        if (rlevel >= 0)
                        {
                            // Hit test for the bottom house cell. It spans Screen.width / 2 minus
                            // Perc(29) to minus Perc(19) horizontally, and Screen.height minus
                            // Perc(20) to minus Perc(10) vertically. GUI coordinates grow downward
                            // from the top, which is why the rows subtract from Screen.height, and
                            // why mousePosition can be compared with these rects directly.
                            if (new Rect(Screen.width / 2 - Perc(29), Screen.height - Perc(20), Perc(10), Perc(10)).Contains(Event.current.mousePosition))
                            {
                                // Tooltip background. With the cursor at (mx, my) the box covers
                                // mx minus Perc(30) to mx minus Perc(3), and my minus Perc(27) to
                                // my. It therefore opens above and to the left of the pointer,
                                // which stays just outside its right edge. The box is drawn before
                                // the label, so the text drawn afterwards appears on top of it.
                                GUI.Box(new Rect(Event.current.mousePosition.x - Perc(30), Event.current.mousePosition.y - Perc(27), Perc(27), Perc(27)), string.Empty);
                                // The description rect starts Perc(3) right of and Perc(2) below
                                // the box corner and is Perc(21) by Perc(20). The English text is
                                // passed to L.G, and the string it returns is what is displayed.
                                GUI.Label(new Rect(Event.current.mousePosition.x - Perc(27), Event.current.mousePosition.y - Perc(25), Perc(21), Perc(20)), L.G("House. Increases max. amount of humans.Limit: 4"));
                                // Resource icon, Perc(4) square, Perc(28) left of and Perc(11)
                                // above the cursor, near the lower part of the box.
                                GUI.DrawTexture(new Rect(Event.current.mousePosition.x - Perc(28), Event.current.mousePosition.y - Perc(11), Perc(4), Perc(4)), woodsicon);
                                // Shows the amount held against the amount needed. Wood 7 renders
                                // as ": 7/10" and wood 25 as ": 25/10". The number is only
                                // displayed: nothing here compares it with the requirement or
                                // changes the colour when it falls short.
                                GUI.Label(new Rect(Event.current.mousePosition.x - Perc(23), Event.current.mousePosition.y - Perc(10), Perc(22), Perc(5)), ": " + wood + "/10");
                                // The stone row sits Perc(4.5) below the wood row (minus 6.5
                                // instead of minus 11). Each value label is Perc(1) lower than its
                                // icon, as in the wood row (icon at minus 11, label at minus 10).
                                GUI.DrawTexture(new Rect(Event.current.mousePosition.x - Perc(28), Event.current.mousePosition.y - Perc(6.5f), Perc(4), Perc(4)), stonesicon);
                                // The house requirement of wood over 10 and stone over 5 is
                                // repeated in every house tooltip in this method, so changing it
                                // means editing each copy.
                                GUI.Label(new Rect(Event.current.mousePosition.x - Perc(23), Event.current.mousePosition.y - Perc(5.5f), Perc(22), Perc(5)), ": " + stone + "/5");
                            }
                        }
                        else
                        {
                            // Negative rlevel: the same house cell, moved to span from Perc(14) to
                            // Perc(4) left of centre. The tooltip drawn is identical to the one
                            // above.
                            if (new Rect(Screen.width / 2 - Perc(14), Screen.height - Perc(20), Perc(10), Perc(10)).Contains(Event.current.mousePosition))
                            {
                                // The box, text and cost rows are the same as in the non-negative
                                // case. Only the hit rectangle differs, so any text or cost change
                                // has to be made in both places.
                                GUI.Box(new Rect(Event.current.mousePosition.x - Perc(30), Event.current.mousePosition.y - Perc(27), Perc(27), Perc(27)), string.Empty);
                                GUI.Label(new Rect(Event.current.mousePosition.x - Perc(27), Event.current.mousePosition.y - Perc(25), Perc(21), Perc(20)), L.G("House. Increases max. amount of humans.Limit: 4"));
                                GUI.DrawTexture(new Rect(Event.current.mousePosition.x - Perc(28), Event.current.mousePosition.y - Perc(11), Perc(4), Perc(4)), woodsicon);
                                GUI.Label(new Rect(Event.current.mousePosition.x - Perc(23), Event.current.mousePosition.y - Perc(10), Perc(22), Perc(5)), ": " + wood + "/10");
                                GUI.DrawTexture(new Rect(Event.current.mousePosition.x - Perc(28), Event.current.mousePosition.y - Perc(6.5f), Perc(4), Perc(4)), stonesicon);
                                GUI.Label(new Rect(Event.current.mousePosition.x - Perc(23), Event.current.mousePosition.y - Perc(5.5f), Perc(22), Perc(5)), ": " + stone + "/5");
                            }
                        }
                    }
                    else
                    {
                        // Reached when the house count has hit maxhousescount and rlevel is not 3.
                        // The cell still moves with the sign of rlevel, but only the locked text
                        // is drawn, with no costs.
                        if (rlevel >= 0)
                        {
                            if (new Rect(Screen.width / 2 - Perc(29), Screen.height - Perc(20), Perc(10), Perc(10)).Contains(Event.current.mousePosition))
                            {
                                // Shorter box, Perc(25) by Perc(12), reaching from Perc(12) above
                                // the cursor down to the cursor. No cost rows are drawn in this
                                // tooltip.
                                GUI.Box(new Rect(Event.current.mousePosition.x - Perc(30), Event.current.mousePosition.y - Perc(12), Perc(25), Perc(12)), string.Empty);
                                GUI.Label(new Rect(Event.current.mousePosition.x - Perc(28), Event.current.mousePosition.y - Perc(10), Perc(24), Perc(23)), L.G("Upgrade the townhall to unlock it!"));
                            }
                        }
                        else
                        {
                            if (new Rect(Screen.width / 2 - Perc(14), Screen.height - Perc(20), Perc(10), Perc(10)).Contains(Event.current.mousePosition))
                            {
                                GUI.Box(new Rect(Event.current.mousePosition.x - Perc(30), Event.current.mousePosition.y - Perc(12), Perc(25), Perc(12)), string.Empty);
                                GUI.Label(new Rect(Event.current.mousePosition.x - Perc(28), Event.current.mousePosition.y - Perc(10), Perc(24), Perc(23)), L.G("Upgrade the townhall to unlock it!"));
                            }
                        }
                    }
                    // The bath and well cells use the same rlevel-based column as the house, so
                    // the three stay in one column. The well is at row Perc(30) and the bath at
                    // row Perc(40), directly above the house row at Perc(20).
                    if (rlevel >= 0)
                    {
                        // Bath cell, row Perc(40). This page lists wood 10 and stone 5 for it,
                        // while the bath on page 2 lists stone 15 only.
                        if (new Rect(Screen.width / 2 - Perc(29), Screen.height - Perc(40), Perc(10), Perc(10)).Contains(Event.current.mousePosition))
                        {
                            // The bath box is Perc(30) square to hold its longer description. The
                            // label inset and the cost rows use the same offsets as the house
                            // tooltip.
                            GUI.Box(new Rect(Event.current.mousePosition.x - Perc(30), Event.current.mousePosition.y - Perc(30), Perc(30), Perc(30)), string.Empty);
                            GUI.Label(new Rect(Event.current.mousePosition.x - Perc(27), Event.current.mousePosition.y - Perc(28), Perc(24), Perc(23)), L.G("Bath. Your people can wash themselves here, increasing their hygiene level. Perfect hygiene helps to fall ill less often"));
                            GUI.DrawTexture(new Rect(Event.current.mousePosition.x - Perc(28), Event.current.mousePosition.y - Perc(11), Perc(4), Perc(4)), woodsicon);
                            GUI.Label(new Rect(Event.current.mousePosition.x - Perc(23), Event.current.mousePosition.y - Perc(10), Perc(22), Perc(5)), ": " + wood + "/10");
                            GUI.DrawTexture(new Rect(Event.current.mousePosition.x - Perc(28), Event.current.mousePosition.y - Perc(6.5f), Perc(4), Perc(4)), stonesicon);
                            GUI.Label(new Rect(Event.current.mousePosition.x - Perc(23), Event.current.mousePosition.y - Perc(5.5f), Perc(22), Perc(5)), ": " + stone + "/5");
                        }
                        // Well cell, row Perc(30), between the house and the bath.
                        if (new Rect(Screen.width / 2 - Perc(29), Screen.height - Perc(30), Perc(10), Perc(10)).Contains(Event.current.mousePosition))
                        {
                            // The well box is narrower, Perc(25) wide and starting Perc(25) left
                            // of the cursor. Its single stone row therefore uses x offsets of
                            // minus 23 and minus 18 instead of minus 28 and minus 23, which keeps
                            // it inside the box.
                            GUI.Box(new Rect(Event.current.mousePosition.x - Perc(25), Event.current.mousePosition.y - Perc(25), Perc(25), Perc(25)), string.Empty);
                            GUI.Label(new Rect(Event.current.mousePosition.x - Perc(23), Event.current.mousePosition.y - Perc(23), Perc(22), Perc(23)), L.G("Well. Provides water. Most buildings won't work without it. Limit: 5"));
                            // Only stone is listed for the well (over 5); no wood row is drawn.
                            GUI.DrawTexture(new Rect(Event.current.mousePosition.x - Perc(23), Event.current.mousePosition.y - Perc(6.5f), Perc(4), Perc(4)), stonesicon);
                            GUI.Label(new Rect(Event.current.mousePosition.x - Perc(18), Event.current.mousePosition.y - Perc(5.5f), Perc(22), Perc(5)), ": " + stone + "/5");
                        }
                    }
                    else
                    {
                        // Negative rlevel: the bath and well move with the house to Perc(14) left
                        // of centre, keeping the same rows and the same tooltips.
                        if (new Rect(Screen.width / 2 - Perc(14), Screen.height - Perc(40), Perc(10), Perc(10)).Contains(Event.current.mousePosition))
                        {
                            GUI.Box(new Rect(Event.current.mousePosition.x - Perc(30), Event.current.mousePosition.y - Perc(30), Perc(30), Perc(30)), string.Empty);
                            GUI.Label(new Rect(Event.current.mousePosition.x - Perc(27), Event.current.mousePosition.y - Perc(28), Perc(24), Perc(23)), L.G("Bath. Your people can wash themselves here, increasing their hygiene level. Perfect hygiene helps to fall ill less often"));
                            GUI.DrawTexture(new Rect(Event.current.mousePosition.x - Perc(28), Event.current.mousePosition.y - Perc(11), Perc(4), Perc(4)), woodsicon);
                            GUI.Label(new Rect(Event.current.mousePosition.x - Perc(23), Event.current.mousePosition.y - Perc(10), Perc(22), Perc(5)), ": " + wood + "/10");
                            GUI.DrawTexture(new Rect(Event.current.mousePosition.x - Perc(28), Event.current.mousePosition.y - Perc(6.5f), Perc(4), Perc(4)), stonesicon);
                            GUI.Label(new Rect(Event.current.mousePosition.x - Perc(23), Event.current.mousePosition.y - Perc(5.5f), Perc(22), Perc(5)), ": " + stone + "/5");
                        }
                        if (new Rect(Screen.width / 2 - Perc(14), Screen.height - Perc(30), Perc(10), Perc(10)).Contains(Event.current.mousePosition))
                        {
                            GUI.Box(new Rect(Event.current.mousePosition.x - Perc(25), Event.current.mousePosition.y - Perc(25), Perc(25), Perc(25)), string.Empty);
                            GUI.Label(new Rect(Event.current.mousePosition.x - Perc(23), Event.current.mousePosition.y - Perc(23), Perc(22), Perc(23)), L.G("Well. Provides water. Most buildings won't work without it. Limit: 5"));
                            GUI.DrawTexture(new Rect(Event.current.mousePosition.x - Perc(23), Event.current.mousePosition.y - Perc(6.5f), Perc(4), Perc(4)), stonesicon);
                            GUI.Label(new Rect(Event.current.mousePosition.x - Perc(18), Event.current.mousePosition.y - Perc(5.5f), Perc(22), Perc(5)), ": " + stone + "/5");
                        }
                    }
                    // Tavern cell, row Perc(60), shown only when rlevel is at least 1. Both
                    // operands of && must hold, so at rlevel 0 hovering the cell draws nothing.
                    if (new Rect(Screen.width / 2 - Perc(29), Screen.height - Perc(60), Perc(10), Perc(10)).Contains(Event.current.mousePosition) && rlevel >= 1)
                    {
                        GUI.Box(new Rect(Event.current.mousePosition.x - Perc(30), Event.current.mousePosition.y - Perc(30), Perc(30), Perc(30)), string.Empty);
                        GUI.Label(new Rect(Event.current.mousePosition.x - Perc(27), Event.current.mousePosition.y - Perc(28), Perc(24), Perc(23)), L.G("Tavern. You can brew beer for your people here. Drinking it increases their mood"));
                        GUI.DrawTexture(new Rect(Event.current.mousePosition.x - Perc(28), Event.current.mousePosition.y - Perc(11), Perc(4), Perc(4)), woodsicon);
                        // The tavern lists twice the house amounts: wood over 20, and stone over
                        // 10 below.
                        GUI.Label(new Rect(Event.current.mousePosition.x - Perc(23), Event.current.mousePosition.y - Perc(10), Perc(22), Perc(5)), ": " + wood + "/20");
                        GUI.DrawTexture(new Rect(Event.current.mousePosition.x - Perc(28), Event.current.mousePosition.y - Perc(6.5f), Perc(4), Perc(4)), stonesicon);
                        GUI.Label(new Rect(Event.current.mousePosition.x - Perc(23), Event.current.mousePosition.y - Perc(5.5f), Perc(22), Perc(5)), ": " + stone + "/10");
                    }
                    // Hospital cell, row Perc(70), also needs rlevel 1 or more. Its Perc(27) box
                    // starts Perc(27) left of the cursor, so everything inside uses offsets three
                    // units smaller than the house tooltip (label at minus 24, icons at minus 25,
                    // values at minus 20).
                    if (new Rect(Screen.width / 2 - Perc(29), Screen.height - Perc(70), Perc(10), Perc(10)).Contains(Event.current.mousePosition) && rlevel >= 1)
                    {
                        GUI.Box(new Rect(Event.current.mousePosition.x - Perc(27), Event.current.mousePosition.y - Perc(27), Perc(27), Perc(27)), string.Empty);
                        GUI.Label(new Rect(Event.current.mousePosition.x - Perc(24), Event.current.mousePosition.y - Perc(25), Perc(21), Perc(20)), L.G("Hospital. Allows you to heal your minions"));
                        GUI.DrawTexture(new Rect(Event.current.mousePosition.x - Perc(25), Event.current.mousePosition.y - Perc(11), Perc(4), Perc(4)), woodsicon);
                        GUI.Label(new Rect(Event.current.mousePosition.x - Perc(20), Event.current.mousePosition.y - Perc(10), Perc(22), Perc(5)), ": " + wood + "/10");
                        GUI.DrawTexture(new Rect(Event.current.mousePosition.x - Perc(25), Event.current.mousePosition.y - Perc(6.5f), Perc(4), Perc(4)), stonesicon);
                        GUI.Label(new Rect(Event.current.mousePosition.x - Perc(20), Event.current.mousePosition.y - Perc(5.5f), Perc(22), Perc(5)), ": " + stone + "/10");
                    }
                    // Torch cell, row Perc(80), the highest in the column, needs rlevel 2 or more.
                    // Unlike the other tooltips, its box starts at the cursor and extends Perc(27)
                    // to the right and down, so every offset inside it is positive.
                    if (new Rect(Screen.width / 2 - Perc(29), Screen.height - Perc(80), Perc(10), Perc(10)).Contains(Event.current.mousePosition) && rlevel >= 2)
                    {
                        // Offsets of Perc(0) put the box corner exactly on the cursor.
                        GUI.Box(new Rect(Event.current.mousePosition.x - (Perc(0)), Event.current.mousePosition.y - (Perc(0)), Perc(27), Perc(27)), string.Empty);
                        GUI.Label(new Rect(Event.current.mousePosition.x + Perc(3), Event.current.mousePosition.y + Perc(2), Perc(21), Perc(20)), L.G("Torch. Provides light. Craft some in the workshop to use them."));
                        // The torch icon is Perc(3) by Perc(6), taller than the square resource
                        // icons, and uses its own texture.
                        GUI.DrawTexture(new Rect(Event.current.mousePosition.x + Perc(2), Event.current.mousePosition.y + Perc(18), Perc(3), Perc(6)), torchtt);
                        // The only requirement line is torches over 1, for example ": 0/1" with
                        // none held.
                        GUI.Label(new Rect(Event.current.mousePosition.x + Perc(7), Event.current.mousePosition.y + Perc(21), Perc(22), Perc(8)), ": " + torches + "/1");
                    }
                    // Chapel cell, row Perc(50), needs rlevel 0 or more. It exists only in the
                    // Perc(29) column, so there is no chapel tooltip while rlevel is negative.
                    if (new Rect(Screen.width / 2 - Perc(29), Screen.height - Perc(50), Perc(10), Perc(10)).Contains(Event.current.mousePosition) && rlevel >= 0)
                    {
                        GUI.Box(new Rect(Event.current.mousePosition.x - Perc(30), Event.current.mousePosition.y - Perc(30), Perc(30), Perc(30)), string.Empty);
                        GUI.Label(new Rect(Event.current.mousePosition.x - Perc(27), Event.current.mousePosition.y - Perc(28), Perc(24), Perc(20)), L.G("Chapel. The main pillar of your religion. One can talk to gods here to pray for their help"));
                        GUI.DrawTexture(new Rect(Event.current.mousePosition.x - Perc(27), Event.current.mousePosition.y - Perc(11), Perc(4), Perc(4)), woodsicon);
                        // The chapel lists wood over 15, and stone over 10 below.
                        GUI.Label(new Rect(Event.current.mousePosition.x - Perc(22), Event.current.mousePosition.y - Perc(10), Perc(22), Perc(5)), ": " + wood + "/15");
                        GUI.DrawTexture(new Rect(Event.current.mousePosition.x - Perc(27), Event.current.mousePosition.y - Perc(6.5f), Perc(4), Perc(4)), stonesicon);
                        GUI.Label(new Rect(Event.current.mousePosition.x - Perc(22), Event.current.mousePosition.y - Perc(5.5f), Perc(22), Perc(5)), ": " + stone + "/10");
                    }
                }
                else if (days < 3 && (stargui < 15 || stargui > 26) || newyear)
                {
                    // House
                    if (new Rect(Screen.width / 2 - Perc(4), Screen.height - Perc(20), Perc(10), Perc(10)).Contains(Event.current.mousePosition))
                    {
                        // This case is reached when housescount or people.Count is zero. Because
                        // && binds tighter than ||, its condition reads (days < 3 and stargui
                        // below 15 or above 26) or newyear. So newyear true selects it on any day,
                        // while days 1 with stargui 20 does not. Only the house tooltip exists
                        // here, in a cell at Perc(4) left of centre.
                        GUI.Box(new Rect(Event.current.mousePosition.x - Perc(30), Event.current.mousePosition.y - Perc(27), Perc(27), Perc(27)), string.Empty);
                        GUI.Label(new Rect(Event.current.mousePosition.x - Perc(27), Event.current.mousePosition.y - Perc(25), Perc(21), Perc(20)), L.G("House. Increases max. amount of humans.Limit: 4"));
                        GUI.DrawTexture(new Rect(Event.current.mousePosition.x - Perc(28), Event.current.mousePosition.y - Perc(11), Perc(4), Perc(4)), woodsicon);
                        GUI.Label(new Rect(Event.current.mousePosition.x - Perc(23), Event.current.mousePosition.y - Perc(10), Perc(22), Perc(5)), ": " + wood + "/10");
                        GUI.DrawTexture(new Rect(Event.current.mousePosition.x - Perc(28), Event.current.mousePosition.y - Perc(6.5f), Perc(4), Perc(4)), stonesicon);
                        GUI.Label(new Rect(Event.current.mousePosition.x - Perc(23), Event.current.mousePosition.y - Perc(5.5f), Perc(22), Perc(5)), ": " + stone + "/5");
                    }

                }
                else if (rlevel < 0)
                {
                    // Reached when the counts are zero, the early-game test fails and rlevel is
                    // negative. The house cell uses the shifted Perc(14) column, and house numbers
                    // are not compared with the limit.
                    if (new Rect(Screen.width / 2 - Perc(14), Screen.height - Perc(20), Perc(10), Perc(10)).Contains(Event.current.mousePosition))
                    {
                        GUI.Box(new Rect(Event.current.mousePosition.x - Perc(30), Event.current.mousePosition.y - Perc(27), Perc(27), Perc(27)), string.Empty);
                        GUI.Label(new Rect(Event.current.mousePosition.x - Perc(27), Event.current.mousePosition.y - Perc(25), Perc(21), Perc(20)), L.G("House. Increases max. amount of humans.Limit: 4"));
                        GUI.DrawTexture(new Rect(Event.current.mousePosition.x - Perc(28), Event.current.mousePosition.y - Perc(11), Perc(4), Perc(4)), woodsicon);
                        GUI.Label(new Rect(Event.current.mousePosition.x - Perc(23), Event.current.mousePosition.y - Perc(10), Perc(22), Perc(5)), ": " + wood + "/10");
                        GUI.DrawTexture(new Rect(Event.current.mousePosition.x - Perc(28), Event.current.mousePosition.y - Perc(6.5f), Perc(4), Perc(4)), stonesicon);
                        GUI.Label(new Rect(Event.current.mousePosition.x - Perc(23), Event.current.mousePosition.y - Perc(5.5f), Perc(22), Perc(5)), ": " + stone + "/5");
                    }
                    // In this case the bath and well tooltips also need stargui below 26. At
                    // stargui 26 or more only the house tooltip can appear.
                    if (stargui < 26)
                    {
                        // Bath cell in the shifted column, row Perc(40), with the same tooltip as
                        // in the first case.
                        if (new Rect(Screen.width / 2 - Perc(14), Screen.height - Perc(40), Perc(10), Perc(10)).Contains(Event.current.mousePosition))
                        {
                            GUI.Box(new Rect(Event.current.mousePosition.x - Perc(30), Event.current.mousePosition.y - Perc(30), Perc(30), Perc(30)), string.Empty);
                            GUI.Label(new Rect(Event.current.mousePosition.x - Perc(27), Event.current.mousePosition.y - Perc(28), Perc(24), Perc(23)), L.G("Bath. Your people can wash themselves here, increasing their hygiene level. Perfect hygiene helps to fall ill less often"));
                            GUI.DrawTexture(new Rect(Event.current.mousePosition.x - Perc(28), Event.current.mousePosition.y - Perc(11), Perc(4), Perc(4)), woodsicon);
                            GUI.Label(new Rect(Event.current.mousePosition.x - Perc(23), Event.current.mousePosition.y - Perc(10), Perc(22), Perc(5)), ": " + wood + "/10");
                            GUI.DrawTexture(new Rect(Event.current.mousePosition.x - Perc(28), Event.current.mousePosition.y - Perc(6.5f), Perc(4), Perc(4)), stonesicon);
                            GUI.Label(new Rect(Event.current.mousePosition.x - Perc(23), Event.current.mousePosition.y - Perc(5.5f), Perc(22), Perc(5)), ": " + stone + "/5");
                        }
                        // Well cell in the shifted column, row Perc(30), directly below the bath.
                        if (new Rect(Screen.width / 2 - Perc(14), Screen.height - Perc(30), Perc(10), Perc(10)).Contains(Event.current.mousePosition))
                        {
                            GUI.Box(new Rect(Event.current.mousePosition.x - Perc(25), Event.current.mousePosition.y - Perc(25), Perc(25), Perc(25)), string.Empty);
                            GUI.Label(new Rect(Event.current.mousePosition.x - Perc(23), Event.current.mousePosition.y - Perc(23), Perc(22), Perc(23)), L.G("Well. Provides water. Most buildings won't work without it. Limit: 5"));
                            GUI.DrawTexture(new Rect(Event.current.mousePosition.x - Perc(23), Event.current.mousePosition.y - Perc(6.5f), Perc(4), Perc(4)), stonesicon);
                            GUI.Label(new Rect(Event.current.mousePosition.x - Perc(18), Event.current.mousePosition.y - Perc(5.5f), Perc(22), Perc(5)), ": " + stone + "/5");
                        }
                    }
                }
                else
                {
                    // Fallback for rlevel 0 or more when the counts are zero and the early-game
                    // test fails. The house, bath and well cells sit in the Perc(29) column, again
                    // without comparing housescount to maxhousescount.
                    if (new Rect(Screen.width / 2 - Perc(29), Screen.height - Perc(20), Perc(10), Perc(10)).Contains(Event.current.mousePosition))
                    {
                        GUI.Box(new Rect(Event.current.mousePosition.x - Perc(30), Event.current.mousePosition.y - Perc(27), Perc(27), Perc(27)), string.Empty);
                        GUI.Label(new Rect(Event.current.mousePosition.x - Perc(27), Event.current.mousePosition.y - Perc(25), Perc(21), Perc(20)), L.G("House. Increases max. amount of humans.Limit: 4"));
                        GUI.DrawTexture(new Rect(Event.current.mousePosition.x - Perc(28), Event.current.mousePosition.y - Perc(11), Perc(4), Perc(4)), woodsicon);
                        GUI.Label(new Rect(Event.current.mousePosition.x - Perc(23), Event.current.mousePosition.y - Perc(10), Perc(22), Perc(5)), ": " + wood + "/10");
                        GUI.DrawTexture(new Rect(Event.current.mousePosition.x - Perc(28), Event.current.mousePosition.y - Perc(6.5f), Perc(4), Perc(4)), stonesicon);
                        GUI.Label(new Rect(Event.current.mousePosition.x - Perc(23), Event.current.mousePosition.y - Perc(5.5f), Perc(22), Perc(5)), ": " + stone + "/5");
                    }
                    // Bath cell, row Perc(40), in the same column as the house above.
                    if (new Rect(Screen.width / 2 - Perc(29), Screen.height - Perc(40), Perc(10), Perc(10)).Contains(Event.current.mousePosition))
                    {
                        GUI.Box(new Rect(Event.current.mousePosition.x - Perc(30), Event.current.mousePosition.y - Perc(30), Perc(30), Perc(30)), string.Empty);
                        GUI.Label(new Rect(Event.current.mousePosition.x - Perc(27), Event.current.mousePosition.y - Perc(28), Perc(24), Perc(23)), L.G("Bath. Your people can wash themselves here, increasing their hygiene level. Perfect hygiene helps to fall ill less often"));
                        GUI.DrawTexture(new Rect(Event.current.mousePosition.x - Perc(28), Event.current.mousePosition.y - Perc(11), Perc(4), Perc(4)), woodsicon);
                        GUI.Label(new Rect(Event.current.mousePosition.x - Perc(23), Event.current.mousePosition.y - Perc(10), Perc(22), Perc(5)), ": " + wood + "/10");
                        GUI.DrawTexture(new Rect(Event.current.mousePosition.x - Perc(28), Event.current.mousePosition.y - Perc(6.5f), Perc(4), Perc(4)), stonesicon);
                        GUI.Label(new Rect(Event.current.mousePosition.x - Perc(23), Event.current.mousePosition.y - Perc(5.5f), Perc(22), Perc(5)), ": " + stone + "/5");
                    }
                    // Well cell, row Perc(30). It lists stone over 5 only, inside the narrower
                    // box.
                    if (new Rect(Screen.width / 2 - Perc(29), Screen.height - Perc(30), Perc(10), Perc(10)).Contains(Event.current.mousePosition))
                    {
                        GUI.Box(new Rect(Event.current.mousePosition.x - Perc(25), Event.current.mousePosition.y - Perc(25), Perc(25), Perc(25)), string.Empty);
                        GUI.Label(new Rect(Event.current.mousePosition.x - Perc(23), Event.current.mousePosition.y - Perc(23), Perc(22), Perc(23)), L.G("Well. Provides water. Most buildings won't work without it. Limit: 5"));
                        GUI.DrawTexture(new Rect(Event.current.mousePosition.x - Perc(23), Event.current.mousePosition.y - Perc(6.5f), Perc(4), Perc(4)), stonesicon);
                        GUI.Label(new Rect(Event.current.mousePosition.x - Perc(18), Event.current.mousePosition.y - Perc(5.5f), Perc(22), Perc(5)), ": " + stone + "/5");
                    }
                }
                // Placed after the whole four-way chain, so it is evaluated whichever case ran.
                // Tavern cell at Perc(29) left of centre, row Perc(60), for rlevel 1 or more.
                if (rlevel >= 1)
                {
                    if (new Rect(Screen.width / 2 - Perc(29), Screen.height - Perc(60), Perc(10), Perc(10)).Contains(Event.current.mousePosition))
                    {
                        GUI.Box(new Rect(Event.current.mousePosition.x - Perc(30), Event.current.mousePosition.y - Perc(30), Perc(30), Perc(30)), string.Empty);
                        GUI.Label(new Rect(Event.current.mousePosition.x - Perc(27), Event.current.mousePosition.y - Perc(28), Perc(24), Perc(23)), L.G("Tavern. You can brew beer for your people here. Drinking it increases their mood"));
                        GUI.DrawTexture(new Rect(Event.current.mousePosition.x - Perc(28), Event.current.mousePosition.y - Perc(11), Perc(4), Perc(4)), woodsicon);
                        GUI.Label(new Rect(Event.current.mousePosition.x - Perc(23), Event.current.mousePosition.y - Perc(10), Perc(22), Perc(5)), ": " + wood + "/20");
                        GUI.DrawTexture(new Rect(Event.current.mousePosition.x - Perc(28), Event.current.mousePosition.y - Perc(6.5f), Perc(4), Perc(4)), stonesicon);
                        GUI.Label(new Rect(Event.current.mousePosition.x - Perc(23), Event.current.mousePosition.y - Perc(5.5f), Perc(22), Perc(5)), ": " + stone + "/10");
                    }
                }
                // Hospital check, placed outside the chain in the same way, row Perc(70), for
                // rlevel 1 or more.
                if (rlevel >= 1)
                {
                    if (new Rect(Screen.width / 2 - Perc(29), Screen.height - Perc(70), Perc(10), Perc(10)).Contains(Event.current.mousePosition))
                    {
                        GUI.Box(new Rect(Event.current.mousePosition.x - Perc(27), Event.current.mousePosition.y - Perc(27), Perc(27), Perc(27)), string.Empty);
                        GUI.Label(new Rect(Event.current.mousePosition.x - Perc(24), Event.current.mousePosition.y - Perc(25), Perc(21), Perc(20)), L.G("Hospital. Allows you to heal your minions"));
                        GUI.DrawTexture(new Rect(Event.current.mousePosition.x - Perc(25), Event.current.mousePosition.y - Perc(11), Perc(4), Perc(4)), woodsicon);
                        GUI.Label(new Rect(Event.current.mousePosition.x - Perc(20), Event.current.mousePosition.y - Perc(10), Perc(22), Perc(5)), ": " + wood + "/10");
                        GUI.DrawTexture(new Rect(Event.current.mousePosition.x - Perc(25), Event.current.mousePosition.y - Perc(6.5f), Perc(4), Perc(4)), stonesicon);
                        GUI.Label(new Rect(Event.current.mousePosition.x - Perc(20), Event.current.mousePosition.y - Perc(5.5f), Perc(22), Perc(5)), ": " + stone + "/10");
                    }
                }
            }
            // Agriculture column at Perc(19) left of centre, or Perc(4) left of centre while
            // rlevel is negative. socchoose, agrichoose, facchoose, trap and defchoose are each
            // tested by a separate if, so more than one category can be evaluated in the same
            // pass.
            if (agrichoose)
            {
                if (rlevel >= 0)
                {
                    // Farm cell, bottom row, in the Perc(19) column.
                    if (new Rect(Screen.width / 2 - Perc(19), Screen.height - Perc(20), Perc(10), Perc(10)).Contains(Event.current.mousePosition))
                    {
                        GUI.Box(new Rect(Event.current.mousePosition.x - Perc(27), Event.current.mousePosition.y - Perc(27), Perc(27), Perc(27)), string.Empty);
                        GUI.Label(new Rect(Event.current.mousePosition.x - Perc(24), Event.current.mousePosition.y - Perc(25), Perc(21), Perc(20)), L.G("Farm. Gives you an opportunity to plant seeds. Limit: 5"));
                        // The farm lists only wood, so its one row takes roughly the place a
                        // second cost row has elsewhere: the icon is Perc(7) above and Perc(25.5)
                        // left of the cursor.
                        GUI.DrawTexture(new Rect(Event.current.mousePosition.x - Perc(25.5f), Event.current.mousePosition.y - Perc(7), Perc(4), Perc(4)), woodsicon);
                        // Wood over 15; with 12 wood held the text reads ": 12/15".
                        GUI.Label(new Rect(Event.current.mousePosition.x - Perc(20), Event.current.mousePosition.y - Perc(6.5f), Perc(22), Perc(5)), ": " + wood + "/15");

                    }
                }
                else
                {
                    // Negative rlevel moves the farm Perc(15) to the right. It is then the only
                    // agricultural tooltip, because every other check in this column needs rlevel
                    // 0 or more.
                    if (new Rect(Screen.width / 2 - Perc(4), Screen.height - Perc(20), Perc(10), Perc(10)).Contains(Event.current.mousePosition))
                    {
                        GUI.Box(new Rect(Event.current.mousePosition.x - Perc(27), Event.current.mousePosition.y - Perc(27), Perc(27), Perc(27)), string.Empty);
                        GUI.Label(new Rect(Event.current.mousePosition.x - Perc(24), Event.current.mousePosition.y - Perc(25), Perc(21), Perc(20)), L.G("Farm. Gives you an opportunity to plant seeds. Limit: 5"));
                        GUI.DrawTexture(new Rect(Event.current.mousePosition.x - Perc(25.5f), Event.current.mousePosition.y - Perc(7), Perc(4), Perc(4)), woodsicon);
                        GUI.Label(new Rect(Event.current.mousePosition.x - Perc(20), Event.current.mousePosition.y - Perc(6.5f), Perc(22), Perc(5)), ": " + wood + "/15");
                    }
                }
                // Mill cell, row Perc(40), for rlevel 0 or more. It lists wood 10 and stone 10.
                if (rlevel >= 0)
                {
                    if (new Rect(Screen.width / 2 - Perc(19), Screen.height - Perc(40), Perc(10), Perc(10)).Contains(Event.current.mousePosition))
                    {
                        GUI.Box(new Rect(Event.current.mousePosition.x - Perc(27), Event.current.mousePosition.y - Perc(27), Perc(27), Perc(27)), string.Empty);
                        GUI.Label(new Rect(Event.current.mousePosition.x - Perc(24), Event.current.mousePosition.y - Perc(25), Perc(21), Perc(20)), L.G("Mill. Allows you to grind flour."));
                        GUI.DrawTexture(new Rect(Event.current.mousePosition.x - Perc(25), Event.current.mousePosition.y - Perc(11), Perc(4), Perc(4)), woodsicon);
                        GUI.Label(new Rect(Event.current.mousePosition.x - Perc(20), Event.current.mousePosition.y - Perc(10), Perc(22), Perc(5)), ": " + wood + "/10");
                        GUI.DrawTexture(new Rect(Event.current.mousePosition.x - Perc(25), Event.current.mousePosition.y - Perc(6.5f), Perc(4), Perc(4)), stonesicon);
                        GUI.Label(new Rect(Event.current.mousePosition.x - Perc(20), Event.current.mousePosition.y - Perc(5.5f), Perc(22), Perc(5)), ": " + stone + "/10");
                    }
                }
                // Bakery cell, row Perc(50), from rlevel 1. It lists wood 10 and stone 5.
                if (rlevel >= 1)
                {
                    if (new Rect(Screen.width / 2 - Perc(19), Screen.height - Perc(50), Perc(10), Perc(10)).Contains(Event.current.mousePosition))
                    {
                        GUI.Box(new Rect(Event.current.mousePosition.x - Perc(27), Event.current.mousePosition.y - Perc(27), Perc(27), Perc(27)), string.Empty);
                        GUI.Label(new Rect(Event.current.mousePosition.x - Perc(24), Event.current.mousePosition.y - Perc(25), Perc(21), Perc(20)), L.G("Bakery. Allows you to bake bread."));
                        GUI.DrawTexture(new Rect(Event.current.mousePosition.x - Perc(25), Event.current.mousePosition.y - Perc(11), Perc(4), Perc(4)), woodsicon);
                        GUI.Label(new Rect(Event.current.mousePosition.x - Perc(20), Event.current.mousePosition.y - Perc(10), Perc(22), Perc(5)), ": " + wood + "/10");
                        GUI.DrawTexture(new Rect(Event.current.mousePosition.x - Perc(25), Event.current.mousePosition.y - Perc(6.5f), Perc(4), Perc(4)), stonesicon);
                        GUI.Label(new Rect(Event.current.mousePosition.x - Perc(20), Event.current.mousePosition.y - Perc(5.5f), Perc(22), Perc(5)), ": " + stone + "/5");
                    }
                }
                // Pigfarm cell, row Perc(30), between the farm and the mill, for rlevel 0 or more.
                if (rlevel >= 0)
                {
                    // pigtame chooses between the cost tooltip and the locked message. Both use
                    // the same hit rectangle, so at rlevel 0 or more hovering the cell always
                    // shows one of the two.
                    if (pigtame)
                    {
                        if (new Rect(Screen.width / 2 - Perc(19), Screen.height - Perc(30), Perc(10), Perc(10)).Contains(Event.current.mousePosition))
                        {
                            GUI.Box(new Rect(Event.current.mousePosition.x - Perc(27), Event.current.mousePosition.y - Perc(27), Perc(27), Perc(27)), string.Empty);
                            // Pigfarm costs are wood over 10 and stone over 10, with the same
                            // offsets as the mill.
                            GUI.Label(new Rect(Event.current.mousePosition.x - Perc(24), Event.current.mousePosition.y - Perc(25), Perc(21), Perc(20)), L.G("Pigfarm. Allows you to breed pigs for leather and food. Limit: 1"));
                            GUI.DrawTexture(new Rect(Event.current.mousePosition.x - Perc(25), Event.current.mousePosition.y - Perc(11), Perc(4), Perc(4)), woodsicon);
                            GUI.Label(new Rect(Event.current.mousePosition.x - Perc(20), Event.current.mousePosition.y - Perc(10), Perc(22), Perc(5)), ": " + wood + "/10");
                            GUI.DrawTexture(new Rect(Event.current.mousePosition.x - Perc(25), Event.current.mousePosition.y - Perc(6.5f), Perc(4), Perc(4)), stonesicon);
                            GUI.Label(new Rect(Event.current.mousePosition.x - Perc(20), Event.current.mousePosition.y - Perc(5.5f), Perc(22), Perc(5)), ": " + stone + "/10");
                        }
                    }
                    else
                    {
                        if (new Rect(Screen.width / 2 - Perc(19), Screen.height - Perc(30), Perc(10), Perc(10)).Contains(Event.current.mousePosition))
                        {
                            // Locked-message box, Perc(30) by Perc(15), opening above and to the
                            // left of the cursor. The label starts Perc(2.5) right of and
                            // Perc(1.5) below the box corner.
                            GUI.Box(new Rect(Event.current.mousePosition.x - Perc(30), Event.current.mousePosition.y - Perc(15), Perc(30), Perc(15)), string.Empty);
                            GUI.Label(new Rect(Event.current.mousePosition.x - Perc(27.5f), Event.current.mousePosition.y - Perc(13.5f), Perc(24), Perc(20)), L.G("This possibility becomes unlocked after researching the technology"));
                        }
                    }
                }
                // Henhouse cell, row Perc(60), needs rlevel 2 or more. Below that level, hovering
                // the cell shows nothing, not even the locked message.
                if (rlevel >= 2)
                {
                    // hantame chooses between the cost tooltip and the locked message, in the same
                    // way pigtame does for the pigfarm.
                    if (hantame)
                    {
                        if (new Rect(Screen.width / 2 - Perc(19), Screen.height - Perc(60), Perc(10), Perc(10)).Contains(Event.current.mousePosition))
                        {
                            GUI.Box(new Rect(Event.current.mousePosition.x - Perc(27), Event.current.mousePosition.y - Perc(27), Perc(27), Perc(27)), string.Empty);
                            // Henhouse costs are wood over 10 and stone over 10.
                            GUI.Label(new Rect(Event.current.mousePosition.x - Perc(24), Event.current.mousePosition.y - Perc(25), Perc(21), Perc(20)), L.G("Henhouse. Allows you to breed chicken for food. Limit: 1"));
                            GUI.DrawTexture(new Rect(Event.current.mousePosition.x - Perc(25), Event.current.mousePosition.y - Perc(11), Perc(4), Perc(4)), woodsicon);
                            GUI.Label(new Rect(Event.current.mousePosition.x - Perc(20), Event.current.mousePosition.y - Perc(10), Perc(22), Perc(5)), ": " + wood + "/10");
                            GUI.DrawTexture(new Rect(Event.current.mousePosition.x - Perc(25), Event.current.mousePosition.y - Perc(6.5f), Perc(4), Perc(4)), stonesicon);
                            GUI.Label(new Rect(Event.current.mousePosition.x - Perc(20), Event.current.mousePosition.y - Perc(5.5f), Perc(22), Perc(5)), ": " + stone + "/10");
                        }

                    }
                    else
                    {
                        if (new Rect(Screen.width / 2 - Perc(19), Screen.height - Perc(60), Perc(10), Perc(10)).Contains(Event.current.mousePosition))
                        {
                            GUI.Box(new Rect(Event.current.mousePosition.x - Perc(30), Event.current.mousePosition.y - Perc(15), Perc(30), Perc(15)), string.Empty);
                            GUI.Label(new Rect(Event.current.mousePosition.x - Perc(27.5f), Event.current.mousePosition.y - Perc(13.5f), Perc(24), Perc(20)), L.G("This possibility becomes unlocked after researching the technology"));
                        }
                    }
                }
            }
            // Production column at Perc(9) left of centre, or Perc(6) right of centre while rlevel
            // is negative.
            if (facchoose)
            {
                if (rlevel >= 0)
                {
                    // Workshop cell, bottom row, for rlevel 0 or more. It lists wood 10 and stone
                    // 5.
                    if (new Rect(Screen.width / 2 - Perc(9), Screen.height - Perc(20), Perc(10), Perc(10)).Contains(Event.current.mousePosition))
                    {
                        GUI.Box(new Rect(Event.current.mousePosition.x - Perc(27), Event.current.mousePosition.y - Perc(27), Perc(27), Perc(27)), string.Empty);
                        GUI.Label(new Rect(Event.current.mousePosition.x - Perc(24), Event.current.mousePosition.y - Perc(25), Perc(21), Perc(20)), L.G("Workshop. Allows you to create clothes and armor. Limit: 1"));
                        GUI.DrawTexture(new Rect(Event.current.mousePosition.x - Perc(25), Event.current.mousePosition.y - Perc(11), Perc(4), Perc(4)), woodsicon);
                        GUI.Label(new Rect(Event.current.mousePosition.x - Perc(20), Event.current.mousePosition.y - Perc(10), Perc(22), Perc(5)), ": " + wood + "/10");
                        GUI.DrawTexture(new Rect(Event.current.mousePosition.x - Perc(25), Event.current.mousePosition.y - Perc(6.5f), Perc(4), Perc(4)), stonesicon);
                        GUI.Label(new Rect(Event.current.mousePosition.x - Perc(20), Event.current.mousePosition.y - Perc(5.5f), Perc(22), Perc(5)), ": " + stone + "/5");
                    }
                }
                else
                {
                    // Negative rlevel: the workshop moves Perc(15) to the right. It is then the
                    // only production tooltip, because the smeltery, wizard tower and blacksmith
                    // all need rlevel 0 or higher.
                    if (new Rect(Screen.width / 2 + Perc(6), Screen.height - Perc(20), Perc(10), Perc(10)).Contains(Event.current.mousePosition))
                    {
                        GUI.Box(new Rect(Event.current.mousePosition.x - Perc(27), Event.current.mousePosition.y - Perc(27), Perc(27), Perc(27)), string.Empty);
                        GUI.Label(new Rect(Event.current.mousePosition.x - Perc(24), Event.current.mousePosition.y - Perc(25), Perc(21), Perc(20)), L.G("Workshop. Allows you to create clothes and armor. Limit: 1"));
                        GUI.DrawTexture(new Rect(Event.current.mousePosition.x - Perc(25), Event.current.mousePosition.y - Perc(11), Perc(4), Perc(4)), woodsicon);
                        GUI.Label(new Rect(Event.current.mousePosition.x - Perc(20), Event.current.mousePosition.y - Perc(10), Perc(22), Perc(5)), ": " + wood + "/10");
                        GUI.DrawTexture(new Rect(Event.current.mousePosition.x - Perc(25), Event.current.mousePosition.y - Perc(6.5f), Perc(4), Perc(4)), stonesicon);
                        GUI.Label(new Rect(Event.current.mousePosition.x - Perc(20), Event.current.mousePosition.y - Perc(5.5f), Perc(22), Perc(5)), ": " + stone + "/5");
                    }
                }

                // Smeltery cell, row Perc(30), for rlevel 0 or more. It lists wood 10 and stone
                // 10.
                if (new Rect(Screen.width / 2 - Perc(9), Screen.height - Perc(30), Perc(10), Perc(10)).Contains(Event.current.mousePosition) && rlevel >= 0)
                {
                    GUI.Box(new Rect(Event.current.mousePosition.x - Perc(27), Event.current.mousePosition.y - Perc(27), Perc(27), Perc(27)), string.Empty);
                    GUI.Label(new Rect(Event.current.mousePosition.x - Perc(24), Event.current.mousePosition.y - Perc(25), Perc(21), Perc(20)), L.G("Smeltery. Allows your to melt ore to get ingots"));
                    GUI.DrawTexture(new Rect(Event.current.mousePosition.x - Perc(25), Event.current.mousePosition.y - Perc(11), Perc(4), Perc(4)), woodsicon);
                    GUI.Label(new Rect(Event.current.mousePosition.x - Perc(20), Event.current.mousePosition.y - Perc(10), Perc(22), Perc(5)), ": " + wood + "/10");
                    GUI.DrawTexture(new Rect(Event.current.mousePosition.x - Perc(25), Event.current.mousePosition.y - Perc(6.5f), Perc(4), Perc(4)), stonesicon);
                    GUI.Label(new Rect(Event.current.mousePosition.x - Perc(20), Event.current.mousePosition.y - Perc(5.5f), Perc(22), Perc(5)), ": " + stone + "/10");
                }
                // Wizard tower cell, row Perc(40), for rlevel 2 or more. It lists wood 15 and
                // stone 10.
                if (rlevel >= 2)
                {
                    if (new Rect(Screen.width / 2 - Perc(9), Screen.height - Perc(40), Perc(10), Perc(10)).Contains(Event.current.mousePosition))
                    {
                        GUI.Box(new Rect(Event.current.mousePosition.x - Perc(27), Event.current.mousePosition.y - Perc(27), Perc(27), Perc(27)), string.Empty);
                        GUI.Label(new Rect(Event.current.mousePosition.x - Perc(24), Event.current.mousePosition.y - Perc(25), Perc(21), Perc(20)), L.G("Wizard tower. Allows you to produce wands"));
                        GUI.DrawTexture(new Rect(Event.current.mousePosition.x - Perc(25), Event.current.mousePosition.y - Perc(11), Perc(4), Perc(4)), woodsicon);
                        GUI.Label(new Rect(Event.current.mousePosition.x - Perc(20), Event.current.mousePosition.y - Perc(10), Perc(22), Perc(5)), ": " + wood + "/15");
                        GUI.DrawTexture(new Rect(Event.current.mousePosition.x - Perc(25), Event.current.mousePosition.y - Perc(6.5f), Perc(4), Perc(4)), stonesicon);
                        GUI.Label(new Rect(Event.current.mousePosition.x - Perc(20), Event.current.mousePosition.y - Perc(5.5f), Perc(22), Perc(5)), ": " + stone + "/10");
                    }
                }
                // Blacksmith cell, row Perc(50), only at rlevel 3 or more. It lists wood 10 and
                // stone 5.
                if (new Rect(Screen.width / 2 - Perc(9), Screen.height - Perc(50), Perc(10), Perc(10)).Contains(Event.current.mousePosition) && rlevel >= 3)
                {
                    GUI.Box(new Rect(Event.current.mousePosition.x - Perc(27), Event.current.mousePosition.y - Perc(27), Perc(27), Perc(27)), string.Empty);
                    GUI.Label(new Rect(Event.current.mousePosition.x - Perc(24), Event.current.mousePosition.y - Perc(25), Perc(21), Perc(20)), L.G("Blacksmith. Allows you to buy upgrades. Limit: 1"));
                    GUI.DrawTexture(new Rect(Event.current.mousePosition.x - Perc(25), Event.current.mousePosition.y - Perc(11), Perc(4), Perc(4)), woodsicon);
                    GUI.Label(new Rect(Event.current.mousePosition.x - Perc(20), Event.current.mousePosition.y - Perc(10), Perc(22), Perc(5)), ": " + wood + "/10");
                    GUI.DrawTexture(new Rect(Event.current.mousePosition.x - Perc(25), Event.current.mousePosition.y - Perc(6.5f), Perc(4), Perc(4)), stonesicon);
                    GUI.Label(new Rect(Event.current.mousePosition.x - Perc(20), Event.current.mousePosition.y - Perc(5.5f), Perc(22), Perc(5)), ": " + stone + "/5");
                }
            }
            // trap is compared as an integer, so only the value 1 opens this column. The column
            // sits at Perc(9) right of centre and has no shifted position, and all its checks need
            // rlevel 0 or more, so with a negative rlevel none of its tooltips appear.
            if (trap == 1)
            {
                if (rlevel >= 0)
                {
                    // Mine cell, bottom row, for rlevel 0 or more.
                    if (new Rect(Screen.width / 2 + Perc(9), Screen.height - Perc(20), Perc(10), Perc(10)).Contains(Event.current.mousePosition))
                    {
                        GUI.Box(new Rect(Event.current.mousePosition.x - Perc(27), Event.current.mousePosition.y - Perc(27), Perc(27), Perc(27)), string.Empty);
                        GUI.Label(new Rect(Event.current.mousePosition.x - Perc(24), Event.current.mousePosition.y - Perc(25), Perc(21), Perc(23)), L.G("Mine. Explodes when enemy is near."));
                        // The trap tooltips place their rows higher than the buildings do: icons
                        // at minus 13.5 and minus 8, labels at minus 12 and minus 6.5. The mine's
                        // first cost is beer, shown as beer over 3.
                        GUI.DrawTexture(new Rect(Event.current.mousePosition.x - Perc(25), Event.current.mousePosition.y - Perc(13.5f), Perc(4), Perc(4)), beericon);
                        GUI.Label(new Rect(Event.current.mousePosition.x - Perc(20), Event.current.mousePosition.y - Perc(12.0f), Perc(22), Perc(5)), ": " + beer + "/3");
                        GUI.DrawTexture(new Rect(Event.current.mousePosition.x - Perc(25), Event.current.mousePosition.y - Perc(8), Perc(4), Perc(4)), stonesicon);
                        // Second mine cost: stone over 5.
                        GUI.Label(new Rect(Event.current.mousePosition.x - Perc(20), Event.current.mousePosition.y - Perc(6.5f), Perc(22), Perc(5)), ": " + stone + "/5");
                    }
                }
                if (rlevel >= 1)
                {
                    // Iron spikes cell, row Perc(30), for rlevel 1 or more. It lists wood over 5,
                    // then iron over 5 with the iron icon.
                    if (new Rect(Screen.width / 2 + Perc(9), Screen.height - Perc(30), Perc(10), Perc(10)).Contains(Event.current.mousePosition))
                    {
                        GUI.Box(new Rect(Event.current.mousePosition.x - Perc(27), Event.current.mousePosition.y - Perc(27), Perc(27), Perc(27)), string.Empty);
                        GUI.Label(new Rect(Event.current.mousePosition.x - Perc(24), Event.current.mousePosition.y - Perc(25), Perc(21), Perc(23)), L.G("Iron spikes. Harms your enemies when they step on it."));
                        GUI.DrawTexture(new Rect(Event.current.mousePosition.x - Perc(25), Event.current.mousePosition.y - Perc(13.5f), Perc(4), Perc(4)), woodsicon);
                        GUI.Label(new Rect(Event.current.mousePosition.x - Perc(20), Event.current.mousePosition.y - Perc(12.0f), Perc(22), Perc(5)), ": " + wood + "/5");
                        GUI.DrawTexture(new Rect(Event.current.mousePosition.x - Perc(25), Event.current.mousePosition.y - Perc(8), Perc(4), Perc(4)), ironicon);
                        GUI.Label(new Rect(Event.current.mousePosition.x - Perc(20), Event.current.mousePosition.y - Perc(6.5f), Perc(22), Perc(5)), ": " + iron + "/5");
                    }
                }
                if (rlevel >= 1)
                {
                    // Dummy cell, row Perc(40), for rlevel 1 or more. It lists wood over 5 and
                    // flax over 5.
                    if (new Rect(Screen.width / 2 + Perc(9), Screen.height - Perc(40), Perc(10), Perc(10)).Contains(Event.current.mousePosition))
                    {
                        GUI.Box(new Rect(Event.current.mousePosition.x - Perc(27), Event.current.mousePosition.y - Perc(27), Perc(27), Perc(27)), string.Empty);
                        GUI.Label(new Rect(Event.current.mousePosition.x - Perc(24), Event.current.mousePosition.y - Perc(25), Perc(21), Perc(23)), L.G("Dummy. It's pretty tanky and can stop your enemies for some time."));
                        GUI.DrawTexture(new Rect(Event.current.mousePosition.x - Perc(25), Event.current.mousePosition.y - Perc(13.5f), Perc(4), Perc(4)), woodsicon);
                        GUI.Label(new Rect(Event.current.mousePosition.x - Perc(20), Event.current.mousePosition.y - Perc(12.0f), Perc(22), Perc(5)), ": " + wood + "/5");
                        // The flax icon and its value label both sit at minus 6.5, while the wood
                        // row above keeps its label Perc(1.5) below its icon.
                        GUI.DrawTexture(new Rect(Event.current.mousePosition.x - Perc(25), Event.current.mousePosition.y - Perc(6.5f), Perc(4), Perc(4)), flaxicon);
                        GUI.Label(new Rect(Event.current.mousePosition.x - Perc(20), Event.current.mousePosition.y - Perc(6.5f), Perc(22), Perc(5)), ": " + flax + "/5");
                    }
                }
            }
            // Defence column at Perc(1) right of centre, with no shifted position for a negative
            // rlevel. The checks are written in the row order 20, 40, 30, 60, 50. Their cells do
            // not overlap each other, so reordering them does not change what is drawn.
            if (defchoose)
            {
                // Barracks cell, bottom row, for rlevel 0 or more. It lists wood 10 and stone 10,
                // with the stone icon at minus 6.
                if (new Rect(Screen.width / 2 + Perc(1), Screen.height - Perc(20), Perc(10), Perc(10)).Contains(Event.current.mousePosition) && rlevel >= 0)
                {
                    GUI.Box(new Rect(Event.current.mousePosition.x - Perc(27), Event.current.mousePosition.y - Perc(27), Perc(27), Perc(27)), string.Empty);
                    GUI.Label(new Rect(Event.current.mousePosition.x - Perc(24), Event.current.mousePosition.y - Perc(25), Perc(21), Perc(23)), L.G("Barracks. Allows you to train soldiers here"));
                    GUI.DrawTexture(new Rect(Event.current.mousePosition.x - Perc(25), Event.current.mousePosition.y - Perc(11), Perc(4), Perc(4)), woodsicon);
                    GUI.Label(new Rect(Event.current.mousePosition.x - Perc(20), Event.current.mousePosition.y - Perc(10), Perc(22), Perc(5)), ": " + wood + "/10");
                    GUI.DrawTexture(new Rect(Event.current.mousePosition.x - Perc(25), Event.current.mousePosition.y - Perc(6), Perc(4), Perc(4)), stonesicon);
                    GUI.Label(new Rect(Event.current.mousePosition.x - Perc(20), Event.current.mousePosition.y - Perc(5.5f), Perc(22), Perc(5)), ": " + stone + "/10");
                }
                // Catapult cell, row Perc(40), for rlevel 1 or more. At that level catapultability
                // chooses between the cost tooltip and the locked message.
                if (new Rect(Screen.width / 2 + Perc(1), Screen.height - Perc(40), Perc(10), Perc(10)).Contains(Event.current.mousePosition) && rlevel >= 1)
                {
                    if (catapultability)
                    {
                        // Widest box in the method, Perc(35) by Perc(27), holding three cost rows
                        // at minus 16, minus 11 and minus 6 from the cursor.
                        GUI.Box(new Rect(Event.current.mousePosition.x - Perc(35), Event.current.mousePosition.y - Perc(27), Perc(35), Perc(27)), string.Empty);
                        GUI.Label(new Rect(Event.current.mousePosition.x - Perc(32), Event.current.mousePosition.y - Perc(25), Perc(30), Perc(23)), L.G("Catapult. Needs a soldier for proper work. Extremely good against buildings. Limit: 3"));
                        GUI.DrawTexture(new Rect(Event.current.mousePosition.x - Perc(32), Event.current.mousePosition.y - Perc(16), Perc(4), Perc(4)), woodsicon);
                        GUI.Label(new Rect(Event.current.mousePosition.x - Perc(27), Event.current.mousePosition.y - Perc(15), Perc(22), Perc(5)), ": " + wood + "/10");
                        GUI.DrawTexture(new Rect(Event.current.mousePosition.x - Perc(32), Event.current.mousePosition.y - Perc(11), Perc(4), Perc(4)), stonesicon);
                        GUI.Label(new Rect(Event.current.mousePosition.x - Perc(27), Event.current.mousePosition.y - Perc(10.5f), Perc(22), Perc(5)), ": " + stone + "/10");
                        GUI.DrawTexture(new Rect(Event.current.mousePosition.x - Perc(32), Event.current.mousePosition.y - Perc(6), Perc(4), Perc(4)), coppericon);
                        // Third catapult cost: copper over 3, so with 1 copper the text reads ":
                        // 1/3".
                        GUI.Label(new Rect(Event.current.mousePosition.x - Perc(27), Event.current.mousePosition.y - Perc(5.5f), Perc(22), Perc(5)), ": " + copper + "/3");
                    }
                    else
                    {
                        // Same locked-message box and text as the pigfarm and henhouse use.
                        GUI.Box(new Rect(Event.current.mousePosition.x - Perc(30), Event.current.mousePosition.y - Perc(15), Perc(30), Perc(15)), string.Empty);
                        GUI.Label(new Rect(Event.current.mousePosition.x - Perc(27.5f), Event.current.mousePosition.y - Perc(13.5f), Perc(24), Perc(20)), L.G("This possibility becomes unlocked after researching the technology"));
                    }
                }
                // Outpost cell, row Perc(30), for rlevel 0 or more. It lists wood over 15, then
                // leather over 5 using the leathert texture.
                if (new Rect(Screen.width / 2 + Perc(1), Screen.height - Perc(30), Perc(10), Perc(10)).Contains(Event.current.mousePosition) && rlevel >= 0)
                {
                    GUI.Box(new Rect(Event.current.mousePosition.x - Perc(27), Event.current.mousePosition.y - Perc(27), Perc(27), Perc(27)), string.Empty);
                    GUI.Label(new Rect(Event.current.mousePosition.x - Perc(24), Event.current.mousePosition.y - Perc(25), Perc(21), Perc(23)), L.G("Outpost. Used to store resources. Also can be upgraded to place garrison in it "));
                    GUI.DrawTexture(new Rect(Event.current.mousePosition.x - Perc(25), Event.current.mousePosition.y - Perc(11), Perc(4), Perc(4)), woodsicon);
                    GUI.Label(new Rect(Event.current.mousePosition.x - Perc(20), Event.current.mousePosition.y - Perc(10), Perc(22), Perc(5)), ": " + wood + "/15");
                    GUI.DrawTexture(new Rect(Event.current.mousePosition.x - Perc(25), Event.current.mousePosition.y - Perc(6), Perc(4), Perc(4)), leathert);
                    GUI.Label(new Rect(Event.current.mousePosition.x - Perc(20), Event.current.mousePosition.y - Perc(5.5f), Perc(22), Perc(5)), ": " + leather + "/5");
                }
                // Archer tower cell, row Perc(60), only at rlevel 3 or more. It lists wood 25, the
                // largest wood amount shown on page 1, and stone 10.
                if (new Rect(Screen.width / 2 + Perc(1), Screen.height - Perc(60), Perc(10), Perc(10)).Contains(Event.current.mousePosition) && rlevel >= 3)
                {
                    GUI.Box(new Rect(Event.current.mousePosition.x - Perc(27), Event.current.mousePosition.y - Perc(27), Perc(27), Perc(27)), string.Empty);
                    GUI.Label(new Rect(Event.current.mousePosition.x - Perc(24), Event.current.mousePosition.y - Perc(25), Perc(21), Perc(20)), L.G("Archer tower. Nice defence against nords. Limit: 4"));
                    GUI.DrawTexture(new Rect(Event.current.mousePosition.x - Perc(25), Event.current.mousePosition.y - Perc(11), Perc(4), Perc(4)), woodsicon);
                    GUI.Label(new Rect(Event.current.mousePosition.x - Perc(20), Event.current.mousePosition.y - Perc(10), Perc(22), Perc(5)), ": " + wood + "/25");
                    GUI.DrawTexture(new Rect(Event.current.mousePosition.x - Perc(25), Event.current.mousePosition.y - Perc(6.5f), Perc(4), Perc(4)), stonesicon);
                    GUI.Label(new Rect(Event.current.mousePosition.x - Perc(20), Event.current.mousePosition.y - Perc(5.5f), Perc(22), Perc(5)), ": " + stone + "/10");
                }
                // Sacred altar cell, row Perc(50), for rlevel 2 or more. It lists wood 5 and stone
                // 10.
                if (new Rect(Screen.width / 2 + Perc(1), Screen.height - Perc(50), Perc(10), Perc(10)).Contains(Event.current.mousePosition) && rlevel >= 2)
                {
                    GUI.Box(new Rect(Event.current.mousePosition.x - Perc(27), Event.current.mousePosition.y - Perc(27), Perc(27), Perc(27)), string.Empty);
                    GUI.Label(new Rect(Event.current.mousePosition.x - Perc(24), Event.current.mousePosition.y - Perc(25), Perc(21), Perc(20)), L.G("Sacred altar. Allows you to upgrade your hero and resurrect him. Limit: 1"));
                    GUI.DrawTexture(new Rect(Event.current.mousePosition.x - Perc(25), Event.current.mousePosition.y - Perc(11), Perc(4), Perc(4)), woodsicon);
                    GUI.Label(new Rect(Event.current.mousePosition.x - Perc(20), Event.current.mousePosition.y - Perc(10), Perc(22), Perc(5)), ": " + wood + "/5");
                    GUI.DrawTexture(new Rect(Event.current.mousePosition.x - Perc(25), Event.current.mousePosition.y - Perc(6.5f), Perc(4), Perc(4)), stonesicon);
                    GUI.Label(new Rect(Event.current.mousePosition.x - Perc(20), Event.current.mousePosition.y - Perc(5.5f), Perc(22), Perc(5)), ": " + stone + "/10");
                }
            }
            // Destroy button, tested on page 1 whatever category flag is set, as long as rlevel is
            // 0 or more. Its cell is Perc(10.4) by Perc(12) and anchored to the bottom edge
            // (Screen.height minus Perc(12)) at Perc(23.5) right of centre, unlike the Perc(10)
            // category cells.
            if (new Rect(Screen.width / 2 + Perc(23.5f), Screen.height - Perc(12), Perc(10.4f), Perc(12)).Contains(Event.current.mousePosition) && rlevel >= 0)
            {
                // No cost rows follow, so the box is only Perc(15) tall; it spans Perc(27) to
                // Perc(1) left of the cursor.
                GUI.Box(new Rect(Event.current.mousePosition.x - Perc(27), Event.current.mousePosition.y - Perc(15), Perc(26), Perc(15)), string.Empty);
                GUI.Label(new Rect(Event.current.mousePosition.x - Perc(25), Event.current.mousePosition.y - Perc(13), Perc(21), Perc(23)), L.G("Destroy a building and get part of used resources"));
            }
        }
        // Page 2 shows one row of Perc(10.4)-wide, Perc(12)-tall cells on the bottom edge. Their
        // starts are Perc(10.5) apart, and for each rlevel case the row is centred on Screen.width
        // / 2. A buildpage value other than 1 or 2 draws nothing at all.
        if (buildpage == 2)
        {
            // Negative rlevel: a single cell from minus Perc(5.2) to plus Perc(5.2), centred on
            // the screen.
            if (rlevel < 0)
            {
                if (new Rect(Screen.width / 2 - Perc(5.2f), Screen.height - Perc(12), Perc(10.4f), Perc(12)).Contains(Event.current.mousePosition))
                {
                    GUI.Box(new Rect(Event.current.mousePosition.x - Perc(25), Event.current.mousePosition.y - Perc(25), Perc(25), Perc(25)), string.Empty);
                    // Campfire tooltip; its only cost is wood over 5, drawn near the bottom of the
                    // Perc(25) box.
                    GUI.Label(new Rect(Event.current.mousePosition.x - Perc(22), Event.current.mousePosition.y - Perc(23), Perc(21), Perc(23)), L.G("Campfire. Your minion regenerate hp near it"));
                    GUI.DrawTexture(new Rect(Event.current.mousePosition.x - Perc(22), Event.current.mousePosition.y - Perc(8), Perc(4), Perc(4)), woodsicon);
                    GUI.Label(new Rect(Event.current.mousePosition.x - Perc(17), Event.current.mousePosition.y - Perc(6.5f), Perc(22), Perc(5)), ": " + wood + "/5");
                }
            }
            // rlevel exactly 0: three cells starting at minus 15.7, minus 5.2 and plus 5.3. The
            // last one ends at 5.3 + 10.4 = 15.7, so the row is symmetric about the centre.
            if (rlevel == 0)
            {
                // Campfire, leftmost of the three cells.
                if (new Rect(Screen.width / 2 - Perc(15.7f), Screen.height - Perc(12), Perc(10.4f), Perc(12)).Contains(Event.current.mousePosition))
                {
                    GUI.Box(new Rect(Event.current.mousePosition.x - Perc(25), Event.current.mousePosition.y - Perc(25), Perc(25), Perc(25)), string.Empty);
                    GUI.Label(new Rect(Event.current.mousePosition.x - Perc(22), Event.current.mousePosition.y - Perc(23), Perc(21), Perc(23)), L.G("Campfire. Your minion regenerate hp near it"));
                    GUI.DrawTexture(new Rect(Event.current.mousePosition.x - Perc(22), Event.current.mousePosition.y - Perc(8), Perc(4), Perc(4)), woodsicon);
                    GUI.Label(new Rect(Event.current.mousePosition.x - Perc(17), Event.current.mousePosition.y - Perc(6.5f), Perc(22), Perc(5)), ": " + wood + "/5");
                }

                // Tent, middle cell, spanning minus 5.2 to plus 5.2.
                if (new Rect(Screen.width / 2 - Perc(5.2f), Screen.height - Perc(12), Perc(10.4f), Perc(12)).Contains(Event.current.mousePosition))
                {
                    GUI.Box(new Rect(Event.current.mousePosition.x - Perc(25), Event.current.mousePosition.y - Perc(25), Perc(25), Perc(25)), string.Empty);
                    GUI.Label(new Rect(Event.current.mousePosition.x - Perc(22), Event.current.mousePosition.y - Perc(23), Perc(22), Perc(25)), L.G("Tent. Your minions come here to rest and sleep"));
                    // The tent lists flax over 3 first, then wood over 5 below it.
                    GUI.DrawTexture(new Rect(Event.current.mousePosition.x - Perc(22), Event.current.mousePosition.y - Perc(11), Perc(4), Perc(4)), flaxicon);
                    GUI.Label(new Rect(Event.current.mousePosition.x - Perc(17), Event.current.mousePosition.y - Perc(10), Perc(22), Perc(5)), ": " + flax + "/3");
                    GUI.DrawTexture(new Rect(Event.current.mousePosition.x - Perc(22), Event.current.mousePosition.y - Perc(6.5f), Perc(4), Perc(4)), woodsicon);
                    GUI.Label(new Rect(Event.current.mousePosition.x - Perc(17), Event.current.mousePosition.y - Perc(5.5f), Perc(22), Perc(5)), ": " + wood + "/5");
                }

                // Bath, rightmost cell, spanning plus 5.3 to plus 15.7.
                if (new Rect(Screen.width / 2 + Perc(5.3f), Screen.height - Perc(12), Perc(10.4f), Perc(12)).Contains(Event.current.mousePosition))
                {
                    GUI.Box(new Rect(Event.current.mousePosition.x - Perc(30), Event.current.mousePosition.y - Perc(30), Perc(30), Perc(30)), string.Empty);
                    GUI.Label(new Rect(Event.current.mousePosition.x - Perc(27), Event.current.mousePosition.y - Perc(28), Perc(24), Perc(23)), L.G("Bath. Your people can wash themselves here, increasing their hygiene level. Perfect hygiene helps to fall ill less often"));
                    // The page 2 bath lists only stone, over 15, with its icon Perc(7.5) above the
                    // cursor. The page 1 bath lists wood 10 and stone 5.
                    GUI.DrawTexture(new Rect(Event.current.mousePosition.x - Perc(28), Event.current.mousePosition.y - Perc(7.5f), Perc(4), Perc(4)), stonesicon);
                    GUI.Label(new Rect(Event.current.mousePosition.x - Perc(23), Event.current.mousePosition.y - Perc(6.5f), Perc(22), Perc(5)), ": " + stone + "/15");
                }
            }
            // rlevel 1 or more: four cells starting at minus 20.95, minus 10.45, plus 0.05 and
            // plus 10.55. Each start is 10.5 after the previous one, which leaves a Perc(0.1) gap
            // between cells. The last cell ends at 10.55 + 10.4 = 20.95, mirroring the first.
            if (rlevel >= 1)
            {
                // Campfire, leftmost cell, with the same tooltip as at lower levels.
                if (new Rect(Screen.width / 2 - Perc(20.95f), Screen.height - Perc(12), Perc(10.4f), Perc(12)).Contains(Event.current.mousePosition))
                {
                    GUI.Box(new Rect(Event.current.mousePosition.x - Perc(25), Event.current.mousePosition.y - Perc(25), Perc(25), Perc(25)), string.Empty);
                    GUI.Label(new Rect(Event.current.mousePosition.x - Perc(22), Event.current.mousePosition.y - Perc(23), Perc(21), Perc(23)), L.G("Campfire. Your minion regenerate hp near it"));
                    GUI.DrawTexture(new Rect(Event.current.mousePosition.x - Perc(22), Event.current.mousePosition.y - Perc(8), Perc(4), Perc(4)), woodsicon);
                    GUI.Label(new Rect(Event.current.mousePosition.x - Perc(17), Event.current.mousePosition.y - Perc(6.5f), Perc(22), Perc(5)), ": " + wood + "/5");
                }

                // Stock cell, second from the left. It lists wood 10 and stone 10.
                if (new Rect(Screen.width / 2 - Perc(10.45f), Screen.height - Perc(12), Perc(10.4f), Perc(12)).Contains(Event.current.mousePosition))
                {
                    GUI.Box(new Rect(Event.current.mousePosition.x - Perc(25), Event.current.mousePosition.y - Perc(25), Perc(25), Perc(25)), string.Empty);
                    GUI.Label(new Rect(Event.current.mousePosition.x - Perc(22), Event.current.mousePosition.y - Perc(23), Perc(22), Perc(25)), L.G("Stock. Good place to store resources"));
                    GUI.DrawTexture(new Rect(Event.current.mousePosition.x - Perc(22), Event.current.mousePosition.y - Perc(11), Perc(4), Perc(4)), woodsicon);
                    GUI.Label(new Rect(Event.current.mousePosition.x - Perc(17), Event.current.mousePosition.y - Perc(10), Perc(22), Perc(5)), ": " + wood + "/10");
                    GUI.DrawTexture(new Rect(Event.current.mousePosition.x - Perc(22), Event.current.mousePosition.y - Perc(6.5f), Perc(4), Perc(4)), stonesicon);
                    GUI.Label(new Rect(Event.current.mousePosition.x - Perc(17), Event.current.mousePosition.y - Perc(5.5f), Perc(22), Perc(5)), ": " + stone + "/10");
                }

                // Bath cell, starting just right of centre at plus 0.05, with the same stone-only
                // tooltip as at rlevel 0.
                if (new Rect(Screen.width / 2 + Perc(0.05f), Screen.height - Perc(12), Perc(10.4f), Perc(12)).Contains(Event.current.mousePosition))
                {
                    GUI.Box(new Rect(Event.current.mousePosition.x - Perc(30), Event.current.mousePosition.y - Perc(30), Perc(30), Perc(30)), string.Empty);
                    GUI.Label(new Rect(Event.current.mousePosition.x - Perc(27), Event.current.mousePosition.y - Perc(28), Perc(24), Perc(23)), L.G("Bath. Your people can wash themselves here, increasing their hygiene level. Perfect hygiene helps to fall ill less often"));
                    GUI.DrawTexture(new Rect(Event.current.mousePosition.x - Perc(28), Event.current.mousePosition.y - Perc(7.5f), Perc(4), Perc(4)), stonesicon);
                    GUI.Label(new Rect(Event.current.mousePosition.x - Perc(23), Event.current.mousePosition.y - Perc(6.5f), Perc(22), Perc(5)), ": " + stone + "/15");
                }

                // Tent cell, rightmost. At this level the order is campfire, stock, bath, tent,
                // whereas at rlevel 0 the tent sits between the campfire and the bath.
                if (new Rect(Screen.width / 2 + Perc(10.55f), Screen.height - Perc(12), Perc(10.4f), Perc(12)).Contains(Event.current.mousePosition))
                {
                    GUI.Box(new Rect(Event.current.mousePosition.x - Perc(25), Event.current.mousePosition.y - Perc(25), Perc(25), Perc(25)), string.Empty);
                    GUI.Label(new Rect(Event.current.mousePosition.x - Perc(22), Event.current.mousePosition.y - Perc(23), Perc(22), Perc(25)), L.G("Tent. Your minions come here to rest and sleep"));
                    GUI.DrawTexture(new Rect(Event.current.mousePosition.x - Perc(22), Event.current.mousePosition.y - Perc(11), Perc(4), Perc(4)), flaxicon);
                    GUI.Label(new Rect(Event.current.mousePosition.x - Perc(17), Event.current.mousePosition.y - Perc(10), Perc(22), Perc(5)), ": " + flax + "/3");
                    GUI.DrawTexture(new Rect(Event.current.mousePosition.x - Perc(22), Event.current.mousePosition.y - Perc(6.5f), Perc(4), Perc(4)), woodsicon);
                    GUI.Label(new Rect(Event.current.mousePosition.x - Perc(17), Event.current.mousePosition.y - Perc(5.5f), Perc(22), Perc(5)), ": " + wood + "/5");
                }
            }
        }
    }
}
