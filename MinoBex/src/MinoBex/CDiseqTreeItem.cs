/*
 * Holds the LNB and DiSEqC settings of one tree entry, with two device slots that GetDiseqPort
 * searches for a port.
 */
using ChListFormat;

namespace MinoBex
{
    public class CDiseqTreeItem
    {
		//===========================================
		public ELnbTypes m_LnbType;
		public int m_LOF1;
		public int m_LOF2;
		public int m_Switch;
		public bool m_Power;
		public int m_AngularPositionX10;

		public CDiseqTreeItem.TDiseqDevice [] m_DiseqDevices;

		public struct TDiseqDevice
		{
			public EDiseqTypes m_Type;
			public int m_PortOrPosition;
		}
		public CDeviceID m_DeviceID;

		//===========================================
		public CDiseqTreeItem()
		{
		//===========================================
			m_LnbType = ELnbTypes.KuUniversal;
			m_Switch = 0;
			m_LOF2 = 0;
			m_LOF1 = 0;
			m_Power = false;
			m_AngularPositionX10 = 0;

			m_DiseqDevices = new TDiseqDevice[2];
			// Both slots start as DT_NONE, so GetDiseqPort returns 0 until a slot is given a
			// switch type.
			for(int i = 0;i < 2;i++) m_DiseqDevices[i].m_Type = EDiseqTypes.DT_NONE;
		}

		//===========================================
		public int GetDiseqPort()
		//===========================================
		{
			int port = 0;
			for(int i = 0;i < 2;i++) 
			{
				// The first slot of type DT_10, DT_11 or DT_22KHZ wins. For example, slot 0 at
				// DT_NONE and slot 1 at DT_11 with port 3 gives 3. Exactly two slots are read, so
				// the array must keep at least two entries.
				if(m_DiseqDevices[i].m_Type == EDiseqTypes.DT_10 ||
				   m_DiseqDevices[i].m_Type == EDiseqTypes.DT_11 ||
				   m_DiseqDevices[i].m_Type == EDiseqTypes.DT_22KHZ
				   ) 
				{
					port = m_DiseqDevices[i].m_PortOrPosition;
					break;
				}
			}
			return port;
		}

    }
}
