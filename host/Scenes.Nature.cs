// Prefabs of animals and the fog of war, as the build holds them (see Scenes.Spec).
using System.Collections.Generic;

namespace LiHHost
{
    public static partial class Scenes
    {
        static readonly Spec[] NatureSpecs =
        {
        };
    }
}
