namespace TerraActivator.Control
{
    partial class UcLicenseFilePath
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
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.textPath = new System.Windows.Forms.TextBox();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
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
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnBrowse);
            this.groupBox1.Controls.Add(this.textPath);
            this.groupBox1.Location = new System.Drawing.Point(10, 77);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(479, 51);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Licenčný súbor:";
            // 
            // textPath
            // 
            this.textPath.Location = new System.Drawing.Point(18, 19);
            this.textPath.Name = "textPath";
            this.textPath.Size = new System.Drawing.Size(410, 20);
            this.textPath.TabIndex = 0;
            // 
            // btnBrowse
            // 
            this.btnBrowse.Location = new System.Drawing.Point(434, 17);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(31, 23);
            this.btnBrowse.TabIndex = 1;
            this.btnBrowse.Text = "...";
            this.btnBrowse.UseVisualStyleBackColor = true;
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // UcLicenseFilePath
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.panelKey);
            this.Name = "UcLicenseFilePath";
            this.Size = new System.Drawing.Size(500, 350);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private TerraActivator.Control.UcLicenseKey panelKey;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TextBox textPath;
        private System.Windows.Forms.Button btnBrowse;
    }
}
