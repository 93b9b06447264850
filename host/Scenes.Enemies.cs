// Prefabs of enemies, raids, projectiles and traps, as the build holds them (see Scenes.Spec).
using System.Collections.Generic;

namespace LiHHost
{
    public static partial class Scenes
    {
        static readonly Spec[] EnemySpecs =
        {
        };
    }
}
