/*
 * Reads keys of an INI file such as the project's .tws: [SECTION] lines open a section, KEY=VALUE
 * lines inside it give its keys. Section and key names are matched without regard to case; a key
 * that is not there reads as empty text.
 */
using System;
using System.IO;

namespace webfactory
{
    class IniReader
    {
        private string path;

        public IniReader(string path)
        {
            this.path = path;
        }

        public string Read(string key, string section)
        {
            string current = null;
            foreach (string raw in File.ReadAllLines(path))
            {
                string line = raw.Trim();
                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    current = line.Substring(1, line.Length - 2).Trim();
                    continue;
                }
                int eq = line.IndexOf('=');
                if (eq > 0 && String.Equals(current, section, StringComparison.OrdinalIgnoreCase)
                    && String.Equals(line.Substring(0, eq).Trim(), key, StringComparison.OrdinalIgnoreCase))
                {
                    return line.Substring(eq + 1).Trim();
                }
            }
            return "";
        }
    }
}
