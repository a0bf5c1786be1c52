// Stand-in for the outside hotkey library (MovablePython.Hotkey). No system-wide hook exists here, so a
// registered key combination raises Pressed while the program has the focus: a message filter on the
// application watches its key-down messages.
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace MovablePython
{
    public class Hotkey : IMessageFilter
    {
        const int WM_KEYDOWN = 0x100;
        const int WM_SYSKEYDOWN = 0x104;

        Keys fKey;
        Keys fModifiers;
        bool fWindows;
        Control fControl;

        public event HandledEventHandler Pressed;

        public Hotkey(Keys keyCode, bool shift, bool control, bool alt, bool windows)
        {
            fKey = keyCode;
            fModifiers = (shift ? Keys.Shift : 0) | (control ? Keys.Control : 0) | (alt ? Keys.Alt : 0);
            fWindows = windows;
        }

        public void Register(Control control)
        {
            Unregister();
            fControl = control;
            Application.AddMessageFilter(this);
        }

        public void Unregister()
        {
            if (fControl != null)
            {
                Application.RemoveMessageFilter(this);
                fControl = null;
            }
        }

        /// <summary>
        /// Alt counts as held when the message says so (lParam bit 29, as Windows sets it for
        /// WM_SYSKEYDOWN) or the keyboard state says so. The Windows key is never seen here. A press
        /// of the hotkey is not passed on, as with a system-wide hotkey.
        /// </summary>
        public bool PreFilterMessage(ref Message m)
        {
            if ((m.Msg != WM_KEYDOWN && m.Msg != WM_SYSKEYDOWN) || fWindows || fControl.IsDisposed)
            {
                return false;
            }
            Keys mods = Control.ModifierKeys & (Keys.Shift | Keys.Control);
            if ((Control.ModifierKeys & Keys.Alt) != 0 || (m.LParam.ToInt64() & 0x20000000) != 0)
            {
                mods |= Keys.Alt;
            }
            if (((Keys)m.WParam.ToInt32() & Keys.KeyCode) != fKey || mods != fModifiers || Pressed == null)
            {
                return false;
            }
            Pressed(fControl, new HandledEventArgs(false));
            return true;
        }
    }
}
