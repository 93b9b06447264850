// Prefabs of the game scene's controller: buildings, traders, visitors, as the build holds them (see Scenes.Spec).
using System;
using System.Collections.Generic;

namespace LiHHost
{
    public static partial class Scenes
    {
        static readonly Spec[] GameSpecs =
        {
            // The villager a refugee (TravelerScript type 1) becomes at the town hall.
            S("sockman", "Aborigen", "man", "sockman", "gender=1", "child=0"),
        };

        // Components the prefabs of these scripts carry besides the kit: the scripts get them
        // (raiders and traders switch their BlendScript with their visibility).
        static readonly Dictionary<Type, Type[]> GameCarried = new Dictionary<Type, Type[]>
        {
            { typeof(ParticleBlend), new[] { typeof(UnityEngine.ParticleSystemRenderer) } },
            { typeof(SoilScript), new[] { typeof(GrassWindScript) } },
            { typeof(OrcScript), new[] { typeof(BlendScript) } },
        };
    }
}
