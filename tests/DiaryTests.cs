/*
 * Checks the Diary store directly. Each test makes a file at a fresh temporary path, writes
 * entries through Save, disposes the diary and opens it again, so every assertion reads what was
 * kept on disk. The tests cover the order of dates and entries, which password opens a file, and
 * whether re-saved and deleted entries stay that way.
 */
using System;
using System.Linq;
using Xunit;

namespace LifeSaverApp.Tests
{
    /// <summary>
    /// The rules that the jobs rest on, through Diary and the store it keeps the entries in.
    /// </summary>
    public class DiaryTests
    {
        private static readonly DateTime sDay = new DateTime(2026, 3, 14);

        /// <summary>
        /// Follows the order the store needs: MakeEntry stamps the time, the body is set, and
        /// SaveEntry writes the entry. The entry is returned so its EntryID can be compared later.
        /// </summary>
        private static Entry Save(Diary diary, DateTime at, string body)
        {
            Entry entry = diary.MakeEntry(at);
            entry.Body = body;
            diary.SaveEntry(entry);
            return entry;
        }

        [Fact]
        public void ReopenedDiaryListsDaysOnceAndEntriesByTime()
        {
            string path = Ui.TempPath("days.lsd");
            Guid evening;
            using (Diary diary = Diary.NewDiary(path, "pw"))
            {
                // This entry is saved before the 9:00 one, so the listing must sort by time, not
                // by save order.
                evening = Save(diary, sDay.AddHours(17), "evening").EntryID;
                Save(diary, sDay.AddHours(9), "morning");
                // AddDays(1) is midnight of the next day, so both entries share one exact time and
                // are expected back in the order they were saved.
                Save(diary, sDay.AddDays(1), "midnight");
                Save(diary, sDay.AddDays(1), "same time");
            }

            using (Diary diary = Diary.OpenDiary(path, "pw"))
            {
                Assert.Equal(new[] { sDay, sDay.AddDays(1) }, diary.ListAllDates());
                // Any time of day picks the whole day, so noon finds the 9:00 and 17:00 entries.
                var onDay = diary.ListEntriesOnDate(sDay.AddHours(12));
                Assert.Equal(new[] { sDay.AddHours(9), sDay.AddHours(17) }, onDay.Keys);
                Entry saved = diary.RetrieveEntry(onDay.Values[1]);
                Assert.Equal(evening, saved.EntryID);
                Assert.Equal("evening", saved.Body);
                Assert.Equal(new[] { "midnight", "same time" },
                    diary.ListEntriesOnDate(sDay.AddDays(1)).Values.Select(oid => diary.RetrieveEntry(oid).Body));
                // Both ends of the range count: 9:00 to 17:00 takes in two entries.
                Assert.Equal(2, diary.GetEntriesInDateRange(sDay.AddHours(9), sDay.AddHours(17)).Count);
            }
        }

        [Fact]
        public void DiaryOpensOnlyWithThePasswordItWasMadeWith()
        {
            string protectedPath = Ui.TempPath("protected.lsd");
            string openPath = Ui.TempPath("open.lsd");
            Diary.NewDiary(protectedPath, "pw").Dispose();
            Diary.NewDiary(openPath, null).Dispose();

            // Null at creation acts like the empty password: that file refuses "pw" and opens with
            // "".
            Assert.ThrowsAny<Exception>(() => Diary.OpenDiary(protectedPath, "wrong"));
            Assert.ThrowsAny<Exception>(() => Diary.OpenDiary(protectedPath, ""));
            Assert.ThrowsAny<Exception>(() => Diary.OpenDiary(openPath, "pw"));
            Diary.OpenDiary(openPath, "").Dispose();
        }

        [Fact]
        public void SavedAgainUpdatesAndDeletedStaysDeleted()
        {
            string path = Ui.TempPath("update.lsd");
            using (Diary diary = Diary.NewDiary(path, ""))
            {
                Save(diary, sDay.AddHours(8), "to delete");
                Save(diary, sDay.AddHours(10), "first");
            }
            using (Diary diary = Diary.OpenDiary(path, ""))
            {
                var onDay = diary.ListEntriesOnDate(sDay);
                diary.DeleteEntry(diary.RetrieveEntry(onDay.Values[0]));
                Entry entry = diary.RetrieveEntry(onDay.Values[1]);
                entry.Body = "second";
                // Saving the moved entry again must update it and leave nothing under its old day.
                entry.Timestamp = sDay.AddDays(2);
                diary.SaveEntry(entry);
            }
            using (Diary diary = Diary.OpenDiary(path, ""))
            {
                // Only the moved entry's new day is left.
                Assert.Equal(new[] { sDay.AddDays(2) }, diary.ListAllDates());
                Assert.Equal("second", diary.RetrieveEntry(diary.ListEntriesOnDate(sDay.AddDays(2)).Values.Single()).Body);
            }
        }
    }
}
