/*
 * Summary of a save game, filled from the running game for listing saves. The file path is
 * excluded from XML serialization.
 */
using System;
using System.Xml.Serialization;

namespace LostEmpire.LoadSave
{
    [Serializable]
    public class SaveGameInfo : LostEmpire.LoadSave.GameDataIO
    {
        public string PlayerName;
        public string Year;
        public string Race;
        public string GalaxyType;
        public DateTime Date;

        [XmlIgnore]
        public string File;

        public void readDataFromGame()
        {
            PlayerName = modInitiate.CurrentPlayer.Name;
            Year = modInitiate.Year.ToString();
            Race = modInitiate.CurrentPlayer.RaceDescription.Name;
            GalaxyType = modInitiate.GalaxyParam.GetDescription(GameData.Language).descriptionName;
            Date = DateTime.Now;
        }

        /// <summary>
        /// Marks the entry as an autosave by appending " (Auto )" to the player name. It must run
        /// after readDataFromGame, which overwrites the name.
        /// </summary>
        public void IsAutoSave()
        {
            PlayerName += " (Auto )";
        }

        public void writeDataToGame()
        { }

        public void restoreDataToGame()
        {
            throw new Exception("The method or operation is not implemented.");
        }
    }
}
