/*
 * Casts a ray from a screen point through the camera and the stored viewport, and looks up what it
 * hits in the shared quadtree. The hits are turned into a single fleet, star or volume.
 * LoadGraphicsContent must run before any pick, because every pick builds its ray from the
 * viewport that call stores. PickFleet steps through stacked fleets so that repeated clicks on one
 * spot reach each of them in turn. PickItem returns the nearest visible fleet or star, and a flag
 * sets which kind it prefers.
 */
using System.Collections.Generic;
using Microsoft.DirectX;
using Microsoft.DirectX.Direct3D;
using LostEmpire.NewStarmapStuff.CollisionDetection;
using LostEmpire.NewStarmapStuff;
using LostEmpire.GameLogic;

namespace LostEmpire.NewForms.NewStarMap
{
    class GalaxyPicking
    {
        private ICamera camera;
        /// <summary>
        /// Copied from the device by LoadGraphicsContent; every pick ray is built from this value.
        /// </summary>
        private Viewport viewPort;

        public GalaxyPicking(ICamera camera)
        {
            this.camera = camera;
        }

        public void LoadGraphicsContent(Device device, bool loadAllContent)
        {
            viewPort = device.Viewport;
        }

        /// <summary>
        /// Returns every fleet the ray hits, in the order the quadtree gives them; the list is
        /// empty when nothing is hit.
        /// </summary>
        public List<PickedItem<Fleet>> PickFleets(int x, int y)
        {
            Ray ray = Picking.CalculatePickRay(x, y, viewPort, camera);
            return modInitiate.QuadTree.PickItems<Fleet>(ray);
        }

        /// <summary>
        /// Cycles through the fleets under the cursor. With hits [A, B, C], lastPick B returns C,
        /// and lastPick C wraps round to A. When lastPick is null or is not among the hits, A is
        /// returned.
        /// </summary>
        public Fleet PickFleet(int x, int y, Fleet lastPick, bool useOwner, int ownerID)
        {
            List<PickedItem<Fleet>> pickedItems = PickFleets(x, y);
            Fleet chosenItem = null;
            List<Fleet> items = new List<Fleet>();
            foreach (PickedItem<Fleet> pItem in pickedItems)
            {
                // With useOwner set, only fleets whose ownerID equals ownerID are kept, so other
                // players' fleets can't be picked.
                if (useOwner)
                {
                    if (ownerID == pItem.Item.ownerID)
                    {
                        items.Add(pItem.Item);
                    }
                }
                else
                {
                    items.Add(pItem.Item);
                }
            }
            // Nothing under the cursor, or nothing owned by ownerID, gives null.
            if (items.Count == 0)
            {
                return null;
            }
            bool nextTime;
            if (lastPick != null)
            {
                nextTime = false;
                // Finds lastPick by reference and takes the fleet after it; if lastPick is the
                // last hit, nextTime stays true for the wrap-round loop below.
                foreach (Fleet item in items)
                {
                    if (nextTime)
                    {
                        chosenItem = item;
                        break;
                    }
                    if (item == lastPick)
                    {
                        nextTime = true;
                    }
                }
                if (chosenItem == null)
                {
                    // Runs when lastPick was last or missing; with nextTime still true, the first
                    // item is taken, which wraps the cycle round to the start.
                    foreach (Fleet item in items)
                    {
                        if (nextTime)
                        {
                            chosenItem = item;
                            break;
                        }
                        if (item == lastPick)
                        {
                            chosenItem = item;
                            break;
                        }
                    }
                }
            }
            // Covers a null lastPick and a lastPick that is no longer under the cursor.
            if (chosenItem == null && items.Count > 0)
            {
                chosenItem = items[0];
            }
            return chosenItem;
        }

        public PlanetarySystem PickPlanetarySystem(int x, int y)
        {
            Ray ray = Picking.CalculatePickRay(x, y, viewPort, camera);
            // Takes the first star the quadtree returns, whatever its distance; the result is null
            // when the ray hits no star.
            List<PickedItem<PlanetarySystem>> pickedItems = modInitiate.QuadTree.PickItems<PlanetarySystem>(ray);
            PlanetarySystem result = null;

            foreach (PickedItem<PlanetarySystem> pItem in pickedItems)
            {
                result = pItem.Item;
                break;
            }

            return result;
        }

        /// <summary>
        /// Keeps the nearest fleet and the nearest star apart, each by DistanceToPicker. Then fleet
        /// picks which kind to return, falling back to the other kind. A fleet hit at 50 and a star
        /// at 20 with fleet true give the fleet, even though it is farther away.
        /// </summary>
        public IVolume PickItem(int x, int y, bool fleet, bool checkScanned)
        {
            Ray ray = Picking.CalculatePickRay(x, y, viewPort, camera);
            List<PickedItem<IVolume>> pickedItems = modInitiate.QuadTree.PickItems(ray);
            IVolume result = null;
            IVolume result2 = null;
            float minDist = float.MaxValue;
            float minDist2 = float.MaxValue;
            foreach (PickedItem<IVolume> pItem in pickedItems)
            {
                Fleet tempFleet = pItem.Item as Fleet;
                PlanetarySystem star = pItem.Item as PlanetarySystem;
                // With checkScanned set, units not scanned by the current player are ignored, so
                // unseen fleets and stars can't be picked.
                if (tempFleet != null && (tempFleet.Scanned[modInitiate.CurrentPlayerID] || !checkScanned))
                {
                    if (minDist > pItem.DistanceToPicker)
                    {
                        result = pItem.Item;
                        minDist = pItem.DistanceToPicker;
                    }
                }
                if (star != null && (star.Scanned[modInitiate.CurrentPlayerID] || !checkScanned))
                {
                    if (minDist2 > pItem.DistanceToPicker)
                    {
                        result2 = pItem.Item;
                        minDist2 = pItem.DistanceToPicker;
                    }
                }
            }
            // Both results are null when nothing eligible was hit, and then null is returned.
            if (fleet)
            {
                if (result != null)
                    return result;
                else
                    return result2;
            }
            else
            {
                if (result2 != null)
                    return result2;
                else
                    return result;
            }
        }


    }
}
