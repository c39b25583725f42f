/*
 * Base for ship renderers: subclasses implement drawing and loading or unloading graphics content,
 * while the base keeps a table of a mesh and textures for each ship type id. AddShipType fills
 * this table and subclasses read it.
 */
using System.Collections.Generic;
using Microsoft.DirectX;
using Microsoft.DirectX.Direct3D;

namespace LostEmpire.NewStarmapStuff.Ships
{
    abstract class AShipRenderer
    {
        public abstract int RenderShips(Device device, List<IShip> ships, int currentIndex, ICamera camera, Vector3 lightDirection, Vector3 lightColor, Vector3 lightAmbient);
        public abstract void LoadGraphicsContent(Device device, bool loadAllContent);
        public abstract void UnloadGraphicsContent(bool unloadAllContent);

        public void AddShipType(int id, Mesh mesh, Texture[] textures)
        {
            // Dictionary.Add throws if the id is already registered, so each type id can be added
            // only once.
            shipData.Add(id, new ShipData(mesh, textures));
        }

        protected class ShipData
        {
            public Mesh Mesh;
            public Texture[] Textures;

            public ShipData(Mesh mesh, Texture[] textures)
            {
                this.Mesh = mesh;
                this.Textures = textures;
            }
        }

        protected Dictionary<int, ShipData> shipData = new Dictionary<int, ShipData>();
    }

}
