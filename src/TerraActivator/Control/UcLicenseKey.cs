using System.Windows.Forms;

namespace TerraActivator.Control
{
    /// <summary>
    /// Pás v hornej časti panelu s číslom hardwarového kľúča.
    /// </summary>
    public partial class UcLicenseKey : UserControl
    {
        public UcLicenseKey()
        {
            InitializeComponent();
        }

        public string LicenseKey
        {
            get { return labelKey.Text; }
            set { labelKey.Text = value; }
        }
    }
}
