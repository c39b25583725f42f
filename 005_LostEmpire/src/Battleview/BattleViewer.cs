/*
 * Plays back a recorded battle frame by frame and tells subscribers what changed between the
 * previous frame and the new one. Setting Frame clamps the index into the recorded range, compares
 * the ship, shot and electronic lists of the old and new frames by ID, and raises the matching
 * delegate for each item that appeared or vanished. Moving forward reports dead ships, dead shots,
 * new shots and electronic changes; moving backward reports new and deleted shots and electronic
 * changes, but no ships. The Render methods hand out the current frame's lists for drawing.
 */
namespace LostEmpire.Battleview
{
    using System;
    using System.Collections.Generic;

    using Microsoft.DirectX;

    internal class BattleViewer
    {
        private BattleRecorder battleRecorder;

        /// <summary>
        /// Index into battleRecorder.Frames; it is 0 after construction and is kept in range by the
        /// Frame setter.
        /// </summary>
        private int frame;

        private ShipEvent shipDead;

        private ShotEvent shotDead;

        private ShotEvent shotSpawned;

        private ShotEvent shotDeleted;

        private ElectronicEvent electronicSpawned;

        private ElectronicEvent electronicDeleted;

        /// <summary>
        /// Makes the first Frame assignment, and the first one after Battle is replaced, also
        /// announce every electronic in frame 0.
        /// </summary>
        private bool firstTime = true;

        public BattleViewer(BattleRecorder battleRecorder)
        {
            this.battleRecorder = battleRecorder;
        }

        public delegate void ElectronicEvent(RecordedShot electronic);

        public delegate void ShipEvent(RecordedShip ship, Vector3 position);

        /// <summary>
        /// For ShotDead the bool is true when the shot did not miss; ShotSpawned and ShotDeleted
        /// always pass false.
        /// </summary>
        public delegate void ShotEvent(string effect, Vector3 position, int ID, bool explode, float damage);

        public BattleRecorder Battle
        {
            get { return this.battleRecorder; }
            set
            {
                // Rewinding the outgoing battle to frame 0 first raises its backward events, so
                // its shots and electronics are reported as changing to those of frame 0 before
                // the swap.
                this.Frame = 0;

                this.battleRecorder = value;

                // Old and new frame are both 0 now, so this raises no compare events and only
                // clamps the index into the new battle's range.
                this.Frame = 0;

                // Set after the two resets, so the new battle's frame-0 electronics are announced
                // on the next Frame assignment rather than by those resets.
                this.firstTime = true;
            }
        }

        public int Frame
        {
            get { return this.frame; }
            set
            {
                // Decides the direction: a larger new index runs the forward checks, a smaller one
                // runs the backward checks, and an equal one runs neither.
                int oldFrame = this.frame;

                ////    Set frame
                this.frame = value;

                ////    Corection frame
                if (this.frame < 0)
                {
                    // Example: with 50 recorded frames, setting 60 stores 49 and setting -3 stores
                    // 0.
                    this.frame = 0;
                }
                else if (this.frame >= this.battleRecorder.Frames.Count)
                {
                    this.frame = this.battleRecorder.Frames.Count - 1;
                }

                ////    Check is dead ship
                if (this.shipDead != null && oldFrame < this.frame)
                {
                    // Ships are only reported dead when moving forward. Skipped frames are not
                    // visited, so a ship present in the old frame and absent from the target frame
                    // is reported once, whatever happened in between.
                    List<RecordedShip> oldShips = this.battleRecorder.Frames[oldFrame].Ships;
                    List<RecordedShip> newShips = this.battleRecorder.Frames[this.frame].Ships;

                    foreach (RecordedShip oldShip in oldShips)
                    {
                        // exist starts true and is cleared when a matching ID is found, so it ends
                        // true only for items missing from the other frame; every loop below uses
                        // the same pattern.
                        bool exist = true;

                        foreach (RecordedShip newShip in newShips)
                        {
                            if (oldShip.ID == newShip.ID)
                            {
                                exist = false;
                                break;
                            }
                        }

                        if (exist)
                        {
                            // Reports the position stored for the ship in the old frame.
                            this.shipDead(oldShip, oldShip.Position);
                        }
                    }
                }

                // Read even when the frame did not change; the compare blocks then skip them.
                List<RecordedShot> shots = this.battleRecorder.Frames[oldFrame].Shots;
                List<RecordedShot> newShots = this.battleRecorder.Frames[this.frame].Shots;

                List<RecordedShot> electronics = this.battleRecorder.Frames[oldFrame].Electronics;
                List<RecordedShot> newElectronics = this.battleRecorder.Frames[this.frame].Electronics;

                if (oldFrame < this.frame)
                {
                    ////    Check is dead shot
                    foreach (RecordedShot oldShot in shots)
                    {
                        bool exist = true;

                        foreach (RecordedShot newShot in newShots)
                        {
                            if (oldShot.ID == newShot.ID)
                            {
                                exist = false;
                                break;
                            }
                        }

                        if (exist && this.shotDead != null)
                        {
                            // A shot that vanishes while moving forward is reported at its
                            // EndPosition, with the bool true when the shot did not miss.
                            this.shotDead(oldShot.Effect, oldShot.EndPosition, oldShot.ID, !oldShot.Miss, oldShot.Damage);
                        }
                    }

                    ////    Check is new shot
                    foreach (RecordedShot newShot in newShots)
                    {
                        bool exist = true;

                        foreach (RecordedShot oldShot in shots)
                        {
                            if (newShot.ID == oldShot.ID)
                            {
                                exist = false;
                                break;
                            }
                        }

                        if (exist && this.shotSpawned != null)
                        {
                            // New shots are reported at their starting Position.
                            this.shotSpawned(newShot.Effect, newShot.Position, newShot.ID, false, newShot.Damage);
                        }
                    }

                    ////    Check is dead electronic
                    foreach (RecordedShot electronic in electronics)
                    {
                        bool exist = true;

                        foreach (RecordedShot newElectronic in newElectronics)
                        {
                            if (electronic.ID == newElectronic.ID)
                            {
                                exist = false;
                                break;
                            }
                        }

                        if (exist && this.electronicDeleted != null)
                        {
                            // Passes the record from the old frame, since the new frame has none.
                            this.electronicDeleted(electronic);
                        }
                    }

                    ////    Check is new electronic
                    foreach (RecordedShot newElectronic in newElectronics)
                    {
                        bool exist = true;

                        foreach (RecordedShot electronic in electronics)
                        {
                            if (newElectronic.ID == electronic.ID)
                            {
                                exist = false;
                                break;
                            }
                        }

                        if (exist && this.electronicSpawned != null)
                        {
                            this.electronicSpawned(newElectronic);
                        }
                    }
                }
                else if (oldFrame > this.frame)
                {
                    ////    Check is new shot
                    foreach (RecordedShot newShot in newShots)
                    {
                        // When stepping back, a shot that exists only in the earlier target frame
                        // is announced through ShotSpawned.
                        bool exist = true;

                        foreach (RecordedShot oldShot in shots)
                        {
                            if (newShot.ID == oldShot.ID)
                            {
                                exist = false;
                                break;
                            }
                        }

                        if (exist && this.shotSpawned != null)
                        {
                            this.shotSpawned(newShot.Effect, newShot.Position, newShot.ID, false, newShot.Damage);
                        }
                    }

                    ////    Check is deleted shot
                    foreach (RecordedShot oldShot in shots)
                    {
                        bool exist = true;

                        foreach (RecordedShot newShot in newShots)
                        {
                            if (oldShot.ID == newShot.ID)
                            {
                                exist = false;
                                break;
                            }
                        }

                        if (exist && this.shotDeleted != null)
                        {
                            // Shots that exist only in the later frame are reported through
                            // ShotDeleted instead of ShotDead, always with false, so rewinding
                            // never raises a hit report.
                            this.shotDeleted(oldShot.Effect, oldShot.EndPosition, oldShot.ID, false, oldShot.Damage);
                        }
                    }

                    ////    Check is new electronic
                    foreach (RecordedShot newElectronic in newElectronics)
                    {
                        bool exist = true;

                        foreach (RecordedShot electronic in electronics)
                        {
                            if (newElectronic.ID == electronic.ID)
                            {
                                exist = false;
                                break;
                            }
                        }

                        if (exist && this.electronicSpawned != null)
                        {
                            // Moving backward uses the same electronic handlers as moving forward,
                            // but reports new electronics before removed ones.
                            this.electronicSpawned(newElectronic);
                        }
                    }

                    ////    Check is dead electronic
                    foreach (RecordedShot electronic in electronics)
                    {
                        bool exist = true;

                        foreach (RecordedShot newElectronic in newElectronics)
                        {
                            if (electronic.ID == newElectronic.ID)
                            {
                                exist = false;
                                break;
                            }
                        }

                        if (exist && this.electronicDeleted != null)
                        {
                            this.electronicDeleted(electronic);
                        }
                    }
                }

                // Runs after the compare blocks, so on a first assignment that moves forward,
                // electronics new in the target frame are reported and then all of frame 0's
                // electronics as well.
                if (this.firstTime)
                {
                    if (this.battleRecorder.Frames.Count > 0 && this.electronicSpawned != null)
                    {
                        // Always frame 0, whichever frame was just set.
                        foreach (RecordedShot electronic in this.battleRecorder.Frames[0].Electronics)
                        {
                            this.electronicSpawned(electronic);
                        }
                    }
                    
                    // Cleared even when no ElectronicSpawned handler was attached, so a handler
                    // added later does not receive the frame-0 electronics.
                    this.firstTime = false;
                }
            }
        }

        /// <summary>
        /// Explicit add and remove accessors chain handlers into the private delegate fields, which
        /// the Frame setter invokes directly after a null check.
        /// </summary>
        public event ShipEvent ShipDead
        {
            add
            {
                this.shipDead = (ShipEvent)Delegate.Combine(this.shipDead, value);
            }

            remove
            {
                this.shipDead = (ShipEvent)Delegate.Remove(this.shipDead, value);
            }
        }

        public event ShotEvent ShotDead
        {
            add
            {
                this.shotDead = (ShotEvent)Delegate.Combine(this.shotDead, value);
            }

            remove
            {
                this.shotDead = (ShotEvent)Delegate.Remove(this.shotDead, value);
            }
        }

        public event ShotEvent ShotSpawned
        {
            add
            {
                this.shotSpawned = (ShotEvent)Delegate.Combine(this.shotSpawned, value);
            }

            remove
            {
                this.shotSpawned = (ShotEvent)Delegate.Remove(this.shotSpawned, value);
            }
        }

        public event ShotEvent ShotDeleted
        {
            add
            {
                this.shotDeleted = (ShotEvent)Delegate.Combine(this.shotDeleted, value);
            }
            remove
            {
                this.shotDeleted = (ShotEvent)Delegate.Remove(this.shotDeleted, value);
            }
        }

        public event ElectronicEvent ElectronicSpawned
        {
            add
            {
                this.electronicSpawned = (ElectronicEvent)Delegate.Combine(this.electronicSpawned, value);
            }

            remove
            {
                this.electronicSpawned = (ElectronicEvent)Delegate.Remove(this.electronicSpawned, value);
            }
        }

        public event ElectronicEvent ElectronicDeleted
        {
            add
            {
                this.electronicDeleted = (ElectronicEvent)Delegate.Combine(this.electronicDeleted, value);
            }

            remove
            {
                this.electronicDeleted = (ElectronicEvent)Delegate.Remove(this.electronicDeleted, value);
            }
        }

        /// <summary>
        /// Each Render method reads the frame last stored by the Frame setter.
        /// </summary>
        public List<RecordedShip> RenderShips()
        {
            return this.battleRecorder.Frames[this.frame].Ships;
        }

        public List<RecordedShot> RenderShots()
        {
            return this.battleRecorder.Frames[this.frame].Shots;
        }

        public List<RecordedShot> RenderElectronics()
        {
            return this.battleRecorder.Frames[this.frame].Electronics;
        }
    }
}
