using System.Linq;
using System.Net.NetworkInformation;
using System.Windows.Forms;
using VelriTro.DialogBox;
using Xunit;

namespace VelriTro.Tests
{
    public class SelMacFormTests
    {
        [Fact]
        public void ListsThisMachinesAdapterMacsWithoutColons()
        {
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
    }
}
