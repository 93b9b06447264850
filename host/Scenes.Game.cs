// Prefabs of the game scene's controller: buildings, traders, visitors, as the build holds them (see Scenes.Spec).
using System;
using System.Collections.Generic;

namespace LiHHost
{
    public static partial class Scenes
    {
        static readonly Spec[] GameSpecs =
        {
        };

        // Components the prefabs of these scripts carry besides the kit: the scripts get them.
        static readonly Dictionary<Type, Type[]> GameCarried = new Dictionary<Type, Type[]>
        {
            { typeof(ParticleBlend), new[] { typeof(UnityEngine.ParticleSystemRenderer) } },
            { typeof(SoilScript), new[] { typeof(GrassWindScript) } },
        };
    }
}
