/*
 * Holds the display settings in static state: an index into Screen.resolutions and a fullscreen
 * flag, persisted through PlayerPrefs. DrawMonitorSettings is an immediate-mode GUI that only
 * edits that state, while ApplyResolution, called repeatedly, acts about once per second: it loads
 * saved values on first use, pushes any difference to the screen outside the editor, and saves.
 */
using UnityEngine;

public class Monitor {

    public static int CurrentResolution;
    public static bool Fullscreen = true;
    public static bool isLoaded;
    private static float Timer;

    public static Resolution GetResolution()
    {
        // An index past the end of the list wraps to 0, e.g. a saved index from a monitor with
        // more modes.
        if (CurrentResolution > Screen.resolutions.Length - 1)
        {
            CurrentResolution = 0;
        }
        return Screen.resolutions[CurrentResolution];
    }

    public static string GetResolutionName(Resolution R)
    {
        return string.Format("{0}x{1}",R.width,R.height);
    }

    public static void ApplyResolution()
    {
        // Timer gains deltaTime on each call, so the body runs once more than a second has built
        // up, then resets it.
        if (Timer > 1)
        {
            if(!isLoaded)
                Load();
            var r = GetResolution();
            var sw = Screen.width;
            var sh = Screen.height;
            if (r.width != sw || r.height != sh || Screen.fullScreen != Fullscreen)
            {
                if (!Application.isEditor)
                {
                    // Confines the cursor in windowed mode and frees it in fullscreen.
                    Screen.SetResolution(r.width, r.height, Fullscreen);
                    if (!Fullscreen) Cursor.lockState = CursorLockMode.Confined; else
                        Cursor.lockState = CursorLockMode.None;
                    Debug.Log("Apply monitor: "+ r.width + ", "+ r.height + ", "+ Fullscreen);
                }
            }
            Save();
            Timer = 0;
        }
        Timer += Time.deltaTime;
    }

    public static void Load()
    {
        Fullscreen = (PlayerPrefs.GetInt("_MonitorFullscreen", (Fullscreen) ? 1 : 0) == 1);
        // Without saved values, the current fullscreen flag is kept and the last entry of
        // Screen.resolutions is chosen.
        CurrentResolution = PlayerPrefs.GetInt("_MonitorResID", Screen.resolutions.Length - 1);
        isLoaded = true;
    }

    public static void Save()
    {
        PlayerPrefs.SetInt("_MonitorFullscreen", (Fullscreen) ? 1 : 0);
        PlayerPrefs.SetInt("_MonitorResID", CurrentResolution);
    }

    public static void DrawMonitorSettings()
    {
        string resStr = "";
        for (int i = 0; i < Screen.resolutions.Length; i++)
        {
            resStr += GetResolutionName(Screen.resolutions[i])+"\n";
        }
        GUILayout.Label(resStr);

        GUI.Box(new Rect(Screen.width / 2 - Perc(7), Screen.height / 2 + Perc(5), Perc(14), Perc(6)), GetResolutionName(Screen.resolutions[CurrentResolution]));

        // Each button is disabled at its end of the list, so clicking cannot move the index out of
        // range.
        GUI.enabled = CurrentResolution < Screen.resolutions.Length - 1;
        if (GUI.Button(new Rect(Screen.width / 2 + Perc(7), Screen.height / 2 + Perc(5), Perc(6), Perc(6)), ">"))
        {
            CurrentResolution++;
        }
        GUI.enabled = true;

        GUI.enabled = CurrentResolution > 0;
        if (GUI.Button(new Rect(Screen.width / 2 - Perc(13), Screen.height / 2 + Perc(5), Perc(6), Perc(6)), "<"))
        {
            CurrentResolution--;
        }
        GUI.enabled = true;

        Fullscreen = GUI.Toggle(new Rect(Screen.width / 2 - Perc(10), Screen.height / 2 + Perc(16), Perc(4), Perc(4)), Fullscreen, "Fullscreen");
        // Escape resets the choice to fullscreen and the first resolution; ApplyResolution applies
        // it on its next check.
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            Fullscreen = true;
            CurrentResolution = 0;
        }
    }

    /// <summary>
    /// Converts a percentage of the smaller screen side to pixels, e.g. on 1920x1080 Perc(7) = 1080
    /// / 100 * 7 = 75.6.
    /// </summary>
    public static float Perc(float rate) {
        float M = Screen.height > Screen.width ? Screen.width : Screen.height;
        float P = M / 100;
        return P * rate;
    }
}
