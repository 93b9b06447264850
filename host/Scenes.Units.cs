// Prefabs of villagers, hero, soldiers and the world's resources, as the build holds them (see Scenes.Spec).
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.StandIn;

namespace LiHHost
{
    public static partial class Scenes
    {
        static readonly Spec[] UnitSpecs =
        {
            // The villager's walk markers: bare points (a collider there would take the villager's clicks).
            S("firstsecond", null, "Untagged"),
            // What CloudSpawn grows and the hero's bush: the world's resources (ObjectScript: plant 1
            // a tree, 3 a bush, 4 a stone or a mushroom; CloudSpawn counts them by these tags).
            S("tree", "ObjectScript", "tree"),
            S("CloudSpawn.stone", "ObjectScript", "stone", "stone", "plant=4"),
            S("bush", "ObjectScript", "flower", "bush", "plant=3"),
            S("mushroom", "ObjectScript", "mushroom", "mushroom", "plant=4"),
            S("palm", "ObjectScript", "tropictree"),
            S("ironstone", "ObjectScript", "tropicstone", "ironstone", "plant=4"),
            // The hero's banners (FlagScript): the paladin's gives defence, the demon's torch rage.
            S("flag", "FlagScript", "Untagged"),
            S("dflag", "FlagScript", "Untagged", "dflag", "type=1"),
        };

        // Objects of the game scene: the spawner that grows trees, stones, bushes and mushrooms
        // back (CloudSpawn), the flag that marks where the hero walks (HeroScript: tag flagg) and the
        // source of the units' announcements (tag AS).
        static void AddUnitsObjects()
        {
            Make("CloudSpawn", "Untagged", typeof(CloudSpawn));
            Make("flagg", "flagg", typeof(SpriteRenderer), typeof(Animator)).transform.position = new Vector3(0, 60, 4);
            Make("AS", "AS", typeof(AudioSource));
        }

        // The children a prefab of these scripts carries: villagers and soldiers a head (Headscript; a soldier finds it by the name "head "); a villager its task
        // icon over its head (IconScript, on the spriteobj child) and the sack that shows what it
        // carries (SackScript); the hero a suit (SuitScript); a building the fire that shows when
        // it burns low (FireScript, which reads its parent's BuildingScript).
        static void Dress(GameObject prefab, Type script)
        {
            if (script == typeof(Aborigen) || script == typeof(SoldierScript))
            {
                var head = Wear(prefab, "head ", typeof(Headscript));
                if (script == typeof(Aborigen)) prefab.GetComponent<Aborigen>().headobj = head;
            }
            if (script == typeof(HeroScript)) Wear(prefab, "suit", typeof(SuitScript));
            if (script == typeof(BuildingScript)) Wear(prefab, "fire", typeof(FireScript));
            if (script != typeof(Aborigen)) return;
            var icon = prefab.transform.Find("spriteobj").gameObject;
            Player.Add(icon, typeof(BoxCollider2D));
            Fill(Player.Add(icon, typeof(IconScript)));
            Wear(prefab, "sack", typeof(SackScript));
        }

        static GameObject Wear(GameObject unit, string name, Type script)
        {
            var child = Player.Child(unit, name);
            Player.Add(child, typeof(SpriteRenderer));
            foreach (var t in Carried(script).Concat(new[] { script })) Fill(Player.Add(child, t));
            return child;
        }
    }
}
