using ChListFormat;
using System;
using System.Collections.Generic;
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

        /// <summary>
        /// Every event the engine has reported, with its channel.
        /// </summary>
        private static List<KeyValuePair<CChannelID, CEPGEvent2>> m_Events = new List<KeyValuePair<CChannelID, CEPGEvent2>>();

        //===========================================
        /// <summary>
        /// The engine reports each received event here. An event of the same channel and start
        /// time takes the new text (AssignEvent); any other is kept as new. Then
        /// OnEpgRecordUpdate is raised.
        /// </summary>
        internal static void EpgRecordReceived(CChannelID id, CEPGEvent2 evt)
        //===========================================
        {
            lock (m_Events)
            {
                int i = m_Events.FindIndex(e => e.Key.CompareID(id) == 0 && e.Value.m_UtcTime == evt.m_UtcTime);
                if (i >= 0)
                    m_Events[i].Value.AssignEvent(evt);
                else
                    m_Events.Add(new KeyValuePair<CChannelID, CEPGEvent2>(id, evt));
            }
            if (OnEpgRecordUpdate != null)
                OnEpgRecordUpdate(id, evt);
        }

        //===========================================
        /// <summary>
        /// The event of the channel running at the given UTC time, or null.
        /// </summary>
        internal static CEPGEvent2 FindEvent(CChannelID id, DateTime utc)
        //===========================================
        {
            lock (m_Events)
            {
                foreach (KeyValuePair<CChannelID, CEPGEvent2> e in m_Events)
                {
                    if (e.Key.CompareID(id) == 0 && e.Value.m_UtcTime <= utc && utc < e.Value.m_UtcTime + e.Value.m_Duration)
                        return e.Value;
                }
            }
            return null;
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
