// WMI（System.Management）のスタンドイン（スタブ）。
// Windows の WMI はここでは使えず、Mono の System.Management は例外を投げるだけなので、
// UserKey.getMACTypeNumber が呼ぶメンバーだけを持ち、
// Win32_NetworkAdapterConfiguration の MacAddress をこのマシンの /sys/class/net から答える。
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace System.Management
{
    public class ManagementObjectSearcher
    {
        private const string NET_CLASS_DIR = "/sys/class/net";

        private string queryString;

        public ManagementObjectSearcher(string queryString)
        {
            this.queryString = queryString;
        }

        /*  ネットワークアダプタ（名前順、ループバックと全0のアドレスは除く）  **/
        public ManagementObjectCollection Get()
        {
            // Only Win32_NetworkAdapterConfiguration queries work in this stub; System.Management
            // runs any WQL query.
            if (queryString.IndexOf("Win32_NetworkAdapterConfiguration", StringComparison.OrdinalIgnoreCase) < 0)
            {
                throw new NotSupportedException(queryString);
            }
            List<ManagementObject> adapters = new List<ManagementObject>();
            string[] dirs = Directory.GetDirectories(NET_CLASS_DIR);
            Array.Sort(dirs, StringComparer.Ordinal);
            foreach (string dir in dirs)
            {
                string addressFile = Path.Combine(dir, "address");
                if (!File.Exists(addressFile))
                {
                    continue;
                }
                string mac = File.ReadAllText(addressFile).Trim().ToUpperInvariant();
                if (mac.Replace("0", "").Replace(":", "") == "")
                {
                    continue;
                }
                adapters.Add(new ManagementObject(mac));
            }
            return new ManagementObjectCollection(adapters);
        }
    }

    public class ManagementObjectCollection : IEnumerable
    {
        private List<ManagementObject> objects;

        internal ManagementObjectCollection(List<ManagementObject> objects)
        {
            this.objects = objects;
        }

        public IEnumerator GetEnumerator()
        {
            return objects.GetEnumerator();
        }
    }

    public class ManagementObject
    {
        private string macAddress;

        internal ManagementObject(string macAddress)
        {
            this.macAddress = macAddress;
        }

        public object this[string propertyName]
        {
            get
            {
                // Any property but MacAddress throws in this stub, unlike System.Management, which
                // returns that property's value.
                if (propertyName != "MacAddress")
                {
                    throw new NotSupportedException(propertyName);
                }
                return macAddress;
            }
        }
    }
}
