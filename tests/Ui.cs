using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace LifeSaverApp.Tests
{
    /// <summary>
    /// Drives the program as a user would: clicks its menu items and buttons, and answers the
    /// modal dialogs that they open, in order, each with one step.
    /// </summary>
    static class Ui
    {
        /// <summary>
        /// A new main window, shown, with an empty recent-files list.
        /// </summary>
        public static MainForm NewMainForm()
        {
            Registry.CurrentUser.DeleteSubKeyTree("SOFTWARE\\LifeSaverDiary", false);
            MainForm form = new MainForm();
            form.Show();
            return form;
        }

        public static string TempPath(string name)
        {
            string dir = Path.Combine(Path.GetTempPath(), "lifesaver-tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return Path.Combine(dir, name);
        }

        public static T Get<T>(object owner, string field)
        {
            return (T)owner.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
        }

        /// <summary>
        /// Clicks the named menu item or button of the owner; every step must have been used.
        /// </summary>
        public static void Click(object owner, string field, params Action<Form>[] steps)
        {
            Click(Get<object>(owner, field), steps);
        }

        public static void Click(object item, params Action<Form>[] steps)
        {
            if (item is ToolStripItem)
                Answer(((ToolStripItem)item).PerformClick, steps);
            else
                Answer(((Button)item).PerformClick, steps);
        }

        /// <summary>
        /// Runs the action, answering each modal dialog that opens with the next step.
        /// </summary>
        public static void Answer(Action action, params Action<Form>[] steps)
        {
            Queue<Action<Form>> pending = new Queue<Action<Form>>(steps);
            HashSet<Form> answered = new HashSet<Form>();
            List<string> unexpected = new List<string>();
            EventHandler onIdle = delegate
            {
                Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible);
                if ((dialog == null) || !answered.Add(dialog))
                    return;
                if (pending.Count > 0)
                    pending.Dequeue()(dialog);
                else
                    Message(unexpected)(dialog);
            };
            Application.Idle += onIdle;
            try
            {
                action();
            }
            finally
            {
                Application.Idle -= onIdle;
            }
            Assert.Empty(pending);
            Assert.Empty(unexpected);
        }

        /// <summary>
        /// Types the path into a file dialog and accepts it.
        /// </summary>
        public static Action<Form> File(string path)
        {
            return dialog =>
            {
                Control label = dialog.Controls.Cast<Control>().First(c => c.Text == "File name:");
                dialog.Controls.OfType<ComboBox>().OrderBy(c => Math.Abs(c.Top - label.Top)).First().Text = path;
                dialog.Controls.OfType<Button>().First(b => (b.Text == "Save") || (b.Text == "Open")).PerformClick();
            };
        }

        public static Action<Form> Password(string password)
        {
            return dialog =>
            {
                Get<TextBox>(dialog, "txtPassword").Text = password;
                ((Button)dialog.AcceptButton).PerformClick();
            };
        }

        public static Action<Form> Button(string text)
        {
            return dialog => dialog.Controls.OfType<Button>().First(b => b.Text == text).PerformClick();
        }

        public static readonly Action<Form> Cancel = dialog => ((Button)dialog.CancelButton).PerformClick();

        /// <summary>
        /// Notes the text of a message box and closes it.
        /// </summary>
        public static Action<Form> Message(List<string> shown)
        {
            return dialog =>
            {
                FieldInfo text = dialog.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                shown.Add((text == null) ? dialog.Text : (string)text.GetValue(dialog));
                dialog.Close();
            };
        }

        public static ListBox DayEntries(MainForm form)
        {
            return Get<ListBox>(Get<ucCalendarBrowser>(form, "ucCalendarBrowser1"), "lbDayEntries");
        }

        public static MonthCalendar Calendar(MainForm form)
        {
            return Get<MonthCalendar>(Get<ucCalendarBrowser>(form, "ucCalendarBrowser1"), "monthCalendar1");
        }
    }
}
