/*
 * Cycles the main window through three modes on each run: TV window goes to fullscreen, fullscreen
 * goes to normal, and any other mode goes to TV window.
 */
namespace ElmeVex.Actions
{
    class CmfTvWindowFullScreenNormalAction : CAction
    {
        public CmfTvWindowFullScreenNormalAction()
        {
        }
        public override string GetSaveName()
        {
            return "NormalWindowFullscreenMode";
        }   
        public override string GetCaption()
        {
            return "Normal/TV/Fullscreen";
        }

        public override bool Execute(string/*!*/ cmd)
        {
            // Example: from TV window the first test fails and the second sets fullscreen; the
            // next run, from fullscreen, returns to normal.
            if (CActionList.list.OnGetMainWindowModeChange() == EMainFormMode.Fullscreen)
                CActionList.list.OnMainWindowModeChange(EMainFormMode.Normal);
            else if (CActionList.list.OnGetMainWindowModeChange() == EMainFormMode.TvWindow)
                CActionList.list.OnMainWindowModeChange(EMainFormMode.Fullscreen);
            else
                CActionList.list.OnMainWindowModeChange(EMainFormMode.TvWindow);

            return true;
        }
 
    }
}
