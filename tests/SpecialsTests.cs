/*
 * Invokes the SeCAD entry point in the test process, then reads the SQLite files directly to check
 * the parts rows and the Types and TypeProperties rows that each command leaves. Helpers flatten a
 * part row into one pipe-joined string and a type into its header plus its sorted property pairs,
 * so whole records are compared at once. The main database's bytes are read at construction and
 * written back in Dispose, and the specials database and the log are deleted at both ends. Message
 * boxes are answered by their title, and their text is kept in sMessage for the assertion that
 * follows.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using Mono.Data.Sqlite;
using SeCAD;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Runs SeCAD.exe's commands on the databases in the program's folder. Each test starts from
    /// the shipped empty main database and no specials database.
    /// </summary>
    public class SpecialsTests : IDisposable
    {
        static readonly string sBin = AppDomain.CurrentDomain.BaseDirectory;
        readonly string sMain = Path.Combine(sBin, "SeCAD.db");
        readonly string sSpecials = Path.Combine(sBin, "SeCADSpecials.db");
        readonly string sLog = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "SeCAD.txt");
        /// <summary>
        /// The main database as it was before the test; writing these bytes back undoes every row
        /// the test added.
        /// </summary>
        readonly byte[] shipped;
        /// <summary>
        /// Null until a message box is answered, and reset before each answered run so that an
        /// earlier message is not taken for a new one.
        /// </summary>
        string sMessage;

        public SpecialsTests()
        {
            shipped = File.ReadAllBytes(sMain);
            File.Delete(sSpecials);
            File.Delete(sLog);
        }

        public void Dispose()
        {
            File.WriteAllBytes(sMain, shipped);
            File.Delete(sSpecials);
            File.Delete(sLog);
        }

        static void Run(params string[] args)
        {
            // Program is internal and Main private, so reflection finds Main among the non-public
            // static methods; args is wrapped in an object array because Invoke passes it as
            // Main's single parameter.
            typeof(Specials).Assembly.GetType("SeCAD.Program").GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { args });
        }

        /// <summary>
        /// Runs a command; a message box that it shows is closed, and its text kept.
        /// </summary>
        void RunAnswered(params string[] args)
        {
            sMessage = null;
            // The title is AppTitleShort from Utilities followed by Specials; the box is closed so
            // that the command can return.
            using (Ui.Answer(f => f.Text == "SeCAD - Specials", f => { sMessage = Ui.Field<string>(f, "msgbox_text"); f.Close(); }))
                Run(args);
        }

        static DataTable Rows(string sDb, string sql, string sPart)
        {
            var dt = new DataTable();
            using (var cn = new SqliteConnection("Data Source=" + sDb))
            using (var cmd = new SqliteCommand(sql, cn))
            {
                // Every query binds the part as @part, the INSERTs too, which also run through
                // Fill and return no rows.
                cmd.Parameters.AddWithValue("@part", sPart);
                new SqliteDataAdapter(cmd).Fill(dt);
            }
            return dt;
        }

        static string[] Part(string sDb, string sPart)
        {
            // The columns are in the order AssertSaved joins its expected values, ending with
            // User29.
            return Rows(sDb, "SELECT Part_Type, Detailed_Description1, Category, X, Y, Attribute_Text, Buying_Price, " +
                "Assembly_Time, Discount, weight, User29 FROM parts_database WHERE Part_Number = @part", sPart)
                .Rows.Cast<DataRow>().Select(r => string.Join("|", r.ItemArray)).ToArray();
        }

        /// <summary>
        /// The part's Types row and its type properties, as "id=value", in id order.
        /// </summary>
        string[] Type(string sPart)
        {
            // One row per type property; the LEFT JOIN keeps the type's header even when it has no
            // properties.
            DataTable dt = Rows(sMain, "SELECT t.Description || ' ' || t.Supplier || ' ' || t.GoodsGroup, p.TypePropertyID || '=' || p.TypeProperty " +
                "FROM Types t LEFT JOIN TypeProperties p ON p.TypeCounter = t.Counter WHERE t.Type = @part ORDER BY p.TypePropertyID", sPart);
            // The header repeats on every row, so Distinct keeps it once, and the property pairs
            // follow it.
            return dt.Rows.Cast<DataRow>().Select(r => r[0].ToString()).Distinct()
                .Concat(dt.Rows.Cast<DataRow>().Select(r => r[1].ToString())).ToArray();
        }

        static string[] Properties(string sGroup, string sCost, string sWeight, string sTime, string sMargin, string sDescr, string sX)
        {
            // The arguments come in a different order from save's; the header is the group
            // followed by 4 and 1, and Y has no property.
            return new[] { sGroup + " 4 1", "12000020=M", "12000040=" + sX, "12000070=" + sWeight, "12000080=" + sTime,
                "12000090=" + sMargin, "12000120=" + sDescr, "12000150=" + sCost, "12001021=Specials" };
        }

        void AssertSaved(string sDb, string sPart, string sGroup, string sDescr, string sX, string sY, string sCost, string sTime, string sMargin, string sWeight)
        {
            // Part_Type is Specials and User29 is M; Attribute_Text is FunctionText: plus the
            // description and a semicolon, so 8' Panel gives FunctionText:8' Panel;.
            Assert.Equal(new[] { string.Join("|", "Specials", sGroup, sDescr, sX, sY, "FunctionText:" + sDescr + ";", sCost, sTime, sMargin, sWeight, "M") }, Part(sDb, sPart));
        }

        /// <summary>
        /// The part as save and update write it: in both databases, with its type.
        /// </summary>
        void AssertEverywhere(string sPart, string sGroup, string sDescr, string sX, string sY, string sCost, string sTime, string sMargin, string sWeight)
        {
            AssertSaved(sMain, sPart, sGroup, sDescr, sX, sY, sCost, sTime, sMargin, sWeight);
            AssertSaved(sSpecials, sPart, sGroup, sDescr, sX, sY, sCost, sTime, sMargin, sWeight);
            Assert.Equal(Properties(sGroup, sCost, sWeight, sTime, sMargin, sDescr, sX), Type(sPart));
        }

        [Fact]
        public void SaveOfANewPartWritesBothDatabasesAndItsType()
        {
            // The apostrophes in Men's and 8' Panel must round-trip unchanged through both
            // databases and the type.
            RunAnswered("save", "SP-1", "Men's", "8' Panel", "100", "200", "12.5", "3", "10", "1.5");
            Assert.Null(sMessage);
            AssertEverywhere("SP-1", "Men's", "8' Panel", "100", "200", "12.5", "3", "10", "1.5");
        }

        [Fact]
        public void SaveOfAKnownPartUpdatesItEverywhere()
        {
            // A second save of the same number replaces every field; Part must return one row, so
            // no duplicate may be added.
            Run("save", "SP-1", "Group A", "Panel", "100", "200", "12.5", "3", "10", "1.5");
            Run("save", "SP-1", "Men's", "8' Cabinet", "120", "220", "13", "4", "11", "2");
            AssertEverywhere("SP-1", "Men's", "8' Cabinet", "120", "220", "13", "4", "11", "2");
        }

        [Fact]
        public void UpdateChangesAPartButNotWithoutItsDimensions()
        {
            Run("save", "SP-1", "Group A", "Panel", "100", "200", "12.5", "3", "10", "1.5");
            RunAnswered("update", "SP-1", "Men's", "8' Cabinet", "120", "220", "13", "4", "11", "2");
            Assert.Null(sMessage);
            AssertEverywhere("SP-1", "Men's", "8' Cabinet", "120", "220", "13", "4", "11", "2");

            // An X of 0 counts as unset: the update is refused with the message, and the values of
            // the previous update stay.
            RunAnswered("update", "SP-1", "Group C", "Door", "0", "220", "14", "5", "12", "3");
            Assert.Equal("Please make sure to set an X and Y dimension for the special before saving", sMessage);
            AssertEverywhere("SP-1", "Men's", "8' Cabinet", "120", "220", "13", "4", "11", "2");
        }

        [Fact]
        public void CheckPutsOnlyTheMissingSpecialsIntoTheMainDatabase()
        {
            // SP-2 is saved and then only the main database is reset, so SP-2 remains only in the
            // specials database while SP-1 is in both; check must restore SP-2 and leave SP-1 as
            // one row.
            Run("save", "SP-2", "Group B", "Cabinet", "120", "220", "13", "4", "11", "2");
            File.WriteAllBytes(sMain, shipped);
            Run("save", "SP-1", "Group A", "Panel", "100", "200", "12.5", "3", "10", "1.5");
            Run("check");
            AssertSaved(sMain, "SP-1", "Group A", "Panel", "100", "200", "12.5", "3", "10", "1.5");
            Assert.Equal(Properties("Group A", "12.5", "1.5", "3", "10", "Panel", "100"), Type("SP-1"));
            AssertSaved(sMain, "SP-2", "Group B", "Cabinet", "120", "220", "13", "4", "11", "2");
            Assert.Equal(Properties("Group B", "13", "2", "4", "11", "Cabinet", "120"), Type("SP-2"));
        }

        [Fact]
        public void MigrateCopiesEachSpecialAndLogsARowThatFails()
        {
            // Temporary copies of the empty shipped specials database serve as source and target.
            string sFrom = Path.GetTempFileName(), sTo = Path.GetTempFileName();
            File.Copy(Path.Combine(sBin, "SeCADSpecialsBackup.db"), sFrom, true);
            File.Copy(Path.Combine(sBin, "SeCADSpecialsBackup.db"), sTo, true);
            // Through the CASE, MG-BAD gets a NULL X, its only difference from MG-1, and it is
            // expected to fail the migration.
            foreach (string sPart in new[] { "MG-1", "MG-BAD" })
                Rows(sFrom, "INSERT INTO parts_database (Part_Type, Part_Number, Detailed_Description1, Category, X, Y, Attribute_Text, " +
                    "Buying_Price, Assembly_Time, Discount, weight, User29) VALUES ('Specials', @part, 'Group A', 'Panel', " +
                    "CASE @part WHEN 'MG-1' THEN 100 END, 200, 'FunctionText:Panel;', 12.5, 3, 10, 1.5, 'M')", sPart);
            Run("migrate", sFrom, sTo);
            AssertSaved(sMain, "MG-1", "Group A", "Panel", "100", "200", "12.5", "3", "10", "1.5");
            AssertSaved(sTo, "MG-1", "Group A", "Panel", "100", "200", "12.5", "3", "10", "1.5");
            Assert.Equal(Properties("Group A", "12.5", "1.5", "3", "10", "Panel", "100"), Type("MG-1"));
            Assert.Empty(Part(sMain, "MG-BAD"));
            // Expected in SeCAD.txt in the Documents folder, the file that Log writes for an empty
            // name, while MG-1 is migrated anyway.
            Assert.Equal(new[] { "Check Specials Migration Error: MG-BAD" }, File.ReadAllLines(sLog));
            File.Delete(sFrom);
            File.Delete(sTo);
        }

        [Fact]
        public void UpdateAllWritesTypesAndCopiesEachSpecialIntoTheSpecialsDatabase()
        {
            // The seventeen values are inserted by position and follow the table's column order;
            // the part exists only in the main database.
            Rows(sMain, "INSERT INTO parts_database VALUES ('Specials', @part, 'Group A', 'Panel', 1, 'Maker', 100, 200, 0, " +
                "'14/07/2021', 'SPECIAL', 'FunctionText:Panel;', 12.5, 3, 10, 1.5, 'M')", "UA-1");
            Run("updateall");
            // A second run must add no second type and no second specials row, since Type and
            // AssertSaved expect exactly one.
            Run("updateall");
            Assert.Equal(Properties("Group A", "12.5", "1.5", "3", "10", "Panel", "100"), Type("UA-1"));
            AssertSaved(sSpecials, "UA-1", "Group A", "Panel", "100", "200", "12.5", "3", "10", "1.5");
        }

        [Fact]
        public void TheFirstCommandMakesTheSpecialsDatabaseFromTheShippedOne()
        {
            // Any command, even a check with nothing to do, creates the specials file as a
            // byte-for-byte copy of SeCADSpecialsBackup.db.
            Run("check");
            Assert.Equal(File.ReadAllBytes(Path.Combine(sBin, "SeCADSpecialsBackup.db")), File.ReadAllBytes(sSpecials));
        }

        [Fact]
        public void SaveWithABadNumberShowsTheErrorAndStoresNoPart()
        {
            // An X of "1 00" is not a number, so the save fails with the error message and neither
            // database gets the part.
            RunAnswered("save", "SP-1", "Group A", "Panel", "1 00", "200", "12.5", "3", "10", "1.5");
            Assert.Equal("Error Saving New Special", sMessage);
            Assert.Empty(Part(sMain, "SP-1"));
            Assert.Empty(Part(sSpecials, "SP-1"));
        }

        [Fact]
        public void AnEmptyGroupIsTypedAsADash()
        {
            Run("save", "SP-1", "", "Panel", "100", "200", "12.5", "3", "10", "1.5");
            // An empty group becomes a dash in the type header, giving - 4 1.
            Assert.Equal("- 4 1", Type("SP-1")[0]);
        }
    }
}
