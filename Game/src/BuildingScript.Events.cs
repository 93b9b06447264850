/*
 * BuildingScript handlers that cycle the building sounds, reset reloading and spawn a worker NPC
 * linked to this building.
 */
using UnityEngine;


using UnityEngine.SceneManagement;
public partial class BuildingScript : MonoBehaviour {

    void BuildingSound()
    {
        thissource.PlayOneShot(sounds[Mathf.FloorToInt(posfloat)]);
        posfloat++;
        // posfloat runs 0, 1, 2, 3 and then wraps, so sounds needs at least four clips.
        if (posfloat > 3)
        {
            posfloat = 0;
        }

    }
    void AttackspeedSwitcher()
    {

        reloading = 0;

    }

    public void WorkSpawn()

    {

        GameObject a = Instantiate(nordaxe,new Vector3(transform.position.x, -1.685f,2), transform.rotation) as GameObject;

       a.GetComponent<NPCScript>().mill = gameObject;

        if (building == 8)
        {
            a.GetComponent<NPCScript>().ratusha = GameObject.FindGameObjectWithTag("mill");
        }
    }
}
