using System;
using LostEmpire.GameLogic.Tutorials;
using LostEmpire.LoadSave.SerializationHelpers;



namespace LostEmpire.LoadSave.DataElements
{
    /// <summary>
    /// Save and load adapter for the tutorial manager state: which tutorial windows were seen and
    /// whether tutorial mode is on.
    /// </summary>
    [Serializable]
    public class TutorialManagerInfo : GameDataIO
    {
        /**
        * The actual field of interest is defined here. I put it in a class so if
        * something gets added or removed I can add or remove them without changing
        * the Read/Write/Restore functions.
        */
        public TutorialManagerData data;

        //! \copydoc LostEmpire::LoadSave::GameDataIO::readDataFromGame
        public void readDataFromGame()
        {
            data = GameData.tutorialManager.CreateData();
        }

        //! \copydoc LostEmpire::LoadSave::GameDataIO::writeDataToGame
        public void writeDataToGame() {
            // A fresh manager is built from the tutorial sheet before the saved data is applied,
            // so the sheet must be loaded before this is called.
            GameData.tutorialManager = new TutorialManager(GameData.tutorialSheets["DATA_TUTORIALS"]);
            GameData.tutorialManager.InitFromData(data);
        }

        //! \copydoc LostEmpire::LoadSave::GameDataIO::restoreDataToGame
        /**
        * TutorialManagerInfo has no state in the game that gets changed, so all this function does
        * is throw an exception.
        *
        * \throws Exception
        */
        public void restoreDataToGame() { throw new Exception("The method or operation is not implemented."); }
    }

    /// <summary>
    /// Serializable container for the tutorial state, so fields can change without touching the
    /// GameDataIO methods.
    /// </summary>
    [Serializable]
    public class TutorialManagerData
    {
        public SerializableDictionary<TutorialWindows, bool> windowVisited;

        public bool tutorialMode;
    }
}
