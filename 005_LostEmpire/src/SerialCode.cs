/*
 * The form builds its label, text box and two buttons in code, and hands the typed serial outward
 * only through the returnerdata event, so a caller must subscribe before the user presses OK.
 */
using System;
using System.Windows.Forms;

namespace LostEmpire
{
    /// <summary>
    /// The dialog ProtectionSystem.askKey runs to ask for the serial key. OK hands the entered text
    /// to returnerdata and closes; closing without OK hands on nothing.
    /// </summary>
    internal class SerialCode : Form
    {
        /// <summary>
        /// The text box contents are passed on untrimmed and unchecked; an empty box gives an empty
        /// string.
        /// </summary>
        public delegate void returner(string data);
        public event returner returnerdata;

        private TextBox txtSerial;
        private Button btnOK;
        private Button btnCancel;

        public SerialCode()
        {
            Text = "Serial code";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            // A 320 by 100 client area fits the layout below, whose buttons at y 65 with height 25
            // end at y 90.
            ClientSize = new System.Drawing.Size(320, 100);
            Label lblSerial = new Label();
            lblSerial.Text = "Serial code:";
            lblSerial.SetBounds(10, 12, 300, 20);
            txtSerial = new TextBox();
            txtSerial.SetBounds(10, 35, 300, 20);
            btnOK = new Button();
            btnOK.Text = "OK";
            btnOK.SetBounds(150, 65, 75, 25);
            btnOK.Click += new EventHandler(btnOK_Click);
            btnCancel = new Button();
            btnCancel.Text = "Cancel";
            btnCancel.SetBounds(235, 65, 75, 25);
            btnCancel.Click += new EventHandler(btnCancel_Click);
            Controls.AddRange(new Control[] { lblSerial, txtSerial, btnOK, btnCancel });
            // Enter presses OK and Escape presses Cancel, so the keys run the same handlers as the
            // mouse.
            AcceptButton = btnOK;
            CancelButton = btnCancel;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // With no subscriber the text is dropped, but the form still closes.
            if (returnerdata != null)
            {
                returnerdata(txtSerial.Text);
            }
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
