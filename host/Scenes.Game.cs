// Prefabs of the game scene's controller: buildings, traders, visitors, as the build holds them (see Scenes.Spec).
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
    }
}
