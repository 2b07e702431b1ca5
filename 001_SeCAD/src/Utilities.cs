using System;
using System.Data;
using System.IO;
using Mono.Data.Sqlite;

namespace SeCAD
{
    /// <summary>
    /// Database and log helpers. The databases are SQLite files in the program's own folder; a
    /// failing statement throws.
    /// </summary>
    class Utilities
    {
        public string szSeCADDb = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SeCAD.db");
        public string szSeCADSpecials = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SeCADSpecials.db");
        /// <summary>
        /// The empty specials database shipped with the program.
        /// </summary>
        public string szSeCADSpecialsBackup = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SeCADSpecialsBackup.db");
        public string AppTitleShort = "SeCAD - ";

        public DataTable GetTableBySQL(string sql, params object[] values)
        {
            return GetTableBySQL2(szSeCADDb, sql, values);
        }

        /// <summary>
        /// Returns the rows of the statement, or an empty table for INSERT and UPDATE. Each value is
        /// bound to @ and its index: @0, @1, ...
        /// </summary>
        public DataTable GetTableBySQL2(string szDb, string sql, params object[] values)
        {
            DataTable dt = new DataTable();
            using (SqliteConnection cn = new SqliteConnection("Data Source=" + szDb + ";FailIfMissing=True"))
            using (SqliteCommand cmd = new SqliteCommand(sql, cn))
            {
                for (int i = 0; i < values.Length; i++)
                {
                    SqliteParameter p = values[i] as SqliteParameter ?? new SqliteParameter(null, values[i]);
                    p.ParameterName = "@" + i;
                    cmd.Parameters.Add(p);
                }
                new SqliteDataAdapter(cmd).Fill(dt);
            }
            return dt;
        }

        /// <summary>
        /// A number given as text, bound as a number: text that is none fails the statement when it
        /// runs, as it did when the number stood in the SQL.
        /// </summary>
        public SqliteParameter Number(string sValue)
        {
            return new SqliteParameter(DbType.Double) { Value = sValue };
        }

        public bool IsPartExistInPartsDb(string szPartNumber)
        {
            return IsPartExistInPartsDb(szSeCADDb, szPartNumber);
        }

        public bool IsPartExistInPartsDb(string szDb, string szPartNumber)
        {
            return GetTableBySQL2(szDb, "SELECT Part_Number FROM parts_database WHERE Part_Number = @0", szPartNumber).Rows.Count > 0;
        }

        public bool IsPartExistInType(string szPartNumber)
        {
            return GetTableBySQL("SELECT Type FROM Types WHERE Type = @0", szPartNumber).Rows.Count > 0;
        }

        /// <summary>
        /// The field's first value where the condition holds, or "" when there is none.
        /// </summary>
        public string GetStringFromTable(string szTable, string szField, string szWhere, params object[] values)
        {
            DataTable dt = GetTableBySQL(string.Format("SELECT {0} FROM {1} WHERE {2}", szField, szTable, szWhere), values);
            return dt.Rows.Count > 0 ? dt.Rows[0][0].ToString() : "";
        }

        /// <summary>
        /// Appends the message as one line to LogFileName.txt in the Documents folder; "" stands
        /// for SeCAD's own log file.
        /// </summary>
        public void Log(string Message, string LogFileName)
        {
            if (LogFileName == "")
                LogFileName = "SeCAD";
            File.AppendAllText(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), LogFileName + ".txt"), Message + Environment.NewLine);
        }
    }
}
