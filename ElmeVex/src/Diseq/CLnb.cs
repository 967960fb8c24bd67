/*
 * Models an LNB in the dish tree: its oscillator and switch frequencies, power flag, type, and an
 * ordered list of satellite positions, each paired with an alias. Entry 0 of that list is the
 * default position and labels the tree node, while the remaining entries become child nodes. Going
 * up, GetDiseqTreeItem asks the parent for an item filled in by the ancestors and then overlays
 * the LNB settings. Going down, FindObjectForChannel builds the item here at the leaf, and
 * positioner, switch and tuner stamp their own slots as the call returns.
 */
using System;
using System.Windows.Forms;

namespace ElmeVex.Diseq {
    class CLnb: CObject {
        /// <summary>
        /// Value is what GetSatelliteName receives and what becomes the angular position; Alias is
        /// what FindObjectForChannel puts in the positioner slot for that position.
        /// </summary>
        public class CPositionInfo {
            public int Value;
            public int Alias;

            public CPositionInfo( int v, int a ) {
                Value = v;
                Alias = a;
            }
        }

        public MinoBex.ELnbTypes m_LnbType;
        /// <summary>
        /// Load repeats these defaults before reading, so a missing INI key falls back to these
        /// numbers rather than to a value left from earlier.
        /// </summary>
        public int m_LOF1               = 9750000;
        public int m_LOF2               = 10600000;
        public int m_Switch             = 11700000;
        public bool m_bPower            = true;

        public System.Collections.ArrayList m_PositionArray = new System.Collections.ArrayList();

        public CLnb( CObject Parent )
            : base( Parent ) {
        }

        public override EObjID GetID() {
            return EObjID.LNB;
        }

        public override void CreateTreeNode( TreeNodeCollection nodes ) {
            TreeNode item = nodes.Add( "", CManager.Manager.GetSatelliteName( GetDefaultPosition() ), 1, 1 );
            // Starts at 1 because entry 0 already named the parent node.
            for( int i = 1; i < m_PositionArray.Count; i++ ) {
                item.Nodes.Add( "", CManager.Manager.GetSatelliteName( ((CPositionInfo) m_PositionArray[i]).Value ), 4, 4 );
            }
            item.Tag = this;
        }

        public override bool ShowDialog() {
            LnbSettingsForm dlg = new LnbSettingsForm( this );
            return (dlg.ShowDialog() == DialogResult.OK);
        }

        public int GetDefaultPosition() {
            if( m_PositionArray.Count == 0 )
                return -1;
            return ((CPositionInfo) m_PositionArray[0]).Value;
        }

        public int FindAliasByPosition( int pos ) {
            // The first match wins, so with duplicate values a later alias is never returned; -1
            // means the position is not listed.
            foreach( CPositionInfo info in m_PositionArray ) {
                if( info.Value == pos )
                    return info.Alias;
            }
            return -1;
        }
        /// <summary>
        /// Makes the entry with Value id the default by moving it to index 0 and keeping its alias.
        /// Negative ids are ignored, and an id already at index 0 is left alone. An unknown id is
        /// appended at the end with alias 0, so it becomes the default only when the list was
        /// empty. Example: [(192,1),(130,2)] with id 130 gives [(130,2),(192,1)].
        /// </summary>
        public void SetDefaultPosition( int id ) {
            if( id < 0 )
                return;
            int i = -1;
            for( int n = 0; n < m_PositionArray.Count; n++ ) {
                if( ((CPositionInfo) m_PositionArray[n]).Value == id ) {
                    i = n;
                    break;
                }
            }
            if( i == 0 )
                return;
            if( i < 0 ) {
                m_PositionArray.Add( new CPositionInfo( id, 0 ) );
                return;
            }
            int alias = ((CPositionInfo) m_PositionArray[i]).Alias;
            m_PositionArray.RemoveAt( i );
            m_PositionArray.Insert( 0, new CPositionInfo( id, alias ) );
        }
        /// <summary>
        /// Joins the entries as value;alias pairs with the same separator between pairs, e.g.
        /// (192,1),(130,2) become 192;1;130;2, and an empty list gives an empty string.
        /// </summary>
        private string GetPositionsAsString() {
            string str = "";
            foreach( CPositionInfo info in m_PositionArray ) {
                if( str.Length > 0 )
                    str += ";";
                str += info.Value.ToString() + ";" + info.Alias.ToString();
            }
            return str;
        }
        /// <summary>
        /// Reads the string back two fields at a time, dropping a trailing unpaired field; a
        /// non-numeric field makes Convert.ToInt32 throw. An empty string splits into one empty
        /// field, so no pair is read and the list falls back to a single (0,0) entry.
        /// </summary>
        private void SetPositionsAsString( String s ) {
            m_PositionArray.Clear();
            string[] parts = s.Split( new char[] { ';' } );
            for( int i = 0; i + 1 < parts.Length; i += 2 ) {
                m_PositionArray.Add( new CPositionInfo( Convert.ToInt32( parts[i] ), Convert.ToInt32( parts[i + 1] ) ) );
            }
            if( m_PositionArray.Count == 0 )
                m_PositionArray.Add( new CPositionInfo( 0, 0 ) );
        }

        protected override void Save( IniFiles.CIniFile ini, string key ) {
            base.Save( ini, key );
            ini.WriteString( key, "ListName", GetPositionsAsString() );
            ini.WriteInt( key, "LOF1", m_LOF1 );
            ini.WriteInt( key, "LOF2", m_LOF2 );
            ini.WriteInt( key, "Switch", m_Switch );
            ini.WriteInt( key, "Power", m_bPower ? 1 : 0 );
            ini.WriteInt( key, "Type", (int) m_LnbType );
        }

        protected override void Load( IniFiles.CIniFile ini, string key ) {
            m_LOF1      = 9750000;
            m_LOF2      = 10600000;
            m_Switch    = 11700000;
            m_bPower    = true;
            m_LnbType   = default( MinoBex.ELnbTypes );
            SetPositionsAsString( ini.ReadString( key, "ListName", "" ) );
            m_LOF1      = ini.ReadInt( key, "LOF1", m_LOF1 );
            m_LOF2      = ini.ReadInt( key, "LOF2", m_LOF2 );
            m_Switch    = ini.ReadInt( key, "Switch", m_Switch );
            m_bPower    = ini.ReadInt( key, "Power", m_bPower ? 1 : 0 ) != 0;
            m_LnbType   = (MinoBex.ELnbTypes) ini.ReadInt( key, "Type", (int) m_LnbType );
            base.Load( ini, key );
        }

        /// <summary>
        /// Adds one menu entry per position; here both the angular position and positioner slot 1
        /// receive the position Value, not its alias.
        /// </summary>
        public override void CreateMenuItem( ToolStripItemCollection menus, EventHandler scan_event ) {
            foreach( CPositionInfo info in m_PositionArray ) {
                ToolStripItem item = menus.Add( CManager.Manager.GetSatelliteName( info.Value ) );
                MinoBex.CDiseqTreeItem diseq = GetDiseqTreeItem( this );
                diseq.m_AngularPositionX10 = info.Value;
                diseq.m_DiseqDevices[1].m_PortOrPosition = info.Value;
                item.Tag        = diseq;
                item.Click      += scan_event;
            }
        }

        /// <summary>
        /// Emits one scan point per position, copying the device id and LNB number that the tuner
        /// and switch placed on ParentPoint.
        /// </summary>
        public override void GetScanPoints( ChFormat.CDynamicListFilterItem ParentPoint, System.Collections.ArrayList list ) {
            for( int i = 0; i < m_PositionArray.Count; i++ ) {
                ChFormat.CDynamicListFilterItem point = new ChFormat.CDynamicListFilterItem();
                point.m_DeviceID    = ParentPoint.m_DeviceID;
                point.m_Lnb         = ParentPoint.m_Lnb;
                point.m_Position    = ((CPositionInfo) m_PositionArray[i]).Value;
                list.Add( point );
            }
        }

        public override bool IsTreeComplited() {
            return m_PositionArray.Count != 0;
        }

        public override MinoBex.CDiseqTreeItem GetDiseqTreeItem( CObject child ) {
            // The child argument is not used; the ancestors fill their own slots first, then the
            // LNB settings are copied over.
            MinoBex.CDiseqTreeItem item = GetParent().GetDiseqTreeItem( this );
            item.m_LnbType = m_LnbType;
            item.m_LOF1 = m_LOF1;
            item.m_LOF2 = m_LOF2;
            item.m_Switch = m_Switch;
            item.m_Power = m_bPower;
            return item;
        }

        public override MinoBex.CDiseqTreeItem FindObjectForChannel( MinoBex.CChannelID id, EObjectFindMode mode ) {
            MinoBex.CDiseqTreeItem item = null;
            // In FirstLnb mode any LNB matches; the positioner slot can hold -1 when the channel's
            // position is not in the list.
            if( mode == EObjectFindMode.FirstLnb ||
                FindAliasByPosition( id.GetPosition2() ) > -1 ) {
                // The item is created here rather than obtained from the parent; the ancestors add
                // their slot data as the result is passed back up.
                item = new MinoBex.CDiseqTreeItem();
                item.m_AngularPositionX10 = id.GetPosition2();
                item.m_DiseqDevices[1].m_PortOrPosition = FindAliasByPosition( id.GetPosition2() );
                item.m_LnbType  = m_LnbType;
                item.m_LOF1     = m_LOF1;
                item.m_LOF2     = m_LOF2;
                item.m_Switch   = m_Switch;
                item.m_Power    = m_bPower;
            }
            return item;
        }
    }
}
