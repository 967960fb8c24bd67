using System.Windows.Forms;

namespace ElmeVex.Actions
{
    /// <summary>
    /// Goes one channel back in the channel history. Bound to Backspace and the "BackChannel"
    /// remote code; the toolbar button sends the save name.
    /// </summary>
    class CHistoryBackAction : CAction
    {
        public CHistoryBackAction()
        {
            m_RcKey = "BackChannel";
            m_Key = Keys.Back;
        }
        public override string GetSaveName()
        {
            return "BackChannel";
        }
        public override string GetCaption()
        {
            return "Previous channel";
        }

        public override bool Execute(string/*!*/ cmd)
        {
            return CChannelsHistory.history.Back(1);
        }
    }
}
