/*
 * Shows and runs a four-step license activation as rows of a grid: collect machine data,
 * optionally register the user, obtain the activation key and write it. Initialize builds the rows
 * and the result object, Start runs the steps in order through RunActivate, and Completed reports
 * the outcome. Each step is marked through StepChangeStatus, which updates the row's icon and
 * label. For failures, alerts and cancellation it also stores the message in Result. The first
 * failing step ends the run, and its state becomes Result.State.
 */
using System;
using System.Windows.Forms;
using Terra.Managment;


namespace TerraActivator.Control
{
  
    public partial class UcLicenseActivate : LicenseBase
    {

        #region -- Basic ---
        public UcLicenseActivate()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Registration runs only when Activate allows it and has registration data; otherwise step
        /// 2 is skipped and its row stays empty.
        /// </summary>
        private bool CanRunRegistration
        {
            get { return (Activate.CanRegistration && (Activate.Registration != null)); }
        }

        /// <summary>
        /// Must run before Start, because it creates the result that Start writes into and the grid
        /// rows that StepChangeStatus indexes.
        /// </summary>
        public override void Initialize()
        {
            this.Dock = DockStyle.Fill;
            _result = new AFormResult(AFormType.Activate, true);
            if (Activate.Document != null)
                panelKey.LicenseKey = Activate.Document.KEY;
            CreateGrid();
        }

        public override void Start()
        {
            Result.State = RunActivate();
        }

        /// <summary>
        /// Alert messages are shown inline in labelError in black; any other message type goes
        /// through Message.Show.
        /// </summary>
        public override void Completed()
        {
            if (Result.Message.Type == MsgType.Alert)
            {
                labelError.ForeColor = System.Drawing.Color.Black;
                labelError.Text = Result.Message.Text;
            }
            else
                Result.Message.Show();
        }

        public override void Cancel()
        {
            Result.State = ActivatorStatus.Canceled;
        }


        /// <summary>
        /// Starts from a white bitmap the size of the first icon, which is returned for Empty and
        /// for any status not listed. Failed and Canceled share the same icon.
        /// </summary>
        private System.Drawing.Image GetImage(ActivatorStatus status)
        {
            System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(imageList1.Images[0]);
            for (int i = 0; i < bitmap.Width; i++)
                for (int j = 0; j < bitmap.Height; j++)
                    bitmap.SetPixel(i, j, System.Drawing.Color.White);
            System.Drawing.Image image = bitmap;

            switch (status)
            {
                case ActivatorStatus.Progress:
                    image = imageList1.Images[3];
                    break;
                case ActivatorStatus.Success:
                    image = imageList1.Images[0];
                    break;
                case ActivatorStatus.Failed:
                    image = imageList1.Images[1];
                    break;
                case ActivatorStatus.Canceled:
                    image = imageList1.Images[1];
                    break;
                case ActivatorStatus.Alert:
                    image = imageList1.Images[2];
                    break;
            }
            return image;
        }

        private string GetStatus(ActivatorStatus status)
        {
            string label = string.Empty;
            switch (status)
            {
                case ActivatorStatus.Progress:
                    label = "Prebieha...";
                    break;
                case ActivatorStatus.Success:
                    label = "Úspešné";
                    break;
                case ActivatorStatus.Failed:
                    label = "Neúspešné";
                    break;
                case ActivatorStatus.Alert:
                    label = "Varovanie";
                    break;
                case ActivatorStatus.Canceled:
                    label = "Zrušené";
                    break;
                default:
                    label = String.Empty;
                    break;
            }
            return label;
        }
        #endregion

        #region -- Grid ---
        private void BeginEdit()
        {
            if (dataGrid.CurrentCell != null)
                dataGrid.BeginEdit(true);
        }

        private void EndEdit()
        {
            dataGrid.EndEdit();
        }

        /// <summary>
        /// Adds one row per step in the order steps 1 to 4 use, plus a fifth row holding only a
        /// blank image. Columns were added as image, action, status, so cells 0 and 2 are the ones
        /// StepChangeStatus updates.
        /// </summary>
        private void CreateGrid()
        {
            dataGrid.Rows.Add(GetImage(ActivatorStatus.Empty), "Zber údajov pre overenie počítača", GetStatus(ActivatorStatus.Empty));
            dataGrid.Rows.Add(GetImage(ActivatorStatus.Empty), "Registrácia používateľa", GetStatus(ActivatorStatus.Empty));
            dataGrid.Rows.Add(GetImage(ActivatorStatus.Empty), "Získanie aktivačného kľúča", GetStatus(ActivatorStatus.Empty));
            dataGrid.Rows.Add(GetImage(ActivatorStatus.Empty), "Zápis aktivačného kľúča", GetStatus(ActivatorStatus.Empty));

            dataGrid.Rows.Add(GetImage(ActivatorStatus.Empty));
            foreach (DataGridViewRow row in dataGrid.Rows)
                row.Height = 18;
            dataGrid.ClearSelection();
        }

        /// <summary>
        /// Step is 1-based and maps to row step - 1, so only 1 to 5 address existing rows. Returns
        /// the given status so a caller can end a run with return StepChangeStatus(...).
        /// </summary>
        private ActivatorStatus StepChangeStatus(int step, ActivatorStatus status, Exception exc, string msg)
        {
            BeginEdit();
            foreach (DataGridViewCell cell in dataGrid.Rows[step - 1].Cells)
            {
                if (cell.ColumnIndex == 0)
                    cell.Value = GetImage(status);
                if (cell.ColumnIndex == 2)
                    cell.Value = GetStatus(status);
            }
            EndEdit();

            // Only Alert, Failed and Canceled replace Result.Message. Progress, Success and Empty
            // leave the previous message in place, and so does an Alert without text.
            if (status == ActivatorStatus.Alert && !String.IsNullOrEmpty(msg))
                Result.Message = new ActivatorMsg(msg);

            if (status == ActivatorStatus.Failed)
                Result.Message = new ActivatorMsg(msg, exc, MsgType.Error);
            if (status == ActivatorStatus.Canceled)
                Result.Message = new ActivatorMsg("Aktivácia licencie bola zrušená používateľom.", null, MsgType.Error);
            return status;
        }
        private ActivatorStatus StepChangeStatus(int step, ActivatorStatus status)
        {
            return StepChangeStatus(step, status, null, null);
        }
        #endregion

        /// <summary>
        /// Resets all four rows first so a repeated run does not show the previous outcome. The run
        /// stops at the first failure and leaves later rows empty; Activate.Error and
        /// Activate.Message supply the failure message.
        /// </summary>
        private ActivatorStatus RunActivate()
        {
            // Init step
            StepChangeStatus(1, ActivatorStatus.Empty);
            StepChangeStatus(2, ActivatorStatus.Empty);
            StepChangeStatus(3, ActivatorStatus.Empty);
            StepChangeStatus(4, ActivatorStatus.Empty);

            // Capture computer info  
            StepChangeStatus(1, ActivatorStatus.Progress);
            if (!Activate.ReadCompiuterInfo())
                return StepChangeStatus(1, ActivatorStatus.Failed, Activate.Error, Activate.Message);
            StepChangeStatus(1, ActivatorStatus.Success);

            if (CanRunRegistration)
            {
                // Run user registration
                StepChangeStatus(2, ActivatorStatus.Progress);
                if (!Activate.RegisterUser())
                    return StepChangeStatus(2, ActivatorStatus.Failed, Activate.Error, Activate.Message); 
                StepChangeStatus(2, ActivatorStatus.Success);
                // Set only after registration succeeds, so it is left unchanged when registration
                // is skipped or fails.
                Activate.RegistrationIsSuccess = true;
            }
            
            //Activate computer
            StepChangeStatus(3, ActivatorStatus.Progress);
            if (!Activate.RetrieveLicense())
                return StepChangeStatus(3, ActivatorStatus.Failed, Activate.Error, Activate.Message);
            StepChangeStatus(3, ActivatorStatus.Success);

            //Deploy license
            StepChangeStatus(4, ActivatorStatus.Progress);
            if (!Activate.WriteLicense())
                return StepChangeStatus(4, ActivatorStatus.Failed, Activate.Error, Activate.Message);
            // Success of the final write becomes the result of the whole run.
            return StepChangeStatus(4, ActivatorStatus.Success);
        }
    }
}
