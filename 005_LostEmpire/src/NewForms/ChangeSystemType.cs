/*
 * A window for picking a planetary system's type from a row of nine buttons, each with a matching
 * image, built from an XML layout. A button's position in the list, cast to SystemTypes, is the
 * type it stands for. Hovering a button previews that type's name and description and raises
 * System_ViewOtherTypeStats; releasing it writes the type to the current system, raises
 * System_ChangedData and hides the window. The window is opened and closed through game events,
 * and each opening lays the buttons out according to whether the system is a capital and what the
 * player's race allows.
 */
using GameUI;
using System;
using System.Collections.Generic;
using ExcelLoader;
using LostEmpire.GameLogic;

namespace LostEmpire.NewForms
{
    class ChangeSystemType : Window
    {
        private Frame frame;
        private Button button0;
        private Image imgContainer;
        private Label lblDescription;
        private Label lblHeading;
        private Button button8;
        private Button btnExit;
        private Image image5;
        private Image image7;
        private Label lblSystemType;
        private Button button1;
        private Button button2;
        private Button button3;
        private Button button4;
        private Button button5;
        private Button button6;
        private Button button7;
        private Image image8;
        private Image image0;
        private Image image1;
        private Image image2;
        private Image image3;
        private Image image4;
        private Image image6;

        /// <summary>
        /// Parallel lists: the button and image at the same index belong together, and that index
        /// is the SystemTypes value. They are filled in numeric name order in the constructor, not
        /// in field declaration order.
        /// </summary>
        private List<Button> buttons = new List<Button>(9);
        private List<Image> images = new List<Image>(9);

        /// <summary>
        /// Horizontal span from button0 to button8 as laid out in the XML, measured once in the
        /// constructor; ArrangeButtons spreads visible buttons across it.
        /// </summary>
        private float lastButtonX;

        /// <summary>
        /// Binds each field to the layout control of the same name. It must run before any other
        /// member touches these fields, so the constructor calls it first. A control of the wrong
        /// kind fails the cast.
        /// </summary>
        void ReadControls()
        {
            frame = (Frame)controls["Frame"];
            button0 = (Button)controls["Button0"];
            imgContainer = (Image)controls["imgContainer"];
            lblDescription = (Label)controls["lblDescription"];
            lblHeading = (Label)controls["lblHeading"];
            button8 = (Button)controls["Button8"];
            btnExit = (Button)controls["btnExit"];
            image5 = (Image)controls["Image5"];
            image7 = (Image)controls["Image7"];
            lblSystemType = (Label)controls["lblSystemType"];
            button1 = (Button)controls["Button1"];
            button2 = (Button)controls["Button2"];
            button3 = (Button)controls["Button3"];
            button4 = (Button)controls["Button4"];
            button5 = (Button)controls["Button5"];
            button6 = (Button)controls["Button6"];
            button7 = (Button)controls["Button7"];
            image8 = (Image)controls["Image8"];
            image0 = (Image)controls["Image0"];
            image1 = (Image)controls["Image1"];
            image2 = (Image)controls["Image2"];
            image3 = (Image)controls["Image3"];
            image4 = (Image)controls["Image4"];
            image6 = (Image)controls["Image6"];
        }

        public ChangeSystemType(Player player, Gui gui) :
            base(player, gui, "Configuration\\Interface\\ChangeSystemType.xml")
        {
            ReadControls();
            LoadChangeSystemTypeLanguage();
            GameData.gameEventsManager.Register(GameEvents.request_ChangeSystemTypeToggle, new GameEvent(ToggleChangeSystemType));
            GameData.gameEventsManager.Register(GameEvents.request_ChangeSystemTypeClose, new GameEvent(CloseChangeSystemType));

            // Puts the frame's left edge 1.88 frame widths in from the right screen edge. For
            // example, with a screen width of 1920 and a frame width of 100, X is 1732, leaving a
            // gap of 88 on the right.
            frame.X = gui.ScreenWidth - frame.Width * 1.88f;

            // Read before ArrangeButtons ever moves a button, so it reflects the original layout.
            lastButtonX = button8.X - button0.X;
            imgContainer.Hollow = false;
            imgContainer.Enabled = true;

            // Entering the frame, rather than a button, resets the preview to the system's actual
            // type.
            frame.Enter += new Gadget.Event(button_Exit);

            buttons.Add(button0);
            images.Add(image0);
            buttons.Add(button1);
            images.Add(image1);
            buttons.Add(button2);
            images.Add(image2);
            buttons.Add(button3);
            images.Add(image3);
            buttons.Add(button4);
            images.Add(image4);
            buttons.Add(button5);
            images.Add(image5);
            buttons.Add(button6);
            images.Add(image6);
            buttons.Add(button7);
            images.Add(image7);
            buttons.Add(button8);
            images.Add(image8);

            foreach (Button button in buttons)
            {
                button.Released += new Gadget.Event(button_Released);
                button.Enter += new Gadget.Event(button_Enter);
            }
            btnExit.Released += new Gadget.Event(buttonExit_Released);
        }
        private void LoadChangeSystemTypeLanguage()
        {
            // Loads every section of the system panel sheet in the current language. Indexing a
            // missing section or key throws KeyNotFoundException.
            Dictionary<string, SheetSectionLanguage> loadedLanguage = SheetSectionLanguage.LoadAllSectionsLanguage(GameData.FormSheets["LANG_SYSTEMPANEL"], GameData.Language);
            Dictionary<string, string> headlines = loadedLanguage["Headlines"].LanguageList;
            lblHeading.Text = headlines["ChangeType"];
        }
        void button_Exit(Gadget source, float x, float y)
        {
            if (modInitiate.CurrentPlanetarySystem != null)
            {
                UpdateWindow(modInitiate.CurrentPlanetarySystem.SystemType);
                GameData.gameEventsManager.RaiseEvent(GameEvents.System_ViewOtherTypeStats,
                    modInitiate.CurrentPlanetarySystem.SystemType);
            }
        }

        void button_Enter(Gadget source, float x, float y)
        {
            if (modInitiate.CurrentPlanetarySystem != null)
            {
                // The hovered button's list index is cast to SystemTypes. The preview changes only
                // the text, because UpdateWindow still highlights the system's actual type.
                UpdateWindow((SystemTypes)buttons.IndexOf(source as Button));
                GameData.gameEventsManager.RaiseEvent(GameEvents.System_ViewOtherTypeStats,
                    (SystemTypes)buttons.IndexOf(source as Button));
            }
        }

        void button_Released(Gadget source, float x, float y)
        {
            // Commits the chosen type. Listeners then receive the whole system object, not just
            // the type.
            modInitiate.CurrentPlanetarySystem.SystemType = (SystemTypes)buttons.IndexOf(source as Button);
            GameData.gameEventsManager.RaiseEvent(GameEvents.System_ChangedData, modInitiate.CurrentPlanetarySystem);
            Visible = false;
        }

        void buttonExit_Released(Gadget source, float x, float y)
        {
            Visible = false;
        }

        void CloseChangeSystemType(GameEvents gameEvent, Object data)
        {
            Visible = false;
        }

        void ToggleChangeSystemType(GameEvents gameEvent, Object data)
        {
            // Each toggle event flips visibility, and the layout and texts are rebuilt only when
            // the window is being opened.
            Visible = !Visible;
            if (Visible)
            {
                // A capital keeps only button7 enabled; any other type starts with every button
                // enabled and none toggled.
                if (modInitiate.CurrentPlanetarySystem.SystemType == SystemTypes.Capital)
                {
                    foreach (Button button in buttons)
                    {
                        if (button != button7)
                        {
                            button.Enabled = false;
                        }
                    }
                }
                else
                {
                    foreach (Button button in buttons)
                    {
                        button.Enabled = true;
                        button.Toggle = false;
                    }
                }

                ArrangeButtons();

                UpdateWindow(modInitiate.CurrentPlanetarySystem.SystemType);
            }
        }

        /// <summary>
        /// Shows the buttons that apply to the current system and spaces them evenly between
        /// button0's X and lastButtonX.
        /// </summary>
        void ArrangeButtons()
        {
            if (modInitiate.CurrentPlanetarySystem.SystemType == SystemTypes.Capital)
            {
                button7.Visible = true;
                image7.Visible = true;
                for (int i = 0; i < buttons.Count; i++)
                {
                    if (buttons[i] != button7)
                    {
                        buttons[i].Visible = false;
                        images[i].Visible = false;
                    }
                }
                // Centres the single capital button within its parent.
                button7.X = button7.Parent.Width / 2f - button7.Width / 2f;
                image7.X = button7.X;
            }
            else
            {
                // Button8 is offered only if the race has the TwoStars bonus and the player has no
                // second capital yet, or this system already is it.
                if (modInitiate.CurrentPlayer.RaceDescription.RaceBonuses[RaceSpecials.TwoStars] != null &&
                    (modInitiate.CurrentPlayer.SecondCapital == null || modInitiate.CurrentPlayer.SecondCapital == modInitiate.CurrentPlanetarySystem))
                {
                    button7.Visible = false;
                    image7.Visible = false;
                    for (int i = 0; i < buttons.Count - 2; i++)
                    {
                        buttons[i].Visible = true;
                        images[i].Visible = true;

                        // Seven buttons (0 to 6) share the span in sevenths, so button8 becomes
                        // the eighth evenly spaced slot. For example, with lastButtonX = 420 they
                        // sit 60 apart and button8 lands at 420.
                        buttons[i].X = button0.X + (float)i * lastButtonX / (buttons.Count - 2);
                        images[i].X = button0.X + (float)i * lastButtonX / (buttons.Count - 2);
                    }

                    // Puts button8 back at its original XML position, the far end of the span.
                    button8.X = button0.X + (float)1 * lastButtonX / 1;
                    image8.X = button8.X;

                    button8.Visible = true;
                    image8.Visible = true;
                }
                else
                {
                    button7.Visible = false;
                    image7.Visible = false;
                    button8.Visible = false;
                    image8.Visible = false;
                    for (int i = 0; i < buttons.Count - 2; i++)
                    {
                        buttons[i].Visible = true;
                        images[i].Visible = true;

                        // With button8 hidden, the span is divided into sixths so button6 takes
                        // the last slot. For example, with lastButtonX = 420 the buttons sit 70
                        // apart.
                        buttons[i].X = button0.X + (float)i * lastButtonX / (buttons.Count - 3);
                        images[i].X = button0.X + (float)i * lastButtonX / (buttons.Count - 3);
                    }
                }
            }
        }

        /// <summary>
        /// Sets the name and description for the given type. The highlighted button always follows
        /// the current system's real type, whatever type is being previewed.
        /// </summary>
        void UpdateWindow(SystemTypes systemType)
        {
            lblSystemType.Text = LanguageData.getSystemType(systemType, GameData.Language);
            lblDescription.WordWrap = true;
            lblDescription.Text = SystemSettings.TypeModifiers[systemType].Description;

            // Clears every toggle before setting one, so at most one button appears selected.
            foreach (Button button in buttons)
            {
                button.Enabled = true;
                button.Toggle = false;
            }
            buttons[(int)modInitiate.CurrentPlanetarySystem.SystemType].Toggle = true;
        }

        /// <summary>
        /// Fixed prefix this window reports to the base class in place of the default.
        /// </summary>
        public override string GadgetAdressPrefix
        {
            get
            {
                return "ChangeSystemType";
            }
        }
    }
}
