/*
 * Lets the player pick a set of galaxy generation parameters from XML files, previews a galaxy
 * generated from them seen from above, and passes the chosen galaxy and its parameters to
 * GalaxyChosen subscribers. The constructor loads every parameter file once. Show then filters
 * these sets by the number of human players and puts them into the list box; each row is a clone
 * of the hidden template image, and its Data holds the row's GenerationParameters. A selection
 * change or the generate button produces a new galaxy, recomputes the camera bounds and redraws
 * the preview texture. The drag, wheel and bounds methods share the camera state (position,
 * zoomLevel, min, max) and finish with LimitView and then SetupView. The preview and wheel
 * handlers are attached only while the window is shown.
 */
namespace LostEmpire.NewForms.StartNewGame
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using System.IO;
    using LostEmpire.GameLogic;
    using ExcelLoader;
    using Oblato.GalaxyGeneration;

    using Microsoft.DirectX;
    using Microsoft.DirectX.Direct3D;
    using Pollux.MDXEngine;
    using LostEmpire.NewStarmapStuff;

    using GameUI;
    using Window = LostEmpire.NewForms.Window;

    class GalaxySelection : Window
    {
        /// <summary>
        /// Delegat welcher bei Druuck auf die OK-Taste gefeuert wird.
        /// </summary>
        public event GalaxyChosenHandler GalaxyChosen;
        /// <summary>
        /// Subscribers receive the generated galaxy together with the parameters that produced it.
        /// btnAccept_Released raises the event only when both are set.
        /// </summary>
        public delegate void GalaxyChosenHandler(Galaxy galaxy, GenerationParameters param);

        #region Steuerelement Variablen

        private GameUI.Panel pnlStartNewGame;
        private GameUI.Frame frmStory;
        private GameUI.ListBox listBox;
        private GameUI.Button buttonName;
        private GameUI.Button buttonSize;
        private GameUI.Button buttonDistance;
        private GameUI.Button buttonInhabitans;
        private GameUI.Button buttonPlayers;
        private GameUI.Frame frameDetails;
        private GameUI.Label labelGalaxyDetails;
        private GameUI.ListBox listBoxDescription;
        private GameUI.Label labelDescriptionValue;	//WICHTIG: die Labels sind "versteckt" in listbox!
        private GameUI.Button btnAccept;
        private GameUI.Label labelHeadline;
        private GameUI.Frame galaxyImageFrame;
        private GameUI.Image imageGalaxy;
        private GameUI.Button buttonGenerate;
        private GameUI.Label labelCurrentGalaxy;
        private GameUI.Label labelGenerate;
        private GameUI.Button btnGenerate;
        private GameUI.Image element;//TEMPLATE
        private GameUI.Label labelName;
        private GameUI.Label labelInhabitans;
        private GameUI.Label labelPlayers;
        private GameUI.Label labelDistance;
        private GameUI.Label labelSize;

        #endregion

        /// <summary>
        /// Every parameter set loaded from the configuration folder. It is filled once in the
        /// constructor and never filtered.
        /// </summary>
        private List<GenerationParameters> allGalaxies;
        /// <summary>
        /// The part of allGalaxies with at least numberOfPlayer human slots. CreateGalaxyList
        /// rebuilds it on each Show.
        /// </summary>
        private List<GenerationParameters> currentGalaxyList;
        /// <summary>
        /// Galaxy shown in the preview and handed out on accept. Each generation replaces it, and
        /// it is set to null when the selection is lost outside a sort.
        /// </summary>
        private Galaxy currentGalaxy;
        /// <summary>
        /// Parameters of the selected row, read from the row's Data. While it is null, neither
        /// generation nor accept does anything.
        /// </summary>
        private GenerationParameters currentGenerationParameters;

        /// <summary>
        /// true, wenn die spiel nicht über ein savegame sondern über "freies spiel" gestartet wird.
        /// </summary>
        private bool isCustomGame;

        /// <summary>
        /// Lookup-Table für die Distanzen in Lichtjahren zwischen den Startgalaxien.
        /// </summary>
        private static Dictionary<PlayerDistances, int> distanceChoices;

        /// <summary>
        /// Welche Strings sollen in der Liste für die jeweilige Distanz verwendet werden?
        /// </summary>
        private static Dictionary<PlayerDistances, string> distanceChoicesStrings;

        /// <summary>
        /// Generator für die Galaxien
        /// </summary>
        private GalaxyGenerator generator;

        /// <summary>
        /// Anzahl der menschlichen Spieler im Spiel
        /// </summary>
        private int numberOfPlayer;

        /// <summary>
        /// Difference between the camera target and the clicked point in world units. Click sets
        /// it, so a following drag moves the view relative to where it was grabbed instead of
        /// jumping.
        /// </summary>
        private Vector3 offsetClick;
        /// <summary>
        /// Camera target on the galaxy plane. Only X and Z change; Y stays 0.
        /// </summary>
        private Vector3 position;
        /// <summary>
        /// Camera height above the plane, which also scales how far a drag moves the view.
        /// LimitView keeps it between 1500 and maxZoomLevel.
        /// </summary>
        private float zoomLevel;
        /// <summary>
        /// Diagonal of the galaxy's X/Z extent, set by CalcGalaxyBoundingBox and used as the upper
        /// zoom limit.
        /// </summary>
        private float maxZoomLevel;

        /// <summary>
        /// True while sort rebuilds the list. During that time listBox_Changed and
        /// buttonGenerate_Released leave the current parameters and galaxy untouched, even while
        /// the list is briefly empty.
        /// </summary>
        private bool isSorting;

        /// <summary>
        /// Bounding box of the current galaxy in camera space. Only X and Z are meaningful, because
        /// each system's Y coordinate is stored in Z.
        /// </summary>
        private Vector3 min;
        private Vector3 max;

        /// <summary>
        /// Renders the preview galaxy whose texture is put on imageGalaxy. SetupView sets its View
        /// matrix.
        /// </summary>
        GalaxyDisplayroom galaxyDisplayRoom;

        /// <summary>
        /// Last device passed to LoadGraphicsContent.
        /// </summary>
        Device device;

        /// <summary>
        /// Source of mouse wheel events. Its handler is attached when the window is shown and
        /// removed when it is hidden.
        /// </summary>
        private InputBroadCaster inputBroadCaster;

        /// <summary>
        /// Looks up each control by its layout name and casts it to the expected control type. A
        /// control of a different type makes the cast throw. The other fields depend on this, so
        /// the constructor calls it before anything else.
        /// </summary>
        private void ReadControls()
        {
            pnlStartNewGame = (GameUI.Panel) controls["pnlStartNewGame"];
            frmStory = (GameUI.Frame) controls["frmStory"];
            listBox = (GameUI.ListBox) controls["ListBox"];
            buttonName = (GameUI.Button) controls["ButtonName"];
            buttonSize = (GameUI.Button) controls["ButtonSize"];
            buttonDistance = (GameUI.Button) controls["ButtonDistance"];
            buttonInhabitans = (GameUI.Button) controls["ButtonInhabitans"];
            buttonPlayers = (GameUI.Button) controls["ButtonPlayers"];
            frameDetails = (GameUI.Frame) controls["frameDetails"];
            labelGalaxyDetails = (GameUI.Label) controls["LabelGalaxyDetails"];
            listBoxDescription = (GameUI.ListBox) controls["ListBoxDescription"];
            labelDescriptionValue = (GameUI.Label) controls["LabelDescriptionValue"];
            btnAccept = (GameUI.Button) controls["btnAccept"];
            labelHeadline = (GameUI.Label) controls["LabelHeadline"];
            galaxyImageFrame = (GameUI.Frame) controls["galaxyImageFrame"];
            imageGalaxy = (GameUI.Image) controls["ImageGalaxy"];
            buttonGenerate = (GameUI.Button) controls["ButtonGenerate"];
            labelCurrentGalaxy = (GameUI.Label) controls["LabelCurrentGalaxy"];
            labelGenerate = (GameUI.Label) controls["LabelGenerate"];
            btnGenerate = (GameUI.Button) controls["btnGenerate"];
            element = (GameUI.Image) controls["element"];
            labelName = (GameUI.Label) controls["LabelName"];
            labelInhabitans = (GameUI.Label) controls["LabelInhabitans"];
            labelPlayers = (GameUI.Label) controls["LabelPlayers"];
            labelDistance = (GameUI.Label) controls["LabelDistance"];
            labelSize = (GameUI.Label) controls["LabelSize"];
        }

        /// <summary>
        /// Measures the extent of the systems, mapping each system's Position.Y onto the camera's Z
        /// axis, then resets the camera to show the whole galaxy. Example: systems spanning X from
        /// -2000 to 2000 and Y from -1000 to 2000 give an extent of (4000, 3000), so maxZoomLevel
        /// and zoomLevel both become 5000; the target at the origin is then clamped into the box.
        /// </summary>
        private void CalcGalaxyBoundingBox(Galaxy galaxy)
        {
            // Both bounds start at the opposite extremes so the first system sets them. The Y
            // parts of min and max are never updated.
            this.min = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue);
            this.max = new Vector3(float.MinValue, float.MinValue, float.MinValue);

            foreach (GalaxySystem system in galaxy.systems)
            {
                if (system.Position.X < this.min.X)
                {
                    this.min.X = system.Position.X;
                }

                if (system.Position.Y < this.min.Z)
                {
                    this.min.Z = system.Position.Y;
                }

                if (system.Position.X > this.max.X)
                {
                    this.max.X = system.Position.X;
                }

                if (system.Position.Y > this.max.Z)
                {
                    this.max.Z = system.Position.Y;
                }
            }

            // The diagonal of the X/Z rectangle becomes the highest zoom, so the widest view
            // covers the galaxy's full span.
            Vector2 vector = new Vector2(this.max.X - this.min.X, this.max.Z - this.min.Z);
            this.maxZoomLevel = vector.Length();
            this.zoomLevel = this.maxZoomLevel;
            this.position = new Vector3(0.0f, 0.0f, 0.0f);
            // Zoom is clamped here as well. If the diagonal is below 1500, LimitView raises
            // zoomLevel to 1500, because the lower bound is checked first.
            LimitView();
            SetupView();
        }

        /// <summary>
        /// Runs when the window is shown. It hooks the preview's click, drag and wheel handlers,
        /// enables the image and resets the camera to height 3000 over the origin. Each call adds
        /// the handlers again, so it must stay paired with WearDownGalaxyControls on hide.
        /// </summary>
        private void SetupGalaxyControls()
        {
            this.imageGalaxy.Click += new Gadget.Event(this.imageGalaxy_Click);
            this.imageGalaxy.Pressing += new Gadget.Event(this.imageGalaxy_Pressing);
            this.imageGalaxy.Hollow = false;
            this.imageGalaxy.Enabled = true;
            this.zoomLevel = 3000f;
            this.position = new Vector3(0, 0, 0);
            SetupView();
            this.inputBroadCaster.MouseWheelEvent += new Pollux.MDXEngine.WheelEvent(inputBroadCaster_MouseWheelEvent);
        }

        /// <summary>
        /// Removes the handlers added in SetupGalaxyControls. A new delegate for the same method on
        /// the same instance compares equal to the one added, so the removal matches.
        /// </summary>
        private void WearDownGalaxyControls()
        {
            this.imageGalaxy.Click -= new Gadget.Event(this.imageGalaxy_Click);
            this.imageGalaxy.Pressing -= new Gadget.Event(this.imageGalaxy_Pressing);
            this.inputBroadCaster.MouseWheelEvent -= new Pollux.MDXEngine.WheelEvent(inputBroadCaster_MouseWheelEvent);
        }

        /// <summary>
        /// Zooms by a fraction of the current height, so every wheel step changes the view by the
        /// same proportion. Example: a delta of 120 at zoom 5000 gives 5000 - 120*0.002*5000 =
        /// 3800; a delta of -120 gives 6200 before clamping.
        /// </summary>
        void inputBroadCaster_MouseWheelEvent(int deltaValue, int value, SpecialKeys specialKeys)
        {
            this.zoomLevel -= deltaValue * 0.002f * this.zoomLevel;
            this.LimitView();
            this.SetupView();
        }

        /// <summary>
        /// Clamps the camera target into the galaxy's X/Z bounding box and zoomLevel into
        /// 1500..maxZoomLevel. Every method that moves the camera calls this before SetupView.
        /// </summary>
        private void LimitView()
        {
            if (position.X < min.X)
            {
                position.X = min.X;
            }
            else if (position.X > max.X)
            {
                position.X = max.X;
            }
            if (position.Z < min.Z)
            {
                position.Z = min.Z;
            }
            else if (position.Z > max.Z)
            {
                position.Z = max.Z;
            }
            // When maxZoomLevel is below 1500, this lower bound wins.
            if (zoomLevel < 1500f)
            {
                zoomLevel = 1500f;
            }
            else if (zoomLevel > maxZoomLevel)
            {
                zoomLevel = maxZoomLevel;
            }
        }

        /// <summary>
        /// Drag handler. It turns the pointer position into an offset from the image centre, with
        /// each coordinate running from -0.5 to 0.5, scales it by zoomLevel and adds offsetClick.
        /// Example: on a 400 pixel wide image, x = 300 gives normedX = 0.25, which at zoom 4000 is
        /// -1000 world units on X. X is negated here while Y is not.
        /// </summary>
        private void imageGalaxy_Pressing(Gadget source, float x, float y)
        {
            float normedX = (x - imageGalaxy.Width * 0.5f) / imageGalaxy.Width;
            float normedY = (y - imageGalaxy.Height * 0.5f) / imageGalaxy.Height;
            // offsetClick holds the position minus this same product at the last Click. Adding it
            // keeps the grabbed point under the pointer.
            this.position = new Vector3(-normedX * zoomLevel, 0, normedY * zoomLevel) + offsetClick;
            LimitView();
            SetupView();
        }

        /// <summary>
        /// Records the offset between the current target and the clicked point without moving the
        /// camera. The next Pressing at the same pixel therefore reproduces the current position.
        /// </summary>
        private void imageGalaxy_Click(Gadget source, float x, float y)
        {
            float normedX = (x - imageGalaxy.Width * 0.5f) / imageGalaxy.Width;
            float normedY = (y - imageGalaxy.Height * 0.5f) / imageGalaxy.Height;
            Vector3 temp = new Vector3(-normedX * zoomLevel, 0, normedY * zoomLevel);
            offsetClick = this.position - temp;
            this.SetupView();
        }

        /// <summary>
        /// Places the camera zoomLevel units above the target, looking straight down with +Z as
        /// screen up. The galaxy's Y axis, stored in Z, therefore points up in the preview.
        /// </summary>
        private void SetupView()
        {
            galaxyDisplayRoom.View = Matrix.LookAtLH(new Vector3(position.X, zoomLevel, position.Z), new Vector3(position.X, 0, position.Z), new Vector3(0, 0, 1));
        }

        public GalaxySelection(Player player, Gui gui, string fileMenu, Dictionary<string, Sheet> sheetData,
            Framework framework,
            GalaxyGenerator galaxyGenerator,
            InputBroadCaster inputBroadCaster) : base(player, gui, fileMenu)
        {
            // This must come first because the lines below use the control fields.
            ReadControls();
            this.inputBroadCaster = inputBroadCaster;
            //Alle Configfiles holen
            string[] galaxyFiles = Directory.GetFiles("Configuration/Galaxies");

            //Laden der Generationsparameter
            allGalaxies = new List<GenerationParameters>();
            GenerationParameters galaxy;
            // Each file in Configuration/Galaxies, a path relative to the working directory, is
            // loaded as one parameter set. The list rows follow this load order until the user
            // sorts.
            foreach (string generationParameterFileName in galaxyFiles)
            {
                galaxy = GenerationParameters.LoadFromXML(generationParameterFileName);
                allGalaxies.Add(galaxy);
            }

            this.btnGenerate.Released += new Gadget.Event(this.buttonGenerate_Released);
            this.btnAccept.Released += new Gadget.Event(this.btnAccept_Released);
            this.listBox.Changed += new Gadget.Event(this.listBox_Changed);
            this.buttonName.Released += new Gadget.Event(this.sortByName);
            this.buttonSize.Released += new Gadget.Event(this.sortBySize);
            this.buttonDistance.Released += new Gadget.Event(this.sortByDistance);
            this.buttonInhabitans.Released += new Gadget.Event(this.sortByMinorRaces);
            this.buttonPlayers.Released += new Gadget.Event(this.sortByPlayers);

            // Galaxies for list selections come from this generator. The galaxyGenerator argument
            // only produces the first preview below.
            generator = new GalaxyGenerator();

            this.listBox.ItemsShowed = 0;			// Eintragsfeld begrenzen

            // The description label is the only item of listBoxDescription and its height follows
            // its text. listBox_Changed re-adds it after each text change.
            this.labelDescriptionValue.AdjustHeightToTextHeight = true;
            this.listBoxDescription.ItemsShowed = 0;
            this.listBoxDescription.AddItem(labelDescriptionValue);

            // Hidden template; CreateGalaxyList clones it for each row.
            element.Visible = false;

            // InitChoices and LoadLanguage fill the two static tables that GetDistanceDescription
            // reads. That static method therefore works only after a GalaxySelection has been
            // constructed.
            this.InitChoices();

            this.LoadLanguage();

            galaxyDisplayRoom = new GalaxyDisplayroom();
            // First preview, generated from a fixed configuration file and shown before any list
            // selection.
            galaxyDisplayRoom.ShowGalaxy(galaxyGenerator.Generate(GenerationParameters.LoadFromXML("Configuration\\Galaxies\\4spirals_large_dist"), false), false);

            // These events tie the handler registration to the window's visibility.
            this.WindowShown += new Window.WindowEventWithSender(this.GalaxySelection_WindowShown);
            this.WindowHidden += new Window.WindowEventWithSender(this.GalaxySelection_WindowHidden);
        }

        /// <summary>
        /// Wird gefeuert, wenn das Fenster versteckt wird.
        /// </summary>
        /// <param name="sender"></param>
        void GalaxySelection_WindowHidden(Window sender)
        {
            this.WearDownGalaxyControls();
        }

        void GalaxySelection_WindowShown(Window sender)
        {
            this.SetupGalaxyControls();
        }

        /// <summary>
        /// Übersetzungen laden
        /// </summary>
        private void LoadLanguage()
        {
            // Texts come from the sheet's "Labels", "Buttons" and "StartingDistances" sections in
            // the current game language. A missing section or key makes the dictionary lookup
            // throw KeyNotFoundException.
            Sheet sheet = GameData.FormSheets["LANG_GALAXYSELECTION"];
            Dictionary<string, SheetSectionLanguage> languageData;
            languageData = SheetSectionLanguage.LoadAllSectionsLanguage(sheet, GameData.Language);

            Dictionary<string, string> languageTexts;
            languageTexts = languageData["Labels"].LanguageList;

            this.labelCurrentGalaxy.Text = languageTexts["CurrentGalaxy"];
            this.labelHeadline.Text = languageTexts["GalaxySelection"];			//Headline
            this.labelGalaxyDetails.Text = languageTexts["GalaxyDescription"];
            this.labelGenerate.Text = languageTexts["LabelGenerate"];

            //Buttons
            languageTexts = languageData["Buttons"].LanguageList;
            this.btnGenerate.Text = languageTexts["Generate"];
            this.buttonName.Text = languageTexts["Name"];
            this.buttonSize.Text = languageTexts["Size"];
            this.buttonDistance.Text = languageTexts["Distance"];
            this.buttonInhabitans.Text = languageTexts["Inhabitans"];
            this.buttonPlayers.Text = languageTexts["Players"];
            this.btnAccept.Text = languageTexts["Accept"];

            //Abstaende
            distanceChoicesStrings = new Dictionary<PlayerDistances, string>();
            // This static table is rebuilt by each constructed window and shared with
            // GetDistanceDescription.
            languageTexts = languageData["StartingDistances"].LanguageList;
            distanceChoicesStrings[PlayerDistances.VeryShort] = languageTexts["VeryClose"];
            distanceChoicesStrings[PlayerDistances.Short] = languageTexts["Close"];
            distanceChoicesStrings[PlayerDistances.Medium] = languageTexts["Medium"];
            distanceChoicesStrings[PlayerDistances.Long] = languageTexts["Far"];
            distanceChoicesStrings[PlayerDistances.VeryLong] = languageTexts["VeryFar"];
        }

        /// <summary>
        /// Lädt den Grafik Content des Fensters neu.
        /// Diese Methode wird immer dann aufgerufen, wenn sich am Gerät was ändert (z.B. Auflösung).
        /// </summary>
        public void LoadGraphicsContent(bool loadAllContent, Device device)
        {
            // Stores the device and passes the reload on to the preview room.
            this.device = device;
            this.galaxyDisplayRoom.LoadGraphicsContent(device, loadAllContent);
        }
        /// <summary>
        /// Entlädt den Grafik Content des Fensters.
        /// Diese Methode wird immer dann aufgerufen, wenn sich am Gerät was ändert (z.B. Auflösung).
        /// </summary>
        public void UnloadGraphicsContent(bool unloadAllContent)
        {
            this.galaxyDisplayRoom.UnloadGraphicsContent(unloadAllContent);
        }

        /// <summary>
        /// Alles was sich aktualisieren muss passiert hier.
        /// </summary>
        /// <param name="gameTime"></param>
        public void Update(GameTime gameTime)
        {
            galaxyDisplayRoom.Update(gameTime,false);
        }

        /// <summary>
        /// Hier wird die Grafik gerendert.
        /// </summary>
        public void Render(Device device, GameTime gameTime)
        {
            // Draws the preview galaxy with the device given here.
            this.galaxyDisplayRoom.Render(device, false);
        }

        /// <summary>
        /// Hier befüllen wir unsere Lookup Tabelle für die Distanzen
        /// </summary>
        private void InitChoices()
        {
            // Upper limits in light years used by GetDistanceDescription. A distance falls into
            // the first category whose value it is below. The VeryLong value is never compared,
            // because every distance from 11000 up is already VeryLong.
            distanceChoices = new Dictionary<PlayerDistances, int>();
            distanceChoices[PlayerDistances.VeryShort] = 2500;
            distanceChoices[PlayerDistances.Short] = 4500;
            distanceChoices[PlayerDistances.Medium] = 7000;
            distanceChoices[PlayerDistances.Long] = 11000;
            distanceChoices[PlayerDistances.VeryLong] = 100000;
        }

        /// <summary>
        /// Vergleichsmethode für generische Listensortierung
        /// </summary>
        /// <param name="name1">erstes zu vergleichendes item</param>
        /// <param name="name2">zweites zu vergleichendes item</param>
        /// <returns></returns>
        private int CompareByName(GameUI.Gadget name1, GameUI.Gadget name2)
        {
            // Child 0 of each row holds the galaxy name set in CreateGalaxyList. string.CompareTo
            // compares culture-sensitively.
            string item1 = ((GameUI.Label)name1.Children[0]).Text;
            string item2 = ((GameUI.Label)name2.Children[0]).Text;

            return item1.CompareTo(item2);
        }

        /// <summary>
        /// Orders rows ascending by the numberOfSystems in each row's Data, returning 1, 0 or -1.
        /// </summary>
        private int CompareBySize(GameUI.Gadget name1, GameUI.Gadget name2)
        {
            int item1 = (int)((GenerationParameters)name1.Data).numberOfSystems;
            int item2 = (int)((GenerationParameters)name2.Data).numberOfSystems;

            if (item1 > item2)
            {
                return 1;
            }
            else if (item1 == item2)
            {
                return 0;
            }
            else
            {
                return -1;
            }
        }

        /// <summary>
        /// Vergleichsmethode für generische Listensortierung
        /// </summary>
        /// <param name="name1">erstes zu vergleichendes item</param>
        /// <param name="name2">zweites zu vergleichendes item</param>
        /// <returns></returns>
        private int CompareByPlayers(GameUI.Gadget name1, GameUI.Gadget name2)
        {
            // Ascending by the number of human player slots, the value shown in child label 2.
            int item1 = (int)((GenerationParameters)name1.Data).playerParameters[(int)GenerationPlayerTypes.Player].numberOfPlayers;
            int item2 = (int)((GenerationParameters)name2.Data).playerParameters[(int)GenerationPlayerTypes.Player].numberOfPlayers;

            if (item1 > item2)
            {
                return 1;
            }
            else if (item1 == item2)
            {
                return 0;
            }
            else
            {
                return -1;
            }

        }

        /// <summary>
        /// Vergleichsmethode für generische Listensortierung
        /// </summary>
        /// <param name="name1">erstes zu vergleichendes item</param>
        /// <param name="name2">zweites zu vergleichendes item</param>
        /// <returns></returns>
        private int CompareByDistance(GameUI.Gadget name1, GameUI.Gadget name2)
        {
            // Ascending by CalcPlayerDistance of each row's parameters, the value child label 3
            // shows as a category.
            GenerationParameters item1 = ((GenerationParameters)name1.Data);
            GenerationParameters item2 = ((GenerationParameters)name2.Data);
            float distance1 = item1.CalcPlayerDistance();
            float distance2 = item2.CalcPlayerDistance();

            if (distance1 > distance2)
            {
                return 1;
            }
            else if (distance1 == distance2)
            {
                return 0;
            }
            else
            {
                return -1;
            }
        }

        /// <summary>
        /// Vergleichsmethode für generische Listensortierung
        /// </summary>
        /// <param name="name1">erstes zu vergleichendes item</param>
        /// <param name="name2">zweites zu vergleichendes item</param>
        /// <returns></returns>
        private int CompareByMinorRaces(GameUI.Gadget name1, GameUI.Gadget name2)
        {
            GenerationParameters item1 = ((GenerationParameters)name1.Data);
            GenerationParameters item2 = ((GenerationParameters)name2.Data);
            // Counts only the five minor race levels through CalcNumberOfMinorRaces. This can
            // differ from child label 1, which counts every player type except Player.
            int numberOfMinorRaces1 = this.CalcNumberOfMinorRaces(item1);
            int numberOfMinorRaces2 = this.CalcNumberOfMinorRaces(item2);

            if (numberOfMinorRaces1 > numberOfMinorRaces2)
            {
                return 1;
            }
            else if (numberOfMinorRaces1 == numberOfMinorRaces2)
            {
                return 0;
            }
            else
            {
                return -1;
            }
        }

        /// <summary>
        /// Sortiert die Galaxies nach deren Namen.
        /// </summary>
        private void sortByName(GameUI.Gadget source, float x, float y)
        {
            // Each sort handler sorts ascending, so pressing the same button again gives the same
            // order rather than reversing it.
            this.sort(this.CompareByName);
        }

        /// <summary>
        /// Sortiert die Galaxies nach deren Größe.
        /// </summary>
        private void sortBySize(GameUI.Gadget source, float x, float y)
        {
            this.sort(this.CompareBySize);
        }

        /// <summary>
        /// Sortiert die Galaxies nach deren Abstand zwischen den Startplanteen der Spieler.
        /// </summary>
        private void sortByDistance(GameUI.Gadget source, float x, float y)
        {
            this.sort(this.CompareByDistance);
        }

        /// <summary>
        /// Sortiert die Galaxies nach deren Anzahl Minor Races.
        /// </summary>
        private void sortByMinorRaces(GameUI.Gadget source, float x, float y)
        {
            this.sort(this.CompareByMinorRaces);
        }

        /// <summary>
        /// Sortiert die Galaxies nach deren Anzahl mitspieler.
        /// </summary>
        private void sortByPlayers(GameUI.Gadget source, float x, float y)
        {
            this.sort(this.CompareByPlayers);
        }

        /// <summary>
        /// Kern der Sortierung.
        /// Sortiert die aktuell angezeigten Galaxien über compareFunc und lädt sie wieder in die Galaxieliste.
        /// </summary>
        /// <param name="compareFunc">Methode nach der sortiert werden soll</param>
        private void sort(Comparison<Gadget> compareFunc)
        {
            // Set first so that any Changed events raised while the list is cleared and refilled
            // neither reset nor regenerate the current galaxy.
            this.isSorting = true;
            // The selection is remembered by reference because the indices change after sorting.
            GameUI.Gadget oldSelectedItem = this.listBox.SelectedItem;
            List<GameUI.Gadget> temp = new List<GameUI.Gadget>();

            //alle galaxien holen
            foreach (GameUI.Image i in this.listBox.Items)
            {
                // Rows are read as Images, which is how CreateGalaxyList adds them.
                temp.Add(i);
            }

            //sortieren
            temp.Sort(compareFunc);

            //Man kann leider die Gadgets/Items nichtmehr selektieren wenn man diese nicht aus der Liste "removed" sondern direkt
            //sortiert, daher muessen wir auch die Images neu zur Liste hinzufuegen
            this.listBox.ClearItems();

            //neu laden
            foreach (GameUI.Gadget i in temp)
            {
                // Rows are re-added in sorted order. List.Sort is not stable, so rows that compare
                // equal may swap places between sorts.
                this.listBox.AddItem(i);
            }

            //wieder das alte selektierte Gadget/Item holen
            for (int i = 0; i < this.listBox.Items.Count; i++)
            {
                // Restores the old selection at its new index. If nothing was selected, no row
                // matches and nothing is selected.
                if ((this.listBox.Items[i] == oldSelectedItem))
                {
                    this.listBox.SelectedIndex = i;
                    break;
                }
            }
            this.isSorting = false;
        }

        private void btnAccept_Released(GameUI.Gadget source, float x, float y)
        {
            // Accept does nothing until a row is selected and a galaxy has been generated for it.
            if (this.currentGenerationParameters != null && this.currentGalaxy != null)
            {
                GalaxyChosen(this.currentGalaxy, this.currentGenerationParameters);
            }
        }

        private void buttonGenerate_Released(GameUI.Gadget source, float x, float y)
        {
            // Skipped while sorting, so reordering the rows keeps the galaxy already shown.
            if (this.currentGenerationParameters != null && !this.isSorting)
            {
                this.currentGalaxy = null;
                bool successfullyGenerated = false;
                // Repeats generation with the same parameters until the generator reports success.
                // Only the last galaxy is kept.
                while (!successfullyGenerated)
                {
                    this.currentGalaxy = this.generator.Generate(this.currentGenerationParameters, true);
                    successfullyGenerated = this.currentGalaxy.SuccessfullyGenerated;
                }
                // SetupView, called from here, sets the camera for the new galaxy before the
                // galaxy is handed to the preview room.
                this.CalcGalaxyBoundingBox(this.currentGalaxy);
                this.galaxyDisplayRoom.ShowGalaxy(this.currentGalaxy, false);
                // The preview image shows the room's rendered texture.
                this.imageGalaxy.SetDesign(this.galaxyDisplayRoom.RenderedTexture);
            }
        }

        /// <summary>
        /// Mache das Fenster sichtbar und erstelle die Liste der wählbaren Galaxien
        /// </summary>
        /// <param name="isCustomGame">true, wenn die spiel nicht über ein savegame sondern über "freies spiel" gestartet wird.</param>
        /// <param name="numberOfPlayers">Anzahl der Spieler</param>
        public void Show(bool isCustomGame, int numberOfPlayers, Galaxy currentGalaxy, GenerationParameters param)
        {
            // Brings the window to the front, stores the caller's state and rebuilds the list for
            // the given player count.
            this.toFront();
            this.numberOfPlayer = numberOfPlayers;
            this.currentGalaxy = currentGalaxy;
            this.currentGenerationParameters = param;
            this.isCustomGame = isCustomGame;

            //Galaxies co generieren das sie man für den Spielstart in Frage kommen
            this.CreateGalaxyList();

            // If setting the index raises Changed, the selection handler sets
            // currentGenerationParameters and, through buttonGenerate_Released, may replace
            // this.currentGalaxy. The lines below use the field, not the parameter.
            listBox.SelectedIndex = 0;
            // Shows currentGalaxy, the same map that is used for the bounding box and accepted.
            this.galaxyDisplayRoom.ShowGalaxy(this.currentGalaxy, false);
            this.imageGalaxy.SetDesign(this.galaxyDisplayRoom.RenderedTexture);
            // Here the bounds are computed after the texture is assigned, unlike in
            // buttonGenerate_Released. SetupView still updates the room's view matrix.
            this.CalcGalaxyBoundingBox(this.currentGalaxy);
        }

        /// <summary>
        /// Zählt die Minorraces in einer Galaxy anhand der Startwerte
        /// </summary>
        /// <param name="par">Parameter nach denen gezählt wird</param>
        /// <returns>Anzahl der Minorraces</returns>
        private int CalcNumberOfMinorRaces(GenerationParameters par)
        {
            // Sums numberOfPlayers of MinorRaceLvl0 to MinorRaceLvl4, each cast to int. Example:
            // 2, 1, 0, 0 and 3 give 6.
            int result = 0;

            result += (int)par.playerParameters[(int)GenerationPlayerTypes.MinorRaceLvl0].numberOfPlayers;
            result += (int)par.playerParameters[(int)GenerationPlayerTypes.MinorRaceLvl1].numberOfPlayers;
            result += (int)par.playerParameters[(int)GenerationPlayerTypes.MinorRaceLvl2].numberOfPlayers;
            result += (int)par.playerParameters[(int)GenerationPlayerTypes.MinorRaceLvl3].numberOfPlayers;
            result += (int)par.playerParameters[(int)GenerationPlayerTypes.MinorRaceLvl4].numberOfPlayers;

            return result;
        }

        /// <summary>
        /// Erstellt die Liste der generierbaren Galaxien.
        /// </summary>
        private void CreateGalaxyList()
        {
            //Liste der wählbaren erstellen
            currentGalaxyList = new List<GenerationParameters>();
            foreach (GenerationParameters par in allGalaxies)
            {
                // Keeps only galaxies with at least as many human slots as players in the game.
                // Example: with 3 players, a galaxy with 2 slots is left out and one with 4 is
                // kept.
                if (par.playerParameters[(int)GenerationPlayerTypes.Player].numberOfPlayers >= numberOfPlayer)
                {
                    currentGalaxyList.Add(par);
                }
            }

            // Galaxienliste
            this.listBox.ClearItems();
            foreach (GenerationParameters par in currentGalaxyList)
            {
                //Anzahl der Rassen ohne menschliche Spieler und Kolonisten
                int numberOfCivs = 0;
                // Counts every player type except Player, so a new enum value is
                // counted automatically.
                foreach (GenerationPlayerTypes type in Enum.GetValues(typeof(GenerationPlayerTypes)))
                {
                    switch (type)
                    {
                        case GenerationPlayerTypes.Player:
                            {
                                break;
                            }
                        default:
                            {
                                numberOfCivs += (int)par.playerParameters[(int)type].numberOfPlayers;
                                break;
                            }
                    }
                }

                // Each row is a visible clone of the hidden template. Its child labels are 0 name,
                // 1 civilisations, 2 human slots, 3 distance category and 4 system count; the
                // compare methods rely on these indices.
                GameUI.Image link = (GameUI.Image)element.Clone();
                link.SetStateColors(new Color(28, 32, 66, 255), new Color(53, 91, 120, 255), new Color(53, 91, 120, 255), new Color(0, 0, 0, 255));
                link.Color = new Color(28, 32, 66, 255);
                ((GameUI.Label)link.Children[0]).Text = par.GetDescription(GameData.Language).descriptionName;
                ((GameUI.Label)link.Children[4]).Text = "" + par.numberOfSystems;
                ((GameUI.Label)link.Children[1]).Text = "" + numberOfCivs;	// Anzahl der Spieler/Rassen
                ((GameUI.Label)link.Children[3]).Text = "" + GetDistanceDescription(par.CalcPlayerDistance());
                link.Visible = true;

                ((GameUI.Label)link.Children[2]).Text = "" + par.playerParameters[(int)GenerationPlayerTypes.Player].numberOfPlayers;
                link.Children[2].Visible = true;
                link.Visible = true;
                listBox.AddItem(link);
                // The row's Data carries its GenerationParameters, which listBox_Changed and the
                // compare methods cast back.
                listBox.Items[listBox.Items.Count - 1].Data = par;
            }
        }

        /// <summary>
        /// Extrahiert alle Teile eines textes, die durch '|' geteilt sind
        /// </summary>
        /// <param name="body">text der geteilt werden soll</param>
        /// <returns>entsprechende Liste</returns>
        protected List<string> ExtractBody(string body)
        {
            // Splits on '|' and drops empty parts, so "a||b|" yields "a" and "b".
            string[] parts = body.Split(new Char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
            return new List<string>(parts);
        }

        /// <summary>
        /// Wird angefeuert, wenn etwas anderes in der Galaxieliste ausgewählt wird, und die
        /// Eigenschaften eben dieser Galaxie in die Shownen
        /// </summary>
        private void listBox_Changed(GameUI.Gadget source, float x, float y)
        {
            // With no selection, the state is cleared only outside a sort, so the briefly empty
            // list inside sort keeps the current galaxy.
            if (this.listBox.SelectedItem != null)
            {
                currentGenerationParameters = (GenerationParameters)
                    ((GameUI.Image)this.listBox.SelectedItem).Data;
                GenerationParameters par = currentGenerationParameters;

                this.labelDescriptionValue.Text = par.GetDescription(GameData.Language).description;
                // The description list always holds exactly this one label, re-added after its
                // text changes.
                this.listBoxDescription.ClearItems();
                this.listBoxDescription.AddItem(labelDescriptionValue);
            }
            else if (!this.isSorting)
            {
                this.currentGenerationParameters = null;
                this.currentGalaxy = null;
                this.labelDescriptionValue.Text = "-";
                this.listBoxDescription.ClearItems();
                this.listBoxDescription.AddItem(labelDescriptionValue);
            }

            // Every selection change regenerates at once. buttonGenerate_Released does nothing
            // when no parameters are selected or a sort is running.
            this.buttonGenerate_Released(null, 0, 0);
        }

        /// <summary>
        /// Gibt den "einstufung" der Distanzen in Labels wieder.
        /// </summary>
        /// <param name="distance">Distanz in Lichtjahren</param>
        /// <returns>Distanztext</returns>
        public static string GetDistanceDescription(int distance)
        {
            // Picks the first category whose limit the distance is strictly below. Example: 5000
            // is not below 4500 but is below 7000, so it is Medium; exactly 4500 is also Medium.
            // Both static tables must already be filled by a constructor.
            if (distance < distanceChoices[PlayerDistances.VeryShort])
            {
                return distanceChoicesStrings[PlayerDistances.VeryShort];
            }
            else if (distance < distanceChoices[PlayerDistances.Short])
            {
                return distanceChoicesStrings[PlayerDistances.Short];
            }
            else if (distance < distanceChoices[PlayerDistances.Medium])
            {
                return distanceChoicesStrings[PlayerDistances.Medium];
            }
            else if (distance < distanceChoices[PlayerDistances.Long])
            {
                return distanceChoicesStrings[PlayerDistances.Long];
            }
            else
            {
                return distanceChoicesStrings[PlayerDistances.VeryLong];
            }
        }

        public override string GadgetAdressPrefix
        {
            get { return "StartNewGame"; }
        }
    }
}
