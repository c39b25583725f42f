/*
 * Keeps one decaying score per kind of history event and sums them into a diplomatic modifier.
 * Good and bad events push a slot up or down, by 5 unless a severity is given. TurnUpdate moves
 * each slot one step back toward zero. HistoryModifier truncates each slot, adds them up and
 * clamps the total to -25..25. Saving copies the float array out through Store; loading constructs
 * from the data and then calls Restore.
 */
using System;
using System.Linq;
using LostEmpire.LoadSave.SerializationHelpers;
using LostEmpire.LoadSave.DataElements;

namespace LostEmpire.GameLogic.Diplomacy
{
    class DiplomaticHistory
    {
        /// <summary>
        /// Indexed by the HistoryEvent value cast to int, so indexing relies on the enum values
        /// running 0..n-1.
        /// </summary>
        float[] modifiers = new float[Enum.GetValues(typeof(HistoryEvent)).Length];

        public DiplomaticHistory()
        {
            
        }

        public void TurnUpdate()
        {
            for (int i = 0; i < modifiers.Length; i++)
            {
                if (modifiers[i] < 0)
                {
                    // Decay never overshoots zero: -0.4 becomes 0, not 0.6.
                    modifiers[i] = Math.Min(0, modifiers[i] + 1);
                }
                else
                {
                    modifiers[i] = Math.Max(0, modifiers[i] - 1);
                }
            }
        }

        public int HistoryModifier
        {
            get
            {
                int modifier = 0;
                for (int i = 0; i < modifiers.Length; i++)
                {
                    // Each slot is truncated toward zero before summing, so 4.9 contributes 4 and
                    // -0.5 contributes 0.
                    modifier += (int)modifiers[i];
                }

                return Math.Min(25, Math.Max(-25, modifier));
            }
        }

        public void AddGoodEvent(HistoryEvent historyEvent, float severity)
        {
            modifiers[(int)historyEvent] += severity;
        }

        public void AddGoodEvent(HistoryEvent historyEvent)
        {
            modifiers[(int)historyEvent] += 5;
        }

        public void AddBadEvent(HistoryEvent historyEvent, float severity)
        {
            modifiers[(int)historyEvent] -= severity;
        }

        public void AddBadEvent(HistoryEvent historyEvent)
        {
            modifiers[(int)historyEvent] -= 5;
        }

        #region Persistable Code
        /// <summary>
        /// Only sizes the array from the saved data; the values stay zero until Restore copies them
        /// in.
        /// </summary>
        public DiplomaticHistory(DiplomaticHistory_Data data)
        {
            modifiers = new float[data.Modifiers.Length];
        }

        public void Restore(DiplomaticHistory_Data data)
        {
            // Loops over this instance's length, so data.Modifiers needs at least that many
            // entries.
            for (int i = 0; i < modifiers.Length; i++)
            {
                modifiers[i] = data.Modifiers[i];
            }
        }

        public DiplomaticHistory_Data Store()
        {
            DiplomaticHistory_Data data = new DiplomaticHistory_Data();
            data.Modifiers = new float[modifiers.Length];
            for(int i = 0; i<modifiers.Length;i++)
            {
                data.Modifiers[i]  =modifiers[i];
            }

            return data;
        }
        #endregion

    }
}
