/*
 * Plays the activation wizard opened by -i. Each test queues Ui steps matched to wizard panels by
 * AFormType or to message boxes, runs the program, then checks the recorded messages, the
 * collected step results, the registry and the files written. The shared ToFailedPanel prefix
 * registers a user and asks for activation online; the TestServer refuses it, which leads to the
 * Failed panel, where the file-based paths begin. Ui.Shows waits by default until the form's
 * background worker is idle, so a step does not act while the activation is still running. The
 * constructor plugs key 131077, and because the base constructor runs first, its reset cannot pull
 * that key.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Terra.Managment;
using TerraActivator.Control;
using Xunit;

namespace TerraActivator.Tests
{
    /// <summary>The activation wizard (-i) as the program opens it, played by a user.</summary>
    public class WizardTests : MachineTest
    {
        /// <summary>
        /// A new folder per test instance, so files from one test cannot be read by another.
        /// </summary>
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "wizard-" + System.Guid.NewGuid().ToString("N"));

        public WizardTests()
        {
            Plug(131077, false);
            Directory.CreateDirectory(_folder);
        }

        /// <summary>
        /// Sets the named private text box of the current panel.
        /// </summary>
        private static void Type(LicenseBase panel, string box, string text)
        {
            Field<TextBox>(panel, box).Text = text;
        }

        /// <summary>
        /// The panel changes as the wizard moves on, so it is read again in each step.
        /// </summary>
        private static LicenseBase Panel(FormActivatorNew form)
        {
            return Field<LicenseBase>(form, "_base");
        }

        /// <summary>Welcome, a first registration, online activation refused by the server, Failed.</summary>
        private static Ui ToFailedPanel(Ui ui, List<string> steps)
        {
            // The one message box on this path is the server's refusal, answered with OK before
            // the Activate panel's step table is read.
            return ui
                .When<FormActivatorNew>(f => Ui.Shows(f, AFormType.Welcome), f => Ui.Click(f, "btnContinue"))
                .When<FormActivatorNew>(f => Ui.Shows(f, AFormType.Registration), f =>
                {
                    Type(Panel(f), "txtEmail", "jan@firma.sk");
                    Type(Panel(f), "txtLastName", "Novák");
                    Type(Panel(f), "txtPwd1", "heslo");
                    Type(Panel(f), "txtPwd2", "heslo");
                    Ui.Click(f, "btnViaNetwork");
                })
                .Answer(DialogResult.OK)
                .When<FormActivatorNew>(f => Ui.Shows(f, AFormType.Activate), f =>
                {
                    // Column 1 holds the step name and column 2 its result.
                    foreach (DataGridViewRow row in Field<DataGridView>(Panel(f), "dataGrid").Rows)
                        steps.Add(row.Cells[1].Value + ": " + row.Cells[2].Value);
                    Ui.Click(f, "btnContinue");
                });
        }

        [Fact]
        public void OnlineActivationIsRefusedAtTheActivationKeyAndEndsOnFailed()
        {
            var steps = new List<string>();
            Ui ui = ToFailedPanel(new Ui(), steps)
                .When<FormActivatorNew>(f => Ui.Shows(f, AFormType.Failed), f => Ui.Click(f, "btnEsc"));

            using (new TestServer())
                ui.Run(() => RunProgram("-i"));

            // The refusal is the only message box on this path.
            Assert.Equal(new[] { "Neplatný identifikátor aktivácie." }, ui.Messages);
            // Collection and registration succeed, key retrieval fails, the write step has no
            // result, and the last row is empty.
            Assert.Equal(new[] { "Zber údajov pre overenie počítača: Úspešné", "Registrácia používateľa: Úspešné",
                "Získanie aktivačného kľúča: Neúspešné", "Zápis aktivačného kľúča: ", ": " }, steps);
            // The registration email is saved even though activation failed.
            Assert.Equal("jan@firma.sk", TerraRegisterSource.GetCurrentUserRegistrationEmail());
        }

        [Fact]
        public void RegistrationPanelRefusesIncompleteDataAndKeepsItAfterBack()
        {
            string refilled = null;
            // The same panel is shown again after each refused attempt: first with empty fields,
            // then with an invalid email, then with mismatched passwords.
            Ui ui = new Ui()
                .When<FormActivatorNew>(f => Ui.Shows(f, AFormType.Welcome), f => Ui.Click(f, "btnContinue"))
                .When<FormActivatorNew>(f => Ui.Shows(f, AFormType.Registration), f => Ui.Click(f, "btnViaNetwork"))
                .Answer(DialogResult.OK)
                .When<FormActivatorNew>(f => Ui.Shows(f, AFormType.Registration), f =>
                {
                    Type(Panel(f), "txtEmail", "jan");
                    Type(Panel(f), "txtLastName", "Novák");
                    Type(Panel(f), "txtPwd1", "heslo");
                    Type(Panel(f), "txtPwd2", "heslo");
                    Ui.Click(f, "btnViaNetwork");
                })
                .Answer(DialogResult.OK)
                .When<FormActivatorNew>(f => Ui.Shows(f, AFormType.Registration), f =>
                {
                    Type(Panel(f), "txtEmail", "jan@firma.sk");
                    Type(Panel(f), "txtPwd2", "heslo2");
                    Ui.Click(f, "btnViaNetwork");
                })
                .Answer(DialogResult.OK)
                .When<FormActivatorNew>(f => Ui.Shows(f, AFormType.Registration), f => Ui.Click(f, "btnBack"))
                .When<FormActivatorNew>(f => Ui.Shows(f, AFormType.Welcome), f => Ui.Click(f, "btnContinue"))
                .When<FormActivatorNew>(f => Ui.Shows(f, AFormType.Registration), f =>
                {
                    // After Back and Continue, the last name and first password are still filled
                    // in and the checkbox is unchecked.
                    refilled = Field<TextBox>(Panel(f), "txtLastName").Text + " " + Field<TextBox>(Panel(f), "txtPwd1").Text
                        + " " + Field<CheckBox>(Panel(f), "checkBox1").Checked;
                    Ui.Click(f, "btnEsc");
                });

            ui.Run(() => RunProgram("-i"));

            // One message for each refused attempt, in that order.
            Assert.Equal(new[] { "Nie sú vyplnené povinné údaje", "Neplatný email.", "Heslá sa nezhodujú." }, ui.Messages);
            Assert.Equal("Novák heslo False", refilled);
        }

        [Fact]
        public void RequestFileHoldsTheKeyAndThisMachine()
        {
            // The Failed panel's btnFile opens a save dialog; its form is matched by type name,
            // and its owner field holds the dialog whose file name box and save button are driven.
            string file = Path.Combine(_folder, "ziadost.xml");
            Ui ui = ToFailedPanel(new Ui(), new List<string>())
                .When<FormActivatorNew>(f => Ui.Shows(f, AFormType.Failed), f => Ui.Click(f, "btnFile"))
                .When<Form>(f => f.GetType().Name == "DialogForm", f =>
                {
                    object dialog = Field<object>(f, "owner");
                    Field<ComboBox>(dialog, "fileNameComboBox").Text = file;
                    Field<Button>(dialog, "openSaveButton").PerformClick();
                })
                .When<FormActivatorNew>(f => Ui.Shows(f, AFormType.XmlSend), f => Ui.Click(f, "btnContinue"));

            using (new TestServer())
                ui.Run(() => RunProgram("-i"));

            // The saved request is compared with a fresh read of this machine; a missing X4 in the
            // file is treated as empty.
            LicenseDocument request = LicenseDocument.LoadDocument(file);
            ActivateProces machine = new ActivateProces(new LicenseDocument("131077"), new LicenseUserRegistration(""));
            Assert.True(machine.ReadCompiuterInfo());
            Assert.Equal(new[] { "131077", machine.Document.X1, machine.Document.X2, machine.Document.X3, machine.Document.X4 },
                new[] { request.KEY, request.X1, request.X2, request.X3, request.X4 ?? "" });
            Assert.Equal(new[] { "Neplatný identifikátor aktivácie." }, ui.Messages);
        }

        [Fact]
        public void LicenceFileMustExistBeXmlAndBeSignedBySupplier()
        {
            // One file is well formed but unsigned, and the other is not XML at all.
            string unsigned = Path.Combine(_folder, "licencia.xml");
            File.WriteAllText(unsigned, UnsignedLicense("131077"));
            string notXml = Path.Combine(_folder, "text.xml");
            File.WriteAllText(notXml, "licencia");
            Ui ui = ToFailedPanel(new Ui(), new List<string>());
            // Each round goes from Failed to the file path, then through FileAcitvate back to
            // Failed.
            foreach (string file in new[] { unsigned, notXml })
            {
                ui.When<FormActivatorNew>(f => Ui.Shows(f, AFormType.Failed), f => Ui.Click(f, "btnViaFile"));
                // Only the first round first tries a file that does not exist, which adds the
                // message checked at index 1.
                if (file == unsigned)
                    ui.When<FormActivatorNew>(f => Ui.Shows(f, AFormType.FilePath), f =>
                    {
                        Type(Panel(f), "textPath", Path.Combine(_folder, "chyba.xml"));
                        Ui.Click(f, "btnContinue");
                    })
                    .Answer(DialogResult.OK);
                ui.When<FormActivatorNew>(f => Ui.Shows(f, AFormType.FilePath), f =>
                  {
                      Type(Panel(f), "textPath", file);
                      Ui.Click(f, "btnContinue");
                  })
                  .Answer(DialogResult.OK)
                  .When<FormActivatorNew>(f => Ui.Shows(f, AFormType.FileAcitvate), f => Ui.Click(f, "btnContinue"));
            }
            // After both files the wizard is back on Failed and is closed.
            ui.When<FormActivatorNew>(f => Ui.Shows(f, AFormType.Failed), f => Ui.Click(f, "btnEsc"));

            using (new TestServer())
                ui.Run(() => RunProgram("-i"));

            // Index 0 holds the online refusal, then the missing file, the unsigned file and the
            // non-XML file, in that order.
            Assert.Equal("Zvolený licenčný súbor neexistuje.", ui.Messages[1]);
            Assert.Equal("Neplatný licenčný súbor.", ui.Messages[2]);
            Assert.StartsWith("Počas aktivácie licencie sa vyskytla chyba.\r\n", ui.Messages[3]);
            // Neither file led to a licence being stored.
            Assert.Null(StoredLicense("131077"));
        }
    }
}
