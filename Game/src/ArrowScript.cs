/*
 * A 2D projectile component that flies from a shooter (parent) toward a target (aim) and applies
 * damage when its trigger touches other colliders. Start sorts the shooter by tag into type and
 * sets speed from bullet. Update then handles, in order each frame: visibility, a possible
 * arrow-to-bullet switch, the lifetime countdown, checks for a dead target, and movement. The
 * projectile removes itself when its shooter is gone, when a non-ship shot has no target, or when
 * its lifetime runs out. OnTriggerEnter2D picks a set of target rules by shoots, and the damage it
 * rolls depends on bullet, type, wand and the DayNightScript flags on the main camera. Arrows are
 * destroyed on contact, while bullets and ship shots play hit animations; ship shots also stop
 * through SpeedSwitcher.
 */
using UnityEngine;

public class ArrowScript : MonoBehaviour
{
    /// <summary>
    /// The shooter. Start reads its tag to set type and its facing to aim ship shots. Update uses
    /// its position as the start of the aiming vector. Once it is destroyed, the projectile
    /// destroys itself on its next Update.
    /// </summary>
    public GameObject parent;
    /// <summary>
    /// Hit effect spawned at ground height -2.052, directly below the projectile, on most hits
    /// against living targets.
    /// </summary>
    public GameObject blood;
    /// <summary>
    /// Alternative hit effect, used only for AborigenScript targets with specialization 4. It
    /// spawns at the projectile's own position and rotation instead of at ground height.
    /// </summary>
    public GameObject elemblood;
    /// <summary>
    /// Spawned instead of blood when a shoots 2 projectile from a type 1 shooter damages a
    /// building.
    /// </summary>
    public GameObject stone;
    /// <summary>
    /// The target. Arrows and bullets steer toward its x position. A non-ship projectile with no
    /// aim is destroyed at the end of Update, and animals are only hit when the touched object is
    /// this aim.
    /// </summary>
    public GameObject aim;
    /// <summary>
    /// Start fetches this only for bullet and ship modes, and Update fetches it when an arrow is
    /// switched to a bullet. Arrows never play animations, so for them it may stay null.
    /// </summary>
    public Animator anim;

    /// <summary>
    /// World units per second passed to Vector2.MoveTowards. Start overwrites any earlier value
    /// from bullet: 15 for arrows, 50 for bullets, 400 for ship shots. SpeedSwitcher sets it to 0.
    /// </summary>
    public float speed;
    /// <summary>
    /// Sprite swapped in when the shooter is a BuildingScript with building value 2 and the
    /// camera's DayNightScript reports modern.
    /// </summary>
    public Sprite bul;

    /// <summary>
    /// Shooter class set in Start: 1 for nordbow or skeletonarcher shooters, 2 for tower,
    /// deserttower or building, and 3 for any other parent. Type 2 arrows take their damage from
    /// mindamage and maxdamage, and only type 1 shots under shoots 2 can damage buildings. Without
    /// a parent, it keeps whatever value it already had.
    /// </summary>
    public int type;
    /// <summary>
    /// Extra effect on shoots 1 hits. A value of 1 adds flat damage (5 to units, 2 to buildings). A
    /// value of 2 slows units whose speed is above 0.5 by 0.1 and marks them frozen. Any other
    /// value adds nothing.
    /// </summary>
    public int wand;
    /// <summary>
    /// Update can change this from 0 to 1 at runtime, and every movement and hit branch reads the
    /// current value.
    /// </summary>
    public int bullet; //0 - стрела 1- пуля 2 корабль
    /// <summary>
    /// Overwritten every frame from the camera's DayNightScript while aim exists, so earlier values
    /// only matter before the first such Update. Random.Range with ints excludes its upper bound,
    /// so maxdamage itself is never rolled.
    /// </summary>
    public int mindamage;
    public int maxdamage;
    /// <summary>
    /// The shooter's y Euler angle, captured in Start for ship shots only. Below 90 the shot
    /// travels right; otherwise it travels left, so a shooter turned 180 degrees sends it left.
    /// </summary>
    public float rotation;
    /// <summary>
    /// Screen-space position of the projectile, refreshed at the start of every Update.
    /// </summary>
    public Vector3 screenPos;
    /// <summary>
    /// Selects which colliders OnTriggerEnter2D damages. 1 covers the enemy-type tags, refugees,
    /// nord structures, AborigenScript units, desertangry, cobolds, nords, bandits and the aimed
    /// animal. 2 covers men, women, soldiers, mercenaries, heroes, desert units, dwarfs and the
    /// listed building tags. 3 covers men, women, soldiers and heroes only during tropicwar, plus
    /// OrcScript units and nord structures. Other values hit nothing.
    /// </summary>
    public int shoots = 1;
    
    /// <summary>
    /// Counted down by 60 per second while aim exists, so 150 corresponds to 2.5 seconds.
    /// </summary>
    public float timer = 150;
    /// <summary>
    /// Lifetime in sixtieths of a second. Update subtracts 60 * deltaTime, so 200 removes the
    /// projectile after about 3.3 seconds at any frame rate.
    /// </summary>
    public float destrtimer = 200;
    /// <summary>
    /// Converts a percentage into pixels of the smaller screen side, so the result is the same in
    /// portrait and landscape. Example: a 1920x1080 screen gives height 1080, one percent 10.8, and
    /// Perc(5) returns 54.
    /// </summary>
    public static float Perc(float rate)
    {
        var height = Screen.height > Screen.width ? Screen.width : Screen.height;
        var onePercent = height / 100f;
        return onePercent * rate;
    }

    /// <summary>
    /// Runs once before the first Update, so type, speed and rotation are fixed from the parent as
    /// it is at that moment. A parent assigned after Start does not reclassify the projectile.
    /// </summary>
    void Start()
    {
        if (bullet > 0)
        {
            // Only bullets and ship shots play hit animations, so arrows skip the lookup.
            anim = GetComponent<Animator>();
           
        }
        // Without a parent, type keeps its prior value and Update destroys the projectile on its
        // first frame.
        if (parent != null)
        {
            // A parent whose tag matches none of the five listed tags falls through to type 3.
            if (parent.tag == "nordbow" || parent.tag == "skeletonarcher")
            {
                type = 1;
            }
            else
            {
                if (parent.tag == "tower" || parent.tag == "deserttower" || parent.tag == "building")
                {
                    type = 2;
                }
                else
                {
                    type = 3;
                }
            }
            if (bullet == 2)
            {
                // Captured only once, so turning the shooter afterwards does not change the ship
                // shot's direction.
                rotation = parent.transform.eulerAngles.y;
            }
        }
        // These assignments replace any speed set earlier. A bullet value outside 0 to 2 keeps
        // that earlier speed.
        if (bullet == 0)
        {
            speed = 15f;
        }
        if (bullet == 1)
        {
            speed = 50f;
        }
        if (bullet == 2)
        {
            speed = 400f;
        }
    }

    // Update is called once per frame
    void Update()
    {
        screenPos = Camera.main.WorldToScreenPoint(transform.position);
        // Hides the sprite whenever Haze.isVisible returns false for the projectile's position.
        // The check runs every frame, so the sprite reappears when the projectile moves back into
        // view.
        if (Haze.isVisible(transform.position))
        {
            transform.GetComponent<SpriteRenderer>().enabled = true;
        }
        else
        {
            transform.GetComponent<SpriteRenderer>().enabled = false;
        }
        // With no shooter left there is no start point for aiming, so the projectile is removed
        // before any later code reads parent.transform.
        if (parent == null)
        {
            Destroy(gameObject);
            return;
        }
        // Converts an arrow into a half-size bullet with the bul sprite when it is fired by a
        // BuildingScript whose building is 2 in modern mode. It runs every frame, so the switch
        // persists. Speed was already set by Start and is not changed here; the movement height
        // and hit handling follow the new bullet value.
        if(parent != null && parent.GetComponent<BuildingScript>() != null && parent.GetComponent<BuildingScript>().building == 2 && Camera.main.GetComponent<DayNightScript>().modern)
        {
            transform.localScale = new Vector2(0.5f, 0.5f);
            // This only re-enables the sprite; hiding is left to the visibility check at the top
            // of Update.
            if (Haze.isVisible(transform.position))
            {
                transform.GetComponent<SpriteRenderer>().enabled = true;
            }
            transform.GetComponent<SpriteRenderer>().sprite = bul;
            bullet = 1;
            // Start only fetches anim when bullet is already above 0, so a converted arrow gets it
            // here before BulletHit can be played.
            if (anim == null)
            {
                anim = GetComponent<Animator>();
            }
        }
        
        // Unity's Destroy takes effect at the end of the frame, so the rest of Update still runs
        // in the frame the lifetime reaches zero.
        destrtimer -= Time.deltaTime * 60;
        if (destrtimer <= 0)
        {
            Destroy(gameObject);
        }
        
        // Each check below removes the projectile once its target's health reaches zero. Health is
        // read from whichever script the tag or component points to, and the tag checks expect
        // that script to be on the target.
        if (aim != null)
        {
            if (aim.tag == "enemy" || aim.tag == "nordaxe" || aim.tag == "nordbow" || aim.tag == "skeleton" || aim.tag == "skeletonarcher" || aim.tag == "skeletonknight" || aim.tag == "reaper")
            {
                if (aim.GetComponent<OrcScript>().hp <= 0)
                {
                    Destroy(gameObject);
                }
            }
            if (aim.tag == "nordhouse" || aim.tag == "nordtower" || aim.tag == "nordratusha")
            {
                if (aim.GetComponent<BuildingScript>().hp <= 0)
                {
                    Destroy(gameObject);
                }
            }
            if (aim.tag == "desertangry" && aim.GetComponent<DesertScript>().hp <= 0)
            {
                Destroy(gameObject);
            }
            if (aim.tag == "mercenary" && aim.GetComponent<MercenaryScript>().hp <= 0)
            {
                Destroy(gameObject);
            }
            if (aim.GetComponent<AborigenScript>() != null && aim.GetComponent<AborigenScript>().hp <= 0)
            {
                Destroy(gameObject);
            }
            if (aim.GetComponent<TravelerScript>() != null && aim.GetComponent<TravelerScript>().hp <= 0)
            {
                Destroy(gameObject);
            }
            if (aim.tag == "bandit" || aim.tag == "banditboss")
            {
                if (aim.GetComponent<BanditScript>().hp <= 0)
                {
                    Destroy(gameObject);
                }
            }
            // The angle is measured from shooter to target, not from projectile to target, so the
            // sprite keeps the firing heading while it flies. Example: a target 3 units right of
            // and 3 units above the shooter gives Atan2(3, 3) = 45 degrees.
            Vector2 direction = aim.transform.position - parent.transform.position;
            mindamage = Camera.main.GetComponent<DayNightScript>().mindamage;
            maxdamage = Camera.main.GetComponent<DayNightScript>().maxdamage;
            float angle = Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg;
            timer -= Time.deltaTime * 60;
            transform.rotation = Quaternion.AngleAxis(angle, Vector3.forward);
            if (bullet == 0)
            {
                // The goal keeps the target's x but uses a fixed ground height, so arrows sink
                // toward y -1.65 while closing in horizontally. MoveTowards never overshoots, so
                // an arrow that triggers nothing comes to rest at that point.
                transform.position = Vector2.MoveTowards(transform.position, new Vector2(aim.transform.position.x, -1.65f), speed * Time.deltaTime);
            }
            if (bullet == 1)
            {
                // Bullets use a fixed height of -1.8, the same height ship shots travel at.
                transform.position = Vector2.MoveTowards(transform.position, new Vector2(aim.transform.position.x, -1.8f), speed * Time.deltaTime);
            }
        }
        // Ship shots ignore aim: each frame the goal is 0.15 units ahead at height -1.8. With
        // speed 400 at 60 frames per second the step limit is about 6.7, so MoveTowards clamps to
        // the goal and the shot advances 0.15 units per frame. Once SpeedSwitcher sets speed to 0,
        // the shot stops.
        if (bullet == 2) //korabel
        {
            if (rotation < 90)
            {
                // A y rotation of 0 keeps the sprite facing right; the else branch uses 180 to
                // mirror it for leftward travel.
                transform.eulerAngles = new Vector3(0,0, 0);
                transform.position = Vector2.MoveTowards(transform.position, new Vector2(transform.position.x + 0.15f, -1.8f), speed * Time.deltaTime);
            }
            else
            {
                transform.eulerAngles = new Vector3(0, 180, 0);
                transform.position = Vector2.MoveTowards(transform.position, new Vector2(transform.position.x - 0.15f, -1.8f), speed * Time.deltaTime);
            }
        }
        // Ship shots are exempt because they do not follow aim. Within this class they end only
        // through the lifetime countdown or loss of the shooter.
        if (aim == null && bullet != 2)
        {
            Destroy(gameObject);
        }
        
    }

    /// <summary>
    /// Unity calls this once each time another 2D collider enters this trigger. The checks are
    /// independent ifs rather than else-ifs, so a collider matching several tag or component tests
    /// takes each matching effect. GetComponent calls inside expect the script that matches the tag
    /// to be present.
    /// </summary>
    void OnTriggerEnter2D(Collider2D myCol)
    {
        if (shoots == 1)
        {
            //стреляют по врагам и здданиям
            if (myCol.tag == "enemy" || myCol.tag == "nordaxe" || myCol.tag == "nordbow" || myCol.tag == "skeleton" || myCol.tag == "reaper" || myCol.tag == "skeletonarcher" || myCol.tag == "skeletonknight")
            {
                // Colliders with an enemy-type tag but named as one of these structures are
                // treated as buildings: they lose BuildingScript hp instead of taking OrcScript
                // damage. Names must match exactly, including the (Clone) suffix listed for the
                // bandit tent.
                if ((myCol.name != "nordhouse") && (myCol.name != "nordratucha") && (myCol.name != "NordTower") && (myCol.name != "swamphouse") && (myCol.name != "BanditTent(Clone)"))
                {
                    if (bullet == 0)
                    {
                        if (type == 2)
                        {
                            // Type 2 arrows use the camera's damage range shifted down by 5.
                            // Example: mindamage 15 and maxdamage 25 give Random.Range(10, 20),
                            // which rolls 10 to 19.
                            myCol.GetComponent<OrcScript>().Damage(Random.Range(mindamage - 5, maxdamage - 5));
                        }
                        else
                        {
                            // Other shooters roll 5 to 9, because the integer Random.Range
                            // excludes its upper bound.
                            myCol.GetComponent<OrcScript>().Damage(Random.Range(5, 10));
                        }
                    }
                    if (bullet == 1)
                    {
                        // gunup raises bullet damage from 10-14 to 15-19.
                        if (Camera.main.GetComponent<DayNightScript>().gunup)
                        {
                            myCol.GetComponent<OrcScript>().Damage(Random.Range(15, 20));
                        }
                        else
                        {
                            myCol.GetComponent<OrcScript>().Damage(Random.Range(10, 15));
                        }
                    }
                    if (bullet == 2)
                    {
                        // Ship shots deal 20 to 24, then stop and play BigBullet, using the anim
                        // fetched in Start for this mode.
                        myCol.GetComponent<OrcScript>().Damage(Random.Range(20, 25));
                        SpeedSwitcher();
                        anim.Play("BigBullet");
                    }
                    if (wand == 1)
                    {
                        myCol.GetComponent<OrcScript>().Damage(5);
                    }
                    // Slowing only applies while speed is above 0.5, so repeated hits cannot push
                    // it below 0.4. Example: 0.55 becomes 0.45, and after that further hits only
                    // add damage.
                    if (wand == 2 && myCol.GetComponent<OrcScript>().speed > 0.5f)
                    {
                        myCol.GetComponent<OrcScript>().speed -= 0.1f;
                        myCol.GetComponent<OrcScript>().frozen = true;
                    }
                    // Blood goes to a fixed ground height below the projectile, not to the
                    // collision point.
                    Instantiate(blood, new Vector2(transform.position.x, -2.052f), Quaternion.Euler(transform.rotation.x, transform.rotation.y, 0));
                    // Arrows vanish on contact. Bullets stay and play BulletHit, and ship shots
                    // have already been stopped above.
                    if (bullet == 0)
                    {
                        Destroy(gameObject);
                    }
                    if (bullet == 1)
                    {
                        anim.Play("BulletHit");
                    }
                    
                    
                }
                else
                {
                    // In this building branch, no blood is spawned and the projectile is not
                    // destroyed.
                    if (bullet == 0)
                    {
                        if (type == 2)
                        {
                            // Type 2 arrows use the full camera range against buildings, without
                            // the minus 5 applied to units.
                            myCol.GetComponent<BuildingScript>().hp -= Random.Range(mindamage, maxdamage);
                        }
                        else
                        {
                            myCol.GetComponent<BuildingScript>().hp -= Random.Range(4, 7);
                        }
                    }
                    if (bullet == 1)
                    {
                        if (Camera.main.GetComponent<DayNightScript>().gunup)
                        {
                            myCol.GetComponent<BuildingScript>().hp -= Random.Range(5, 10);
                        }
                        else
                        {
                            myCol.GetComponent<BuildingScript>().hp -= Random.Range(4, 10);
                        }
                    }
                    if (bullet == 2)
                    {
                        myCol.GetComponent<BuildingScript>().hp -= Random.Range(10, 20);
                        anim.Play("BigBullet");
                        SpeedSwitcher();
                    }
                    if (wand == 1)
                    {
                        myCol.GetComponent<BuildingScript>().hp -= 2;
                    }
                    
                }
                
            }
            // Arrows and bullets lower refugee hp directly, while ship shots go through Damage.
            // This branch spawns no effect and does not destroy the projectile.
            if (myCol.tag == "refugee1" || myCol.tag == "refugee2" || myCol.tag == "refugee3")
            {
                if (bullet == 0)
                {
                    if (type == 2)
                    {
                        myCol.GetComponent<TravelerScript>().hp -= Random.Range(mindamage, maxdamage);
                    }
                    else
                    {
                        myCol.GetComponent<TravelerScript>().hp -= Random.Range(6, 11);
                    }
                }
                if (bullet == 1)
                {
                    if (Camera.main.GetComponent<DayNightScript>().gunup)
                    {
                        myCol.GetComponent<TravelerScript>().hp -= Random.Range(10, 20);
                    }
                    else
                    {
                        myCol.GetComponent<TravelerScript>().hp -= Random.Range(5, 15);
                    }
                }
                if (bullet == 2)
                {
                    myCol.GetComponent<TravelerScript>().Damage(Random.Range(20, 25));
                    anim.Play("BigBullet");
                    SpeedSwitcher();
                }
                // Called on every refugee hit with a zero amount, after any direct hp change
                // above.
                myCol.GetComponent<TravelerScript>().Damage(0);
            }
            // These structure tags take BuildingScript damage. For arrows, the wand 1 bonus still
            // lands after the arrow is queued for destruction, because Destroy is deferred to the
            // end of the frame.
            if (myCol.tag == "nordtower" || myCol.tag == "nordhouse" || myCol.tag == "nordratusha" || myCol.tag == "altar" 
                || myCol.tag == "swamphouse" || myCol.tag == "forestfire" || myCol.tag == "forestgates" || myCol.tag == "foresttent" || myCol.tag == "forestcamp")
            {
                if (bullet == 0)
                {
                    if (type == 2)
                    {
                        myCol.GetComponent<BuildingScript>().hp -= Random.Range(mindamage, maxdamage);
                    }
                    else
                    {
                        myCol.GetComponent<BuildingScript>().hp -= Random.Range(4, 7);
                    }
                }
                if (bullet == 1)
                {
                    if (Camera.main.GetComponent<DayNightScript>().gunup)
                    {
                        myCol.GetComponent<BuildingScript>().hp -= Random.Range(5, 7);
                    }
                    else
                    {
                        myCol.GetComponent<BuildingScript>().hp -= Random.Range(4, 7);
                    }
                }
                if (bullet == 2)
                {
                    // Ship shots here deal 5 to 9 and play BigBullet, but SpeedSwitcher is not
                    // called, so they keep moving.
                    myCol.GetComponent<BuildingScript>().hp -= Random.Range(5, 10);
                    anim.Play("BigBullet");
                }
                if (bullet == 0)
                {
                    Destroy(gameObject);
                }
                if (bullet == 1)
                {
                    anim.Play("BulletHit");
                }
                if (wand == 1)
                {
                    myCol.GetComponent<BuildingScript>().hp -= 2;
                }
                
            }
            // Matched by component rather than tag. Targets with specialization 1 take arrow and
            // bullet damage only while the camera's DayNightScript has tropicwar set; all other
            // specializations always take it.
            if (myCol.GetComponent<AborigenScript>() != null)
            {
                if (bullet == 0)
                {
                    
                    if (type == 2)
                    {
                        if (myCol.GetComponent<AborigenScript>().specialization == 1)
                        {
                            if (Camera.main.GetComponent<DayNightScript>().tropicwar)
                            {
                                myCol.GetComponent<AborigenScript>().Damage(Random.Range(mindamage - 5, maxdamage - 5));
                            }
                        }
                        else
                        {
                            myCol.GetComponent<AborigenScript>().Damage(Random.Range(mindamage - 5, maxdamage - 5));
                        }
                        
                    }
                    else
                    {
                        if (myCol.GetComponent<AborigenScript>().specialization == 1)
                        {
                            if (Camera.main.GetComponent<DayNightScript>().tropicwar)
                            {
                                myCol.GetComponent<AborigenScript>().Damage(Random.Range(5, 10));
                            }
                        }
                        else
                        {
                            myCol.GetComponent<AborigenScript>().Damage(Random.Range(5, 10));
                        }
                    }
                    // The arrow is queued for destruction right after its roll. The effect, wand
                    // and destroy steps later in this branch still run during this call.
                    Destroy(gameObject);
                }
                if (bullet == 1)
                {
                    if (Camera.main.GetComponent<DayNightScript>().gunup)
                    {
                        if (myCol.GetComponent<AborigenScript>().specialization == 1)
                        {
                            if (Camera.main.GetComponent<DayNightScript>().tropicwar)
                            {
                                myCol.GetComponent<AborigenScript>().Damage(Random.Range(10, 15));
                            }
                        }
                        else
                        {
                            myCol.GetComponent<AborigenScript>().Damage(Random.Range(10, 15));
                        }
                    }
                    else
                    {
                        if (myCol.GetComponent<AborigenScript>().specialization == 1)
                        {
                            if (Camera.main.GetComponent<DayNightScript>().tropicwar)
                            {
                                myCol.GetComponent<AborigenScript>().Damage(Random.Range(5, 15));
                            }
                        }
                        else
                        {
                            myCol.GetComponent<AborigenScript>().Damage(Random.Range(5, 15));
                        }
                    }
                    anim.Play("BulletHit");
                }
                if (bullet == 2)
                {
                    myCol.GetComponent<AborigenScript>().Damage(Random.Range(20, 25));
                    anim.Play("BigBullet");
                    SpeedSwitcher();
                }

                if (myCol.GetComponent<AborigenScript>() != null)
                {
                    // Specialization 4 gets elemblood at the projectile itself; every other value
                    // gets the usual ground-level blood.
                    if (myCol.GetComponent<AborigenScript>().specialization == 4)
                    {
                        Instantiate(elemblood, transform.position, transform.rotation);
                    }
                    else
                    {
                        Instantiate(blood, new Vector2(transform.position.x, -2.052f), Quaternion.Euler(transform.rotation.x, transform.rotation.y, 0));
                    }
                }
                if (wand == 1)
                {
                    myCol.GetComponent<AborigenScript>().Damage(5);
                }
                if (wand == 2 && myCol.GetComponent<AborigenScript>().speed > 0.5f)
                {
                    myCol.GetComponent<AborigenScript>().speed -= 0.1f;
                    myCol.GetComponent<AborigenScript>().frozen = true;
                }
                // Non-arrow projectiles request BulletHit here, so a ship shot that just requested
                // BigBullet is also given BulletHit in the same call.
                if (bullet == 0)
                {
                    Destroy(gameObject);
                }
                else
                {
                    anim.Play("BulletHit");
                }
                
            }
            // Only the desertangry tag is handled under shoots 1; other desert tags are handled
            // under shoots 2. Bullets roll 5 to 9 with gunup and 5 to 14 without it.
            if (myCol.tag == "desertangry")
            {
                if (bullet == 0)
                {
                    if (type == 2)
                    {
                        myCol.GetComponent<DesertScript>().hp -= Random.Range(mindamage - 5, maxdamage - 5);
                    }
                    else
                    {
                        myCol.GetComponent<DesertScript>().hp -= Random.Range(5, 10);
                    }
                }
                if (bullet == 1)
                {
                    if (Camera.main.GetComponent<DayNightScript>().gunup)
                    {
                        myCol.GetComponent<DesertScript>().hp -= Random.Range(5, 10);
                    }
                    else
                    {
                        myCol.GetComponent<DesertScript>().hp -= Random.Range(5, 15);
                    }
                }
                if (bullet == 2)
                {
                    myCol.GetComponent<DesertScript>().Damage(Random.Range(20, 25));
                    anim.Play("BigBullet");
                    SpeedSwitcher();
                }
                Instantiate(blood, new Vector2(transform.position.x, -2.052f), Quaternion.Euler(transform.rotation.x, transform.rotation.y, 0));
                if (wand == 1)
                {
                    myCol.GetComponent<DesertScript>().hp -= 5;
                }
                if (wand == 2 && myCol.GetComponent<DesertScript>().speed > 0.5f)
                {
                    myCol.GetComponent<DesertScript>().speed -= 0.1f;
                    myCol.GetComponent<DesertScript>().frozen = true;
                }
                if (bullet == 0)
                {
                    Destroy(gameObject);
                }
                else
                {
                    anim.Play("BulletHit");
                }
            }
            // Cobold hits also set the target's near field to the shooter.
            if (myCol.tag == "cobold" || myCol.tag == "minecobold")
            {
                if (bullet == 0)
                {
                    if (type == 2)
                    {
                        myCol.GetComponent<CoboldScript>().hp -= Random.Range(mindamage - 5, maxdamage - 5);
                    }
                    else
                    {
                        myCol.GetComponent<CoboldScript>().hp -= Random.Range(5, 15);
                    }
                }
                if (bullet == 1)
                {
                    if (Camera.main.GetComponent<DayNightScript>().gunup)
                    {
                        myCol.GetComponent<CoboldScript>().hp -= Random.Range(5, 15);
                    }
                    else
                    {
                        myCol.GetComponent<CoboldScript>().hp -= Random.Range(5, 10);
                    }
                }
                if (bullet == 2)
                {
                    myCol.GetComponent<CoboldScript>().Damage(Random.Range(20, 25));
                    anim.Play("BigBullet");
                    SpeedSwitcher();
                }
                // Set on every hit, so the most recent shooter replaces any earlier one.
                myCol.GetComponent<CoboldScript>().near = parent;
                Instantiate(blood, new Vector2(transform.position.x, -2.052f), Quaternion.Euler(transform.rotation.x, transform.rotation.y, 0));
                if (wand == 1)
                {
                    myCol.GetComponent<CoboldScript>().hp -= 5;
                }
                if (wand == 2 && myCol.GetComponent<CoboldScript>().speed > 0.5f)
                {
                    myCol.GetComponent<CoboldScript>().speed -= 0.1f;
                    myCol.GetComponent<CoboldScript>().frozen = true;
                }
                if (bullet == 0)
                {
                    Destroy(gameObject);
                }
                else
                {
                    anim.Play("BulletHit");
                }
            }
            // Nord units get the wand 1 bonus but no wand 2 slowing, unlike most other unit types
            // under shoots 1.
            if (myCol.tag == "nord")
            {
                if (bullet == 0)
                {
                    if (type == 2)
                    {
                        myCol.GetComponent<NordScript>().hp -= Random.Range(mindamage - 5, maxdamage - 5);
                    }
                    else
                    {
                        myCol.GetComponent<NordScript>().hp -= Random.Range(5, 15);
                    }
                }
                if (bullet == 1)
                {
                    if (Camera.main.GetComponent<DayNightScript>().gunup)
                    {
                        myCol.GetComponent<NordScript>().hp -= Random.Range(5, 15);
                    }
                    else
                    {
                        myCol.GetComponent<NordScript>().hp -= Random.Range(5, 10);
                    }
                }
                if (bullet == 2)
                {
                    myCol.GetComponent<NordScript>().Damage(Random.Range(20, 25));
                    anim.Play("BigBullet");
                    SpeedSwitcher();
                }
                if (wand == 1)
                {
                    myCol.GetComponent<NordScript>().hp -= 5;
                }
                Instantiate(blood, new Vector2(transform.position.x, -2.052f), Quaternion.Euler(transform.rotation.x, transform.rotation.y, 0));
                if (bullet == 0)
                {
                    Destroy(gameObject);
                }
                else
                {
                    anim.Play("BulletHit");
                }
            }
            // Bandits take every hit through Damage, including the extra 5 from wand 1.
            if (myCol.tag == "bandit" || myCol.tag == "banditboss")
            {
                if (bullet == 0)
                {
                    if (type == 2)
                    {
                        myCol.GetComponent<BanditScript>().Damage(Random.Range(mindamage - 5, maxdamage - 5));
                    }
                    else
                    {
                        myCol.GetComponent<BanditScript>().Damage(Random.Range(5, 15));
                    }
                }
                if (bullet == 1)
                {
                    if (Camera.main.GetComponent<DayNightScript>().gunup)
                    {
                        myCol.GetComponent<BanditScript>().Damage(Random.Range(15, 25));
                    }
                    else
                    {
                        myCol.GetComponent<BanditScript>().Damage(Random.Range(10, 20));
                    }
                }
                if (bullet == 2)
                {
                    myCol.GetComponent<BanditScript>().Damage(Random.Range(20, 25));
                    anim.Play("BigBullet");
                    SpeedSwitcher();
                }
                if (wand == 1)
                {
                    myCol.GetComponent<BanditScript>().Damage(5);
                }
                if (wand == 2 && myCol.GetComponent<BanditScript>().speed > 0.5f)
                {
                    myCol.GetComponent<BanditScript>().speed -= 0.1f;
                    myCol.GetComponent<BanditScript>().frozen = true;
                }
                Instantiate(blood, new Vector2(transform.position.x, -2.052f), Quaternion.Euler(transform.rotation.x, transform.rotation.y, 0));
                if (bullet == 0)
                {
                    Destroy(gameObject);
                }
                else
                {
                    anim.Play("BulletHit");
                }
            }
            // Animals are only hit when they are this projectile's aim and still alive, so shots
            // pass through other animals and through dead ones.
            if (myCol.GetComponent<AnimalScript>() != null && myCol.gameObject == aim && myCol.GetComponent<AnimalScript>().hp > 0)
            {
                if (bullet == 0)
                {
                    myCol.GetComponent<AnimalScript>().Damage(Random.Range(10, 15));
                    Instantiate(blood, new Vector2(transform.position.x, -2.052f), Quaternion.Euler(transform.rotation.x, transform.rotation.y, 0));
                }
                if (bullet == 1)
                {
                    if (Camera.main.GetComponent<DayNightScript>().gunup)
                    {
                        myCol.GetComponent<AnimalScript>().Damage(Random.Range(20, 30));
                    }
                    else
                    {
                        myCol.GetComponent<AnimalScript>().Damage(Random.Range(15, 25));
                    }
                    Instantiate(blood, new Vector2(transform.position.x, -2.052f), Quaternion.Euler(transform.rotation.x, transform.rotation.y, 0));
                }
                if (bullet == 2)
                {
                    myCol.GetComponent<AnimalScript>().Damage(Random.Range(20, 25));
                    anim.Play("BigBullet");
                    SpeedSwitcher();
                }
                // fight and near are set only on the first hit, so the first shooter stays
                // recorded.
                if (!myCol.GetComponent<AnimalScript>().fight)
                {
                    myCol.GetComponent<AnimalScript>().fight = true;
                    myCol.GetComponent<AnimalScript>().near = parent;
                }
                if (wand == 1)
                {
                    myCol.GetComponent<AnimalScript>().Damage(5);
                }
                if (wand == 2 && myCol.GetComponent<AnimalScript>().speed > 0.5f)
                {
                    myCol.GetComponent<AnimalScript>().speed -= 0.1f;
                    myCol.GetComponent<AnimalScript>().frozen = true;
                }
                if (bullet == 0)
                {
                    Destroy(gameObject);
                }
                else
                {
                    anim.Play("BulletHit");
                }
            }
        }
        if (shoots == 2)
        {
            // For men and women, their current activities are cleared, animal is set to this
            // projectile, and fight is set unless fightoff is on.
            if (myCol.tag == "man" || myCol.tag == "woman")
            {
                if (!myCol.GetComponent<Aborigen>().fightoff)
                {
                    myCol.GetComponent<Aborigen>().fight = true;
                }
                myCol.GetComponent<Aborigen>().animal = gameObject;
                myCol.GetComponent<Aborigen>().sleepbool = false;
                myCol.GetComponent<Aborigen>().workbool = false;
                myCol.GetComponent<Aborigen>().sexperiod = 2000;
                myCol.GetComponent<Aborigen>().sex = false;
                myCol.GetComponent<Aborigen>().deplantbool = false;
                myCol.GetComponent<Aborigen>().plantprocess = false;
                myCol.GetComponent<Aborigen>().plantsbool = false;
                myCol.GetComponent<Aborigen>().hunting = false;
                if (myCol.GetComponent<Aborigen>().defence > 0)
                {
                    // Defence is a percentage reduction of a 1 to 9 roll, floored. Example: a roll
                    // of 8 with defence 25 gives 8 * 0.75 = 6. Defence of 100 or more gives 0 or
                    // less. Negative defence matches neither branch and deals no damage.
                    myCol.GetComponent<Aborigen>().Damage(Mathf.FloorToInt((Random.Range(1, 10) * (1 - (myCol.GetComponent<Aborigen>().defence / 100f)))));
                }
                if (myCol.GetComponent<Aborigen>().defence == 0)
                {
                    // Targets with no defence roll 5 to 9 instead.
                    myCol.GetComponent<Aborigen>().Damage(Random.Range(5, 10));
                }
                Instantiate(blood, new Vector2(transform.position.x, -2.052f), Quaternion.Euler(transform.rotation.x, transform.rotation.y, 0));
                Destroy(gameObject);
            }
            // Soldiers tagged dead are skipped. A hit only sends a soldier into a fight when it is
            // neither fighting nor walking.
            if (myCol.GetComponent<SoldierScript>() != null && myCol.tag != "dead")
            {
                if (myCol.GetComponent<SoldierScript>().defence > 0)
                {
                    myCol.GetComponent<SoldierScript>().Damage(Mathf.FloorToInt((Random.Range(1, 10) * (1 - (myCol.GetComponent<SoldierScript>().defence / 100f)))));
                }
                if (myCol.GetComponent<SoldierScript>().defence == 0)
                {
                    myCol.GetComponent<SoldierScript>().Damage(Random.Range(5, 10));
                }
                if (!myCol.GetComponent<SoldierScript>().fight && !myCol.GetComponent<SoldierScript>().walk)
                {
                    myCol.GetComponent<SoldierScript>().fight = true;
                }
                Instantiate(blood, new Vector2(transform.position.x, -2.052f), Quaternion.Euler(transform.rotation.x, transform.rotation.y, 0));
                Destroy(gameObject);
            }
            // Mercenaries ignore defence and take 5 to 14.
            if (myCol.GetComponent<MercenaryScript>() != null)
            {
                myCol.GetComponent<MercenaryScript>().Damage(Random.Range(5, 15));
                if (!myCol.GetComponent<MercenaryScript>().fight && !myCol.GetComponent<MercenaryScript>().walk)
                {
                    myCol.GetComponent<MercenaryScript>().fight = true;
                }
                Instantiate(blood, new Vector2(transform.position.x, -2.052f), Quaternion.Euler(transform.rotation.x, transform.rotation.y, 0));
                Destroy(gameObject);
            }
            // Heroes take 3 to 6. When a hit sends a hero into a fight, swim is also cleared.
            if (myCol.GetComponent<HeroScript>() != null)
            {
                myCol.GetComponent<HeroScript>().Damage(Random.Range(3, 7));
                if (!myCol.GetComponent<HeroScript>().fight && !myCol.GetComponent<HeroScript>().walk)
                {
                    myCol.GetComponent<HeroScript>().fight = true;
                    myCol.GetComponent<HeroScript>().swim = false;
                }
                Instantiate(blood, new Vector2(transform.position.x, -2.052f), Quaternion.Euler(transform.rotation.x, transform.rotation.y, 0));
                Destroy(gameObject);
            }
            // As under shoots 1, only the aimed animal is hit, but here there is no health check.
            if (myCol.GetComponent<AnimalScript>() != null && myCol.gameObject == aim)
            {
                Instantiate(blood, new Vector2(transform.position.x, -2.052f), Quaternion.Euler(transform.rotation.x, transform.rotation.y, 0));
                myCol.GetComponent<AnimalScript>().Damage(Random.Range(5, 10));
                Destroy(gameObject);
            }
            // DesertScript hp is lowered directly by 10 to 19. The undeaddesert and treant tags
            // below take the same damage but spawn no blood.
            if (myCol.tag == "desert" || myCol.tag == "desertshoot" || myCol.tag == "desertswamp")
            {
                myCol.GetComponent<DesertScript>().hp -= Random.Range(10, 20);
                Instantiate(blood, new Vector2(transform.position.x, -2.052f), Quaternion.Euler(transform.rotation.x, transform.rotation.y, 0));
                Destroy(gameObject);
            }
            if (myCol.tag == "undeaddesert" || myCol.tag == "treant")
            {
                myCol.GetComponent<DesertScript>().hp -= Random.Range(10, 20);
                Destroy(gameObject);
            }
            if (myCol.tag == "dwarfwar")
            {
                // DwarfScript hp is lowered by 5 to 19.
                myCol.GetComponent<DwarfScript>().hp -= Random.Range(5, 20);
                Instantiate(blood, new Vector2(transform.position.x, -2.052f), Quaternion.Euler(transform.rotation.x, transform.rotation.y, 0));
                Destroy(gameObject);
            }
            if (myCol.GetComponent<AborigenScript>() != null)
            {
                myCol.GetComponent<AborigenScript>().Damage(Random.Range(10, 15));
                Instantiate(blood, new Vector2(transform.position.x, -2.052f), Quaternion.Euler(transform.rotation.x, transform.rotation.y, 0));
                Destroy(gameObject);
            }
            // Building hits need both a BuildingScript and type 1, so only shots from nordbow and
            // skeletonarcher shooters damage these structures, for 3 or 4 hp each, leaving a stone
            // effect. A building with an unlisted tag lets the projectile pass through.
            if (myCol.GetComponent<BuildingScript>() != null && type == 1)
            {
                if ((myCol.tag == "building")
                    || (myCol.tag == "ratusha")
                    || (myCol.tag == "house")
                    || (myCol.tag == "pigfarm")
                    || (myCol.tag == "barracks")
                    || (myCol.tag == "tower")
                    || (myCol.tag == "wtower")
                    || (myCol.tag == "armory")
                    || (myCol.tag == "blacksmith")
                    || (myCol.tag == "priton")
                    || (myCol.tag == "tavern")
                    || (myCol.tag == "smeltery")
                    || (myCol.tag == "outpost")
                    || (myCol.tag == "farm")
                    || (myCol.tag == "dwarfshop")
                    || (myCol.tag == "dummy")
                    || (myCol.tag == "gates")
                    || (myCol.tag == "goblinshop")
                    || (myCol.tag == "hospital")
                    || (myCol.tag == "mill"))
                {
                    myCol.GetComponent<BuildingScript>().hp -= Random.Range(3, 5);
                    Instantiate(stone, transform.position, transform.rotation);
                    Destroy(gameObject);
                }
            }
        }
        // Under shoots 3, the unit checks inside the tropicwar block only apply while the camera's
        // DayNightScript has tropicwar set. The OrcScript and structure checks after the block
        // always apply.
        if (shoots == 3)
        {
            if (Camera.main.GetComponent<DayNightScript>().tropicwar)
            {
                if (myCol.tag == "man" || myCol.tag == "woman")
                {
                    // Unlike the shoots 2 branch, fight is set here without checking fightoff.
                    myCol.GetComponent<Aborigen>().fight = true;
                    myCol.GetComponent<Aborigen>().animal = gameObject;
                    myCol.GetComponent<Aborigen>().sleepbool = false;
                    myCol.GetComponent<Aborigen>().workbool = false;
                    myCol.GetComponent<Aborigen>().sexperiod = 2000;
                    myCol.GetComponent<Aborigen>().sex = false;
                    myCol.GetComponent<Aborigen>().deplantbool = false;
                    myCol.GetComponent<Aborigen>().plantprocess = false;
                    myCol.GetComponent<Aborigen>().plantsbool = false;
                    myCol.GetComponent<Aborigen>().hunting = false;
                    if (myCol.GetComponent<Aborigen>().defence > 0)
                    {
                        myCol.GetComponent<Aborigen>().Damage(Mathf.FloorToInt((Random.Range(1, 10) * (1 - (myCol.GetComponent<Aborigen>().defence / 100f)))));
                    }
                    if (myCol.GetComponent<Aborigen>().defence == 0)
                    {
                        myCol.GetComponent<Aborigen>().Damage(Random.Range(5, 10));
                    }
                    Instantiate(blood, new Vector2(transform.position.x, -2.052f), Quaternion.Euler(transform.rotation.x, transform.rotation.y, 0));
                    Destroy(gameObject);
                }
                if (myCol.GetComponent<SoldierScript>() != null && myCol.tag != "dead")
                {
                    if (myCol.GetComponent<SoldierScript>().defence > 0)
                    {
                        myCol.GetComponent<SoldierScript>().Damage(Mathf.FloorToInt((Random.Range(1, 10) * (1 - (myCol.GetComponent<SoldierScript>().defence / 100f)))));
                    }
                    if (myCol.GetComponent<SoldierScript>().defence == 0)
                    {
                        myCol.GetComponent<SoldierScript>().Damage(Random.Range(5, 10));
                    }
                    if (!myCol.GetComponent<SoldierScript>().fight && !myCol.GetComponent<SoldierScript>().walk)
                    {
                        myCol.GetComponent<SoldierScript>().fight = true;
                    }
                    Instantiate(blood, new Vector2(transform.position.x, -2.052f), Quaternion.Euler(transform.rotation.x, transform.rotation.y, 0));
                    Destroy(gameObject);
                }
                // Matched by the hero tag rather than by the presence of HeroScript.
                if (myCol.tag == "hero")
                {
                    myCol.GetComponent<HeroScript>().Damage(Random.Range(3, 7));
                    if (!myCol.GetComponent<HeroScript>().fight && !myCol.GetComponent<HeroScript>().walk)
                    {
                        myCol.GetComponent<HeroScript>().fight = true;
                        myCol.GetComponent<HeroScript>().swim = false;
                    }
                    Instantiate(blood, new Vector2(transform.position.x, -2.052f), Quaternion.Euler(transform.rotation.x, transform.rotation.y, 0));
                    Destroy(gameObject);
                }
            }
            // Covers any OrcScript unit except these exact names. Type 2 arrows roll the full
            // camera range. A ship shot deals nothing here but still spawns blood and is
            // destroyed.
            if (myCol.GetComponent<OrcScript>() != null && (myCol.name != "nordhouse") && (myCol.name != "nordratucha") && (myCol.name != "NordTower"))
            {
                if (bullet == 0)
                {
                    if (type == 2)
                    {
                        myCol.GetComponent<OrcScript>().Damage(Random.Range(mindamage, maxdamage));
                    }
                    else
                    {
                        myCol.GetComponent<OrcScript>().Damage(Random.Range(10, 15));
                    }
                }
                if (bullet == 1)
                {
                    if (Camera.main.GetComponent<DayNightScript>().gunup)
                    {
                        myCol.GetComponent<OrcScript>().Damage(Random.Range(15, 20));
                    }
                    else
                    {
                        myCol.GetComponent<OrcScript>().Damage(Random.Range(10, 15));
                    }
                }
                Instantiate(blood, new Vector2(transform.position.x, -2.052f), Quaternion.Euler(transform.rotation.x, transform.rotation.y, 0));
                Destroy(gameObject);
            }
            // Each arrow or bullet is destroyed after one damage roll against these structures. A
            // ship shot matches neither inner branch and passes without effect.
            if (myCol.tag == "nordratusha" || myCol.tag == "nordtower" || myCol.tag == "nordhouse" || myCol.tag == "altar" || myCol.tag == "swamphouse")
            {
                if (bullet == 0)
                {
                    if (type == 2)
                    {
                        myCol.GetComponent<BuildingScript>().hp -= Random.Range(mindamage, maxdamage);
                    }
                    else
                    {
                        myCol.GetComponent<BuildingScript>().hp -= Random.Range(4, 10);
                    }
                    Destroy(gameObject);
                }
                if (bullet == 1)
                {
                    if (Camera.main.GetComponent<DayNightScript>().gunup)
                    {
                        myCol.GetComponent<BuildingScript>().hp -= Random.Range(5, 10);
                    }
                    else
                    {
                        myCol.GetComponent<BuildingScript>().hp -= Random.Range(4, 10);
                    }
                    Destroy(gameObject);
                }
            }
        }

    }
    /// <summary>
    /// Stops the projectile in place, since later MoveTowards steps have zero length. Ship-shot
    /// hits call it so BigBullet plays where the shot struck.
    /// </summary>
    public void SpeedSwitcher()
    {
        speed = 0;
    }
    /// <summary>
    /// Public, parameterless wrapper around Destroy for this projectile's GameObject. Other scripts
    /// or animation events can call it by name.
    /// </summary>
    public void Destroyance()
    {
        Destroy(gameObject);
    }
}
