/*
 * Builds a quadtree over the X/Z plane for the star map. Each Cell splits into four children until
 * the requested depth is used up. A volume is stored in the deepest cell whose box fully contains
 * its bounding sphere, or kept in a parent when no child fully holds it, and the volume is told
 * which cell holds it. Frustum culling, ray picking and range queries all go down from the root. A
 * cell's own volumes are examined, and its children searched, only when the query shape overlaps
 * the cell's box. Every query adds its matches to a list or heap that the caller supplies.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LostEmpire.NewStarmapStuff.CollisionDetection;

namespace LostEmpire.NewStarmapStuff
{
    class Cell
    {
        /// <summary>
        /// Children get this fixed Y span instead of the parent's, so their boxes reach from -20 to
        /// 500 in height no matter how tall the parent box is.
        /// </summary>
        private const float Lower = -20f;
        private const float Higher = 500f;

        private Cell[] cells;
        private AABB boundingBox;
        private List<IVolume> volumes = new List<IVolume>(1);

        /// <summary>
        /// A depth of d builds d+1 levels, and cells made with depth 0 are leaves with a null cells
        /// array.
        /// </summary>
        public Cell(AABB boundingBox, int depth)
        {
            this.boundingBox = boundingBox;
            
            if (depth > 0)
            {
                depth -= 1;
                this.cells = new Cell[4];

                // This is half of the X extent. The same value also offsets Z, so the four
                // children cover the parent exactly only when its X and Z extents are equal. For
                // example, a box from 0 to 100 on both axes gives 50, and the children cover 0–50
                // and 50–100 on each axis.
                float quarterX = (boundingBox.Max.X - boundingBox.Min.X) / 2;

                // Child 0 keeps the parent's whole Min vector, Y included, as its lower corner.
                // The other three children use Lower for Y.
                this.cells[0] = new Cell(new AABB(boundingBox.Min, new Microsoft.DirectX.Vector3(boundingBox.Min.X + quarterX, Higher, boundingBox.Min.Z + quarterX)), depth);
                this.cells[1] = new Cell(new AABB(new Microsoft.DirectX.Vector3(boundingBox.Min.X + quarterX, Lower, boundingBox.Min.Z), new Microsoft.DirectX.Vector3(boundingBox.Max.X, Higher, boundingBox.Min.Z + quarterX)), depth);
                this.cells[2] = new Cell(new AABB(new Microsoft.DirectX.Vector3(boundingBox.Min.X, Lower, boundingBox.Min.Z + quarterX), new Microsoft.DirectX.Vector3(boundingBox.Min.X + quarterX, Higher, boundingBox.Max.Z)), depth);
                this.cells[3] = new Cell(new AABB(new Microsoft.DirectX.Vector3(boundingBox.Min.X + quarterX, Lower, boundingBox.Min.Z + quarterX), new Microsoft.DirectX.Vector3(boundingBox.Max.X, Higher, boundingBox.Max.Z)), depth);
            }
        }

        /// <summary>
        /// When a cell has children, the children are searched first, then volumes kept at this
        /// level after failing to fit a child.
        /// </summary>
        public bool IsVolumeContained(IVolume volume)
        {
            // Searches the whole subtree without using the box, so the cost grows with the number
            // of cells and not with where the volume sits.
            if (this.cells != null)
            {
                foreach (Cell cell in cells)
                {
                    if (cell.IsVolumeContained(volume))
                        return true;
                }

                return this.volumes.Contains(volume);
            }

            return this.volumes.Contains(volume);
        }

        public void RemoveVolumeDirectly(IVolume volume)
        {
            this.volumes.Remove(volume);
        }

        /// <summary>
        /// Returns false when the box does not fully contain the volume's bounding sphere. A sphere
        /// that only partly overlaps is refused, and it falls back to the nearest ancestor that
        /// does contain it.
        /// </summary>
        public bool InsertVolume(IVolume volume)
        {
            OverlapResult result = this.boundingBox.Overlaps(volume.BoundingSphere);
            if (result == OverlapResult.Contains) 
            {
                if (cells == null)
                {
                    this.volumes.Add(volume);
                    volume.SetContainingCell(this);
                }
                else
                {

                    bool added = false;
                    foreach (Cell cell in this.cells)
                    {
                        // Because of the short-circuit, once one child accepts the volume the
                        // remaining children are not asked, so the volume is stored only once.
                        added = added || cell.InsertVolume(volume);
                    }

                    // No child fully holds the sphere, for example one lying across a split line,
                    // so this cell keeps it.
                    if (!added)
                    {
                        this.volumes.Add(volume);
                        volume.SetContainingCell(this);
                    }
                }
                return true;
            
            }
            return false;
        }

        /// <summary>
        /// When contained is true, an ancestor already lay wholly inside the frustum, so this
        /// subtree is collected without any further tests. Volumes are never tested one by one.
        /// Every volume in a cell that reaches this point is added: PlanetarySystem objects go to
        /// systems and everything else goes to fleets through an as-cast to IShip.
        /// </summary>
        public void CullVolumes(Frustum frustum, bool contained, List<GameLogic.PlanetarySystem> systems, List<Ships.IShip> fleets)
        {
            if (contained)
            {
                foreach (IVolume v in volumes)
                {
                    if (v is GameLogic.PlanetarySystem)
                        systems.Add(v as GameLogic.PlanetarySystem);
                    else
                        fleets.Add(v as Ships.IShip);
                }

                if (cells != null)
                {
                    foreach (Cell c in cells)
                    {
                        c.CullVolumes(frustum, true, systems, fleets);
                    }
                }
            }
            else
            {
                // A Contains result passes true to the children so they skip the frustum test. An
                // Intersects result makes each child test again, and a Disjoint result drops the
                // whole subtree.
                OverlapResult result = frustum.Overlaps(this.boundingBox);
                if (result == OverlapResult.Contains)
                {
                    foreach (IVolume v in volumes)
                    {
                        if (v is GameLogic.PlanetarySystem)
                            systems.Add(v as GameLogic.PlanetarySystem);
                        else
                            fleets.Add(v as Ships.IShip);
                    }
                    
                    if (cells != null)
                    {
                        foreach (Cell c in cells)
                        {
                            c.CullVolumes(frustum, true, systems, fleets);
                        }
                    }
                }
                else if (result == OverlapResult.Intersects)
                {
                    foreach (IVolume v in volumes)
                    {
                        if (v is GameLogic.PlanetarySystem)
                            systems.Add(v as GameLogic.PlanetarySystem);
                        else
                            fleets.Add(v as Ships.IShip);
                    }
                    
                    if (cells != null)
                    {
                        foreach (Cell c in cells)
                        {
                            c.CullVolumes(frustum, false, systems, fleets);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Tests the ray against this cell's box first, and only then against each volume's
        /// bounding sphere. Each hit keeps the distance from Intersects. The hits are listed in the
        /// order they are found, not sorted by distance.
        /// </summary>
        public List<PickedItem<IVolume>> PickItems(Ray ray, List<PickedItem<IVolume>> pickedItems)
        {
            if(ray.Intersects(this.boundingBox).HasValue)
            {
                foreach (IVolume v in volumes)
                {
                    float? result = ray.Intersects(v.BoundingSphere);
                    if (result.HasValue)
                    {
                        pickedItems.Add(new PickedItem<IVolume>(v, result.Value));
                    }
                }
            
                if (cells != null)
                {
                    foreach (Cell c in cells)
                    {
                        c.PickItems(ray, pickedItems);
                    }
                }
            }
            
            return pickedItems;
        }

        /// <summary>
        /// Works like the untyped overload, but only volumes of type T are tested and added. The
        /// children are still searched even when this cell holds no T.
        /// </summary>
        public List<PickedItem<T>> PickItems<T>(Ray ray, List<PickedItem<T>> pickedItems) where T : class, IPickable
        {
            if (ray.Intersects(this.boundingBox).HasValue)
            {
                foreach (IVolume v in volumes)
                {
                    if (v is T)
                    {
                        float? result = ray.Intersects(v.BoundingSphere);
                        if (result.HasValue)
                        {
                            pickedItems.Add(new PickedItem<T>(v as T, result.Value));
                        }                        
                    }
                }
            
                if (cells != null)
                {
                    foreach (Cell c in cells)
                    {
                        c.PickItems<T>(ray, pickedItems);
                    }
                }
            }
            return pickedItems;
        }

        /// <summary>
        /// Uses the box test only to prune the tree. A volume is included when the centre of its
        /// bounding sphere lies inside bSphere, so a large volume that reaches into the range is
        /// left out if its centre is outside.
        /// </summary>
        public void GetItemsInRange<T>(BoundingSphere bSphere, List<T> itemsInRange) where T : class
        {
            OverlapResult overlap = boundingBox.Overlaps(bSphere);
            if (overlap != OverlapResult.Disjoint)
            {
                foreach (IVolume v in volumes)
                {
                    if(v is T)
                    {
                        if (bSphere.Intersects(v.BoundingSphere.Center) == IntersecResult.Intersects)
                        {
                            itemsInRange.Add(v as T);
                        }
                    }
                }

                if (cells != null)
                {
                    foreach (Cell c in cells)
                    {
                        c.GetItemsInRange<T>(bSphere, itemsInRange);
                    }
                }
            }
        }

        /// <summary>
        /// Takes the same path as GetItemsInRange but puts its results into a heap. Only
        /// PlanetarySystem volumes are inserted, even when T is a wider type.
        /// </summary>
        public void GetBinaryItemsInRange<T>(BoundingSphere bSphere, BinaryHeap itemsInRange) where T : class
        {
            OverlapResult overlap = boundingBox.Overlaps(bSphere);
            if (overlap != OverlapResult.Disjoint)
            {
                foreach (IVolume v in volumes)
                {
                    if (v is T)
                    {
                        if (bSphere.Intersects(v.BoundingSphere.Center) == IntersecResult.Intersects)
                        {
                            if (v is GameLogic.PlanetarySystem)
                            {
                                GameLogic.PlanetarySystem ps = (GameLogic.PlanetarySystem)v;
                                // The heap key is the system's FoodProduction, boxed as
                                // IComparable, so the heap orders the systems by food production.
                                itemsInRange.Insert((IComparable)ps.FoodProduction, ps);                                
                            }
                        }
                    }
                }

                if (cells != null)
                {
                    foreach (Cell c in cells)
                    {
                        c.GetBinaryItemsInRange<T>(bSphere, itemsInRange);
                    }
                }
            }
        }
    }
}
