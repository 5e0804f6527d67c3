/*
 * Panel where the user picks a license XML file. The browse button fills the path box, and
 * IsValidate accepts the page only for an existing file, storing its path in Result.LicensePath.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace TerraActivator.Control
{
    /// <summary>
    /// Výber licenčného súboru, ktorý potom načíta UcLicenseFileActivate.
    /// </summary>
    public partial class UcLicenseFilePath : LicenseBase
    {
        public UcLicenseFilePath()
        {
            InitializeComponent();
        }

        public override void Initialize()
        {
            this.Dock = DockStyle.Fill;
            _result = new AFormResult(AFormType.FilePath, false);
            if (Activate.Document != null)
                panelKey.LicenseKey = Activate.Document.KEY;
        }

        public override bool IsValidate()
        {
            // File.Exists is also false for empty or invalid path text, so an empty box stops the
            // wizard here.
            if (!File.Exists(textPath.Text))
            {
                MessageBox.Show(this.ParentForm, "Zvolený licenčný súbor neexistuje.", "Import licencie zo súboru", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            // Written here only after the existence check passes.
            Result.LicensePath = textPath.Text;
            return true;
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog fileLic = new OpenFileDialog())
            {
                fileLic.Title = "Import licencie zo súboru";
                fileLic.Filter = "Licencia (*.xml)|*.xml";
                // Cancelling the dialog leaves the current path unchanged.
                if (DialogResult.OK == fileLic.ShowDialog(this))
                {
                    textPath.Text = fileLic.FileName;
                }
            }
        }
    }
}
