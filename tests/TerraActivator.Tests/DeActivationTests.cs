/*
 * Exercises removing the activation with -r through FormDeActivator. Answering No keeps the stored
 * licence and saves no proxy, and Yes without a stored licence ends in a load error. A proxy write
 * that fails keeps the question open, and a release the server refuses leaves the licence stored.
 * The last test checks that a licence which is not XML ends in ErrorService's numbered message.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;
using TerraActivator.Control;
using Xunit;

namespace TerraActivator.Tests
{
    /// <summary>Removing the activation (-r), and the error service the registry reports to.</summary>
    public class DeActivationTests : MachineTest
    {
        public DeActivationTests()
        {
            Plug(131077, false);
        }

        /// <summary>
        /// Sets the proxy check box, the host localhost and the port text on the form's proxy
        /// control, then hands the form and the button name to Ui.Click.
        /// </summary>
        private static void Answer(FormDeActivator form, bool proxy, string port, string button)
        {
            UcProxyServer settings = Field<UcProxyServer>(form, "ucProxyServer");
            Field<CheckBox>(settings, "checkProxy").Checked = proxy;
            Field<TextBox>(settings, "txtAdress").Text = "localhost";
            Field<TextBox>(settings, "txtPort").Text = port;
            Ui.Click(form, button);
        }

        [Fact]
        public void AnsweringNoLeavesTheLicence()
        {
            StoreLicense("131077", UnsignedLicense("131077"));
            Ui ui = new Ui().When<FormDeActivator>(f => true, f => Answer(f, true, "3128", "btnNo"));

            ui.Run(() => RunProgram("-r"));

            Assert.Empty(ui.Messages);
            Assert.Equal(UnsignedLicense("131077"), StoredLicense("131077"));
            // SaveProxy is called only from btnYes_Click, and btnNo closes the form with
            // DialogResult.No, so no ProxyServer value is written.
            Assert.Null(Registry.CurrentUser.OpenSubKey(ProxyKeyPath).GetValue("ProxyServer"));
        }

        [Fact]
        public void AnsweringYesWithoutStoredLicenceSaysSo()
        {
            Ui ui = new Ui().When<FormDeActivator>(f => true, f => Answer(f, false, "", "btnYes")).Answer(DialogResult.OK);

            ui.Run(() => RunProgram("-r"));

            Assert.Equal(new[] { "Nepodarilo sa načítať licenciu pre hardwarový kľúč 131077" }, ui.Messages);
        }

        [Fact]
        public void AProxyThatCannotBeSavedIsReportedAndTheQuestionStaysOpen()
        {
            // Mono keeps HKLM\Software\TALNENIX in this folder; a file in its place makes the machine-wide write fail.
            string machineKey = "/etc/mono/registry/LocalMachine/software/talnenix";
            Directory.CreateDirectory(Path.GetDirectoryName(machineKey));
            File.WriteAllText(machineKey, "");
            try
            {
                Ui ui = new Ui()
                    .When<FormDeActivator>(f => true, f => Answer(f, true, "3128", "btnYes"))
                    .Answer(DialogResult.OK)
                    .When<FormDeActivator>(f => true, f => Answer(f, true, "3128", "btnNo"));

                ui.Run(() => RunProgram("-r"));

                // btnYes_Click catches the ApplicationException from SaveProxy, shows it as a
                // warning and returns without a DialogResult. The form therefore stays open until
                // btnNo, and exactly one message is expected, starting with the write error.
                Assert.StartsWith("Nastala chyba pri zápise nastavení proxy servera do registra.", Assert.Single(ui.Messages));
            }
            finally
            {
                File.Delete(machineKey);
            }
        }

        [Fact]
        public void TheServerRefusesReleaseAndTheLicenceStays()
        {
            StoreLicense("131077", UnsignedLicense("131077"));
            string portError = null;
            using (TestServer server = new TestServer())
            {
                string port = new Uri(server.Url).Port.ToString();
                // With the proxy checked, btnYes_Click returns early when Test fails, as expected
                // for port "abc". The form stays open, so a second answer with the server's real
                // port can follow; the port error is read before that answer.
                Ui ui = new Ui()
                    .When<FormDeActivator>(f => true, f => Answer(f, true, "abc", "btnYes"))
                    .When<FormDeActivator>(f => true, f =>
                    {
                        UcProxyServer settings = Field<UcProxyServer>(f, "ucProxyServer");
                        portError = Field<ErrorProvider>(settings, "_errorProvider").GetError(Field<TextBox>(settings, "txtPort"));
                        Answer(f, true, port, "btnYes");
                    })
                    .Answer(DialogResult.OK);

                ui.Run(() => RunProgram("-r"));

                Assert.Equal("Port musí byť číslo!", portError);
                Assert.Equal("localhost:" + port, Registry.CurrentUser.OpenSubKey(ProxyKeyPath).GetValue("ProxyServer"));
                // The last line matches the fault text that the LicenseServer stub's DeActivate
                // raises, here for activation A-1.
                Assert.Equal(new[] { "Licencia je naďalej viazaná na tento počítač. \r\nChyba pri komunikácii z licenčným serverom.\r\n"
                    + "Aktivácia A-1 nie je licenčnému serveru známa." }, ui.Messages);
            }
            Assert.Equal(UnsignedLicense("131077"), StoredLicense("131077"));
        }

        [Fact]
        public void ALicenceThatIsNotXmlIsReportedByTheErrorService()
        {
            StoreLicense("131077", "licencia");
            Ui ui = new Ui()
                .Answer(DialogResult.OK)
                .When<FormActivatorNew>(f => Ui.Shows(f, AFormType.Welcome), f => Ui.Click(f, "btnEsc"));

            ui.Run(() => RunProgram("-x"));

            Assert.Single(ui.Messages);
            // ShowError(error, exc) passes modul 0 and no msg, which gives this first line; the
            // exception's Message follows the line break.
            Assert.StartsWith("Nastala chyba číslo 1 (modul 0).\r\n", ui.Messages[0]);
        }
    }
}
