/*
 * Tests MainForm's window handling: the show-hidden checkbox mapping and unmapping a monitored
 * program's window, found by title through FindWindow and read back as an X map state, and the
 * form starting hidden with close cancelled and the tray menu and icon showing and hiding it.
 */
using System.Windows.Forms;
using VelriTro.Data;
using Xunit;

namespace VelriTro.Tests
{
    public class WindowTests
    {
        [Fact, Trait("job", "10")]
        public void ShowHiddenModulesCheckboxMapsAndUnmapsTheModuleWindow()
        {
            using (StartedMainForm main = new StartedMainForm("<monitoritems>win.exe|</monitoritems><hideshow>win.exe</hideshow>" +
                "<closemonitorplayer>win.exe</closemonitorplayer>"))
            using (Form module = new Form { Text = Application.StartupPath + "\\win.exe" })
            {
                module.Show();
                Application.DoEvents();
                // The handle found by exact title doubles as the X window id passed to MapState.
                int hwnd = MonitorOperation.FindWindow(null, module.Text);
                Assert.NotEqual(0, hwnd);
                CheckBox box = Private.Get<CheckBox>(main.Form, "checkBoxShowWindow");
                // Setting true first ensures the next set to false is a real change, since
                // CheckedChanged fires only when the value changes.
                box.Checked = true;
                box.Checked = false;
                Assert.Equal("hidden", Native.MapState(hwnd));
                box.Checked = true;
                Assert.Equal("shown", Native.MapState(hwnd));
            }
        }

        [Fact, Trait("job", "6")]
        public void StartsHiddenInTheTrayCloseIsCancelledAndTheTrayShowsAndHides()
        {
            using (StartedMainForm main = new StartedMainForm(""))
            {
                MainForm form = main.Form;
                form.Show();
                Application.DoEvents();
                try
                {
                    // The form stays hidden even after Show, so it starts in the tray.
                    Assert.False(form.Visible);
                    Private.Get<ToolStripMenuItem>(form, "ToolStripMenuItem_Show").PerformClick();
                    Assert.True(form.Visible);
                    Assert.Equal(FormWindowState.Normal, form.WindowState);

                    // Closing asks for a minimize instead, which only a window manager carries out.
                    form.Close();
                    Application.DoEvents();
                    Assert.False(form.IsDisposed);

                    Private.Get<ToolStripMenuItem>(form, "ToolStripMenuItem_Hide").PerformClick();
                    Assert.False(form.Visible);
                    // The handler is called with null sender and args, so it must not need either.
                    Private.Call(form, "notifyIconShell_MouseDoubleClick", null, null);
                    Assert.True(form.Visible);
                }
                finally
                {
                    // Hotkey id 100 is registered on the form's handle and is freed so that a
                    // later test can register it again.
                    HotKey.UnregisterHotKey(form.Handle, 100);
                }
            }
        }
    }
}
