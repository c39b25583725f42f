/*
 * Level and progress state of one science: raising or setting the level, points spent, progress,
 * active and locked flags, its description, and the cost of the next level.
 */
using System;

namespace LostEmpire.GameLogic.Science
{
    interface IScience
    {
        int Level { get;}
        void IncreaseLevel();
        void InitializeLevel(int level);
        int TotalSciencePointsSpend { get;}
        int Progress { get; set; }
        bool Active { get; set; }
        ScienceDescription Data{ get;}
        bool Locked { get; set; }
        int NextLevelCosts();
    }
}
