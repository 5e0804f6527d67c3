namespace TerraActivator
{
  partial class FormDeActivator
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

    #region Windows Form Designer generated code

    private void InitializeComponent()
    {
      this.labelQuestion = new System.Windows.Forms.Label();
      this.groupProxy = new System.Windows.Forms.GroupBox();
      this.ucProxyServer = new TerraActivator.Control.UcProxyServer();
      this.btnYes = new System.Windows.Forms.Button();
      this.btnNo = new System.Windows.Forms.Button();
      this.groupProxy.SuspendLayout();
      this.SuspendLayout();
      // 
      // labelQuestion
      // 
      this.labelQuestion.Location = new System.Drawing.Point(12, 12);
      this.labelQuestion.Name = "labelQuestion";
      this.labelQuestion.Size = new System.Drawing.Size(456, 40);
      this.labelQuestion.TabIndex = 0;
      this.labelQuestion.Text = "Naozaj chcete odobrať aktiváciu programu na tomto počítači? Licencia sa uvoľní na licenčnom serveri a vymaže sa z tohto počítača.";
      // 
      // groupProxy
      // 
      this.groupProxy.Controls.Add(this.ucProxyServer);
      this.groupProxy.Location = new System.Drawing.Point(12, 58);
      this.groupProxy.Name = "groupProxy";
      this.groupProxy.Size = new System.Drawing.Size(456, 150);
      this.groupProxy.TabIndex = 1;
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
      // btnYes
      // 
      this.btnYes.Location = new System.Drawing.Point(312, 220);
      this.btnYes.Name = "btnYes";
      this.btnYes.Size = new System.Drawing.Size(75, 23);
      this.btnYes.TabIndex = 2;
      this.btnYes.Text = "Áno";
      this.btnYes.UseVisualStyleBackColor = true;
      this.btnYes.Click += new System.EventHandler(this.btnYes_Click);
      // 
      // btnNo
      // 
      this.btnNo.DialogResult = System.Windows.Forms.DialogResult.No;
      this.btnNo.Location = new System.Drawing.Point(393, 220);
      this.btnNo.Name = "btnNo";
      this.btnNo.Size = new System.Drawing.Size(75, 23);
      this.btnNo.TabIndex = 3;
      this.btnNo.Text = "Nie";
      this.btnNo.UseVisualStyleBackColor = true;
      // 
      // FormDeActivator
      // 
      this.AcceptButton = this.btnYes;
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.CancelButton = this.btnNo;
      this.ClientSize = new System.Drawing.Size(480, 255);
      this.Controls.Add(this.btnNo);
      this.Controls.Add(this.btnYes);
      this.Controls.Add(this.groupProxy);
      this.Controls.Add(this.labelQuestion);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "FormDeActivator";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "TALNENIX Aktivácia";
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormDeActivator_FormClosing);
      this.groupProxy.ResumeLayout(false);
      this.ResumeLayout(false);

    }

    #endregion

    private System.Windows.Forms.Label labelQuestion;
    private System.Windows.Forms.GroupBox groupProxy;
    private TerraActivator.Control.UcProxyServer ucProxyServer;
    private System.Windows.Forms.Button btnYes;
    private System.Windows.Forms.Button btnNo;
  }
}
