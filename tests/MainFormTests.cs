/*
 * Runs MainForm on a data file in a fresh temporary folder, made per test instance and deleted by
 * Dispose. OpenWindow seeds that file with one serialized group named Work and shows a form on it.
 * The tests cover a save and reload, edits without a selection or with out-of-range targets, and a
 * hotkey message starting the group's items.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace GroupLauncher
{
    public class MainFormTests : IDisposable
    {
        private readonly string _folder = Directory.CreateDirectory(
            Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;

        private string DataFile
        {
            get { return Path.Combine(_folder, "GroupLauncher.dat"); }
        }

        public void Dispose()
        {
            Directory.Delete(_folder, true);
        }

        private MainForm OpenWindow(string hotkey, params string[] paths)
        {
            List<Item> items = paths.Select(path => new Item { Path = path }).ToList();
            using (FileStream stream = File.Create(DataFile))
                new BinaryFormatter().Serialize(stream, new List<GroupStruct>
                {
                    new GroupStruct { Name = "Work", Hotkey = hotkey, Items = items }
                });
            MainForm form = new MainForm(DataFile);
            form.Show();
            return form;
        }

        [Fact]
        public void SavedGroupKeepsItsNewItemOrder()
        {
            using (MainForm form = OpenWindow("Control + F6", "a", "b", "c"))
            {
                form.GroupList.SelectedIndex = 0;
                // Moving c from index 2 to the top gives c, a, b; only the name is edited, so the
                // reloaded hotkey must be the one loaded from the file.
                form.ItemList.SelectedIndex = 2;
                form.MoveItem(0);
                form.NameBox.Text = "Home";
                form.Save();
                form.Close();
            }
            using (MainForm form = new MainForm(DataFile))
            {
                GroupStruct group = Assert.Single(form.Groups);
                Assert.Equal("Home", group.Name);
                Assert.Equal("Control + F6", group.Hotkey);
                Assert.Equal(new[] { "c", "a", "b" }, group.Items.Select(item => item.Path));
                form.Close();
            }
        }

        [Fact]
        public void EditsNeedASelectionAndStayInsideTheList()
        {
            using (MainForm form = OpenWindow("", "a", "b"))
            {
                // No group is selected yet, so both calls return without changes.
                form.DeleteGroup();
                form.RemoveItem();
                form.GroupList.SelectedIndex = 0;
                // Selecting the group fills ItemList but selects no item, so this move is ignored,
                // like the out-of-range targets -1 and 2 below.
                form.MoveItem(0);
                form.ItemList.SelectedIndex = 0;
                form.MoveItem(-1);
                form.ItemList.SelectedIndex = 1;
                form.MoveItem(2);
                Assert.Equal(new[] { "a", "b" }, Assert.Single(form.Groups).Items.Select(item => item.Path));
                // With one group, the new one is named Group 2 and shown once selected.
                form.NewGroup();
                Assert.Equal("Group 2", form.NameBox.Text);
                form.DeleteGroup();
                Assert.Single(form.Groups);
                form.Close();
            }
        }

        [Fact]
        public void HotkeyStartsItsGroupItemsInOrder()
        {
            string log = Path.Combine(_folder, "log");
            string[] scripts = { Path.Combine(_folder, "first"), Path.Combine(_folder, "second") };
            foreach (string script in scripts)
                File.WriteAllText(script, "#!/bin/sh\necho $$ " + Path.GetFileName(script) + " >> " + log + "\n");
            Process.Start("chmod", "+x " + string.Join(" ", scripts)).WaitForExit();
            using (MainForm form = OpenWindow("Control + F7", scripts))
            {
                Message message = HotKeyHelperTests.HotKeyMessage(ModifierKey.MOD_CONTROL, Keys.F7);
                // Only this group has a hotkey, so one helper exists; the matching message makes
                // it start both scripts in item order.
                Assert.Single(form.Helpers).PreFilterMessage(ref message);
                form.Close();
            }
            // Polls up to 50 times at 100 ms, about 5 seconds, until both lines are logged.
            for (int i = 0; i < 50 && (!File.Exists(log) || File.ReadAllLines(log).Length < 2); i++)
                Thread.Sleep(100);
            // The scripts run side by side; their process ids tell the order they were started in.
            IEnumerable<string> started = File.ReadAllLines(log).Select(line => line.Split(' '))
                .OrderBy(fields => int.Parse(fields[0])).Select(fields => fields[1]);
            Assert.Equal(new[] { "first", "second" }, started);
        }
    }
}
