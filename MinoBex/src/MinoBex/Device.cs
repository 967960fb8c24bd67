/*
 * Exposes the native device layer in Module1 as static managed calls for listing and enabling
 * devices, reading the tuner signal, showing the device dialog, and sending positioner commands
 * with USALS settings. Each method converts between managed classes (CDeviceInfo, CSignalInfo,
 * CUsalsSettings) and the unmanaged structs the native functions take. Arrays are pinned with
 * fixed, and single structs are stack locals whose address is passed. The only shared state
 * touched here is Engine.m_ShowWindowCounter, which is raised around the dialog call.
 */
using System.Collections;
using System.Runtime.InteropServices;

namespace MinoBex
{
    /// <summary>Реализация списка устройств</summary>
    public class Device
    {
        /// <summary>жесткий ли режим воспроизведения?!</summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool IsHardMode()
        {
            // The current device's IsHardmode attribute tells it; the result is marshalled as a
            // one-byte boolean, as the return attribute requires.
            return GetCurrentDevice().CheckAttributes(CDeviceInfo.EAttributes.IsHardmode);
        }

        /// <summary>проверка CiModule: показ диалогов разрешен именно ему?!</summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool IsCiEnabled()
        {
            return Module1.Device_CI_IsEnabled();
        }

        /// <summary>проверка CiModule: включить/выключить диалоги</summary>
        public static void EnableCI([MarshalAs(UnmanagedType.U1)]bool enable)
        {
            Module1.Device_CI_Enable(enable);
        }

        /// <summary>показать диалог выбранного устройства</summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public static unsafe bool ShowDialogOfCurrentDevice()
        {
            // The counter stays raised only for the duration of the native dialog call, and nested
            // calls stack because it is a counter rather than a flag.
            ++Engine.m_ShowWindowCounter;
            bool bSuccess = Module1.Device_ShowDialog(null);
            --Engine.m_ShowWindowCounter;
            return bSuccess;
        }

        /// <summary>Fills list with the devices (only the enabled ones with bOnlyEnabled).</summary>
        public static unsafe void GetList(ArrayList list, [MarshalAs(UnmanagedType.U1)] bool bOnlyEnabled)
        {
            // The list is cleared first, so no stale entries remain even when no devices are
            // returned.
            list.Clear();
            // The first call passes a null buffer to get the device count, which sizes the array
            // for the second call.
            TDeviceInfo[] devs = new TDeviceInfo[Module1.Device_GetList(null, bOnlyEnabled)];
            fixed (TDeviceInfo* p = devs)
            {
                // The count returned by this call bounds the loop, and each CDeviceInfo is built
                // from &p[i] while the array is still pinned.
                int count = Module1.Device_GetList(p, bOnlyEnabled);
                for (int i = 0; i < count; i++)
                {
                    list.Add(new CDeviceInfo(&p[i]));
                }
            }
        }

        /// <summary>The devices to enable; the others are disabled.</summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public static unsafe bool Set(ArrayList enabled)
        {
            // Each CDeviceInfo is written into a pinned engine-format array. If the list is empty,
            // fixed yields a null pointer and a count of 0 is passed.
            TDeviceInfo[] devs = new TDeviceInfo[enabled.Count];
            fixed (TDeviceInfo* p = devs)
            {
                for (int i = 0; i < enabled.Count; i++)
                {
                    ((CDeviceInfo)enabled[i]).ToEngineFormat(&p[i]);
                }
                return Module1.Device_SetList(p, enabled.Count);
            }
        }

        /// <summary>Signal of the current device.</summary>
        public static unsafe CSignalInfo GetSignalState()
        {
            // The struct is zero-initialised before the native call fills it.
            TDeviceTunerState st = new TDeviceTunerState();
            Module1.Device_GetSignalState(&st);
            CSignalInfo ret = new CSignalInfo();
            ret.m_LevelPercent = st.m_LevelPercent;
            ret.m_LevelMDecibel = st.m_LevelMDecibel;
            // Native byte flags become bools: any non-zero value counts as true.
            ret.m_bLevelMDecibelPresent = st.m_bLevelMDecibelPresent != 0;
            ret.m_Quality = st.m_Quality;
            ret.m_bSignalLocked = st.m_bSignalLocked != 0;
            ret.m_bSignalPresent = st.m_bSignalPresent != 0;
            ret.m_TrafficCounter = st.m_TrafficCounter;
            // The native status number is cast straight to the enum, with no range check.
            ret.m_NetworkStatus = (CSignalInfo.ENetworkConnectionStatus)st.m_NetworkStatus;
            ret.m_DroppedTraffic = st.m_DroppedTraffic;
            return ret;
        }

        public static unsafe CDeviceInfo GetCurrentDevice()
        {
            // A new CDeviceInfo object is built on every call.
            return new CDeviceInfo(0);
        }

        /// <summary>
        /// This is the managed form of SUsalsSettings, with a bool in place of the byte flag.
        /// </summary>
        public class CUsalsSettings
        {
            public bool m_bEnabled;
            public double m_Latitude;
            public double m_Longitude;
        }

        /// <summary>
        /// This struct only holds static positioner commands.
        /// </summary>
        public struct DiseqPositioner
        {
            /// <summary>
            /// The command and value are packed into a stack struct whose address goes to the
            /// native call, so no pinning is needed.
            /// </summary>
            private static unsafe bool DoCommand(EDiseq12PositionerCmd cmd, int value)
            {
                SDiseqCommand c;
                c.m_Command = cmd;
                c.m_Value = value;
                return Module1.Device_Diseq_DoCommand(&c);
            }

            [return: MarshalAs(UnmanagedType.U1)]
            public static bool Goto(int position, int alias)
            {
                // A non-zero alias takes precedence: Goto(10, 3) sends GotoAlias with 3, while
                // Goto(10, 0) sends GotoPosition with 10.
                return DoCommand((alias != 0) ? EDiseq12PositionerCmd.GotoAlias : EDiseq12PositionerCmd.GotoPosition, (alias != 0) ? alias : position);
            }

            [return: MarshalAs(UnmanagedType.U1)]
            public static bool Stop()
            {
                return DoCommand(EDiseq12PositionerCmd.Stop, 0);
            }

            [return: MarshalAs(UnmanagedType.U1)]
            public static bool Store(int pos)
            {
                return DoCommand(EDiseq12PositionerCmd.Store, pos);
            }

            [return: MarshalAs(UnmanagedType.U1)]
            public static bool GoEast()
            {
                return DoCommand(EDiseq12PositionerCmd.StepEast, 0);
            }

            [return: MarshalAs(UnmanagedType.U1)]
            public static bool GoWest()
            {
                return DoCommand(EDiseq12PositionerCmd.StepWest, 0);
            }

            [return: MarshalAs(UnmanagedType.U1)]
            public static bool EastLimit()
            {
                return DoCommand(EDiseq12PositionerCmd.SetEastLimit, 0);
            }

            [return: MarshalAs(UnmanagedType.U1)]
            public static bool WestLimit()
            {
                return DoCommand(EDiseq12PositionerCmd.SetWestLimit, 0);
            }

            [return: MarshalAs(UnmanagedType.U1)]
            public static bool ResetLimits()
            {
                return DoCommand(EDiseq12PositionerCmd.ResetLimit, 0);
            }

            public static unsafe CUsalsSettings GetUsalsSettings()
            {
                SUsalsSettings us = new SUsalsSettings();
                Module1.Device_Diseq_GetUsalsSettings(&us);
                CUsalsSettings s = new CUsalsSettings();
                s.m_bEnabled = us.m_bEnabled != 0;
                s.m_Latitude = us.m_Latitude;
                s.m_Longitude = us.m_Longitude;
                return s;
            }

            [return: MarshalAs(UnmanagedType.U1)]
            public static unsafe bool SetUsalsSettings(CUsalsSettings s)
            {
                // Every field is assigned before its address is taken, which C# definite
                // assignment requires for a struct declared without new.
                SUsalsSettings us;
                // The bool is stored as byte 1 or 0 for the native struct.
                us.m_bEnabled = (byte)(s.m_bEnabled ? 1 : 0);
                us.m_Latitude = s.m_Latitude;
                us.m_Longitude = s.m_Longitude;
                return Module1.Device_Diseq_SetUsalsSettings(&us);
            }
        }
    }
}
