/*
 * Passes menu building and completeness checks straight through to its single port, and sets slot
 * 1 to positioner both when a tree item comes up from a child and when a channel search returns
 * through it.
 */
using System;
using System.Windows.Forms;

namespace ElmeVex.Diseq {
    /// <summary>
    /// A dish positioner with a single downstream port. It marks every path through it with
    /// a positioner in the second DiSEqC device slot.
    /// </summary>
    class CPositioner: CObject {
        private CObject m_Port;

        public CPositioner( CObject Parent )
            : base( Parent ) {
        }

        public override int GetPortCount() {
            return 1;
        }

        /// <summary>
        /// The index is ignored; the one port is simply replaced.
        /// </summary>
        public override void SetPort( int idx, CObject child ) {
            m_Port = child;
        }

        public override CObject GetPort( int idx ) {
            return m_Port;
        }

        public override EObjID GetID() {
            return EObjID.Positioner;
        }

        public override void CreateTreeNode( TreeNodeCollection nodes ) {
            TreeNode item = nodes.Add( "", "Positioner", 3, 3 );
            item.Tag        = this;
            base.CreateTreeNode( item.Nodes );
        }

        public override bool IsTreeComplited() {
            // Unlike a switch, a positioner is complete only when its single port is connected and
            // that subtree is complete.
            return( GetPort(0) != null && GetPort(0).IsTreeComplited() );
        }

        public override void CreateMenuItem( ToolStripItemCollection menus, EventHandler scan_event ) {
            if( GetPort( 0 ) != null )
                GetPort( 0 ).CreateMenuItem( menus, scan_event );
        }

        public override MinoBex.CDiseqTreeItem GetDiseqTreeItem( CObject child ) {
            MinoBex.CDiseqTreeItem item = GetParent().GetDiseqTreeItem( this );
            item.m_DiseqDevices[1].m_Type = MinoBex.EDiseqTypes.DT_Positioner;
            return item;
        }

        public override MinoBex.CDiseqTreeItem FindObjectForChannel( MinoBex.CChannelID id, EObjectFindMode mode ) {
            // The search is left to the base class; the slot 1 type is set only on a hit, so a
            // null result passes back unchanged.
            MinoBex.CDiseqTreeItem item = base.FindObjectForChannel( id, mode );
            if( item != null )
                item.m_DiseqDevices[1].m_Type = MinoBex.EDiseqTypes.DT_Positioner;
            return item;
        }
    }
}
