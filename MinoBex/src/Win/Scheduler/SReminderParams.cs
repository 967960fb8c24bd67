/*
 * Describes one reminder by its channel, text, UTC start time and duration; no logic acts on it.
 */
namespace Win.Scheduler {
    using System;
    using MinoBex;

    public class SReminderParams {
        public CChannelID m_ChannelID;
        public string m_Text;
        //DateTime
        public DateTime m_UtcStartTime;
        public TimeSpan m_Duration;
    }
}
