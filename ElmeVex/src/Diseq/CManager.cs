/*
 * Keeps the root of a tree of tuner objects: each tuner is a port, stored in m_Tuners, and the
 * static Manager instance is the shared entry point. LoadTree first reads the transponder catalogs
 * (one entry per *.ini file, for satellite, cable and terrestrial). It then reads DiseqTree.ini
 * for the tuner count and mode, lets the base class fill pre-sized tuner slots, and reconciles the
 * result with the devices that Device.GetList reports. SaveTree writes the count and mode back.
 * Other methods parse one transponder file into CTransponderInfo entries, rebuild a preset subtree
 * for a single satellite tuner, map catalog IDs to names, and resolve channels or scan points to
 * tree items.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using IniFiles;
using MinoBex;
using ChFormat;

namespace ElmeVex.Diseq
{
    internal class CManager: CObject
    {
        /// <summary>
        /// Shared instance; FindObjectForScanPoint searches through it rather than through this.
        /// </summary>
        public static CManager Manager = new CManager();                 
        /// <summary>
        /// Starts as OnlyLnb and is replaced by the "Mode" value that LoadTree reads; SaveTree
        /// writes it back as an integer.
        /// </summary>
        private EGraphPresset m_Presset = EGraphPresset.OnlyLnb;         
        /// <summary>
        /// These three catalogs are filled by LoadTranspondersListInfoLists, one
        /// CTransponderListInfo per *.ini file in the folder for that tuner type.
        /// </summary>
        private ArrayList m_SatInfoList = new ArrayList();               
        private ArrayList m_CabInfoList = new ArrayList();               
        private ArrayList m_TerInfoList = new ArrayList();               
        /// <summary>
        /// Port slots of this object. They hold CTuner objects, except while base.Load is filling
        /// them, when unfilled slots are still null.
        /// </summary>
        private ArrayList m_Tuners = new ArrayList();                    
        /// <summary>
        /// m_ID is the catalog file name without its extension; m_Caption is the display text read
        /// from inside that file.
        /// </summary>
        private class CTransponderListInfo
        {            
            public string m_ID;                                    
            public string m_Caption;                               
        };
        /// <summary>
        /// Passes null as the base argument, since this object is the root.
        /// </summary>
        public CManager(): base(null)
        {
        }        
        public override int GetPortCount()
        {            
            return m_Tuners.Count;
        }        
        /// <summary>
        /// Only replaces an existing slot: the ArrayList indexer throws if idx is not below Count,
        /// so LoadTree adds null slots before base.Load calls this.
        /// </summary>
        public override void SetPort(int idx, CObject child)
        {            
            m_Tuners[idx] = child;
        }                
        public override CObject GetPort(int idx)
        {
            return ((CObject)m_Tuners[idx]);
        }                
        public override EObjID GetID()
        {            
            return EObjID.Manager;
        }        
        /// <summary>
        /// Satellite, and any type other than cable or terrestrial, uses the Transponders folder
        /// itself. For example, DVB_C gives GetMyPath() + "Transponders" + sep + "CabFiles" + sep.
        /// </summary>
        private string GetTranspondersPath(ETunerTypes type)
        {
            string add_path = "";
            switch (type)
            {
                case ETunerTypes.DVB_C: add_path = "CabFiles" + System.IO.Path.DirectorySeparatorChar; break;
                case ETunerTypes.DVB_T: add_path = "TerFiles" + System.IO.Path.DirectorySeparatorChar; break;
            }
            return COptionsClass.GetMyPath() + "Transponders" + System.IO.Path.DirectorySeparatorChar + add_path;
        }
        /// <summary>
        /// The list is cleared first, so a missing folder leaves it empty. The section is SATTYPE,
        /// CABTYPE or TERTYPE, chosen by type.
        /// </summary>
        private void LoadTranspondersListInfoLists(ETunerTypes type, ArrayList list)
        {
            string sect = "SATTYPE";
            switch (type)
            {
                case ETunerTypes.DVB_C: sect = "CABTYPE"; break;
                case ETunerTypes.DVB_T: sect = "TERTYPE"; break;
            }
            string path = GetTranspondersPath(type);
            System.IO.DirectoryInfo di = new System.IO.DirectoryInfo(path);
            list.Clear();
            if (di.Exists == true)
            {
                foreach (System.IO.FileInfo fi in di.GetFiles("*.ini"))
                {
                    CIniFile SetupFile = new CIniFile(fi.FullName);                    
                    CTransponderListInfo it = new CTransponderListInfo();
                    // Terrestrial captions join key "1" and key "2" with " - "; for example, "1"=X
                    // and "2"=Y give "X - Y". Other types use key "2" alone, with "noname" as the
                    // default.
                    if (type == ETunerTypes.DVB_T)
                        it.m_Caption = SetupFile.ReadString(sect, "1", "") + " - ";
                    // For non-terrestrial types m_Caption is still null here; in C#, null += "abc"
                    // gives "abc".
                    it.m_Caption += SetupFile.ReadString(sect, "2", "noname");                    
                    it.m_ID = System.IO.Path.GetFileNameWithoutExtension(fi.Name);                        
                    list.Add(it);
                }
            }
        }
        /// <summary>
        /// Reads the count from key "0" of section [DVB], then keys 1 to count. Each value loses
        /// everything from the first ';', is trimmed, skipped if empty, and split on commas.
        /// Frequencies are parsed with en-US culture, so the decimal separator is a dot.
        /// </summary>
        public void LoadTranspondersList(ETunerTypes type, ArrayList list, string id)
        {
            CIniFile SetupFile = new CIniFile(GetTranspondersPath(type) + id + ".ini");            
            list.Clear();
            int cur = SetupFile.ReadInt("DVB", "0", 0);
            for (int i = 1; i <= cur; i++)
            {
                string val = SetupFile.ReadString("DVB", i.ToString(), "");
                int idx = val.IndexOf(';');                
                if (idx > -1)
                    val = val.Substring(0, idx);                
                val = val.Trim();
                if (val.Length > 0)
                {
                    string[] drr = val.Split(',');
                    CTransponderInfo inf = new CTransponderInfo();
                    switch (type)
                    {
                        // Terrestrial lines need at least five fields: field 0 is the channel
                        // name, field 1 the frequency and field 4 a bandwidth code. A frequency
                        // below 10000 is scaled by 1000, so 474 becomes 474000.
                        case ETunerTypes.DVB_T:
                            inf.m_ChName = drr[0];
                            inf.m_Frequency = (int)(Convert.ToDouble(drr[1], System.Globalization.CultureInfo.GetCultureInfo("en-US")));
                            if (inf.m_Frequency < 10000) inf.m_Frequency = inf.m_Frequency * 1000;
                            // The bandwidth code is stored in m_SymbolRate: "0" gives 6000000, "1"
                            // gives 7000000, and any other value gives 8000000.
                            switch (drr[4])
                            {
                                case "0": inf.m_SymbolRate = 6000000; break;
                                case "1": inf.m_SymbolRate = 7000000; break;
                                default: inf.m_SymbolRate = 8000000; break;
                            }                            
                            break;
                        case ETunerTypes.DVB_C:                            
                            // Cable lines are frequency, symbol rate and modulation. A symbol rate
                            // below 1000000 is scaled by 1000, so 6900 becomes 6900000.
                            inf.m_Frequency = (int)(Convert.ToDouble(drr[0], System.Globalization.CultureInfo.GetCultureInfo("en-US")));
                            inf.m_SymbolRate = Convert.ToInt32(drr[1]);
                            if (inf.m_SymbolRate < 1000000) inf.m_SymbolRate = inf.m_SymbolRate * 1000;
                            inf.m_Modulation = (EModulationValues)Convert.ToInt32(drr[2]);
                            // The modulation number is first cast to the enum directly. The checks
                            // below then map a raw 16, 32, 64, 128 or 256 to the named QAM
                            // members, in that order.
                            if (inf.m_Modulation == (EModulationValues)16) inf.m_Modulation = EModulationValues.m16QAM;
                            if (inf.m_Modulation == (EModulationValues)32) inf.m_Modulation = EModulationValues.m32QAM;
                            if (inf.m_Modulation == (EModulationValues)64) inf.m_Modulation = EModulationValues.m64QAM;
                            if (inf.m_Modulation == (EModulationValues)128) inf.m_Modulation = EModulationValues.m128QAM;
                            if (inf.m_Modulation == (EModulationValues)256) inf.m_Modulation = EModulationValues.m256QAM;
                            break;
                        case ETunerTypes.DVB_S:
                            // A satellite frequency below 40000 is scaled by 1000, so 11727
                            // becomes 11727000.
                            inf.m_Frequency = (int)(Convert.ToDouble(drr[0], System.Globalization.CultureInfo.GetCultureInfo("en-US")));
                            if (inf.m_Frequency < 40000) inf.m_Frequency = inf.m_Frequency * 1000;
                            char c = drr[1][0];
                            // Only a first character of 'V' or 'R' counts as vertical; any other
                            // letter leaves the flag false.
                            inf.m_IsVertPol = (c == 'V') || (c == 'R');
                            inf.m_SymbolRate = Convert.ToInt32(drr[2]);
                            if (inf.m_SymbolRate < 1000000) inf.m_SymbolRate = inf.m_SymbolRate * 1000;
                            // FEC and S2 are optional trailing fields. An unrecognised FEC code
                            // leaves m_FEC at its default, and only "s2" or "S2" in field 4 sets
                            // m_bDVB_S2.
                            if (drr.Length > 3)
                            {
                                switch (drr[3])
                                {
                                    case "12": inf.m_FEC = EFecValues.FEC_1_2; break;
                                    case "23": inf.m_FEC = EFecValues.FEC_2_3; break;
                                    case "34": inf.m_FEC = EFecValues.FEC_3_4; break;
                                    case "35": inf.m_FEC = EFecValues.FEC_3_5; break;
                                    case "45": inf.m_FEC = EFecValues.FEC_4_5; break;
                                    case "56": inf.m_FEC = EFecValues.FEC_5_6; break;
                                    case "511": inf.m_FEC = EFecValues.FEC_5_11; break;
                                    case "78": inf.m_FEC = EFecValues.FEC_7_8; break;
                                    case "89": inf.m_FEC = EFecValues.FEC_8_9; break;
                                }
                                if (drr.Length > 4)
                                    inf.m_bDVB_S2 = (drr[4] == "s2") || (drr[4] == "S2");
                            }
                            break;
                    }
                    list.Add(inf);
                }
            }            
        }
        /// <summary>
        /// The order matters: catalogs first, then tuner slots from the saved tree, then
        /// reconciliation with the devices present now.
        /// </summary>
        public void LoadTree()
        {
            m_Tuners.Clear();
            LoadTranspondersListInfoLists(ETunerTypes.DVB_S, m_SatInfoList);
            LoadTranspondersListInfoLists(ETunerTypes.DVB_C, m_CabInfoList);
            LoadTranspondersListInfoLists(ETunerTypes.DVB_T, m_TerInfoList);            
            CIniFile SetupFile = new CIniFile(COptionsClass.GetMyPath() + "DiseqTree.ini");                        
            int cnt = SetupFile.ReadInt("Main", "TunerCount", 1);
            m_Presset = (EGraphPresset)(SetupFile.ReadInt("Main", "Mode", (int)EGraphPresset.OnlyLnb)); 
            // Pre-sizes m_Tuners so that SetPort can index every saved slot while base.Load runs.
            for (int i = 0; i < cnt; i++) m_Tuners.Add(null);
            base.Load(SetupFile, "Tuner");            
            // The i-- keeps the element that moves into slot i from being skipped. For example,
            // [A,null,null,B] is checked at index 1 twice and becomes [A,B].
            for (int i = 0; i < m_Tuners.Count; i++)
                if (m_Tuners[i] == null)
                    m_Tuners.RemoveAt(i--);                                
            UpdateTunersList();
        }        
        /// <summary>
        /// Writes the tuner count as it stands after reconciliation, so tuners removed or added in
        /// LoadTree are reflected.
        /// </summary>
        public void SaveTree()
        {            
            CIniFile SetupFile = new CIniFile(COptionsClass.GetMyPath() + "DiseqTree.ini");
            SetupFile.WriteInt("Main", "TunerCount", GetPortCount());
            SetupFile.WriteInt("Main", "Mode", (int)m_Presset);
            base.Save(SetupFile, "Tuner");            
        }
        /// <summary>
        /// The first pass removes tuners whose device ID matches no device in the list. The second
        /// appends a new CTuner for each device that has no tuner. Matched tuners keep their order
        /// and their subtrees, and new devices go at the end. It returns true in every case.
        /// </summary>
        private bool UpdateTunersList()
        {
            ArrayList list = new ArrayList();                                   
            Device.GetList(list, true);
            for (int i = 0; i < m_Tuners.Count; i++)
            {
                bool b = false;
                foreach (CDeviceInfo it in list)
                    if (it.m_ID.Compare2(((CTuner)m_Tuners[i]).m_DeviceID) == 0)
                    {
                        b = true;
                        break;
                    }
                if (b == false)                
                {
                    m_Tuners.RemoveAt(i--);
                }
            }
            foreach (CDeviceInfo it in list)
            {
                int j = -1;
                for (int i = 0; (j == -1) && (i < m_Tuners.Count); i++)
                    if (it.m_ID.Compare2(((CTuner)m_Tuners[i]).m_DeviceID) == 0) j = i;
                if (j == -1)
                {                    
                    CTuner tuner = new CTuner(this);
                    tuner.m_DeviceID = it.m_ID;
                    tuner.m_DeviceName = it.m_Name2;
                    m_Tuners.Add(tuner);
                }
            }            
            return true;
        }       
        public EGraphPresset GetDiseqPresset()
        {
            return m_Presset;
        }
        /// <summary>
        /// Returns false when the preset cannot be applied, and leaves the tree unchanged in that
        /// case.
        /// </summary>
        public bool SetDiseqPresset(EGraphPresset presset)
        {
            // Every preset except Custom needs exactly one tuner.
            if ((m_Tuners.Count != 1) && (presset != EGraphPresset.Custom))
                return false;
            if (m_Presset == presset) return true;                      
            // Custom changes only the mode and leaves the tree as it is, whatever the tuners are.
            if (presset == EGraphPresset.Custom) { m_Presset = presset; return true; }
            CTuner tuner = (CTuner)m_Tuners[0];
            // Only a satellite tuner can take a preset subtree; for other types the mode is left
            // unchanged.
            if (tuner.m_DeviceID.m_Type != ETunerTypes.DVB_S) return false;
            m_Presset = presset;
            CObject tmp = null;
            // Replaces whatever was on port 0 of the tuner. Switch sets the DT_10 switch type, and
            // both Switch and Positioner get an LNB on their own port 0. OnlyLnb attaches the LNB
            // directly to the tuner.
            switch (presset)
            {                
                case EGraphPresset.Switch:
                    tmp = new CSwitch(tuner);
                    tuner.SetPort(0, tmp);
                    ((CSwitch)tmp).SetSwitchType(EDiseqTypes.DT_10);
                    break;
                case EGraphPresset.Positioner:
                    tmp = new CPositioner(tuner);
                    tuner.SetPort(0, tmp);
                    break;
                case EGraphPresset.OnlyLnb:
                    tuner.SetPort(0, new CLnb(tuner));
                    break;
            }
            if (tmp != null) 
                tmp.SetPort(0, new CLnb(tmp));
            return true;
        }        
        public override void CreateTreeNode(TreeNodeCollection nodes)
        {            
            // Clears the nodes first, so repeated calls rebuild the view rather than append to it.
            nodes.Clear();
            base.CreateTreeNode(nodes);
        }
        /// <summary>
        /// Returns null for any other tuner type, and callers check for that.
        /// </summary>
        private ArrayList GetListByType(ETunerTypes type)
        {
            ArrayList list = null;
            switch (type)
            {
                case ETunerTypes.DVB_C: list = m_CabInfoList;  break;
                case ETunerTypes.DVB_S: list = m_SatInfoList;  break;
                case ETunerTypes.DVB_T: list = m_TerInfoList;  break;
            }
            return list;            
        }        
        /// <summary>
        /// Satellite entries read "ID : Caption", for example "0130 : Name". Cable and terrestrial
        /// entries show only the caption, and an unmapped type returns null.
        /// </summary>
        public string[] GetSatNames(ETunerTypes type)
        {                      
            string[] s = null;
            if (type == ETunerTypes.DVB_S)
            {                
                s = new string[m_SatInfoList.Count];
                for (int i = 0; i < m_SatInfoList.Count; i++)
                {
                    s[i] = ((CTransponderListInfo)m_SatInfoList[i]).m_ID + " : " + ((CTransponderListInfo)m_SatInfoList[i]).m_Caption;
                }
            }
            else
            {
                ArrayList list = GetListByType(type);
                if (list != null)
                {
                    s = new string[list.Count];
                    for (int i = 0; i < list.Count; i++)
                        s[i] = ((CTransponderListInfo)list[i]).m_Caption;
                }
            }
            return s;
        }   
        /// <summary>
        /// idx must be within the catalog for that type. An unmapped type returns "".
        /// </summary>
        public string GetIdByIndex(ETunerTypes type, int idx)
        {
            ArrayList list = GetListByType(type);
            if (list != null) return ((CTransponderListInfo)list[idx]).m_ID;
            return "";
        }        
        /// <summary>
        /// The comparison ignores case through ToLower on both sides. It returns -1 when the type
        /// is unmapped or the ID is not found.
        /// </summary>
        public int GetIndexById(ETunerTypes type, string id)
        {
            ArrayList list = GetListByType(type);
            id = id.ToLower();
            if (list == null) return -1;
            for (int i = 0; i < list.Count; i++)
                if (((CTransponderListInfo)list[i]).m_ID.ToLower() == id)
                    return i;
            return -1;
        }        
        /// <summary>
        /// Left-pads the position with zeros to four characters (130 gives "0130") and compares it
        /// exactly with the satellite IDs. The position must have at most four digits, or Substring
        /// throws.
        /// </summary>
        public string GetSatelliteName(int position)
        {
            string id = position.ToString();
            id = "0000".Substring(0, 4 - id.Length) + id;
            foreach (CTransponderListInfo it in m_SatInfoList)
                if (it.m_ID == id)
                    return it.m_Caption;
            return "satellite name not founded";
        }                               
        /// <summary>
        /// Empty ports are skipped, so a manager with no tuners counts as complete.
        /// </summary>
        public override bool IsTreeComplited()
        {
            for (int i = 0; i < GetPortCount(); i++)
                if (GetPort(i) != null)
                    if (GetPort(i).IsTreeComplited() == false) return false;
            return true;
        }
        public override void CreateMenuItem(ToolStripItemCollection menus, EventHandler scan_event)
        {
            // Clears the menu first, so the items are rebuilt instead of added again.
            menus.Clear();
            base.CreateMenuItem(menus, scan_event);
        }
        public override CDiseqTreeItem GetDiseqTreeItem(CObject child)
        {            
            // Returns a new empty item whatever the child is.
            return new CDiseqTreeItem();
        }
        /// <summary>
        /// Ignores the mode argument and tries Full, AnyDevice, OnlyPosition and then FirstLnb,
        /// returning the first non-null result. If all four fail, the result is null.
        /// </summary>
        public override CDiseqTreeItem FindObjectForChannel(CChannelID id, EObjectFindMode mode)
        {
            CDiseqTreeItem it = base.FindObjectForChannel(id, EObjectFindMode.Full);
            if (it != null) return it;
            it = base.FindObjectForChannel(id, EObjectFindMode.AnyDevice);
            if (it != null) return it;
            it = base.FindObjectForChannel(id, EObjectFindMode.OnlyPosition);
            if (it != null) return it;
            it = base.FindObjectForChannel(id, EObjectFindMode.FirstLnb);
            return it;
        }        
        /// <summary>
        /// Satellite scan points map to the zero-padded position, the same form as the satellite
        /// catalog IDs. Other types return the m_CableTrList of the tuner with the matching device,
        /// or "" if there is none.
        /// </summary>
        public string GetIdByScanPoint(CDynamicListFilterItem Point)
        {
            if (Point.m_DeviceID.m_Type == ETunerTypes.DVB_S)
            {
                return "0000".Substring(0, 4 - Point.m_Position.ToString().Length) + Point.m_Position.ToString();
            }
            else
            {
                for (int i = 0; i < m_Tuners.Count; i++)
                {
                    CTuner tuner = (CTuner)m_Tuners[i];
                    if (tuner.m_DeviceID.Compare2(Point.m_DeviceID) == 0)
                    {
                        return tuner.m_CableTrList;
                    }
                }
            }
            return "";
        }
        /// <summary>
        /// A satellite name gets " - DeviceName" appended only when more than one satellite tuner
        /// exists, so entries from different tuners can be told apart. A point whose device matches
        /// no tuner gives "".
        /// </summary>
        public string GetScanPointName(CDynamicListFilterItem Point)
        {
            CTuner cur_tuner = null;
            int pos_cnt = 0;
            for (int i = 0; i < m_Tuners.Count; i++)
            {
                CTuner tuner = (CTuner)m_Tuners[i];
                if (tuner.m_DeviceID.m_Type == ETunerTypes.DVB_S)
                    pos_cnt++;
                if (tuner.m_DeviceID.Compare2(Point.m_DeviceID) == 0)
                    cur_tuner = tuner;
            }
            string name = "";
            if (cur_tuner != null)
            {
                if (cur_tuner.m_DeviceID.m_Type == ETunerTypes.DVB_S)
                {
                    name = GetSatelliteName(Point.m_Position);
                    if (pos_cnt > 1) name += " - " + cur_tuner.m_DeviceName;
                }
                else
                {
                    name = cur_tuner.m_DeviceName;
                }
            }
            return name;
        }
        /// <summary>
        /// Builds a channel ID that sets only the device, LNB and position. The search goes through
        /// the override above, so the lookup still falls back past Full.
        /// </summary>
        public CDiseqTreeItem FindObjectForScanPoint(CDynamicListFilterItem scan_point)
        {
            MinoBex.CChannelID id = default(MinoBex.CChannelID);
            id.m_DevID = scan_point.m_DeviceID;            
            id.SetDvbChannelID2(0, false, (ushort)scan_point.m_Lnb, (ushort)scan_point.m_Position, 0);
            return Manager.FindObjectForChannel(id, EObjectFindMode.Full);
        }
        /// <summary>
        /// True only when there is exactly one tuner and it is cable or terrestrial.
        /// </summary>
        public bool IsOnlyOneTunerAndDvbTC()
        {
            if (m_Tuners.Count != 1) return false;
            return ((((CTuner)m_Tuners[0]).m_DeviceID.m_Type == ETunerTypes.DVB_C) || (((CTuner)m_Tuners[0]).m_DeviceID.m_Type == ETunerTypes.DVB_T));
        }
    }
}
