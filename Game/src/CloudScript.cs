/*
 * Moves, tints and hides decorative clouds from DayNightScript state, with type choosing the
 * behaviour: 1 is a camera-attached layer faded by Timer, 2 is a mist band, 3 is a rain cloud, and
 * any other value is an ordinary cloud tinted by Blend. Types other than 2 and 3 are parented to
 * the camera and wrap relative to it, while 2 and 3 loop back to their start x. In the menu scene
 * clouds only drift, wrap and are switched on by MenuScript.Time1.
 */
using UnityEngine;

public class CloudScript : MonoBehaviour

{
    public int type;

    public float speed;

    float startposx;

    public Color gry;

    public Color swamp;

    public Sprite first;

    public Sprite second;

    public DayNightScript DNS;
    SpriteRenderer SR;

    // Use this for initialization
    void Start()
    {

        if (type != 2 && type !=3) { transform.parent = Camera.main.transform; }
        if (type == 1) { speed = .1f; }

        startposx = transform.position.x;
        SR = GetComponent<SpriteRenderer>();
    }

    // Update is called once per frame
    void Update()
    {
        if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex != 0)
        {
            if (DNS == null)
            {

                DNS = Camera.main.GetComponent<DayNightScript>();

            }


            // Pausing, winning or losing freezes all cloud motion and visibility changes.
            if (!DNS.paused && !DNS.win && !DNS.lose)
            {


                if (type != 1) { transform.Translate(Vector2.right * Time.deltaTime * speed); }

                // With camera x between -316 and -195 and necrdead false, every type is hidden and
                // the tinting below is skipped. Otherwise ordinary clouds are lerped from white
                // toward gry by Blend and given alpha 1 - Blend, so a Blend of 0.25 gives alpha
                // 0.75.
                if (Camera.main.transform.position.x > -316 && Camera.main.transform.position.x < -195 && DNS.necrdead == false) { SR.enabled = false; }

                else
               if (type != 1 && type != 2 && type != 3) { SR.color = Color.Lerp(Color.white, gry, DNS.Blend); SR.color = new Color(SR.color.r, SR.color.g, SR.color.b, 1 - DNS.Blend); }
                else
                {
                    // Type 1 shows only while Timer is strictly between 170 and 800. It fades in
                    // over the lower range and out over the upper range, and outside that span the
                    // renderer is switched off.
                    if (type == 1)
                    {
                        if (DNS.Timer < 800 && DNS.Timer > 349) { if (!SR.enabled) { SR.enabled = true; } SR.color = new Color(SR.color.r, SR.color.g, SR.color.b, 1 - DNS.Timer / 800); }
                        else
                         if (DNS.Timer > 170 && DNS.Timer < 350) { if (!SR.enabled) { SR.enabled = true; } SR.color = new Color(SR.color.r, SR.color.g, SR.color.b, (DNS.Timer - 170) / 350); }
                        else
                       if (SR.enabled) { SR.enabled = false; }
                    }

                    // Mist shows for Timer between 400 and 1100 on dry, misty days. When mist is
                    // off this block leaves the renderer as it was, and rain hides it further
                    // down.
                    if (type == 2 && DNS.rain == false && DNS.mist == true)
                    {

                        if (DNS.Timer < 1100 && DNS.Timer > 600) { if (!SR.enabled) { SR.enabled = true; } SR.color = new Color(SR.color.r, SR.color.g, SR.color.b, 1 - DNS.Timer / 1100); }
                        else
                       if (DNS.Timer > 400 && DNS.Timer < 600) { if (!SR.enabled) { SR.enabled = true; } SR.color = new Color(SR.color.r, SR.color.g, SR.color.b, (DNS.Timer - 400) / 200); }
                        else
                       if (SR.enabled) { SR.enabled = false; }
                    }
                    if (type == 3)
                    {

                        if (DNS.rain == true)
                        {
                            if (!SR.enabled) { SR.enabled = true; }

                            // Days 19 to 30 use the second sprite, and all other days use the
                            // first.
                            if (DNS.days < 19 || DNS.days > 30) { if (SR.sprite != first) { SR.sprite = first; } }
                            else
                           if (SR.sprite != second) { SR.sprite = second; }


                            // Between 2800 and 2900 the tint moves from gry to swamp, and between
                            // 0 and 100 alpha is set to Timer/50. Other values below 2900 take the
                            // Blend tint, and at 2900 or above the color is kept.
                            if (DNS.Timer < 2900 && DNS.Timer > 2800) { SR.color = Color.Lerp(gry, swamp, (DNS.Timer - 2800) / 100); }
                            else
                            if (DNS.Timer > 0 && DNS.Timer < 100) { SR.color = new Color(Color.Lerp(Color.white, gry, DNS.Blend).r, Color.Lerp(Color.white, gry, DNS.Blend).g, Color.Lerp(Color.white, gry, DNS.Blend).b, (DNS.Timer) / 50); }
                            else
                             if (DNS.Timer < 2900) { SR.color = Color.Lerp(Color.white, gry, DNS.Blend); }
                        }
                        
                        else { if (SR.enabled) { SR.enabled = false; } }
                    }
                }
                // Camera-attached clouds jump back 20 units once they are more than 10 ahead of
                // the camera, and types 2 and 3 return to startposx after drifting 20 past it.
                if (type != 2 && type != 3)
                {
                    if (transform.position.x - Camera.main.transform.position.x > 10) { transform.position = new Vector3(transform.position.x - 20, transform.position.y, transform.position.z); }
                }
                else
                { if (transform.position.x - startposx > 20) { transform.position = new Vector3(startposx, transform.position.y, transform.position.z); } }

                if (type != 1 && type != 2 && type != 3)
                {
                    // Ordinary clouds hide when down, dungeon, trdown or rain is set, and are
                    // re-enabled only in the listed camera ranges. Between x -709 and -540 their
                    // state is left unchanged.
                    if (DNS.down == true || DNS.dungeon == true || DNS.trdown == true || DNS.rain == true) { SR.enabled = false; }
                    else
                    if (Camera.main.transform.position.x > -540
                         && (Camera.main.transform.position.x < -316
                         || Camera.main.transform.position.x > -195
                         || DNS.necrdead == true)
                         || Camera.main.transform.position.x < -709) { SR.enabled = true; }
                }
                else
                {
                    // These checks run after the fade code, so they override any type 1 or type 2
                    // visibility set earlier in the same frame.
                    if (type != 2 && type != 3) { if (DNS.down == true || DNS.dungeon == true || DNS.trdown == true || DNS.rain == true) { SR.enabled = false; } }
                    if (type == 2 && DNS.rain == true) { SR.enabled = false; }
                }
            }
        }
        else
        {

            transform.Translate(Vector2.right * Time.deltaTime * speed);


            // Menu clouds wrap back 22 units once they are more than 11.6 ahead of the camera.
            // They are enabled while Time1 is between 170 and 800 but are never hidden here.
            if (transform.position.x - Camera.main.transform.position.x > 11.60f) { transform.position = new Vector3(transform.position.x - 22, transform.position.y, transform.position.z); }
            if (Camera.main.GetComponent<MenuScript>().Time1 < 800 && Camera.main.GetComponent<MenuScript>().Time1 > 349) { if (!SR.enabled) { SR.enabled = true; } }
            else
             if (Camera.main.GetComponent<MenuScript>().Time1 > 170 && Camera.main.GetComponent<MenuScript>().Time1 < 350) { if (!SR.enabled) { SR.enabled = true; } }
        }
    }
}
