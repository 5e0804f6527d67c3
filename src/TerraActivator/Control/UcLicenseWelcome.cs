/*
 * Opening panel that explains activation and collects proxy settings. IsValidate tests and saves
 * the proxy before the wizard may move on.
 */
using System;
using System.Windows.Forms;

namespace TerraActivator.Control
{
    /// <summary>
    /// Úvodný panel: čo aktivácia robí a nastavenie proxy servera.
    /// </summary>
    public partial class UcLicenseWelcome : LicenseBase
    {
        public UcLicenseWelcome()
        {
            InitializeComponent();
        }

        public override void Initialize()
        {
            this.Dock = DockStyle.Fill;
            _result = new AFormResult(AFormType.Welcome, false);
            if (Activate.Document != null)
                panelKey.LicenseKey = Activate.Document.KEY;
        }

        public override bool IsValidate()
        {
            // The test runs only when a proxy can be set; a failed test keeps the user on this
            // panel.
            if (ucProxyServer.CanProxyServer && !ucProxyServer.Test())
                return false;
            try
            {
                ucProxyServer.SaveProxy();
            }
            catch (ApplicationException ex)
            {
                // Only an ApplicationException from SaveProxy is shown here as a warning; other
                // exceptions pass to the caller.
                MessageBox.Show(this.ParentForm, ex.Message, "Proxy server", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            return true;
        }
    }
}
