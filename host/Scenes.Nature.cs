// Prefabs of animals and the fog of war, as the build holds them (see Scenes.Spec).
using System.Collections.Generic;

namespace LiHHost
{
    public static partial class Scenes
    {
        static readonly Spec[] NatureSpecs =
        {
            // CloudSpawn's animals: counted by tag, deer and bears by specialization (3, 4).
            S("animal", "AnimalScript", "animal", null, "specialization=1"),
            S("deer", "AnimalScript", "deer", null, "specialization=3"),
            S("bear", "AnimalScript", "bear", null, "specialization=4"),
            S("rabbit", "RabbitScript", "rabbit"),
            // The birds a villager's chopping scares off a tree.
            S("birdy", "BirdyScript", "Untagged"),
        };
    }
}
