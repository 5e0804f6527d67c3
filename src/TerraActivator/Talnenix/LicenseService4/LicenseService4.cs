// Klient webovej sluzby licencii.
using System;
using System.ComponentModel;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Discovery;
using System.Web.Services.Protocols;

namespace TerraActivator.Talnenix.LicenseService4
{
  /// <summary>
  /// A SOAP client over HTTP whose binding name and namespace must match what the service's
  /// discovery document advertises, because Discover looks them up by exactly these two values.
  /// </summary>
  [DesignerCategory("code")]
  [WebServiceBinding(Name = "LicenseService4Soap", Namespace = LicenseService4.ServiceNamespace)]
  public class LicenseService4 : SoapHttpClientProtocol
  {
    public const string ServiceNamespace = "http://tempuri.org/";

    public LicenseService4()
    {
      // The starting address comes from application settings; Discover may replace it with the
      // address the service reports.
      Url = Properties.Settings.Default.TerraActivator_Talnenix_LicenseService_LicenseService4;
    }

    /// <summary>
    /// Načíta dokument discovery služby z Url a nastaví Url na adresu väzby LicenseService4Soap.
    /// </summary>
    public new void Discover()
    {
      DiscoveryClientProtocol client = new DiscoveryClientProtocol();
      // The discovery request uses the same proxy, credentials and timeout as the SOAP calls, so a
      // proxy set on this client also applies to the ?disco request.
      client.Proxy = Proxy;
      client.Credentials = Credentials;
      client.Timeout = Timeout;
      // ASP.NET .asmx services answer Url?disco with a discovery document that lists their
      // bindings.
      DiscoveryDocument document = client.Discover(Url + "?disco");
      foreach (object reference in document.References)
      {
        System.Web.Services.Discovery.SoapBinding binding = reference as System.Web.Services.Discovery.SoapBinding;
        // A reference counts only if it is a SOAP binding and both its name and namespace match;
        // contract and schema references are skipped.
        if (binding != null && binding.Binding.Name == "LicenseService4Soap" && binding.Binding.Namespace == ServiceNamespace)
        {
          Url = binding.Address;
          return;
        }
      }
      // Reached when no reference matched; Url then stays unchanged.
      throw new InvalidOperationException("Služba na adrese " + Url + " neposkytuje väzbu LicenseService4Soap.");
    }

    [SoapDocumentMethod(ServiceNamespace + "Activate", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
    public string Activate(string key, string x1, string x3, string x2, string x4, string appVersion, string number, string pcName, string userName)
    {
      // The array must follow the method's parameter order exactly, here with x3 before x2,
      // because Invoke names each value by the matching parameter. Element 0 of the reply is the
      // result.
      return (string)Invoke("Activate", new object[] { key, x1, x3, x2, x4, appVersion, number, pcName, userName })[0];
    }

    [SoapDocumentMethod(ServiceNamespace + "DeActivate", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
    public string DeActivate(string key, string activateId, string signatureId, string x1, string x3, string x2, string x4, string appVersion, string pcName, string userName)
    {
      // A SOAP fault from the server surfaces from Invoke as a SoapException, not as a returned
      // string.
      return (string)Invoke("DeActivate", new object[] { key, activateId, signatureId, x1, x3, x2, x4, appVersion, pcName, userName })[0];
    }

    [SoapDocumentMethod(ServiceNamespace + "IsRegisterUser", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
    public bool IsRegisterUser(string email)
    {
      // Unboxes the first reply value; the service must answer with an XML boolean.
      return (bool)Invoke("IsRegisterUser", new object[] { email })[0];
    }

    [SoapDocumentMethod(ServiceNamespace + "RegisterUser", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
    public bool RegisterUser(string key, string email, string password, string firstName, string lastName, string title, bool hasSendEmail)
    {
      return (bool)Invoke("RegisterUser", new object[] { key, email, password, firstName, lastName, title, hasSendEmail })[0];
    }

    [SoapDocumentMethod(ServiceNamespace + "RegisterUserEmail", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
    public bool RegisterUserEmail(string key, string email)
    {
      return (bool)Invoke("RegisterUserEmail", new object[] { key, email })[0];
    }

    [SoapDocumentMethod(ServiceNamespace + "ActivateIsChange", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
    public bool ActivateIsChange(string key, string activateId, string signatureId)
    {
      return (bool)Invoke("ActivateIsChange", new object[] { key, activateId, signatureId })[0];
    }
  }
}
