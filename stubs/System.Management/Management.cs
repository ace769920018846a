// Stand-in for WMI (System.Management), which this machine lacks: the members VelriTro calls,
// answering Win32_NetworkAdapter and Win32_NetworkAdapterConfiguration from this machine's
// network adapters (System.Net.NetworkInformation), loopback left out as Windows leaves it out.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;
using System.Text.RegularExpressions;

namespace System.Management
{
    public class ObjectQuery
    {
        public string QueryString { get; set; }
    }

    public class ManagementObjectSearcher
    {
        public ObjectQuery Query { get; } = new ObjectQuery();

        /// <summary>Reads the class name from "Select * From class".</summary>
        public ManagementObjectCollection Get()
        {
            // Only the class name after From is taken, so a Where clause or a property list is
            // ignored and every row comes back; WMI applies the whole WQL query.
            Match match = Regex.Match(Query.QueryString ?? "", @"\bfrom\s+(\w+)", RegexOptions.IgnoreCase);
            if (!match.Success)
            {
                throw new ArgumentException("Invalid query: " + Query.QueryString);
            }
            return new ManagementClass(match.Groups[1].Value).GetInstances();
        }
    }

    public class ManagementClass
    {
        private readonly string className;

        public ManagementClass(string className)
        {
            this.className = className;
        }

        public ManagementObjectCollection GetInstances()
        {
            var rows = new List<ManagementObject>();
            foreach (NetworkInterface adapter in NetworkInterface.GetAllNetworkInterfaces())
            {
                if (adapter.NetworkInterfaceType == NetworkInterfaceType.Loopback)
                {
                    continue;
                }
                bool up = adapter.OperationalStatus == OperationalStatus.Up;
                if (className.Equals("Win32_NetworkAdapter", StringComparison.OrdinalIgnoreCase))
                {
                    // WMI's NetConnectionStatus codes: 2 connected, 7 media disconnected.
                    rows.Add(new ManagementObject(new PropertyData("NetConnectionStatus", (ushort)(up ? 2 : 7))));
                }
                else if (className.Equals("Win32_NetworkAdapterConfiguration", StringComparison.OrdinalIgnoreCase))
                {
                    // An adapter without addresses gets an empty array here and one without a
                    // hardware address an empty MacAddress, where WMI gives null.
                    string[] addresses = adapter.GetIPProperties().UnicastAddresses.Select(a => a.Address.ToString()).ToArray();
                    string mac = BitConverter.ToString(adapter.GetPhysicalAddress().GetAddressBytes()).Replace('-', ':');
                    rows.Add(new ManagementObject(
                        new PropertyData("IPEnabled", up && addresses.Length > 0),
                        new PropertyData("MacAddress", mac),
                        new PropertyData("IPAddress", addresses)));
                }
                else
                {
                    throw new NotSupportedException("No stand-in for the WMI class " + className);
                }
            }
            return new ManagementObjectCollection(rows);
        }
    }

    public class ManagementObjectCollection : IEnumerable
    {
        private readonly List<ManagementObject> rows;

        internal ManagementObjectCollection(List<ManagementObject> rows)
        {
            this.rows = rows;
        }

        public IEnumerator GetEnumerator()
        {
            return rows.GetEnumerator();
        }
    }

    public class ManagementObject
    {
        public PropertyData[] Properties { get; }

        internal ManagementObject(params PropertyData[] properties)
        {
            Properties = properties;
        }

        /// <summary>WMI's property names are not case-sensitive.</summary>
        public object this[string propertyName]
        {
            get { return Properties.First(p => p.Name.Equals(propertyName, StringComparison.OrdinalIgnoreCase)).Value; }
        }
    }

    public class PropertyData
    {
        public string Name { get; }
        public object Value { get; }

        internal PropertyData(string name, object value)
        {
            Name = name;
            Value = value;
        }
    }
}
