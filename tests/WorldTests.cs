/*
 * End-to-end tests that drive a running game through a GameSession. Text commands given to Do
 * (keys, GUI clicks, frame steps, placing objects, quit) move it through the menu and scenes,
 * while In runs a lambda inside the game and returns its value for asserting. Several tests open
 * two sessions on one folder from NewDataFolder, so what the first writes under Saves is what the
 * second reads. NewGame reaches a started world, which the tests then use to check saves, the
 * loading screen, GPrefs storage and MagicSave.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

namespace LiH.Tests
{
    public class WorldTests
    {
        /// <summary>
        /// Looked up on every call, so it finds the DayNightScript of whatever scene is active at
        /// that moment.
        /// </summary>
        static DayNightScript DNS() { return Camera.main.GetComponent<DayNightScript>(); }
        static int Scene() { return UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex; }
        /// <summary>
        /// Regex.Escape makes quotes and other characters in what match literally, so counting
        /// "\"New Game\"" gives the number of empty slot buttons.
        /// </summary>
        static int Count(string text, string what) { return Regex.Matches(text, Regex.Escape(what)).Count; }

        // The menu's New Game on the first empty slot, through the loading screen into the game.
        internal static void NewGame(GameSession g) { g.Do("key Escape", "gui click play", "gui click \"New Game\"", "frames 45"); }

        // Then past the intro, as a loaded world is (DayNightScript's Load: stargui 27, flagchoose).
        internal static void PastIntro(GameSession g)
        {
            NewGame(g);
            // In needs a value to hand back, so the lambda returns 0 after setting the
            // loaded-world state.
            g.In(() => { var d = DNS(); d.stargui = 27; d.flagchoose = true; return 0; });
        }

        [Fact]
        public void G4_NewGameOnASlotThenGameNThenDeleteAfterConfirmation()
        {
            var data = GameSession.NewDataFolder();
            using (var g = new GameSession(data))
            {
                g.Do("key Escape", "gui click play");
                // All seven slots start empty; the trailing 2 in the next click picks the second
                // button, which becomes world "1".
                Assert.Equal(7, Count(g.Do("gui"), "\"New Game\""));
                g.Do("gui click \"New Game\" 2");
                Assert.Equal("1", g.In(() => GPrefs.WorldID));
                Assert.Equal(2, g.In(Scene));
                g.Do("frames 45", "quit");
            }
            // The save file is named after WorldID, so world 1 writes Saves/1.lifeishard when the
            // session quits.
            Assert.True(File.Exists(Path.Combine(data, "Saves/1.lifeishard")));
            using (var g = new GameSession(data))
            {
                g.Do("key Escape", "gui click play");
                var menu = g.Do("gui");
                // The menu shows a world as its id plus one: world 1 is listed as "Game #2",
                // leaving six empty slots.
                Assert.Contains("\"Game #2\"", menu);
                Assert.Equal(6, Count(menu, "\"New Game\""));
                g.Do("gui click delete");
                Assert.Contains("Are you sure you want to delete this save?", g.Do("gui"));
                // Answering No must leave the file in place; only Yes removes it and frees the
                // slot again.
                g.Do("gui click No");
                Assert.True(File.Exists(Path.Combine(data, "Saves/1.lifeishard")));
                g.Do("gui click delete", "gui click Yes");
                Assert.False(File.Exists(Path.Combine(data, "Saves/1.lifeishard")));
                Assert.Equal(7, Count(g.Do("gui"), "\"New Game\""));
            }
        }

        [Fact]
        public void G4_RenameAndGetSavesWorkOnTheFilesTheGameWrites()
        {
            var data = GameSession.NewDataFolder();
            using (var g = new GameSession(data)) { NewGame(g); g.Do("quit"); }
            using (var g = new GameSession(data))
            {
                // NewGame took the first empty slot, so the only save found is world 0.
                Assert.Equal("0", g.In(() => string.Join(",", GPrefs.GetSaves().Keys)));
                // Rename works on the current world, so WorldID is set first; its result arrives
                // through the callback.
                Assert.True(g.In(() => { bool ok = false; GPrefs.WorldID = "0"; GPrefs.Rename("4", r => ok = r); return ok && GPrefs.WorldID == "4"; }));
                Assert.Equal("4", g.In(() => string.Join(",", GPrefs.GetSaves().Keys)));
                // A rename onto a world that has a file fails and keeps the world.
                File.Copy(Path.Combine(data, "Saves/4.lifeishard"), Path.Combine(data, "Saves/5.lifeishard"));
                // The copied file makes world 5 occupied, so the rename reports false and WorldID
                // stays 4, while the menu still lists the copy as "Game #5".
                Assert.Equal("False 4", g.In(() => { bool ok = true; GPrefs.Rename("5", r => ok = r); return ok + " " + GPrefs.WorldID; }));
                g.Do("key Escape", "gui click play");
                Assert.Contains("\"Game #5\"", g.Do("gui"));
            }
        }

        [Fact]
        public void G5_TheLoadingScreenLoadsTheGameSceneAndControlSurvives()
        {
            using (var g = new GameSession())
            {
                g.Do("key Escape", "gui click play", "gui click \"New Game\"", "frames 5");
                var screen = g.Do("gui");
                // Five frames in, the loading screen shows a background texture, the gray bar and
                // a label, and Progress sits strictly between start and end.
                Assert.Matches("Texture .* tex=fon[0-9]?", screen);
                Assert.Contains("tex=loadgray", screen);
                Assert.Matches("Label .*\"", screen);
                Assert.InRange(g.In(() => SceneLoader.Progress), 0.05f, 0.89f);
                g.Do("frames 25");
                // After 25 more frames the game scene is active, Progress is exactly 1, and there
                // is one Control object with check set to 1.
                Assert.Equal(1, g.In(Scene));
                Assert.Equal(1f, g.In(() => SceneLoader.Progress));
                Assert.Equal(1, g.In(() => GameObject.FindGameObjectsWithTag("Control").Length));
                Assert.Equal(1, g.In(() => GameObject.FindGameObjectWithTag("Control").GetComponent<ControlScript>().check));
            }
        }

        [Fact]
        public void G6_ANewWorldStartsAtTheFirstIntroStep()
        {
            using (var g = new GameSession())
            {
                NewGame(g);
                // A fresh world starts at intro step 1 with no wood or days, and HasSaves is false
                // for it until the world is written.
                Assert.Equal("1 0 0", g.In(() => DNS().stargui + " " + DNS().wood + " " + DNS().days));
                Assert.False(g.In(() => GPrefs.HasSaves(GPrefs.WorldID)));
            }
        }

        [Fact]
        public void G6_G7_QuittingWritesTheWorldAndItLoadsBackLinked()
        {
            var data = GameSession.NewDataFolder();
            using (var g = new GameSession(data))
            {
                NewGame(g);
                g.Do("place BuildingScript house 12.5 0.5 name=House building=1", "place Aborigen man 5 -1.7 gender=1 child=0 hp=100", "frames 2");
                // squad1names holds the placed man's object name, which the load below must
                // resolve back to that same object.
                g.In(() => { var d = DNS(); d.wood = 37; d.days = 4; d.squad1names = GameObject.FindGameObjectWithTag("man").name; return 0; });
                g.Do("quit");
            }
            Assert.True(new FileInfo(Path.Combine(data, "Saves/0.lifeishard")).Length > 0);
            using (var g = new GameSession(data))
            {
                g.Do("key Escape", "gui click play", "gui click \"Game #1\"", "frames 45");
                // A loaded world comes back at stargui 27 with the changed wood and days, and the
                // house at its placed position.
                Assert.Equal("37 4 27", g.In(() => DNS().wood + " " + DNS().days + " " + DNS().stargui));
                Assert.Equal("12.5 0.5", g.In(() => { var p = GameObject.FindGameObjectWithTag("house").transform.position; return p.x + " " + p.y; }));
                // The house list, people and squad are rebuilt holding the loaded objects
                // themselves, not just counts.
                Assert.True(g.In(() => DNS().houseslist.Count == 1 && DNS().houseslist[0].tag == "house"));
                Assert.True(g.In(() => DNS().people.Count == 1 && DNS().people[0] == GameObject.FindGameObjectWithTag("man")));
                Assert.True(g.In(() => DNS().squad1.Count == 1 && DNS().squad1[0] == GameObject.FindGameObjectWithTag("man")));
            }
        }

        [Fact]
        public void GPrefs_ScramblingAndTheDataFileRoundTrip()
        {
            using (var g = new GameSession())
            {
                // The round trip includes non-ASCII characters and a pipe, and the scrambled text
                // must not contain the plain word.
                Assert.Equal("Wood 12, ä Ⓐ|x", g.In(() => GPrefs.Decrypt(GPrefs.Encrypt("Wood 12, ä Ⓐ|x"))));
                Assert.DoesNotContain("Wood", g.In(() => GPrefs.Encrypt("Wood")));
                Assert.Equal("7 a?b! True 3", g.In(() =>
                {
                    GPrefs.WorldID = "3";
                    // The string read back is expected to differ from the one set in its two
                    // punctuation characters; the test pins exactly that result.
                    GPrefs.SetInt("n", 7); GPrefs.SetString("s", "a¿b¡"); GPrefs.SetBool("b", true);
                    GPrefs.SaveData();
                    // Data being empty right after SaveData and refilled by LoadData shows the
                    // values came from the file, with WorldID still 3.
                    bool empty = GPrefs.Data.Count == 0, found = false;
                    GPrefs.LoadData(r => found = r);
                    return GPrefs.GetInt("n") + " " + GPrefs.GetString("s") + " " + (empty && found && GPrefs.GetBool("b")) + " " + GPrefs.WorldID;
                }));
                // A world without a file loads nothing and reports false.
                Assert.Equal("False 0", g.In(() => { bool found = true; GPrefs.WorldID = "6"; GPrefs.LoadData(r => found = r); return found + " " + GPrefs.Data.Count; }));
            }
        }

        [Fact]
        public void GPrefs_TypedGettersGiveTheFallbackForABadValueAndLogIt()
        {
            using (var g = new GameSession())
            {
                var r = g.In(() =>
                {
                    GPrefs.SetString("bad", "abc");
                    GPrefs.SetString("short", "1|2");
                    // "abc" is not a valid int, float or bool, and "1|2" has two parts where a
                    // Vector3 needs three, so each call returns its fallback.
                    return string.Join(" ", GPrefs.GetInt("bad", 7), GPrefs.GetFloat("bad", 1.5f), GPrefs.GetBool("bad", true),
                        GPrefs.GetVector3("short", new Vector3(1, 1, 1)), GPrefs.GetInt("missing", 9));
                });
                Assert.Equal("7 1.5 True (1.0, 1.0, 1.0) 9", r);
                // Four errors are logged, three for "bad" and one for "short"; the missing key
                // gives 9 without logging.
                Assert.Equal(4, Count(g.Do(), "[error] GPrefs:"));
            }
        }

        [Fact]
        public void MagicSave_RecordsAllowedFieldsAndRestoresThemOnACopyOfThePattern()
        {
            using (var g = new GameSession())
            {
                NewGame(g);
                g.Do("place BuildingScript house 3 0.5 name=House building=1 level=2 workername=Ann", "frames 1");
                var r = g.In(() =>
                {
                    var house = GameObject.FindGameObjectWithTag("house");
                    // A component with no field of a type the save reads back writes none.
                    house.AddComponent<ClickSound>();
                    // The print covers every component on the house, but the map keeps only the
                    // two named types.
                    var print = new GameObjectPrint { GO = house, Tag = "house", Name = house.name, Position = house.transform.position, Components = house.GetComponents(typeof(UnityEngine.Component)) };
                    var map = MagicSave.GetGameObjectMap(print, new[] { "BuildingScript", "ClickSound" });
                    var text = MagicSave.SaveGameObjects(new[] { print }, map);
                    UnityEngine.Object.Destroy(house);
                    GPrefs.SetString("k", text);
                    var pattern = Camera.main.GetComponent<SaveEntropy>().Patterns.First(p => p.tag == "house");
                    MagicSave.LoadGameObjects("k", pattern);
                    // Two components are mapped, SR is not among the BuildingScript fields saved,
                    // level is written and controller is not.
                    return map.Components.Length + " " + map.Components[0].Fields.Any(f => f.Name == "SR") + " " + text.Contains("level") + " " + text.Contains("controller");
                });
                Assert.Equal("2 False True False", r);
                // Destroy takes effect at the end of the frame, so one frame must pass before the
                // tag lookup can only find the restored copy.
                g.Do("frames 1");
                // The restored house keeps its level 2, worker name and x position 3 from the
                // saved text.
                Assert.Equal("2 Ann 3", g.In(() => { var h = GameObject.FindGameObjectWithTag("house"); return h.GetComponent<BuildingScript>().level + " " + h.GetComponent<BuildingScript>().workername + " " + h.transform.position.x; }));
            }
        }
    }
}
