namespace MinoBex {
    using System;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    
    public partial class CMeldaTraCommandWindow : IDisposable {
        internal unsafe HWND__* m_hHwnd;
        internal static bool m_bSecondCopyPressent;

        /// <summary>
        /// The hidden message window that received command lines from a second copy of the program
        /// is a native window this build does not have: none is created, so no second copy is
        /// detected and commands arrive only through ParseCommandLine.
        /// </summary>
        public unsafe CMeldaTraCommandWindow(Control owner) {
            this.m_hHwnd = null;
        }

        /// <summary>
        /// Destroys the message window; there is none.
        /// </summary>
        internal unsafe void pa() {
            this.m_hHwnd = null;
        }

        /// <summary>
        /// Each token after a '/' runs as one command, with the text up to the next '/' kept as is,
        /// spaces included. Only the first ':' in a token becomes '@', so "/ch:1:2 /m" runs "ch@1:2
        /// " and then "m". Text before the first '/' is ignored. Nothing runs while no action list
        /// is set.
        /// </summary>
        public static void ParseCommandLine(string s) {
            string l = null;
            int index = s.IndexOf('/');
            while (index >= 0) {
                s = s.Substring(index + 1);
                index = s.IndexOf('/');
                if (index >= 0) {
                    l = s.Substring(0, index);
                }else {
                    l = s;
                }
                int b = l.IndexOf(':');
                if (b >= 0) {
                    l = l.Substring(0, b) + "@" + l.Substring(b + 1);
                }
                if (Engine.GetActionListInfo() != null) {
                    Engine.GetActionListInfo().ExecCmdLine(l);
                }
            }
        }

        /// <summary>
        /// pa runs only when disposing from code. With false, nothing happens here.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool b) {
            if (b) {
                this.pa();
            }
        }

        public void Dispose() {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    
        static CMeldaTraCommandWindow() {
            m_bSecondCopyPressent = false;
        }
    }
}
