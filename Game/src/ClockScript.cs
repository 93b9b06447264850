/*
 * Positions and shows a building's clock hand. type picks the Chas or Minuta animation. The hand
 * hides while its parent building is under construction or rlevel is -1; otherwise it sits at a
 * height above the parent that depends on rlevel.
 */
using UnityEngine;

public class ClockScript : MonoBehaviour

{
    public GameObject parent;

    public GameObject child;

    public int type;

    public DayNightScript DNS;
    // Use this for initialization
    void Start()
    {

        DNS = Camera.main.GetComponent<DayNightScript>();

    }

    // Update is called once per frame
    void Update()
    {
        if (type == 1) { GetComponent<Animator>().Play("Chas"); }
        if (type == 2) { GetComponent<Animator>().Play("Minuta"); }

        // With no parent assigned, the transform's parent is used, and that object must carry a
        // BuildingScript for the construction check below.
        if(parent == null) { parent = transform.parent.gameObject; }


        if (DNS != null)
        {

            // The child sprite and this Animator are switched only when their state has to change.
            if (DNS.rlevel == -1 || parent.GetComponent<BuildingScript>().construction) { if (child.GetComponent<SpriteRenderer>().enabled) { child.GetComponent<SpriteRenderer>().enabled = false; } if (GetComponent<Animator>().enabled) { GetComponent<Animator>().enabled = false; }   }
            else
            { if (!child.GetComponent<SpriteRenderer>().enabled) { child.GetComponent<SpriteRenderer>().enabled = true; } if (!GetComponent<Animator>().enabled) { GetComponent<Animator>().enabled = true; } }

            // rlevel 0 gives an offset of +0.4, 1 gives +0.36 and 2 gives +0.46; any other value
            // leaves y alone. With the parent at y 2 and rlevel 1, the hand sits at 2.36.
            if (DNS.rlevel == 0)
            {
                if (transform.position.y != parent.transform.position.y + 0.4f)
                {
                    transform.position = new Vector3(transform.position.x, parent.transform.position.y + 0.4f, transform.position.z);

                }
            }

            if (DNS.rlevel == 1)
            {
                if (transform.position.y != parent.transform.position.y + 0.36f)
                {
                    transform.position = new Vector3(transform.position.x, parent.transform.position.y + 0.36f, transform.position.z);

                }
            }

            if (DNS.rlevel == 2)
            {
                if (transform.position.y != parent.transform.position.y + 0.46f)
                {
                    transform.position = new Vector3(transform.position.x, parent.transform.position.y + 0.46f, transform.position.z);

                }
            }
        }
    }
}
