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
            // The native result is marshalled as a one-byte boolean, as the return attribute
            // requires.
            return Module1.Device_IsHardMode();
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
            // The counter is raised around the modal native dialog so Engine can tell a device
            // window is open; the decrement must follow even when the dialog fails.
            ++Engine.m_ShowWindowCounter;
            bool bSuccess = Module1.Device_ShowDialog(0);
            --Engine.m_ShowWindowCounter;
            return bSuccess;
        }

        public static unsafe CDeviceInfo GetCurrentDevice()
        {
            // Index 0 selects the current device, matching the 0 passed to the native dialog call.
            return new CDeviceInfo(0);
        }

        public class CUsalsSettings
        {
            public bool m_bEnabled;
            public double m_Latitude;
            public double m_Longitude;
        }

        /// <summary>
        /// Every positioner call returns the native success flag; false means the motor command was
        /// not accepted.
        /// </summary>
        public struct DiseqPositioner
        {
            [return: MarshalAs(UnmanagedType.U1)]
            public static bool Goto(int position, int alias)
            {
                // The position and alias are passed through unchecked, so range rules belong to
                // the native module.
                return Module1.Device_Diseq_Goto(position, alias);
            }

            [return: MarshalAs(UnmanagedType.U1)]
            public static bool Stop()
            {
                return Module1.Device_Diseq_Stop();
            }

            [return: MarshalAs(UnmanagedType.U1)]
            public static bool Store(int pos)
            {
                return Module1.Device_Diseq_Store(pos);
            }

            [return: MarshalAs(UnmanagedType.U1)]
            public static bool GoEast()
            {
                return Module1.Device_Diseq_GoEast();
            }

            [return: MarshalAs(UnmanagedType.U1)]
            public static bool GoWest()
            {
                return Module1.Device_Diseq_GoWest();
            }

            [return: MarshalAs(UnmanagedType.U1)]
            public static bool EastLimit()
            {
                return Module1.Device_Diseq_EastLimit();
            }

            [return: MarshalAs(UnmanagedType.U1)]
            public static bool WestLimit()
            {
                return Module1.Device_Diseq_WestLimit();
            }

            [return: MarshalAs(UnmanagedType.U1)]
            public static bool ResetLimits()
            {
                return Module1.Device_Diseq_ResetLimits();
            }

            [return: MarshalAs(UnmanagedType.U1)]
            public static bool SetUsalsSettings(CUsalsSettings s)
            {
                // The settings object is dereferenced directly, so passing null throws before
                // reaching the native module.
                return Module1.Device_Diseq_SetUsalsSettings(s.m_bEnabled, s.m_Latitude, s.m_Longitude);
            }
        }
    }
}
