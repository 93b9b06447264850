/*
 * Starts a world session and writes it back on quit. Start sizes the GUI skins from the screen and
 * the language, rolls the guide face and the tribute amounts, and, when GPrefs reports saves for
 * the current world, runs Load. It then rebuilds object references from the names that loading
 * filled in. Load and Save both point the SaveLoad component at this script before it reads or
 * writes, so SL must already be fetched when Load runs. Perc turns a percentage of the smaller
 * screen side into pixels for the font and slider sizes.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public partial class DayNightScript : MonoBehaviour
{
    public float delay = 50;

    public int nordquestint = 1;

    public int waterradius = 30;

    public int curtime = 1;

    public float caravantradetimer = 20;
    
    private float godmoodtimer = 150;

    public Vector2 TooltipPos = new Vector2(0, 0);
    public Vector2 ScrollPos = new Vector2(0, 0);

    public int foodtype = 2;

    //таймеры
    public float darktimer = 200;
    /// <summary>
    /// Start overwrites maxtimer and mintimer with 700 and 550, so their field defaults of 500 and
    /// 250 never reach play.
    /// </summary>
    public float whitetimer = 200;
    public float buildtimer = 200;
    public bool started = true;
    public bool buildmenu = true;

    public int desertgui = 1;

    public int build = 1;

    public int rlevel = -1;

    public int buildpage = 1;

    public int mindamage = 10;

    public int maxdamage = 30;

    public int maxhp = 100;

    public float diptimer = 800;
    public float mintimer = 250;
    public float maxtimer = 500;
    public float farmtimer = 300;
    public float spawntimer = 100;
    public float starttimer = 300;

    /// <summary>
    /// Each squad has twelve empty slots by default; after a load with saved names, the slots are
    /// replaced by whatever Split returns, which can be more or fewer than twelve.
    /// </summary>
    public string[] squad1name = new string[12];
    /// <summary>
    /// Member names of squad 1 joined with '#', read back in Start; an empty string keeps the
    /// default array.
    /// </summary>
    public string squad1names = string.Empty;
    public string[] squad2name = new string[12];
    public string squad2names = string.Empty;
    public string[] squad3name = new string[12];
    public string squad3names = string.Empty;
    public string[] squad4name = new string[12];
    public string squad4names = string.Empty;

    public float btimer = 50;
    public float miniboomtimer = 5;

    private float spawnertimer = 100;

    /// <summary>
    /// Concatenates the tagged objects in the order of the tags given; a tag listed twice adds its
    /// objects twice, and an empty tag array gives an empty result.
    /// </summary>
    public static GameObject[] FindGameObjectsByTags(string[] tags)
    {
        List<GameObject> objects = new List<GameObject>();
        foreach (var tag in tags)
        {
            objects.AddRange(GameObject.FindGameObjectsWithTag(tag));
        }
        return objects.ToArray();
    }

    public static float PercentScale = 100;
	/// <summary>
	/// Scales by the smaller screen side and then by PercentScale as a percent. On a 1920x1080
	/// screen with PercentScale 100, Perc(2.5f) is 1080 / 100 * 2.5 = 27.
	/// </summary>
	public static float Perc(float rate) 
	{
		float m = Screen.height > Screen.width ? Screen.width : Screen.height;
		float p = m / 100;
		return (p * rate) * (PercentScale / 100);
	}

    void Start()
    {
        
        // True only inside a calendar window that spans the end of December and the start of
        // January; it changes the tribute roll and the starting day below.
        newyear = System.DateTime.Now.Month == 12 && System.DateTime.Now.Day > 25 || System.DateTime.Now.Month == 1 && System.DateTime.Now.Day < 11;
        
        maxabs = 4;

        myTransform = transform;

        suns = sunset.GetComponent<SpriteRenderer>(); ;

        houseobj = GameObject.FindGameObjectWithTag("houseobj");

        // Each integer roll gives 1 or 2 and the second roll is independent of the first, so face1
        // is chosen half the time and face2 and face3 a quarter each.
        if (UnityEngine.Random.Range(1, 3) == 1) guidet = face1;
        else if (UnityEngine.Random.Range(1, 3) == 2) guidet = face2;
        else guidet = face3;

        Cursor.visible = false;
        // The integer Range excludes its upper bound, so each tribute is days or days + 1, or days
        // - 25 or days - 24 in the year-end case.
        if (!newyear || newyear && days < 26)
        {
            wtribute = 1 * UnityEngine.Random.Range(days, days + 2);
            stribute = 1 * UnityEngine.Random.Range(days, days + 2);
        }
        else
        {
            wtribute = 1 * UnityEngine.Random.Range(days - 25, days - 23);
            stribute = 1 * UnityEngine.Random.Range(days - 25, days - 23);
        }

        maxtimer = 700;
        mintimer = 550;

        // Set after the tribute roll, so that roll still uses the loaded or default day count.
        if (newyear) days = 26;

        SL = GetComponent<SaveLoad>();

        // The font size depends on the language: 2.5 percent for Chinese Simplified, 3.5 for
        // Korean, 3.3 for all others, each floored to whole pixels.
        if(Locale.Language == "Chinese Simplified")
        {
            main.label.fontSize = Mathf.FloorToInt(Perc(2.5f));
            boxes.label.fontSize = Mathf.FloorToInt(Perc(2.5f));

            main.button.fontSize = Mathf.FloorToInt(Perc(2.5f));
            boxes.button.fontSize = Mathf.FloorToInt(Perc(2.5f));

            tutorialskin.label.fontSize = Mathf.FloorToInt(Perc(2.5f));
            tutorialskin.button.fontSize = Mathf.FloorToInt(Perc(2.5f));
        }
        else
        {
            if(Locale.Language == "Korean")
            {
                main.label.fontSize = Mathf.FloorToInt(Perc(3.5f));
                boxes.label.fontSize = Mathf.FloorToInt(Perc(3.5f));

                main.button.fontSize = Mathf.FloorToInt(Perc(3.5f));
                boxes.button.fontSize = Mathf.FloorToInt(Perc(3.5f));

                tutorialskin.label.fontSize = Mathf.FloorToInt(Perc(3.5f));
                tutorialskin.button.fontSize = Mathf.FloorToInt(Perc(3.5f));
            }
            else
            {
                main.label.fontSize = Mathf.FloorToInt(Perc(3.3f));
                boxes.label.fontSize = Mathf.FloorToInt(Perc(3.3f));

                main.button.fontSize = Mathf.FloorToInt(Perc(3.3f));
                boxes.button.fontSize = Mathf.FloorToInt(Perc(3.3f));

                tutorialskin.label.fontSize = Mathf.FloorToInt(Perc(3.3f));
                tutorialskin.button.fontSize = Mathf.FloorToInt(Perc(3.3f));
            }
        }

        open = true;

        trportal = GameObject.FindGameObjectWithTag("trportal");
        desertportal = GameObject.FindGameObjectWithTag("desertportal");

        controller = GameObject.FindGameObjectWithTag("Control");
        // The tutorial the menu chose (MenuScript, Section 6); 0 is a plain game.
        tutor = controller.GetComponent<ControlScript>().tutor;

        stargui = 1;
        if (GPrefs.HasSaves(GPrefs.WorldID))
        {
            // Load must run before the loops below, because it fills the '#'-joined name strings
            // and the single-worker names that they resolve.
            Load();

            // A trailing '#' leaves an empty last entry after Split; the check inside the loop
            // skips it.
            if(squad1names != String.Empty)
                squad1name = squad1names.Split('#');

            foreach (string name in squad1name)
            {
                if(name != string.Empty && name != "#")
                squad1.Add(GameObject.Find(name));
            }

            if (squad2names != String.Empty)
                squad2name = squad2names.Split('#');

            foreach (string name in squad2name)
            {
                if (name != string.Empty && name != "#")
                squad2.Add(GameObject.Find(name));
            }

            if (squad3names != String.Empty)
                squad3name = squad3names.Split('#');
            
            foreach (string name in squad3name)
            {
                if (name != string.Empty && name != "#")
                squad3.Add(GameObject.Find(name));
            }

            if (squad4names != String.Empty)
                squad4name = squad4names.Split('#');

            foreach (string name in squad4name)
            {
                if (name != string.Empty && name != "#")
                squad4.Add(GameObject.Find(name));
            }

            // Each worker reference is looked up by its saved name only when one was stored;
            // otherwise the field keeps its current value.
            if(chapelmans != string.Empty)
            chapelman = GameObject.Find(chapelmans);
            if(healmans != string.Empty)
            healman = GameObject.Find(healmans);
            if(millmans != string.Empty)
            millman = GameObject.Find(millmans);
            if(bakemans != string.Empty)
            bakeman = GameObject.Find(bakemans);
            if(bathmans != string.Empty)
            bathman = GameObject.Find(bathmans);
            if(henmans != string.Empty)
            henman = GameObject.Find(henmans);
            if(pigmans != string.Empty)
            pigman = GameObject.Find(pigmans);
            if(smeltmans != string.Empty)
            smeltman = GameObject.Find(smeltmans);
            if(smithmans != string.Empty)
            smithman = GameObject.Find(smithmans);
            if(tavernmans != string.Empty)
            tavernman = GameObject.Find(tavernmans);

            // Set to 27 only when a save exists; a fresh world keeps the 1 set before the check.
            stargui = 27;

            // A saved position of (0, 0) counts as no saved position, and the current position is
            // kept.
            if (pos.x != 0 || pos.y != 0)
            {
                myTransform.position = new Vector3(pos.x, pos.y, myTransform.position.z);
            }
            // A height of exactly 0 is lifted to 0.65.
            if (myTransform.position.y == 0)
            {
                myTransform.position = new Vector3(myTransform.position.x, 0.65f, myTransform.position.z);
            }

            GameObject[] pop1 = GameObject.FindGameObjectsWithTag("man");
            foreach (GameObject dude in pop1)
            {
                // Only adults, with child equal to 0, and only those with hp above 0 join people;
                // the same filter holds for the women below.
                if (pop1 != null && dude != null && dude.GetComponent<Aborigen>().child == 0 && dude.GetComponent<Aborigen>().hp > 0) people.Add(dude);
            }
            GameObject[] pop2 = GameObject.FindGameObjectsWithTag("woman");
            foreach (GameObject dude in pop2)
            {
                if (dude.GetComponent<Aborigen>().child == 0 && dude.GetComponent<Aborigen>().hp > 0) people.Add(dude);
            }

            // Houses and farms are added without any filter.
            GameObject[] houses = GameObject.FindGameObjectsWithTag("house");
            foreach (GameObject dude in houses)
            {
                houseslist.Add(dude);
            }

            GameObject[] farms = GameObject.FindGameObjectsWithTag("farm");
            foreach (GameObject dude in farms)
            {
                farmlist.Add(dude);
            }
        }

        //начало паузы
        paused = false;

        announcesound = GameObject.FindGameObjectWithTag("AS");

        main.horizontalSliderThumb.fixedWidth = Perc(2);
        main.horizontalSliderThumb.fixedHeight = Perc(4.8f);

        maps.horizontalSliderThumb.fixedWidth = Perc(1.5f);
        maps.horizontalSliderThumb.fixedHeight = Perc(3.6f);

        boxes.horizontalSliderThumb.fixedWidth = Perc(2);
        boxes.horizontalSliderThumb.fixedHeight = Perc(4.8f);

        boxes.verticalScrollbarThumb.fixedWidth = Perc(2);
        boxes.verticalScrollbarThumb.fixedHeight = Perc(4.8f);

        hscript = houseobj.GetComponent<HouseobjScript>();
    }

    private void Load()
    {
        // SaveLoad must hold this script before its Load runs. SaveEntropy reads before SaveLoad
        // here but writes after it in Save.
        SL.DNS = this;
        GetComponent<SaveEntropy>().Load();
        SL.Load();
        GPrefs.LoadData(null);

        // A world saved before a flag was picked comes back with the choice marked as made and
        // flagchooseint set to 1.
        if (!flagchoose)
        {
            flagchoose = true;
            flagchooseint = 1;
        }
    }

    private void LoadTrees()
    {
        SL.DNS = this;
    }

    private void LoadBuildings()
    {
        SL.DNS = this;
    }

    private void LoadFlowers()
    {
        SL.DNS = this;
    }

    private void LoadStones()
    {
        SL.DNS = this;
    }

    private void LoadEnemies()
    {
        SL.DNS = this;
    }

    /// <summary>
    /// Quitting writes the world, as MenuScript writes the settings when the menu quits.
    /// </summary>
    void OnApplicationQuit()
    {
        Save();
    }

    /// <summary>
    /// SL is fetched again here, so Save can run even if Start never set it.
    /// </summary>
    private void Save()
    {
        SL = GetComponent<SaveLoad>();

        if (SL != null)
        {
            SL.DNS = this;
        }

        // The controller saves first; the world save follows.
        if(controller != null)
        controller.GetComponent<ControlScript>().Save();

        // Hands over the live list itself, so SaveLoad writes the people present at quit.
        SL.people = people;

        // Keeps record highs: allwood, allstone and savedays only rise. With wood 40 and allwood
        // 25, allwood becomes 40 before SL.Save writes it.
        if (wood > allwood)
            allwood = wood;
        if (stone > allstone)
            allstone = stone;

        if (alldays > savedays)
            savedays = alldays;

        SL.Save();
        GetComponent<SaveEntropy>().Save();
    }

    private void LoadObjects()
    {
        SL.DNS = this;
    }
    private void SaveObjects()
    {
        SL = GetComponent<SaveLoad>();
    }
    private void SaveTrees()
    {
        SL = GetComponent<SaveLoad>();
    }

    private void SaveBuildings()
    {
        SL = GetComponent<SaveLoad>();
    }

    private void SaveFlowers()
    {
        SL = GetComponent<SaveLoad>();
    }

    private void SaveStones()
    {
        SL = GetComponent<SaveLoad>();
    }

    private void SaveEnemies()
    {
        SL = GetComponent<SaveLoad>();
    }
   
}
