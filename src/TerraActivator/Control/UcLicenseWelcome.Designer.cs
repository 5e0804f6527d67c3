namespace TerraActivator.Control
{
    partial class UcLicenseWelcome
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
            this.groupProxy = new System.Windows.Forms.GroupBox();
            this.ucProxyServer = new TerraActivator.Control.UcProxyServer();
            this.groupProxy.SuspendLayout();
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
            this.labelInfo.Location = new System.Drawing.Point(18, 74);
            this.labelInfo.Name = "labelInfo";
            this.labelInfo.Size = new System.Drawing.Size(464, 100);
            this.labelInfo.TabIndex = 1;
            this.labelInfo.Text = "Aktivácia viaže licenciu programu na tento počítač a na hardwarový kľúč. Sprievodca zozbiera údaje o počítači, zaregistruje používateľa a získa aktivačný kľúč z licenčného servera.\r\n\r\nAk sa počítač pripája na internet cez proxy server, zadajte jeho nastavenie.";
            // 
            // groupProxy
            // 
            this.groupProxy.Controls.Add(this.ucProxyServer);
            this.groupProxy.Location = new System.Drawing.Point(18, 180);
            this.groupProxy.Name = "groupProxy";
            this.groupProxy.Size = new System.Drawing.Size(464, 150);
            this.groupProxy.TabIndex = 2;
            this.groupProxy.TabStop = false;
            this.groupProxy.Text = "Proxy server";
            // 
            // ucProxyServer
            // 
            this.ucProxyServer.Location = new System.Drawing.Point(15, 18);
            this.ucProxyServer.Name = "ucProxyServer";
            this.ucProxyServer.Size = new System.Drawing.Size(500, 126);
            this.ucProxyServer.TabIndex = 0;
            // 
            // UcLicenseWelcome
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.groupProxy);
            this.Controls.Add(this.labelInfo);
            this.Controls.Add(this.panelKey);
            this.Name = "UcLicenseWelcome";
            this.Size = new System.Drawing.Size(500, 350);
            this.groupProxy.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private TerraActivator.Control.UcLicenseKey panelKey;
        private System.Windows.Forms.Label labelInfo;
        private System.Windows.Forms.GroupBox groupProxy;
        private TerraActivator.Control.UcProxyServer ucProxyServer;
    }
}
