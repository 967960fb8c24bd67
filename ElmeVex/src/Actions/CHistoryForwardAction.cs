namespace ElmeVex.Actions
{
    /// <summary>
    /// Goes one channel forward again after a step back. Bound to the "ForwardChannel" remote
    /// code; the toolbar button sends the save name.
    /// </summary>
    class CHistoryForwardAction : CAction
    {
        public CHistoryForwardAction()
        {
            m_RcKey = "ForwardChannel";
        }
        public override string GetSaveName()
        {
            return "ForwardChannel";
        }
        public override string GetCaption()
        {
            return "Next channel";
        }

        public override bool Execute(string/*!*/ cmd)
        {
            return CChannelsHistory.history.Forward(1);
        }
    }
}
