// Prefabs of villagers, hero, soldiers and the world's resources, as the build holds them (see Scenes.Spec).
using System;
using System.Collections.Generic;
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
        };

        // The game scene's spawner that grows trees, stones, bushes and mushrooms back (CloudSpawn).
        static void AddResourceSpawner() { Make("CloudSpawn", "Untagged", typeof(CloudSpawn)); }

        // What a prefab of these scripts carries beside its script and the kit: the world's objects
        // their BlendScript (ObjectScript reads it); a villager its task icon over its head
        // (IconScript, on the spriteobj child) and the sack that shows what it carries (SackScript).
        static void Dress(GameObject prefab, Type script)
        {
            if (script == typeof(ObjectScript)) Fill(Player.Add(prefab, typeof(BlendScript)));
            if (script != typeof(Aborigen)) return;
            var icon = prefab.transform.Find("spriteobj").gameObject;
            Player.Add(icon, typeof(BoxCollider2D));
            Fill(Player.Add(icon, typeof(IconScript)));
            var sack = Player.Child(prefab, "sack");
            Player.Add(sack, typeof(SpriteRenderer));
            Fill(Player.Add(sack, typeof(SackScript)));
        }
    }
}
