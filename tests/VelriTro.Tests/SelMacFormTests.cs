/*
 * Tests the MAC selection dialog: its combo box compared with the adapters that NetworkInterface
 * reports, the OK handler's prompt when nothing is chosen and the file it writes after a choice,
 * and MainForm still starting when the dialog is closed without one. Private fields and handlers
 * are reached by name through the Private helper.
 */
using System;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Windows.Forms;
using VelriTro.DialogBox;
using Xunit;

namespace VelriTro.Tests
{
    public class SelMacFormTests
    {
        [Fact, Trait("job", "2")]
        public void ListsThisMachinesAdapterMacsWithoutColons()
        {
            // Expected MACs come from non-loopback adapters that are up and have a unicast
            // address; PhysicalAddress.ToString gives bare hex such as 001A2B3C4D5E. Both lists
            // are sorted, and duplicates removed here, so only the set of MACs is compared.
            string[] expected = NetworkInterface.GetAllNetworkInterfaces()
                .Where(n => n.NetworkInterfaceType != NetworkInterfaceType.Loopback
                    && n.OperationalStatus == OperationalStatus.Up
                    && n.GetIPProperties().UnicastAddresses.Count > 0)
                .Select(n => n.GetPhysicalAddress().ToString()).Distinct().OrderBy(m => m).ToArray();

            using (SelMacForm form = new SelMacForm())
            {
                ComboBox macs = Private.Get<ComboBox>(form, "comboBoxMac");
                Assert.NotEmpty(expected);
                Assert.Equal(expected, macs.Items.Cast<string>().OrderBy(m => m).ToArray());
            }
        }

        [Fact, Trait("job", "2")]
        public void OkAsksForAChoiceThenWritesTheChosenMacAndCloses()
        {
            using (SelMacForm form = new SelMacForm())
            {
                form.Show();
                // With no selection, OK shows exactly this one message and leaves the form open.
                Assert.Equal(new[] { "please select the mac from list" }, Dialogs.Run(() => Private.Call(form, "btnOK_Click", null, EventArgs.Empty)));
                Assert.True(form.Visible);

                ComboBox macs = Private.Get<ComboBox>(form, "comboBoxMac");
                macs.SelectedIndex = 0;
                Private.Call(form, "btnOK_Click", null, EventArgs.Empty);

                // The file holds only the chosen MAC, on a single line.
                Assert.Equal(new[] { (string)macs.Items[0] }, File.ReadAllLines(Startup.PathOf("LocalMac.conf")));
                // Either disposed or hidden counts as closed.
                Assert.True(form.IsDisposed || !form.Visible);
            }
        }

        [Fact, Trait("job", "2")]
        public void MainFormStartsWhenTheDialogIsClosedWithoutAChoice()
        {
            Startup.WriteMainFormFiles("");
            // Without LocalMac.conf, MainForm's constructor is expected to open the MAC dialog,
            // which the callback below closes unanswered.
            File.Delete(Startup.PathOf("LocalMac.conf"));
            MainForm main = null;
            int mark = Startup.Log().Length;

            Dialogs.Run(() => main = new MainForm(), useForm: dialog => dialog.Close());

            using (new StartedMainForm(main))
            {
                Assert.Contains("启动进程保护程序", Startup.Log().Substring(mark));
                // Closing without a choice must not create the file.
                Assert.False(File.Exists(Startup.PathOf("LocalMac.conf")));
            }
        }
    }
}
