/*
 * Draws one minion's immediate-mode GUI and applies the player's clicks to its fields in the same
 * pass. Over the unit it draws illness icons and a health bar; while death is set it draws a grave
 * with revive and abandon buttons; while chosen is set it draws a command and equipment panel.
 * Button handlers run inside the draw calls, so a click changes fields such as workbool, hunting,
 * sleepbool, invent or the equipped item codes, and writes shared DNS flags like open4 and
 * aborchoose. Most orders first release whatever the minion holds before setting the new activity.
 */
using UnityEngine;
using System;

public partial class Aborigen : MonoBehaviour
{
	/// <summary>
	/// Unity calls OnGUI once per GUI event (layout, repaint, input), so every draw and button here
	/// runs several times a frame. GUI.Button returns true only during the event that completes a
	/// click, so each handler body runs once per click.
	/// </summary>
	void OnGUI ()
	{
        // Tints everything drawn after this line. Color.Lerp clamps DNS.Blend to 0..1, so 0 leaves
        // textures white and 1 multiplies them by 0.6; for example, Blend 0.5 gives 0.8 on each
        // colour channel. Alpha stays 1 at both ends.
        GUI.color = Color.Lerp(new Color(1f, 1f, 1f, 1f), new Color(0.6f, 0.6f, 0.6f, 1f), DNS.Blend);
        if (defchoose)
        {
            // Follows the cursor on every pass: a Perc(4) square offset Perc(2) right of and below
            // the pointer. defchoose is set by the 'Move there' button near the end of the panel
            // code, so the flag trails the mouse after that order.
            GUI.DrawTexture(new Rect(Event.current.mousePosition.x + Perc(2), Event.current.mousePosition.y + Perc(2), Perc(4), Perc(4)), flagicon);
        }
        // Illness markers are placed from screenPos, the minion's point from WorldToScreenPoint.
        // Its y grows upward while GUI y grows downward, so Screen.height - screenPos.y converts
        // it. The Perc(8) wide icon starts Perc(4.5) left of the point, so its centre sits
        // Perc(0.5) to the left.
        if (ill)
        {
            // When SSSR holds a sprite (the sleep order below puts iconsleep there), the illness
            // icon uses larger lifts: Perc(10) per zoom unit or a fixed Perc(17). The empty case
            // uses Perc(8) and Perc(14), so the icon sits higher when that sprite is present.
            if (SSSR.sprite != null)
            {
                if (illtype == 1)
                {
                    // Zoomed in, the lift grows as orthographicSize shrinks: Perc(10) * (6.6 -
                    // size). At size 4 that is Perc(26) and at size 3 it is Perc(36). Just below
                    // 4.8 it is about Perc(18), close to the fixed Perc(17) used from 4.8 upward,
                    // so the icon barely jumps at the switch.
                    if (Camera.main.GetComponent<Camera>().orthographicSize < 4.8f)
                    {
                        GUI.DrawTexture(new Rect(screenPos.x - Perc(4.5f), Screen.height - screenPos.y - Perc(10) * (6.6f - Camera.main.GetComponent<Camera>().orthographicSize), Perc(8), Perc(8)), coldt);
                    }
                    else
                    {
                        GUI.DrawTexture(new Rect(screenPos.x - Perc(4.5f), Screen.height - screenPos.y - Perc(17), Perc(8), Perc(8)), coldt);
                    }
                }
                // illtype 2 uses the same two placements as illtype 1 with the illt texture. The
                // tests are separate ifs, so only the matching code draws, and a value other than
                // 1, 2 or 3 draws nothing.
                if (illtype == 2)
                {
                    if (Camera.main.GetComponent<Camera>().orthographicSize < 4.8f)
                    {
                        GUI.DrawTexture(new Rect(screenPos.x - Perc(4.5f), Screen.height - screenPos.y - Perc(10) * (6.6f - Camera.main.GetComponent<Camera>().orthographicSize), Perc(8), Perc(8)), illt);
                    }
                    else
                    {
                        GUI.DrawTexture(new Rect(screenPos.x - Perc(4.5f), Screen.height - screenPos.y - Perc(17), Perc(8), Perc(8)), illt);
                    }
                }
                // illtype 3 draws warmt with identical geometry. The portrait hover text near the
                // end of this method gives a sentence for each of the three types.
                if (illtype == 3)
                {
                    if (Camera.main.GetComponent<Camera>().orthographicSize < 4.8f)
                    {
                        GUI.DrawTexture(new Rect(screenPos.x - Perc(4.5f), Screen.height - screenPos.y - Perc(10) * (6.6f - Camera.main.GetComponent<Camera>().orthographicSize), Perc(8), Perc(8)), warmt);
                    }
                    else
                    {
                        GUI.DrawTexture(new Rect(screenPos.x - Perc(4.5f), Screen.height - screenPos.y - Perc(17), Perc(8), Perc(8)), warmt);
                    }
                }
            }
            else
            {
                // Without an SSSR sprite the lifts are smaller. Zoomed in it is Perc(8) * (6.6 -
                // size): Perc(20.8) at size 4 and about Perc(14.4) near 4.8. Beyond that a fixed
                // Perc(14) is used, so the two placements meet at the boundary just as in the
                // branch above.
                if (illtype == 1)
                {
                    if (Camera.main.GetComponent<Camera>().orthographicSize < 4.8f)
                    {
                        GUI.DrawTexture(new Rect(screenPos.x - Perc(4.5f), Screen.height - screenPos.y - Perc(8) * (6.6f - Camera.main.GetComponent<Camera>().orthographicSize), Perc(8), Perc(8)), coldt);
                    }
                    else
                    {
                        GUI.DrawTexture(new Rect(screenPos.x - Perc(4.5f), Screen.height - screenPos.y - Perc(14), Perc(8), Perc(8)), coldt);
                    }
                }
                if (illtype == 2)
                {
                    if (Camera.main.GetComponent<Camera>().orthographicSize < 4.8f)
                    {
                        GUI.DrawTexture(new Rect(screenPos.x - Perc(4.5f), Screen.height - screenPos.y - Perc(8) * (6.6f - Camera.main.GetComponent<Camera>().orthographicSize), Perc(8), Perc(8)), illt);
                    }
                    else
                    {
                        GUI.DrawTexture(new Rect(screenPos.x - Perc(4.5f), Screen.height - screenPos.y - Perc(14), Perc(8), Perc(8)), illt);
                    }
                }
                if (illtype == 3)
                {
                    if (Camera.main.GetComponent<Camera>().orthographicSize < 4.8f)
                    {
                        GUI.DrawTexture(new Rect(screenPos.x - Perc(4.5f), Screen.height - screenPos.y - Perc(8) * (6.6f - Camera.main.GetComponent<Camera>().orthographicSize), Perc(8), Perc(8)), warmt);
                    }
                    else
                    {
                        GUI.DrawTexture(new Rect(screenPos.x - Perc(4.5f), Screen.height - screenPos.y - Perc(14), Perc(8), Perc(8)), warmt);
                    }
                }
            }
        }
        // The health bar needs shown set and death clear. It is hidden only while workbool is set
        // with work 8; the inner test reduces to !(workbool && work == 8).
        if ((shown)&&(!death))
		{
            if ((!workbool)||((workbool)&&(work!=8)))//Выпилина для таверны
            {
                if (Camera.main.GetComponent<Camera>().orthographicSize < 4.8f)
                {
                    // Fill and frame both start length/5 left of the minion and are length/2 wide,
                    // so they do not share a left edge. With MaxHealthBarLength 100 and
                    // HealthBarLength 60, the frame spans x-20 to x+30 and the fill spans x-12 to
                    // x+18. Heights are raw pixels (50), while the lift is Perc(4) * (6.6 - size).
                    GUI.DrawTexture(new Rect(screenPos.x - HealthBarLength / 5, Screen.height - screenPos.y - Perc(4) * (6.6f - Camera.main.GetComponent<Camera>().orthographicSize), HealthBarLength / 2, 50), healthbar);
                    // The frame is drawn after the fill so it lies on top. It is one pixel higher
                    // and 52 tall, so it overhangs the 50-pixel fill by a pixel above and below.
                    GUI.DrawTexture(new Rect(screenPos.x - MaxHealthBarLength / 5, Screen.height - screenPos.y - Perc(4) * (6.6f - Camera.main.GetComponent<Camera>().orthographicSize) - 1, MaxHealthBarLength / 2, 52), frame);
                }
                else
                {
                    // From orthographicSize 4.8 upward the bar sits a fixed Perc(8) above the
                    // minion. Zoomed in, Perc(4) * (6.6 - size) gives Perc(10.4) at size 4 and
                    // about Perc(7.2) near 4.8.
                    GUI.DrawTexture(new Rect(screenPos.x - HealthBarLength / 5, Screen.height - screenPos.y - Perc(8), HealthBarLength / 2, 50), healthbar);
                    GUI.DrawTexture(new Rect(screenPos.x - MaxHealthBarLength / 5, Screen.height - screenPos.y - Perc(8) - 1, MaxHealthBarLength / 2, 52), frame);
                }
            }
		}
		// Unity draws OnGUI scripts with a lower GUI.depth on top. Unchosen minions use 1 and the
		// chosen one switches to -2 further down, so its panel covers the other minions' overlays.
		if (!chosen)
		{
			GUI.depth = 1;
		}
        // The grave buttons and the chosen panel exist only while DNS.starttimer is below 5.
        // Otherwise this method draws just the icons and health bar above.
        if (DNS.starttimer<5f)
        {
            // inv is the default skin for this pass. Branches switch to dead, delete or main, and
            // most of them set inv again afterwards.
            GUI.skin = inv;
            // screenPos is refreshed here and nowhere earlier in the method. The illness icons and
            // health bar above therefore use the value stored by the previous OnGUI call. While
            // this gate is closed, screenPos is not updated by this method at all.
            screenPos = Camera.main.WorldToScreenPoint (transform.position);
            // A dead minion shows a grave with two 50-pixel buttons sized in raw pixels. Revive
            // spans screenPos.x-60 to x-10 and abandon spans x+10 to x+60, leaving a 20-pixel gap
            // centred on the minion. Two copies follow, one per zoom range, with the same
            // handlers.
            if (death)
            {
                GUI.skin = dead;
                // Zoomed in (size under 4.8), the buttons rise by Perc(4) * (6.6 - size), which is
                // Perc(10.4) at size 4. The else branch uses a fixed Perc(8).
                if (Camera.main.GetComponent<Camera>().orthographicSize < 4.8f)
                {
                    // The dead skin supplies the graphic and the caption is empty. A click that
                    // fails any requirement does nothing; only the hover text explains why.
                    if (GUI.Button(new Rect(screenPos.x - 60, Screen.height - screenPos.y - Perc(4) * (6.6f - Camera.main.GetComponent<Camera>().orthographicSize), 50, 50), ""))
                    {
                        // Revive needs DNS.faith of at least DNS.revivefaith plus three world
                        // conditions: desertbroken clear, minebuilt set and a non-null DNS.hero.
                        // The hover code below tests the same three conditions, but not faith, to
                        // choose which tooltip to show.
                        if ((DNS.faith >= DNS.revivefaith) && (!DNS.desertbroken) && (DNS.minebuilt) && (DNS.hero != null))
                        {
                            // The sound plays first; everything after restores the living state in
                            // place on the same object.
                            thissource.PlayOneShot(magic);
                            // The body sprite is rebuilt from gender and clothint: 0 man/woman, 1
                            // warm, 2 iron, 3 copper, 4 dwarf, 5 leather. A clothint outside 0..5
                            // leaves the sprite unchanged. A gender other than 0 or 1 leaves both
                            // the sprite and the tag unchanged.
                            if (gender == 1)
                            {
                                if (clothint == 0)
                                {
                                    SR.sprite = man;
                                }
                                if (clothint == 1)
                                {
                                    SR.sprite = warmman;
                                }
                                if (clothint == 2)
                                {
                                    SR.sprite = ironman;
                                }
                                if (clothint == 3)
                                {
                                    SR.sprite = copperman;
                                }
                                if (clothint == 4)
                                {
                                    SR.sprite = dwarfman;
                                }
                                if (clothint == 5)
                                {
                                    SR.sprite = leatherman;
                                }
                                // The tag is reset to match gender, so it agrees with the restored
                                // body sprite.
                                this.gameObject.tag = "man";
                            }
                            if (gender == 0)
                            {
                                if (clothint == 0)
                                {
                                    SR.sprite = woman;
                                }
                                if (clothint == 1)
                                {
                                    SR.sprite = warmwoman;
                                }
                                if (clothint == 2)
                                {
                                    SR.sprite = ironwoman;
                                }
                                if (clothint == 3)
                                {
                                    SR.sprite = copperwoman;
                                }
                                if (clothint == 4)
                                {
                                    SR.sprite = dwarfwoman;
                                }
                                if (clothint == 5)
                                {
                                    SR.sprite = leatherwoman;
                                }
                                this.gameObject.tag = "woman";
                            }
                            // The minion is moved to the floor of its layer and keeps its x:
                            // surface -1.7, mining -13.2, dungeon -25.46. Both gender branches use
                            // the same surface value. If mining and dungeon were both set, the
                            // dungeon assignment runs last and wins.
                            if (!mining && !dungeon)
                            {
                                if (gender == 1)
                                {
                                    transform.position = new Vector2(transform.position.x, -1.7f);//Костыль: спаунится в статуе, тянет сразу на первый этаж
                                }
                                if (gender == 0)
                                {
                                    transform.position = new Vector2(transform.position.x, -1.7f);
                                }
                            }
                            if (mining)
                            {
                                transform.position = new Vector2(transform.position.x, -13.2f);
                            }
                            if (dungeon)
                            {
                                transform.position = new Vector2(transform.position.x, -25.46f);
                            }
                            // hp refills to maxhp. A maxhp of zero or less falls back to 100, so
                            // the minion comes back with positive health.
                            hp = maxhp;
                            if (hp <= 0)
                            {
                                hp = 100f;
                            }
                            // Faith is paid only after all checks pass; for example, faith 70 with
                            // revivefaith 50 leaves 20. magiccount goes up by one for each revive.
                            DNS.faith -= DNS.revivefaith;
                            DNS.magiccount += 1;
                            // Fight and work flags are cleared so the revived minion starts idle
                            // rather than resuming the job it died in. The Animator is switched
                            // back on.
                            fight = false;
                            workbool = false;
                            workprocess = false;
                            anim.enabled = true;
                            // resmin acts as a once-only latch on DNS. The first revive closes the
                            // trade, relations, build, add, choose and map menus and raises
                            // showaut with showautint and showtimeraut. Later revives skip the
                            // block because resmin stays true.
                            if (!DNS.resmin)
                            {
                                DNS.dtrade = false;
                                DNS.hattrade = false;
                                DNS.relations = false;
                                DNS.buildmenu = false;
                                DNS.addmenu = false;
                                DNS.relmenu = false;
                                DNS.choosemenu = false;
                                DNS.mapmenu = false;
                                DNS.showaut = true;
                                DNS.showautint = 56;
                                DNS.showtimeraut = 550;
                                DNS.resmin = true;
                            }
                            // death is cleared last, after every other field is restored. The head
                            // object's renderer is switched back on so head and body show
                            // together.
                            death = false;
                            headobj.GetComponent<SpriteRenderer>().enabled = true;
                        }
                    }
                    // Abandon uses the delete skin and needs no faith or world condition.
                    GUI.skin = delete;
                    if (GUI.Button(new Rect(screenPos.x + 10, Screen.height - screenPos.y - Perc(4) * (6.6f - Camera.main.GetComponent<Camera>().orthographicSize), 50, 50), ""))
                    {
                        // The minion's mood (floored to an int) and hygiene are subtracted from
                        // DNS.averagemood and DNS.averagehyg before the object goes away; for
                        // example, mood 64.7 removes 64.
                        DNS.averagemood -= Mathf.FloorToInt(mood);
                        DNS.averagehyg -= hygiene;
                        // Random.Range with ints excludes the upper bound, so it returns 1 or 2,
                        // and a ghost appears on about half of abandons.
                        if (UnityEngine.Random.Range(1, 3) == 1)
                        {
                            // The ghost spawns at the minion's x but at fixed y -1.66 and z 2,
                            // whatever layer the grave is on.
                            Instantiate(ghost, new Vector3(transform.position.x, -1.66f, 2), transform.rotation);
                        }
                        // Destroy takes effect at the end of the frame, so the rest of this OnGUI
                        // pass still runs on the object. spriteobj is destroyed separately because
                        // it is a distinct object.
                        Destroy(spriteobj);
                        Destroy(this.gameObject);
                    }
                    // The skin returns to inv for the tooltips, which react to hovering rather
                    // than clicking.
                    GUI.skin = inv;
                    // Hover text for the revive button. With all three world conditions met it
                    // shows the cost; otherwise it shows the refusal line.
                    if ((!DNS.desertbroken) && (DNS.minebuilt) && (DNS.hero != null))
                    {
                        // The rect repeats the revive button's rect exactly so the hover area
                        // matches the button; if one moves, the other must move with it.
                        Rect faithbutton = new Rect(screenPos.x - 60, Screen.height - screenPos.y - Perc(4) * (6.6f - Camera.main.GetComponent<Camera>().orthographicSize), 50, 50);
                        if (faithbutton.Contains(Event.current.mousePosition))
                        {
                            // The tooltip box is a Perc(25) square whose lower-right corner is at
                            // the cursor, so it opens up and to the left.
                            GUI.Box(new Rect(Event.current.mousePosition.x - Perc(25), Event.current.mousePosition.y - Perc(25), Perc(25), Perc(25)), "");
                            GUI.Label(new Rect(Event.current.mousePosition.x - Perc(23), Event.current.mousePosition.y - Perc(23), Perc(21), Perc(20)), L.G("Resurrect your minion"));
                            GUI.DrawTexture(new Rect(Event.current.mousePosition.x - Perc(23), Event.current.mousePosition.y - Perc(7), Perc(5), Perc(5)), DNS.faithicon);
                            // Shows current and required faith, for example ": 30/50" when
                            // DNS.faith is 30 and DNS.revivefaith is 50.
                            GUI.Label(new Rect(Event.current.mousePosition.x - Perc(18), Event.current.mousePosition.y - Perc(6), Perc(22), Perc(5)), ": " + DNS.faith + "/" + DNS.revivefaith);
                        }

                    }
                    else
                    {
                        // Same hover rect, but only the refusal label is drawn, in a shorter
                        // Perc(18) box.
                        Rect faithbutton = new Rect(screenPos.x - 60, Screen.height - screenPos.y - Perc(4) * (6.6f - Camera.main.GetComponent<Camera>().orthographicSize), 50, 50);
                        if (faithbutton.Contains(Event.current.mousePosition))
                        {
                            GUI.Box(new Rect(Event.current.mousePosition.x - Perc(25), Event.current.mousePosition.y - Perc(18), Perc(25), Perc(18)), "");
                            GUI.Label(new Rect(Event.current.mousePosition.x - Perc(23), Event.current.mousePosition.y - Perc(16), Perc(21), Perc(20)), L.G("You can't revive your minions without the Glove of Life"));
                        }
                    }
                    // Hover area for the abandon button, matching its button rect at x+10.
                    Rect deletebutton = new Rect(screenPos.x + 10, Screen.height - screenPos.y - Perc(4) * (6.6f - Camera.main.GetComponent<Camera>().orthographicSize), 50, 50);
                    if (deletebutton.Contains(Event.current.mousePosition))
                    {
                        GUI.Box(new Rect(Event.current.mousePosition.x - Perc(25), Event.current.mousePosition.y - Perc(10), Perc(25), Perc(10)), "");
                        GUI.Label(new Rect(Event.current.mousePosition.x - Perc(23), Event.current.mousePosition.y - Perc(8), Perc(21), Perc(20)), L.G("Abandon the grave"));
                    }
                }
                else
                {
                    // Zoomed-out copy (size 4.8 or more): the same revive and abandon logic, with
                    // the buttons at a fixed Perc(8) above the minion.
                    if (GUI.Button(new Rect(screenPos.x - 60, Screen.height - screenPos.y - Perc(8), 50, 50), ""))
                    {
                        // Same revive requirements as the zoomed-in copy, so both copies must
                        // change together.
                        if ((DNS.faith >= DNS.revivefaith) && (!DNS.desertbroken) && (DNS.minebuilt) && (DNS.hero != null))
                        {
                            thissource.PlayOneShot(magic);
                            if (gender == 1)
                            {
                                if (clothint == 0)
                                {
                                    SR.sprite = man;
                                }
                                if (clothint == 1)
                                {
                                    SR.sprite = warmman;
                                }
                                if (clothint == 2)
                                {
                                    SR.sprite = ironman;
                                }
                                if (clothint == 3)
                                {
                                    SR.sprite = copperman;
                                }
                                if (clothint == 4)
                                {
                                    SR.sprite = dwarfman;
                                }
                                if (clothint == 5)
                                {
                                    SR.sprite = leatherman;
                                }
                                this.gameObject.tag = "man";
                            }
                            if (gender == 0)
                            {
                                if (clothint == 0)
                                {
                                    SR.sprite = woman;
                                }
                                if (clothint == 1)
                                {
                                    SR.sprite = warmwoman;
                                }
                                if (clothint == 2)
                                {
                                    SR.sprite = ironwoman;
                                }
                                if (clothint == 3)
                                {
                                    SR.sprite = copperwoman;
                                }
                                if (clothint == 4)
                                {
                                    SR.sprite = dwarfwoman;
                                }
                                if (clothint == 5)
                                {
                                    SR.sprite = leatherwoman;
                                }
                                this.gameObject.tag = "woman";
                            }
                            // Same layer floors as the zoomed-in copy: -1.7 on the surface, -13.2
                            // when mining, -25.46 in the dungeon.
                            if (!mining && !dungeon)
                            {
                                if (gender == 1)
                                {
                                    transform.position = new Vector2(transform.position.x, -1.7f);
                                }
                                if (gender == 0)
                                {
                                    transform.position = new Vector2(transform.position.x, -1.7f);
                                }
                            }
                            if (mining)
                            {
                                transform.position = new Vector2(transform.position.x, -13.2f);
                            }
                            if (dungeon)
                            {
                                transform.position = new Vector2(transform.position.x, -25.46f);
                            }
                            // Same hp refill, with the 100 fallback for a non-positive maxhp.
                            hp = maxhp;
                            if (hp <= 0)
                            {
                                hp = 100f;
                            }
                            DNS.faith -= DNS.revivefaith;
                            DNS.magiccount += 1;
                            fight = false;
                            workbool = false;
                            workprocess = false;
                            anim.enabled = true;
                            // Same once-only resmin block; whichever copy runs first sets the
                            // latch for both.
                            if (!DNS.resmin)
                            {
                                DNS.dtrade = false;
                                DNS.hattrade = false;
                                DNS.relations = false;
                                DNS.buildmenu = false;
                                DNS.addmenu = false;
                                DNS.relmenu = false;
                                DNS.choosemenu = false;
                                DNS.mapmenu = false;
                                DNS.showaut = true;
                                DNS.showautint = 56;
                                DNS.showtimeraut = 550;
                                DNS.resmin = true;
                            }
                            death = false;
                            headobj.GetComponent<SpriteRenderer>().enabled = true;
                        }
                    }
                    // Abandon in the zoomed-out layout; it subtracts the same averages and may
                    // spawn the ghost.
                    GUI.skin = delete;
                    if (GUI.Button(new Rect(screenPos.x + 10, Screen.height - screenPos.y - Perc(8), 50, 50), ""))
                    {
                        DNS.averagemood -= Mathf.FloorToInt(mood);
                        DNS.averagehyg -= hygiene;
                        // Same one-in-two ghost chance, since Range(1, 3) on ints yields 1 or 2.
                        if (UnityEngine.Random.Range(1, 3) == 1)
                        {
                            Instantiate(ghost, new Vector3(transform.position.x, -1.66f, 2), transform.rotation);
                        }
                        Destroy(spriteobj);
                        Destroy(this.gameObject);
                    }
                    GUI.skin = inv;
                    // The tooltips reuse the zoomed-out button rects.
                    if ((!DNS.desertbroken) && (DNS.minebuilt) && (DNS.hero != null))
                    {
                        Rect faithbutton = new Rect(screenPos.x - 60, Screen.height - screenPos.y - Perc(8), 50, 50);
                        if (faithbutton.Contains(Event.current.mousePosition))
                        {
                            GUI.Box(new Rect(Event.current.mousePosition.x - Perc(25), Event.current.mousePosition.y - Perc(25), Perc(25), Perc(25)), "");
                            GUI.Label(new Rect(Event.current.mousePosition.x - Perc(23), Event.current.mousePosition.y - Perc(23), Perc(21), Perc(20)), L.G("Resurrect your minion"));
                            GUI.DrawTexture(new Rect(Event.current.mousePosition.x - Perc(23), Event.current.mousePosition.y - Perc(7), Perc(5), Perc(5)), DNS.faithicon);
                            GUI.Label(new Rect(Event.current.mousePosition.x - Perc(18), Event.current.mousePosition.y - Perc(6), Perc(22), Perc(5)), ": " + DNS.faith + "/" + DNS.revivefaith);
                        }
                    }
                    else
                    {
                        Rect faithbutton = new Rect(screenPos.x - 60, Screen.height - screenPos.y - Perc(8), 50, 50);
                        if (faithbutton.Contains(Event.current.mousePosition))
                        {
                            // Here the refusal box is the full Perc(25) square, unlike the
                            // Perc(18) box in the zoomed-in copy.
                            GUI.Box(new Rect(Event.current.mousePosition.x - Perc(25), Event.current.mousePosition.y - Perc(25), Perc(25), Perc(25)), "");
                            GUI.Label(new Rect(Event.current.mousePosition.x - Perc(23), Event.current.mousePosition.y - Perc(23), Perc(21), Perc(20)), L.G("You can't revive your minions without the Glove of Life"));
                        }
                    }
                    // Abandon hover area for the zoomed-out layout.
                    Rect deletebutton = new Rect(screenPos.x + 10, Screen.height - screenPos.y - Perc(8), 50, 50);
                    if (deletebutton.Contains(Event.current.mousePosition))
                    {
                        GUI.Box(new Rect(Event.current.mousePosition.x - Perc(25), Event.current.mousePosition.y - Perc(10), Perc(25), Perc(10)), "");
                        GUI.Label(new Rect(Event.current.mousePosition.x - Perc(23), Event.current.mousePosition.y - Perc(8), Perc(21), Perc(20)), L.G("Abandon the grave"));
                    }
                }
            }
            // Panel for the chosen minion, drawn on every pass while chosen is set. Most order
            // buttons end by clearing chosen, resetting the material to defaultone, setting
            // DNS.open4 and clearing DNS.aborchoose, which closes the panel.
            if (chosen)//основное окошко
            {
                GUI.skin = main;
                // Font size is floored from Perc(3.3f); a result of 23.76 gives 23. The style
                // belongs to the shared main skin, so the size persists for later uses of main.
                main.label.fontSize = Mathf.FloorToInt(Perc(3.3f));
                main.label.normal.textColor = Color.white;
                // The backdrop is Perc(140.12) wide and starts Perc(70.06) left of the screen
                // centre, so it is centred exactly. It fills the bottom Perc(40) of the screen.
                GUI.DrawTexture(new Rect(Screen.width / 2 - Perc(70.06f), Screen.height-Perc(40), Perc(140.12f), Perc(40)), minionmenu);
                // The portrait swaps to its illness variant while ill is set.
                if (!ill)
                {
                    GUI.DrawTexture(new Rect(Screen.width / 2 - Perc(34.5f), Screen.height - Perc(13), Perc(10), Perc(10)), portraitbig);
                }
                else
                {
                    GUI.DrawTexture(new Rect(Screen.width / 2 - Perc(34.5f), Screen.height - Perc(13), Perc(10), Perc(10)), portraitbigill);
                }
                // The health fill is (hp/maxhp)*Perc(29) wide and starts Perc(54.5) +
                // Perc(15)*hp/maxhp left of centre. At full health it spans centre-Perc(69.5) to
                // centre-Perc(40.5); at half health it spans centre-Perc(62) to centre-Perc(47.5).
                // Both ends move as hp drops.
                GUI.DrawTexture(new Rect(Screen.width / 2 - Perc(54.5f) - Perc(15) * hp / maxhp, Screen.height - Perc(16.5f), (hp/maxhp)*Perc(29), Perc(6.5f)), healthinvbar);
                // The second bar shows sleep/maxsleep with the moodbar texture, using the same
                // scheme shifted by Perc(0.3). Its hover area below, hungerstatus, labels it as
                // energy.
                GUI.DrawTexture(new Rect(Screen.width / 2 - Perc(54.8f) - Perc(15) * sleep / maxsleep, Screen.height - Perc(13.65f), (sleep/maxsleep)*Perc(29), Perc(6.5f)), moodbar);
                // Defence, hygiene and damage are printed as plain numbers after " : " at fixed
                // offsets from the centre.
                GUI.Label(new Rect(Screen.width / 2 - Perc(4.5f), Screen.height-Perc(13), Perc(20), Perc(4)), " : " + defence);
                GUI.Label(new Rect(Screen.width / 2 + Perc(8), Screen.height - Perc(13), Perc(20), Perc(4)), " : " + hygiene);
                GUI.Label(new Rect(Screen.width / 2 - Perc(16), Screen.height - Perc(13), Perc(20), Perc(4)), " : " + damage);
                main.label.normal.textColor = Color.white;
                // believer 1 and 0 each have an icon; any other value leaves the spot empty.
                if (believer == 1)
                {
                    GUI.DrawTexture(new Rect(Screen.width / 2 + Perc(23.5f), Screen.height - Perc(14), Perc(4.8f), Perc(4.8f)), believert);
                }
                else if (believer == 0)
                {
                    GUI.DrawTexture(new Rect(Screen.width / 2 + Perc(23.5f), Screen.height - Perc(14), Perc(4.8f), Perc(4.8f)), atheistt);
                }
                // Mood picks one of five faces, with thresholds checked top-down: 80 and up, 70 to
                // under 80, 30 to under 70, 20 to under 30, and below 20. Mood 75 shows goodmood;
                // mood exactly 20 shows badmood.
                if (mood>=80)
                {
                    GUI.DrawTexture(new Rect(Screen.width/2+ Perc(30), Screen.height - Perc(13.8f), Perc(4.6f), Perc(4.6f)), verygoodmood);
                }
                else if (mood>=70)
                {
                    GUI.DrawTexture(new Rect(Screen.width/2 + Perc(30), Screen.height - Perc(13.8f), Perc(4.6f), Perc(4.6f)), goodmood);
                }
                else if (mood >= 30)
                {
                    GUI.DrawTexture(new Rect(Screen.width / 2 + Perc(30), Screen.height - Perc(13.8f), Perc(4.6f), Perc(4.6f)), averagemood);
                }
                else if (mood >=20)
                {
                    GUI.DrawTexture(new Rect(Screen.width / 2 + Perc(30), Screen.height - Perc(13.8f), Perc(4.6f), Perc(4.6f)), badmood);
                }
                else
                {
                    GUI.DrawTexture(new Rect(Screen.width / 2 + Perc(30), Screen.height - Perc(13.8f), Perc(4.6f), Perc(4.6f)), verybadmood);
                }
                // Perk codes 1 to 12 each map to an icon, a name and a description stored in
                // percstr for the hover below. Gender 0 and gender 1 share codes 2 to 12; code 1
                // differs by gender.
                if (gender == 0)
                {
                    GUI.skin = inv;
                    // inv.label is a shared style. Alignment is set to UpperCenter for the perk
                    // name and put back to UpperLeft at the end of the block; otherwise every
                    // later inv label would stay centred.
                    inv.label.alignment = TextAnchor.UpperCenter;
                    if (perk == 1)
                    {
                        // percstr is a field, so the description persists between passes. For a
                        // perk outside 1..12 it keeps whatever text it held before.
                        percstr = L.G("Has faster reproduction cycle than others");
                        GUI.DrawTexture(new Rect(Screen.width / 2 + Perc(57.65f), Screen.height - Perc(12.925f), Perc(8.25f), Perc(8.25f)), perk1);
                        GUI.Label(new Rect(Screen.width / 2 + Perc(56.25f), Screen.height - Perc(3.5f), Perc(12), Perc(8.8f)), L.G("Fertile"));
                    }
                    if (perk == 2)
                    {
                        percstr = L.G("Has got more hp than others");
                        GUI.DrawTexture(new Rect(Screen.width / 2 + Perc(57.65f), Screen.height - Perc(12.925f), Perc(8.25f), Perc(8.25f)), perk2);
                        GUI.Label(new Rect(Screen.width / 2 + Perc(56.25f), Screen.height - Perc(3.5f), Perc(12), Perc(8.8f)), L.G("Tough"));
                    }
                    if (perk == 3)
                    {
                        percstr = L.G("Has got less hp than others");
                        GUI.DrawTexture(new Rect(Screen.width / 2 + Perc(57.65f), Screen.height - Perc(12.925f), Perc(8.25f), Perc(8.25f)), perk3);
                        GUI.Label(new Rect(Screen.width / 2 + Perc(56.25f), Screen.height - Perc(3.5f), Perc(12), Perc(8.8f)), L.G("Weak"));
                    }
                    if (perk == 4)
                    {
                        percstr = L.G("Has slower reproduction cycle than others");
                        GUI.DrawTexture(new Rect(Screen.width / 2 + Perc(57.65f), Screen.height - Perc(12.925f), Perc(8.25f), Perc(8.25f)), perk4);
                        GUI.Label(new Rect(Screen.width / 2 + Perc(56.25f), Screen.height - Perc(3.5f), Perc(12), Perc(8.8f)), L.G("Sterile"));
                    }
                    if (perk == 5)
                    {
                        percstr = L.G("Works faster than others");
                        GUI.DrawTexture(new Rect(Screen.width / 2 + Perc(57.65f), Screen.height - Perc(12.925f), Perc(8.25f), Perc(8.25f)), perk5);
                        GUI.Label(new Rect(Screen.width / 2 + Perc(56.25f), Screen.height - Perc(3.5f), Perc(12), Perc(8.8f)), L.G("Workaholic"));
                    }
                    if (perk == 6)
                    {
                        percstr = L.G("Works slower than others");
                        GUI.DrawTexture(new Rect(Screen.width / 2 + Perc(57.65f), Screen.height - Perc(12.925f), Perc(8.25f), Perc(8.25f)), perk6);
                        GUI.Label(new Rect(Screen.width / 2 + Perc(56.25f), Screen.height - Perc(3.5f), Perc(12), Perc(8.8f)), L.G("Lazy bones"));
                    }
                    if (perk == 7)
                    {
                        percstr = L.G("Produces more resources by working than others");
                        GUI.DrawTexture(new Rect(Screen.width / 2 + Perc(57.65f), Screen.height - Perc(12.925f), Perc(8.25f), Perc(8.25f)), perk7);
                        GUI.Label(new Rect(Screen.width / 2 + Perc(56.25f), Screen.height - Perc(3.5f), Perc(12), Perc(8.8f)), L.G("Greedy"));
                    }
                    if (perk == 8)
                    {
                        percstr = L.G("Takes less resources by working than others");
                        GUI.DrawTexture(new Rect(Screen.width / 2 + Perc(57.65f), Screen.height - Perc(12.925f), Perc(8.25f), Perc(8.25f)), perk8);
                        GUI.Label(new Rect(Screen.width / 2 + Perc(56.25f), Screen.height - Perc(3.5f), Perc(12), Perc(8.8f)), L.G("Wasteful"));
                    }
                    if (perk == 9)
                    {
                        percstr = L.G("Mood decreases slower");
                        GUI.DrawTexture(new Rect(Screen.width / 2 + Perc(57.65f), Screen.height - Perc(12.925f), Perc(8.25f), Perc(8.25f)), perk9);
                        GUI.Label(new Rect(Screen.width / 2 + Perc(56.25f), Screen.height - Perc(3.5f), Perc(12), Perc(8.8f)), L.G("Optimist"));
                    }
                    if (perk == 10)
                    {
                        percstr = L.G("Mood decreases faster");
                        GUI.DrawTexture(new Rect(Screen.width / 2 + Perc(57.65f), Screen.height - Perc(12.925f), Perc(8.25f), Perc(8.25f)), perk10);
                        GUI.Label(new Rect(Screen.width / 2 + Perc(56.25f), Screen.height - Perc(3.5f), Perc(12), Perc(8)), L.G("Pessimist"));
                    }
                    if (perk == 11)
                    {
                        percstr = L.G("Has got more damage");
                        GUI.DrawTexture(new Rect(Screen.width / 2 + Perc(57.65f), Screen.height - Perc(12.925f), Perc(8.25f), Perc(8.25f)), perk11);
                        GUI.Label(new Rect(Screen.width / 2 + Perc(56.25f), Screen.height - Perc(3.5f), Perc(12), Perc(8.8f)), L.G("Heavy hand"));
                    }
                    if (perk == 12)
                    {
                        percstr = L.G("Has got less damage");
                        GUI.DrawTexture(new Rect(Screen.width / 2 + Perc(57.65f), Screen.height - Perc(12.925f), Perc(8.25f), Perc(8.25f)), perk12);
                        GUI.Label(new Rect(Screen.width / 2 + Perc(56.25f), Screen.height - Perc(3.5f), Perc(12), Perc(8.8f)), L.G("Puny"));
                    }
                    inv.label.alignment = TextAnchor.UpperLeft;
                }
                // For gender 1, perk 1 draws the perk13 icon with its own name and text. Codes 2
                // to 12 repeat the gender 0 table.
                if (gender == 1)
                {
                    GUI.skin = inv;
                    inv.label.alignment = TextAnchor.UpperCenter;
                    if (perk == 1)
                    {
                        percstr = L.G("Never feels cold");
                        GUI.DrawTexture(new Rect(Screen.width / 2 + Perc(57.65f), Screen.height - Perc(12.925f), Perc(8.25f), Perc(8.25f)), perk13);
                        GUI.Label(new Rect(Screen.width / 2 + Perc(56.5f), Screen.height - Perc(3.5f), Perc(12), Perc(8.8f)), L.G("North son"));
                    }
                    if (perk == 2)
                    {
                        percstr = L.G("Has got more hp than others");
                        GUI.DrawTexture(new Rect(Screen.width / 2 + Perc(57.65f), Screen.height - Perc(12.925f), Perc(8.25f), Perc(8.25f)), perk2);
                        GUI.Label(new Rect(Screen.width / 2 + Perc(56.25f), Screen.height - Perc(3.5f), Perc(12), Perc(8.8f)), L.G("Tough"));
                    }
                    if (perk == 3)
                    {
                        percstr = L.G("Has got less hp than others");
                        GUI.DrawTexture(new Rect(Screen.width / 2 + Perc(57.65f), Screen.height - Perc(12.925f), Perc(8.25f), Perc(8.25f)), perk3);
                        GUI.Label(new Rect(Screen.width / 2 + Perc(56.25f), Screen.height - Perc(3.5f), Perc(12), Perc(8.8f)), L.G("Weak"));
                    }
                    if (perk == 4)
                    {
                        percstr = L.G("Has slower reproduction cycle than others");
                        GUI.DrawTexture(new Rect(Screen.width / 2 + Perc(57.65f), Screen.height - Perc(12.925f), Perc(8.25f), Perc(8.25f)), perk4);
                        GUI.Label(new Rect(Screen.width / 2 + Perc(56.25f), Screen.height - Perc(3.5f), Perc(12), Perc(8.8f)), L.G("Sterile"));
                    }
                    if (perk == 5)
                    {
                        percstr = L.G("Works faster than others");
                        GUI.DrawTexture(new Rect(Screen.width / 2 + Perc(57.65f), Screen.height - Perc(12.925f), Perc(8.25f), Perc(8.25f)), perk5);
                        GUI.Label(new Rect(Screen.width / 2 + Perc(56.25f), Screen.height - Perc(3.5f), Perc(12), Perc(8.8f)), L.G("Workaholic"));
                    }
                    if (perk == 6)
                    {
                        percstr = L.G("Works slower than others");
                        GUI.DrawTexture(new Rect(Screen.width / 2 + Perc(57.65f), Screen.height - Perc(12.925f), Perc(8.25f), Perc(8.25f)), perk6);
                        GUI.Label(new Rect(Screen.width / 2 + Perc(56.25f), Screen.height - Perc(3.5f), Perc(12), Perc(8.8f)), L.G("Lazy bones"));
                    }
                    if (perk == 7)
                    {
                        percstr = L.G("Produces more resources by working than others");
                        GUI.DrawTexture(new Rect(Screen.width / 2 + Perc(57.65f), Screen.height - Perc(12.925f), Perc(8.25f), Perc(8.25f)), perk7);
                        GUI.Label(new Rect(Screen.width / 2 + Perc(56.25f), Screen.height - Perc(3.5f), Perc(12), Perc(8.8f)), L.G("Greedy"));
                    }
                    if (perk == 8)
                    {
                        percstr = L.G("Takes less resources by working than others");
                        GUI.DrawTexture(new Rect(Screen.width / 2 + Perc(57.65f), Screen.height - Perc(12.925f), Perc(8.25f), Perc(8.25f)), perk8);
                        GUI.Label(new Rect(Screen.width / 2 + Perc(56.25f), Screen.height - Perc(3.5f), Perc(12), Perc(8.8f)), L.G("Wasteful"));
                    }
                    if (perk == 9)
                    {
                        percstr = L.G("Mood decreases slower");
                        GUI.DrawTexture(new Rect(Screen.width / 2 + Perc(57.65f), Screen.height - Perc(12.925f), Perc(8.25f), Perc(8.25f)), perk9);
                        GUI.Label(new Rect(Screen.width / 2 + Perc(56.25f), Screen.height - Perc(3.5f), Perc(12), Perc(8.8f)), L.G("Optimist"));
                    }
                    if (perk == 10)
                    {
                        percstr = L.G("Mood decreases faster");
                        GUI.DrawTexture(new Rect(Screen.width / 2 + Perc(57.65f), Screen.height - Perc(12.925f), Perc(8.25f), Perc(8.25f)), perk10);
                        GUI.Label(new Rect(Screen.width / 2 + Perc(56.25f), Screen.height - Perc(3.5f), Perc(12), Perc(8)), L.G("Pessimist"));
                    }
                    if (perk == 11)
                    {
                        percstr = L.G("Has got more damage");
                        GUI.DrawTexture(new Rect(Screen.width / 2 + Perc(57.65f), Screen.height - Perc(12.925f), Perc(8.25f), Perc(8.25f)), perk11);
                        GUI.Label(new Rect(Screen.width / 2 + Perc(56.25f), Screen.height - Perc(3.5f), Perc(12), Perc(8.8f)), L.G("Heavy hand"));
                    }
                    if (perk == 12)
                    {
                        percstr = L.G("Has got less damage");
                        GUI.DrawTexture(new Rect(Screen.width / 2 + Perc(57.65f), Screen.height - Perc(12.925f), Perc(8.25f), Perc(8.25f)), perk12);
                        GUI.Label(new Rect(Screen.width / 2 + Perc(56.25f), Screen.height - Perc(3.5f), Perc(12), Perc(8.8f)), L.G("Puny"));
                    }
                    inv.label.alignment = TextAnchor.UpperLeft;
                }
                // Back to main for the profession block; label alignment is centred for the name
                // and reset afterwards.
                GUI.skin = main;
                main.label.alignment = TextAnchor.UpperCenter;
                // Exactly one profession is drawn from the five work counters. Each branch needs
                // its counter to be the largest, with ties broken in the order stone, tree, pig,
                // bush, dig. For example, treecount 4, stonecount 4, pigcount 2 shows Miner, and
                // all zero also shows Miner.
                if ((treecount>=pigcount) && (treecount>stonecount) && (treecount>=bushcount) && (treecount>=digcount))
                {
                    GUI.DrawTexture(new Rect(Screen.width / 2 + Perc(43), Screen.height - Perc(12.925f), Perc(8.25f), Perc(8.25f)), prof1);
                    GUI.Label(new Rect(Screen.width / 2 + Perc(41.25f), Screen.height - Perc(3.5f), Perc(12), Perc(8.8f)), L.G("Logger"));
                    // The hover rect is a little larger and higher than the icon (Perc(8.5) from
                    // Perc(13.2), against Perc(8.25) from Perc(12.925)), so the icon's border also
                    // counts as a hit.
                    Rect profic = new Rect(Screen.width / 2 + Perc(43), Screen.height - Perc(13.2f), Perc(8.5f), Perc(8.5f));
                    // The profession tooltip is suppressed while invent is 1, the helmet picker.
                    if (profic.Contains(Event.current.mousePosition)&&(invent!=1))
                    {
                        // Switching to inv here also applies to the profession checks and tooltips
                        // that follow in this pass, until the skin is set again.
                        GUI.skin = inv;
                        GUI.Box(new Rect(Event.current.mousePosition.x, Event.current.mousePosition.y - Perc(12), Perc(20), Perc(12)), "");
                        GUI.Label(new Rect(Event.current.mousePosition.x + Perc(2), Event.current.mousePosition.y - Perc(10), Perc(17), Perc(20)), L.G("Has great experience in chopping wood"));
                    }
                }
                // stonecount wins every tie because all four of its comparisons are >=.
                if ((stonecount >= pigcount) && (stonecount >= treecount) && (stonecount >= bushcount) && (stonecount >= digcount))
                {
                    GUI.DrawTexture(new Rect(Screen.width / 2 + Perc(43), Screen.height - Perc(12.925f), Perc(8.25f), Perc(8.25f)), prof2);
                    GUI.Label(new Rect(Screen.width / 2 + Perc(41.25f), Screen.height - Perc(3.5f), Perc(12), Perc(8.8f)), L.G("Miner"));
                    Rect profic = new Rect(Screen.width / 2 + Perc(43), Screen.height - Perc(13.2f), Perc(8.5f), Perc(8.5f));
                    if (profic.Contains(Event.current.mousePosition)&&(invent!=1))
                    {
                        GUI.skin = inv;
                        GUI.Box(new Rect(Event.current.mousePosition.x, Event.current.mousePosition.y - Perc(12), Perc(20), Perc(12)), "");
                        GUI.Label(new Rect(Event.current.mousePosition.x + Perc(2), Event.current.mousePosition.y - Perc(10), Perc(17), Perc(20)), L.G("Has great experience in picking stone"));
                    }
                }
                // pigcount must strictly exceed stone and tree but may tie bush and dig.
                if ((pigcount > stonecount) && (pigcount > treecount) && (pigcount >= bushcount) && (pigcount >= digcount))
                {
                    GUI.DrawTexture(new Rect(Screen.width / 2 + Perc(43), Screen.height - Perc(12.925f), Perc(8.25f), Perc(8.25f)), prof3);
                    GUI.Label(new Rect(Screen.width / 2 + Perc(41.25f), Screen.height - Perc(3.5f), Perc(12), Perc(8.8f)), L.G("Hunter"));
                    Rect profic = new Rect(Screen.width / 2 + Perc(43), Screen.height - Perc(13.2f), Perc(8.5f), Perc(8.5f));
                    if (profic.Contains(Event.current.mousePosition)&&(invent!=1))
                    {
                        GUI.skin = inv;
                        GUI.Box(new Rect(Event.current.mousePosition.x, Event.current.mousePosition.y - Perc(12), Perc(20), Perc(12)), "");
                        GUI.Label(new Rect(Event.current.mousePosition.x + Perc(2), Event.current.mousePosition.y - Perc(10), Perc(17), Perc(20)), L.G("Has great experience in hunting"));
                    }
                }
                // bushcount must strictly exceed stone, tree and pig and may tie only dig.
                if ((bushcount > stonecount) && (bushcount > treecount) && (bushcount > pigcount) && (bushcount >= digcount))
                {
                    GUI.DrawTexture(new Rect(Screen.width / 2 + Perc(43), Screen.height - Perc(12.925f), Perc(8.25f), Perc(8.25f)), prof4);
                    GUI.Label(new Rect(Screen.width / 2 + Perc(41.25f), Screen.height - Perc(3.5f), Perc(12), Perc(8.8f)), L.G("Gatherer"));
                    Rect profic = new Rect(Screen.width / 2 + Perc(43), Screen.height - Perc(13.2f), Perc(8.5f), Perc(8.5f));
                    if (profic.Contains(Event.current.mousePosition)&&(invent!=1))
                    {
                        GUI.skin = inv;
                        GUI.Box(new Rect(Event.current.mousePosition.x, Event.current.mousePosition.y - Perc(12), Perc(20), Perc(12)), "");
                        GUI.Label(new Rect(Event.current.mousePosition.x + Perc(2), Event.current.mousePosition.y - Perc(10), Perc(17), Perc(20)), L.G("Has great experience in gathering"));
                    }
                }
                // digcount wins only when it is strictly the largest of all five.
                if ((digcount > stonecount) && (digcount > treecount) && (digcount > bushcount) && (digcount > pigcount))
                {
                    GUI.DrawTexture(new Rect(Screen.width / 2 + Perc(43), Screen.height - Perc(12.925f), Perc(8.25f), Perc(8.25f)), prof5);
                    GUI.Label(new Rect(Screen.width / 2 + Perc(41.25f), Screen.height - Perc(3.5f), Perc(12), Perc(8.8f)), L.G("Farmer"));
                    Rect profic = new Rect(Screen.width / 2 + Perc(43), Screen.height - Perc(13.2f), Perc(8.5f), Perc(8.5f));
                    if (profic.Contains(Event.current.mousePosition)&&(invent!=1))
                    {
                        GUI.skin = inv;
                        GUI.Box(new Rect(Event.current.mousePosition.x, Event.current.mousePosition.y - Perc(12), Perc(25), Perc(12)), "");
                        GUI.Label(new Rect(Event.current.mousePosition.x + Perc(2), Event.current.mousePosition.y - Perc(10), Perc(22), Perc(20)), L.G("Has great experience in harvesting crops"));
                    }
                }


                main.label.alignment = TextAnchor.UpperLeft;

                // Hovering the perk area shows percstr, the description set by the perk blocks
                // earlier in this same pass.
                Rect perctextrect = new Rect(Screen.width / 2 + Perc(55.75f), Screen.height-Perc(13.6f), Perc(10), Perc(8.8f));
                if (perctextrect.Contains(Event.current.mousePosition))
                {
                    GUI.skin = inv;
                    GUI.Box(new Rect(Event.current.mousePosition.x - Perc(30), Event.current.mousePosition.y - Perc(10), Perc(30), Perc(8)), "");
                    GUI.Label(new Rect(Event.current.mousePosition.x - Perc(28), Event.current.mousePosition.y - Perc(9), Perc(28), Perc(20)), percstr );
                }

                // Outside the dungeon, every pass while chosen forces the DNS build, choose and
                // relations menus shut and sets mousestop and aborchoose. It also moves the DNS
                // transform to the minion's x, keeping its y and a z of -10.
                if (!dungeon)
                {
                    DNS.buildmenu = false;
                    DNS.choosemenu = false;
                    DNS.mousestop = true;
                    DNS.aborchoose = true;
                    DNS.transform.position = new Vector3(transform.position.x, DNS.transform.position.y, -10);
                    DNS.relmenu = false;
                    // Depth -2 puts the chosen minion's GUI above the others, which use 1.
                    GUI.depth = -2;
                }
                // The hover strips are narrower than the bar textures. hungerstatus (Perc(29) by
                // Perc(2.5), from Perc(11) above the bottom) lies inside the sleep bar drawn from
                // Perc(13.65). healthbarrect, from Perc(14), lies inside the health bar drawn from
                // Perc(16.5).
                Rect hungerstatus = new Rect(Screen.width / 2 - Perc(68), Screen.height-Perc(11), Perc(29), Perc(2.5f));
                if (hungerstatus.Contains(Event.current.mousePosition))
                {
                    GUI.skin = inv;
                    GUI.Box(new Rect(Event.current.mousePosition.x, Event.current.mousePosition.y - Perc(17), Perc(25), Perc(16)), "");
                    GUI.Label(new Rect(Event.current.mousePosition.x+Perc(2), Event.current.mousePosition.y - Perc(15), Perc(22), Perc(20)), L.G( "This is your minion's energy. When it drops to 0, he will go to sleep"));
                }
                // Same rect as the mood face, so hovering the face shows the mood text.
                Rect moodbarrect = new Rect(Screen.width/2 + Perc(30), Screen.height - Perc(13.8f), Perc(4.6f), Perc(4.6f));
                if (moodbarrect.Contains(Event.current.mousePosition))
                {
                    GUI.skin = inv;
                    GUI.Box(new Rect(Event.current.mousePosition.x, Event.current.mousePosition.y - Perc(20), Perc(28), Perc(19)), "");
                    GUI.Label(new Rect(Event.current.mousePosition.x + Perc(2), Event.current.mousePosition.y - Perc(18), Perc(25), Perc(26)), L.G( "This is your minion's mood. It affects working and moving speed. Mood can be increased with beer, rations and hygiene"));
                }
                Rect healthbarrect = new Rect(Screen.width / 2 - Perc(68), Screen.height - Perc(14), Perc(29), Perc(2.5f));
                if (healthbarrect.Contains(Event.current.mousePosition))
                {
                    GUI.skin = inv;
                    GUI.Box(new Rect(Event.current.mousePosition.x - Perc(25), Event.current.mousePosition.y - Perc(17), Perc(25), Perc(16)), "");
                    GUI.Label(new Rect(Event.current.mousePosition.x - Perc(23), Event.current.mousePosition.y - Perc(15), Perc(22), Perc(20)), L.G( "This is your minion's health. Increase it by casting healing hand"));
                } 
                // Hover areas for the readouts sit just left of each " : value" label: defence
                // from centre-Perc(10), damage from centre-Perc(23) and hygiene from
                // centre+Perc(2).
                Rect defencemeter = new Rect(Screen.width / 2 - Perc(10), Screen.height - Perc(13), Perc(10), Perc(4));
                if (defencemeter.Contains(Event.current.mousePosition))
                {
                    GUI.skin = inv;
                    GUI.Box(new Rect(Event.current.mousePosition.x - Perc(25), Event.current.mousePosition.y - Perc(16), Perc(25), Perc(15)), "");
                    GUI.Label(new Rect(Event.current.mousePosition.x - Perc(23), Event.current.mousePosition.y - Perc(14), Perc(22), Perc(15)), L.G( "This is your minion's defence. It decreases all damage taken"));
                }
                Rect damageround = new Rect(Screen.width / 2 - Perc(23), Screen.height - Perc(13), Perc(11), Perc(4));
                if (damageround.Contains(Event.current.mousePosition))
                {
                    GUI.skin = inv;
                    GUI.Box(new Rect(Event.current.mousePosition.x - Perc(25), Event.current.mousePosition.y - Perc(13), Perc(25), Perc(12)), "");
                    GUI.Label(new Rect(Event.current.mousePosition.x - Perc(23), Event.current.mousePosition.y - Perc(11), Perc(22), Perc(20)), L.G( "This is your minion's damage"));
                }
                Rect hygieametr = new Rect(Screen.width / 2 + Perc(2), Screen.height - Perc(13), Perc(11), Perc(4));
                if (hygieametr.Contains(Event.current.mousePosition))
                {
                    GUI.skin = inv;
                    GUI.Box(new Rect(Event.current.mousePosition.x - Perc(25), Event.current.mousePosition.y - Perc(26), Perc(25), Perc(25)), "");
                    GUI.Label(new Rect(Event.current.mousePosition.x - Perc(23), Event.current.mousePosition.y - Perc(24), Perc(22), Perc(25)), L.G( "This is your minion's hygiene. When it drops to 50, he goes to the bath, if it exists. Low hygiene increases chance to get sick"));
                }
                // The believer hover text follows believer: 1 shows one text and any other value
                // shows the other, while the icon above is drawn only for 0 and 1.
                Rect believrect = new Rect(Screen.width / 2 + Perc(23.5f), Screen.height - Perc(14), Perc(4.8f), Perc(4.8f));
                if (believrect.Contains(Event.current.mousePosition))
                {
                    if (believer==1)
                    {
                        GUI.skin = inv;
                        GUI.Box(new Rect(Event.current.mousePosition.x - Perc(27), Event.current.mousePosition.y - Perc(15), Perc(27), Perc(14)), "");
                        GUI.Label(new Rect(Event.current.mousePosition.x - Perc(25), Event.current.mousePosition.y - Perc(13), Perc(23), Perc(20)), L.G( "This minion believes in God. He will bring you faith points every day"));
                    }
                    else
                    {
                        GUI.skin = inv;
                        GUI.Box(new Rect(Event.current.mousePosition.x - Perc(27), Event.current.mousePosition.y - Perc(15), Perc(27), Perc(14)), "");
                        GUI.Label(new Rect(Event.current.mousePosition.x - Perc(25), Event.current.mousePosition.y - Perc(13), Perc(24), Perc(20)), L.G( "This minion doesn't believe. Cast a spell nearby to make him believe"));
                    }
                }
                // Equipment slots and orders appear only outside the dungeon and while alive.
                // Slots sit at centre minus Perc 69.5 (helmet), 61.5 (armour), 53.5 (weapon) and
                // 45.5 (ring). Orders sit at minus 21.2, 12.95 and 4.7 and plus 3.6, 11.95, 20.2
                // and 28.45. Each is Perc(8) square at Screen.height - Perc(8.5), and pickers
                // stack their choices upward in Perc(8) steps.
                if ((!dungeon)&&(!death))
                {

                    //Рюкзачок

                    //шлем

                    if ((helmint == 0) && (GUI.Button(new Rect(Screen.width / 2 - Perc(69.5f), Screen.height - Perc(8.5f), Perc(8), Perc(8)), helmslot)))
                    {
                        // invent records which picker is open: 0 none, 1 helmet, 2 weapon, 3
                        // armour, 5 ring. A slot click opens its own picker only when none is
                        // open. With any picker open, any slot click closes it; for example,
                        // invent 2 plus a helmet-slot click gives 0.
                        if (invent == 0)
                        {
                            invent = 1;
                        }
                        else
                        {
                            invent = 0;
                        }
                    }
                    // helmint is tested first in the &&, so only the slot for the current helmet
                    // is drawn. Codes without a slot branch here (2, 4, 5, 6, 7, 8) show no helmet
                    // slot button.
                    if ((helmint == 1) && (GUI.Button(new Rect(Screen.width / 2 - Perc(69.5f), Screen.height - Perc(8.5f), Perc(8), Perc(8)), warmhat)))
                    {
                        if (invent == 0)
                        {
                            invent = 1;
                        }
                        else
                        {
                            invent = 0;
                        }
                    }
                    // helmint 3 shows the leather helmet graphic on the same slot and toggles the
                    // same picker.
                    if ((helmint == 3) && (GUI.Button(new Rect(Screen.width / 2 - Perc(69.5f), Screen.height - Perc(8.5f), Perc(8), Perc(8)), leatherhelmet)))
                    {
                        if (invent == 0)
                        {
                            invent = 1;
                        }
                        else
                        {
                            invent = 0;
                        }
                    }

                    //меч
                    if ((weapon == 0) && (GUI.Button(new Rect(Screen.width / 2 - Perc(53.5f), Screen.height - Perc(8.5f), Perc(8), Perc(8)), swordslot)))
                    {
                        // weapon 0 (empty), 2 (sword), 1 (bat) and 3 (bow) each draw their own
                        // graphic on the one weapon slot, and all toggle picker 2.
                        if (invent == 0)
                        {
                            invent = 2;
                        }
                        else
                        {
                            invent = 0;
                        }
                    }
                    if ((weapon == 2) && (GUI.Button(new Rect(Screen.width / 2 - Perc(53.5f), Screen.height - Perc(8.5f), Perc(8), Perc(8)), sword)))
                    {
                        if (invent == 0)
                        {
                            invent = 2;
                        }
                        else
                        {
                            invent = 0;
                        }
                    }
                    // The bat slot draws even while DNS.tutor is 3, but the click is ignored there
                    // unless stargui is exactly 8.
                    if ((weapon == 1) && (GUI.Button(new Rect(Screen.width / 2 - Perc(53.5f), Screen.height - Perc(8.5f), Perc(8), Perc(8)), bet)))
                    {
                        if ((DNS.tutor != 3) || ((DNS.tutor == 3) && (DNS.stargui == 8)))
                        {
                            if (invent == 0)
                            {
                                invent = 2;
                            }
                            else
                            {
                                invent = 0;
                            }
                        }
                    }
                    if ((weapon == 3)&&(GUI.Button(new Rect(Screen.width / 2 - Perc(53.5f), Screen.height - Perc(8.5f), Perc(8), Perc(8)), bow)))
                    {
                        if (invent == 0)
                        {
                            invent = 2;
                        }
                        else
                        {
                            invent = 0;
                        }
                    }

                    //одежда
                    if (clothint == 0)
                    {
                        // The empty armour slot is gated the same way and opens only at stargui 9
                        // when DNS.tutor is 3. Other clothint values use their own graphics
                        // without this gate.
                        if (GUI.Button(new Rect(Screen.width / 2 - Perc(61.5f), Screen.height - Perc(8.5f), Perc(8), Perc(8)), armorslot))
                        {
                            if ((DNS.tutor != 3) || ((DNS.tutor == 3) && (DNS.stargui == 9)))
                            {
                                if (invent == 0)
                                {
                                    invent = 3;
                                }
                                else
                                {
                                    invent = 0;
                                }
                            }
                        }
                        // The autotexture overlay is drawn after the button so it sits on top and
                        // marks the slot at that step.
                        if ((DNS.tutor == 3)&&(DNS.stargui == 9))
                        {
                            GUI.DrawTexture(new Rect(Screen.width / 2 - Perc(61.5f), Screen.height - Perc(8.5f), Perc(8), Perc(8)), autotexture);
                        }
                    }
                    if ((clothint == 1) && (GUI.Button(new Rect(Screen.width / 2 - Perc(61.5f), Screen.height - Perc(8.5f), Perc(8), Perc(8)), warmsuit)))
                    {
                        if (invent == 0)
                        {
                            invent = 3;
                        }
                        else
                        {
                            invent = 0;
                        }
                    }
                    // clothint 2, 3 and 4 have no armour slot button of their own here.
                    if ((clothint == 5) && (GUI.Button(new Rect(Screen.width / 2 - Perc(61.5f), Screen.height - Perc(8.5f), Perc(8), Perc(8)), leatherarmor)))
                    {
                        if (invent == 0)
                        {
                            invent = 3;
                        }
                        else
                        {
                            invent = 0;
                        }
                    }

                    //кольцо
                    if ((ring == 0) && (GUI.Button(new Rect(Screen.width / 2 - Perc(45.5f), Screen.height - Perc(8.5f), Perc(8), Perc(8)), ringslot)))
                    {
                        // Ring values 0 to 4 each draw the slot with their own graphic, and every
                        // one toggles picker 5.
                        if (invent == 0)
                        {
                            invent = 5;
                        }
                        else
                        {
                            invent = 0;
                        }
                    }
                    if ((ring == 1) && (GUI.Button(new Rect(Screen.width / 2 - Perc(45.5f), Screen.height - Perc(8.5f), Perc(8), Perc(8)), ringr)))
                    {
                        if (invent == 0)
                        {
                            invent = 5;
                        }
                        else
                        {
                            invent = 0;
                        }
                    }
                    if ((ring == 2) && (GUI.Button(new Rect(Screen.width / 2 - Perc(45.5f), Screen.height - Perc(8.5f), Perc(8), Perc(8)), rings)))
                    {
                        if (invent == 0)
                        {
                            invent = 5;
                        }
                        else
                        {
                            invent = 0;
                        }
                    }
                    if ((ring == 3) && (GUI.Button(new Rect(Screen.width / 2 - Perc(45.5f), Screen.height - Perc(8.5f), Perc(8), Perc(8)), ringm)))
                    {
                        if (invent == 0)
                        {
                            invent = 5;
                        }
                        else
                        {
                            invent = 0;
                        }
                    }
                    if ((ring == 4) && (GUI.Button(new Rect(Screen.width / 2 - Perc(45.5f), Screen.height - Perc(8.5f), Perc(8), Perc(8)), ringt)))
                    {
                        if (invent == 0)
                        {
                            invent = 5;
                        }
                        else
                        {
                            invent = 0;
                        }
                    }
                    // Helmet picker. The slot is drawn again; an empty-caption remove button sits
                    // one step up at Perc(16.5); then come the winter hat at Perc(24.5) and the
                    // leather helmet at Perc(32.5), each with a hover description.
                    if (invent == 1)//рюкзачок дополнение: шлемы
                    {
                        // The repeated slot buttons close the picker without changing gear.
                        if ((helmint == 0) && (GUI.Button(new Rect(Screen.width / 2 - Perc(69.5f), Screen.height - Perc(8.5f), Perc(8), Perc(8)), helmslot)))
                        {
                            invent = 0;
                        }
                        if ((helmint == 1) && (GUI.Button(new Rect(Screen.width / 2 - Perc(69.5f), Screen.height - Perc(8.5f), Perc(8), Perc(8)), warmhat)))
                        {
                            invent = 0;
                        }
                        if ((helmint == 3) && (GUI.Button(new Rect(Screen.width / 2 - Perc(69.5f), Screen.height - Perc(8.5f), Perc(8), Perc(8)), leatherhelmet)))
                        {
                            invent = 0;
                        }
                        if (GUI.Button(new Rect(Screen.width / 2 - Perc(69.5f), Screen.height - Perc(16.5f), Perc(8), Perc(8)), ""))//подтверждение
                        {
                            // Remove refunds helmint 1 (winterhat back, warm -6) and helmint 3
                            // (leatherhelmet back, defence -5), then sets helmint to 0.
                            if (helmint == 1)
                            {
                                DNS.winterhat += 1;
                                warm -= 6;
                            }
                            if (helmint == 3)
                            {
                                DNS.leatherhelmet += 1;
                                defence -= 5;
                            }
                            helmint = 0;
                            invent = 0;
                        }

                        //доступные зимние шапки
                        if (DNS.winterhat >= 1)
                        {
                            // Equipping the winter hat first returns the current helmet to its DNS
                            // stock and takes back its bonus. Code 1 gives back warm 6; codes 4
                            // and 7 defence 10 (7 also damage 5); 2 defence 7; 6 and 8 defence 5;
                            // 5 defence 15; 3 defence 5. Then one hat leaves stock.
                            if (GUI.Button(new Rect(Screen.width / 2 - Perc(69.5f), Screen.height - Perc(24.5f), Perc(8), Perc(8)), warmhat))
                            {
                                if (helmint == 1)
                                {
                                    DNS.winterhat += 1;
                                    warm -= 6;
                                }
                                if (helmint == 4)
                                {
                                    DNS.helmet += 1;
                                    defence -= 10;
                                }
                                if (helmint == 2)
                                {
                                    DNS.copperhelmet += 1;
                                    defence -= 7;
                                }
                                // Code 6 also clears mask and code 8 clears vampirizm, along with
                                // their defence.
                                if (helmint == 6)
                                {
                                    DNS.tropichelmet += 1;
                                    mask = false;
                                    defence -= 5;
                                }
                                if (helmint == 8)
                                {
                                    DNS.skeletonhelmet += 1;
                                    vampirizm = false;
                                    defence -= 5;
                                }
                                if (helmint == 7)
                                {
                                    DNS.nordhelmet += 1;
                                    defence -= 10;
                                    damage -= 5;
                                }
                                if (helmint == 5)
                                {
                                    DNS.dwarfhelmet += 1;
                                    defence -= 15;
                                }
                                if (helmint == 3)
                                {
                                    DNS.leatherhelmet += 1;
                                    defence -= 5;
                                }
                                // Example: wearing code 3 with defence 25, a click returns one
                                // leatherhelmet and drops defence to 20, takes one winterhat, sets
                                // hat to 1 and adds 6 warm. Clicking while already wearing the hat
                                // refunds it and takes it again, leaving stock and warm unchanged.
                                helmint = 1;
                                DNS.winterhat--;
                                hat = 1;
                                warm += 6;
                                invent = 0;
                            }
                        }
                        else
                        {
                            // With no stock the choice draws the locked graphic; its return value
                            // is ignored, so a click does nothing.
                            GUI.Button(new Rect(Screen.width / 2 - Perc(69.5f), Screen.height - Perc(24.5f), Perc(8), Perc(8)), locked);
                        }

                        //доступные кожаные шлемы
                        if (DNS.leatherhelmet >= 1)
                        {
                            // Leather helmet: the same refund table runs first, then helmint
                            // becomes 3, one helmet leaves stock and defence rises by 5. hat is
                            // not touched here.
                            if (GUI.Button(new Rect(Screen.width / 2 - Perc(69.5f), Screen.height - Perc(32.5f), Perc(8), Perc(8)), leatherhelmet))
                            {
                                if (helmint == 1)
                                {
                                    DNS.winterhat += 1;
                                    warm -= 6;
                                }
                                if (helmint == 4)
                                {
                                    DNS.helmet += 1;
                                    defence -= 10;
                                }
                                if (helmint == 2)
                                {
                                    DNS.copperhelmet += 1;
                                    defence -= 7;
                                }
                                if (helmint == 6)
                                {
                                    DNS.tropichelmet += 1;
                                    mask = false;
                                    defence -= 5;
                                }
                                if (helmint == 8)
                                {
                                    DNS.skeletonhelmet += 1;
                                    vampirizm = false;
                                    defence -= 5;
                                }
                                if (helmint == 7)
                                {
                                    DNS.nordhelmet += 1;
                                    defence -= 10;
                                    damage -= 5;
                                }
                                if (helmint == 5)
                                {
                                    DNS.dwarfhelmet += 1;
                                    defence -= 15;
                                }
                                if (helmint == 3)
                                {
                                    DNS.leatherhelmet += 1;
                                    defence -= 5;
                                }
                                // Example: from code 7 with defence 30 and damage 25, nordhelmet
                                // goes up by 1, defence drops to 20 and damage to 20, and the
                                // leather helmet then brings defence to 25.
                                helmint = 3;
                                DNS.leatherhelmet -= 1;
                                defence += 5;
                                invent = 0;
                            }
                        }
                        else
                        {
                            GUI.Button(new Rect(Screen.width / 2 - Perc(69.5f), Screen.height - Perc(32.5f), Perc(8), Perc(8)), locked);
                        }
                        // The hover descriptions print literal numbers, "0" for the hat and "5"
                        // for the leather helmet. They are not read from the stat changes above,
                        // so both must be edited together.
                        Rect warmhatdesc = new Rect(Screen.width / 2 - Perc(69.5f), Screen.height - Perc(24.5f), Perc(8), Perc(8));
                        if (warmhatdesc.Contains(Event.current.mousePosition))
                        {
                            GUI.Box(new Rect(Event.current.mousePosition.x, Event.current.mousePosition.y - Perc(20), Perc(28), Perc(20)), "");
                            GUI.Label(new Rect(Event.current.mousePosition.x + Perc(2.5f), Event.current.mousePosition.y - Perc(18), Perc(24), Perc(20)), L.G("Warm hat protects your minions from freezing to death"));
                            GUI.DrawTexture(new Rect(Event.current.mousePosition.x + Perc(2), Event.current.mousePosition.y - Perc(07), Perc(5), Perc(5)), deft);
                            GUI.Label(new Rect(Event.current.mousePosition.x + Perc(8), Event.current.mousePosition.y - Perc(6.5f), Perc(10), Perc(6)), "0");
                        }
                        Rect lethaldesc = new Rect(Screen.width / 2 - Perc(69.5f), Screen.height - Perc(32.5f), Perc(8), Perc(8));
                        if (lethaldesc.Contains(Event.current.mousePosition))
                        {
                            GUI.Box(new Rect(Event.current.mousePosition.x, Event.current.mousePosition.y - Perc(20), Perc(28), Perc(20)), "");
                            GUI.Label(new Rect(Event.current.mousePosition.x + Perc(2.5f), Event.current.mousePosition.y - Perc(18), Perc(24), Perc(20)), L.G("Leather helmet is a necessary part of a daily outfit for hunters or those in the militia"));
                            GUI.DrawTexture(new Rect(Event.current.mousePosition.x + Perc(2), Event.current.mousePosition.y - Perc(07), Perc(5), Perc(5)), deft);
                            GUI.Label(new Rect(Event.current.mousePosition.x + Perc(8), Event.current.mousePosition.y - Perc(6.5f), Perc(10), Perc(6)), "5");
                        }
                    }
                    // Weapon picker: the slot is repeated, remove sits at Perc(16.5), the bat at
                    // 24.5, the bow at 32.5, the sword at 40.5 and the healing wand at 48.5.
                    if (invent == 2)//меч - дополнение: оружие
                    {
                        // Clicking the repeated slot closes the picker and also sets wand to 0.
                        if ((weapon == 0) && (GUI.Button(new Rect(Screen.width / 2 - Perc(53.5f), Screen.height - Perc(8.5f), Perc(8), Perc(8)), swordslot)))
                        {
                            invent = 0;
                            wand = 0;
                        }
                        if ((weapon == 2) && (GUI.Button(new Rect(Screen.width / 2 - Perc(53.5f), Screen.height - Perc(8.5f), Perc(8), Perc(8)), sword)))
                        {
                            invent = 0;
                            wand = 0;
                        }
                        if ((weapon == 1) && (GUI.Button(new Rect(Screen.width / 2 - Perc(53.5f), Screen.height - Perc(8.5f), Perc(8), Perc(8)), bet)))
                        {
                            invent = 0;
                            wand = 0;
                        }
                        if ((weapon == 3) && (GUI.Button(new Rect(Screen.width / 2 - Perc(53.5f), Screen.height - Perc(8.5f), Perc(8), Perc(8)), bow)))
                        {
                            invent = 0;
                            wand = 0;
                        }
                        //присваеваем нулл
                        if (GUI.Button(new Rect(Screen.width / 2 - Perc(53.5f), Screen.height - Perc(16.5f), Perc(8), Perc(8)), ""))//подтверждение
                        {
                            // Remove returns the held item to stock and takes back its damage:
                            // wand 3 goes to malachetewand, the sword takes back 20, the bat 10
                            // and the bow 10. Then weapon and wand become 0.
                            if (wand == 3)
                            {
                                DNS.malachetewand += 1;
                            }
                            if (weapon == 2)
                            {
                                DNS.swords += 1;
                                damage -= 20;
                            }
                            if (weapon == 1)
                            {
                                DNS.betcount += 1;
                                damage -= 10;
                            }
                            if (weapon == 3)
                            {
                                DNS.bows += 1;
                                damage -= 10;
                            }
                            //иконка «нету»
                            weapon = 0;
                            wand = 0;
                            invent = 0;
                        }
                        // The sword choice exists only with DNS.swords at least 1; otherwise a
                        // locked button takes its place.
                        if (DNS.swords >= 1)
                        {
                            // Switching to the sword first refunds a wand, bat or bow, then equips
                            // it. Example: a bat with damage 15 drops to damage 5 after the
                            // refund, then rises to 25 with the sword's +20. attackrange becomes
                            // 0.5 and one sword leaves stock.
                            if (GUI.Button(new Rect(Screen.width / 2 - Perc(53.5f), Screen.height - Perc(40.5f), Perc(8), Perc(8)), sword))
                            {
                                if (wand == 3)
                                {
                                    DNS.malachetewand += 1;
                                }
                                if (weapon == 1)
                                {
                                    DNS.betcount += 1;
                                    damage -= 10;
                                }
                                if (weapon == 3)
                                {
                                    DNS.bows += 1;
                                    damage -= 10;
                                }
                                // The weapon != 2 test stops a second sword from being taken from
                                // stock when the sword is already held.
                                if (weapon != 2)
                                {
                                    weapon = 2;
                                    attackrange = 0.5f;
                                    damage += 20;
                                    DNS.swords -= 1;
                                }
                                wand = 0;
                                invent = 0;
                            }
                        }
                        else
                        {
                            GUI.Button(new Rect(Screen.width / 2 - Perc(53.5f), Screen.height - Perc(40.5f), Perc(8), Perc(8)), locked);
                        }
                        // The bat choice follows the same pattern as the sword, with a locked
                        // button when DNS.betcount is 0.
                        if (DNS.betcount >= 1)
                        {
                            if (GUI.Button(new Rect(Screen.width / 2 - Perc(53.5f), Screen.height - Perc(24.5f), Perc(8), Perc(8)), bet))
                            {
                                if (wand == 3)
                                {
                                    DNS.malachetewand += 1;
                                }
                                if (weapon == 2)
                                {
                                    DNS.swords += 1;
                                    damage -= 20;
                                }
                                if (weapon == 3)
                                {
                                    DNS.bows += 1;
                                    damage -= 10;
                                }
                                // The bat sets attackrange 0.5 and adds 10 damage.
                                if (weapon != 1)
                                {
                                    weapon = 1;
                                    attackrange = 0.5f;
                                    damage += 10;
                                    DNS.betcount -= 1;
                                    // At stargui 18, equipping the bat advances the step and
                                    // closes the panel itself: aborchoose off, open4 on, chosen
                                    // off and material reset.
                                    if (DNS.stargui == 18)
                                    {
                                        DNS.stargui++;
                                        DNS.aborchoose = false;
                                        DNS.open4 = true;
                                        chosen = false;
                                        SR.material = defaultone;
                                    }
                                    // With DNS.tutor 3, the bat advances stargui from 8 to 9, the
                                    // step that unlocks the empty armour slot above. The 18 test
                                    // runs first, so one click never advances twice.
                                    if ((DNS.tutor == 3) && (DNS.stargui == 8))
                                    {
                                        DNS.stargui++;
                                    }
                                }
                                wand = 0;
                                invent = 0;
                            }
                            // At stargui 18 the bat choice is marked with autotexture drawn on top
                            // of its button.
                            if (DNS.stargui == 18)
                            {
                                GUI.DrawTexture(new Rect(Screen.width / 2 - Perc(53.5f), Screen.height - Perc(24.5f), Perc(8), Perc(8)), autotexture);
                            }
                        }
                        else
                        {
                            GUI.Button(new Rect(Screen.width / 2 - Perc(53.5f), Screen.height - Perc(24.5f), Perc(8), Perc(8)), locked);
                        }
                        if (DNS.bows >= 1)
                        {
                            if (GUI.Button(new Rect(Screen.width / 2 - Perc(53.5f), Screen.height - Perc(32.5f), Perc(8), Perc(8)), bow))
                            {
                                if (wand == 3)
                                {
                                    DNS.malachetewand += 1;
                                }
                                if (weapon == 2)
                                {
                                    DNS.swords += 1;
                                    damage -= 20;
                                }
                                if (weapon == 1)
                                {
                                    DNS.betcount += 1;
                                    damage -= 10;
                                }
                                // The bow sets a longer attackrange of 3.5, against 0.5 for the
                                // melee weapons, and adds 10 damage.
                                if (weapon != 3)
                                {
                                    weapon = 3;
                                    attackrange = 3.5f;
                                    DNS.bows -= 1;
                                    damage += 10;
                                }
                                wand = 0;
                                invent = 0;
                            }
                        }
                        else
                        {
                            GUI.Button(new Rect(Screen.width / 2 - Perc(53.5f), Screen.height - Perc(32.5f), Perc(8), Perc(8)), locked);
                        }
                        // The wand button always draws and checks stock inside its handler. When
                        // stock is below 1, a locked button is drawn over it afterwards.
                        if (GUI.Button(new Rect(Screen.width / 2 - Perc(53.5f), Screen.height - Perc(48.5f), Perc(8), Perc(8)), healwand))
                        {
                            if (DNS.malachetewand >= 1)
                            {
                                // A held wand is returned first, so choosing it again leaves
                                // malachetewand unchanged.
                                if (wand == 3)
                                {
                                    DNS.malachetewand += 1;
                                }
                                // The wand sets attackrange 3 and wand 3, refunds any weapon along
                                // with its damage, and leaves weapon at 0. The wand itself adds no
                                // damage.
                                attackrange = 3f;
                                wand = 3;
                                DNS.malachetewand -= 1;
                                if (weapon == 2)
                                {
                                    DNS.swords += 1;
                                    damage -= 20;
                                }
                                if (weapon == 1)
                                {
                                    DNS.betcount += 1;
                                    damage -= 10;
                                }
                                if (weapon == 3)
                                {
                                    DNS.bows += 1;
                                    damage -= 10;
                                }
                                weapon = 0;
                                invent = 0;
                            }
                        }
                        if (DNS.malachetewand < 1)
                        {
                            GUI.Button(new Rect(Screen.width / 2 - Perc(53.5f), Screen.height - Perc(48.5f), Perc(8), Perc(8)), locked);
                        }
                    }
                    // With an empty weapon slot, a hint draws when stargui is below 21 outside
                    // DNS.tutor 3, or at step 8 inside it. The slot gets autotexture and an arrow
                    // points at it; once the picker is open, the arrow moves Perc(16) higher,
                    // beside the bat at 24.5.
                    if (weapon == 0)
                    {
                        if (((DNS.stargui < 21) && (DNS.tutor != 3)) || ((DNS.tutor == 3) && (DNS.stargui == 8)))
                        {
                            GUI.DrawTexture(new Rect(Screen.width / 2 - Perc(53.5f), Screen.height - Perc(8.5f), Perc(8), Perc(8)), autotexture);
                            if (invent != 2)
                            {
                                GUI.DrawTexture(new Rect(Screen.width / 2 - Perc(49.5f), Screen.height - Perc(15.5f), Perc(10), Perc(10)), arrowt);
                            }
                            else
                            {
                                GUI.DrawTexture(new Rect(Screen.width / 2 - Perc(49.5f), Screen.height - Perc(31.5f), Perc(10), Perc(10)), arrowt);
                            }
                        }
                    }
                    if (invent == 2)
                    {
                        // bowdesc covers the wand button at Perc(48.5) and shows the wand text;
                        // bowdesc2, at 32.5, is the bow. The numbers in these tooltips are literal
                        // strings.
                        Rect bowdesc = new Rect(Screen.width / 2 - Perc(53.5f), Screen.height - Perc(48.5f), Perc(8), Perc(8));
                        if (bowdesc.Contains(Event.current.mousePosition))
                        {
                            GUI.Box(new Rect(Event.current.mousePosition.x, Event.current.mousePosition.y - Perc(20), Perc(28), Perc(20)), "");
                            GUI.Label(new Rect(Event.current.mousePosition.x + Perc(2.5f), Event.current.mousePosition.y - Perc(18), Perc(24), Perc(20)), L.G("Healing wand. Allows your people to heal others"));
                            GUI.DrawTexture(new Rect(Event.current.mousePosition.x + Perc(2), Event.current.mousePosition.y - Perc(07), Perc(5), Perc(5)), weapont);
                            GUI.Label(new Rect(Event.current.mousePosition.x + Perc(8), Event.current.mousePosition.y - Perc(6.5f), Perc(10), Perc(6)), "5");
                        }
                        Rect betdesc = new Rect(Screen.width / 2 - Perc(53.5f), Screen.height - Perc(24.5f), Perc(8), Perc(8));
                        if (betdesc.Contains(Event.current.mousePosition))
                        {
                            GUI.Box(new Rect(Event.current.mousePosition.x, Event.current.mousePosition.y - Perc(24), Perc(28), Perc(24)), "");
                            GUI.Label(new Rect(Event.current.mousePosition.x + Perc(2.5f), Event.current.mousePosition.y - Perc(22), Perc(24), Perc(20)), L.G("Bat is weak, but it's better than nothing"));
                            GUI.DrawTexture(new Rect(Event.current.mousePosition.x + Perc(2), Event.current.mousePosition.y - Perc(07), Perc(5), Perc(5)), weapont);
                            GUI.Label(new Rect(Event.current.mousePosition.x + Perc(8), Event.current.mousePosition.y - Perc(6.5f), Perc(10), Perc(6)), "10");
                        }
                        Rect bowdesc2 = new Rect(Screen.width / 2 - Perc(53.5f), Screen.height - Perc(32.5f), Perc(8), Perc(8));
                        if (bowdesc2.Contains(Event.current.mousePosition))
                        {
                            GUI.Box(new Rect(Event.current.mousePosition.x, Event.current.mousePosition.y - Perc(20), Perc(28), Perc(20)), "");
                            GUI.Label(new Rect(Event.current.mousePosition.x + Perc(2.5f), Event.current.mousePosition.y - Perc(18), Perc(24), Perc(20)), L.G("Bow is a simple and effective weapon"));
                            GUI.DrawTexture(new Rect(Event.current.mousePosition.x + Perc(2), Event.current.mousePosition.y - Perc(07), Perc(5), Perc(5)), weapont);
                            GUI.Label(new Rect(Event.current.mousePosition.x + Perc(8), Event.current.mousePosition.y - Perc(6.5f), Perc(10), Perc(6)), "10");
                        }
                        Rect swordesc = new Rect(Screen.width / 2 - Perc(53.5f), Screen.height - Perc(40.5f), Perc(8), Perc(8));
                        if (swordesc.Contains(Event.current.mousePosition))
                        {
                            GUI.Box(new Rect(Event.current.mousePosition.x, Event.current.mousePosition.y - Perc(20), Perc(28), Perc(20)), "");
                            GUI.Label(new Rect(Event.current.mousePosition.x + Perc(2.5f), Event.current.mousePosition.y - Perc(18), Perc(24), Perc(20)), L.G("A plain sword can work miracles in hands of a skilled warrior"));
                            GUI.DrawTexture(new Rect(Event.current.mousePosition.x + Perc(2), Event.current.mousePosition.y - Perc(07), Perc(5), Perc(5)), weapont);
                            GUI.Label(new Rect(Event.current.mousePosition.x + Perc(8), Event.current.mousePosition.y - Perc(6.5f), Perc(10), Perc(6)), "20");
                        }
                    }
                    // Armour picker: the slot is repeated, remove sits at Perc(16.5), the winter
                    // suit at 24.5 and leather armour at 32.5.
                    if (invent == 3)//одежда - доп
                    {
                        if ((clothint == 0) && (GUI.Button(new Rect(Screen.width / 2 - Perc(61.5f), Screen.height - Perc(8.5f), Perc(8), Perc(8)), armorslot)))
                        {
                            invent = 0;
                        }
                        if ((clothint == 1) && (GUI.Button(new Rect(Screen.width / 2 - Perc(61.5f), Screen.height - Perc(8.5f), Perc(8), Perc(8)), warmsuit)))
                        {
                            invent = 0;
                        }
                        if ((clothint == 5) && (GUI.Button(new Rect(Screen.width / 2 - Perc(61.5f), Screen.height - Perc(8.5f), Perc(8), Perc(8)), leatherarmor)))
                        {
                            invent = 0;
                        }
                        if (GUI.Button(new Rect(Screen.width / 2 - Perc(61.5f), Screen.height - Perc(16.5f), Perc(8), Perc(8)), ""))//подтверждение
                        {
                            // Remove refunds clothint 1 (warm -15) and clothint 5 (defence -10),
                            // then sets clothint to 0.
                            if (clothint == 1)
                            {
                                DNS.wintercloth += 1;
                                warm -= 15;
                            }
                            if (clothint == 5)
                            {
                                DNS.leathercloth += 1;
                                defence -= 10;
                            }
                            clothint = 0;
                            invent = 0;
                        }

                        //доступные зимние одежды
                        if (DNS.wintercloth >= 1)
                        {
                            // The winter suit first refunds the current armour: 1 warm 15; 2 warm
                            // 2 and defence 20; 3 defence 15; 4 defence 25; 5 defence 10. Then one
                            // suit leaves stock, clothint becomes 1 and warm rises by 15.
                            if (GUI.Button(new Rect(Screen.width / 2 - Perc(61.5f), Screen.height - Perc(24.5f), Perc(8), Perc(8)), warmsuit))
                            {
                                if (clothint == 1)
                                {
                                    DNS.wintercloth += 1;
                                    warm -= 15;
                                }
                                if (clothint == 2)
                                {
                                    DNS.armorcloth += 1;
                                    warm -= 2;
                                    defence -= 20;
                                }
                                if (clothint == 3)
                                {
                                    DNS.coppercloth += 1;
                                    defence -= 15;
                                }
                                if (clothint == 4)
                                {
                                    DNS.dwarfsuit += 1;
                                    defence -= 25;
                                }
                                if (clothint == 5)
                                {
                                    DNS.leathercloth += 1;
                                    defence -= 10;
                                }
                                // Example: leather armour with defence 30 and warm 10 becomes
                                // defence 20, then warm 25 once the suit is on.
                                DNS.wintercloth -= 1;
                                clothint = 1;
                                warm += 15;
                                invent = 0;
                            }
                        }
                        else
                        {
                            GUI.Button(new Rect(Screen.width / 2 - Perc(61.5f), Screen.height - Perc(24.5f), Perc(8), Perc(8)), locked);
                        }

                        //доступные жёлтые кожаные одежды
                        if (DNS.leathercloth >= 1)
                        {
                            // Leather armour runs the same refund table, then adds 10 defence and
                            // sets clothint 5. The tooltip number below is a literal string.
                            if (GUI.Button(new Rect(Screen.width / 2 - Perc(61.5f), Screen.height - Perc(32.5f), Perc(8), Perc(8)), leatherarmor))
                            {
                                if (clothint == 1)
                                {
                                    DNS.wintercloth += 1;
                                    warm -= 15;
                                }
                                if (clothint == 2)
                                {
                                    DNS.armorcloth += 1;
                                    warm -= 2;
                                    defence -= 20;
                                }
                                if (clothint == 3)
                                {
                                    DNS.coppercloth += 1;
                                    defence -= 15;
                                }
                                if (clothint == 4)
                                {
                                    DNS.dwarfsuit += 1;
                                    defence -= 25;
                                }
                                if (clothint == 5)
                                {
                                    DNS.leathercloth += 1;
                                    defence -= 10;
                                }
                                defence += 10;
                                clothint = 5;
                                // Whenever DNS.tutor is 3, equipping leather armour advances
                                // stargui by one and closes the panel. The stock is taken
                                // afterwards either way.
                                if (DNS.tutor == 3)
                                {
                                    DNS.stargui++;
                                    DNS.aborchoose = false;
                                    chosen = false;
                                    SR.material = defaultone;
                                }
                                    DNS.leathercloth -= 1;
                                    invent = 0;
                            }
                        }
                        else
                        {
                            GUI.Button(new Rect(Screen.width / 2 - Perc(61.5f), Screen.height - Perc(32.5f), Perc(8), Perc(8)), locked);
                        }
                        // Hover descriptions reuse the choice rects at 24.5 and 32.5.
                        Rect jacketdesc = new Rect(Screen.width / 2 - Perc(61.5f), Screen.height - Perc(24.5f), Perc(8), Perc(8));
                        if (jacketdesc.Contains(Event.current.mousePosition))
                        {
                            GUI.Box(new Rect(Event.current.mousePosition.x, Event.current.mousePosition.y - Perc(20), Perc(28), Perc(20)), "");
                            GUI.Label(new Rect(Event.current.mousePosition.x + Perc(2.5f), Event.current.mousePosition.y - Perc(18), Perc(24), Perc(20)), L.G("This suit is warm enough to be warn in winter"));
                            GUI.DrawTexture(new Rect(Event.current.mousePosition.x + Perc(2), Event.current.mousePosition.y - Perc(07), Perc(5), Perc(5)), deft);
                            GUI.Label(new Rect(Event.current.mousePosition.x + Perc(8), Event.current.mousePosition.y - Perc(6.5f), Perc(10), Perc(6)), "0");
                        }
                        Rect yellowdesc = new Rect(Screen.width / 2 - Perc(61.5f), Screen.height - Perc(32.5f), Perc(8), Perc(8));
                        if (yellowdesc.Contains(Event.current.mousePosition))
                        {
                            GUI.Box(new Rect(Event.current.mousePosition.x, Event.current.mousePosition.y - Perc(22), Perc(28), Perc(22)), "");
                            GUI.Label(new Rect(Event.current.mousePosition.x + Perc(2.5f), Event.current.mousePosition.y - Perc(20), Perc(24), Perc(20)), L.G("Leather armor is widely popular among novice warriors. Despite looking fragile, it's fairly tough"));
                            GUI.DrawTexture(new Rect(Event.current.mousePosition.x + Perc(2), Event.current.mousePosition.y - Perc(07), Perc(5), Perc(5)), deft);
                            GUI.Label(new Rect(Event.current.mousePosition.x + Perc(8), Event.current.mousePosition.y - Perc(6.5f), Perc(10), Perc(6)), "15");
                        }

                    }
                    // Ring picker: the empty ring at Perc(16.5) removes, then come ruby at 24.5,
                    // sapphire at 32.5, malachite at 40.5 and topaz at 48.5.
                    if (invent == 5)//ринги
                    {
                        if (GUI.Button(new Rect(Screen.width / 2 - Perc(45.5f), Screen.height - Perc(16.5f), Perc(8), Perc(8)), ringslot))
                        {
                            // Removal refunds by ring: 2 defence 10, 1 damage 10, 3 maxhp 5, 4
                            // defence 5 and damage 5.
                            if (ring == 2)
                            {
                                DNS.sappherering += 1;
                                defence -= 10;
                            }
                            if (ring == 1)
                            {
                                DNS.rubyring += 1;
                                damage -= 10;
                            }
                            if (ring == 3)
                            {
                                DNS.malachetering += 1;
                                // Malachite changes maxhp only; hp itself is left as it is.
                                maxhp -= 5;
                            }
                            if (ring == 4)
                            {
                                DNS.topazring += 1;
                                defence -= 5;
                                damage -= 5;
                            }
                            ring = 0;
                            invent = 0;
                        }
                        // Ruby always draws and checks stock inside its handler; the locked button
                        // is drawn over it afterwards when stock is below 1.
                        if (GUI.Button(new Rect(Screen.width / 2 - Perc(45.5f), Screen.height - Perc(24.5f), Perc(8), Perc(8)), ringr))
                        {
                            if (DNS.rubyring >= 1)
                            {
                                if (ring == 2)
                                {
                                    DNS.sappherering += 1;
                                    defence -= 10;
                                }
                                if (ring == 1)
                                {
                                    DNS.rubyring += 1;
                                    damage -= 10;
                                }
                                if (ring == 3)
                                {
                                    DNS.malachetering += 1;
                                    maxhp -= 5;
                                }
                                if (ring == 4)
                                {
                                    DNS.topazring += 1;
                                    defence -= 5;
                                    damage -= 5;
                                }
                                // Example: a topaz worn with damage 25 and defence 15 drops to
                                // damage 20 and defence 10, then rises to damage 30 with the ruby.
                                ring = 1;
                                damage += 10;
                                DNS.rubyring -= 1;
                                invent = 0;
                            }
                        }
                        //доступные рубиновые
                        if (DNS.rubyring < 1)
                        {
                            GUI.Button(new Rect(Screen.width / 2 - Perc(45.5f), Screen.height - Perc(24.5f), Perc(8), Perc(8)), locked);
                        }
                        // The button comes first in the &&, so it always draws and the stock test
                        // only gates the effect. Putting the stock test first would skip drawing
                        // the button.
                        if ((GUI.Button(new Rect(Screen.width / 2 - Perc(45.5f), Screen.height - Perc(32.5f), Perc(8), Perc(8)), rings)) && (DNS.sappherering >= 1))
                        {
                            if (ring == 2)
                            {
                                DNS.sappherering += 1;
                                defence -= 10;
                            }
                            if (ring == 1)
                            {
                                DNS.rubyring += 1;
                                damage -= 10;
                            }
                            if (ring == 3)
                            {
                                DNS.malachetering += 1;
                                maxhp -= 5;
                            }
                            if (ring == 4)
                            {
                                DNS.topazring += 1;
                                defence -= 5;
                                damage -= 5;
                            }
                            ring = 2;
                            defence += 10;
                            DNS.sappherering -= 1;
                            invent = 0;
                        }
                        //доступные сапфировые
                        if (DNS.sappherering < 1)
                        {
                            GUI.Button(new Rect(Screen.width / 2 - Perc(45.5f), Screen.height - Perc(32.5f), Perc(8), Perc(8)), locked);
                        }
                        // Malachite follows the sapphire pattern: the button draws first and the
                        // stock check gates the effect.
                        if ((GUI.Button(new Rect(Screen.width / 2 - Perc(45.5f), Screen.height - Perc(40.5f), Perc(8), Perc(8)), ringm)) && (DNS.malachetering >= 1))
                        {
                            if (ring == 2)
                            {
                                DNS.sappherering += 1;
                                defence -= 10;
                            }
                            if (ring == 1)
                            {
                                DNS.rubyring += 1;
                                damage -= 10;
                            }
                            if (ring == 3)
                            {
                                DNS.malachetering += 1;
                                maxhp -= 5;
                            }
                            if (ring == 4)
                            {
                                DNS.topazring += 1;
                                defence -= 5;
                                damage -= 5;
                            }
                            ring = 3;
                            // A worn malachite ring adds 5 maxhp.
                            maxhp += 5;
                            DNS.malachetering -= 1;
                            invent = 0;
                        }
                        //доступные малахитовые
                        if (DNS.malachetering < 1)
                        {
                            GUI.Button(new Rect(Screen.width / 2 - Perc(45.5f), Screen.height - Perc(40.5f), Perc(8), Perc(8)), locked);
                        }
                        // Topaz follows the same pattern and adds 5 damage and 5 defence.
                        if ((GUI.Button(new Rect(Screen.width / 2 - Perc(45.5f), Screen.height - Perc(48.5f), Perc(8), Perc(8)), ringt)) && (DNS.topazring >= 1))
                        {
                            if (ring == 2)
                            {
                                DNS.sappherering += 1;
                                defence -= 10;
                            }
                            if (ring == 1)
                            {
                                DNS.rubyring += 1;
                                damage -= 10;
                            }
                            if (ring == 3)
                            {
                                DNS.malachetering += 1;
                                maxhp -= 5;
                            }
                            if (ring == 4)
                            {
                                DNS.topazring += 1;
                                defence -= 5;
                                damage -= 5;
                            }
                            ring = 4;
                            damage += 5;
                            defence += 5;
                            DNS.topazring -= 1;
                            invent = 0;
                        }
                        //доступные топазовые
                        if (DNS.topazring < 1)
                        {
                            GUI.Button(new Rect(Screen.width / 2 - Perc(45.5f), Screen.height - Perc(48.5f), Perc(8), Perc(8)), locked);
                        }
                        // Ring tooltips print literal numbers: 10 for ruby, 10 for sapphire, 5 for
                        // malachite, and 5 twice for topaz (defence and damage rows).
                        Rect ruby = new Rect(Screen.width / 2 - Perc(45.5f), Screen.height - Perc(24.5f), Perc(8), Perc(8));
                        if (ruby.Contains(Event.current.mousePosition))
                        {
                            GUI.Box(new Rect(Event.current.mousePosition.x, Event.current.mousePosition.y - Perc(20), Perc(28), Perc(20)), "");
                            GUI.Label(new Rect(Event.current.mousePosition.x + Perc(2.5f), Event.current.mousePosition.y - Perc(18), Perc(24), Perc(20)), L.G("Ruby ring. Gives additional damage"));
                            GUI.DrawTexture(new Rect(Event.current.mousePosition.x + Perc(2), Event.current.mousePosition.y - Perc(07), Perc(5), Perc(5)), weapont);
                            GUI.Label(new Rect(Event.current.mousePosition.x + Perc(8), Event.current.mousePosition.y - Perc(6.5f), Perc(10), Perc(6)), "10");
                        }
                        Rect sapphire = new Rect(Screen.width / 2 - Perc(45.5f), Screen.height - Perc(32.5f), Perc(8), Perc(8));
                        if (sapphire.Contains(Event.current.mousePosition))
                        {
                            GUI.Box(new Rect(Event.current.mousePosition.x, Event.current.mousePosition.y - Perc(20), Perc(28), Perc(20)), "");
                            GUI.Label(new Rect(Event.current.mousePosition.x + Perc(2.5f), Event.current.mousePosition.y - Perc(18), Perc(24), Perc(20)), L.G("Sapphire ring. Gives additional defence"));
                            GUI.DrawTexture(new Rect(Event.current.mousePosition.x + Perc(2), Event.current.mousePosition.y - Perc(07), Perc(5), Perc(5)), deft);
                            GUI.Label(new Rect(Event.current.mousePosition.x + Perc(8), Event.current.mousePosition.y - Perc(6.5f), Perc(10), Perc(6)), "10");
                        }
                        Rect malachite = new Rect(Screen.width / 2 - Perc(45.5f), Screen.height - Perc(40.5f), Perc(8), Perc(8));
                        if (malachite.Contains(Event.current.mousePosition))
                        {
                            GUI.Box(new Rect(Event.current.mousePosition.x, Event.current.mousePosition.y - Perc(20), Perc(28), Perc(20)), "");
                            GUI.Label(new Rect(Event.current.mousePosition.x + Perc(2.5f), Event.current.mousePosition.y - Perc(18), Perc(24), Perc(20)), L.G("Malachite ring. Gives additional health points"));
                            GUI.DrawTexture(new Rect(Event.current.mousePosition.x + Perc(2), Event.current.mousePosition.y - Perc(07), Perc(5), Perc(5)), hptexture);
                            GUI.Label(new Rect(Event.current.mousePosition.x + Perc(8), Event.current.mousePosition.y - Perc(6.5f), Perc(10), Perc(6)), "5");
                        }
                        Rect topaz = new Rect(Screen.width / 2 - Perc(45.5f), Screen.height - Perc(48.5f), Perc(8), Perc(8));
                        if (topaz.Contains(Event.current.mousePosition))
                        {
                            GUI.Box(new Rect(Event.current.mousePosition.x, Event.current.mousePosition.y - Perc(25), Perc(28), Perc(25)), "");
                            GUI.Label(new Rect(Event.current.mousePosition.x + Perc(2.5f), Event.current.mousePosition.y - Perc(23), Perc(25), Perc(20)), L.G("Topaz ring. Gives additional armor and damage"));
                            GUI.DrawTexture(new Rect(Event.current.mousePosition.x + Perc(2), Event.current.mousePosition.y - Perc(06), Perc(5), Perc(5)), deft);
                            GUI.Label(new Rect(Event.current.mousePosition.x + Perc(8), Event.current.mousePosition.y - Perc(5.5f), Perc(10), Perc(6)), "5");
                            GUI.DrawTexture(new Rect(Event.current.mousePosition.x + Perc(2), Event.current.mousePosition.y - Perc(11), Perc(5), Perc(5)), weapont);
                            GUI.Label(new Rect(Event.current.mousePosition.x + Perc(8), Event.current.mousePosition.y - Perc(10.5f), Perc(10), Perc(6)), "5");
                        }

                    }
                    // Sleep order. It is refused while workbool is set with work 6 or 9; the long
                    // list below further requires the minion to be free of every listed activity
                    // and outside the mine and dungeon.
                    if (GUI.Button(new Rect(Screen.width / 2 + Perc(20.2f), Screen.height - Perc(8.5f), Perc(8), Perc(8)), sleepicon))
                    {
                        if ((!workbool) || ((workbool) && (work != 6) && (work != 9)))
                        {
                            if ((!drinkbool) && (!drinking) && (!fight) && (!carrying) && (!post) && (!drinking) && (!bushbool) && (!hunting) && (!deplantbool) && (!plantsbool) && (!plantprocess) && (!swim) && (!tropic) && (!mining) && (!learning) && (!sleepbool) && (!workbool) && (!workprocess) && (!down) && (!downer) && (!upper) && (!dungeon)&& (!upmine) )
                            {
                                // Every order that interrupts the minion here sets sexperiod to
                                // 2000.
                                sexperiod = 2000f;
                                // An ongoing reproprocess is cancelled on both partners, so
                                // neither one keeps its sex or reproprocess flag.
                                if (reproprocess)
                                {
                                    partner.GetComponent<Aborigen>().reproprocess = false;
                                    partner.GetComponent<Aborigen>().sex = false;
                                    sex = false;
                                    reproprocess = false;
                                }
                                // Release sequence shared by most orders: each occupied target
                                // (wheat, barracks, animal, outpost, farm, bush, tree, stone,
                                // building) is marked empty again and this minion's reference or
                                // ID to it is cleared.
                                if (deplantbool)
                                {
                                    wheat.GetComponent<ObjectScript>().empty = true;
                                    wheat.GetComponent<ObjectScript>().pressed = false;
                                    deplantbool = false;
                                }
                                if (learning)
                                {
                                    barracks.GetComponent<BuildingScript>().empty = true;
                                    learning = false;
                                }
                                if (hunting)
                                {
                                    if (animal != null)
                                    {
                                        if (animal.GetComponent<AnimalScript>() != null)
                                        {
                                            animal.GetComponent<AnimalScript>().fight = false;
                                            animal.GetComponent<AnimalScript>().taming = false;
                                            if ((animal.GetComponent<AnimalScript>().farm != null) && (animal.GetComponent<AnimalScript>().specialization == 1))
                                            {
                                                animal.GetComponent<AnimalScript>().farm.GetComponent<BuildingScript>().empty = true;
                                                animal.GetComponent<AnimalScript>().farm.GetComponent<BuildingScript>().pressed = false;
                                            }
                                            animal.GetComponent<AnimalScript>().empty = true;
                                        }
                                        else
                                        {
                                            animal.GetComponent<RabbitScript>().empty = true;
                                        }
                                        AniID = "";
                                    }
                                    hunting = false;
                                    fight = false;
                                    if (gender == 1)
								    {
                                        transform.position = new Vector2 (transform.position.x, -1.7f);
								    }
								    if (gender == 0)
								    {
                                        transform.position = new Vector2 (transform.position.x, -1.7f);
								    }
                                }
                                if (post)
                                {
                                    outpost.GetComponent<BuildingScript>().empty = true;
                                    outpost = null;
                                    post = false;
                                }
                                if (plantprocess)
                                {
                                    farm.GetComponent<BuildingScript>().empty = true;
                                    plantsbool = false;
                                    planting = false;
                                    plantprocess = false;
                                }
                                if (bushbool)
                                {
                                    bush.GetComponent<ObjectScript>().empty = true;
                                    bush.GetComponent<ObjectScript>().pressed = false;
                                    bushbool = false;
                                }
                                // work tells which target workbool is tied to: 1 and 3 a tree, 2,
                                // 4 and 5 a stone, 8 a building role, 11 and 12 a structure with
                                // an Animator.
                                if (workbool)
                                {
                                    if ((work == 1) || (work == 3))
                                    {
                                        tree.GetComponent<ObjectScript>().empty = true;
                                        TreeID = "";
                                        tree = null;
                                    }
                                    if ((work == 2) || (work == 4) || (work == 5))
                                    {
                                        stone.GetComponent<ObjectScript>().empty = true;
                                        StoneID = "";
                                        stone = null;
                                    }
                                    if (work == 8)
                                    {
                                        if (structure.GetComponent<BuildingScript>().building == 4)
                                        {
                                            DNS.smithman = null;
                                            DNS.smithmans = "";
                                        }
                                        if (structure.GetComponent<BuildingScript>().building == 6)
                                        {
                                            DNS.millman = null;
                                            DNS.millmans = "";
                                        }
                                        if (structure.GetComponent<BuildingScript>().building == 7)
                                        {
                                            DNS.chapelman = null;
                                            DNS.chapelmans = "";
                                        }
                                        if (structure.GetComponent<BuildingScript>().building == 8)
                                        {
                                            DNS.bakeman = null;
                                            DNS.bakemans = "";
                                        }
                                        if (structure.GetComponent<BuildingScript>().building == 14)
                                        {
                                            DNS.pigman = null;
                                            DNS.pigmans = "";
                                        }
                                        if (structure.GetComponent<BuildingScript>().building == 18)
                                        {
                                            DNS.smeltman = null;
                                            DNS.smeltmans = "";
                                        }
                                        if (structure.GetComponent<BuildingScript>().building == 20)
                                        {
                                            DNS.healman = null;
                                            DNS.healmans = "";
                                        }
                                        if (structure.GetComponent<BuildingScript>().building == 21)
                                        {
                                            DNS.bathman = null;
                                            DNS.bathmans = "";
                                        }
                                        if (structure.GetComponent<BuildingScript>().building == 22)
                                        {
                                            DNS.henman = null;
                                            DNS.henmans = "";
                                        }
                                        if (structure.GetComponent<BuildingScript>().building == 45)
                                        {
                                            DNS.tavernman = null;
                                            DNS.tavernmans = "";
                                        }

                                        if (structure.tag == "fisherhouse")
                                        {
                                            DNS.wood += 10;
                                            DNS.stone += 5;
                                        }
                                        if ((structure.GetComponent<BuildingScript>().building != 14) && (structure.GetComponent<BuildingScript>().building != 20))
                                        {
                                            structure.GetComponent<BuildingScript>().empty = true;
                                            structure.GetComponent<BuildingScript>().pressed = false;
                                        }
                                        else
                                        {
                                            structure.GetComponent<BuildingScript>().chapel = false;
                                            structure.GetComponent<BuildingScript>().farming = false;
                                        }
                                    }
                                    if ((work == 11) || (work == 12))
                                    {
                                        structure.GetComponent<BuildingScript>().empty = true;
                                        structure.GetComponent<BuildingScript>().pressed = false;
                                        structure.GetComponent<Animator>().Stop();
                                    }
                                    workprocess = false;
                                    workbool = false;
                                }
                                // Movement and activity flags are cleared so the new state starts
                                // from a clean set.
                                down = false;
                                travel = false;
                                upmine = false;
                                downer = false;
                                upper = false;
                                swim = false;
                                fight = false;
                                autowork = false;
                                stonebool = false;
                                if (gender == 0)
                                {
                                    // Random.Range(1, 5) on ints yields 1 to 4, picking one of
                                    // four voice clips with equal chance. Stop halts this source
                                    // before the new clip.
                                    int randsleep1 = UnityEngine.Random.Range(1, 5);
                                    thissource.Stop();
                                    // Russian and Ukrainian select the r-prefixed clips; every
                                    // other language selects the plain ones.
                                    if ((Locale.Language == "Russian")||(Locale.Language == "Ukrainian"))
                                    {
                                        if (randsleep1 == 1)
                                        {
                                            thissource.PlayOneShot(rwclick1);
                                        }
                                        if (randsleep1 == 2)
                                        {
                                            thissource.PlayOneShot(rwclick2);
                                        }
                                        if (randsleep1 == 3)
                                        {
                                            thissource.PlayOneShot(rwclick3);
                                        }
                                        if (randsleep1 == 4)
                                        {
                                            thissource.PlayOneShot(rwclick4);
                                        }
                                    }
                                    else
                                    {
                                        if (randsleep1 == 1)
                                        {
                                            thissource.PlayOneShot(wclick1);
                                        }
                                        if (randsleep1 == 2)
                                        {
                                            thissource.PlayOneShot(wclick2);
                                        }
                                        if (randsleep1 == 3)
                                        {
                                            thissource.PlayOneShot(wclick3);
                                        }
                                        if (randsleep1 == 4)
                                        {
                                            thissource.PlayOneShot(wclick4);
                                        }
                                    }
                                }
                                // gender 1 uses the m clip set with the same kind of draw.
                                if (gender == 1)
                                {
                                    int randsleep2 = UnityEngine.Random.Range(1, 5);
                                    thissource.Stop();
                                    if ((Locale.Language == "Russian")||(Locale.Language == "Ukrainian"))
                                    {
                                        if (randsleep2 == 1)
                                        {
                                            thissource.PlayOneShot(rmclick1);
                                        }
                                        if (randsleep2 == 2)
                                        {
                                            thissource.PlayOneShot(rmclick2);
                                        }
                                        if (randsleep2 == 3)
                                        {
                                            thissource.PlayOneShot(rmclick3);
                                        }
                                        if (randsleep2 == 4)
                                        {
                                            thissource.PlayOneShot(rmclick4);
                                        }
                                    }
                                    else
                                    {
                                        if (randsleep2 == 1)
                                        {
                                            thissource.PlayOneShot(mclick1);
                                        }
                                        if (randsleep2 == 2)
                                        {
                                            thissource.PlayOneShot(mclick2);
                                        }
                                        if (randsleep2 == 3)
                                        {
                                            thissource.PlayOneShot(mclick3);
                                        }
                                        if (randsleep2 == 4)
                                        {
                                            thissource.PlayOneShot(mclick4);
                                        }
                                    }
                                }
                                // The panel closes the usual way: chosen off, material back to
                                // defaultone, DNS.open4 on and DNS.aborchoose off.
                                chosen = false;
                                SR.material = defaultone;
                                DNS.open4 = true;
                                DNS.aborchoose = false;
                                fightoff = false;
                                sleepbool = false;
                                plantsbool = false;
                                // sleepingtimer gets 500 to 999, because the int upper bound is
                                // excluded.
                                sleepingtimer = UnityEngine.Random.Range(500, 1000);
                                DNS.aborchoose = false;
                                // SSSR shows iconsleep, the sprite that lifts the illness icon in
                                // the overhead code.
                                SSSR.sprite = iconsleep;
                                sleepbool = true;
                            }
                        }
                    }
                    // Wait order (hover text 'Wait for commands'). It is refused during work 6 or
                    // 9, while sleeping, in sex or drinking, in the dungeon, while carrying unless
                    // also fighting, and until DNS.stargui passes 26.
                    if (GUI.Button(new Rect(Screen.width / 2 + Perc(28.45f), Screen.height - Perc(8.5f), Perc(8), Perc(8)), clocktexture))
                    {
                        if ((!workbool) || ((workbool) && (work != 6) && (work != 9)))
                        {
                            if ((!sleepbool) && (!sex) && (!drinkbool) && (!drinking) && (!dungeon))
                            {
                                if ((!carrying) || ((carrying) && (fight)))
                                {
                                    if (DNS.stargui > 26)
                                    {
                                        sexperiod = 2000f;
                                        if (reproprocess)
                                        {
                                            partner.GetComponent<Aborigen>().reproprocess = false;
                                            partner.GetComponent<Aborigen>().sex = false;
                                            sex = false;
                                            reproprocess = false;
                                        }
                                        if (deplantbool)
                                        {
                                            wheat.GetComponent<ObjectScript>().empty = true;
                                            wheat.GetComponent<ObjectScript>().pressed = false;
                                            deplantbool = false;
                                        }
                                        if (learning)
                                        {
                                            barracks.GetComponent<BuildingScript>().empty = true;
                                            learning = false;
                                        }
                                        // Unlike the go-home and descend orders, cancelling a hunt
                                        // here does not move the minion to y -1.7.
                                        if (hunting)
                                        {
                                            if (animal != null)
                                            {
                                                if (animal.GetComponent<AnimalScript>() != null)
                                                {
                                                    animal.GetComponent<AnimalScript>().fight = false;
                                                    animal.GetComponent<AnimalScript>().taming = false;
                                                    if ((animal.GetComponent<AnimalScript>().farm != null) && (animal.GetComponent<AnimalScript>().specialization == 1))
                                                    {
                                                        animal.GetComponent<AnimalScript>().farm.GetComponent<BuildingScript>().empty = true;
                                                        animal.GetComponent<AnimalScript>().farm.GetComponent<BuildingScript>().pressed = false;
                                                    }
                                                    animal.GetComponent<AnimalScript>().empty = true;
                                                }
                                                else
                                                {
                                                    animal.GetComponent<RabbitScript>().empty = true;
                                                }
                                                AniID = "";
                                            }
                                            hunting = false;
                                            fight = false;
                                        }
                                        if (post)
                                        {
                                            outpost.GetComponent<BuildingScript>().empty = true;
                                            outpost = null;
                                            post = false;
                                        }
                                        if (plantprocess)
                                        {
                                            farm.GetComponent<BuildingScript>().empty = true;
                                            plantsbool = false;
                                            planting = false;
                                            plantprocess = false;
                                        }
                                        if (bushbool)
                                        {
                                            bush.GetComponent<ObjectScript>().empty = true;
                                            bush.GetComponent<ObjectScript>().pressed = false;
                                            bushbool = false;
                                        }
                                        // The building release uses the same code table as the
                                        // sleep order. The work 11 and 12 branch frees the
                                        // structure and does not touch its Animator here.
                                        if (workbool)
                                        {
                                            if ((work == 1) || (work == 3))
                                            {
                                                tree.GetComponent<ObjectScript>().empty = true;
                                                TreeID = "";
                                                tree = null;
                                            }
                                            if ((work == 2) || (work == 4) || (work == 5))
                                            {
                                                stone.GetComponent<ObjectScript>().empty = true;
                                                StoneID = "";
                                                stone = null;
                                            }
                                            if (work == 8)
                                            {
                                                if (structure.GetComponent<BuildingScript>().building == 4)
                                                {
                                                    DNS.smithman = null;
                                                    DNS.smithmans = "";
                                                }
                                                if (structure.GetComponent<BuildingScript>().building == 6)
                                                {
                                                    DNS.millman = null;
                                                    DNS.millmans = "";
                                                }
                                                if (structure.GetComponent<BuildingScript>().building == 7)
                                                {
                                                    DNS.chapelman = null;
                                                    DNS.chapelmans = "";
                                                }
                                                if (structure.GetComponent<BuildingScript>().building == 8)
                                                {
                                                    DNS.bakeman = null;
                                                    DNS.bakemans = "";
                                                }
                                                if (structure.GetComponent<BuildingScript>().building == 14)
                                                {
                                                    DNS.pigman = null;
                                                    DNS.pigmans = "";
                                                }
                                                if (structure.GetComponent<BuildingScript>().building == 18)
                                                {
                                                    DNS.smeltman = null;
                                                    DNS.smeltmans = "";
                                                }
                                                if (structure.GetComponent<BuildingScript>().building == 20)
                                                {
                                                    DNS.healman = null;
                                                    DNS.healmans = "";
                                                }
                                                if (structure.GetComponent<BuildingScript>().building == 21)
                                                {
                                                    DNS.bathman = null;
                                                    DNS.bathmans = "";
                                                }
                                                if (structure.GetComponent<BuildingScript>().building == 22)
                                                {
                                                    DNS.henman = null;
                                                    DNS.henmans = "";
                                                }
                                                if (structure.GetComponent<BuildingScript>().building == 45)
                                                {
                                                    DNS.tavernman = null;
                                                    DNS.tavernmans = "";
                                                }

                                                if (structure.tag == "fisherhouse")
                                                {
                                                    DNS.wood += 10;
                                                    DNS.stone += 5;
                                                }
                                                if ((structure.GetComponent<BuildingScript>().building != 14) && (structure.GetComponent<BuildingScript>().building != 20))
                                                {
                                                    structure.GetComponent<BuildingScript>().empty = true;
                                                    structure.GetComponent<BuildingScript>().pressed = false;
                                                }
                                                else
                                                {
                                                    structure.GetComponent<BuildingScript>().chapel = false;
                                                    structure.GetComponent<BuildingScript>().farming = false;
                                                }
                                            }
                                            if ((work == 11) || (work == 12))
                                            {
                                                structure.GetComponent<BuildingScript>().empty = true;
                                                structure.GetComponent<BuildingScript>().pressed = false;
                                            }
                                            workprocess = false;
                                            workbool = false;
                                        }
                                        down = false;
                                        travel = false;
                                        upmine = false;
                                        downer = false;
                                        upper = false;
                                        swim = false;
                                        fight = false;
                                        autowork = false;
                                        stonebool = false;
                                        if (gender == 0)
                                        {
                                            int randsleep3 = UnityEngine.Random.Range(1, 5);
                                            thissource.Stop();
                                            if ((Locale.Language == "Russian") || (Locale.Language == "Ukrainian"))
                                            {
                                                if (randsleep3 == 1)
                                                {
                                                    thissource.PlayOneShot(rwclick1);
                                                }
                                                if (randsleep3 == 2)
                                                {
                                                    thissource.PlayOneShot(rwclick2);
                                                }
                                                if (randsleep3 == 3)
                                                {
                                                    thissource.PlayOneShot(rwclick3);
                                                }
                                                if (randsleep3 == 4)
                                                {
                                                    thissource.PlayOneShot(rwclick4);
                                                }
                                            }
                                            else
                                            {
                                                if (randsleep3 == 1)
                                                {
                                                    thissource.PlayOneShot(wclick1);
                                                }
                                                if (randsleep3 == 2)
                                                {
                                                    thissource.PlayOneShot(wclick2);
                                                }
                                                if (randsleep3 == 3)
                                                {
                                                    thissource.PlayOneShot(wclick3);
                                                }
                                                if (randsleep3 == 4)
                                                {
                                                    thissource.PlayOneShot(wclick4);
                                                }
                                            }
                                        }
                                        if (gender == 1)
                                        {
                                            int randsleep4 = UnityEngine.Random.Range(1, 5);
                                            thissource.Stop();
                                            if ((Locale.Language == "Russian") || (Locale.Language == "Ukrainian"))
                                            {
                                                if (randsleep4 == 1)
                                                {
                                                    thissource.PlayOneShot(rmclick1);
                                                }
                                                if (randsleep4 == 2)
                                                {
                                                    thissource.PlayOneShot(rmclick2);
                                                }
                                                if (randsleep4 == 3)
                                                {
                                                    thissource.PlayOneShot(rmclick3);
                                                }
                                                if (randsleep4 == 4)
                                                {
                                                    thissource.PlayOneShot(rmclick4);
                                                }
                                            }
                                            else
                                            {
                                                if (randsleep4 == 1)
                                                {
                                                    thissource.PlayOneShot(mclick1);
                                                }
                                                if (randsleep4 == 2)
                                                {
                                                    thissource.PlayOneShot(mclick2);
                                                }
                                                if (randsleep4 == 3)
                                                {
                                                    thissource.PlayOneShot(mclick3);
                                                }
                                                if (randsleep4 == 4)
                                                {
                                                    thissource.PlayOneShot(mclick4);
                                                }
                                            }
                                        }
                                        chosen = false;
                                        SR.material = defaultone;
                                        DNS.open4 = true;
                                        DNS.aborchoose = false;
                                        fightoff = false;
                                        sleepbool = false;
                                        plantsbool = false;
                                        // After the release, first is placed on the minion and
                                        // second 4.5 units to its left at the same height.
                                        first.transform.position = new Vector2(transform.position.x, transform.position.y);
                                        second.transform.position = new Vector2(transform.position.x - 4.5f, transform.position.y);
                                        // sleepingtimer is rerolled to 500-999.
                                        sleepingtimer = UnityEngine.Random.Range(500, 1000);
                                    }
                                }
                            }
                        }
                    }
                    // The minion's name, passed through L.G, is centred under the portrait;
                    // alignment returns to UpperLeft right after.
                    GUI.skin = inv;
                    inv.label.alignment = TextAnchor.UpperCenter;
                    GUI.Label(new Rect(Screen.width / 2 - Perc(35.5f), Screen.height - Perc(3.3f), Perc(12.2f), Perc(5)), L.G(names));
                    inv.label.alignment = TextAnchor.UpperLeft;
                    // Go-home order (hover: town hall). While fightoff is clear the button starts
                    // it; while fightoff is set the button cancels it and is highlighted.
                    if (!fightoff)
                    {
                        if (GUI.Button(new Rect(Screen.width / 2 + Perc(3.6f), Screen.height - Perc(8.5f), Perc(8), Perc(8)), gohome))
                        {
                            // Refused during work 6 or 9, while drinking, sleeping, in sex or in
                            // the dungeon; carrying is allowed only together with fight.
                            if ((!workbool) || ((workbool) && (work != 6) && (work != 9)))
                            {
                                if ((!drinkbool) && (!drinking) && (!sleepbool) && (!sex) && (!drinkbool) && (!drinking)&&(!dungeon))
                                {
                                    if ((!carrying) || ((carrying) && (fight)))
                                    {
                                        // The release sequence below is the fullest variant and
                                        // also handles work 7.
                                        sexperiod = 2000f;
                                        if (reproprocess)
                                        {
                                            partner.GetComponent<Aborigen>().reproprocess = false;
                                            partner.GetComponent<Aborigen>().sex = false;
                                            sex = false;
                                            reproprocess = false;
                                        }
                                        if (deplantbool)
                                        {
                                            wheat.GetComponent<ObjectScript>().empty = true;
                                            wheat.GetComponent<ObjectScript>().pressed = false;
                                            deplantbool = false;
                                        }
                                        if (learning)
                                        {
                                            barracks.GetComponent<BuildingScript>().empty = true;
                                            learning = false;
                                        }
                                        // A hunt is dropped by freeing the animal. An AnimalScript
                                        // target clears fight and taming and is marked empty, and
                                        // its farm is freed when specialization is 1. A target
                                        // without AnimalScript is freed through RabbitScript.
                                        // AniID is cleared, and the minion is placed at surface y
                                        // -1.7.
                                        if (hunting)
                                        {
                                            if (animal != null)
                                            {
                                                if (animal.GetComponent<AnimalScript>() != null)
                                                {
                                                    animal.GetComponent<AnimalScript>().fight = false;
                                                    animal.GetComponent<AnimalScript>().taming = false;
                                                    if ((animal.GetComponent<AnimalScript>().farm != null) && (animal.GetComponent<AnimalScript>().specialization == 1))
                                                    {
                                                        animal.GetComponent<AnimalScript>().farm.GetComponent<BuildingScript>().empty = true;
                                                        animal.GetComponent<AnimalScript>().farm.GetComponent<BuildingScript>().pressed = false;
                                                    }
                                                    animal.GetComponent<AnimalScript>().empty = true;
                                                }
                                                else
                                                {
                                                    animal.GetComponent<RabbitScript>().empty = true;
                                                }
                                                AniID = "";
                                            }
                                            hunting = false;
                                            fight = false;
                                            if (gender == 1)
											{
                                                transform.position = new Vector2 (transform.position.x, -1.7f);
											}
											if (gender == 0)
											{
                                                transform.position = new Vector2 (transform.position.x, -1.7f);
											}
                                        }
                                        // The outpost is marked empty and the reference dropped.
                                        if (post)
                                        {
                                            outpost.GetComponent<BuildingScript>().empty = true;
                                            outpost = null;
                                            post = false;
                                        }
                                        // A planting job frees the farm and clears all three
                                        // planting flags.
                                        if (plantprocess)
                                        {
                                            farm.GetComponent<BuildingScript>().empty = true;
                                            plantsbool = false;
                                            planting = false;
                                            plantprocess = false;
                                        }
                                        if (bushbool)
                                        {
                                            bush.GetComponent<ObjectScript>().empty = true;
                                            bush.GetComponent<ObjectScript>().pressed = false;
                                            bushbool = false;
                                        }
                                        // Work release: the target chosen by the work code is
                                        // freed, then autowork, workprocess and workbool are
                                        // cleared.
                                        if (workbool)
                                        {
                                            if ((work == 1) || (work == 3))
                                            {
                                                tree.GetComponent<ObjectScript>().empty = true;
                                                TreeID = "";
                                                tree = null;
                                            }
                                            if ((work == 2) || (work == 4) || (work == 5))
                                            {
                                                stone.GetComponent<ObjectScript>().empty = true;
                                                StoneID = "";
                                                stone = null;
                                            }
                                            // work 7 clears defend and destroys defpoint if it is
                                            // not null.
                                            if (work == 7)
                                            {
                                                defend = false;
                                                if (defpoint != null)
                                                {
                                                    Destroy(defpoint);
                                                }
                                            }
                                            // work 8 holds a building role. The building code
                                            // picks which pair of DNS fields to clear: 4 smithman,
                                            // 6 millman, 7 chapelman, 8 bakeman, 14 pigman, 18
                                            // smeltman, 20 healman, 21 bathman, 22 henman, 45
                                            // tavernman, each with its string twin.
                                            if (work == 8)
                                            {
                                                if (structure.GetComponent<BuildingScript>().building == 4)
                                                {
                                                    DNS.smithman = null;
                                                    DNS.smithmans = "";
                                                }
                                                if (structure.GetComponent<BuildingScript>().building == 6)
                                                {
                                                    DNS.millman = null;
                                                    DNS.millmans = "";
                                                }
                                                if (structure.GetComponent<BuildingScript>().building == 7)
                                                {
                                                    DNS.chapelman = null;
                                                    DNS.chapelmans = "";
                                                }
                                                if (structure.GetComponent<BuildingScript>().building == 8)
                                                {
                                                    DNS.bakeman = null;
                                                    DNS.bakemans = "";
                                                }
                                                if (structure.GetComponent<BuildingScript>().building == 14)
                                                {
                                                    DNS.pigman = null;
                                                    DNS.pigmans = "";
                                                }
                                                if (structure.GetComponent<BuildingScript>().building == 18)
                                                {
                                                    DNS.smeltman = null;
                                                    DNS.smeltmans = "";
                                                }
                                                if (structure.GetComponent<BuildingScript>().building == 20)
                                                {
                                                    DNS.healman = null;
                                                    DNS.healmans = "";
                                                }
                                                if (structure.GetComponent<BuildingScript>().building == 21)
                                                {
                                                    DNS.bathman = null;
                                                    DNS.bathmans = "";
                                                }
                                                if (structure.GetComponent<BuildingScript>().building == 22)
                                                {
                                                    DNS.henman = null;
                                                    DNS.henmans = "";
                                                }
                                                if (structure.GetComponent<BuildingScript>().building == 45)
                                                {
                                                    DNS.tavernman = null;
                                                    DNS.tavernmans = "";
                                                }

                                                // A building tagged fisherhouse also adds 10 wood
                                                // and 5 stone to DNS when its worker leaves.
                                                if (structure.tag == "fisherhouse")
                                                {
                                                    DNS.wood += 10;
                                                    DNS.stone += 5;
                                                }
                                                // Codes 14 and 20 are not marked empty; their chapel
                                                // and farming flags are cleared instead. Every other
                                                // code becomes empty and unpressed.
                                                if ((structure.GetComponent<BuildingScript>().building != 14) && (structure.GetComponent<BuildingScript>().building != 20))
                                                {
                                                    structure.GetComponent<BuildingScript>().empty = true;
                                                    structure.GetComponent<BuildingScript>().pressed = false;
                                                }
                                                else
                                                {
                                                    structure.GetComponent<BuildingScript>().chapel = false;
                                                    structure.GetComponent<BuildingScript>().farming = false;
                                                }
                                            }
                                            // work 11 and 12 free the structure and stop its
                                            // Animator.
                                            if ((work == 11) || (work == 12))
                                            {
                                                structure.GetComponent<BuildingScript>().empty = true;
                                                structure.GetComponent<BuildingScript>().pressed = false;
                                                structure.GetComponent<Animator>().Stop();
                                            }
                                            autowork = false;
                                            workprocess = false;
                                            workbool = false;
                                        }
                                        down = false;
                                        travel = false;
                                        upmine = false;
                                        downer = false;
                                        upper = false;
                                        swim = false;
                                        fight = false;
                                        // The go-home state itself. On the surface fightoff and
                                        // outoffight are set. In the mine upmine is set instead,
                                        // so the minion climbs first. In tropic or the dungeon
                                        // neither is set, and the order only releases work.
                                        if ((!tropic)&&(!dungeon))
                                        {
                                            if (!mining)
                                            {
                                                fightoff = true;
                                                outoffight = true;
                                            }
                                            else
                                            {
                                                upmine = true;
                                            }
                                        }
                                        autowork = false;
                                        stonebool = false;
                                        if (gender == 0)
                                        {
                                            int randhome1 = UnityEngine.Random.Range(1, 5);
                                            thissource.Stop();
                                            if ((Locale.Language == "Russian") || (Locale.Language == "Ukrainian"))
                                            {
                                                if (randhome1 == 1)
                                                {
                                                    thissource.PlayOneShot(rwclick1);
                                                }
                                                if (randhome1 == 2)
                                                {
                                                    thissource.PlayOneShot(rwclick2);
                                                }
                                                if (randhome1 == 3)
                                                {
                                                    thissource.PlayOneShot(rwclick3);
                                                }
                                                if (randhome1 == 4)
                                                {
                                                    thissource.PlayOneShot(rwclick4);
                                                }
                                            }
                                            else
                                            {
                                                if (randhome1 == 1)
                                                {
                                                    thissource.PlayOneShot(wclick1);
                                                }
                                                if (randhome1 == 2)
                                                {
                                                    thissource.PlayOneShot(wclick2);
                                                }
                                                if (randhome1 == 3)
                                                {
                                                    thissource.PlayOneShot(wclick3);
                                                }
                                                if (randhome1 == 4)
                                                {
                                                    thissource.PlayOneShot(wclick4);
                                                }
                                            }
                                        }
                                        if (gender == 1)
                                        {
                                            int randhome2 = UnityEngine.Random.Range(1, 5);
                                            thissource.Stop();
                                            if ((Locale.Language == "Russian") || (Locale.Language == "Ukrainian"))
                                            {
                                                if (randhome2 == 1)
                                                {
                                                    thissource.PlayOneShot(rmclick1);
                                                }
                                                if (randhome2 == 2)
                                                {
                                                    thissource.PlayOneShot(rmclick2);
                                                }
                                                if (randhome2 == 3)
                                                {
                                                    thissource.PlayOneShot(rmclick3);
                                                }
                                                if (randhome2 == 4)
                                                {
                                                    thissource.PlayOneShot(rmclick4);
                                                }
                                            }
                                            else
                                            {
                                                if (randhome2 == 1)
                                                {
                                                    thissource.PlayOneShot(mclick1);
                                                }
                                                if (randhome2 == 2)
                                                {
                                                    thissource.PlayOneShot(mclick2);
                                                }
                                                if (randhome2 == 3)
                                                {
                                                    thissource.PlayOneShot(mclick3);
                                                }
                                                if (randhome2 == 4)
                                                {
                                                    thissource.PlayOneShot(mclick4);
                                                }
                                            }
                                        }
                                        chosen = false;
                                        SR.material = defaultone;
                                        DNS.open4 = true;
                                        DNS.aborchoose = false;
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // Cancel works only outside the dungeon; it clears fightoff and closes the
                        // panel.
                        if ((GUI.Button(new Rect(Screen.width / 2 + Perc(3.6f), Screen.height - Perc(8.5f), Perc(8), Perc(8)), gohome))&&(!dungeon))
                        {
                            fightoff = false;
                            DNS.open4 = true;
                            chosen = false;
                            SR.material = defaultone;
                            DNS.aborchoose = false;
                        }
                        // autotexture over the button marks go-home as the active order.
                        GUI.DrawTexture(new Rect(Screen.width / 2 + Perc(3.6f), Screen.height - Perc(8.5f), Perc(8), Perc(8)), autotexture);
                    }
                    // Outside the mine this slot is the hunt order; inside the mine the same slot
                    // is the gathering order in the else branch.
                    if (!mining)
                    {
                        // && binds tighter than ||, so this reads !autowork || (autowork &&
                        // !hunting) || (workbool && work == 7). The start button gives way to the
                        // cancel branch only when autowork and hunting are both set and the minion
                        // is not on defence work 7.
                        if ((!autowork) || ((autowork) && (!hunting) || (workbool) && (work == 7)))
                        {
                            // The button is evaluated first and always drawn. The order starts
                            // only when an animal target already exists, the minion is free of
                            // every listed activity, sleep is above 0, the minion is outside the
                            // mine and dungeon, and DNS.tribute is clear.
                            if ((GUI.Button(new Rect(Screen.width / 2 - Perc(4.7f), Screen.height - Perc(8.5f), Perc(8), Perc(8)), bowt)) &&
                                (animal != null) && (!sleepbool) && (!drinkbool) && (!drinking) && (!tropic) && (!mining) && (!dungeon) && (!post) && (!carrying) && (!workbool) && (!plantprocess) && (!swim) && (!sleepbool) && (sleep > 0f) && (!bushbool) && (!drinking) && (!fight) && (!hunting) && (!deplantbool) && (!plantsbool) && (!mining) && (!upmine) && (!down) && (!plantprocess) && (!learning) && (!DNS.tribute))
                            {
                                // Starting a hunt sets hunting with work 1; autowork is set after
                                // the voice line.
                                fightoff = false;
                                hunting = true;
                                work = 1;
                                if (gender == 0)
								{
									int randhunt1 = UnityEngine.Random.Range (1, 5);
                                    thissource.Stop();
									if ((Locale.Language == "Russian") || (Locale.Language == "Ukrainian"))
									{
										if (randhunt1 == 1)
										{
                                            thissource.PlayOneShot(rwclick1);
										}
										if (randhunt1 == 2)
										{
                                            thissource.PlayOneShot(rwclick2);
										}
										if (randhunt1 == 3)
										{
                                            thissource.PlayOneShot(rwclick3);
										}
										if (randhunt1 == 4)
										{
                                            thissource.PlayOneShot(rwclick4);
										}
									}
									else
									{
										if (randhunt1 == 1)
										{
                                            thissource.PlayOneShot(wclick1);
										}
										if (randhunt1 == 2)
										{
                                            thissource.PlayOneShot(wclick2);
										}
										if (randhunt1 == 3)
										{
                                            thissource.PlayOneShot(wclick3);
										}
										if (randhunt1 == 4)
										{
                                            thissource.PlayOneShot(wclick4);
										}
									}
								}
								if (gender == 1)
								{
									int randhunt2 = UnityEngine.Random.Range (1, 5);
                                    thissource.Stop();
									if ((Locale.Language == "Russian") || (Locale.Language == "Ukrainian"))
									{
										if (randhunt2 == 1)
										{
                                            thissource.PlayOneShot(rmclick1);
										}
										if (randhunt2 == 2)
										{
                                            thissource.PlayOneShot(rmclick2);
										}
										if (randhunt2 == 3)
										{
                                            thissource.PlayOneShot(rmclick3);
										}
										if (randhunt2 == 4)
										{
                                            thissource.PlayOneShot(rmclick4);
										}
									}
									else
									{
										if (randhunt2 == 1)
										{
                                            thissource.PlayOneShot(mclick1);
										}
										if (randhunt2 == 2)
										{
                                            thissource.PlayOneShot(mclick2);
										}
										if (randhunt2 == 3)
										{
                                            thissource.PlayOneShot(mclick3);
										}
										if (randhunt2 == 4)
										{
                                            thissource.PlayOneShot(mclick4);
										}
									}
								}
                                autowork = true;
                                // The target is claimed by clearing its empty flag, on
                                // AnimalScript when present, otherwise on RabbitScript.
                                if (animal != null)
                                {
                                    if (animal.GetComponent<AnimalScript>() != null)
                                    {
                                        animal.GetComponent<AnimalScript>().empty = false;
                                    }
                                    else if (animal.GetComponent<RabbitScript>() != null)
                                    {
                                        animal.GetComponent<RabbitScript>().empty = false;
                                    }
                                }
                                chosen = false;
                                SR.material = defaultone;
                                DNS.open4 = true;
                                DNS.aborchoose = false;
                            }
                        }
                        else if (autowork)
                        {
                            // Cancel appears while hunting, or while carrying hunt goods (carry 4
                            // or 6) on work 1. It frees the animal, drops the reference and AniID,
                            // and stops autowork.
                            if ((hunting) || ((carry == 4 || carry == 6) && (carrying) && (work == 1)))
                            {
                                if (GUI.Button(new Rect(Screen.width / 2 - Perc(4.7f), Screen.height - Perc(8.5f), Perc(8), Perc(8)), bowt))
                                {
                                    hunting = false;
                                    workprocess = false;
                                    fightoff = false;
                                    if (animal != null)
                                    {
                                        if (animal.GetComponent<AnimalScript>() != null)
                                        {
                                            animal.GetComponent<AnimalScript>().empty = true;
                                        }
                                        else if (animal.GetComponent<RabbitScript>() != null)
                                        {
                                            animal.GetComponent<RabbitScript>().empty = true;
                                        }
                                    }
                                    animal = null;
                                    AniID = "";
                                    autowork = false;
                                    DNS.open4 = true;
                                    chosen = false;
                                    SR.material = defaultone;
                                    DNS.aborchoose = false;
                                }
                                // The hunt button is highlighted as the active order in this
                                // state.
                                GUI.DrawTexture(new Rect(Screen.width / 2 - Perc(4.7f), Screen.height - Perc(8.5f), Perc(8), Perc(8)), autotexture);
                            }
                        }
                    }
                    else
                    {
                        // In the mine this slot starts gathering (busht). The condition reduces to
                        // !autowork || !bushbool.
                        if ((!autowork) || (autowork) && (!bushbool))
                        {
                            // Gathering needs the same kind of idle state as the other orders,
                            // with sleep above 0 and DNS.tribute clear; the button always draws
                            // first.
                            if ((GUI.Button(new Rect(Screen.width / 2 - Perc(4.7f), Screen.height - Perc(8.5f), Perc(8), Perc(8)), busht)) && (!sleepbool) && (!drinkbool) && (!drinking) && (!tropic) && (!dungeon) && (!post) && (!carrying) && (!workbool) && (!plantprocess) && (!swim) && (!sleepbool) && (sleep > 0f) && (!bushbool) && (!drinking) && (!fight) && (!hunting) && (!deplantbool) && (!plantsbool) && (!upmine) && (!down) && (!plantprocess) && (!learning) && (!DNS.tribute))
                            {
                                // worktimer is drawn between DNS.mintimer and maxtimer -
                                // bushcount*5, so experience lowers the top of the range. Example:
                                // mintimer 100, maxtimer 400 and bushcount 10 give 100 to 350.
                                worktimer = UnityEngine.Random.Range(DNS.mintimer, maxtimer - (bushcount * 5));
                                bushbool = true;
                                autowork = true;
                                // Stop runs once, before the gender branch.
                                thissource.Stop();
                                if (gender == 0)
								{
									// Range(1, 4) on ints returns 1 to 3, so only the first three
									// clips are picked in this block, and only "Russian" selects
									// the r clips here.
									int randangle1 = UnityEngine.Random.Range (1, 4);
									if (Locale.Language == "Russian")
									{
										if (randangle1 == 1)
										{
                                            thissource.PlayOneShot(rwclick1);
										}
										if (randangle1 == 2)
										{
                                            thissource.PlayOneShot(rwclick2);
										}
										if (randangle1 == 3)
										{
                                            thissource.PlayOneShot(rwclick3);
										}
										if (randangle1 == 4)
										{
                                            thissource.PlayOneShot(rwclick4);
										}
									}
									else
									{
										if (randangle1 == 1)
										{
                                            thissource.PlayOneShot(wclick1);
										}
										if (randangle1 == 2)
										{
                                            thissource.PlayOneShot(wclick2);
										}
										if (randangle1 == 3)
										{
                                            thissource.PlayOneShot(wclick3);
										}
										if (randangle1 == 4)
										{
                                            thissource.PlayOneShot(wclick4);
										}
									}
								}
								else
								{
									int randagle2 = UnityEngine.Random.Range (1, 4);
									if (Locale.Language == "Russian")
									{
										if (randagle2 == 1)
										{
                                            thissource.PlayOneShot(rmclick1);
										}
										if (randagle2 == 2)
										{
                                            thissource.PlayOneShot(rmclick2);
										}
										if (randagle2 == 3)
										{
                                            thissource.PlayOneShot(rmclick3);
										}
										if (randagle2 == 4)
										{
                                            thissource.PlayOneShot(rmclick4);
										}
									}
									else
									{
										if (randagle2 == 1)
										{
                                            thissource.PlayOneShot(mclick1);
										}
										if (randagle2 == 2)
										{
                                            thissource.PlayOneShot(mclick2);
										}
										if (randagle2 == 3)
										{
                                            thissource.PlayOneShot(mclick3);
										}
										if (randagle2 == 4)
										{
                                            thissource.PlayOneShot(mclick4);
										}
									}
								}
                                chosen = false;
                                SR.material = defaultone;
                                DNS.open4 = true;
                                DNS.aborchoose = false;
                            }
                        }
                        else if (autowork)
                        {
                            // Cancel gathering appears while bushbool is set or while carrying
                            // carry 7. It frees the bush if it still exists, clears AniID and
                            // stops autowork.
                            if ((bushbool) || ((carry == 7) && (carrying)))
                            {
                                if (GUI.Button(new Rect(Screen.width / 2 - Perc(4.7f), Screen.height - Perc(8.5f), Perc(8), Perc(8)), busht))
                                {
                                    bushbool = false;
                                    workprocess = false;
                                    fightoff = false;
                                    if (bush != null)
                                    {
                                        bush.GetComponent<ObjectScript>().empty = true;
                                    }
                                    AniID = "";
                                    autowork = false;
                                    DNS.open4 = true;
                                    chosen = false;
                                    SR.material = defaultone;
                                    DNS.aborchoose = false;
                                }
                                GUI.DrawTexture(new Rect(Screen.width / 2 - Perc(4.7f), Screen.height - Perc(8.5f), Perc(8), Perc(8)), autotexture);
                            }
                        }
                    }
                    // On the surface, outside the dungeon, this slot is the chop-wood order
                    // (axetexture).
                    if (!mining && !dungeon)
                    {
                        // The start button shows while autowork is clear or while defend is set.
                        if ((!autowork && !mining && !dungeon) || (defend))
                        {
                            // Chopping needs no sex, reproprocess, drinking or sleep, no other job
                            // or load, sleep above 0, and DNS.tribute clear.
                            if ((GUI.Button(new Rect(Screen.width / 2 - Perc(21.2f), Screen.height - Perc(8.5f), Perc(8), Perc(8)), axetexture)) && (!sex) && (!reproprocess) && (!drinkbool) && (!drinking) && (!sleepbool) && (!post) && (!carrying) && (!workbool) && (!plantprocess) && (!dungeon) && (!swim) && (!sleepbool) && (sleep > 0f) && (!bushbool) && (!drinking) && (!fight) && (!hunting) && (!deplantbool) && (!plantsbool) && (!upmine) && (!down) && (!plantprocess) && (!learning) && (!DNS.tribute))
                            {
                                sex = false;
                                fightoff = false;
                                sleepbool = false;
                                plantsbool = false;
                                // sleepingtimer is rerolled to 500-999 when work starts.
                                sleepingtimer = UnityEngine.Random.Range(500, 1000);
                                work = 1;
                                // worktimer depends on DNS.foodtype. Up to 2 gives mintimer +
                                // treecount*5 to 600; 3 gives mintimer*0.75 + treecount*5 to 550;
                                // 4 gives mintimer*0.70 + treecount*5 to 525. With mintimer 200,
                                // treecount 10 and foodtype 3, the draw runs from 200 to 550.
                                // Other foodtype values keep the old worktimer.
                                if (DNS.foodtype <= 2)
                                {
                                    worktimer = UnityEngine.Random.Range(mintimer + (treecount * 5), 600);
                                }
                                if (DNS.foodtype == 3)
                                {
                                    worktimer = UnityEngine.Random.Range(mintimer * 0.75f + (treecount * 5), 550);
                                }
                                if (DNS.foodtype == 4)
                                {
                                    worktimer = UnityEngine.Random.Range(mintimer * 0.70f + (treecount * 5), 525);
                                }
                                // With DNS.nogod, a fresh draw from the same range is halved and
                                // replaces the first draw, so the example above becomes 100 to
                                // 275.
                                if (DNS.nogod)
                                {
                                    if (DNS.foodtype <= 2)
                                    {
                                        worktimer = UnityEngine.Random.Range(mintimer + (treecount * 5), 600) / 2f;
                                    }
                                    if (DNS.foodtype == 3)
                                    {
                                        worktimer = UnityEngine.Random.Range(mintimer * 0.75f + (treecount * 5), 550) / 2f;
                                    }
                                    if (DNS.foodtype == 4)
                                    {
                                        worktimer = UnityEngine.Random.Range(mintimer * 0.70f + (treecount * 5), 525) / 2f;
                                    }
                                }
                                // workbool with work 1 marks tree work; the tree itself is not
                                // chosen in this method.
                                workbool = true;
								if (gender == 0)
								{
                                    int randch1 = UnityEngine.Random.Range (1, 5);
                                    thissource.Stop();
									if  ((Locale.Language == "Russian") || (Locale.Language == "Ukrainian"))
									{
										if (randch1 == 1)
										{
                                            thissource.PlayOneShot(rwclick1);
										}
										if (randch1 == 2)
										{
                                            thissource.PlayOneShot(rwclick2);
										}
										if (randch1 == 3)
										{
                                            thissource.PlayOneShot(rwclick3);
										}
										if (randch1 == 4)
										{
                                            thissource.PlayOneShot(rwclick4);
										}
									}
									else
									{
										if (randch1 == 1)
										{
                                            thissource.PlayOneShot(wclick1);
										}
										if (randch1 == 2)
										{
                                            thissource.PlayOneShot(wclick2);
										}
										if (randch1 == 3)
										{
                                            thissource.PlayOneShot(wclick3);
										}
										if (randch1 == 4)
										{
                                            thissource.PlayOneShot(wclick4);
										}
									}
								}
								if (gender == 1)
								{
                                    int randch2 = UnityEngine.Random.Range (1, 5);
                                    thissource.Stop();
									if  ((Locale.Language == "Russian") || (Locale.Language == "Ukrainian"))
									{
										if (randch2 == 1)
										{
                                            thissource.PlayOneShot(rmclick1);
										}
										if (randch2 == 2)
										{
                                            thissource.PlayOneShot(rmclick2);
										}
										if (randch2 == 3)
										{
                                            thissource.PlayOneShot(rmclick3);
										}
										if (randch2 == 4)
										{
                                            thissource.PlayOneShot(rmclick4);
										}
									}
									else
									{
										if (randch2 == 1)
										{
                                            thissource.PlayOneShot(mclick1);
										}
										if (randch2 == 2)
										{
                                            thissource.PlayOneShot(mclick2);
										}
										if (randch2 == 3)
										{
                                            thissource.PlayOneShot(mclick3);
										}
										if (randch2 == 4)
										{
                                            thissource.PlayOneShot(mclick4);
										}
									}
								}
                                // autowork is set once the voice line has been chosen; the panel
                                // then closes.
                                autowork = true;
                                DNS.open4 = true;
                                chosen = false;
                                SR.material = defaultone;
                                DNS.aborchoose = false;
                            }
                        }
                        // Cancel chop applies to autowork with work 1, 3 or 5; the parentheses
                        // make each test an autowork && work pair.
                        if ((autowork) && (work == 1) || ((autowork) && (work == 3)) || ((autowork) && (work == 5)))
                        {
                            // The click is ignored while hunting, because a hunt also uses work 1.
                            if ((GUI.Button(new Rect(Screen.width / 2 - Perc(21.2f), Screen.height - Perc(8.5f), Perc(8), Perc(8)), axetexture)) && (!hunting))
                            {
                                // It is also ignored while carrying hunt goods (carry 4 or 6).
                                if (!((carry == 4 || carry == 6) && (carrying)))
                                {
                                    workbool = false;
                                    animate = false;
                                    workprocess = false;
                                    fightoff = false;
                                    if (tree != null)
                                    {
                                        tree.GetComponent<ObjectScript>().empty = true;
                                        tree = null;
                                        TreeID = "";
                                    }
                                    DNS.open4 = true;
                                    autowork = false;
                                    chosen = false;
                                    SR.material = defaultone;
                                    DNS.aborchoose = false;
                                }
                            }
                            // The button is highlighted while working or carrying carry 1, but not
                            // during a hunt.
                            if ((workbool) || ((carry == 1) && (carrying)))
                            {
                                if (!hunting)
                                {
                                    GUI.DrawTexture(new Rect(Screen.width / 2 - Perc(21.2f), Screen.height - Perc(8.5f), Perc(8), Perc(8)), autotexture);
                                }
                            }
                        }
                    }
                    else
                    {
                        // In the mine or dungeon this slot sends the minion up (upicon). It is
                        // hidden once upmine or upper is set, and the cancel button below takes
                        // its place.
                        if ((!upmine) && (!upper) && (GUI.Button(new Rect(Screen.width / 2 - Perc(21.2f), Screen.height - Perc(8.5f), Perc(8), Perc(8)), upicon)))
                        {
                            // Same release sequence as go home, including the work 7 defpoint
                            // teardown.
                            sexperiod = 2000f;
                            if (reproprocess)
                            {
                                partner.GetComponent<Aborigen>().reproprocess = false;
                                partner.GetComponent<Aborigen>().sex = false;
                                sex = false;
                                reproprocess = false;
                            }
                            if (deplantbool)
                            {
                                wheat.GetComponent<ObjectScript>().empty = true;
                                wheat.GetComponent<ObjectScript>().pressed = false;
                                deplantbool = false;
                            }
                            if (learning)
                            {
                                barracks.GetComponent<BuildingScript>().empty = true;
                                learning = false;
                            }
                            if (hunting)
                            {
                                if (animal != null)
                                {
                                    if (animal.GetComponent<AnimalScript>() != null)
                                    {
                                        animal.GetComponent<AnimalScript>().fight = false;
                                        animal.GetComponent<AnimalScript>().taming = false;
                                        if ((animal.GetComponent<AnimalScript>().farm != null) && (animal.GetComponent<AnimalScript>().specialization == 1))
                                        {
                                            animal.GetComponent<AnimalScript>().farm.GetComponent<BuildingScript>().empty = true;
                                            animal.GetComponent<AnimalScript>().farm.GetComponent<BuildingScript>().pressed = false;
                                        }
                                        animal.GetComponent<AnimalScript>().empty = true;
                                    }
                                    else
                                    {
                                        animal.GetComponent<RabbitScript>().empty = true;
                                    }
                                    AniID = "";
                                }
                                hunting = false;
                                fight = false;
                                if (gender == 1)
								{
                                    transform.position = new Vector2 (transform.position.x, -1.7f);
								}
								if (gender == 0)
								{
                                    transform.position = new Vector2 (transform.position.x, -1.7f);
								}
                            }
                            if (post)
                            {
                                outpost.GetComponent<BuildingScript>().empty = true;
                                outpost = null;
                                post = false;
                            }
                            if (plantprocess)
                            {
                                farm.GetComponent<BuildingScript>().empty = true;
                                plantsbool = false;
                                planting = false;
                                plantprocess = false;
                            }
                            if (bushbool)
                            {
                                bush.GetComponent<ObjectScript>().empty = true;
                                bush.GetComponent<ObjectScript>().pressed = false;
                                bushbool = false;
                            }
                            if (workbool)
                            {
                                if ((work == 1) || (work == 3))
                                {
                                    tree.GetComponent<ObjectScript>().empty = true;
                                    TreeID = "";
                                    tree = null;
                                }
                                if ((work == 2) || (work == 4) || (work == 5))
                                {
                                    stone.GetComponent<ObjectScript>().empty = true;
                                    StoneID = "";
                                    stone = null;
                                }
                                if (work == 7)
                                {
                                    defend = false;
                                    if (defpoint != null)
                                    {
                                        Destroy(defpoint);
                                    }
                                }
                                if (work == 8)
                                {
                                    if (structure.GetComponent<BuildingScript>().building == 4)
                                    {
                                        DNS.smithman = null;
                                        DNS.smithmans = "";
                                    }
                                    if (structure.GetComponent<BuildingScript>().building == 6)
                                    {
                                        DNS.millman = null;
                                        DNS.millmans = "";
                                    }
                                    if (structure.GetComponent<BuildingScript>().building == 7)
                                    {
                                        DNS.chapelman = null;
                                        DNS.chapelmans = "";
                                    }
                                    if (structure.GetComponent<BuildingScript>().building == 8)
                                    {
                                        DNS.bakeman = null;
                                        DNS.bakemans = "";
                                    }
                                    if (structure.GetComponent<BuildingScript>().building == 14)
                                    {
                                        DNS.pigman = null;
                                        DNS.pigmans = "";
                                    }
                                    if (structure.GetComponent<BuildingScript>().building == 18)
                                    {
                                        DNS.smeltman = null;
                                        DNS.smeltmans = "";
                                    }
                                    if (structure.GetComponent<BuildingScript>().building == 20)
                                    {
                                        DNS.healman = null;
                                        DNS.healmans = "";
                                    }
                                    if (structure.GetComponent<BuildingScript>().building == 21)
                                    {
                                        DNS.bathman = null;
                                        DNS.bathmans = "";
                                    }
                                    if (structure.GetComponent<BuildingScript>().building == 22)
                                    {
                                        DNS.henman = null;
                                        DNS.henmans = "";
                                    }
                                    if (structure.GetComponent<BuildingScript>().building == 45)
                                    {
                                        DNS.tavernman = null;
                                        DNS.tavernmans = "";
                                    }

                                    if (structure.tag == "fisherhouse")
                                    {
                                        DNS.wood += 10;
                                        DNS.stone += 5;
                                    }
                                    if ((structure.GetComponent<BuildingScript>().building != 14) && (structure.GetComponent<BuildingScript>().building != 20))
                                    {
                                        structure.GetComponent<BuildingScript>().empty = true;
                                        structure.GetComponent<BuildingScript>().pressed = false;
                                    }
                                    else
                                    {
                                        structure.GetComponent<BuildingScript>().chapel = false;
                                        structure.GetComponent<BuildingScript>().farming = false;
                                    }
                                }
                                if ((work == 11) || (work == 12))
                                {
                                    structure.GetComponent<BuildingScript>().empty = true;
                                    structure.GetComponent<BuildingScript>().pressed = false;
                                    structure.GetComponent<Animator>().Stop();
                                }
                                autowork = false;
                                workprocess = false;
                                workbool = false;
                            }
                            // travel is cleared before the climb flag is set.
                            travel = false;
                            // Climb target: outside the dungeon (the mine) upmine is set; in the
                            // dungeon upper is set.
                            if (!dungeon)
                            {
                                upmine = true;
                            }
                            else
                            {
                                upper = true;
                            }
                            downer = false;
                            swim = false;
                            fight = false;
                            fightoff = false;
                            autowork = false;
                            stonebool = false;
                            if (gender == 0)
                            {
                                int randup1 = UnityEngine.Random.Range(1, 5);
                                thissource.Stop();
                                if ((Locale.Language == "Russian") || (Locale.Language == "Ukrainian"))
                                {
                                    if (randup1 == 1)
                                    {
                                        thissource.PlayOneShot(rwclick1);
                                    }
                                    if (randup1 == 2)
                                    {
                                        thissource.PlayOneShot(rwclick2);
                                    }
                                    if (randup1 == 3)
                                    {
                                        thissource.PlayOneShot(rwclick3);
                                    }
                                    if (randup1 == 4)
                                    {
                                        thissource.PlayOneShot(rwclick4);
                                    }
                                }
                                else
                                {
                                    if (randup1 == 1)
                                    {
                                        thissource.PlayOneShot(wclick1);
                                    }
                                    if (randup1 == 2)
                                    {
                                        thissource.PlayOneShot(wclick2);
                                    }
                                    if (randup1 == 3)
                                    {
                                        thissource.PlayOneShot(wclick3);
                                    }
                                    if (randup1 == 4)
                                    {
                                        thissource.PlayOneShot(wclick4);
                                    }
                                }
                            }
                            if (gender == 1)
                            {
                                int randup2 = UnityEngine.Random.Range(1, 5);
                                thissource.Stop();
                                if ((Locale.Language == "Russian") || (Locale.Language == "Ukrainian"))
                                {
                                    if (randup2 == 1)
                                    {
                                        thissource.PlayOneShot(rmclick1);
                                    }
                                    if (randup2 == 2)
                                    {
                                        thissource.PlayOneShot(rmclick2);
                                    }
                                    if (randup2 == 3)
                                    {
                                        thissource.PlayOneShot(rmclick3);
                                    }
                                    if (randup2 == 4)
                                    {
                                        thissource.PlayOneShot(rmclick4);
                                    }
                                }
                                else
                                {
                                    if (randup2 == 1)
                                    {
                                        thissource.PlayOneShot(mclick1);
                                    }
                                    if (randup2 == 2)
                                    {
                                        thissource.PlayOneShot(mclick2);
                                    }
                                    if (randup2 == 3)
                                    {
                                        thissource.PlayOneShot(mclick3);
                                    }
                                    if (randup2 == 4)
                                    {
                                        thissource.PlayOneShot(mclick4);
                                    }
                                }
                            }
                            chosen = false;
                            SR.material = defaultone;
                            DNS.open4 = true;
                            DNS.aborchoose = false;
                        }
                        // While either climb flag is set, the same slot cancels the climb and is
                        // highlighted.
                        if ((upmine) || (upper))
                        {
                            if (GUI.Button(new Rect(Screen.width / 2 - Perc(21.2f), Screen.height - Perc(8.5f), Perc(8), Perc(8)), upicon))
                            {
                                upmine = false;
                                upper = false;
                                chosen = false;
                                upmine = false;
                                DNS.aborchoose = false;
                                DNS.open4 = true;
                            }
                            GUI.DrawTexture(new Rect(Screen.width / 2 - Perc(21.2f), Screen.height - Perc(8.5f), Perc(8), Perc(8)), autotexture);
                        }
                    }
                    // In the mine the slot at centre minus Perc(12.95) is the stone order
                    // (stonetexture).
                    if (mining)
                    {
                        // Reads !autowork || (autowork && !workbool), so the start button is
                        // hidden only while autowork and workbool are both set.
                        if ((!autowork) || ((autowork)) && (!workbool))
                        {
                            // The button always draws; the order also needs mining set, no upmine,
                            // and DNS.tribute clear.
                            if ((GUI.Button(new Rect(Screen.width / 2 - Perc(12.95f), Screen.height - Perc(8.5f), Perc(8), Perc(8)), stonetexture)) && (!sex) && (!drinkbool) && (!drinking) && (!reproprocess) && (!sleepbool) && (!workbool) && (!carrying) && (!post) && (mining) && (!dungeon) && (!sleepbool) && (!swim) && (!tropic) && (!upmine) && (!workbool) && (!DNS.tribute))
                            {
                                sex = false;
                                fightoff = false;
                                sleepbool = false;
                                plantsbool = false;
                                sleepingtimer = UnityEngine.Random.Range(500, 1000);
                                work = 2;
                                // Same foodtype and nogod timing as the chop order, with
                                // stonecount as the experience term. For example, mintimer 200,
                                // stonecount 20 and foodtype 4 draw from 240 to 525.
                                if (DNS.foodtype <= 2)
                                {
                                    worktimer = UnityEngine.Random.Range(mintimer + (stonecount * 5), 600);
                                }
                                if (DNS.foodtype == 3)
                                {
                                    worktimer = UnityEngine.Random.Range(mintimer * 0.75f + (stonecount * 5), 550);
                                }
                                if (DNS.foodtype == 4)
                                {
                                    worktimer = UnityEngine.Random.Range(mintimer * 0.70f + (stonecount * 5), 525);
                                }
                                if (DNS.nogod)
                                {
                                    if (DNS.foodtype <= 2)
                                    {
                                        worktimer = UnityEngine.Random.Range(mintimer + (stonecount * 5), 600) / 2f;
                                    }
                                    if (DNS.foodtype == 3)
                                    {
                                        worktimer = UnityEngine.Random.Range(mintimer * 0.75f + (stonecount * 5), 550) / 2f;
                                    }
                                    if (DNS.foodtype == 4)
                                    {
                                        worktimer = UnityEngine.Random.Range(mintimer * 0.70f + (stonecount * 5), 525) / 2f;
                                    }
                                }
                                workbool = true;
								if (gender == 0)
								{
                                    int randma1 = UnityEngine.Random.Range (1, 5);
                                    thissource.Stop();
									if ((Locale.Language == "Russian") || (Locale.Language == "Ukrainian"))
									{
										if (randma1 == 1)
										{
                                            thissource.PlayOneShot(rwclick1);
										}
										if (randma1 == 2)
										{
                                            thissource.PlayOneShot(rwclick2);
										}
										if (randma1 == 3)
										{
                                            thissource.PlayOneShot(rwclick3);
										}
										if (randma1 == 4)
										{
                                            thissource.PlayOneShot(rwclick4);
										}
									}
									else
									{
										if (randma1 == 1)
										{
                                            thissource.PlayOneShot(wclick1);
										}
										if (randma1 == 2)
										{
                                            thissource.PlayOneShot(wclick2);
										}
										if (randma1 == 3)
										{
                                            thissource.PlayOneShot(wclick3);
										}
										if (randma1 == 4)
										{
                                            thissource.PlayOneShot(wclick4);
										}
									}
								}
								if (gender == 1)
								{
                                    int randma2 = UnityEngine.Random.Range (1, 5);
                                    thissource.Stop();
									if  ((Locale.Language == "Russian") || (Locale.Language == "Ukrainian"))
									{
										if (randma2 == 1)
										{
                                            thissource.PlayOneShot(rmclick1);
										}
										if (randma2 == 2)
										{
                                            thissource.PlayOneShot(rmclick2);
										}
										if (randma2 == 3)
										{
                                            thissource.PlayOneShot(rmclick3);
										}
										if (randma2 == 4)
										{
                                            thissource.PlayOneShot(rmclick4);
										}
									}
									else
									{
										if (randma2 == 1)
										{
                                            thissource.PlayOneShot(mclick1);
										}
										if (randma2 == 2)
										{
                                            thissource.PlayOneShot(mclick2);
										}
										if (randma2 == 3)
										{
                                            thissource.PlayOneShot(mclick3);
										}
										if (randma2 == 4)
										{
                                            thissource.PlayOneShot(mclick4);
										}
									}
								}
                                autowork = true;
                                DNS.open4 = true;
                                chosen = false;
                                SR.material = defaultone;
                                DNS.aborchoose = false;
                            }
                        }
                        // Cancel covers autowork with work 2, 4 or 5. The stone is freed and
                        // StoneID cleared, while the stone reference itself is kept.
                        if ((autowork) && (work == 2) || ((autowork) && (work == 4)) || ((autowork) && (work == 5)))
                        {
                            if (GUI.Button(new Rect(Screen.width / 2 - Perc(12.95f), Screen.height - Perc(8.5f), Perc(8), Perc(8)), stonetexture))
                            {
                                workprocess = false;
                                workbool = false;
                                animate = false;
                                fightoff = false;
                                // Stop halts this minion's audio source on cancel.
                                thissource.Stop();
                                if (stone != null)
                                {
                                    stone.GetComponent<ObjectScript>().empty = true;
                                    StoneID = "";
                                }
                                autowork = false;
                                DNS.open4 = true;
                                chosen = false;
                                SR.material = defaultone;
                                DNS.aborchoose = false;
                            }
                            // The button is highlighted while working or carrying carry 2.
                            if ((workbool) || ((carry == 2) && (carrying)))
                            {
                                GUI.DrawTexture(new Rect(Screen.width / 2 - Perc(12.95f), Screen.height - Perc(8.5f), Perc(8), Perc(8)), autotexture);
                            }
                        }
                    }
                    // On the surface the same slot is the descend order (downicon).
                    if ((!mining)&&(!dungeon))
                    {
                        if (!down)
                        {
                            // DNS.minebuilt is tested after the button, so the button always draws
                            // but does nothing until the mine exists.
                            if ((GUI.Button(new Rect(Screen.width / 2 - Perc(12.95f), Screen.height - Perc(8.5f), Perc(8), Perc(8)), downicon))&&(DNS.minebuilt))
                            {
                                // Same release sequence as the other orders before descending.
                                sexperiod = 2000f;
                                if (reproprocess)
                                {
                                    partner.GetComponent<Aborigen>().reproprocess = false;
                                    partner.GetComponent<Aborigen>().sex = false;
                                    sex = false;
                                    reproprocess = false;
                                }
                                if (deplantbool)
                                {
                                    wheat.GetComponent<ObjectScript>().empty = true;
                                    wheat.GetComponent<ObjectScript>().pressed = false;
                                    deplantbool = false;
                                }
                                if (learning)
                                {
                                    barracks.GetComponent<BuildingScript>().empty = true;
                                    learning = false;
                                }
                                if (hunting)
                                {
                                    if (animal != null)
                                    {
                                        if (animal.GetComponent<AnimalScript>() != null)
                                        {
                                            animal.GetComponent<AnimalScript>().fight = false;
                                            animal.GetComponent<AnimalScript>().taming = false;
                                            if ((animal.GetComponent<AnimalScript>().farm != null) && (animal.GetComponent<AnimalScript>().specialization == 1))
                                            {
                                                animal.GetComponent<AnimalScript>().farm.GetComponent<BuildingScript>().empty = true;
                                                animal.GetComponent<AnimalScript>().farm.GetComponent<BuildingScript>().pressed = false;
                                            }
                                            animal.GetComponent<AnimalScript>().empty = true;
                                        }
                                        else
                                        {
                                            animal.GetComponent<RabbitScript>().empty = true;
                                        }
                                        AniID = "";
                                    }
                                    hunting = false;
                                    fight = false;
                                    if (gender == 1)
									{
                                        transform.position = new Vector2 (transform.position.x, -1.7f);
									}
									if (gender == 0)
									{
                                        transform.position = new Vector2 (transform.position.x, -1.7f);
									}
                                }
                                if (post)
                                {
                                    outpost.GetComponent<BuildingScript>().empty = true;
                                    outpost = null;
                                    post = false;
                                }
                                if (plantprocess)
                                {
                                    farm.GetComponent<BuildingScript>().empty = true;
                                    plantsbool = false;
                                    planting = false;
                                    plantprocess = false;
                                }
                                if (bushbool)
                                {
                                    bush.GetComponent<ObjectScript>().empty = true;
                                    bush.GetComponent<ObjectScript>().pressed = false;
                                    bushbool = false;
                                }
                                if (workbool)
                                {
                                    if ((work == 1) || (work == 3))
                                    {
                                        tree.GetComponent<ObjectScript>().empty = true;
                                        TreeID = "";
                                        tree = null;
                                    }
                                    if ((work == 2) || (work == 4) || (work == 5))
                                    {
                                        stone.GetComponent<ObjectScript>().empty = true;
                                        StoneID = "";
                                        stone = null;
                                    }
                                    if (work == 7)
                                    {
                                        defend = false;
                                        if (defpoint != null)
                                        {
                                            Destroy(defpoint);
                                        }
                                    }
                                    if (work == 8)
                                    {
                                        if (structure.GetComponent<BuildingScript>().building == 4)
                                        {
                                            DNS.smithman = null;
                                            DNS.smithmans = "";
                                        }
                                        if (structure.GetComponent<BuildingScript>().building == 6)
                                        {
                                            DNS.millman = null;
                                            DNS.millmans = "";
                                        }
                                        if (structure.GetComponent<BuildingScript>().building == 7)
                                        {
                                            DNS.chapelman = null;
                                            DNS.chapelmans = "";
                                        }
                                        if (structure.GetComponent<BuildingScript>().building == 8)
                                        {
                                            DNS.bakeman = null;
                                            DNS.bakemans = "";
                                        }
                                        if (structure.GetComponent<BuildingScript>().building == 14)
                                        {
                                            DNS.pigman = null;
                                            DNS.pigmans = "";
                                        }
                                        if (structure.GetComponent<BuildingScript>().building == 18)
                                        {
                                            DNS.smeltman = null;
                                            DNS.smeltmans = "";
                                        }
                                        if (structure.GetComponent<BuildingScript>().building == 20)
                                        {
                                            DNS.healman = null;
                                            DNS.healmans = "";
                                        }
                                        if (structure.GetComponent<BuildingScript>().building == 21)
                                        {
                                            DNS.bathman = null;
                                            DNS.bathmans = "";
                                        }
                                        if (structure.GetComponent<BuildingScript>().building == 22)
                                        {
                                            DNS.henman = null;
                                            DNS.henmans = "";
                                        }
                                        if (structure.GetComponent<BuildingScript>().building == 45)
                                        {
                                            DNS.tavernman = null;
                                            DNS.tavernmans = "";
                                        }

                                        if (structure.tag == "fisherhouse")
                                        {
                                            DNS.wood += 10;
                                            DNS.stone += 5;
                                        }
                                        if ((structure.GetComponent<BuildingScript>().building != 14) && (structure.GetComponent<BuildingScript>().building != 20))
                                        {
                                            structure.GetComponent<BuildingScript>().empty = true;
                                            structure.GetComponent<BuildingScript>().pressed = false;
                                        }
                                        else
                                        {
                                            structure.GetComponent<BuildingScript>().chapel = false;
                                            structure.GetComponent<BuildingScript>().farming = false;
                                        }
                                    }
                                    if ((work == 11) || (work == 12))
                                    {
                                        structure.GetComponent<BuildingScript>().empty = true;
                                        structure.GetComponent<BuildingScript>().pressed = false;
                                        structure.GetComponent<Animator>().Stop();
                                    }
                                    autowork = false;
                                    workprocess = false;
                                    workbool = false;
                                }
                                travel = false;
                                upmine = false;
                                downer = false;
                                upper = false;
                                swim = false;
                                fight = false;
                                fightoff = false;
                                autowork = false;
                                stonebool = false;
                                if (gender == 0)
                                {
                                    int randdown1 = UnityEngine.Random.Range(1, 5);
                                    thissource.Stop();
                                    if ((Locale.Language == "Russian") || (Locale.Language == "Ukrainian"))
                                    {
                                        if (randdown1 == 1)
                                        {
                                            thissource.PlayOneShot(rwclick1);
                                        }
                                        if (randdown1 == 2)
                                        {
                                            thissource.PlayOneShot(rwclick2);
                                        }
                                        if (randdown1 == 3)
                                        {
                                            thissource.PlayOneShot(rwclick3);
                                        }
                                        if (randdown1 == 4)
                                        {
                                            thissource.PlayOneShot(rwclick4);
                                        }
                                    }
                                    else
                                    {
                                        if (randdown1 == 1)
                                        {
                                            thissource.PlayOneShot(wclick1);
                                        }
                                        if (randdown1 == 2)
                                        {
                                            thissource.PlayOneShot(wclick2);
                                        }
                                        if (randdown1 == 3)
                                        {
                                            thissource.PlayOneShot(wclick3);
                                        }
                                        if (randdown1 == 4)
                                        {
                                            thissource.PlayOneShot(wclick4);
                                        }
                                    }
                                }
                                if (gender == 1)
                                {
                                    int randdown2 = UnityEngine.Random.Range(1, 5);
                                    thissource.Stop();
                                    if ((Locale.Language == "Russian") || (Locale.Language == "Ukrainian"))
                                    {
                                        if (randdown2 == 1)
                                        {
                                            thissource.PlayOneShot(rmclick1);
                                        }
                                        if (randdown2 == 2)
                                        {
                                            thissource.PlayOneShot(rmclick2);
                                        }
                                        if (randdown2 == 3)
                                        {
                                            thissource.PlayOneShot(rmclick3);
                                        }
                                        if (randdown2 == 4)
                                        {
                                            thissource.PlayOneShot(rmclick4);
                                        }
                                    }
                                    else
                                    {
                                        if (randdown2 == 1)
                                        {
                                            thissource.PlayOneShot(mclick1);
                                        }
                                        if (randdown2 == 2)
                                        {
                                            thissource.PlayOneShot(mclick2);
                                        }
                                        if (randdown2 == 3)
                                        {
                                            thissource.PlayOneShot(mclick3);
                                        }
                                        if (randdown2 == 4)
                                        {
                                            thissource.PlayOneShot(mclick4);
                                        }
                                    }
                                }
                                // down is set last, after the release code has cleared the other
                                // movement flags.
                                down = true;
                                chosen = false;
                                SR.material = defaultone;
                                DNS.open4 = true;
                                DNS.aborchoose = false;
                            }
                        }
                        else
                        {
                            // While down is set, the button cancels the descent and is
                            // highlighted.
                            if (GUI.Button(new Rect(Screen.width / 2 - Perc(12.95f), Screen.height - Perc(8.5f), Perc(8), Perc(8)), downicon))
                            {
                                down = false;
                                DNS.open4 = true;
                                chosen = false;
                                SR.material = defaultone;
                                DNS.aborchoose = false;
                            }
                            GUI.DrawTexture(new Rect(Screen.width / 2 - Perc(12.95f), Screen.height - Perc(8.5f), Perc(8), Perc(8)), autotexture);
                        }
                    }
                    // Move order (hover 'Move there'). Surface only, with the same idle
                    // requirements as chop. It sets defchoose, which makes the flag trail the
                    // cursor at the top of this method, and closes the panel.
                    if ((!mining) && (!dungeon))
                    {
                        GUI.skin = inv;
                        // The inv button alignment is set to MiddleCenter and stays that way on
                        // the shared skin.
                        inv.button.alignment = TextAnchor.MiddleCenter;
                        if ((GUI.Button(new Rect(Screen.width / 2 + Perc(11.95f), Screen.height - Perc(8.5f), Perc(8), Perc(8)), deftexture)) && (!sex) && (!drinkbool) && (!drinking) && (!reproprocess) && (!sleepbool) && (!post) && (!carrying) && (!workbool) && (!plantprocess) && (!dungeon) && (!swim) && (!sleepbool) && (sleep > 0f) && (!bushbool) && (!drinking) && (!fight) && (!hunting) && (!deplantbool) && (!plantsbool) && (!mining) && (!upmine) && (!down) && (!plantprocess) && (!learning)&&(!DNS.tribute))
                        {
                            sex = false;
                            fightoff = false;
                            sleepbool = false;
                            plantsbool = false;
                            sleepingtimer = UnityEngine.Random.Range(500, 1000);
                            // defchoose is the only state this order sets on the minion itself,
                            // apart from the timers.
                            defchoose = true;
                            chosen = false;
                            SR.material = defaultone;
                            // worktimer uses the treecount formula here too, including the nogod
                            // halving.
                            if (DNS.foodtype <= 2)
                            {
                                worktimer = UnityEngine.Random.Range(mintimer + (treecount * 5), 600);
                            }
                            if (DNS.foodtype == 3)
                            {
                                worktimer = UnityEngine.Random.Range(mintimer * 0.75f + (treecount * 5), 550);
                            }
                            if (DNS.foodtype == 4)
                            {
                                worktimer = UnityEngine.Random.Range(mintimer * 0.70f + (treecount * 5), 525);
                            }
                            if (DNS.nogod)
                            {
                                if (DNS.foodtype <= 2)
                                {
                                    worktimer = UnityEngine.Random.Range(mintimer + (treecount * 5), 600) / 2f;
                                }
                                if (DNS.foodtype == 3)
                                {
                                    worktimer = UnityEngine.Random.Range(mintimer * 0.75f + (treecount * 5), 550) / 2f;
                                }
                                if (DNS.foodtype == 4)
                                {
                                    worktimer = UnityEngine.Random.Range(mintimer * 0.70f + (treecount * 5), 525) / 2f;
                                }
                            }
                            if (gender == 0)
                            {
                                int justrandomvar = UnityEngine.Random.Range(1, 5);
                                thissource.Stop();
                                if ((Locale.Language == "Russian") || (Locale.Language == "Ukrainian"))
                                {
                                    if (justrandomvar == 1)
                                    {
                                        thissource.PlayOneShot(rwclick1);
                                    }
                                    if (justrandomvar == 2)
                                    {
                                        thissource.PlayOneShot(rwclick2);
                                    }
                                    if (justrandomvar == 3)
                                    {
                                        thissource.PlayOneShot(rwclick3);
                                    }
                                    if (justrandomvar == 4)
                                    {
                                        thissource.PlayOneShot(rwclick4);
                                    }
                                }
                                else
                                {
                                    if (justrandomvar == 1)
                                    {
                                        thissource.PlayOneShot(wclick1);
                                    }
                                    if (justrandomvar == 2)
                                    {
                                        thissource.PlayOneShot(wclick2);
                                    }
                                    if (justrandomvar == 3)
                                    {
                                        thissource.PlayOneShot(wclick3);
                                    }
                                    if (justrandomvar == 4)
                                    {
                                        thissource.PlayOneShot(wclick4);
                                    }
                                }
                            }
                            if (gender == 1)
                            {
                                int justrandomvar1 = UnityEngine.Random.Range(1, 5);
                                thissource.Stop();
                                if ((Locale.Language == "Russian") || (Locale.Language == "Ukrainian"))
                                {
                                    if (justrandomvar1 == 1)
                                    {
                                        thissource.PlayOneShot(rmclick1);
                                    }
                                    if (justrandomvar1 == 2)
                                    {
                                        thissource.PlayOneShot(rmclick2);
                                    }
                                    if (justrandomvar1 == 3)
                                    {
                                        thissource.PlayOneShot(rmclick3);
                                    }
                                    if (justrandomvar1 == 4)
                                    {
                                        thissource.PlayOneShot(rmclick4);
                                    }
                                }
                                else
                                {
                                    if (justrandomvar1 == 1)
                                    {
                                        thissource.PlayOneShot(mclick1);
                                    }
                                    if (justrandomvar1 == 2)
                                    {
                                        thissource.PlayOneShot(mclick2);
                                    }
                                    if (justrandomvar1 == 3)
                                    {
                                        thissource.PlayOneShot(mclick3);
                                    }
                                    if (justrandomvar1 == 4)
                                    {
                                        thissource.PlayOneShot(mclick4);
                                    }
                                }
                            }
                            DNS.open4 = true;
                            chosen = false;
                            SR.material = defaultone;
                            DNS.aborchoose = false;
                        }
                    }
                    // Label alignment on inv goes back to UpperLeft for the tooltips below.
                    inv.label.alignment = TextAnchor.UpperLeft;
                    // Surface hover texts, shown unless work is 5; in the mine the same slots get
                    // different texts below.
                    if ((!mining) && (work != 5))
                    {
                        GUI.skin = inv;
                        Rect walk = new Rect(Screen.width / 2 + Perc(11.95f), Screen.height - Perc(8.5f), Perc(8), Perc(8));
                        if (walk.Contains(Event.current.mousePosition))
                        {
                            GUI.Box(new Rect(Event.current.mousePosition.x - Perc(30), Event.current.mousePosition.y - Perc(10), Perc(30), Perc(10)), "");
                            GUI.Label(new Rect(Event.current.mousePosition.x - Perc(27), Event.current.mousePosition.y - Perc(8), Perc(25), Perc(10)), L.G("'Move there'"));
                        }
                        Rect chop = new Rect(Screen.width / 2 - Perc(21.2f), Screen.height - Perc(8.5f), Perc(8), Perc(8));
                        if (chop.Contains(Event.current.mousePosition))
                        {
                            GUI.Box(new Rect(Event.current.mousePosition.x - Perc(30), Event.current.mousePosition.y - Perc(10), Perc(30), Perc(10)), "");
                            GUI.Label(new Rect(Event.current.mousePosition.x - Perc(27), Event.current.mousePosition.y - Perc(8), Perc(26), Perc(10)), L.G("Makes your minion harvest wood."));
                        }
                        Rect mine = new Rect(Screen.width / 2 - Perc(12.95f), Screen.height - Perc(8.5f), Perc(8), Perc(8));
                        if (mine.Contains(Event.current.mousePosition))
                        {
                            GUI.Box(new Rect(Event.current.mousePosition.x - Perc(30), Event.current.mousePosition.y - Perc(10), Perc(30), Perc(10)), "");
                            GUI.Label(new Rect(Event.current.mousePosition.x - Perc(27), Event.current.mousePosition.y - Perc(8), Perc(25), Perc(10)), L.G("Send your minion to the mine"));
                        }
                        Rect hunt = new Rect(Screen.width / 2 - Perc(4.7f), Screen.height - Perc(8.5f), Perc(8), Perc(8));
                        if (hunt.Contains(Event.current.mousePosition))
                        {
                            GUI.skin = inv;
                            GUI.Box(new Rect(Event.current.mousePosition.x - Perc(30), Event.current.mousePosition.y - Perc(10), Perc(30), Perc(10)), "");
                            GUI.Label(new Rect(Event.current.mousePosition.x - Perc(27), Event.current.mousePosition.y - Perc(8), Perc(25), Perc(20)), L.G("Makes your minion go hunting"));
                        }
                    }
                    if (mining)
                    {
                        GUI.skin = inv;
                        // In the mine the move slot is covered by a locked button at a slightly
                        // offset x of Perc(12.05).
                        GUI.Button(new Rect(Screen.width / 2 + Perc(12.05f), Screen.height - Perc(8.5f), Perc(8), Perc(8)), locked);
                        Rect walk = new Rect(Screen.width / 2 + Perc(11.95f), Screen.height - Perc(8.5f), Perc(8), Perc(8));
                        if (walk.Contains(Event.current.mousePosition))
                        {
                            GUI.Box(new Rect(Event.current.mousePosition.x - Perc(30), Event.current.mousePosition.y - Perc(10), Perc(30), Perc(10)), "");
                            GUI.Label(new Rect(Event.current.mousePosition.x - Perc(27), Event.current.mousePosition.y - Perc(8), Perc(25), Perc(10)), L.G("You should go up first"));
                        }
                        Rect chop = new Rect(Screen.width / 2 - Perc(21.2f), Screen.height - Perc(8.5f), Perc(8), Perc(8));
                        if (chop.Contains(Event.current.mousePosition))
                        {
                            GUI.Box(new Rect(Event.current.mousePosition.x - Perc(30), Event.current.mousePosition.y - Perc(10), Perc(30), Perc(10)), "");
                            GUI.Label(new Rect(Event.current.mousePosition.x - Perc(27), Event.current.mousePosition.y - Perc(8), Perc(25), Perc(20)), L.G("Send your minion outside"));
                        }
                        Rect mine = new Rect(Screen.width / 2 - Perc(12.95f), Screen.height - Perc(8.5f), Perc(8), Perc(8));
                        if (mine.Contains(Event.current.mousePosition))
                        {
                            GUI.Box(new Rect(Event.current.mousePosition.x - Perc(30), Event.current.mousePosition.y - Perc(10), Perc(30), Perc(10)), "");
                            GUI.Label(new Rect(Event.current.mousePosition.x - Perc(27), Event.current.mousePosition.y - Perc(8), Perc(25), Perc(20)), L.G("Makes your minion pick stone"));
                        }
                        Rect hunt = new Rect(Screen.width / 2 - Perc(4.7f), Screen.height - Perc(8.5f), Perc(8), Perc(8));
                        if (hunt.Contains(Event.current.mousePosition))
                        {
                            GUI.skin = inv;
                            GUI.Box(new Rect(Event.current.mousePosition.x - Perc(30), Event.current.mousePosition.y - Perc(10), Perc(30), Perc(10)), "");
                            GUI.Label(new Rect(Event.current.mousePosition.x - Perc(27), Event.current.mousePosition.y - Perc(8), Perc(25), Perc(20)), L.G("You should go up first"));
                        }
                    }
                    // Sleep, wait and go-home hovers use the same rects as their buttons in every
                    // layer.
                    Rect sleeprect = new Rect(Screen.width / 2 + Perc(20.2f), Screen.height - Perc(8.5f), Perc(8), Perc(8));
                    if (sleeprect.Contains(Event.current.mousePosition))
                    {
                        GUI.skin = inv;
                        GUI.Box(new Rect(Event.current.mousePosition.x - Perc(30), Event.current.mousePosition.y - Perc(12), Perc(30), Perc(12)), "");
                        GUI.Label(new Rect(Event.current.mousePosition.x - Perc(27), Event.current.mousePosition.y - Perc(10), Perc(25), Perc(12)), L.G("Makes your minion sleep. Sleeping restores energy."));
                    }
                    Rect allgood = new Rect(Screen.width / 2 + Perc(28.45f), Screen.height - Perc(8.5f), Perc(8), Perc(8));
                    if (allgood.Contains(Event.current.mousePosition))
                    {
                        GUI.skin = inv;
                        GUI.Box(new Rect(Event.current.mousePosition.x - Perc(30), Event.current.mousePosition.y - Perc(12), Perc(30), Perc(12)), "");
                        GUI.Label(new Rect(Event.current.mousePosition.x - Perc(27), Event.current.mousePosition.y - Perc(10), Perc(28), Perc(12)), L.G("'Wait for commands'"));
                    }
                    Rect gohomer = new Rect(Screen.width / 2 + Perc(3.6f), Screen.height - Perc(8.5f), Perc(8), Perc(8));
                    if (gohomer.Contains(Event.current.mousePosition))
                    {
                        GUI.skin = inv;
                        GUI.Box(new Rect(Event.current.mousePosition.x - Perc(30), Event.current.mousePosition.y - Perc(15), Perc(30), Perc(15)), "");
                        GUI.Label(new Rect(Event.current.mousePosition.x - Perc(27), Event.current.mousePosition.y - Perc(13), Perc(25.5f), Perc(20)), L.G("Makes your minion go to the town hall"));
                    }
                    // Illness hover on the portrait, shown only while ill. The text depends on
                    // illtype, in taller boxes for longer texts: Perc(16), 20 and 24.
                    Rect ilmin = new Rect(Screen.width / 2 - Perc(34.5f), Screen.height - Perc(13), Perc(10), Perc(10));
                    if ((ilmin.Contains(Event.current.mousePosition)) && (ill))
                    {
                        GUI.skin = inv;
                        if (illtype == 1)
                        {
                            GUI.Box(new Rect(Event.current.mousePosition.x, Event.current.mousePosition.y - Perc(16), Perc(25), Perc(16)), "");
                            GUI.Label(new Rect(Event.current.mousePosition.x + Perc(2), Event.current.mousePosition.y - Perc(14), Perc(23), Perc(20)), L.G("This minion is ill. He gets tired faster. Build a hospital to cure him"));
                        }
                        if (illtype == 2)
                        {
                            GUI.Box(new Rect(Event.current.mousePosition.x, Event.current.mousePosition.y - Perc(20), Perc(25), Perc(20)), "");
                            GUI.Label(new Rect(Event.current.mousePosition.x + Perc(2), Event.current.mousePosition.y - Perc(18), Perc(23), Perc(20)), L.G("This minion is ill. He gets tired faster and his maximum health is decreased. Build a hospital to cure him"));
                        }
                        if (illtype == 3)
                        {
                            GUI.Box(new Rect(Event.current.mousePosition.x, Event.current.mousePosition.y - Perc(24), Perc(25), Perc(24)), "");
                            GUI.Label(new Rect(Event.current.mousePosition.x + Perc(2), Event.current.mousePosition.y - Perc(22), Perc(21.5f), Perc(22)), L.G("This minion is ill. He gets tired faster, his maximum health is decreased and his health decreases slowly. Build a hospital to cure him"));
                        }
                    }
                    // Slot hovers for ring, armour, weapon and helmet use the same rects as the
                    // slot buttons.
                    Rect jken = new Rect(Screen.width / 2 - Perc(45.5f), Screen.height - Perc(8.5f), Perc(8), Perc(8));
                    if (jken.Contains(Event.current.mousePosition))
                    {
                        GUI.skin = inv;
                        GUI.Box(new Rect(Event.current.mousePosition.x, Event.current.mousePosition.y - Perc(10), Perc(26), Perc(10)), "");
                        GUI.Label(new Rect(Event.current.mousePosition.x + Perc(2.5f), Event.current.mousePosition.y - Perc(8), Perc(22), Perc(20)), L.G("Your minion's rings"));
                    }
                    Rect jket = new Rect(Screen.width / 2 - Perc(61.5f), Screen.height - Perc(8.5f), Perc(8), Perc(8));
                    if (jket.Contains(Event.current.mousePosition))
                    {
                        GUI.skin = inv;
                        GUI.Box(new Rect(Event.current.mousePosition.x, Event.current.mousePosition.y - Perc(10), Perc(25), Perc(10)), "");
                        GUI.Label(new Rect(Event.current.mousePosition.x + Perc(2.5f), Event.current.mousePosition.y - Perc(8), Perc(22), Perc(20)), L.G("Your minion's armor"));
                    }
                    Rect jkey = new Rect(Screen.width / 2 - Perc(53.5f), Screen.height - Perc(8.5f), Perc(8), Perc(8));
                    if (jkey.Contains(Event.current.mousePosition))
                    {
                        GUI.skin = inv;
                        GUI.Box(new Rect(Event.current.mousePosition.x, Event.current.mousePosition.y - Perc(10), Perc(26), Perc(10)), "");
                        GUI.Label(new Rect(Event.current.mousePosition.x + Perc(2.5f), Event.current.mousePosition.y - Perc(8), Perc(22), Perc(20)), L.G("Your minion's weapon"));
                    }
                    Rect jkez = new Rect(Screen.width / 2 - Perc(69.5f), Screen.height - Perc(8.5f), Perc(8), Perc(8));
                    if (jkez.Contains(Event.current.mousePosition))
                    {
                        GUI.skin = inv;
                        GUI.Box(new Rect(Event.current.mousePosition.x, Event.current.mousePosition.y - Perc(10), Perc(25), Perc(10)), "");
                        GUI.Label(new Rect(Event.current.mousePosition.x + Perc(2.5f), Event.current.mousePosition.y - Perc(8), Perc(22), Perc(20)), L.G("Your minion's helmet"));
                    }
                }
            }
        }
	}
}
