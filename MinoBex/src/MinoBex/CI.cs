/*
 * Static bridge to the engine's CI calls. Each method forwards to a Module1 call, passing the slot
 * number where one is needed. Three static delegate fields hold handlers for input requests,
 * status text and menu updates.
 */
namespace MinoBex
{
    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    using ChListFormat;
    using ChFormat;

    public class CI
    {
        public delegate void COnRequestInput(int slot, [MarshalAs(UnmanagedType.U1)] bool Blind, int length);
        public delegate void COnStatusText(int slot, ECamSlotStatus state, string text);
        public delegate void COnUpdateMenu(CIMenu menu);

        /// <summary>
        /// These delegate fields start null, so any code that invokes them has to check for null
        /// first.
        /// </summary>
        public static COnUpdateMenu OnUpdateMenu;
        public static COnStatusText OnStatusText;
        public static COnRequestInput OnRequestInput;

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool OpenMenu(int slot) {
            bool ret = Module1.Device_CI_OpenMenu(slot);
            return ret;
        }

        public static void CloseMenu(int slot) {
            Module1.Device_CI_CloseMenu(slot);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool IsCiEnabled() {
            bool ret = Module1.Device_CI_IsEnabled();
            return ret;
        }

        public static void EnableCI([MarshalAs(UnmanagedType.U1)] bool enable) {
            Module1.Device_CI_Enable(enable);
        }
    }
}
