/*
 * Shows the fire sprite and its BlendScript only while the parent BuildingScript's hp is below a
 * tenth of maxhp.
 */
using UnityEngine;
public class FireScript : MonoBehaviour
{
	public BuildingScript par;
	public SpriteRenderer SR;
	public BlendScript Blend;
	
    void Start()
    {
        par = transform.parent.GetComponent<BuildingScript>();
		SR = GetComponent<SpriteRenderer>();
		Blend = GetComponent<BlendScript>();
    }

    void Update()
    {
		// With maxhp 500 the threshold is 50, so hp 49 shows the fire.
		bool Anb = (par.hp < par.maxhp / 10f);
		
		SR.enabled = Anb;
		Blend.enabled = Anb;
    }
}
