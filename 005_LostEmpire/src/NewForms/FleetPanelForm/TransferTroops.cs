/*
 * Moves troops between the current fleet's army and the defending army of the planetary system
 * where that fleet sits. The constructor binds the controls, hooks the button and text-box
 * handlers and registers OpenWindow for the open request. OpenWindow stores the fleet and system
 * through UpdateWindow, and both transfer handlers depend on that stored pair. Each transfer
 * limits the typed count by the source's size and the target's free room, then raises
 * Fleet_ChangedData and refreshes the labels. The refresh also resets the suggested count.
 */
namespace LostEmpire.NewForms.FleetPanelForm
{
    using GameLogic = LostEmpire.GameLogic;
    using System;
    using System.Drawing;
    using System.Text;
    using GameUI = GameUI;

    class TransferTroops : Window
    {
        GameUI.Frame frame;
        GameUI.Image image;
        GameUI.Label lblTroopsFleet;
        GameUI.Label lblTroopsSystem;
        GameUI.Button btnAssignFleet;
        GameUI.Button btnAssignSystem;
        GameUI.Label lblFleet;
        GameUI.Label lblSystem;
        GameUI.TextBox tbAssignCount;
        GameUI.Label lblHeading;
        GameUI.Button btnClose;

        /// <summary>
        /// Each key must name a control of the matching type in controls, or the cast throws. This
        /// has to run before the constructor attaches any handlers.
        /// </summary>
        void ReadControls()
        {
            frame = (GameUI.Frame)controls["Frame"];
            image = (GameUI.Image)controls["Image"];
            lblTroopsFleet = (GameUI.Label)controls["lblTroopsFleet"];
            lblTroopsSystem = (GameUI.Label)controls["lblTroopsSystem"];
            btnAssignFleet = (GameUI.Button)controls["btnAssignFleet"];
            btnAssignSystem = (GameUI.Button)controls["btnAssignSystem"];
            lblFleet = (GameUI.Label)controls["lblFleet"];
            lblSystem = (GameUI.Label)controls["lblSystem"];
            tbAssignCount = (GameUI.TextBox)controls["tbAssignCount"];
            lblHeading = (GameUI.Label)controls["lblHeading"];

            btnClose = (GameUI.Button)controls["btnClose"];
        }

        public TransferTroops(GameLogic.Player player, GameUI.Gui gui)
            : base(player, gui, @"Configuration\Interface\ArrangeTroops.xml")
        {

            ReadControls();

            btnClose.Released += btnClose_Released;

            tbAssignCount.Changed += tbAssignCount_Changed;

            btnAssignFleet.Released += btnAssignFleet_Released;
            btnAssignSystem.Released += btnAssignSystem_Released;
            // The frame is placed relative to the right screen edge. With a 1920 screen and a 400
            // frame this gives 1920 - 752 = 1168. OpenWindow later moves it to 1920 - 864 = 1056.
            frame.X = gui.ScreenWidth - (frame.Width * 1.88f);
            GameData.gameEventsManager.Register(GameEvents.request_TransferTroopsOpen, OpenWindow);

        }

        void OpenWindow(GameEvents gameEvent, object data)
        {
            // Without a fleet at a system the window stays hidden, and the stored fleet and system
            // keep their old values.
            if (modInitiate.CurrentFleet == null || modInitiate.CurrentFleet.AtPlanetarySystem == null) return;
            Visible = true;
            UpdateWindow(modInitiate.CurrentFleet, modInitiate.CurrentFleet.AtPlanetarySystem);
            frame.X = gui.ScreenWidth - (frame.Width * 2.16f);
        }

        void btnAssignSystem_Released(GameUI.Gadget source, float x, float y)
        {
            // The amount moved is the smallest of the fleet's troops, the system's free room and
            // the typed count. For example, a fleet of 10 with the system at 3/8 and a count of 6
            // gives min(10, min(5, 6)) = 5.
            int change = Math.Min(currentFleet.army.Size, Math.Min(currentSystem.PlanetaryDefense.MaxArmies - currentSystem.PlanetaryDefense.DefendingArmy.Size, transferCount));
            currentSystem.PlanetaryDefense.DefendingArmy.Size += change;
            currentFleet.army.Size -= change;

            GameData.gameEventsManager.RaiseEvent(GameEvents.Fleet_ChangedData, null);
            UpdateWindow();
        }

        void btnAssignFleet_Released(GameUI.Gadget source, float x, float y)
        {
            // This mirrors the system transfer. A system holding 4 with the fleet at 7/9 and a
            // count of 3 gives min(4, min(2, 3)) = 2.
            int change = Math.Min(currentSystem.PlanetaryDefense.DefendingArmy.Size, Math.Min(currentFleet.getMaxArmy() - currentFleet.army.Size, transferCount));
            currentFleet.army.Size += change;
            currentSystem.PlanetaryDefense.DefendingArmy.Size -= change;

            GameData.gameEventsManager.RaiseEvent(GameEvents.Fleet_ChangedData, null);
            UpdateWindow();
        }

        void tbAssignCount_Changed(GameUI.Gadget source, float x, float y)
        {
            // An empty box also counts as bad input here, because IsNumeric returns true for an
            // empty string and it would then not parse.
            if (!this.IsNumeric(tbAssignCount.Text) || tbAssignCount.Text.Length == 0)
            {
                // Only the digit characters are kept, so "3a5" becomes "35". If no digits remain,
                // the result is "1".
                tbAssignCount.Text = ForceNumeric(tbAssignCount.Text);
            }
            // Setting Text above may raise Changed again. A text that still does not parse (too
            // large, or non-ASCII numerals) keeps the previous count.
            int parsedCount;
            if (int.TryParse(tbAssignCount.Text, out parsedCount)) transferCount = parsedCount;
        }

        GameLogic.Fleet currentFleet;
        GameLogic.PlanetarySystem currentSystem;
        /// <summary>
        /// This count is set only by the text box handler, and it stays 0 until the box first holds
        /// a text that parses.
        /// </summary>
        int transferCount;

        void UpdateWindow(GameLogic.Fleet fleet, GameLogic.PlanetarySystem system)
        {
            currentFleet = fleet;
            currentSystem = system;

            lblTroopsFleet.Text = fleet.army.Size + "/" + fleet.getMaxArmy();
            lblTroopsSystem.Text = system.PlanetaryDefense.DefendingArmy.Size + "/" + system.PlanetaryDefense.MaxArmies;

            // The suggested count is a quarter of both armies together, and never less than 1. A
            // total of 13 gives 3, while a total of 3 gives 0, which is raised to 1.
            tbAssignCount.Text = Math.Max(1, (fleet.army.Size + system.PlanetaryDefense.DefendingArmy.Size) / 4) + "";
        }

        /// <summary>
        /// Used after a transfer, this overload reuses the stored fleet and system with the same
        /// formulas.
        /// </summary>
        void UpdateWindow()
        {
            lblTroopsFleet.Text = currentFleet.army.Size + "/" + currentFleet.getMaxArmy();
            lblTroopsSystem.Text = currentSystem.PlanetaryDefense.DefendingArmy.Size + "/" + currentSystem.PlanetaryDefense.MaxArmies;
            tbAssignCount.Text = Math.Max(1, (currentFleet.army.Size + currentSystem.PlanetaryDefense.DefendingArmy.Size) / 4) + "";
        }

        void btnClose_Released(GameUI.Gadget source, float x, float y)
        {
            Visible = false;
        }

        bool IsNumeric(string input)
        {
            char[] InputChars = input.ToCharArray();
            foreach (char c in InputChars)
            {
                // char.IsNumber accepts more than ASCII digits, for example numerals from other
                // scripts and vulgar fractions.
                if (!char.IsNumber(c)) return false;
            }
            return true;
        }

        string ForceNumeric(string input)
        {
            StringBuilder reply = new StringBuilder();
            char[] InputChars = input.ToCharArray();
            for (int i = 0; i < InputChars.Length; i++)
            {
                if (char.IsNumber(InputChars[i])) reply.Append(InputChars[i]);

            }
            // Falling back to "1" keeps the box from ever being left empty.
            if (reply.Length == 0) reply.Append('1');
            return reply.ToString();
        }
        public override string GadgetAdressPrefix
        {
            // Reading this property throws every time, with the window's name as the message.
            get { throw new Exception("Transfer Troops"); }
        }
    }
}
