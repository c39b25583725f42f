using System;

namespace LostEmpire.LoadSave.DataElements
{
    /// <summary>
    /// Saved diplomacy of one player: history, embassies, influence and science information
    /// towards every other player.
    /// </summary>
    [Serializable]
    public class Diplomaci_Data
    {
        public DiplomaticHistory_Data[] History;
        public int[] DeptToPlayers;
        public bool[] HasEmassy;
        public int[] Influence;
        public ArrayHolder[] scienceInformation;
    }

    /// <summary>
    /// Saved diplomatic history modifiers towards one player.
    /// </summary>
    [Serializable]
    public class DiplomaticHistory_Data
    {
        public float[] Modifiers;
    }

    /// <summary>
    /// Saved relation between two players and its pacts.
    /// </summary>
    [Serializable]
    public class DiplomacticRelation_Data
    {
        public bool AtWar;
        public bool CurrentlyNegotiating;
        public Pact_Data[] Pacts;
        public int OwnerID1;
        public int OwnerID2;
    }

    /// <summary>
    /// Saved state of one pact.
    /// </summary>
    [Serializable]
    public class Pact_Data
    {
        public bool Active;
        public int TurnsLeft;
    }

    /// <summary>
    /// Wraps a bool array so that an array of arrays can be saved.
    /// </summary>
    [Serializable]
    public class ArrayHolder
    {
        public bool[] data;

        public ArrayHolder()
        {
        }

        public ArrayHolder(int length)
        {
            data = new bool[length];
        }
    }
}
