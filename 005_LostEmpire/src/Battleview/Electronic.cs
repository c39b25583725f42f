/*
 * Battle-side wrapper for one installed ship electronic. It derives the effect name and range from
 * the electronic's data, and raises the owner's MaxElectronicRange when this range is larger. It
 * creates one ElectronicTarget slot per MaxTargets. Each slot's TargetChanged is relayed through
 * this object's TargetChanged with the electronic added, so listeners subscribe once here instead
 * of on every slot.
 */
using System;
using System.Collections.Generic;

namespace LostEmpire.Battleview
{
    class Electronic
    {
        public delegate void ElectronicEvent(Electronic electronic, BattleShip oldTarget, BattleShip newTarget, ElectronicTarget target);
        public event ElectronicEvent TargetChanged;

        List<ElectronicTarget> targets;
        string effect;

        LostEmpire.GameLogic.ShipElectronic sciElectronic;

        int reloadTick;
        int notFireTick;
        float range;

        BattleShip owner;

        public List<ElectronicTarget> Targets
        {
            get { return targets; }
        }
        public string Effect
        {
            get { return effect; }
            set { effect = value; }
        }
        public LostEmpire.GameLogic.ShipElectronic SciElectronic
        {
            get { return sciElectronic; }
            set { sciElectronic = value; }
        }

        public int ReloadTick
        {
            get { return reloadTick; }
            set { reloadTick = value; }
        }
        public int NotFireTick
        {
            get { return notFireTick; }
            set { notFireTick = value; }
        }
        public float Range
        {
            get { return range; }
        }

        public Electronic(LostEmpire.GameLogic.ShipElectronic shipElectronic, BattleShip owner)
        {
            sciElectronic = shipElectronic;
            effect = shipElectronic.electronic.Data.Effect;
            // Range is the data range times 3; for example, a data range of 5 gives 15.
            range = shipElectronic.electronic.Data.Range * 3;
            if (range > owner.MaxElectronicRange)
            {
                owner.MaxElectronicRange = range;
            }
            targets = new List<ElectronicTarget>();
            // With MaxTargets zero or less, the list stays empty and the electronic never gets a
            // target.
            for (int i = 0; i < sciElectronic.electronic.Effect.MaxTargets; i++)
            {
                ElectronicTarget newTarget = new ElectronicTarget(this);
                newTarget.TargetChanged += new ElectronicTarget.TargetEvent(target_TargetChanged);
                targets.Add(newTarget);
            }
            this.owner = owner;
        }

        void target_TargetChanged(ElectronicTarget target, BattleShip oldTarget, BattleShip newTarget)
        {
            // Raised only when someone has subscribed; slot changes with no subscriber are
            // dropped.
            if (TargetChanged != null)
                TargetChanged(this, oldTarget, newTarget, target);
        }

        public BattleShip Owner
        {
            get { return owner; }
        }
    }
}
