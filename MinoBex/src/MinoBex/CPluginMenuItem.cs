/*
 * Mirrors the engine's plugin menu as a tree of managed items and passes menu clicks back to the
 * engine.
 */
namespace MinoBex
{
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    public partial class CPluginMenuItem
    {
        public string m_Capttion;
        [MarshalAs(UnmanagedType.U1)]
        public bool m_bChecked;
        [MarshalAs(UnmanagedType.U1)]
        public bool m_bDefault;
        [MarshalAs(UnmanagedType.U1)]
        public bool m_bSeparator;
        [MarshalAs(UnmanagedType.U1)]
        public bool m_bDisabled;
        [MarshalAs(UnmanagedType.U1)]
        public bool m_bGrayed;
        public int m_ID;
        public CPluginMenuItem[] m_SubItems;

        /// <summary>
        /// Null when the engine has no plugin menu; otherwise a root item filled from the native
        /// menu by FromHMenu.
        /// </summary>
        public unsafe static CPluginMenuItem GetPluginsMenuTree() {
            CPluginMenuItem item = null;
            HMENU__* menu = Module1.Engine_GetPluginsMenu();
            if (menu != null) {
                item = new CPluginMenuItem();
                item.FromHMenu(menu);
            }
            return item;
        }

        public static void MenuClick(int id) {
            // Raising the counter makes IsEngineWindowsShow return true while the engine handles
            // the click; the item ID goes as the first message parameter.
            ++Engine.m_ShowWindowCounter;

            Module1.Engine_SendModuleMessage(0x111, (ulong)id, 0UL);

            --Engine.m_ShowWindowCounter;
        }
    }
}
