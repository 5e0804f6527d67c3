/*
 * Drives ActivateProces's calls to the licence web service against TestServer, which starts a
 * local licence server on a free port and points the client's URL setting at it. The tests cover
 * user registration, a refused or unreachable licence request, routing through the proxy saved in
 * the registry, and the -x check of a stored licence. The server keeps its registrations only
 * while its TestServer is alive.
 */
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using Terra.Managment;
using Xunit;

namespace TerraActivator.Tests
{
    /// <summary>The licence web service's client against the licence-server stand-in.</summary>
    public class LicenseServiceTests : MachineTest
    {
        /// <summary>
        /// Key 131077 with an email-only registration, which stands for an already registered user.
        /// </summary>
        private static ActivateProces Activation(string email)
        {
            return new ActivateProces(new LicenseDocument("131077"), new LicenseUserRegistration(email));
        }

        private static LicenseUserRegistration User(string email)
        {
            // A full new registration with matching passwords.
            return new LicenseUserRegistration(email, "heslo", "heslo", "Ing.", "Ján", "Novák", true);
        }

        [Fact]
        public void RegistrationGoesThroughOnceAndAnExistingOneMustBeKnown()
        {
            using (new TestServer())
            {
                ActivateProces first = Activation("");
                first.Registration = User("jan@firma.sk");
                // A successful registration also saves the email in the registry.
                Assert.True(first.RegisterUser(), first.Message);
                Assert.Equal("jan@firma.sk", TerraRegisterSource.GetCurrentUserRegistrationEmail());

                ActivateProces again = Activation("");
                again.Registration = User("jan@firma.sk");
                // The same email cannot be registered twice on the same server.
                Assert.False(again.RegisterUser());
                Assert.StartsWith("Používateľ s emailom jan@firma.sk je už registrovaný.", again.Message);

                ActivateProces existing = Activation("eva@firma.sk");
                // An email-only registration is refused when the server does not know that user.
                Assert.False(existing.RegisterUser());
                Assert.StartsWith("Používateľ s emailom eva@firma.sk nie je registrovaný.", existing.Message);

                // Succeeds because jan was registered earlier while the same server was running.
                Assert.True(Activation("jan@firma.sk").RegisterUser());
            }
        }

        [Fact]
        public void RetrieveLicenseIsRefusedOrFailsToConnect()
        {
            ActivateProces activate = Activation("");
            // The running server refuses the request; once it is disposed nothing listens at the
            // URL, so the second call fails to connect. The order of the two calls matters.
            using (new TestServer())
                Assert.False(activate.RetrieveLicense());
            Assert.Equal("Neplatný identifikátor aktivácie.", activate.Message);

            Assert.False(activate.RetrieveLicense());
            Assert.Equal("Nepodarilo sa spojenie s aktivačným serverom. Preverte internetové pripojenie.", activate.Message);
        }

        [Fact]
        public void TheClientGoesThroughTheProxyEnabledInTheRegistry()
        {
            // Port 0 lets the system pick a free port; the task returns the first request line the
            // client sends.
            TcpListener proxy = new TcpListener(IPAddress.Loopback, 0);
            proxy.Start();
            Task<string> request = Task.Run(() =>
            {
                using (TcpClient client = proxy.AcceptTcpClient())
                using (StreamReader reader = new StreamReader(client.GetStream()))
                    return reader.ReadLine();
            });
            // The proxy is enabled and pointed at the listener.
            TerraRegisterSource.SetProxyServer(true, "127.0.0.1", ((IPEndPoint)proxy.LocalEndpoint).Port.ToString(), "", "");

            using (new TestServer())
            {
                // The unresolvable host shows the request really goes to the proxy. The proxy
                // closes without answering, so the call fails.
                TestServer.PointClientAt("http://licence.test/LicenseService/LicenseService4.asmx");
                Assert.False(Activation("").RetrieveLicense());
            }

            Assert.True(request.Wait(10000));
            // The expected line shows the first request asks for ?disco, with the absolute URL
            // that proxy requests carry.
            Assert.Equal("GET http://licence.test/LicenseService/LicenseService4.asmx?disco HTTP/1.1", request.Result);
            proxy.Stop();
        }

        [Fact]
        public void CheckOfAStoredLicenceOpensTheWizardWhenItMustBeActivatedAgain()
        {
            Plug(131077, false);
            // An unsigned stored licence with activation id A-1 makes -x open the wizard's Welcome
            // panel; Esc closes it without any message box.
            StoreLicense("131077", UnsignedLicense("131077"));
            bool opened = false;
            Ui ui = new Ui().When<FormActivatorNew>(f => Ui.Shows(f, AFormType.Welcome), f =>
            {
                opened = true;
                Ui.Click(f, "btnEsc");
            });

            using (new TestServer())
                ui.Run(() => RunProgram("-x"));

            Assert.True(opened);
            Assert.Empty(ui.Messages);
        }
    }
}
