namespace Oblato.GalaxyGeneration
{
    partial class Form1
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblWidth = new System.Windows.Forms.Label();
            this.width = new System.Windows.Forms.NumericUpDown();
            this.lblHeight = new System.Windows.Forms.Label();
            this.height = new System.Windows.Forms.NumericUpDown();
            this.lblNumberOfSpirals = new System.Windows.Forms.Label();
            this.numberOfSpirals = new System.Windows.Forms.NumericUpDown();
            this.lblSpiralA = new System.Windows.Forms.Label();
            this.spiralA = new System.Windows.Forms.NumericUpDown();
            this.lblSpiralB = new System.Windows.Forms.Label();
            this.spiralB = new System.Windows.Forms.NumericUpDown();
            this.lblShift = new System.Windows.Forms.Label();
            this.shift = new System.Windows.Forms.NumericUpDown();
            this.lblSpiralRotation = new System.Windows.Forms.Label();
            this.spiralRotation = new System.Windows.Forms.NumericUpDown();
            this.lblDensityNarrowing = new System.Windows.Forms.Label();
            this.densityNarrowing = new System.Windows.Forms.NumericUpDown();
            this.lblDistanceNarrowing = new System.Windows.Forms.Label();
            this.distanceNarrowing = new System.Windows.Forms.NumericUpDown();
            this.lblNumberOfSystems = new System.Windows.Forms.Label();
            this.numberOfSystems = new System.Windows.Forms.NumericUpDown();
            this.lblFractionInCenter = new System.Windows.Forms.Label();
            this.fractionInCenter = new System.Windows.Forms.NumericUpDown();
            this.lblMinimumSystemDistance = new System.Windows.Forms.Label();
            this.minimumSystemDistance = new System.Windows.Forms.NumericUpDown();
            this.lblRandomSystemDistance = new System.Windows.Forms.Label();
            this.randomSystemDistance = new System.Windows.Forms.NumericUpDown();
            this.lblAttractionMaxDistance = new System.Windows.Forms.Label();
            this.attractionMaxDistance = new System.Windows.Forms.NumericUpDown();
            this.lblAttractionAmountAtZeroDistance = new System.Windows.Forms.Label();
            this.attractionAmountAtZeroDistance = new System.Windows.Forms.NumericUpDown();
            this.lblBitmapFile = new System.Windows.Forms.Label();
            this.bitmapFile = new System.Windows.Forms.TextBox();
            this.lblBitmapWidth = new System.Windows.Forms.Label();
            this.bitmapWidth = new System.Windows.Forms.NumericUpDown();
            this.lblBitmapHeight = new System.Windows.Forms.Label();
            this.bitmapHeight = new System.Windows.Forms.NumericUpDown();
            this.players = new System.Windows.Forms.DataGridView();
            this.colPlayerType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colNumberOfPlayers = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPlayerCentered = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.colPlayerCircleRadius = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPlayerDistanceFromCenter = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPlayerRandomDistance = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colMinimumPlayerDistance = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnGenerate = new System.Windows.Forms.Button();
            this.resultText = new System.Windows.Forms.Label();
            this.galaxyPicture = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.players)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.galaxyPicture)).BeginInit();
            this.SuspendLayout();
            this.lblWidth.AutoSize = true;
            this.lblWidth.Location = new System.Drawing.Point(12, 17);
            this.lblWidth.Text = "Width";
            this.width.Increment = 100;
            this.width.Location = new System.Drawing.Point(172, 14);
            this.width.Maximum = 100000;
            this.width.Minimum = 100;
            this.width.Value = 10000;
            this.lblHeight.AutoSize = true;
            this.lblHeight.Location = new System.Drawing.Point(12, 43);
            this.lblHeight.Text = "Height";
            this.height.Increment = 100;
            this.height.Location = new System.Drawing.Point(172, 40);
            this.height.Maximum = 100000;
            this.height.Minimum = 100;
            this.height.Value = 10000;
            this.lblNumberOfSpirals.AutoSize = true;
            this.lblNumberOfSpirals.Location = new System.Drawing.Point(12, 69);
            this.lblNumberOfSpirals.Text = "Spirals";
            this.numberOfSpirals.Location = new System.Drawing.Point(172, 66);
            this.numberOfSpirals.Maximum = 20;
            this.numberOfSpirals.Minimum = 1;
            this.numberOfSpirals.Value = 4;
            this.lblSpiralA.AutoSize = true;
            this.lblSpiralA.Location = new System.Drawing.Point(12, 95);
            this.lblSpiralA.Text = "Spiral a";
            this.spiralA.DecimalPlaces = 1;
            this.spiralA.Increment = 10;
            this.spiralA.Location = new System.Drawing.Point(172, 92);
            this.spiralA.Maximum = 100000;
            this.spiralA.Minimum = 1;
            this.spiralA.Value = 500;
            this.lblSpiralB.AutoSize = true;
            this.lblSpiralB.Location = new System.Drawing.Point(12, 121);
            this.lblSpiralB.Text = "Spiral b";
            this.spiralB.DecimalPlaces = 3;
            this.spiralB.Increment = 0.01M;
            this.spiralB.Location = new System.Drawing.Point(172, 118);
            this.spiralB.Maximum = 10;
            this.spiralB.Value = 0.2M;
            this.lblShift.AutoSize = true;
            this.lblShift.Location = new System.Drawing.Point(12, 147);
            this.lblShift.Text = "Shift";
            this.shift.DecimalPlaces = 2;
            this.shift.Increment = 0.05M;
            this.shift.Location = new System.Drawing.Point(172, 144);
            this.shift.Maximum = 10;
            this.shift.Minimum = -10;
            this.shift.Value = 0;
            this.lblSpiralRotation.AutoSize = true;
            this.lblSpiralRotation.Location = new System.Drawing.Point(12, 173);
            this.lblSpiralRotation.Text = "Spiral rotation";
            this.spiralRotation.DecimalPlaces = 2;
            this.spiralRotation.Increment = 0.5M;
            this.spiralRotation.Location = new System.Drawing.Point(172, 170);
            this.spiralRotation.Maximum = 1000;
            this.spiralRotation.Value = 10;
            this.lblDensityNarrowing.AutoSize = true;
            this.lblDensityNarrowing.Location = new System.Drawing.Point(12, 199);
            this.lblDensityNarrowing.Text = "Density narrowing";
            this.densityNarrowing.DecimalPlaces = 2;
            this.densityNarrowing.Increment = 0.05M;
            this.densityNarrowing.Location = new System.Drawing.Point(172, 196);
            this.densityNarrowing.Maximum = 10;
            this.densityNarrowing.Minimum = -10;
            this.densityNarrowing.Value = 0.5M;
            this.lblDistanceNarrowing.AutoSize = true;
            this.lblDistanceNarrowing.Location = new System.Drawing.Point(12, 225);
            this.lblDistanceNarrowing.Text = "Distance narrowing";
            this.distanceNarrowing.DecimalPlaces = 2;
            this.distanceNarrowing.Increment = 0.05M;
            this.distanceNarrowing.Location = new System.Drawing.Point(172, 222);
            this.distanceNarrowing.Maximum = 10;
            this.distanceNarrowing.Minimum = -10;
            this.distanceNarrowing.Value = 0.2M;
            this.lblNumberOfSystems.AutoSize = true;
            this.lblNumberOfSystems.Location = new System.Drawing.Point(322, 17);
            this.lblNumberOfSystems.Text = "Systems";
            this.numberOfSystems.Increment = 10;
            this.numberOfSystems.Location = new System.Drawing.Point(482, 14);
            this.numberOfSystems.Maximum = 100000;
            this.numberOfSystems.Minimum = 1;
            this.numberOfSystems.Value = 1000;
            this.lblFractionInCenter.AutoSize = true;
            this.lblFractionInCenter.Location = new System.Drawing.Point(322, 43);
            this.lblFractionInCenter.Text = "Fraction in center";
            this.fractionInCenter.DecimalPlaces = 2;
            this.fractionInCenter.Increment = 0.05M;
            this.fractionInCenter.Location = new System.Drawing.Point(482, 40);
            this.fractionInCenter.Maximum = 1;
            this.fractionInCenter.Value = 0.2M;
            this.lblMinimumSystemDistance.AutoSize = true;
            this.lblMinimumSystemDistance.Location = new System.Drawing.Point(322, 69);
            this.lblMinimumSystemDistance.Text = "Minimum system distance";
            this.minimumSystemDistance.DecimalPlaces = 1;
            this.minimumSystemDistance.Increment = 10;
            this.minimumSystemDistance.Location = new System.Drawing.Point(482, 66);
            this.minimumSystemDistance.Maximum = 100000;
            this.minimumSystemDistance.Value = 80;
            this.lblRandomSystemDistance.AutoSize = true;
            this.lblRandomSystemDistance.Location = new System.Drawing.Point(322, 95);
            this.lblRandomSystemDistance.Text = "Random system distance";
            this.randomSystemDistance.DecimalPlaces = 1;
            this.randomSystemDistance.Increment = 10;
            this.randomSystemDistance.Location = new System.Drawing.Point(482, 92);
            this.randomSystemDistance.Maximum = 100000;
            this.randomSystemDistance.Value = 400;
            this.lblAttractionMaxDistance.AutoSize = true;
            this.lblAttractionMaxDistance.Location = new System.Drawing.Point(322, 121);
            this.lblAttractionMaxDistance.Text = "Attraction max distance";
            this.attractionMaxDistance.DecimalPlaces = 1;
            this.attractionMaxDistance.Increment = 10;
            this.attractionMaxDistance.Location = new System.Drawing.Point(482, 118);
            this.attractionMaxDistance.Maximum = 100000;
            this.attractionMaxDistance.Value = 600;
            this.lblAttractionAmountAtZeroDistance.AutoSize = true;
            this.lblAttractionAmountAtZeroDistance.Location = new System.Drawing.Point(322, 147);
            this.lblAttractionAmountAtZeroDistance.Text = "Attraction at zero distance";
            this.attractionAmountAtZeroDistance.DecimalPlaces = 2;
            this.attractionAmountAtZeroDistance.Increment = 0.05M;
            this.attractionAmountAtZeroDistance.Location = new System.Drawing.Point(482, 144);
            this.attractionAmountAtZeroDistance.Maximum = 1;
            this.attractionAmountAtZeroDistance.Value = 0.3M;
            this.lblBitmapFile.AutoSize = true;
            this.lblBitmapFile.Location = new System.Drawing.Point(322, 173);
            this.lblBitmapFile.Text = "Bitmap file";
            this.bitmapFile.Location = new System.Drawing.Point(482, 170);
            this.bitmapFile.Size = new System.Drawing.Size(120, 20);
            this.lblBitmapWidth.AutoSize = true;
            this.lblBitmapWidth.Location = new System.Drawing.Point(322, 199);
            this.lblBitmapWidth.Text = "Bitmap width";
            this.bitmapWidth.Increment = 100;
            this.bitmapWidth.Location = new System.Drawing.Point(482, 196);
            this.bitmapWidth.Maximum = 100000;
            this.bitmapWidth.Value = 0;
            this.lblBitmapHeight.AutoSize = true;
            this.lblBitmapHeight.Location = new System.Drawing.Point(322, 225);
            this.lblBitmapHeight.Text = "Bitmap height";
            this.bitmapHeight.Increment = 100;
            this.bitmapHeight.Location = new System.Drawing.Point(482, 222);
            this.bitmapHeight.Maximum = 100000;
            this.bitmapHeight.Value = 0;
            // 
            // players
            // 
            this.players.AllowUserToAddRows = false;
            this.players.AllowUserToDeleteRows = false;
            this.players.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.players.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colPlayerType,
            this.colNumberOfPlayers,
            this.colPlayerCentered,
            this.colPlayerCircleRadius,
            this.colPlayerDistanceFromCenter,
            this.colPlayerRandomDistance,
            this.colMinimumPlayerDistance});
            this.players.Location = new System.Drawing.Point(12, 252);
            this.players.Name = "players";
            this.players.RowHeadersVisible = false;
            this.players.Size = new System.Drawing.Size(610, 220);
            this.players.TabIndex = 0;
            this.colPlayerType.HeaderText = "Type";
            this.colPlayerType.ReadOnly = true;
            this.colPlayerType.Width = 100;
            this.colNumberOfPlayers.HeaderText = "Players";
            this.colNumberOfPlayers.ValueType = typeof(uint);
            this.colNumberOfPlayers.Width = 85;
            this.colPlayerCentered.HeaderText = "Centered";
            this.colPlayerCentered.Width = 85;
            this.colPlayerCircleRadius.HeaderText = "Circle radius";
            this.colPlayerCircleRadius.ValueType = typeof(float);
            this.colPlayerCircleRadius.Width = 85;
            this.colPlayerDistanceFromCenter.HeaderText = "Distance from center";
            this.colPlayerDistanceFromCenter.ValueType = typeof(float);
            this.colPlayerDistanceFromCenter.Width = 85;
            this.colPlayerRandomDistance.HeaderText = "Random distance";
            this.colPlayerRandomDistance.ValueType = typeof(float);
            this.colPlayerRandomDistance.Width = 85;
            this.colMinimumPlayerDistance.HeaderText = "Min. player distance";
            this.colMinimumPlayerDistance.ValueType = typeof(float);
            this.colMinimumPlayerDistance.Width = 85;
            // 
            // btnGenerate
            // 
            this.btnGenerate.Location = new System.Drawing.Point(12, 484);
            this.btnGenerate.Name = "btnGenerate";
            this.btnGenerate.Size = new System.Drawing.Size(120, 30);
            this.btnGenerate.TabIndex = 1;
            this.btnGenerate.Text = "Generate";
            this.btnGenerate.UseVisualStyleBackColor = true;
            this.btnGenerate.Click += new System.EventHandler(this.btnGenerate_Click);
            // 
            // resultText
            // 
            this.resultText.Location = new System.Drawing.Point(150, 484);
            this.resultText.Name = "resultText";
            this.resultText.Size = new System.Drawing.Size(470, 60);
            this.resultText.TabIndex = 2;
            // 
            // galaxyPicture
            // 
            this.galaxyPicture.BackColor = System.Drawing.Color.Black;
            this.galaxyPicture.Location = new System.Drawing.Point(634, 12);
            this.galaxyPicture.Name = "galaxyPicture";
            this.galaxyPicture.Size = new System.Drawing.Size(600, 600);
            this.galaxyPicture.TabIndex = 3;
            this.galaxyPicture.TabStop = false;
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1246, 624);
            this.Controls.Add(this.galaxyPicture);
            this.Controls.Add(this.resultText);
            this.Controls.Add(this.btnGenerate);
            this.Controls.Add(this.players);
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.lblWidth, this.width,
            this.lblHeight, this.height,
            this.lblNumberOfSpirals, this.numberOfSpirals,
            this.lblSpiralA, this.spiralA,
            this.lblSpiralB, this.spiralB,
            this.lblShift, this.shift,
            this.lblSpiralRotation, this.spiralRotation,
            this.lblDensityNarrowing, this.densityNarrowing,
            this.lblDistanceNarrowing, this.distanceNarrowing,
            this.lblNumberOfSystems, this.numberOfSystems,
            this.lblFractionInCenter, this.fractionInCenter,
            this.lblMinimumSystemDistance, this.minimumSystemDistance,
            this.lblRandomSystemDistance, this.randomSystemDistance,
            this.lblAttractionMaxDistance, this.attractionMaxDistance,
            this.lblAttractionAmountAtZeroDistance, this.attractionAmountAtZeroDistance,
            this.lblBitmapFile, this.bitmapFile,
            this.lblBitmapWidth, this.bitmapWidth,
            this.lblBitmapHeight, this.bitmapHeight});
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "Form1";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Galaxy Generator";
            ((System.ComponentModel.ISupportInitialize)(this.players)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.galaxyPicture)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblWidth;
        private System.Windows.Forms.NumericUpDown width;
        private System.Windows.Forms.Label lblHeight;
        private System.Windows.Forms.NumericUpDown height;
        private System.Windows.Forms.Label lblNumberOfSpirals;
        private System.Windows.Forms.NumericUpDown numberOfSpirals;
        private System.Windows.Forms.Label lblSpiralA;
        private System.Windows.Forms.NumericUpDown spiralA;
        private System.Windows.Forms.Label lblSpiralB;
        private System.Windows.Forms.NumericUpDown spiralB;
        private System.Windows.Forms.Label lblShift;
        private System.Windows.Forms.NumericUpDown shift;
        private System.Windows.Forms.Label lblSpiralRotation;
        private System.Windows.Forms.NumericUpDown spiralRotation;
        private System.Windows.Forms.Label lblDensityNarrowing;
        private System.Windows.Forms.NumericUpDown densityNarrowing;
        private System.Windows.Forms.Label lblDistanceNarrowing;
        private System.Windows.Forms.NumericUpDown distanceNarrowing;
        private System.Windows.Forms.Label lblNumberOfSystems;
        private System.Windows.Forms.NumericUpDown numberOfSystems;
        private System.Windows.Forms.Label lblFractionInCenter;
        private System.Windows.Forms.NumericUpDown fractionInCenter;
        private System.Windows.Forms.Label lblMinimumSystemDistance;
        private System.Windows.Forms.NumericUpDown minimumSystemDistance;
        private System.Windows.Forms.Label lblRandomSystemDistance;
        private System.Windows.Forms.NumericUpDown randomSystemDistance;
        private System.Windows.Forms.Label lblAttractionMaxDistance;
        private System.Windows.Forms.NumericUpDown attractionMaxDistance;
        private System.Windows.Forms.Label lblAttractionAmountAtZeroDistance;
        private System.Windows.Forms.NumericUpDown attractionAmountAtZeroDistance;
        private System.Windows.Forms.Label lblBitmapFile;
        private System.Windows.Forms.TextBox bitmapFile;
        private System.Windows.Forms.Label lblBitmapWidth;
        private System.Windows.Forms.NumericUpDown bitmapWidth;
        private System.Windows.Forms.Label lblBitmapHeight;
        private System.Windows.Forms.NumericUpDown bitmapHeight;
        private System.Windows.Forms.DataGridView players;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPlayerType;
        private System.Windows.Forms.DataGridViewTextBoxColumn colNumberOfPlayers;
        private System.Windows.Forms.DataGridViewCheckBoxColumn colPlayerCentered;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPlayerCircleRadius;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPlayerDistanceFromCenter;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPlayerRandomDistance;
        private System.Windows.Forms.DataGridViewTextBoxColumn colMinimumPlayerDistance;
        private System.Windows.Forms.Button btnGenerate;
        private System.Windows.Forms.Label resultText;
        private System.Windows.Forms.PictureBox galaxyPicture;
    }
}
