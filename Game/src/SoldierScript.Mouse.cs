/*
 * Handles hovering over and clicking on a soldier. While hovered, and while none of the paused,
 * sure or saveint flags is set, the soldier marks itself shown. A left click then does one of
 * three things: it applies a pending heal, it selects this soldier alone, or, while one_click is
 * still set from an earlier click, it selects every listed soldier or mercenary and the hero
 * within 20 units. Selection writes to the shared DNS state, clearing earlier choices and closing
 * menus before it sets DNS.soldier. OnMouseExit clears shown.
 */
using UnityEngine;

public partial class SoldierScript : MonoBehaviour
{
    /// <summary>
    /// Unity calls this on every frame the cursor is over the collider, so shown is set again on
    /// each of those frames.
    /// </summary>
    void OnMouseOver() {
        if(!DNS.paused && !DNS.sure && !DNS.saveint) {
            shown = true;
            // GetMouseButtonDown is true only on the frame the button goes down, so a held button
            // acts once per press. Clicks do nothing while building or killing is set.
            if (Input.GetMouseButtonDown(0) && !DNS.building && !DNS.killing) {
                // A catapult takes clicks only while workbool is set. Any other soldier always
                // does.
                if (!catapult || (catapult && workbool)) {
                    if (!death) {
                        // A click counts when stargui is above 26. At lower values it counts only
                        // when stargui is 17 and this object is DNS.people[0], or when tutor is 3,
                        // stargui is 8 and gender is 1.
                        if(DNS.stargui > 26 || (DNS.stargui == 17 && DNS.people[0] == gameObject) || (DNS.tutor == 3 && DNS.stargui == 8 && gender == 1)) {
                            // On the first click one_click is false. A click that lands while it
                            // is still true takes the group-selection branch below.
                            if (!one_click) {
                                // When a heal is pending, the click spends it on this soldier and
                                // does not select it.
                                if (DNS.healing) {
                                    // HEAL LOGIC
                                    ComboText.FontSize = Mathf.FloorToInt(Perc(4));
                                    ComboText.FontColor = DNS.healcolor;
                                    ComboText.AddEntry(Mathf.FloorToInt(maxhp - hp), new Vector2(screenPos.x, screenPos.y - Perc(22)));
                                    hp = maxhp;
                                    // Each heal costs 10 faith and adds one to magiccount, however
                                    // much health it restored.
                                    DNS.faith = (DNS.faith - 10);
                                    // godmood is raised only while it is below 100, so from 99 it
                                    // stops at 100.
                                    if (DNS.whitegod && DNS.godmood < 100)
                                    {
                                        DNS.godmood++;
                                    }
                                    DNS.magiccount = (DNS.magiccount + 1);
                                    Instantiate(healing, transform.position, transform.rotation);
                                    thissource.PlayOneShot(healsound);
                                    // Clearing the flag means the next click selects instead of
                                    // healing again.
                                    DNS.healing = false;
                                }
                                else {
                                    
                                    // A hero whose hp is 0 or less keeps its chosen flag.
                                    if(DNS.hero != null && DNS.hero.GetComponent<HeroScript>().hp > 0) {
                                        DNS.hero.GetComponent<HeroScript>().chosen = false;
                                    }
                                    // Selecting a soldier closes every menu and mode listed here
                                    // and also unpauses the game.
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
                                    // An entry in the multi-selection may carry a SoldierScript, a
                                    // MercenaryScript or a HeroScript, so each is checked and
                                    // cleared. The list itself is left unchanged here.
                                    if (DNS.soldierschosen.Count > 0)
                                    {
                                        foreach (GameObject k in DNS.soldierschosen) {
                                            if(k.GetComponent<SoldierScript>() != null) {
                                                k.GetComponent<SoldierScript>().chosen = false;
                                            }
                                            if (k.GetComponent<MercenaryScript>() != null) {
                                                k.GetComponent<MercenaryScript>().chosen = false;
                                            }
                                            if (k.GetComponent<HeroScript>() != null) {
                                                k.GetComponent<HeroScript>().chosen = false;
                                            }
                                        }
                                    }
                                    DNS.soldchoose = true;
                                    DNS.soldier = gameObject;
                                    chosen = true;
                                    // chosen is set twice in a row. The second write has no
                                    // further effect.
                                    chosen = true;
                                    // Every object in DNS.people is expected to have an Aborigen
                                    // component. If GetComponent returns null, setting k2.chosen
                                    // throws a NullReferenceException.
                                    foreach (GameObject k in DNS.people)
                                    {
                                        Aborigen k2 = k.GetComponent<Aborigen>();
                                        k2.chosen = false;
                                        k2.defchoose = false;
                                    }
                                    // Only non-catapult soldiers play a voice line.
                                    if (!catapult) {
                                        if (gender == 0) {
                                            // The integer overload of Random.Range excludes its
                                            // maximum, so _RAnd is 1 to 4. This picks one of four
                                            // clips with equal chance.
                                            int _RAnd = Random.Range(1, 5);
                                            thissource.Stop();
                                            // The Russian and Ukrainian locales use the rws clips,
                                            // and every other language uses ws. Soldiers of gender
                                            // 0 use these sets.
                                            if (Locale.Language == "Russian" || Locale.Language == "Ukrainian")
                                            {
                                                if (_RAnd == 1)
                                                {
                                                    thissource.PlayOneShot(rws1);
                                                }
                                                if (_RAnd == 2)
                                                {
                                                    thissource.PlayOneShot(rws2);
                                                }
                                                if (_RAnd == 3)
                                                {
                                                    thissource.PlayOneShot(rws3);
                                                }
                                                if (_RAnd == 4)
                                                {
                                                    thissource.PlayOneShot(rws4);
                                                }
                                            }
                                            else
                                            {
                                                if (_RAnd == 1)
                                                {
                                                    thissource.PlayOneShot(ws1);
                                                }
                                                if (_RAnd == 2)
                                                {
                                                    thissource.PlayOneShot(ws2);
                                                }
                                                if (_RAnd == 3)
                                                {
                                                    thissource.PlayOneShot(ws3);
                                                }
                                                if (_RAnd == 4)
                                                {
                                                    thissource.PlayOneShot(ws4);
                                                }
                                            }
                                        }
                                        // Gender 1 follows the same pattern with the rms and ms
                                        // clips. Any other gender value plays no clip.
                                        if (gender == 1) {
                                            int _RAnd = Random.Range(1, 5);
                                            thissource.Stop();
                                            if (Locale.Language == "Russian" || Locale.Language == "Ukrainian")
                                            {
                                                if (_RAnd == 1)
                                                {
                                                    thissource.PlayOneShot(rms1);
                                                }
                                                if (_RAnd == 2)
                                                {
                                                    thissource.PlayOneShot(rms2);
                                                }
                                                if (_RAnd == 3)
                                                {
                                                    thissource.PlayOneShot(rms3);
                                                }
                                                if (_RAnd == 4)
                                                {
                                                    thissource.PlayOneShot(rms4);
                                                }
                                            }
                                            else
                                            {
                                                if (_RAnd == 1)
                                                {
                                                    thissource.PlayOneShot(ms1);
                                                }
                                                if (_RAnd == 2)
                                                {
                                                    thissource.PlayOneShot(ms2);
                                                }
                                                if (_RAnd == 3)
                                                {
                                                    thissource.PlayOneShot(ms3);
                                                }
                                                if (_RAnd == 4)
                                                {
                                                    thissource.PlayOneShot(ms4);
                                                }
                                            }
                                        }
                                    }
                                }
                                // Both the heal and the selection open the double-click window by
                                // setting one_click and a delay of 6. This code only ever sets
                                // them.
                                one_click = true;
                                delay = 6;
                            }
                            else {
                                // On the second click, every Aborigen in DNS.people is deselected
                                // before the nearby units are chosen.
                                foreach (GameObject k in DNS.people) {
                                    Aborigen k2 = k.GetComponent<Aborigen>();
                                    k2.chosen = false;
                                    k2.defchoose = false;
                                }
                                // Distance is measured on x and y only. Each listed unit closer
                                // than 20 is chosen and gets its own one_click and delay of 6, so
                                // clicking any of them in that window repeats the group selection
                                // around it.
                                foreach (GameObject k in DNS.soldiers) {
                                    if (Vector2.Distance(transform.position, k.transform.position) < 20) {
                                        // These two flags are set again for every nearby unit.
                                        // This has the same effect as setting them once.
                                        DNS.soldchoose = true;
                                        chosen = true;
                                        if (k.GetComponent<SoldierScript>() != null) {
                                            k.GetComponent<SoldierScript>().chosen = true;
                                            k.GetComponent<SoldierScript>().one_click = true;
                                            k.GetComponent<SoldierScript>().delay = 6;
                                        }
                                        if (k.GetComponent<MercenaryScript>() != null) {
                                            k.GetComponent<MercenaryScript>().chosen = true;
                                            k.GetComponent<MercenaryScript>().one_click = true;
                                            k.GetComponent<MercenaryScript>().delay = 6;
                                        }
                                    }
                                }
                                // The hero joins the group through the cached DNS.heros script. It
                                // gets the chosenm material, and its ringb and necklaceb flags are
                                // cleared.
                                if (DNS.hero != null && Vector2.Distance(transform.position, DNS.hero.transform.position) < 20) {
                                    DNS.heros.chosen = true;
                                    DNS.hero.GetComponent<SpriteRenderer>().material = DNS.heros.chosenm;
                                    DNS.heros.ringb = false;
                                    DNS.heros.necklaceb = false;
                                }
                            }
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// Unity calls this once when the cursor leaves the collider, so shown stays true only while
    /// the soldier is hovered.
    /// </summary>
    void OnMouseExit () {
        shown = false;
    }
}
