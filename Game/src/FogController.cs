using UnityEngine;

public class FogController : MonoBehaviour
{
    [SerializeField]
    public float lightDistance = 3;

    // Update is called once per frame
    void Update()
    {
        //Draw a visible area around itself.
        Fog.VisitPoint(transform.position, lightDistance);
    }
}
