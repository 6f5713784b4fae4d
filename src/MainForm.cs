/*
 * Edits a list of named groups of paths, each with optional hotkey text, saves it as one
 * binary-serialized list and starts a group's paths when its hotkey fires. Groups and GroupList
 * stay parallel by index, and ItemList mirrors the selected group's Items; every edit changes the
 * model and the list box at the same index. Item edits reach Groups at once, but the name and
 * hotkey boxes are copied back only by Save, which also writes the file and rebuilds all hotkey
 * helpers; closing the form releases them.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using GroupLauncher.Properties;

namespace GroupLauncher
{
    /// <summary>
    /// The main window: edits the saved groups and their items, and starts the items of a group
    /// when its hotkey is pressed.
    /// </summary>
    public class MainForm : Form
    {
        private readonly string _dataFile;

        /// <summary>
        /// Replaced by the loaded list when the data file exists; entry i matches entry i of
        /// GroupList.
        /// </summary>
        internal readonly List<GroupStruct> Groups = new List<GroupStruct>();

        internal readonly List<HotKeyHelper> Helpers = new List<HotKeyHelper>();

        internal readonly ListBox GroupList = new ListBox();

        internal readonly ListBox ItemList = new ListBox();

        internal readonly TextBox NameBox = new TextBox();

        internal readonly TextBox HotkeyBox = new TextBox();

        public MainForm(string dataFile)
        {
            _dataFile = dataFile;
            Text = "GroupLauncher";
            ClientSize = new Size(520, 325);
            Place(GroupList, 10, 10, 150, 270);
            Place(new Label { Text = "Name" }, 170, 13, 55, 20);
            Place(NameBox, 230, 10, 280, 20);
            Place(new Label { Text = "Hotkey" }, 170, 43, 55, 20);
            Place(HotkeyBox, 230, 40, 280, 20);
            Place(ItemList, 170, 70, 300, 210);
            AddButton("New", null, 10, 290, (s, e) => NewGroup());
            AddButton("Delete", null, 85, 290, (s, e) => DeleteGroup());
            AddButton("Add...", null, 170, 290, (s, e) => AddItems());
            AddButton("Remove", null, 250, 290, (s, e) => RemoveItem());
            AddButton("Save", null, 435, 290, (s, e) => Save());
            // Image buttons move the selected item to the top, up, down or to the bottom; MoveItem
            // ignores targets outside the list, so Up on the first item (target -1) does nothing.
            AddButton(null, AppResources.ToTopImage, 480, 70, (s, e) => MoveItem(0));
            AddButton(null, AppResources.UpImage, 480, 105, (s, e) => MoveItem(ItemList.SelectedIndex - 1));
            AddButton(null, AppResources.DownImage, 480, 140, (s, e) => MoveItem(ItemList.SelectedIndex + 1));
            AddButton(null, AppResources.ToBottomImage, 480, 175, (s, e) => MoveItem(ItemList.Items.Count - 1));
            GroupList.SelectedIndexChanged += (s, e) => ShowGroup();
            HotkeyBox.KeyDown += (s, e) =>
            {
                // Ctrl+Shift+F5 shows "Shift, Control + F5", the form that RegisterNewHotkey is
                // given on Save; suppressing the key press keeps the key from also being typed
                // into the box.
                HotkeyBox.Text = e.Modifiers + " + " + e.KeyCode;
                e.SuppressKeyPress = true;
            };
            FormClosed += (s, e) => UnregisterHotkeys();

            // Adding names selects none, so the editors stay empty until a group is picked.
            if (File.Exists(_dataFile))
            {
                using (FileStream stream = File.OpenRead(_dataFile))
                    Groups = (List<GroupStruct>)new BinaryFormatter().Deserialize(stream);
                foreach (GroupStruct group in Groups)
                    GroupList.Items.Add(group.Name);
            }
            RegisterHotkeys();
        }

        private void Place(Control control, int x, int y, int width, int height)
        {
            control.SetBounds(x, y, width, height);
            Controls.Add(control);
        }

        private void AddButton(string text, Image image, int x, int y, EventHandler click)
        {
            Button button = new Button { Text = text, Image = image };
            button.Click += click;
            Place(button, x, y, image == null ? 75 : 30, image == null ? 25 : 30);
        }

        private void ShowGroup()
        {
            // Reloading the boxes from the model drops unsaved name and hotkey edits when the
            // selection changes.
            ItemList.Items.Clear();
            NameBox.Text = HotkeyBox.Text = "";
            if (GroupList.SelectedIndex < 0)
                return;
            GroupStruct group = Groups[GroupList.SelectedIndex];
            NameBox.Text = group.Name;
            HotkeyBox.Text = group.Hotkey;
            ItemList.Items.AddRange(group.Items.ToArray());
        }

        internal void NewGroup()
        {
            // Numbered from the count, so names can repeat: deleting Group 1 of two and adding a
            // group gives a second Group 2.
            string name = "Group " + (Groups.Count + 1);
            Groups.Add(new GroupStruct { Name = name, Hotkey = "", Items = new List<Item>() });
            // Selecting the new entry raises SelectedIndexChanged, so ShowGroup shows its name.
            GroupList.SelectedIndex = GroupList.Items.Add(name);
        }

        internal void DeleteGroup()
        {
            int index = GroupList.SelectedIndex;
            if (index < 0)
                return;
            Groups.RemoveAt(index);
            GroupList.Items.RemoveAt(index);
            ShowGroup();
        }

        private void AddItems()
        {
            if (GroupList.SelectedIndex < 0)
                return;
            using (OpenFileDialog dialog = new OpenFileDialog { Multiselect = true })
            {
                if (dialog.ShowDialog(this) != DialogResult.OK)
                    return;
                foreach (string file in dialog.FileNames)
                {
                    Item item = new Item { Path = file };
                    Groups[GroupList.SelectedIndex].Items.Add(item);
                    ItemList.Items.Add(item);
                }
            }
        }

        internal void RemoveItem()
        {
            int index = ItemList.SelectedIndex;
            if (index < 0)
                return;
            // ItemList only has entries while a group is shown, so GroupList.SelectedIndex is
            // valid here.
            Groups[GroupList.SelectedIndex].Items.RemoveAt(index);
            ItemList.Items.RemoveAt(index);
        }

        internal void MoveItem(int to)
        {
            int from = ItemList.SelectedIndex;
            // Checking against the count before removal keeps the target a valid final index:
            // moving a from 0 to 2 in a, b, c leaves b, c, then inserts at 2, giving b, c, a.
            if (from < 0 || to < 0 || to >= ItemList.Items.Count)
                return;
            List<Item> items = Groups[GroupList.SelectedIndex].Items;
            Item item = items[from];
            items.RemoveAt(from);
            items.Insert(to, item);
            ItemList.Items.RemoveAt(from);
            ItemList.Items.Insert(to, item);
            // Reselecting lets repeated Up or Down clicks keep moving the same item.
            ItemList.SelectedIndex = to;
        }

        internal void Save()
        {
            int index = GroupList.SelectedIndex;
            if (index >= 0)
            {
                GroupStruct group = Groups[index];
                group.Name = NameBox.Text;
                group.Hotkey = HotkeyBox.Text;
                // Storing the group back at its index keeps the edit in Groups even if reading the
                // element gave a copy.
                Groups[index] = group;
                GroupList.Items[index] = group.Name;
            }
            // Creates the data folder if it is missing; File.Create overwrites any earlier file.
            Directory.CreateDirectory(Path.GetDirectoryName(_dataFile));
            using (FileStream stream = File.Create(_dataFile))
                new BinaryFormatter().Serialize(stream, Groups);
            RegisterHotkeys();
        }

        private void RegisterHotkeys()
        {
            UnregisterHotkeys();
            foreach (GroupStruct group in Groups)
            {
                if (string.IsNullOrEmpty(group.Hotkey))
                    continue;
                HotKeyHelper helper = new HotKeyHelper();
                // Each pass captures its own group, and the handler reads group.Items only when
                // the key fires, so items added or moved since registration are started too, in
                // list order.
                helper.HotKeyPressed += (s, e) =>
                {
                    foreach (Item item in group.Items)
                        Process.Start(item.Path);
                };
                helper.RegisterNewHotkey(group.Hotkey);
                Helpers.Add(helper);
            }
        }

        private void UnregisterHotkeys()
        {
            foreach (HotKeyHelper helper in Helpers)
                helper.Unregister();
            Helpers.Clear();
        }
    }
}
