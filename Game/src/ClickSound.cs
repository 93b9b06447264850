/*
 * Plays the click clip on each left or right mouse press and keeps the AudioSource volume equal to
 * the sound value of the ControlScript on the object tagged Control.
 */
using UnityEngine;

public class ClickSound : MonoBehaviour


{
    public AudioClip click;

    public GameObject controller;

    // Use this for initialization
    void Start()
    {


    }

    // Update is called once per frame
    void Update()
    {
        // The lookup repeats every frame until that object exists.
        if (controller == null) { controller = GameObject.FindGameObjectWithTag("Control"); }
        if (controller !=null && GetComponent<AudioSource>().volume != controller.GetComponent<ControlScript>().sound) { GetComponent<AudioSource>().volume = controller.GetComponent<ControlScript>().sound; }
        
        

          if (Input.GetMouseButtonDown(0) || Input.GetMouseButtonDown(1))
        {
            GetComponent<AudioSource>().PlayOneShot(click);
        }


        
    }
}
