/*
 * Bundles five victory-condition flags into one object. The [Serializable] attribute lets the
 * whole object be serialized at once.
 */
using System;

namespace LostEmpire.Network.LostEmpireCommands
{
    //Wir packen alle Werte der Siegbedingungen in eine Klasse
    [Serializable]
    class WinningConditions
    {
        public bool vic_Score;
        public bool vic_Elimination;
        public bool vic_Economic;
        public bool vic_Science;
        public bool vic_HomeworldKing;

        //Konstruktor

        public WinningConditions(bool Score, bool Elimination, bool Economic, bool Science, bool HomeworldKing)
        {
            // Each field is set from the parameter of matching name; the assignment order differs
            // from the parameter list but has no effect.
            vic_Score = Score;
            vic_Science = Science;
            vic_Economic = Economic;
            vic_Elimination = Elimination;
            vic_HomeworldKing = HomeworldKing;
        }
    }
}
