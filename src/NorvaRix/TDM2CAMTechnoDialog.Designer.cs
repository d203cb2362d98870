namespace NorvaRix
{
    partial class TDM2CAMTechnoDialog
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TDM2CAMTechnoDialog));
            this.groupBoxPart = new System.Windows.Forms.GroupBox();
            this.PartMaterial3 = new System.Windows.Forms.Label();
            this.PartMaterial2 = new System.Windows.Forms.Label();
            this.PartMaterial = new System.Windows.Forms.Label();
            this.groupBoxToolDetails = new System.Windows.Forms.GroupBox();
            this.ToolMaterial = new System.Windows.Forms.Label();
            this.ToolID = new System.Windows.Forms.Label();
            this.ToolTechnoDataGrid = new System.Windows.Forms.DataGridView();
            this.ApplyButton = new System.Windows.Forms.Button();
            this.groupBoxPart.SuspendLayout();
            this.groupBoxToolDetails.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ToolTechnoDataGrid)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBoxPart
            // 
            this.groupBoxPart.Controls.Add(this.PartMaterial3);
            this.groupBoxPart.Controls.Add(this.PartMaterial2);
            this.groupBoxPart.Controls.Add(this.PartMaterial);
            this.groupBoxPart.Location = new System.Drawing.Point(10, 20);
            this.groupBoxPart.Name = "groupBoxPart";
            this.groupBoxPart.Size = new System.Drawing.Size(273, 79);
            this.groupBoxPart.TabIndex = 0;
            this.groupBoxPart.TabStop = false;
            this.groupBoxPart.Text = "Part Material";
            // 
            // PartMaterial3
            // 
            this.PartMaterial3.AutoSize = true;
            this.PartMaterial3.Location = new System.Drawing.Point(6, 60);
            this.PartMaterial3.Name = "PartMaterial3";
            this.PartMaterial3.Size = new System.Drawing.Size(69, 13);
            this.PartMaterial3.TabIndex = 3;
            this.PartMaterial3.Text = "PartMaterial3";
            // 
            // PartMaterial2
            // 
            this.PartMaterial2.AutoSize = true;
            this.PartMaterial2.Location = new System.Drawing.Point(6, 40);
            this.PartMaterial2.Name = "PartMaterial2";
            this.PartMaterial2.Size = new System.Drawing.Size(69, 13);
            this.PartMaterial2.TabIndex = 2;
            this.PartMaterial2.Text = "PartMaterial2";
            // 
            // PartMaterial
            // 
            this.PartMaterial.AutoSize = true;
            this.PartMaterial.Location = new System.Drawing.Point(6, 20);
            this.PartMaterial.Name = "PartMaterial";
            this.PartMaterial.Size = new System.Drawing.Size(63, 13);
            this.PartMaterial.TabIndex = 0;
            this.PartMaterial.Text = "PartMaterial";
            // 
            // groupBoxToolDetails
            // 
            this.groupBoxToolDetails.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxToolDetails.AutoSize = true;
            this.groupBoxToolDetails.Controls.Add(this.ToolMaterial);
            this.groupBoxToolDetails.Controls.Add(this.ToolID);
            this.groupBoxToolDetails.Location = new System.Drawing.Point(289, 20);
            this.groupBoxToolDetails.Name = "groupBoxToolDetails";
            this.groupBoxToolDetails.Size = new System.Drawing.Size(387, 79);
            this.groupBoxToolDetails.TabIndex = 1;
            this.groupBoxToolDetails.TabStop = false;
            this.groupBoxToolDetails.Text = "Tool Details";
            // 
            // ToolMaterial
            // 
            this.ToolMaterial.AutoSize = true;
            this.ToolMaterial.Location = new System.Drawing.Point(7, 39);
            this.ToolMaterial.Name = "ToolMaterial";
            this.ToolMaterial.Size = new System.Drawing.Size(74, 13);
            this.ToolMaterial.TabIndex = 1;
            this.ToolMaterial.Text = "Tool Material?";
            // 
            // ToolID
            // 
            this.ToolID.AutoSize = true;
            this.ToolID.Location = new System.Drawing.Point(7, 20);
            this.ToolID.Name = "ToolID";
            this.ToolID.Size = new System.Drawing.Size(45, 13);
            this.ToolID.TabIndex = 0;
            this.ToolID.Text = "ToolID?";
            // 
            // ToolTechnoDataGrid
            // 
            this.ToolTechnoDataGrid.AllowUserToAddRows = false;
            this.ToolTechnoDataGrid.AllowUserToDeleteRows = false;
            this.ToolTechnoDataGrid.AllowUserToOrderColumns = true;
            this.ToolTechnoDataGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ToolTechnoDataGrid.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.ToolTechnoDataGrid.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.ToolTechnoDataGrid.BackgroundColor = System.Drawing.SystemColors.ControlLightLight;
            this.ToolTechnoDataGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.ToolTechnoDataGrid.Location = new System.Drawing.Point(12, 112);
            this.ToolTechnoDataGrid.MinimumSize = new System.Drawing.Size(0, 20);
            this.ToolTechnoDataGrid.MultiSelect = false;
            this.ToolTechnoDataGrid.Name = "ToolTechnoDataGrid";
            this.ToolTechnoDataGrid.RowHeadersVisible = false;
            this.ToolTechnoDataGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.ToolTechnoDataGrid.Size = new System.Drawing.Size(660, 124);
            this.ToolTechnoDataGrid.TabIndex = 2;
            this.ToolTechnoDataGrid.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.ToolTechnoDataGrid_CellDoubleClick);
            this.ToolTechnoDataGrid.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.ToolTechnoDataGrid_CellMouseClick);
            // 
            // ApplyButton
            // 
            this.ApplyButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ApplyButton.Location = new System.Drawing.Point(613, 246);
            this.ApplyButton.MaximumSize = new System.Drawing.Size(60, 25);
            this.ApplyButton.MinimumSize = new System.Drawing.Size(60, 25);
            this.ApplyButton.Name = "ApplyButton";
            this.ApplyButton.Size = new System.Drawing.Size(60, 25);
            this.ApplyButton.TabIndex = 0;
            this.ApplyButton.Text = "Ok";
            this.ApplyButton.UseVisualStyleBackColor = true;
            this.ApplyButton.Click += new System.EventHandler(this.ApplyButton_Click);
            // 
            // TDM2CAMTechnoDialog
            // 
            this.AcceptButton = this.ApplyButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(686, 278);
            this.Controls.Add(this.ApplyButton);
            this.Controls.Add(this.ToolTechnoDataGrid);
            this.Controls.Add(this.groupBoxToolDetails);
            this.Controls.Add(this.groupBoxPart);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(500, 80);
            this.Name = "TDM2CAMTechnoDialog";
            this.ShowInTaskbar = false;
            this.Text = "TDM Feeds and Speeds Manager";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.TDM2CAMTechnoDialog_FormClosing);
            this.Load += new System.EventHandler(this.TDM2CAMTechnoDialog_Load);
            this.groupBoxPart.ResumeLayout(false);
            this.groupBoxPart.PerformLayout();
            this.groupBoxToolDetails.ResumeLayout(false);
            this.groupBoxToolDetails.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ToolTechnoDataGrid)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBoxPart;
        private System.Windows.Forms.Label PartMaterial3;
        private System.Windows.Forms.Label PartMaterial2;
        private System.Windows.Forms.Label PartMaterial;
        private System.Windows.Forms.GroupBox groupBoxToolDetails;
        private System.Windows.Forms.Label ToolMaterial;
        private System.Windows.Forms.Label ToolID;
        private System.Windows.Forms.DataGridView ToolTechnoDataGrid;
        private System.Windows.Forms.Button ApplyButton;
    }
}
