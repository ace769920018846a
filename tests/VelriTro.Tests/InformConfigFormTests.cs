/*
 * Tests InformConfigForm. The form shows the configured layer and node names, this machine's MAC
 * and IP choices and the nodes of config/devices.xml. On submit it saves a changed MAC, writes a
 * group-peer XML file, uploads it by FTP and deletes the local copy. Each submit runs inside
 * Dialogs.Run, which answers the modal message boxes and returns their texts in order, so a test
 * checks dialogs and files together. The upload goes to a pyftpdlib server started at the address
 * and with the account that Commservice.cfg.xml gives.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Windows.Forms;
using System.Xml.Linq;
using VelriTro.DialogBox;
using Xunit;

namespace VelriTro.Tests
{
    public class InformConfigFormTests
    {
        /// <summary>
        /// The node layer holds a '&gt;': from 中心&gt;节点 the uploaded file keeps only 节点 as its
        /// level.
        /// </summary>
        const string Names = "<layer>中间层</layer><layerindividual>中间层1</layerindividual><node>中心>节点</node><nodeindividual>节点1</nodeindividual>";

        static void Submit(InformConfigForm form)
        {
            Private.Call(form, "btnInfoSubmit_Click", null, EventArgs.Empty);
        }

        /// <summary>Debian's pyftpdlib, on the server and with the user that Config/Commservice.cfg.xml names.</summary>
        static Process StartFtpServer(string root)
        {
            // Single throws unless the settings hold exactly one FTPInfo element; Server is read
            // as a URI so that host and port come out of Uri parsing.
            XElement ftp = XDocument.Load(Startup.PathOf("Config/Commservice.cfg.xml")).Descendants("FTPInfo").Single();
            Uri server = new Uri((string)ftp.Element("Server"));
            // The uploaded file is looked for in Grouppeer under the served root, which is created
            // here first.
            Directory.CreateDirectory(Path.Combine(root, "Grouppeer"));
            // -w gives the account write access, which the upload needs, and -d makes root the
            // served folder.
            Process process = Process.Start(new ProcessStartInfo("/usr/bin/python3",
                string.Format("-m pyftpdlib -i {0} -p {1} -w -u {2} -P {3} -d {4}", server.Host, server.Port,
                    (string)ftp.Element("User"), (string)ftp.Element("Password"), root)) { UseShellExecute = false, RedirectStandardError = true });
            // The server starts on its own time, so the test waits until a TCP connect to its port
            // succeeds, for at most the default ten seconds.
            Assert.True(Startup.WaitUntil(() =>
            {
                try
                {
                    new TcpClient(server.Host, server.Port).Close();
                    return true;
                }
                catch (SocketException)
                {
                    return false;
                }
            }));
            return process;
        }

        [Fact, Trait("job", "9")]
        public void NodeSubmitSavesTheNewMacWritesTheFileUploadsItAndRemovesTheLocalCopy()
        {
            Startup.WriteConfig(Names);
            // A MAC other than the one the form selects, so submit first asks whether to save the
            // new one.
            File.WriteAllText(Startup.PathOf("LocalMac.conf"), "OLD");
            string root = Path.Combine(Path.GetTempPath(), "velritro-ftp-" + Guid.NewGuid());
            Process server = StartFtpServer(root);
            try
            {
                using (InformConfigForm form = new InformConfigForm())
                {
                    string mac = Private.Get<ComboBox>(form, "comboBoxMac").Text;
                    string ip = Private.Get<ComboBox>(form, "comboBoxIP").Text;
                    Private.Get<CheckBox>(form, "chkNode").Checked = true;

                    // Answering Yes saves the new MAC; the second box reports the upload.
                    Assert.Equal(new[] { "当前选择的Mac码与初次部署选择的Mac码不同！是否保存？", "succeed to upload grouppeer file" },
                        Dialogs.Run(() => Submit(form), DialogResult.Yes));

                    Assert.Equal(mac, File.ReadAllText(Startup.PathOf("LocalMac.conf")));
                    string uploaded = Directory.GetFiles(Path.Combine(root, "Grouppeer")).Single();
                    // The uploaded name is the MAC, an underscore, fourteen digits and .xml.
                    Assert.Matches("^" + mac + "_[0-9]{14}\\.xml$", Path.GetFileName(uploaded));
                    // Once the upload is done, the copy under GroupPeer is gone.
                    Assert.False(File.Exists(Startup.PathOf("GroupPeer/" + Path.GetFileName(uploaded))));
                    XElement node = XDocument.Load(uploaded).Root.Element("node");
                    // Port 8000 is the form's default, as the next test shows.
                    Assert.Equal(new[] { "节点", "节点1", mac, ip, "8000" },
                        new[] { "level", "name", "mac", "ip", "port" }.Select(n => (string)node.Element(n)));
                }
            }
            finally
            {
                server.Kill();
                server.WaitForExit();
                // The recursive delete removes the uploaded file together with the temporary root.
                Directory.Delete(root, true);
            }
        }

        [Fact, Trait("job", "9")]
        public void ShowsTheConfiguredNamesThisMachineAndTheDeviceinfoNodes()
        {
            Startup.WriteConfig(Names);
            string devices = Startup.PathOf("config/devices.xml");
            // Comments are skipped, a node that holds other nodes is not listed itself, and a
            // child is listed under its parent's name.
            File.WriteAllText(devices, "<deviceinfo><!-- cameras -->" +
                "<node><name>Cam1</name><ip>ip1</ip><mac>mac1</mac><Port>81</Port></node>" +
                "<node><node><!-- third --><name>Cam3</name><ip>ip3</ip></node><name>Floor1</name></node>" +
                "</deviceinfo>");
            try
            {
                InformConfigForm shown = null;
                // Building the form must raise no message box.
                Assert.Empty(Dialogs.Run(() => shown = new InformConfigForm()));
                using (InformConfigForm form = shown)
                {
                    Assert.Equal(new[] { "中间层", "中间层1", "中心>节点", "节点1" },
                        new[] { "txtMediaLayer", "textMediaName", "textNodeLayer", "textNodeName" }.Select(n => Private.Get<TextBox>(form, n).Text));
                    Assert.NotEmpty(Private.Get<ComboBox>(form, "comboBoxMac").Items);
                    Assert.NotEmpty(Private.Get<ComboBox>(form, "comboBoxIP").Items);
                    Assert.Equal("8000", Private.Get<TextBox>(form, "textPort").Text);

                    ListView list = Private.Get<ListView>(form, "listView1");
                    // Each row is name, a column that is empty at top level and '>' under a
                    // parent, ip, mac and Port; a missing element gives an empty cell, as with
                    // Cam3's mac and port.
                    Assert.Equal(new[] { "Cam1||ip1|mac1|81", "Floor1>Cam3|>|ip3||" },
                        list.Items.Cast<ListViewItem>().Select(i => string.Join("|", i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text))));
                }
            }
            finally
            {
                File.Delete(devices);
            }
        }

        [Fact, Trait("job", "9")]
        public void SubmitReportsAnUnreachableServerAndMissingFtpSettings()
        {
            Startup.WriteConfig(Names);
            string settings = Startup.PathOf("Config/Commservice.cfg.xml");
            string kept = File.ReadAllText(settings);
            try
            {
                using (InformConfigForm form = new InformConfigForm())
                {
                    // Storing the selected MAC first keeps the save question out of the dialog
                    // list.
                    File.WriteAllText(Startup.PathOf("LocalMac.conf"), Private.Get<ComboBox>(form, "comboBoxMac").Text);
                    Private.Get<CheckBox>(form, "chkNode").Checked = true;

                    // Nothing listens at the server that the settings name.
                    Assert.Equal(new[] { "fail to connect ftp server" }, Dialogs.Run(() => Submit(form)));

                    // An empty settings file gives the config-file message instead of the
                    // connection one.
                    File.WriteAllText(settings, "<config></config>");
                    Assert.Equal(new[] { "There is something wrong with config file named Commservice.cfg.xml" }, Dialogs.Run(() => Submit(form)));
                }
            }
            finally
            {
                File.WriteAllText(settings, kept);
                // Clears GroupPeer, which another test expects to be empty after a submit that
                // stops early.
                foreach (string file in Directory.GetFiles(Startup.PathOf("GroupPeer")))
                {
                    File.Delete(file);
                }
            }
        }

        [Fact, Trait("job", "9")]
        public void SubmitAsksForATypeAndStopsWhenTheNewMacIsNotSaved()
        {
            Startup.WriteConfig(Names);
            File.WriteAllText(Startup.PathOf("LocalMac.conf"), "OLD");
            using (InformConfigForm form = new InformConfigForm())
            {
                // With neither type checked, submit only asks for one.
                Assert.Equal(new[] { "please select the type you want to submit" }, Dialogs.Run(() => Submit(form)));

                Private.Get<CheckBox>(form, "chkNode").Checked = true;
                // Answering No to the save question ends the submit with a failure box; the MAC
                // file keeps OLD and no group-peer file is written.
                Assert.Equal(new[] { "当前选择的Mac码与初次部署选择的Mac码不同！是否保存？", "提交失败" }, Dialogs.Run(() => Submit(form), DialogResult.No));
                Assert.Equal("OLD", File.ReadAllText(Startup.PathOf("LocalMac.conf")));
                Assert.Empty(Directory.GetFiles(Startup.PathOf("GroupPeer")));
            }
        }
    }
}
