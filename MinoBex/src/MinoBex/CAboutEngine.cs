/*
 * Holds engine facts such as versions, registration state, trial days and the current device, and
 * reports a fixed API version for the wrapper.
 */
using Melroria.Engine.GraphApi;
namespace MinoBex
{
    public class CAboutEngine
    {
		//===========================================
		public string m_ExtName;
		public ERegistrationState m_RegistrationState;
		public int m_EngineApiVersion;
		public int m_TrialDays;
		public int m_EngineVerion;
		public int m_ModuleApiVersion;
		public int m_PluginApiVersion;
		public bool m_bRelease;
		public bool m_bStabilityMode;
		public bool m_bX64;
		public string m_CurDevice;
		public string m_CurDeviceFile;
		public int m_CurDeviceID;

		//===========================================
		public int GetApiVersionOfWrapper()
		//===========================================
		{
			// A constant that reads no field, so it stays 140 whatever m_EngineApiVersion holds.
			return 140;
		}
    }
}
