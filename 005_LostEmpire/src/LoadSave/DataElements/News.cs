/*
 * Save-game form of the game's news list. NewsItemData holds one item's fields as plain
 * serialisable values. readDataFromGame appends each game item's Store() result to NewsItems,
 * writeDataToGame replaces modInitiate.News with new NewsItem objects built from that list, and
 * restoreDataToGame does exactly what writeDataToGame does.
 */
using System;
using System.Collections.Generic;
using LostEmpire.GameLogic.News;
using System.Xml.Serialization;
using LostEmpire.LoadSave.DataElements;

namespace LostEmpire.LoadSave.DataElements
{
    [Serializable]
    public class NewsItemData
    {
        public string Caption;
        public string CaptionVariable;
        public string Body;
        public string ImageLocation;
        public int NewsType;
        public int Player;
        public int TurnNo;
        public int X;
        public int Y;
        public bool HasLocation;
    }

    [Serializable]
    public class News : GameDataIO
    {
        public List<NewsItemData> NewsItems = new List<NewsItemData>();

        public News()
        {

        }

        public void readDataFromGame()
        {
            // Appends without clearing NewsItems first.
            foreach (NewsItem item in modInitiate.News)
            {
                NewsItems.Add(item.Store());
            }
        }
        public void writeDataToGame()
        {
            // A fresh list replaces the old one, so earlier news items are not kept.
            modInitiate.News = new List<NewsItem>();
            foreach (NewsItemData item in NewsItems)
            {
                modInitiate.News.Add(new NewsItem(item));
            }
        }

        public void restoreDataToGame()
        {
            this.writeDataToGame();
        }
    }
}
