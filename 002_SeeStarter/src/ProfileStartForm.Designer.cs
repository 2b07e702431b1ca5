namespace SeeStarter
{
    partial class ProfileStartForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProfileStartForm));
            this.label4 = new System.Windows.Forms.Label();
            this.btSearchTempl = new System.Windows.Forms.Button();
            this.btSearchSymb = new System.Windows.Forms.Button();
            this.btAddNew = new System.Windows.Forms.Button();
            this.btSearchProj = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.btStart = new System.Windows.Forms.Button();
            this.tbTemplatesPath = new System.Windows.Forms.TextBox();
            this.cmsPaths = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.copyThisRootPathToOthersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tbSymbolsPath = new System.Windows.Forms.TextBox();
            this.tbProjectPath = new System.Windows.Forms.TextBox();
            this.tbProfileName = new System.Windows.Forms.TextBox();
            this.lbProfiles = new System.Windows.Forms.ListBox();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.deleteProfileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.label5 = new System.Windows.Forms.Label();
            this.tbProgram = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.btStartProj = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.cbVer = new System.Windows.Forms.ComboBox();
            this.btProg = new System.Windows.Forms.Button();
            this.btSearchInterface = new System.Windows.Forms.Button();
            this.btSearchReg = new System.Windows.Forms.Button();
            this.label7 = new System.Windows.Forms.Label();
            this.tbInterfacePath = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.tbRegFile = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.cbViewer = new System.Windows.Forms.CheckBox();
            this.cmsPaths.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(3, 50);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(41, 14);
            this.label4.TabIndex = 22;
            this.label4.Text = "Profile";
            // 
            // btSearchTempl
            // 
            this.btSearchTempl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btSearchTempl.Location = new System.Drawing.Point(466, 129);
            this.btSearchTempl.Name = "btSearchTempl";
            this.btSearchTempl.Size = new System.Drawing.Size(26, 23);
            this.btSearchTempl.TabIndex = 21;
            this.btSearchTempl.Text = "..";
            this.toolTip1.SetToolTip(this.btSearchTempl, "Click to locate the templates folder");
            this.btSearchTempl.UseVisualStyleBackColor = true;
            this.btSearchTempl.Click += new System.EventHandler(this.btSearchTempl_Click);
            // 
            // btSearchSymb
            // 
            this.btSearchSymb.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btSearchSymb.Location = new System.Drawing.Point(466, 101);
            this.btSearchSymb.Name = "btSearchSymb";
            this.btSearchSymb.Size = new System.Drawing.Size(26, 23);
            this.btSearchSymb.TabIndex = 20;
            this.btSearchSymb.Text = "..";
            this.toolTip1.SetToolTip(this.btSearchSymb, "Click to locate the symbols folder");
            this.btSearchSymb.UseVisualStyleBackColor = true;
            this.btSearchSymb.Click += new System.EventHandler(this.btSearchSymb_Click);
            // 
            // btAddNew
            // 
            this.btAddNew.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btAddNew.Location = new System.Drawing.Point(465, 48);
            this.btAddNew.Name = "btAddNew";
            this.btAddNew.Size = new System.Drawing.Size(26, 23);
            this.btAddNew.TabIndex = 19;
            this.btAddNew.Text = ">";
            this.toolTip1.SetToolTip(this.btAddNew, "Click to add new profile or update an existing one");
            this.btAddNew.UseVisualStyleBackColor = true;
            this.btAddNew.Click += new System.EventHandler(this.btAddNew_Click);
            // 
            // btSearchProj
            // 
            this.btSearchProj.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btSearchProj.Location = new System.Drawing.Point(465, 75);
            this.btSearchProj.Name = "btSearchProj";
            this.btSearchProj.Size = new System.Drawing.Size(26, 23);
            this.btSearchProj.TabIndex = 18;
            this.btSearchProj.Text = "..";
            this.toolTip1.SetToolTip(this.btSearchProj, "Click to locate the project folder");
            this.btSearchProj.UseVisualStyleBackColor = true;
            this.btSearchProj.Click += new System.EventHandler(this.btSearchProj_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(3, 129);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(64, 14);
            this.label3.TabIndex = 16;
            this.label3.Text = "Templates";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(3, 103);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(52, 14);
            this.label2.TabIndex = 15;
            this.label2.Text = "Symbols";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(3, 76);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(43, 14);
            this.label1.TabIndex = 17;
            this.label1.Text = "Project";
            // 
            // btStart
            // 
            this.btStart.Font = new System.Drawing.Font("Calibri", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btStart.Location = new System.Drawing.Point(98, 12);
            this.btStart.Name = "btStart";
            this.btStart.Size = new System.Drawing.Size(132, 31);
            this.btStart.TabIndex = 11;
            this.btStart.Text = "Start See Electrical";
            this.toolTip1.SetToolTip(this.btStart, "Start See Electrical using the selected profile");
            this.btStart.UseVisualStyleBackColor = true;
            this.btStart.Click += new System.EventHandler(this.btStart_Click);
            // 
            // tbTemplatesPath
            // 
            this.tbTemplatesPath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbTemplatesPath.ContextMenuStrip = this.cmsPaths;
            this.tbTemplatesPath.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbTemplatesPath.Location = new System.Drawing.Point(98, 128);
            this.tbTemplatesPath.Name = "tbTemplatesPath";
            this.tbTemplatesPath.Size = new System.Drawing.Size(361, 22);
            this.tbTemplatesPath.TabIndex = 9;
            // 
            // cmsPaths
            // 
            this.cmsPaths.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.cmsPaths.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.copyThisRootPathToOthersToolStripMenuItem});
            this.cmsPaths.Name = "cmsPaths";
            this.cmsPaths.Size = new System.Drawing.Size(227, 26);
            // 
            // copyThisRootPathToOthersToolStripMenuItem
            // 
            this.copyThisRootPathToOthersToolStripMenuItem.Name = "copyThisRootPathToOthersToolStripMenuItem";
            this.copyThisRootPathToOthersToolStripMenuItem.Size = new System.Drawing.Size(226, 22);
            this.copyThisRootPathToOthersToolStripMenuItem.Text = "Copy this root path to others";
            this.copyThisRootPathToOthersToolStripMenuItem.Click += new System.EventHandler(this.copyThisRootPathToOthersToolStripMenuItem_Click);
            // 
            // tbSymbolsPath
            // 
            this.tbSymbolsPath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbSymbolsPath.ContextMenuStrip = this.cmsPaths;
            this.tbSymbolsPath.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbSymbolsPath.Location = new System.Drawing.Point(98, 101);
            this.tbSymbolsPath.Name = "tbSymbolsPath";
            this.tbSymbolsPath.Size = new System.Drawing.Size(361, 22);
            this.tbSymbolsPath.TabIndex = 8;
            // 
            // tbProjectPath
            // 
            this.tbProjectPath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbProjectPath.ContextMenuStrip = this.cmsPaths;
            this.tbProjectPath.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbProjectPath.Location = new System.Drawing.Point(98, 75);
            this.tbProjectPath.Name = "tbProjectPath";
            this.tbProjectPath.Size = new System.Drawing.Size(361, 22);
            this.tbProjectPath.TabIndex = 7;
            this.toolTip1.SetToolTip(this.tbProjectPath, "right-click once set to apply the same root folders below");
            // 
            // tbProfileName
            // 
            this.tbProfileName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbProfileName.BackColor = System.Drawing.SystemColors.Info;
            this.tbProfileName.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbProfileName.Location = new System.Drawing.Point(98, 49);
            this.tbProfileName.Name = "tbProfileName";
            this.tbProfileName.Size = new System.Drawing.Size(361, 22);
            this.tbProfileName.TabIndex = 10;
            this.toolTip1.SetToolTip(this.tbProfileName, "Type a new profile name here, set the folders then use \'>\' to add to list");
            // 
            // lbProfiles
            // 
            this.lbProfiles.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lbProfiles.ContextMenuStrip = this.contextMenuStrip1;
            this.lbProfiles.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbProfiles.FormattingEnabled = true;
            this.lbProfiles.ItemHeight = 14;
            this.lbProfiles.Location = new System.Drawing.Point(497, 46);
            this.lbProfiles.Name = "lbProfiles";
            this.lbProfiles.Size = new System.Drawing.Size(260, 172);
            this.lbProfiles.TabIndex = 6;
            this.toolTip1.SetToolTip(this.lbProfiles, "Select to make a profile active, right-click to delete");
            this.lbProfiles.SelectedIndexChanged += new System.EventHandler(this.lbProfiles_SelectedIndexChanged);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.deleteProfileToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(192, 26);
            // 
            // deleteProfileToolStripMenuItem
            // 
            this.deleteProfileToolStripMenuItem.Name = "deleteProfileToolStripMenuItem";
            this.deleteProfileToolStripMenuItem.Size = new System.Drawing.Size(191, 22);
            this.deleteProfileToolStripMenuItem.Text = "Delete Selected Profile";
            this.deleteProfileToolStripMenuItem.Click += new System.EventHandler(this.deleteProfileToolStripMenuItem_Click);
            // 
            // label5
            // 
            this.label5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(494, 18);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(102, 14);
            this.label5.TabIndex = 23;
            this.label5.Text = "Available Profiles";
            // 
            // tbProgram
            // 
            this.tbProgram.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbProgram.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.tbProgram.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbProgram.Location = new System.Drawing.Point(98, 209);
            this.tbProgram.Name = "tbProgram";
            this.tbProgram.Size = new System.Drawing.Size(361, 22);
            this.tbProgram.TabIndex = 9;
            this.toolTip1.SetToolTip(this.tbProgram, "Set the program path correctly");
            this.tbProgram.TextChanged += new System.EventHandler(this.tbProgram_TextChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new System.Drawing.Point(3, 210);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(78, 14);
            this.label6.TabIndex = 16;
            this.label6.Text = "Program Path";
            // 
            // btStartProj
            // 
            this.btStartProj.Font = new System.Drawing.Font("Calibri", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btStartProj.Location = new System.Drawing.Point(235, 12);
            this.btStartProj.Name = "btStartProj";
            this.btStartProj.Size = new System.Drawing.Size(223, 31);
            this.btStartProj.TabIndex = 11;
            this.btStartProj.Text = "Start See Electrical - Last Project";
            this.toolTip1.SetToolTip(this.btStartProj, "Start See Electrical and open the most recent project");
            this.btStartProj.UseVisualStyleBackColor = true;
            this.btStartProj.Click += new System.EventHandler(this.btStartProj_Click);
            // 
            // cbVer
            // 
            this.cbVer.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.cbVer.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbVer.FormattingEnabled = true;
            this.cbVer.Items.AddRange(new object[] {
            "V7R1",
            "V7R2",
            "V8R1",
            "V8R2",
            "V8R3"});
            this.cbVer.Location = new System.Drawing.Point(98, 235);
            this.cbVer.Name = "cbVer";
            this.cbVer.Size = new System.Drawing.Size(87, 22);
            this.cbVer.TabIndex = 24;
            this.cbVer.Tag = "Select the correct version here";
            this.toolTip1.SetToolTip(this.cbVer, "Select which version of See Electrical to use for this profile");
            this.cbVer.SelectedIndexChanged += new System.EventHandler(this.cbVer_SelectedIndexChanged);
            // 
            // btProg
            // 
            this.btProg.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btProg.Location = new System.Drawing.Point(466, 210);
            this.btProg.Name = "btProg";
            this.btProg.Size = new System.Drawing.Size(26, 23);
            this.btProg.TabIndex = 21;
            this.btProg.Text = "..";
            this.toolTip1.SetToolTip(this.btProg, "Click to locate the See Electrical program folder");
            this.btProg.UseVisualStyleBackColor = true;
            this.btProg.Click += new System.EventHandler(this.btProg_Click);
            // 
            // btSearchInterface
            // 
            this.btSearchInterface.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btSearchInterface.Location = new System.Drawing.Point(466, 156);
            this.btSearchInterface.Name = "btSearchInterface";
            this.btSearchInterface.Size = new System.Drawing.Size(26, 23);
            this.btSearchInterface.TabIndex = 21;
            this.btSearchInterface.Text = "..";
            this.toolTip1.SetToolTip(this.btSearchInterface, "Optional interface files folder");
            this.btSearchInterface.UseVisualStyleBackColor = true;
            this.btSearchInterface.Click += new System.EventHandler(this.btSearchInterface_Click);
            // 
            // btSearchReg
            // 
            this.btSearchReg.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btSearchReg.Location = new System.Drawing.Point(466, 183);
            this.btSearchReg.Name = "btSearchReg";
            this.btSearchReg.Size = new System.Drawing.Size(26, 23);
            this.btSearchReg.TabIndex = 21;
            this.btSearchReg.Text = "..";
            this.toolTip1.SetToolTip(this.btSearchReg, "Optional registry settings");
            this.btSearchReg.UseVisualStyleBackColor = true;
            this.btSearchReg.Click += new System.EventHandler(this.btSearchReg_Click);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.Location = new System.Drawing.Point(3, 236);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(48, 14);
            this.label7.TabIndex = 16;
            this.label7.Text = "Version";
            // 
            // tbInterfacePath
            // 
            this.tbInterfacePath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbInterfacePath.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbInterfacePath.Location = new System.Drawing.Point(98, 155);
            this.tbInterfacePath.Name = "tbInterfacePath";
            this.tbInterfacePath.Size = new System.Drawing.Size(361, 22);
            this.tbInterfacePath.TabIndex = 9;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.Location = new System.Drawing.Point(3, 156);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(56, 14);
            this.label8.TabIndex = 16;
            this.label8.Text = "Interface";
            // 
            // tbRegFile
            // 
            this.tbRegFile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbRegFile.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbRegFile.Location = new System.Drawing.Point(98, 182);
            this.tbRegFile.Name = "tbRegFile";
            this.tbRegFile.Size = new System.Drawing.Size(361, 22);
            this.tbRegFile.TabIndex = 9;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label9.Location = new System.Drawing.Point(3, 183);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(74, 14);
            this.label9.TabIndex = 16;
            this.label9.Text = "Registry File";
            // 
            // cbViewer
            // 
            this.cbViewer.AutoSize = true;
            this.cbViewer.Location = new System.Drawing.Point(8, 18);
            this.cbViewer.Name = "cbViewer";
            this.cbViewer.Size = new System.Drawing.Size(59, 17);
            this.cbViewer.TabIndex = 25;
            this.cbViewer.Text = "Viewer";
            this.cbViewer.UseVisualStyleBackColor = true;
            // 
            // ProfileStartForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(5F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(769, 271);
            this.Controls.Add(this.cbViewer);
            this.Controls.Add(this.cbVer);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.btProg);
            this.Controls.Add(this.btSearchReg);
            this.Controls.Add(this.btSearchInterface);
            this.Controls.Add(this.btSearchTempl);
            this.Controls.Add(this.btSearchSymb);
            this.Controls.Add(this.btAddNew);
            this.Controls.Add(this.btSearchProj);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btStartProj);
            this.Controls.Add(this.btStart);
            this.Controls.Add(this.tbProgram);
            this.Controls.Add(this.tbRegFile);
            this.Controls.Add(this.tbInterfacePath);
            this.Controls.Add(this.tbTemplatesPath);
            this.Controls.Add(this.tbSymbolsPath);
            this.Controls.Add(this.tbProjectPath);
            this.Controls.Add(this.tbProfileName);
            this.Controls.Add(this.lbProfiles);
            this.Font = new System.Drawing.Font("Calibri", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(785, 310);
            this.Name = "ProfileStartForm";
            this.Text = "See Electrical Startup Profiles";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.cmsPaths.ResumeLayout(false);
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button btSearchTempl;
        private System.Windows.Forms.Button btSearchSymb;
        private System.Windows.Forms.Button btAddNew;
        private System.Windows.Forms.Button btSearchProj;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btStart;
        private System.Windows.Forms.TextBox tbTemplatesPath;
        private System.Windows.Forms.TextBox tbSymbolsPath;
        private System.Windows.Forms.TextBox tbProjectPath;
        private System.Windows.Forms.TextBox tbProfileName;
        private System.Windows.Forms.ListBox lbProfiles;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem deleteProfileToolStripMenuItem;
        private System.Windows.Forms.TextBox tbProgram;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Button btStartProj;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.ComboBox cbVer;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Button btProg;
        private System.Windows.Forms.ContextMenuStrip cmsPaths;
        private System.Windows.Forms.ToolStripMenuItem copyThisRootPathToOthersToolStripMenuItem;
        private System.Windows.Forms.TextBox tbInterfacePath;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Button btSearchInterface;
        private System.Windows.Forms.TextBox tbRegFile;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Button btSearchReg;
        private System.Windows.Forms.CheckBox cbViewer;
    }
}
