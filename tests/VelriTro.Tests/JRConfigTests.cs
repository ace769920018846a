/*
 * Tests JRConfig.initData on a written VelriTro.cfg.xml: how it splits monitor items, derives
 * module names and applies defaults, and that a missing file gives a message box and false.
 * Parallel test running is turned off for the whole assembly, since every test shares the files
 * beside the program, the JRConfig singleton and real processes.
 */
using System.IO;
using VelriTro.Config;
using VelriTro.Data;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace VelriTro.Tests
{
    public class JRConfigTests
    {
        [Fact, Trait("job", "3")]
        public void InitDataReadsItemsModuleNamesAndDefaults()
        {
            // One item a line, indented, and one without a dot.
            Startup.WriteConfig("<monitoritems>\n  a.exe|\n  b.exe|\n  c|\n</monitoritems><MonitorTime>0</MonitorTime><setforeground>0</setforeground>" +
                "<hideshow>A.EXE|z.exe</hideshow><closemonitorplayer>b.exe</closemonitorplayer>");
            JRConfig config = new JRConfig();
            bool read = false;

            // A readable file raises no message box.
            Assert.Empty(Dialogs.Run(() => read = config.initData()));
            Assert.True(read);

            Assert.Equal(3, config.monitorItemList.Count);
            MonitorItem a = (MonitorItem)config.monitorItemList[0];
            MonitorItem b = (MonitorItem)config.monitorItemList[1];
            MonitorItem c = (MonitorItem)config.monitorItemList[2];
            Assert.Equal(new[] { "a.exe", "b.exe", "c" }, new[] { a.strMonitorName, b.strMonitorName, c.strMonitorName });
            // The module name drops the extension, and a name without a dot stays as it is.
            Assert.Equal(new[] { "a", "b", "c" }, new[] { a.strModuleName, b.strModuleName, c.strModuleName });
            Assert.True(a.bMonitor);
            // closemonitorplayer turns bMonitor off for b.exe; hideshow matches A.EXE to a.exe
            // regardless of case, and z.exe, which is not an item, changes nothing.
            Assert.False(b.bMonitor);
            Assert.True(a.bHidden);
            Assert.False(b.bHidden);
            // MonitorTime 0 comes out as 1000 and setforeground 0 as 10; a missing
            // commservicedelay stays 0.
            Assert.Equal(1000, config.iMonitorTime);
            Assert.Equal(10, config.iSetForeground);
            Assert.Equal(0, config.iCommserviceDelay);
        }

        [Fact, Trait("job", "3")]
        public void InitDataReportsAMissingFile()
        {
            File.Delete(Startup.PathOf("VelriTro.cfg.xml"));
            bool read = true;
            Assert.Equal(new[] { "配置文件不存在！请检查后重试！" }, Dialogs.Run(() => read = new JRConfig().initData()));
            Assert.False(read);
        }
    }
}
