using System;
using System.Collections.Generic;
using GameUI;
using Pollux.MDXEngine;
using LostEmpire.GameLogic;
using Key = Microsoft.DirectX.DirectInput.Key;
using Window = LostEmpire.NewForms.Window;

namespace LostEmpire.NewForms.NewStarMap
{
    /// <summary>
    /// The star map's picking modes: a window (the build window) hides and asks the player to
    /// pick one of their fleets or systems on the map. The next left click on a fitting fleet or
    /// system goes back to that window; Escape gives up and shows the window again.
    /// </summary>
    class StarMapModeManager
    {
        public enum StarMapModes { Normal, FindFleet, FindSystem }

        private StarMapModes mode = StarMapModes.Normal;
        private Window requestingWindow;
        private Gui gui;
        private List<Window> windows = new List<Window>();

        public StarMapModes Mode
        {
            get { return mode; }
        }

        public void setGui(Gui gui)
        {
            this.gui = gui;
        }

        /// <summary>
        /// Listens to the window's requests to pick a fleet or a system on the map.
        /// </summary>
        public void registerWindow(Window window)
        {
            if (windows.Contains(window))
                return;
            windows.Add(window);
            window.FindFleetOnStarMap += FindFleetOnStarMap;
            window.FindSystemOnStarMap += FindSystemOnStarMap;
        }

        private void FindFleetOnStarMap(Window sender)
        {
            EnterMode(StarMapModes.FindFleet, sender, LanguageData.getFindFleetStarMapModeText());
        }

        private void FindSystemOnStarMap(Window sender)
        {
            EnterMode(StarMapModes.FindSystem, sender, LanguageData.getFindSystemStarMapModeText());
        }

        private void EnterMode(StarMapModes newMode, Window window, string text)
        {
            mode = newMode;
            requestingWindow = window;
            GameEventsManager.Instance.RaiseEvent(GameEvents.starMap_changeStarMapModeText, text);
        }

        /// <summary>
        /// Back to normal: the window shows again, with the picked fleet or system if any.
        /// </summary>
        private void LeaveMode(object picked)
        {
            Window window = requestingWindow;
            mode = StarMapModes.Normal;
            requestingWindow = null;
            GameEventsManager.Instance.RaiseEvent(GameEvents.starMap_changeStarMapModeText, "");
            if (window != null)
            {
                window.Visible = true;
                window.newData(picked);
            }
        }

        /// <summary>
        /// Handles a left click on the map. Returns true when a picking mode took the click: a
        /// fitting pick ends the mode, any other click is ignored.
        /// </summary>
        public bool handleStarMapMode(Fleet pickedFleet, PlanetarySystem pickedSystem, Player player)
        {
            switch (mode)
            {
                case StarMapModes.FindFleet:
                    if (pickedFleet != null && pickedFleet.Owner == player)
                        LeaveMode(pickedFleet);
                    return true;
                case StarMapModes.FindSystem:
                    if (pickedSystem != null && pickedSystem.Owner == player && pickedSystem.IsColonized)
                        LeaveMode(pickedSystem);
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// In a picking mode Escape cancels it and no key reaches the map; otherwise every key
        /// does.
        /// </summary>
        public bool allowKey(Key key)
        {
            if (mode == StarMapModes.Normal)
                return true;
            if (key == Key.Escape)
                LeaveMode(null);
            return false;
        }

        /// <summary>
        /// In a picking mode only the left button picks.
        /// </summary>
        public bool allowMouseButton(MouseButton mouseButton)
        {
            return mode == StarMapModes.Normal || mouseButton == MouseButton.Left;
        }
    }
}
