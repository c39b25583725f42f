using System;

namespace LostEmpire.Sound
{
    #region Enums
    /// <summary>
    ///		 "0: bass"
	///		 "1: lower midtone"
	///		 "2: upper midtone"
	///		 "3: treble"
	///		 "4: rhythm"
    ///      "5: Alkith specific"
	///		 "6: Crysal spirit specific"
	///		 "7: Horde specific"
    ///      "8: Human specific"
	///      "9: Megalanian specific"
	///      "10: Triton specific"
    /// </summary>
    [Serializable]
    public enum MusicBlockAttribute
    {
        /// <summary>
        /// Values 0 to 4 are tone ranges and rhythm. Later values are race specific, with an index
        /// matching the summary list.
        /// </summary>
        Bass,
        LowerMidtone,
        UpperMidtone,
        Treble,
        Rhythm,
        
        AlkithSpecific,
        CrystalSpiritSpecific,
        HordeSpecific,
        HumanSpecific,
        MegalanianSpecific,
        TritonSpecific
    }

    /// <summary>
    /// Music contexts. none is -1, apart from silence at 0, so it can mark that no music type is
    /// set.
    /// </summary>
    public enum MusicType
    {
        none = -1,
        silence = 0,
        mainTitle = 1,
        starmap = 2,
        battleView = 3,
        leader = 4,
        research = 5,
        build = 6,
        design = 7,
        fleetOrganization = 8,
    }

    /// <summary>
    /// Sound banks, with explicit values: Interface 0, Music 1.
    /// </summary>
    public enum SoundbankType
    { 
        Interface = 0,
        Music = 1,
    }
  
    #endregion
}
