/*
 * Wraps a single root Cell built over the box from min to max, and passes insertion, containment,
 * culling, picking and range queries to it. Each query method creates a new result list or heap
 * for every call and returns it.
 */
using System.Collections.Generic;

namespace LostEmpire.NewStarmapStuff
{
    class QuadTree
    {
        private Cell topCell;

        public QuadTree(Microsoft.DirectX.Vector3 min, Microsoft.DirectX.Vector3 max, int depth)
        {
            this.topCell = new Cell(new CollisionDetection.AABB(min, max), depth);
        }

        public void InsertVolume(CollisionDetection.IVolume volume)
        {
            // The bool from Cell.InsertVolume is dropped, so a volume whose sphere is not fully
            // inside the root box is simply not stored.
            this.topCell.InsertVolume(volume);
        }

        public bool IsVolumeContained(CollisionDetection.IVolume volume)
        {
            return this.topCell.IsVolumeContained(volume);
        }

        public void CullVolumes(CollisionDetection.Frustum frustum, List<GameLogic.PlanetarySystem> systems, List<Ships.IShip> fleets)
        {
            // Starts with contained set to false so that the root box is tested against the
            // frustum.
            this.topCell.CullVolumes(frustum, false, systems, fleets);
        }

        public List<CollisionDetection.PickedItem<CollisionDetection.IVolume>> PickItems(CollisionDetection.Ray ray)
        {
            List<CollisionDetection.PickedItem<CollisionDetection.IVolume>> pickedItems = new List<CollisionDetection.PickedItem<CollisionDetection.IVolume>>();
            return this.topCell.PickItems(ray, pickedItems);
        }

        public List<CollisionDetection.PickedItem<T>> PickItems<T>(CollisionDetection.Ray ray) where T : class, CollisionDetection.IPickable
        {
            List<CollisionDetection.PickedItem<T>> pickedItems = new List<CollisionDetection.PickedItem<T>>();
            return this.topCell.PickItems<T>(ray, pickedItems);
        }

        public List<T> GetItemsInRange<T>(CollisionDetection.BoundingSphere bSphere) where T: class
        {
            List<T> itemsInRange = new List<T>();
            this.topCell.GetItemsInRange<T>(bSphere, itemsInRange);
            return itemsInRange;
        }

        public BinaryHeap GetBinaryItemsInRange<T>(CollisionDetection.BoundingSphere bSphere) where T : class
        {
            BinaryHeap itemsInRange = new BinaryHeap();
            this.topCell.GetBinaryItemsInRange<T>(bSphere, itemsInRange);
            return itemsInRange;
        }
    }
}
