/*
 * Serializable record of one group: its name, its hotkey as text and its list of items.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace GroupLauncher
{
    [System.Serializable]
    public struct GroupStruct
    {
        public string Name;
        public string Hotkey;
        public List<Item> Items;
    }
}
