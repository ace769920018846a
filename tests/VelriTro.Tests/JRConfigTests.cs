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
            Startup.WriteConfig("<monitoritems>a.exe|b.exe||</monitoritems><MonitorTime>0</MonitorTime><setforeground>0</setforeground>" +
                "<hideshow>A.EXE|z.exe</hideshow><closemonitorplayer>b.exe</closemonitorplayer>");
            JRConfig config = new JRConfig();

            Assert.True(config.initData());

            Assert.Equal(2, config.monitorItemList.Count);
            MonitorItem a = (MonitorItem)config.monitorItemList[0];
            MonitorItem b = (MonitorItem)config.monitorItemList[1];
            Assert.Equal(new[] { "a.exe", "b.exe" }, new[] { a.strMonitorName, b.strMonitorName });
            Assert.Equal(new[] { "a", "b" }, new[] { a.strModuleName, b.strModuleName });
            Assert.True(a.bMonitor);
            Assert.False(b.bMonitor);
            Assert.True(a.bHidden);
            Assert.False(b.bHidden);
            Assert.Equal(1000, config.iMonitorTime);
            Assert.Equal(10, config.iSetForeground);
            Assert.Equal(0, config.iCommserviceDelay);
        }

        [Fact, Trait("job", "3")]
        public void InitDataReportsAMissingFileAndAnItemWithoutADot()
        {
            File.Delete(Startup.PathOf("VelriTro.cfg.xml"));
            bool read = true;
            Assert.Equal(new[] { "配置文件不存在！请检查后重试！" }, Dialogs.Run(() => read = new JRConfig().initData()));
            Assert.False(read);

            Startup.WriteConfig("<monitoritems>a.exe|noext|</monitoritems>");
            Assert.StartsWith("JRConfig.initData", Assert.Single(Dialogs.Run(() => read = new JRConfig().initData())));
            Assert.False(read);
        }
    }
}
