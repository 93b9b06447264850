/*
 * Populates the world over time with rain, plants, stones and animals, driven each frame by the
 * day, weather and progress flags of the DayNightScript found on the main camera. Update does
 * nothing while that script reports paused, win or lose. Each running frame it first derives the
 * left spawn edge and the bush limit, then spawns rain bursts on a timer, then rebuilds its
 * per-kind lists by scene tag so their counts match what exists right now. Two independent
 * countdowns then top up plants and stones, and animals. Each kind is added only while its count
 * is below a cap, at a random x within fixed bands.
 */
using System.Collections.Generic;
using UnityEngine;

public class CloudSpawn : MonoBehaviour

{
    public bool start;


    /// <summary>
    /// Minimum x for left-side bush and animal spawns. Update reassigns it every running frame from
    /// DNS.necrdead, so it holds 0 only before the first such frame.
    /// </summary>
    float leftspawn;

    /// <summary>
    /// Cap for the bushes list. Update overwrites it with 10 or 15 every running frame, so a value
    /// set in the inspector lasts only until then.
    /// </summary>
    public int bushcount = 10;

    public bool stonestart;

    public bool bushstart;

    public float timer;

    public GameObject bird;

    public GameObject big;

    public GameObject normal;

    public GameObject small;

    public GameObject starttree;

    public GameObject tree;

    public GameObject palm;

    public GameObject stone;

    public GameObject raindrop;

    public GameObject ironstone;

    public GameObject mushroom;

    public GameObject animal;

    public GameObject deer;

    public GameObject bear;

    public GameObject rabbit;

    public GameObject bush;


    /// <summary>
    /// Starts at 0, so the first rainy frame that passes the position and Timer checks fires a
    /// burst at once.
    /// </summary>
    public float raintimer;

    /// <summary>
    /// Starting at 300 and dropping 60 per second, the first animal wave comes after 5 seconds.
    /// Later waves reset the timer to 600.
    /// </summary>
    public float animtimer = 300;


    /// <summary>
    /// Starting at 800 and dropping 40 per second, the first plant and stone tick comes after 20
    /// seconds.
    /// </summary>
    public float treetimer = 800;



    /// <summary>
    /// These lists are public, but they are cleared and refilled from tags on each running frame,
    /// so anything added from outside is gone by the next frame.
    /// </summary>
    public List<GameObject> trees = new List<GameObject>();

    public List<GameObject> bears = new List<GameObject>();

    public List<GameObject> palms = new List<GameObject>();

    public List<GameObject> stones = new List<GameObject>();

    public List<GameObject> irons = new List<GameObject>();

    public List<GameObject> bushes = new List<GameObject>();

    public List<GameObject> mushrooms = new List<GameObject>();

    public List<GameObject> deers = new List<GameObject>();

    public List<GameObject> rabbits = new List<GameObject>();

    /// <summary>
    /// Assigned in Start from the main camera and read every frame for pause state, day count, rain
    /// and unlock flags. Update expects it to be set.
    /// </summary>
    public DayNightScript DNS;

    // Use this for initialization
    void Start()
    {
        DNS = Camera.main.GetComponent<DayNightScript>();
    }

    // Update is called once per frame
    void Update()
    {

        // Everything below, including both spawn countdowns, is skipped while paused, won or lost,
        // so those states freeze the spawn schedules.
        if (DNS.paused == false && DNS.win == false && DNS.lose == false)
        {


            // Left spawn edge extends from -183 to -295 once necrdead is set, letting bushes and
            // animals appear further left.
            if (DNS.necrdead == false) { if (leftspawn != -183) { leftspawn = -183; } }
            else
            { if (leftspawn != -295) { leftspawn = -295; } }


            // Bush limit is 10 before day 31 and 15 from day 31 on.
            if (DNS.days < 31) { if ((bushcount != 10)) { bushcount = 10; } }
            else
            if ((bushcount != 15)) { bushcount = 15; }


            if (DNS.rain == true)
            {
                // Rain is suppressed on days 19 through 30 even while DNS.rain is true.
                if (DNS.days < 19 || DNS.days > 30)

                {
                    // Rain only spawns left of x 123 and before Timer 2900, matching when the rain
                    // cloud stops fading.
                    if (transform.position.x < 123 && DNS.Timer < 2900)
                    {
                        // raintimer drops by 90 per second and resets to 20, so a burst fires
                        // about every 0.22 s: ten drops always plus three more each at a 1-in-2
                        // chance, spread ±10 around the camera.
                        raintimer -= Time.deltaTime * 90;
                        if (raintimer <= 0)
                        {
                            if (Random.Range(1, 3) == 1)
                                Instantiate(raindrop, new Vector3(Camera.main.transform.position.x + Random.Range(-10f, 10), -2, -3), transform.rotation);
                            if (Random.Range(1, 3) == 1)
                                Instantiate(raindrop, new Vector3(Camera.main.transform.position.x + Random.Range(-10f, 10), -2, -3), transform.rotation);
                            if (Random.Range(1, 3) == 1)
                                Instantiate(raindrop, new Vector3(Camera.main.transform.position.x + Random.Range(-10f, 10), -2, -3), transform.rotation);
                            Instantiate(raindrop, new Vector3(Camera.main.transform.position.x + Random.Range(-10f, 10), -2, -3), transform.rotation);
                            Instantiate(raindrop, new Vector3(Camera.main.transform.position.x + Random.Range(-10f, 10), -2, -3), transform.rotation);

                            Instantiate(raindrop, new Vector3(Camera.main.transform.position.x + Random.Range(-10f, 10), -2, -3), transform.rotation);
                            Instantiate(raindrop, new Vector3(Camera.main.transform.position.x + Random.Range(-10f, 10), -2, -3), transform.rotation);

                            Instantiate(raindrop, new Vector3(Camera.main.transform.position.x + Random.Range(-10f, 10), -2, -3), transform.rotation);
                            Instantiate(raindrop, new Vector3(Camera.main.transform.position.x + Random.Range(-10f, 10), -2, -3), transform.rotation);

                            Instantiate(raindrop, new Vector3(Camera.main.transform.position.x + Random.Range(-10f, 10), -2, -3), transform.rotation);
                            Instantiate(raindrop, new Vector3(Camera.main.transform.position.x + Random.Range(-10f, 10), -2, -3), transform.rotation);

                            Instantiate(raindrop, new Vector3(Camera.main.transform.position.x + Random.Range(-10f, 10), -2, -3), transform.rotation);
                            Instantiate(raindrop, new Vector3(Camera.main.transform.position.x + Random.Range(-10f, 10), -2, -3), transform.rotation);

                            // Resetting to 20 rather than adding to the remainder discards a
                            // frame's overshoot, so bursts come no faster than once per 20/90 s
                            // and at most once per frame.
                            raintimer = 20;
                        }
                    }
                }
            }

            // The lists are rebuilt from scene tags every frame, so counts reflect objects
            // destroyed since the last frame.
            trees.Clear();

            bears.Clear();

            palms.Clear();

            stones.Clear();

            bushes.Clear();

            irons.Clear();

            deers.Clear();

            rabbits.Clear();

            mushrooms.Clear();

            // The deer and bear loops call GetComponent<AnimalScript>() on every tagged object and
            // read its specialization, so each of those objects is expected to carry that
            // component.
            GameObject[] bucs = GameObject.FindGameObjectsWithTag("deer");

            // Deer and bear counts only include objects whose AnimalScript specialization is 3 or
            // 4, so other animals sharing these tags do not count.
            foreach (GameObject buc in bucs)

            { if (buc.GetComponent<AnimalScript>().specialization == 3) { deers.Add(buc); } }


            // Rabbits are counted by tag alone, with no specialization filter.
            GameObject[] lors = GameObject.FindGameObjectsWithTag("rabbit");


            foreach (GameObject lor in lors)

            { rabbits.Add(lor); }

            GameObject[] lars = GameObject.FindGameObjectsWithTag("bear");

            foreach (GameObject lar in lars)

            { if (lar.GetComponent<AnimalScript>().specialization == 4) { bears.Add(lar); } }
            // Tags map to lists by role rather than by matching name: stone to stones, tropicstone
            // to irons, flower to bushes, tree to trees, tropictree to palms, mushroom to
            // mushrooms.
            GameObject[] zos = GameObject.FindGameObjectsWithTag("stone");


            foreach (GameObject zo in zos)

            { if (zo.tag == "stone") { stones.Add(zo); } }

            GameObject[] zoz = GameObject.FindGameObjectsWithTag("tropicstone");


            foreach (GameObject zz in zoz)

            { if (zz.tag == "tropicstone") { irons.Add(zz); } }

            GameObject[] mus = GameObject.FindGameObjectsWithTag("flower");


            foreach (GameObject mu in mus)

            { if (mu.tag == "flower") { bushes.Add(mu); } }



            GameObject[] ows = GameObject.FindGameObjectsWithTag("tree");

            foreach (GameObject ow in ows)

            { if (ow.tag == "tree") { trees.Add(ow); } }
            GameObject[] palmas = GameObject.FindGameObjectsWithTag("tropictree");

            foreach (GameObject palma in palmas)

            { if (palma.tag == "tropictree") { palms.Add(palma); } }

            GameObject[] mos = GameObject.FindGameObjectsWithTag("mushroom");

            foreach (GameObject mo in mos)

            { if (mo.tag == "mushroom") { mushrooms.Add(mo); } }

            // treetimer drops 40 per second and resets to 450..700, so plants spawn roughly every
            // 11 to 17.5 seconds; animtimer drops 60 per second from 600, every 10 seconds.
            treetimer -= Time.deltaTime * 40;

            animtimer -= Time.deltaTime * 60;

            // Each cap below is checked once per tick against the counts gathered this frame, so a
            // tick can overshoot. For example, with 29 trees, up to three saplings may be added,
            // giving 32.
            if (treetimer <= 0)
            {

                // Bears appear only from day 31 and while fewer than two exist. The chance is 1 in
                // 24 per tick, since the integer Random.Range(1, 25) yields 1 to 24. The integer x
                // band gives -23 to -17.
                if (bears.Count < 2 && DNS.days >= 31)
                { if (Random.Range(1, 25) == 1) { Instantiate(bear, new Vector3(Random.Range(-23, -16), -1.525f, 2), transform.rotation); } }

                // Palms and iron stones appear only once DNS.colonized is set, in the band -1010
                // to -931. Each tick adds one of each until their caps of 10 and 20.
                if (palms.Count < 10 && DNS.colonized == true)
                {
                    GameObject buffo = Instantiate(palm, new Vector3(Random.Range(-1010, -930), -2.126f, 20), transform.rotation) as GameObject;
                    // Random suffixes make each spawned object's name distinct from others of the
                    // same prefab.
                    buffo.name += Random.Range(100, 10000000);
                    buffo.name += Random.Range(100, 10000000);

                }
                if (trees.Count < 30)
                {
                    // Half the time a sapling goes on the left at -83..-6, with a further half
                    // chance of a second at -130..-93. Otherwise the else branch always places one
                    // on the right at 5..114, because Random.Range(1, 2) on ints always returns 1.
                    if (Random.Range(1, 3) == 1)
                    {
                        // Sprite, sapling and Blend are set right after Instantiate, before the
                        // new object's Start runs, so its ObjectScript sees sapling values from
                        // its first frame.
                        GameObject buffo = Instantiate(tree, new Vector3(Random.Range(-83, -5), -.91f, 4), transform.rotation) as GameObject;
                        // New trees start as saplings with no sprite and a Blend of 0.1.
                        buffo.GetComponent<SpriteRenderer>().sprite = null;
                        buffo.GetComponent<ObjectScript>().sapling = 1;
                        buffo.GetComponent<ObjectScript>().Blend = 0.1f;

                        buffo.name += Random.Range(100, 10000000);
                        buffo.name += Random.Range(100, 10000000);
                        if (Random.Range(1, 3) == 1)
                        {
                            GameObject bufto = Instantiate(tree, new Vector3(Random.Range(-130, -92), -.91f, 4), transform.rotation) as GameObject;
                            bufto.GetComponent<SpriteRenderer>().sprite = null;
                            bufto.GetComponent<ObjectScript>().sapling = 1;
                            bufto.GetComponent<ObjectScript>().Blend = 0.1f;

                            bufto.name += Random.Range(100, 10000000);
                            bufto.name += Random.Range(100, 10000000);
                        }
                    }

                    else
                    if (Random.Range(1, 2) == 1)
                    {
                        GameObject buffo = Instantiate(tree, new Vector3(Random.Range(5, 115), -.91f, 4), transform.rotation) as GameObject;
                        buffo.GetComponent<SpriteRenderer>().sprite = null;
                        buffo.GetComponent<ObjectScript>().sapling = 1;
                        buffo.GetComponent<ObjectScript>().Blend = 0.1f;

                        buffo.name += Random.Range(100, 10000000);
                        buffo.name += Random.Range(100, 10000000);
                    }


                    // Once necrdead is set, every tick under the cap adds one more sapling in the
                    // far-left band -320..-192, independent of the coin flip above.
                    if (DNS.necrdead == true)
                    {
                        GameObject bufto = Instantiate(tree, new Vector3(Random.Range(-320, -191), -.91f, 4), transform.rotation) as GameObject;
                        bufto.GetComponent<SpriteRenderer>().sprite = null;
                        bufto.GetComponent<ObjectScript>().sapling = 1;
                        bufto.GetComponent<ObjectScript>().Blend = 0.1f;

                        bufto.name += Random.Range(100, 10000000);
                        bufto.name += Random.Range(100, 10000000);

                    }
                }

                // Each tick adds two stones, one on each side of the gap between -113 and -94, at
                // the lower ground height -13.23.
                if (stones.Count < 30)
                {


                    GameObject buff = Instantiate(stone, new Vector3(Random.Range(-316, -112), -13.23f, 4), transform.rotation) as GameObject;
                    buff.name += Random.Range(100, 10000000);

                    buff.name += Random.Range(100, 10000000);

                    GameObject buffe = Instantiate(stone, new Vector3(Random.Range(-94, 30), -13.23f, 4), transform.rotation) as GameObject;
                    buffe.name += Random.Range(100, 10000000);

                    buffe.name += Random.Range(100, 10000000);



                }
                if (irons.Count < 20 && DNS.colonized == true)
                {


                    GameObject buff = Instantiate(ironstone, new Vector3(Random.Range(-1010, -930), -13.07f, 4), transform.rotation) as GameObject;
                    buff.name += Random.Range(100, 10000000);

                    buff.name += Random.Range(100, 10000000);


                }
                if (bushes.Count < bushcount)
                {


                    // Bushes spawn outside days 19..30, or during them when breadcount is 1; after
                    // day 30 an extra right-side bush is added.
                    if (DNS.days < 19 || DNS.days > 30 || DNS.breadcount == 1)
                    {
                        // The left bush x uses the float overload because leftspawn is a float, so
                        // -37 can be reached. The right band uses integers, giving -32 to 116.
                        if (Random.Range(1, 3) == 1)
                        {
                            GameObject buffa = Instantiate(bush, new Vector3(Random.Range(leftspawn, -37), -1.368f, 4), transform.rotation) as GameObject;
                            buffa.name += Random.Range(100, 10000000);
                            buffa.name += Random.Range(100, 10000000);

                        }
                        else
                        {
                            GameObject bufft = Instantiate(bush, new Vector3(Random.Range(-32, 117), -1.368f, 4), transform.rotation) as GameObject;
                            bufft.name += Random.Range(100, 10000000);
                            bufft.name += Random.Range(100, 10000000);
                        }

                        if (DNS.days > 30)
                        {
                            GameObject bufft = Instantiate(bush, new Vector3(Random.Range(-32, 117), -1.368f, 4), transform.rotation) as GameObject;
                            bufft.name += Random.Range(100, 10000000);
                            bufft.name += Random.Range(100, 10000000);

                        }
                    }

                }
                // Each tick adds one mushroom while fewer than 8 exist, split evenly between the
                // left band -302..-106 and the right band -94..24, at z 15.
                if (mushrooms.Count < 8)
                {

                    if (Random.Range(1, 3) == 1)
                    {
                        GameObject buffz = Instantiate(mushroom, new Vector3(Random.Range(-302, -105), -13.22f, 15), transform.rotation) as GameObject;
                        buffz.name += Random.Range(100, 10000000);
                        buffz.name += Random.Range(100, 10000000);
                    }

                    else
                    {
                        GameObject buffz = Instantiate(mushroom, new Vector3(Random.Range(-94, 25), -13.22f, 15), transform.rotation) as GameObject;
                        buffz.name += Random.Range(100, 10000000);
                        buffz.name += Random.Range(100, 10000000);
                    }
                }




                // The timer is reset whether or not any cap allowed a spawn, so a full population
                // simply waits another interval.
                treetimer = Random.Range(450, 700);
            }



            if (animtimer <= 0)
            {
                // The generic animal cap uses the DNS.anims list rather than a list rebuilt here,
                // so it depends on how DayNightScript keeps that list.
                if (DNS.anims.Count < 15)
                {
                    // With int Random.Range(1, 2) the first check always passes, so each kind always
                    // spawns on the left; the second check adds a right-side spawn half the time.
                    if (Random.Range(1, 2) == 1) { Instantiate(animal, new Vector3(Random.Range(leftspawn, -32.3f), -1.91f, 2), transform.rotation); }

                    if (Random.Range(1, 3) == 2) { Instantiate(animal, new Vector3(Random.Range(32.3f, 262.1f), -1.91f, 2), transform.rotation); }
                }

                // Deer and rabbits always spawn on the left, from leftspawn up to -148.3, and half
                // the time also on the right in -34.3..120.1. A wave can add two, so a count one
                // below the cap of 8 or 12 can end up one above it.
                if (deers.Count < 8)
                {
                    if (Random.Range(1, 2) == 1) { Instantiate(deer, new Vector3(Random.Range(leftspawn, -148.3f), -1.66f, 3), transform.rotation); }

                    if (Random.Range(1, 3) == 2) { Instantiate(deer, new Vector3(Random.Range(-34.3f, 120.1f), -1.66f, 3), transform.rotation); }
                }

                if (rabbits.Count < 12)
                {
                    if (Random.Range(1, 2) == 1) { Instantiate(rabbit, new Vector3(Random.Range(leftspawn, -148.3f), -1.89f, 1), transform.rotation); }

                    if (Random.Range(1, 3) == 2) { Instantiate(rabbit, new Vector3(Random.Range(-34.3f, 120.1f), -1.89f, 1), transform.rotation); }
                }

                // The reset is fixed, unlike treetimer's random one, and happens even when every
                // cap was already reached.
                animtimer = 600;
            }
        }
    }
}
