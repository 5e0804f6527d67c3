using System;
using System.Windows.Forms;

namespace TerraActivator
{
  /// <summary>
  /// Otázka pred odobraním aktivácie s nastavením proxy servera pre volanie licenčného servera.
  /// </summary>
  public partial class FormDeActivator : Form
  {
    public FormDeActivator()
    {
      InitializeComponent();
    }

    private void btnYes_Click(object sender, EventArgs e)
    {
      if (ucProxyServer.CanProxyServer && !ucProxyServer.Test())
        return;
      try
      {
        ucProxyServer.SaveProxy();
      }
      catch (ApplicationException ex)
      {
        MessageBox.Show(this, ex.Message, "Proxy server", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        return;
      }
      this.DialogResult = DialogResult.Yes;
    }

    private void FormDeActivator_FormClosing(object sender, FormClosingEventArgs e)
    {
      // Zatvorenie okna bez "Áno" je odpoveď "Nie".
      if (this.DialogResult != DialogResult.Yes)
        this.DialogResult = DialogResult.No;
    }
  }
}
