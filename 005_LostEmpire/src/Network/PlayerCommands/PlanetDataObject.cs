/*
 * Collects snapshots of the local player's changed planetary systems, keyed by system index, and
 * later writes them back onto the matching entries of the live star list.
 */
using System;
using System.Collections.Generic;
using LostEmpire.LoadSave.DataElements;
using LostEmpire.GameLogic;

namespace LostEmpire.Network.PlayerCommands
{     
    [Serializable]
    class PlanetDataObject
    {
      private Dictionary<int,PlanetarySystemData> planetData;

      public PlanetDataObject()
      {
        planetData = new Dictionary<int, PlanetarySystemData>();
      }

      public void PlanetChanged(PlanetarySystem system)
      {
        if (planetData.ContainsKey(system.Index))
        {
          planetData.Remove(system.Index);
        }
        // Any earlier snapshot of the same system is dropped first, so only the latest state per
        // index is kept and replayed.
        planetData.Add(system.Index, system.StoreSystem());
      }

      public void Execute()
      {
        PlanetarySystem system;
        foreach(PlanetarySystemData systemData in planetData.Values)
        {
          system = modInitiate.Stars[systemData.Index];
          system.Restore(systemData);
        }
      }
    }
}
