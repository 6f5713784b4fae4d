/*
 * Checks that a helper registered from hotkey text raises HotKeyPressed only for a message
 * matching both key and modifiers, using hand-built messages passed straight to PreFilterMessage.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Xunit;

namespace GroupLauncher
{
    public class HotKeyHelperTests
    {
        internal static Message HotKeyMessage(ModifierKey modifiers, Keys key)
        {
            // Packs the key into the upper 16 bits of LParam and the modifier flags into the lower
            // 16.
            return Message.Create(IntPtr.Zero, 0x0312, IntPtr.Zero, (IntPtr)((int)key << 16 | (int)modifiers));
        }

        [Fact]
        public void RegisteredHotkeyRaisesHotKeyPressedOnlyForItsMessage()
        {
            HotKeyHelper helper = new HotKeyHelper();
            List<GLEventArgs> raised = new List<GLEventArgs>();
            helper.HotKeyPressed += (s, e) => raised.Add(e);
            helper.RegisterNewHotkey("Shift, Control + F5");
            Assert.Empty(raised);

            // Control alone lacks the registered Shift, so this message must not raise the event.
            Message other = HotKeyMessage(ModifierKey.MOD_CONTROL, Keys.F5);
            helper.PreFilterMessage(ref other);
            Message pressed = HotKeyMessage(ModifierKey.MOD_CONTROL | ModifierKey.MOD_SHIFT, Keys.F5);
            helper.PreFilterMessage(ref pressed);
            helper.Unregister();

            GLEventArgs args = Assert.Single(raised);
            Assert.Equal(ModifierKey.MOD_CONTROL | ModifierKey.MOD_SHIFT, args.ModifierKeys);
            Assert.Equal(Keys.F5, args.PressedKey);
        }
    }
}
