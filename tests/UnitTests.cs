using System.Linq;
using UnityEngine;
using Xunit;

namespace LiH.Tests
{
    // Villagers, hero, soldiers and the world's resources (G11-G14), placed through the host; the
    // clips the units play send their events (AxeSound, PickSound, Shield, AttackspeedSwitcher...).
    public class UnitTests
    {
        static DayNightScript DNS() { return Camera.main.GetComponent<DayNightScript>(); }
        static GameObject Tagged(string tag) { return GameObject.FindGameObjectWithTag(tag); }
        static Aborigen Man() { return Tagged("man").GetComponent<Aborigen>(); }

        // The game scene as a saved world holds it after the intro (stargui 27, the start fade
        // over), with the units placed; then the lists of people and fighters that DayNightScript's
        // frame keeps.
        static void World(GameSession g, params string[] place)
        {
            WorldTests.PastIntro(g);
            g.In(() => { DNS().starttimer = 0; DNS().payed = true; return 0; });
            g.Do(place);
            g.Do("frames 2");
            Lists(g);
            g.Do("frames 1");
        }

        static void Lists(GameSession g)
        {
            g.In(() =>
            {
                var d = DNS();
                d.people = d.objectscripts = d.notbusy = GameObject.FindGameObjectsWithTag("man").Concat(GameObject.FindGameObjectsWithTag("woman")).ToList();
                d.soldiers = GameObject.FindGameObjectsWithTag("soldier").Concat(GameObject.FindGameObjectsWithTag("mercenary")).ToList();
                d.soldierschosen = d.soldiers.Where(s => s.GetComponent<SoldierScript>() != null ? s.GetComponent<SoldierScript>().chosen : s.GetComponent<MercenaryScript>().chosen).ToList();
                return 0;
            });
        }

        // The strokes a load takes: 50 off the work timer each.
        static int Strokes(GameSession g) { return g.In(() => (int)System.Math.Ceiling(Man().worktimer / 50)); }

        [Fact]
        public void G11_AClickedVillagerShowsItsPanelSleepsOnTheOrderAndItsIconThenCancelsATask()
        {
            using (var g = new GameSession())
            {
                World(g, "place Aborigen man 2 -1.7 gender=1 child=0 hp=100", "place ObjectScript tree 4 -1.5 sapling=0");
                g.Do("click over #man");
                Assert.True(g.In(() => Man().chosen));
                Assert.Contains("tex=axetexture", g.Do("gui"));
                g.Do("gui click sleepicon");
                Assert.Equal("True False iconsleep", g.In(() => Man().sleepbool + " " + Man().chosen + " " + Man().SSSR.sprite.name));
                // A napping villager is not sent to a tree.
                g.Do("click over #tree", "frames 1");
                Assert.False(g.In(() => Man().workbool));
                var hp = g.In(() => Man().hp);
                g.Do("frames 1010");
                Assert.Equal("False " + (hp + 15), g.In(() => Man().sleepbool + " " + Man().hp));
                // The nap's icon stays over its head; a click on it cancels the chop it was sent to.
                g.Do("click over #tree", "frames 1");
                Assert.True(g.In(() => Man().workbool));
                g.Do("click over spriteobj");
                Assert.Equal("False True", g.In(() => Man().workbool + " " + Tagged("tree").GetComponent<ObjectScript>().empty));
            }
        }

        [Fact]
        public void G11_G12_AClickOnATreeSendsTheVillagerWhoCutsAsTheAxeStrikesAndCarriesItsSack()
        {
            using (var g = new GameSession())
            {
                // The hero there is known to the game scene; it is not chosen, so the click sends the villager.
                World(g, "place Aborigen man 2 -1.7 gender=1 child=0 hp=100", "place ObjectScript tree 4 -1.5 sapling=0 hp=2 name=Tree", "place HeroScript hero -8 -1.7");
                Assert.True(g.In(() => DNS().hero == Tagged("hero") && DNS().heros == Tagged("hero").GetComponent<HeroScript>()));
                g.Do("click over #tree", "frames 1");
                Assert.Equal("3 True", g.In(() => Man().work + " " + (Man().tree == Tagged("tree"))));
                Assert.Equal("Work", g.In(() => Man().anim.GetCurrentAnimatorStateInfo(0).IsName("Work") ? "Work" : "?"));
                // Each end of the Work clip (a second) strikes 50 off the work timer; the last ends the load.
                g.Do("frames " + (Strokes(g) * 60 - 10));
                Assert.True(g.In(() => Man().workbool));
                g.Do("frames 20");
                Assert.Equal("1 True 1 False", g.In(() => GameObject.Find("Tree(Clone)").GetComponent<ObjectScript>().hp + " " + Man().carrying + " " + Man().carry + " " + Man().workbool));
                Assert.True(g.In(() => Man().transform.Find("sack").GetComponent<SpriteRenderer>().enabled));
            }
        }

        [Fact]
        public void G11_G12_AMinerSentToAStoneDigsAsThePickStrikesAndTheLastLoadTakesTheStone()
        {
            using (var g = new GameSession())
            {
                World(g, "place Aborigen man 2 -1.7 gender=1 child=0 hp=100 mining=true", "place ObjectScript stone 4 -1.5 plant=4");
                g.Do("click over #stone", "frames 1");
                Assert.Equal("4 True", g.In(() => Man().work + " " + Man().workbool));
                g.Do("frames " + (Strokes(g) * 60 - 10));
                Assert.Equal("0 False True", g.In(() => Man().carry + " " + Man().carrying + " " + (Tagged("stone") != null)));
                g.Do("frames 20");
                Assert.Equal("2 True False", g.In(() => Man().carry + " " + Man().carrying + " " + (Tagged("stone") != null)));
            }
        }

        [Fact]
        public void G12_ABushGoesToTheNearestIdleVillagerAndAMushroomToAMinerUnderground()
        {
            using (var g = new GameSession())
            {
                World(g, "place Aborigen man 8 -1.7 gender=1 child=0 hp=100", "place Aborigen woman 2 -1.7 gender=0 child=0 hp=100",
                    "place Aborigen man -6 -1.7 gender=1 child=0 hp=100 mining=true name=Miner", "place ObjectScript flower 3 -1.5 plant=3", "place ObjectScript mushroom -4 -1.5 plant=4");
                g.In(() => { DNS().down = true; return 0; });
                g.Do("frames 60", "click over #flower", "click over #mushroom", "frames 1");
                Assert.Equal("True False", g.In(() => (Tagged("woman").GetComponent<Aborigen>().bush == Tagged("flower")) + " " + GameObject.FindGameObjectsWithTag("man").Any(m => m.GetComponent<Aborigen>().bush == Tagged("flower"))));
                Assert.True(g.In(() => GameObject.FindGameObjectsWithTag("man").Single(m => m.GetComponent<Aborigen>().mining).GetComponent<Aborigen>().bush == Tagged("mushroom")));
            }
        }

        [Fact]
        public void G12_CloudSpawnGrowsTheWorldBackSoilFollowsTheSeasonsATreasureGivesItsLoot()
        {
            using (var g = new GameSession())
            {
                World(g, "place SoilScript soil 0 -2.5", "place TreasureScript treasure 1 -1.7");
                g.Do("frames 1230");
                Assert.Equal("2 True 1", g.In(() => GameObject.FindGameObjectsWithTag("stone").Length + " " + (GameObject.FindGameObjectsWithTag("tree").Length >= 1) + " " + GameObject.FindGameObjectsWithTag("flower").Length));
                // Saplings come up on both sides of the town.
                g.Do("frames 6000");
                Assert.Contains(g.In(() => GameObject.FindGameObjectsWithTag("tree").Select(t => t.transform.position.x).ToArray()), x => x > 5);
                g.In(() => { DNS().days = 20; return 0; });
                g.Do("frames 1");
                Assert.Equal("wintersprite False", g.In(() => Tagged("soil").GetComponent<SpriteRenderer>().sprite.name + " " + Tagged("soil").GetComponent<GrassWindScript>().enabled));
                g.Do("gui click \"\"");
                Assert.True(g.In(() => DNS().wood >= 5 && DNS().swords >= 1 && Tagged("treasure") == null));
            }
        }

        [Fact]
        public void G13_TheHeroIsSelectedWalksAttacksOnRightClicksAndItsSkillCoolsDown()
        {
            using (var g = new GameSession())
            {
                World(g, "place HeroScript hero 2 -1.7 speed=1 damage=10 attackrange=0.5 open4=true", "place AborigenScript aborigen 5 -1.7 hp=200");
                g.Do("click over #hero");
                Assert.Contains("tex=newspell", g.Do("gui"));
                g.Do("click right 100 500", "frames 30");
                Assert.True(g.In(() => Tagged("hero").GetComponent<HeroScript>().walkpoint.x < -5 && Tagged("hero").transform.position.x < 1.8f));
                // It reaches the foe and strikes, again each time its hit clip ends.
                g.Do("click right over #aborigen", "frames 240");
                var hp = g.In(() => Tagged("aborigen").GetComponent<AborigenScript>().hp);
                g.Do("frames 120");
                Assert.Equal(hp - 20, g.In(() => Tagged("aborigen").GetComponent<AborigenScript>().hp));
                // The shield's clip arms its blow (30) midway and ends the skill, which cools down.
                g.Do("gui click newspell", "gui click spell1", "frames 40");
                Assert.Equal("True " + (hp - 50), g.In(() => Tagged("hero").GetComponent<HeroScript>().shieldbool + " " + Tagged("aborigen").GetComponent<AborigenScript>().hp));
                g.Do("frames 30");
                Assert.InRange(g.In(() => Tagged("hero").GetComponent<HeroScript>().cd1), 1150, 1180);
                Assert.False(g.In(() => Tagged("hero").GetComponent<HeroScript>().shieldbool));
                Assert.DoesNotContain("tex=spell1", g.Do("gui"));
                // So does the ultimate's (50).
                hp = g.In(() => Tagged("aborigen").GetComponent<AborigenScript>().hp);
                g.Do("gui click ulti", "frames 70");
                Assert.Equal("False " + (hp - 50), g.In(() => Tagged("hero").GetComponent<HeroScript>().ultbool + " " + Tagged("aborigen").GetComponent<AborigenScript>().hp));
                Assert.InRange(g.In(() => Tagged("hero").GetComponent<HeroScript>().cd4), 4400, 4500);
            }
        }

        [Fact]
        public void G13_TheDryadStrikesWithItsSkillReadyAndItsUltimateSendsItsTreantOnceThenCoolsDown()
        {
            using (var g = new GameSession())
            {
                World(g, "place HeroScript hero 2 -1.7 speed=1 type=5 damage=10 attackrange=0.5 open1=true open4=true", "place AborigenScript aborigen 5 -1.7 hp=200");
                g.Do("click over #hero", "click right over #aborigen", "frames 400");
                Assert.True(g.In(() => Tagged("aborigen").GetComponent<AborigenScript>().hp) < 200);
                // The treant comes once the ultimate's clip has armed it, and the ultimate cools down.
                g.Do("gui click driadulti", "frames 60");
                Assert.False(g.In(() => GameObject.Find("treant(Clone)") != null));
                g.Do("frames 240");
                Assert.Equal("1 False", g.In(() => UnityEngine.StandIn.Player.AllObjects().Count(o => o.name == "treant(Clone)") + " " + Tagged("hero").GetComponent<HeroScript>().ultbool));
                Assert.InRange(g.In(() => Tagged("hero").GetComponent<HeroScript>().cd4), 4200, 4285);
            }
        }

        [Fact]
        public void G14_ASoldierIsSelectedItsModeChangedAndItFightsAsItsClipStrikes()
        {
            using (var g = new GameSession())
            {
                World(g, "place SoldierScript soldier 2 -1.7 hp=100 maxhp=100 damage=10 attackrange=0.5 maxattackspeed=50",
                    "place HeroScript hero -8 -1.7", "place AborigenScript aborigen 4 -1.7 hp=100");
                g.Do("click over #soldier");
                Lists(g);
                g.Do("gui click patrult");
                Assert.Equal(1, g.In(() => Tagged("soldier").GetComponent<SoldierScript>().mode));
                // The order readies the swing; the clip's event lets it land once the soldier is in
                // reach, and again each time the clip ends.
                g.Do("click right over #aborigen", "frames 200");
                var hp = g.In(() => Tagged("aborigen").GetComponent<AborigenScript>().hp);
                Assert.True(g.In(() => Tagged("soldier").transform.position.x > 3.4f) && hp < 100);
                g.Do("frames 120");
                Assert.Equal(hp - 20, g.In(() => Tagged("aborigen").GetComponent<AborigenScript>().hp));
                // On food type 4 each strike lands once, 5 weaker.
                g.In(() => DNS().foodtype = 4);
                g.Do("frames 120");
                Assert.Equal(hp - 30, g.In(() => Tagged("aborigen").GetComponent<AborigenScript>().hp));
            }
        }

        [Fact]
        public void G14_ASoldierShotDownDiesAsItsDeathClipEndsAndItsFoeStopsThrowing()
        {
            using (var g = new GameSession())
            {
                World(g, "place SoldierScript soldier 2 -1.7 hp=15 maxhp=100 damage=10 attackrange=0.5", "place OrcScript nordbow 7 -1.8 specialization=1 type=0 hp=100");
                // The archer's arrows bring it to 0 hp; the archer then lets the dead soldier go.
                Assert.DoesNotContain("[exception]", g.Do("frames 600"));
                Assert.Equal("dead True wdeath", g.In(() => { var s = GameObject.Find("SoldierScript(Clone)"); return s.tag + " " + s.GetComponent<SoldierScript>().death + " " + string.Join(",", s.GetComponent<AudioSource>().played); }));
                Assert.DoesNotContain("[exception]", g.Do("frames 60"));
            }
        }

        [Fact]
        public void G14_AMercenaryIsSelectedOnceHiredAndFights()
        {
            using (var g = new GameSession())
            {
                World(g, "place MercenaryScript mercenary 2 -1.7 hp=100 damage=10 attackrange=0.5", "place HeroScript hero -8 -1.7", "place AborigenScript aborigen 4 -1.7 hp=50");
                g.Do("click over #mercenary");
                // A click selects the unit under it alone: the hero elsewhere is not taken in.
                Assert.Equal("True False", g.In(() => Tagged("mercenary").GetComponent<MercenaryScript>().chosen + " " + Tagged("hero").GetComponent<HeroScript>().chosen));
                Lists(g);
                g.Do("click right over #aborigen", "frames 200");
                Assert.Equal(40, g.In(() => Tagged("aborigen").GetComponent<AborigenScript>().hp));
                // A box dragged up the screen over it selects it too.
                g.In(() => Tagged("mercenary").GetComponent<MercenaryScript>().chosen = false);
                g.Do("click 100 700 hold", "mouse 1200 20", "frames 2", "click release");
                Assert.True(g.In(() => Tagged("mercenary").GetComponent<MercenaryScript>().chosen));
                // A second click on the hero takes the fighters within 20 units along.
                g.In(() => Tagged("mercenary").GetComponent<MercenaryScript>().chosen = false);
                g.Do("click over #hero", "click over #hero");
                Assert.True(g.In(() => Tagged("mercenary").GetComponent<MercenaryScript>().chosen));
            }
        }

        [Fact]
        public void Aborigen_UpdateChopsOnlyWithATreeAndWeedsOnlyWithAPlant()
        {
            using (var g = new GameSession())
            {
                World(g, "place Aborigen man 2 -1.7 gender=1 child=0 hp=100", "place ObjectScript wheat 3 -1.5 plant=2 name=Wheat");
                // The panel's axe sets the chop with no tree chosen: nothing is cut.
                g.Do("click over #man", "gui click axetexture");
                Assert.Equal("1 True True", g.In(() => Man().work + " " + Man().workbool + " " + Man().autowork));
                Assert.DoesNotContain("[exception]", g.Do("frames 400"));
                Assert.Equal("True False", g.In(() => Man().workbool + " " + Man().carrying));
                // Weeding with nothing to weed does nothing; with a plant it takes the first and gives seeds.
                g.In(() => { Man().workbool = false; Man().plantsbool = true; Man().deplanttimer = 30; return 0; });
                Assert.DoesNotContain("[exception]", g.Do("frames 40"));
                g.In(() => { Man().plants.Add(GameObject.Find("Wheat(Clone)")); return 0; });
                g.Do("frames 40");
                Assert.Equal("0 False True True", g.In(() => Man().plants.Count + " " + Man().plantsbool + " " + (DNS().seeds > 0) + " " + (GameObject.Find("Wheat(Clone)") == null)));
            }
        }
    }
}
