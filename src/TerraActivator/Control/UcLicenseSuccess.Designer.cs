namespace TerraActivator.Control
{
    partial class UcLicenseSuccess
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
            this.panelKey = new TerraActivator.Control.UcLicenseKey();
            this.labelInfo = new System.Windows.Forms.Label();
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
            // labelInfo
            // 
            this.labelInfo.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.labelInfo.Location = new System.Drawing.Point(18, 90);
            this.labelInfo.Name = "labelInfo";
            this.labelInfo.Size = new System.Drawing.Size(464, 120);
            this.labelInfo.TabIndex = 1;
            this.labelInfo.Text = "Licencia programu je aktivovaná na tomto počítači.";
            // 
            // UcLicenseSuccess
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.labelInfo);
            this.Controls.Add(this.panelKey);
            this.Name = "UcLicenseSuccess";
            this.Size = new System.Drawing.Size(500, 350);
            this.ResumeLayout(false);

        }

        #endregion

        private TerraActivator.Control.UcLicenseKey panelKey;
        private System.Windows.Forms.Label labelInfo;
    }
}
