/*
 * Wraps an XmlDocument that holds a license: a License element with the licensed data and machine
 * fields, plus Signature, Error and Date elements beside it. Each string property reads or writes
 * the text of one element through GetText and SetText, and SetText creates any missing elements
 * along the path on demand. IsValidSaign checks an RSA signature over the License element's outer
 * XML against the embedded public key. WinTest compares the stored machine fields with the current
 * machine through MachineInfo. Documents come from a file, an XML string, an existing XmlDocument
 * or a bare key.
 */
using System;
using System.Xml;
using System.IO;
using System.Text;
using System.Security.Cryptography;

namespace Terra.Managment
{
    public class LicenseDocument
    {
        /// <summary>
        /// Paths are evaluated with SelectSingleNode from the document node, so each begins with
        /// the root element name. License, Signature, Error and Date are siblings under the root,
        /// and only the License subtree is covered by the signature check.
        /// </summary>
        public const string LicensePath	 = "TalnenixLicense/License";
        public const string SignPath     = "TalnenixLicense/Signature";
        public const string ErrorPath    = "TalnenixLicense/Error";
        public const string DatePath     = "TalnenixLicense/Date";
        public const string IDPath	     = "TalnenixLicense/License/ID";
        public const string KeyPath	     = "TalnenixLicense/License/KEY";
        public const string KeyX1	     = "TalnenixLicense/License/X1";
        public const string KeyX2	     = "TalnenixLicense/License/X2";
        public const string KeyX3	     = "TalnenixLicense/License/X3";
        public const string KeyX4	     = "TalnenixLicense/License/X4";
        public const string NumberPath	 = "TalnenixLicense/License/Number";
        public const string CompanyPath	 = "TalnenixLicense/License/Company";
        public const string ApplicationPath	 = "TalnenixLicense/License/Application";	
        public const string VersionPath	     = "TalnenixLicense/License/Version";	
        public const string ExpirePath	     = "TalnenixLicense/License/Expire";	
        public const string ModulesPath	     = "TalnenixLicense/License/Modules";
        public const string UserNamePath     = "TalnenixLicense/License/UserName";
        public const string PCNamePath       = "TalnenixLicense/License/PCName";
        public const string AppVersionPath   = "TalnenixLicense/License/AppV";
        public const string ActivateIdPath   = "TalnenixLicense/License/AID";
        public const string SignatureIdPath  = "TalnenixLicense/License/SID";
        public const string ActivateCountPath   = "TalnenixLicense/License/Count";
        public const string ActivateCurrentPath = "TalnenixLicense/License/Current";
        public const string ActivatedPath       = "TalnenixLicense/License/Activated";
        public static string[] MapViewModule    = new string[] { "2", "3", "201" };

        /// <summary>
        /// Negative result codes. WinTest returns -3 to -7 for the first machine check that fails
        /// and 0 when all pass; the other codes are not produced in this class.
        /// </summary>
        public const int  ErrorNotGUID	= -1;	    //Kľúč licencie nie je identifikačný formát GUID
        public const int  ErrorOutOf    = -2;       //Licencia je neplatná
        public const int  ErrorKeyID	= -3;
        public const int  ErrorProID	= -4;	    //Zmena procesoru v počítači
        public const int  ErrorDiskID   = -5;       //Diskový priestor informacia nesedi
        public const int  ErrorNetID    = -6;        //IP Adresy sa zmenili
        public const int  ErrorBoardID  = -7;       //Zmena základnej dosky
        public const int  ErrorSignature  = -9;     //Zmena licencie - vadny podpis

        /// <summary>
        /// Key used by IsValidSaign(); it accepts only signatures made by GenerateSign with the
        /// matching private key.
        /// </summary>
        internal const string RsaPublicKey  = "<RSAKeyValue><Modulus>ziAbEZpVuoIfTsPJQz7Lfbd4LSM/WauhAFm3Ml2lOOMI11Whduz3ij5gElw5q3RAtinujag9agqCcSxpxqtb9gfX0HC5aWigxfj2cJQWP/SDxCB8MR7hhpwQwIwcTYoN9qoOhuQKJzj9XXBGqhqMUfW5eFsEvB35P+koLhVL9rk=</Modulus><Exponent>AQAB</Exponent></RSAKeyValue>";

        /// <summary>
        /// Backing XML tree; every property reads and writes it directly, and LoadFromXml replaces
        /// it as a whole.
        /// </summary>
        private XmlDocument _document;

        /// <summary>
        /// Reads the whole file as UTF-8 text and parses it with XmlResolver set to null, so no
        /// external resources are fetched during parsing. A missing file or malformed XML throws
        /// from here.
        /// </summary>
        public static LicenseDocument LoadDocument(string file)
        {
            LicenseDocument document = null;
            using (StreamReader reader = new StreamReader(file, Encoding.UTF8))
            {
                XmlDocument xml = new XmlDocument();
                xml.XmlResolver = null;
                xml.LoadXml(reader.ReadToEnd());
                document = new LicenseDocument(xml);
            }
            return document;
        }

        /// <summary>
        /// Builds a minimal document whose only content is the KEY element. The value is inserted
        /// as raw text, so a value containing XML markup characters such as '&lt;' or '&amp;' makes
        /// LoadXml throw.
        /// </summary>
        public LicenseDocument(string guid)
        {
            string guidkey = String.Format("<TalnenixLicense><License><KEY>{0}</KEY></License></TalnenixLicense>", guid);
            _document = new XmlDocument();
            _document.LoadXml(guidkey);
        }

        /// <summary>
        /// Keeps a reference to the given tree, so later changes through this object are visible to
        /// anyone else holding that XmlDocument.
        /// </summary>
        public LicenseDocument(XmlDocument document)
        {
            _document = document;
        }

        /// <summary>
        /// Writes OuterXml as it stands in the given encoding, overwriting the file.
        /// </summary>
        public void Save(string file, Encoding encoding)
        {
            StreamWriter writter = new StreamWriter(file, false, encoding);
            writter.Write(_document.OuterXml);
            writter.Close();
        }

        /// <summary>
        /// Serializes via XmlDocument.Save through a UTF-8 writer that overwrites the file, rather
        /// than writing OuterXml as the other overload does.
        /// </summary>
        public void Save(string file)
        {
            StreamWriter writter = new StreamWriter(file, false, Encoding.UTF8);
            _document.Save(writter);
            writter.Close();
        }

        public string GetXml()
        {
            return _document.OuterXml;
        }

        /// <summary>
        /// Parses into a new XmlDocument first and swaps it in only after LoadXml succeeds, so
        /// malformed input leaves the current tree unchanged.
        /// </summary>
        public void LoadFromXml(string xml)
        {
            XmlDocument document = new XmlDocument();
            document.XmlResolver = null;
            document.LoadXml(xml);
            _document = document;
        }

        private static string Kode(string s)
        {
            if (string.IsNullOrEmpty(s) == true)
                return "";
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(s));
        }

        private static string DeKode(string s)
        {
            if (string.IsNullOrEmpty(s) == true)
                return "";
            return Encoding.UTF8.GetString(Convert.FromBase64String(s));
        }


        /// <summary>
        /// Splits text into groups of four characters joined by '-', and puts a line break instead
        /// of a dash before every fifth group; the last group keeps whatever is left. Example: 24
        /// characters give AAAA-BBBB-CCCC-DDDD-EEEE, a CRLF, then FFFF, and 10 characters give
        /// ABCD-EFGH-IJ.
        /// </summary>
        public static string TextCode(string s)
        {
            StringBuilder build    = new StringBuilder();
            int           len      = 4;
            int           pos      = 0;
            int           cnt      = 0;
            while (pos < s.Length)
            {
                // Shortens the final chunk so Substring never reads past the end.
                if (s.Length - pos < len)
                    len = s.Length - pos;
     
                // cnt counts the groups already written. No separator precedes the first group,
                // and groups 5, 10 and so on get a line break.
                if (cnt > 0)
                {
                    if (cnt % 5 == 0)
                        build.Append("\r\n");
                    else
                        build.Append('-');
                }
                build.Append (s.Substring(pos, len));
                pos += len;
                cnt++;
            }
            return build.ToString();
        }
    
        /// <summary>
        /// Undoes TextCode by removing every CRLF and every hyphen, so input that itself contained
        /// hyphens or CRLF pairs does not round-trip.
        /// </summary>
        public static string TextDeCode(string s)
        {
            s = s.Replace("\r\n", "");
            s = s.Replace("-", "");
            return s;
        }



        /// <summary>
        /// Walks the path one segment at a time, creating and appending each missing element, so it
        /// always returns an element and may change the document; GetText avoids it so that reading
        /// never adds nodes. At document level a new element can be appended only when no root
        /// element exists yet, since an XmlDocument holds one root.
        /// </summary>
        public XmlNode GetNodePath(string path)
        {
            string[] ways = path.Split('/');
            XmlNode  root = _document;
            foreach (string way in ways)
            {
                // Each segment is looked up as a plain child name relative to the current node, so
                // the path must not start with a slash or contain predicates.
                XmlNode node = root.SelectSingleNode(way);
                if (node == null)
                {
                    node = _document.CreateElement(way);
                    root.AppendChild(node);
                }
                root = node;
            }
            return root;
        }

        /// <summary>
        /// Reuses the element's first text child if it has one and otherwise appends a new text
        /// node, so repeated sets replace the value instead of adding more text.
        /// </summary>
        private void SetText(string path, string val)
        {
            XmlNode root = GetNodePath(path);
            XmlNode node = root.SelectSingleNode("text()");
            if (node == null)
            {
                node = _document.CreateNode(XmlNodeType.Text, null, null);
                root.AppendChild(node);
            }
            node.Value = val;
        }

        /// <summary>
        /// Returns null when the element is missing or has no text child, which includes an empty
        /// element. Unlike SetText it never creates nodes.
        /// </summary>
        private string GetText(string path)
        {
            string val = null;
            XmlNode node = _document.SelectSingleNode(path);
            if (node != null)
            {
                node = node.SelectSingleNode("text()");
                if (node != null)
                    val = node.Value;
            }
            return val;
        }

        public string Error 
        { 
            get { return GetText(ErrorPath); } 
            set { SetText(ErrorPath, value);  } 
        }
        public string ID 
        {
            get { return GetText(IDPath); }
            set { SetText(IDPath, value); }
        }
        public string KEY 
        {
            get { return GetText(KeyPath); }
            set { SetText(KeyPath, value); }
        }
        public string X1 
        {
            get { return GetText(KeyX1); }
            set { SetText(KeyX1, value); }
        }
        public string X2 
        {
            get { return GetText(KeyX2); }
            set { SetText(KeyX2, value); }
        }
        public string X3 
        {
            get { return GetText(KeyX3); }
            set { SetText(KeyX3, value); }
        }
        public string X4 
        {
            get { return GetText(KeyX4); }
            set { SetText(KeyX4, value); }
        }

        public string Company 
        {
            get { return GetText(CompanyPath); }
            set { SetText(CompanyPath, value); }
        }
        public string Application 
        {
            get { return GetText(ApplicationPath); }
            set { SetText(ApplicationPath, value); }
        }
        public string Version 
        {
            get { return GetText(VersionPath); }
            set { SetText(VersionPath, value); }
        }
        public string Expire 
        {
            get { return GetText(ExpirePath); }
            set { SetText(ExpirePath, value); }
        }
        public string AppVersion  
        {
            get { return GetText(AppVersionPath); }
            set { SetText(AppVersionPath, value); }
        }

        public string UserName
        {
            get { return GetText(UserNamePath); }
            set { SetText(UserNamePath, value); }
        }
        public string PCName  
        {
            get { return GetText(PCNamePath); }
            set { SetText(PCNamePath, value); }
        }
        public string Sign 
        {
            get { return GetText(SignPath); }
            set { SetText(SignPath, value); }
        }
        /// <summary>
        /// Never returns null: when the Date element is absent, the fallback is 1 January 2000
        /// formatted by the current culture, and Date parses this string back.
        /// </summary>
        public string DateString 
        {
            get 
            {
                string date = GetText(DatePath);
                if (date != null)
                    return date;
                return DateTime.Parse("1.1.2000").ToString();
            }
            set { SetText(DatePath, value); }
        }

        public string ActivateId
        {
            get { return GetText(ActivateIdPath); }
            set { SetText(ActivateIdPath, value); }
        }

        public string SignatureId
        {
            get { return GetText(SignatureIdPath); }
            set { SetText(SignatureIdPath, value); }
        }

        public string Activated
        {
            get { return GetText(ActivatedPath); }
            set { SetText(ActivatedPath, value); }
        }

        public string ActivateCount
        {
            get { return GetText(ActivateCountPath); }
            set { SetText(ActivateCountPath, value); }
        }

        public string ActivateCurrent
        {
            get { return GetText(ActivateCurrentPath); }
            set { SetText(ActivateCurrentPath, value); }
        }


        /// <summary>
        /// Stored as one ';'-separated string. Example: setting {"2", "3", "201"} stores 2;3;201,
        /// and reading it back splits into the same three strings; a missing element reads as an
        /// empty array.
        /// </summary>
        public string[] Modules
        {
            get { string val = GetText(ModulesPath);
                  return (val != null) ? val.Split(';'): new string[0];
             } 
            set
            {
                string xval = "";
                foreach (string val in value)
                    xval = String.Format((String.IsNullOrEmpty(xval)) ? "{1}" : "{0};{1}", xval, val);
                SetText(ModulesPath, xval);
            }
        }

        /// <summary>
        /// Parses each ';'-separated entry as an int. An entry that fails to convert, including an
        /// empty one, stays 0 instead of throwing. Example: 2;x;201 gives {2, 0, 201}.
        /// </summary>
        public int[] IntModules
        {
            get
            {
                string val = GetText(ModulesPath);
                string[] mods = (val != null) ? val.Split(';') : new string[0];
                int[] imods = new int[mods.Length];
                for (int i = 0; i < mods.Length; i++)
                    try
                    {
                        imods[i] = Convert.ToInt32(mods[i]);
                    }
                    catch
                    {
                    }
                return imods;

            }
        }

        /// <summary>
        /// Parses DateString with current-culture rules; when that fails the result is 1 January
        /// 1900, so callers always get a value.
        /// </summary>
        public DateTime Date
        {
            get 
            { 
                DateTime date;
                if (DateTime.TryParse(DateString, out date))
                    return date;
                return DateTime.Parse("1.1.1900");
            }
        }

        /// <summary>
        /// Verifies the Signature text against the outer XML of the License element, so Error, Date
        /// and Signature itself lie outside what is signed. Any exception is caught and reported as
        /// false, such as a missing License element or a signature that is not valid Base64. An
        /// empty XML or signature also gives false.
        /// </summary>
        public bool IsValidSaign()
        {
            try
            {
                // The signed bytes are this exact serialized text, so any change inside License
                // after signing, including an element a setter adds, makes the check fail.
                string signxml = _document.SelectSingleNode(LicensePath).OuterXml;
                string signsed = Sign;
                return !(string.IsNullOrEmpty(signxml) || string.IsNullOrEmpty(signsed)) &&
                        IsValidSaign(LicenseDocument.RsaPublicKey, signxml, signsed);
            }
            catch
            {
            }
            return false;
        }

        /// <summary>
        /// Compares the stored machine fields with the current machine in a fixed order and returns
        /// the code of the first mismatch, or 0 when all pass. KEY must parse as a decimal or
        /// Convert.ToDecimal throws to the caller. X1 and X3 are always tested, while an empty X2
        /// or X4 skips that test.
        /// </summary>
        public int WinTest()
        {
            decimal key = Convert.ToDecimal(KEY);
            if (key != MachineInfo.CTestKey())
                return ErrorKeyID;              //Licencia is invalid
            if (!MachineInfo.TestProcesor(X1))
                return ErrorProID;              //Procesor has change
            if (!MachineInfo.TestDisk(X3))
                return ErrorDiskID;             //Disk info has change
            if (!(string.IsNullOrEmpty(X2) || MachineInfo.TestNet(X2)))
                return ErrorNetID;              //IP adresses has change
            if (!(string.IsNullOrEmpty(X4) || MachineInfo.TestBoard(X4)))
                return ErrorBoardID;            //Board info has change
            return 0;
        }

        /// <summary>
        /// Looks for the module number among the Modules entries by case-insensitive string
        /// comparison, so an entry such as 02 does not match module 2.
        /// </summary>
        public bool TestModule(int module)
        {
            string[] mods = Modules;
            if (mods != null)
            {
                string modstr = Convert.ToString(module);
                foreach (string mod in mods)
                    if (String.Compare(mod, modstr, true) == 0)
                        return true;
            }
            return false;
        }


        #region Crypt
        /// <summary>
        /// Hashes the UTF-8 bytes of plaintext with MD5 and checks the Base64-decoded signature
        /// against them, using the RSA key given as XML. Invalid Base64 throws instead of returning
        /// false.
        /// </summary>
        internal static bool IsValidSaign(string publickey, string plaintext, string sign)
        {
            byte[] plainbytes = UTF8Encoding.UTF8.GetBytes(plaintext);
            byte[] signature  = Convert.FromBase64String( sign );
            RSACryptoServiceProvider rsa = new RSACryptoServiceProvider( );
            MD5 md5 = MD5.Create();
            rsa.FromXmlString(publickey);
            return rsa.VerifyData(plainbytes, md5, signature);
        }

        /// <summary>
        /// Counterpart of IsValidSaign: it signs with the same MD5-based scheme, so the key XML
        /// must include the private parameters.
        /// </summary>
        internal static byte[] GenerateSign(string privatekey, byte[] plainbytes)
        {
            RSACryptoServiceProvider rsa = new RSACryptoServiceProvider();
            MD5 md5 = MD5.Create();
            rsa.FromXmlString(privatekey);
            return rsa.SignData(plainbytes, md5);
        }

        /// <summary>
        /// Sizes the output array as four thirds of the input length, rounded up to a multiple of
        /// four, which is the Base64 length. Example: 10 bytes give 13.33, truncated to 13, then
        /// padded to 16.
        /// </summary>
        internal static char[] EncodeWithCharArray(byte[] binaryData)
        {
            long dataLength = (long)(1.3333333333333333 * binaryData.Length);
            if (dataLength % 4 != 0)
                dataLength = dataLength + 4 - dataLength % 4;
            char[] encode = new Char[dataLength];
            Convert.ToBase64CharArray(binaryData, 0, binaryData.Length, encode, 0);
            return encode;
        }

        #endregion
    }
}
