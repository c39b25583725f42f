/*
 * Keeps the game's news: it loads one template per news type from a spreadsheet section, builds
 * news items from those templates into the shared modInitiate.News list, and picks out the current
 * player's items for this turn. It also maps news types to display colours and trims old items.
 * InitializeNews must run before any AddNews, since the template dictionary is created there.
 */
using System;
using System.Collections.Generic;
using GameUI;

namespace LostEmpire.GameLogic.News
{
    static class modNews
    {
        /// <summary>
        /// Filled only by FindThisTurnsNewsItems; it holds a subset of modInitiate.News for the
        /// current turn and player.
        /// </summary>
        public static List<NewsItem> CurrentNewsItems = new List<NewsItem>();

        /// <summary>
        /// Stays null until InitializeNews runs; AddNews looks templates up here.
        /// </summary>
        private static Dictionary<NewsType, NewsTemplate> newsTemplates;

        /// <summary>
        /// Finds this turns news-items
        /// </summary>
        public static void FindThisTurnsNewsItems()
        {
            // Cleared first, so calling again in the same turn does not duplicate entries.
            CurrentNewsItems.Clear();

            foreach (NewsItem item in modInitiate.News)
            {
                // Both the turn and the player must match. Items scheduled for a later turn stay
                // in modInitiate.News until that turn comes.
                if (item.TurnNo == modInitiate.TurnNo && item.Player == modInitiate.CurrentPlayerID)
                {
                    CurrentNewsItems.Add(item);
                }
            }
        }

        /// <summary>
        /// Gets the news-color for the news-item.
        /// </summary>
        /// <param name="item">The news-item.</param>
        public static Color GetNewsColor(NewsItem item)
        {
            // Types are grouped by colour; any type not listed here falls through to white.
            switch (item.NewsType)
            {
                case NewsType.NewInvention:
                    return new Color(255, 255, 160);

                case NewsType.NewScienceAvailable:
                    return new Color(255, 255, 120);

                case NewsType.EnaisAttacksUs:
                case NewsType.BythosAttacksUs:
                case NewsType.WarDeclaredOnUs:
                case NewsType.FleetSabotage:
                case NewsType.SystemTakeOver:
                case NewsType.SystemSabotage:
                case NewsType.SystemBombed:
                case NewsType.SystemLost:
                case NewsType.LostCapital:
                    return new Color(255, 78, 83);

                case NewsType.EnaisAttacksThem:
                case NewsType.BythosAttacksThem:
                case NewsType.OtherWarDeclared:
                case NewsType.MajorRaceDie:
                case NewsType.EnaisDie:
                case NewsType.BythosDie:
                case NewsType.CloseVicDomination:
                case NewsType.CloseVicEconomic:
                case NewsType.CloseVicScience:
                case NewsType.ChangeAlliance:
                case NewsType.NewAlliance:
                    return new Color(215, 215, 215);

                case NewsType.PlanetBattle:
                case NewsType.OrbitalBattle:
                case NewsType.SpaceBattle:
                    return new Color(255, 186, 77);

                case NewsType.NewColony:
                case NewsType.FleetRepaired:
                case NewsType.LeaderNew:
                case NewsType.LeaderNewGreat:
                case NewsType.SystemTaken:
                case NewsType.ConstructionComplete:
                    return new Color(109, 131, 255);

                case NewsType.Starvation:
                case NewsType.LeaderNaturalDeath:
                case NewsType.LeaderAssasignated:
                case NewsType.UpkeepLow:
                    return new Color(223, 109, 255);

                case NewsType.MainRaceFound:
                case NewsType.SubraceFound:
                case NewsType.ArchelogicalSite:
                case NewsType.BigArchelogicalSite:
                case NewsType.RaceStory:
                case NewsType.ImmortalArtifact:
                    return new Color(67, 216, 56);
            }

            return new Color(255, 255, 255);
        }

        public static void InitializeNews(ExcelLoader.Sheet sheet)
        {
            ExcelLoader.SheetSection section = sheet.Sections["News"];
            newsTemplates = new Dictionary<NewsType, NewsTemplate>();

            // Every NewsType value gets a template, read from the section entries keyed by that
            // value's name.
            foreach (NewsType type in Enum.GetValues(typeof(NewsType)))
            {
                // Substring drops the first two characters and the last one: a 7-character value
                // keeps the 4 characters at positions 2 to 5. The rest must be a NewsData name, or
                // Enum.Parse throws. A value shorter than 3 characters makes Substring throw.
                string variable = section["caption variable", type.ToString()];
                newsTemplates.Add(type, new NewsTemplate(type, section["caption", type.ToString()], (NewsData)Enum.Parse(typeof(NewsData), variable.Substring(2, variable.Length - 3)), ExtractBody(section["description", type.ToString()]), section["image", type.ToString()]));
            }
        }

        private static List<string> ExtractBody(string body)
        {
            // Splits the description on '|' and drops empty pieces, so "a||b|" gives two lines.
            return new List<string>(body.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
        }

        public static void AddNews(int playerNum, NewsType newsType, int turnInWhichToShowNews, params NewsVariable[] variable)
        {
            // Dictionary.Add throws if two variables share the same NewsData type. An unknown news
            // type throws when the template is looked up.
            Dictionary<NewsData, string> keys = new Dictionary<NewsData, string>();
            foreach (NewsVariable var in variable)
            {
                keys.Add(var.Type, var.Value);
            }
            // This overload shows the news in the given turn instead of the current one.
            modInitiate.News.Add(newsTemplates[newsType].CreateNewsItem(playerNum, turnInWhichToShowNews, keys));
        }

        public static void AddNews(int playerNum, NewsType newsType, params NewsVariable[] variable)
        {
            Dictionary<NewsData, string> keys = new Dictionary<NewsData, string>();
            foreach (NewsVariable var in variable)
            {
                keys.Add(var.Type, var.Value);
            }
            modInitiate.News.Add(newsTemplates[newsType].CreateNewsItem(playerNum, modInitiate.TurnNo, keys));
        }

        public static void AddNews(int playerNum, NewsType newsType, int x, int y, params NewsVariable[] variable)
        {
            Dictionary<NewsData, string> keys = new Dictionary<NewsData, string>();
            foreach (NewsVariable var in variable)
            {
                keys.Add(var.Type, var.Value);
            }
            // The coordinates x and y go to the template along with the variables; the item is
            // shown in the current turn.
            modInitiate.News.Add(newsTemplates[newsType].CreateNewsItem(playerNum, modInitiate.TurnNo, x, y, keys));
        }

        public static void CleaningNews()
        {
            int removeIndex = 0;
            foreach (NewsItem item in modInitiate.News)
            {
                // At turn 10, items from turn 5 or earlier (below 6) are counted.
                if (item.TurnNo < modInitiate.TurnNo - 4)
                {
                    removeIndex++;
                }
            }
            if (removeIndex > 0)
            {
                // The count is removed from the front of the list, so exactly the outdated items
                // go only when they all sit at its start.
                modInitiate.News.RemoveRange(0, removeIndex);
            }
        }
    }
}
