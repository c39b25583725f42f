/*
 * A reusable Windows Forms dialog lets the user pick one piece of equipment from a hull design,
 * filtered by a science area chosen in a combo box. Callers subscribe to EquipmentSelected, then
 * call ChooseEquipment with the design; the form shows itself and fills the list, and a click on a
 * list row hides it and raises the event with the matching Equipment. Cancelling or closing only
 * hides the window, so the same instance can be shown again.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using LostEmpire.GameLogic;

namespace LostEmpire.Battleview.BattleEditor
{
    internal class EquipmentSelector : Form
    {
        /// <summary>
        /// Order matches the combo box items, because the combo's selected index is used directly
        /// as an index into this list.
        /// </summary>
        List<Sci_Areas> equipGroups;
        Sci_Areas selectedEquipGroup;
        public delegate void SelectEquipment(Equipment equipment);

        public event SelectEquipment EquipmentSelected;
        /// <summary>
        /// Parallel to equipmentList.Items: entry i is the Equipment whose name is shown at row i.
        /// </summary>
        List<Equipment> equipmentInList = new List<Equipment>();

        HullDesign hullDesign;

        private System.ComponentModel.IContainer components;
        private ComboBox equipmentGroup;
        private GroupBox groupBox1;
        private GroupBox groupBox2;
        private ListBox equipmentList;
        private Button cancel;

        public EquipmentSelector()
        {
            InitializeComponent();
            Init();
        }

        private void Init()
        {
            equipGroups = new List<Sci_Areas>();

            equipGroups.Add(Sci_Areas.HullEquipment);
            equipGroups.Add(Sci_Areas.Engines);
            equipGroups.Add(Sci_Areas.Shields);

            equipGroups.Add(Sci_Areas.EnergyWeapons);
            equipGroups.Add(Sci_Areas.PlasmaWeapons);
            equipGroups.Add(Sci_Areas.AntimatterWeapons);
            equipGroups.Add(Sci_Areas.MissileWeapons);
            equipGroups.Add(Sci_Areas.PlanetaryWeapons);
            equipGroups.Add(Sci_Areas.Electronics);

            equipmentGroup.Items.Clear();
            foreach (Sci_Areas scienceArea in equipGroups)
            {
                equipmentGroup.Items.Add(scienceArea.ToString());
            }
            equipmentList.SelectedIndexChanged += new EventHandler(equipmentList_SelectedIndexChanged);

            equipmentGroup.SelectedIndexChanged += new EventHandler(equipmentGroup_SelectedIndexChanged);

            cancel.Click += new EventHandler(cancel_Click);

            this.FormClosing += new FormClosingEventHandler(EquipmentSelector_FormClosing);
        }

        private void EquipmentSelector_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing from the window box hides the form so ChooseEquipment can show it again.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                this.Hide();
            }
        }

        void cancel_Click(object sender, EventArgs e)
        {
            this.Hide();
        }

        void equipmentGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (equipmentGroup.SelectedIndex >= 0)
            {
                // For example, index 3 picks EnergyWeapons. If no design has been passed yet,
                // hullDesign is null and UpdateList returns without changing the list.
                selectedEquipGroup = equipGroups[equipmentGroup.SelectedIndex];
                UpdateList(hullDesign);
            }
        }

        void equipmentList_SelectedIndexChanged(object sender, EventArgs e) 
        {
            // With no subscriber a click does nothing; otherwise the dialog is hidden before the
            // handler runs.
            if (equipmentList.SelectedIndex >= 0 && EquipmentSelected != null)
            {
                this.Hide();
                EquipmentSelected(equipmentInList[equipmentList.SelectedIndex]);
            }
        }

        public void ChooseEquipment(HullDesign hullDesign)
        {
            this.hullDesign = hullDesign;

            // On the first call this selects HullEquipment, and the change handler sets
            // selectedEquipGroup and fills the list. The later UpdateList call is still needed
            // when the group is unchanged, so that a newly passed design gets listed.
            if (equipmentGroup.SelectedIndex == -1)
                equipmentGroup.SelectedIndex = 0;
            Show();
            UpdateList(hullDesign);
        }

        void UpdateList(HullDesign hullDesign)
        {
            if (hullDesign == null)
                return;
            equipmentList.Items.Clear();
            equipmentInList.Clear();
            foreach (Equipment equipment in hullDesign.AllEquipment.Values)
            {
                // The name and the object are added together, which keeps the two lists aligned.
                if (equipment.SciData.ScienceArea == selectedEquipGroup)
                {
                    equipmentList.Items.Add(equipment.SciData.Name);
                    equipmentInList.Add(equipment);
                }
            }
            // Leaving no row selected means the next click always changes the index and raises the
            // selection event.
            equipmentList.SelectedIndex = -1;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.equipmentGroup = new ComboBox();
            this.groupBox1 = new GroupBox();
            this.groupBox2 = new GroupBox();
            this.equipmentList = new ListBox();
            this.cancel = new Button();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // equipmentGroup
            // 
            this.equipmentGroup.DropDownStyle = ComboBoxStyle.DropDownList;
            this.equipmentGroup.FormattingEnabled = true;
            this.equipmentGroup.Location = new System.Drawing.Point(63, 19);
            this.equipmentGroup.Name = "equipmentGroup";
            this.equipmentGroup.Size = new System.Drawing.Size(249, 21);
            this.equipmentGroup.TabIndex = 0;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.equipmentGroup);
            this.groupBox1.Location = new System.Drawing.Point(30, 24);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(364, 52);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Equipment group";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.equipmentList);
            this.groupBox2.Location = new System.Drawing.Point(31, 82);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(363, 222);
            this.groupBox2.TabIndex = 2;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Equipment";
            // 
            // equipmentList
            // 
            this.equipmentList.FormattingEnabled = true;
            this.equipmentList.Location = new System.Drawing.Point(10, 23);
            this.equipmentList.Name = "equipmentList";
            this.equipmentList.Size = new System.Drawing.Size(342, 186);
            this.equipmentList.TabIndex = 0;
            // 
            // cancel
            // 
            this.cancel.Location = new System.Drawing.Point(133, 310);
            this.cancel.Name = "cancel";
            this.cancel.Size = new System.Drawing.Size(158, 42);
            this.cancel.TabIndex = 3;
            this.cancel.Text = "Cancel";
            this.cancel.UseVisualStyleBackColor = true;
            // 
            // EquipmentSelector
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(425, 366);
            this.Controls.Add(this.cancel);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Name = "EquipmentSelector";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Select equipment....";
            this.TopMost = true;
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
