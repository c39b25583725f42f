/*
 * Shows the player's economy and government in one window. It lists stock, net production, and
 * income and expense breakdowns for food, minerals and credits, lets the player set three spending
 * sliders, and lets them switch government. The constructor binds every widget by name, fills in
 * the localized texts, wires the events and then draws the figures once. After that, UpdateGui
 * re-reads the player's figures whenever the window is shown, a slider moves or the government
 * changes. Hovering a government button shows that government's modifiers; leaving the button
 * restores the current government's list.
 */
using System;
using System.Collections.Generic;
using LostEmpire;
using GameUI;
using LostEmpire.GameLogic;

namespace LostEmpire.NewForms.Empire
{
    /// <summary>
    /// Window subclass that relies on the base class's `controls` lookup, `player` and
    /// `loadLanguage` members. It holds no economic state of its own: every figure it shows is read
    /// from `player` and every slider writes back to it.
    /// </summary>
    class EmpireScreen : Window
    {
        /// <summary>
        /// Widget references, each assigned once in ReadControls from the loaded menu layout. The
        /// field name usually mirrors the layout key, but the first letter's case does not always
        /// match.
        /// </summary>
        private Panel pnlEmpire;
        private Button btnCancel;
        private Frame frmEconomy;
        private Label hdrEconomy;
        private Frame frameTotal;
        private Label lblStockSum;
        private Label lblTotalSumFood;
        private Label lblTotalSumMinerals;
        private Label lblTotalSumMoney;
        private Label lblStockSumFood;
        private Label lblStockSumMinerals;
        private Label lblStockSumMoney;
        private Image image41;
        private Image image5;
        private Image image6;
        private Label lblTotalSum;
        private Label lblTotal;
        private Frame frameExpenses;
        private Label lblExpenditures;
        private Label lblUpkeepExpenditures;
        private Label lblConstructionExpenditures;
        private Label lblSystemsExpenditures;
        private Label lblOtherExpenditures;
        private Label lblTotalExpenditures;
        private Label lblUpkeepExpendituresMoney;
        private Label lblUpkeepExpendituresMinerals;
        private Label lblUpkeepExpendituresFood;
        private Label lblConstructionExpendituresMoney;
        private Label lblConstructionExpendituresMinerals;
        private Label lblConstructionExpendituresFood;
        private Label lblSystemsExpendituresFood;
        private Label lblSystemsExpendituresMinerals;
        private Label lblSystemsExpendituresMoney;
        private Label lblOtherExpendituresFood;
        private Label lblOtherExpendituresMinerals;
        private Label lblOtherExpendituresMoney;
        private Label lblTotalExpendituresFood;
        private Label lblTotalExpendituresMinerals;
        private Label lblTotalExpendituresMoney;
        private Image image7;
        private Image image4;
        private Image image11;
        private Label lblScienceExpenses;
        private Label lblScienceExpensesFood;
        private Label lblScienceExpensesMinerals;
        private Label lblScienceExpensesCredits;
        private Label lblCorruption;
        private Label lblCorruptionFood;
        private Label lblCorruptionMinerals;
        private Label lblCorruptionCredits;
        private Frame frameIncome;
        private Label lblIncome;
        private Label lblFarmingMiningIncome;
        private Label lblTaxesIncome;
        private Label lblTradeIncome;
        private Label lblOtherIncome;
        private Label lblTotalIncome;
        private Label lblFarmingMiningIncomeFood;
        private Label lblFarmingMiningIncomeMinerals;
        private Label lblTaxesIncomeMoney;
        private Label lblTradeIncomeMoney;
        private Label lblTradeIncomeMinerals;
        private Label lblTradeIncomeFood;
        private Label lblOtherIncomeFood;
        private Label lblOtherIncomeMinerals;
        private Label lblOtherIncomeMoney;
        private Label lblTotalIncomeMoney;
        private Label lblTotalIncomeMinerals;
        private Label lblTotalIncomeFood;
        private Label lblFarmingMiningIncomeMoney;
        private Label lblTaxesIncomeMinerals;
        private Label lblTaxesIncomeFood;
        private Image image38;
        private Image image2;
        private Image image8;
        private Frame frmGovernment;
        private Label hdrGovernment;
        private Frame frameGovernment;
        /// <summary>
        /// Order matters here. ShowGovernmentInfo indexes this list with `(int)currentGovernment`
        /// to find the header text, so the buttons must be added in the enum's numeric order. The
        /// constructor adds them in the same order that Window_LoadLanguage uses for
        /// `GovernmentTypes[0..3]`.
        /// </summary>
        private List<Button> governmentButtons = new List<Button>();
        private Button btnGovernmentHiveMind;
        private Button btnGovernmentCyberneticRepublic;
        private Button btnGovernmentInterstellarFederation;
        private Button btnGovernmentGalacticEmpire;
        private Frame frameGovDescription;
        private Label lblGovDescription;
        private Label lblGovSpecialHeading;
        private Label lblGovCurrentModHeadiing;
        private Label lblGovMaxModHeading;
        private ListBox lblGovSpecials;
        private Label lblEmpire;
        private Frame frameExpenseSliders;
        private Label lblImprovementsHeading;
        private HSlider sliderImprovements;
        private Image distMinImage;
        private HSlider sliderCreditsDist;
        private Label lblScienceDistHeading;
        private Image imgCreditslogoDist;
        private Label lblMineralDistPerc;
        private Label lblScienceDistPerc;
        private Label lblFoodRationsHeading;
        private HSlider sliderFoodDist;
        private Image distImgFarms;
        private Label lblFoodDistPerc;
        private Label hdrExpence;
        private Frame frameMorale;
        private Label lblMoraleHeading;
        private Label lblMoraleDesc;
        private Label lblMoralPercentage;
        private Button btnHelp;
        private Image image1;
        private Label label4;
        private HSlider hSlider3;
        private Label label5;
        private Image image33;
        private HSlider hSlider4;
        private Label label6;
        private Image image34;
        private HSlider hSlider5;
        private Label label7;
        private Image image35;
        private HSlider hSlider6;
        private Label label8;
        private Image image36;
        private HSlider hSlider7;
        private Label label9;
        private Image image37;
        /// <summary>
        /// Template row for the government modifier list. It stays hidden, and ShowGovernmentInfo
        /// clones it once per modifier and fills the clone's child labels.
        /// </summary>
        private Image imgGovernmentSpecial;
        /// <summary>
        /// These three labels are never written directly. Only their `Name` is used, to find the
        /// matching child labels inside each cloned template row.
        /// </summary>
        private Label lblGovBonusName;
        private Label lblGovBonusValue;
        private Label lblGovBonusMax;

        /// <summary>
        /// The "LANG_EMPIRE" sheet, kept so Window_LoadLanguage can rebuild the texts whenever the
        /// language changes after construction.
        /// </summary>
        private ExcelLoader.Sheet languageSheet;
        /// <summary>
        /// Localized "Government" heading. It is stored instead of written straight to a label
        /// because ShowGovernmentInfo joins it with the current government's button text.
        /// </summary>
        private string headingGov = "";

        /// <summary>
        /// Binds every field by casting the entry in the base `controls` lookup under its layout
        /// key. A key whose widget has a different type fails its cast, so the layout file and
        /// these keys must stay in step. It has to run before any other member touches a field.
        /// </summary>
        private void ReadControls()
        {
            pnlEmpire = (Panel)controls["pnlEmpire"];
            btnCancel = (Button)controls["btnCancel"];
            frmEconomy = (Frame)controls["frmEconomy"];
            hdrEconomy = (Label)controls["HdrEconomy"];
            frameTotal = (Frame)controls["FrameTotal"];
            lblStockSum = (Label)controls["LblStockSum"];
            lblTotalSumFood = (Label)controls["lblTotalSumFood"];
            lblTotalSumMinerals = (Label)controls["lblTotalSumMinerals"];
            lblTotalSumMoney = (Label)controls["lblTotalSumMoney"];
            lblStockSumFood = (Label)controls["lblStockSumFood"];
            lblStockSumMinerals = (Label)controls["lblStockSumMinerals"];
            lblStockSumMoney = (Label)controls["lblStockSumMoney"];
            image41 = (Image)controls["Image41"];
            image5 = (Image)controls["Image5"];
            image6 = (Image)controls["Image6"];
            lblTotalSum = (Label)controls["LblTotalSum"];
            lblTotal = (Label)controls["LblTotal"];
            frameExpenses = (Frame)controls["FrameExpenses"];
            lblExpenditures = (Label)controls["LblExpenditures"];
            lblUpkeepExpenditures = (Label)controls["LblUpkeepExpenditures"];
            lblConstructionExpenditures = (Label)controls["LblConstructionExpenditures"];
            lblSystemsExpenditures = (Label)controls["LblSystemsExpenditures"];
            lblOtherExpenditures = (Label)controls["LblOtherExpenditures"];
            lblTotalExpenditures = (Label)controls["LblTotalExpenditures"];
            lblUpkeepExpendituresMoney = (Label)controls["lblUpkeepExpendituresMoney"];
            lblUpkeepExpendituresMinerals = (Label)controls["lblUpkeepExpendituresMinerals"];
            lblUpkeepExpendituresFood = (Label)controls["lblUpkeepExpendituresFood"];
            lblConstructionExpendituresMoney = (Label)controls["lblConstructionExpendituresMoney"];
            lblConstructionExpendituresMinerals = (Label)controls["lblConstructionExpendituresMinerals"];
            lblConstructionExpendituresFood = (Label)controls["lblConstructionExpendituresFood"];
            lblSystemsExpendituresFood = (Label)controls["lblSystemsExpendituresFood"];
            lblSystemsExpendituresMinerals = (Label)controls["lblSystemsExpendituresMinerals"];
            lblSystemsExpendituresMoney = (Label)controls["lblSystemsExpendituresMoney"];
            lblOtherExpendituresFood = (Label)controls["lblOtherExpendituresFood"];
            lblOtherExpendituresMinerals = (Label)controls["lblOtherExpendituresMinerals"];
            lblOtherExpendituresMoney = (Label)controls["lblOtherExpendituresMoney"];
            lblTotalExpendituresFood = (Label)controls["lblTotalExpendituresFood"];
            lblTotalExpendituresMinerals = (Label)controls["lblTotalExpendituresMinerals"];
            lblTotalExpendituresMoney = (Label)controls["lblTotalExpendituresMoney"];
            image7 = (Image)controls["Image7"];
            image4 = (Image)controls["Image4"];
            image11 = (Image)controls["Image11"];
            lblScienceExpenses = (Label)controls["lblScienceExpenses"];
            lblScienceExpensesFood = (Label)controls["lblScienceExpensesFood"];
            lblScienceExpensesMinerals = (Label)controls["lblScienceExpensesMinerals"];
            lblScienceExpensesCredits = (Label)controls["lblScienceExpensesCredits"];
            lblCorruption = (Label)controls["lblCorruption"];
            lblCorruptionFood = (Label)controls["lblCorruptionFood"];
            lblCorruptionMinerals = (Label)controls["lblCorruptionMinerals"];
            lblCorruptionCredits = (Label)controls["lblCorruptionCredits"];
            frameIncome = (Frame)controls["FrameIncome"];
            lblIncome = (Label)controls["LblIncome"];
            lblFarmingMiningIncome = (Label)controls["LblFarmingMiningIncome"];
            lblTaxesIncome = (Label)controls["LblTaxesIncome"];
            lblTradeIncome = (Label)controls["LblTradeIncome"];
            lblOtherIncome = (Label)controls["LblOtherIncome"];
            lblTotalIncome = (Label)controls["LblTotalIncome"];
            lblFarmingMiningIncomeFood = (Label)controls["lblFarmingMiningIncomeFood"];
            lblFarmingMiningIncomeMinerals = (Label)controls["lblFarmingMiningIncomeMinerals"];
            lblTaxesIncomeMoney = (Label)controls["lblTaxesIncomeMoney"];
            lblTradeIncomeMoney = (Label)controls["lblTradeIncomeMoney"];
            lblTradeIncomeMinerals = (Label)controls["lblTradeIncomeMinerals"];
            lblTradeIncomeFood = (Label)controls["lblTradeIncomeFood"];
            lblOtherIncomeFood = (Label)controls["lblOtherIncomeFood"];
            lblOtherIncomeMinerals = (Label)controls["lblOtherIncomeMinerals"];
            lblOtherIncomeMoney = (Label)controls["lblOtherIncomeMoney"];
            lblTotalIncomeMoney = (Label)controls["lblTotalIncomeMoney"];
            lblTotalIncomeMinerals = (Label)controls["lblTotalIncomeMinerals"];
            lblTotalIncomeFood = (Label)controls["lblTotalIncomeFood"];
            lblFarmingMiningIncomeMoney = (Label)controls["lblFarmingMiningIncomeMoney"];
            lblTaxesIncomeMinerals = (Label)controls["lblTaxesIncomeMinerals"];
            lblTaxesIncomeFood = (Label)controls["lblTaxesIncomeFood"];
            image38 = (Image)controls["Image38"];
            image2 = (Image)controls["Image2"];
            image8 = (Image)controls["Image8"];
            frmGovernment = (Frame)controls["frmGovernment"];
            hdrGovernment = (Label)controls["HdrGovernment"];
            frameGovernment = (Frame)controls["FrameGovernment"];
            btnGovernmentHiveMind = (Button)controls["btnGovernmentHiveMind"];
            btnGovernmentCyberneticRepublic = (Button)controls["btnGovernmentCyberneticRepublic"];
            btnGovernmentInterstellarFederation = (Button)controls["btnGovernmentInterstellarFederation"];
            btnGovernmentGalacticEmpire = (Button)controls["btnGovernmentGalacticEmpire"];
            frameGovDescription = (Frame)controls["frameGovDescription"];
            lblGovDescription = (Label)controls["lblGovDescription"];
            lblGovSpecialHeading = (Label)controls["lblGovSpecialHeading"];
            lblGovCurrentModHeadiing = (Label)controls["lblGovCurrentModHeadiing"];
            lblGovMaxModHeading = (Label)controls["lblGovMaxModHeading"];
            lblGovSpecials = (ListBox)controls["lblGovSpecials"];
            lblEmpire = (Label)controls["lblEmpire"];
            frameExpenseSliders = (Frame)controls["FrameExpenseSliders"];
            lblImprovementsHeading = (Label)controls["lblImprovementsHeading"];
            sliderImprovements = (HSlider)controls["sliderImprovements"];
            distMinImage = (Image)controls["distMinImage"];
            sliderCreditsDist = (HSlider)controls["sliderCreditsDist"];
            lblScienceDistHeading = (Label)controls["lblScienceDistHeading"];
            imgCreditslogoDist = (Image)controls["imgCreditslogoDist"];
            lblMineralDistPerc = (Label)controls["lblMineralDistPerc"];
            lblScienceDistPerc = (Label)controls["lblScienceDistPerc"];
            lblFoodRationsHeading = (Label)controls["lblFoodRationsHeading"];
            sliderFoodDist = (HSlider)controls["sliderFoodDist"];
            distImgFarms = (Image)controls["distImgFarms"];
            lblFoodDistPerc = (Label)controls["lblFoodDistPerc"];
            hdrExpence = (Label)controls["HdrExpence"];
            frameMorale = (Frame)controls["FrameMorale"];
            lblMoraleHeading = (Label)controls["lblMoraleHeading"];
            lblMoraleDesc = (Label)controls["lblMoraleDesc"];
            lblMoralPercentage = (Label)controls["lblMoralPercentage"];
            btnHelp = (Button)controls["btnHelp"];
            image1 = (Image)controls["Image1"];
            label4 = (Label)controls["Label4"];
            hSlider3 = (HSlider)controls["HSlider3"];
            label5 = (Label)controls["Label5"];
            image33 = (Image)controls["Image33"];
            hSlider4 = (HSlider)controls["HSlider4"];
            label6 = (Label)controls["Label6"];
            image34 = (Image)controls["Image34"];
            hSlider5 = (HSlider)controls["HSlider5"];
            label7 = (Label)controls["Label7"];
            image35 = (Image)controls["Image35"];
            hSlider6 = (HSlider)controls["HSlider6"];
            label8 = (Label)controls["Label8"];
            image36 = (Image)controls["Image36"];
            hSlider7 = (HSlider)controls["HSlider7"];
            label9 = (Label)controls["Label9"];
            image37 = (Image)controls["Image37"];
            imgGovernmentSpecial = (Image)controls["imgGovernmentSpecial"];
            lblGovBonusName = (Label)controls["lblGovBonusName"];
            lblGovBonusValue = (Label)controls["lblGovBonusValue"];
            lblGovBonusMax = (Label)controls["lblGovBonusMax"];
        }

        /// <summary>
        /// The order of steps is required. The language sheet must be stored before
        /// Window_LoadLanguage reads it, and ReadControls must run before anything touches a
        /// widget. The buttons' `Data` must be set before SetupGui, because SetupGui calls
        /// UpdateGui, which compares each button's `Data` with the current government.
        /// </summary>
        public EmpireScreen(Player player, Gui gui, string menuFile, Dictionary<string, ExcelLoader.Sheet> sheetData)
            : base(player, gui, menuFile)
        {
            // `sheetData` is a Dictionary, so a missing "LANG_EMPIRE" entry throws
            // KeyNotFoundException here, before any widget is bound.
            languageSheet = sheetData["LANG_EMPIRE"];
            ReadControls();
            // Refreshes every figure each time the window is shown, so values changed by later
            // turns appear without rebuilding the window.
            WindowShown += new WindowEventWithSender(EmpireScreen_WindowShown);
            // Applies the current language once now. The handler registered on the next line
            // handles later language switches.
            Window_LoadLanguage(GameData.Language);
            loadLanguage += new WindowEventString(Window_LoadLanguage);
            // Hides the row template itself. Only its clones, which ShowGovernmentInfo makes
            // visible, appear in the list.
            imgGovernmentSpecial.Visible = false;
            imgGovernmentSpecial.Hollow = false;
            imgGovernmentSpecial.Enabled = true;
            governmentButtons.Add(btnGovernmentHiveMind);
            governmentButtons.Add(btnGovernmentCyberneticRepublic);
            governmentButtons.Add(btnGovernmentInterstellarFederation);
            governmentButtons.Add(btnGovernmentGalacticEmpire);
            // Each button carries its Governments value in `Data`. The click, enter and exit
            // handlers cast `source.Data` back to that value to know which government the button
            // stands for.
            btnGovernmentCyberneticRepublic.Data = Governments.CybernecticRepuplic;
            btnGovernmentGalacticEmpire.Data = Governments.GalacticEmpire;
            btnGovernmentHiveMind.Data = Governments.HiveMind;
            btnGovernmentInterstellarFederation.Data = Governments.InterstellarFederation;
            SetupGui();
            btnHelp.Released+=new Gadget.Event(btnHelp_Released);
        }

        /// <summary>
        /// Opens the tutorial help page registered for the empire window.
        /// </summary>
        void btnHelp_Released(Gadget source, float x, float y)
        {
            LostEmpire.GameData.tutorialManager.ShowHelp(LostEmpire.GameLogic.Tutorials.TutorialWindows.empire);
        }

        /// <summary>
        /// Passes false so the sliders are also repositioned from the player's stored values, not
        /// just the labels.
        /// </summary>
        private void EmpireScreen_WindowShown(Window sender)
        {
            UpdateGui(false);
        }

        /// <summary>
        /// Subscribes handlers with `+=`, so calling it a second time would make every handler fire
        /// twice. The constructor calls it exactly once. The mineral and credit sliders span 0 to
        /// 2, which the labels show as 0% to 200%. The food slider spans 0.75 to 1.5, shown as 75%
        /// to 150%.
        /// </summary>
        public void SetupGui()
        {
            btnCancel.Released += new Gadget.Event(doneButton_Click);

            foreach (Button b in governmentButtons)
            {
                b.Released += new Gadget.Event(btnRevolution_Click);
                b.Enter += new Gadget.Event(button_Enter);
                b.Exit += new Gadget.Event(button_Exit);
            }

            sliderCreditsDist.MinValue = 0;
            sliderCreditsDist.MaxValue = 2;
            sliderCreditsDist.Changed += new Gadget.Event(sliderCreditsDist_Changed);

            sliderImprovements.MinValue = 0;
            sliderImprovements.MaxValue = 2;
            sliderImprovements.Changed += new Gadget.Event(sliderImprovements_Changed);

            sliderFoodDist.MinValue = 0.75f;
            sliderFoodDist.MaxValue = 1.5f;
            sliderFoodDist.Changed += new Gadget.Event(sliderFoodDist_Changed);

            // Draws the initial figures after the slider ranges are set, so the values assigned to
            // the sliders from the player fall inside those ranges.
            UpdateGui(false);
        }

        /// <summary>
        /// Undoes the preview from button_Enter. It rebuilds the current government's modifier list
        /// and header and restores its description.
        /// </summary>
        void button_Exit(Gadget source, float x, float y)
        {
            ShowGovernmentInfo();
            lblGovDescription.Text = player.Government.Info.Description;
        }

        /// <summary>
        /// When the hovered button is the current government, the list shows the player's live
        /// modifiers with their current values. Otherwise it shows the hovered type's static
        /// preview. Either way the description comes from `GovernmentTypes`, indexed by the hovered
        /// button's enum value.
        /// </summary>
        void button_Enter(Gadget source, float x, float y)
        {
            if (this.player.Government.currentGovernment == (Governments)source.Data)
            {
                ShowGovernmentInfo();
            }
            else
            {
                ShowGovernmentInfo((Governments)source.Data);
            }
            lblGovDescription.Text = Government.GovernmentTypes[((int)(Governments)source.Data)].Description;
        }

        /// <summary>
        /// Writes the slider straight into the player and then refreshes with `ignoreSliders` true.
        /// This updates the dependent figures without assigning the slider value that is being
        /// dragged. The `(int)` cast truncates, so a value of 0.999 shows as "99%", not "100%".
        /// </summary>
        private void sliderFoodDist_Changed(Gadget source, float x, float y)
        {
            player.FoodDistribution = sliderFoodDist.Value;
            lblFoodDistPerc.Text = ((int)(player.FoodDistribution*100)) + "%";
            UpdateGui(true);
        }

        /// <summary>
        /// Same pattern as the food slider, for the share of credits spent on science. For example,
        /// a value of 1.5 becomes "150%".
        /// </summary>
        private void sliderCreditsDist_Changed(Gadget source, float x, float y)
        {
            player.CreditDistribution = sliderCreditsDist.Value;
            lblScienceDistPerc.Text = ((int)(player.CreditDistribution * 100)) + "%";
            UpdateGui(true);
        }

        /// <summary>
        /// Same pattern again, for the share of minerals spent on improvements. Its label is
        /// lblMineralDistPerc, not a label named after the slider.
        /// </summary>
        private void sliderImprovements_Changed(Gadget source, float x, float y)
        {
            player.MineralDistribution = sliderImprovements.Value;
            lblMineralDistPerc.Text = ((int)(player.MineralDistribution * 100)) + "%";
            UpdateGui(true);
        }

        /// <summary>
        /// EMPTY fills every cell whose resource has no entry for that row. For example, taxes
        /// yield only credits, so their food and mineral cells show "-".
        /// </summary>
        const string EMPTY = "-";
        const string PERCENT = "%";
        const string PLUS = "+";

        /// <summary>
        /// Only copies figures already computed on `player` into labels; nothing is calculated here
        /// except one sum and the sign prefixes. Pass false to also reposition the sliders from the
        /// player, and true when a slider handler has already written its value. It ends by
        /// rebuilding the government panel, which undoes any hover preview still showing.
        /// </summary>
        public void UpdateGui(bool ignoreSliders)
        {
            // Image1 is hidden on every refresh, so any other code that shows it is overridden the
            // next time figures are drawn.
            image1.Visible = false;
            if(!ignoreSliders){
                sliderImprovements.Value = player.MineralDistribution;
                lblMineralDistPerc.Text = ((int)(player.MineralDistribution * 100)) + PERCENT;

                sliderCreditsDist.Value = player.CreditDistribution;
                lblScienceDistPerc.Text = ((int)(player.CreditDistribution * 100)) + PERCENT;

                sliderFoodDist.Value = player.FoodDistribution;
                lblFoodDistPerc.Text = ((int)(player.FoodDistribution * 100)) + PERCENT;
            }

            // Morale is stored as a fraction and shown truncated: 0.856 becomes "85%".
            lblMoralPercentage.Text = ((int)(player.CombatMorale * 100)) + PERCENT;

            lblStockSumFood.Text = player.FoodStock.ToString();
            lblStockSumMinerals.Text = player.MineralStock.ToString();
            lblStockSumMoney.Text = player.CreditsStock.ToString();

            // Only strictly positive net production gets an explicit plus sign. For example, 12
            // shows "+12", 0 shows "0", and -5 shows "-5", because a negative number already
            // carries its own minus sign.
            if (player.TotalFoodProduction > 0)
            {
                lblTotalSumFood.Text = PLUS + player.TotalFoodProduction.ToString();
            }
            else
            {
                lblTotalSumFood.Text = player.TotalFoodProduction.ToString();
            }
            if (player.TotalMineralProduction > 0)
            {
                lblTotalSumMinerals.Text = PLUS + player.TotalMineralProduction.ToString();
            }
            else
            {
                lblTotalSumMinerals.Text = player.TotalMineralProduction.ToString();
            }
            if (player.TotalCreditsProduction > 0)
            {
                lblTotalSumMoney.Text = PLUS + player.TotalCreditsProduction.ToString();
            }
            else
            {
                lblTotalSumMoney.Text = player.TotalCreditsProduction.ToString();
            }
            lblFarmingMiningIncomeFood.Text = player.FoodProduction.ToString();
            lblFarmingMiningIncomeMinerals.Text = player.MineralProduction.ToString();
            lblFarmingMiningIncomeMoney.Text = EMPTY;
            lblTaxesIncomeFood.Text = EMPTY;
            lblTaxesIncomeMinerals.Text = EMPTY;
            lblTaxesIncomeMoney.Text = player.CreditsProduction.ToString();
            // The same TradeIncome value is shown in all three resource columns of the trade row.
            lblTradeIncomeFood.Text = player.TradeIncome.ToString();
            lblTradeIncomeMinerals.Text = player.TradeIncome.ToString();
            lblTradeIncomeMoney.Text = player.TradeIncome.ToString();
            lblOtherIncomeFood.Text = EMPTY;
            lblOtherIncomeMinerals.Text = EMPTY;
            lblOtherIncomeMoney.Text = EMPTY;
            lblTotalIncomeFood.Text = player.FoodIncome.ToString();
            lblTotalIncomeMinerals.Text = player.MineralIncome.ToString();
            lblTotalIncomeMoney.Text = player.CreditsIncome.ToString();
            lblUpkeepExpendituresFood.Text = player.FoodUsedForUpkeep.ToString();
            lblUpkeepExpendituresMinerals.Text = player.MineralsUsedForUpkeep.ToString();
            lblUpkeepExpendituresMoney.Text = player.CreditsUpkeepExpenses.ToString();
            lblConstructionExpendituresFood.Text = EMPTY;
            lblConstructionExpendituresMinerals.Text = player.MineralsUsedForShipsNextTurn.ToString();
            lblConstructionExpendituresMoney.Text = EMPTY;
            lblSystemsExpendituresFood.Text = player.FoodEatenNextTurn.ToString();
            // The systems mineral cell is the only derived figure. It adds minerals for
            // improvements to minerals for planetary defense next turn; for example, 40 and 15
            // show "55".
            lblSystemsExpendituresMinerals.Text =  "" + (player.MineralsUsedForImprovements + player.MineralsUsedForPlanetaryDefenseNextTurn);
            lblSystemsExpendituresMoney.Text = EMPTY;
            lblScienceExpensesFood.Text = EMPTY;
            lblScienceExpensesMinerals.Text = EMPTY;
            lblScienceExpensesCredits.Text = player.CreditsUsedForScience.ToString();
            lblCorruptionFood.Text = player.FoodLostToCorruption.ToString();
            lblCorruptionMinerals.Text = player.MineralsLostToCorruption.ToString();
            lblCorruptionCredits.Text = player.CreditsLostToCorruption.ToString();
            lblOtherExpendituresFood.Text = EMPTY;
            lblOtherExpendituresMinerals.Text = EMPTY;
            lblOtherExpendituresMoney.Text = EMPTY;
            lblTotalExpendituresFood.Text = player.FoodExpenses.ToString();
            lblTotalExpendituresMinerals.Text = player.MineralExpenses.ToString();
            lblTotalExpendituresMoney.Text = player.CreditsExpenses.ToString();

            ShowGovernmentInfo();
        }

        /// <summary>
        /// Shows the player's actual government. It switches on the toggle of the matching button
        /// but never switches the others off; btnRevolution_Click clears them before a change. It
        /// then replaces the modifier list with one cloned row per stat in the player's
        /// `GovernmentStats`.
        /// </summary>
        private void ShowGovernmentInfo()
        {
            Government playerGovernment = this.player.Government;
            foreach (Button b in governmentButtons)
            {
                if ((Governments)b.Data == player.Government.currentGovernment)
                {
                    b.Toggle = true;
                }
            }
            lblGovSpecials.ClearItems();
            // Header text is "<heading>: <button text>". The button is found by list position,
            // using the enum value as the index.
            hdrGovernment.Text = headingGov + ": " + governmentButtons[(int)player.Government.currentGovernment].Text;
            foreach (GovernmentStat govStat in playerGovernment.GovernmentStats.Values)
            {
                // Each row is a clone of the hidden template. Its children are matched by `Name`
                // against the three template labels, so renaming those labels in the layout would
                // leave the row's cells blank.
                Image item = (Image)imgGovernmentSpecial.Clone();
                item.Visible = true;
                foreach (Gadget g in item.Children)
                {
                    if (g.Name.Equals(lblGovBonusName.Name))
                    {
                        (g as Label).Text = govStat.Info.Name;
                    }
                    else if (g.Name.Equals(lblGovBonusValue.Name))
                    {
                        (g as Label).Text = govStat.FlatModifier.ToString("+#%;-#%;0%");
                        // The format's three sections scale by 100 and pick positive, negative or
                        // zero text. For example, 0.15 gives "+15%", -0.2 gives "-20%", and 0
                        // gives "0%". The color depends only on the stat's info, not on the
                        // current value. It is green when IsGreen matches the sign of MaxValue
                        // (green with MaxValue ≥ 0, or not green with MaxValue < 0), and red
                        // otherwise.
                        if ((govStat.Info.IsGreen && govStat.Info.MaxValue >= 0) ||
                        (!govStat.Info.IsGreen && govStat.Info.MaxValue < 0))
                        {
                            (g as Label).Color = new Color(0, 225, 0);
                        }
                        else
                        {
                            (g as Label).Color = new Color(225, 0, 0);
                        }
                    }
                    else if (g.Name.Equals(lblGovBonusMax.Name))
                    {
                        (g as Label).Text = govStat.Info.MaxValue.ToString("+#%;-#%;0%");
                    }
                }
                // The stat's description becomes the row's tooltip, so hovering a row explains
                // that modifier.
                item.ToolTip = govStat.Info.Description;
                lblGovSpecials.AddItem(item);
            }
            lblGovSpecials.ItemsShowed = 0;
        }

        /// <summary>
        /// Preview of a government the player does not have. It reads only the static
        /// `GovernmentType` definition, so it never touches player state, and it leaves the header
        /// and button toggles unchanged.
        /// </summary>
        private void ShowGovernmentInfo(Governments government)
        {
            GovernmentType playerGovernment = Government.GovernmentTypes[(int)government];
            lblGovSpecials.ClearItems();
            int numberOfItemsShowed = 0;
            foreach (GovernmentStatInfo govStat in playerGovernment.Modifiers.Values)
            {
                Image item = (Image)imgGovernmentSpecial.Clone();
                item.Visible = true;
                foreach (Gadget g in item.Children)
                {
                    if (g.Name.Equals(lblGovBonusName.Name))
                    {
                        (g as Label).Text = govStat.Name;
                    }
                    else if (g.Name.Equals(lblGovBonusValue.Name))
                    {
                        // The value cell shows MaxValue only when it points in the unfavorable
                        // direction, and 0 otherwise. For example, green with MaxValue 0.3 gives
                        // "0%", green with -0.2 gives "-20%", not green with 0.3 gives "+30%", and
                        // not green with -0.2 gives "0%".
                        float result = 0;
                        if (govStat.IsGreen)
                        {
                            if (govStat.MaxValue >= 0)
                            {
                                result = 0;                                
                            }
                            else {
                                result = govStat.MaxValue;
                            }
                        }
                        else
                        {
                            if (govStat.MaxValue >= 0)
                            {
                                result = govStat.MaxValue;
                            }
                            else {
                                result = 0f;
                            }
                        }
                        (g as Label).Text = result.ToString("+#%;-#%;0%");
                        // Same color rule as the live list, keyed on IsGreen and the sign of
                        // MaxValue. As a result, a green cell here always reads "0%", while a red
                        // cell shows the nonzero MaxValue, or "0%" when MaxValue is exactly 0.
                        if ((govStat.IsGreen && govStat.MaxValue >= 0) || (!govStat.IsGreen && govStat.MaxValue < 0))
                        {
                            (g as Label).Color = new Color(0, 225, 0);
                        }
                        else
                        {
                            (g as Label).Color = new Color(225, 0, 0);
                        }
                    }
                    else if (g.Name.Equals(lblGovBonusMax.Name))
                    {
                        (g as Label).Text = govStat.MaxValue.ToString("+#%;-#%;0%");
                    }
                }
                item.ToolTip = govStat.Description;
                lblGovSpecials.AddItem(item);
            }
            // `numberOfItemsShowed` is never changed after it is declared, so this sets
            // ItemsShowed to 0, the same value the other overload assigns.
            lblGovSpecials.ItemsShowed = numberOfItemsShowed;
        }

        /// <summary>
        /// Only hides the window. Nothing is reset, and WindowShown redraws everything the next
        /// time it opens.
        /// </summary>
        private void doneButton_Click(Gadget source, float x, float y)
        {
            this.Visible = false;
        }

        /// <summary>
        /// Clicking the current government changes nothing but still refreshes. Otherwise every
        /// toggle is cleared first, so exactly the clicked button is left on once the government
        /// has changed.
        /// </summary>
        private void btnRevolution_Click(Gadget source, float x, float y)
        {
            if (player.Government.currentGovernment != (Governments)source.Data)
            {
                foreach (Button b in governmentButtons)
                {
                    b.Toggle = false;
                }
                player.Government.ChangeGovernment((Governments)source.Data);
                ((Button)source).Toggle = true;
            }
            // Passes false so the sliders are re-read from the player along with every label after
            // the change.
            UpdateGui(false);
        }
        /// <summary>
        /// Fixed prefix "Empire" that this window reports to the base class through the override.
        /// </summary>
        public override string GadgetAdressPrefix
        {
            get { return "Empire"; }
        }
        /// <summary>
        /// Rebuilds all static texts from the sheet's "Headlines" and "Texts" sections. Both lists
        /// are Dictionary&lt;string,string&gt;, so a key missing for the chosen language throws
        /// KeyNotFoundException. The "Other" and "Total" keys are reused for both the income and
        /// the expense columns.
        /// </summary>
        private void Window_LoadLanguage(string language)
        {
            Dictionary<string, ExcelLoader.SheetSectionLanguage> allSections = ExcelLoader.SheetSectionLanguage.LoadAllSectionsLanguage(this.languageSheet, language);

            Dictionary<string, string> allHeadlines = allSections["Headlines"].LanguageList;
            hdrEconomy.Text = allHeadlines["Economy"];
            lblEmpire.Text = allHeadlines["Empire"];
            hdrExpence.Text = allHeadlines["ExpenseDistribution"];
            lblIncome.Text = allHeadlines["Income"];
            lblExpenditures.Text = allHeadlines["Expenditures"];
            lblMoraleHeading.Text = allHeadlines["PopulationMorale"];

            // Stored instead of written to hdrGovernment directly. The header only picks up a new
            // language on the next ShowGovernmentInfo call, for example the next UpdateGui.
            headingGov = allHeadlines["Government"];

            btnCancel.Text = LanguageData.GetCommonButtonName(LanguageData.CommonButton.Close);
            btnHelp.Text = LanguageData.GetCommonButtonName(LanguageData.CommonButton.Help);

            Dictionary<string, string> allTexts = allSections["Texts"].LanguageList;
            lblFarmingMiningIncome.Text = allTexts["FarmingMining"];
            lblTaxesIncome.Text = allTexts["Taxes"];
            lblTradeIncome.Text = allTexts["Trade"];
            lblOtherIncome.Text = allTexts["Other"];
            lblTotalIncome.Text = allTexts["Total"];

            lblUpkeepExpenditures.Text = allTexts["Upkeep"];
            lblStockSum.Text = allTexts["Stock"];
            lblConstructionExpenditures.Text = allTexts["Construction"];
            lblSystemsExpenditures.Text = allTexts["Systems"];
            lblScienceExpenses.Text = allTexts["Science"];
            lblCorruption.Text = allTexts["Corruption"];
            lblOtherExpenditures.Text = allTexts["Other"];
            lblTotalExpenditures.Text = allTexts["Total"];

            lblFoodRationsHeading.Text = allTexts["FoodConsumption"];
            lblImprovementsHeading.Text = allTexts["MineralForImprovements"];
            lblScienceDistHeading.Text = allTexts["CreditsForScience"];
            lblMoraleDesc.Text = allTexts["AccuracyBonusPlanetaryEff"];
            lblTotal.Text = allTexts["Total"];

            lblGovSpecialHeading.Text = allTexts["GovSpecial"];
            lblGovCurrentModHeadiing.Text = allTexts["GovCurrentModifier"];
            lblGovMaxModHeading.Text = allTexts["GovMaxModifier"];

            // The fixed indexes 0 to 3 follow the same HiveMind, CyberneticRepublic,
            // InterstellarFederation, GalacticEmpire order as governmentButtons. The header lookup
            // in ShowGovernmentInfo depends on that match.
            btnGovernmentHiveMind.Text = Government.GovernmentTypes[0].Name;
            btnGovernmentGalacticEmpire.Text = Government.GovernmentTypes[3].Name;
            btnGovernmentCyberneticRepublic.Text = Government.GovernmentTypes[1].Name;
            btnGovernmentInterstellarFederation.Text = Government.GovernmentTypes[2].Name;
        }
    }
}
