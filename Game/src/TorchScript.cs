/*
 * Flickers a sprite between two set colors whenever a countdown expires.
 */
using UnityEngine;

public class TorchScript : MonoBehaviour
{
    public Color first;
    public Color second;

    private float timer;

    void Start()
    {
        
    }

    void Update()
    {
        timer -= Time.deltaTime * 60;
        if (timer <= 0)
        {
            // A color matching neither leaves the sprite unchanged.
            if (gameObject.GetComponent<SpriteRenderer>().color == first)
            {
                GetComponent<SpriteRenderer>().color = second;
                // The int overload excludes 70, giving 60–69 sixtieths of a second until the next
                // swap.
                timer = Random.Range(60, 70);
            }
            else if (gameObject.GetComponent<SpriteRenderer>().color == second)
            {
                GetComponent<SpriteRenderer>().color = first;
                timer = Random.Range(60, 70);
            }
        }
    }
}
