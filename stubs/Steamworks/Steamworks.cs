// Stand-in for Steamworks.NET (the store's client library) and its SteamManager script.
// SteamManager stands for the store's sign-in: it answers not initialized; only a test's own call
// (internal setter, visible to the tests) may set it. SteamUserStats records the achievements set
// and what StoreStats stored, logged as it is stored.
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;

[assembly: InternalsVisibleTo("LiH.Tests")]

public class SteamManager : MonoBehaviour
{
    public static bool Initialized { get; internal set; }
}

namespace Steamworks
{
    public static class SteamUserStats
    {
        // Set since the last StoreStats, and stored.
        public static readonly List<string> Pending = new List<string>(), Stored = new List<string>();

        public static bool SetAchievement(string pchName)
        {
            if (!Pending.Contains(pchName) && !Stored.Contains(pchName)) Pending.Add(pchName);
            return true;
        }

        public static bool StoreStats()
        {
            // Shown as the host shows sounds: what is stored, in the run's log.
            foreach (var a in Pending) UnityEngine.StandIn.Player.Log("achievement", a + " stored");
            Stored.AddRange(Pending);
            Pending.Clear();
            return true;
        }
    }
}
