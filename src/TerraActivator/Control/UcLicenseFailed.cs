/*
 * Panel shown after a failed activation; it displays the hardware key and explains how to activate
 * from a file instead.
 */
using System.Windows.Forms;

namespace TerraActivator.Control
{
    /// <summary>
    /// Panel po neúspešnej aktivácii.
    /// </summary>
    public partial class UcLicenseFailed : LicenseBase
    {
        public UcLicenseFailed()
        {
            InitializeComponent();
        }

        public override void Initialize()
        {
            this.Dock = DockStyle.Fill;
            _result = new AFormResult(AFormType.Failed, false);
            // With no document yet, the key band keeps its empty designer text.
            if (Activate.Document != null)
                panelKey.LicenseKey = Activate.Document.KEY;
        }
    }
}
