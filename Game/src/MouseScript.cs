using UnityEngine;

public class MouseScript : MonoBehaviour
{
    // Use this for initialization
    void Start ()
    {
    }

    // Update is called once per frame
    void Update ()
    {
        // Converts screen pixels to world units each frame so this object follows the cursor; z is
        // dropped.
        var ray = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0));
        transform.position = new Vector2(ray.x, ray.y);

    }
}
