/*
 * Tests GPLSManager's start-up against a GPLS.db that the constructor rebuilds from GPLS.sql
 * before every test. Each test constructs a GPLSManager inside Modal.Answer, which closes the
 * forms it opens or presses a button on them. The test then reads the record back through
 * DatabaseManager, decrypting fields with StringCipher and PASS_PHRASE. Whether the product
 * started is judged only by whether PrinoVexArguments.txt appears in the launcher directory.
 * FreshDatabase deletes both that file and the database so no test sees another's leftovers.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Threading;
using System.Windows.Forms;
using Mono.Data.Sqlite;
using Xunit;

namespace WelnoMex.Tests
{
    public class GPLSManagerTests
    {
        /// <summary>
        /// Pass phrase for every StringCipher call here; the record's text fields are read through
        /// it, while the two MD5 columns are compared without decrypting.
        /// </summary>
        internal const string PASS_PHRASE = "CIPHER_KEY_PLACEHOLDER";
        /// <summary>
        /// Paths are built by plain concatenation with bare file names, so Common.LauncherEXEPath
        /// must end with a separator for them to land inside the launcher directory.
        /// </summary>
        internal static readonly string Dir = Common.LauncherEXEPath;
        private static readonly string ArgumentsFile = Dir + "PrinoVexArguments.txt";

        /// <summary>
        /// xUnit creates a new instance for each test, so every test starts from a freshly built
        /// database and no arguments file.
        /// </summary>
        public GPLSManagerTests()
        {
            FreshDatabase();
        }

        #region Helpers
        /// <summary>
        /// GPLS.db as the build makes it, and the product not started yet.
        /// </summary>
        internal static void FreshDatabase()
        {
            // File.Delete does not throw for a missing file, so this also works on a first run;
            // deleting rather than reusing means the schema script always runs on an empty
            // database.
            File.Delete(Dir + "GPLS.db");
            File.Delete(ArgumentsFile);
            using (SqliteConnection connection = new SqliteConnection("Data Source=" + Dir + "GPLS.db;Version=3;"))
            {
                connection.Open();
                // The whole GPLS.sql text is passed as a single command; it creates the row keyed
                // "21" that every read and update in these tests targets.
                using (SqliteCommand command = new SqliteCommand(File.ReadAllText(Dir + "GPLS.sql"), connection))
                    command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Reads p_column of the row keyed "21" in p_table and decrypts it with the test pass
        /// phrase.
        /// </summary>
        internal static string Decrypted(string p_table, string p_column)
        {
            return StringCipher.Decrypt(new DatabaseManager().GetRecord(Dir + "GPLS.db", p_table, p_column, "21"), PASS_PHRASE);
        }

        /// <summary>
        /// The arguments PrinoVex.exe was started with, or null when it was not started within the wait.
        /// </summary>
        internal static string ProductArguments(int p_waitMilliseconds = 15000)
        {
            // Polls in 100 ms steps; with the default 15000 that is at most 150 checks, counting
            // sleeps rather than wall-clock time.
            for (int waited = 0; !File.Exists(ArgumentsFile) && waited < p_waitMilliseconds; waited += 100)
                Thread.Sleep(100);
            // One more pause after the file appears, so its text is read only after its writer has
            // had time to fill it; when the wait ran out it merely delays the null.
            Thread.Sleep(100);
            return File.Exists(ArgumentsFile) ? File.ReadAllText(ArgumentsFile) : null;
        }

        /// <summary>
        /// A start on the fresh record, with the activation form closed.
        /// </summary>
        internal static GPLSManager StartInDemo()
        {
            GPLSManager manager = null;
            // On a fresh record the constructor opens the activation form and only returns once it
            // is closed; the manager is caught through the closure because Answer returns only the
            // forms.
            Modal.Answer(() => manager = new GPLSManager(), f => f.Close());
            return manager;
        }

        /// <summary>
        /// Runs p_action with a byte added to the file, then puts the file back.
        /// </summary>
        internal static void WithChangedFile(string p_path, Action p_action)
        {
            // The original bytes are kept first so the finally block restores the file exactly,
            // even when p_action fails an assertion.
            byte[] original = File.ReadAllBytes(p_path);
            // One appended space changes the file's MD5, so any hash recorded before no longer
            // matches.
            File.AppendAllText(p_path, " ");
            try
            {
                p_action();
            }
            finally
            {
                File.WriteAllBytes(p_path, original);
            }
        }

        /// <summary>
        /// Lowercase hex, two characters per byte, 32 in all; that format matters because the
        /// result is compared as a string with the hashes GPLSManager stored.
        /// </summary>
        private static string MD5Of(string p_path)
        {
            using (MD5 md5 = MD5.Create())
                return string.Concat(md5.ComputeHash(File.ReadAllBytes(p_path)).Select(b => b.ToString("x2")));
        }

        /// <summary>
        /// Behind the licence check: the program's own UpdateDemotoFull makes the record FULL.
        /// </summary>
        private static void ActivateThroughTheProgram()
        {
            // UpdateDemotoFull is called directly on a manager started in demo; the product must
            // then start, and its arguments file is deleted so later checks see only the next
            // start.
            StartInDemo().UpdateDemotoFull("ACT-1");
            Assert.NotNull(ProductArguments());
            File.Delete(ArgumentsFile);
        }
        #endregion

        [Fact]
        public void FirstStartWritesTheDemoRecordAndOpensTheActivationForm()
        {
            List<Form> forms = Modal.Answer(() => new GPLSManager(), f => f.Close());

            Assert.IsType<FrmActivation>(Assert.Single(forms));
            Assert.Equal("PrinoVex", Decrypted("TB4", "PN"));
            Assert.Equal("1.0.0.0", Decrypted("TB7", "PV"));
            // The stored install date must lie within five minutes of now, which allows for the
            // time between writing and checking.
            Assert.True(DateTime.Now - DateTime.Parse(Decrypted("TB10", "ID")) < TimeSpan.FromMinutes(5));
            Assert.NotEmpty(Decrypted("TB12", "MID"));
            // Both MD5 columns are stored unencrypted, so they are read without Decrypt and
            // matched against hashes of the files on disk.
            Assert.Equal(MD5Of(Dir + "PrinoVex.exe"), new DatabaseManager().GetRecord(Dir + "GPLS.db", "TB17", "MDOME", "21"));
            Assert.Equal(MD5Of(Dir + "WelnoMex.exe"), new DatabaseManager().GetRecord(Dir + "GPLS.db", "TB20", "MDOLE", "21"));
            Assert.Equal("DEMO", Decrypted("TB23", "PTYPE"));
            Assert.Equal("SYS-0123-345", Decrypted("TB28", "PCTCDE"));
            // A one-second wait keeps this negative check short; null means the product was not
            // launched on a first start.
            Assert.Null(ProductArguments(1000));
        }

        [Fact]
        public void FullRecordWithUnchangedExesStartsTheProductWithFull100()
        {
            ActivateThroughTheProgram();

            // After activation a second start must open no form at all and pass exactly "FULL
            // 100".
            Assert.Empty(Modal.Answer(() => new GPLSManager(), f => f.Close()));
            Assert.Equal("FULL 100", ProductArguments());
        }

        [Theory]
        [InlineData("PrinoVex.exe")]
        [InlineData("WelnoMex.exe")]
        [InlineData(null)]
        public void FullRecordAfterAnExeChangedOrOnAnotherMachineShowsTheTamperAlert(string p_changedExe)
        {
            ActivateThroughTheProgram();
            List<Form> forms = null;
            // The alert is answered with OK; the lambda assigns forms, so either branch below
            // leaves the seen forms there.
            Action start = () => forms = Modal.Answer(() => new GPLSManager(), f => Modal.Press(f, "OK"));

            if (p_changedExe == null)
            {
                // Overwrites the machine ID with another encrypted value, as if the database had
                // come from another machine, while both executables stay unchanged.
                new DatabaseManager().UpdateRecord("TB12", new[] { "MID" }, new[] { StringCipher.Encrypt("another machine", PASS_PHRASE) }, "21");
                start();
            }
            else
                WithChangedFile(Dir + p_changedExe, start);

            // Exactly one form, carrying MessageClass.Taper_Message, and no product launch within
            // a second.
            Assert.Contains(MessageClass.Taper_Message, Modal.Texts(Assert.Single(forms)));
            Assert.Null(ProductArguments(1000));
        }

        [Fact]
        public void MissingProductIsWrittenToTheLog()
        {
            File.Delete(Dir + "ExceptionLog.txt");
            // With the product moved away its hash cannot be computed; the finally block moves it
            // back even if the constructor throws, so later tests still find it.
            File.Move(Dir + "PrinoVex.exe", Dir + "PrinoVex.exe.away");
            try
            {
                Modal.Answer(() => new GPLSManager(), f => f.Close());
            }
            finally
            {
                File.Move(Dir + "PrinoVex.exe.away", Dir + "PrinoVex.exe");
            }

            // Matched as a substring, so this depends on the log writing "method: exception type".
            Assert.Contains("GPLSManager.CalculateMD5: System.IO.FileNotFoundException", File.ReadAllText(Dir + "ExceptionLog.txt"));
        }

        [Fact]
        public void DatabaseManagerReadsAndUpdatesOnlyAnExistingRow()
        {
            DatabaseManager database = new DatabaseManager();

            // The row keyed "21" exists but PN reads as null; updating it succeeds, while key "99"
            // has no row, so the update reports false and creates nothing.
            Assert.Null(database.GetRecord(Dir + "GPLS.db", "TB4", "PN", "21"));
            Assert.True(database.UpdateRecord("TB4", new[] { "PN" }, new[] { "name" }, "21"));
            Assert.Equal("name", database.GetRecord(Dir + "GPLS.db", "TB4", "PN", "21"));
            Assert.False(database.UpdateRecord("TB4", new[] { "PN" }, new[] { "name" }, "99"));
            Assert.Null(database.GetRecord(Dir + "GPLS.db", "TB4", "PN", "99"));
        }

        [Fact]
        public void StringCipherRoundTripsAndAWrongPassPhraseDoesNotDecrypt()
        {
            string cipherText = StringCipher.Encrypt("DEMO", PASS_PHRASE);
            string wrong = null;
            try
            {
                // A wrong pass phrase may either throw CryptographicException or yield other text;
                // both pass, since wrong stays null when it throws.
                wrong = StringCipher.Decrypt(cipherText, "another pass phrase");
            }
            catch (CryptographicException)
            {
            }

            Assert.DoesNotContain("DEMO", cipherText);
            Assert.Equal("DEMO", StringCipher.Decrypt(cipherText, PASS_PHRASE));
            Assert.NotEqual("DEMO", wrong);
        }
    }
}
