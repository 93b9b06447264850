/*
 * Each frame it places a sack sprite by the parent's facing, and shows it only while the parent's
 * Aborigen component is enabled, carrying and not dead.
 */
using UnityEngine;

public class SackScript : MonoBehaviour
{
    public GameObject parent;
    public Aborigen abor;

    public SpriteRenderer SR;
	// Use this for initialization
	void Start ()
    {
        // Captured once, so a parent must already exist when Start runs.
        parent = transform.parent.gameObject;
        SR = GetComponent<SpriteRenderer>();
	}
	
	// Update is called once per frame
	void Update ()
    {
        // Retried each frame while null, so a component added to the parent later is still found.
        if(abor == null)
        {
            abor = parent.GetComponent<Aborigen>();
        }

        if(abor != null)
        {
            if (abor.gender == 1)
            {
                // Yaw under 90 and yaw over 90 put the sack on opposite sides, and at exactly 90
                // nothing moves; with the parent at x=2 the sack goes to 2.06 or 1.94.
                if (parent.transform.eulerAngles.y < 90)
                {
                    transform.position = new Vector3(parent.transform.position.x + 0.06f, transform.position.y, 1);
                }

                if (parent.transform.eulerAngles.y > 90)
                {
                    transform.position = new Vector3(parent.transform.position.x - 0.06f, transform.position.y, 1);
                }
            }
            else
            {
                // Both branches only force z to 1 and keep x and y.
                if (parent.transform.eulerAngles.y < 90)
                {
                    transform.position = new Vector3(transform.position.x, transform.position.y, 1);
                }

                if (parent.transform.eulerAngles.y > 90)
                {
                    transform.position = new Vector3(transform.position.x, transform.position.y, 1);
                }
            }

            if (abor.enabled)
            {
                if(abor.carrying && !abor.death)
                {
                    if (SR.enabled == false)
                    {
                        SR.enabled = true;
                    }
                }
                else
                {
                    // Written only when it differs, as in the other branches.
                    if (SR.enabled == true)
                    {
                        SR.enabled = false;
                    }
                }
            }
            else
            {
                if (SR.enabled == true)
                {
                    SR.enabled = false;
                }
            }
        }
        else
        {
            if(SR.enabled == true)
            {
                SR.enabled = false;
            }
        }
	}
}
