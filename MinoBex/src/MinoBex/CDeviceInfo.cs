/*
 * Describes one device by its CDeviceID and wraps native calls about it. The fields are plain
 * data. The methods pass m_ID, or a buffer the engine fills, to the native side to check
 * attributes, show the device's dialog, or fetch the device of graph 0. GetCapsAsStringCollection
 * works only on m_Caps and makes no native call.
 */
using System;
using System.Collections.Specialized;
using ChListFormat;
using System.Runtime.InteropServices;


namespace MinoBex
{
    public partial class CDeviceInfo
    {

		//===========================================
		public String m_Name2;
		public String m_FileName;
		public String m_Author;
		public int m_Version;
		public int m_ApiVersion;
		public EDeviceCaps m_Caps;
		public EDeviceState m_State;
		public CDeviceID m_ID;
		//===========================================

		//===========================================
		public CDeviceInfo(CDeviceID devID)
		//===========================================
		{
			m_ID = devID;
		}

		//===========================================
		[return:MarshalAs(UnmanagedType.U1)]
		public bool CheckAttributes(EAttributes attr)
		//===========================================
		{
			// Delegates to the static overload with this device's ID, so the other instance fields
			// play no part in the answer.
			return StaticCheckAttributes(m_ID, attr);
		}

		//===========================================
		public enum EAttributes:int
		//===========================================
		{
			/// <summary>
			/// The first six values are single bits and can be combined. DialogID and DeviceType
			/// are plain numbers outside that bit range.
			/// </summary>
			IsStarted = 64,			
			IsNetwork = 32,			
			IsHaveFilters = 8,
			IsNoTuner = 4,			
			IsCanGetChannel = 2,		
			IsHardmode = 1,
			DialogID = 1001,
			DeviceType = 1000,
		};		

		//===========================================
		[return:MarshalAs(UnmanagedType.U1)]
		public unsafe bool ShowDialog()
		//===========================================
		{
			// The counter is raised around the modal native dialog, as for the current device.
			TShowDevDialogParams p;
			// p.m_DeviceID is filled from m_ID before the call. The counter goes up just before
			// the native dialog and down just after it, so it stays raised exactly while the call
			// runs.
			m_ID.ToEngineFormat(&p.m_DeviceID);
			++Engine.m_ShowWindowCounter;
			bool bSuccess = Module1.Device_ShowDialog(&p);
			--Engine.m_ShowWindowCounter;
			return bSuccess;
		}

		//===========================================
		public StringCollection GetCapsAsStringCollection()
		//===========================================
		{
			// The names of the capability bits set in m_Caps.
			StringCollection ret = new StringCollection();
			foreach (EDeviceCaps c in Enum.GetValues(typeof(EDeviceCaps)))
			{
				// None is skipped because (m_Caps & None) == None would hold for every device. A
				// member made of several bits is listed only when all of its bits are set in
				// m_Caps.
				if (c != EDeviceCaps.None && (m_Caps & c) == c)
					ret.Add(c.ToString());
			}
			return ret;
		}

		//===========================================
		public static unsafe CDeviceInfo GetCurrentDevice2()
		//===========================================
		{
			CDeviceInfo ret = new CDeviceInfo(0);

			// fixed pins the 100-int buffer while Engine_GetDeviceOfGraph writes graph 0's device
			// into it. The TDeviceID* constructor reads the buffer before the pin ends.
			fixed(int* info = new int[100])
			{
				Module1.Engine_GetDeviceOfGraph(0, (TDeviceID*)info);
				ret = new CDeviceInfo((TDeviceID*)info);
			}
			return ret;
		}
		//===========================================
    }
}
