using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Neodatis.Odb.Core;
using Neodatis.Odb;

namespace LifeSaverApp
{
    /// <summary>
    /// User control for browsing diary entries by date. 
    /// User is allowed to select the day of interest on a monthly calendar, 
    /// and then is shown a list of diary entries recorded on that day. Clicking
    /// one of the day's entries shows the detailed record for that entry.
    /// </summary>
    public class ucCalendarBrowser : UserControl
    {
        #region Event Management
        /// <summary>
        /// Event arguments to request list of dates upon which diary entries appear.
        /// </summary>
        public class RequestDateListEventArgs : EventArgs
        {
            /// <summary>
            /// Outbound holder allows the callee to fill in the dates.
            /// </summary>
            public List<DateTime> Dates;
        }
        /// <summary>
        /// Event arguments to request a list of entries occuring on a given date.
        /// </summary>
        public class RequestEntriesOnDateEventArgs : EventArgs
        {
            /// <summary>
            /// The date upon which we're requesting all diary entries appear.
            /// </summary>
            public DateTime RequestedDate;
            /// <summary>
            /// Outbound holder to be filled in by the callee.
            /// </summary>
            public SortedList<DateTime, OID> EntryList;
            /// <summary>
            /// Creates a new event object to request entries on a date.
            /// </summary>
            /// <param name="ForDate">The date of interest.</param>
            public RequestEntriesOnDateEventArgs(DateTime ForDate)
            {
                RequestedDate = ForDate;
            }
        }
        /// <summary>
        /// Delegates provided by callers to retrieve data we can't access ourselves.
        /// </summary>
        public event EventHandler<RequestDateListEventArgs> OnRequestDateList;
        public event EventHandler<RequestEntriesOnDateEventArgs> OnRequestEntriesOnDate;
        #endregion

        #region Interface
        public ucCalendarBrowser()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Resets state and re-populates all our local data. As an optimization,
        /// should only be called when the underlying diary has changed.
        /// </summary>
        public void InvalidateDiary()
        {
            mDates = null;                        
            // The calendar raises DateChanged only when its date really changes, so the day's
            // list is refilled here for the date already selected.
            mDateEntryList = GetEntriesForDate(monthCalendar1.SelectionStart);
            PutEntriesIntoList(mDateEntryList);
            // Without a subscriber the cached dates stay null and the calendar keeps its old
            // bolding.
            if (OnRequestDateList != null)
            {
                RequestDateListEventArgs args = new RequestDateListEventArgs();
                OnRequestDateList(this, args);
                mDates = args.Dates;
                PopulateCalendar();
            }        
        }

        /// <summary>
        /// Re-populates our local data about dates with data. As an optimization,
        /// should be called when new entries are added to, or deleted from, the diary.
        /// </summary>
        public void InvalidateDateList()
        {            
            DateTime CurrSelection = monthCalendar1.SelectionStart;
            int currIndex = lbDayEntries.SelectedIndex;
            // If an entry is selected its full timestamp is kept, so after the reload the same
            // entry, or the nearest earlier one, is reselected rather than the first of the day.
            if (currIndex != -1)
  
                // Copy off Datetime in case we get it wrong below
                CurrSelection = (lbDayEntries.SelectedItem as EntryItem).Timestamp;

            // Reloading sets the cached dates to null first, so a handler returning no dates
            // leaves no stale bolding.
            InvalidateDiary();                            
            SelectClosestEntry(CurrSelection);            
        }

        /// <summary>
        /// Synchronize state so the argument entry is selected
        /// </summary>
        /// <param name="TheEntry">Entry to select</param>
        public void SetSelectedEntry(Entry TheEntry)
        {
            if (TheEntry != null)            
                SelectClosestEntry(TheEntry.Timestamp);                            
        }        

        /// <summary>
        /// An event to let client code know that the selected entry has changed.
        /// E.g., so the diary texteditor window can track the browser selection.
        /// </summary>
        public class SelectionChangedEventArgs : EventArgs
        {
            public readonly OID SelectedEntry;
            public SelectionChangedEventArgs(OID theEntry) { SelectedEntry = theEntry;  }
        }
        public event EventHandler<SelectionChangedEventArgs> OnSelectionChanged;
        #endregion
        #region Inner implementation
        /// <summary>
        /// Selects the date of the target on the calendar, and the last entry on
        /// that date recorded at or before the target time.
        /// </summary>
        /// <param name="Target">The date/time to select.</param>
        private void SelectClosestEntry(DateTime Target)
        {
            try
            {
                mSuppressEntryChangeEvents = true;
                mSuppressDateChangeEvents = true;
                // Both suppression flags are set first so that the date change fills the list
                // without auto-selecting the first entry or notifying clients mid-update.
                monthCalendar1.SelectionStart = Target.Date;
                if (lbDayEntries.Items.Count > 0)
                {
                    // Picks the last item at or before Target; if all are later, the first item
                    // stays chosen. Since the list is time-sorted, e.g. items 9:00, 12:00, 18:00
                    // with Target 13:00 select 12:00.
                    int BestIndex = 0;
                    for (int i = 0; i < lbDayEntries.Items.Count; i++)
                    {
                        if ((lbDayEntries.Items[i] as EntryItem).Timestamp <= Target)
                            BestIndex = i;
                    }
                    lbDayEntries.SelectedIndex = BestIndex;
                }
            }
            finally
            {
                mSuppressEntryChangeEvents = false;
                mSuppressDateChangeEvents = false;
            }

            // Let clients know unless exactly the target entry is selected
            if ((lbDayEntries.Items.Count == 0) || (lbDayEntries.SelectedIndex == -1) ||
                (Target != (lbDayEntries.SelectedItem as EntryItem).Timestamp))
                SignalEntryChanged();
        }

        /// <summary>
        /// Abstracts browse-to-next logic for diary entries.
        /// </summary>
        public void BrowseToNext()
        {
            int currIndex = lbDayEntries.SelectedIndex;
            // Within a day moving by index is enough; only at the last item, or with nothing
            // selected, does it jump to the next day that has entries.
            if ((currIndex != -1) && (currIndex < lbDayEntries.Items.Count - 1))
                lbDayEntries.SelectedIndex += 1;
            else if ((mDates != null) && (mDates.Count > 0))
            {
                // Date-granularity increments only - so we know we empty 
                // list (should have been checked above)
                DateTime init = monthCalendar1.SelectionStart.AddDays(1);
                // Start of the following day, so a complement result points at the first later
                // date. On the last date the Min clamp keeps the current last date.
                int CurrIndex = mDates.BinarySearch(init);
                // Limit len to count-1
                CurrIndex = Math.Min(CurrIndex >= 0 ? CurrIndex : ~CurrIndex, mDates.Count - 1);
                monthCalendar1.SelectionStart = mDates[CurrIndex];
                // Change will propagate to fill and then select first element
            }
        }
        /// <summary>
        /// Abstracts browse-to-previous logic for diary entries.
        /// </summary>
        public void BrowseToPrevious()
        {
            int CurrEntry = lbDayEntries.SelectedIndex;
            if ((CurrEntry != -1) && (CurrEntry > 0))            
                lbDayEntries.SelectedIndex -= 1;            
            else if ((mDates != null) && (mDates.Count > 0))
            {
                // Date-granularity increments only - so we know we empty 
                // list (should have been checked above)
                DateTime init = monthCalendar1.SelectionStart.AddMilliseconds(-1);                
                int CurrIndex = mDates.BinarySearch(init);
                // Subtract to get to prev date, which also limits to 0
                CurrIndex = Math.Max(CurrIndex >= 0 ? CurrIndex - 1 : ~CurrIndex - 1, 0);
                monthCalendar1.SelectionStart = mDates[CurrIndex];
                // Change will propagate to fill and then select first element
            }
        }
        /// <summary>
        /// Changes monthly calendar display to bold just the dates appearing in the diary.
        /// </summary>
        private void PopulateCalendar()
        {
            // Clearing first means a null date list shows no bold days at all. An empty array
            // clears them, as null does not under Mono.
            monthCalendar1.BoldedDates = new DateTime[0];            

            if (mDates != null)
            {
                DateTime[] mccopy = new DateTime[mDates.Count];
                int i = 0;
                foreach (DateTime d in mDates)
                    mccopy[i++] = d;
                monthCalendar1.BoldedDates = mccopy;
            }            
        }

        /// <summary>
        /// Calendar event handler. Responds to selection of dates.
        /// </summary>
        private void monthCalendar1_DateChanged(object sender, DateRangeEventArgs e)
        {
            SortedList<DateTime, OID> datelist = GetEntriesForDate(e.Start);
            mDateEntryList = datelist;

            // Clears and repopulates the entry list view
            PutEntriesIntoList(datelist);

            // Programmatic date changes skip auto-selection so the caller can choose the entry
            // itself.
            if (!mSuppressDateChangeEvents)
                SelectEntryItem(true);
        }

        /// <summary>
        /// Retrieves the list of entries on a given date.
        /// </summary>
        /// <param name="ForDate">The target date.</param>
        /// <returns>The list of entries occuring on that date.</returns>
        private SortedList<DateTime, OID> GetEntriesForDate(DateTime ForDate)
        {
            SortedList<DateTime, OID> datelist = null;

            // Request the ordered entry list for that date

            if (OnRequestEntriesOnDate != null)
            {
                RequestEntriesOnDateEventArgs args = new RequestEntriesOnDateEventArgs(ForDate);
                OnRequestEntriesOnDate(this, args);
                datelist = args.EntryList;
            }
            return datelist;
        }

        /// <summary>
        /// Copies entries in the list from the parameter into the entry list view.
        /// </summary>
        /// <param name="entlist">Entry list to display.</param>
        private void PutEntriesIntoList(SortedList<DateTime, OID> entlist)
        {
            lbDayEntries.Items.Clear();            

            if (entlist != null)
                foreach (DateTime ts in entlist.Keys)
                    lbDayEntries.Items.Add(new EntryItem(ts, entlist[ts]));
        }

        /// <summary>
        /// Helper function to set the day view list box according to our current state.
        /// </summary>
        /// <param name="SelectFirst">True to select the first item; false to select the last.</param>
        private void SelectEntryItem(bool SelectFirst)
        {
            if (lbDayEntries.Items.Count > 0)
            {
                int SelIndex;
                if (SelectFirst)
                    SelIndex = 0;
                else
                    SelIndex = lbDayEntries.Items.Count -1;
                lbDayEntries.SelectedIndex = SelIndex;
                // Change will propagate to txtItem window

            }
            else
                SignalEntryChanged();
        }

        /// <summary>
        /// Event handler __entry box__ selection change; syncs the 
        /// currently populated entry view.
        /// </summary>
        private void lbDayEntries_SelectedIndexChanged(object sender, EventArgs e)
        {
            SignalEntryChanged();
        }

        /// <summary> 
        /// Advertises the currently selected entry to clients who want to know.
        /// Null if none are selected.
        /// </summary>
        private void SignalEntryChanged()
        {
            if (OnSelectionChanged != null && !mSuppressEntryChangeEvents)
            {
                int CurrIndex = lbDayEntries.SelectedIndex;
                // A null OID tells clients that no entry is selected, e.g. for a day without
                // entries.
                OID eoid = CurrIndex >= 0 ? (lbDayEntries.SelectedItem as EntryItem).OID : null;
                OnSelectionChanged (this, new SelectionChangedEventArgs (eoid));
            }
        }

        private void ucCalendarBrowser_Load(object sender, EventArgs e)
        {

        }
        #endregion
        #region Member variables

        class EntryItem
        {
            private DateTime mTimestamp;
            private OID mOID;

            public EntryItem(DateTime theTimestamp, OID theOID)
            {
                mTimestamp = theTimestamp;
                mOID = theOID;
            }

            public DateTime Timestamp
            {
                get { return mTimestamp; }
            }

            public OID OID
            {
                get { return mOID; }
            }

            public override string ToString()
            {
                return mTimestamp.ToString(); // Eventually called by WinForms stuff
            }
        }

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.MonthCalendar monthCalendar1;
        private System.Windows.Forms.ListBox lbDayEntries;
        private System.Windows.Forms.ToolTip toolTip1;

        /// <summary>
        /// Maintains the currently populated date/time list, in case we need it 
        /// later to diff against a new query after new entries arrive, etc.
        /// </summary>
        private List<DateTime> mDates;

        /// <summary>
        /// Maintains the currently populated list of entries for the selected date.
        /// </summary>
        private SortedList<DateTime, OID> mDateEntryList;

        /// <summary>
        /// Internal flag to keep a change of day selection from automatically 
        /// selecting the first entry of the given day.        
        /// </summary>
        private bool mSuppressDateChangeEvents = false;

        /// <summary>
        /// Internal flag to suppress event dispatching to clients while the
        /// selection is being changed programmatically.
        /// </summary>
        private bool mSuppressEntryChangeEvents = false;

        /// <summary>
        /// Standard WinForms cleanup.
        /// </summary>
        private IContainer components = null;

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

        /// <summary>
        /// Standard WinForms/designer init code.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panel1 = new System.Windows.Forms.Panel();
            this.monthCalendar1 = new System.Windows.Forms.MonthCalendar();
            this.lbDayEntries = new System.Windows.Forms.ListBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip (this.components);
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel1.Controls.Add(this.monthCalendar1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(178, 298);
            this.panel1.TabIndex = 15;
            // 
            // monthCalendar1
            // 
            this.monthCalendar1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.monthCalendar1.CalendarDimensions = new System.Drawing.Size(1, 2);
            this.monthCalendar1.Location = new System.Drawing.Point(-2, -1);
            this.monthCalendar1.MaxDate = new System.DateTime(2100, 12, 31, 0, 0, 0, 0);
            this.monthCalendar1.MaxSelectionCount = 1;
            this.monthCalendar1.MinDate = new System.DateTime(1990, 1, 1, 0, 0, 0, 0);
            this.monthCalendar1.Name = "monthCalendar1";
            this.monthCalendar1.ScrollChange = 1;
            this.monthCalendar1.TabIndex = 1;
            this.toolTip1.SetToolTip(this.monthCalendar1, "Select a date to view the entries from. Dates having entries are shown in bold."
                    );
            this.monthCalendar1.DateChanged += new System.Windows.Forms.DateRangeEventHandler(this.monthCalendar1_DateChanged);
            // 
            // lbDayEntries
            // 
            this.lbDayEntries.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbDayEntries.FormattingEnabled = true;
            this.lbDayEntries.Location = new System.Drawing.Point(0, 305);
            this.lbDayEntries.Name = "lbDayEntries";
            this.lbDayEntries.Size = new System.Drawing.Size(178, 160);
            this.lbDayEntries.TabIndex = 14;
            this.toolTip1.SetToolTip(this.lbDayEntries, "Entries recorded for the selected date. Click an entry to see its content.");
            this.lbDayEntries.SelectedIndexChanged += new System.EventHandler(this.lbDayEntries_SelectedIndexChanged);
            // 
            // ucCalendarBrowser
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.lbDayEntries);
            this.Name = "ucCalendarBrowser";
            this.Size = new System.Drawing.Size(178, 465);
            this.Load += new System.EventHandler(this.ucCalendarBrowser_Load);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
