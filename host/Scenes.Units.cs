// Prefabs of villagers, hero, soldiers and the world's resources, as the build holds them (see Scenes.Spec).
using System;
using System.Collections.Generic;
using UnityEngine;

namespace LiHHost
{
    public static partial class Scenes
    {
        static readonly Spec[] UnitSpecs =
        {
            // The villager's walk markers: bare points (a collider there would take the villager's clicks).
            S("firstsecond", null, "Untagged"),
        };

        // Scripts that a prefab of these scripts carries beside them (their GetComponent finds them).
        static readonly Dictionary<Type, Type[]> Carries = new Dictionary<Type, Type[]>
        {
            { typeof(ObjectScript), new[] { typeof(BlendScript) } },
        };
        static IEnumerable<Type> Carried(Type script) { Type[] k; return Carries.TryGetValue(script, out k) ? k : new Type[0]; }

        // What a unit's child object carries besides its sprite: the villager's task icon, which
        // cancels the task on a click (IconScript).
        static readonly Dictionary<string, Type[]> ChildKits = new Dictionary<string, Type[]>
        {
            { "spriteobj", new[] { typeof(BoxCollider2D), typeof(IconScript) } },
        };
    }
}
