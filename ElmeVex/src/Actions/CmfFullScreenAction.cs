/*
 * Toggles the main window between fullscreen and normal mode, reading and setting the mode through
 * the host form's callbacks on the shared action list.
 */
using System.Windows.Forms;

namespace ElmeVex.Actions
{
    class CmfFullScreenAction : CAction
    {
        public CmfFullScreenAction()
        {
            // Default bindings are remote code FullScreen, key F and a left double-click.
            m_RcKey = "FullScreen";
            m_Key = Keys.F;
            m_MouseKey.m_Key = CMouseKey.EKeys.LeftDbl;
        }

        public override string GetSaveName()
        {
            return "FullScreen";
        }        
        public override string GetCaption()
        {
            return "Fullscreen";
        }

        public override bool Execute(string/*!*/ cmd)
        {
            // Any other mode, TV window included, goes to fullscreen.
            if (CActionList.list.OnGetMainWindowModeChange() == EMainFormMode.Fullscreen)
                CActionList.list.OnMainWindowModeChange(EMainFormMode.Normal);
            else
                CActionList.list.OnMainWindowModeChange(EMainFormMode.Fullscreen);

            return true;
        }
               
    }
}
