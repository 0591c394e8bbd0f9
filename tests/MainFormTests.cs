/*
 * Exercises the program through its main window as a user would. Each test builds a MainForm,
 * clicks menu items and buttons through Ui, and answers each modal dialog that opens with the next
 * queued step, in order. Private fields of the form and its controls are read by reflection to
 * check the open Diary, the current entry, the calendar and the editor. Some tests first build a
 * diary on disk with known entries, then open it through the menus. Tests share the recent-files
 * registry key, and Ui turns off parallel runs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using Xunit;

namespace LifeSaverApp.Tests
{
    /// <summary>
    /// The program's jobs, each from the main window as a user starts it.
    /// </summary>
    public class MainFormTests
    {
        /// <summary>
        /// Both days are at midnight, ten and five days before today, so hours can be added to
        /// them.
        /// </summary>
        private static readonly DateTime sDay1 = DateTime.Today.AddDays(-10);
        private static readonly DateTime sDay2 = DateTime.Today.AddDays(-5);

        /// <summary>
        /// A main window with a new diary made through File > New diary.
        /// </summary>
        private static MainForm FormWithNewDiary(string path, string password)
        {
            MainForm form = Ui.NewMainForm();
            // Exactly two dialogs are answered, in order: the file dialog, then the password
            // dialog. Ui.Answer fails the test if a step goes unused or another dialog appears.
            Ui.Click(form, "menuNewDiary", Ui.File(path), Ui.Password(password));
            return form;
        }

        /// <summary>
        /// A diary on disk with entries at 9:00 and 17:00 on day 1 and at 12:00 on day 2.
        /// </summary>
        private static string DiaryWithThreeEntries()
        {
            string path = Ui.TempPath("three.lsd");
            using (Diary diary = Diary.NewDiary(path, ""))
            {
                // Entries are saved out of time order, day 2 first, so any sorted listing must
                // come from the timestamps.
                foreach (DateTime at in new[] { sDay2.AddHours(12), sDay1.AddHours(17), sDay1.AddHours(9) })
                {
                    Entry entry = diary.MakeEntry(at);
                    // Each body is its own timestamp text, so the body alone tells which entry the
                    // editor shows.
                    entry.Body = at.ToString();
                    diary.SaveEntry(entry);
                }
            }
            return path;
        }

        private static Entry CurrentEntry(MainForm form)
        {
            return Ui.Get<Entry>(form, "mCurrentEntry");
        }

        private static ucEntryEditor Editor(MainForm form)
        {
            return Ui.Get<ucEntryEditor>(form, "ucEntryEditor1");
        }

        private static string[] RecentFiles(MainForm form)
        {
            // The .lsd ending tells recent-file items apart from the other File menu items.
            return Ui.Get<ToolStripMenuItem>(form, "menuFile").DropDownItems.Cast<ToolStripItem>()
                .Where(item => item.Text.EndsWith(".lsd")).Select(item => item.Text).ToArray();
        }

        [Fact]
        public void StartOpensTheDiaryNamedOnTheCommandLine()
        {
            string path = DiaryWithThreeEntries();
            MainForm form = null;
            bool calendarEnabled = false, editorEnabled = true;
            // Runs the program's entry point with the path as its only argument. The one dialog
            // expected is the password prompt, and its owner is the main window.
            Ui.Answer(() => typeof(MainForm).Assembly.EntryPoint.Invoke(null, new object[] { new[] { path } }), dialog =>
            {
                form = (MainForm)dialog.Owner;
                Ui.Password("")(dialog);
                // BeginInvoke defers the checks until the Shown handling has finished. The form is
                // then closed so that the entry-point call can return.
                form.Shown += (sender, e) => form.BeginInvoke(new Action(delegate
                {
                    calendarEnabled = Ui.Get<ucCalendarBrowser>(form, "ucCalendarBrowser1").Enabled;
                    editorEnabled = Editor(form).Enabled;
                    form.Close();
                }));
            });

            Assert.Equal("LifeSaver", form.Text);
            Assert.Equal(path, Ui.Get<Diary>(form, "mDiary").Filename);
            Assert.True(calendarEnabled);
            Assert.False(editorEnabled);
        }
    

        [Fact]
        public void NewDiaryIsCreatedProtectedAndListedAsRecent()
        {
            string path = Ui.TempPath("new.lsd");
            MainForm form = FormWithNewDiary(path, "secret");

            Assert.Equal(path, Ui.Get<Diary>(form, "mDiary").Filename);
            Assert.True(Ui.Get<ucCalendarBrowser>(form, "ucCalendarBrowser1").Enabled);
            // The new file is the only recent entry, because NewMainForm cleared the list.
            Assert.EndsWith(path, RecentFiles(form).Single());
            // The password given at creation protects the file, so the empty one is refused.
            Assert.ThrowsAny<Exception>(() => Diary.OpenDiary(path, ""));

            List<string> shown = new List<string>();
            // Choosing the open file again brings a dialog answered with OK, then a message box.
            Ui.Click(form, "menuNewDiary", Ui.File(path), Ui.Button("OK"), Ui.Message(shown));
            Assert.Equal("The requested file is already open.", shown.Single());
        }

        [Fact]
        public void OpenDiaryAsksForItsPasswordAndKeepsABackup()
        {
            string path = Ui.TempPath("open.lsd");
            using (Diary diary = Diary.NewDiary(path, "pw"))
            {
                diary.SaveEntry(diary.MakeEntry(DateTime.Now.AddSeconds(-2)));
                diary.SaveEntry(diary.MakeEntry(DateTime.Now.AddSeconds(-1)));
            }
            // No backup exists before the program opens the file, and the bytes read next are
            // compared with the backup it makes.
            Assert.False(File.Exists(path + "backup"));
            byte[] saved = File.ReadAllBytes(path);
            MainForm form = FormWithNewDiary(Ui.TempPath("other.lsd"), "");
            // An entry of the other diary is current before the switch.
            Ui.Click(form, "cmdNewEntry");

            List<string> shown = new List<string>();
            // A wrong password ends in a message box whose text begins with the failure sentence.
            Ui.Click(form, "menuOpenDiary", Ui.File(path), Ui.Password("wrong"), Ui.Message(shown));
            Assert.StartsWith("The requested file could not be opened.", shown.Single());
            Ui.Click(form, "menuOpenDiary", Ui.File(path), Ui.Cancel);
            // Cancelling the password prompt leaves the file unopened.
            Assert.NotEqual(path, Ui.Get<Diary>(form, "mDiary").Filename);

            Ui.Click(form, "menuOpenDiary", Ui.File(path), Ui.Password("pw"));
            Assert.Equal(path, Ui.Get<Diary>(form, "mDiary").Filename);
            // The backup sits at the path with "backup" appended and holds the file byte for byte
            // as it was before this open.
            Assert.Equal(saved, File.ReadAllBytes(path + "backup"));
            Assert.EndsWith(path, RecentFiles(form).First());
            // The day's list follows the diary now open.
            ListBox dayEntries = Ui.DayEntries(form);
            Assert.Equal(2, dayEntries.Items.Count);
            dayEntries.SelectedIndex = 1;
            Assert.NotNull(CurrentEntry(form));

            // Only the file dialog and a message are answered: no password is asked for a file
            // that is already open.
            Ui.Click(form, "menuOpenDiary", Ui.File(path), Ui.Message(shown));
            Assert.Equal("The requested file is already open.", shown.Last());
        }

        [Fact]
        public void RecentFilesKeepTheNewestFourAcrossStarts()
        {
            // Five files are opened for a list that keeps four, so the first one must drop out.
            string[] paths = Enumerable.Range(1, 5).Select(i => Ui.TempPath(i + ".lsd")).ToArray();
            MainForm first = Ui.NewMainForm();
            // With the registry cleared, the recent-files menu starts disabled.
            Assert.False(Ui.Get<ToolStripMenuItem>(first, "menuRecentFile").Enabled);
            foreach (string path in paths)
            {
                Diary.NewDiary(path, "").Dispose();
                Ui.Click(first, "menuOpenDiary", Ui.File(path), Ui.Password(""));
            }
            first.Close();

            // A plain MainForm is used, not NewMainForm, so the list the first window wrote to the
            // registry is kept and read back.
            MainForm second = new MainForm();
            second.Show();
            string[] recent = RecentFiles(second);
            // The list is newest first and numbered with access keys &1 to &4. paths[0], opened
            // first, has fallen off.
            Assert.Equal(new[] { "&1 " + paths[4], "&2 " + paths[3], "&3 " + paths[2], "&4 " + paths[1] }, recent);

            ToolStripItem oldest = Ui.Get<ToolStripMenuItem>(second, "menuFile").DropDownItems.Cast<ToolStripItem>()
                .Single(item => item.Text == recent[3]);
            // Clicking a recent item asks only for the password, not for a file, and moves that
            // file to the top.
            Ui.Click(oldest, Ui.Password(""));
            Assert.Equal(paths[1], Ui.Get<Diary>(second, "mDiary").Filename);
            Assert.EndsWith(paths[1], RecentFiles(second).First());
            second.Close();
        }

        [Fact]
        public void NewEntryIsSavedShownAndListedUnderItsDay()
        {
            MainForm form = Ui.NewMainForm();
            List<string> shown = new List<string>();
            // Without a diary, a new entry shows a message instead of being made.
            Ui.Click(form, "cmdNewEntry", Ui.Message(shown));
            Assert.StartsWith("You haven't yet opened or created a diary.", shown.Single());

            string path = Ui.TempPath("entry.lsd");
            Ui.Click(form, "menuNewDiary", Ui.File(path), Ui.Password(""));
            Ui.Click(form, "menuNewEntry");

            Entry entry = CurrentEntry(form);
            Assert.True(Editor(form).Enabled);
            // The entry is stored at once: its date is already listed with no explicit save.
            Assert.Equal(entry.Timestamp.Date, Ui.Get<Diary>(form, "mDiary").ListAllDates().Single());
            Assert.Equal(0, Ui.DayEntries(form).SelectedIndex);
            Assert.Single(Ui.DayEntries(form).Items);
            // A second entry on the same day is listed and selected.
            Ui.Click(form, "cmdNewEntry");
            // The second entry on the same day is placed after the first, at index 1.
            Assert.Equal(1, Ui.DayEntries(form).SelectedIndex);
        }

        [Fact]
        public void EditedBodyAndDateAreSavedAndFollowedByTheCalendar()
        {
            string path = Ui.TempPath("edit.lsd");
            MainForm form = FormWithNewDiary(path, "pw");
            Ui.Click(form, "cmdNewEntry");
            Entry entry = CurrentEntry(form);

            // The editor's controls are set directly and no save is clicked, so the changes must
            // reach the store on their own.
            Ui.Get<TextBox>(Editor(form), "txtBody").Text = "Dear diary,\r\nit rained.";
            DateTime moved = entry.Timestamp.AddDays(-3);
            Ui.Get<DateTimePicker>(Editor(form), "dtpTimestamp").Value = moved;

            // The same Entry object stays current after its date changes.
            Assert.Same(entry, CurrentEntry(form));
            Assert.Equal(moved.Date, Ui.Calendar(form).SelectionStart);
            // Only the new day is bold, so the old day lost its mark when its only entry moved
            // away.
            Assert.Equal(new[] { moved.Date }, Ui.Calendar(form).BoldedDates);
            Assert.Equal(0, Ui.DayEntries(form).SelectedIndex);
            // Exit releases the diary, so it can be opened again below with its password.
            Ui.Click(form, "menuExit");

            using (Diary diary = Diary.OpenDiary(path, "pw"))
            {
                Entry saved = diary.RetrieveEntry(diary.ListEntriesOnDate(moved).Values.Single());
                Assert.Equal("Dear diary,\r\nit rained.", saved.Body);
                Assert.Equal(moved, saved.Timestamp);
            }
        }

        [Fact]
        public void DeleteRemovesTheEntryAndClearsTheEditor()
        {
            MainForm form = FormWithNewDiary(Ui.TempPath("delete.lsd"), "");
            Ui.Click(form, "cmdNewEntry");
            Ui.Get<TextBox>(Editor(form), "txtBody").Text = "gone soon";

            // cmdDelete belongs to the editor control, so the editor is the owner passed to Click.
            Ui.Click(Editor(form), "cmdDelete");

            Assert.Null(CurrentEntry(form));
            Assert.False(Editor(form).Enabled);
            Assert.Equal("", Ui.Get<TextBox>(Editor(form), "txtBody").Text);
            Assert.Empty(Ui.DayEntries(form).Items);
            // The store has no dates left, so the entry was removed from the file and not just
            // from the list.
            Assert.Empty(Ui.Get<Diary>(form, "mDiary").ListAllDates());
        }

        [Fact]
        public void CalendarListsTheChosenDaysEntriesByTime()
        {
            MainForm form = Ui.NewMainForm();
            Ui.Click(form, "menuOpenDiary", Ui.File(DiaryWithThreeEntries()), Ui.Password(""));
            // The days with entries are bolded, in date order.
            Assert.Equal(new[] { sDay1, sDay2 }, Ui.Calendar(form).BoldedDates);

            // Choosing a day lists its entries by time and makes the earliest one current.
            Ui.Calendar(form).SelectionStart = sDay1;
            ListBox dayEntries = Ui.DayEntries(form);
            Assert.Equal(new[] { sDay1.AddHours(9).ToString(), sDay1.AddHours(17).ToString() },
                dayEntries.Items.Cast<object>().Select(item => item.ToString()));
            Assert.Equal(sDay1.AddHours(9), CurrentEntry(form).Timestamp);

            dayEntries.SelectedIndex = 1;
            // The body shown is the 17:00 entry's, since each body holds its own time text.
            Assert.Equal(sDay1.AddHours(17).ToString(), Ui.Get<TextBox>(Editor(form), "txtBody").Text);
        }

        [Fact]
        public void NextAndPreviousStepThroughEntriesAndDays()
        {
            MainForm form = Ui.NewMainForm();
            Ui.Click(form, "menuOpenDiary", Ui.File(DiaryWithThreeEntries()), Ui.Password(""));
            Ui.Calendar(form).SelectionStart = sDay1;

            // cmdNext and menuNextEntry both step forward, crossing into day 2. At the last entry,
            // cmdNext stays put.
            Ui.Click(form, "cmdNext");
            Assert.Equal(sDay1.AddHours(17), CurrentEntry(form).Timestamp);
            Ui.Click(form, "menuNextEntry");
            Assert.Equal(sDay2.AddHours(12), CurrentEntry(form).Timestamp);
            Ui.Click(form, "cmdNext");
            Assert.Equal(sDay2.AddHours(12), CurrentEntry(form).Timestamp);
            // From day 2's only entry, stepping back lands on day 1's 9:00 entry, not its 17:00
            // one.
            Ui.Click(form, "cmdPrev");
            Assert.Equal(sDay1.AddHours(9), CurrentEntry(form).Timestamp);
            // At the first entry, stepping back keeps the calendar on day 1.
            Ui.Click(form, "menuPreviousEntry");
            Assert.Equal(sDay1, Ui.Calendar(form).SelectionStart);
        }

        [Fact]
        public void ExportWritesTheWholeDiaryAsXml()
        {
            MainForm form = Ui.NewMainForm();
            List<string> shown = new List<string>();
            // Export without a diary only shows a message.
            Ui.Click(form, "menuExport", Ui.Message(shown));
            Assert.Equal("First you must open a diary.", shown.Single());

            Ui.Click(form, "menuOpenDiary", Ui.File(DiaryWithThreeEntries()), Ui.Password(""));
            string xmlPath = Ui.TempPath("export.diaryml");
            // The save dialog is the only step, so the export needs no further answer.
            Ui.Click(form, "menuExport", Ui.File(xmlPath));

            XmlDocument xml = new XmlDocument();
            xml.Load(xmlPath);
            Assert.Equal("1.0", xml.SelectSingleNode("/diary/meta/schemaversion").InnerText);
            Assert.Equal("LifeSaverApp", xml.SelectSingleNode("/diary/meta/generator/genapp/@name").Value);
            XmlNodeList entries = xml.SelectNodes("/diary/entries/entry");
            Assert.Equal(3, entries.Count);
            foreach (XmlElement entry in entries)
            {
                // Timestamps are read as unspecified times, and each CDATA body must equal the
                // text of its own timestamp.
                DateTime at = XmlConvert.ToDateTime(entry["timestamp"].InnerText, XmlDateTimeSerializationMode.Unspecified);
                Assert.Equal(at.ToString(), entry["body"].FirstChild.Value);
                Assert.Equal(XmlNodeType.CDATA, entry["body"].FirstChild.NodeType);
                // Throws, and so fails the test, if an ID attribute is not a GUID.
                XmlConvert.ToGuid(entry.GetAttribute("ID"));
            }
        }

        [Fact]
        public void AboutShowsNameVersionAndLink()
        {
            MainForm form = Ui.NewMainForm();
            string[] texts = null;
            ucActiveLinkLabel link = null;
            // The About box is modal, so its controls are read and the box is closed inside the
            // step to let Click return.
            Ui.Click(form, "menuAbout", dialog =>
            {
                texts = dialog.Controls.Cast<Control>().Select(c => c.Text).ToArray();
                link = dialog.Controls.OfType<ucActiveLinkLabel>().Single();
                dialog.Close();
            });
            Assert.Contains("LifeSaver", texts);
            // The version is read from the program's own assembly and must appear within one of
            // the texts.
            Assert.Contains(texts, text => text.Contains(typeof(MainForm).Assembly.GetName().Version.ToString()));
            Assert.Equal("NeoDatis ODB", link.Text);
            Assert.Equal("http://www.neodatis.org", link.LinkURL);
        }

        [Fact]
        public void ExitClosesTheWindowAndReleasesTheDiary()
        {
            MainForm form = FormWithNewDiary(Ui.TempPath("exit.lsd"), "");
            Diary diary = Ui.Get<Diary>(form, "mDiary");

            Ui.Click(form, "menuExit");

            Assert.True(form.IsDisposed);
            // mAlreadyDisposed is read after Exit to show that the diary the form held was
            // disposed.
            Assert.True(Ui.Get<bool>(diary, "mAlreadyDisposed"));
        }
    }
}
