/*
 * Tests MainForm as it starts and as its timerUpdate ticks. It covers the network status playbill
 * written at start, how update packages are versioned, when ReStart.bat is run, and how
 * CloseMonitor.txt switches the guard from the player to the other program. Each test builds the
 * form through StartedMainForm, which writes LocalMac 02FC00000001 and the player names p.exe and
 * c.exe. The tests call private methods directly instead of waiting for timers.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Windows.Forms;
using System.Xml.Linq;
using VelriTro.Config;
using VelriTro.Data;
using Xunit;

namespace VelriTro.Tests
{
    public class MainFormTests
    {
        /// <summary>The deployment's ReStart.bat, in the folder the program is started from; it counts its runs.</summary>
        static string InstallReStartBat()
        {
            // The script goes in the current directory, the folder the program is started from,
            // and the runs file sits beside it.
            string script = Path.Combine(Environment.CurrentDirectory, "ReStart.bat");
            string runs = Path.Combine(Environment.CurrentDirectory, "restart-runs.txt");
            // A shell script under the .bat name; each run appends one line, so the line count
            // equals the number of runs.
            File.WriteAllText(script, "#!/bin/sh\necho run >> '" + runs + "'\n");
            // Without the execute bit the script could not be started.
            Native.Run("chmod", "+x '" + script + "'");
            File.Delete(runs);
            // Restart.txt exists before the form starts, so the form's own ticks do not run the
            // script before the test acts.
            File.WriteAllText(Startup.PathOf("Restart.txt"), "");
            return runs;
        }

        static int Runs(string runs)
        {
            // No file means no run yet.
            return File.Exists(runs) ? File.ReadAllLines(runs).Length : 0;
        }

        [Fact, Trait("job", "12")]
        public void WritesTheNetworkStatusFileAtStartConnectedWhileAnAdapterIsUp()
        {
            // The test needs one adapter that is up and not loopback, so that the status reads
            // connected.
            Assert.Contains(NetworkInterface.GetAllNetworkInterfaces(), n =>
                n.NetworkInterfaceType != NetworkInterfaceType.Loopback && n.OperationalStatus == OperationalStatus.Up);
            File.Delete(Startup.PathOf("playbill/网络状态.bill"));
            // A disconnected adapter, listed after the connected one.
            Native.Run("ip", "link add velritro0 type veth peer name velritro1");
            try
            {
                using (StartedMainForm main = new StartedMainForm(""))
                {
                    XElement data = XDocument.Load(Startup.PathOf("playbill/网络状态.bill")).Root;
                    XElement item = data.Element("item");

                    Assert.Equal("网络状态", (string)data.Attribute("columnname"));
                    // sendtime must be the current time, within a minute.
                    Assert.True(DateTime.Now - DateTime.Parse((string)data.Attribute("sendtime")) < TimeSpan.FromMinutes(1));
                    // The title is the MAC that StartedMainForm writes to LocalMac.conf.
                    Assert.Equal("02FC00000001", (string)item.Attribute("title"));
                    // With one adapter up and the veth pair down, clipname shows connect.png and
                    // thumbnail disconnect.png.
                    Assert.Equal("connect.png", (string)item.Attribute("clipname"));
                    Assert.Equal("disconnect.png", (string)item.Attribute("thumbnail"));
                }
            }
            finally
            {
                // Deleting one end of a veth pair removes its peer too.
                Native.Run("ip", "link del velritro0");
            }
        }

        [Fact, Trait("job", "13")]
        public void UpdatePackageVersionComesFromTheNameAndAnUnversionedOneIsLeft()
        {
            using (StartedMainForm main = new StartedMainForm(""))
            {
                MainForm form = main.Form;
                // The version is the text between the underscore and .rar; a name without an
                // underscore gives an empty string.
                Assert.Equal("20", Private.Call(form, "getVersion", "pkg_20.rar"));
                Assert.Equal("", Private.Call(form, "getVersion", "pkg.rar"));

                File.Delete(Startup.PathOf("LastVersion.conf"));
                // An unversioned package is refused and LastVersion.conf is not written; with no
                // LastVersion.conf, version 20 is accepted and stored.
                Assert.False((bool)Private.Call(form, "JudgeVersion", "pkg.rar"));
                Assert.False(File.Exists(Startup.PathOf("LastVersion.conf")));
                Assert.True((bool)Private.Call(form, "JudgeVersion", "pkg_20.rar"));
                Assert.Equal("20", File.ReadAllText(Startup.PathOf("LastVersion.conf")).Trim());

                int mark = Startup.Log().Length;
                // startUpdate on a refused package logs the failure and leaves the guard loop
                // running.
                Private.Call(form, "startUpdate", "pkg.rar");
                Assert.Contains("判断更新包版本是否合法，失败！", Startup.Log().Substring(mark));
                Assert.True(Private.Get<MonitorOperation>(form, "monitorOperation").bThreadRun);
            }
        }

        [Fact, Trait("job", "14")]
        public void TickRecreatesRestartTxtAndStartsReStartBatForItAndForACrashDialog()
        {
            string runs = InstallReStartBat();
            using (StartedMainForm main = new StartedMainForm(""))
            {
                File.Delete(Startup.PathOf("Restart.txt"));
                // A tick that finds Restart.txt missing creates it again and starts ReStart.bat
                // once.
                Private.Call(main.Form, "timerUpdate_Tick", null, EventArgs.Empty);
                Assert.True(File.Exists(Startup.PathOf("Restart.txt")));
                Assert.True(Startup.WaitUntil(() => Runs(runs) == 1));

                // A window with this title, the one the .NET Framework gives its crash dialog,
                // makes the next tick start ReStart.bat again.
                using (Form crash = new Form { Text = "Microsoft .NET Framework" })
                {
                    crash.Show();
                    // DoEvents lets the window be created and shown before the tick looks for it.
                    Application.DoEvents();
                    Private.Call(main.Form, "timerUpdate_Tick", null, EventArgs.Empty);
                }
                Assert.True(Startup.WaitUntil(() => Runs(runs) == 2));
            }
        }

        [Fact, Trait("job", "3"), Trait("job", "15")]
        public void TickShowsEachStatusAndSwitchesThePlayerOnCloseMonitorTxt()
        {
            InstallReStartBat();
            string closeMonitor = Startup.PathOf("CloseMonitor.txt");
            using (StartedMainForm main = new StartedMainForm("<monitoritems>p.exe|c.exe|</monitoritems>"))
            {
                MonitorItem player = (MonitorItem)JRConfig.getInstance().monitorItemList[0];
                MonitorItem other = (MonitorItem)JRConfig.getInstance().monitorItemList[1];
                // Only the player is marked running; c.exe keeps a false status.
                player.bStatus = true;
                ListView list = Private.Get<ListView>(main.Form, "listViewMonitor");

                // While CloseMonitor.txt exists, the tick stops guarding the player and guards
                // c.exe instead.
                File.WriteAllText(closeMonitor, "");
                Private.Call(main.Form, "timerUpdate_Tick", null, EventArgs.Empty);
                // A running item shows √ in black, a stopped one × in red.
                Assert.Equal(new[] { "√", "×" }, list.Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text));
                Assert.Equal(new[] { Color.Black, Color.Red }, list.Items.Cast<ListViewItem>().Select(i => i.ForeColor));
                Assert.False(player.bMonitor);
                Assert.True(other.bMonitor);

                File.Delete(closeMonitor);
                // Once the file is gone, the next tick switches back to the player.
                Private.Call(main.Form, "timerUpdate_Tick", null, EventArgs.Empty);
                Assert.True(player.bMonitor);
                Assert.False(other.bMonitor);
            }
        }
    }
}
