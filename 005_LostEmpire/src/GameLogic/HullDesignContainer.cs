/*
 * Stores hull designs in one list per hull class, with the slot chosen by casting the class to
 * int. Each design's Index is kept equal to its position within its class list. Adding a design
 * and removing one that is not in use both raise game events. The indexers give direct access to a
 * single design or to a class's whole list.
 */
using System;
using System.Collections.Generic;

namespace LostEmpire.GameLogic
{
	/// <summary>
	/// Maps a hull class to its integer value for use as an array or list index.
	/// </summary>
	struct HullClassesIndexer : IIndexer<HullClasses>
    {
        #region IIndexer<HullClasses> Members

        public int Index(HullClasses hullClass)
        {
            return (int)hullClass;
        }
        #endregion
    }

    class HullDesignContainer
    {
        /// <summary>
        /// One slot per HullClasses value; casting a class to int as the slot index requires the
        /// enum values to run 0..n-1 without gaps.
        /// </summary>
        List<HullDesign>[] hullDesigns = new List<HullDesign>[Enum.GetValues(typeof(HullClasses)).Length];

        public HullDesignContainer()
        {
            for (int i = 0; i < hullDesigns.Length; i++)
            {
                hullDesigns[i] = new List<HullDesign>();

            }
        }

        public void AddHullDesign(HullDesign design)
        {
            hullDesigns[(int)design.HullClass].Add(design);
            // A design's index is its position in its class list. Removing a design renumbers the
            // designs after it.
            design.Index = hullDesigns[(int)design.HullClass].Count - 1;
            GameEventsManager.Instance.RaiseEvent(GameEvents.hullDesign_designAdded, design);
        }

        public void RemoveHullDesign(HullDesign design)
        {
            // A design still in use is left in place and no event is raised.
            if (!design.inUse())
            {
                hullDesigns[(int)design.HullClass].Remove(design);
                // e.g. removing position 1 of four designs shifts the former positions 2 and 3 to
                // 1 and 2.
                for (int i = 0; i < hullDesigns[(int)design.HullClass].Count; i++)
                    hullDesigns[(int)design.HullClass][i].Index = i;
                GameEventsManager.Instance.RaiseEvent(GameEvents.hullDesign_designRemoved, design);
            }
        }

        public HullDesign this[HullClasses hullClass, int index]
        {
            get
            {
                return hullDesigns[(int)hullClass][index];
            }
        }

        /// <summary>
        /// Returns the live list, so changes made through it skip the Index renumbering and the
        /// events.
        /// </summary>
        public List<HullDesign> this[HullClasses hullClass]
        {
            get
            {
                return hullDesigns[(int)hullClass];
            }
        }

        public int NumberOfHulldesigns
        {
            get
            {
                // Sums the design counts over all hull classes.
                int i = 0;
                foreach (List<HullDesign> list in hullDesigns)
                    i += list.Count;
                return i;
            }
        }

        /// <summary>
        /// Clears every class without checking inUse and without raising removal events.
        /// </summary>
        public void RemoveAll()
        {
            for (int i = 0; i < hullDesigns.Length; i++)
            {
                hullDesigns[i].Clear();
            }
        }

    }
}
