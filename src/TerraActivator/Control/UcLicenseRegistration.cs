/*
 * User control step that collects license registration details and keeps Activate.Registration in
 * step with its fields. Every field change handler calls UpdateRegistration, which replaces
 * Activate.Registration with a new LicenseUserRegistration built from all current field values.
 * checkBox2 flips Activate.FirstRegistration, and EnableUpdate then locks and blanks the personal
 * fields when an existing registration is reused. IsValidate checks the rebuilt object, so it sees
 * only values that went through the handlers.
 */
using System;
using System.Windows.Forms;
using Terra.Managment;

namespace TerraActivator.Control
{
	public partial class UcLicenseRegistration : LicenseBase	
	{
		public UcLicenseRegistration()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Hides the registration panel when registration is not allowed. Otherwise it refills the
		/// fields from the stored registration. Each assignment fires TextChanged, which rebuilds
		/// Activate.Registration from whatever the fields hold at that moment, so the stored one is
		/// read from a local copy.
		/// </summary>
		public override void Initialize()
		{
			this.Dock = DockStyle.Fill;
			_result = new AFormResult(AFormType.Registration, false);

			if (Activate.Document!=null) 
				panelKey.LicenseKey = Activate.Document.KEY;

			if (Activate.CanRegistration) 
			{
				var registration = Activate.Registration;
				if (registration != null)
				{
					txtEmail.Text = registration.Email;
					txtTitle.Text = registration.Title;
					txtFirstName.Text = registration.FirstName;
					txtLastName.Text = registration.LastName;
					checkBox1.Checked = registration.HasSendEmail;
					txtPwd1.Text = registration.Password;
					txtPwd2.Text = registration.Password;
				}

				// CheckedChanged fires only when the value actually changes, so EnableUpdate is
				// called here as well to apply the enabled state when the box keeps its value.
				checkBox2.Checked = !Activate.FirstRegistration;
				EnableUpdate();
			}
			else
				panelReg.Visible = false;
		}

		public override bool IsValidate()
		{
			bool result = base.IsValidate();

			if (result)
				if (Activate.CanRegistration)
				{
					string err = string.Empty;
					// The email is checked whenever registration is allowed, including reuse of an
					// existing registration, where it is the only editable field.
					if (!Activate.Registration.IsEmailValid)
					{
						err = "Neplatný email.";
						result = false;
					}

					// Required fields and matching passwords are checked only for a first
					// registration. A later failure overwrites the email message, so the box shows
					// the last error found.
					if (Activate.FirstRegistration)
					{
						if (string.IsNullOrEmpty(Activate.Registration.LastName) ||
							string.IsNullOrEmpty(Activate.Registration.Email) ||
							string.IsNullOrEmpty(Activate.Registration.Password))
						{
							err = "Nie sú vyplnené povinné údaje";
							result = false;
						}
						else if (!txtPwd1.Text.Equals(txtPwd2.Text))
						{
							err = "Heslá sa nezhodujú.";
							result = false;
						}
					}

					if (!result)
						MessageBox.Show(this.ParentForm, err, "Registrácia", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}

			return result;
		}

		#region Local

		void UpdateRegistration()
		{
			// The whole object is rebuilt from every field on each change, not patched with only
			// the field that changed.
			Activate.Registration = new LicenseUserRegistration(txtEmail.Text, txtPwd1.Text, txtPwd2.Text, txtTitle.Text, txtFirstName.Text, txtLastName.Text, checkBox1.Checked);
		}

		void EnableUpdate()
		{
			txtTitle.Enabled = Activate.FirstRegistration;
			txtFirstName.Enabled = Activate.FirstRegistration;
			txtLastName.Enabled = Activate.FirstRegistration;
			checkBox1.Enabled = Activate.FirstRegistration;
			txtPwd1.Enabled = Activate.FirstRegistration;
			txtPwd2.Enabled = Activate.FirstRegistration;

			// Blanking these fires their change handlers, so Activate.Registration ends up holding
			// the email with empty personal data and passwords.
			if (!Activate.FirstRegistration)
			{
				txtTitle.Text = "";
				txtFirstName.Text = "";
				txtLastName.Text = "";
				checkBox1.Checked = false;
				txtPwd1.Text = "";
				txtPwd2.Text = "";
			}
		}

		private void txtTitle_TextChanged(object sender, EventArgs e)
		{
			UpdateRegistration();
		}

		private void txtFirstName_TextChanged(object sender, EventArgs e)
		{
			UpdateRegistration();
		}

		private void txtLastName_TextChanged(object sender, EventArgs e)
		{
			UpdateRegistration();
		}

		private void txtEmail_TextChanged(object sender, EventArgs e)
		{
			UpdateRegistration();
		}

		private void txtPwd1_TextChanged(object sender, EventArgs e)
		{
			UpdateRegistration();
		}

		private void txtPwd2_TextChanged(object sender, EventArgs e)
		{
			UpdateRegistration();
		}

		private void checkBox1_TextChanged(object sender, EventArgs e)
		{
			UpdateRegistration();
		}

		private void checkBox2_CheckedChanged(object sender, EventArgs e)
		{
			// Checked means an existing registration is reused, so FirstRegistration is set to the
			// inverse.
			Activate.FirstRegistration = !checkBox2.Checked;
			EnableUpdate();
		}
		#endregion
	}
}
