/*
 * Shows a player's hull designs in a list box and reports the clicked one through the
 * HullDesignSelected event. SelectHullDesign rebuilds the list box and a parallel list of designs
 * in the same order, so a selected index maps straight to a design, then shows the form. Picking
 * an entry hides the form before raising the event. Cancel and a user close only hide it too, so
 * the same instance can be shown again on the next call.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LostEmpire.GameLogic;
using System.Runtime.CompilerServices;

namespace LostEmpire.Battleview.BattleEditor
{
	/// <summary>
	/// Summary description for HullDesignSelector.
	/// </summary>
	internal class HullDesignSelector : Form
	{
        public delegate void SelectDesign(HullDesign hullDesign);
        /// <summary>
        /// Kept parallel to hullDesignList.Items: entry i in the box is design i here.
        /// </summary>
        private List<HullDesign> hullDesigns = new List<HullDesign>();
        public event SelectDesign HullDesignSelected;

        #region Designer
        private System.ComponentModel.IContainer components;
        private ListBox hullDesignList;
        private Button cancel;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.hullDesignList = new System.Windows.Forms.ListBox();
            this.cancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // hullDesignList
            // 
            this.hullDesignList.FormattingEnabled = true;
            this.hullDesignList.Location = new System.Drawing.Point(12, 12);
            this.hullDesignList.Name = "hullDesignList";
            this.hullDesignList.Size = new System.Drawing.Size(479, 251);
            this.hullDesignList.TabIndex = 0;
            // 
            // cancel
            // 
            this.cancel.Location = new System.Drawing.Point(176, 290);
            this.cancel.Name = "cancel";
            this.cancel.Size = new System.Drawing.Size(154, 53);
            this.cancel.TabIndex = 1;
            this.cancel.Text = "Cancel";
            this.cancel.UseVisualStyleBackColor = true;
            // 
            // HullDesignSelector
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(503, 359);
            this.Controls.Add(this.cancel);
            this.Controls.Add(this.hullDesignList);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "HullDesignSelector";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Select hull design..";
            this.ResumeLayout(false);

		}
        #endregion

        public HullDesignSelector()
        {
            InitializeComponent();
            cancel.Click += new EventHandler(cancel_Click);
            this.FormClosing += new FormClosingEventHandler(HullDesignSelector_FormClosing);
            hullDesignList.SelectedIndexChanged += new EventHandler(hullDesignList_SelectedIndexChanged);
        }

        void hullDesignList_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedIndex is -1 when nothing is selected, which is skipped; with no subscriber a
            // click leaves the form open.
            if (hullDesignList.SelectedIndex >= 0 && HullDesignSelected != null)
            {
                // Hidden first, so the form is already out of view when the handler runs.
                this.Hide();
                HullDesignSelected(hullDesigns[hullDesignList.SelectedIndex]);
            }
        }

        void cancel_Click(object sender, EventArgs e)
        {
            this.Hide();
        }

        void HullDesignSelector_FormClosing(object sender, FormClosingEventArgs e)
        {
            // A close by the user only hides the form, so SelectHullDesign can show it again.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                this.Hide();
            }
        }

        public void SelectHullDesign(Player player)
        {
            hullDesignList.Items.Clear();
            hullDesigns.Clear();
            // Designs are grouped by hull class, in the order Enum.GetValues returns the classes.
            foreach (HullClasses htype in Enum.GetValues(typeof(HullClasses)))
            {
                foreach (HullDesign hull in player.HullDesigns[htype])
                {
                    hullDesignList.Items.Add(hull.Name);
                    hullDesigns.Add(hull);
                }
            }
            // Show is modeless, so this returns at once and the choice arrives later through
            // HullDesignSelected.
            Show();
        }
    }
}
