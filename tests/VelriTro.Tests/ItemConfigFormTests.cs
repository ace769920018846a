/*
 * Tests the settings editor. ItemConfigForm shows a tab for each file that Config/index.xml lists
 * and saves edits back. ItemConfig reads a file two levels deep into modules and their children,
 * and ItemConfigControl.saveFile writes that tree out again.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using VelriTro.Config;
using VelriTro.Controls;
using VelriTro.Data;
using Xunit;

namespace VelriTro.Tests
{
    public class ItemConfigFormTests
    {
        [Fact, Trait("job", "8")]
        public void ShowsATabPerIndexedFileAndSaveWritesTheEditedValueBack()
        {
            // Each child element of index.xml names a file under Config, with surrounding
            // whitespace trimmed.
            string[] files = XDocument.Load(Startup.PathOf("Config/index.xml")).Root.Elements().Select(e => e.Value.Trim()).ToArray();
            using (ItemConfigForm form = new ItemConfigForm())
            {
                TabControl tabs = Private.Get<TabControl>(form, "tabControlConfig");
                Assert.Equal(files.Length, tabs.TabPages.Count);
                // A fresh Guid keeps the check from passing on text already in the file.
                string value = "edited " + Guid.NewGuid();
                // Find searches nested controls; the first match on the first tab is the one
                // checked against files[0].
                tabs.TabPages[0].Controls.Find("textBoxInnerText", true)[0].Text = value;

                Assert.Equal(new[] { "保存成功！" }, Dialogs.Run(() => Private.Call(form, "btnSave_Click", null, EventArgs.Empty)));
                Assert.Contains(">" + value + "<", File.ReadAllText(Startup.PathOf("Config/" + files[0])));
            }
        }

        [Fact, Trait("job", "8")]
        public void ReadsTwoLevelsMissingAttributesAsEmptyAndSaveFileWritesTheSameTree()
        {
            string file = Startup.PathOf("Config/parse.xml");
            File.WriteAllText(file, "<root showname=\"文件\"><m1 showname=\"模块一\" type=\"group\">" +
                "<s1 showname=\"设置一\" type=\"text\">v1</s1><!-- note --><s2>v2</s2></m1><m2/></root>");
            try
            {
                // A file that does not exist makes initData return false.
                Assert.False(new ItemConfig().initData("missing.xml"));
                ItemConfig config = new ItemConfig();
                Assert.True(config.initData("parse.xml"));

                Assert.Equal(new[] { "root", "文件" }, new[] { config.strFileTagName, config.strFileShowName });
                ConfigModule[] modules = config.moduleList.Cast<ConfigModule>().ToArray();
                // Missing showname and type attributes read as empty strings, and the comment
                // inside m1 is not taken as a child.
                Assert.Equal(new[] { "m1|模块一|group", "m2||" }, modules.Select(m => m.strTagName + "|" + m.strShowName + "|" + m.strType));
                Assert.Equal(new[] { "s1|设置一|text|v1", "s2|||v2" },
                    modules[0].childList.Cast<ConfigModule>().Select(c => c.strTagName + "|" + c.strShowName + "|" + c.strType + "|" + c.strInnerText));
                Assert.Empty(modules[1].childList);

                Assert.True(new ItemConfigControl(config).saveFile());
                // Saving writes showname and type on every element, empty where they were missing,
                // and drops the comment.
                Assert.Equal("<root showname=\"文件\"><m1 showname=\"模块一\" type=\"group\">" +
                    "<s1 showname=\"设置一\" type=\"text\">v1</s1><s2 showname=\"\" type=\"\">v2</s2></m1><m2 showname=\"\" type=\"\" /></root>",
                    XDocument.Load(file).Root.ToString(SaveOptions.DisableFormatting));
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
