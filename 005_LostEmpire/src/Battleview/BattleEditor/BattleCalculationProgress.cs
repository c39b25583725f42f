/*
 * Shows battle calculation progress in a fixed-size dialog: callers set Progress as a fraction,
 * which is scaled onto the bar, and ProgressText, which is copied into the label.
 */
using System;
using System.Windows.Forms;

namespace LostEmpire.Battleview.BattleEditor
{
    public partial class BattleCalculationProgress : Form
    {
        private float progressValue;
        private string progressTextString;
        public BattleCalculationProgress()
        {
            InitializeComponent();
        }

        public float Progress
        {
            get { return this.progressValue; }
            set
            {
                this.progressValue = value;
                // The designer leaves the bar's Maximum at its default of 100, so 0.25 becomes 25;
                // the fraction must stay between 0 and 1 for the bar value to stay inside its
                // range.
                this.progress.Value = (int)(this.progressValue * this.progress.Maximum);
            }
        }

        public string ProgressText
        {
            get { return this.progressTextString; }
            set
            {
                this.progressTextString = value;
                this.progressText.Text = this.progressTextString;
            }
        }
    }
}
