/*
 * Puts the main window into normal mode through the host form's callback, whatever the current
 * mode, and reports success every time.
 */
using System.Windows.Forms;

namespace ElmeVex.Actions
{
    class CmfNormalAction : CAction
    {
        public CmfNormalAction()
        {
        }
        public override string GetSaveName()
        {
            return "Normal";
        }   
        public override string GetCaption()
        {
            return "Normal";
        }

        public override bool Execute(string/*!*/ cmd)
        {
            CActionList.list.OnMainWindowModeChange(EMainFormMode.Normal);

            return true;
        }
 
    }
}
