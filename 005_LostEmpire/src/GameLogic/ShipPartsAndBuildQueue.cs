using System;
using System.Collections.Generic;
using LostEmpire.GameLogic.Science;
using LostEmpire.GameLogic.News;
using Microsoft.DirectX;
using LostEmpire.LoadSave.DataElements;

namespace LostEmpire.GameLogic
{
    /// <summary>
    /// Holds the amount and scientific object of a weapon attached to a ship
    /// </summary>
    class ShipWeapon
    {
        /// <summary>
        /// The weapon
        /// </summary>
        public readonly Scienc<SciWeapon, EffectivenessWeapon> weapon;
        /// <summary>
        /// The amount
        /// </summary>
        public readonly int amount;

        /// <summary>
        /// Initializes a new instance of the <see cref="ShipWeapon"/> class.
        /// </summary>
        /// <param name="weapon">The weapon.</param>
        /// <param name="amount">The amount.</param>
        public ShipWeapon(Scienc<SciWeapon, EffectivenessWeapon> weapon, int amount)
        {
            this.weapon = weapon;
            this.amount = amount;
        }
    }
    /// <summary>
    /// Holds the amount and scientific object of a shield (and type of shield) attached to a ship
    /// </summary>
    class ShipShield
    {
        /// <summary>
        /// The shields
        /// </summary>
        public readonly Scienc<SciShield, EffectivenessShield> shield;
        /// <summary>
        /// The amount
        /// </summary>
        public readonly int amount;
        /// <summary>
        /// The type of shield
        /// </summary>
        public readonly Sci_Shields shieldType;

        /// <summary>
        /// Initializes a new instance of the <see cref="ShipShield"/> class.
        /// </summary>
        /// <param name="shield">The shield.</param>
        /// <param name="amount">The amount.</param>
        /// <param name="shieldType">Type of the shield.</param>
        public ShipShield(Scienc<SciShield, EffectivenessShield> shield, int amount, Sci_Shields shieldType)
        {
            this.shield = shield;
            this.amount = amount;
            this.shieldType = shieldType;
        }
    }
    /// <summary>
    /// Holds the amount and scientific object of a planetaryweapon attached to a ship
    /// </summary>
    class ShipPlanetaryWeapon
    {
        /// <summary>
        /// The planetary weapon
        /// </summary>
        public readonly Scienc<SciPlanetaryWeapons, EffectivenessPlanetaryWeapon> PlanetaryWeapon;
        /// <summary>
        /// The amount
        /// </summary>
        public readonly int amount;

        /// <summary>
        /// Initializes a new instance of the <see cref="ShipPlanetaryWeapon"/> class.
        /// </summary>
        /// <param name="PlanetaryWeapon">The planetary weapon.</param>
        /// <param name="amount">The amount.</param>
        public ShipPlanetaryWeapon(Scienc<SciPlanetaryWeapons, EffectivenessPlanetaryWeapon> PlanetaryWeapon, int amount)
        {
            this.PlanetaryWeapon = PlanetaryWeapon;
            this.amount = amount;
        }
    }
    /// <summary>
    /// Holds the amount and scientific object of a electronic attached to a ship
    /// </summary>
    class ShipElectronic
    {
        /// <summary>
        /// The electronic
        /// </summary>
        public readonly Scienc<SciElectronicWarface, EffectivenessElectronicWarfare> electronic;
        /// <summary>
        /// The amount
        /// </summary>
        public readonly int amount;

        /// <summary>
        /// Initializes a new instance of the <see cref="ShipElectronic"/> class.
        /// </summary>
        /// <param name="electronic">The electronic.</param>
        /// <param name="amount">The amount.</param>
        public ShipElectronic(Scienc<SciElectronicWarface, EffectivenessElectronicWarfare> electronic, int amount)
        {
            this.electronic = electronic;
            this.amount = amount;
        }
    }
    /// <summary>
    /// Holds a queue of ships which has been ordered to be build.
    /// </summary>
    class BuildQueue : IEnumerable<BuildQueueItem>, IEnumerator<BuildQueueItem>
    {
        /// <summary>
        /// The queued items in the build queue
        /// </summary>
        private LinkedList<BuildQueueItem> queuedItems;
        /// <summary>
        /// A pointer to the item currently being build
        /// </summary>
        private BuildQueueItem currentlyBuilding;
        /// <summary>
        /// The owner ID
        /// </summary>
        private int ownerID;
        /// <summary>
        /// PlanetarySystem index of planetarySystem the build queue is at
        /// </summary>
        private int systemIndex;

        /// <summary>
        /// Initializes a new instance of the <see cref="BuildQueue"/> class.
        /// </summary>
        public BuildQueue(int ownerID, int systemIndex)
        {
            this.ownerID = ownerID;
            this.systemIndex = systemIndex;

            queuedItems = new LinkedList<BuildQueueItem>();
        }
        /// <summary>
        /// Firsts this instance.
        /// </summary>
        /// <value>The first.</value>
        public BuildQueueItem First
        {
            get
            {
                // A LinkedList's First node is null when the list is empty, so an empty queue
                // yields null here.
                if (this.queuedItems.First != null)
                {
                    return this.queuedItems.First.Value;
                }
                return null;
            }
        }
        /// <summary>
        /// Gets the length.
        /// </summary>
        /// <value>The length.</value>
        public float Length
        {
            get
            {
                // The count of queued items, which includes the item currently being built, since
                // it stays in queuedItems until finished.
                return this.queuedItems.Count;
            }
        }
        /// <summary>
        /// Handles the build queue for one turn
        /// </summary>
        /// <param name="mineralsAvailable">The minerals available for construction</param>
        /// <param name="constructionPoints">The construction points.</param>
        /// <returns>A new minerals amount which represents the stock before construction started again</returns>
        public int TurnUpdate(int mineralsAvailable, int constructionPoints)
        {
            // Loops so that construction points left over after finishing one ship flow into the
            // next item in the same turn. Each pass either spends points, finishes a ship, starts
            // a new item or returns, so the loop ends once points, minerals or queued items run
            // out.
            while (true)
            {
                if (currentlyBuilding != null)
                {
                    // Points still missing on the current item. Example: BuildTime 10 with 7 done
                    // leaves 3 to go.
                    int consPointsNeeded = currentlyBuilding.ConstructionPointsNeeded - currentlyBuilding.ConstructionDone;
                    // When the remaining need is at least the points available, all points go into
                    // this item and the turn ends. An exact match therefore also returns here, and
                    // the ship finishes on the next pass or turn.
                    if (consPointsNeeded >= constructionPoints)
                    {
                        currentlyBuilding.ConstructionDone += constructionPoints;
                        return mineralsAvailable;
                    }
                    else
                    {
                        // Designs with a speed above 0.01 are sent to the owner's in-transit list
                        // and move towards their fleet on their own, rather than appearing at
                        // once.
                        if (currentlyBuilding.HullDesign.Speed > 0.01f)
                        {
                            currentlyBuilding.ConstructionDone = currentlyBuilding.ConstructionPointsNeeded;

                            // Only the missing points are spent; the rest carries into the next
                            // loop pass. Example: 3 missing of 5 available leaves 2.
                            constructionPoints -= consPointsNeeded;
                            Owner.itemsInTransit.Add(currentlyBuilding);
                        }
                        else //if it is not a transport ship
                        {
                            constructionPoints -= consPointsNeeded;
                            // The finished ship joins its destination fleet only when that fleet
                            // is at this system; otherwise it is placed in a new fleet positioned
                            // at the system.
                            if (AtSystem == currentlyBuilding.DestinationFleet.AtPlanetarySystem)
                            {
                                currentlyBuilding.DestinationFleet.AddShip(new Ship(currentlyBuilding.HullDesign, ownerID));
                            }
                            else
                            {
                                Fleet fleet = Fleet.CreateFleet(ownerID);
                                fleet.Position = AtSystem.GetNewFleetPosition();
                                fleet.AddShip(new Ship(currentlyBuilding.HullDesign, ownerID));
                            }
                        }

                        modNews.AddNews(ownerID, NewsType.ConstructionComplete, AtSystem.X, AtSystem.Y,
                            new NewsVariable(NewsData.SystemName, AtSystem.Name),
                            new NewsVariable(NewsData.HullDesign, currentlyBuilding.HullDesign.Name));
                        // The item is dropped from the queue and the current slot is cleared, so
                        // the next pass may start the following item.
                        queuedItems.Remove(currentlyBuilding);
                        currentlyBuilding = null;
                    }
                }
                else
                {
                    // Only the head of the queue is ever started, so a head item that cannot be
                    // paid for blocks every item behind it.
                    if (queuedItems.Count > 0)
                    {
                        HullDesign design = queuedItems.First.Value.HullDesign;
                        if (mineralsAvailable >= queuedItems.First.Value.HullDesign.BuildCost)
                        {
                            // Colony ships also cost population, and that population must be
                            // strictly less than the system's total, so building one never empties
                            // the system. If it does not fit, the turn ends before any minerals
                            // are spent.
                            if (design.HullClass == HullClasses.Colonyship)
                            {
                                if (design.PopulationCost < AtSystem.TotalPopulation)
                                {
                                    AtSystem.ReducePopulation(design.PopulationCost);
                                }
                                else
                                {
                                    return mineralsAvailable;
                                }
                            }
                            // Minerals are charged in full when building starts, not spread over
                            // the build time. That is why cancelling the current item refunds the
                            // whole BuildCost.
                            mineralsAvailable -= queuedItems.First.Value.HullDesign.BuildCost;
                            currentlyBuilding = queuedItems.First.Value;
                        }
                        else
                        {
                            return mineralsAvailable;
                        }


                    }
                    else
                    {
                        return mineralsAvailable;
                    }
                }
            }
        }

        /// <summary>
        /// Determines whether the build queue contains a specified hull
        /// </summary>
        /// <param name="hulldesign">The hulldesign.</param>
        /// <returns>
        /// 	<c>true</c> if [contain ship] [the specified hulldesign]; otherwise, <c>false</c>.
        /// </returns>
        public bool ContainShip(HullDesign hulldesign)
        {
            foreach (var item in this.queuedItems)
            {
                // Compares only the hull class, so any queued design of the same class counts as a
                // match.
                if (item.HullDesign.HullClass == hulldesign.HullClass)
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Orders a ship of the given type.
        /// </summary>
        /// <param name="hullDesign">The hull design.</param>
        /// <param name="destinationFleet">The destination fleet (ship will split off joining the destination fleet when finished)</param>
        public void OrderShip(HullDesign hullDesign, Fleet destinationFleet)
        {
            queuedItems.AddLast(new BuildQueueItem(hullDesign, destinationFleet, AtSystem.Position));
            GameEventsManager.Instance.RaiseEvent(GameEvents.buildQueue_NewOrder, this);
        }
        /// <summary>
        /// Cancels the order of a specific ship if possible otherwise nothing happens
        /// </summary>
        /// <param name="item">The item to cancel.</param>
        public void CancelOrder(BuildQueueItem item)
        {
            // Removing a ship that is not in the list does nothing, so a stale item can be passed
            // here safely.
            this.queuedItems.Remove(item); // Remove failed will return false and not throw expection

            // Only the item currently being built has had its minerals paid, so only that item
            // gets a refund.
            if (item == currentlyBuilding)
            {
                Owner.MineralStock += this.currentlyBuilding.HullDesign.BuildCost;
                currentlyBuilding = null;
            }

            GameEventsManager.Instance.RaiseEvent(GameEvents.buildQueue_CancelOrder, this);
        }
        /// <summary>
        /// Cancels all orders of the given hull class
        /// </summary>
        /// <param name="hullClass">The hull class.</param>
        public void CancelOrders(HullClasses hullClass)
        {
            // Matches are gathered first and removed afterwards, because removing items while a
            // foreach is running over the same LinkedList would throw.
            LinkedList<BuildQueueItem> itemsToRemove = new LinkedList<BuildQueueItem>();
            foreach (var item in this.queuedItems)
            {
                // Matches items of the hullClass passed in.
                if (item.HullDesign.HullClass == hullClass)
                {
                    itemsToRemove.AddLast(item);
                }
            }
            foreach (var item in itemsToRemove)
            {
                if (item == currentlyBuilding)
                {
                    Owner.MineralStock += item.HullDesign.BuildCost;
                    currentlyBuilding = null;
                }
                queuedItems.Remove(item);
            }
            GameEventsManager.Instance.RaiseEvent(GameEvents.buildQueue_CancelOrdersForHullClass, this);
        }
        /// <summary>
        /// Cancels all order for a specific fleet
        /// </summary>
        /// <param name="fleet">The fleet.</param>
        public void CancelOrdersForFleet(Fleet fleet)
        {
            LinkedList<BuildQueueItem> itemsToRemove = new LinkedList<BuildQueueItem>();
            foreach (BuildQueueItem item in this.queuedItems)
            {
                if (item.DestinationFleet == fleet)
                {
                    itemsToRemove.AddFirst(item);
                }
            }
            LinkedList<BuildQueueItem> itemsInTransitToFleet = new LinkedList<BuildQueueItem>();
            foreach (BuildQueueItem item in Owner.itemsInTransit)
            {
                if (item.DestinationFleet == fleet)
                {
                    itemsInTransitToFleet.AddFirst(item);
                    // Ships in transit stay in the transit list and keep their build cost spent.
                }
            }

            // Affected items are not removed. They are pointed at a single new fleet placed at
            // this system, and this new fleet is only created when something is affected.
            if (itemsToRemove.Count > 0 || itemsInTransitToFleet.Count > 0)
            {
                Fleet newFleet = Fleet.CreateFleet(ownerID);
                newFleet.Position = AtSystem.GetNewFleetPosition();

                foreach (BuildQueueItem item in itemsInTransitToFleet)
                {
                    item.DestinationFleet = newFleet;
                }
                foreach (BuildQueueItem item in itemsToRemove)
                {
                    item.DestinationFleet = newFleet;
                }
            }
            GameEventsManager.Instance.RaiseEvent(GameEvents.buildQueue_CancelOrdersForFleet, this);
        }

        /// <summary>
        /// Gets the owner.
        /// </summary>
        /// <value>The owner.</value>
        public Player Owner
        {
            get
            {
                // The owner and the system are looked up by index on every access, so the queue
                // holds no direct references to them. This keeps the stored data down to the two
                // indices.
                return modInitiate.players[this.ownerID];
            }
        }
        /// <summary>
        /// Gets the at system.
        /// </summary>
        /// <value>At system.</value>
        public PlanetarySystem AtSystem
        {
            get
            {
                return modInitiate.Stars[this.systemIndex];
            }
        }

        #region Load and Save
        /// <summary>
        /// Initializes a new instance of the <see cref="BuildQueue"/> class.
        /// </summary>
        /// <param name="data">The data.</param>
        public BuildQueue(BuildQueueData data)
        {
            this.ownerID = data.OwnerID;
            this.systemIndex = data.SystemIndex;

            this.queuedItems = new LinkedList<BuildQueueItem>();
            foreach (BuildQueueItemData item in data.QueuedItems)
            {
                queuedItems.AddLast(new BuildQueueItem(item));
            }

            // The currently built item is saved only as a flag; it must be the head of the queue,
            // because TurnUpdate always starts the head item.
            if (data.CurrentlyBuilding)
            {
                this.currentlyBuilding = queuedItems.First.Value;
            }
            else
            {
                this.currentlyBuilding = null;
            }
        }
        /// <summary>
        /// Restores the specified data.
        /// </summary>
        /// <param name="data">The data.</param>
        public void Restore(BuildQueueData data)
        {
            this.ownerID = data.OwnerID;
            this.systemIndex = data.SystemIndex;

            this.queuedItems = new LinkedList<BuildQueueItem>();
            foreach (BuildQueueItemData item in data.QueuedItems)
            {
                queuedItems.AddLast(new BuildQueueItem(item));
            }

            if (data.CurrentlyBuilding)
            {
                this.currentlyBuilding = queuedItems.First.Value;
            }
            else
            {
                this.currentlyBuilding = null;
            }
        }
        /// <summary>
        /// Stores this instance.
        /// </summary>
        /// <returns></returns>
        public BuildQueueData Store()
        {
            BuildQueueData data = new BuildQueueData();
            data.CurrentlyBuilding = currentlyBuilding != null;
            data.OwnerID = this.ownerID;
            data.SystemIndex = this.systemIndex;
            data.QueuedItems = new List<BuildQueueItemData>();
            foreach (var item in this.queuedItems)
            {
                data.QueuedItems.Add(item.Store());
            }
            return data;
        }
        #endregion

        #region Implementation of IEnumerable<BuildQueueItem>
        /// <summary>
        /// Returns an enumerator that iterates through a collection.
        /// </summary>
        /// <returns>
        /// An <see cref="T:System.Collections.IEnumerator"/> object that can be used to iterate through the collection.
        /// </returns>
        public IEnumerator<BuildQueueItem> GetEnumerator()
        {
            // The queue is its own enumerator and keeps a single cursor, so two loops running over
            // the same queue at the same time would interfere with each other.
            current = null;
            return this;
        }
        #endregion
        #region Implementation of IEnumerable
        /// <summary>
        /// Returns an enumerator that iterates through a collection.
        /// </summary>
        /// <returns>
        /// An <see cref="T:System.Collections.IEnumerator"/> object that can be used to iterate through the collection.
        /// </returns>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return this;
        }
        #endregion

        #region Implementation of IEnumerator<BuildQueueItem>
        LinkedListNode<BuildQueueItem> current;
        /// <summary>
        /// Gets the element in the collection at the current position of the enumerator.
        /// </summary>
        /// <value></value>
        /// <returns>
        /// The element in the collection at the current position of the enumerator.
        /// </returns>
        public BuildQueueItem Current
        {
            get
            {
                if (current != null)
                {
                    return current.Value;
                }
                return null;
            }
        }
        /// <summary>
        /// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
        /// </summary>
        public void Dispose()
        {
            return;
        }
        #endregion
        #region Implementation of IEnumerator
        /// <summary>
        /// Gets the current element in the collection.
        /// </summary>
        /// <value></value>
        /// <returns>
        /// The current element in the collection.
        /// </returns>
        object System.Collections.IEnumerator.Current
        {
            // Unlike the generic Current, this throws when the cursor is before the start or past
            // the end, because current is null there.
            get { return current.Value; }
        }

        /// <summary>
        /// Advances the enumerator to the next element of the collection.
        /// </summary>
        /// <returns>
        /// true if the enumerator was successfully advanced to the next element; false if the enumerator has passed the end of the collection.
        /// </returns>
        /// <exception cref="T:System.InvalidOperationException">The collection was modified after the enumerator was created. </exception>
        public bool MoveNext()
        {
            // A null cursor means "before the first element", so the first call to MoveNext moves
            // onto the head node.
            if (current == null)
            {
                current = this.queuedItems.First;
            }
            else
            {
                current = current.Next;
            }
            if (current == null)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Sets the enumerator to its initial position, which is before the first element in the collection.
        /// </summary>
        /// <exception cref="T:System.InvalidOperationException">The collection was modified after the enumerator was created. </exception>
        /// <filterpriority>2</filterpriority>
        public void Reset()
        {
            current = null;
        }
        #endregion

    
    }
    /// <summary>
    /// Holds info about one ship in the BuildQueue
    /// </summary>
    class BuildQueueItem
    {
        /// <summary>
        /// The hull description for the ship
        /// </summary>
        private HullDesign hullDesign;
        /// <summary>
        /// The fleet the ship shall split off and join, when its done
        /// </summary>
        private int destinationFleet;
        /// <summary>
        /// Construction done so far
        /// </summary>
        private int constructionDone; 
        /// <summary>
        /// Only used for transport ships
        /// </summary>
        private Vector3 position;

        /// <summary>
        /// Initializes a new instance of the <see cref="BuildQueueItem"/> class.
        /// </summary>
        /// <param name="hullDesign">The hull design.</param>
        /// <param name="destinationFleet">The destination fleet.</param>
        public BuildQueueItem(HullDesign hullDesign, Fleet destinationFleet, Vector3 buildPosition)
        {
            this.hullDesign = hullDesign;
            // Only the fleet's index is stored, so the getter returns null once that fleet no
            // longer exists in modInitiate.Fleets.
            this.destinationFleet = destinationFleet.Index;
            this.constructionDone = 0;
            this.position = buildPosition;
        }

        /// <summary>
        /// Gets the hull design.
        /// </summary>
        /// <value>The hull design.</value>
        public HullDesign HullDesign
        {
            get
            {
                return this.hullDesign;
            }
        }
        /// <summary>
        /// Gets or sets the destination fleet.
        /// </summary>
        /// <value>The destination fleet.</value>
        public Fleet DestinationFleet
        {
            get
            {
                Fleet tmpFleet = null;
                modInitiate.Fleets.TryGetValue(destinationFleet, out tmpFleet);
                return tmpFleet;
            }
            set
            {
                this.destinationFleet = value.Index;
            }
        }
        /// <summary>
        /// How much construction points are construction needed in total
        /// </summary>
        /// <value>The construction points needed.</value>
        public int ConstructionPointsNeeded
        {
            get
            {
                return hullDesign.BuildTime;
            }
        }
        /// <summary>
        /// The construction done so far.
        /// </summary>
        /// <value>The construction done.</value>
        public int ConstructionDone
        {
            get
            {
                return this.constructionDone;
            }
            set
            {
                this.constructionDone = value;
            }
        }
        /// <summary>
        /// Only used for Transport ships
        /// </summary>
        public void TurnUpdate()
        {
            // Moves the ship by Speed units each turn straight towards the destination fleet. If
            // the ship is already exactly at the fleet, the direction is a zero vector, and
            // normalising it gives an undefined direction.
            this.position = this.position + Vector3.Normalize(DestinationFleet.Position - position) * hullDesign.Speed;
        }
        /// <summary>
        /// Gets the ETA.
        /// </summary>
        /// <value>The ETA.</value>
        public int ETA
        {
            get
            {
                // The distance is truncated to whole units. Within 1.2 turns of travel the ship
                // counts as arrived. Example: speed 10 and distance 11 give 0; distance 35 gives
                // 3.
                float ETA = (int)Vector3.Length(DestinationFleet.Position - position);
                if (ETA < (hullDesign.Speed * 1.2))
                    return 0;
                else
                    return (int)(ETA / hullDesign.Speed);
            }
        }

        #region Load and Save
        /// <summary>
        /// Initializes a new instance of the <see cref="BuildQueueItem"/> class.
        /// </summary>
        /// <param name="data">The data.</param>
        public BuildQueueItem(BuildQueueItemData data)
        {
            Restore(data);
            // The hull design is resolved after Restore, from the owner's design table, using the
            // class and index saved by Store.
            this.hullDesign = modInitiate.players[data.OwnerID].HullDesigns[(HullClasses)data.HullClass][data.HullDesignIndex];
        }
        /// <summary>
        /// Restores the specified data.
        /// </summary>
        /// <param name="data">The data.</param>
        private void Restore(BuildQueueItemData data)
        {
            this.constructionDone = data.ConstructionDone;
            this.destinationFleet = data.DestinationFleet;
            this.position = data.position;
        }
        /// <summary>
        /// Stores this instance.
        /// </summary>
        /// <returns></returns>
        public BuildQueueItemData Store()
        {
            BuildQueueItemData data = new BuildQueueItemData();
            data.ConstructionDone = this.constructionDone;
            data.DestinationFleet = this.destinationFleet;
            data.position = this.position;
            data.HullDesignIndex = this.hullDesign.Index;
            data.HullClass = (int)hullDesign.HullClass;
            data.OwnerID = hullDesign.OwnerID;
            return data;
        }
        #endregion

    }
}
