/*
 * Keeps named startup profiles for a desktop program in an XML settings file, and launches the
 * program with the chosen profile's folders. Each profile is stored as rows keyed "<name>_Proj",
 * "_Symb", "_Temp", "_Int", "_Reg", "_Prog" and "_Vers", next to the global "Selected" and
 * "ProgramFolder" rows. Every read or write reloads the whole file into a new DataSet, so no table
 * is held between calls. On load, the selected profile fills the boxes; if no file exists, a
 * "Default" profile is built from the per-user registry folders instead. Starting writes the
 * folders and the viewer flag to the registry, may import a .reg file and copy interface files,
 * then runs the exe and closes the form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.Win32;

namespace SeeStarter
{
    public partial class ProfileStartForm : Form
    {
        public ProfileStartForm()
        {
            // The controls must exist before their edit menus are cleared below.
            InitializeComponent();
            // Mono gives a text box its own edit menu, which hides cmsPaths; with none, the path
            // boxes show cmsPaths as they do on Windows.
            tbProjectPath.ContextMenu = null;
            tbSymbolsPath.ContextMenu = null;
            tbTemplatesPath.ContextMenu = null;
        }

        /// <summary>
        /// The field is static, so the exe name used by OpenPage and by the process lookup in
        /// IsCAEManRunning is shared by every instance. cbVer_SelectedIndexChanged sets it to "SEE"
        /// when V8R3 is chosen.
        /// </summary>
        public static string progName = "SEE";
        /// <summary>
        /// Field initializers run before the constructor body, so the registry is queried for the
        /// V8R3 program folder while the form is built. CreateProfile copies this value into the
        /// Default profile, and choosing a version replaces it.
        /// </summary>
        public string szSEEProgramFile = GetProgramFolder("V8R3");
        public string progNameShort = "SEE";
        /// <summary>
        /// Every profile method reads and writes this one file. WriteXml creates the file but not
        /// its folder, so if the folder is missing, the writes fail and are only logged to the
        /// console.
        /// </summary>
        string sProfiles = Environment.GetFolderPath( Environment.SpecialFolder.CommonDocuments) + @"\IGE+XAO\SEE Electrical\V8R3\SeCAD\SeeStartupProfiles.xml";

        private void Form1_Load(object sender, EventArgs e)
        {
            string sPfile = string.Empty;
            // With no file yet, CreateProfile(true, ...) fills the boxes from the registry and
            // writes the Default profile. That creates the file and marks Default as selected.
            if (!File.Exists(sProfiles))
            {
                CreateProfile(true , "");
            }
            else
            {
                // If "Selected" is empty, or the file cannot be read, every box is left empty.
                sPfile = GetDefaultXMLSetting("Selected");
                if (sPfile != "")
                {
                    tbProfileName.Text = sPfile;
                    tbProjectPath.Text = GetDefaultXMLSetting(sPfile +"_Proj");
                    tbSymbolsPath.Text = GetDefaultXMLSetting(sPfile + "_Symb");
                    tbTemplatesPath.Text = GetDefaultXMLSetting(sPfile + "_Temp");
                    tbInterfacePath.Text = GetDefaultXMLSetting(sPfile + "_Int");
                    tbRegFile.Text = GetDefaultXMLSetting(sPfile + "_Reg");
                    tbProgram.Text = GetDefaultXMLSetting(sPfile + "_Prog");
                    // SelectedItem takes only a value that is one of cbVer's items, so an unknown
                    // or empty stored version leaves the selection as it was.
                    cbVer.SelectedItem = GetDefaultXMLSetting(sPfile + "_Vers");
                }
            }

            // Holding Shift while the form loads starts at once with the last project. StartSee
            // closes the form whether or not the launch happened.
            if ((ModifierKeys & Keys.Shift) != 0)
            {
                StartSee(true);
            }

            // Filled last, so the list includes a Default profile written just above.
            ListProfiles();
        }

        /// <summary>
        /// Rebuilds the list box from the distinct profile names found in the file. If the file is
        /// missing, the list is left untouched.
        /// </summary>
        private void ListProfiles()
        {
            if (File.Exists(sProfiles))
            {
                lbProfiles.Items.Clear();
                DataSet dsFile = new DataSet("Settings");

                DataTable dtFile = new DataTable("Setting");

                dtFile.Columns.Add("ProfileSetting", typeof(string));
                dtFile.Columns.Add("Value", typeof(string));

                dsFile.Tables.Add(dtFile);

                // A failed read is ignored, and the list is built from whatever rows the table
                // holds, possibly none.
                try
                {
                    dsFile.ReadXml(sProfiles);
                }
                catch (Exception)
                {
                }

                // Sorting by key fixes the order in which names are first met, so all keys of a
                // profile sit together and names appear sorted.
                DataView dv = dtFile.DefaultView;
                dv.Sort = "ProfileSetting";
                DataTable dtFiltered = dv.ToTable();

                foreach (DataRow dr in dtFiltered.Rows)
                {
                    // The text before the last '_' is taken as the profile name, e.g.
                    // "Default_Proj" gives "Default" and "My_Work_Proj" gives "My_Work".
                    string[] pro = dr["ProfileSetting"].ToString().Split('_');
                    if (pro.Length > 1)
                        pro[0] = string.Join("_", pro, 0, pro.Length - 1);
                    if (pro.Length > 0)
                    {
                        // Each profile has seven keys, and Contains keeps one entry per name.
                        if (!lbProfiles.Items.Contains(pro[0]))
                        {
                            // The two global keys contain no '_', so they pass through whole and
                            // would otherwise show as profiles. A profile actually named Selected
                            // or ProgramFolder is hidden too.
                            if (pro[0] != "Selected" && pro[0] != "ProgramFolder")
                                lbProfiles.Items.Add(pro[0]);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Writes all seven keys of a profile and marks it selected. With IsFirst, the name
        /// argument is replaced by "Default", and the values come from the V8R3 registry folders
        /// and the program folder found at construction; they are also shown in the boxes.
        /// Otherwise the values come from the boxes as the user left them. Each key goes through
        /// AddDefaultXMLSetting, so a profile of the same name is overwritten, and the file is read
        /// and written eight times.
        /// </summary>
        private void CreateProfile(bool IsFirst , string sPName)
        {
            string sProject = string.Empty;
            string sSymbols = string.Empty;
            string sTemplates = string.Empty;
            string sProg = string.Empty;
            string sInterface = string.Empty;
            string sRegFile = string.Empty;

            string sDefaultVer = string.Empty;

            if (IsFirst)
            {
                // The interface and registry-file keys stay empty for Default.
                sPName = "Default" ;
                tbProfileName.Text = sPName ;
                sProg = szSEEProgramFile;
                tbProgram.Text = szSEEProgramFile;

                sProject = GetWorkFolder("ProjectPath", "V8R3");
                tbProjectPath.Text = sProject;

                sSymbols = GetWorkFolder("SymbolPath", "V8R3");
                tbSymbolsPath.Text = sSymbols;

                sTemplates = GetWorkFolder("TemplatePath", "V8R3");
                tbTemplatesPath.Text = sTemplates;

                sDefaultVer = "V8R3";
                cbVer.Text = sDefaultVer;
            }
            else
            {
                sProg = tbProgram.Text;
                sDefaultVer = cbVer.Text;
                sProject = tbProjectPath.Text;
                sSymbols = tbSymbolsPath.Text;
                sTemplates = tbTemplatesPath.Text;
                sInterface = tbInterfacePath.Text;
                sRegFile = tbRegFile.Text;
            }
            // "Selected" is the key Form1_Load reads to choose the profile on the next start.
            AddDefaultXMLSetting("Selected", sPName);

            AddDefaultXMLSetting(sPName + "_Prog", sProg);
            AddDefaultXMLSetting(sPName + "_Vers", sDefaultVer);
            AddDefaultXMLSetting(sPName + "_Proj", sProject);
            AddDefaultXMLSetting(sPName + "_Symb", sSymbols);
            AddDefaultXMLSetting(sPName + "_Temp", sTemplates);
            AddDefaultXMLSetting(sPName + "_Int", sInterface);
            AddDefaultXMLSetting(sPName + "_Reg", sRegFile);
        }

        /// <summary>
        /// Marks the profile selected in the file and loads its seven keys into the boxes. An
        /// absent key reads back as "", which clears its box. An empty name does nothing.
        /// </summary>
        private void SetProfile(string sPfile)
        {
            if (sPfile != "")
            {
                AddDefaultXMLSetting("Selected", sPfile);
                tbProfileName.Text = sPfile;
                tbProgram.Text = GetDefaultXMLSetting(sPfile + "_Prog");
                cbVer.Text = GetDefaultXMLSetting(sPfile + "_Vers");
                tbProjectPath.Text = GetDefaultXMLSetting(sPfile + "_Proj");
                tbSymbolsPath.Text = GetDefaultXMLSetting(sPfile + "_Symb");
                tbTemplatesPath.Text = GetDefaultXMLSetting(sPfile + "_Temp");
                tbInterfacePath.Text = GetDefaultXMLSetting(sPfile + "_Int");
                tbRegFile.Text = GetDefaultXMLSetting(sPfile + "_Reg");
            }
        }

        /// <summary>
        /// Removes the seven keys of a profile and leaves "Selected" as it is. The menu handler
        /// therefore loads another profile afterwards through SetProfile.
        /// </summary>
        private void DeleteProfile(string sPfile)
        {
            if (sPfile != "")
            {
                DeleteDefaultXMLSetting(sPfile + "_Prog");
                DeleteDefaultXMLSetting(sPfile + "_Vers");
                DeleteDefaultXMLSetting(sPfile + "_Proj");
                DeleteDefaultXMLSetting(sPfile + "_Symb");
                DeleteDefaultXMLSetting(sPfile + "_Temp");
                DeleteDefaultXMLSetting(sPfile + "_Int");
                DeleteDefaultXMLSetting(sPfile + "_Reg");
            }
        }

        private void StartSeeElectrical()
        {
        }

        /// <summary>
        /// Appends one line to &lt;LogFileName&gt;.txt in the user's documents folder, creating the
        /// file on the first call. The writer is closed after each line, so no handle stays open
        /// between calls.
        /// </summary>
        public void Log(string Message , string LogFileName)
        {
            string LogDir = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            string Logfile = LogDir + "\\" + LogFileName + ".txt";
            StreamWriter sr;

            if (!File.Exists(Logfile))
            {
                sr = new StreamWriter(Logfile);
            }
            else
            {
                sr = System.IO.File.AppendText(Logfile);
            }
            sr.WriteLine(Message);
            sr.Close();
        }

        /// <summary>
        /// DataTable.Select parses its argument as an expression in which a string literal sits
        /// between single quotes. A quote inside the key is therefore doubled: It's_Proj becomes
        /// It''s_Proj. A null is passed through.
        /// </summary>
        private static string EscapeFilterValue(string sValue)
        {
            return sValue == null ? sValue : sValue.Replace("'", "''");
        }

        /// <summary>
        /// Loads the file, deletes every row whose key matches, and writes the file back; WriteXml
        /// leaves deleted rows out. Returns true whenever the write succeeds, including when no row
        /// matched. A failed read is only logged, so the file is then rewritten from whatever rows
        /// were loaded, possibly none.
        /// </summary>
        public bool DeleteDefaultXMLSetting(string sProfileName)
        {
            bool bWorked = false;
            DataSet dsFile = new DataSet("Settings");

            DataTable dtFile = new DataTable("Setting");

            dtFile.Columns.Add("ProfileSetting", typeof(string));
            dtFile.Columns.Add("Value", typeof(string));

            dsFile.Tables.Add(dtFile);

            try
            {
                dsFile.ReadXml(sProfiles);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Source + " : " + ex.Message);
            }


            // The table's CaseSensitive is left at its default of false, so "default_Proj" also
            // matches a row keyed "Default_Proj".
            DataRow[] drFiltered = dtFile.Select("ProfileSetting = '" + EscapeFilterValue(sProfileName) + "'");

            if (drFiltered.Length != 0)
            {
                for (int i = 0; i < drFiltered.Length; i++)
                {
                    drFiltered[i].Delete();
                }
            }

            try
            {
                dsFile.WriteXml(sProfiles);
                bWorked = true;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Source + " : " + ex.Message);
            }
            return bWorked;
        }

        /// <summary>
        /// Inserts or updates one key. It loads the file and adds a row when the key is absent;
        /// otherwise it keeps the first matching row, deletes any duplicates, and overwrites the
        /// value. Then it writes the whole file back and returns true only if that write succeeds.
        /// A missing file makes ReadXml throw, which is logged; the table then holds just the new
        /// row, and writing it creates the file.
        /// </summary>
        public bool AddDefaultXMLSetting(string sProfileFolder, string sPath)
        {
            bool bWorked = false;

            DataSet dsFile = new DataSet("Settings");

            DataTable dtFile = new DataTable("Setting");

            dtFile.Columns.Add("ProfileSetting", typeof(string));
            dtFile.Columns.Add("Value", typeof(string));

            dsFile.Tables.Add(dtFile);

            try
            {
                dsFile.ReadXml(sProfiles);

            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Source + " : " + ex.Message);
            }

            DataRow[] drFiltered = dtFile.Select("ProfileSetting = '" + EscapeFilterValue(sProfileFolder) + "'");

            if (drFiltered.Length == 0)
            {
                DataRow dr = dtFile.NewRow();
                dr["ProfileSetting"] = sProfileFolder;
                dr["Value"] = sPath;

                dtFile.Rows.Add(dr);
            }
            else
            {
                for (int i = 0; i < drFiltered.Length; i++)
                {
                    if (i != 0)
                        drFiltered[i].Delete();
                }
                // Rewriting the key also gives the stored row the caller's spelling when it
                // matched only by case.
                drFiltered[0]["ProfileSetting"] = sProfileFolder;
                drFiltered[0]["Value"] = sPath;
            }
            try
            {
                // The file gets a Settings root holding one Setting element per row, with
                // ProfileSetting and Value children.
                dsFile.WriteXml(sProfiles);
                bWorked = true;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Source + " : " + ex.Message);
            }

            return bWorked;
        }

        /// <summary>
        /// Returns the Value of the first row whose key matches, or "" when the key is absent.
        /// Unlike the writers, a missing or unreadable file returns "" at once instead of going on
        /// with a partial table.
        /// </summary>
        public string GetDefaultXMLSetting(string text)
        {
            DataSet dsFile = new DataSet("Settings");

            DataTable dtFile = new DataTable("Setting");

            dtFile.Columns.Add("ProfileSetting", typeof(string));
            dtFile.Columns.Add("Value", typeof(string));

            dsFile.Tables.Add(dtFile);

            try
            {
                dsFile.ReadXml(sProfiles);

            }
            catch (Exception)
            {
                return "";
            }

            DataRow[] drFiltered = dtFile.Select("ProfileSetting = '" + EscapeFilterValue(text) + "'");

            if (drFiltered.Length != 0)
            {
                // A row without a Value holds DBNull, which prints as "".
                return drFiltered[0]["Value"].ToString();
            }
            return @"";
        }

        /// <summary>
        /// Reads one folder value, such as ProjectPath, SymbolPath or TemplatePath, from the
        /// version's Folders key under HKEY_CURRENT_USER\SOFTWARE. The result ends in exactly one
        /// backslash: C:\Data\Projects\\ becomes C:\Data\Projects\. A missing key or value raises
        /// inside the try and gives "", not a lone backslash.
        /// </summary>
        public static string GetWorkFolder(string sProjTempSymb , string sVer)
        {
            string ret = string.Empty;
            string sRoot = string.Empty;

            RegistryKey SoftwareKey = Registry.CurrentUser.OpenSubKey(@"SOFTWARE");
            // V8R3 is read from a different vendor branch of the registry than the earlier
            // versions listed in cbVer.
            if (sVer == "V8R3")
                sRoot = "IGE+XAO\\SEE Electrical\\Version " + @"V8R3" + "\\Folders\\";
            else
                sRoot = string.Format("CAE Development\\SEE Electrical\\Version {0}\\Folders\\", sVer);

            try
            {
                ret = SoftwareKey.OpenSubKey(sRoot).GetValue(sProjTempSymb).ToString().TrimEnd('\\') + "\\";
            }
            catch (Exception)
            {
            }
            return ret;
        }

        /// <summary>
        /// The ProgramFiles(x86) variable is set only on 64-bit Windows, so its presence serves as
        /// the test.
        /// </summary>
        static bool Is64bitOS
        {
            get { return System.Environment.GetEnvironmentVariable("ProgramFiles(x86)") != null; }
        }

        /// <summary>
        /// The exe name is joined to the program path, with or without its trailing backslash:
        /// C:\App plus SEE gives C:\App\SEE.exe. Shows the error and returns false if the process
        /// cannot be started.
        /// </summary>
        public bool OpenPage(string sProjName)
        {
            try
            {
                Process p = new Process();
                p.StartInfo.FileName = Path.Combine(tbProgram.Text, progName + ".exe");

                // With no project, or a project named "File1", the program starts without
                // arguments. Otherwise the quoted project follows /P, and /PG 1 is added.
                if (sProjName != "" && sProjName != "File1")
                    p.StartInfo.Arguments = @"/P """ + sProjName + @""" /PG 1";

                 // Start returns once the process is launched; nothing waits for it.
                 p.Start();
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error starting " + progName + ": " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Returns the File1 entry of the version's Recent File List key under
        /// HKEY_CURRENT_USER\SOFTWARE. If the key or value is missing, the null dereference is
        /// caught and "" is returned.
        /// </summary>
        public static string GetLastProject(string sVer)
        {
            string ret = string.Empty;
            string sRoot = string.Empty;
            try
            {
                RegistryKey SoftwareKey = Registry.CurrentUser.OpenSubKey(@"SOFTWARE");
                if (sVer == "V8R3")
                    sRoot = string.Format("IGE+XAO\\SEE Electrical\\Version {0}\\Recent File List\\", sVer);
                else
                    sRoot = string.Format("CAE Development\\SEE Electrical\\Version {0}\\Recent File List\\", sVer);

                ret = SoftwareKey.OpenSubKey(sRoot).GetValue("File1").ToString();
            }
            catch (Exception) 
            {
            }
            return ret;
        }

        /// <summary>
        /// Reads the App Paths "Path" value. If that fails, it falls back to the open command of
        /// the .sep file type with the quoted %1 and the quotes removed, and takes the folder of
        /// the exe, e.g. "C:\App\SEE.exe" "%1" gives C:\App\. Returns "" if both lookups fail.
        /// </summary>
        public static string GetProgramFolder(string sVer)
        {
            string ret = string.Empty;
            string sRoot = string.Empty;
            try
            {
                RegistryKey SoftwareKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE");

                if (Is64bitOS)
                {
                    if (sVer == "V8R3")
                        sRoot = "Microsoft\\Windows\\CurrentVersion\\App Paths\\SEE.exe\\";
                    else
                        sRoot = "Microsoft\\Windows\\CurrentVersion\\App Paths\\CAEManager.exe\\";
                }
                else
                {
                    if (sVer == "V8R3")
                        sRoot = "Microsoft\\Windows\\CurrentVersion\\App Paths\\SEE.exe\\";
                    else
                        sRoot = "Microsoft\\Windows\\CurrentVersion\\App Paths\\CAEManager.exe\\";
                }
                // Any failure here, such as a missing App Paths key or Path value, moves to the
                // file-association lookup in the catch.
                ret = SoftwareKey.OpenSubKey(sRoot).GetValue("Path").ToString();
            }
            catch (Exception)
            {
                RegistryKey filetype_key = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(@".sep");

                if (filetype_key != null)
                {
                    string handlerName = "";
                    // GetValue("") reads the key's default value, which names the handler class
                    // for .sep files.
                    object defaultVal = filetype_key.GetValue("");
                    if (defaultVal != null)
                    {
                        handlerName = defaultVal.ToString();
                    }

                    if (!String.IsNullOrEmpty(handlerName))
                    {
                        filetype_key = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(handlerName + "\\shell\\open\\command");

                        if (filetype_key != null)
                        {
                            defaultVal = filetype_key.GetValue("");
                            if (defaultVal != null)
                            {
                                handlerName = defaultVal.ToString();
                                handlerName = handlerName.Replace("\"%1\"", "");
                                handlerName = handlerName.Trim().Trim('"');
                                // With no backslash, LastIndexOf gives -1, so Substring(0, 0)
                                // returns "" instead of throwing.
                                ret = handlerName.Substring(0, handlerName.LastIndexOf('\\') + 1);
                            }
                        }
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// Looks for any process whose name matches progName, given without ".exe", and returns
        /// true if one is found. A lookup error is shown to the user and counts as not running.
        /// </summary>
        public static bool IsCAEManRunning()
        {
            try
            {
                Process processStartedByMe = Process.GetProcessesByName(progName).FirstOrDefault();
                if (processStartedByMe == null)
                {
                    return false;
                }
                return true;
            }
            catch (Exception failure)
            {
                MessageBox.Show(failure.Message);
                return false;
            }
        }

        private void btSearchProj_Click(object sender, EventArgs e)
        {
            // A cancelled dialog returns "" and leaves the box as it was.
            string folderName = getFolder();
            if (folderName != "")
            {
                tbProjectPath.Text = AddSlash(folderName);
            }
        }

        /// <summary>
        /// Ends the path with exactly one backslash: C:\Data and C:\Data\\ both give C:\Data\.
        /// Every folder picked in a dialog goes through this.
        /// </summary>
        private string AddSlash(string sPath)
        {
            return sPath.TrimEnd('\\') + "\\";
        }

        /// <summary>
        /// Shows a folder picker and returns its path, or "" on cancel; callers treat "" as "do
        /// nothing".
        /// </summary>
        private string getFolder()
        {
            var fs = new FolderBrowserDialog();
            fs.Description = "See Electrical Folder";
            if (fs.ShowDialog() == DialogResult.OK)
            {
                return fs.SelectedPath;
            }
            return "";
        }

        private void btSearchSymb_Click(object sender, EventArgs e)
        {
            string folderName = getFolder();
            if (folderName != "")
            {
                tbSymbolsPath.Text = AddSlash(folderName);
            }
        }

        private void btSearchTempl_Click(object sender, EventArgs e)
        {
            string folderName = getFolder();
            if (folderName != "")
            {
                tbTemplatesPath.Text = AddSlash(folderName);
            }
        }

        /// <summary>
        /// Saves the boxes under the typed name, which creates or overwrites that profile and
        /// selects it, then refreshes the list. An empty name is ignored.
        /// </summary>
        private void btAddNew_Click(object sender, EventArgs e)
        {
            if (tbProfileName.Text != "")
            {
                CreateProfile(false, tbProfileName.Text);
                ListProfiles();
            }
        }

        private void lbProfiles_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedIndex is -1 when nothing is selected, so only a real pick loads a profile
            // and writes it as selected.
            if (lbProfiles.SelectedIndex > -1)
            {
                SetProfile(lbProfiles.SelectedItem.ToString());
            }
        }

        private void btDelete_Click(object sender, EventArgs e)
        {
            if (tbProfileName.Text != "" && tbProfileName.Text != "Default")
            {
                DeleteProfile(tbProfileName.Text);
                ListProfiles();
                SetProfile(lbProfiles.Items[0].ToString());
            }
        }

        /// <summary>
        /// Launches only when the project, symbols and templates folders all exist. The steps run
        /// in order: registry folders, the ProgramFolder key, the optional .reg import, the
        /// optional interface copy, then the launch, so the program starts after its settings are
        /// in place. The form closes in every case, even when a folder is missing and nothing
        /// starts.
        /// </summary>
        private void StartSee(bool IsOpenLastPage)
        {
            string sValue;
            if (Directory.Exists(tbProjectPath.Text) &&
                Directory.Exists(tbSymbolsPath.Text) &&
                Directory.Exists(tbTemplatesPath.Text))
            {
                SetFolders(cbVer.Text, tbProjectPath.Text, tbSymbolsPath.Text, tbTemplatesPath.Text);

                AddDefaultXMLSetting("ProgramFolder" , tbProgram.Text);

                // File.Exists is false for an empty or missing path, so the import is skipped.
                if (File.Exists(tbRegFile.Text))
                {
                    ApplyRegSettings(tbRegFile.Text);
                }

                // An empty or missing interface folder skips the copy in the same way.
                if( Directory.Exists(tbInterfacePath.Text))
                {
                    // The target is the folder named after the selected version under the common
                    // documents path; for example, V8R3 gives a folder ending in \V8R3\.
                    string sDestInterfaceFldr = Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments) + string.Format(@"\IGE+XAO\SEE Electrical\{0}\", cbVer.Text);
                    CopyInterfaceFiles(sDestInterfaceFldr, tbInterfacePath.Text);
                }

                if (IsOpenLastPage)
                {
                    // GetLastProject gives "" when nothing is recorded, and OpenPage then starts
                    // with no project.
                    sValue = GetLastProject(cbVer.Text);
                    OpenPage(sValue);
                }
                else
                {
                    OpenPage("");
                }
            }
            Close();
        }

        private void ApplyRegSettings(string sRegFile)
        {
            // /s imports without a prompt. The path is quoted so that spaces in it survive.
            string param = string.Format(@"/s ""{0}""", sRegFile);
            // Waiting for regedit to exit keeps the imported values ahead of the launch that
            // follows.
            Process.Start("regedit.exe", param).WaitForExit();
        }

        /// <summary>
        /// Copies only the top-level files of the source folder into sDest, not its subfolders, and
        /// overwrites files of the same name. Files ending in .reg, in any case, are skipped. The
        /// first failing copy shows a message and stops the rest.
        /// </summary>
        private void CopyInterfaceFiles(string sDest, string sSourceFldr)
        {
            string[] files = System.IO.Directory.GetFiles(sSourceFldr);

            try
            {
                foreach (string s in files)
                {
                    if (System.IO.Path.GetExtension(s).ToUpper() != ".REG")
                    {
                        string fileName = System.IO.Path.GetFileName(s);
                        string destFile = System.IO.Path.Combine(sDest, fileName);
                        System.IO.File.Copy(s, destFile , true);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error copying interface files: " + ex.Message);
            }
        }

        private void btStart_Click(object sender, EventArgs e)
        {
            // Starts without opening a project.
            StartSee(false);
        }

        /// <summary>
        /// Both keys are opened under HKEY_CURRENT_USER for writing. A failing write, or a key that
        /// is missing, skips the rest, including the viewer flag, and is reported. The flag is
        /// stored as the string "True" or "False".
        /// </summary>
        private void SetFolders(string sVer, string sP, string sS, string sT)
        {
            string sRoot = string.Empty;
            string sLicensePath = string.Empty;
            // This parent key is opened read-only; the two subkeys below are opened for writing
            // from it.
            RegistryKey SoftwareKey = Registry.CurrentUser.OpenSubKey(@"SOFTWARE");
            if (sVer == "V8R3")
            {
                sRoot = string.Format(@"IGE+XAO\SEE Electrical\Version {0}\Folders\", sVer);
                sLicensePath = string.Format(@"IGE+XAO\SEE Electrical\Version {0}\License\General", sVer);
            }
            else
            {
                sRoot = string.Format(@"CAE Development\SEE Electrical\Version {0}\Folders\", sVer);
                sLicensePath = string.Format(@"CAE Development\SEE Electrical\Version {0}\License\General", sVer);
            }

            // OpenSubKey returns null for a missing key. The null is then dereferenced inside the
            // try, so it is reported rather than thrown.
            RegistryKey rk = SoftwareKey.OpenSubKey(sRoot, RegistryKeyPermissionCheck.ReadWriteSubTree);
            RegistryKey lk = SoftwareKey.OpenSubKey(sLicensePath, RegistryKeyPermissionCheck.ReadWriteSubTree);
            SoftwareKey.Close();

            try
            {
                rk.SetValue("ProjectPath", sP, RegistryValueKind.String);
                rk.SetValue("SymbolPath", sS, RegistryValueKind.String);
                rk.SetValue("TemplatePath", sT, RegistryValueKind.String);


                if (cbViewer.Checked)
                {
                    lk.SetValue("UseAsViewerApplication", "True", RegistryValueKind.String);
                }
                else
                {
                    lk.SetValue("UseAsViewerApplication", "False", RegistryValueKind.String);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error writing the folders of " + sVer + " to the registry: " + ex.Message);
            }
            finally
            {
                // Closing the keys writes their values out before the registry file is imported.
                if (rk != null)
                    rk.Close();
                if (lk != null)
                    lk.Close();
            }
        }

        private void deleteProfileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Deletes the profile named in the box, which may differ from the list selection, then
            // loads the first remaining profile so that "Selected" names one that exists. The name
            // "Default" is refused here.
            if (tbProfileName.Text != "" && tbProfileName.Text != "Default")
            {
                DeleteProfile(tbProfileName.Text);
                ListProfiles();
                SetProfile(lbProfiles.Items[0].ToString());
            }
        }

        private void tbProgram_TextChanged(object sender, EventArgs e)
        {
            // Each change, including every keystroke and every profile load, rewrites the whole
            // settings file with the new ProgramFolder value.
            AddDefaultXMLSetting("ProgramFolder", tbProgram.Text);
        }

        private void btStartProj_Click(object sender, EventArgs e)
        {
            // Opens the project recorded as most recent for the selected version.
            StartSee(true);
        }

        private void btProg_Click(object sender, EventArgs e)
        {
            string folderName = getFolder();
            if (folderName != "")
            {
                // This box holds the folder that OpenPage joins with the exe name.
                tbProgram.Text = AddSlash(folderName);
            }
        }

        /// <summary>
        /// Takes the parent of the path in the form's active control and points all three path
        /// boxes at its Projects, Symbols and Templates subfolders. For example, C:\Data\Projects\
        /// is trimmed to C:\Data\Projects, whose last backslash is at index 7, which gives C:\Data
        /// and then C:\Data\Projects\, C:\Data\Symbols\ and C:\Data\Templates\.
        /// </summary>
        private void copyThisRootPathToOthersToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string sRoot = string.Empty;
            
            string sRootD = this.ActiveControl.Text.TrimEnd('\\');

            // A path with no backslash after trimming has no parent, so the boxes stay unchanged.
            if (LastIndexOf(sRootD, '\\') == -1)
                return;

            sRoot = sRootD.Substring(0, LastIndexOf(sRootD , '\\'));

            tbProjectPath.Text = sRoot + @"\Projects\";
            tbSymbolsPath.Text = sRoot + @"\Symbols\";
            tbTemplatesPath.Text = sRoot + @"\Templates\";

        }

        /// <summary>
        /// Scans the whole string and keeps the index of the last match, or -1 if there is none.
        /// </summary>
        private int LastIndexOf(string s, char c)
        {
            int lastIndex = -1;
            int currentIndex = 0;

            foreach (char temp in s)
            {
                if (c == temp)
                    lastIndex = currentIndex;
                currentIndex++;
            }
            return lastIndex;
        }

        private void btSearchInterface_Click(object sender, EventArgs e)
        {
            string folderName = getFolder();
            if (folderName != "")
            {
                tbInterfacePath.Text = AddSlash(folderName);
            }
        }

        private void btSearchReg_Click(object sender, EventArgs e)
        {
            // Picks the .reg file that StartSee imports; a cancel leaves the box unchanged.
            OpenFileDialog openFileDialog1 = new OpenFileDialog();

            openFileDialog1.Filter = "Registry files (*.reg)|*.reg|All files (*.*)|*.*";
            // FilterIndex is 1-based, so .reg files are listed first.
            openFileDialog1.FilterIndex = 1;
            openFileDialog1.RestoreDirectory = true;

            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    tbRegFile.Text = openFileDialog1.FileName;
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Error: Could not read file from disk: " + ex.Message);
                }
            }
        }

        /// <summary>
        /// Stores the program folder found for the newly chosen version in szSEEProgramFile.
        /// tbProgram is not changed, and its text is what OpenPage uses.
        /// </summary>
        private void cbVer_SelectedIndexChanged(object sender, EventArgs e)
        {
            szSEEProgramFile = GetProgramFolder(cbVer.Text);
            if (cbVer.Text == @"V8R3")
            {
                ProfileStartForm.progName = "SEE";
                progNameShort = "SEE";
            }
        }
    }
}
