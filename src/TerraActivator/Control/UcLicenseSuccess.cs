/*
 * Panel confirming a successful activation, with the hardware key shown in its top band.
 */
using System.Windows.Forms;

namespace TerraActivator.Control
{
    /// <summary>
    /// Panel po úspešnej aktivácii.
    /// </summary>
    public partial class UcLicenseSuccess : LicenseBase
    {
        public UcLicenseSuccess()
        {
            InitializeComponent();
        }

        public override void Initialize()
        {
            this.Dock = DockStyle.Fill;
            // RunAsync is false, so this panel has no background work in Start.
            _result = new AFormResult(AFormType.Success, false);
            if (Activate.Document != null)
                panelKey.LicenseKey = Activate.Document.KEY;
        }
    }
}
