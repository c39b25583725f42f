/*
 * Stores one star system of a galaxy: its position in galaxy coordinates, whether it is a link
 * system, its type and its owner type. Galaxy.ToBitmap reads these values to choose colour and
 * size, and QuadTree uses Position to file the system.
 */
namespace Oblato.GalaxyGeneration
{
    using System;
    using Microsoft.DirectX;

    [Serializable]
    public class GalaxySystem
    {
        bool isLinkSystem;
        GenerationPlayerTypes ownerType;
        Vector2 position;
        SystemTypes type;
	
        /// <summary>
        /// New systems start as Neutral and not as link systems; ownerType keeps its enum default
        /// until it is set.
        /// </summary>
        public GalaxySystem(Vector2 pos)
        {
            this.position = pos;
            this.type = SystemTypes.Neutral;
        }

        public bool IsLinkSystem
        {
            get
            {
                return this.isLinkSystem;
            }
            set
            {
                this.isLinkSystem = value;
            }
        }

        public GenerationPlayerTypes OwnerType
        {
            get
            {
                return this.ownerType;
            }
            set
            {
                this.ownerType = value;
            }
        }

        /// <summary>
        /// QuadTree finds a system's leaf from the current Position, so moving a system while it is
        /// in a tree separates it from its stored leaf.
        /// </summary>
        public Vector2 Position
        {
            get
            {
                return this.position;
            }
            set
            {
                this.position = value;
            }
        }

        public SystemTypes Type
        {
            get
            {
                return this.type;
            }
            set
            {
                this.type = value;
            }
        }
    }
}
