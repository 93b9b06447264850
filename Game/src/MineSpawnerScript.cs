using UnityEngine;

/// <summary>
/// Lives for one frame: releases its children into the scene root and destroys itself, so the
/// children outlast it.
/// </summary>
public class MineSpawnerScript : MonoBehaviour
{
    // Use this for initialization
    void Start ()
    {

    }

    // Update is called once per frame
    void Update ()
    {
        transform.DetachChildren();
        Destroy(gameObject);
    }
}
