using GameUI;
using LostEmpire.GameLogic;

namespace LostEmpire.NewForms.Design
{
    /// <summary>
    /// The popup the build and design windows show over their ship image while the mouse is on a
    /// filled equipment slot: the equipment's name and how many are installed, beside the slot.
    /// </summary>
    internal class EquipPopup
    {
        private Label label;

        public EquipPopup(Image image, Player player)
        {
            label = new Label(image, "arial", 12, "", 0, 0);
            label.Visible = false;
        }

        public void Show(Equipment equipment, Gadget source)
        {
            label.Text = equipment.SciData.Name + " x" + equipment.NumberOfItemsInstalled;
            label.X = source.X + source.Width;
            label.Y = source.Y;
            label.Visible = true;
        }

        public void Hide()
        {
            label.Visible = false;
        }
    }
}
