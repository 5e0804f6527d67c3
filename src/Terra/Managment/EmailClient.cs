/*
 * Holds an outgoing message's recipient address, subject, body text and attachment path. Each
 * property reads and writes its own field, and the constructor sets all four to null.
 */
namespace Terra.Managment
{
	public class EmailClient
	{

		string _recipAddress;
		string _msgSubject;
		string _msgText;
		string _attachmentPathName;

		public EmailClient()
		{
			_recipAddress = null;
			_msgSubject = null;
			_msgText = null;
			_attachmentPathName = null;
		}

		#region Properties

		public string RecipAddress
		{
			get { return _recipAddress; }
			set { _recipAddress = value; }
		}

		public string MsgSubject
		{
			get { return _msgSubject; }
			set { _msgSubject = value; }
		}

		public string MsgText
		{
			get { return _msgText; }
			set { _msgText = value; }
		}

		public string AttachmentPathName
		{
			get { return _attachmentPathName; }
			set { _attachmentPathName = value; }
		}

		#endregion

		public void OutlookExpressSendMail()
		{
		}

	}
}
