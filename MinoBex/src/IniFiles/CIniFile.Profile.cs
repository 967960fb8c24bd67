namespace IniFiles
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Text;
    using MinoBex;

    /// <summary>
    /// Reads and writes the file by the rules of the Windows profile functions: section and key
    /// names match ignoring case, the first match wins, lines starting with ';' are comments, a
    /// value is trimmed and loses one pair of enclosing quotes, and a missing file, section or key
    /// gives the default. A write replaces the key in place, or adds it at the end of its section,
    /// or adds the section at the end of the file.
    /// </summary>
    public partial class CIniFile
    {
        public string ReadString(string Section, string name, string def) {
            List<string> lines = ReadLines();
            int k = FindKey(lines, FindSection(lines, Section), name);
            if (k < 0) {
                return def;
            }
            string v = lines[k].Substring(lines[k].IndexOf('=') + 1).Trim();
            if (v.Length >= 2 && (v[0] == '"' || v[0] == '\'') && v[v.Length - 1] == v[0]) {
                v = v.Substring(1, v.Length - 2);
            }
            return v;
        }

        /// <summary>
        /// As GetPrivateProfileInt: an optional sign and the leading digits count, the rest of the
        /// value is ignored (so a value without digits gives 0); an empty value gives the default.
        /// </summary>
        public int ReadInt(string Section, string name, int def) {
            string s = ReadString(Section, name, "");
            if (s.Length == 0) {
                return def;
            }
            int i = (s[0] == '-' || s[0] == '+') ? 1 : 0;
            int v = 0;
            for (; i < s.Length && s[i] >= '0' && s[i] <= '9'; ++i) {
                v = unchecked(v * 10 + (s[i] - '0'));
            }
            return (s[0] == '-') ? -v : v;
        }

        public void WriteString(string Section, string name, string value) {
            List<string> lines = ReadLines();
            int sec = FindSection(lines, Section);
            if (sec < 0) {
                lines.Add("[" + Section + "]");
                lines.Add(name + "=" + value);
            }else {
                int k = FindKey(lines, sec, name);
                if (k >= 0) {
                    lines[k] = name + "=" + value;
                }else {
                    int end = sec + 1;
                    while (end < lines.Count && !IsSection(lines[end])) {
                        ++end;
                    }
                    while (end > sec + 1 && lines[end - 1].Trim().Length == 0) {
                        --end;
                    }
                    lines.Insert(end, name + "=" + value);
                }
            }
            File.WriteAllLines(m_IniName, lines.ToArray());
        }

        public void WriteInt(string Section, string name, int value) {
            WriteString(Section, name, value.ToString(CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Stored as WritePrivateProfileStruct does: the bytes of the struct in hex, then their sum
        /// modulo 256. A missing or damaged value gives an empty device.
        /// </summary>
        public unsafe CDeviceIDref ReadDeviceID(string Section, string name) {
            CDeviceID id = CDeviceID.Empty();
            CDeviceID r;
            if (ReadStruct(Section, name, (byte*)&r, sizeof(CDeviceID))) {
                id = r;
            }
            return new CDeviceIDref(id);
        }

        public unsafe void WriteDeviceID(string Section, string name, CDeviceID id) {
            WriteStruct(Section, name, (byte*)&id, sizeof(CDeviceID));
        }

        private unsafe void WriteStruct(string Section, string name, byte* p, int size) {
            StringBuilder s = new StringBuilder();
            int sum = 0;
            for (int i = 0; i < size; ++i) {
                s.Append(p[i].ToString("X2"));
                sum += p[i];
            }
            s.Append((sum & 0xff).ToString("X2"));
            WriteString(Section, name, s.ToString());
        }

        private unsafe bool ReadStruct(string Section, string name, byte* p, int size) {
            string s = ReadString(Section, name, "");
            if (s.Length != size * 2 + 2) {
                return false;
            }
            byte[] b = new byte[size + 1];
            int sum = 0;
            for (int i = 0; i <= size; ++i) {
                if (!byte.TryParse(s.Substring(i * 2, 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out b[i])) {
                    return false;
                }
                if (i < size) {
                    sum += b[i];
                }
            }
            if ((sum & 0xff) != b[size]) {
                return false;
            }
            for (int i = 0; i < size; ++i) {
                p[i] = b[i];
            }
            return true;
        }

        private List<string> ReadLines() {
            return File.Exists(m_IniName) ? new List<string>(File.ReadAllLines(m_IniName)) : new List<string>();
        }

        private static bool IsSection(string line) {
            string t = line.Trim();
            return t.StartsWith("[") && t.IndexOf(']') > 0;
        }

        private static int FindSection(List<string> lines, string Section) {
            for (int i = 0; i < lines.Count; ++i) {
                if (IsSection(lines[i])) {
                    string t = lines[i].Trim();
                    if (string.Compare(t.Substring(1, t.IndexOf(']') - 1).Trim(), Section, StringComparison.OrdinalIgnoreCase) == 0) {
                        return i;
                    }
                }
            }
            return -1;
        }

        private static int FindKey(List<string> lines, int sec, string name) {
            if (sec < 0) {
                return -1;
            }
            for (int i = sec + 1; i < lines.Count && !IsSection(lines[i]); ++i) {
                string t = lines[i].Trim();
                int eq = t.IndexOf('=');
                if (eq >= 0 && !t.StartsWith(";") && string.Compare(t.Substring(0, eq).Trim(), name, StringComparison.OrdinalIgnoreCase) == 0) {
                    return i;
                }
            }
            return -1;
        }
    }
}
