/*
 * Shows the current player's news items in a list, with the selected item's text and image, and
 * lets the player move the camera to an item's map location or open the story window. The
 * constructor binds the named controls from the window layout, sets the translated captions and
 * hooks the button, list and window-shown events. Each time the window is shown, the list is
 * rebuilt from the shared modInitiate.News list, and itemsInList is kept in step so that a list
 * index maps straight to its NewsItem. Selecting an item loads its image with the device stored by
 * LoadGraphicsContent. The texture is disposed when it is replaced, on exit and on unload.
 */
using System;
using System.Collections.Generic;
using LostEmpire.GameLogic;
using GameUI;
using LostEmpire.NewStarmapStuff;
using Microsoft.DirectX.Direct3D;
using Microsoft.DirectX;
using ExcelLoader;
using LostEmpire.GameLogic.News;

namespace LostEmpire.NewForms.News
{
    class NewsWindow : Window
    {
        Panel panel;
        Button exitButton;
        Button gotoNewsButton;
        Frame newsTextFrame;
        Label newsText;
        Frame frame;
        Image eventImage;
        Frame frmNewslistBackground;
        Label newsListHeading1;
        Label newsListHeading2;
        Frame frmNewslist;
        ListBox newsList;
        Image listItem;
        Label label1;
        Label label2;
        Label lblNewsHeadline;
        Button btnStory;

        /// <summary>
        /// The as-casts give null when a control of that name has a different type.
        /// </summary>
        private void ReadControls()
        {
            panel = controls["Panel"] as Panel;
            exitButton = controls["ExitButton"] as Button;
            gotoNewsButton = controls["GotoNewsButton"] as Button;
            newsTextFrame = controls["NewsTextFrame"] as Frame;
            newsText = controls["NewsText"] as Label;
            frame = controls["Frame"] as Frame;
            eventImage = controls["EventImage"] as Image;
            frmNewslistBackground = controls["frmNewslistBackground"] as Frame;
            newsListHeading1 = controls["NewsListHeading1"] as Label;
            newsListHeading2 = controls["NewsListHeading2"] as Label;
            frmNewslist = controls["frmNewslist"] as Frame;
            newsList = controls["NewsList"] as ListBox;
            listItem = controls["ListItem"] as Image;
            label1 = controls["Label1"] as Label;
            label2 = controls["Label2"] as Label;
            lblNewsHeadline = controls["lblNewsHeadline"] as Label;
            btnStory = controls["btnStory"] as Button;
        }

        Texture eventTexture;
        Microsoft.DirectX.Direct3D.Device device;
        RTSCamera camera;

        /// <summary>
        /// Parallel to newsList's rows: entry i is the NewsItem for row i, and every handler
        /// indexes it by SelectedIndex, so both must always be filled and cleared together.
        /// </summary>
        List<NewsItem> itemsInList = new List<NewsItem>();

        public NewsWindow(Player player, GameUI.Gui gui, RTSCamera camera, Sheet languageSheet)
            : base(player, gui, @"Configuration\Interface\NewsWindow.xml")
        {
            this.camera = camera;
            ReadControls();
            LoadLanguage(languageSheet);
            this.newsList.FontSize = 26;
            // listItem is a template row that is cloned for each news entry, so the original stays
            // hidden.
            listItem.Visible = false;
            exitButton.Released += new Gadget.Event(exitButton_Click);
            newsList.Changed += new Gadget.Event(newsList_Changed);
            this.WindowShown += new Window.WindowEventWithSender(NewsWindow_WindowShown);
            gotoNewsButton.Released += new Gadget.Event(gotoNewsButton_Released);
            newsList.ItemsShowed = 8;
            btnStory.Released += new Gadget.Event(btnStory_Released);
            eventImage.SetDesign(null as Texture);
        }

        /// <summary>
        /// Takes the "Buttons" section for the game's current language; the Dictionary indexer
        /// throws if that section or any of the caption keys is missing.
        /// </summary>
        private void LoadLanguage(ExcelLoader.Sheet languageSheet)
        {
            Dictionary<string, SheetSectionLanguage> listSheetsAndTranslations =
                    SheetSectionLanguage.LoadAllSectionsLanguage(languageSheet, GameData.Language);

            Dictionary<string, string> nameValueList =
                listSheetsAndTranslations["Buttons"].LanguageList;

            newsListHeading1.Text = nameValueList["listHeading1"];
            newsListHeading2.Text = nameValueList["listHeading2"];
            this.exitButton.Text = nameValueList["close"];
            lblNewsHeadline.Text = nameValueList["news"];
            this.btnStory.Text = nameValueList["storyReports"];

            // Body text stays empty until a list item is selected.
            this.newsText.Text = "";
        }

        /// <summary>
        /// Maps the selected item's news type to a story type, and any other type leaves none; for
        /// example, a RaceStory item opens the story window with race. With no selection the window
        /// gets null instead of a story type.
        /// </summary>
        void btnStory_Released(Gadget source, float x, float y)
        {
            LostEmpire.GameLogic.Stories.storyTypes sType = LostEmpire.GameLogic.Stories.storyTypes.none;
            if (newsList.SelectedItem != null)
            {
                switch (itemsInList[newsList.SelectedIndex].NewsType)
                {
                    case NewsType.ArchelogicalSite:
                        sType = LostEmpire.GameLogic.Stories.storyTypes.minorArtifacst;
                        break;
                    case NewsType.BigArchelogicalSite:
                        sType = LostEmpire.GameLogic.Stories.storyTypes.majorArtifacts;
                        break;
                    case NewsType.RaceStory:
                        sType = LostEmpire.GameLogic.Stories.storyTypes.race;
                        break;
                }
                this.OpenNewWindow(WindowTypes.storyWindow, (Object)sType);
            }
            else
                this.OpenNewWindow(WindowTypes.storyWindow, null);
        }

        void gotoNewsButton_Released(Gadget source, float x, float y)
        {
            // Places the camera over the item: its X and Y become the camera's X and Z, and the
            // camera keeps its height. This needs a valid selection; newsList_Changed enables the
            // button only for items that have a location.
            camera.Position = new Vector3(itemsInList[newsList.SelectedIndex].X, camera.Position.Y, itemsInList[newsList.SelectedIndex].Y);
            ExitWindow();
        }

        void NewsWindow_WindowShown(Window sender)
        {
            // Clearing the rows and itemsInList together keeps the row indexes matched.
            newsList.ClearItems();
            itemsInList.Clear();
            newsList.ItemsShowed = 0;
            // Walks News from the end, so the most recently added items come first; only items
            // belonging to this window's player are listed.
            for (int i = modInitiate.News.Count - 1; i >= 0; i--)
            {
                NewsItem item = modInitiate.News[i];
                if (item.Player == player.Index)
                {
                    // Each row is a visible clone of the template; its first child label takes the
                    // caption and its second takes the turn number.
                    Image img = listItem.Clone() as Image;
                    img.Visible = true;
                    img.SetStateColors(new Color(0, 0, 255, 64), new Color(0, 0, 255, 128), new Color(0, 0, 255, 160), new Color(0, 0, 0, 255));
                    (img.Children[0] as Label).Text = item.Caption;
                    (img.Children[1] as Label).Text = item.TurnNo.ToString();
                    newsList.AddItem(img);
                    itemsInList.Add(item);
                }
            }
            if (itemsInList.Count > 0)
            {
                // Selects the top row; with no items, the image is cleared and the goto button is
                // disabled instead.
                newsList.SelectedIndex = 0;
            }
            else
            {
                eventImage.SetDesign("");
                gotoNewsButton.Enabled = false;
            }
        }

        public void LoadGraphicsContent(Device device)
        {
            this.device = device;
        }

        public void UnloadGraphicsContent()
        {
            if (eventTexture != null)
                eventTexture.Dispose();
        }

        /// <summary>
        /// With no selection (-1), only the text is cleared, and the image and goto button keep
        /// their last state. Otherwise the previous texture is disposed before the next one is
        /// loaded, so only one is held at a time.
        /// </summary>
        void newsList_Changed(Gadget source, float x, float y)
        {
            ListBox lb = source as ListBox;
            if (lb.SelectedIndex == -1)
            {
                newsText.Text = "";
            }
            else
            {
                newsText.Text = itemsInList[lb.SelectedIndex].Body;
                if (eventTexture != null)
                    eventTexture.Dispose();
                // Loads from the item's image path using the device saved by LoadGraphicsContent.
                eventTexture = TextureLoader.FromFile(device, itemsInList[lb.SelectedIndex].ImageLocation);
                eventImage.SetDesign(eventTexture);

                // Goto is enabled only for items that carry a map location.
                if (itemsInList[lb.SelectedIndex].HasLocation)
                    this.gotoNewsButton.Enabled = true;
                else
                    this.gotoNewsButton.Enabled = false;
            }
        }

        void exitButton_Click(Gadget source, float x, float y)
        {
            ExitWindow();
        }

        /// <summary>
        /// Shared by the close and goto buttons: it releases the current image texture and then
        /// hides the window.
        /// </summary>
        private void ExitWindow()
        {
            if (eventTexture != null)
                eventTexture.Dispose();
            Visible = false;
        }

        #region IWindow Members

        public override string GadgetAdressPrefix
        {
            get { return "News"; }
        }

        #endregion
    }

}
