/*
 * Edits the proxy settings used for the activation server. The constructor loads the stored
 * settings into the fields. Test checks that the port is numeric and marks the field if not, and
 * SaveProxy writes the fields back through TerraRegisterSource. The checkbox enables or disables
 * the four input fields.
 */
using System;
using System.Windows.Forms;

namespace TerraActivator.Control
{
    public partial class UcProxyServer : UserControl
    {
        private ErrorProvider _errorProvider;

        public UcProxyServer()
        {
            InitializeComponent();
            
            // If the stored flag is false, unchecking the box (checked by default) fires
            // CheckedChanged and disables the fields. A true flag causes no change, so the fields
            // stay enabled.
            Init();
            _errorProvider = new ErrorProvider();   
        }
        /// <summary>
        /// je povolene proxy server
        /// </summary>
        public bool CanProxyServer
        {
            get { return checkProxy.Checked; }
        }
        /// <summary>
        /// test premena hodnot
        /// </summary>
        /// <returns></returns>
        public bool Test()
        {
          
            _errorProvider.Clear();
            int n=0;
            // The port must parse as an int, so empty text or "80a" fails and marks txtPort with
            // an error.
            if(! int.TryParse(txtPort.Text,out n)){
                _errorProvider.SetError(this.txtPort, "Port musí byť číslo!");
              return false;      
            }
            return true;
        }
        /// <summary>
        /// ulozi proxy server do tvojho profilu
        /// </summary>
        public void SaveProxy()
        {
            // Values are saved exactly as typed, with the port as text, so Test should be run
            // first to reject a non-numeric port.
            Terra.Managment.TerraRegisterSource.SetProxyServer(checkProxy.Checked, txtAdress.Text, txtPort.Text, txtUser.Text, txtPass.Text);
        }
        private void Init()
        {
            Terra.Managment.ProxyServer proxy = Terra.Managment.TerraRegisterSource.GetProxyServer();
            checkProxy.Checked = proxy.Enable;
            txtAdress.Text = proxy.Adress;
            txtPort.Text = proxy.Port;
            txtUser.Text = proxy.Username;
            txtPass.Text = proxy.Password;
        }

        private void checkProxy_CheckedChanged(object sender, EventArgs e)
        {
            txtAdress.Enabled = checkProxy.Checked;
            txtPort.Enabled = checkProxy.Checked;
            txtPass.Enabled = checkProxy.Checked;
            txtUser.Enabled = checkProxy.Checked;
        }

        private void txtPort_Enter(object sender, EventArgs e)
        {
            // Clears the port error when the user returns to the field to correct it.
            _errorProvider.Clear();
        }
    }
}
