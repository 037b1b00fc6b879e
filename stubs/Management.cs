// Stand-in for WMI's System.Management, which needs Windows: the Win32_PnPEntity devices are the
// lines of the file that PNP_DEVICES names, and a query's Name LIKE literal picks among them.
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;

namespace System.Management
{
    public class ManagementBaseObject
    {
    }

    public class ManagementObjectSearcher : IDisposable
    {
        private string query;

        public ManagementObjectSearcher(string query)
        {
            this.query = query;
        }

        public void Dispose()
        {
        }

        public IEnumerable<ManagementBaseObject> Get()
        {
            // The literal ends at the first quote that no backslash escapes.
            string literal = Regex.Match(query, @"LIKE '((?:\\.|[^'\\])*)'").Groups[1].Value;
            // Backslash escapes stand for the character after them; % matches any run of characters.
            string pattern = Regex.Replace(literal, @"\\(.)|(%)|.", m => m.Groups[2].Success ? ".*" : Regex.Escape(m.Groups[1].Success ? m.Groups[1].Value : m.Value));
            string path = Environment.GetEnvironmentVariable("PNP_DEVICES");
            if (!File.Exists(path))
            {
                yield break;
            }

            foreach (string name in File.ReadLines(path))
            {
                // WQL compares ignoring case.
                if (Regex.IsMatch(name, "^" + pattern + "$", RegexOptions.IgnoreCase))
                {
                    yield return new ManagementBaseObject();
                }
            }
        }
    }
}
