using GameUI;
using Pollux.MDXEngine;
using Key = Microsoft.DirectX.DirectInput.Key;

using LostEmpire.GameLogic;

namespace LostEmpire.NewForms.NewStarMap
{
    /// <summary>
    /// The star map's pick modes. A window hides itself and asks for a fleet (FindFleet) or a system
    /// (FindSystem); until the player clicks one of his own on the map or presses Escape, a hint
    /// shows, the map takes only left clicks and the gui gets no keys. The pick goes back to the
    /// window as its new data, after the window is shown again.
    /// </summary>
    class StarMapModeManager
    {
        enum StarMapMode { none, findFleet, findSystem }

        private StarMapMode mode = StarMapMode.none;
        private Window requestingWindow;
        private Label lblHint;

        /// <summary>
        /// Puts the (hidden) hint across the top of the screen, over the windows loaded before.
        /// </summary>
        public void setGui(Gui gui)
        {
            lblHint = new Label(gui, "font", 20f, "", 0, 100);
            lblHint.Width = gui.ScreenWidth;
            lblHint.HAlign = Label.HAlignment.Center;
            lblHint.Visible = false;
        }

        public void registerWindow(Window window)
        {
            window.FindFleetOnStarMap += new Window.WindowEventWithSender(window_FindFleetOnStarMap);
            window.FindSystemOnStarMap += new Window.WindowEventWithSender(window_FindSystemOnStarMap);
        }

        void window_FindFleetOnStarMap(Window sender)
        {
            startMode(StarMapMode.findFleet, sender, LanguageData.getFindFleetStarMapModeText());
        }

        void window_FindSystemOnStarMap(Window sender)
        {
            startMode(StarMapMode.findSystem, sender, LanguageData.getFindSystemStarMapModeText());
        }

        private void startMode(StarMapMode newMode, Window window, string hint)
        {
            mode = newMode;
            requestingWindow = window;
            if (lblHint != null)
            {
                lblHint.Text = hint;
                lblHint.Visible = true;
            }
        }

        /// <summary>
        /// Ends the mode and shows the window again, then hands it the pick (null on Escape, which
        /// the window ignores), as WindowManager passes data to a window.
        /// </summary>
        private void returnToWindow(object pick)
        {
            Window window = requestingWindow;
            mode = StarMapMode.none;
            requestingWindow = null;
            if (lblHint != null)
            {
                lblHint.Visible = false;
            }
            window.Visible = true;
            window.newData(pick);
        }

        /// <summary>
        /// Gets a left click on the map: the fleet and the system under the mouse, either may be
        /// null. Returns false when no mode is on, so the click selects as usual. In a mode the
        /// click is used up: the player's own fleet (find fleet) or own colonised system (find
        /// system) goes back to the window; a click on anything else keeps the mode on.
        /// </summary>
        public bool handleStarMapMode(Fleet fleet, PlanetarySystem system, Player player)
        {
            switch (mode)
            {
                case StarMapMode.findFleet:
                    if (fleet != null && fleet.Owner == player)
                    {
                        returnToWindow(fleet);
                    }
                    return true;

                case StarMapMode.findSystem:
                    if (system != null && system.Owner == player && system.IsColonized)
                    {
                        returnToWindow(system);
                    }
                    return true;

                default:
                    return false;
            }
        }

        /// <summary>
        /// In a mode no key goes on to the gui; Escape ends the mode and brings the window back.
        /// </summary>
        public bool allowKey(Key key)
        {
            if (mode == StarMapMode.none)
            {
                return true;
            }
            if (key == Key.Escape)
            {
                returnToWindow(null);
            }
            return false;
        }

        /// <summary>
        /// In a mode only the left button picks; the others would give orders.
        /// </summary>
        public bool allowMouseButton(MouseButton mouseButton)
        {
            return mode == StarMapMode.none || mouseButton == MouseButton.Left;
        }
    }
}
