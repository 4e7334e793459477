// Stand-in for System.Management (WMI), compiled into Mongaba.exe where the build does not run on
// Windows: under Mono, ManagementObjectSearcher.Get is not implemented. It serves only what
// ProcessScore asks for, read from this machine's /proc. A figure that the machine does not expose
// throws, as a missing WMI property does.
using System.Collections;
using System.IO;
using System.Linq;
using System.Threading;

namespace System.Management
{
    /// <summary>A query for every instance of one WMI class.</summary>
    public class SelectQuery
    {
        public SelectQuery(string className)
        {
            ClassName = className;
        }

        public string ClassName { get; private set; }
    }

    /// <summary>Answers a SelectQuery with this machine's single instance of the class.</summary>
    public class ManagementObjectSearcher
    {
        private readonly SelectQuery _query;

        public ManagementObjectSearcher(SelectQuery query)
        {
            _query = query;
        }

        public ManagementObjectCollection Get()
        {
            return new ManagementObjectCollection(new ManagementObject(_query.ClassName));
        }
    }

    public class ManagementObjectCollection : IEnumerable
    {
        private readonly ManagementObject[] _objects;

        internal ManagementObjectCollection(params ManagementObject[] objects)
        {
            _objects = objects;
        }

        public IEnumerator GetEnumerator()
        {
            return _objects.GetEnumerator();
        }
    }

    /// <summary>An instance whose properties are read when asked for.</summary>
    public class ManagementObject
    {
        private readonly string _className;

        internal ManagementObject(string className)
        {
            _className = className;
        }

        public object GetPropertyValue(string propertyName)
        {
            switch (_className + "." + propertyName)
            {
                case "CIM_OperatingSystem.TotalVisibleMemorySize":
                    // Both WMI and /proc/meminfo give kilobytes.
                    return ulong.Parse(ProcField("/proc/meminfo", "MemTotal").Split(' ')[0]);
                case "CIM_Processor.CurrentClockSpeed":
                    return (uint)Math.Round(double.Parse(ProcField("/proc/cpuinfo", "cpu MHz"), Globalization.CultureInfo.InvariantCulture));
                case "CIM_Processor.LoadPercentage":
                    return LoadPercentage();
            }
            throw new NotSupportedException(string.Format("{0}.{1} is not available on this machine.", _className, propertyName));
        }

        /// <summary>The value after the colon of the first line that starts with the key.</summary>
        private static string ProcField(string path, string key)
        {
            string line = File.ReadLines(path).FirstOrDefault(l => l.StartsWith(key) && l.Contains(':'));
            if (line == null)
                throw new NotSupportedException(string.Format("{0} has no {1}.", path, key));
            return line.Substring(line.IndexOf(':') + 1).Trim();
        }

        /// <summary>The busy share of all processors over a quarter of a second, from two readings of /proc/stat.</summary>
        private static ushort LoadPercentage()
        {
            long[] first = CpuTimes();
            Thread.Sleep(250);
            long[] second = CpuTimes();
            long total = second.Sum() - first.Sum();
            // idle and iowait are the fourth and fifth figures
            long idle = second[3] + second[4] - first[3] - first[4];
            return total <= 0 ? (ushort)0 : (ushort)Math.Round(100.0 * (total - idle) / total);
        }

        private static long[] CpuTimes()
        {
            return File.ReadLines("/proc/stat").First(l => l.StartsWith("cpu ")).Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).Skip(1).Select(long.Parse).ToArray();
        }
    }
}
