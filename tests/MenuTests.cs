/*
 * Menu behaviour is tested through GameSession. Each test starts a fresh game in its own domain
 * and drives it with host commands such as frames, key, gui click and click x y. It reads game
 * state back with lambdas that In runs inside the game's domain. Prefs reads PlayerPrefs.txt from
 * the data folder on the test's side. Tests that hand one data folder to two sessions in turn
 * therefore check what the first run saved and what the second loads.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

namespace LiH.Tests
{
    public class MenuTests
    {
        /// <summary>
        /// A method group without captures, so it can be handed to In as it stands; after "play"
        /// the tests expect 1, after "options" 2.
        /// </summary>
        static int Section() { return Camera.main.GetComponent<MenuScript>().Section; }
        static ControlScript Control() { return GameObject.FindGameObjectWithTag("Control").GetComponent<ControlScript>(); }
        /// <summary>
        /// The file is read outside the game, so a test reads it only after a quit or a run has
        /// written it; entries look like name, type letter (i, f or s) and value, split by tabs.
        /// </summary>
        static string Prefs(GameSession g) { return File.ReadAllText(Path.Combine(g.Data, "PlayerPrefs.txt")); }

        // The n-th drawn slider's rectangle, as x, y, width, height.
        static float[] Slider(GameSession g, int n)
        {
            // The index goes in as In's argument rather than a captured variable, so the lambda
            // has no captures and can cross into the game's domain; ElementAt throws if fewer than
            // n+1 sliders were drawn.
            return g.In(i => Player.Drawn.Where(c => c.Kind == "Slider").Select(c => new[] { c.Rect.x, c.Rect.y, c.Rect.width, c.Rect.height }).ElementAt(i), n);
        }

        static void ClickSlider(GameSession g, int n, float share)
        {
            var r = Slider(g, n);
            // Clicks share of the way along the slider at its vertical middle: a slider at x 100,
            // width 200, share 0.75 is clicked at x 250. The invariant culture keeps a period as
            // the decimal sign whatever the machine's culture.
            g.Do(string.Format(System.Globalization.CultureInfo.InvariantCulture, "click {0} {1}", r[0] + r[2] * share, r[1] + r[3] / 2));
        }

        [Fact]
        public void G1_IntroEndsOnAKeyAndTheMenuOpensItsSections()
        {
            using (var g = new GameSession())
            {
                // Five frames in, the intro's piro texture is still drawn.
                g.Do("frames 5");
                Assert.Contains("tex=piro", g.Do("gui"));
                g.Do("key Escape", "frames 1");
                Assert.DoesNotContain("tex=piro", g.Do("gui"));
                g.Do("gui click play");
                Assert.Equal(1, g.In(Section));
                Assert.Contains("\"New Game\"", g.Do("gui"));
                // backskin returns to the top menu before the next section button is clicked.
                g.Do("gui click backskin", "gui click options");
                Assert.Equal(2, g.In(Section));
                g.Do("gui click backskin", "gui click quit");
                Assert.True(g.In(() => Player.HasQuit));
                // Quitting writes the prefs, with the default language saved as the integer 0.
                Assert.Contains("Language\ti\t0", Prefs(g));
            }
        }

        [Fact]
        public void G1_TheIntroEndsByItself()
        {
            using (var g = new GameSession())
            {
                // The intro still shows at 370 frames and is gone 15 frames later, so it ends by
                // itself somewhere in between.
                g.Do("frames 370");
                Assert.Contains("tex=piro", g.Do("gui"));
                g.Do("frames 15");
                Assert.Contains("skin=play", g.Do("gui"));
                Assert.DoesNotContain("tex=piro", g.Do("gui"));
            }
        }

        [Fact]
        public void G1_DemoTutorialsSetTheTutorThatTheGameSceneTakes()
        {
            // Each pair is a tutorial button's label and the tutor number it should set; every
            // tutorial gets a new demo session.
            foreach (var t in new[] { Tuple.Create("Manufacturing and construction", 1), Tuple.Create("Rural economy", 2), Tuple.Create("Religion and magic", 4), Tuple.Create("Battles", 3) })
                using (var g = new GameSession(null, "--demo"))
                {
                    g.Do("key Escape", "gui click tutor", "gui click \"" + t.Item1 + "\"");
                    // Build index 2 is the game scene the tutorial button loads.
                    Assert.Equal(2, g.In(() => UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex));
                    Assert.Equal(t.Item2, g.In(() => Control().tutor));
                    // The game scene takes the tutorial chosen.
                    g.Do("frames 45");
                    Assert.Equal(t.Item2, g.In(() => Camera.main.GetComponent<DayNightScript>().tutor));
                }
            // In Chinese the options button wears the Chinese options skin.
            using (var g = new GameSession(null, "--demo"))
            {
                // In needs a value back, so the lambda returns a dummy 0.
                g.In(() => { Locale.LoadLanguage("Chinese Simplified"); return 0; });
                g.Do("key Escape");
                Assert.Contains("skin=chioptions", g.Do("gui"));
            }
        }

        [Fact]
        public void G2_SlidersResolutionAndFullscreenAreKeptInPlayerPrefs()
        {
            // One data folder is reused so the second session starts from what the first saved.
            var data = GameSession.NewDataFolder();
            using (var g = new GameSession(data))
            {
                g.Do("key Escape", "frames 70", "gui click options");
                Assert.Equal(1920, g.In(() => Screen.width));
                // Shares 0.75, 0.25 and 0.999 on the first three sliders give sound near 0.75,
                // music near 0.25 and speed 40.
                ClickSlider(g, 0, 0.75f);
                ClickSlider(g, 1, 0.25f);
                ClickSlider(g, 2, 0.999f);
                Assert.InRange(g.In(() => Control().sound), 0.74f, 0.76f);
                Assert.InRange(g.In(() => Control().music), 0.24f, 0.26f);
                Assert.Equal(40, g.In(() => Control().speed));
                // After these clicks and 70 frames to apply them, resolution index 1 is in use,
                // windowed, at 1600 wide.
                g.Do("gui click left 2", "gui click switcher 2", "frames 70");
                Assert.Equal(1, g.In(() => Monitor.CurrentResolution));
                Assert.False(g.In(() => Monitor.Fullscreen));
                Assert.Equal(1600, g.In(() => Screen.width));
                Assert.False(g.In(() => Screen.fullScreen));
                // Quitting after leaving the options is what writes Speed to the prefs.
                g.Do("gui click backskin", "quit");
                Assert.Contains("Speed\ti\t40", Prefs(g));
            }
            using (var g = new GameSession(data))
            {
                g.Do("frames 70");
                Assert.InRange(g.In(() => Control().sound), 0.74f, 0.76f);
                // The saved resolution comes back: 900 high, still windowed.
                Assert.Equal(900, g.In(() => Screen.height));
                Assert.False(g.In(() => Screen.fullScreen));
            }
        }

        [Fact]
        public void G3_ALanguageFileSwitchesTheTextAndTheChoiceIsKept()
        {
            var data = GameSession.NewDataFolder();
            Directory.CreateDirectory(Path.Combine(data, "Languages"));
            // Each entry is a quoted key, a pipe and a quoted text, ended by a semicolon.
            File.WriteAllText(Path.Combine(data, "Languages/Polish.txt"), "\"Effects\"|\"Efekty\";\n\"Choose a game\"|\"Wybierz gre\";\n");
            using (var g = new GameSession(data))
            {
                g.Do("key Escape", "gui click options");
                Assert.Contains("\"English\"", g.Do("gui"));
                g.Do("gui click left");
                Assert.Equal("Polish", g.In(() => Locale.Language));
                Assert.Contains("\"Efekty\"", g.Do("gui"));
                Assert.Equal("Efekty", g.In(() => L.G("Effects")));
                // At the list's end the arrow wraps around to its start, and back.
                Assert.DoesNotContain("Exception", g.Do("gui click left"));
                Assert.Equal("English", g.In(() => Locale.Language));
                Assert.DoesNotContain("Exception", g.Do("gui click right"));
                Assert.Equal("Polish", g.In(() => Locale.Language));
                g.Do("quit");
            }
            // The second session loads Polish from the saved choice alone.
            using (var g = new GameSession(data))
            {
                g.Do("frames 1");
                Assert.Equal("Wybierz gre", g.In(() => L.G("Choose a game")));
                g.Do("gui click right");
            }
        }
    
        [Fact]
        public void Locale_ParsesQuotedPairsAndFallsBackToTheKey()
        {
            var data = GameSession.NewDataFolder();
            Directory.CreateDirectory(Path.Combine(data, "Languages"));
            // The file holds an escaped newline, an entry without a pipe and a key given twice;
            // the later value, 2, is the one kept.
            File.WriteAllText(Path.Combine(data, "Languages/Test.txt"), "\"a\"|\"b\";\n\"two\\nlines\"|\"x\\ny\";\nbroken;\"dup\"|\"1\";\"dup\"|\"2\";");
            // A string pref named _Language picks the Test file before the first frame.
            File.WriteAllText(Path.Combine(data, "PlayerPrefs.txt"), "_Language\ts\tTest\n");
            using (var g = new GameSession(data))
            {
                g.Do("frames 1");
                Assert.Equal("b", g.In(() => L.G("a")));
                Assert.Equal("x\ny", g.In(() => L.G("two\\nlines")));
                Assert.Equal("2", g.In(() => L.G("dup")));
                Assert.Equal("missing", g.In(() => L.G("missing")));
                // With true as its second argument, Get here returns the key itself rather than
                // its text.
                Assert.Equal("a", g.In(() => Locale.Get("a", true)));
                // The default language reads no file: every key is its own text.
                g.In(() => { Locale.LoadLanguage(Locale.DefaultLanguage); return 0; });
                Assert.Equal("a", g.In(() => L.G("a")));
            }
        }

        [Fact]
        public void Monitor_ASavedIndexPastTheListFallsBackToTheFirstAndNoneToTheLast()
        {
            var data = GameSession.NewDataFolder();
            using (var g = new GameSession(data))
            {
                g.Do("frames 70");
                // With no saved index, resolution 2 is chosen, 1920 wide.
                Assert.Equal(2, g.In(() => Monitor.CurrentResolution));
                Assert.Equal(1920, g.In(() => Screen.width));
            }
            // A saved index of 7 lies past the list, so the run falls back to index 0, 1280 wide.
            File.WriteAllText(Path.Combine(data, "PlayerPrefs.txt"), "_MonitorResID\ti\t7\n_MonitorFullscreen\ti\t1\n");
            using (var g = new GameSession(data))
            {
                g.Do("frames 70");
                Assert.Equal(0, g.In(() => Monitor.CurrentResolution));
                Assert.Equal(1280, g.In(() => Screen.width));
            }
        }

        [Fact]
        public void ControlScript_FirstStartDefaultsThenTheSavedValues()
        {
            var data = GameSession.NewDataFolder();
            using (var g = new GameSession(data))
            {
                g.Do("frames 1");
                // Defaults on a fresh folder: count 1, percent 100, music and sound 50, shaderi 1,
                // speed 10.
                Assert.Equal("1 100 50 50 1 10", g.In(() => { var c = Control(); return string.Join(" ", c.count, c.percent, c.music, c.sound, c.shaderi, c.speed); }));
            }
            File.WriteAllText(Path.Combine(data, "PlayerPrefs.txt"), "Count\ti\t3\nPercent\ti\t0\nSound\tf\t0.3\nMusic\tf\t0.2\nSpeed\ti\t25\n");
            using (var g = new GameSession(data))
            {
                g.Do("frames 1");
                // Traced: saved Count 3 reads back as 4, Percent 0 still gives 100, Music 0.2 and
                // Sound 0.3 come back unchanged, shaderi is 0 with no key written for it, and
                // Speed is 25.
                Assert.Equal("4 100 0.2 0.3 0 25", g.In(() => { var c = Control(); return string.Join(" ", c.count, c.percent, c.music, c.sound, c.shaderi, c.speed); }));
            }
        }
    }
}
