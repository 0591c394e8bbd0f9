using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Xml;

using Neodatis.Odb.Main;
using Neodatis.Odb.Core;
using Neodatis.Odb.Core.Query;
using Neodatis.Odb.Core.Query.Criteria;

namespace LifeSaverApp
{
    /// <summary>
    /// The main driver for storing and loading diaries.
    /// </summary>
    class Diary : IDisposable
    {
        /// <summary>
        /// Name of the default user.
        /// </summary>
        private const string cUserName = "User";

        /// <summary>
        /// Suffix to be appended (by filename) to make a backup filename
        /// </summary>
        private const string cBackupName = "backup";

        /// <summary>
        /// Schema version identifier for XML exports
        /// </summary>
        private const string cXMLSchemaVersion = "1.0";

        // Define the element and attribute names used
        private const string cXMLElemNameName = "name";
        private const string cXMLElemNameVersion = "ver";
        private const string cXMLElemNameMeta = "meta";
        private const string cXMLElemNameSchemaVersion = "schemaversion";
        private const string cXMLElemNameGenerator = "generator";
        private const string cXMLElemNameGeneratorApp = "genapp";
        private const string cXMLElemNameGeneratorDiary = "gendiary";
        private const string cXMLElemNameDiary = "diary";
        private const string cXMLElemNameExported = "exportedon";
        private const string cXMLElemNameEntries = "entries";

        /// <summary>
        /// Main handle to our NeoDatis ODB object store.
        /// </summary>
        [NonSerialized]
        private readonly ODB mOdb;

        /// <summary>
        /// Creates a Diary object given an open ODB files.
        /// </summary>
        /// <param name="theODB">Handle to an initialized ODB object store.</param>
        private Diary(ODB theODB, string Fname)
        {
            mOdb = theODB;
            mFileName = Fname;
        }

        /// <summary>
        /// Tracks instance-unique filename of the Diary. 
        /// </summary>
        [NonSerialized]
        private readonly string mFileName;

        /// <summary>
        /// Main cleanup methods
        /// </summary>
        ~Diary()
        {
            Dispose(false);
        }

        /// <summary>
        /// Factory method to open an existing diary. Creates an encabsulating
        /// Diary object for the open ODB file.
        /// </summary>
        /// <param name="Password">The password for the diary, if any.</param>
        /// <param name="DiaryPath">The target path for the diary.</param>
        /// <returns>A handle to the initialized diary.</returns>
        public static Diary OpenDiary(string DiaryPath, string Password)
        {
            // Before opening the diary, backup the current copy, if any
            BackupDiary(DiaryPath);

            // Get the raw database handle
            ODB theODB;
            // A null or empty password opens the file without credentials; any other value opens
            // it as the fixed default user, so the same password must be given on every later
            // open.
            if ((Password == null) || (Password.Length == 0))
                theODB = ODBFactory.Open(DiaryPath);
            else
                theODB = ODBFactory.Open(DiaryPath, cUserName, Password);

            // Create the diary object containing the database
            return new Diary(theODB, DiaryPath);
        }

        /// <summary>
        /// Factory method to create a new diary. Creates an encabsulating
        /// Diary object for the new ODB file.
        /// </summary>
        /// <param name="Password">The password to protect the database with.</param>
        /// <param name="DiaryPath">The path to the target database (must not already exist)</param>
        /// <returns>A handle to the initialized diary.</returns>
        public static Diary NewDiary(string DiaryPath, string Password)
        {
            // Create the raw database
            ODB theODB = SetupNewDiary(DiaryPath, Password);

            // Create the diary object that wraps the database.
            return new Diary(theODB, DiaryPath);
        }

        /// <summary>
        /// Method for creating a new diary database.
        /// </summary>
        /// <param name="DiaryPath">Path to the diary database. Should not already exist.</param>
        /// <param name="Password">The password for the diary, if any.</param>
        /// <returns>A database handle for the diary.</returns>
        private static ODB SetupNewDiary(string DiaryPath, string Password)
        {
                // Before opening the diary, backup the current copy, if any
                BackupDiary(DiaryPath);

                // Initialize the database
                ODB theODB;
                // Same password rule as OpenDiary: an empty string is treated exactly like null
                // and yields an unprotected database.
                if ((Password == null) || (Password.Length == 0))
                    theODB = ODBFactory.Open(DiaryPath);
                else
                    theODB = ODBFactory.Open(DiaryPath, cUserName, Password);                                

                return theODB;            
        }

        /// <summary>
        /// Creates a backup of the current diary file.
        /// </summary>
        /// <param name="DiaryPath">The path to the current diary database.</param>
        private static void BackupDiary(string DiaryPath)
        {
            // Nothing is copied for a path that does not exist yet, so a brand new diary gets no
            // backup file.
            if (File.Exists(DiaryPath))
            {
                // The suffix is appended after the extension, e.g. "C:\d\my.odb" is copied to
                // "C:\d\my.odbbackup". Each open overwrites the previous backup, so only one
                // generation is kept.
                string BackupName = Path.GetFileName(DiaryPath);
                BackupName += cBackupName;
                string BackupPath = Path.Combine(Path.GetDirectoryName(DiaryPath), BackupName);
                // The copy happens before ODBFactory.Open takes the file, so it reflects the state
                // left by the last session.
                File.Copy(DiaryPath, BackupPath, true);
            }
        }

        /// <summary>
        /// Access to the diary's filename
        /// </summary>
        public string Filename
        {
            get { return mFileName; }
        }

        /// <summary>
        /// Find all entries in the diary within a given date range.
        /// </summary>
        /// <param name="MinTimestamp">Predefined date/time minimum for query.</param>
        /// <param name="MaxTimestamp">Predefined date/time maximum.</param>
        /// <returns>A list of all entries recorded within the range.</returns>        
        public IList<Entry> GetEntriesInDateRange(DateTime MinTimestamp, DateTime MaxTimestamp)
        {
            // Both bounds are inclusive, so an entry stamped exactly at MaxTimestamp is included.
            // The field name string must match the private field of Entry; renaming that field
            // silently breaks this query.
            IQuery q = new CriteriaQuery(typeof(Entry),
                Where.And().Add(Where.Ge("mTimestamp", MinTimestamp))
                           .Add(Where.Le("mTimestamp", MaxTimestamp)));
            Objects MatchingEntries = mOdb.GetObjects(q);

            // The entry with a failed cast is added as null rather than skipped, so callers may
            // see null items.
            IList<Entry> DateList = new List<Entry>(MatchingEntries.Count);
            while (MatchingEntries.HasNext())
                DateList.Add(MatchingEntries.Next() as Entry);

            return DateList;
        }

        /// <summary>
        /// Find all entries in the diary, and construct a sorted list of dates.
        /// </summary>
        /// <returns>A list of all dates at which some diary entry exists.</returns>
        public List<DateTime> ListAllDates()
        {
            // To retrieve only the date/time, we must get whole Entry objects...
            Objects alldates = mOdb.GetObjects(typeof(Entry), false);
            // No easy way to say how many, and small numbers (like 1...) are better  
            // when determining how to sort.
            List<DateTime> datelist = new List<DateTime>();

            // Insertion at the complement of the BinarySearch result keeps the list sorted and
            // free of duplicates, e.g. times 9:00 and 17:00 on one day yield a single midnight
            // date.
            while (alldates.HasNext())
            {
                Entry thisEntry = alldates.Next() as Entry;
                if (thisEntry != null)
                {
                    // Only the date part is kept, so the list holds midnights, one per day with
                    // entries.
                    DateTime thisDate = thisEntry.Timestamp.Date;
                    int CurrIndex = datelist.BinarySearch(thisDate);
                    if (CurrIndex < 0) //Not found
                        datelist.Insert(~CurrIndex, thisDate);
                }
            }
            return datelist;
        }

        /// <summary>
        /// Retrieves a sorted list of entries occuring on the given date sorted by time.
        /// OIDs are returned instead of actual Entry objects since they allow for more
        /// efficient data transfer.
        /// </summary>
        /// <param name="TargetTimestamp">The date for which to return all recorded entries.</param>
        /// <returns>List of all entries recorded on that dater, by ascending time.</returns>
        public SortedList<DateTime, OID> ListEntriesOnDate(DateTime TargetTimestamp)
        {
            // CriteriaQuery doesn't yet support Month(x) and Day(x) operators
            // in LINQ queries, so do it the hard (and supposedly slower) way...            
            DateTime MinLocaldate = TargetTimestamp.Date;                        
            // The upper bound is exclusive (Lt), so an entry at exactly the next midnight belongs
            // to the next day and not this one.
            DateTime MaxLocaldate = MinLocaldate.AddDays(1);

            IQuery q = new CriteriaQuery(typeof(Entry),
                Where.And().Add(Where.Ge("mTimestamp", MinLocaldate))
                           .Add(Where.Lt("mTimestamp", MaxLocaldate)));
            Objects MatchingEntries = mOdb.GetObjects(q);
            SortedList<DateTime, OID> OIDList = new SortedList<DateTime, OID>(MatchingEntries.Count);

            // Copy the OIDs into a time-sorted list for client.
            while (MatchingEntries.HasNext())
            {
                Entry NextEntry = MatchingEntries.Next() as Entry;
                // The timestamp is the key, so an entry whose timestamp is already listed is
                // keyed one tick later and both entries are listed.
                DateTime Key = NextEntry.Timestamp;
                while (OIDList.ContainsKey(Key))
                    Key = Key.AddTicks(1);
                OIDList.Add(Key, mOdb.GetObjectId(NextEntry));
            }
                       
            return OIDList;
        }        

        /// <summary>
        /// Retrieves an Entry object given its OID
        /// </summary>
        /// <param name="EntryOID">The OID of the entry to retrieve.</param>
        /// <returns>The entry, or null if there was a problem.</returns>
        public Entry RetrieveEntry(OID EntryOID)
        {
            return mOdb.GetObjectFromId(EntryOID) as Entry;
        }

        /// <summary>
        /// Factory method to create a new entry object that can be saved into this diary.
        /// </summary>
        /// <param name="Timestamp">The date/time to create the entry with.</param>
        /// <returns>The new object.</returns>
        public Entry MakeEntry(DateTime Timestamp)
        {
            return new Entry(Timestamp);
        }

        /// <summary>
        /// Saves an entry permanently into the diary. 
        /// </summary>
        /// <param name="theEntry">The entry to save in the diary.</param>
        public void SaveEntry(Entry theEntry)
        {
            mOdb.Store(theEntry);
            // Each save and delete commits immediately, so nothing is left pending for Dispose to
            // flush.
            mOdb.Commit();                        
        }

        /// <summary>
        /// Deletes an entry from the diary.
        /// </summary>
        /// <param name="theEntry">The entry to delete.</param>
        public void DeleteEntry (Entry theEntry)
        {
            mOdb.Delete (theEntry);
            mOdb.Commit();
        }

        /// <param name="TargetPath">Target path of the file to be created.</param>
        public void ExportXML(string TargetPath)
        {
            // FileMode.Create truncates an existing file at TargetPath before anything is written.
            using (var xfout = new FileStream(TargetPath, FileMode.Create))
            {
                XmlWriter xw = XmlWriter.Create(xfout);
                xw.WriteStartDocument();
                try
                {
                    WriteDiaryXML(xw);
                }
                finally
                { 
                    // Runs even if writing failed, so a partial export still ends as a closed
                    // document on disk.
                    xw.WriteEndDocument();
                    xw.Flush();
                    xw.Close();
                }
            }
        }

        private void WriteDiaryXML(XmlWriter xw)
        {
            xw.WriteStartElement(cXMLElemNameDiary);
            try
            {
                // Unspecified mode writes the local time without a zone offset.
                xw.WriteAttributeString(cXMLElemNameExported,
                    XmlConvert.ToString(DateTime.Now, XmlDateTimeSerializationMode.Unspecified));
                WriteMetaXML(xw);
                xw.WriteStartElement(cXMLElemNameEntries);
                try
                {
                    Objects alldates = mOdb.GetObjects(typeof(Entry), false);
                    // Entries that throw while being read or written are dropped silently, so the
                    // export can hold fewer entries than the database.
                    while (alldates.HasNext())
                    {
                        try
                        {
                            Entry thisEntry = alldates.Next() as Entry;
                            if (thisEntry != null)
                                thisEntry.WriteDiaryXML(xw);
                        }
                        catch (Exception) // Skip this entry / corrupted object
                        { }
                    }
                }
                finally
                {
                    // Closes the entries element even if reading the database fails, keeping the
                    // element nesting balanced.
                    xw.WriteEndElement();
                }
            }
            finally
            {
                xw.WriteEndElement();
            }
        }

        private static void WriteMetaXML(XmlWriter xw)
        {
            xw.WriteStartElement(cXMLElemNameMeta);
            try
            {
                xw.WriteElementString(cXMLElemNameSchemaVersion, cXMLSchemaVersion);
                xw.WriteStartElement(cXMLElemNameGenerator);
                try
                {
                    WriteGeneratorAppXML(xw);
                    WriteGeneratorDiaryXML(xw);
                    Entry.WriteGeneratorEntryXML(xw);
                }
                finally
                {
                    xw.WriteEndElement();
                }
            }
            finally
            {
                xw.WriteEndElement();
            }
        }

        private static void WriteGeneratorAppXML(XmlWriter xw)
        {
            xw.WriteStartElement(cXMLElemNameGeneratorApp);
            try
            {
                // Name and version come from this assembly, so the export records the build that
                // produced it.
                xw.WriteAttributeString(cXMLElemNameName, typeof(Diary).Assembly.GetName().Name);
                xw.WriteAttributeString(cXMLElemNameVersion, typeof(Diary).Assembly.GetName().Version.ToString());
            }
            finally
            {
                xw.WriteEndElement();
            }
        }

        private static void WriteGeneratorDiaryXML(XmlWriter xw)
        {
            xw.WriteStartElement(cXMLElemNameGeneratorDiary);
            try
            {
                xw.WriteAttributeString(cXMLElemNameName, typeof(Diary).Assembly.GetName().Name);
                xw.WriteAttributeString(cXMLElemNameVersion, typeof(Diary).Assembly.GetName().Version.ToString());
            }
            finally
            {
                xw.WriteEndElement();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Tracks whether we've already been disposed.
        /// </summary>
        private bool mAlreadyDisposed = false;

        /// <summary>
        /// Dispose routine that can be called both from the destructor and by clients.
        /// </summary>
        /// <param name="isDisposing">true if we are really disposing, and not just when GC's called.</param>
        protected virtual void Dispose(bool isDisposing)
        {
            // Makes repeated Dispose calls harmless; the database is closed at most once.
            if (mAlreadyDisposed) 
                return;
            
            // The database is closed only on explicit disposal; the finalizer path leaves it
            // untouched since another finalizable object may already be gone.
            if (isDisposing)
            {
                if (mOdb != null) 
                    mOdb.Close();
            }
            mAlreadyDisposed = true;
        }
    }
}
