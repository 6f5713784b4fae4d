/*
 * Registers one system-wide hotkey with Windows and raises HotKeyPressed when it fires.
 * RegisterNewHotkey turns shortcut text into a key and modifier flags and hands them to Register.
 * Register takes a new global atom as the hotkey id, calls RegisterHotKey without a window so
 * WM_HOTKEY arrives as a thread message, and then installs the instance as an application message
 * filter. PreFilterMessage compares each such message's key and modifiers with the stored ones
 * before invoking handlers. Unregister releases the hotkey, the atom and the filter, and
 * _registered tracks whether the instance currently holds a registration.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Windows.Forms;

namespace GroupLauncher
{
    /// <summary>
    /// The flag values are the ones Windows expects for RegisterHotKey's modifiers, so they combine
    /// with bitwise OR and are passed through unchanged.
    /// </summary>
    [Flags]
    public enum ModifierKey : uint
    {
        MOD_ALT = 0x0001,
        MOD_CONTROL = 0x0002,
        MOD_SHIFT = 0x0004,
        MOD_NONE = 0x0000,
    }

    public sealed class HotKeyHelper : IMessageFilter
    {
        private const string _user32 = "User32.dll";
        private const string _kernel32 = "Kernel32.dll";
        private const int _wmHotKey = 0x0312;

        private bool _registered;

        /// <summary>
        /// Hotkey id taken from a global atom of a fresh GUID string, which gives each registration
        /// its own id; Unregister releases it.
        /// </summary>
        private ushort _atom;

        internal ModifierKey Modifier;

        internal Keys Key;

        private GLEventHandler _hotKeyPressed;

        [DllImport(_user32, SetLastError = true)]
        private static extern bool RegisterHotKey(IntPtr hWnd, int id, ModifierKey fsModifiers, Keys vk);

        [DllImport(_user32, SetLastError = true)]
        private static extern bool UnregisterHotKey(IntPtr hWnd, int id);

        [DllImport(_kernel32, SetLastError = true)]
        private static extern ushort GlobalAddAtom(string lpString);

        [DllImport(_kernel32)]
        private static extern ushort GlobalDeleteAtom(ushort nAtom);

        public void RegisterNewHotkey(string Hotkey)
        {
            System.Windows.Forms.KeysConverter kc = new System.Windows.Forms.KeysConverter();
            // Only the text after the last space is parsed as the key, so the shortcut text must
            // end with the key name.
            var key = (System.Windows.Forms.Keys)Convert.ToInt32(kc.ConvertFromString(
                     Hotkey.Substring(Hotkey.LastIndexOf(' ') + 1)));
            // Modifiers come from plain substring tests anywhere in the text: "Control + Alt + K"
            // yields key K and MOD_CONTROL | MOD_ALT = 0x0003.
            ModifierKey mods = ModifierKey.MOD_NONE;
            if (Hotkey.Contains("Alt"))
                mods |= ModifierKey.MOD_ALT;
            if (Hotkey.Contains("Control"))
                mods |= ModifierKey.MOD_CONTROL;
            if (Hotkey.Contains("Shift"))
                mods |= ModifierKey.MOD_SHIFT;
            Register(mods, key);
        }

        public event GLEventHandler HotKeyPressed
        {
            // Synchronized locks the instance, so concurrent subscribe and unsubscribe calls
            // cannot lose a handler.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { _hotKeyPressed += value; }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { _hotKeyPressed -= value; }
        }

        private void KeyPressed(GLEventArgs e)
        {
            if (_hotKeyPressed != null)
                _hotKeyPressed(this, e);
        }

        public void Register(ModifierKey modifier, Keys keyCode)
        {
            // While a hotkey is registered, a second call only shows this message and the earlier
            // hotkey stays in force.
            if (_registered)
            {
                MessageBox.Show("Hotkey arleady registered in your system",
                                             "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }

            if (!_registered)
            {
                Modifier = modifier;
                Key = keyCode;
                _atom = GlobalAddAtom(Guid.NewGuid().ToString());
                // On failure the method returns before the filter is added and leaves _registered
                // false, so a later call can try again.
                if (!RegisterHotKey(IntPtr.Zero, _atom, Modifier, Key))
                {
                    MessageBox.Show("Hotkey already registered in your system", "Error");
                    return;
                }
                Application.AddMessageFilter(this);
                _registered = true;
            }
        }

        public void Unregister()
        {
            UnregisterHotKey(IntPtr.Zero, _atom);
            GlobalDeleteAtom(_atom);
            Application.RemoveMessageFilter(this);
            _registered = false;
        }

        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.UnmanagedCode)]

        public bool PreFilterMessage(ref Message m)
        {
            // Hotkeys registered without a window arrive as thread messages whose HWnd is zero.
            if (m.Msg == _wmHotKey && m.HWnd == IntPtr.Zero)
            {
                // lParam packs the virtual key in the high word and the modifiers in the low word;
                // for Control+Alt+K it is 0x004B0003.
                if (m.LParam.ToInt32() >> 16 == (int)Key)
                {
                    if ((m.LParam.ToInt32() & 0xffff) == (uint)Modifier)
                    {
                        if (_hotKeyPressed != null)
                        {
                            _hotKeyPressed(this, new GLEventArgs(Modifier, Key));
                        }
                    }
                }
            }
            // Returning false lets the message go on to normal dispatch.
            return false;
        }
    }
}
