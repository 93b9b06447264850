// The animation clips of the build's animator controllers that send events, as the scripts show
// them (see Scenes.Controller): for each state the scripts play whose clip carries an event, which
// events and when.
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

namespace LiHHost
{
    public static partial class Scenes
    {
        // The states ({a,b} stands for each of its names) and their clips' events, each at the end
        // of a one-second clip unless "@time" says when. Strikes: the attack and fight states end
        // with the attacker's AttackspeedSwitcher (the only reset of its attackspeed), and the hero's
        // and the skeletons' hit states choose the next hit as they end.
        static readonly string[,] ClipEvents =
        {
            // Villagers: each axe or pick stroke runs the work timer down; a talk chains the next.
            { "Work{,Warm,Iron,Bronze,Dwarf,Leather}{,Woman}", "AxeSound" },
            { "StoneWork{,Warm,Iron,Bronze,Dwarf,Leather}{,Woman}", "PickSound" },
            { "{Man,Woman}Talking{,Warm,Leather}{1,2,3,4,5,6}", "Speaking" },
            // The hero: hits; the skill 1 (shield) and the ultimate arm their damage midway and end.
            { "{PaladinHit,Warhit,FHit,KHit,Dhit,DriadAttack}{2,3,4,5} {PaladinHit,WarHit,FHit,KHit,Dhit,DriadAttack}", "AttackspeedSwitcher HittypeSwitcher" },
            { "WorkAttack{VeryLong,Long,,2}", "DwarfHittypeSwitcher AttackspeedSwitcher" },
            { "{Paladin,War,D,Work}Shield DriadSpell1 KUlti", "Shield@0.5 ShieldStop" },
            { "{Paladin,War,D,Work}Ulti", "Ult@0.5 UltStop" },
            // The dryad's ultimate ends itself once its treant is out.
            { "DriadUlti", "Ult@0.5" },
            // Soldiers: every weapon's and wand's swing; the death clip's cry, then the grave.
            { "Soldier{Fisting,Clubing,Swording,Bowing}{,Woman} WomanLeatherSwordingSoldier shotgunfire SoldierShootingWoman {Tomahawk,DiskShot}{,Woman} Kluch{man,woman} Nordaxe{man,woman} CatapultShot", "AttackspeedSwitcher" },
            { "{Fisting,Clubing,Swording,Bowing,Shotgun,Tomahawk,DiskShot,Kluchman,Nordaxe}{Warm,Iron,Bronze,Dwarf,Leather}{,Woman}", "AttackspeedSwitcher" },
            { "Wand{Ruby,Topaz,Malachite}{Soldier{,Woman},{warm,iron,bronze,dwarf,leather}{,woman}} WandIceSoldier{,Woman} Wandice{warm,iron,dwarf}{,woman} WandiceBronze Wandicebronzewoman Wandicelather Wandiceileatherwoman", "AttackspeedSwitcher" },
            { "SoldierDeath{,Woman} Death{Iron,Bronze,Dwarf,Leather}{,Woman}", "DeathSound@0 Death" },
            // Mercenaries, animals, raiders, bandits, desert folk, natives and sea beasts.
            { "MercenaryFight {Animal,Deer,Bear}Attack", "AttackspeedSwitcher" },
            { "NordBowAttack{,2,3,4} SkeletonArcherShoot {Nord,Berserk}Attack{,2,3,4} BossFight SkeletonHeavyFight ReaperAttack{,2}", "AttackspeedSwitcher" },
            { "SkeletonFight{,2}", "AttackspeedSwitcher HitTypeSwitcher" },
            { "BigHit Bandit{Knife,Bet} Dwar{attack,shoot} TreantFight", "AttackspeedSwitcher" },
            { "AborigenFight ElemAttack {Hound,Crab}Attack NagaAttack{1,2}", "AttackspeedSwitcher" },
            // Towers' and gates' shots and the farm's sowing and harvest end with the building's
            // reload; the firefighter's take and douse end its wait; a bullet's or ball's hit
            // removes it.
            { "Stone{,2}Shoot Farm{Plant,Harvest,Pumpkin}{,Woman}", "AttackspeedSwitcher" },
            { "Firefighter{Take,Extinguish}{,Winter}", "AttackSpeedSwitcher" },
            { "BulletHit BigBullet", "Destroyance" },
        };

        static AnimationClip[] clips;

        // An animator controller of the build: its states' clips, those of the table sending their
        // events.
        static RuntimeAnimatorController Controller(string name)
        {
            if (clips == null)
            {
                var events = new Dictionary<string, List<AnimationEvent>>();
                for (int i = 0; i < ClipEvents.GetLength(0); i++)
                    foreach (var state in ClipEvents[i, 0].Split(' ').SelectMany(Expand))
                    {
                        if (!events.ContainsKey(state)) events[state] = new List<AnimationEvent>();
                        foreach (var e in ClipEvents[i, 1].Split(' ').Select(x => x.Split('@')))
                            events[state].Add(new AnimationEvent { functionName = e[0], time = e.Length > 1 ? float.Parse(e[1], CultureInfo.InvariantCulture) : 1f });
                    }
                clips = events.Select(kv => new AnimationClip { name = kv.Key, events = kv.Value.OrderBy(e => e.time).ToArray() }).ToArray();
            }
            return new RuntimeAnimatorController { name = name, animationClips = clips };
        }

        // Each name a pattern stands for: "a{b,c}" is ab and ac; groups may nest.
        static IEnumerable<string> Expand(string pattern)
        {
            int open = pattern.IndexOf('{'), start = open + 1, depth = 0;
            if (open < 0) return new[] { pattern };
            var names = new List<string>();
            for (int i = open; ; i++)
            {
                if (pattern[i] == '{') depth++;
                else if (pattern[i] == ',' && depth == 1) { names.Add(pattern.Substring(start, i - start)); start = i + 1; }
                else if (pattern[i] == '}' && --depth == 0)
                {
                    names.Add(pattern.Substring(start, i - start));
                    return names.SelectMany(n => Expand(pattern.Substring(0, open) + n + pattern.Substring(i + 1)));
                }
            }
        }
    }
}
