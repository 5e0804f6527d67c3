/*
 * Read-only record of a license user's registration details, with an email format check by regular
 * expression. The full constructor stores both password entries. The email-only constructor leaves
 * the strings null and HasSendEmail false. Only the first password is exposed, through Password.
 */
using System.Text.RegularExpressions;

namespace Terra.Managment
{
	public class LicenseUserRegistration
	{
		public LicenseUserRegistration(string email,
				string pwd1,
				string pwd2,
				string title,
				string firstName,
				string lastName,
				bool hasSendEmail
			)
		{
			_email = email;
			_password1 = pwd1;
			_password2 = pwd2;
			_title = title;
			_firstName = firstName;
			_lastName = lastName;
			_hasSendEmail = hasSendEmail;
		}

		public LicenseUserRegistration(string email)
		{
			_email = email;
		}

		string _email;
		public string Email
		{
			get { return _email; }
		}

		string _password1;
		public string Password
		{
			get { return _password1; }
		}

		string _password2;

		string _title;
		public string Title
		{
			get { return _title; }
		}

		string _firstName;
		public string FirstName
		{
			get { return _firstName; }
		}

		string _lastName;
		public string LastName
		{
			get { return _lastName; }
		}

		bool _hasSendEmail;
		public bool HasSendEmail
		{
			get { return _hasSendEmail; }
		}

		public bool IsEmailValid
		{
			get { return TestEmailValidation(this.Email); }
		}

		private static bool TestEmailValidation(string email)
		{
			Regex validate = new Regex(@"[a-z0-9!#$%&'*+/=?^_`{|}~-]+(?:\.[a-z0-9!#$%&'*+/=?^_`{|}~-]+)*@(?:[a-z0-9](?:[a-z0-9-]*[a-z0-9])?\.)+[a-z0-9](?:[a-z0-9-]*[a-z0-9])?", RegexOptions.IgnoreCase);
			return validate.IsMatch(email);
		}
	}
}
