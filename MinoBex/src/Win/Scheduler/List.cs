/*
 * Static bridge to a native scheduler: public delegate fields let managed code receive command,
 * reminder, channel, error and list-update callbacks. schedulerInstance holds the native object,
 * Done destroys it through Module1, and LeaveControl forwards to Module1.
 */
namespace Win.Scheduler
{
    using ChFormat;
    using MinoBex;
    using System.Runtime.InteropServices;

    public class List
    {
        public static CDoCommandEvent OnDoCommand;
        public static COnError OnError;
        public static CDoRemainderEvent OnDoRemainder;
        public static CSetChannelEvent OnSetChannel;
        public static CSimpleEvent OnUpdateSchedulerList;
        internal static unsafe ObviVia.IObviVia* schedulerInstance;

        public static unsafe void Done()
        {
            if (schedulerInstance != null)
            {
                Module1.IObviVia_DestroyInstance(schedulerInstance);
                // Clearing the pointer makes a second Done call skip destruction.
                schedulerInstance = null;
            }
        }

        public static void LeaveControl()
        {
            Module1.IObviVia_LeaveControl();
        }

        /// <summary>
        /// U1 marshals the bool result as one byte when native code calls the delegate, instead of
        /// the default four-byte Win32 BOOL.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public delegate bool CDoCommandEvent(int sched_id, ECommand cmd, string param);

        [return: MarshalAs(UnmanagedType.U1)]
        public delegate bool CDoRemainderEvent(int sched_id, SReminderParams reminder_params);

        public delegate void COnError(EError er);

        [return: MarshalAs(UnmanagedType.U1)]
        public delegate bool CSetChannelEvent(int sched_id, ESetChannelMode mode, CChannelID id, CDiseqTreeItem di);

        public delegate void CSimpleEvent();
    }
}
