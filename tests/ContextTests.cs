/*
 * Tests the static RunContext state and the AppConfig.AppCfg instance: command-line parsing,
 * loading the licence file, the encrypted user list, encrypted PPLog records and the String2
 * conversions. All tests share these static fields, so each test instance gets its own temporary
 * directory. Dispose puts back ProgVz and resets the run fields that the tests change. Tests that
 * fill the user list set AppUserAnz back to 0 before they return.
 */
using System;
using System.IO;
using System.Text;
using PRILARIX.RK.Context;
using PRILARIX.RK.Data;
using Xunit;

namespace PRILARIX.RK.Tests
{
    public class ContextTests : IDisposable
    {
        /// <summary>
        /// The Guid in "N" format gives 32 hex digits without hyphens, so each test instance writes
        /// into a directory of its own.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "rk_ctx_" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Read when the instance is built, before any test changes it, so Dispose can restore the
        /// value.
        /// </summary>
        private readonly string oldProgVz = RunContext.ProgVz;

        public ContextTests()
        {
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            RunContext.ProgVz = oldProgVz;
            // A chained assignment clears all four string fields at once.
            RunContext.OpenPP = RunContext.OpenNode = RunContext.PPLogFileName = RunContext.PPLogFileNameCrypted = "";
            RunContext.RunMode = RunModes.Gui;
            RunContext.LizMode = LizModes.Demo;
            // The recursive delete also removes the licence, user-list and log files the tests
            // wrote.
            Directory.Delete(dir, true);
        }

        // Program.Main rejoins the arguments with a trailing blank each; quotes are gone.
        private static string CmdLine(params string[] args)
        {
            // For example ("/p:1", "/x:foo") gives "/p:1 /x:foo ". Values with blanks come through
            // unquoted, so the parser has to find where each switch ends.
            string s = "";
            for (int i = 0; i < args.Length; i++) s += args[i] + " ";
            return s;
        }

        [Fact]
        public void CommandLine_LinkBatchSwitchesWithBlanks()
        {
            // Blanks, '#' and '-' inside a switch value must survive the rejoin, and "/b" alone
            // selects batch mode.
            RunContext.ParseCommandLine(CmdLine("/p:PP 2024-01", "/n:WE#3 a", "/b"));
            Assert.Equal("PP 2024-01", RunContext.OpenPP);
            Assert.Equal("WE#3 a", RunContext.OpenNode);
            Assert.Equal(RunModes.Batch, RunContext.RunMode);
        }

        [Fact]
        public void CommandLine_UnknownSwitchThrowsArgumentException()
        {
            // The unknown "/x" switch follows a valid one, so parsing must fail even part way
            // through the line.
            Assert.Throws<ArgumentException>(() => RunContext.ParseCommandLine(CmdLine("/p:1", "/x:foo")));
        }

        [Fact]
        public void Licence_NoFileGivesDemo()
        {
            RunContext.ProgVz = dir;
            // Set to Full first, so the test proves that LoadLizData lowers the mode rather than
            // leaving an earlier value.
            RunContext.LizMode = LizModes.Full;
            RunContext.LoadLizData();
            Assert.Equal(LizModes.Demo, RunContext.LizMode);
            Assert.Equal(DateTime.MinValue, RunContext.LizDate);
        }

        [Fact]
        public void Licence_DamagedFileGivesDemo()
        {
            RunContext.ProgVz = dir;
            // 12 bytes for the header line plus a 37-byte body.
            byte[] junk = new byte[12 + 37];
            Buffer.BlockCopy(Encoding.Default.GetBytes("[Crypt001]\r\n"), 0, junk, 0, 12);
            // The body is i*7 cut to a byte; for example i=40 gives 280, stored as 24.
            for (int i = 12; i < junk.Length; i++) junk[i] = (byte)(i * 7);
            File.WriteAllBytes(Path.Combine(dir, DEF.LIZFILE), junk);
            RunContext.LizMode = LizModes.Full;
            RunContext.LoadLizData();
            Assert.Equal(LizModes.Demo, RunContext.LizMode);
        }

        [Fact]
        public void Crypt_UserListWrittenEncryptedReadsBack()
        {
            AppConfig c = AppConfig.AppCfg;
            RunContext.ProgVz = dir;
            // With CryptMode on, WriteUserList must write the header line and keep the user's name
            // out of the file text.
            RunContext.CryptMode = true;
            c.AppUserAnz = 1;
            c.AppUserList[1] = new AppUser("mmüller", "Maria Müller");
            c.AppUserList[1].UserDomain = "FIRMA";
            c.AppUserList[1].Auditor = false;
            c.WriteUserList();

            string f = Path.Combine(dir, RunContext.UserListName);
            Assert.Equal("[Crypt001]", File.ReadAllLines(f, Encoding.Default)[0]);
            Assert.DoesNotContain("Maria", File.ReadAllText(f, Encoding.Default));

            // The count is zeroed first, so passing asserts show ReadUserList rebuilt the count
            // and the fields from the file, umlauts included.
            c.AppUserAnz = 0;
            c.ReadUserList();
            Assert.Equal(1, c.AppUserAnz);
            Assert.Equal("mmüller", c.AppUserList[1].UserID);
            Assert.Equal("Maria Müller", c.AppUserList[1].Name);
            Assert.Equal("FIRMA", c.AppUserList[1].UserDomain);
            Assert.False(c.AppUserList[1].Auditor);
            c.AppUserAnz = 0;
        }

        [Fact]
        public void PPLog_EncryptedRecordsReadBackByToggle()
        {
            AppConfig c = AppConfig.AppCfg;
            RunContext.PPLogFileName = Path.Combine(dir, "P1.log");
            RunContext.PPLogFileNameCrypted = Path.Combine(dir, "_P1.log");
            // The setting chooses how records are logged; with "2" the record text must not appear
            // in the encrypted file.
            c.SetEntry("UserSettings", "PPLog", "2 - verschlüsselt");
            RunContext.LogPPOp("1 - Müller GmbH|KTO 4711|CHK1|Frage|Antwort");
            Assert.DoesNotContain("Müller", File.ReadAllText(RunContext.PPLogFileNameCrypted, Encoding.Default));

            c.SetEntry("UserSettings", "PPLog", "1 - unverschlüsselt");
            // After the setting moves to "1", the toggle must rewrite the encrypted records into
            // the plain file named by PPLogFileName.
            rkData.rkDaten.PPLogToggleEncryption();
            c.SetEntry("UserSettings", "PPLog", "0 - nein");
            string[] lines = File.ReadAllLines(RunContext.PPLogFileName, Encoding.Default);
            // Each plain line carries a prefix before "|" and then the logged text, unchanged.
            Assert.EndsWith("|1 - Müller GmbH|KTO 4711|CHK1|Frage|Antwort", lines[0]);
            Assert.Equal("", lines[1]);
        }

        [Fact]
        public void LizActiveUsers_CountsActiveAuditorsOnly()
        {
            AppConfig c = AppConfig.AppCfg;
            c.AppUserAnz = 3;
            c.AppUserList[1] = new AppUser("a", "A");
            c.AppUserList[2] = new AppUser("b", "B");
            // AppUser is expected to start active and as an auditor, so only user 1 stays both and
            // the count is 1.
            c.AppUserList[2].Active = false;
            c.AppUserList[3] = new AppUser("c", "C");
            c.AppUserList[3].Auditor = false;
            RunContext.CheckLizInfo();
            Assert.Equal(1, RunContext.LizActiveUsers);
            c.AppUserAnz = 0;
        }

        [Fact]
        public void String2_GermanInputAndJunk()
        {
            RunContext.ReadRKcfg();
            // Dot as thousands separator and comma as decimal mark: "1.234,56" gives 1234.56.
            Assert.Equal(1234.56m, "1.234,56".String2Decimal());
            Assert.Equal(-0.5m, RunContext.String2Decimal("-0,5"));
            Assert.Equal(9.99m, (9.99m).ToString().String2Decimal());
            // Text with trailing words yields 0 instead of throwing.
            Assert.Equal(0m, "12 Euro".String2Decimal());
            Assert.Equal(-42, " -42 ".String2Int());
            // "1,5" is not cut to 1 but yields 0, as does null on the next line.
            Assert.Equal(0, "1,5".String2Int());
            Assert.Equal(0, RunContext.String2Int(null));
            Assert.Equal(new DateTime(2023, 12, 24, 13, 45, 0), "24.12.2023 13:45".String2DateTime());
            // The smallest date and invalid or empty input all come back as DateTime.MinValue.
            Assert.Equal(DateTime.MinValue, "01.01.0001".String2DateTime());
            Assert.Equal(DateTime.MinValue, "32.13.2023".String2DateTime());
            Assert.Equal(DateTime.MinValue, "".String2DateTime());
        }
    }
}
