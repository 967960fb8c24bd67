/*
 * Holds the settings of one channel tree view and keeps the list of tree names in a Channels.ini
 * file. CTree carries the display, grouping, filter and bitrate options, and CTreeParams pairs one
 * tree with its nodes. LoadTreeList and SaveTreeList share one ini layout: a section
 * ChannelTreeCollection with a Count key and the keys name1 to nameCount.
 */
namespace ChFormat {
    using System;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.Runtime.InteropServices;
    using MinoBex;

    public class CTree {
        public string m_FileName;
        public string m_Caption;
        public ETreeType m_TreeType2;
        public EGroupType m_GroupType;
        public ESortType m_SortType;
        [MarshalAs(UnmanagedType.U1)]
        public bool m_bShowChannelNumber;
        [MarshalAs(UnmanagedType.U1)]
        public bool m_bLocalNumber;
        [MarshalAs(UnmanagedType.U1)]
        public bool m_bCompactStyle;
        [MarshalAs(UnmanagedType.U1)]
        public bool m_bTV;
        [MarshalAs(UnmanagedType.U1)]
        public bool m_bRadio;
        [MarshalAs(UnmanagedType.U1)]
        public bool m_bOther;
        public int m_MaxBitrate;
        public int m_MinBitrate;
        public CDynamicListFilterItem[] m_DynamicListFilterItems;

        public CTree() {
        }

        /// <summary>
        /// Copies every field, but the filter item array is shared and not duplicated, so changing
        /// an element through one tree also changes it in the other.
        /// </summary>
        public CTree(CTree b) {
            this.m_FileName = b.m_FileName;
            this.m_Caption = b.m_Caption;
            this.m_TreeType2 = b.m_TreeType2;
            this.m_GroupType = b.m_GroupType;
            this.m_SortType = b.m_SortType;
            this.m_bShowChannelNumber = b.m_bShowChannelNumber;
            this.m_bLocalNumber = b.m_bLocalNumber;
            this.m_bTV = b.m_bTV;
            this.m_bRadio = b.m_bRadio;
            this.m_bOther = b.m_bOther;
            this.m_bCompactStyle = b.m_bCompactStyle;
            this.m_MaxBitrate = b.m_MaxBitrate;
            this.m_MinBitrate = b.m_MinBitrate;
            this.m_DynamicListFilterItems = b.m_DynamicListFilterItems;
        }

        /// <summary>
        /// True only when the tree type equals ETreeType.Channels, and false for every other type.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool IsChannels() {
            bool ret;
            if (this.m_TreeType2 == ETreeType.Channels) {
                ret = true;
            }else {
                ret = false;
            }
            return ret;
        }
    }

    public class CTreeParams {
        public CTree m_Tree;
        public CTreeNode[] m_Nodes;

        /// <summary>
        /// Starts with an empty CTree, so m_Tree is never null after construction; m_Nodes stays
        /// null until it is set.
        /// </summary>
        public CTreeParams() {
            this.m_Tree = new CTree();
        }
    }

    public partial class List {
        /// <summary>
        /// A path that already names a .dat or .cdt file is kept, in any letter case; any other
        /// path gets Channels.dat appended with no separator added. So "D:\TV\" gives
        /// "D:\TV\Channels.dat" and "a.CDT" is kept. A path of four characters or fewer is never
        /// taken as a file name, and a null path throws.
        /// </summary>
        private static string GetChannelsFileName(string path) {
            string ret;
            if (path.Length > 4) {
                if (string.Compare(path.Substring(path.Length - 4), ".dat", true) == 0 || string.Compare(path.Substring(path.Length - 4), ".cdt", true) == 0) {
                    ret = path;
                    return ret;
                }
            }
            ret = path + "Channels.dat";
            return ret;
        }

        public static StringCollection LoadTreeList(string path) {
            StringCollection col;
            int i;
            string s = null;
            IniFiles.CIniFile ini = null;
            // The path is joined directly, so it needs a trailing separator for the ini to land
            // inside that folder.
            string f = path + "Channels.ini";
            col = null;
            ini = new IniFiles.CIniFile(f);
            col = new StringCollection();

            int count = ini.ReadInt("ChannelTreeCollection", "Count", 0);
            for (i = 0; i < count; ++i) {
                s = ini.ReadString("ChannelTreeCollection", "name" + (i + 1).ToString(), "");
                // Empty or missing entries are skipped, so the result can hold fewer names than
                // Count.
                if (s.Length > 0) {
                    col.Add(s);
                }
            }
            return col;
        }

        public static void SaveTreeList(string path, StringCollection col) {
            int i;
            IniFiles.CIniFile ini = null;
            string f = path + "Channels.ini";
            ini = new IniFiles.CIniFile(f);
            // Names above the new Count that an earlier, longer list left behind stay in the file.
            // They are not read back, because LoadTreeList stops at Count.
            ini.WriteInt("ChannelTreeCollection", "Count", col.Count);
            for (i = 0; i < col.Count; ++i) {
                ini.WriteString("ChannelTreeCollection", "name" + (i + 1).ToString(), col[i]);
            }
        }
    }
}
