/*
 * Declares the user32 RegisterHotKey and UnregisterHotKey calls and a flags enum of modifier keys
 * whose values combine bitwise, so Ctrl | Shift is 6.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace VelriTro.Data
{
    class HotKey
    {
        [DllImport("user32.dll", SetLastError = true)]
        public static extern bool RegisterHotKey(IntPtr hWnd, int id, KeyModifiers fsModifiers, Keys vk);

        [DllImport("user32.dll", SetLastError = true)]
        public static extern bool UnregisterHotKey(IntPtr hWnd, int id);

        [Flags]
        public enum KeyModifiers
        {
            None = 0,
            Alt = 1,
            Ctrl = 2,
            Shift = 4,
            WindowsKey = 8
        }
    }
}
