/*
 * Models a planet's defensive batteries in a battle. Each Update call advances a counter, and on
 * the sixth call the defense fires one salvo and marks itself finished. Every shot in the salvo
 * picks the enemy with the highest priority and rolls for a miss against that target's hull class.
 * The shot is not applied here: it is reported through the Fire event, whose handlers get the
 * damage, a start point on the planet's sphere and the impact point chosen by the target.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using LostEmpire.GameLogic;
using Microsoft.DirectX;

namespace LostEmpire.Battleview
{
    class PlanetDefense
    {
        public delegate void FireEvent(float damage, Vector3 position, BattleShip target, Vector3 hitPosition, bool miss);

        /// <summary>
        /// Shots each weapon fires in the single salvo, so the salvo holds shotsMax times this many
        /// shots.
        /// </summary>
        private int shotsPerWeapon = 3;
        private float shotDelay = 50;

        private PlanetarySystem system;

        private Vector3 position;
        private float radius;
        private float hitPoints;
        private float armyStrength;

        /// <summary>
        /// Counts Update calls. The salvo fires once this exceeds 5, which happens on the sixth
        /// call.
        /// </summary>
        private float shotProgress;
        /// <summary>
        /// Number of weapons, copied from the system's planetary defense when the object is
        /// constructed.
        /// </summary>
        private int shotsMax;
        private int shotCount;

        private FireEvent fire;

        private bool isFinished;

        public PlanetarySystem System
        {
            get { return system; }
            set { system = value; }
        }

        public Vector3 Position
        {
            get { return position; }
            set { position = value; }
        }

        public float Radius
        {
            get { return radius; }
            set { radius = value; }
        }

        public float Damage
        {
            // Read through the system on every access, so each shot uses the planetary defense's
            // current anti-ship damage.
            get { return this.system.PlanetaryDefense.AntiShipWeaponDamage; }
        }

        public float HitPoints
        {
            get { return this.hitPoints; }
            set { this.hitPoints = value; }
        }

        public float ArmyStrength
        {
            get { return this.armyStrength; }
            set { this.armyStrength = value; }
        }

        public event FireEvent Fire
        {
            // The Synchronized attribute makes add and remove lock on the instance, so concurrent
            // subscriptions do not lose handlers.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                fire += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                fire -= value;
            }
        }

        public PlanetDefense(PlanetarySystem system, Vector3 position, float radius, float hitPoints, float armyStrength)
        {
            this.system = system;
            this.position = position;
            this.radius = radius;
            // The weapon count is fixed here, so later changes to AntiShipWeapons do not change
            // the size of the salvo.
            this.shotsMax = system.PlanetaryDefense.AntiShipWeapons;
            this.hitPoints = hitPoints;
            this.armyStrength = armyStrength;
        }

        public void Update(List<BattleShip> enemies)
        {
            if (this.isFinished)
            {
                return;
            }

            this.shotProgress += 1;
            if (this.shotProgress > 5.0f)
            {
                // The defense is marked finished before firing, so the salvo happens only once
                // even if Update keeps being called.
                this.isFinished = true;
                // For example, 4 weapons give 4 × 3 = 12 shots, and each shot selects its target
                // again.
                for (int i = 0; i < this.shotsMax; i++)
                {
                    for (int j = 0; j < this.shotsPerWeapon; j++)
                    {
                        BattleShip targeted = FindEnemyTarget(enemies);
                        // If nothing is subscribed to Fire, the shots are skipped but the defense
                        // still counts as finished.
                        if (targeted != null && fire != null)
                        {
                            bool willMissTargetBattleShip = WeaponMissTarget(targeted);

                            Vector3 vs = targeted.Position - this.position;
                            vs.Normalize();

                            // Yaw and pitch are each random in [-π/10, π/10), so the shot can
                            // leave up to 18 degrees off the direct line to the target.
                            Matrix matrix = Matrix.RotationYawPitchRoll((float)(-Math.PI / 10 + BattleRandom.Random.NextDouble() * (Math.PI / 5))
                                                                        , (float)(-Math.PI / 10 + BattleRandom.Random.NextDouble() * (Math.PI / 5))
                                                                        , 0);
                            vs = Vector3.TransformNormal(vs, matrix);

                            // The start point lies on the sphere of the given radius around the
                            // planet, in the jittered direction. It is passed as the event's
                            // position argument.
                            Vector3 hitPosition = this.position + vs * this.radius;

                            // The target computes the impact point from the start point, the miss
                            // flag and a spread of 50.
                            this.fire(this.Damage, hitPosition, targeted, targeted.GetRandomCoord(targeted, hitPosition, willMissTargetBattleShip, 50.0f), willMissTargetBattleShip);

                        }
                    }

                }
            }
        }

        public bool IsFinished
        {
            get { return this.isFinished; }
        }

        /// <summary>
        /// Returns true for a miss. The hit chance comes only from the large-weapon slot's to-hit
        /// table entry for the target's hull class.
        /// </summary>
        private Boolean WeaponMissTarget(BattleShip target)
        {
            float chanceToHit = 1;
            chanceToHit *= HullClassInfo.SlotToHit[HullPlaceType.LargeWeapon, target.HullClass];
            // For example, with a hit chance of 0.7, a roll of 0.8 is a miss and a roll of 0.6 is
            // a hit.
            return (!((float)BattleRandom.Random.NextDouble() <= chanceToHit));
        }

        /// <summary>
        /// Rescores every enemy and returns the first one after sorting, or null if the list is
        /// empty.
        /// </summary>
        private BattleShip FindEnemyTarget(List<BattleShip> enemies)
        {
            if (enemies.Count > 0)
            {
                foreach (BattleShip item in enemies)
                {
                    // Dead ships keep priority 0, so they sort behind living ships, whose priority
                    // is size plus hit points (size 3 and 100 HP give 103).
                    item.Priority = 0;
                    if (item.Alive)
                    {
                        //the bigger the meaner
                        item.Priority += item.Size;
                        item.Priority += item.HitPoints;
                    }
                }
                // The caller's list is sorted in place, so the order of the enemies it passed in
                // changes.
                enemies.Sort(SortTargets);
                return enemies[0];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Compares in descending order of priority, so the highest-priority ship ends up at index
        /// 0.
        /// </summary>
        private int SortTargets(BattleShip target1, BattleShip target2)
        {
            if (target1.Priority > target2.Priority)
            {
                return -1;
            }
            else
            {
                return 1;
            }
        }
    }
}
