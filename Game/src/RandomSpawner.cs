/*
 * Once, while saved is 0, shifts the spawner sideways by a random amount and instantiates what its
 * type selects: a rogue camp with four bandits, a temple or a boneyard. It then sets saved to 1,
 * so an instance whose saved is already 1 neither moves nor spawns.
 */
using UnityEngine;

public class RandomSpawner : MonoBehaviour {

	public int type;
	public int saved; // 0 no, 1 yes
    public GameObject roguecamp;
	public GameObject temple;	
	public GameObject boneyard;
	public GameObject rogue1;
	public GameObject rogue2;

	// Use this for initialization
	void Start () {
       
       if(saved == 0)
		{
	   // Integer Random.Range excludes the upper bound, so the shift is -15 to 14 units.
	   transform.position = new Vector3(transform.position.x + Random.Range(-15,15), transform.position.y, transform.position.z);
	   // Types other than 1, 2 and 3 spawn nothing but are still shifted and marked saved.
	   switch(type)
       {
       // The camp sits at fixed height -1.32 and depth 4; four bandits stand at x offsets -5, -3,
       // -1 and +1 at height -1.8, each a coin toss between rogue1 and rogue2, and each gets
       // forester set.
       case 1:
        Instantiate(roguecamp, new Vector3(transform.position.x, -1.32f, 4), transform.rotation);
		   if(Random.Range(1,3) == 1)
		   {
			GameObject clone = Instantiate(rogue1, new Vector3(transform.position.x - 5, -1.8f, 2), transform.rotation) as GameObject;
			clone.GetComponent<BanditScript>().forester = true;
		   }
		   else
		   {
			GameObject clone = Instantiate(rogue2, new Vector3(transform.position.x - 5, -1.8f, 2), transform.rotation) as GameObject;
			clone.GetComponent<BanditScript>().forester = true;
		   }
		   if(Random.Range(1,3) == 1)
		   {
			GameObject clone = Instantiate(rogue2, new Vector3(transform.position.x - 3, -1.8f, 2), transform.rotation) as GameObject;
			clone.GetComponent<BanditScript>().forester = true;
		   }
		   else
		   {
			GameObject clone = Instantiate(rogue1, new Vector3(transform.position.x - 3, -1.8f, 2), transform.rotation) as GameObject;
			clone.GetComponent<BanditScript>().forester = true;
		   }
		   if(Random.Range(1,3) == 1)
		   {
			GameObject clone = Instantiate(rogue1, new Vector3(transform.position.x - 1, -1.8f, 2), transform.rotation) as GameObject;
			clone.GetComponent<BanditScript>().forester = true;
		   }
		   else
		   {
			GameObject clone = Instantiate(rogue2, new Vector3(transform.position.x - 1, -1.8f, 2), transform.rotation) as GameObject;
			clone.GetComponent<BanditScript>().forester = true;
		   }
		   if(Random.Range(1,3) == 1)
		   {
			GameObject clone = Instantiate(rogue2, new Vector3(transform.position.x + 1, -1.8f, 2), transform.rotation) as GameObject;
			clone.GetComponent<BanditScript>().forester = true;
		   }
		   else
		   {
			GameObject clone = Instantiate(rogue1, new Vector3(transform.position.x + 1, -1.8f, 2), transform.rotation) as GameObject;
			clone.GetComponent<BanditScript>().forester = true;
		   }
        break;
       case 2:
        // Temple and boneyard keep the shifted spawner position, rotation and height.
        Instantiate(temple, transform.position, transform.rotation);
       break;
       case 3:
        Instantiate(boneyard, transform.position, transform.rotation);
       break;
       }
	   saved = 1;
		}
	}
}
