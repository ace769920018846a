using VelriTro.Config;
using VelriTro.Data;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace VelriTro.Tests
{
    public class JRConfigTests
    {
        [Fact]
        public void InitDataReadsItemsModuleNamesAndDefaults()
        {
            Startup.WriteConfig("<monitoritems>a.exe|b.exe|</monitoritems><monitortime>0</monitortime>" +
                "<closemonitorplayer>b.exe</closemonitorplayer>");
            JRConfig config = new JRConfig();

            Assert.True(config.initData());

            Assert.Equal(2, config.monitorItemList.Count);
            MonitorItem a = (MonitorItem)config.monitorItemList[0];
            MonitorItem b = (MonitorItem)config.monitorItemList[1];
            Assert.Equal(new[] { "a", "b" }, new[] { a.strModuleName, b.strModuleName });
            Assert.True(a.bMonitor);
            Assert.False(b.bMonitor);
            Assert.Equal(1000, config.iMonitorTime);
        }
    }
}
