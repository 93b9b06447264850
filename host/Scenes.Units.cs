// Prefabs of villagers, hero, soldiers and the world's resources, as the build holds them (see Scenes.Spec).
using System.Collections.Generic;

namespace LiHHost
{
    public static partial class Scenes
    {
        static readonly Spec[] UnitSpecs =
        {
        };
    }
}
