namespace MinoBex
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Static-only holder for file and timeshift playback calls.
    /// </summary>
    public struct CPlayback
    {
        public class CTimeShiftStatus
        {
            public DateTime m_BeginTime;
            public DateTime m_EndTime;
            public DateTime m_ViewTime;
            public DateTime m_RecordTime;
            public int m_BufferUsed;

            /// <summary>
            /// All four times start at DateTime.MinValue and buffer use starts at zero, whatever
            /// the argument.
            /// </summary>
            public CTimeShiftStatus([MarshalAs(UnmanagedType.U1)] bool reset)
            {
                this.m_RecordTime = DateTime.MinValue;
                this.m_BeginTime = DateTime.MinValue;
                this.m_EndTime = DateTime.MinValue;
                this.m_ViewTime = DateTime.MinValue;
                this.m_BufferUsed = 0;
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool IsRun()
        {
            bool ret = Module1.Playback_IsFile();
            return ret;
        }

        public static void Pause()
        {
            Module1.Playback_Pause();
        }

        public static void Stop()
        {
            Module1.Playback_Stop();
        }
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool NavToEnd()
        {
            bool ret = Module1.Playback_Last();
            return ret;
        }
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool NavToBegin()
        {
            bool ret = Module1.Playback_First();
            return ret;
        }
        /// <summary>
        /// Reads the first eight bytes of the native time as a Windows file time. A raw zero maps
        /// to tick zero, which equals DateTime.MinValue, instead of the file-time epoch in local
        /// time. Empty times then match the defaults above.
        /// </summary>
        internal unsafe static DateTime ConvertToDateTime(TDateTime* ft)
        {
            DateTime ret;
            if (*(long*)ft == 0) {
                ret = DateTime.FromBinary(0L);
            }else {
                ret = DateTime.FromFileTime(*(long*)ft);
            }
            return ret;
        }
    }
}
