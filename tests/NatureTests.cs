/*
 * Tests for animals, birds and fireflies, tamed pigs in pens, the camera's haze map, fog, and the
 * PackedArray grid. Some tests start from a world past the intro and others from a new game;
 * animal tests first remove the scene's spawner through NoSpawner. Objects are found by tag or by
 * the placed name with "(Clone)" appended. X reports an object's x position or "gone" when it no
 * longer exists. Alpha reads a texture's pixel array through reflection, row by row, so texel (36,
 * 15) of a 1280-wide texture is element 15 * 1280 + 36 = 19236.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

namespace LiH.Tests
{
    public class NatureTests
    {
        /// <summary>
        /// Placed objects carry their name plus "(Clone)", so Get("viewer") looks up
        /// "viewer(Clone)".
        /// </summary>
        static GameObject Get(string name) { return GameObject.Find(name + "(Clone)"); }
        // The scene's spawner out of the way, so that the animals counted are the ones placed.
        static int NoSpawner() { Object.Destroy(GameObject.Find("CloudSpawn")); return 0; }
        /// <summary>
        /// Tries the tag first and then the clone name; a null result gives "gone", otherwise x is
        /// printed with one decimal.
        /// </summary>
        static string X(string name) { var g = GameObject.FindGameObjectsWithTag(name).FirstOrDefault() ?? GameObject.Find(name + "(Clone)"); return g == null ? "gone" : g.transform.position.x.ToString("0.0"); }
        // The alpha of a texel of a drawn texture (the stand-in keeps the pixels it was given).
        static float Alpha(Texture2D t, int x, int y) { return ((Color[])typeof(Texture2D).GetField("pixels", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(t))[y * t.width + x].a; }

        [Fact]
        public void G17_AnimalsWanderShowOnlyWhereSeenBearsRoarAndFightAndTheDeadAreRemoved()
        {
            using (var g = new GameSession())
            {
                WorldTests.PastIntro(g);
                g.In(NoSpawner);
                // A pig placed at x 2 is expected to have wandered away from 2.0 after 100 frames.
                g.Do("place AnimalScript animal 2 -1.91 specialization=1", "frames 100");
                Assert.NotEqual("2.0", g.In(() => X("animal")));
                g.Do("place AnimalScript deer 40 -1.66 specialization=3",
                    "place RabbitScript rabbit -3 -1.89", "place AnimalScript bear 4 -1.525 specialization=4", "place Aborigen man 6 -1.7 gender=1 child=0 hp=100",
                    "place BirdyScript Untagged 1 0 name=birdy", "place BirdScript Untagged 1 2 name=bird", "place FireflyScript Untagged 1 1 name=firefly", "frames 100");
                // The pig near the camera is drawn, while the deer placed at x 40 is not.
                Assert.Equal("True False", g.In(() => GameObject.FindGameObjectWithTag("animal").GetComponent<SpriteRenderer>().enabled + " " + GameObject.FindGameObjectWithTag("deer").GetComponent<SpriteRenderer>().enabled));
                // The bear roared the villager off the field and fights him.
                Assert.Equal("True True", g.In(() => GameObject.FindGameObjectWithTag("man").GetComponent<Aborigen>().fightoff + " " + GameObject.FindGameObjectWithTag("bear").GetComponent<AnimalScript>().fight));
                // Its warning holds the game until the player reads on.
                Assert.Equal(0f, g.In(() => Time.timeScale));
                // Clicking Continue resumes the game held by the bear's warning.
                g.Do("gui click Continue", "frames 300");
                // It strikes again each time its attack clip ends.
                Assert.True(g.In(() => GameObject.FindGameObjectWithTag("man").GetComponent<Aborigen>().hp) <= 100 - 2 * 15);
                // The small bird is removed, and the other bird has flown past x 5.
                Assert.Equal("gone", g.In(() => X("birdy")));
                Assert.True(float.Parse(g.In(() => X("bird"))) > 5);
                // A blow of 100 kills the pig; 210 frames later it is removed and pigskilled reads
                // 1.
                g.In(() => { GameObject.FindGameObjectWithTag("animal").GetComponent<AnimalScript>().Damage(100); return 0; });
                g.Do("frames 210");
                Assert.Equal("gone 1", g.In(() => X("animal") + " " + Camera.main.GetComponent<DayNightScript>().pigskilled));
                // The firefly is gone after 3600 more frames.
                g.Do("frames 3600");
                Assert.Equal("gone", g.In(() => X("firefly")));
                // The world's spawner makes them too.
                g.Do("place CloudSpawn Untagged 0 0", "frames 400");
                // The spawner adds a second deer of specialization 3, beside the one placed at x
                // 40, and one rabbit with a BlendScript whose name starts with "rabbit".
                Assert.Equal("2 1", g.In(() => GameObject.FindGameObjectsWithTag("deer").Count(d => d.GetComponent<AnimalScript>().specialization == 3)
                    + " " + GameObject.FindGameObjectsWithTag("rabbit").Count(r => r.GetComponent<BlendScript>() != null && r.name.StartsWith("rabbit"))));
            }
        }

        [Fact]
        public void G17_ATamedPigIsPennedInAFreePigFarmAndGoesWhenThePenRunsOut()
        {
            using (var g = new GameSession())
            {
                WorldTests.NewGame(g);
                g.In(NoSpawner);
                g.Do("place BuildingScript pigfarm -3 -1.9 name=pen hp=100", "place AnimalScript animal 0 -1.91 specialization=1 tamed=true", "frames 300");
                // Within 300 frames the tamed pig is penned: prisoned is true, its farm is not
                // empty, and it sits at z 9.
                Assert.Equal("True False 9", g.In(() => { var a = GameObject.FindGameObjectWithTag("animal").GetComponent<AnimalScript>(); return a.prisoned + " " + a.farm.GetComponent<BuildingScript>().empty + " " + a.transform.position.z; }));
                // With the pen's alive count at 0, one frame removes the pig, marks the pen empty,
                // and leaves alive at 3.
                g.In(() => GameObject.FindGameObjectWithTag("pigfarm").GetComponent<BuildingScript>().alive = 0);
                g.Do("frames 1");
                Assert.Equal("gone True 3", g.In(() => { var f = GameObject.FindGameObjectWithTag("pigfarm").GetComponent<BuildingScript>(); return X("animal") + " " + f.empty + " " + f.alive; }));
            }
        }

        [Fact]
        public void G20_TheViewerMovesWithWASDRevealingTheHazeMapItDrawsAndSwayStopsOutOfSight()
        {
            using (var g = new GameSession())
            {
                WorldTests.NewGame(g);
                // The camera's HazeScript has marked where it stands.
                Assert.True(g.In(() => Haze.isVisible(new Vector2(0, 0)) && !Haze.isVisible(new Vector2(30, 0))));
                // 120 frames with D held and 12 with W held leave the viewer at (10, 1).
                g.Do("place Test Untagged 0 0 name=viewer", "key D hold", "frames 120", "key D release", "key W hold", "frames 12", "key W release");
                Assert.Equal("10 1", g.In(() => { var p = Get("viewer").transform.position; return p.x.ToString("0") + " " + p.y.ToString("0"); }));
                // Walking to x 10 makes x 14 visible and sets hasMap at column 10.
                Assert.True(g.In(() => Haze.isVisible(new Vector2(14, 0)) && Haze.hasMap[10, 0]));
                // The haze texture is drawn over the whole 1280x720 screen.
                Assert.Contains("Texture (x:0, y:0, w:1280, h:720)", g.Do("gui"));
                // Fog lifts around the visited points on screen (camera at 0, screen 1280x720).
                Assert.Equal("0.95 True", g.In(() => Alpha(Haze.Map, 0, 0).ToString("0.00") + " " + (Alpha(Haze.Map, 36, 15) < 0.1f)));
                // A pivot at x 3, inside the revealed ground, keeps swaying; one at x 40 is
                // disabled.
                g.Do("place HazePivotScript Untagged 3 0 name=seen", "place HazePivotScript Untagged 40 0 name=unseen", "frames 2");
                Assert.Equal("True False", g.In(() => Get("seen").GetComponent<PivotScript>().enabled + " " + Get("unseen").GetComponent<PivotScript>().enabled));
            }
        }

        static string FogAlphas()
        {
            // Reads the private fogTexture of the Fog placed as "fog".
            var t = (Texture2D)typeof(Fog).GetField("fogTexture", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Get("fog").GetComponent<Fog>());
            // Samples the texel at (32, 32) and the one at (2, 32) in the same row near the left
            // edge.
            return Alpha(t, 32, 32).ToString("0.00") + " " + Alpha(t, 2, 32).ToString("0.00");
        }

        [Fact]
        public void G20_FogLightsAroundItsControllersHidesWhatIsUnlitAndKeepsVisitedGroundDim()
        {
            using (var g = new GameSession())
            {
                WorldTests.NewGame(g);
                g.Do("place FogController Untagged 0 0 name=light", "place FogHider Untagged 1 0 name=near", "place FogHider Untagged 5 0 name=far", "place Fog Untagged 0 0 name=fog", "frames 2");
                // A hider 1 unit from the controller is shown, and one 5 units away is hidden.
                Assert.Equal("True False", g.In(() => Get("near").GetComponent<MeshRenderer>().enabled + " " + Get("far").GetComponent<MeshRenderer>().enabled));
                Assert.Contains("Texture (x:0, y:0, w:1280, h:720)", g.Do("gui"));
                // The centre is fully clear (alpha 0) while the edge is fully fogged (alpha 1).
                Assert.Equal("0.00 1.00", g.In(FogAlphas));
                // Moving the controller to x 20 hides the near hider too.
                g.In(() => { Get("light").transform.position = new Vector3(20, 0, 0); return 0; });
                g.Do("frames 2");
                Assert.False(g.In(() => Get("near").GetComponent<MeshRenderer>().enabled));
                // The screen's centre, lit once, stays dim; its left edge was never lit.
                Assert.Equal("0.30 1.00", g.In(FogAlphas));
            }
        }

        [Fact]
        public void Haze_VisitedPointsAreSparseVisibilityReachesHazeDistanceAndControlledPointsLastOneApply()
        {
            using (var g = new GameSession())
            {
                WorldTests.NewGame(g);
                // After both lists are cleared nothing is visible. A point at 104 is not added
                // beside 100, while 106 is. Visibility reaches from 106 to 115.9 but not 116.1,
                // about 10 units. The duplicate controlled point still counts 2, and Apply empties
                // that list.
                Assert.Equal("1 1 True False 4999 2 0", g.In(() =>
                {
                    Haze.VisitedPoints.Clear();
                    Haze.ControlledPoints.Clear();
                    bool none = !Haze.isVisible(new Vector2(0, 0));
                    Haze.AddVisited(new Vector2(100, 0));
                    Haze.AddVisited(new Vector2(104, 0));
                    int sparse = Haze.VisitedPoints.Count;
                    Haze.AddVisited(new Vector2(106, 0));
                    Haze.AddConrolled(new Vector2(-1, 0));
                    Haze.AddConrolled(new Vector2(-1, 0));
                    int controlled = Haze.ControlledPoints.Count;
                    Haze.Apply();
                    return sparse + " " + (Haze.VisitedPoints.Count - 1) + " " + (none && Haze.isVisible(new Vector2(115.9f, 0))) + " " + Haze.isVisible(new Vector2(116.1f, 0))
                        + " " + Haze.HasMapProjection(new Vector2(-1, 0)).x + " " + controlled + " " + Haze.ControlledPoints.Count;
                }));
                Assert.True(g.In(() => Haze.hasMap[4998, 4990] && Haze.hasMap[0, 1] && !Haze.hasMap[1, 2]));
            }
        }

        [Fact]
        public void PackedArray_KeepsCellsAcrossAreasAndNegativeBordersReadsUnwrittenAsZeroAndBlendsCorners()
        {
            using (var g = new GameSession())
            {
                Assert.Equal("1 2 0.5 0 0.75 0", g.In(() =>
                {
                    var p = new PackedArray();
                    // Writes near the negative border at x -64 and -63 and at positive x 64, to
                    // check that cells on both sides keep their values.
                    p[-64, 0] = 1;
                    p.AddValue(new Coord(-63, 0), 0.5f);
                    p.AddValue(new Coord(64, 3), 2);
                    // A second AddValue of 1 on the cell holding 2 leaves it at 2, and the
                    // unwritten cell (500, 500) reads 0.
                    p.AddValue(new Coord(64, 3), 1);
                    var r = p[-64, 0] + " " + p[64, 3] + " " + p[-63, 0] + " " + p[500, 500];
                    // Halfway from the cell at -64 (value 1) to the cell at -63 (value 0.5) blends
                    // to 0.75.
                    float blend = p.GetInterpolated(-64, 0, new Vector2(0.5f, 0));
                    // After Clear, the cell at (64, 3) reads 0 again.
                    p.Clear();
                    return r + " " + blend + " " + p[64, 3];
                }));
            }
        }
    }
}
