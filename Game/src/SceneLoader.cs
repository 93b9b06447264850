/*
 * Loads scenes asynchronously. LoadAsync makes sure a helper object exists and runs LoadLevel on
 * it as a coroutine, which publishes load progress in the static Progress field each frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class SceneLoader : MonoBehaviour
{
    public static float Progress;
    void Start()
    {
        // Keeps the helper alive through the scene switch it triggers, so the running coroutine is
        // not cut off.
        DontDestroyOnLoad(this);
    }
    public IEnumerator LoadLevel(string id)
    {
        AsyncOperation A = SceneManager.LoadSceneAsync(id);
        while (!A.isDone)
        {
            yield return A.isDone;
            Progress = A.progress;
        }
        System.GC.Collect();
    }
    private static SceneLoader Loader = null;
    static public void LoadAsync(string id)
    {
        InitLoader();
        Loader.StartCoroutine(Loader.LoadLevel(id));
    }
    public static void InitLoader()
    {
        GameObject g = GameObject.Find("SceneLoaderInteraction");
        if (g == null)
        {
            g = new GameObject() { name = "SceneLoaderInteraction" };
            Loader = g.AddComponent<SceneLoader>();
        }
    }
}
