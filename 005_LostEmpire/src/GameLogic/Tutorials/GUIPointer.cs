/*
 * Points a pulsing tutorial arrow image at named parts of the game's GUI. At construction it
 * registers two game-event handlers and then walks the gadget tree by name once, recording for
 * each PointAtTypes value where the arrow should sit and which gadget centre it should face. A
 * guiPointerActivate event carrying a PointAtTypes value picks that record, shows and aims the
 * arrow, and raises guiPointerActivated. A guiPointerDeactivate event hides the arrow and raises
 * guiPointerDeactivated. Update, called every frame, bobs the visible arrow toward and away from
 * its target and pulses its opacity.
 */
using System;
using System.Collections.Generic;
using GameUI;
using Pollux.MDXEngine;
using Microsoft.DirectX;

namespace LostEmpire.GameLogic.Tutorials
{
    class GUIPointer
    {
        Gui gui;

        Image pointer;

        /// <summary>
        /// One entry for each PointAtTypes value that the tutorial can point at, filled in
        /// InitPointerData; nothing maps to null.
        /// </summary>
        Dictionary <PointAtTypes,PointerEventData> pointerData;

        /// <summary>
        /// The record chosen by the latest activation; Update reads it while the arrow is visible.
        /// </summary>
        PointerEventData currentPointerData;

        public GUIPointer(Gui gui)
        {
            this.gui = gui;

            // The arrow image starts hidden and is only shown by SetPointer.
            pointer = new Image(gui, 100, 100, 100, 100, "tutorial_arrow");
            pointer.Hollow = true;
            pointer.Visible = false;

            // Handlers are registered before InitPointerData runs; the events only touch
            // pointerData when raised later.
            GameData.gameEventsManager.Register(GameEvents.guiPointerActivate, new GameEvent(activate_pointer));
            GameData.gameEventsManager.Register(GameEvents.guiPointerDeactivate, new GameEvent(deactivate_pointer));
            
            InitPointerData();
        }

        private void InitPointerData()
        {
            // Runs one GUI update with a default mouse state before any gadget position is read
            // below.
            gui.Update(new MouseState(), 0);

            // The handle is moved to the middle of the image, so pointer.X and pointer.Y place its
            // centre. For the 100x100 arrow that is (50, 50).
            pointer.HandleX = pointer.Width / 2;
            pointer.HandleY = pointer.Height / 2;

            pointerData = new Dictionary<PointAtTypes, PointerEventData>();

            pointerData[PointAtTypes.nothing] = null;

            // The lookups below are chained: each GetGadget searches only the direct children of
            // the gadget passed in. The path must therefore follow the tree level by level, and a
            // missing name returns null, which makes the next lookup or GetDataFromGadget throw
            // NullReferenceException.
            Gadget parent;
            Gadget gadget;

            parent = GetGadget(gui, "Infopanel");
            gadget = GetGadget(parent, "btnTurn");
            // Distances are in screen pixels between the gadget centre and the arrow. The flag
            // picks whether the arrow sits on the screen-centre side of the gadget (true) or on
            // the far side (false).
            pointerData[PointAtTypes.turnButton] = GetDataFromGadget(gadget, 90, true); 

            parent = GetGadget(gui, "pnlMinimap");
            gadget = GetGadget(parent, "minimap");
            pointerData[PointAtTypes.minimap] = GetDataFromGadget(gadget, 150, true);

            // The four resource-bar icons share one top-level gadget named "Image", looked up
            // again for each.
            parent = GetGadget(gui, "Image");
            gadget = GetGadget(parent, "tpImgFood");
            pointerData[PointAtTypes.resourceBarFood] = GetDataFromGadget(gadget, 75, true);

            parent = GetGadget(gui, "Image");
            gadget = GetGadget(parent, "tpImgMinerals");
            pointerData[PointAtTypes.resourceBarMineral] = GetDataFromGadget(gadget, 75, true);

            parent = GetGadget(gui, "Image");
            gadget = GetGadget(parent, "tpImgCredits");
            pointerData[PointAtTypes.resourceBarCredits] = GetDataFromGadget(gadget, 75, true);

            parent = GetGadget(gui, "Image");
            gadget = GetGadget(parent, "tpImgSciPoints");
            pointerData[PointAtTypes.resourceBarScience] = GetDataFromGadget(gadget, 75, true);

            parent = GetGadget(gui, "Infopanel");
            gadget = GetGadget(parent, "btnUpToggle");
            pointerData[PointAtTypes.fleetAndSystemPanel] = GetDataFromGadget(gadget, 90, true); 

            parent = GetGadget(gui, "systemPanel");
            // parent is reassigned to the inner frame, so btnPriority below is searched inside
            // Frame1 and not in systemPanel.
            parent = GetGadget(parent, "Frame1");
            gadget = GetGadget(parent, "bar0");
            pointerData[PointAtTypes.systemResourceBars] = GetDataFromGadget(gadget, 70, true);

            gadget = GetGadget(parent, "btnPriority");
            pointerData[PointAtTypes.mineralPriority] = GetDataFromGadget(gadget, 70, true);

            parent = GetGadget(gui, "systemPanel");
            gadget = GetGadget(parent, "Frame");
            gadget = GetGadget(gadget, "btnBatalions");
            pointerData[PointAtTypes.planetaryDefences] = GetDataFromGadget(gadget, 70, true);

            gadget = GetGadget(gui, "news");
            pointerData[PointAtTypes.news] = GetDataFromGadget(gadget, 200, true);

            parent = GetGadget(gui, "Background");
            gadget = GetGadget(parent, "Contact");
            pointerData[PointAtTypes.contact] = GetDataFromGadget(gadget, 120, true);

            // The holobeam panel exists under either a normal-screen or a widescreen name; the
            // first one found is used for all eight buttons below.
            parent = GetGadget(gui, "picHolobeam_normalscreen");
            if (parent == null)
            {
                parent = GetGadget(gui, "picHolobeam_widescreen");
            }

            gadget = GetGadget(parent, "btnSystem");
            pointerData[PointAtTypes.systemButton] = GetDataFromGadget(gadget, 100, true);

            gadget = GetGadget(parent, "btnEmpire");
            pointerData[PointAtTypes.empireButton] = GetDataFromGadget(gadget, 100, true);

            gadget = GetGadget(parent, "btnLeaders");
            pointerData[PointAtTypes.leadersButton] = GetDataFromGadget(gadget, 100, true);

            gadget = GetGadget(parent, "btnFleet");
            pointerData[PointAtTypes.fleetButton] = GetDataFromGadget(gadget, 100, true);

            gadget = GetGadget(parent, "btnBuild");
            pointerData[PointAtTypes.buildButton] = GetDataFromGadget(gadget, 100, true);

            gadget = GetGadget(parent, "btnScience");
            pointerData[PointAtTypes.scienceButton] = GetDataFromGadget(gadget, 100, true);

            gadget = GetGadget(parent, "btnDiplomacy");
            pointerData[PointAtTypes.diplomacyButton] = GetDataFromGadget(gadget, 100, true);

            gadget = GetGadget(parent, "btnBattle");
            pointerData[PointAtTypes.battleButton] = GetDataFromGadget(gadget, 100, true);

            // Names are compared exactly, so "SystemPanel" here is a different lookup from
            // "systemPanel" above.
            parent = GetGadget(gui, "SystemPanel");
            parent = GetGadget(parent, "Frame");

            gadget = GetGadget(parent, "btnSortName");
            // Entries with false put the arrow on the side away from the screen centre, typically
            // for gadgets inside large panels.
            pointerData[PointAtTypes.systemOverviewInfoPanel] = GetDataFromGadget(gadget, 100, false);  

            gadget = GetGadget(parent, "lblHeadline_Food");
            pointerData[PointAtTypes.systemOverviewFarming] = GetDataFromGadget(gadget, 100, false);

            gadget = GetGadget(parent, "item");
            gadget = GetGadget(gadget, "planetName");
            pointerData[PointAtTypes.systemOverviewItem] = GetDataFromGadget(gadget, 100, false);

            parent = GetGadget(gui, "SystemPanel");
            gadget = GetGadget(parent, "btnGotoSystem");
            pointerData[PointAtTypes.systemOverviewGoto] = GetDataFromGadget(gadget, 100, true);


            parent = GetGadget(gui, "pnlEmpire");
            gadget = GetGadget(parent, "frmEconomy");
            gadget = GetGadget(gadget, "FrameIncome");
            gadget = GetGadget(gadget, "LblIncome");
            pointerData[PointAtTypes.empireEconomySection] = GetDataFromGadget(gadget, 100, false);

            // parent is still pnlEmpire, so each slider lookup starts again from the empire panel.
            gadget = GetGadget(parent, "FrameExpenseSliders");
            gadget = GetGadget(gadget, "HdrExpence");
            pointerData[PointAtTypes.empireSliders] = GetDataFromGadget(gadget, 100, false);

            gadget = GetGadget(parent, "FrameExpenseSliders");
            gadget = GetGadget(gadget, "distImgFarms");
            pointerData[PointAtTypes.empireFoodSlider] = GetDataFromGadget(gadget, 60, false);

            gadget = GetGadget(parent, "FrameExpenseSliders");
            gadget = GetGadget(gadget, "distMinImage");
            pointerData[PointAtTypes.empireMineralSlider] = GetDataFromGadget(gadget,60, false);

            gadget = GetGadget(parent, "FrameExpenseSliders");
            gadget = GetGadget(gadget, "imgCreditslogoDist");
            pointerData[PointAtTypes.empireCreditsSlider] = GetDataFromGadget(gadget, 60, false);

            gadget = GetGadget(parent, "frmGovernment");
            gadget = GetGadget(gadget, "lblGovMaxModHeading");
            pointerData[PointAtTypes.empireGovernment] = GetDataFromGadget(gadget, 100, false);

            parent = GetGadget(gui, "LeadersPanel");
            gadget = GetGadget(parent, "leaderInfoBox");
            gadget = GetGadget(gadget, "leaderInfoName");
            pointerData[PointAtTypes.leadersList] = GetDataFromGadget(gadget, 100, false);

            gadget = GetGadget(parent, "frmLeaderAssignmentInfoBox");
            gadget = GetGadget(gadget, "frmLeaderBasicInfo");
            gadget = GetGadget(gadget, "leaderName");
            pointerData[PointAtTypes.leadersInfo] = GetDataFromGadget(gadget, 60, false);

            gadget = GetGadget(parent, "frmLeaderAssignmentInfoBox");
            gadget = GetGadget(gadget, "Frame");
            gadget = GetGadget(gadget, "lblSecondaryStatName");
            pointerData[PointAtTypes.leadersAssignment] = GetDataFromGadget(gadget, 60, false);

            gadget = GetGadget(parent, "frmLeaderAssignmentInfoBox");
            gadget = GetGadget(gadget, "frmLeaderSkillBox");
            gadget = GetGadget(gadget, "leaderSkillInfo");
            gadget = GetGadget(gadget, "leaderSkill");
            // Four levels deep: assignment box, skill box, skill info, then the skill gadget
            // itself.
            pointerData[PointAtTypes.leadersSkills] = GetDataFromGadget(gadget, 60, true);

            parent = GetGadget(gui, "BuildPanel");
            gadget = GetGadget(parent, "pnlBuildQueue");
            gadget = GetGadget(gadget, "imgShipClass0");
            pointerData[PointAtTypes.buildHullClasses] = GetDataFromGadget(gadget, 60, false);

            gadget = GetGadget(parent, "Frame");
            gadget = GetGadget(gadget, "lblShipDesignsHeading");
            pointerData[PointAtTypes.buildDesignList] = GetDataFromGadget(gadget, 120, false);

            gadget = GetGadget(parent, "btnDesign");
            pointerData[PointAtTypes.buildDesignButton] = GetDataFromGadget(gadget, 60, true);

            gadget = GetGadget(parent, "Frame");
            gadget = GetGadget(gadget, "lblDestinationFleet");
            pointerData[PointAtTypes.buildFleetDestination] = GetDataFromGadget(gadget, 80, true);

            gadget = GetGadget(parent, "pnlBuildingSite");
            gadget = GetGadget(gadget, "lblBuildingSite");
            pointerData[PointAtTypes.buildBuildingSite] = GetDataFromGadget(gadget, 100, true);

            gadget = GetGadget(parent, "Frame");
            gadget = GetGadget(gadget, "btnOrder");
            pointerData[PointAtTypes.buildOrderButton] = GetDataFromGadget(gadget, 60, true);

            gadget = GetGadget(parent, "pnlBuildingSite");
            gadget = GetGadget(gadget, "lblBuildQueue_Status");
            pointerData[PointAtTypes.buildBuildQueue] = GetDataFromGadget(gadget, 60, false);

            gadget = GetGadget(parent, "pnlBuildingSite");
            gadget = GetGadget(gadget, "btnDelete");
            pointerData[PointAtTypes.buildDeleteButton] = GetDataFromGadget(gadget, 60, false);

            parent = GetGadget(gui, "DesignPanel");
            gadget = GetGadget(parent, "imgShipClass0");
            pointerData[PointAtTypes.designClasses] = GetDataFromGadget(gadget, 80, false);

            gadget = GetGadget(parent, "Frame");
            gadget = GetGadget(gadget, "lblClassSpecials");
            pointerData[PointAtTypes.designclassSpecials] = GetDataFromGadget(gadget, 80, false);

            gadget = GetGadget(parent, "DesignsFrame");
            gadget = GetGadget(gadget, "lblName");
            pointerData[PointAtTypes.designDesignList] = GetDataFromGadget(gadget, 60, false);

            gadget = GetGadget(parent, "DesignsFrame");
            gadget = GetGadget(gadget, "btnNewDesign");
            pointerData[PointAtTypes.designButtons] = GetDataFromGadget(gadget, 60, false);

            gadget = GetGadget(parent, "DesignerFrame");
            gadget = GetGadget(gadget, "btnEquipGroup0");
            // The designer-frame lookups are repeated from parent each time because gadget is
            // overwritten by every step.
            pointerData[PointAtTypes.designEqArea] = GetDataFromGadget(gadget, 60, false);

            gadget = GetGadget(parent, "DesignerFrame");
            gadget = GetGadget(gadget, "picDesignShipArea");
            pointerData[PointAtTypes.designVisualRepresentation] = GetDataFromGadget(gadget, 60, false);

            gadget = GetGadget(parent, "DesignsFrame");
            gadget = GetGadget(gadget, "lblShipData");
            pointerData[PointAtTypes.designData] = GetDataFromGadget(gadget, 60, false);

            gadget = GetGadget(parent, "DesignerFrame");
            gadget = GetGadget(gadget, "picDesignShipArea");
            gadget = GetGadget(gadget, "btnActivate");
            pointerData[PointAtTypes.designActivate] = GetDataFromGadget(gadget, 60, true);

            gadget = GetGadget(parent, "DesignerFrame");
            gadget = GetGadget(gadget, "picDesignShipArea");
            gadget = GetGadget(gadget, "btnRestore");
            pointerData[PointAtTypes.designRestore] = GetDataFromGadget(gadget, 60, true);

            gadget = GetGadget(parent, "DesignerFrame");
            gadget = GetGadget(gadget, "picDesignShipArea");
            gadget = GetGadget(gadget, "btnClear");
            pointerData[PointAtTypes.designClear] = GetDataFromGadget(gadget, 60, true);

            gadget = GetGadget(parent, "btnBuild");
            pointerData[PointAtTypes.designBuild] = GetDataFromGadget(gadget, 80, true);

            parent = GetGadget(gui, "SciencePanel");
            gadget = GetGadget(parent, "scienceButton0");
            pointerData[PointAtTypes.scienceAreas] = GetDataFromGadget(gadget, 70, false);

            gadget = GetGadget(parent, "scienceAreaGroup");
            gadget = GetGadget(gadget, "scienceAreaLevelText");
            pointerData[PointAtTypes.scienceAreaData] = GetDataFromGadget(gadget, 60, false);

            gadget = GetGadget(parent, "Frame");
            gadget = GetGadget(gadget, "scienceListName");
            pointerData[PointAtTypes.scienceList] = GetDataFromGadget(gadget, 60, false);

            gadget = GetGadget(parent, "scienceDetailsGroup");
            gadget = GetGadget(gadget, "scienceDetailsText");
            pointerData[PointAtTypes.scienceEmpire] = GetDataFromGadget(gadget, 60, false);

            gadget = GetGadget(parent, "scienceDataGroup");
            gadget = GetGadget(gadget, "scienceDataName");
            pointerData[PointAtTypes.scienceDetails] = GetDataFromGadget(gadget, 60, false);

            gadget = GetGadget(parent, "Frame");
            gadget = GetGadget(gadget, "research");
            pointerData[PointAtTypes.scienceResearchButton] = GetDataFromGadget(gadget, 60, true);

            gadget = GetGadget(parent, "Frame");
            gadget = GetGadget(gadget, "overview");
            pointerData[PointAtTypes.scienceOverviewButton] = GetDataFromGadget(gadget, 60, true);

            parent = GetGadget(gui, "FleetPanel");
            gadget = GetGadget(parent, "frmFleetList");
            gadget = GetGadget(gadget, "btnSortName");
            pointerData[PointAtTypes.fleetOverviewInfo] = GetDataFromGadget(gadget, 60, false);

            gadget = GetGadget(parent, "frmFleetList");
            gadget = GetGadget(gadget, "pointerDestination");
            pointerData[PointAtTypes.fleetOverviewElement] = GetDataFromGadget(gadget, 60, false);

            gadget = GetGadget(parent, "frmFilter");
            gadget = GetGadget(gadget, "lblFilter");
            pointerData[PointAtTypes.fleetOverviewFilter] = GetDataFromGadget(gadget, 60, true);

            gadget = GetGadget(parent, "btnSplitFleet");
            pointerData[PointAtTypes.fleetOverviewShortcuts] = GetDataFromGadget(gadget, 60, true);

            parent = GetGadget(gui, "FleetTransferPanel");
            gadget = GetGadget(parent, "Frame5");
            gadget = GetGadget(gadget, "tbAssignCount");
            pointerData[PointAtTypes.fleetTransferBattalions] = GetDataFromGadget(gadget, 100, false);

            gadget = GetGadget(parent, "Button");
            pointerData[PointAtTypes.fleetTransferMerge] = GetDataFromGadget(gadget, 60, true);

            parent = GetGadget(gui, "TacticsPanel");
            gadget = GetGadget(parent, "frameFleet");
            gadget = GetGadget(gadget, "lblFleetData");
            pointerData[PointAtTypes.tacticsFleetData] = GetDataFromGadget(gadget, 60, false);

            gadget = GetGadget(parent, "pnlBuildQueue");
            gadget = GetGadget(gadget, "btnEntireFleet");
            pointerData[PointAtTypes.tacticsShipClasses] = GetDataFromGadget(gadget, 60, false);

            gadget = GetGadget(parent, "frameAllShips");
            // The frame name is looked up exactly as "fameRoles".
            gadget = GetGadget(gadget, "fameRoles");
            gadget = GetGadget(gadget, "imgContainer");
            gadget = GetGadget(gadget, "Image8");
            pointerData[PointAtTypes.tacticsShipRoles] = GetDataFromGadget(gadget, 60, false);

            gadget = GetGadget(parent, "btnFleetOrganization");
            pointerData[PointAtTypes.tacticsOverviewButton] = GetDataFromGadget(gadget, 60, true);

            parent = GetGadget(gui, "DiplomacyPanel");
            gadget = GetGadget(parent, "framePlayers");
            gadget = GetGadget(gadget, "playerSelectionFrame");
            pointerData[PointAtTypes.diplomacyRaceSelection] = GetDataFromGadget(gadget, 60, false);

            gadget = GetGadget(parent, "FrameRaceInfo");
            gadget = GetGadget(gadget, "lblYourInfluence");
            pointerData[PointAtTypes.diplomacyInfluence] = GetDataFromGadget(gadget, 60, false);

            gadget = GetGadget(parent, "FrameAttitude");
            gadget = GetGadget(gadget, "AttitudeHeading");
            pointerData[PointAtTypes.diplomacyAttitude] = GetDataFromGadget(gadget, 130, false);

            gadget = GetGadget(parent, "FrameDiplomaticActions");
            gadget = GetGadget(gadget, "FrameDiplomaticActionsHeading");
            pointerData[PointAtTypes.diplomacyActions] = GetDataFromGadget(gadget, 60, false);

            gadget = GetGadget(parent, "frameLeaders");
            gadget = GetGadget(gadget, "lblInfFromDiplo");
            pointerData[PointAtTypes.diplomacyDiplomatsAssign] = GetDataFromGadget(gadget, 60, true);

            gadget = GetGadget(parent, "frameLeaders");
            gadget = GetGadget(gadget, "lblInfFromSpies");
            pointerData[PointAtTypes.diplomacySpiesAssign] = GetDataFromGadget(gadget, 60, true);
        }

        /// <summary>
        /// Searches only one level: the Layer children of the gui and their direct children,
        /// returning the first gadget whose Name matches, or null. Children of other types are
        /// skipped, and nested gadgets are not found here.
        /// </summary>
        private Gadget GetGadget(Gui gui, string name)
        {
            foreach (Gadget layer in gui.Children)
            {
                if (layer is Layer)
                {
                    foreach (Gadget gadget in layer.Children)
                    {
                        if (gadget.Name == name)
                        {
                            return gadget;
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Non-recursive search of the direct children of parent, returning the first match or
        /// null. A null parent throws NullReferenceException at the foreach.
        /// </summary>
        private Gadget GetGadget(Gadget parent, string name)
        {
            foreach (Gadget gadget in parent.Children)
            {
                if (gadget.Name == name)
                {
                    return gadget;
                }
            }

            return null;
        }

        /// <summary>
        /// Places the arrow distance pixels from the gadget centre along the line through the
        /// screen centre. For example, on a 1280x720 screen the centre is (640, 360). A gadget
        /// centred at (1240, 360) with distance 90 and fromScreenCenter true gets dir (-600, 0),
        /// normalized to (-1, 0), so the arrow sits at (1150, 360) and faces the gadget. With false
        /// it would sit at (1330, 360).
        /// </summary>
        public PointerEventData GetDataFromGadget(Gadget gadget, float distance, bool fromScreenCenter)
        {
            Vector2 center = new Vector2(gui.ScreenWidth / 2f, gui.ScreenHeight / 2f);
            // GlobalX and GlobalY are the gadget's top-left corner, so half the size is added to
            // get its centre.
            Vector2 xyPositionGadget = new Vector2(gadget.GlobalX + gadget.Width / 2f, gadget.GlobalY + gadget.Height / 2f);
            Vector2 dir;

            if (fromScreenCenter)
            {
                 dir = center - xyPositionGadget;
            }
            else
            {
                 dir = xyPositionGadget - center;
            }

            // Normalizing makes distance exact in pixels no matter how far the gadget is from the
            // screen centre.
            dir.Normalize();

            Vector2 point = xyPositionGadget + dir * distance;

            // The returned record holds the arrow position and the gadget centre it faces, read
            // later as position and lookAt.
            return new PointerEventData(point, xyPositionGadget);
        }

        /// <summary>
        /// data must be a boxed PointAtTypes; any other type throws InvalidCastException, and a
        /// value absent from pointerData throws KeyNotFoundException. The gameEvent check guards
        /// against the handler being called for another event.
        /// </summary>
        public void activate_pointer(GameEvents gameEvent, object data)
        {
            if (gameEvent == GameEvents.guiPointerActivate)
            {
                // Assigned before SetPointer makes the arrow visible, so Update never sees a
                // visible arrow without a current record.
                currentPointerData = pointerData[((PointAtTypes)data)];

                SetPointer(pointerData[((PointAtTypes)data)].position, pointerData[((PointAtTypes)data)].lookAt);

                // The chosen record is passed on so that listeners know where the arrow is.
                GameData.gameEventsManager.RaiseEvent(GameEvents.guiPointerActivated, currentPointerData);
            }
        }

        public void deactivate_pointer(GameEvents gameEvent, object data)
        {
            if (gameEvent == GameEvents.guiPointerDeactivate)
            {
                RemovePointer();
                // Unlike the activation event, this one passes the GUIPointer itself as data.
                GameData.gameEventsManager.RaiseEvent(GameEvents.guiPointerDeactivated, this);
            }
        }

        /// <summary>
        /// Bobs the arrow 5 pixels back and forth along the line to its target, at sin(10·t) with t
        /// from gameTime.TotalTime. Opacity swings between 0.8 and 1.0 at half that rate. For
        /// example, at sin = 1 the arrow sits 5 pixels nearer the target than its rest position.
        /// </summary>
        public void Update(GameTime gameTime)
        {
            if (pointer.Visible)
            {
                // The direction is recomputed every frame from the stored record; a record whose
                // position equals its lookAt would leave nothing to normalize.
                Vector2 dir = currentPointerData.lookAt - currentPointerData.position;
                dir.Normalize();
                dir *= 5;
                // The offset is added to the stored rest position and does not build up, so the
                // arrow never drifts.
                pointer.X = currentPointerData.position.X + (float)Math.Sin(10 * gameTime.TotalTime) * dir.X;
                pointer.Y = currentPointerData.position.Y + (float)Math.Sin(10 * gameTime.TotalTime) * dir.Y;
                pointer.Opacity = 0.9f - (float)Math.Sin(5 * gameTime.TotalTime) * 0.1f;
            }
        }

        /// <summary>
        /// Shows the arrow, raises it with ToFront, and places its centre at position. Then it
        /// rotates the arrow to face lookAt.
        /// </summary>
        private void SetPointer(Vector2 position, Vector2 lookAt)
        {
            pointer.Visible = true;
            pointer.ToFront();

            pointer.X = position.X;
            pointer.Y = position.Y;

            Vector2 dir = lookAt - position;
            // Atan2 gives the angle in radians measured from +X, with screen Y growing downward.
            // For example, a target 90 pixels straight right gives 0, and one 90 pixels straight
            // below gives π/2.
            pointer.Angle = (float)Math.Atan2(dir.Y, dir.X);
        }

        private void RemovePointer()
        {
            // Only hides the image; currentPointerData is kept, and Update skips all work while
            // the arrow is hidden.
            pointer.Visible = false;
        }
    }
}
