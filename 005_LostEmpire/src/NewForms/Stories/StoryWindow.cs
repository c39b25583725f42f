/*
 * Shows the player's stories of one chosen type in a list and the selected story's title and text
 * beside it. The constructor binds the named controls, wires their events, takes the data and
 * language sheets, and fills all captions from the language sheet for the current game language.
 * Showing the window loads the immortals list and resets the detail area to the "no story" texts.
 * The type buttons and incoming window data reload only the list. The list's Changed event feeds
 * the selected story into the detail area, which also sets which type button is toggled.
 */
using System;
using System.Collections.Generic;

using GameUI;


using LostEmpire.GameLogic;

using GameTexture = Microsoft.DirectX.Direct3D.Texture;

using ExcelLoader;

namespace LostEmpire.NewForms.Stories
{
    class StoryWindow : Window
    {
        ExcelLoader.Sheet DataSheet;
        ExcelLoader.Sheet LanguageSheet;

        //Sprache
        string lang_noStoryTitle;
        string lang_noStoryDescription;

        //Controls
        Panel panel;
        Label lblHeadline;
        Frame frmStoryInfo;
        Label lblStoryTitle;
        Image imgStorie;
        ListBox listBox;
        Frame frmStories;
        Button btnStories_Immortals;
        Button btnStories_Race;
        Button btnStories_MajorArtifacts;
        Button btnStories_MinorArtifacts;
        ListBox lstStories;
        Button btnClose;
        Button btnNews;

        Image imgStoryListTitle;  //Diese werden nur für Zwischenlagerung verwand
        Label lblStoryListTitle;  //Hier sind sie also ohne Funktion.


        /// <summary>
        /// The order matters: ReadControls must fill the fields before SetupEvents and the language
        /// load touch them. sheetData must hold both keys, or the dictionary indexer throws
        /// KeyNotFoundException.
        /// </summary>
        public StoryWindow(GameLogic.Player player, Gui gui, string fileMenu, Dictionary<string, Sheet> sheetData)
            : base(player, gui, fileMenu)
        {
            ReadControls();
            SetupEvents();
            DataSheet = sheetData["DATA_STORYWINDOW"];
            LanguageSheet = sheetData["LANG_STORYWINDOW"];

            //!!!!!!!!!!!!!!!!!!!!
            //Die List sollte vorher mit einem Wert versehen werden.
            //Dies wird im Codeabschnitt in die Funktion ListBox.AddItem wegen einer Ausnahme verhindert.
            listBox.ItemsShowed = 0;
            //!!!!!!!!!!!!!!!!!!!!

            StoryWindow_loadLanguage(GameData.Language);

            // The list-entry template is taken out of the window but stays in its field, because
            // updateList clones it for every list entry.
            imgStoryListTitle.Remove();
        }


        public override string GadgetAdressPrefix
        {
            get
            {
                return "Story";
            }
        }


        /// <summary>
        /// Rgegistriert alle Events.
        /// </summary>
        private void SetupEvents()
        {
            btnClose.Released += new Gadget.Event(btnClose_Released);
            btnStories_Immortals.Click += new Gadget.Event(btnStories_Immortals_Click);
            btnStories_MajorArtifacts.Click += new Gadget.Event(btnStories_MajorArtifacts_Click);
            btnStories_MinorArtifacts.Click +=new Gadget.Event(btnStories_MinorArtifacts_Click);
            btnStories_Race.Click +=new Gadget.Event(btnStories_Race_Click);
            lstStories.Changed += new Gadget.Event(lstStories_Changed);

            //Wird ausgelöst, wenn das Fenster angezeigt wird
            this.newDataReceived += new NewData(StoryWindow_newDataReceived);
            this.WindowShown += new WindowEventWithSender(StoryWindow_WindowShown);

            btnNews.Released += new Gadget.Event(btnNews_Released);
        }

 
        /// <summary>
        /// The list is cleared first, so a null or empty result from getStoryIDs leaves it empty.
        /// Each PlayerStory carries only an id. The full Story is looked up by id, type and the
        /// current player's race. Its title goes into the first child label of a template clone,
        /// and the Story itself goes into Data, where lstStories_Changed reads it back.
        /// </summary>
        private void updateList(GameLogic.Stories.storyTypes type)
        {
            lstStories.ClearItems();
            List<GameLogic.Stories.PlayerStory> playerStories = player.playerStories.getStoryIDs(type);

            if (playerStories == null) { return; }

            foreach (GameLogic.Stories.PlayerStory playerStory in playerStories)
            {
                GameLogic.Stories.Story story = GameData.storyManager.getStory(playerStory.storyID, type, modInitiate.CurrentPlayer.Race);

                Gadget listItem = imgStoryListTitle.Clone();
                ((listItem.Children[0]) as Label).Text = story.title;
                listItem.Data = story;

                // The same four colours are set on every entry, so all entries look alike and
                // differ only in their title.
                listItem.SetStateColors(new GameUI.Color(28, 32, 66, 255), new GameUI.Color(53, 91, 120, 255),
                                        new GameUI.Color(53, 91, 120, 255), new GameUI.Color(0, 0, 0, 255));

                lstStories.AddItem(listItem);
            }

            // A non-empty list always starts with its first entry selected. An empty list keeps no
            // selection.
            if (lstStories.Items.Count > 0)
            { lstStories.SelectedIndex = 0; }
        }

        /// <summary>
        /// A null story means nothing is selected: the title and text then fall back to the
        /// language strings, and the minor-artifacts button is toggled. For a race story, only
        /// btnStories_Race ends up toggled and its own title and description are shown.
        /// </summary>
        private void updateStoryData(GameLogic.Stories.Story story)
        {
            string storyName = null;
            string storyText = null;


            if (story != null)
            {
                storyName = story.title;
                storyText = story.description;
            }

            // All four toggles are cleared first, so at most one type button stays on afterwards.
            btnStories_Immortals.Toggle = false;
            btnStories_MajorArtifacts.Toggle = false;
            btnStories_MinorArtifacts.Toggle = false;
            btnStories_Race.Toggle = false;

            if (story != null)
            {
                switch (story.storyType)
                {
                    case GameLogic.Stories.storyTypes.immortals:
                        btnStories_Immortals.Toggle = true;
                        break;
                    case GameLogic.Stories.storyTypes.race:
                        btnStories_Race.Toggle = true;
                        break;
                    case GameLogic.Stories.storyTypes.majorArtifacts:
                        btnStories_MajorArtifacts.Toggle = true;
                        break;
                    case GameLogic.Stories.storyTypes.minorArtifacst:
                        btnStories_MinorArtifacts.Toggle = true;
                        break;
                }
            }
            else
            { btnStories_MinorArtifacts.Toggle = true; }


            // After clearing, exactly one item is added below, which is why Items[0] can be cast
            // and aligned at the end.
            listBox.ClearItems();

            if (storyName != null)
            { lblStoryTitle.Text = storyName; }
            else
            { lblStoryTitle.Text = lang_noStoryTitle; }

            if (storyText != null)
            { listBox.AddItem(storyText, "font", 20); }
            else
            { listBox.AddItem(lang_noStoryDescription, "font", 20); }

            ((listBox.Items[0]) as Label).HAlign = Label.HAlignment.Left;
        }

        /// <summary>
        /// data is the language key passed to the sheet loader. The sections "Headlines",
        /// "Buttons", "Strings" and "Tooltip" and every key read here must exist, or the indexers
        /// throw. This must run before updateStoryData(null), which needs both no-story strings.
        /// </summary>
        private void StoryWindow_loadLanguage(string data)
        {
            Dictionary<string, SheetSectionLanguage> sheetSecLanguage = SheetSectionLanguage.LoadAllSectionsLanguage(LanguageSheet, data);
            Dictionary<string, String> lang = null;

            lang = sheetSecLanguage["Headlines"].LanguageList;
            lblHeadline.Text = lang["StoryLine"];

            lang = sheetSecLanguage["Buttons"].LanguageList;
            btnClose.Text = lang["Close"];
            btnNews.Text = lang["News"];

            lang = sheetSecLanguage["Strings"].LanguageList;
            lang_noStoryTitle = lang["NoStoryTitle"];
            lang_noStoryDescription = lang["NoStoryDescription"];

            lang = sheetSecLanguage["Tooltip"].LanguageList;
            btnStories_Immortals.ToolTip = lang["Immortal Stories"];
            btnStories_Race.ToolTip = lang["RaceStory"];
            btnStories_MajorArtifacts.ToolTip = lang["MajorStory"];
            btnStories_MinorArtifacts.ToolTip = lang["MinorStory"];
        }


 
        /// <summary>
        /// Speichert alle Controls in Variablen
        /// </summary>
        private void ReadControls()
        {
            // Each control is looked up by its name in the window's control set and cast to its
            // expected type. A missing name or a different control type throws here, while the
            // window is being built.
            panel = (Panel)controls["Panel"];
            lblHeadline = (Label)controls["lblHeadline"];
            frmStoryInfo = (Frame)controls["frmStoryInfo"];
            lblStoryTitle = (Label)controls["lblStoryTitle"];
            imgStorie = (Image)controls["imgStorie"];
            listBox = (ListBox)controls["ListBox"];
            frmStories = (Frame)controls["frmStories"];
            btnStories_Immortals = (Button)controls["btnStories_Immortals"];
            btnStories_Race = (Button)controls["btnStories_Race"];
            btnStories_MajorArtifacts = (Button)controls["btnStories_MajorArtifacts"];
            btnStories_MinorArtifacts = (Button)controls["btnStories_MinorArtifacts"];
            lstStories = (ListBox)controls["lstStories"];
            btnClose = (Button)controls["btnClose"];
            btnNews = (Button)controls["btnNews"];
            imgStoryListTitle = (Image)controls["imgStoryListTitle"];
            lblStoryListTitle = (Label)controls["lblStoryListTitle"];
        }


        /// <summary>
        /// Wird beim Anzeigen des Fenster ausgelöst.
        /// Zeit die Immortal Storylist an und zeigt die "Keine Geschichten" Meldung.
        /// </summary>
        private void StoryWindow_WindowShown(Window sender)
        {
            updateList(GameLogic.Stories.storyTypes.immortals);
            updateStoryData(null);
        }


        /// <summary>
        /// Updatet die Listen der Storys mit den vohandenden Storys.
        /// </summary>
        /// <param name="data"></param>
        private void StoryWindow_newDataReceived(object data)
        {
            // data must be a boxed storyTypes value; any other object makes the unboxing cast
            // throw InvalidCastException.
            GameLogic.Stories.storyTypes type = (GameLogic.Stories.storyTypes)data;
            updateList(type);
        }


        /// <summary>
        /// The type buttons only reload the list. Their toggle state changes only through
        /// updateStoryData when the selection changes.
        /// </summary>
        private void btnStories_Race_Click(Gadget source, float x, float y)
        {
            updateList(GameLogic.Stories.storyTypes.race);
        }

        private void btnStories_MinorArtifacts_Click(Gadget source, float x, float y)
        {
            updateList(GameLogic.Stories.storyTypes.minorArtifacst);
        }

        private void btnStories_MajorArtifacts_Click(Gadget source, float x, float y)
        {
            updateList(GameLogic.Stories.storyTypes.majorArtifacts);
        }

        private void btnStories_Immortals_Click(Gadget source, float x, float y)
        {
            updateList(GameLogic.Stories.storyTypes.immortals);
        }

        private void btnClose_Released(Gadget source, float x, float y)
        {
            // The window is only hidden, so its controls and loaded texts stay in place for the
            // next time it is shown.
            this.Visible = false;
        }

        /// <summary>
        /// With no selection, or with Data that is not a Story (the as-cast gives null), the detail
        /// area falls back to the no-story texts.
        /// </summary>
        private void lstStories_Changed(Gadget source, float x, float y)
        {
            GameLogic.Stories.Story story = null;

            if (lstStories.SelectedItem != null)
            { story = (lstStories.SelectedItem.Data as GameLogic.Stories.Story); }

            updateStoryData(story);
        }

        private void btnNews_Released(Gadget source, float x, float y)
        {
            // Opens the news window with no data passed to it.
            OpenNewWindow(WindowTypes.news, null);   
        }
        
    }
}
