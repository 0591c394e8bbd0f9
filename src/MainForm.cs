/*
 * Ties one password-protected diary file to two controls: a calendar browser that asks the form
 * for dates and entries through events, and an entry editor that reports edits, date changes and
 * delete requests. At most one Diary is held in mDiary, and SetDiary disposes the old one, clears
 * the current entry and invalidates the browser. New, open, recent-file and preselected-file paths
 * all ask for a password first and then pass the result of Diary.NewDiary or Diary.OpenDiary to
 * SetDiary. Edits are written to the diary as soon as the editor raises its events.
 * mSuppressEntryChange stops the browser's selection event from replacing the edited entry while
 * the browser is resynced after a date change.
 */
using System;
using System.Windows.Forms;
using Neodatis.Odb.Core;
using System.Xml.Serialization;
using System.IO;
using Neodatis.Odb;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using JWC;

namespace LifeSaverApp
{
    [GuidAttribute("52C69E5C-0791-44A6-9DAA-426E2644A321")]
    public partial class MainForm : Form
    {        
        #region member variables
        /// <summary>
        /// Path under HKEY_CURRENT_USER; the recent-files list is kept in its "\MRU" subkey.
        /// </summary>
        private static readonly string sMRURegKey = "SOFTWARE\\LifeSaverDiary";
        /// <summary>
        /// Stored by PreselectFile and opened only in MainForm_Load, so it must be set before the
        /// form loads.
        /// </summary>
        private string mPreselectedFile;
        /// <summary>
        /// Null until a diary is opened or created; SetDiary disposes it when replaced and
        /// DisposeAdditional disposes it when the form is disposed.
        /// </summary>
        private Diary mDiary = null;
        /// <summary>
        /// The entry shown in the editor; null means the editor is disabled.
        /// </summary>
        private Entry mCurrentEntry = null;
        /// <summary>
        /// True only while ucEntryEditor1_OnDateChanged resyncs the browser; see
        /// ucCalendarBrowser1_OnSelectionChanged.
        /// </summary>
        private bool mSuppressEntryChange = false;
        private MruStripMenuInline mMruMenu;
        #endregion

        #region constructors
        public MainForm()
        {
            InitializeComponent();
            // Must follow InitializeComponent, because the recent-files menu is built on menuFile
            // and menuRecentFile, which that call creates.
            InitialSetup();
        }
        #endregion

        #region setup and exit
        private void InitialSetup()
        {
            try
            {
                // The key handle is opened but never used, and is closed at once; the recent-files
                // menu reads its own subkey beneath sMRURegKey.
                RegistryKey regKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(sMRURegKey);
                if (regKey != null)
                    regKey.Close();
                // OnMruFile is the handler invoked when a recent-file item is chosen.
                mMruMenu = new MruStripMenuInline(menuFile, menuRecentFile, OnMruFile,
                    sMRURegKey + "\\MRU", 4);
            }
            catch (Exception ex)
            {
                // A failure here is only written to debug output and the form still opens.
                System.Diagnostics.Debug.Print(ex.Message);
            }         
        }

        /// <summary>
        /// Has effect only if called before the Load event, since MainForm_Load is the only reader.
        /// </summary>
        public void PreselectFile(string Filename)
        {
            mPreselectedFile = Filename;
        }

        /// <summary>
        /// Called from Dispose in the designer half of the class.
        /// </summary>
        private void DisposeAdditional()
        {
            if (mDiary != null)
            {
                mDiary.Dispose();
            }
        }
        #endregion

        #region File menu commands
        private void menuNewDiary_Click(object sender, EventArgs e)
        {
            try
            {
                if (saveFileDialog1.ShowDialog(this) == DialogResult.OK)
                {
                    // Only an identical path string counts as already open.
                    if ((mDiary != null) && (mDiary.Filename == saveFileDialog1.FileName))
                    {
                        MessageBox.Show("The requested file is already open.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }

                    // Cancelling the password dialog leaves the current diary open and changes
                    // nothing.
                    using (FrmPasswordQuery frmQuery = new FrmPasswordQuery())
                    {
                        if (frmQuery.ShowDialog(this) == DialogResult.OK)
                        {
                            string sPassword = frmQuery.Password;
                            Diary theDiary = Diary.NewDiary(saveFileDialog1.FileName, sPassword);
                            // The new diary is added to the recent-files list, which is saved to
                            // the registry as when opening a file.
                            mMruMenu.AddFile(saveFileDialog1.FileName);
                            mMruMenu.SaveToRegistry();
                            // SetDiary runs last, so if NewDiary throws, the catch shows the open
                            // error and the previous diary stays in place.
                            SetDiary(theDiary);
                        }
                    }
                }
            }
            catch (Exception )
            {
                ShowFileOpenError();
            }
        }

        private void menuOpenDiary_Click(object sender, EventArgs e)
        {
            try
            {
                if (openFileDialog1.ShowDialog(this) == DialogResult.OK)
                {
                    if ((mDiary != null) && (mDiary.Filename == openFileDialog1.FileName))
                    {
                        MessageBox.Show("The requested file is already open.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }
                    // The file joins the recent-files list only when DoOpenDiary reports success.
                    if (DoOpenDiary(openFileDialog1.FileName))
                    {
                        mMruMenu.AddFile(openFileDialog1.FileName);
                        mMruMenu.SaveToRegistry();
                    }
                }
            }
            catch (Exception )
            {
                ShowFileOpenError();
            }
        }

        /// <summary>
        /// Unlike the Open command, this path has no already-open check. On success, the chosen
        /// item's number is passed to SetFirstFile and the list is saved.
        /// </summary>
        private void OnMruFile(int number, string filename)
        {
            if (DoOpenDiary(filename))
            {
                mMruMenu.SetFirstFile(number);
                mMruMenu.SaveToRegistry();
            }
        }        

        /// <summary>
        /// Returns true only when the diary was opened; a cancelled password dialog or a failed
        /// open returns false, so callers add the file to the recent-files list only on success.
        /// </summary>
        private bool DoOpenDiary(string Filename)
        {
            bool bResult = false;
            try
            {
                using (FrmPasswordQuery frmQuery = new FrmPasswordQuery())
                {
                    if (frmQuery.ShowDialog(this) == DialogResult.OK)
                    {
                        string sPassword = frmQuery.Password;
                        // If OpenDiary throws, for example on a wrong password, SetDiary is never
                        // reached and the previous diary remains open.
                        Diary theDiary = Diary.OpenDiary(Filename, sPassword);
                        SetDiary(theDiary);
                        bResult = true;
                    }
                }
            }
            catch (Exception )
            {
                bResult = false;
                ShowFileOpenError();
            }  
            return bResult;
        }

        private void ShowFileOpenError()
        {
            MessageBox.Show("The requested file could not be opened.\nPerhaps you've entered the wrong password.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// The old diary is disposed and the editor cleared before the new one is assigned, so no
        /// entry from the old file stays editable. Passing null disables the browser.
        /// </summary>
        private void SetDiary(Diary theDiary)
        {
            if (mDiary != null)
            {
                mDiary.Dispose();
            }
            SetCurrentEntry(null);
            mDiary = theDiary;
            ucCalendarBrowser1.Enabled = (mDiary == null) ? false : true;
            ucCalendarBrowser1.InvalidateDiary();
        }
        #endregion

        #region interactive code
        private void cmdNewEntry_Click(object sender, EventArgs e)
        {
            MakeNewEntry();          
        }

        private void MakeNewEntry()
        {                  
            if (mDiary == null)
            {
                MessageBox.Show("You haven't yet opened or created a diary.\n\nYou can do this by opening the File menu and selecting 'Open diary...' or 'New diary...'.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                // The entry is stamped with the current time and saved before the date list is
                // invalidated, so the refreshed list can include its date. It is then selected in
                // the browser and loaded into the editor.
                Entry theEntry = mDiary.MakeEntry(DateTime.Now);
                mDiary.SaveEntry(theEntry);                
                ucCalendarBrowser1.InvalidateDateList();
                ucCalendarBrowser1.SetSelectedEntry(theEntry);
                SetCurrentEntry(theEntry);
            }
        }

        private void SetCurrentEntry(Entry theEntry)
        {
            mCurrentEntry = theEntry;
            ucEntryEditor1.SetValue(mCurrentEntry);
            ucEntryEditor1.Enabled = (theEntry == null) ? false : true;
        }
                       
        /// <summary>
        /// Does nothing when no diary is open.
        /// </summary>
        private void DoStoreEntry(Entry theEntry)
        {   
            if (mDiary != null)
            {
                mDiary.SaveEntry(theEntry);
            }
        }

        /// <summary>
        /// The date list is invalidated and the editor cleared even when no diary is open.
        /// </summary>
        private void DoDeleteEntry(Entry theEntry)
        {            
            if (mDiary != null)
            {
                mDiary.DeleteEntry(theEntry);
            }
            ucCalendarBrowser1.InvalidateDateList();
            SetCurrentEntry(null);
        }
        #endregion

        #region user control event handling
        /// <summary>
        /// Every change reported by the editor is saved at once; there is no separate save command.
        /// </summary>
        private void ucEntryEditor1_OnValueChanged(object sender, ucEntryEditor.ValueChangedEventArgs e)
        {
            if (e.TheEntry != null)
            {
                DoStoreEntry(e.TheEntry);
            }
        }

        private void ucEntryEditor1_OnDateChanged(object sender, ucEntryEditor.DateChangedEventArgs e)
        {
            if (e.TheEntry != null)
            {
                DoStoreEntry(e.TheEntry);
                // If the browser raises OnSelectionChanged during the two calls below, the handler
                // ignores it, so the editor keeps the entry object it is editing. The flag is
                // reset afterwards, so later selections load normally.
                mSuppressEntryChange = true;
                ucCalendarBrowser1.InvalidateDateList();
                ucCalendarBrowser1.SetSelectedEntry(e.TheEntry);
                mSuppressEntryChange = false;
            }
        }

        /// <summary>
        /// Deletes the form's current entry; nothing from the event arguments is used.
        /// </summary>
        private void ucEntryEditor1_OnDeleteRequested(object sender, ucEntryEditor.DeleteRequestedEventArgs e)
        {
            if (mCurrentEntry != null)
            {
                DoDeleteEntry(mCurrentEntry);
            }
        }

        private void ucCalendarBrowser1_OnRequestDateList(object sender, ucCalendarBrowser.RequestDateListEventArgs e)
        {
            // With no diary, e.Dates is left as the browser set it.
            if (mDiary != null)
            {
                e.Dates = mDiary.ListAllDates();
            }
        }

        private void ucCalendarBrowser1_OnRequestEntriesOnDate(object sender, ucCalendarBrowser.RequestEntriesOnDateEventArgs e)
        {
            if (mDiary != null)
            {
                e.EntryList = mDiary.ListEntriesOnDate(e.RequestedDate);
            }
        }

        private void ucCalendarBrowser1_OnSelectionChanged(object sender, ucCalendarBrowser.SelectionChangedEventArgs e)
        {
            // A null OID in the selection clears and disables the editor.
            if ((mDiary != null) && !mSuppressEntryChange)
            {
                OID oidEntry = e.SelectedEntry;                
                Entry theEntry = null;
                if (oidEntry != null)
                {
                    theEntry = mDiary.RetrieveEntry(oidEntry);                    
                }
                SetCurrentEntry(theEntry);               
            }
        }
               
        private void menuAbout_Click(object sender, EventArgs e)
        {
            using (FrmAbout frmAbout = new FrmAbout())
                frmAbout.ShowDialog(this);
        }

        /// <summary>
        /// The button and the View menu item call the same browser methods, so both navigate alike.
        /// </summary>
        private void cmdPrev_Click(object sender, EventArgs e)
        {
            ucCalendarBrowser1.BrowseToPrevious();
        }

        private void cmdNext_Click(object sender, EventArgs e)
        {
            ucCalendarBrowser1.BrowseToNext();
        }      

        private void menuExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void menuNextEntry_Click(object sender, EventArgs e)
        {
            ucCalendarBrowser1.BrowseToNext();
        }

        private void menuPreviousEntry_Click(object sender, EventArgs e)
        {
            ucCalendarBrowser1.BrowseToPrevious();
        }

        /// <summary>
        /// Shares MakeNewEntry with the New Entry button, including the no-diary message.
        /// </summary>
        private void menuNewEntry_Click(object sender, EventArgs e)
        {
            MakeNewEntry();
        }

        /// <summary>
        /// Same path as the editor's delete request: remove from the diary, refresh dates, clear
        /// the editor.
        /// </summary>
        private void menuDeleteEntry_Click(object sender, EventArgs e)
        {
            if (mCurrentEntry != null)
            {
                DoDeleteEntry(mCurrentEntry);
            }
        }
        #endregion

        private void menuExport_Click(object sender, EventArgs e)
        {
            DoExportToXML();
        }

        /// <summary>
        /// Export needs an open diary; any exception from the dialog or ExportXML is shown with its
        /// message rather than propagated.
        /// </summary>
        private void DoExportToXML()
        {
            try
            {
                if (mDiary == null)
                {
                    MessageBox.Show("First you must open a diary.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                if (saveFileDialogXML.ShowDialog(this) == DialogResult.OK)
                {
                    mDiary.ExportXML(saveFileDialogXML.FileName);                 
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("An error occurred during XML export.\n\n" + ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// A preselected file that fails to open only shows the open error, and a successful open
        /// does not add it to the recent-files list.
        /// </summary>
        private void MainForm_Load(object sender, EventArgs e)
        {
            if (mPreselectedFile != null)
            {
                DoOpenDiary(mPreselectedFile);
            }
        }

    }
}
