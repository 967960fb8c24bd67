/*
 * Carries start-up settings: three mode flags, the main window control and m_LngVersion.
 */
using System.Windows.Forms;

namespace MinoBex
{
    public class CStartParams
    {
        public bool m_bNoGraphMode;
        public bool m_bNoRecreateGraphMode;
        public bool m_bDebugMode;
        public Control m_MainWindow;
        public int m_LngVersion;
    }
}
