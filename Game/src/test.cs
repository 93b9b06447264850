/*
 * Moves the object with WASD at five units per second, applies Locale and Haze each frame, records
 * the position as visited and controlled, and draws Haze.Map over the whole screen.
 */
using UnityEngine;

public class Test : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        Locale.Apply();

        Haze.Apply();
        Haze.AddVisited(transform.position);
        Haze.AddConrolled(transform.position);

        if (Input.GetKey(KeyCode.W))
        {
            // Multiplying by Time.deltaTime keeps the speed the same at any frame rate.
            transform.Translate(Vector2.up * 5 * Time.deltaTime);
        }
        if (Input.GetKey(KeyCode.S))
        {
            transform.Translate(Vector2.down * 5 * Time.deltaTime);
        }
        if (Input.GetKey(KeyCode.A))
        {
            transform.Translate(Vector2.left * 5 * Time.deltaTime);
        }
        if (Input.GetKey(KeyCode.D))
        {
            transform.Translate(Vector2.right * 5 * Time.deltaTime);
        }
    }

    void OnGUI()
    {
        
         // The texture is stretched to the full screen, so the map's aspect ratio is not kept.
         GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), Haze.Map);

    }
}
