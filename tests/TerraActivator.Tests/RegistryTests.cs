/*
 * Checks what TerraRegisterSource writes to and reads from the registry: proxy settings with an
 * encrypted password, per-activation validity marks kept under the current user, and what
 * RemoveLicense leaves behind. Also checks that ServiceManager finds services by interface or base
 * class, keeps the first one added, and drops every service on unload. MachineTest deletes these
 * registry keys and unloads all services around each test.
 */
using System;
using System.Net;
using Microsoft.Practices.ServiceLocation;
using Microsoft.Win32;
using Terra.Interface;
using Terra.Managment;
using Xunit;

namespace TerraActivator.Tests
{
    /// <summary>What TerraRegisterSource keeps in the registry, and the services it reports to.</summary>
    public class RegistryTests : MachineTest
    {
        [Fact]
        public void ProxyComesBackAsSavedWithThePasswordStoredEncrypted()
        {
            TerraRegisterSource.SetProxyServer(true, "proxy.firma.sk", "3128", "jan", "tajne");

            ProxyServer proxy = TerraRegisterSource.GetProxyServer();
            // All four values read back as saved, the password included.
            Assert.Equal(new[] { "proxy.firma.sk", "3128", "jan", "tajne" }, new[] { proxy.Adress, proxy.Port, proxy.Username, proxy.Password });
            // The raw ProxyPass value must not hold the plain password.
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(LicenseKeyPath))
                Assert.DoesNotContain("tajne", (string)key.GetValue("ProxyPass"));
            WebProxy web = proxy.Proxy;
            // Address and port become an http URI with a trailing slash.
            Assert.Equal(new Uri("http://proxy.firma.sk:3128/"), web.Address);
            Assert.Equal("jan", ((NetworkCredential)web.Credentials).UserName);

            // Disabling keeps the stored values but Proxy returns null.
            TerraRegisterSource.SetProxyServer(false, "proxy.firma.sk", "3128", "jan", "tajne");
            Assert.Null(TerraRegisterSource.GetProxyServer().Proxy);
        }

        [Fact]
        public void ActivationValidityMarksRevokeOnlyWhatWasMarkedInvalid()
        {
            // A false mark counts as revoked and leaves no validity date (MinValue).
            TerraRegisterSource.SetActivateValidity("A-1", false);
            Assert.True(TerraRegisterSource.IsActivateFalse("A-1"));
            Assert.Equal(DateTime.MinValue, TerraRegisterSource.GetLastActivateValidity("A-1"));

            // A true mark clears the revocation and records today.
            TerraRegisterSource.SetActivateValidity("A-1", true);
            Assert.False(TerraRegisterSource.IsActivateFalse("A-1"));
            Assert.Equal(DateTime.Today, TerraRegisterSource.GetLastActivateValidity("A-1").Date);

            // An id with no mark is not revoked.
            Assert.False(TerraRegisterSource.IsActivateFalse("A-2"));
        }

        [Fact]
        public void AnUnreadableMarkIsRevoked()
        {
            // The marks live under HKCU; a value that cannot be read as a mark counts as revoked.
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(LicenseKeyPath))
                key.SetValue("A-1", "nečitateľné");

            Assert.True(TerraRegisterSource.IsActivateFalse("A-1"));
        }

        [Fact]
        public void RemoveLicenseKeepsOnlyTheRegistrationEmail()
        {
            // A licence, the registration email and a validity mark are stored before removal.
            StoreLicense("131077", UnsignedLicense("131077"));
            TerraRegisterSource.SetCurrentUserRegistrationEmail("jan@firma.sk");
            TerraRegisterSource.SetActivateValidity("A-1", true);

            TerraRegisterSource.RemoveLicense();

            // Only RegEmail remains under HKLM, and the HKCU key with the marks is deleted
            // entirely.
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(LicenseKeyPath))
                Assert.Equal(new[] { "RegEmail" }, key.GetValueNames());
            Assert.Equal("jan@firma.sk", TerraRegisterSource.GetCurrentUserRegistrationEmail());
            Assert.Null(Registry.CurrentUser.OpenSubKey(LicenseKeyPath));
        }

        /// <summary>
        /// An empty subclass so this test registers its own ErrorService type.
        /// </summary>
        private class Service : ErrorService
        {
        }

        [Fact]
        public void ServicesAreFoundByInterfaceAndBaseClassAndCachedUntilUnloaded()
        {
            Assert.Null(ServiceManager.Services.GetService(typeof(IErrorService)));
            Service first = new Service();
            ServiceManager.Services.AddService(first);

            // The same instance is found by its interface and by its base class, but not by an
            // unrelated interface.
            Assert.Same(first, ServiceManager.Services.GetService(typeof(IErrorService)));
            Assert.Same(first, ServiceManager.Services.GetService(typeof(ErrorService)));
            Assert.Null(ServiceManager.Services.GetService(typeof(IManagmentService)));

            // A second service of the same type does not replace the first.
            ServiceManager.Services.AddService(new Service());
            Assert.Same(first, ServiceManager.Services.GetService(typeof(IErrorService)));

            bool unloaded = false;
            // UnloadAllServices raises Unload on the registered service and then empties the
            // registry.
            first.Unload += (s, e) => unloaded = true;
            ServiceManager.Services.UnloadAllServices();
            Assert.True(unloaded);
            Assert.Null(ServiceManager.Services.GetService(typeof(IErrorService)));
        }
    }
}
