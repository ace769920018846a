using System.Diagnostics;
using System.Windows.Forms;
using VelriTro.Data;
using Xunit;

namespace VelriTro.Tests
{
    public class WindowTests
    {
        static string MapState(int hwnd)
        {
            Process p = Process.Start(new ProcessStartInfo("xwininfo", "-id " + hwnd) { UseShellExecute = false, RedirectStandardOutput = true });
            string output = p.StandardOutput.ReadToEnd();
            p.WaitForExit();
            return output.Contains("IsUnMapped") ? "hidden" : "shown";
        }

        [Fact]
        public void ShowHiddenModulesCheckboxMapsAndUnmapsTheModuleWindow()
        {
            using (StartedMainForm main = new StartedMainForm("<monitoritems>win.exe|</monitoritems><hideshow>win.exe</hideshow>" +
                "<closemonitorplayer>win.exe</closemonitorplayer>"))
            using (Form module = new Form { Text = Application.StartupPath + "\\win.exe" })
            {
                module.Show();
                Application.DoEvents();
                int hwnd = MonitorOperation.FindWindow(null, module.Text);
                Assert.NotEqual(0, hwnd);
                CheckBox box = Private.Get<CheckBox>(main.Form, "checkBoxShowWindow");
                box.Checked = true;
                box.Checked = false;
                Assert.Equal("hidden", MapState(hwnd));
                box.Checked = true;
                Assert.Equal("shown", MapState(hwnd));
            }
        }
    }
}
