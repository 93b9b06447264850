/*
 * Drives a falling meteor: each frame it slides diagonally down-right with growing speed until its
 * trigger touches something tagged soil, then shakes the camera while playing its blow animation
 * and, after a short countdown, hands off to the DayNightScript on the main camera by spawning the
 * meteor prefab and destroying itself. While it falls, OnTriggerEnter2D wrecks what it touches:
 * buildings get hp 0 and their occupant's activity reset, and other matching objects are destroyed
 * outright. The field b is the only link between the collision handler and Update, so the phases
 * run fall, land, blow, hand off.
 */
using UnityEngine;

public class MeteorScript : MonoBehaviour
{
    public GameObject meteor;
    /// <summary>
    /// False while falling; set true only by a soil hit, which switches Update to the blow phase
    /// for the rest of this object's life.
    /// </summary>
    public bool b;
    public GameObject parts;
    /// <summary>
    /// Speed bonus added to the base fall speed of 12; grows by 0.5 per second of falling.
    /// </summary>
    public float x;
    public float timer = 90;
    public float btimer = 50;
    /// <summary>
    /// Countdown between camera shakes; it starts at 0, so the first blow frame shakes at once.
    /// </summary>
    public float miniboomtimer;
    public Animator anim;
    public DayNightScript DNS;

    // Use this for initialization
    void Start ()
    {
        anim = GetComponent<Animator>();
        // Requires a DayNightScript on the main camera; it is cached because the hand-off writes
        // several of its fields.
        DNS = Camera.main.GetComponent<DayNightScript>();
        // Overrides the field default of 90; with the 60-per-second countdown in Update, 45 gives
        // about 0.75 seconds between landing and hand-off.
        timer = 45;
	}
    
	// Update is called once per frame
	void Update ()
    {
        if (b == false)
        {
            x += 0.5f * Time.deltaTime;
            // Targets a point 10 units right and 10 down of the current position, so the path is a
            // 45-degree diagonal; MoveTowards caps each step at (12 + x) * deltaTime, e.g. 14
            // units per second after 4 seconds of falling.
            transform.position = Vector2.MoveTowards(transform.position, (new Vector2(transform.position.x + 10, transform.position.y - 10)), (12 + x) * Time.deltaTime);
            anim.Play("MeteorFall");
        }
        if (b == true)
        {
            // Timers count in 60ths of a second: subtracting deltaTime * 60 removes 1 per frame at
            // 60 fps while staying independent of frame rate.
            timer -= Time.deltaTime * 60;
            btimer -= Time.deltaTime * 60;
            miniboomtimer -= Time.deltaTime * 60;
            if (miniboomtimer <= 0)
            {
                // Nudges the camera by -0.1 to 0.1 sideways and -0.005 to 0.025 vertically, which
                // averages a 0.01 rise per shake; z is fixed at -10.
                Camera.main.transform.position = new Vector3(Camera.main.transform.position.x + Random.Range(-0.1f, 0.1f), Camera.main.transform.position.y + Random.Range(-0.005f, 0.025f), -10);
                // Resetting to 2.5 gives a shake every 2.5 frames at 60 fps, about 24 per second.
                miniboomtimer = 2.5f;
            }
            anim.Play("MeteorBlow");
            if (timer <= 0)
            {
                // Restores the camera zoom and puts DayNightScript back into its non-dungeon
                // movement state before the landed meteor is created.
                Camera.main.GetComponent<Camera>().orthographicSize = 4.2f;
                DNS.movement = true;
                DNS.moveint = 0;
                DNS.down = false;
                DNS.dungeon = false;
                // The replacement sits under the meteor's x at a fixed height of -1.91 and z 4,
                // and is stored as DNS.moveobj.
                DNS.moveobj = Instantiate(meteor, new Vector3(transform.position.x, -1.91f, 4), transform.rotation) as GameObject;
                // Each person without a meteor reference gets the object FindGameObjectWithTag
                // returns for the meteorit tag; people that already hold one keep it.
                foreach (GameObject aa in DNS.people)
                {
                    if (aa.GetComponent<Aborigen>().meteor == null)
                    {
                        aa.GetComponent<Aborigen>().meteor = GameObject.FindGameObjectWithTag("meteorit");
                    }
                }
                // Destroyed last, after the hand-off, so this countdown branch runs only once.
                Destroy(gameObject);
            }
        }
	}

    void OnTriggerEnter2D(Collider2D myCollision)
    {
        // Buildings match either by tag or by having a BuildingScript; soil is handled separately
        // below and destroys nothing.
        if (myCollision.tag == "building" || myCollision.GetComponent<BuildingScript>() != null || myCollision.tag == "stone" || myCollision.tag == "wheat" || myCollision.tag == "bush" || myCollision.tag == "farm" || myCollision.tag == "man" || myCollision.tag == "woman" || myCollision.tag == "enemy")
        {
            if(myCollision.GetComponent<Aborigen>() != null)
            {
                // Hitting anything with an Aborigen unlocks a Steam achievement; unless it also
                // has a BuildingScript, the else branch below then destroys it.
                Steamworks.SteamUserStats.SetAchievement("ID40");
            }
            if (myCollision.GetComponent<ObjectScript>() != null)
            {
                // An occupied or pressed object is expected to hold its user in near, whose
                // gathering and planting flags are cleared before the object goes.
                if (myCollision.GetComponent<ObjectScript>().empty == false || myCollision.GetComponent<ObjectScript>().pressed == true)
                {
                    myCollision.GetComponent<ObjectScript>().near.GetComponent<Aborigen>().workbool = false;
                    myCollision.GetComponent<ObjectScript>().near.GetComponent<Aborigen>().bushbool = false;
                    myCollision.GetComponent<ObjectScript>().near.GetComponent<Aborigen>().plantsbool = false;
                    myCollision.GetComponent<ObjectScript>().near.GetComponent<Aborigen>().plantprocess = false;
                    myCollision.GetComponent<ObjectScript>().near.GetComponent<Aborigen>().deplantbool = false;
                }
            }
            if (myCollision.GetComponent<BuildingScript>() != null)
            {
                // Only an occupied building has someone to release; each check below ends that
                // activity and, for the hidden ones, shows the body and head sprites again and
                // clears the activity sprite.
                if (myCollision.GetComponent<BuildingScript>().near != null)
                {
                    if (myCollision.GetComponent<BuildingScript>().near.GetComponent<Aborigen>().post == true)
                    {
                        myCollision.GetComponent<BuildingScript>().near.GetComponent<Aborigen>().post = false;
                        myCollision.GetComponent<BuildingScript>().near.GetComponent<SpriteRenderer>().enabled = true;
                        myCollision.GetComponent<BuildingScript>().near.GetComponent<Aborigen>().headobj.GetComponent<SpriteRenderer>().enabled = true;
                        myCollision.GetComponent<BuildingScript>().near.GetComponent<Aborigen>().spriteobj.GetComponent<SpriteRenderer>().sprite = null;
                    }
                    if (myCollision.GetComponent<BuildingScript>().near.GetComponent<Aborigen>().reproprocess == true)
                    {
                        myCollision.GetComponent<BuildingScript>().near.GetComponent<Aborigen>().reproprocess = false;
                        // Both interrupted reproduction states set sexperiod to 2000.
                        myCollision.GetComponent<BuildingScript>().near.GetComponent<Aborigen>().sexperiod = 2000;
                        myCollision.GetComponent<BuildingScript>().near.GetComponent<SpriteRenderer>().enabled = true;
                        myCollision.GetComponent<BuildingScript>().near.GetComponent<Aborigen>().headobj.GetComponent<SpriteRenderer>().enabled = true;
                        myCollision.GetComponent<BuildingScript>().near.GetComponent<Aborigen>().spriteobj.GetComponent<SpriteRenderer>().sprite = null;
                    }
                    if (myCollision.GetComponent<BuildingScript>().near.GetComponent<Aborigen>().sex == true)
                    {
                        myCollision.GetComponent<BuildingScript>().near.GetComponent<Aborigen>().sex = false;
                        myCollision.GetComponent<BuildingScript>().near.GetComponent<Aborigen>().sexperiod = 2000;
                        myCollision.GetComponent<BuildingScript>().near.GetComponent<SpriteRenderer>().enabled = true;
                        myCollision.GetComponent<BuildingScript>().near.GetComponent<Aborigen>().headobj.GetComponent<SpriteRenderer>().enabled = true;
                        myCollision.GetComponent<BuildingScript>().near.GetComponent<Aborigen>().spriteobj.GetComponent<SpriteRenderer>().sprite = null;
                    }
                    if (myCollision.GetComponent<BuildingScript>().near.GetComponent<Aborigen>().learning == true)
                    {
                        myCollision.GetComponent<BuildingScript>().near.GetComponent<Aborigen>().learning = false;
                        myCollision.GetComponent<BuildingScript>().near.GetComponent<SpriteRenderer>().enabled = true;
                        myCollision.GetComponent<BuildingScript>().near.GetComponent<Aborigen>().headobj.GetComponent<SpriteRenderer>().enabled = true;
                        myCollision.GetComponent<BuildingScript>().near.GetComponent<Aborigen>().spriteobj.GetComponent<SpriteRenderer>().sprite = null;
                    }
                    if (myCollision.GetComponent<BuildingScript>().near.GetComponent<Aborigen>().plantprocess == true)
                    {
                        myCollision.GetComponent<BuildingScript>().near.GetComponent<Aborigen>().plantprocess = false;
                        myCollision.GetComponent<BuildingScript>().near.GetComponent<Aborigen>().spriteobj.GetComponent<SpriteRenderer>().sprite = null;
                    }
                    if (myCollision.GetComponent<BuildingScript>().near.GetComponent<Aborigen>().sleepbool == true)
                    {
                        // An interrupted sleep or drink still grants 20 sleep or 20 mood.
                        myCollision.GetComponent<BuildingScript>().near.GetComponent<Aborigen>().sleep += 20;
                        myCollision.GetComponent<BuildingScript>().near.GetComponent<Aborigen>().sleepbool = false;
                        myCollision.GetComponent<BuildingScript>().near.GetComponent<Aborigen>().spriteobj.GetComponent<SpriteRenderer>().sprite = null;
                    }
                    if (myCollision.GetComponent<BuildingScript>().near.GetComponent<Aborigen>().drinkbool == true)
                    {
                        myCollision.GetComponent<BuildingScript>().near.GetComponent<Aborigen>().mood += 20;
                        myCollision.GetComponent<BuildingScript>().near.GetComponent<Aborigen>().drinkbool = false;
                        myCollision.GetComponent<BuildingScript>().near.GetComponent<Aborigen>().spriteobj.GetComponent<SpriteRenderer>().sprite = null;
                    }
                }
                // Buildings are not destroyed here; their hp is set to 0 instead.
                myCollision.GetComponent<BuildingScript>().hp = 0;
            }
            else
            {
                Destroy(myCollision.gameObject);
            }
        }
        if (myCollision.tag == "soil")
        {
            // Three particle instances at the meteor's position, then b moves Update into the blow
            // phase.
            Instantiate(parts, transform.position, transform.rotation);
            Instantiate(parts, transform.position, transform.rotation);
            Instantiate(parts, transform.position, transform.rotation);
            b = true;
        }
    }
}
