namespace TerraActivator.Control
{
    partial class UcLicenseActivate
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UcLicenseActivate));
            this.panelKey = new UcLicenseKey();
            this.colStatus = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colAction = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colImage = new System.Windows.Forms.DataGridViewImageColumn();
            this.dataGrid = new System.Windows.Forms.DataGridView();
            this.labelAction = new System.Windows.Forms.Label();
            this.labelError = new System.Windows.Forms.Label();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid)).BeginInit();
            this.SuspendLayout();
            // 
            // panelKey
            // 
            this.panelKey.BackColor = System.Drawing.Color.White;
            this.panelKey.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelKey.LicenseKey = "";
            this.panelKey.Location = new System.Drawing.Point(0, 0);
            this.panelKey.Name = "panelKey";
            this.panelKey.Size = new System.Drawing.Size(500, 71);
            this.panelKey.TabIndex = 0;
            // 
            // colStatus
            // 
            this.colStatus.HeaderText = "Stav";
            this.colStatus.Name = "colStatus";
            // 
            // colAction
            // 
            this.colAction.HeaderText = "Akcia";
            this.colAction.Name = "colAction";
            this.colAction.Width = 320;
            // 
            // colImage
            // 
            this.colImage.HeaderText = "";
            this.colImage.Name = "colImage";
            this.colImage.Width = 30;
            // 
            // dataGrid
            // 
            this.dataGrid.AllowUserToAddRows = false;
            this.dataGrid.AllowUserToDeleteRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
            this.dataGrid.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGrid.BackgroundColor = System.Drawing.Color.White;
            this.dataGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colImage,
            this.colAction,
            this.colStatus});
            this.dataGrid.Enabled = false;
            this.dataGrid.Location = new System.Drawing.Point(21, 82);
            this.dataGrid.MultiSelect = false;
            this.dataGrid.Name = "dataGrid";
            this.dataGrid.RowHeadersVisible = false;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.Black;
            this.dataGrid.RowsDefaultCellStyle = dataGridViewCellStyle2;
            this.dataGrid.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.dataGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dataGrid.Size = new System.Drawing.Size(451, 161);
            this.dataGrid.TabIndex = 11;
            // 
            // labelAction
            // 
            this.labelAction.AutoSize = true;
            this.labelAction.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.labelAction.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelAction.Location = new System.Drawing.Point(18, 66);
            this.labelAction.Name = "labelAction";
            this.labelAction.Size = new System.Drawing.Size(92, 13);
            this.labelAction.TabIndex = 12;
            this.labelAction.Text = "Priebeh aktivácie:";
            // 
            // labelError
            // 
            this.labelError.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelError.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.labelError.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelError.Location = new System.Drawing.Point(24, 261);
            this.labelError.Name = "labelError";
            this.labelError.Size = new System.Drawing.Size(448, 13);
            this.labelError.TabIndex = 13;
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "success.ico");
            this.imageList1.Images.SetKeyName(1, "error.ico");
            this.imageList1.Images.SetKeyName(2, "alert.ico");
            this.imageList1.Images.SetKeyName(3, "on.ico");
            // 
            // UcLicenseActivate
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.labelError);
            this.Controls.Add(this.labelAction);
            this.Controls.Add(this.dataGrid);
            this.Controls.Add(this.panelKey);
            this.Name = "UcLicenseActivate";
            this.Size = new System.Drawing.Size(500, 350);
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private UcLicenseKey panelKey;
        private System.Windows.Forms.DataGridViewTextBoxColumn colStatus;
        private System.Windows.Forms.DataGridViewTextBoxColumn colAction;
        private System.Windows.Forms.DataGridViewImageColumn colImage;
        private System.Windows.Forms.DataGridView dataGrid;
        private System.Windows.Forms.Label labelAction;
        private System.Windows.Forms.Label labelError;
        private System.Windows.Forms.ImageList imageList1;
    }
}
