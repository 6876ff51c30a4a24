/*
 * Reads and writes single values in a text settings file of bracketed section lines and Key=Value
 * lines, opening the file afresh on every call. Both methods walk the lines in order and classify
 * each with IsSection and IsKey, which trim the line before testing it. A read returns the first
 * matching key in any section with that name. A write loads all lines, edits or inserts one line
 * in the first such section, or appends a new section, and then rewrites the whole file.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace T1Lib
{
    /// <summary>
    /// Reads and writes settings in an ini file ([Section] lines, Key=Value lines, ';' comments).
    /// Section and key names match without regard to case. Writing keeps every other line.
    /// </summary>
    public static class IniFile
    {
        /// <summary>
        /// The value of key in section, or defaultValue when the file, section or key is missing.
        /// </summary>
        public static string IniReadString(string file, string section, string key, string defaultValue)
        {
            if (!File.Exists(file))
                return defaultValue;

            // Key lines above the first section header are never matched, because current stays
            // null until a header is seen.
            string current = null;
            foreach (string line in File.ReadAllLines(file))
            {
                string name;
                string value;
                // Every header resets current, so a section name that appears twice is searched in
                // both places. Values come back trimmed: " Port = 80 " gives "80".
                if (IsSection(line, out name))
                    current = name;
                else if (current != null && current.Equals(section, StringComparison.OrdinalIgnoreCase)
                         && IsKey(line, out name, out value) && name.Equals(key, StringComparison.OrdinalIgnoreCase))
                    return value;
            }
            return defaultValue;
        }

        /// <summary>
        /// Sets key in section to value, adding the file, section or key as needed.
        /// </summary>
        public static void IniWriteString(string file, string section, string key, string value)
        {
            List<string> lines = File.Exists(file) ? new List<string>(File.ReadAllLines(file)) : new List<string>();
            string entry = key + "=" + value;

            bool inSection = false;
            int lastInSection = -1;
            for (int i = 0; i < lines.Count; i++)
            {
                string name;
                string ignored;
                if (IsSection(lines[i], out name))
                {
                    // Reaching the next header ends the scan, so only the first section with the
                    // requested name is edited.
                    if (inSection)
                        break;
                    inSection = name.Equals(section, StringComparison.OrdinalIgnoreCase);
                    if (inSection)
                        lastInSection = i;
                }
                else if (inSection)
                {
                    if (IsKey(lines[i], out name, out ignored) && name.Equals(key, StringComparison.OrdinalIgnoreCase))
                    {
                        lines[i] = entry;
                        File.WriteAllLines(file, lines.ToArray());
                        return;
                    }
                    // Only non-blank lines move the insert point: with "[A]", "x=1", "", "[B]" a
                    // new key goes in at index 2, before the blank line.
                    if (lines[i].Trim().Length > 0)
                        lastInSection = i;
                }
            }

            if (lastInSection >= 0)
            {
                lines.Insert(lastInSection + 1, entry);
            }
            else
            {
                lines.Add("[" + section + "]");
                lines.Add(entry);
            }
            File.WriteAllLines(file, lines.ToArray());
        }

        private static bool IsSection(string line, out string name)
        {
            string t = line.Trim();
            name = null;
            if (t.StartsWith("[") && t.EndsWith("]"))
            {
                name = t.Substring(1, t.Length - 2).Trim();
                return true;
            }
            return false;
        }

        private static bool IsKey(string line, out string name, out string value)
        {
            string t = line.Trim();
            int eq = t.IndexOf('=');
            name = null;
            value = null;
            // The value is split at the first '=', so "a=b=c" gives key "a" and value "b=c"; lines
            // starting with '=' or ';' are not keys.
            if (eq <= 0 || t.StartsWith(";"))
                return false;
            name = t.Substring(0, eq).Trim();
            value = t.Substring(eq + 1).Trim();
            return true;
        }
    }
}
