// Argumenty udalosti dokoncenia asynchronnych volani klienta webovej sluzby licencii.
using System;
using System.ComponentModel;

namespace TerraActivator.Talnenix.LicenseService4
{
  /// <summary>
  /// Adds nothing to AsyncCompletedEventArgs: a handler gets Error, Cancelled and UserState, but no
  /// property holding the string that Activate returns.
  /// </summary>
  public class ActivateCompletedEventArgs : AsyncCompletedEventArgs
  {
    /// <summary>
    /// Internal, so only this assembly can create it; the three arguments go to the base unchanged,
    /// as in each class below.
    /// </summary>
    internal ActivateCompletedEventArgs(Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
    {
    }
  }

  /// <summary>
  /// Likewise holds no bool answer of ActivateIsChange; a handler can tell only failure,
  /// cancellation and its own user state.
  /// </summary>
  public class ActivateIsChangeCompletedEventArgs : AsyncCompletedEventArgs
  {
    internal ActivateIsChangeCompletedEventArgs(Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
    {
    }
  }

  /// <summary>
  /// The string that DeActivate returns is not carried here either.
  /// </summary>
  public class DeActivateCompletedEventArgs : AsyncCompletedEventArgs
  {
    internal DeActivateCompletedEventArgs(Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
    {
    }
  }

  public class GetLicenseRegUsersCompletedEventArgs : AsyncCompletedEventArgs
  {
    internal GetLicenseRegUsersCompletedEventArgs(Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
    {
    }
  }

  public class GetUserInfoCompletedEventArgs : AsyncCompletedEventArgs
  {
    internal GetUserInfoCompletedEventArgs(Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
    {
    }
  }

  public class IsActivatedCompletedEventArgs : AsyncCompletedEventArgs
  {
    internal IsActivatedCompletedEventArgs(Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
    {
    }
  }

  /// <summary>
  /// The bool results of IsRegisterUser, RegisterUser and RegisterUserEmail are not carried by this
  /// class or the next two.
  /// </summary>
  public class IsRegisterUserCompletedEventArgs : AsyncCompletedEventArgs
  {
    internal IsRegisterUserCompletedEventArgs(Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
    {
    }
  }

  public class RegisterUserCompletedEventArgs : AsyncCompletedEventArgs
  {
    internal RegisterUserCompletedEventArgs(Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
    {
    }
  }

  public class RegisterUserEmailCompletedEventArgs : AsyncCompletedEventArgs
  {
    internal RegisterUserEmailCompletedEventArgs(Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
    {
    }
  }
}
