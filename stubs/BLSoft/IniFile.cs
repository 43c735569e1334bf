// Stand-in for the maker's library BLSoft (also referenced as MineRia): replaces its IniFile, a
// plain INI text file of [Section] headers and key=value lines.
using System;
using System.Collections.Generic;
using System.IO;

namespace BLSoft
{
    public class IniFile
    {
        private readonly string path;

        public IniFile(string path)
        {
            this.path = path;
        }

        public string ReadValue(string section, string key, string defaultValue)
        {
            return this.Read(section, key) ?? defaultValue;
        }

        public int ReadValue(string section, string key, int defaultValue)
        {
            int value;
            return int.TryParse(this.Read(section, key), out value) ? value : defaultValue;
        }

        public bool ReadValue(string section, string key, bool defaultValue)
        {
            bool value;
            return bool.TryParse(this.Read(section, key), out value) ? value : defaultValue;
        }

        public TimeSpan ReadValue(string section, string key, TimeSpan defaultValue)
        {
            TimeSpan value;
            return TimeSpan.TryParse(this.Read(section, key), out value) ? value : defaultValue;
        }

        /// <summary>
        /// The ReadValueSaveIfMissing overloads write the default into the file when the key is absent.
        /// </summary>
        public string ReadValueSaveIfMissing(string section, string key, string defaultValue)
        {
            if (this.Read(section, key) == null) this.WriteValue(section, key, defaultValue);
            return this.ReadValue(section, key, defaultValue);
        }

        public int ReadValueSaveIfMissing(string section, string key, int defaultValue)
        {
            if (this.Read(section, key) == null) this.WriteValue(section, key, defaultValue);
            return this.ReadValue(section, key, defaultValue);
        }

        public bool ReadValueSaveIfMissing(string section, string key, bool defaultValue)
        {
            if (this.Read(section, key) == null) this.WriteValue(section, key, defaultValue);
            return this.ReadValue(section, key, defaultValue);
        }

        public TimeSpan ReadValueSaveIfMissing(string section, string key, TimeSpan defaultValue)
        {
            if (this.Read(section, key) == null) this.WriteValue(section, key, defaultValue);
            return this.ReadValue(section, key, defaultValue);
        }

        public void WriteValue(string section, string key, int value)
        {
            this.WriteValue(section, key, value.ToString());
        }

        public void WriteValue(string section, string key, bool value)
        {
            this.WriteValue(section, key, value.ToString());
        }

        public void WriteValue(string section, string key, TimeSpan value)
        {
            this.WriteValue(section, key, value.ToString());
        }

        /// <summary>
        /// Replaces the key's line in its section, or adds the line (and the section) when missing.
        /// </summary>
        public void WriteValue(string section, string key, string value)
        {
            List<string> lines = File.Exists(this.path) ? new List<string>(File.ReadAllLines(this.path)) : new List<string>();
            int insertAt = -1;
            bool inSection = false;
            for (int i = 0; i < lines.Count; i++)
            {
                string line = lines[i].Trim();
                if (line.StartsWith("["))
                {
                    inSection = string.Equals(line.Trim('[', ']').Trim(), section, StringComparison.OrdinalIgnoreCase);
                    if (inSection) insertAt = i + 1;
                }
                else if (inSection)
                {
                    if (IsKeyLine(line, key))
                    {
                        lines[i] = key + "=" + value;
                        File.WriteAllLines(this.path, lines);
                        return;
                    }
                    if (line.Length > 0) insertAt = i + 1;
                }
            }
            if (insertAt < 0)
            {
                lines.Add("[" + section + "]");
                insertAt = lines.Count;
            }
            lines.Insert(insertAt, key + "=" + value);
            File.WriteAllLines(this.path, lines);
        }

        /// <summary>
        /// The value text of the key in the section, or null when the file, section or key is missing.
        /// </summary>
        private string Read(string section, string key)
        {
            if (!File.Exists(this.path)) return null;
            bool inSection = false;
            foreach (string raw in File.ReadAllLines(this.path))
            {
                string line = raw.Trim();
                if (line.StartsWith("["))
                    inSection = string.Equals(line.Trim('[', ']').Trim(), section, StringComparison.OrdinalIgnoreCase);
                else if (inSection && IsKeyLine(line, key))
                    return line.Substring(line.IndexOf('=') + 1).Trim();
            }
            return null;
        }

        private static bool IsKeyLine(string line, string key)
        {
            int eq = line.IndexOf('=');
            return eq > 0 && !line.StartsWith(";") && string.Equals(line.Substring(0, eq).Trim(), key, StringComparison.OrdinalIgnoreCase);
        }
    }
}
