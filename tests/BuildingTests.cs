using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

namespace LiH.Tests
{
    public class BuildingTests
    {
        static DayNightScript DNS() { return Camera.main.GetComponent<DayNightScript>(); }
        static BuildingScript B(string tag) { return GameObject.FindGameObjectWithTag(tag).GetComponent<BuildingScript>(); }

        // A world with a villager, saved and loaded back: past the intro (stargui 27), as a player
        // reaches it.
        static GameSession LoadedWorld()
        {
            var data = GameSession.NewDataFolder();
            using (var g = new GameSession(data)) { WorldTests.NewGame(g); g.Do("place Aborigen woman -20 -1.7 child=0", "quit"); }
            var w = new GameSession(data);
            w.Do("key Escape", "gui click play", "gui click \"Game #1\"", "frames 45");
            return w;
        }

        // Holds a mouse button (left unless given) on the drawn control with this texture for some
        // frames (the host's click hold and release): the trade panel counts while it is held.
        static void Hold(GameSession g, string texture, int frames, string button = "left")
        {
            var at = g.In(t => { var r = System.Linq.Enumerable.First(Player.Drawn, c => c.Texture == t).Rect; return (r.x + r.width / 2) + " " + (r.y + r.height / 2); }, texture);
            g.Do("click " + button + " " + at + " hold", "frames " + frames, "click " + button + " release");
        }

        // A building near the town hall works only watered: nothing in the code fills
        // DNS.buildings, the list a well waters, so the tests list the buildings there.
        static void Listed(GameSession g, params string[] tags)
        {
            g.In(t => { DNS().buildings.AddRange(BuildingScript.FindGameObjectsByTags(t)); return 0; }, tags);
        }

        [Fact]
        public void G10_AChapelTakesOfferingsTheTownHallOpensRelationsATowerShootsARaiderADrillDigs()
        {
            using (var g = LoadedWorld())
            {
                g.Do("place BuildingScript well -3 -0.6 name=well building=24 hp=50", "place BuildingScript chapel 3 -0.6 name=chapel building=7 hp=100", "frames 1");
                // A villager saved at work in the chapel takes it up on load (Aborigen.FindStructure:
                // work codes from 10 are buildings).
                g.Do("place Aborigen man 4 -1.7 gender=1 child=0 workbool=true work=10 ID=" + g.In(() => GameObject.FindGameObjectWithTag("chapel").name), "frames 30");
                Listed(g, "chapel");
                g.In(() => { var d = DNS(); d.meat = 12; d.days = 3; SteamManager.Initialized = true; return 0; });
                g.Do("frames 1", "click over #chapel", "gui click food2");
                Assert.Equal("True 2 15", g.In(() => DNS().chapelb + " " + DNS().meat + " " + DNS().godmood));
                g.Do("gui click x", "click over #ratusha");
                Assert.Equal("False True", g.In(() => DNS().chapelb + " " + DNS().relations));
                var stone = g.In(() => DNS().stone);
                g.Do("place BuildingScript tower 6 -0.6 name=Tower building=2 level=1", "place OrcScript enemy 11 -1.8 specialization=2 type=0 hp=100",
                    "place BuildingScript drill -8 -0.6 building=15 hp=10", "frames 120");
                Assert.InRange(g.In(() => GameObject.FindGameObjectWithTag("enemy").GetComponent<OrcScript>().hp), 1, 99);
                Assert.True(g.In(() => DNS().stone) > stone);
            }
        }

        [Fact]
        public void G10_WellsWaterTheirRadiusAndDryItWhenLostEmptyChapelsTellDemolitionMarksNearTheHall()
        {
            using (var g = LoadedWorld())
            {
                g.Do("place BuildingScript well -3 -0.6 name=well building=24 hp=50", "place BuildingScript chapel 3 -0.6 name=chapel building=7 hp=100",
                    "place BuildingScript house 40 -0.6 name=House building=1", "frames 1");
                Listed(g, "chapel", "house");
                g.In(() => { DNS().days = 3; return 0; });
                g.Do("frames 1");
                Assert.Equal("True False", g.In(() => B("chapel").watered + " " + B("house").watered));
                // A building brought under a tenth of its hp shows its fire.
                g.In(() => { B("house").hp = 6; return 0; });
                g.Do("frames 1");
                Assert.Equal("True False", g.In(() => B("house").transform.Find("fire").GetComponent<SpriteRenderer>().enabled + " " + B("chapel").transform.Find("fire").GetComponent<SpriteRenderer>().enabled));
                // An empty chapel outside the tutorial shows notice 12 instead of opening.
                g.Do("click over #chapel");
                Assert.Equal("False True 12", g.In(() => DNS().chapelb + " " + DNS().showaut + " " + DNS().showautint));
                // Demolition mode is on the building menu once the town hall is upgraded (rlevel 0):
                // it marks the chapel, never the town hall.
                g.In(() => { DNS().showaut = false; DNS().rlevel = 0; return 0; });
                g.Do("frames 1", "gui click open3s 2", "click over #chapel", "gui click open3s 2", "click over #ratusha");
                Assert.Equal("True False", g.In(() => B("chapel").destroyed + " " + B("ratusha").destroyed));
                // A building lost while a message shows waits for it; its count then falls once.
                g.In(() => { var d = DNS(); d.showaut = true; d.showtimeraut = 700; d.housescount = 3; B("house").hp = 0; return 0; });
                g.Do("frames 3");
                g.In(() => DNS().showaut = false);
                g.Do("frames 2");
                Assert.Equal("2 0", g.In(() => DNS().housescount + " " + GameObject.FindGameObjectsWithTag("house").Length));
                // A well brought down (hp 0) leaves and dries what stood within 30 of it.
                g.In(() => { B("well").hp = 0; return 0; });
                g.Do("frames 2");
                Assert.Equal("False 0", g.In(() => B("chapel").watered + " " + GameObject.FindGameObjectsWithTag("well").Length));
            }
        }

        [Fact]
        public void G18_TradersDealAndAreRobbedGabeSellsHatsVisitorsArriveCaravansPayTheDwarfShopOpens()
        {
            using (var g = LoadedWorld())
            {
                g.In(() => { var d = DNS(); d.wood = 20; d.sapphire = 6; SteamManager.Initialized = true; return 0; });
                g.Do("place OrcScript trader 7 -1.7 trader=true specialization=1", "place OrcScript trader -7 -1.7 trader=true specialization=2 name=gabe", "frames 200");
                g.Do("click over gabe(Clone)", "gui click Continue", "gui click ironhelmet", "gui click ironhelmet", "gui click x");
                Assert.Equal("1 1", g.In(() => DNS().helmet + " " + DNS().sapphire));
                g.Do("click over OrcScript(Clone)", "gui click Trade");
                Hold(g, "woodsicon", 70);
                var give = g.In(() => DNS().woodgive);
                Assert.InRange(give, 3, 20);
                Assert.Contains("Success chance: High", g.Do("gui"));
                g.Do("gui click Deal");
                Assert.Equal((20 - give) + " False True 0", g.In(() => DNS().wood + " " + DNS().trade + " " + DNS().caravangood + " " + DNS().woodgive));
                // The Deal settled the counts; the right button counts none below zero.
                g.Do("click over OrcScript(Clone)", "gui click Trade");
                Hold(g, "woodsicon", 70, "right");
                Assert.Equal("0 0", g.In(() => DNS().woodgive + " " + DNS().value));
                g.Do("gui click x");
                g.Do("click over OrcScript(Clone)", "gui click \"Rob the trader\"", "frames 2");
                Assert.Equal("-50 True 0", g.In(() => DNS().trust + " " + DNS().looted + " " + GameObject.FindGameObjectsWithTag("trader").Length));
                var wood = g.In(() => DNS().wood);
                // Visitors: a stranger waits to be clicked, a desert traveller calls on arrival, a
                // refugee becomes a villager, a caravan pays its goods in.
                g.Do("place DstrangerScript stranger 5 -1.7", "place DtravelerScript dtraveler -6 -1.7", "place TravelerScript refugee 1 -1.7 type=1 distance=2 hp=50",
                    "place ThiefScript caravan 2 -1.7 specialization=4 wood=7", "frames 420", "click over DstrangerScript(Clone)");
                Assert.Equal((wood + 7) + " True True 0 1", g.In(() => DNS().wood + " " + DNS().travelchosen + " " + DNS().dtravelchosen + " "
                    + GameObject.FindGameObjectsWithTag("refugee").Length + " " + GameObject.FindGameObjectsWithTag("man").Length));
                // A thief back at the town hall hands in its loot once and is gone.
                g.In(() => DNS().thiefint = 1);
                g.Do("place ThiefScript thief 1 -1.7 specialization=2", "frames 60");
                Assert.InRange(g.In(() => DNS().wood), wood + 12, wood + 16);
                Assert.Equal(0, g.In(() => System.Linq.Enumerable.Count(Player.AllObjects(), o => o.GetComponent<ThiefScript>() != null)));
                // The dwarves' shop underground (watered there) opens on a click.
                g.Do("place BuildingScript dwarfshop 2 -12 building=71 hp=100", "frames 2", "click over #dwarfshop");
                Assert.True(g.In(() => DNS().dtrade));
            }
        }
    }
}
