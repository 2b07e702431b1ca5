/*
 * Drives ProfileStartForm end to end against the registry and the file system. The constructor
 * seeds the keys and folders, and each test opens the form and sets its controls by field name or
 * clicks its items. It then checks the boxes, the saved XML settings, the registry as another
 * process reads it, and the lines that SEE.exe appends to SEE-started.txt. Dispose removes the
 * per-test files and is also called first by the constructor, while the Cleanup fixture deletes
 * the registry keys once after the whole class. The tests that start the program rely on the
 * current directory being the test binaries folder.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using SeeStarter;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Each test plays the CAD program's installation (registry keys, sample folders under the
    /// home folder, the SEE.exe stand-in beside the tests), then works the launcher window as
    /// Program builds it.
    /// </summary>
    public class LauncherTests : IDisposable, IClassFixture<LauncherTests.Cleanup>
    {
        /// <summary>
        /// Rooted at the file system root, not the home folder; the settings XML and the copied
        /// interface file go beneath it.
        /// </summary>
        const string sDocs = "/IGE+XAO/SEE Electrical/V8R3/";
        const string sSettings = sDocs + "SeCAD/SeeStartupProfiles.xml";
        /// <summary>
        /// Every folder, recent-file and license key used by the tests is built from this prefix.
        /// </summary>
        const string sV8R3 = @"SOFTWARE\IGE+XAO\SEE Electrical\Version V8R3\";
        const string sAppPaths = @"SOFTWARE\Microsoft\Windows\CurrentVersion\App Paths\";
        /// <summary>
        /// The test binaries folder with exactly one trailing slash; FirstStart expects the Program
        /// box and Default_Prog to equal this exact string.
        /// </summary>
        static readonly string sBin = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/') + "/";
        /// <summary>
        /// Holds the sample project, symbol and template folders, and is deleted recursively in
        /// Dispose.
        /// </summary>
        readonly string sRoot = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "SeeStarterTests");
        /// <summary>
        /// Appended to by SEE.exe on every start, so its presence is how a test knows the program
        /// was started.
        /// </summary>
        readonly string sStarted = Path.Combine(sBin, "SEE-started.txt");

        /// <summary>
        /// Keys are named as the launcher names them: Mono takes a trailing backslash for another key.
        /// </summary>
        public LauncherTests()
        {
            // Clears what an earlier test may have left, so each test starts with no settings
            // file, no start record and no sample folders.
            Dispose();
            Directory.CreateDirectory(sDocs + "SeCAD");
            foreach (string s in new[] { "Projects", "Symbols", "Templates" })
                Directory.CreateDirectory(Path.Combine(sRoot, s));
            using (RegistryKey rk = Registry.CurrentUser.CreateSubKey(sV8R3 + @"Folders\"))
            {
                // The three paths end in no backslash, two backslashes and one backslash;
                // FirstStart expects each box to show exactly one, so sRoot/Symbols with two
                // backslashes must come back with one.
                rk.SetValue("ProjectPath", sRoot + "/Projects");
                rk.SetValue("SymbolPath", sRoot + @"/Symbols\\");
                rk.SetValue("TemplatePath", sRoot + @"/Templates\");
            }
            // File1 is the project that the start-last-project tests expect after /P; its name has
            // a space so that the quoting of the argument is tested.
            using (RegistryKey rk = Registry.CurrentUser.CreateSubKey(sV8R3 + @"Recent File List\"))
                rk.SetValue("File1", sRoot + "/Projects/Last one.sep");
            // The key outlives each test, so the viewer flag is removed here to let the Start
            // tests tell whether it was written; false makes a missing value no error.
            using (RegistryKey rk = Registry.CurrentUser.CreateSubKey(sV8R3 + @"License\General"))
                rk.DeleteValue("UseAsViewerApplication", false);
            // Points the launcher at the test binaries, so the program it starts is the SEE.exe
            // there and the default Program box equals sBin.
            using (RegistryKey rk = Registry.LocalMachine.CreateSubKey(sAppPaths + @"SEE.exe\"))
                rk.SetValue("Path", sBin);
            // Process.Start finds regedit.exe by its bare name in the current folder.
            Directory.SetCurrentDirectory(sBin);
        }

        /// <summary>
        /// Keys stay until the class is done: Mono keeps a key that the launcher leaves open, and a
        /// key deleted and made again would not be the one that it reads.
        /// </summary>
        public void Dispose()
        {
            // Forms left open by a failed test are disposed; the list is copied first because
            // disposing a form changes Application.OpenForms while it is being enumerated.
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                f.Dispose();
            File.Delete(sSettings);
            File.Delete(sStarted);
            // The interface file that the Start test expects to be copied into the documents
            // folder.
            File.Delete(sDocs + "SeeStarterTests.ini");
            if (Directory.Exists(sRoot))
                Directory.Delete(sRoot, true);
        }

        /// <summary>
        /// Used as a class fixture, so xUnit disposes it once after all tests of the class, and the
        /// keys survive between tests as the Dispose note requires.
        /// </summary>
        public class Cleanup : IDisposable
        {
            public void Dispose()
            {
                // false makes each delete succeed even when a test never created that key.
                Registry.CurrentUser.DeleteSubKeyTree(@"SOFTWARE\IGE+XAO", false);
                Registry.LocalMachine.DeleteSubKeyTree(sAppPaths + "SEE.exe", false);
                Registry.LocalMachine.DeleteSubKeyTree(sAppPaths + "CAEManager.exe", false);
                // .sep and its ProgID exist only after the fallback test has made them.
                Registry.ClassesRoot.DeleteSubKeyTree(".sep", false);
                Registry.ClassesRoot.DeleteSubKeyTree("SeeStarterTests.Project", false);
            }
        }

        /// <summary>
        /// Each test gets a new form that is already shown, since the tests read state that is set
        /// while it opens, and the Shift test expects the start to happen during Open.
        /// </summary>
        static ProfileStartForm Open()
        {
            var f = new ProfileStartForm();
            f.Show();
            Ui.Pump();
            return f;
        }

        static TextBox Box(Form f, string sName)
        {
            return Ui.Field<TextBox>(f, sName);
        }

        static void Click(Form f, string sName)
        {
            Ui.Field<ToolStripItem>(f, sName).PerformClick();
            Ui.Pump();
        }

        static string[] Listed(Form f)
        {
            // The profile names in the order the list box shows them.
            return Ui.Field<ListBox>(f, "lbProfiles").Items.Cast<string>().ToArray();
        }

        /// <summary>
        /// Only the name and project boxes are set, so an added profile takes whatever symbol and
        /// template paths the form shows, as LaterStart expects for alpha.
        /// </summary>
        static void AddProfile(Form f, string sName, string sProject)
        {
            Box(f, "tbProfileName").Text = sName;
            Box(f, "tbProjectPath").Text = sProject;
            Ui.Field<Button>(f, "btAddNew").PerformClick();
        }

        /// <summary>
        /// The command lines that the SEE.exe stand-in was started with.
        /// </summary>
        string[] Started()
        {
            // Requiring a trailing newline lets the wait pass only once a whole line has been
            // appended, not while the file is still being written.
            Assert.True(Ui.WaitFor(() => File.Exists(sStarted) && File.ReadAllText(sStarted).EndsWith("\n")), "SEE.exe was not started");
            return File.ReadAllLines(sStarted);
        }

        [Fact]
        public void FirstStartBuildsTheDefaultProfileFromTheRegistry()
        {
            var f = Open();
            Assert.Equal("Default", Box(f, "tbProfileName").Text);
            Assert.Equal(sRoot + @"/Projects\", Box(f, "tbProjectPath").Text);
            Assert.Equal(sRoot + @"/Symbols\", Box(f, "tbSymbolsPath").Text);
            Assert.Equal(sRoot + @"/Templates\", Box(f, "tbTemplatesPath").Text);
            Assert.Equal(sBin, Box(f, "tbProgram").Text);
            Assert.Equal("V8R3", Ui.Field<ComboBox>(f, "cbVer").Text);
            Assert.Equal(new[] { "Default" }, Listed(f));
            // The first start also writes the settings file: the Default profile is stored under
            // keys named Default_ plus a suffix and is made the Selected one.
            Assert.Equal("Default", f.GetDefaultXMLSetting("Selected"));
            Assert.Equal(sRoot + @"/Symbols\", f.GetDefaultXMLSetting("Default_Symb"));
            Assert.Equal(sBin, f.GetDefaultXMLSetting("Default_Prog"));
            Assert.Equal(sBin, f.GetDefaultXMLSetting("ProgramFolder"));
        }

        [Fact]
        public void LaterStartRestoresTheSelectedProfileAndListsAllAlphabetically()
        {
            var f = Open();
            AddProfile(f, "Zulu", sRoot + @"/Z\");
            // The version changes between the two adds, so only alpha, added last, is stored with
            // V8R2.
            Ui.Field<ComboBox>(f, "cbVer").SelectedItem = "V8R2";
            AddProfile(f, "alpha", sRoot + @"/A\");
            // Disposing and reopening makes the second form read everything back from the settings
            // file.
            f.Dispose();
            var g = Open();
            Assert.Equal("alpha", Box(g, "tbProfileName").Text);
            Assert.Equal(sRoot + @"/A\", Box(g, "tbProjectPath").Text);
            Assert.Equal(sRoot + @"/Symbols\", Box(g, "tbSymbolsPath").Text);
            Assert.Equal("V8R2", Ui.Field<ComboBox>(g, "cbVer").Text);
            // The order is alphabetical without regard to case: an ordinal sort would put Default
            // and Zulu before alpha.
            Assert.Equal(new[] { "alpha", "Default", "Zulu" }, Listed(g));
        }

        [Fact]
        public void AddNewStoresOrOverwritesAProfileAndIgnoresAnEmptyName()
        {
            var f = Open();
            AddProfile(f, "Work", sRoot + @"/W1\");
            // A second add under the same name replaces Work_Proj rather than listing Work twice.
            AddProfile(f, "Work", sRoot + @"/W2\");
            Assert.Equal(new[] { "Default", "Work" }, Listed(f));
            Assert.Equal(sRoot + @"/W2\", f.GetDefaultXMLSetting("Work_Proj"));
            Assert.Equal("Work", f.GetDefaultXMLSetting("Selected"));
            // The file is compared whole, so an add with an empty name must neither write a
            // profile nor change Selected.
            string sBefore = File.ReadAllText(sSettings);
            AddProfile(f, "", sRoot + @"/W3\");
            Assert.Equal(sBefore, File.ReadAllText(sSettings));
            Assert.Equal(new[] { "Default", "Work" }, Listed(f));
        }

        [Fact]
        public void ChoosingAProfileLoadsItAndMakesItTheSelectedOne()
        {
            var f = Open();
            // An underscore in the name, since the stored keys are themselves joined to their
            // suffix by an underscore.
            AddProfile(f, "My_Work", sRoot + @"/W\");
            // Setting SelectedItem raises the selection change, which the test expects to load
            // that profile into the boxes and store it as Selected.
            Ui.Field<ListBox>(f, "lbProfiles").SelectedItem = "Default";
            Assert.Equal("Default", Box(f, "tbProfileName").Text);
            Assert.Equal(sRoot + @"/Projects\", Box(f, "tbProjectPath").Text);
            Assert.Equal("Default", f.GetDefaultXMLSetting("Selected"));
            Ui.Field<ListBox>(f, "lbProfiles").SelectedItem = "My_Work";
            Assert.Equal(sRoot + @"/W\", Box(f, "tbProjectPath").Text);
        }

        [Fact]
        public void DeleteRemovesTheShownProfileButNeverDefault()
        {
            var f = Open();
            AddProfile(f, "Work", sRoot + @"/W\");
            // Deletes the profile shown in the boxes, Work here; afterwards Default is shown and
            // selected, and Work's keys read as empty.
            Click(f, "deleteProfileToolStripMenuItem");
            Assert.Equal(new[] { "Default" }, Listed(f));
            Assert.Equal("", f.GetDefaultXMLSetting("Work_Proj"));
            Assert.Equal("Default", Box(f, "tbProfileName").Text);
            Assert.Equal(sRoot + @"/Projects\", Box(f, "tbProjectPath").Text);
            Assert.Equal("Default", f.GetDefaultXMLSetting("Selected"));
            // A second delete, with Default shown, leaves the list and Default's keys as they
            // were.
            Click(f, "deleteProfileToolStripMenuItem");
            Assert.Equal(new[] { "Default" }, Listed(f));
            Assert.Equal(sRoot + @"/Projects\", f.GetDefaultXMLSetting("Default_Proj"));
        }

        [Fact]
        public void CopyRootPathPutsTheThreeFoldersUnderTheFocusedBoxsParent()
        {
            var f = Open();
            TextBox tb = Box(f, "tbSymbolsPath");
            // The parent is everything up to the last backslash before the final folder,
            // D:\Work\Job\ here, and each of the three boxes gets that parent plus its own folder
            // name and a backslash.
            tb.Text = @"D:\Work\Job\Symbols\";
            // The box's centre in screen coordinates, where the mouse is sent.
            System.Drawing.Point p = tb.PointToScreen(new System.Drawing.Point(tb.Width / 2, tb.Height / 2));
            // Another menu would hold the test until Escape closes it.
            var escape = new Timer { Interval = 3000 };
            // The timer stops itself first, so Escape is sent at most once, three seconds after
            // the start.
            escape.Tick += (s, e) => { escape.Stop(); Ui.Run("xdotool", "key Escape"); };
            escape.Start();
            // Click into the box, then open its menu as a user does.
            Ui.Run("xdotool", "mousemove " + p.X + " " + p.Y + " click 1 click 3");
            Assert.True(Ui.WaitFor(() => Ui.Field<ContextMenuStrip>(f, "cmsPaths").Visible, 2000), "The path menu did not open");
            // Stopped once the path menu is open, so Escape cannot close it before the copy item
            // is clicked.
            escape.Stop();
            Click(f, "copyThisRootPathToOthersToolStripMenuItem");
            Assert.Equal(@"D:\Work\Job\Projects\", Box(f, "tbProjectPath").Text);
            Assert.Equal(@"D:\Work\Job\Symbols\", tb.Text);
            Assert.Equal(@"D:\Work\Job\Templates\", Box(f, "tbTemplatesPath").Text);
            // A path without a backslash changes nothing.
            tb.Text = "Symbols";
            Click(f, "copyThisRootPathToOthersToolStripMenuItem");
            Assert.Equal(@"D:\Work\Job\Projects\", Box(f, "tbProjectPath").Text);
        }

        [Fact]
        public void BrowseButtonsPutTheChosenPathIntoTheirBox()
        {
            var f = Open();
            string sChosen = Path.Combine(sRoot, "Chosen");
            Directory.CreateDirectory(sChosen);
            // The folder dialog is modal, so its answer is set up before the button is pressed,
            // matched by the dialog's title.
            Ui.Answer(d => d.Text == "Browse For Folder", d =>
            {
                // These names are the dialog's internal fields and controls, so they depend on the
                // WinForms implementation in use.
                object dialog = Ui.Field<object>(d, "owner");
                TreeView tv = Ui.Field<TreeView>(dialog, "folderBrowserTreeView");
                tv.GetType().GetProperty("SelectedPath").SetValue(tv, sChosen);
                Ui.Field<Button>(dialog, "okButton").PerformClick();
            });
            Ui.Field<Button>(f, "btSearchSymb").PerformClick();
            // The chosen folder comes back with a backslash appended, like the other path boxes.
            Assert.Equal(sChosen + @"\", Box(f, "tbSymbolsPath").Text);

            string sReg = Path.Combine(sRoot, "profile.reg");
            // Only the chosen path is checked here, so the file's content does not matter.
            File.WriteAllText(sReg, "REGEDIT4");
            // The open-file dialog is matched by its form type name rather than by its title.
            Ui.Answer(d => d.GetType().Name == "DialogForm", d =>
            {
                object dialog = Ui.Field<object>(d, "owner");
                Ui.Field<ComboBox>(dialog, "fileNameComboBox").Text = sReg;
                Ui.Field<Button>(dialog, "openSaveButton").PerformClick();
            });
            Ui.Field<Button>(f, "btSearchReg").PerformClick();
            Assert.Equal(sReg, Box(f, "tbRegFile").Text);
        }

        [Fact]
        public void StartWritesTheRegistryImportsTheFileCopiesInterfaceFilesAndStartsTheProgram()
        {
            string sInterface = Path.Combine(sRoot, "Interface");
            Directory.CreateDirectory(sInterface);
            // Both files sit in the interface folder; the test expects the .ini copied into the
            // documents folder and the .reg not.
            File.WriteAllText(Path.Combine(sInterface, "SeeStarterTests.ini"), "x");
            File.WriteAllText(Path.Combine(sInterface, "SeeStarterTests.reg"), "x");
            string sReg = Path.Combine(sRoot, "profile.reg");
            // The file sets TemplatePath in the same Folders key that the launcher writes; the
            // doubled backslashes in the file unescape to D:\Imported\.
            File.WriteAllText(sReg, "Windows Registry Editor Version 5.00\r\n\r\n[HKEY_CURRENT_USER\\" + sV8R3 +
                "Folders]\r\n\"TemplatePath\"=\"D:\\\\Imported\\\\\"\r\n");
            var f = Open();
            // Pointed at an existing folder, since a missing one stops the start; it is expected
            // in the registry exactly as typed, with no backslash added.
            Box(f, "tbSymbolsPath").Text = sRoot + "/Projects";
            Box(f, "tbInterfacePath").Text = sInterface + @"\";
            Box(f, "tbRegFile").Text = sReg;
            // Expected in the registry as the string True.
            Ui.Field<CheckBox>(f, "cbViewer").Checked = true;
            Ui.Field<Button>(f, "btStart").PerformClick();
            // One empty line: the program was started with no arguments.
            Assert.Equal(new[] { "" }, Started());
            // The launcher closes itself once the program has started.
            Assert.True(f.IsDisposed);
            // Read as the started program reads it, in another process: the registry file,
            // imported after the folders are written, wins.
            string sScript = Path.Combine(sRoot, "read.cs");
            File.WriteAllText(sScript, "var k = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@\"" + sV8R3 + "\");\n" +
                "foreach (var s in new[] { @\"Folders:ProjectPath\", @\"Folders:SymbolPath\", @\"Folders:TemplatePath\", @\"License\\General:UseAsViewerApplication\" })\n" +
                "    print(k.OpenSubKey(s.Split(':')[0]).GetValue(s.Split(':')[1]));\n");
            // In order: ProjectPath as loaded, SymbolPath as typed, TemplatePath from the imported
            // file, then the viewer flag.
            Assert.Equal(new[] { sRoot + @"/Projects\", sRoot + "/Projects", @"D:\Imported\", "True" }, Ui.Output("csharp", sScript));
            Assert.True(File.Exists(sDocs + "SeeStarterTests.ini"));
            Assert.False(File.Exists(sDocs + "SeeStarterTests.reg"));
        }

        [Fact]
        public void StartWithAFolderMissingWritesAndStartsNothingButCloses()
        {
            var f = Open();
            // One missing folder is enough: the test expects the form to close with no registry
            // write and no start.
            Box(f, "tbTemplatesPath").Text = sRoot + @"/Missing\";
            Ui.Field<Button>(f, "btStart").PerformClick();
            Ui.Pump(2000);
            Assert.True(f.IsDisposed);
            Assert.False(File.Exists(sStarted));
            using (RegistryKey rk = Registry.CurrentUser.OpenSubKey(sV8R3 + @"Folders\"))
                Assert.Equal(sRoot + @"/Templates\", rk.GetValue("TemplatePath"));
            using (RegistryKey rk = Registry.CurrentUser.OpenSubKey(sV8R3 + @"License\General"))
                Assert.Null(rk.GetValue("UseAsViewerApplication"));
        }

        [Fact]
        public void StartLastProjectOpensFile1OrNoProjectWithoutOne()
        {
            var f = Open();
            Ui.Field<Button>(f, "btStartProj").PerformClick();
            // SEE.exe records four arguments, /P, the project path, /PG and 1; the path is quoted
            // in the record because it contains a space.
            Assert.Equal(new[] { "/P \"" + sRoot + "/Projects/Last one.sep\" /PG 1" }, Started());
            Assert.True(f.IsDisposed);

            File.Delete(sStarted);
            using (RegistryKey rk = Registry.CurrentUser.OpenSubKey(sV8R3 + @"Recent File List\", true))
                rk.DeleteValue("File1");
            // A program folder without its trailing separator is joined all the same.
            var g = Open();
            Box(g, "tbProgram").Text = sBin.TrimEnd('/');
            Ui.Field<Button>(g, "btStartProj").PerformClick();
            Assert.Equal(new[] { "" }, Started());
        }

        [Fact]
        public void HoldingShiftWhileTheLauncherOpensStartsTheLastProject()
        {
            // Another window of this process is focused and Shift is pressed before the launcher
            // exists, so Shift is already down when the launcher opens.
            var other = new Form();
            other.Show();
            Ui.Pump();
            Ui.Run("xdotool", "windowfocus --sync " + other.Handle);
            Ui.Run("xdotool", "keydown shift");
            try
            {
                // The key state can lag behind the press, so the test waits until
                // Control.ModifierKeys shows Shift before it opens the form.
                Assert.True(Ui.WaitFor(() => (Control.ModifierKeys & Keys.Shift) != 0), "Shift is not down");
                var f = Open();
                // Opening alone is expected to start the last project, with the same arguments as
                // the start-last-project button.
                Assert.Equal(new[] { "/P \"" + sRoot + "/Projects/Last one.sep\" /PG 1" }, Started());
                Assert.True(f.IsDisposed);
            }
            finally
            {
                // Released in finally, so a failing assertion does not leave Shift held down for
                // later tests.
                Ui.Run("xdotool", "keyup shift");
                Ui.Pump();
            }
        }

        [Fact]
        public void ChoosingAVersionRereadsItsProgramFolder()
        {
            // V8R2 is read from a different App Paths entry than V8R3; giving it its own folder
            // makes the switch visible in szSEEProgramFile.
            using (RegistryKey rk = Registry.LocalMachine.CreateSubKey(sAppPaths + @"CAEManager.exe\"))
                rk.SetValue("Path", sRoot + "/V8R2/");
            var f = Open();
            ComboBox cb = Ui.Field<ComboBox>(f, "cbVer");
            cb.SelectedItem = "V8R2";
            Assert.Equal(sRoot + "/V8R2/", f.szSEEProgramFile);
            // Switching back rereads the V8R3 entry instead of keeping the V8R2 folder.
            cb.SelectedItem = "V8R3";
            Assert.Equal(sBin, f.szSEEProgramFile);
        }

        [Fact]
        public void ProgramFolderFallsBackToTheOpenCommandOfSepFiles()
        {
            // With no Path value and no .sep association, the lookup is expected to yield an empty
            // string.
            using (RegistryKey rk = Registry.LocalMachine.OpenSubKey(sAppPaths + @"SEE.exe\", true))
                rk.DeleteValue("Path");
            Assert.Equal("", ProfileStartForm.GetProgramFolder("V8R3"));
            // The default value of .sep names the ProgID whose open command is read.
            using (RegistryKey rk = Registry.ClassesRoot.CreateSubKey(".sep"))
                rk.SetValue("", "SeeStarterTests.Project");
            using (RegistryKey rk = Registry.ClassesRoot.CreateSubKey(@"SeeStarterTests.Project\shell\open\command"))
                rk.SetValue("", "\"C:\\App\\SEE.exe\" \"%1\"");
            // From "C:\App\SEE.exe" "%1", the folder is the quoted program's directory with a
            // trailing backslash, C:\App\.
            Assert.Equal("C:\\App\\", ProfileStartForm.GetProgramFolder("V8R3"));
        }
    }
}
