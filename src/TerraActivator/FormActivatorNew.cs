/*
 * Runs license activation as a wizard dialog that swaps one LicenseBase panel at a time into
 * panelBody. Each panel reports its kind and outcome through Result; PanelNext reads the current
 * panel's Result to choose the next panel, and PanelCreate sets which buttons show, installs the
 * panel, hands it the shared ActivateProces and starts the background worker when the panel asks
 * for it. The worker runs the panel's Start off the UI thread, and its completion handler
 * re-enables navigation and lets the panel finish on the UI thread. The network path goes Welcome,
 * Registration, Activate, then Success or Failed; from Failed the file path goes FilePath,
 * FileAcitvate, then Success or Failed, or XmlSend.
 */
namespace TerraActivator
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using Terra.Managment;
    using TerraActivator.Control;

    public class FormActivatorNew : Form
    {
        private IContainer components;
        private Panel panel1;
        private Label label1;
        private Button btnEsc;
        private Button btnViaNetwork;
        private ImageList imageList1;
        private Button btnFile;
        private Button btnViaFile;
        private Label labelError;
        private BackgroundWorker backgroundWorker;
        private Button btnContinue;
        private Panel pp1;
        private Panel pp2;
        private Panel panelBody;
        private Panel panelProgres;
        private Panel pp3;
        private Button btnBack;
        /// <summary>
        /// Created once in the constructor and given to every panel, so data entered on one panel
        /// is visible to the later ones.
        /// </summary>
        private ActivateProces _activate;
        /// <summary>
        /// The panel currently shown; null only until the constructor's first PanelNext call.
        /// </summary>
        private LicenseBase _base;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormActivatorNew));
            this.panel1 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.btnEsc = new System.Windows.Forms.Button();
            this.btnViaNetwork = new System.Windows.Forms.Button();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.btnFile = new System.Windows.Forms.Button();
            this.btnViaFile = new System.Windows.Forms.Button();
            this.labelError = new System.Windows.Forms.Label();
            this.backgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.btnContinue = new System.Windows.Forms.Button();
            this.pp1 = new System.Windows.Forms.Panel();
            this.pp2 = new System.Windows.Forms.Panel();
            this.panelBody = new System.Windows.Forms.Panel();
            this.panelProgres = new System.Windows.Forms.Panel();
            this.pp3 = new System.Windows.Forms.Panel();
            this.btnBack = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.HotTrack;
            this.panel1.Controls.Add(this.label1);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Name = "label1";
            // 
            // btnEsc
            // 
            resources.ApplyResources(this.btnEsc, "btnEsc");
            this.btnEsc.Name = "btnEsc";
            this.btnEsc.UseVisualStyleBackColor = true;
            this.btnEsc.Click += new System.EventHandler(this.btnEsc_Click);
            // 
            // btnViaNetwork
            // 
            resources.ApplyResources(this.btnViaNetwork, "btnViaNetwork");
            this.btnViaNetwork.Name = "btnViaNetwork";
            this.btnViaNetwork.UseVisualStyleBackColor = true;
            this.btnViaNetwork.Click += new System.EventHandler(this.btnViaNetwork_Click);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "success.ico");
            this.imageList1.Images.SetKeyName(1, "error.ico");
            this.imageList1.Images.SetKeyName(2, "alert.ico");
            this.imageList1.Images.SetKeyName(3, "on.ico");
            // 
            // btnFile
            // 
            resources.ApplyResources(this.btnFile, "btnFile");
            this.btnFile.Name = "btnFile";
            this.btnFile.UseVisualStyleBackColor = true;
            this.btnFile.Click += new System.EventHandler(this.btnFile_Click);
            // 
            // btnViaFile
            // 
            resources.ApplyResources(this.btnViaFile, "btnViaFile");
            this.btnViaFile.Name = "btnViaFile";
            this.btnViaFile.UseVisualStyleBackColor = true;
            this.btnViaFile.Click += new System.EventHandler(this.btnViaFile_Click);
            // 
            // labelError
            // 
            resources.ApplyResources(this.labelError, "labelError");
            this.labelError.ForeColor = System.Drawing.Color.Red;
            this.labelError.Name = "labelError";
            // 
            // backgroundWorker
            // 
            this.backgroundWorker.WorkerReportsProgress = true;
            this.backgroundWorker.WorkerSupportsCancellation = true;
            this.backgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker_DoWork);
            this.backgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker_RunWorkerCompleted);
            // 
            // btnContinue
            // 
            resources.ApplyResources(this.btnContinue, "btnContinue");
            this.btnContinue.Name = "btnContinue";
            this.btnContinue.UseVisualStyleBackColor = true;
            this.btnContinue.Click += new System.EventHandler(this.btnContinue_Click);
            // 
            // pp1
            // 
            this.pp1.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.pp1, "pp1");
            this.pp1.Name = "pp1";
            // 
            // pp2
            // 
            this.pp2.BackColor = System.Drawing.SystemColors.ScrollBar;
            resources.ApplyResources(this.pp2, "pp2");
            this.pp2.Name = "pp2";
            // 
            // panelBody
            // 
            resources.ApplyResources(this.panelBody, "panelBody");
            this.panelBody.Name = "panelBody";
            // 
            // panelProgres
            // 
            this.panelProgres.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.panelProgres, "panelProgres");
            this.panelProgres.Name = "panelProgres";
            // 
            // pp3
            // 
            this.pp3.BackColor = System.Drawing.SystemColors.ScrollBar;
            resources.ApplyResources(this.pp3, "pp3");
            this.pp3.Name = "pp3";
            // 
            // btnBack
            // 
            resources.ApplyResources(this.btnBack, "btnBack");
            this.btnBack.Name = "btnBack";
            this.btnBack.UseVisualStyleBackColor = true;
            this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
            // 
            // FormActivatorNew
            // 
            this.AcceptButton = this.btnViaNetwork;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnBack);
            this.Controls.Add(this.pp3);
            this.Controls.Add(this.panelProgres);
            this.Controls.Add(this.panelBody);
            this.Controls.Add(this.pp2);
            this.Controls.Add(this.pp1);
            this.Controls.Add(this.btnContinue);
            this.Controls.Add(this.labelError);
            this.Controls.Add(this.btnViaFile);
            this.Controls.Add(this.btnFile);
            this.Controls.Add(this.btnViaNetwork);
            this.Controls.Add(this.btnEsc);
            this.Controls.Add(this.panel1);
            this.ForeColor = System.Drawing.Color.Black;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormActivatorNew";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormActivatorNew_FormClosing);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }   
        /// <summary>
        /// The registration email read from the registry pre-fills the registration data, and
        /// PanelNext with no panel yet opens the Welcome panel.
        /// </summary>
        public FormActivatorNew(LicenseDocument document)
        {
            this.InitializeComponent();
            var reg = new LicenseUserRegistration(TerraRegisterSource.GetCurrentUserRegistrationEmail());
            _activate = new ActivateProces(document, reg);

            this.PanelNext();
        }

        public ActivateProces ActivateProces
        {
            get
            {
                return _activate;
            }
        }

        private void SetButtons(Boolean cont, Boolean esc, Boolean file, Boolean viaFile, Boolean act, Boolean back)
        {
            btnContinue.Visible = cont;
            btnEsc.Visible = esc;
            btnFile.Visible = file;
            btnViaFile.Visible = viaFile;
            btnViaNetwork.Visible = act;
            btnBack.Visible = back;
        }

        /// <summary>
        /// Chooses the next panel from the kind of the current one: for example, after Activate or
        /// FileAcitvate it shows Success when the state is Success and Failed for any other state,
        /// and after Success or XmlSend it closes the form. Any kind not listed leaves the current
        /// panel in place.
        /// </summary>
        private void PanelNext()
        {
            var type = _base == null ? AFormType.None: _base.Result.Type;

            switch (type)
            {
                case AFormType.None:
                    this.PanelCreate(AFormType.Welcome);
                    btnViaNetwork.Enabled = true;
                    break;
                case AFormType.Welcome:
                    this.PanelCreate(AFormType.Registration);
                    break;
                case AFormType.Registration:
                    this.PanelCreate(AFormType.Activate);
                    break;
                case AFormType.Activate:
                    if (_base.Result.State == ActivatorStatus.Success)
                        this.PanelCreate(AFormType.Success);
                    else
                        this.PanelCreate(AFormType.Failed);
                    break;
                case AFormType.FileAcitvate:
                    if (_base.Result.State == ActivatorStatus.Success)
                        this.PanelCreate(AFormType.Success);
                    else
                        this.PanelCreate(AFormType.Failed);
                    break;
                case AFormType.Failed:
                    this.PanelCreate(AFormType.FilePath);
                    break;
                case AFormType.FilePath:
                    this.PanelCreate(AFormType.FileAcitvate);
                    break;
                case AFormType.Success:
                case AFormType.XmlSend:
                    Close();
                    break;
            }           
        }

        /// <summary>
        /// Replaces the current panel with a new one of the given kind; the six flags passed to
        /// SetButtons are, in order, Continue, Esc, File, ViaFile, ViaNetwork and Back. A kind not
        /// handled by the switch reinstalls the current panel.
        /// </summary>
        private void PanelCreate(AFormType type)
        {
            switch (type)
            {
                case AFormType.Welcome:
                    SetButtons(true, true, false, false, false, false);
                    this._base = new UcLicenseWelcome();
                    break;
                case AFormType.Registration:
                    SetButtons(false, true, false, false, true, true);
                    this._base = new UcLicenseRegistration();
                    break;
                case AFormType.Activate:
                    SetButtons(false, true, false, false, false, true);                                       
                    this._base = new UcLicenseActivate();
                    break;
                case AFormType.Failed:
                    SetButtons(false, true, true, true, false, false);
                    this._base = new UcLicenseFailed();
                    break;
                case AFormType.Success:
                    SetButtons(true, false, false, false, false, false);
                    this._base = new UcLicenseSuccess();
                    break;
                case AFormType.XmlSend:
                    SetButtons(false, true, false, false, false, false);
                    this._base = new UcLicenseXmlSend();
                    break;
                case AFormType.FilePath:
                    SetButtons(true, false, false, false, false, false);
                    this._base = new UcLicenseFilePath();
                    break;
                case AFormType.FileAcitvate:
                    SetButtons(false, true, false, false, false, false);
                    // Reads LicensePath from the FilePath panel that is still in _base, so this
                    // must run before _base is reassigned.
                    this._base = new UcLicenseFileActivate(this._base.Result.LicensePath);
                    break;
            }        

            // Must run before the worker starts, because Start on the background thread works
            // through the panel's ActivateProces.
            this._base.Activate = this.ActivateProces;
            panelBody.Controls.Clear();
            panelBody.Controls.Add(this._base);

            // RunWorkerAsync throws if the worker is still busy, so a panel that runs
            // asynchronously must not be created while an earlier run is active.
            if (_base.Result.RunAsync)
                backgroundWorker.RunWorkerAsync();
        }

        private void btnFile_Click(object sender, EventArgs e)
        {            
            this.PanelCreate(AFormType.XmlSend);            
        }

        private void btnViaFile_Click(object sender, EventArgs e)
        {
            this.PanelCreate(AFormType.FilePath);
        }

        private void btnViaNetwork_Click(object sender, EventArgs e)
        {
            // The current panel must pass its own validation before the network activation panel
            // replaces it.
            if (_base != null && !_base.IsValidate())
                return;

            this.PanelCreate(AFormType.Activate);
        }

        private void btnBack_Click(object sender, EventArgs e)
        {
            this.PanelCreate(AFormType.Welcome);
        }

        private void btnContinue_Click(object sender, EventArgs e)
        {
            if (_base != null && !_base.IsValidate())
                return;

            this.PanelNext();
        }

        /// <summary>
        /// Cancels the current panel and requests cancellation of any running worker. On the
        /// Welcome, Registration or Failed panel it sets DialogResult to Cancel, which closes the
        /// form when it is shown as a modal dialog; any other panel stays open.
        /// </summary>
        private void btnEsc_Click(object sender, EventArgs e)
        {           
            _base.Cancel();

            if (backgroundWorker.IsBusy)
            {
                backgroundWorker.CancelAsync();
            }

            switch (_base.Result.Type)
            {
                case AFormType.Welcome:
                    this.DialogResult = DialogResult.Cancel;
                    break;
                case AFormType.Registration:
                    this.DialogResult = DialogResult.Cancel;
                    break;
                case AFormType.Activate:
                    break;
                case AFormType.Success:
                    break;
                case AFormType.Failed:
                    this.DialogResult = DialogResult.Cancel;
                    break;
            }
        }

        /// <summary>
        /// Runs on a thread-pool thread, so Start must not touch controls directly.
        /// </summary>
        private void backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            _base.Start();
        }

        private void backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Runs on the UI thread after Start returns: Continue is shown, and Back is shown only
            // when the result is not Success.
            this.SetButtons(true, false, false, false, false, _base.Result.State != ActivatorStatus.Success);          
            _base.Completed();
        }

        /// <summary>
        /// Only requests cancellation; the form can close while Start is still running, and whether
        /// that run stops depends on the panel's Start checking for cancellation.
        /// </summary>
        private void FormActivatorNew_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (backgroundWorker.IsBusy)
            {
                backgroundWorker.CancelAsync();
            }
        }        
    }
}
