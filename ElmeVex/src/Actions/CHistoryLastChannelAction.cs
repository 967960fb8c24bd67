namespace ElmeVex.Actions
{
    /// <summary>
    /// Returns to the channel watched before the current one. Bound to the "LastChannel" remote
    /// code.
    /// </summary>
    class CHistoryLastChannelAction : CAction
    {
        public CHistoryLastChannelAction()
        {
            m_RcKey = "LastChannel";
        }
        public override string GetSaveName()
        {
            return "LastChannel";
        }
        public override string GetCaption()
        {
            return "Last channel";
        }

        public override bool Execute(string/*!*/ cmd)
        {
            return CChannelsHistory.history.LastChannel();
        }
    }
}
