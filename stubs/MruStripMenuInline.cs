// Stand-in for JWC.MruStripMenuInline, a recent-files menu that no package registry here serves.
// Written from the calls of LifeSaverApp's MainForm alone: the files are listed inline in the
// owning menu in place of a placeholder item, newest first, and kept under a registry key.
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Win32;

namespace JWC
{
    /// <summary>
    /// Called with the number (from 1) and the path of the recent file that was clicked.
    /// </summary>
    public delegate void ClickedHandler(int number, string filename);

    public class MruStripMenuInline
    {
        private readonly ToolStripMenuItem mOwnerMenu;
        private readonly ToolStripMenuItem mRecentFileMenuItem;
        private readonly ClickedHandler mClickedHandler;
        private readonly string mRegistryKeyName;
        private readonly int mMaxEntries;
        private readonly List<string> mFiles = new List<string>();
        private readonly List<ToolStripMenuItem> mItems = new List<ToolStripMenuItem>();

        public MruStripMenuInline(ToolStripMenuItem owningMenu, ToolStripMenuItem recentFileMenuItem,
            ClickedHandler clickedHandler, string registryKeyName, int maxEntries)
        {
            mOwnerMenu = owningMenu;
            mRecentFileMenuItem = recentFileMenuItem;
            mClickedHandler = clickedHandler;
            mRegistryKeyName = registryKeyName;
            mMaxEntries = maxEntries;
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(registryKeyName))
            {
                for (int number = 1; (key != null) && (number <= maxEntries); number++)
                {
                    string filename = key.GetValue("File" + number) as string;
                    if (filename == null)
                        break;
                    mFiles.Add(filename);
                }
            }
            ShowFiles();
        }

        /// <summary>
        /// Puts the file at the top of the list, dropping the oldest beyond the maximum.
        /// </summary>
        public void AddFile(string filename)
        {
            mFiles.Remove(filename);
            mFiles.Insert(0, filename);
            if (mFiles.Count > mMaxEntries)
                mFiles.RemoveRange(mMaxEntries, mFiles.Count - mMaxEntries);
            ShowFiles();
        }

        /// <summary>
        /// Moves the file with the given number to the top of the list.
        /// </summary>
        public void SetFirstFile(int number)
        {
            AddFile(mFiles[number - 1]);
        }

        public void SaveToRegistry()
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(mRegistryKeyName))
            {
                for (int number = 1; number <= mMaxEntries; number++)
                {
                    if (number <= mFiles.Count)
                        key.SetValue("File" + number, mFiles[number - 1]);
                    else
                        key.DeleteValue("File" + number, false);
                }
            }
        }

        private void ShowFiles()
        {
            foreach (ToolStripMenuItem item in mItems)
                mOwnerMenu.DropDownItems.Remove(item);
            mItems.Clear();

            mRecentFileMenuItem.Visible = (mFiles.Count == 0);
            mRecentFileMenuItem.Enabled = false;
            int index = mOwnerMenu.DropDownItems.IndexOf(mRecentFileMenuItem);
            for (int number = 1; number <= mFiles.Count; number++)
            {
                int itemNumber = number;
                string filename = mFiles[number - 1];
                ToolStripMenuItem item = new ToolStripMenuItem("&" + number + " " + filename);
                item.Click += delegate { mClickedHandler(itemNumber, filename); };
                mOwnerMenu.DropDownItems.Insert(++index, item);
                mItems.Add(item);
            }
        }
    }
}
