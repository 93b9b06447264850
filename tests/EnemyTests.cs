using System.Linq;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

namespace LiH.Tests
{
    public class EnemyTests
    {
        static DayNightScript DNS() { return Camera.main.GetComponent<DayNightScript>(); }
        static int Count(string tag) { return GameObject.FindGameObjectsWithTag(tag).Length; }
        static T One<T>(string tag) where T : Component { return GameObject.FindGameObjectWithTag(tag).GetComponent<T>(); }
        // A settler placed as NAME (its Start adds a number to the name).
        static Aborigen Settler(string name) { return Player.AllObjects().First(a => a.name.StartsWith(name)).GetComponent<Aborigen>(); }

        static GameSession NewGame()
        {
            var g = new GameSession(null, "--seed", "3");
            WorldTests.NewGame(g);
            return g;
        }

        [Fact]
        public void G15_TheRaidShipLandsRaidersTheCampsBanditsAndTheNecromancersSkeletonsAttack()
        {
            using (var g = NewGame())
            {
                g.Do("place Aborigen man 46 -1.7 gender=1 child=0 hp=100 tropic=true name=Tropic",
                    "place ShipScript ship 60 -1.5 bereg=bereg",
                    "place Aborigen man -40 -1.7 gender=1 child=0 hp=100 name=Camper", "place RandomSpawner spawner -40 -1.8 type=1",
                    "place Aborigen woman 68 -1.7 gender=0 child=0 hp=100 name=Victim", "place NecrScript necromancer 80 -1.8 hp=100 speed=1",
                    "frames 1500");
                // The ship sails to the shore and drops a raider every 2 seconds that it moors; they
                // strike the settler on the shore, again as each attack clip ends, past 0 hp.
                Assert.Equal("130 3 True", g.In(() => { var d = One<OrcScript>("enemy"); return d.hp + " " + d.specialization + " " + (Settler("Tropic").hp <= 0); }));
                Assert.InRange(g.In(() => Count("enemy")), 2, 5);
                // The camp's four foresters; those within 8 units went for the settler next to it.
                Assert.Equal(4, g.In(() => GameObject.FindGameObjectsWithTag("bandit").Count(b => b.GetComponent<BanditScript>().forester)));
                Assert.True(g.In(() => GameObject.FindGameObjectsWithTag("bandit").Any(b => b.GetComponent<BanditScript>().near == Settler("Camper").gameObject)));
                Assert.True(g.In(() => Settler("Camper").hp < Settler("Camper").maxhp));
                // The necromancer summons within 15 units; its skeleton walks to the settler and strikes.
                Assert.True(g.In(() => Count("skeleton") + Count("skeletonarcher") + Count("skeletonknight") + Count("reaper") > 0));
                Assert.True(g.In(() => Settler("Victim").hp < Settler("Victim").maxhp));
            }
        }

        [Fact]
        public void G15_VisitorsWalkToTheTownHallStayAndLeaveTheEnvoyWaitsForTheTribute()
        {
            using (var g = NewGame())
            {
                g.Do("place OrcScript trader 10 -1.8 trader=true specialization=1", "place OrcScript trader 55 -1.8 trader=true specialization=4",
                    "frames 420");
                // The trader stops at 6.1 units and tells of its arrival; the musicians stand 52 units away, lowered.
                Assert.Equal("True 11 -1.25", g.In(() => DNS().arrived + " " + DNS().showautint + " " + GameObject.FindGameObjectsWithTag("trader")[1].transform.position.y));
                Assert.True(g.In(() => GameObject.FindGameObjectsWithTag("trader").All(t => t.GetComponent<OrcScript>().fight || !t.GetComponent<OrcScript>().animate)));
                g.In(() => { foreach (var t in GameObject.FindGameObjectsWithTag("trader")) { t.GetComponent<OrcScript>().timer = 0; t.GetComponent<OrcScript>().frozenf = -1; } return 0; });
                g.Do("frames 60");
                Assert.True(g.In(() => GameObject.FindGameObjectsWithTag("trader").All(t => t.transform.position.x > 6.2f && t.GetComponent<OrcScript>().animate) && !DNS().arrived));
                // The envoy stops at the town hall and the game waits for the tribute's answer.
                g.Do("place OrcScript envoy 8 -1.8 diplomat=true", "frames 300");
                Assert.Equal("True 0 True", g.In(() => DNS().tribute + " " + Time.timeScale + " " + (DNS().nordposol == GameObject.FindGameObjectWithTag("envoy"))));
                Assert.Contains("ID6", g.In(() => string.Join(",", Steamworks.SteamUserStats.Pending)));
                // Answered (the dialog then closes and time runs again), it walks off and is gone past 60 units.
                g.In(() => DNS().goodtribute = true);
                g.Do("frames 1");
                g.In(() => { DNS().goodtribute = false; Time.timeScale = 1; return 0; });
                g.Do("frames 5000");
                Assert.Equal(0, g.In(() => Count("envoy")));
            }
        }

        [Fact]
        public void G15_SeaBeastsComeOutOfTheSeaOnlyWhileItSpawnsAndAttackTheTown()
        {
            using (var g = NewGame())
            {
                g.Do("place SeabeastsSpawner spawner 12 -2 maxreload=300", "place SeabeastsSpawner spawner -450 -2 maxreload=300", "frames 600");
                Assert.Equal(0, g.In(() => Count("aborigen")));
                // With the desert broken only spawners right of x -400 go on.
                g.In(() => DNS().seaspawn = DNS().desertbroken = true);
                g.Do("frames 900");
                Assert.True(g.In(() => GameObject.FindGameObjectsWithTag("aborigen").All(b => b.transform.position.x > 0 && b.GetComponent<AborigenScript>().specialization == 3)));
                Assert.InRange(g.In(() => Count("aborigen")), 1, 3);
                // Out of the sea (about 6.5 s) a beast goes for the nearest building: the town hall.
                g.Do("frames 600");
                Assert.True(g.In(() => GameObject.FindGameObjectsWithTag("aborigen").Any(b => b.GetComponent<AborigenScript>().near == DNS().ratusha && b.transform.position.x < 11)));
            }
        }

        [Fact]
        public void G15_DamageLowersHpAndAtZeroEachEnemyPlaysItsDeathAndIsRemoved()
        {
            using (var g = NewGame())
            {
                g.Do("place Aborigen man 3 -1.7 gender=1 child=0 hp=100", "place Aborigen man -30 -1.7 gender=1 child=0 hp=100 dungeon=true",
                    "place OrcScript nordaxe 4 -1.8 specialization=2 type=0 damage=10", "place BanditScript bandit 10 -1.8 specialization=1 hp=100",
                    "place DesertScript desert -10 -1.8 specialization=1 type=3 hp=60", "place AborigenScript aborigen 20 -1.8 specialization=3 speed=0.75",
                    "place NordScript nord -20 -1.8", "place NecrScript necromancer 30 -1.8 hp=100", "place AborigenScript elemental 60 -1.8 specialization=4",
                    "place DwarfScript dwarfwar -60 -1.8 type=1 specialization=1", "place CoboldScript cobold -56 -1.8 mining=true");
                // A mine's spawner lets its cobold go; the cobold goes for the settler in the dungeon.
                g.In(() => { LiHHost.Program.Place("CoboldScript", "cobold", -28, -1.8f).transform.SetParent(LiHHost.Program.Place("MineSpawnerScript", "spawner", -28, -1.8f).transform); return 0; });
                g.Do("frames 30");
                Assert.Equal("0 True", g.In(() => Count("spawner") + " " + GameObject.FindGameObjectsWithTag("cobold").Any(c => c.transform.parent == null && c.GetComponent<CoboldScript>().near.name.StartsWith("Aborigen"))));
                // A dwarf shoots bullets at the cobold in the mine.
                Assert.True(g.In(() => One<DwarfScript>("dwarfwar").fight && Player.AllObjects().Any(o => o.GetComponent<ArrowScript>() != null && o.GetComponent<ArrowScript>().bullet == 1)));
                // The store's check in OrcScript.Start stands: without it Start stops early (obj stays unset), yet the raider acts.
                Assert.Equal("True True", g.In(() => (One<OrcScript>("nordaxe").obj == null) + " " + (One<OrcScript>("nordaxe").near.tag == "man")));
                Assert.Equal("99 99 59 69 79", g.In(() => string.Join(" ", new[] { "nordaxe", "bandit", "desert", "aborigen", "nord" }.Select(t =>
                {
                    var d = GameObject.FindGameObjectWithTag(t).GetComponents(typeof(MonoBehaviour)).OfType<IDamagable>().First();
                    d.Damage(1);
                    return ((object)d).GetType().GetField("hp").GetValue(d).ToString();
                }))));
                g.In(() =>
                {
                    foreach (var d in Player.AllObjects().SelectMany(o => o.GetComponents(typeof(MonoBehaviour)).OfType<IDamagable>())) d.Damage(1000);
                    foreach (var c in GameObject.FindGameObjectsWithTag("cobold")) c.GetComponent<CoboldScript>().Damage(1000);
                    One<DwarfScript>("dwarfwar").hp = 0;
                    One<NecrScript>("necromancer").Damage(1000);
                    return 0;
                });
                g.Do("frames 330");
                Assert.Equal(0, g.In(() => new[] { "nordaxe", "bandit", "desert", "aborigen", "nord", "cobold", "necromancer", "dwarfwar", "elemental" }.Sum(t => Count(t))));
                // The raider's last target was a settler: a kill. The necromancer's death ends its season.
                Assert.Equal("1 1 True 1", g.In(() => DNS().nordskilled + " " + DNS().killed + " " + DNS().necrdead + " " + DNS().days));
                g.In(() => SteamManager.Initialized = true);
                g.Do("place OrcScript nordaxe 4 -1.8 specialization=2", "frames 1");
                Assert.True(g.In(() => One<OrcScript>("nordaxe").obj != null));
            }
        }

        [Fact]
        public void G16_ArrowsAndMeteorsHitTheirTargetsAndTheHitsNumberRises()
        {
            using (var g = NewGame())
            {
                g.Do("place Aborigen man 3 -1.7 gender=1 child=0 hp=100", "place OrcScript skeletonarcher 9 -1.8 type=1 specialization=1", "frames 5");
                // The archer shoots at once; the arrow flies at the settler, hurts it and is gone.
                Assert.Equal(1, g.In(() => Player.AllObjects().Count(o => o.GetComponent<ArrowScript>() != null)));
                g.Do("frames 30");
                var hit = g.In(() => { var a = GameObject.FindGameObjectWithTag("man").GetComponent<Aborigen>(); return (int)(a.maxhp - a.hp); });
                Assert.InRange(hit, 5, 9);
                Assert.Equal(0, g.In(() => Player.AllObjects().Count(o => o.GetComponent<ArrowScript>() != null)));
                Assert.Contains("Label", g.Do("gui").Split('\n').First(l => l.Contains("\"" + hit + "\"")));
                // A meteor falls on a settler (an achievement), strikes the ground and leaves a crater.
                g.Do("place SoilScript soil 12 -2.5", "place Aborigen woman 12 -1.7 gender=0 child=0 hp=100", "place MeteorScript meteor 7 3", "frames 150");
                Assert.Equal("0 1 ID40", g.In(() => Count("woman") + " " + Count("meteorit") + " " + string.Join(",", Steamworks.SteamUserStats.Pending)));
                Assert.Equal(-1.91f, g.In(() => GameObject.FindGameObjectWithTag("meteorit").transform.position.y));
            }
        }

        [Fact]
        public void G16_TrapsShellsAndFireHitWhatTheirCodeNames()
        {
            using (var g = NewGame())
            {
                // Spikes strike everything within 2 units for 5; a mine deals 150 and is gone; a
                // one-shot trap shares 250 among all enemies.
                g.Do("place TrapScript trap 6 -1.8 type=1", "place OrcScript skeleton 8 -1.8 type=1 specialization=2",
                    "place TrapScript trap 20 -1.8 type=0 name=mine", "place OrcScript nordaxe 22 -1.8 specialization=2",
                    "frames 200");
                Assert.Equal("95 0 1", g.In(() => One<OrcScript>("skeleton").hp + " " + Count("nordaxe") + " " + Count("trap")));
                g.Do("place TrapScript trap -20 -1.8 type=2", "place OrcScript enemy -19 -1.8 specialization=2", "frames 2");
                Assert.Equal(250 / 2, g.In(() => 100 - (int)One<OrcScript>("enemy").hp));
                // A stone shell hurts a skeleton 15 to 24 and breaks; on soil it just breaks.
                g.Do("place ShellScript shell 30 -1.8 speed=4 accelUp=0 accelDown=0", "place OrcScript skeleton 32 -1.8 type=1 specialization=2 name=target",
                    "place ShellScript shell 40 -2.5 accelUp=0 accelDown=0", "place SoilScript soil 41 -2.5", "frames 40");
                Assert.InRange(g.In(() => (int)GameObject.Find("target(Clone)").GetComponent<OrcScript>().hp), 76, 85);
                Assert.Equal(0, g.In(() => Player.AllObjects().Count(o => o.GetComponent<ShellScript>() != null)));
                // A building's fire shows below a tenth of its hp.
                var fire = g.In(() =>
                {
                    var house = DNS().ratusha;
                    var f = Player.Child(house, "fire");
                    Player.Add(f, typeof(SpriteRenderer));
                    Player.Add(f, typeof(BlendScript));
                    Player.Add(f, typeof(FireScript));
                    return house.GetComponent<BuildingScript>().maxhp;
                });
                g.Do("frames 2");
                Assert.False(g.In(() => GameObject.Find("fire").GetComponent<SpriteRenderer>().enabled));
                g.In(x => DNS().ratusha.GetComponent<BuildingScript>().hp = x, fire / 10 - 1);
                g.Do("frames 2");
                Assert.True(g.In(() => GameObject.Find("fire").GetComponent<SpriteRenderer>().enabled && GameObject.Find("fire").GetComponent<BlendScript>().enabled));
            }
        }
    }
}
