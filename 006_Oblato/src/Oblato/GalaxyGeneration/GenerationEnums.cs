/*
 * Declares whether a system is neutral or owned, and three-step small, medium and large choices
 * for galaxy size and start distance.
 */
using System;
using System.Xml.Serialization;

namespace Oblato.GalaxyGeneration
{
    public enum SystemTypes
    {
        Neutral = 0,
        Owned = 1,
    }

    [Serializable]
    public enum GalaxySize
    {
        small, medium, large
    }

    [Serializable]
    public enum GalaxyPlayerStartDistance
    {
        small, medium, large
    }
}
