/*
 * Shows a side panel of this turn's news that slides in from the left edge, with up to twelve item
 * buttons cascading in beside it and an extra button when the items overflow. The constructor
 * loads the layout and parks the panel mostly off-screen. Initialize must run next to build the
 * buttons. TurnUpdate then refills the buttons from modNews.CurrentNewsItems, and Update animates
 * their positions every frame. The hover state set by Enter/Exit events, together with the item
 * count, decides whether the panel opens or retracts, and a click acts on the NewsItem stored in
 * the button's Data.
 */
using System;
using System.Collections.Generic;

using Microsoft.DirectX;

using Pollux.MDXEngine;

using GameUI;

using LostEmpire.GameLogic;
using LostEmpire.NewForms;
using LostEmpire.GameLogic.News;
using LostEmpire.NewForms.WindowManagment;
using ExcelLoader;

namespace LostEmpire.NewForms.News
{
    class NewsFrame : Window
    {
        //panels
        Panel news;

        //buttons
        Button btnNews;

        //labels
        Label lblNews;

        WindowManager windowManager;
        //misc
        bool newsHover = false;

        /// <summary>
        /// Retracted X of the news panel, set once in the constructor; Update never moves the panel
        /// further left than this.
        /// </summary>
        float newsHiddenX;

        /// <summary>
        /// Created in Initialize with twelve entries; slot 0 is the topmost button, and TurnUpdate
        /// fills the slots from the bottom up.
        /// </summary>
        List<Button> newsButtons;
        /// <summary>
        /// Shown below the last item button only when there are more news items than slots.
        /// </summary>
        Button newsEndButton;

        private void ReadControls()
        {
            news = (Panel)controls["news"];
            btnNews = (Button)controls["btnNews"];
            lblNews = (Label)controls["lblNews"];
        }

        public NewsFrame(Player player, Gui gui, WindowManager windowManager)
            : base(player, gui, @"Configuration\Interface\news.xml")
        {
            this.windowManager = windowManager;
            ReadControls();

            // Leaves 10.5% of the panel on screen as a tab: a width of 400 gives X = -400 + 42 =
            // -358.
            newsHiddenX = news.X = -news.Width + news.Width * 0.105f;
            // The panel and btnNews both drive the same hover flag, which Update reads to open or
            // retract the panel.
            news.Enter += new Gadget.Event(news_Enter);
            news.Exit += new Gadget.Event(news_Exit);

            btnNews.Enter += new Gadget.Event(news_Enter);
            btnNews.Exit += new Gadget.Event(news_Exit);

            Visible = true;
            InitializeText();
        }
        private void InitializeText()
        {
            Dictionary<string, Sheet> langForms = GameData.FormSheets;
            this.lblNews.Text = langForms["LANG_NEWS"].Sections["Buttons"][GameData.Language, "news"];
        }

        void news_Exit(Gadget source, float x, float y)
        {
            newsHover = false;
        }

        void news_Enter(Gadget source, float x, float y)
        {
            newsHover = true;
        }

        public void Initialize(Gui gui)
        {
            // Buttons are 35 high on a 40 pitch, leaving 5 between them; with news.Y = 100 the
            // first sits at Y 150, the twelfth at 590 and the end button at 630.
            int buttonX = 200;
            int buttonY = 35;
            newsButtons = new List<Button>(12);
            btnNews.Released +=new Gadget.Event(newsButton_Released);
            // The list's capacity of 12 doubles as the number of buttons created.
            for (int i = 0; i < newsButtons.Capacity; i++)
            {
                newsButtons.Add(new Button(gui, 0, (news.Y + 50 + i * 40), buttonX, buttonY));
                newsButtons[i].SetDesign("newsLocationFrame");
                newsButtons[i].Font = "Tahoma";
                newsButtons[i].FontSize = 20f;
                newsButtons[i].Text = "1";
                // Buttons start hidden; TurnUpdate shows them and parks them off-screen.
                newsButtons[i].Visible = false;
                newsButtons[i].Label.Color = new Color(255, 255, 160);
                newsButtons[i].Released +=new Gadget.Event(NewStarmap_Released);
            }
            newsEndButton = new Button(gui, 0, (newsButtons[newsButtons.Count - 1].Y + 40), buttonX, buttonY);
            newsEndButton.SetDesign( "newsLocationFrame");
            newsEndButton.Font = newsButtons[0].Font;
            newsEndButton.FontSize = 20f;
            newsEndButton.Visible = false;
            newsEndButton.Text = "Additional items \n check news";
            newsEndButton.Label.Color = new Color(255, 50, 50);
        }

        void NewStarmap_Released(Gadget source, float x, float y)
        {
            // Data holds the NewsItem assigned by TurnUpdate. Items with a location center the
            // star map, invention items ask for the science window, and any other type does
            // nothing.
            NewsItem item = source.Data as NewsItem;
            if (item.HasLocation)
            {
                CenterStarMap(item.X, item.Y, false);
            }
            else if (item.NewsType == NewsType.NewInvention)
            {
                GameEventsManager.Instance.RaiseEvent(GameEvents.request_openNewWindow, WindowTypes.science);
            }
        }

        void newsButton_Released(Gadget source, float x, float y)
        {
            // Clicking the tab requests the full news window through the game-wide event manager
            // instead of opening it directly.
            GameEventsManager.Instance.RaiseEvent(GameEvents.request_openNewWindow, WindowTypes.news);
        }


        public void TurnUpdate()
        {
            // Every button is hidden and parked one width left of the screen, so Update slides the
            // shown ones back in after each turn.
            for (int i = 0; i < newsButtons.Count; i++)
            {
                newsButtons[i].X = -newsButtons[i].Width;
                newsButtons[i].Visible = false;
            }
            int maxI = Math.Min(newsButtons.Count, modNews.CurrentNewsItems.Count);
            // Items fill the slots in reverse: with 3 items, item 0 goes to button 2, item 1 to
            // button 1 and item 2 to button 0 at the top.
            int j = maxI - 1;

            for (int i = 0; i < maxI; i++)
            {
                NewsItem item = modNews.CurrentNewsItems[i];
                newsButtons[j].Visible = true;
                newsButtons[j].Text = item.Caption + "\n" + item.CaptionVariable;
                newsButtons[j].Label.Color = modNews.GetNewsColor(item);
                newsButtons[j].Data = item;

                if (item.HasLocation || item.NewsType == NewsType.NewInvention)
                {
                    newsButtons[j].SetDesign("newsLocationFrame");
                }
                else
                {
                    newsButtons[j].SetDesign("newsLocationFrame");
                }
                j--;
            }
            // When there are more items than the twelve slots, the extra items get no button, and
            // the end button points the player to the full news window.
            if (newsButtons.Count < modNews.CurrentNewsItems.Count)
            {
                newsEndButton.Visible = true;
            }
            else
            {
                newsEndButton.Visible = false;
            }
            newsEndButton.X = -newsEndButton.Width;
        }

        public void Update(GameTime gameTime)
        {
            try
            {
                // Returns early when the end button is hidden, the panel is fully open at -10 and
                // the slot indexed by the last item has reached X 0.
                if (newsEndButton.Visible == false
                    && modNews.CurrentNewsItems.Count > 0
                    && newsButtons.Count <= modNews.CurrentNewsItems.Count
                    && newsButtons[modNews.CurrentNewsItems.Count - 1].X == 0
                    && news.X == -10)
                {
                    return;
                }
                if (newsHover || modNews.CurrentNewsItems.Count > 0)
                {
                    // X is negative, so each frame adds 2·dt of the remaining distance and eases
                    // toward the open position: at X -200 and dt 0.016 it moves 6.4, to -193.6.
                    // The clamp at -10 is needed because the proportional step never quite
                    // arrives.
                    news.X += Math.Abs(news.X * 2) * gameTime.ElapsedTime;
                    if (news.X > -10.01f)
                        news.X = -10;
                }
                else
                {
                    // Retracting adds a constant 15 per frame on top of the proportional step,
                    // then clamps at newsHiddenX.
                    news.X -= (15 + Math.Abs(news.X * 2) * gameTime.ElapsedTime);
                    if (news.X < newsHiddenX)
                        news.X = newsHiddenX;
                }
                // Once the end button has arrived, the item buttons are treated as settled.
                if (newsEndButton.Visible == true && newsEndButton.X == 0)
                {
                    return;
                }
                if (newsButtons[0].Visible == true)
                {
                    newsButtons[0].X += Math.Abs(newsButtons[0].X * 2) * gameTime.ElapsedTime;
                    if (newsButtons[0].X > -0.01f)
                        newsButtons[0].X = 0;
                }
                // Each button starts sliding only after the one above it is within 50 of the left
                // edge, which produces the cascading entrance.
                for (int i = 1; i < newsButtons.Count; i++)
                {
                    if (newsButtons[i].Visible == true)
                    {
                        if (newsButtons[i - 1].X > -50)
                        {
                            newsButtons[i].X += Math.Abs(newsButtons[i].X * 2) * gameTime.ElapsedTime;
                            if (newsButtons[i].X > -0.01f)
                                newsButtons[i].X = 0;
                        }
                    }
                }
                // The end button follows the same rule, waiting for the last slot.
                if (newsEndButton.Visible == true && newsButtons[newsButtons.Count - 1].X > -50)
                {
                    newsEndButton.X += Math.Abs(newsEndButton.X * 2) * gameTime.ElapsedTime;
                    if (newsEndButton.X > -0.01f)
                        newsEndButton.X = 0;
                }
            }

            catch(Exception)
            {

            }
        }

        public override string GadgetAdressPrefix
        {
            get { return "NewsFrame"; }
        }
    }
}
