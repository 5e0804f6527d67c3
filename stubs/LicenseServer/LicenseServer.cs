// Stand-in for the licence web service (LicenseService4.asmx), for this machine only.
//
// It is not the supplier's licence server and holds no licences: it refuses every activation
// (Activate answers error -1, no such activation identifier), answers that every activation has
// changed and refuses every release. User registration does its real work in memory for as long as
// the process runs. It listens on localhost only: LicenseServer.exe [port], default 8766.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Security;
using System.Text;
using System.Xml;

namespace LicenseServer
{
  public class LicenseServer : IDisposable
  {
    public const string ServicePath = "/LicenseService/LicenseService4.asmx";
    private const string ServiceNamespace = "http://tempuri.org/";
    private const string SoapNamespace = "http://schemas.xmlsoap.org/soap/envelope/";

    private readonly HttpListener _listener = new HttpListener();
    private readonly Dictionary<string, string> _users = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
    private readonly Dictionary<string, string> _keyEmails = new Dictionary<string, string>();

    public LicenseServer(int port)
    {
      Url = string.Format("http://localhost:{0}{1}", port, ServicePath);
      _listener.Prefixes.Add(string.Format("http://localhost:{0}/LicenseService/", port));
    }

    public string Url { get; private set; }

    public static void Main(string[] args)
    {
      int port = args.Length > 0 ? int.Parse(args[0]) : 8766;
      using (LicenseServer server = new LicenseServer(port))
      {
        server.Start();
        Console.WriteLine("Licence server stand-in at {0}", server.Url);
        System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
      }
    }

    public void Start()
    {
      _listener.Start();
      _listener.BeginGetContext(OnRequest, null);
    }

    public void Dispose()
    {
      _listener.Close();
    }

    private void OnRequest(IAsyncResult result)
    {
      HttpListenerContext context;
      try
      {
        context = _listener.EndGetContext(result);
        _listener.BeginGetContext(OnRequest, null);
      }
      catch (Exception)
      {
        return; // closed
      }
      try
      {
        // Only GET with the ?disco query is answered here. An ASP.NET .asmx service also serves
        // ?wsdl and an HTML help page on GET, and this stub answers those with 404.
        if (context.Request.HttpMethod == "GET" && context.Request.Url.Query == "?disco")
          Reply(context, 200, string.Format("<?xml version=\"1.0\" encoding=\"utf-8\"?><discovery xmlns=\"http://schemas.xmlsoap.org/disco/\">"
            + "<soap address=\"{0}\" xmlns:q1=\"{1}\" binding=\"q1:LicenseService4Soap\" xmlns=\"http://schemas.xmlsoap.org/disco/soap/\" /></discovery>",
            SecurityElement.Escape(Url), ServiceNamespace));
        else if (context.Request.HttpMethod == "POST")
          Call(context);
        else
          Reply(context, 404, "<error>Not found</error>");
      }
      catch (Exception ex)
      {
        Fault(context, ex.Message);
      }
    }

    private void Call(HttpListenerContext context)
    {
      XmlDocument request = new XmlDocument();
      using (StreamReader reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
        request.LoadXml(reader.ReadToEnd());
      XmlNamespaceManager ns = new XmlNamespaceManager(request.NameTable);
      ns.AddNamespace("soap", SoapNamespace);
      XmlElement call = (XmlElement)request.SelectSingleNode("/soap:Envelope/soap:Body/*", ns);
      Func<string, string> arg = name =>
      {
        XmlNode node = call[name, ServiceNamespace];
        return node == null ? null : node.InnerText;
      };
      object answer;
      lock (_users)
      {
        switch (call.LocalName)
        {
          case "Activate":
            answer = "<TalnenixLicense><Error>-1</Error></TalnenixLicense>";
            break;
          case "ActivateIsChange":
            answer = true;
            break;
          case "DeActivate":
            throw new InvalidOperationException(string.Format("Aktivácia {0} nie je licenčnému serveru známa.", arg("activateId")));
          case "IsRegisterUser":
            answer = _users.ContainsKey(arg("email") ?? string.Empty);
            break;
          case "RegisterUser":
            if (string.IsNullOrEmpty(arg("email")) || _users.ContainsKey(arg("email")))
              throw new InvalidOperationException(string.Format("Používateľ s emailom {0} je už registrovaný.", arg("email")));
            _users[arg("email")] = arg("key");
            _keyEmails[arg("key") ?? string.Empty] = arg("email");
            answer = true;
            break;
          case "RegisterUserEmail":
            _keyEmails[arg("key") ?? string.Empty] = arg("email");
            answer = true;
            break;
          default:
            throw new InvalidOperationException("Neznáma metóda " + call.LocalName + ".");
        }
      }
      string value = answer is bool ? ((bool)answer ? "true" : "false") : SecurityElement.Escape((string)answer);
      Reply(context, 200, Envelope(string.Format("<{0}Response xmlns=\"{1}\"><{0}Result>{2}</{0}Result></{0}Response>", call.LocalName, ServiceNamespace, value)));
    }

    private static void Fault(HttpListenerContext context, string message)
    {
      Reply(context, 500, Envelope(string.Format("<soap:Fault><faultcode>soap:Server</faultcode><faultstring>{0}</faultstring></soap:Fault>", SecurityElement.Escape(message))));
    }

    private static string Envelope(string body)
    {
      return string.Format("<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"{0}\"><soap:Body>{1}</soap:Body></soap:Envelope>", SoapNamespace, body);
    }

    private static void Reply(HttpListenerContext context, int status, string xml)
    {
      byte[] data = Encoding.UTF8.GetBytes(xml);
      context.Response.StatusCode = status;
      context.Response.ContentType = "text/xml; charset=utf-8";
      context.Response.ContentLength64 = data.Length;
      context.Response.OutputStream.Write(data, 0, data.Length);
      context.Response.Close();
    }
  }
}
