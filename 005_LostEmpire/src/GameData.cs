/*
 * Holds the game's process-wide state in static fields. It reads the configuration workbooks into
 * sheet dictionaries, wraps most of them in language loaders, applies the chosen language, and
 * creates the story manager from the story workbook. LoadGameConfiguration must run before
 * loadLanguage, because loadLanguage uses the loaders and story sheets that it creates. One of
 * InitializeLogSystem or LoadGameConfiguration must run first, so the events manager used for
 * logging is set. The folder helpers build paths under the user's Personal folder or the temp
 * folder and create each directory on demand.
 */
using LostEmpire.GameLogic.Stories;
using ExcelLoader;
using System;
using System.Collections.Generic;
using System.IO;
using PolluxNet;
using LostEmpire.Network;
using System.Runtime;

namespace LostEmpire
{
    static class GameData
    {
        /// <summary>
        /// Backing field for GameMode; the game starts in single-player mode until this is set.
        /// </summary>
        static GameModes gameMode = GameModes.singlePlayer;
        public static GameModes GameMode
        {
            get
            {
                return gameMode;
            }
            set
            {
                gameMode = value;
            }
        }
        public static LostEmpire.NewForms.NewStarMap.IWindowManager windowManager;
        /// <summary>
        /// Each dictionary holds the sheets of one workbook from the Configuration folder, keyed by
        /// sheet name; all stay null until LoadGameConfiguration runs.
        /// </summary>
        public static Dictionary<string, Sheet> GameSheets;
        public static Dictionary<string, Sheet> FormSheets;
        public static Dictionary<string, Sheet> NewsSheets;
        public static Dictionary<string, Sheet> StorySheets;
        public static Dictionary<string, Sheet> DiplomacySheets;
        public static Dictionary<string, Sheet> tutorialSheets;
        public static Dictionary<string, Sheet> ImmortalsSheets;
        public static Dictionary<string, Sheet> CreditsSheet;

        static LanguageLoader FormLanguageLoader;
        static LanguageLoader NewsLanguageLoader;
        static LanguageLoader StoryLanguageLoader;
        static LanguageLoader DiplomacyLanguageLoader;
        static LanguageLoader tutorialLanguageLoader;
        static LanguageLoader ImmortalsLanguageLoader;
        /// <summary>
        /// The language code passed to each loader in loadLanguage; change it before calling
        /// loadLanguage to switch language.
        /// </summary>
        public static string Language = "EN_UK";

        static LanguageLoader languageLoader;

        public static GameLogic.Stories.StoryManager storyManager;

        public static GameLogic.Tutorials.TutorialManager tutorialManager;

        public static Network.NetworkManager networkManager;

        public static GameEventsManager gameEventsManager;

        static LogSystem logSystem;
        /// <summary>
        /// Applies Language to the loaders one after another and replaces storyManager with a new
        /// one. Any failure is logged with its message and stack trace, then rethrown, so the
        /// loaders later in the sequence are not called.
        /// </summary>
        public static void loadLanguage()
        {
            gameEventsManager.RaiseEvent(GameEvents.request_writeMainLog, @"Loading Language Data - Start");

            try
            {
                languageLoader.LoadLanguage(Language);
                FormLanguageLoader.LoadLanguage(Language);
                NewsLanguageLoader.LoadLanguage(Language);
                StoryLanguageLoader.LoadLanguage(Language);
                DiplomacyLanguageLoader.LoadLanguage(Language);
                // Created after StoryLanguageLoader has run for Language; if the DATA_STORY key is
                // missing, the lookup throws and control goes to the catch.
                storyManager = new LostEmpire.GameLogic.Stories.StoryManager(StorySheets["DATA_STORY"]);
                tutorialLanguageLoader.LoadLanguage(Language);
            }
            catch (Exception ex)
            {
                gameEventsManager.RaiseEvent(GameEvents.request_writeMainLog,
                    "Error Loading Language Data: " + ex.Message + " " + ex.StackTrace);
                throw;
            }
            gameEventsManager.RaiseEvent(GameEvents.request_writeMainLog, @"Loading Language Data - Done");
        }

        public static LogSystem LogSystem
        {
            get
            {
                return logSystem;
            }
        }

        /// <summary>
        /// Sets the events manager, then opens the log file in the document folder. Any exception
        /// is swallowed, so LogSystem can still return null afterwards.
        /// </summary>
        public static void InitializeLogSystem()
        {
            gameEventsManager = GameEventsManager.Instance;
            try
            {
                string logPath = GameData.getApplicationDocumentFolder() + "immortals.log";
                logSystem = new LogSystem(logPath);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Reads each workbook with a single reader and pairs each one, except the credits
        /// workbook, with its own LanguageLoader over the same sheet dictionary. An exception from
        /// any read is logged and rethrown, and the sheet fields after it keep their earlier
        /// values.
        /// </summary>
        public static void LoadGameConfiguration()
        {
            gameEventsManager = GameEventsManager.Instance;
            gameEventsManager.RaiseEvent(GameEvents.request_writeMainLog, @"Reading GameData from xlsx - Start");
            try
            {
                ExcelReader reader = new ExcelReader();

                GameSheets = reader.readfile(@"Configuration\", @"Game.xlsx");
                languageLoader = new LanguageLoader(GameSheets);

                FormSheets = reader.readfile(@"Configuration\", @"Windows.xlsx");
                FormLanguageLoader = new LanguageLoader(FormSheets);

                NewsSheets = reader.readfile(@"Configuration\", "News.xlsx");
                NewsLanguageLoader = new LanguageLoader(NewsSheets);

                StorySheets = reader.readfile(@"Configuration\", "Story.xlsx");
                StoryLanguageLoader = new LanguageLoader(StorySheets);

                DiplomacySheets = reader.readfile(@"Configuration\", "Diplomacy.xlsx");
                DiplomacyLanguageLoader = new LanguageLoader(DiplomacySheets);

                tutorialSheets = reader.readfile(@"Configuration\", "Tutorial.xlsx");
                tutorialLanguageLoader = new LanguageLoader (tutorialSheets);

                ImmortalsSheets = reader.readfile (@"Configuration\", @"Immortals.xlsx");
                ImmortalsLanguageLoader = new LanguageLoader(ImmortalsSheets);

                CreditsSheet = reader.readfile(@"Configuration\", "Credits.xlsx");
            }
            catch (Exception ex)
            {
                gameEventsManager.RaiseEvent(GameEvents.request_writeMainLog,
                    @"Error Reading GameData from xlsx: " + ex.Message + "  " + ex.StackTrace);
                throw;
            }
            gameEventsManager.RaiseEvent(GameEvents.request_writeMainLog, @"Reading GameData from xlsx - Done");
        }

        public static string getApplicationScreenShotFolder()
        {
            // Only the literal has its backslashes replaced, because the method call binds before
            // the concatenation. For example, on a platform that uses '/' the suffix becomes
            // "Screenshots/". The directory is created if missing, and the returned path ends with
            // a separator.
            string returnPath = getApplicationDocumentFolder() + @"Screenshots\".Replace('\\', Path.DirectorySeparatorChar);
            if (!Directory.Exists(returnPath))
            {
                Directory.CreateDirectory(returnPath);
            }
            return returnPath;
        }
        public static string getApplicationDataFolder()
        {
            // Same path as getApplicationDocumentFolder; the existence check repeats the creation
            // that method already performs.
            string returnPath = getApplicationDocumentFolder();
            if (!Directory.Exists(returnPath))
            {
                Directory.CreateDirectory(returnPath);
            }
            return returnPath;
        }
        public static string getApplicationSaveGameFolder()
        {
            string returnPath = getApplicationDocumentFolder() + @"SavedGames\".Replace('\\', Path.DirectorySeparatorChar);
            if (!Directory.Exists(returnPath))
            {
                Directory.CreateDirectory(returnPath);
            }
            return returnPath;
        }
        public static string getApplicationTempFolder()
        {
            // Builds a fixed subfolder of the system temp path and creates it on first use.
            string returnPath = Path.GetTempPath() + @"\PolluxGamelabs\";
            if (!Directory.Exists(returnPath))
            {
                Directory.CreateDirectory(returnPath);
            }
            return returnPath;
        }


        public static string getApplicationDocumentFolder()
        {
            // Every other helper except the temp folder derives from this path, so changing it
            // moves screenshots, saved games, data and the log file. SpecialFolder.Personal maps
            // to the user's documents folder on Windows.
            string returnPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\PolluxGamelabs\LostEmpire-Immortals\".Replace('\\', Path.DirectorySeparatorChar);
            if (!Directory.Exists(returnPath))
            {
                Directory.CreateDirectory(returnPath);
            }
            return returnPath;
        }

        /// <summary>
        /// Looks up a section of the DATA_LEADERS sheet by the enum member's name. For example,
        /// Leaders.MaxLeaders reads the section named "MaxLeaders".
        /// </summary>
        public static SheetSection GetLeaders(Leaders section)
        {
            return GameSheets["DATA_LEADERS"].Sections[section.ToString()];
        }

        /// <summary>
        /// Member names must match the section names in DATA_LEADERS exactly, because GetLeaders
        /// uses ToString as the key.
        /// </summary>
        public enum Leaders
        {
            MaxLeaders, LeaderAges
        }

    }
}
