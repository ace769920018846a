/*
 * Tests the program-list settings dialog on its own and when opened from MainForm. Its list is
 * filled from the monitoritems element, items are added through the real file dialog and removed
 * by selection, and saving must rewrite that element while leaving the other config elements as
 * they were. The MainForm test also checks that the loaded config and the main list pick up the
 * saved change.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using VelriTro.Config;
using VelriTro.DialogBox;
using Xunit;

namespace VelriTro.Tests
{
    public class SysConfigFormTests
    {
        /// <summary>
        /// Depth-first walk listing each control before its children; the file dialog's name box
        /// sits nested several levels down, not among the top-level controls.
        /// </summary>
        static IEnumerable<Control> Controls(Control parent)
        {
            return parent.Controls.Cast<Control>().SelectMany(child => new[] { child }.Concat(Controls(child)));
        }

        [Fact, Trait("job", "7")]
        public void ListsProgramsByNameAndSaveKeepsTheOtherElements()
        {
            // Entries in monitoritems each end with |, so the last piece after splitting is empty
            // and must not appear in the list.
            Startup.WriteConfig("<monitoritems>a.exe|b.exe|</monitoritems><player>a.exe</player><closemonitorplayer>b.exe</closemonitorplayer>");
            JRConfig.getInstance().initData();
            using (SysConfigForm form = new SysConfigForm())
            {
                ListView list = Private.Get<ListView>(form, "listViewMonitorItem");
                Assert.Equal(new[] { "a.exe", "b.exe" }, list.Items.Cast<ListViewItem>().Select(i => i.Text));

                // 添加 through the file dialog: its file-name box is the editable combo box, and
                // its Open button is the dialog's accept button.
                File.WriteAllText(Startup.PathOf("extra.exe"), "");
                // Single with DropDown style picks the one editable combo box, which is the
                // file-name box; Single throws if there are none or several.
                Dialogs.Run(() => Private.Call(form, "btnAdd_Click", null, EventArgs.Empty), useForm: dialog =>
                {
                    Controls(dialog).OfType<ComboBox>().Single(box => box.DropDownStyle == ComboBoxStyle.DropDown).Text = "extra.exe";
                    ((Button)dialog.AcceptButton).PerformClick();
                });
                // The added file is appended after the two loaded entries and listed by file name
                // only.
                Assert.Equal("extra.exe", list.Items[2].Text);

                Assert.Equal(new[] { "保存成功！" }, Dialogs.Run(() => Private.Call(form, "btnSave_Click", null, EventArgs.Empty)));
            }
            string saved = File.ReadAllText(Startup.PathOf("VelriTro.cfg.xml"));
            // The saved list keeps the same form, each name followed by |.
            Assert.Contains("<monitoritems>a.exe|b.exe|extra.exe|</monitoritems>", saved);
            Assert.Contains("<player>a.exe</player>", saved);
        }

        [Fact, Trait("job", "7")]
        public void MainFormReloadsAndListsWhatWasSaved()
        {
            using (StartedMainForm main = new StartedMainForm("<monitoritems>a.exe|b.exe|</monitoritems>"))
            {
                Dialogs.Run(() => Private.Call(main.Form, "btnSysConfig_Click", null, EventArgs.Empty), useForm: form =>
                {
                    Private.Get<ListView>(form, "listViewMonitorItem").Items[0].Selected = true;
                    Private.Call(form, "btnDelete_Click", null, EventArgs.Empty);
                    Private.Call(form, "btnSave_Click", null, EventArgs.Empty);
                });

                // The loaded config stores module names without .exe, so b.exe becomes b.
                Assert.Equal(new[] { "b" }, JRConfig.getInstance().monitorItemList.Cast<object>().Select(i => ((VelriTro.Data.MonitorItem)i).strModuleName));
                ListView list = Private.Get<ListView>(main.Form, "listViewMonitor");
                Assert.Equal(new[] { "b.exe" }, list.Items.Cast<ListViewItem>().Select(i => i.Text));
                // This player entry is not in the fragment passed above, yet it must still be in
                // the file after the save.
                Assert.Contains("<player>p.exe</player>", File.ReadAllText(Startup.PathOf("VelriTro.cfg.xml")));
            }
        }
    }
}
