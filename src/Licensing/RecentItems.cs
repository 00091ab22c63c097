/*
 * Keeps three most-recent lists (added files, added folders, imported lists), each held in a
 * single Settings string whose entries are joined by the separator from StringTable.Get(33950).
 * The Load methods split that string and add the entries to the matching drop-down on
 * frmMain.Instance. The Save methods move the given item to the front, rebuild the drop-down and
 * write up to 13 entries back. frmMain.Instance must exist before any of these methods is called.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ConvertImagesToVideo4dots;
using ConvertImagesToVideo4dots.Properties;

namespace Licensing
{
    internal class RecentItems
    {
        public RecentItems()
        {
        }

        public static void LoadRecentFiles()
        {
            string recent = Settings.Default.AddFilesRecent;
            // RemoveEmptyEntries drops the empty piece after the trailing separator that the Save
            // methods write, and gives no items when the setting is an empty string.
            string[] items = recent.Split(new string[] { StringTable.Get(33950) }, StringSplitOptions.RemoveEmptyEntries);

            for (int i = 0; i < items.Length; i++)
            {
                // Entries are added after whatever the drop-down already holds; it is not cleared
                // here.
                frmMain.Instance.tsdbAddFile.DropDownItems.Add(items[i]);
            }
        }

        public static void LoadRecentFolders()
        {
            string recent = Settings.Default.AddFolderRecent;
            string[] items = recent.Split(new string[] { StringTable.Get(33950) }, StringSplitOptions.RemoveEmptyEntries);

            for (int i = 0; i < items.Length; i++)
            {
                frmMain.Instance.tsdbAddFolder.DropDownItems.Add(items[i]);
            }
        }

        public static void LoadRecentImportLists()
        {
            string recent = Settings.Default.ImportListRecent;
            string[] items = recent.Split(new string[] { StringTable.Get(33950) }, StringSplitOptions.RemoveEmptyEntries);

            for (int i = 0; i < items.Length; i++)
            {
                frmMain.Instance.tsdbImportList.DropDownItems.Add(items[i]);
            }
        }

        public static void SaveRecentFile(string item)
        {
            string recent = Settings.Default.AddFilesRecent;
            string[] items = recent.Split(new string[] { StringTable.Get(33950) }, StringSplitOptions.RemoveEmptyEntries);
            List<string> list = CopyToList(items);

            // Removing an existing copy first keeps the entries unique. IndexOf compares
            // case-sensitively, so entries that differ only in letter case are both kept.
            if (list.IndexOf(item) >= 0)
            {
                list.RemoveAt(list.IndexOf(item));
            }
            list.Insert(0, item);

            frmMain.Instance.tsdbAddFile.DropDownItems.Clear();

            string saved = "";
            // The i <= 12 bound keeps at most 13 entries. For example, 13 stored entries plus a
            // new item make 14, and the oldest one is left out of both the menu and the setting.
            for (int i = 0; i < list.Count && i <= 12; i++)
            {
                frmMain.Instance.tsdbAddFile.DropDownItems.Add(list[i]);
                // Every entry, including the last, is followed by the separator, which is why
                // loading needs RemoveEmptyEntries.
                saved = saved + list[i] + StringTable.Get(33950);
            }

            Settings.Default.AddFilesRecent = saved;
        }

        /// <summary>
        /// Same steps as SaveRecentFile, applied to ImportListRecent and tsdbImportList.
        /// </summary>
        public static void SaveRecentImportList(string item)
        {
            string recent = Settings.Default.ImportListRecent;
            string[] items = recent.Split(new string[] { StringTable.Get(33950) }, StringSplitOptions.RemoveEmptyEntries);
            List<string> list = CopyToList(items);

            if (list.IndexOf(item) >= 0)
            {
                list.RemoveAt(list.IndexOf(item));
            }
            list.Insert(0, item);

            frmMain.Instance.tsdbImportList.DropDownItems.Clear();

            string saved = "";
            for (int i = 0; i < list.Count && i <= 12; i++)
            {
                frmMain.Instance.tsdbImportList.DropDownItems.Add(list[i]);
                saved = saved + list[i] + StringTable.Get(33950);
            }

            Settings.Default.ImportListRecent = saved;
        }

        /// <summary>
        /// Same steps as SaveRecentFile, applied to AddFolderRecent and tsdbAddFolder.
        /// </summary>
        public static void SaveRecentFolder(string item)
        {
            string recent = Settings.Default.AddFolderRecent;
            string[] items = recent.Split(new string[] { StringTable.Get(33950) }, StringSplitOptions.RemoveEmptyEntries);
            List<string> list = CopyToList(items);

            if (list.IndexOf(item) >= 0)
            {
                list.RemoveAt(list.IndexOf(item));
            }
            list.Insert(0, item);

            frmMain.Instance.tsdbAddFolder.DropDownItems.Clear();

            string saved = "";
            for (int i = 0; i < list.Count && i <= 12; i++)
            {
                frmMain.Instance.tsdbAddFolder.DropDownItems.Add(list[i]);
                saved = saved + list[i] + StringTable.Get(33950);
            }

            Settings.Default.AddFolderRecent = saved;
        }

        /// <summary>
        /// Copies the split array into a List so that entries can be removed and inserted at the
        /// front; an empty array gives an empty list.
        /// </summary>
        public static List<string> CopyToList(string[] items)
        {
            List<string> list = new List<string>();
            for (int i = 0; i < items.Length; i++)
            {
                list.Add(items[i]);
            }
            return list;
        }
    }
}
