using System;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace SeCAD
{
    class Specials
    {
        Utilities u = new Utilities();
        readonly string sqlGetParts = "SELECT * FROM parts_database WHERE Part_Type = 'Specials' AND user29 = 'M'";
        readonly string sqlAddPart = "INSERT INTO parts_database (";
        readonly string sqlUpdatePart = "UPDATE parts_database ";
        readonly string sqlDefaultFields = @"Part_Type, Part_Number, Detailed_Description1,Category,Quantity_Per_Unit,
                            Manufacturer,X,Y,Z,Date_Created,Layout_Symbol,Attribute_Text, 
                            Buying_Price, Assembly_Time, Discount, weight, User29";
        private void CheckForSpecialsDb()
        {
            if (!File.Exists(u.szSeCADSpecials))
                File.Copy(u.szSeCADSpecialsBackup, u.szSeCADSpecials, false);
        }
        public void SaveSpecial(string szPartNumber, string szGroup, string szDescr, string izX,
            string izY, string izCost, string izTime, string izMargin, string izWeight)
        {
            szGroup = szGroup.Replace("'", "''");
            CheckForSpecialsDb();
            if (!u.IsPartExistInPartsDb(szPartNumber))
            {
                string szPart = string.Format(@"'Specials','{0}','{1}','{2}',1,'Schneider Electric',{3},{4},0,'14/07/2021',
                            'SPECIAL','{5}',{6},{7},{8},{9},'M')", szPartNumber, szGroup, szDescr,
                            izX, izY, "FunctionText:" + szDescr + ";", izCost, izTime, izMargin, izWeight);
                string sql = sqlAddPart + sqlDefaultFields + ") VALUES (" + szPart;
                try
                {
                    u.GetTableBySQL(sql);
                    u.GetTableBySQL2(u.szSeCADSpecials, sql);
                }
                catch (Exception x)
                {
                    MessageBox.Show("Error Saving New Special", u.AppTitleShort + "Specials", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else
            {
                string szUpdatePart = string.Format(@"SET Detailed_Description1 = '{0}',Category = '{1}',X= {2},Y = {3}, Attribute_Text = '{4}'," +
                    "Buying_Price = {5}, Assembly_Time = {6}, Discount = {7}, weight= {8}, Part_Type = 'Specials', user29 = 'M'",
                    szGroup, szDescr, izX, izY, "FunctionText:" + szDescr + ";", izCost, izTime, izMargin, izWeight);
                string szWhere = string.Format(" WHERE part_number = '{0}'", szPartNumber);
                string sqlUpdate = sqlUpdatePart + szUpdatePart + szWhere;
                u.GetTableBySQL(sqlUpdate);
                u.GetTableBySQL2(u.szSeCADSpecials, sqlUpdate);
            }
            UpdateTypeProperties(szPartNumber, szGroup, izCost,izWeight, izTime, izMargin, szDescr,
                izX);
        }
        public void CheckSpecials()
        {
            CheckForSpecialsDb();
            DataTable dt = u.GetTableBySQL2(u.szSeCADSpecials, sqlGetParts);
            if (dt != null)
            if (dt.Rows.Count > 0)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    string sPartNo = dr["part_number"].ToString();
                    string sBetriebsmittelkennzeichen = dr["user29"].ToString();
                    string values = string.Format(@"'Specials','{0}','{1}','{2}',1,'Schneider Electric',{3},{4},0,'14/07/2021',
                                'SPECIAL','{5}',{6},{7},{8},{9},'{10}')",
                                sPartNo, dr["Detailed_Description1"].ToString(),
                                dr["Category"].ToString(), dr["X"].ToString(), dr["Y"].ToString(), dr["Attribute_Text"].ToString(),
                                dr["Buying_Price"].ToString(), dr["Assembly_Time"].ToString(), dr["Discount"].ToString(),
                                dr["weight"].ToString(), sBetriebsmittelkennzeichen);
                    string sql = sqlAddPart + sqlDefaultFields + ") VALUES (" + values;
                    try
                    {
                        if (!u.IsPartExistInPartsDb(sPartNo))
                        {
                            u.GetTableBySQL(sql);
                            string desc = dr["Detailed_Description1"].ToString();
                            UpdateTypeProperties(sPartNo, desc, dr["Buying_Price"].ToString(), dr["weight"].ToString(),
                            dr["Assembly_Time"].ToString(), dr["Discount"].ToString(), dr["Attribute_Text"].ToString(),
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
                    string values = string.Format(@"'Specials','{0}','{1}','{2}',1,'Schneider Electric',{3},{4},0,'14/07/2024',
                                'SPECIAL','{5}',{6},{7},{8},{9},'{10}')",
                                sPartNo, dr["Detailed_Description1"].ToString(),
                                dr["Category"].ToString(), dr["X"].ToString(), dr["Y"].ToString(), dr["Attribute_Text"].ToString(),
                                dr["Buying_Price"].ToString(), dr["Assembly_Time"].ToString(), dr["Discount"].ToString(),
                                dr["weight"].ToString(), sBetriebsmittelkennzeichen);
                    string sql = sqlAddPart + sqlDefaultFields + ") VALUES (" + values;
                    try {
                            u.GetTableBySQL2(u.szSeCADDb, sql);
                            u.GetTableBySQL2(databaseTo, sql);
                            string desc = dr["Detailed_Description1"].ToString();
                            UpdateTypeProperties(sPartNo, desc, dr["Buying_Price"].ToString(), dr["weight"].ToString(),
                            dr["Assembly_Time"].ToString(), dr["Discount"].ToString(), dr["Attribute_Text"].ToString(),
                                dr["X"].ToString());
                    }
                    catch (Exception x)
                    {
                        u.Log("Check Specials Migration Error: " + sPartNo, "");
                    }
                }
            }
        }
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
                             dr["Assembly_Time"].ToString(), dr["Discount"].ToString(), dr["Attribute_Text"].ToString(),
                                dr["X"].ToString());
                        StringBuilder cmDescr = new StringBuilder();
                        cmDescr.Append(")" +
                                @" VALUES ('" + dr["Part_Type"].ToString() + "', '");
                        cmDescr.Append(sPartNo + @"', '");
                        cmDescr.Append(dr["Detailed_Description1"].ToString() + @"', '");
                        cmDescr.Append(dr["Category"].ToString() + @"', ");
                        cmDescr.Append(dr["Quantity_Per_Unit"].ToString() + @", '");
                        cmDescr.Append(dr["Manufacturer"].ToString() + @"', ");
                        cmDescr.Append(dr["X"].ToString() + @", ");
                        cmDescr.Append(dr["Y"].ToString() + @", ");
                        cmDescr.Append(dr["Z"].ToString() + @", '");
                        cmDescr.Append(dr["Date_Created"].ToString() + @"', '");
                        cmDescr.Append(dr["Layout_Symbol"].ToString() + @"', '");
                        cmDescr.Append(dr["Attribute_Text"].ToString() + @"', ");
                        cmDescr.Append(dr["Buying_Price"].ToString() + @", ");
                        cmDescr.Append(dr["Assembly_Time"].ToString() + @", ");
                        cmDescr.Append(dr["Discount"].ToString() + @", ");
                        cmDescr.Append(dr["weight"].ToString() + @", '");
                        cmDescr.Append(dr["User29"].ToString() + @"')");
                        string sql = sqlAddPart + sqlDefaultFields + cmDescr.ToString();

                        u.GetTableBySQL2(u.szSeCADSpecials, sql);
                    }
                }
        }
        public bool UpdateSpecial(string szPartNumber, string szGroup, string szDescr, string izX,
            string izY, string izCost, string izTime, string izMargin, string izWeight)
        {
            CheckForSpecialsDb();
            if (izX == "0" || izY == "0")
            {
                MessageBox.Show("Please make sure to set an X and Y dimension for the special before saving", u.AppTitleShort + "Specials", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            bool bSuccess = false;
            string szUpdatePart = string.Format(@"SET Detailed_Description1 = '{0}',Category = '{1}',X= {2},Y = {3}, Attribute_Text = '{4}'," +
                "Buying_Price = '{5}', Assembly_Time = '{6}', Discount = '{7}', weight= {8}, Part_Type = 'Specials', user29 = 'M'",
                    szGroup, szDescr, izX, izY, "FunctionText:" + szDescr + ";", izCost, izTime, izMargin, izWeight);
            string szWhere = string.Format(" WHERE part_number = '{0}'", szPartNumber);
            string sql = sqlUpdatePart + szUpdatePart + szWhere;
            try
            {
                u.GetTableBySQL(sql);
                u.GetTableBySQL2(u.szSeCADSpecials, sql);
                UpdateTypeProperties(szPartNumber, szGroup, izCost, izWeight, izTime, izMargin, szDescr,izX);
                bSuccess = true;
            }
            catch (Exception x)
            {
                MessageBox.Show("Error Updating Special", u.AppTitleShort + "Specials", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return bSuccess;
        }
        private void UpdateTypeProperties(string sPartNo, string sGroup, string sCost, string sWeight,
            string sTime, string sMargin, string sDescription, string sWidth)
        {
            if (sGroup == "")
            {
                sGroup = "-";
            }
            else
            {
                sGroup = sGroup.Replace("'", "''");
            }
            string sqlInsert = @"INSERT INTO TypeProperties ([TypeCounter],[TypePropertyID],[TypeProperty]) VALUES ";
            string sqlUpdate = @"UPDATE TypeProperties SET ";
            if (!u.IsPartExistInType(sPartNo))
            {
                
                // Add to type
                string szChange = string.Format(@"INSERT INTO Types ([Type],[Description],[Supplier],[GoodsGroup]) 
                                VALUES ('{0}','{1}',4,1)", sPartNo, sGroup);
                u.GetTableBySQL(szChange);
                string ncounter = u.GetStringFromTable("Types", "Counter", string.Format("Type ='{0}'", sPartNo));
                if (ncounter != "")
                {
                    //costprice
                    string sinsert = string.Format("{0} ({1},{2},'{3}')", sqlInsert, ncounter, "12000150", sCost);
                    u.GetTableBySQL(sinsert);
                    //weight
                    sinsert = string.Format("{0} ({1},{2},'{3}')", sqlInsert, ncounter, "12000070", sWeight);
                    u.GetTableBySQL(sinsert);
                    //assemblytime
                    sinsert = string.Format("{0} ({1},{2},'{3}')", sqlInsert, ncounter, "12000080", sTime);
                    u.GetTableBySQL(sinsert);
                    //discount - specials
                    sinsert = string.Format("{0} ({1},{2},'{3}')", sqlInsert, ncounter, "12000090", sMargin);
                    u.GetTableBySQL(sinsert);
                    //detailed description
                    sinsert = string.Format("{0} ({1},{2},'{3}')", sqlInsert, ncounter, "12000120", sDescription);
                    u.GetTableBySQL(sinsert);
                    //system name
                    sinsert = string.Format("{0} ({1},{2},'{3}')", sqlInsert, ncounter, "12000020", "M");
                    u.GetTableBySQL(sinsert);
                    //x dimension
                    sinsert = string.Format("{0} ({1},{2},'{3}')", sqlInsert, ncounter, "12000040", sWidth);
                    u.GetTableBySQL(sinsert);
                    //group
                    sinsert = string.Format("{0} ({1},{2},'{3}')", sqlInsert, ncounter, "12001021", "Specials");
                    u.GetTableBySQL(sinsert);
                    return;
                }
            }
            else
            {
                string szChange = string.Format(@"UPDATE Types SET [Description] = '{1}',[Supplier] = 4,[GoodsGroup] = 1 WHERE [Type] = '{0}'", sPartNo, sGroup);
                u.GetTableBySQL(szChange);
                string ncounter = u.GetStringFromTable("Types", "Counter", string.Format("Type ='{0}'", sPartNo));
                if (ncounter != "")
                {
                    //costprice
                    string supdate = sqlUpdate + string.Format("[TypePropertyID] = {1},[TypeProperty] ='{2}' WHERE [TypeCounter] = {0} AND [TypePropertyID] = {1}", ncounter, "12000150", sCost);
                    u.GetTableBySQL(supdate);
                    //weight
                    supdate = sqlUpdate + string.Format("[TypePropertyID] = {1},[TypeProperty] ='{2}' WHERE [TypeCounter] = {0} AND [TypePropertyID] = {1}", ncounter, "12000070", sWeight);
                    u.GetTableBySQL(supdate);
                    //assemblytime
                    supdate = sqlUpdate + string.Format("[TypePropertyID] = {1},[TypeProperty] ='{2}' WHERE [TypeCounter] = {0} AND [TypePropertyID] = {1}", ncounter, "12000080", sTime);
                    u.GetTableBySQL(supdate);
                    //discount - specials
                    supdate = sqlUpdate + string.Format("[TypePropertyID] = {1},[TypeProperty] ='{2}' WHERE [TypeCounter] = {0} AND [TypePropertyID] = {1}", ncounter, "12000090", sMargin);
                    u.GetTableBySQL(supdate);
                    supdate = string.Format("{0} ({1},{2},'{3}')", sqlInsert, ncounter, "12000090", sMargin);
                    u.GetTableBySQL(supdate);

                    //detailed description
                    supdate = sqlUpdate + string.Format("[TypePropertyID] = {1},[TypeProperty] ='{2}' WHERE [TypeCounter] = {0} AND [TypePropertyID] = {1}", ncounter, "12000120", sDescription);
                    u.GetTableBySQL(supdate);
                    //system name
                    supdate = sqlUpdate + string.Format("[TypePropertyID] = {1},[TypeProperty] ='{2}' WHERE [TypeCounter] = {0} AND [TypePropertyID] = {1}", ncounter, "12000020", "M");
                    u.GetTableBySQL(supdate);
                    //x dimension
                    supdate = sqlUpdate + string.Format("[TypePropertyID] = {1},[TypeProperty] ='{2}' WHERE [TypeCounter] = {0} AND [TypePropertyID] = {1}", ncounter, "12000040", sWidth);
                    u.GetTableBySQL(supdate);
                    //group
                    supdate = sqlUpdate + string.Format("[TypePropertyID] = {1},[TypeProperty] ='{2}' WHERE [TypeCounter] = {0} AND [TypePropertyID] = {1}", ncounter, "12001021", "Specials");
                    u.GetTableBySQL(supdate);

                }

            }
        }
    }
}
