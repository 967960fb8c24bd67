/*
 * Holds signal level, quality, lock and traffic figures, plus a network connection status.
 */
using Melroria.Engine.GraphApi;
using ChListFormat;

            
namespace MinoBex
{
    public class CSignalInfo
    {
		//===========================================
		public int m_LevelPercent;
		public int m_LevelMDecibel;
		public bool m_bLevelMDecibelPresent;
		public int m_Quality;
		public bool m_bSignalLocked;
		public bool m_bSignalPresent;
		public long m_TrafficCounter;
		public ENetworkConnectionStatus m_NetworkStatus;
		public long m_DroppedTraffic;
		public enum ENetworkConnectionStatus
		{
			ncsError = 5,
			ncsPlaying = 4,
			ncsBuffering = 3,
			ncsConnecting = 2,
			ncsLocating = 1,
			ncsOffline = 0
		};
		//===========================================

		//===========================================
		public CSignalInfo()
		//===========================================
		{
			// The constructor clears five fields. The counters and m_NetworkStatus already default
			// to zero, and zero is ncsOffline.
			m_bSignalLocked = false;
			m_bSignalPresent = false;
			m_Quality = 0;
			m_LevelMDecibel = 0;
			m_LevelPercent = 0;
		}
    }
}
