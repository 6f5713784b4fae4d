/*
 * Carries the modifier flags and key of a fired hotkey to GLEventHandler subscribers; both values
 * are set once in the constructor and only read afterwards.
 */
using System;

namespace GroupLauncher
{
    public delegate void GLEventHandler(object sender, GLEventArgs e);

    public class GLEventArgs : EventArgs
    {
        private readonly ModifierKey _modifierKeys;
        private readonly System.Windows.Forms.Keys _keyPressed;

        public GLEventArgs(ModifierKey modkey, System.Windows.Forms.Keys key)
        {
            _modifierKeys = modkey;
            _keyPressed = key;
        }

        public ModifierKey ModifierKeys
        {
            get { return _modifierKeys; }
        }

        public System.Windows.Forms.Keys PressedKey
        {
            get { return _keyPressed; }
        }
    }
}
