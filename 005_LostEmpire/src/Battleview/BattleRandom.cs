/*
 * One shared Random instance for battle code; it is null until some code assigns it.
 */
using System;

namespace LostEmpire.Battleview
{
    public static class BattleRandom
    {
        public static Random Random;
    }
}
