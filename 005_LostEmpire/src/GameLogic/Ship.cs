/*
 * Holds one ship's hit points, hull design, owner, fleet and tactical role, and applies hull
 * wear-down and repair as fractions of the hull strength. A new ship starts at full hull strength.
 * A saved ship is rebuilt from ShipData by first setting the owner and then looking up the hull
 * design in that owner's designs. StoreShip writes the owner, the hull class and the design index,
 * which is exactly what that lookup needs when the game is loaded again.
 */
using System;
using System.Linq;

namespace LostEmpire.GameLogic
{
    class Ship
    {
        private int hitPoints;
        private HullDesign hulldesign;
        private int ownerID;
        private int ownerFleetID;
        /// <summary>
        /// A new ship gets the Wolf role, and its fleet ID stays 0 until someone sets it.
        /// </summary>
        private Role role = Role.Wolf;
         
        public Ship(HullDesign hulldesign, int ownerID)
        {
            this.hitPoints = hulldesign.HullStrength;
            this.hulldesign = hulldesign;
            this.ownerID = ownerID;
        }

        public int OwnerFleetID { get { return ownerFleetID; } set { ownerFleetID = value; } }
        public int HitPoints { get { return hitPoints; } set { hitPoints = value; } }
        public HullDesign HullDesign { get { return hulldesign; } set { hulldesign = value; } }
        /// <summary>
        /// Looks the player up through ownerID each time it is read, instead of keeping a reference
        /// to the player.
        /// </summary>
        public Player Owner { get { return modInitiate.players[ownerID]; } }
        public Role Role
        {
            get { return role; }
            set
            {
                role = value;
                // Raises the event on every assignment, even when the value does not change.
                GameEventsManager.Instance.RaiseEvent(GameEvents.ship_newRole, this);
            }
        }

        public int WearDown(int damageToDo)
        {
            // Absorbs at most 10% of hull strength and never a negative amount. For example, with
            // hull 200 and 35 incoming damage, 20 is absorbed and 15 is returned.
            int wearDown = Math.Max(Math.Min((int)(hulldesign.HullStrength * 0.1f), damageToDo), 0);
            // Once hit points reach half of hull strength, the hull absorbs nothing and all the
            // damage is passed back.
            if (hitPoints > hulldesign.HullStrength * 0.5f) //no damage if hp <= 50%
            {
                hitPoints -= wearDown;
                return (damageToDo - wearDown);
            }
            return damageToDo;
        }

        public bool Repair(bool atOwnSystem)
        {
            if (hitPoints == hulldesign.HullStrength)
            {
                return true;
            }
            float reparation = 0.05f;
            if (atOwnSystem)
            {
                reparation = 0.2f;
            }
            // A hull of 200 gains 10 points away from home and 40 at an owned system, and the
            // result is clamped to the maximum below. The return value says whether the ship is
            // now fully repaired.
            hitPoints += (int)(hulldesign.HullStrength * reparation);
            if (hitPoints > hulldesign.HullStrength)
            {
                hitPoints = hulldesign.HullStrength;
            }
            if (hitPoints == hulldesign.HullStrength)
            {
                return true;
            }
            return false;
        }

        public Ship(LostEmpire.LoadSave.DataElements.ShipData data)
        {
            ownerID = data.OwnerID;
            // ownerID must be set before this line because Owner resolves the player through it,
            // and the hull design comes from that player's table.
            hulldesign = Owner.HullDesigns[(HullClasses)data.HullClass, data.HulldesignID];
            this.Restore(data);
        }

        public void Restore(LostEmpire.LoadSave.DataElements.ShipData data)
        {
            hitPoints = data.HitPoints;
            // Writes the field directly, so restoring a ship does not raise the ship_newRole event
            // that the Role setter raises.
            role = (Role)data.Role;
            ownerFleetID = data.ownerFleetID;
        }

        public LostEmpire.LoadSave.DataElements.ShipData StoreShip()
        {
            LostEmpire.LoadSave.DataElements.ShipData data = new LostEmpire.LoadSave.DataElements.ShipData();
            data.HitPoints = hitPoints;
            data.OwnerID = ownerID;
            data.HullClass = (int)hulldesign.HullClass;
            data.HulldesignID = hulldesign.Index;
            data.Role = (int)role;
            data.ownerFleetID = ownerFleetID;
            return data;
        }
    }
}
