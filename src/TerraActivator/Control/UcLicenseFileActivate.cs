/*
 * Activates a license from an XML file as one page of the activator, built on LicenseBase.
 * Initialize creates a file-activation result holding the path and shows the current key and the
 * path. Start runs the activation synchronously and stores its state, and Completed shows
 * Result.Message. The activation loads the file, requires a valid signature and a zero WinTest
 * result, copies the file's content into the shared Activate.Document, and writes it and the
 * registration email through TerraRegisterSource.
 */
using System;
using System.Windows.Forms;
using Terra.Managment;

namespace TerraActivator.Control
{
    public partial class UcLicenseFileActivate : LicenseBase
    {
        /// <summary>
        /// The path is given when the page is built; Initialize copies it into the result and the
        /// text box.
        /// </summary>
        private  string _path;
        public UcLicenseFileActivate(string path)
        {
            _path = path;
            InitializeComponent();
        }

        /// <summary>
        /// inicializuje vsetko omania licencneho repa
        /// </summary>
        public override void Initialize()
        {
            this.Dock = DockStyle.Fill;
            _result = new AFormResult(AFormType.FileAcitvate,true);
            _result.LicensePath = _path;

            // When a document is already loaded its key is shown; otherwise the key panel keeps
            // the empty key the designer sets.
            if (Activate.Document != null)
            {
                panelKey.LicenseKey = Activate.Document.KEY;
            }
            textBox1.Text = _path; 
        }
        public override void Start()
        {
            
            // Each failure branch of StartActivate sets Result.Message, which Completed then
            // shows.
            Result.State = StartActivate();
       
        }
        public override void Completed()
        {
            Result.Message.Show();
        }
        private ActivatorStatus StartActivate()
        {
            ActivatorStatus _retVal = ActivatorStatus.Failed;
            try
            {
                // The path is read from the text box, not from _path, so a file picked with the
                // dialog is the one used.
                Terra.Managment.LicenseDocument ld = Terra.Managment.LicenseDocument.LoadDocument(textBox1.Text);
                // The file must pass its signature check and WinTest must return 0; otherwise the
                // invalid-file message is set.
                if (ld.IsValidSaign() && ld.WinTest() == 0)
                {
                    if (Activate.Document == null && ld != null)
                    {
                        //povodny dokument sa neda zmenit, len sa na neho nahrate obsah noveho
                        Activate.Document.LoadFromXml(ld.GetXml());
                        Terra.Managment.TerraRegisterSource.WriteLicenseDocument(ld);
                        Terra.Managment.TerraRegisterSource.SetCurrentUserRegistrationEmail(Activate.Registration.Email);

                        _retVal = ActivatorStatus.Success;
                    }
                    else if (Activate.Document != null && ld != null && Activate.Document.Date < ld.Date)
                    {
                        //povodny dokument sa neda zmenit, len sa na neho nahrate obsah noveho
                        Activate.Document.LoadFromXml(ld.GetXml());
                        Terra.Managment.TerraRegisterSource.WriteLicenseDocument(ld);
                        Terra.Managment.TerraRegisterSource.SetCurrentUserRegistrationEmail(Activate.Registration.Email);

                        _retVal = ActivatorStatus.Success;
                    }
                    else
                    {
                        _retVal = ActivatorStatus.Failed;
                        Result.Message = new ActivatorMsg("Neplatný licenčný súbor (dátum).", null, MsgType.Error);
                    }
                }
                else
                {
                    _retVal = ActivatorStatus.Failed;
                    Result.Message = new ActivatorMsg("Neplatný licenčný súbor.", null, MsgType.Error);
                }
            }
            catch (Exception ex)
            {
                _retVal = ActivatorStatus.Failed;
                // Any exception from loading, checking or writing ends as Failed, with the
                // exception attached to the message.
                Result.Message= new ActivatorMsg("Počas aktivácie licencie sa vyskytla chyba.", ex, MsgType.Error);
               
            }
            return _retVal;
        }
      
        private void button1_Click(object sender, EventArgs e)
        {
            try
            {
                // The chosen path replaces the text box content only when the dialog returns OK;
                // cancelling keeps the previous path.
                OpenFileDialog fileLic = new OpenFileDialog();
                fileLic.Title = "Import licencie zo súboru";
                fileLic.Filter = "Licencia (*.xml)|*.xml";
                if (DialogResult.OK == fileLic.ShowDialog(this))
                {
                    textBox1.Text = fileLic.FileName;
                }
            }
            catch (ApplicationException ex)
            {
                throw ex;
            }
        }
    }
}
