/*
 * Stands for a receiver device: it keeps the device id, a caption and, for cable and ATSC tuners,
 * a transponder list string. Its tuner type decides nearly every behaviour: only DVB-S tuners show
 * and use a child port leading to switches, positioners and LNBs, while other types act as a
 * single leaf. It writes its device id onto every tree item passing through it, and GetScanPoints
 * starts a fresh scan point that a satellite subtree then fills in.
 */
using System;
using System.Windows.Forms;

namespace ElmeVex.Diseq {
    class CTuner: CObject {
        private CObject m_Port;
        public MinoBex.CDeviceID m_DeviceID;
        public string m_DeviceName = "";

        /// <summary>
        /// Edited in ShowDialog; an empty string leaves DVB-C and ATSC tuners incomplete.
        /// </summary>
        public string m_CableTrList = "";

        public CTuner( CObject Parent )
            : base( Parent ) {
        }

        public override int GetPortCount() {
            return 1;
        }

        public override void SetPort( int idx, CObject child ) {
            m_Port = child;
        }

        public override CObject GetPort( int idx ) {
            return m_Port;
        }

        public override EObjID GetID() {
            return EObjID.Tuner;
        }

        public override void CreateTreeNode( TreeNodeCollection nodes ) {
            TreeNode item = nodes.Add( "", m_DeviceName, 0, 0 );
            item.Tag        = this;

            // Child nodes are built only for DVB-S, so a port on another tuner type does not
            // appear in the tree.
            if( m_DeviceID.m_Type == MinoBex.ETunerTypes.DVB_S )
                base.CreateTreeNode( item.Nodes );
        }

        protected override void Save( IniFiles.CIniFile ini, string key ) {
            base.Save( ini, key );
            ini.WriteString( key, "CableTransponderList", m_CableTrList );
            ini.WriteString( key, "Caption", m_DeviceName );
            ini.WriteDeviceID( key, "DevID", m_DeviceID );
        }

        protected override void Load( IniFiles.CIniFile ini, string key ) {
            // A missing caption becomes noname; the device id is the m_ID member of what
            // ReadDeviceID returns.
            m_DeviceName            = ini.ReadString( key, "Caption", "noname" );
            m_CableTrList           = ini.ReadString( key, "CableTransponderList", "" );
            m_DeviceID              = ini.ReadDeviceID( key, "DevID" ).m_ID;
            base.Load( ini, key );
        }

        /// <summary>
        /// ATSC, DVB-C and DVB-T pick their transponder list here; for other types this returns
        /// true without showing anything.
        /// </summary>
        public override bool ShowDialog() {
            if( m_DeviceID.m_Type == MinoBex.ETunerTypes.ATSC ||
                m_DeviceID.m_Type == MinoBex.ETunerTypes.DVB_C || m_DeviceID.m_Type == MinoBex.ETunerTypes.DVB_T ) {
                CableTrListForm dlg = new CableTrListForm();
                dlg.m_TunerType  = m_DeviceID.m_Type;
                dlg.m_TransponderList = m_CableTrList;
                if( dlg.ShowDialog() != DialogResult.OK )
                    return false;
                m_CableTrList = dlg.m_TransponderList;
                return true;
            }
            return true;
        }

        public override bool IsTreeComplited() {
            switch( m_DeviceID.m_Type ) {
                case MinoBex.ETunerTypes.DVB_S:
                    return GetPort( 0 ) != null && GetPort( 0 ).IsTreeComplited();
                case MinoBex.ETunerTypes.DVB_C:
                case MinoBex.ETunerTypes.ATSC:
                    return m_CableTrList.Length != 0;
                // DVB-T and unlisted types count as complete with neither a list nor a port.
                case MinoBex.ETunerTypes.DVB_T:
                    return true;
                default:
                    return true;
            }
        }

        /// <summary>
        /// Cable and ATSC get one entry tagged with an item built through the ancestors; DVB-S
        /// delegates to its port, nested under a submenu named after the device when the parent has
        /// more than one port; other types get one entry tagged with a new item carrying only the
        /// device id.
        /// </summary>
        public override void CreateMenuItem( ToolStripItemCollection menus, EventHandler scan_event ) {
            if( m_DeviceID.m_Type == MinoBex.ETunerTypes.DVB_C ||
                m_DeviceID.m_Type == MinoBex.ETunerTypes.ATSC ) {
                ToolStripItem item = menus.Add( m_DeviceName );
                item.Click += scan_event;
                MinoBex.CDiseqTreeItem diseq = GetDiseqTreeItem( null ); ;
                diseq.m_DeviceID = m_DeviceID;
                item.Tag = diseq;
                return;
            }
            if( m_DeviceID.m_Type == MinoBex.ETunerTypes.DVB_S ) {
                if( GetParent().GetPortCount() > 1 )
                    menus = ((ToolStripMenuItem) menus.Add( m_DeviceName )).DropDownItems;
                if( GetPort( 0 ) != null )
                    GetPort( 0 ).CreateMenuItem( menus, scan_event );
                return;
            }
            {
                ToolStripItem item = menus.Add( m_DeviceName );
                item.Click += scan_event;
                MinoBex.CDiseqTreeItem diseq = new MinoBex.CDiseqTreeItem();;
                diseq.m_DeviceID = m_DeviceID;
                item.Tag = diseq;
            }
        }

        public override MinoBex.CDiseqTreeItem GetDiseqTreeItem( CObject child ) {
            MinoBex.CDiseqTreeItem item = GetParent().GetDiseqTreeItem( this );
            item.m_DeviceID = m_DeviceID;
            return item;
        }

        public override MinoBex.CDiseqTreeItem FindObjectForChannel( MinoBex.CChannelID id, EObjectFindMode mode ) {
            MinoBex.CDiseqTreeItem item = null;
            switch( m_DeviceID.m_Type ) {
                case MinoBex.ETunerTypes.DVB_S:
                    // In Full mode a tuner only matches if the channel's device id matches
                    // its own.
                    if( mode == EObjectFindMode.Full && m_DeviceID.Compare2( id.m_DevID ) != 0 )
                        break;
                    item = base.FindObjectForChannel( id, mode );
                    break;
                case MinoBex.ETunerTypes.DVB_T:
                case MinoBex.ETunerTypes.DVB_C:
                case MinoBex.ETunerTypes.ATSC:
                    if( mode == EObjectFindMode.Full && m_DeviceID.Compare2( id.m_DevID ) != 0 )
                        break;
                    // Non-satellite tuners match with an otherwise empty item; tuner types not
                    // listed in this switch never match and return null.
                    item = new MinoBex.CDiseqTreeItem();
                    break;
            }

            if( item != null )
                item.m_DeviceID = m_DeviceID;
            return item;
        }

        public override void GetScanPoints( ChFormat.CDynamicListFilterItem ParentPoint, System.Collections.ArrayList list ) {
            // The incoming point is replaced, so each tuner starts its own point holding its
            // device id.
            ParentPoint = new ChFormat.CDynamicListFilterItem();
            ParentPoint.m_DeviceID = m_DeviceID;
            if( m_DeviceID.m_Type == MinoBex.ETunerTypes.DVB_S ) {
                base.GetScanPoints( ParentPoint, list );
                return;
            }
            {
                // Non-satellite tuners contribute exactly one point for the whole device.
                list.Add( ParentPoint );
            }
        }
    }
}
