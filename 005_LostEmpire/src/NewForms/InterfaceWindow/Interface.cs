/*
 * Drives the main game HUD window. It binds named controls from the base window's control table
 * and wires their release handlers. Button presses become requests on the game event manager: open
 * a window, end the turn, center the star map, or toggle star-map overlays. It also listens for
 * fleet/system selection, modal-mode and star-map-mode events, and keeps its toggle buttons, layer
 * and mode label in step with them. Selection cycling reads and writes modInitiate's current fleet
 * or system and SelectManager's selection type, which Update also reads. Language text comes from
 * the sheet stored in the constructor, applied on each loadLanguage event, while Update refreshes
 * the resource figures and TurnUpdate refreshes the year.
 */
using System.Collections.Generic;
using GameUI;
using LostEmpire.GameLogic;
using Microsoft.DirectX;
using LostEmpire.NewStarmapStuff;
using LostEmpire.NewForms.NewStarMap;
using ExcelLoader;

namespace LostEmpire.NewForms.InterfaceWindow
{
  class Interface:Window
  {
    #region constructor
    public Interface(Player player, Gui gui, string fileMenu, Dictionary<string, Sheet> sheetData)
      : base(player, gui, fileMenu)
    {
      //read all controls from interface xml file
      ReadControls();

      // The mode label starts empty; its text only arrives later through the
      // starMap_changeStarMapModeText event handled by gameEventsManager.
      lblStarMapMode.Hollow = true;
      lblStarMapMode.Text = "";

      // Kept for Interface_loadLanguage, which runs on each loadLanguage event; a sheetData
      // without "LANG_INTERFACE" throws KeyNotFoundException here.
      languageSheet = sheetData["LANG_INTERFACE"];

      loadLanguage += new Window.WindowEventString(Interface_loadLanguage);

      // Each main button opens one window through OpenWindow. btnTurn gets a second handler
      // further down, so one release of it runs both endTurn_Released and btnTurn_Released.
      btnSystem.Released += new Gadget.Event(system_Released);
      btnEmpire.Released += new Gadget.Event(empire_Released);
      btnFleet.Released += new GameUI.Gadget.Event(fleets_Released);
      btnBuild.Released += new GameUI.Gadget.Event(build_Released);
      btnDiplomacy.Released += new GameUI.Gadget.Event(diplomacy_Released);
      btnScience.Released += new GameUI.Gadget.Event(science_Released);
      btnBattle.Released += new GameUI.Gadget.Event(battle_Released);
      btnTurn.Released += new GameUI.Gadget.Event(endTurn_Released);
      btnLeaders.Released += new GameUI.Gadget.Event(btnLeaders_Released);
      // Up and down share one handler, which tells them apart by comparing the source to
      // btnUpToggle.
      btnUpToggle.Released += new Gadget.Event(btnToggle_Released);
      btnDownToggle.Released += new Gadget.Event(btnToggle_Released);
      btnFleetToggle.Released += new GameUI.Gadget.Event(btnFleetToggle_Released);
      btnPlanetToggle.Released += new GameUI.Gadget.Event(btnPlanetToggle_Released);
      
      minimap.Click += new GameUI.Gadget.Event(MiniMap_Click);

      

      minimapForeground.Hollow = true;

      btnTurn.Released += new Gadget.Event(btnTurn_Released);
      #region RegisterEvents
      // All three events go to GameEvent, which switches on the event kind; two registrations go
      // through GameData.gameEventsManager and one through GameEventsManager.Instance.
      GameData.gameEventsManager.Register(GameEvents.fleet_Selected, new GameEvent(GameEvent));
      GameData.gameEventsManager.Register(GameEvents.planetarySystem_Selected, new GameEvent(GameEvent));
      GameEventsManager.Instance.Register(GameEvents.window_InModalMode, new GameEvent(GameEvent));
      #endregion RegisterEvents

      // Showing the window sets Enabled to true through the override, undoing any earlier
      // disabling of its buttons.
      WindowShown += new WindowEventWithSender(Interface_WindowShown);
      minimap.Hollow = false;
      minimap.Enabled = true;
      addGadgetAdresses();

      this.playershield.SetDesign(modBattleVars.dxResources.GetPlayerShield(player));

      #region NewStarmapStuff
      btnStarmapOption1.Released += new Gadget.Event(btnStarmapOption1_Released);
      btnStarmapOption2.Released += new Gadget.Event(btnStarmapOption2_Released);
      btnStarmapOption3.Released += new Gadget.Event(btnStarmapOption3_Released);
      btnStarmapOption4.Released += new Gadget.Event(btnStarmapOption4_Released);

      // Toggle holds each overlay option's on/off state; the Released handlers raise their event
      // and then flip it.
      btnStarmapOption1.Toggle = true;
      btnStarmapOption2.Toggle = true;
      btnStarmapOption3.Toggle = true;
      btnStarmapOption4.Toggle = true;

      // The mode label text comes only from this event; see gameEventsManager.
      GameEventsManager.Instance.Register(GameEvents.starMap_changeStarMapModeText, new GameEvent(this.gameEventsManager));
      #endregion NewStarmapStuff
    }
    #endregion constructor

    #region NewStarmapStuff
    /// <summary>
    /// Only string payloads change the label; null or a payload of any other type leaves the
    /// previous text in place.
    /// </summary>
    private void gameEventsManager(GameEvents gameEvent, object data)
    {
      string text = data as string;
      if (text != null)
      {
        this.lblStarMapMode.Text = text;
      }
    }

    /// <summary>
    /// Raises the negated current Toggle, which is the state the button is about to take, then
    /// flips it. For example, Toggle false sends true and leaves the button on, so the event value
    /// and the button agree afterwards. The other three option handlers follow the same order with
    /// their own event.
    /// </summary>
    void btnStarmapOption4_Released(Gadget source, float x, float y)
    {
      GameEventsManager.Instance.RaiseEvent(GameEvents.toggle_MapOptionsDS, !(source as Button).Toggle);
      (source as Button).Toggle = !(source as Button).Toggle;
    }

    void btnStarmapOption3_Released(Gadget source, float x, float y)
    {
      GameEventsManager.Instance.RaiseEvent(GameEvents.toggle_MapOptionsCS, !(source as Button).Toggle);
      (source as Button).Toggle = !(source as Button).Toggle;
    }

    void btnStarmapOption2_Released(Gadget source, float x, float y)
    {
      GameEventsManager.Instance.RaiseEvent(GameEvents.toggle_MapOptionsRange, !(source as Button).Toggle);
      (source as Button).Toggle = !(source as Button).Toggle;
    }

    void btnStarmapOption1_Released(Gadget source, float x, float y)
    {
      GameEventsManager.Instance.RaiseEvent(GameEvents.toggle_MapOptionsWaypoints, !(source as Button).Toggle);
      (source as Button).Toggle = !(source as Button).Toggle;
    }
    #endregion NewStarmapStuff

    /// <summary>
    /// Second handler on btnTurn: raises request_endTurn with no payload, in addition to
    /// EndTurnClicked raised by endTurn_Released.
    /// </summary>
    void btnTurn_Released(Gadget source, float x, float y)
    {
      GameData.gameEventsManager.RaiseEvent(GameEvents.request_endTurn, null);
    }

    /// <summary>
    /// Switches map selection to systems, notifies NewSystemSelectedEvent listeners, and releases
    /// the fleet toggle so only one of the pair looks pressed.
    /// </summary>
    void btnPlanetToggle_Released(Gadget source, float x, float y)
    {
      SelectManager.MapSelectionType = SelectionType.PlanetarySystem;
      if (NewSystemSelectedEvent != null)
      {
        NewSystemSelectedEvent.Invoke();
      }
      btnFleetToggle.SetState(Gadget.DesignState.Normal);
    }

    /// <summary>
    /// Mirror of btnPlanetToggle_Released for fleets: sets the Fleet selection type, notifies fleet
    /// listeners and releases the planet toggle.
    /// </summary>
    void btnFleetToggle_Released(Gadget source, float x, float y)
    {
      SelectManager.MapSelectionType = SelectionType.Fleet;
      if (NewFleetSelectedEvent != null)
      {
        NewFleetSelectedEvent.Invoke();
      }
      btnPlanetToggle.SetState(Gadget.DesignState.Normal);
    }

    void Interface_WindowShown(Window sender)
    {
      this.Enabled = true;
    }
    #region Event
    /// <summary>
    /// Keeps the fleet/system toggle pair in step with selections made elsewhere: the selected kind
    /// is drawn MouseDown and the other Normal.
    /// </summary>
    void GameEvent(GameEvents gameEvent, object data)
    {
      switch (gameEvent)
      {
        case GameEvents.fleet_Selected:
          btnFleetToggle.SetState(Gadget.DesignState.MouseDown);
          btnPlanetToggle.SetState(Gadget.DesignState.Normal);
          break;
        case GameEvents.planetarySystem_Selected:
          btnPlanetToggle.SetState(Gadget.DesignState.MouseDown);
          btnFleetToggle.SetState(Gadget.DesignState.Normal);
          break;
        case GameEvents.window_InModalMode:
          // A non-bool payload is ignored; true disables the layer while a modal window is open
          // and false re-enables it.
          if (data is bool)
          {
            layer.Enabled = !(bool)data;
          }
          break;
      }
    }
    #endregion Event

    #region ButtonEvents
    /// <summary>
    /// Cycles through the player's fleets or systems, chosen by SelectManager.MapSelectionType.
    /// btnUpToggle steps with NextFleet/NextSystem, and any other source steps with
    /// PreviusFleet/PreviusSystem. The result is written back to modInitiate even when it is null.
    /// </summary>
    void btnToggle_Released(Gadget source, float x, float y)
    {
      Fleet newFleet;
      PlanetarySystem newPlanetarySystem;
      
      if (SelectManager.MapSelectionType == SelectionType.Fleet)
      {
        if (source == btnUpToggle)
        {
          newFleet = player.NextFleet(modInitiate.CurrentFleet);
          modInitiate.CurrentFleet = newFleet;
        }
        else
        {
          newFleet = player.PreviusFleet(modInitiate.CurrentFleet);
          modInitiate.CurrentFleet = newFleet;
        }
        // Centers the map only on a non-null result, but the selection event below fires either
        // way.
        if (newFleet != null)
        {
          CenterStarMap(newFleet.X, newFleet.Y, false);
        }

        if (NewFleetSelectedEvent != null)
        {
          NewFleetSelectedEvent.Invoke();
        }
      }
      else
      {
        if (source == btnUpToggle)
        {
          newPlanetarySystem = player.NextSystem(modInitiate.CurrentPlanetarySystem);
          modInitiate.CurrentPlanetarySystem = newPlanetarySystem;
        }
        else
        {
          newPlanetarySystem = player.PreviusSystem(modInitiate.CurrentPlanetarySystem);
          modInitiate.CurrentPlanetarySystem = newPlanetarySystem;
        }
        if (newPlanetarySystem != null)
        {
          CenterStarMap(newPlanetarySystem.X, newPlanetarySystem.Y, false);
        }

        if (NewSystemSelectedEvent != null)
        {
          NewSystemSelectedEvent.Invoke();
        }
      }
    }

    #endregion ButtonEvents

    #region PropertyDescriptors
    /// <summary>
    /// Both panel coordinates are the info panel's position plus a fixed offset; e.g. infopanel at
    /// (100, 50) gives PanelX 256 and PanelY 69.
    /// </summary>
    public float PanelX
    {
      get
      {
        return infopanel.X + 156f;
      }
    }

    public float PanelY
    {
      get
      {
        return infopanel.Y + 19f;
      }
    }

    /// <summary>
    /// Registers nine main buttons with the base window under fixed names; no other gadgets of this
    /// window are registered here.
    /// </summary>
    private void addGadgetAdresses()
    {
      this.addGadgetAdress(new LostEmpire.NewForms.WindowManagment.GadgetAdress(this.btnBattle, "BattleButton"));
      this.addGadgetAdress(new LostEmpire.NewForms.WindowManagment.GadgetAdress(this.btnLeaders, "LeaderButton"));
      this.addGadgetAdress(new LostEmpire.NewForms.WindowManagment.GadgetAdress(this.btnBuild, "BuildButton"));
      this.addGadgetAdress(new LostEmpire.NewForms.WindowManagment.GadgetAdress(this.btnDiplomacy, "DiplomacyButton"));
      this.addGadgetAdress(new LostEmpire.NewForms.WindowManagment.GadgetAdress(this.btnEmpire, "EmpireButton"));
      this.addGadgetAdress(new LostEmpire.NewForms.WindowManagment.GadgetAdress(this.btnFleet, "FleetButton"));
      this.addGadgetAdress(new LostEmpire.NewForms.WindowManagment.GadgetAdress(this.btnScience, "ScienceButton"));
      this.addGadgetAdress(new LostEmpire.NewForms.WindowManagment.GadgetAdress(this.btnSystem, "SystemButton"));
      this.addGadgetAdress(new LostEmpire.NewForms.WindowManagment.GadgetAdress(this.btnTurn, "TurnButton"));
    }

    /// <summary>
    /// Minimap zoom out button
    /// </summary>
    public Button MinimapZoomOut
    {
      get
      {
        return btnMinus;
      }
    }
    /// <summary>
    /// Minimap zoom in button
    /// </summary>
    public Button MinimapZoomIn
    {
      get
      {
        return btnPlus;
      }
    }
    /// <summary>
    /// Menu button
    /// </summary>
    public Button MenuButton
    {
      get
      {
        return btnExit;
      }
    }
    #endregion PropertyDescriptors

    #region load Language
    /// <summary>
    /// Runs on each loadLanguage event with the language key in data, rebuilding the sections from
    /// languageSheet and assigning tooltips. A key missing from the "ToolTips" section throws
    /// KeyNotFoundException from the Dictionary indexer, and the controls after it keep their old
    /// text.
    /// </summary>
    void Interface_loadLanguage(string data)
    {
      Dictionary<string, SheetSectionLanguage> sheetSections =
      SheetSectionLanguage.LoadAllSectionsLanguage(languageSheet, data);


      Dictionary<string, string> sectionToolTips =
        sheetSections["ToolTips"].LanguageList;

      btnSystem.ToolTip = sectionToolTips["SystemOverview"];

      btnEmpire.ToolTip = sectionToolTips["Empire"];
      btnFleet.ToolTip = sectionToolTips["FleetOverview"];
      btnBuild.ToolTip = sectionToolTips["Build"];
      btnDiplomacy.ToolTip = sectionToolTips["Diplomacy"];
      btnScience.ToolTip = sectionToolTips["Science"];
      btnBattle.ToolTip = sectionToolTips["Battle"];
      btnExit.ToolTip = sectionToolTips["Options"];
      btnTurn.ToolTip = sectionToolTips["EndTurn"];
      btnPlus.ToolTip = sectionToolTips["ZoomIn"];
      btnMinus.ToolTip = sectionToolTips["ZoomOut"];
      btnUpToggle.ToolTip = sectionToolTips["upToggle"];
      btnDownToggle.ToolTip = sectionToolTips["downToggle"];
      btnPlanetToggle.ToolTip = sectionToolTips["planetSelect"];
      btnFleetToggle.ToolTip = sectionToolTips["fleetSelect"];
      btnLeaders.ToolTip = sectionToolTips["leaders"];

      #region NewStarmapStuff
      this.btnStarmapOption1.ToolTip = sectionToolTips["Option_Waypoints"];
      this.btnStarmapOption2.ToolTip = sectionToolTips["Option_FleetRange"];
      this.btnStarmapOption3.ToolTip = sectionToolTips["Option_CommunicationScanner"];
      this.btnStarmapOption4.ToolTip = sectionToolTips["Option_DeepSpaceScanner"];
      #endregion NewStarmapStuff

      // The year heading gets its text as well as a tooltip; the year value itself is written by
      // TurnUpdate.
      this.lblYearHeading.Text = sectionToolTips["Year"];
      this.lblYear.ToolTip = sectionToolTips["ThisYear"];
      this.lblYear.Hollow = false;
      this.lblYearHeading.ToolTip = sectionToolTips["ThisYear"];
      this.lblYearHeading.Hollow = false;


      // Resource icon tooltips come from LanguageData rather than from the language sheet.
      this.tpImgFood.Hollow = false;
      this.tpImgFood.ToolTip = LanguageData.GetResourceName(LanguageData.Resources.Food);

      this.tpImgMinerals.Hollow = false;
      this.tpImgMinerals.ToolTip = LanguageData.GetResourceName(LanguageData.Resources.Mineral);

      this.tpImgCredits.Hollow = false;
      this.tpImgCredits.ToolTip = LanguageData.GetResourceName(LanguageData.Resources.Credits);

      this.tpImgSciPoints.Hollow = false;
      this.tpImgSciPoints.ToolTip = LanguageData.GetResourceName(LanguageData.Resources.SciPoints);

      this.tpLblFoodStock.ToolTip = sectionToolTips["Food"];
      this.tpLblFoodStock.Hollow = false;

      this.tpLblFoodIncome.ToolTip = sectionToolTips["Food_Income"];
      this.tpLblFoodIncome.Hollow = false;

      this.tpLblMineralsStock.ToolTip = sectionToolTips["Minerals"];
      this.tpLblMineralsStock.Hollow = false;

      this.tpLblMineralsIncome.ToolTip = sectionToolTips["Minerals_Income"];
      this.tpLblMineralsIncome.Hollow = false;

      this.tpLblCreditsStock.ToolTip = sectionToolTips["Credits"];
      this.tpLblCreditsStock.Hollow = false;

      this.tpLblCreditsIncome.ToolTip = sectionToolTips["Credits_Income"];
      this.tpLblCreditsIncome.Hollow = false;

      this.tpLblSciIncome.ToolTip = sectionToolTips["SciencePoints"];
      this.tpLblSciIncome.Hollow = false;
    }
    #endregion load Language

    #region Update
    /// <summary>
    /// Refreshes the resource bar from modInitiate.CurrentPlayer. Nothing changes once that player
    /// is Dead, so the last values stay shown.
    /// </summary>
    public void Update()
    {
      if (modInitiate.CurrentPlayer.Active != PlayerType.Dead)
      {
        tpLblFoodStock.Text = modInitiate.CurrentPlayer.FoodStock.ToString();
        tpLblMineralsStock.Text = modInitiate.CurrentPlayer.MineralStock.ToString();
        tpLblCreditsStock.Text = modInitiate.CurrentPlayer.CreditsStock.ToString();

        // Format "+#;-#;0" picks a section by sign: 12 shows "+12", -5 shows "-5", and 0 shows
        // "0".
        tpLblFoodIncome.Text = modInitiate.CurrentPlayer.TotalFoodProduction.ToString("+#;-#;0");
        tpLblMineralsIncome.Text = modInitiate.CurrentPlayer.TotalMineralProduction.ToString("+#;-#;0");
        tpLblCreditsIncome.Text = modInitiate.CurrentPlayer.TotalCreditsProduction.ToString("+#;-#;0");
        tpLblSciIncome.Text = modInitiate.CurrentPlayer.TotalScienceOutput.ToString("+#;-#;0");

        // Zero counts as non-negative, so a 0 income is drawn green.
        if (modInitiate.CurrentPlayer.TotalFoodProduction >= 0)
        {
          tpLblFoodIncome.Color = new GameUI.Color(0, 255, 0);
        }
        else
        {
          tpLblFoodIncome.Color = new GameUI.Color(255, 0, 0);
        }
        if (modInitiate.CurrentPlayer.TotalMineralProduction >= 0)
        {
          tpLblMineralsIncome.Color = new GameUI.Color(0, 255, 0);
        }
        else
        {
          tpLblMineralsIncome.Color = new GameUI.Color(255, 0, 0);
        }
        if (modInitiate.CurrentPlayer.TotalCreditsProduction >= 0)
        {
          tpLblCreditsIncome.Color = new GameUI.Color(0, 255, 0);
        }
        else
        {
          tpLblCreditsIncome.Color = new GameUI.Color(255, 0, 0);
        }

        // Reasserts the pressed look of the active selection toggle; the other toggle's state is
        // left as it is here.
        if (SelectManager.MapSelectionType == SelectionType.Fleet)
        {
          btnFleetToggle.SetState(Gadget.DesignState.MouseDown);
        }
        else if (SelectManager.MapSelectionType == SelectionType.PlanetarySystem)
        {
          btnPlanetToggle.SetState(Gadget.DesignState.MouseDown);
        }
      }
    }

    /// <summary>
    /// The year is the turn number offset by 4750, so turn 0 shows 4750 and turn 12 shows 4762.
    /// </summary>
    public void TurnUpdate()
    {
      lblYear.Text = "" + (modInitiate.TurnNo + 4750);
    }
    #endregion Update

    #region button Events

    /// <summary>
    /// Raises EndTurnClicked only if anyone subscribed; the request_endTurn event is raised
    /// separately by btnTurn_Released.
    /// </summary>
    void endTurn_Released(Gadget source, float x, float y)
    {
      if (EndTurnClicked != null)
      {
        EndTurnClicked();
      }
    }

    void btnLeaders_Released(Gadget source, float x, float y)
    {
      OpenWindow(WindowTypes.leaders);
    }

    void battle_Released(Gadget source, float x, float y)
    {
      OpenWindow(WindowTypes.battle);
    }

    void science_Released(Gadget source, float x, float y)
    {
      OpenWindow(WindowTypes.science);
    }

    void diplomacy_Released(Gadget source, float x, float y)
    {
      OpenWindow(WindowTypes.Diplomacy);
    }

    void build_Released(Gadget source, float x, float y)
    {
      OpenWindow(WindowTypes.build);
    }

    void fleets_Released(Gadget source, float x, float y)
    {
      OpenWindow(WindowTypes.fleetOverview);
    }

    void empire_Released(Gadget source, float x, float y)
    {
      OpenWindow(WindowTypes.empirescreen);
    }

    void system_Released(Gadget source, float x, float y)
    {
      OpenWindow(WindowTypes.systemOverview);
    }


    /// <summary>
    /// Every window button goes through here, and the window kind travels as the payload of
    /// request_openNewWindow.
    /// </summary>
    private void OpenWindow(WindowTypes type)
    {
      GameEventsManager.Instance.RaiseEvent(
            GameEvents.request_openNewWindow, type);
    }

    #endregion button Events

    #region minimap
    /// <summary>
    /// Converts the click to minimap coordinates in -1..1, with Y flipped so the top edge is +1.
    /// For example, a 200-wide minimap at GlobalX 100 clicked at x 150 gives (50 - 100) / 200 * 2 =
    /// -0.5. miniMap must have been set through SetMiniMap before the first click, and its returned
    /// translation's X and Z become the center request.
    /// </summary>
    void MiniMap_Click(Gadget source, float x, float y)
    {
      float minimapX = ((x - source.GlobalX) - source.Width / 2f) / source.Width * 2;
      float minimapY = -((y - source.GlobalY) - source.Height / 2f) / source.Height * 2;

      Vector3 translation = miniMap.MiniMapClick(minimapX, minimapY);

      CenterStarMapData data = new CenterStarMapData(translation.X, translation.Z);
      GameEventsManager.Instance.RaiseEvent(GameEvents.request_centerStarMap, data);
    }

    public void SetMiniMap(MiniMap miniMap)
    {
      this.miniMap = miniMap;
    }

    /// <summary>
    /// Exposes the minimap Image gadget, not the MiniMap object set by SetMiniMap.
    /// </summary>
    public Image MiniMap
    {
      get
      {
        return minimap;
      }
    }
    #endregion minimap

    #region IGadget
    public override string GadgetAdressPrefix
    {
      get { return "Interface"; }
    }
    #endregion IGadget

    #region Manage Window
    private bool enabled = true;
    /// <summary>
    /// Setting Enabled stores the flag and forwards it to seven buttons. The window-opening
    /// buttons, btnDownToggle and the starmap options keep their own state.
    /// </summary>
    public override bool Enabled
    {
      get
      {
        return enabled;
      }
      set
      {
        enabled = value;
        btnExit.Enabled = value;
        btnFleetToggle.Enabled = value;
        btnMinus.Enabled = value;
        btnPlanetToggle.Enabled = value;
        btnPlus.Enabled = value;
        btnTurn.Enabled = value;
        btnUpToggle.Enabled = value;
      }
    }
    #endregion Manage Window

    #region read Controls
    /// <summary>
    /// Each key must exist in controls with the matching gadget type. infopanel and image use the
    /// capitalised keys "Infopanel" and "Image".
    /// </summary>
    private void ReadControls()
    {
      this.pnlMinimap = (Image)controls["pnlMinimap"];
      this.minimap = (Image)controls["minimap"];
      this.minimapForeground = (Image)controls["minimapForeground"];
      this.btnPlus = (Button)controls["btnPlus"];
      this.btnMinus = (Button)controls["btnMinus"];
      this.btnExit = (Button)controls["btnExit"];
      this.playershield = (Image)controls["playershield"];
      this.btnStarmapOption1 = (Button)controls["btnStarmapOption1"];
      this.btnStarmapOption2 = (Button)controls["btnStarmapOption2"];
      this.btnStarmapOption3 = (Button)controls["btnStarmapOption3"];
      this.btnStarmapOption4 = (Button)controls["btnStarmapOption4"];
      this.image = (Image)controls["Image"];
      this.tpImgFood = (Image)controls["tpImgFood"];
      this.tpLblFoodStock = (Label)controls["tpLblFoodStock"];
      this.tpLblFoodIncome = (Label)controls["tpLblFoodIncome"];
      this.tpImgMinerals = (Image)controls["tpImgMinerals"];
      this.tpLblMineralsStock = (Label)controls["tpLblMineralsStock"];
      this.tpLblMineralsIncome = (Label)controls["tpLblMineralsIncome"];
      this.tpImgCredits = (Image)controls["tpImgCredits"];
      this.tpLblCreditsStock = (Label)controls["tpLblCreditsStock"];
      this.tpLblCreditsIncome = (Label)controls["tpLblCreditsIncome"];
      this.lblYearHeading = (Label)controls["lblYearHeading"];
      this.lblYear = (Label)controls["lblYear"];
      this.tpImgSciPoints = (Image)controls["tpImgSciPoints"];
      this.tpLblSciIncome = (Label)controls["tpLblSciIncome"];
      this.infopanel = (Image)controls["Infopanel"];
      this.btnPlanetToggle = (Button)controls["btnPlanetToggle"];
      this.btnFleetToggle = (Button)controls["btnFleetToggle"];
      this.btnUpToggle = (Button)controls["btnUpToggle"];
      this.btnDownToggle = (Button)controls["btnDownToggle"];
      this.btnTurn = (Button)controls["btnTurn"];
      this.btnDiplomacy = (Button)controls["btnDiplomacy"];
      this.btnScience = (Button)controls["btnScience"];
      this.btnBuild = (Button)controls["btnBuild"];
      this.btnFleet = (Button)controls["btnFleet"];
      this.btnEmpire = (Button)controls["btnEmpire"];
      this.btnSystem = (Button)controls["btnSystem"];
      this.btnBattle = (Button)controls["btnBattle"];
      this.btnLeaders = (Button)controls["btnLeaders"];
      this.lblStarMapMode = (Label)controls["lblStarMapMode"];
    }
    #endregion read Controls

    #region delagate
    public delegate void ButtonClicked();
    /// <summary>
    /// Raised by endTurn_Released. The two selection events below are raised by the toggle handlers
    /// after MapSelectionType or the current selection changes.
    /// </summary>
    public event ButtonClicked EndTurnClicked;

    public delegate void NewFleetSelectedHandler();
    public event NewFleetSelectedHandler NewFleetSelectedEvent;

    public delegate void NewSystemSelectedHandler();
    public event NewSystemSelectedHandler NewSystemSelectedEvent;
    #endregion delagate

    /// <summary>
    /// Set once in the constructor and read on every language load.
    /// </summary>
    private Sheet languageSheet;

    #region Gadget declaration
    private Image pnlMinimap;
    private Image minimap;
    #region minimap
    /// <summary>
    /// Star-map minimap logic supplied through SetMiniMap; it is a different object from the
    /// minimap Image gadget.
    /// </summary>
    private MiniMap miniMap;
    #endregion minimap
    private Image minimapForeground;
    private Button btnPlus;
    private Button btnMinus;
    private Button btnExit;
    private Image playershield;
    private Button btnStarmapOption1;
    private Button btnStarmapOption2;
    private Button btnStarmapOption3;
    private Button btnStarmapOption4;
    private Image image;
    private Image tpImgFood;
    private Label tpLblFoodStock;
    private Label tpLblFoodIncome;
    private Image tpImgMinerals;
    private Label tpLblMineralsStock;
    private Label tpLblMineralsIncome;
    private Image tpImgCredits;
    private Label tpLblCreditsStock;
    private Label tpLblCreditsIncome;
    private Label lblYearHeading;
    private Label lblYear;
    private Image tpImgSciPoints;
    private Label tpLblSciIncome;
    private Image infopanel;
    private Button btnPlanetToggle;
    private Button btnFleetToggle;
    private Button btnUpToggle;
    private Button btnDownToggle;
    private Button btnTurn;
    private Button btnDiplomacy;
    private Button btnScience;
    private Button btnBuild;
    private Button btnFleet;
    private Button btnEmpire;
    private Button btnSystem;
    private Button btnBattle;
    private Button btnLeaders;
    private Label lblStarMapMode;
    #endregion Gadget declaration
  }
}
