// Prefabs of enemies, raids, projectiles and traps, as the build holds them (see Scenes.Spec), and
// the places of the world that raiders and visitors look up by name or tag.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace LiHHost
{
    public static partial class Scenes
    {
        // Scripts, tags and the clips' type/specialization as the code reads them. Values the code
        // gives no basis for are plain picks: damage=10 (melee raiders), damage=15 and the raiders'
        // speed=0.75 (sea beasts, whose Start leaves speed to the prefab), bandits' hp=100 and
        // attackrange=0.5, tents' hp=100.
        static readonly Spec[] EnemySpecs =
        {
            // Projectiles: towers, soldiers and shooters of the forest shoot at enemies (shoots 1);
            // raider archers at the player's side (shoots 2); dwarves fire bullets.
            S("arrow", "ArrowScript", "Untagged"),
            S("OrcScript.arrow", "ArrowScript", "Untagged", "arrow", "shoots=2"),
            S("DwarfScript.bullet", "ArrowScript", "Untagged", "bullet", "bullet=1"),
            // The ship's landing party (ShipScript sets tag, hp, specialization and look).
            S("desant", "OrcScript", "enemy", "desant", "damage=10"),
            // The necromancer's summons and the day/night raids: skeletons (type 1), heavy
            // skeletons (3) and the reaper (4); specialization 1 shoots, 2 strikes. They rise
            // with their start clip.
            S("skel", "OrcScript", "skeleton", "skeleton", "type=1", "specialization=2", "started=true", "damage=10"),
            S("askel", "OrcScript", "skeletonarcher", "skeletonarcher", "type=1", "specialization=1", "started=true"),
            S("hskel", "OrcScript", "skeletonknight", "skeletonheavy", "type=3", "specialization=2", "started=true", "damage=10"),
            S("reaper", "OrcScript", "reaper", "reaper", "type=4", "specialization=2", "started=true", "damage=10"),
            S("DayNightScript.skeleton", "OrcScript", "skeleton", "skeleton", "type=1", "specialization=2", "started=true", "damage=10"),
            S("skeletonarcher", "OrcScript", "skeletonarcher", "skeletonarcher", "type=1", "specialization=1", "started=true"),
            S("skeletonheavy", "OrcScript", "skeletonknight", "skeletonheavy", "type=3", "specialization=2", "started=true", "damage=10"),
            S("nordaxe", "OrcScript", "nordaxe", "nordaxe", "specialization=2", "nordtype=1", "damage=10"),
            S("nordbow", "OrcScript", "nordbow", "nordbow", "specialization=1"),
            // Sea beasts climb out of the sea (exit): hound 0, crab 1, nagas 2 and 3.
            S("hound", "AborigenScript", "aborigen", "hound", "specialization=3", "type=0", "exit=true", "damage=15", "speed=0.75"),
            S("crab", "AborigenScript", "aborigen", "crab", "specialization=3", "type=1", "exit=true", "damage=15", "speed=0.75"),
            S("naga1", "AborigenScript", "aborigen", "naga1", "specialization=3", "type=2", "exit=true", "damage=15", "speed=0.75"),
            S("naga2", "AborigenScript", "aborigen", "naga2", "specialization=3", "type=3", "exit=true", "damage=15", "speed=0.75"),
            // The forest camp's bandits (knife and bet sets) and the tents raiders pitch.
            S("rogue1", "BanditScript", "bandit", "rogue1", "specialization=1", "hp=100", "attackrange=0.5"),
            S("rogue2", "BanditScript", "bandit", "rogue2", "specialization=2", "hp=100", "attackrange=0.5"),
            S("BanditScript.tent", "BuildingScript", "Untagged", "BanditTent", "hp=100"),
            S("DwarfScript.tent", "BuildingScript", "tent", "DwarfTent", "hp=100"),
            // The falling meteor (tag meteor) and the crater it leaves (an ObjectScript tagged
            // meteorit, which settlers mine).
            S("meteor", "MeteorScript", "meteor"),
            S("MeteorScript.meteor", "ObjectScript", "meteorit", "meteorit"),
        };

        // Places of the world the raiders and visitors look up: where visitors leave to ("Aim"),
        // the nord town hall and port the raid ship sails from and the shore it lands at, the
        // desert portals, the mine's two ends. Where the code gives a point it is used (the back
        // portal leads to x -256.816, the mine's ends are where dwarves are put at x -101.62);
        // the others are plain picks. And the DayNightScript lists that only raids read: the skin
        // and the looks the raid ship gives its landing party (ShipScript: Skins[1], Deathclips[0]).
        static void BuildRaids(DayNightScript dns)
        {
            dns.Skins = new List<GUISkin> { (GUISkin)Default(typeof(GUISkin), "Skins0"), (GUISkin)Default(typeof(GUISkin), "Skins1") };
            dns.Deathclips = new List<AudioClip> { (AudioClip)Default(typeof(AudioClip), "Deathclips0") };
            // The numbers that rise over a unit when it is hit (ComboText.Entries) are drawn by one object.
            Make("ComboText", "Untagged", typeof(ComboText));
            Place("Aim", "Untagged", 150, -1.7f);
            Place("nordratucha", "Untagged", 220, -1);
            Place("port", "port", 230, -1.5f);
            Place("bereg", "Untagged", 40, -1.5f);
            Place("desertportal", "desertportal", -256.816f, -1.7f);
            Place("desertportalback", "desertportalback", -420, -1.7f);
            Place("mineexit", "Untagged", -101.62f, -13.15f);
            Place("mineenter", "Untagged", -101.62f, -1.7f);
        }

        static void Place(string name, string tag, float x, float y) { Make(name, tag).transform.position = new Vector3(x, y, 5); }
    }
}
