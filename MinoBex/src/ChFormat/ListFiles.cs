namespace ChFormat {
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Reflection;
    using System.Text;
    using MinoBex;

    /// <summary>
    /// The channel base and the channel list (tree) files, UTF-8 text of records:
    ///   [Channel]                                 a record starts with its kind in brackets,
    ///   m_ID={28106,282299610455161,0 dev 2,0,5}  then has one line per public field, named as
    ///   m_Caption=Das Erste HD                    the field,
    ///   m_LngStreams=Audio;0;7693668;0;0;5102     and one line per element of an array field
    /// A channel base holds [Channel] records; a tree file holds one [Tree] record, then one [Node]
    /// record per folder (m_Caption, and an m_IDs line per channel). A null field has no line and
    /// an empty array reads back as null. Values: text with backslash, line feed and carriage
    /// return written as \\, \n and \r; numbers and bools invariant; enums by name; CChannelID as
    /// GetAsString; CLanguageID as its number; other structs as their fields joined by ';'. Blank
    /// lines, lines starting with ';' and unknown names are skipped.
    /// </summary>
    public partial class List {
        /// <summary>
        /// The channels of the base in path (see GetChannelsFileName), or null when there is no
        /// such file.
        /// </summary>
        public static ArrayList LoadChannelList(string path) {
            string f = GetChannelsFileName(path);
            if (!File.Exists(f)) {
                return null;
            }
            ArrayList ret = new ArrayList();
            foreach (KeyValuePair<string, List<string[]>> r in ReadRecords(f)) {
                if (r.Key == "Channel") {
                    CChannel ch = new CChannel();
                    SetFields(ch, r.Value);
                    ret.Add(ch);
                }
            }
            return ret;
        }

        public static void SaveChannelList(string path, ArrayList channels) {
            using (StreamWriter w = new StreamWriter(GetChannelsFileName(path), false, Encoding.UTF8)) {
                foreach (CChannel ch in channels) {
                    WriteRecord(w, "Channel", ch);
                }
            }
        }

        /// <summary>
        /// The tree in the file name, or null when there is no such file.
        /// </summary>
        public static CTreeParams LoadTree(string name) {
            if (!File.Exists(name)) {
                return null;
            }
            CTreeParams ret = new CTreeParams();
            List<CTreeNode> nodes = new List<CTreeNode>();
            foreach (KeyValuePair<string, List<string[]>> r in ReadRecords(name)) {
                if (r.Key == "Tree") {
                    SetFields(ret.m_Tree, r.Value);
                }else if (r.Key == "Node") {
                    object node = new CTreeNode();
                    SetFields(node, r.Value);
                    nodes.Add((CTreeNode)node);
                }
            }
            ret.m_Nodes = (nodes.Count == 0) ? null : nodes.ToArray();
            return ret;
        }

        public static void SaveTree(string name, CTreeParams tree) {
            using (StreamWriter w = new StreamWriter(name, false, Encoding.UTF8)) {
                WriteRecord(w, "Tree", tree.m_Tree);
                if (tree.m_Nodes != null) {
                    foreach (CTreeNode node in tree.m_Nodes) {
                        WriteRecord(w, "Node", node);
                    }
                }
            }
        }

        private static void WriteRecord(StreamWriter w, string kind, object o) {
            w.WriteLine("[" + kind + "]");
            foreach (FieldInfo f in o.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance)) {
                object v = f.GetValue(o);
                if (v is Array) {
                    foreach (object e in (Array)v) {
                        w.WriteLine(f.Name + "=" + ToText(e));
                    }
                }else if (v != null) {
                    w.WriteLine(f.Name + "=" + ToText(v));
                }
            }
        }

        /// <summary>
        /// Each record as its kind and its (name, value) lines.
        /// </summary>
        internal static List<KeyValuePair<string, List<string[]>>> ReadRecords(string file) {
            List<KeyValuePair<string, List<string[]>>> ret = new List<KeyValuePair<string, List<string[]>>>();
            foreach (string line in File.ReadAllLines(file, Encoding.UTF8)) {
                int eq = line.IndexOf('=');
                if (line.StartsWith("[") && line.EndsWith("]")) {
                    ret.Add(new KeyValuePair<string, List<string[]>>(line.Substring(1, line.Length - 2), new List<string[]>()));
                }else if (eq > 0 && !line.StartsWith(";") && ret.Count > 0) {
                    ret[ret.Count - 1].Value.Add(new string[] { line.Substring(0, eq), line.Substring(eq + 1) });
                }
            }
            return ret;
        }

        /// <summary>
        /// Sets each field of o (a boxed struct too) that has lines: an array field gets all of
        /// them, any other field the first.
        /// </summary>
        private static void SetFields(object o, List<string[]> lines) {
            foreach (FieldInfo f in o.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance)) {
                Type t = f.FieldType.IsArray ? f.FieldType.GetElementType() : f.FieldType;
                ArrayList values = new ArrayList();
                foreach (string[] l in lines) {
                    if (l[0] == f.Name) {
                        values.Add(FromText(t, l[1]));
                    }
                }
                if (values.Count > 0) {
                    f.SetValue(o, f.FieldType.IsArray ? values.ToArray(t) : values[0]);
                }
            }
        }

        private static bool IsComposite(Type t) {
            return t.IsValueType && !t.IsPrimitive && !t.IsEnum && t != typeof(CChannelID) && t != typeof(CLanguageID);
        }

        private static string ToText(object v) {
            if (v is string) {
                return ((string)v).Replace("\\", "\\\\").Replace("\n", "\\n").Replace("\r", "\\r");
            }
            if (v is CChannelID) {
                return ((CChannelID)v).GetAsString();
            }
            if (v is CLanguageID) {
                return ((CLanguageID)v).UIntValue.ToString(CultureInfo.InvariantCulture);
            }
            if (IsComposite(v.GetType())) {
                List<string> parts = new List<string>();
                foreach (FieldInfo f in v.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance)) {
                    parts.Add(ToText(f.GetValue(v)));
                }
                return string.Join(";", parts.ToArray());
            }
            return Convert.ToString(v, CultureInfo.InvariantCulture);
        }

        private static object FromText(Type t, string s) {
            if (IsComposite(t)) {
                return FromParts(t, new Queue<string>(s.Split(';')));
            }
            if (t == typeof(string)) {
                StringBuilder b = new StringBuilder();
                for (int i = 0; i < s.Length; ++i) {
                    if (s[i] == '\\' && i + 1 < s.Length) {
                        ++i;
                        b.Append(s[i] == 'n' ? '\n' : (s[i] == 'r' ? '\r' : s[i]));
                    }else {
                        b.Append(s[i]);
                    }
                }
                return b.ToString();
            }
            if (t == typeof(CChannelID)) {
                CChannelID id = new CChannelID();
                id.PutFromString(s);
                return id;
            }
            if (t == typeof(CLanguageID)) {
                return new CLanguageID(uint.Parse(s, CultureInfo.InvariantCulture));
            }
            if (t.IsEnum) {
                return Enum.Parse(t, s);
            }
            return Convert.ChangeType(s, t, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// A struct from its fields' parts in order; a struct field takes as many parts as it has
        /// fields.
        /// </summary>
        private static object FromParts(Type t, Queue<string> parts) {
            object o = Activator.CreateInstance(t);
            foreach (FieldInfo f in t.GetFields(BindingFlags.Public | BindingFlags.Instance)) {
                f.SetValue(o, IsComposite(f.FieldType) ? FromParts(f.FieldType, parts) : FromText(f.FieldType, parts.Dequeue()));
            }
            return o;
        }
    }
}
