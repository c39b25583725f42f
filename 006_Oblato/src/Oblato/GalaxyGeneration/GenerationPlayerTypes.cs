/*
 * Kinds of system owner; the generator uses these numeric values as indices into playerParameters.
 */
using System;
using System.Xml.Serialization;

namespace Oblato.GalaxyGeneration
{
    [Serializable]
    public enum GenerationPlayerTypes
    {
        Player = 0,
        MinorRaceLvl0 = 1,
        MinorRaceLvl1 = 2,
        MinorRaceLvl2 = 3,
        MinorRaceLvl3 = 4,
        MinorRaceLvl4 = 5,
        Immortal = 6,
    }
}
