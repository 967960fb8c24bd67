/*
 * Static wrapper over the native playback calls that pins strings, builds native time structures
 * and turns native time stamps into DateTime values. NavGetTimeShiftStatus fills a native status
 * record in one call and converts its four times through ConvertToDateTime. A zero native time
 * therefore becomes DateTime.MinValue, the same value the status constructor sets.
 */
namespace MinoBex
{
    using System;
    using System.Runtime.InteropServices;

    public struct CPlayback
    {
        public class CTimeShiftStatus
        {
            public DateTime m_BeginTime;
            public DateTime m_EndTime;
            public DateTime m_ViewTime;
            public DateTime m_RecordTime;
            public int m_BufferUsed;
            public bool m_bIsFilePlayback;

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
        public unsafe static bool Play(string fileName)
        {
            // The string is pinned only for this call, so the native side gets a stable pointer to
            // its characters that stops being valid once Play returns.
            fixed (char* p = fileName)
            {
                return Module1.Playback_Play(p);
            }
        }

        /// <summary>
        /// For file playback (m_bIsFilePlayback) the times carry byte offsets as file times.
        /// </summary>
        public unsafe static CTimeShiftStatus NavGetTimeShiftStatus()
        {
            TTimeShiftStatus st = new TTimeShiftStatus();
            Module1.Playback_Nav_GetTimeShiftStatus(&st);
            CTimeShiftStatus ret = new CTimeShiftStatus(true);
            ret.m_BeginTime = ConvertToDateTime(&st.m_BeginTime);
            ret.m_EndTime = ConvertToDateTime(&st.m_EndTime);
            ret.m_ViewTime = ConvertToDateTime(&st.m_ViewTime);
            ret.m_RecordTime = ConvertToDateTime(&st.m_RecordTime);
            ret.m_BufferUsed = st.m_BufferUsed;
            ret.m_bIsFilePlayback = Module1.Playback_IsFile();
            return ret;
        }

        /// <summary>
        /// Moves the view position by the given seconds, back when negative.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe static bool NavChangePosition(int seconds)
        {
            TTimeSpan t;
            // Seconds become 100-nanosecond ticks for the native time span, so -30 gives
            // -300,000,000 ticks.
            Module1.TimeSpanConstruct(&t, TimeSpan.FromSeconds(seconds).Ticks);
            return Module1.Playback_Nav_ChangePosition(t);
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
        /// Reads the first eight bytes of the native time as a file time count. Zero maps to
        /// DateTime.FromBinary(0), which equals DateTime.MinValue, and not to the converted epoch.
        /// Any other value goes through FromFileTime and comes back in local time.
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
