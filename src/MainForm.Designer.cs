namespace LifeSaverApp
{
    partial class MainForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
                DisposeAdditional();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.menuFile = new System.Windows.Forms.ToolStripMenuItem();
            this.menuNewDiary = new System.Windows.Forms.ToolStripMenuItem();
            this.menuOpenDiary = new System.Windows.Forms.ToolStripMenuItem();
            this.menuExport = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.menuExit = new System.Windows.Forms.ToolStripMenuItem();
            this.menuEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.menuNewEntry = new System.Windows.Forms.ToolStripMenuItem();
            this.menuDeleteEntry = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.menuFind = new System.Windows.Forms.ToolStripMenuItem();
            this.menuView = new System.Windows.Forms.ToolStripMenuItem();
            this.menuNextEntry = new System.Windows.Forms.ToolStripMenuItem();
            this.menuPreviousEntry = new System.Windows.Forms.ToolStripMenuItem();
            this.menuHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.menuAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.cmdPrev = new System.Windows.Forms.Button();
            this.cmdNext = new System.Windows.Forms.Button();
            this.ucCalendarBrowser1 = new LifeSaverApp.ucCalendarBrowser();
            this.ucEntryEditor1 = new LifeSaverApp.ucEntryEditor();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.cmdNewEntry = new System.Windows.Forms.Button();
            this.saveFileDialogXML = new System.Windows.Forms.SaveFileDialog();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.menuRecentFile = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuFile,
            this.menuEdit,
            this.menuView,
            this.menuHelp});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(792, 24);
            this.menuStrip1.TabIndex = 7;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // menuFile
            // 
            this.menuFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuNewDiary,
            this.menuOpenDiary,
            this.menuExport,
            this.toolStripSeparator3,
            this.menuRecentFile,
            this.toolStripSeparator2,
            this.menuExit});
            this.menuFile.Name = "menuFile";
            this.menuFile.Size = new System.Drawing.Size(35, 20);
            this.menuFile.Text = "&File";
            // 
            // menuNewDiary
            // 
            this.menuNewDiary.Image = global::LifeSaverApp.Properties.Resources.NewDocumentHS;
            this.menuNewDiary.Name = "menuNewDiary";
            this.menuNewDiary.Size = new System.Drawing.Size(152, 22);
            this.menuNewDiary.Text = "New diary...";
            this.menuNewDiary.Click += new System.EventHandler(this.menuNewDiary_Click);
            // 
            // menuOpenDiary
            // 
            this.menuOpenDiary.Image = global::LifeSaverApp.Properties.Resources.openHS;
            this.menuOpenDiary.Name = "menuOpenDiary";
            this.menuOpenDiary.Size = new System.Drawing.Size(152, 22);
            this.menuOpenDiary.Text = "&Open diary...";
            this.menuOpenDiary.Click += new System.EventHandler(this.menuOpenDiary_Click);
            // 
            // menuExport
            // 
            this.menuExport.Name = "menuExport";
            this.menuExport.Size = new System.Drawing.Size(152, 22);
            this.menuExport.Text = "&Export...";
            this.menuExport.Click += new System.EventHandler(this.menuExport_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(149, 6);
            // 
            // menuExit
            // 
            this.menuExit.Name = "menuExit";
            this.menuExit.Size = new System.Drawing.Size(152, 22);
            this.menuExit.Text = "E&xit";
            this.menuExit.Click += new System.EventHandler(this.menuExit_Click);
            // 
            // menuEdit
            // 
            this.menuEdit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuNewEntry,
            this.menuDeleteEntry,
            this.toolStripSeparator1,
            this.menuFind});
            this.menuEdit.Name = "menuEdit";
            this.menuEdit.Size = new System.Drawing.Size(37, 20);
            this.menuEdit.Text = "&Edit";
            // 
            // menuNewEntry
            // 
            this.menuNewEntry.Image = global::LifeSaverApp.Properties.Resources.NewCardHS;
            this.menuNewEntry.Name = "menuNewEntry";
            this.menuNewEntry.Size = new System.Drawing.Size(135, 22);
            this.menuNewEntry.Text = "&New entry";
            this.menuNewEntry.Click += new System.EventHandler(this.menuNewEntry_Click);
            // 
            // menuDeleteEntry
            // 
            this.menuDeleteEntry.Image = global::LifeSaverApp.Properties.Resources.DeleteHS;
            this.menuDeleteEntry.Name = "menuDeleteEntry";
            this.menuDeleteEntry.Size = new System.Drawing.Size(135, 22);
            this.menuDeleteEntry.Text = "Delete";
            this.menuDeleteEntry.Visible = false;
            this.menuDeleteEntry.Click += new System.EventHandler(this.menuDeleteEntry_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(132, 6);
            // 
            // menuFind
            // 
            this.menuFind.Enabled = false;
            this.menuFind.Name = "menuFind";
            this.menuFind.Size = new System.Drawing.Size(135, 22);
            this.menuFind.Text = "Find...";
            // 
            // menuView
            // 
            this.menuView.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuNextEntry,
            this.menuPreviousEntry});
            this.menuView.Name = "menuView";
            this.menuView.Size = new System.Drawing.Size(41, 20);
            this.menuView.Text = "&View";
            // 
            // menuNextEntry
            // 
            this.menuNextEntry.Image = global::LifeSaverApp.Properties.Resources.GoToNextHS;
            this.menuNextEntry.Name = "menuNextEntry";
            this.menuNextEntry.Size = new System.Drawing.Size(155, 22);
            this.menuNextEntry.Text = "&Next entry";
            this.menuNextEntry.Click += new System.EventHandler(this.menuNextEntry_Click);
            // 
            // menuPreviousEntry
            // 
            this.menuPreviousEntry.Image = global::LifeSaverApp.Properties.Resources.GoToPrevious;
            this.menuPreviousEntry.Name = "menuPreviousEntry";
            this.menuPreviousEntry.Size = new System.Drawing.Size(155, 22);
            this.menuPreviousEntry.Text = "&Previous entry";
            this.menuPreviousEntry.Click += new System.EventHandler(this.menuPreviousEntry_Click);
            // 
            // menuHelp
            // 
            this.menuHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuAbout});
            this.menuHelp.Name = "menuHelp";
            this.menuHelp.Size = new System.Drawing.Size(40, 20);
            this.menuHelp.Text = "&Help";
            // 
            // menuAbout
            // 
            this.menuAbout.Image = global::LifeSaverApp.Properties.Resources.lifesaver16;
            this.menuAbout.Name = "menuAbout";
            this.menuAbout.Size = new System.Drawing.Size(114, 22);
            this.menuAbout.Text = "About";
            this.menuAbout.Click += new System.EventHandler(this.menuAbout_Click);
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.DefaultExt = "lsd";
            this.saveFileDialog1.Filter = "LifeSaver Diary files |*.lsd";
            this.saveFileDialog1.Title = "New LifeSaver Diary";
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.DefaultExt = "lsd";
            this.openFileDialog1.FileName = "openFileDialog1";
            this.openFileDialog1.Filter = "LifeSaver Diary files |*.lsd";
            this.openFileDialog1.Title = "Open LifeSaver Diary";
            // 
            // cmdPrev
            // 
            this.cmdPrev.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cmdPrev.Image = global::LifeSaverApp.Properties.Resources.GoToPrevious;
            this.cmdPrev.Location = new System.Drawing.Point(12, 30);
            this.cmdPrev.Name = "cmdPrev";
            this.cmdPrev.Size = new System.Drawing.Size(39, 31);
            this.cmdPrev.TabIndex = 11;
            this.toolTip1.SetToolTip(this.cmdPrev, "Move to the previous entry in the diary");
            this.cmdPrev.UseVisualStyleBackColor = true;
            this.cmdPrev.Click += new System.EventHandler(this.cmdPrev_Click);
            // 
            // cmdNext
            // 
            this.cmdNext.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cmdNext.Image = global::LifeSaverApp.Properties.Resources.GoToNextHS;
            this.cmdNext.Location = new System.Drawing.Point(150, 30);
            this.cmdNext.Name = "cmdNext";
            this.cmdNext.Size = new System.Drawing.Size(40, 31);
            this.cmdNext.TabIndex = 12;
            this.toolTip1.SetToolTip(this.cmdNext, "Move to the next entry in the diary");
            this.cmdNext.UseVisualStyleBackColor = true;
            this.cmdNext.Click += new System.EventHandler(this.cmdNext_Click);
            // 
            // ucCalendarBrowser1
            // 
            this.ucCalendarBrowser1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
            this.ucCalendarBrowser1.Enabled = false;
            this.ucCalendarBrowser1.Location = new System.Drawing.Point(12, 66);
            this.ucCalendarBrowser1.Name = "ucCalendarBrowser1";
            this.ucCalendarBrowser1.Size = new System.Drawing.Size(178, 465);
            this.ucCalendarBrowser1.TabIndex = 15;
            this.ucCalendarBrowser1.OnSelectionChanged += new System.EventHandler<LifeSaverApp.ucCalendarBrowser.SelectionChangedEventArgs>(this.ucCalendarBrowser1_OnSelectionChanged);
            this.ucCalendarBrowser1.OnRequestDateList += new System.EventHandler<LifeSaverApp.ucCalendarBrowser.RequestDateListEventArgs>(this.ucCalendarBrowser1_OnRequestDateList);
            this.ucCalendarBrowser1.OnRequestEntriesOnDate += new System.EventHandler<LifeSaverApp.ucCalendarBrowser.RequestEntriesOnDateEventArgs>(this.ucCalendarBrowser1_OnRequestEntriesOnDate);
            // 
            // ucEntryEditor1
            // 
            this.ucEntryEditor1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ucEntryEditor1.Enabled = false;
            this.ucEntryEditor1.Location = new System.Drawing.Point(197, 30);
            this.ucEntryEditor1.Name = "ucEntryEditor1";
            this.ucEntryEditor1.Size = new System.Drawing.Size(585, 501);
            this.ucEntryEditor1.TabIndex = 14;
            this.ucEntryEditor1.OnDeleteRequested += new System.EventHandler<LifeSaverApp.ucEntryEditor.DeleteRequestedEventArgs>(this.ucEntryEditor1_OnDeleteRequested);
            this.ucEntryEditor1.OnDateChanged += new System.EventHandler<LifeSaverApp.ucEntryEditor.DateChangedEventArgs>(this.ucEntryEditor1_OnDateChanged);
            this.ucEntryEditor1.OnValueChanged += new System.EventHandler<LifeSaverApp.ucEntryEditor.ValueChangedEventArgs>(this.ucEntryEditor1_OnValueChanged);
            // 
            // cmdNewEntry
            // 
            this.cmdNewEntry.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cmdNewEntry.Image = global::LifeSaverApp.Properties.Resources.NewCardHS;
            this.cmdNewEntry.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdNewEntry.Location = new System.Drawing.Point(57, 30);
            this.cmdNewEntry.Name = "cmdNewEntry";
            this.cmdNewEntry.Size = new System.Drawing.Size(87, 31);
            this.cmdNewEntry.TabIndex = 5;
            this.cmdNewEntry.Text = "&New Entry";
            this.cmdNewEntry.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolTip1.SetToolTip(this.cmdNewEntry, "Create a new entry in the diary");
            this.cmdNewEntry.UseVisualStyleBackColor = true;
            this.cmdNewEntry.Click += new System.EventHandler(this.cmdNewEntry_Click);
            // 
            // saveFileDialogXML
            // 
            this.saveFileDialogXML.DefaultExt = "diaryml";
            this.saveFileDialogXML.Filter = "Diary XML files |*.diaryml";
            this.saveFileDialogXML.Title = "Export LifeSaver Diary as XML";
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(149, 6);
            // 
            // menuRecentFile
            // 
            this.menuRecentFile.Name = "menuRecentFile";
            this.menuRecentFile.Size = new System.Drawing.Size(152, 22);
            this.menuRecentFile.Text = "Recent Files";
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(792, 536);
            this.Controls.Add(this.ucCalendarBrowser1);
            this.Controls.Add(this.ucEntryEditor1);
            this.Controls.Add(this.cmdNext);
            this.Controls.Add(this.cmdPrev);
            this.Controls.Add(this.cmdNewEntry);
            this.Controls.Add(this.menuStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "MainForm";
            this.Text = "LifeSaver";
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Button cmdNewEntry;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem menuFile;
        private System.Windows.Forms.ToolStripMenuItem menuOpenDiary;
        private System.Windows.Forms.ToolStripMenuItem menuExit;
        private System.Windows.Forms.ToolStripMenuItem menuEdit;
        private System.Windows.Forms.ToolStripMenuItem menuExport;
        private System.Windows.Forms.ToolStripMenuItem menuDeleteEntry;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem menuFind;
        private System.Windows.Forms.ToolStripMenuItem menuView;
        private System.Windows.Forms.ToolStripMenuItem menuHelp;
        private System.Windows.Forms.ToolStripMenuItem menuAbout;
        private System.Windows.Forms.ToolStripMenuItem menuNewDiary;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.Button cmdPrev;
        private System.Windows.Forms.Button cmdNext;
        private ucEntryEditor ucEntryEditor1;
        private ucCalendarBrowser ucCalendarBrowser1;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.ToolStripMenuItem menuNewEntry;
        private System.Windows.Forms.ToolStripMenuItem menuNextEntry;
        private System.Windows.Forms.ToolStripMenuItem menuPreviousEntry;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.SaveFileDialog saveFileDialogXML;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem menuRecentFile;
    }
}
