/*
 * One scheduler entry: what to do (m_Type), when (UTC start, duration, period and end of period),
 * on which channel or file, and progress fields such as stage and last result. It is built from a
 * native SItem, from a type and start time, or as a one-time recording. The last two set ID 0,
 * stage NotYetStarted and period Once, leaving the last and next execute times and last result at
 * their default values. Assing copies schedule settings from another item.
 */
namespace Win.Scheduler
{
    using ChFormat;
    using MinoBex;
    using System;

    public partial class Item
    {
        public CChannelID m_ChannelID;
        public CDiseqTreeItem m_DiseqTreeItem;
        public TimeSpan m_Duration;
        public string m_FileName;
        public ECommand m_FinishCommand;
        public int m_ID;
        public DateTime m_UtcLastExecute;
        public DateTime m_UtcNextExecute;
        public string m_Name;
        public string m_MsSchedulerID;
        public DateTime m_UtcEndPeriodDateTime;
        public int[] m_PeriodDays;
        public EError m_LastExecuteResult;
        public EPeriod m_Period;
        public ESetChannelMode m_SetChannelType;
        public EStage m_Stage;
        public EType m_Type;
        public DateTime m_UtcStartTime;

        /// <summary>
        /// All fields are filled by FromUnmanaged, which receives ok along with the native item.
        /// </summary>
        internal unsafe Item(ObviVia.SItem* it, bool* ok)
        {
            this.FromUnmanaged(it, ok);
        }

        public Item(EType type, DateTime start)
        {
            this.m_ID = 0;
            this.m_Type = type;
            this.m_Stage = EStage.NotYetStarted;
            this.m_UtcStartTime = start;
            this.m_Duration = TimeSpan.FromTicks(0L);
            // Only the SID of the channel ID is set here; its other members keep their current
            // values.
            this.m_ChannelID.m_SID = 0;
            this.m_DiseqTreeItem = null;
            this.m_FinishCommand = ECommand.None;
            this.m_FileName = "";
            this.m_Name = null;
            this.m_MsSchedulerID = null;
            this.m_SetChannelType = ESetChannelMode.Normal;
            this.m_Period = EPeriod.Once;
            this.m_UtcEndPeriodDateTime = DateTime.MinValue;
            this.m_PeriodDays = null;
        }

        public Item(DateTime start, TimeSpan duration, CChannelID channel, string caption, string file_name)
        {
            this.m_ID = 0;
            this.m_Type = EType.Record;
            this.m_Stage = EStage.NotYetStarted;
            this.m_UtcStartTime = start;
            this.m_Duration = duration;
            this.m_ChannelID = channel;
            this.m_DiseqTreeItem = null;
            this.m_FinishCommand = ECommand.None;
            this.m_FileName = file_name;
            this.m_Name = caption;
            this.m_MsSchedulerID = null;
            this.m_SetChannelType = ESetChannelMode.Normal;
            this.m_Period = EPeriod.Once;
            this.m_UtcEndPeriodDateTime = DateTime.MinValue;
            this.m_PeriodDays = null;
        }

        /// <summary>
        /// Copies only the schedule settings; m_ID, m_Type, m_Stage, m_MsSchedulerID, the last and
        /// next execute times and m_LastExecuteResult keep their current values, so the target
        /// keeps its identity and run state.
        /// </summary>
        public void Assing(Item sr)
        {
            this.m_UtcStartTime = sr.m_UtcStartTime;
            this.m_Duration = sr.m_Duration;
            this.m_ChannelID = sr.m_ChannelID;
            this.m_DiseqTreeItem = sr.m_DiseqTreeItem;
            this.m_FinishCommand = sr.m_FinishCommand;
            this.m_FileName = sr.m_FileName;
            this.m_Name = sr.m_Name;
            this.m_SetChannelType = sr.m_SetChannelType;
            this.m_Period = sr.m_Period;
            this.m_UtcEndPeriodDateTime = sr.m_UtcEndPeriodDateTime;
            // The array reference is copied, so both items share one m_PeriodDays array and a
            // change to its elements shows in both.
            this.m_PeriodDays = sr.m_PeriodDays;
        }
    }
}
