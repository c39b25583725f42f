/*
 * Serializable story record holding story and system IDs plus a storyTypes kind, whose none value
 * is -1.
 */
using System;

namespace LostEmpire.GameLogic.Stories
{
    [Serializable()]
    public struct PlayerStory
    {
        public int storyID;
        public int systemID;
        public storyTypes type;
    }

    public enum storyTypes
    {
        none = -1,
        immortals = 0,
        race = 1,
        majorArtifacts = 2,
        minorArtifacst = 3
    }
}
