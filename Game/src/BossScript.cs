/*
 * Drives a boss that each frame rebuilds a target list of visible men and women that are not
 * mining, swimming, tropic, dead or in a dungeon, plus every building and stock. It takes a random
 * target the first time and whenever the current one becomes null. It walks toward the target
 * along x and sets fight within 1.5 units. Each frame it then switches to any listed enemy that is
 * nearer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class BossScript : MonoBehaviour {
    public bool animate;
    public int hp = 100;
    public bool starting;
    public bool fight;
    public GameObject ratusha;
    public float death = 50;
    public float waiting = 150;
    public List<GameObject> enemies;
    public GameObject near;
    public GameObject blood;
    public float attackspeed;
    public Animator anim;


    void Start () {
        anim = GetComponent<Animator>();
        attackspeed = 0;
	}

    // Update is called once per frame
    void Update () {
        // The list is cleared and refilled every frame, so objects that are destroyed or change
        // state drop out on the next Update.
        if(enemies == null) enemies = new List<GameObject>();
        enemies.Clear();
        GameObject[] mans = GameObject.FindGameObjectsWithTag("man");
        foreach(GameObject man in mans){
            // Every object tagged man or woman must carry an Aborigen and a SpriteRenderer,
            // because both are read without a null check.
            if(!man.GetComponent<Aborigen>().mining && !man.GetComponent<Aborigen>().swim && !man.GetComponent<Aborigen>().tropic && !man.GetComponent<Aborigen>().death && !man.GetComponent<Aborigen>().dungeon && man.GetComponent<SpriteRenderer>().enabled) enemies.Add(man);
        }
        GameObject[] womans = GameObject.FindGameObjectsWithTag("woman");
        foreach(GameObject woman in womans){
            if(!woman.GetComponent<Aborigen>().mining && !woman.GetComponent<Aborigen>().swim && !woman.GetComponent<Aborigen>().tropic && !woman.GetComponent<Aborigen>().death && !woman.GetComponent<Aborigen>().dungeon && woman.GetComponent<SpriteRenderer>().enabled) enemies.Add(woman);
        }
        GameObject[] buildings = GameObject.FindGameObjectsWithTag("building");
        foreach(GameObject building in buildings){
            enemies.Add(building);
        }
        GameObject[] stocks = GameObject.FindGameObjectsWithTag("stock");
        foreach(GameObject stock in stocks){
            enemies.Add(stock);
        }
        // starting limits the first random pick to once. After that a new random pick happens only
        // when near is null, which includes a destroyed target under Unity's null comparison.
        if(enemies.Count != 0 && !starting){
            near = enemies[UnityEngine.Random.Range(0, enemies.Count)];
            starting = true;
        }
        if(near == null && enemies.Count != 0){
            near = enemies[UnityEngine.Random.Range(0, enemies.Count)];
        }
        if(near != null){
            if(Vector2.Distance(transform.position, near.transform.position) > 1.5f){
                animate = true;
                // The boss moves only along x at 2 units per second and keeps its own height.
                transform.position = Vector2.MoveTowards(transform.position, new Vector2(near.transform.position.x, transform.position.y), 2 * Time.deltaTime);
            }
            // Distance is measured again after the move, so closing in during this frame sets
            // fight at once. Nothing in this script clears fight or animate once they are set.
            if(Vector2.Distance(transform.position, near.transform.position) <= 1.5f){
                animate = false;
                fight = true;
            }
            foreach(GameObject enemy in enemies){
                // Any enemy nearer than the current target takes over, so near tends toward the
                // closest candidate as the loop runs.
                if(Vector2.Distance(transform.position, enemy.transform.position) < Vector2.Distance(transform.position, near.transform.position)){
                    near = enemy;
                }
                // A person target that is mining, down, tropic or dead is swapped for the enemy
                // being checked. This also drops a target that was kept from an earlier frame but
                // no longer qualifies.
                if(near.tag == "man" || near.tag == "woman"){
                    if(near.GetComponent<Aborigen>().mining || near.GetComponent<Aborigen>().down || near.GetComponent<Aborigen>().tropic || near.GetComponent<Aborigen>().death){
                        near = enemy;
                    }
                }
            }
        }
	}
}
