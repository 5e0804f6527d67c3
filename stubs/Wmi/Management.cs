// Stand-in for the WMI classes of System.Management that MachineInfo calls. Mono's own
// System.Management throws NotImplementedException for every call, so this assembly gives the same
// names and answers the few WMI classes the program reads from this Linux machine: /proc/cpuinfo,
// /sys/class/net, the root file system and /sys/class/dmi. It is not Microsoft's WMI.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Mono.Unix.Native;

namespace System.Management
{
    public class ManagementException : Exception
    {
        public ManagementException(string message) : base(message)
        {
        }
    }

    public class PropertyData
    {
        internal PropertyData(object value)
        {
            Value = value;
        }

        public object Value { get; private set; }
    }

    public class PropertyDataCollection
    {
        private readonly IDictionary<string, object> _values;

        internal PropertyDataCollection(IDictionary<string, object> values)
        {
            _values = values;
        }

        public PropertyData this[string propertyName]
        {
            get
            {
                object value;
                if (!_values.TryGetValue(propertyName, out value))
                    throw new ManagementException("Not found: " + propertyName);
                return new PropertyData(value);
            }
        }
    }

    public class ManagementObject : IDisposable
    {
        private readonly string _path;
        private PropertyDataCollection _properties;

        /// <summary>
        /// A path such as win32_logicaldisk.deviceid="C:": the class, its key property and value.
        /// </summary>
        public ManagementObject(string path)
        {
            _path = path;
        }

        internal ManagementObject(IDictionary<string, object> values)
        {
            _properties = new PropertyDataCollection(values);
        }

        public PropertyDataCollection Properties
        {
            get
            {
                if (_properties == null)
                    Get();
                return _properties;
            }
        }

        public object this[string propertyName]
        {
            get { return Properties[propertyName].Value; }
        }

        public void Get()
        {
            Match path = Regex.Match(_path ?? string.Empty, "^([^.]+)\\.([^=]+)=\"?([^\"]*)\"?$");
            if (!path.Success)
                throw new ManagementException("Invalid object path: " + _path);
            IDictionary<string, object> found = Machine.Instances(path.Groups[1].Value).FirstOrDefault(values =>
                values.Any(p => string.Equals(p.Key, path.Groups[2].Value, StringComparison.OrdinalIgnoreCase)
                    && string.Equals(Convert.ToString(p.Value), path.Groups[3].Value, StringComparison.OrdinalIgnoreCase)));
            if (found == null)
                throw new ManagementException("Not found: " + _path);
            _properties = new PropertyDataCollection(found);
        }

        /// <summary>
        /// Does nothing in this stub; the real ManagementObject releases its underlying WMI object
        /// here.
        /// </summary>
        public void Dispose()
        {
        }
    }

    public class ManagementObjectCollection : IEnumerable
    {
        private readonly List<ManagementObject> _objects;

        internal ManagementObjectCollection(IEnumerable<ManagementObject> objects)
        {
            _objects = objects.ToList();
        }

        public IEnumerator GetEnumerator()
        {
            return _objects.GetEnumerator();
        }
    }

    public class ManagementClass
    {
        private readonly string _className;

        public ManagementClass(string className)
        {
            _className = className;
        }

        public ManagementObjectCollection GetInstances()
        {
            return new ManagementObjectCollection(Machine.Instances(_className).Select(values => new ManagementObject(values)));
        }
    }

    /// <summary>
    /// The instances of each WMI class, read from this machine each time they are asked for.
    /// </summary>
    internal static class Machine
    {
        public static IEnumerable<IDictionary<string, object>> Instances(string className)
        {
            switch (className.ToLowerInvariant())
            {
                case "win32_processor": return new[] { Processor() };
                case "win32_networkadapter": return Adapters(false);
                case "win32_networkadapterconfiguration": return Adapters(true);
                // Only one logical disk, C:, is given, whereas Windows gives an instance for each
                // drive.
                case "win32_logicaldisk": return new[] { LogicalDisk() };
                case "win32_baseboard": return new[] { BaseBoard() };
                default: throw new ManagementException("Invalid class: " + className);
            }
        }

        private static IDictionary<string, object> Values(params object[] pairs)
        {
            var values = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
            for (int i = 0; i < pairs.Length; i += 2)
                values[(string)pairs[i]] = pairs[i + 1];
            return values;
        }

        private static string ReadText(string file)
        {
            try
            {
                string text = File.ReadAllText(file).Trim();
                return text.Length == 0 ? null : text;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// The first processor of /proc/cpuinfo. Linux gives no ProcessorId on most machines; a
        /// "Serial" line, where there is one, stands for it.
        /// </summary>
        private static IDictionary<string, object> Processor()
        {
            var cpu = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (string line in File.ReadAllLines("/proc/cpuinfo"))
            {
                int colon = line.IndexOf(':');
                if (colon > 0 && !cpu.ContainsKey(line.Substring(0, colon).Trim()))
                    cpu[line.Substring(0, colon).Trim()] = line.Substring(colon + 1).Trim();
            }
            Func<string, string> field = name => cpu.ContainsKey(name) && cpu[name].Length > 0 ? cpu[name] : null;
            // The first word here is the operating system's bitness, whereas Windows puts the
            // architecture name there, e.g. "Intel64 Family 6 Model 158 Stepping 9".
            string description = string.Format("{0} Family {1} Model {2} Stepping {3}",
                Environment.Is64BitOperatingSystem ? "64-bit" : "32-bit", field("cpu family"), field("model"), field("stepping"));
            // Only these three properties exist, so reading any other Win32_Processor property
            // throws ManagementException "Not found"; on Windows the class has many more.
            return Values("ProcessorId", field("Serial"), "Name", field("model name"), "Description", description);
        }

        /// <summary>
        /// The network interfaces of /sys/class/net but loopback; PNPDeviceID starts with PCI\ for
        /// an interface whose device sits on the PCI bus.
        /// </summary>
        private static IEnumerable<IDictionary<string, object>> Adapters(bool configuration)
        {
            foreach (string dir in Directory.GetDirectories("/sys/class/net").OrderBy(d => d))
            {
                string name = Path.GetFileName(dir);
                if (name == "lo")
                    continue;
                string mac = ReadText(Path.Combine(dir, "address"));
                mac = mac == null || mac == "00:00:00:00:00:00" ? null : mac.ToUpperInvariant();
                if (configuration)
                    yield return Values("MacAddress", mac, "IPEnabled", ReadText(Path.Combine(dir, "operstate")) == "up");
                else
                    yield return Values("MacAddress", mac, "PNPDeviceID", DeviceId(dir, name));
            }
        }

        private static string DeviceId(string dir, string name)
        {
            string link = Path.Combine(dir, "device");
            string device = Directory.Exists(link) ? Mono.Unix.UnixPath.GetCompleteRealPath(link) : null;
            for (string pci = device; !string.IsNullOrEmpty(pci) && pci.StartsWith("/sys/devices/pci"); pci = Path.GetDirectoryName(pci))
            {
                string vendor = ReadText(Path.Combine(pci, "vendor"));
                string id = ReadText(Path.Combine(pci, "device"));
                if (vendor != null && id != null && Regex.IsMatch(Path.GetFileName(pci), "^[0-9a-f]{4}:[0-9a-f]{2}:"))
                    return string.Format("PCI\\VEN_{0}&DEV_{1}\\{2}", vendor.Substring(2), id.Substring(2), Path.GetFileName(pci)).ToUpperInvariant();
            }
            return "ROOT\\NET\\" + name.ToUpperInvariant();
        }

        /// <summary>
        /// Drive C: is the root file system; its serial number is the low half of the file
        /// system's identity.
        /// </summary>
        private static IDictionary<string, object> LogicalDisk()
        {
            Statvfs stat;
            if (Syscall.statvfs("/", out stat) != 0)
                throw new ManagementException("Cannot read the root file system.");
            return Values("DeviceID", "C:", "VolumeSerialNumber", ((uint)(stat.f_fsid & 0xFFFFFFFF)).ToString("X8"));
        }

        private static IDictionary<string, object> BaseBoard()
        {
            return Values("SerialNumber", ReadText("/sys/class/dmi/id/board_serial"));
        }
    }
}
