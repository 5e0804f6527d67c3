/*
 * Checks how the program finds its hardware key and identifies the machine. Each test plugs keys
 * through MachineTest.Plug by id and by local or network flag, then checks what
 * MachineInfo.CTestKey, ActivateProces with LicenseDocument.WinTest, MemoHasp, NetHasp and
 * Hasp.GetErrorDescription return or throw. MachineTest pulls both keys and clears the static
 * network login before and after every test, so each test starts with no key.
 */
using System;
using System.Windows.Forms;
using PRILEREN;
using Terra.Managment;
using Xunit;

namespace TerraActivator.Tests
{
    /// <summary>The hardware key (HASP stand-in) and the machine's identity (WMI stand-in).</summary>
    public class KeyAndMachineTests : MachineTest
    {
        [Theory]
        [InlineData("-i", "Aktivácia programu bola ukončená neúspešne, chýba hardwarový kľúč!")]
        [InlineData("-r", "Odobranie aktivácie programu bolo predčasne ukončené, chýba hardwarový kľúč!")]
        public void WithoutKeyTheProgramAsksToRetestAndThenStops(string command, string stopped)
        {
            // Answers are used in queue order: Yes to the first retry prompt, No to the second,
            // then OK to the closing message, so exactly three boxes are expected.
            Ui ui = new Ui().Answer(DialogResult.Yes).Answer(DialogResult.No).Answer(DialogResult.OK);
            ui.Run(() => RunProgram(command));

            string retry = "Chyba v testovaní hardwarového kľúča.\nSpustiť nový test hardwarového kľúča ?";
            Assert.Equal(new[] { retry, retry, stopped }, ui.Messages);
        }

        [Fact]
        public void CTestKeyPrefersTheLocalKeyAndFallsBackToTheNetworkKey()
        {
            // With both a local and a network key plugged, the local key's id is returned.
            Plug(131077, false);
            Plug(196615, true);
            Assert.Equal(131077m, MachineInfo.CTestKey());

            // Id 0 pulls the local key, so the network key is found instead.
            Plug(0, false);
            Assert.Equal(196615m, MachineInfo.CTestKey());

            // The logged-in network key is reused even when a local key appears.
            Plug(131077, false);
            // MachineTest.Reset sets MachineInfo's static _netHasp back to null, so this
            // remembered login does not carry into other tests.
            Assert.Equal(196615m, MachineInfo.CTestKey());
        }

        [Fact]
        public void CTestKeyWithoutAnyKeyCarriesBothMessages()
        {
            // No key is plugged here, so both the local and the network attempt fail and their two
            // messages are joined with CRLF.
            HaspException error = Assert.Throws<HaspException>(() => MachineInfo.CTestKey());

            Assert.Equal("HASP Error: A HASP with specified passwords was not found\r\nLogin failed: No NetHASP License Manager was found", error.Message);
        }

        [Fact]
        public void TheMachineIdentityMatchesOnlyThisMachineAndKey()
        {
            Plug(131077, false);
            // The document's key matches the plugged key 131077, which the identity check relies
            // on.
            ActivateProces activate = new ActivateProces(new LicenseDocument("131077"), new LicenseUserRegistration(""));

            // Message is passed as the failure text so a failed read shows its reason.
            Assert.True(activate.ReadCompiuterInfo(), activate.Message);
            LicenseDocument document = activate.Document;
            Assert.False(string.IsNullOrEmpty(document.X1));
            Assert.Matches("^[0-9A-F]{8}$", document.X3);
            // WinTest returns 0 when the stored identity matches this machine.
            Assert.Equal(0, document.WinTest());

            string disk = document.X3;
            // Only the disk value differs here; KEY is still correct, so ErrorDiskID isolates the
            // disk check.
            document.X3 = "00000000";
            Assert.Equal(LicenseDocument.ErrorDiskID, document.WinTest());

            // The disk value is restored first so that only the key mismatch can cause ErrorKeyID.
            document.X3 = disk;
            document.KEY = "131078";
            Assert.Equal(LicenseDocument.ErrorKeyID, document.WinTest());
        }

        [Fact]
        public void MemoHaspKeepsWordsAndBlocksWithinItsMemory()
        {
            Plug(5, false);
            MemoHasp hasp = new MemoHasp(Pass1, Pass2);

            hasp.WriteWord(3, 0x1234);
            Assert.Equal(0x1234, hasp.ReadWord(3));

            byte[] block = { 1, 2, 3, 4, 5, 6 };
            // A count of 3 goes with a six-byte block, and the same six bytes come back.
            hasp.WriteBlock(10, 3, block);
            Assert.Equal(block, hasp.ReadBlock(10, 3));

            // Word 56 is refused, and a three-word block starting at 54 reaches 56, so it is
            // refused too.
            HaspException error = Assert.Throws<HaspException>(() => hasp.ReadWord(56));
            Assert.Equal("Address out of range", error.Message);
            Assert.Throws<HaspException>(() => hasp.WriteBlock(54, 3, block));
        }

        [Fact]
        public void NetHaspLoginWithoutLicenceManagerThrows()
        {
            HaspException error = Assert.Throws<HaspException>(() => new NetHasp(Pass1, Pass2, 2).Login());

            // The same text ends the combined message in the no-key test, so code 4 with detail 0
            // is the missing-license-manager description.
            Assert.Equal("Login failed: " + Hasp.GetErrorDescription(4, 0), error.Message);
        }

        [Fact]
        public void ErrorDescriptionRefinesNetworkMemoryErrorsOnly()
        {
            // Codes 131 and 132 get a detail suffix from the second argument; detail 0 leaves the
            // base text, and other codes such as -2 ignore it.
            Assert.Equal("Error writing NetHASP memory: Write verification failed.", Hasp.GetErrorDescription(132, -5));
            Assert.Equal("Error reading NetHASP memory: Invalid address.", Hasp.GetErrorDescription(131, -2));
            Assert.Equal("Error reading NetHASP memory", Hasp.GetErrorDescription(131, 0));
            Assert.Equal("Address out of range", Hasp.GetErrorDescription(-2, -5));
            Assert.Equal("Unknown HASP error", Hasp.GetErrorDescription(9, 0));
        }
    }
}
