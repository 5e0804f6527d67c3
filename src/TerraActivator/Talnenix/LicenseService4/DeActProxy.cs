// Delegaty klienta webovej sluzby licencii.
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace TerraActivator.Talnenix.LicenseService4
{
  [GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
  public delegate void ActivateCompletedEventHandler(object sender, ActivateCompletedEventArgs e);

  [GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
  public delegate void ActivateIsChangeCompletedEventHandler(object sender, ActivateIsChangeCompletedEventArgs e);

  [GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
  public delegate void DeActivateCompletedEventHandler(object sender, DeActivateCompletedEventArgs e);

  [GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
  public delegate void GetLicenseRegUsersCompletedEventHandler(object sender, GetLicenseRegUsersCompletedEventArgs e);

  [GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
  public delegate void GetUserInfoCompletedEventHandler(object sender, GetUserInfoCompletedEventArgs e);

  [GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
  public delegate void IsActivatedCompletedEventHandler(object sender, IsActivatedCompletedEventArgs e);

  [GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
  public delegate void IsRegisterUserCompletedEventHandler(object sender, IsRegisterUserCompletedEventArgs e);

  [GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
  public delegate void RegisterUserCompletedEventHandler(object sender, RegisterUserCompletedEventArgs e);

  [GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
  public delegate void RegisterUserEmailCompletedEventHandler(object sender, RegisterUserEmailCompletedEventArgs e);

  [GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
  public delegate void UpdateUserCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
}
