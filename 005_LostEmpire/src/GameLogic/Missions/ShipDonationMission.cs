/*
 * Runs a mission that asks the player to hand over a number of ships whose hull designs carry the
 * required equipment, at the owner's capital system. InitializeMission rolls the ship count and
 * picks one equipment requirement per science area, then builds the objective texts. Update
 * rescans the owner's fleets each turn, sets objective 0 (enough matching ships anywhere) and
 * objective 1 (enough at the donation system), and caches the matching ships found there.
 * CanPerformDonation and PerformDonation both rely on that cache from the latest Update.
 * CreateData and InitData flatten the requirement dictionaries into arrays indexed by Sci_Areas
 * value for saving and rebuild them on load.
 */
using LostEmpire.GameLogic.Science;
using System;
using System.Collections.Generic;
using System.Linq;

using LostEmpire.GameLogic.Missions.Templates;
using PolluxNet;

using LostEmpire.LoadSave.DataElements;
using ExcelLoader;

namespace LostEmpire.GameLogic.Missions
{
    class ShipDonationMission : DonationMission
    {
        /// <summary>
        /// The system where ships must be gathered; stored by its Index when saved, with -1 meaning
        /// none.
        /// </summary>
        private PlanetarySystem donationSystem;

        /// <summary>
        /// Set true only by PerformDonation; Completed returns this flag, and CanPerformDonation
        /// refuses a second donation once it is set.
        /// </summary>
        private bool hasDonated;
        /// <summary>
        /// Required number of ships: the template's count plus a random extra of 0 to RandomAdd
        /// inclusive.
        /// </summary>
        private uint shipCount;
        private HullClasses shipClass;

        /// <summary>
        /// These three maps share keys per science area: the equipment's position in the list from
        /// GetShipEquipmentSciences for that area, the equipment itself, and the required amount.
        /// After loading, an area can hold an index and amount but no equipment if no owned science
        /// has the saved ID.
        /// </summary>
        private Dictionary<Sci_Areas, Int32>  equipmentRequirementsEnumIndex;
        private Dictionary<Sci_Areas, SciEquipment> equipmentRequirementsScience;
        private Dictionary<Sci_Areas, uint> equipmentRequirementsAmount;

        /// <summary>
        /// Refreshed by every Update and left null after loading until the next Update;
        /// fleetsForValidShips maps each ship in it to the fleet holding it, so PerformDonation can
        /// remove it from the right fleet.
        /// </summary>
        private List<Ship> validShipsAtSystemThisTurn;
        private Dictionary<Ship, Fleet> fleetsForValidShips;

        public ShipDonationMission(Player owner, QuestGiver questGiver, ShipDonationMissionTemplate template) : 
            base (owner, questGiver, template)
        {
        }

        /// <summary>
        /// Each array has one slot per Sci_Areas value, addressed by (int)area, so this relies on
        /// the enum values running from zero without gaps; a slot holds -1 when the area has no
        /// requirement.
        /// </summary>
        public override MissionData CreateData()
        {
            ShipDonationMissionData returnValue = new ShipDonationMissionData();

            CreateGeneralData(returnValue);

            returnValue.hasDonated = this.hasDonated;

            returnValue.shipCount = this.shipCount;
            returnValue.shipClass = this.shipClass;

            if (donationSystem != null)
            {
                returnValue.donationSystemIndex = this.donationSystem.Index;
            }
            else
            {
                returnValue.donationSystemIndex = -1;
            }

            // If any map is null, empty arrays are written, and InitData then leaves all three
            // maps untouched.
            if (equipmentRequirementsEnumIndex != null  && equipmentRequirementsAmount != null && equipmentRequirementsScience != null)
            {
                returnValue.equipmentRequirementsEnumIndex = new int[Enum.GetValues(typeof(Sci_Areas)).Length];
                returnValue.equipmentRequirementsAmount = new int[Enum.GetValues(typeof(Sci_Areas)).Length];
                returnValue.equipmentRequirementsScienceIndices = new int[Enum.GetValues(typeof(Sci_Areas)).Length];

                foreach (Sci_Areas area in Enum.GetValues(typeof(Sci_Areas)))
                {
                    if (equipmentRequirementsEnumIndex.ContainsKey(area))
                    {
                        returnValue.equipmentRequirementsEnumIndex[(int)area] = equipmentRequirementsEnumIndex[area];
                        returnValue.equipmentRequirementsAmount[(int)area] = (int)equipmentRequirementsAmount[area];
                        returnValue.equipmentRequirementsScienceIndices[(int)area] = equipmentRequirementsScience[area].ID;
                    }
                    else
                    {
                        returnValue.equipmentRequirementsEnumIndex[(int)area] = -1;
                        returnValue.equipmentRequirementsAmount[(int)area] = -1;
                        returnValue.equipmentRequirementsScienceIndices[(int)area] = -1;
                    }
                }
            }
            else
            {
                returnValue.equipmentRequirementsEnumIndex = new int[0];
                returnValue.equipmentRequirementsAmount = new int[0];
                returnValue.equipmentRequirementsScienceIndices = new int[0];
            }

            return returnValue;
        }

        public override void InitData(MissionData data)
        {
            base.InitData(data);

            // Throws InvalidCastException if the saved data belongs to another mission type.
            ShipDonationMissionData dataReal = (ShipDonationMissionData)data;

            this.hasDonated = dataReal.hasDonated;

            this.shipCount = dataReal.shipCount;
            this.shipClass = dataReal.shipClass;

            if (dataReal.donationSystemIndex != -1)
            {
                // The saved index is the Index of a system in modInitiate.Stars, as written by
                // CreateData.
                this.donationSystem = modInitiate.Stars[dataReal.donationSystemIndex];
            }
            else
            {
                this.donationSystem = null;
            }

            if (dataReal.equipmentRequirementsAmount.Length > 0 &&
                dataReal.equipmentRequirementsEnumIndex.Length > 0 &&
                dataReal.equipmentRequirementsScienceIndices.Length > 0)
            {
                this.equipmentRequirementsEnumIndex = new Dictionary<Sci_Areas, Int32>();
                this.equipmentRequirementsAmount = new Dictionary<Sci_Areas, uint>();
                this.equipmentRequirementsScience = new Dictionary<Sci_Areas, SciEquipment>();

                foreach (Sci_Areas area in Enum.GetValues(typeof(Sci_Areas)))
                {
                    // An amount of -1 marks an area without a requirement; real amounts were saved
                    // as uint cast to int.
                    if (dataReal.equipmentRequirementsAmount[(int)area] != -1)
                    {
                        this.equipmentRequirementsEnumIndex[area] = dataReal.equipmentRequirementsEnumIndex[(int)area];
                        this.equipmentRequirementsAmount[area] = (uint)dataReal.equipmentRequirementsAmount[(int)area];

                        // Linear search of the owner's sciences by saved ID; the cast throws if
                        // the matching science is not equipment, and no entry is made if nothing
                        // matches.
                        foreach (IScience science in owner.AllSciences.Values)
                        {
                            if (science.Data.ID == dataReal.equipmentRequirementsScienceIndices[(int)area])
                            {
                                this.equipmentRequirementsScience[area] = (SciEquipment)science.Data;
                                break;
                            }
                        }
                    }
                }
            }
        }

        public override bool InitializeMission()
        {
            ShipDonationMissionTemplate shipTemplate = (ShipDonationMissionTemplate)this.template;

            hasDonated = false;

            shipClass = shipTemplate.ShipClass;
            // Random.Next has an exclusive upper bound, hence the + 1; for example ShipCount 3 and
            // RandomAdd 2 give Next(0, 3), so 3, 4 or 5 ships.
            shipCount = shipTemplate.ShipCount + (uint)modInitiate.Random.Next(0, ((int)shipTemplate.RandomAdd) + 1);

            equipmentRequirementsEnumIndex = new Dictionary<Sci_Areas, Int32>();
            equipmentRequirementsAmount = new Dictionary<Sci_Areas, uint>();
            equipmentRequirementsScience = new Dictionary<Sci_Areas, SciEquipment>();

            foreach (Sci_Areas area in shipTemplate.EquipmentReqs.Keys)
            {
                // Areas with a zero amount get no entries at all.
                if(shipTemplate.EquipmentReqs[area] > 0)
                {
                    equipmentRequirementsAmount[area] = shipTemplate.EquipmentReqs[area];

                    SciEquipment selectedEquipment;
                    Int32 selectedEquipmentIndex;
                    FindValidEquipmentReqForShipClass(area, shipTemplate.EquipmentReqs[area], shipTemplate.ShipClass, out selectedEquipment, out selectedEquipmentIndex);
                    if (selectedEquipment != null)
                    {
                        equipmentRequirementsScience[area] = selectedEquipment;
                        equipmentRequirementsEnumIndex[area] = selectedEquipmentIndex;
                    }
                    else
                    {
                        // No equipment of this area fits the hull class, so the area gets no entries.
                        equipmentRequirementsAmount.Remove(area);
                    }
                }
            }

            // The donation system is the owner's capital at the moment the mission starts and does
            // not follow later capital changes.
            donationSystem = owner.OwnedSystems[owner.capitalIndex];

            validShipsAtSystemThisTurn = new List<Ship>();
            fleetsForValidShips = new Dictionary<Ship, Fleet>();

            // Objectives are built last because their text substitution reads shipCount, shipClass
            // and the equipment maps set above.
            InitializeMissionObjectives();
            InitializeContactMessage();

            return true;
        }

        public override bool CanPerformDonation()
        {
            // Also returns false before the first Update after loading, when the cache is still
            // null.
            if(hasDonated || validShipsAtSystemThisTurn == null)
            {
                return false;
            }

            return validShipsAtSystemThisTurn.Count >= shipCount;
        }

        public override void Update()
        {
            // The cache written here is what CanPerformDonation and PerformDonation use until the
            // next Update.
            FindValidShipsAtDonationSystem(out validShipsAtSystemThisTurn, out fleetsForValidShips);

            // FindValidShips stops once it has shipCount matches, so this test only asks whether
            // enough exist; objective 1 is only considered when objective 0 holds.
            if(FindValidShips().Count >= shipCount)
            {
                objectives[0].completed = true;

                if(validShipsAtSystemThisTurn.Count >= shipCount)
                {
                    objectives[1].completed = true;
                }
                else
                {
                    objectives[1].completed = false;
                }
            }

            else 
            {
                objectives[0].completed = false;
                objectives[1].completed = false;
            }


            base.Update();
        }

        /// <summary>
        /// Searches every owned fleet for ships whose hull design carries each required equipment
        /// amount and returns as soon as shipCount matches are collected.
        /// </summary>
        private List<Ship> FindValidShips()
        {
            Dictionary<int, Fleet> ownedFleets = owner.OwnedFleets;
            List<Ship> validShipsFound = new List<Ship>();

            foreach (Fleet fleet in ownedFleets.Values)
            {
                bool foundFleet = false;
                foreach (Ship ship in fleet)
                {
                    bool foundValidShip = true;
                    // Loops over the index map's keys but reads the amount map too, so both must
                    // hold the same areas or a KeyNotFoundException follows.
                    foreach (Sci_Areas equipment in equipmentRequirementsEnumIndex.Keys)
                    {
                        if (equipmentRequirementsAmount[equipment] > 0)
                        {
                            int equipmentIndex = equipmentRequirementsEnumIndex[equipment];
                            if (!ship.HullDesign.HasEquipment(equipment, equipmentIndex, equipmentRequirementsAmount[equipment]))
                            {
                                foundValidShip = false;
                                break;
                            }
                        }
                    }

                    if (foundValidShip)
                    {
                        validShipsFound.Add(ship);
                        if(validShipsFound.Count >= shipCount)
                        {
                            foundFleet = true;
                            break;
                        }
                    }

                }
                if(foundFleet)
                {
                    break;
                }
            }

            return validShipsFound;
        }

        /// <summary>
        /// Same equipment test as FindValidShips, limited to fleets at the donation system and
        /// without an early stop, so every match there is returned with its fleet.
        /// </summary>
        private void FindValidShipsAtDonationSystem(out List<Ship> validShipsFound, out Dictionary<Ship, Fleet> fleetsForReturnedShips)
        {
            fleetsForReturnedShips = new Dictionary<Ship, Fleet>();

            List<Fleet> fleetsAtSystem = new List<Fleet>();
            fleetsAtSystem = owner.GetFleetsAtSystem(donationSystem);

            validShipsFound = new List<Ship>();

            foreach (Fleet fleet in fleetsAtSystem)
            {
                foreach (Ship ship in fleet)
                {
                    bool foundValidShip = true;
                    foreach (Sci_Areas equipment in equipmentRequirementsEnumIndex.Keys)
                    {
                        if (equipmentRequirementsAmount[equipment] > 0)
                        {
                            int equipmentIndex = equipmentRequirementsEnumIndex[equipment];
                            if (!ship.HullDesign.HasEquipment(equipment, equipmentIndex, equipmentRequirementsAmount[equipment]))
                            {
                                foundValidShip = false;
                                break;
                            }
                        }
                    }

                    if (foundValidShip)
                    {
                        validShipsFound.Add(ship);
                        fleetsForReturnedShips[ship] = fleet;
                    }
                }
            }
        }

        /// <summary>
        /// Requires CanPerformDonation to be true, since it takes the first shipCount cached ships
        /// by index. For example, taking both ships of a two-ship fleet leaves it empty after the
        /// second removal, so that fleet is killed.
        /// </summary>
        public override void PerformDonation()
        {
            List<Ship> validShips = validShipsAtSystemThisTurn;

            for(int i = 0; i < shipCount; i++)
            {
                fleetsForValidShips[validShips[i]].RemoveShip(validShips[i]);
                if (fleetsForValidShips[validShips[i]].IsEmpty)
                {
                    Fleet.KillFleet(fleetsForValidShips[validShips[i]]);
                }
            }

            this.hasDonated = true;

            // Only objectives flagged as donation objectives (the third one built by
            // InitializeMissionObjectives) are marked here; the other two stay as Update left
            // them.
            foreach(MissionObjectiveDisplay objective in objectives)
            {
                if(objective.isDonationObjective)
                {
                    objective.completed = true;
                }
            }
        }

        /// <summary>
        /// Keeps equipment of the area for which the hull class has at least one matching slot,
        /// remembering each one's position in the full list. It picks at random among those whose
        /// AreaLevel the owner has reached, or else the lowest-level one. If none fits the hull
        /// class, foundEquipment stays null and the index stays 0.
        /// </summary>
        private void FindValidEquipmentReqForShipClass(Sci_Areas sciArea, uint amount, HullClasses hullClass, 
            out SciEquipment foundEquipment, out int indexOfFoundEquipment)
        {
            List<SciEquipment> possibleEquipment = modInitiate.Sciences.GetShipEquipmentSciences(sciArea);
            List<SciEquipment> validForShipClass = new List<SciEquipment>();
            List<Int32> validRequirementIndices = new List<Int32>();

            foundEquipment = null;
            indexOfFoundEquipment = 0;
           
            for (int i = 0; i < possibleEquipment.Count; i++)
            {
                SciEquipment science = possibleEquipment[i];
                if (modInitiate.Hullclasses[(int)hullClass].GetSlotsFromSlotType(science.SlotType) >= 1)
                {
                    validForShipClass.Add(science);
                    validRequirementIndices.Add(i);
                }
            }


            if (validForShipClass.Count > 0)
            {
                // Randomly select the equipment requirement.
                List<SciEquipment> availableForDonation = new List<SciEquipment>();
                foreach (SciEquipment science in validForShipClass)
                {
                    if (science.AreaLevel <= owner.GetAreaLevel(science.ScienceArea))
                    {
                        availableForDonation.Add(science);
                    }
                }
                if (availableForDonation.Count > 0)
                {
                    int randomSelection = modInitiate.Random.Next(0, availableForDonation.Count);
                    foundEquipment = availableForDonation[randomSelection];
                    // Maps the choice back to its position in the full list; for example with [A,
                    // B, C] where B does not fit, the filtered list is [A, C] with indices [0, 2],
                    // so choosing C yields 2.
                    indexOfFoundEquipment = validRequirementIndices[validForShipClass.IndexOf(foundEquipment)];

                    return;
                }

                // Nothing available, so select the lowest available technology level.
                SciEquipment lowestScience = null;
                int minTechLevel = int.MaxValue;
                foreach (SciEquipment science in validForShipClass)
                {
                    // Uses <= so that among equal levels the last one in the list wins.
                    if (science.AreaLevel <= minTechLevel)
                    {
                        minTechLevel = science.AreaLevel;
                        lowestScience = science;
                    }
                }
                foundEquipment = lowestScience;
                // Finds the same position as the IndexOf lookup above, by walking the filtered
                // list.
                int i = 0;
                foreach (SciEquipment science in validForShipClass)
                {
                    if (science == foundEquipment)
                    {
                        indexOfFoundEquipment = validRequirementIndices[i];
                        break;
                    }
                    i++;
                }
            }
        }

        public override bool IsApplicable(uint currentMissionLevel)
        {
            return base.IsApplicable(currentMissionLevel);
        }

        /// <summary>
        /// Completion depends only on the donation having happened, not on the objective flags.
        /// </summary>
        public override bool Completed()
        {
            return hasDonated;
        }

        /// <summary>
        /// Builds three objectives from entries "0", "1" and "2" of the ShipDonationMission
        /// language section; Update sets objectives[0] and objectives[1] by position, so this order
        /// matters. Body pieces starting with "*" are placeholders replaced through
        /// SubstituteString, and all other pieces are copied as they are.
        /// </summary>
        protected override void InitializeMissionObjectives()
        {
            objectives = new List<MissionObjectiveDisplay>();

            ShipDonationMissionTemplate shipMissionTemp = (ShipDonationMissionTemplate)this.template;

            //Non template-specific objectives
            Dictionary<string, SheetSectionLanguage> objectiveData = SheetSectionLanguage.LoadAllSectionsLanguage(GameData.ImmortalsSheets["LANG_MissionObjectives"], GameData.Language);

            Dictionary<string, SheetSectionLanguage> nameDictionary = SheetSectionLanguage.LoadAllSectionsLanguage(GameData.GameSheets["LANG_SHIPS"], GameData.Language);

            SheetSectionLanguage data = objectiveData["ShipDonationMission"];

            for (int i = 0; i < 3; ++i)
            {
                List<string> body = ExtractBody(data.LanguageList["" + i]);

                string text = "";

                foreach(string str in body)
                {
                    if(str.StartsWith("*"))
                    {
                        text += SubstituteString(str);
                    }
                    else
                    {
                        text += str;
                    }
                }

                bool isDonationObjective = false;

                if(i == 2)
                {
                    isDonationObjective = true;
                }

                this.objectives.Add(new MissionObjectiveDisplay(text, isDonationObjective));
            }
        }

        /// <summary>
        /// Returns the text for one placeholder, or an empty string for an unknown one. For
        /// *EquipmentReqs it joins each area's amount and equipment name with ", ", so amounts 2
        /// and 1 give "2 name, 1 name".
        /// </summary>
        protected override String SubstituteString(string str)
        {
            // The ship language sheet is reloaded on every call, including calls for placeholders
            // that do not need it.
            Dictionary<string, SheetSectionLanguage> nameDictionary = SheetSectionLanguage.LoadAllSectionsLanguage(GameData.GameSheets["LANG_SHIPS"], GameData.Language);

            string returnString = "";
            if (str == "*ShipCount")
            {
                returnString += shipCount;
            }
            else if (str == "*ShipClass")
            {
                // Looks up the hull class by its enum name in the HullClass_name section, and
                // throws if no entry exists for that name.
                returnString += nameDictionary["HullClass_name"].LanguageList[shipClass.ToString()];
            }

            else if (str == "*SystemName")
            {
                // Reads the capital's name at the moment the text is built, not the stored
                // donationSystem.
                returnString += owner.Capital.Name;
            }

            else if (str == "*QuestGiver")
            {
                returnString += this.questGiver.ToString();
            }

            else if (str == "*EquipmentReqs")
            {
                bool first = true;

                // Only areas with a known equipment entry are listed, so an area whose saved
                // equipment was not found after loading is left out of the text.
                foreach (Sci_Areas area in equipmentRequirementsScience.Keys)
                {
                    if(!first)
                    {
                        returnString += ", ";
                    }
                    returnString += "" + equipmentRequirementsAmount[area] + " " + equipmentRequirementsScience[area].Name;
                    first = false;
                }
            }

            return returnString;
        }

    }
}
