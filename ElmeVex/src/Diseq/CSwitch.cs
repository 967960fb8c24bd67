/*
 * Represents a DiSEqC or tone switch whose port count comes from its type, and which fills device
 * slot 0 with that type and the port leading to the chosen LNB. The port array is created only by
 * SetSwitchType, which Load and ShowDialog call, so a type has to be set before ports are read or
 * written. Going up, GetDiseqTreeItem finds which port the asking child is on; going down,
 * FindObjectForChannel picks a port and stamps slot 0 after the child answers.
 */
using System;
using System.Windows.Forms;

namespace ElmeVex.Diseq {
    class CSwitch: CObject {
        private MinoBex.EDiseqTypes m_Type = MinoBex.EDiseqTypes.DT_10;
        private CObject[] m_Ports;

        public CSwitch( CObject Parent )
            : base( Parent ) {
        }

        public override int GetPortCount() {
            // Types not listed, DT_NONE included, have no ports.
            switch( m_Type ) {
                case MinoBex.EDiseqTypes.DT_10:
                    return 4;
                case MinoBex.EDiseqTypes.DT_11:
                    return 16;
                case MinoBex.EDiseqTypes.DT_22KHZ:
                    return 2;
                case MinoBex.EDiseqTypes.DT_TONE_BUST:
                    return 2;
            }
            return 0;
        }

        public override void SetPort( int idx, CObject child ) {
            m_Ports[idx] = child;
        }

        public override CObject GetPort( int idx ) {
            return m_Ports[idx];
        }

        public override EObjID GetID() {
            return EObjID.Switch;
        }

        /// <summary>
        /// Replaces the port array with one sized for the new type, so every connected child is
        /// dropped; DT_NONE leaves the array null instead of empty.
        /// </summary>
        public void SetSwitchType( MinoBex.EDiseqTypes type ) {
            m_Type = type;
            if( type == MinoBex.EDiseqTypes.DT_NONE ) {
                m_Ports = null;
                return;
            }
            m_Ports = new CObject[GetPortCount()];
        }

        public MinoBex.EDiseqTypes GetSwitchType() {
            return m_Type;
        }

        public override void CreateTreeNode( TreeNodeCollection nodes ) {
            TreeNode item = nodes.Add( "", "Switch", 2, 2 );
            item.Tag = this;
            base.CreateTreeNode( item.Nodes );
        }

        public override bool ShowDialog() {
            SwitchSettingsForm dlg = new SwitchSettingsForm();
            dlg.m_Type = m_Type;
            if( dlg.ShowDialog() != DialogResult.OK )
                return false;
            // Only a real type change rebuilds the ports, so confirming the dialog without a
            // change keeps the connected children.
            if( dlg.m_Type != m_Type )
                SetSwitchType( dlg.m_Type );
            return true;
        }

        protected override void Save( IniFiles.CIniFile ini, string key ) {
            base.Save( ini, key );
            ini.WriteInt( key, "Type", (int) m_Type );
        }

        protected override void Load( IniFiles.CIniFile ini, string key ) {
            // The port array is sized from the stored type before base.Load runs; a missing key
            // gives DT_10 with 4 ports.
            SetSwitchType( (MinoBex.EDiseqTypes) ini.ReadInt( key, "Type", (int) MinoBex.EDiseqTypes.DT_10 ) );
            base.Load( ini, key );
        }

        public override MinoBex.CDiseqTreeItem GetDiseqTreeItem( CObject child ) {
            MinoBex.CDiseqTreeItem item = GetParent().GetDiseqTreeItem( this );
            item.m_DiseqDevices[0].m_Type = m_Type;
            // Port 0 stays when child is on no port. Example: a child on port 2 of a DT_10 switch
            // gives slot 0 as type DT_10, port 2.
            item.m_DiseqDevices[0].m_PortOrPosition = 0;
            for( int i = 0; i < GetPortCount(); i++ ) {
                if( GetPort( i ) == child )
                    item.m_DiseqDevices[0].m_PortOrPosition = i;
            }
            return item;
        }

        public override MinoBex.CDiseqTreeItem FindObjectForChannel( MinoBex.CChannelID id, EObjectFindMode mode ) {
            MinoBex.CDiseqTreeItem item = null;
            // Full and AnyDevice modes follow only the port stored in the channel's LNB number.
            // The other modes scan the ports in order and take the first match.
            if( mode == EObjectFindMode.Full ||
                mode == EObjectFindMode.AnyDevice ) {
                // Example: LNB number 5 on a DT_10 switch is outside its 4 ports, so nothing is
                // found.
                if( id.GetLnb2() < GetPortCount() && GetPort( id.GetLnb2() ) != null ) {
                    item = GetPort( id.GetLnb2() ).FindObjectForChannel( id, mode );
                    if( item != null )
                        item.m_DiseqDevices[0].m_PortOrPosition = id.GetLnb2();
                }
            } else {
                for( int i = 0; item == null && i < GetPortCount(); i++ ) {
                    if( GetPort( i ) != null ) {
                        item = GetPort( i ).FindObjectForChannel( id, mode );
                        if( item != null )
                            item.m_DiseqDevices[0].m_PortOrPosition = i;
                    }
                }
            }

            if( item != null )
                item.m_DiseqDevices[0].m_Type = m_Type;
            
            return item;
        }

        public override bool IsTreeComplited() {
            // Complete as soon as any one port leads to a complete subtree; empty ports are
            // allowed.
            for( int i = 0; i < GetPortCount(); i++ ) {
                if( GetPort( i ) != null && GetPort( i ).IsTreeComplited() )
                    return true;
            }
            return false;
        }

        public override void CreateMenuItem( ToolStripItemCollection menus, EventHandler scan_event ) {
            for( int n = 0, i = 0; n < 2 && i < GetPortCount(); i++ ) {
                if( GetPort( i ) != null )
                    n++;
            }
            base.CreateMenuItem( menus, scan_event );
        }

        public override void GetScanPoints( ChFormat.CDynamicListFilterItem ParentPoint, System.Collections.ArrayList list ) {
            for( int i = 0; i < GetPortCount(); i++ ) {
                // The same ParentPoint object is changed for each port, and an LNB copies m_Lnb
                // into its own points, so LNBs on ports 0 and 2 yield points with m_Lnb 0 and 2.
                ParentPoint.m_Lnb = i;
                if( GetPort( i ) == null )
                    continue;
                GetPort( i ).GetScanPoints( ParentPoint, list );
            }
        }
    }
}
