/*
 * Reads and writes a simple INI file while keeping nothing in memory: every call parses the whole
 * file through load, and Write and DeleteSection change the parsed sections and rewrite the whole
 * file through save. Section and key names match without regard to case.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace BrariNor.control
{
    /// <summary>Einfache INI-Datei ([section], key=value); legt Datei und Ordner beim Schreiben an.</summary>
    public class IniFile
    {
        private readonly string path;

        public IniFile(string path)
        {
            this.path = path;
        }

        public bool KeyExists(string key, string section)
        {
            return load().TryGetValue(section, out Dictionary<string, string> keys) && keys.ContainsKey(key);
        }

        public string Read(string key, string section)
        {
            // Gives "" for a missing section or key, the same as for an empty value; KeyExists
            // tells the cases apart.
            return load().TryGetValue(section, out Dictionary<string, string> keys) && keys.TryGetValue(key, out string value) ? value : "";
        }

        public void Write(string key, string value, string section)
        {
            Dictionary<string, Dictionary<string, string>> sections = load();
            if (!sections.ContainsKey(section))
            {
                sections[section] = new Dictionary<string, string>();
            }
            // A null value is stored as an empty string.
            sections[section][key] = value ?? "";
            save(sections);
        }

        public void DeleteSection(string section)
        {
            Dictionary<string, Dictionary<string, string>> sections = load();
            // The file is rewritten only when the section existed.
            if (sections.Remove(section))
            {
                save(sections);
            }
        }

        private Dictionary<string, Dictionary<string, string>> load()
        {
            Dictionary<string, Dictionary<string, string>> sections = new Dictionary<string, Dictionary<string, string>>(StringComparer.OrdinalIgnoreCase);
            // A missing file reads as having no sections, so Read gives "" and KeyExists false.
            if (!File.Exists(path))
            {
                return sections;
            }
            Dictionary<string, string> current = null;
            foreach (string raw in File.ReadAllLines(path))
            {
                string line = raw.Trim();
                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    string name = line.Substring(1, line.Length - 2);
                    // A repeated header continues the section already read instead of starting a
                    // new one.
                    if (!sections.TryGetValue(name, out current))
                    {
                        current = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                        sections[name] = current;
                    }
                }
                else if (current != null && line.Contains("=") && !line.StartsWith(";"))
                {
                    // Split at the first '=', so "a=b=c" gives key a and value b=c; lines before
                    // the first header and lines starting with ';' are skipped, and a key read
                    // twice keeps its last value.
                    int split = line.IndexOf('=');
                    current[line.Substring(0, split).Trim()] = line.Substring(split + 1).Trim();
                }
            }
            return sections;
        }

        private void save(Dictionary<string, Dictionary<string, string>> sections)
        {
            // GetFullPath yields a folder even for a bare file name; CreateDirectory does nothing
            // when the folder exists.
            string folder = Path.GetDirectoryName(Path.GetFullPath(path));
            Directory.CreateDirectory(folder);
            // Writes each section header followed by its keys; comments, blank lines and other
            // skipped lines of the old file are not kept.
            File.WriteAllLines(path, sections.SelectMany(s => new[] { "[" + s.Key + "]" }.Concat(s.Value.Select(k => k.Key + "=" + k.Value))));
        }
    }
}
