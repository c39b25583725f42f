/*
 * Plain serializable records that hold a build queue and its items by value, with owners, systems
 * and designs kept as integer IDs and indexes.
 */
using Microsoft.DirectX;
using ParticleSystem;
using PolluxNet;
using ExcelLoader;
using LostEmpire.GameLogic.Tutorials;
using System;
using System.Collections.Generic;
using System.Runtime;
using LostEmpire;
using LostEmpire.GameLogic.Stories;
using LostEmpire.LoadSave.DataElements;
using LostEmpire.Sound;
using LostEmpire.NewForms.Diplomacy;
using LostEmpire.NewForms.Tutorials;
using LostEmpire.Network;
using ICSharpCode.SharpZipLib.Zip;
using LostEmpire.GameLogic;

namespace LostEmpire.LoadSave.DataElements
{
    /// <summary>
    /// This is a class to save a BuildQueue as a datatype that can be serialized and saved
    /// </summary>
    [Serializable]
    public class BuildQueueData
    {
        /// <summary>
        /// The items are kept in a list, so serialization preserves their queue order.
        /// </summary>
        public List<BuildQueueItemData> QueuedItems;
        public bool CurrentlyBuilding;
        public int OwnerID;
        public int SystemIndex;
    }

    [Serializable]
    public class BuildQueueItemData
    {
        public int HullDesignIndex, HullClass, OwnerID, DestinationFleet, ConstructionDone;
        /// <summary>
        /// A DirectX Vector3 value stored inside each item record.
        /// </summary>
        public Vector3 position;
    }
}
