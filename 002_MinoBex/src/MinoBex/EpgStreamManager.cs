using ChListFormat;
using System.Runtime.InteropServices;

 
namespace MinoBex
{
	public class EPGStreamManager
	{
		//===========================================
		public static COnEpgRecordUpdate OnEpgRecordUpdate = null; 
        /// <summary>
        /// Receives the channel and the updated event; it is a static field, so only one subscriber
        /// is active at a time.
        /// </summary>
        public delegate void COnEpgRecordUpdate(CChannelID p0, CEPGEvent2 p1);

        //===========================================           
        public static void SetCallbackFunc(COnEpgRecordUpdate f)
        //===========================================
        {
            // Replaces any earlier callback; passing null turns updates off.
            OnEpgRecordUpdate = f;
        }

        //===========================================
        public static void EnableAllEventsMode([MarshalAs(UnmanagedType.U1)] bool enable)
        //===========================================
        {
            // Switches the engine between sending all events and its default event set.
            Module1.Epg_EnableStream(enable);
        }
	}
}
