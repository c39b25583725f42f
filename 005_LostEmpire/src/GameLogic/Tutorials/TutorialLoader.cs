using System;
using System.Collections.Generic;
using ExcelLoader;

namespace LostEmpire.GameLogic.Tutorials
{
    /// <summary>
    /// Loads tutorials from a sheet
    /// </summary>
    static class TutorialLoader
    {
        #region Loading methods
        /// <summary>
        /// loads the tutorial telling for the initial startup tutorial
        /// </summary>
        /// <returns></returns>
        public static List<Tutorial> LoadTutorials(Sheet tutorialSheet)
        {
            List<Tutorial> returner = new List<Tutorial>();

            // Each row of TutorialOrder names the section holding one tutorial; tutorials are
            // built in row order.
            SheetSection orderSection = tutorialSheet.Sections["TutorialOrder"];
                        
            foreach (String index in orderSection.RowNames)
            {
                //load order
                string tutorial = orderSection["tutorial", index];
                //load the section
                SheetSection specificTutorialSection = tutorialSheet.Sections[tutorial];
                //load title
                string title = tutorialSheet.Sections["Titles"]["#TutorialTitle", tutorial];

                Tutorial tutorialToReturn = createTutorial(specificTutorialSection, title);

                returner.Add(tutorialToReturn);
            }
            return returner;            
        }

        /// <summary>
        /// Loads window tutorials from sheet
        /// </summary>
        /// <param name="tutorialSheet">loaded sheet</param>
        /// <returns>dictionary with window to tutorial mapping</returns>
        public static Dictionary<TutorialWindows, Tutorial> LoadWindowTutorials(Sheet tutorialSheet)
        {           
            Dictionary<TutorialWindows, Tutorial> returner = new Dictionary<TutorialWindows, Tutorial>();
            
            foreach (TutorialWindows window in Enum.GetValues(typeof(TutorialWindows)))
            {
                // none has no section of its own; every other screen must have both a section
                // named after the enum value and a title row, or loading throws.
                if (window != TutorialWindows.none)
                {
                    //create tutorial section
                    SheetSection specificTutorialSection = tutorialSheet.Sections[window.ToString()];
                    //load title
                    string title = tutorialSheet.Sections["Titles"]["#TutorialTitle", window.ToString()];

                    Tutorial tutorialToReturn = createTutorial(specificTutorialSection, title);

                    returner[window] = tutorialToReturn;
                }
            }
            return returner;
        }

        /// <summary>
        /// Creates a tutorial from a section
        /// </summary>
        /// <param name="tutorialSection">section</param>
        /// <param name="title">title of tutorial</param>
        /// <returns></returns>
        private static Tutorial createTutorial(SheetSection tutorialSection,string title)
        {
            Tutorial returner = new Tutorial(title);

            foreach (String index in tutorialSection.RowNames)
            {
                TutorialData newData = new TutorialData();
                newData.mainText = tutorialSection["text", index];
                newData.secodaryText = tutorialSection["text2", index];
                // Each cell must exactly match an enum name; Enum.Parse throws on unknown or empty
                // text, and float.Parse follows the current culture's decimal separator.
                newData.nextCondition = getNextCondition(tutorialSection["nextCondition", index]);
                newData.pointAtType = (PointAtTypes)Enum.Parse(typeof(PointAtTypes), tutorialSection["pointAt", index]);
                newData.requirement = (Requirements)Enum.Parse(typeof(Requirements), tutorialSection["requirement", index]);
                newData.completionDelay = float.Parse(tutorialSection["completionDelay", index]);
                returner.addTutorialData(newData);
            }
            return returner;
        }

        /// <summary>
        /// returns the next condition from a string
        /// </summary>
        /// <param name="nextCondition">string</param>
        /// <returns>TutorialNextCondition</returns>
        private static TutorialNextConditions getNextCondition(String nextCondition)
        {
            return (TutorialNextConditions)Enum.Parse(typeof(TutorialNextConditions), nextCondition);
        }
        #endregion
    }
}
