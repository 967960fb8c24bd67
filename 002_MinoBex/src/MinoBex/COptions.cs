using System;

namespace MinoBex
{
    /// <summary>
    /// Engine options; the TimeSpan delays are applied on top of the tuning and positioner timing.
    /// </summary>
    public class COptions
    {
		//===========================================
		public bool m_bPsiCheckCRC;
        public int m_SetPluginAPI;
		public bool m_bResfeshLevel;
		public bool m_bSetDiseqAndTunerEveryTime;
		public bool m_bPlayTimePmtParser;
		public bool m_bPlayTimePatParser;
		public bool m_bScanSDTForIPTV;
        public bool m_bDisableScreenSaver;
        public TimeSpan m_AdditionDelayAfterSetTransponder;
		public bool m_bTsDelay;
        /// <summary>
        /// Scaled by the number of degrees the dish turns, so a larger movement waits longer.
        /// </summary>
        public TimeSpan m_PositionerDelayPerDegree;

        //===========================================
    }
}
