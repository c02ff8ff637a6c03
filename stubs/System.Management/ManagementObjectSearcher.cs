// A plain stand-in for WMI's System.Management, for machines without WMI (Mono's own throws
// NotImplementedException). It holds only what Form1 calls and answers only the query that Form1
// makes, "SELECT UUID FROM Win32_ComputerSystemProduct", from the Linux machine ID.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;

namespace System.Management
{
    public class ManagementObjectSearcher
    {
        private readonly string queryString;

        public ManagementObjectSearcher(string queryString)
        {
            this.queryString = queryString;
        }

        public ManagementObjectCollection Get()
        {
            if (!Regex.IsMatch(queryString, @"^\s*SELECT\s+(UUID|\*)\s+FROM\s+Win32_ComputerSystemProduct\s*$", RegexOptions.IgnoreCase))
                throw new NotSupportedException("Query not supported: " + queryString);

            // The machine ID is 32 hex digits; WMI writes the UUID as 8-4-4-4-12 in upper case.
            string machineId = File.ReadAllText("/etc/machine-id").Trim();
            if (!Regex.IsMatch(machineId, "^[0-9a-fA-F]{32}$"))
                throw new FormatException("The machine ID is not 32 hex digits: " + machineId);

            var product = new ManagementObject();
            product.Properties["UUID"] = new Guid(machineId).ToString().ToUpperInvariant();
            return new ManagementObjectCollection(new[] { product });
        }
    }

    public class ManagementObjectCollection : IEnumerable
    {
        private readonly IEnumerable<ManagementObject> objects;

        internal ManagementObjectCollection(IEnumerable<ManagementObject> objects)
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
        internal readonly Dictionary<string, object> Properties = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

        public object this[string propertyName]
        {
            get { return Properties[propertyName]; }
        }
    }
}
