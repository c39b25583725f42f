/*
 * Builds a window that lists every Cheat enum value with a checkbox. Each toggle is written into
 * Cheats.cheats, and the boxes are re-read from Cheats.Active whenever the window is shown. The
 * constructor clones the CheatItem template once per enum value, so the list position, the
 * checkBoxes index and the cheat value stay equal, which both handlers rely on.
 */
using System;
using System.Collections.Generic;
using LostEmpire.GameLogic;
using LostEmpire.NewForms.InterfaceWindow;
using GameUI;

namespace LostEmpire.NewForms.CheatWindoww
{
    class CheatWindow : Window
    {
        Frame frame;
        Label heading;
        ListBox cheats;
        Button close;
        Image cheatItem;
        Label label;
        CheckBox cheatChecked;

        /// <summary>
        /// Holds the cloned checkboxes in enum order; the change handler maps a sender back to its
        /// cheat by its position in this list.
        /// </summary>
        List<CheckBox> checkBoxes = new List<CheckBox>();

        public CheatWindow(Player player, Gui gui) : base(player, gui, @"Configuration\Interface\CheatWindow.xml")
        {
            ReadControls();
            cheats.ItemsShowed = 20;
            WindowShown += new WindowEventWithSender(CheatWindow_WindowShown);

            // Casts the loop counter to Cheat, so this assumes the enum values run 0, 1, 2 and so
            // on without gaps.
            for (int i = 0; i < Enum.GetValues(typeof(Cheat)).Length; i++)
            {
                Image cheatImg = (Image)cheatItem.Clone();
                (cheatImg.Children[0] as Label).Text = ((Cheat)i).ToString();
                (cheatImg.Children[1] as CheckBox).Checked = Cheats.Active((Cheat)i);
                (cheatImg.Children[1] as CheckBox).Changed += new Gadget.Event(CheatWindow_Changed);
                checkBoxes.Add(cheatImg.Children[1] as CheckBox);
                cheats.AddItem(cheatImg);
            }

            close.Released += new Gadget.Event(close_Released);
        }

        void close_Released(Gadget source, float x, float y)
        {
            Visible = false;
        }

        void CheatWindow_Changed(Gadget source, float x, float y)
        {
            Cheats.cheats[checkBoxes.IndexOf(source as CheckBox)] = (source as CheckBox).Checked;
        }

        void CheatWindow_WindowShown(Window sender)
        {
            // Refreshes every box from Cheats.Active, so changes made elsewhere while the window
            // was hidden show up; Items[i] matches cheat i because items were added in enum order.
            for(int i = 0; i < Enum.GetValues(typeof(Cheat)).Length; i++)
            {
                (cheats.Items[i].Children[1] as CheckBox).Checked = Cheats.Active((Cheat)i);
            }
            
        }

        public override string GadgetAdressPrefix
        {
            get { return "Cheat"; }
        }

        private void ReadControls()
        {
            frame = (Frame)controls["Frame"];
            heading = (Label)controls["Heading"];
            cheats = (ListBox)controls["Cheats"];
            close = (Button)controls["Close"];
            cheatItem = (Image)controls["CheatItem"];
            label = (Label)controls["Label"];
            cheatChecked = (CheckBox)controls["CheatChecked"];
        }
    }    
}
