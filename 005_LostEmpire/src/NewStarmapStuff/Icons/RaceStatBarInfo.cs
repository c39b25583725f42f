namespace LostEmpire.NewStarmapStuff.Icons
{
    /// <summary>
    /// Per-race offsets of the stat bars and status markers drawn beside the star map icons.
    /// </summary>
    class RaceStatBarInfo
    {
        public int statBarXoff;
        public int statBarYoff;
        public int fltStatusXoff;

        public RaceStatBarInfo(int statBarXoff, int statBarYoff, int fltStatusXoff)
        {
            this.statBarXoff = statBarXoff;
            this.statBarYoff = statBarYoff;
            this.fltStatusXoff = fltStatusXoff;
        }
    }
}
