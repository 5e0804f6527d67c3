/*
 * Panel that builds an activation request. Because RunAsync is true, Start runs in the background;
 * it reads computer data through Activate and records success or failure in Result. Completed then
 * asks where to save the request document and shows Result.Message. Start only sets Result and
 * leaves dialogs and label changes to Completed.
 */
using System.Windows.Forms;

namespace TerraActivator.Control
{
    /// <summary>
    /// Uloží žiadosť o aktiváciu (kľúč a údaje o počítači) do súboru, ktorý používateľ pošle
    /// dodávateľovi.
    /// </summary>
    public partial class UcLicenseXmlSend : LicenseBase
    {
        public UcLicenseXmlSend()
        {
            InitializeComponent();
        }

        public override void Initialize()
        {
            this.Dock = DockStyle.Fill;
            _result = new AFormResult(AFormType.XmlSend, true);
            if (Activate.Document != null)
                panelKey.LicenseKey = Activate.Document.KEY;
        }

        public override void Start()
        {
            if (Activate.ReadCompiuterInfo())
            {
                Result.State = ActivatorStatus.Success;
            }
            else
            {
                Result.State = ActivatorStatus.Failed;
                // The failure text and exception come from Activate and are shown as an error box
                // in Completed.
                Result.Message = new ActivatorMsg(Activate.Message, Activate.Error, MsgType.Error);
            }
        }

        public override void Completed()
        {
            if (Result.State == ActivatorStatus.Success)
            {
                using (SaveFileDialog dialog = new SaveFileDialog())
                {
                    dialog.Title = "Uloženie žiadosti o aktiváciu";
                    dialog.Filter = "Žiadosť o aktiváciu (*.xml)|*.xml";
                    if (dialog.ShowDialog(this) == DialogResult.OK)
                    {
                        Activate.Document.Save(dialog.FileName);
                        labelInfo.Text = string.Format("Žiadosť o aktiváciu je uložená v súbore {0}. Pošlite ho dodávateľovi programu.", dialog.FileName);
                    }
                    else
                    {
                        // Closing the dialog without choosing a file marks the panel Canceled, and
                        // nothing is saved.
                        Result.State = ActivatorStatus.Canceled;
                    }
                }
            }
            // On success, Start leaves the default None message in place, so this shows a box only
            // after a failure.
            Result.Message.Show();
        }
    }
}
