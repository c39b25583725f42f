/*
 * Shared window vocabulary: a LoadGame callback that receives stored game data, how a window
 * behaves (modal, non-modal or always on top), its style, and the kinds of window the interface
 * has.
 */
using GameUI;

using LostEmpire.LoadSave;
using LostEmpire.NewStarmapStuff;
using LostEmpire.NewForms.WindowManagment;

namespace LostEmpire.NewForms
{
    delegate void LoadGame(StoredGameData gameData);

    enum ViewModes
    {
        modal,
        nonModal,
        alwaysOnTop
    };

    enum WindowStyles        
    {
        style_interface,
        style_default,
        style_window
    };

     /// <summary>
     /// Members count from 0 in declaration order, so adding one in the middle renumbers every
     /// window type after it.
     /// </summary>
     enum WindowTypes
     {
         build,
         design,
         science,
         leaders,
         missions,
         scores,
         scoresPanel,
         victory,
         systemOverview,
         fleetOrganization,
         transferShips,
         news,
         Diplomacy,
         fleetOverview,
         diploContact,
         battle,
         empirescreen,
         interfacescreen,
         storyWindow,
         cheat,
         tutorial,
         dialog,
         inGameMenu,
         loadSaveWindow,
         optionsWindow,
         customGame,
         multiPlayerStartGame,
     }
}
