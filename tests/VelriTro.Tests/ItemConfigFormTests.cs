using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Xunit;

namespace VelriTro.Tests
{
    public class ItemConfigFormTests
    {
        [Fact]
        public void ShowsATabPerIndexedFileAndSaveWritesTheEditedValueBack()
        {
            string[] files = XDocument.Load(Startup.PathOf("Config/index.xml")).Root.Elements().Select(e => e.Value.Trim()).ToArray();
            using (ItemConfigForm form = new ItemConfigForm())
            {
                TabControl tabs = Private.Get<TabControl>(form, "tabControlConfig");
                Assert.Equal(files.Length, tabs.TabPages.Count);
                string value = "edited " + Guid.NewGuid();
                tabs.TabPages[0].Controls.Find("textBoxInnerText", true)[0].Text = value;

                Assert.Equal(new[] { "保存成功！" }, Dialogs.Run(() => Private.Call(form, "btnSave_Click", null, EventArgs.Empty)));
                Assert.Contains(">" + value + "<", File.ReadAllText(Startup.PathOf("Config/" + files[0])));
            }
        }
    }
}
