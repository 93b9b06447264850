/*
 * Tests for the day clock, the building menu, story messages and achievements, camera zoom and
 * pause, and the pointer, click sound and layer that follow the mouse and camera. Each test starts
 * a separate session already past the intro through Loaded. It drives the game with the host's
 * typed commands through Do and reads or sets game state inside the session through In lambdas.
 * Those lambdas reach components through DNS, which reads the main camera's DayNightScript, and
 * through Get, which finds components by tag.
 */
using System.Linq;
using Steamworks;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

namespace LiH.Tests
{
    public class GameSceneTests
    {
        static DayNightScript DNS() { return Camera.main.GetComponent<DayNightScript>(); }
        /// <summary>
        /// Takes the first object carrying the tag, so each tag these tests read is given to one
        /// placed object.
        /// </summary>
        static T Get<T>(string tag) where T : class { return GameObject.FindGameObjectWithTag(tag).GetComponent<T>(); }

        // A world past its intro, as a loaded save holds it (stargui 27).
        static GameSession Loaded()
        {
            var g = new GameSession();
            WorldTests.PastIntro(g);
            return g;
        }

        [Fact]
        public void G8_TheDayTurnsAndWhatReactsFollowsNightAndSeasons()
        {
            using (var g = Loaded())
            {
                g.Do("place FonarScript lantern 3 -1", "place SoilScript soil 6 -2", "frames 2");
                // The clock is set just short of 3000, and 60 frames carry it past the day's end;
                // the test expects both day counters at 1, a Blend of 1, and the star and lantern
                // sprites switched on.
                g.In(() => DNS().Timer = 2990);
                g.Do("frames 60");
                Assert.Equal("1 1 1", g.In(() => DNS().days + " " + DNS().alldays + " " + DNS().Blend));
                Assert.True(g.In(() => GameObject.Find("star").GetComponent<SpriteRenderer>().enabled));
                Assert.True(g.In(() => GameObject.Find("torch").GetComponent<SpriteRenderer>().enabled));
                // With the clock at 1000 it is daytime, so two frames later the star and lantern
                // sprites are both off.
                g.In(() => DNS().Timer = 1000);
                g.Do("frames 2");
                Assert.False(g.In(() => GameObject.Find("star").GetComponent<SpriteRenderer>().enabled));
                Assert.False(g.In(() => GameObject.Find("torch").GetComponent<SpriteRenderer>().enabled));
                // Day 20 puts the soil on its winter sprite and turns its wind sway off.
                g.In(() => DNS().days = 20);
                g.Do("frames 2");
                Assert.Equal("wintersprite False", g.In(() => Get<SpriteRenderer>("soil").sprite.name + " " + Get<GrassWindScript>("soil").enabled));
                // The day the ground turns to autumn, the season is told, game time held, until
                // its countdown closes it; other days tell nothing.
                g.In(() => { DNS().days = 12; DNS().Timer = 3000; return 0; });
                g.Do("frames 1");
                Assert.Contains("\"Here comes autumn...\"", g.Do("gui"));
                // The turnover from day 12 counts on to 13 and sets the time scale to 0 while the
                // message shows.
                Assert.Equal("13 0", g.In(() => DNS().days + " " + Time.timeScale));
                // The message closes within 190 frames even though the time scale is 0, and the
                // scale is back at 1 afterwards.
                g.Do("frames 190");
                Assert.Equal("False 1", g.In(() => DNS().showaut + " " + Time.timeScale));
                // The next turnover, from day 13, leaves showaut false, so the season message is
                // not shown again.
                g.In(() => DNS().Timer = 3000);
                g.Do("frames 1");
                Assert.False(g.In(() => DNS().showaut));
            }
        }

        [Fact]
        public void DayClock_BlendFollowsTheMenusSkyCycle()
        {
            using (var g = Loaded())
            {
                // Each sample sets Timer to t minus twenty times deltaTime, runs one frame and
                // reads Blend/SunsetBlend; for example, at 500 both read 0.67, and at 2800 they
                // read 1 and 0.
                var r = g.In(() => string.Join(" ", new[] { 100f, 500f, 1000f, 2350f, 2800f }.Select(t =>
                {
                    DNS().Timer = t - Time.deltaTime * 20;
                    Player.Frame();
                    return DNS().Blend.ToString("0.##") + "/" + DNS().SunsetBlend.ToString("0.##");
                })));
                Assert.Equal("1/0 0.67/0.67 0/0.67 0.5/0.67 1/0", r);
            }
        }

        [Fact]
        public void G9_TheBuildingMenuRefusesWithPipBopThenStartsPlacement()
        {
            using (var g = Loaded())
            {
                // Past day 3 with a villager, the whole menu shows.
                g.Do("place Aborigen man 5 -1.7 gender=1 child=0 hp=100");
                g.In(() => { DNS().days = 3; DNS().people.Add(GameObject.FindGameObjectWithTag("man")); return 0; });
                // Wood is not raised yet, so the first farm click is refused: only the pip-bop
                // sound plays and building stays false.
                g.Do("frames 1", "gui click open2s", "gui click farmt");
                Assert.Equal("pipbopsound", g.In(() => string.Join(",", Camera.main.GetComponent<AudioSource>().played)));
                Assert.False(g.In(() => DNS().building));
                // With 15 wood the same click starts placement: building becomes true, build
                // becomes 3, and a ghost appears with scale 2 and a collider 2.6 wide.
                g.In(() => DNS().wood = 15);
                g.Do("gui click farmt");
                Assert.Equal("True 3 2 2.6", g.In(() =>
                {
                    var ghost = GameObject.FindGameObjectWithTag("houseobj");
                    return DNS().building + " " + DNS().build + " " + ghost.transform.localScale.x + " " + ghost.GetComponent<BoxCollider2D>().size.x;
                }));
                // The ghost's collider is live while placing, and a building under it blocks.
                g.Do("place BuildingScript house 0 0 name=House building=1 watered=true", "frames 3");
                Assert.True(g.In(() => Get<HouseobjScript>("houseobj").collided));
            }
        }

        [Fact]
        public void G19_AStoryMessageShowsThenClosesAndAchievementsAreRecorded()
        {
            using (var g = Loaded())
            {
                // Clicking the chapel with no worker hired shows the story message.
                g.Do("place BuildingScript chapel 2 -0.5 name=chapel building=7 watered=true hp=100", "frames 2", "click over #chapel");
                Assert.Contains("Hire the worker first.", g.Do("gui"));
                g.Do("frames 420");
                Assert.False(g.In(() => DNS().showaut));
                // Reaching 60 wood stores achievement ID29 within one frame, and it is the only
                // stat stored.
                g.In(() => DNS().allwood = 60);
                Assert.Contains("[achievement] ID29 stored", g.Do("frames 1"));
                Assert.Equal("ID29", g.In(() => string.Join(",", SteamUserStats.Stored)));
                // A debug session leaves the player's stats alone.
                g.In(() => { DNS().debug = true; DNS().allwood = 100; return 0; });
                g.Do("frames 1");
                Assert.Equal("ID29", g.In(() => string.Join(",", SteamUserStats.Stored)));
            }
        }

        [Fact]
        public void G21_TheWheelZoomsWithinItsLimitsAndTimeStopsWhilePaused()
        {
            using (var g = Loaded())
            {
                // Scrolling in by 0.5 shrinks the view to size 4 and moves the camera to y -0.8.
                g.Do("scroll 0.5");
                Assert.Equal("4 -0.8", g.In(() => Camera.main.orthographicSize.ToString("0.##") + " " + Camera.main.transform.position.y.ToString("0.##")));
                g.Do("scroll -0.5", "scroll -0.5");
                Assert.Equal("6", g.In(() => Camera.main.orthographicSize.ToString("0.##")));
                // Two scrolls out reach size 6, and a third scroll out stays at 6, the upper
                // limit.
                g.Do("scroll -0.5");
                Assert.Equal("6", g.In(() => Camera.main.orthographicSize.ToString("0.##")));
                Assert.Equal(1f, g.In(() => Time.timeScale));
                // Pausing sets the time scale to 0 on the next frame.
                g.In(() => DNS().paused = true);
                g.Do("frames 1");
                Assert.Equal(0f, g.In(() => Time.timeScale));
            }
        }

        [Fact]
        public void G21_SceneryFollowsTheMouseTheClicksAndTheCamera()
        {
            using (var g = Loaded())
            {
                g.Do("place MouseScript pointer 0 0", "place ClickSound clicks 0 0");
                g.Do("click 1440 270", "frames 1");
                // Casting through Vector2 sets z to 0, so the pointer must match the mouse's world
                // point in x and y and sit at z 0.
                Assert.True(g.In(() => (Vector3)(Vector2)Camera.main.ScreenToWorldPoint(Input.mousePosition) == GameObject.FindGameObjectWithTag("pointer").transform.position));
                // A non-zero x rules out the pointer and the mouse both sitting at the origin.
                Assert.NotEqual(0f, g.In(() => GameObject.FindGameObjectWithTag("pointer").transform.position.x));
                Assert.Equal("click", g.In(() => string.Join(",", Get<AudioSource>("clicks").played)));
                // Moving the camera to x 2 leaves the layer at local x 1, half the camera's shift.
                g.In(() => { Camera.main.transform.position = new Vector3(2, 0.65f, -10); return 0; });
                g.Do("frames 1");
                Assert.Equal(1f, g.In(() => GameObject.FindGameObjectWithTag("layer").transform.localPosition.x));
            }
        }
    }
}
