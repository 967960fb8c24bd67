/*
 * Calls the native debug tree view with Engine.m_ShowWindowCounter raised, so IsEngineWindowsShow
 * returns true during the call.
 */
namespace MinoBex
{
    using System.Windows.Forms;

    public struct Debug
    {
        public static void ShowFilerManagerTree()
        {
            ++Engine.m_ShowWindowCounter;

            Module1.Debug_ShowFilerManagerTree(0L);

            --Engine.m_ShowWindowCounter;
        }
    }
}
