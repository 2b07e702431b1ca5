/*
 * Keeps custom "Specials" parts consistent across the main parts database, a separate specials
 * database file and the Types/TypeProperties tables. Every public method first makes sure the
 * specials file exists by copying its backup. Each then reads or writes parts_database rows
 * through the Utilities helpers: GetTableBySQL for the main database, and GetTableBySQL2 for a
 * database given by path. SaveSpecial and UpdateSpecial write one part into both databases, while
 * CheckSpecials, MigrateSpecials and UpdateAllSpecials copy rows that one side lacks. Most paths
 * end in UpdateTypeProperties, which creates or refreshes the part's Types row and its property
 * rows.
 */
using System;
using System.Data;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace SeCAD
{
    class Specials
    {
        /// <summary>
        /// Shared helper that holds the database paths and runs the parameterised queries; all
        /// database access in this class goes through it.
        /// </summary>
        Utilities u = new Utilities();
        /// <summary>
        /// Selects the rows treated as Specials; SaveSpecial and UpdateSpecial write Part_Type
        /// 'Specials' and user29 'M', so parts they save match this filter on a later read.
        /// </summary>
        readonly string sqlGetParts = "SELECT * FROM parts_database WHERE Part_Type = 'Specials' AND user29 = 'M'";
        readonly string sqlAddPart = "INSERT INTO parts_database (";
        readonly string sqlUpdatePart = "UPDATE parts_database ";
        /// <summary>
        /// Seventeen column names in fixed order; every INSERT built from this list must give its
        /// VALUES in the same order, with Date_Created tenth and User29 last.
        /// </summary>
        readonly string sqlDefaultFields = @"Part_Type, Part_Number, Detailed_Description1,Category,Quantity_Per_Unit,
                            Manufacturer,X,Y,Z,Date_Created,Layout_Symbol,Attribute_Text, 
                            Buying_Price, Assembly_Time, Discount, weight, User29";
        /// <summary>
        /// Restores the specials database from its backup when the file is absent; an existing file
        /// is left as it is because overwrite is false. Each public method calls this first so
        /// later GetTableBySQL2 calls against szSeCADSpecials find a file; File.Copy throws if the
        /// backup is missing too.
        /// </summary>
        private void CheckForSpecialsDb()
        {
            if (!File.Exists(u.szSeCADSpecials))
                File.Copy(u.szSeCADSpecialsBackup, u.szSeCADSpecials, false);
        }
        /// <summary>
        /// Creates the part when the main parts database lacks it and otherwise updates it, sending
        /// the same statement to the main database and then to the specials file, and finally
        /// refreshes its type properties. Numeric text goes through u.Number before it is stored.
        /// </summary>
        public void SaveSpecial(string szPartNumber, string szGroup, string szDescr, string izX,
            string izY, string izCost, string izTime, string izMargin, string izWeight)
        {
            CheckForSpecialsDb();
            // The choice between insert and update rests on the main parts database alone; the
            // specials file receives whichever statement is chosen.
            if (!u.IsPartExistInPartsDb(szPartNumber))
            {
                // Literals fill Part_Type, Quantity_Per_Unit (1), Manufacturer, Z (0),
                // Layout_Symbol and User29; the @-numbers index the values array below, so
                // Date_Created takes @10, the date added last.
                string szPart = @"'Specials',@0,@1,@2,1,'Schneider Electric',@3,@4,0,@10,
                            'SPECIAL',@5,@6,@7,@8,@9,'M')";
                // szGroup lands in Detailed_Description1 and szDescr in Category, and
                // Attribute_Text wraps the description, e.g. "Pump" gives "FunctionText:Pump;".
                // The date is written as two-digit day, two-digit month and four-digit year joined
                // by slashes, independent of the machine's culture.
                object[] values = { szPartNumber, szGroup, szDescr,
                            u.Number(izX), u.Number(izY), "FunctionText:" + szDescr + ";", u.Number(izCost), u.Number(izTime), u.Number(izMargin), u.Number(izWeight),
                            DateTime.Today.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture) };
                string sql = sqlAddPart + sqlDefaultFields + ") VALUES (" + szPart;
                try
                {
                    // The main database is written first; if it throws, the catch returns before
                    // the specials file or the type properties are touched.
                    u.GetTableBySQL(sql, values);
                    u.GetTableBySQL2(u.szSeCADSpecials, sql, values);
                }
                catch (Exception x)
                {
                    MessageBox.Show("Error Saving New Special", u.AppTitleShort + "Specials", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }
            else
            {
                // Same column mapping as the insert, group into Detailed_Description1 and
                // description into Category; Part_Type and user29 are reset so the row keeps
                // matching sqlGetParts.
                string szUpdatePart = @"SET Detailed_Description1 = @0,Category = @1,X= @2,Y = @3, Attribute_Text = @4," +
                    "Buying_Price = @5, Assembly_Time = @6, Discount = @7, weight= @8, Part_Type = 'Specials', user29 = 'M'";
                // The part number comes last so it binds the WHERE clause as @9.
                object[] values = { szGroup, szDescr, u.Number(izX), u.Number(izY), "FunctionText:" + szDescr + ";",
                    u.Number(izCost), u.Number(izTime), u.Number(izMargin), u.Number(izWeight), szPartNumber };
                string szWhere = " WHERE part_number = @9";
                string sqlUpdate = sqlUpdatePart + szUpdatePart + szWhere;
                // Unlike the insert branch these writes have no catch, so a failure reaches the
                // caller and skips UpdateTypeProperties.
                u.GetTableBySQL(sqlUpdate, values);
                u.GetTableBySQL2(u.szSeCADSpecials, sqlUpdate, values);
            }
            // sGroup receives szGroup, which becomes the Types description, and sDescription
            // receives szDescr; izX is passed as the width property.
            UpdateTypeProperties(szPartNumber, szGroup, izCost,izWeight, izTime, izMargin, szDescr,
                izX);
        }
        /// <summary>
        /// Copies each special from the specials file into the main parts database when that
        /// database lacks its part number, then creates its type properties; parts already present
        /// are skipped, not updated.
        /// </summary>
        public void CheckSpecials()
        {
            CheckForSpecialsDb();
            DataTable dt = u.GetTableBySQL2(u.szSeCADSpecials, sqlGetParts);
            // A null table or an empty one ends the method without doing anything.
            if (dt != null)
            if (dt.Rows.Count > 0)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    string sPartNo = dr["part_number"].ToString();
                    string sBetriebsmittelkennzeichen = dr["user29"].ToString();
                    // Unlike SaveSpecial, User29 (@10) and Date_Created (@11) come from the stored
                    // row rather than fixed values, so the copy keeps its original creation date.
                    object[] values = { sPartNo, dr["Detailed_Description1"].ToString(),
                                dr["Category"].ToString(), u.Number(dr["X"].ToString()), u.Number(dr["Y"].ToString()), dr["Attribute_Text"].ToString(),
                                u.Number(dr["Buying_Price"].ToString()), u.Number(dr["Assembly_Time"].ToString()), u.Number(dr["Discount"].ToString()),
                                u.Number(dr["weight"].ToString()), sBetriebsmittelkennzeichen, dr["Date_Created"].ToString() };
                    string sql = sqlAddPart + sqlDefaultFields + @") VALUES ('Specials',@0,@1,@2,1,'Schneider Electric',@3,@4,0,@11,
                                'SPECIAL',@5,@6,@7,@8,@9,@10)";
                    // Each row has its own try, so a failing part is logged with its number and
                    // the loop goes on to the next one.
                    try
                    {
                        if (!u.IsPartExistInPartsDb(sPartNo))
                        {
                            u.GetTableBySQL(sql, values);
                            string desc = dr["Detailed_Description1"].ToString();
                            // Arguments are read back from the columns SaveSpecial wrote:
                            // Detailed_Description1 holds the group and Category the description.
                            UpdateTypeProperties(sPartNo, desc, dr["Buying_Price"].ToString(), dr["weight"].ToString(),
                            dr["Assembly_Time"].ToString(), dr["Discount"].ToString(), dr["Category"].ToString(),
                                dr["X"].ToString());
                        }
                            
                    }
                    catch (Exception x)
                    {
                        u.Log("Check Specials Error: " + sPartNo, "");
                    }
                }
            }
        }
        /// <summary>
        /// Copies the specials read from databaseFrom into the main database and into databaseTo,
        /// inserting only where the part number is absent. It refreshes type properties for every
        /// row read, including those already present.
        /// </summary>
        public void MigrateSpecials(string databaseFrom, string databaseTo)
        {
            CheckForSpecialsDb();
            DataTable dt = u.GetTableBySQL2(databaseFrom, sqlGetParts);
            if (dt != null)
                if (dt.Rows.Count > 0)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    string sPartNo = dr["part_number"].ToString();
                    string sBetriebsmittelkennzeichen = dr["user29"].ToString();
                    object[] values = { sPartNo, dr["Detailed_Description1"].ToString(),
                                dr["Category"].ToString(), u.Number(dr["X"].ToString()), u.Number(dr["Y"].ToString()), dr["Attribute_Text"].ToString(),
                                u.Number(dr["Buying_Price"].ToString()), u.Number(dr["Assembly_Time"].ToString()), u.Number(dr["Discount"].ToString()),
                                u.Number(dr["weight"].ToString()), sBetriebsmittelkennzeichen, dr["Date_Created"].ToString() };
                    string sql = sqlAddPart + sqlDefaultFields + @") VALUES ('Specials',@0,@1,@2,1,'Schneider Electric',@3,@4,0,@11,
                                'SPECIAL',@5,@6,@7,@8,@9,@10)";
                    try {
                            // The two targets are checked separately, so a part missing from only
                            // one of them is inserted there alone.
                            if (!u.IsPartExistInPartsDb(sPartNo))
                                u.GetTableBySQL2(u.szSeCADDb, sql, values);
                            if (!u.IsPartExistInPartsDb(databaseTo, sPartNo))
                                u.GetTableBySQL2(databaseTo, sql, values);
                            string desc = dr["Detailed_Description1"].ToString();
                            UpdateTypeProperties(sPartNo, desc, dr["Buying_Price"].ToString(), dr["weight"].ToString(),
                            dr["Assembly_Time"].ToString(), dr["Discount"].ToString(), dr["Category"].ToString(),
                                dr["X"].ToString());
                    }
                    catch (Exception x)
                    {
                        u.Log("Check Specials Migration Error: " + sPartNo, "");
                    }
                }
            }
        }
        /// <summary>
        /// Works in the opposite direction from CheckSpecials: reads specials from the main
        /// database, refreshes type properties for each, and copies any row absent from the
        /// specials file there column for column. No try wraps the loop, so one failure stops the
        /// remaining rows.
        /// </summary>
        public void UpdateAllSpecials()
        {
            CheckForSpecialsDb();
            DataTable dt = u.GetTableBySQL(sqlGetParts);
            if (dt != null)
                if (dt.Rows.Count > 0)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        string sPartNo = dr["part_number"].ToString();
                        string desc = dr["Detailed_Description1"].ToString();                        

                        UpdateTypeProperties(sPartNo, desc, dr["Buying_Price"].ToString(), dr["weight"].ToString(),
                             dr["Assembly_Time"].ToString(), dr["Discount"].ToString(), dr["Category"].ToString(),
                                dr["X"].ToString());
                        // All seventeen values come from the row itself in sqlDefaultFields order,
                        // so the copy keeps Part_Type, Manufacturer, Layout_Symbol and User29 as
                        // stored instead of the literals used by the other inserts.
                        object[] values = { dr["Part_Type"].ToString(), sPartNo,
                            dr["Detailed_Description1"].ToString(),
                            dr["Category"].ToString(),
                            u.Number(dr["Quantity_Per_Unit"].ToString()),
                            dr["Manufacturer"].ToString(),
                            u.Number(dr["X"].ToString()),
                            u.Number(dr["Y"].ToString()),
                            u.Number(dr["Z"].ToString()),
                            dr["Date_Created"].ToString(),
                            dr["Layout_Symbol"].ToString(),
                            dr["Attribute_Text"].ToString(),
                            u.Number(dr["Buying_Price"].ToString()),
                            u.Number(dr["Assembly_Time"].ToString()),
                            u.Number(dr["Discount"].ToString()),
                            u.Number(dr["weight"].ToString()),
                            dr["User29"].ToString() };
                        string sql = sqlAddPart + sqlDefaultFields + ") VALUES (@0,@1,@2,@3,@4,@5,@6,@7,@8,@9,@10,@11,@12,@13,@14,@15,@16)";

                        if (!u.IsPartExistInPartsDb(u.szSeCADSpecials, sPartNo))
                            u.GetTableBySQL2(u.szSeCADSpecials, sql, values);
                    }
                }
        }
        /// <summary>
        /// Updates an existing special in both databases and its type properties, returning true
        /// only when all three steps finish. It never inserts a parts_database row, so an unknown
        /// part number changes no part, though UpdateTypeProperties still creates a Types entry for
        /// it.
        /// </summary>
        public bool UpdateSpecial(string szPartNumber, string szGroup, string szDescr, string izX,
            string izY, string izCost, string izTime, string izMargin, string izWeight)
        {
            CheckForSpecialsDb();
            // The test compares text exactly: "0" is rejected, while "0.0" or an empty string
            // passes on.
            if (izX == "0" || izY == "0")
            {
                MessageBox.Show("Please make sure to set an X and Y dimension for the special before saving", u.AppTitleShort + "Specials", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            bool bSuccess = false;
            string szUpdatePart = @"SET Detailed_Description1 = @0,Category = @1,X= @2,Y = @3, Attribute_Text = @4," +
                "Buying_Price = @5, Assembly_Time = @6, Discount = @7, weight= @8, Part_Type = 'Specials', user29 = 'M'";
            object[] values = { szGroup, szDescr, u.Number(izX), u.Number(izY), "FunctionText:" + szDescr + ";",
                izCost, izTime, izMargin, u.Number(izWeight), szPartNumber };
            string szWhere = " WHERE part_number = @9";
            string sql = sqlUpdatePart + szUpdatePart + szWhere;
            try
            {
                u.GetTableBySQL(sql, values);
                u.GetTableBySQL2(u.szSeCADSpecials, sql, values);
                UpdateTypeProperties(szPartNumber, szGroup, izCost, izWeight, izTime, izMargin, szDescr,izX);
                bSuccess = true;
            }
            catch (Exception x)
            {
                MessageBox.Show("Error Updating Special", u.AppTitleShort + "Specials", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return bSuccess;
        }
        /// <summary>
        /// Mirrors a special into the Types table and its TypeProperties rows, keyed by the Types
        /// Counter found by part number. Eight properties are written, each as one row of counter,
        /// property ID and value, with the value strings stored as given.
        /// </summary>
        private void UpdateTypeProperties(string sPartNo, string sGroup, string sCost, string sWeight,
            string sTime, string sMargin, string sDescription, string sWidth)
        {
            // An empty group is stored as "-" so the Types description is not left blank; a null
            // group is not replaced here.
            if (sGroup == "")
            {
                sGroup = "-";
            }
            string sqlInsert = @"INSERT INTO TypeProperties ([TypeCounter],[TypePropertyID],[TypeProperty]) VALUES (@0,@1,@2)";
            string sqlUpdate = @"UPDATE TypeProperties SET [TypePropertyID] = @1,[TypeProperty] = @2 WHERE [TypeCounter] = @0 AND [TypePropertyID] = @1";
            // A part new to Types gets an INSERT for every property, and a known one gets UPDATEs
            // instead.
            if (!u.IsPartExistInType(sPartNo))
            {
                
                // Add to type
                string szChange = @"INSERT INTO Types ([Type],[Description],[Supplier],[GoodsGroup]) 
                                VALUES (@0,@1,4,1)";
                // Supplier and GoodsGroup are fixed at 4 and 1 in both branches.
                u.GetTableBySQL(szChange, sPartNo, sGroup);
                // The new row's Counter is read back by part number; if that lookup returns an
                // empty string, no property rows are written.
                string ncounter = u.GetStringFromTable("Types", "Counter", "Type = @0", sPartNo);
                if (ncounter != "")
                {
                    //costprice
                    u.GetTableBySQL(sqlInsert, ncounter, "12000150", sCost);
                    //weight
                    u.GetTableBySQL(sqlInsert, ncounter, "12000070", sWeight);
                    //assemblytime
                    u.GetTableBySQL(sqlInsert, ncounter, "12000080", sTime);
                    //discount - specials
                    u.GetTableBySQL(sqlInsert, ncounter, "12000090", sMargin);
                    //detailed description
                    u.GetTableBySQL(sqlInsert, ncounter, "12000120", sDescription);
                    //system name
                    u.GetTableBySQL(sqlInsert, ncounter, "12000020", "M");
                    //x dimension
                    u.GetTableBySQL(sqlInsert, ncounter, "12000040", sWidth);
                    //group
                    u.GetTableBySQL(sqlInsert, ncounter, "12001021", "Specials");
                    return;
                }
            }
            else
            {
                // The update matches on Type, so every Types row with this part number gets the
                // new description.
                string szChange = @"UPDATE Types SET [Description] = @1,[Supplier] = 4,[GoodsGroup] = 1 WHERE [Type] = @0";
                u.GetTableBySQL(szChange, sPartNo, sGroup);
                string ncounter = u.GetStringFromTable("Types", "Counter", "Type = @0", sPartNo);
                // Each UPDATE changes a property only if its row already exists; apart from the
                // discount handled below, a missing property row stays missing.
                if (ncounter != "")
                {
                    //costprice
                    u.GetTableBySQL(sqlUpdate, ncounter, "12000150", sCost);
                    //weight
                    u.GetTableBySQL(sqlUpdate, ncounter, "12000070", sWeight);
                    //assemblytime
                    u.GetTableBySQL(sqlUpdate, ncounter, "12000080", sTime);
                    //discount - specials
                    u.GetTableBySQL(sqlUpdate, ncounter, "12000090", sMargin);
                    // A type that has no discount yet gets it once.
                    if (u.GetStringFromTable("TypeProperties", "TypeCounter", "TypeCounter = @0 AND TypePropertyID = @1", ncounter, "12000090") == "")
                        u.GetTableBySQL(sqlInsert, ncounter, "12000090", sMargin);

                    //detailed description
                    u.GetTableBySQL(sqlUpdate, ncounter, "12000120", sDescription);
                    //system name
                    u.GetTableBySQL(sqlUpdate, ncounter, "12000020", "M");
                    //x dimension
                    u.GetTableBySQL(sqlUpdate, ncounter, "12000040", sWidth);
                    //group
                    u.GetTableBySQL(sqlUpdate, ncounter, "12001021", "Specials");

                }

            }
        }
    }
}
