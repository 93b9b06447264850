// Prefabs of the game scene's controller: buildings, traders, visitors, as the build holds them (see Scenes.Spec).
using System;
using System.Collections.Generic;

namespace LiHHost
{
    public static partial class Scenes
    {
        static readonly Spec[] GameSpecs =
        {
            // What towers shoot (BuildingScript.Shoot aims the ArrowScript).
            S("arrow", "ArrowScript", "Untagged"),
            // The villager a refugee (TravelerScript type 1) becomes at the town hall.
            S("sockman", "Aborigen", "man", "sockman", "gender=1", "child=0"),
        };

        // Scripts that a prefab of these scripts carries beside them (their GetComponent finds them):
        // raiders and traders switch their BlendScript with their visibility.
        static readonly Dictionary<Type, Type[]> Carries = new Dictionary<Type, Type[]>
        {
            { typeof(OrcScript), new[] { typeof(BlendScript) } },
        };
        static IEnumerable<Type> Carried(Type script) { Type[] k; return Carries.TryGetValue(script, out k) ? k : new Type[0]; }
    }
}
