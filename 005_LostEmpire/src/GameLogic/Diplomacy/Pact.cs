/*
 * Tracks whether a pact is active and how many turns it has left; Activate sets it active with 15
 * turns. Store and the data constructor copy both fields to and from the save format. Nothing here
 * counts turns down; TurnsLeft and Active are changed through their setters.
 */
using LostEmpire.LoadSave.SerializationHelpers;
using LostEmpire.LoadSave.DataElements;

namespace LostEmpire.GameLogic.Diplomacy
{
    class Pact
    {
        bool active;
        int turnsLeft;

        public Pact()
        {
            turnsLeft = 0;
            active = false;
        }

        public bool Active
        {
            get { return active; }
            set { active = value; }
        }

        public void Activate()
        {
            active = true;
            turnsLeft = 15;
        }

        public int TurnsLeft
        {
            get { return turnsLeft; }
            set { turnsLeft = value; }
        }

        #region Persistable Code
        public Pact(Pact_Data data)
        {
            active = data.Active;
            turnsLeft = data.TurnsLeft;
        }

        public Pact_Data Store()
        {
            Pact_Data data = new Pact_Data();
            data.Active = active;
            data.TurnsLeft = turnsLeft;
            return data;
        }
        #endregion

    }
}
