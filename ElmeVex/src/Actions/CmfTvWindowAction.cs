/*
 * Toggles the main window between TV window mode and normal mode using the host form's mode
 * callbacks.
 */
namespace ElmeVex.Actions
{
    class CmfTvWindowAction : CAction
    {
        public CmfTvWindowAction()
        {
            // Default bindings are key W and a single middle click (EKeys.Middle).
            m_Key = System.Windows.Forms.Keys.W;
            m_MouseKey.m_Key = CMouseKey.EKeys.Middle;
        }
        public override string GetSaveName()
        {
            return "WindowMode";
        }   
        public override string GetCaption()
        {
            return "TV Window";
        }


        public override bool Execute(string/*!*/ cmd)
        {
            // From fullscreen this goes to TV window, not to normal.
            if (CActionList.list.OnGetMainWindowModeChange() == EMainFormMode.TvWindow)
                CActionList.list.OnMainWindowModeChange(EMainFormMode.Normal);
            else
                CActionList.list.OnMainWindowModeChange(EMainFormMode.TvWindow);
            
            return true;
        }

    }
}
