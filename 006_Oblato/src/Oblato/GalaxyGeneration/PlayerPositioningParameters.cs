/*
 * Holds placement settings for a group of players; CalcPlayerDistance reads numberOfPlayers,
 * playerCircleRadius and minimumPlayerDistance from the first entry.
 */
namespace Oblato.GalaxyGeneration
{
    using System;
    using Microsoft.DirectX;

    [Serializable]
    public class PlayerPositioningParameters
    {
        public float minimumPlayerDistance;
        public uint numberOfPlayers;
        public bool playerCentered;
        public float playerCircleRadius;
        public float playerDistanceFromCenter;
        public float playerRandomDistance;
        public GenerationPlayerTypes playerType;
    }
}
