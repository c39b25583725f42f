/*
 * Holds the diplomatic state one owner has toward another: a war flag, a negotiation flag and a
 * Pact per slot of an array sized to the PactTypes values. TurnUpdate ticks the pacts down once
 * per game turn, declaring war deactivates every pact, and Store and the data constructor convert
 * the state to and from DiplomacticRelation_Data for saving.
 */
using LostEmpire.LoadSave.DataElements;

namespace LostEmpire.GameLogic.Diplomacy
{
    /// <summary>
    /// Wrapper class for a diplomatic relation between player (AI or human) and Player
    /// </summary>
    internal class DiplomaticRelation
    {
        private bool atWar;
        private bool currentlyNegotiating;
        /// <summary>
        /// One slot per PactTypes value; the owner constructor fills slots 0 to 3.
        /// </summary>
        private Pact[] pacts = new Pact[System.Enum.GetValues(typeof(PactTypes)).Length];
        /// <summary>
        /// Last turn TurnUpdate ran for; -1 lets the first call go ahead on any turn number above
        /// it.
        /// </summary>
        private int lastTurnUpdate = -1;

        /// <summary>
        /// Owner indices from the first constructor; Store takes owner IDs from its parameters
        /// instead.
        /// </summary>
        private int[] owners = new int[2];

        /// <summary>
        /// Creates a new diplomatic relation between Owner1 and Owner2. 
        /// The Pacts in this relation are relative to owner 1 ie.
        /// pacts[Affinties] := owner1 affinties to player 2
        /// </summary>
        public DiplomaticRelation(int owner1, int owner2)
        {
            this.pacts[0] = new Pact();
            this.pacts[1] = new Pact();
            this.pacts[2] = new Pact();
            this.pacts[3] = new Pact();

            owners[0] = owner1;
            owners[1] = owner2;
        }

        /// <summary>
        /// Repeated calls in the same turn do nothing: on turn 5 with lastTurnUpdate already 5 the
        /// guard fails. Every pact's TurnsLeft drops by one, but only the pact in slot 0 is
        /// switched off when it reaches zero or below.
        /// </summary>
        public void TurnUpdate()
        {
            if (modInitiate.TurnNo > lastTurnUpdate)
            {
                for (int i = 0; i < pacts.Length; i++)
                {
                    pacts[i].TurnsLeft--;

                    if (i == 0 && pacts[i].TurnsLeft <= 0)
                    {
                        pacts[i].Active = false;
                    }
                }
            }
            lastTurnUpdate = modInitiate.TurnNo;
        }

        public bool AtWar
        {
            get
            {
                return atWar;
            }
            set
            {
                // Declaring war deactivates every pact; setting false leaves them inactive rather
                // than restoring them.
                if (value)
                {
                    foreach (Pact p in pacts)
                    {
                        p.Active = false;
                    }
                }
                atWar = value;
            }
        }

        /// <summary>
        /// Returns the live array, so callers change this relation's pacts directly.
        /// </summary>
        public Pact[] Pacts
        {
            get
            {
                return pacts;
            }
            set { pacts = value; }
        }

        public bool CurrentlyNegotiating
        {
            get
            {
                return currentlyNegotiating;
            }
            set
            {
                currentlyNegotiating = value;
            }
        }

        /// <summary>
        /// The pact count comes from the saved data, while owners and lastTurnUpdate keep their
        /// field defaults.
        /// </summary>
        public DiplomaticRelation(DiplomacticRelation_Data data)
        {
            this.atWar = data.AtWar;
            this.currentlyNegotiating = data.CurrentlyNegotiating;
            this.pacts = new Pact[data.Pacts.Length];
            for (int i = 0; i < this.pacts.Length; i++)
            {
                this.pacts[i] = new Pact(data.Pacts[i]);
            }
        }
        /// <summary>
        /// Owner IDs are written from the given players' Index values, not from the owners field.
        /// </summary>
        public DiplomacticRelation_Data Store(Player player1, Player player2)
        {
            DiplomacticRelation_Data data = new DiplomacticRelation_Data();
            data.AtWar = this.atWar;
            data.CurrentlyNegotiating = this.currentlyNegotiating;
            data.Pacts = new Pact_Data[this.pacts.Length];
            for (int i = 0; i < this.pacts.Length; i++)
            {
                data.Pacts[i] = this.pacts[i].Store();
            }
            data.OwnerID1 = player1.Index;
            data.OwnerID2 = player2.Index;
            return data;
        }
    }
}
