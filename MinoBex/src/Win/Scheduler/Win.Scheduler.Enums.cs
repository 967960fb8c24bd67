namespace Win.Scheduler
{
    using System;
    using MinoBex;

    // Managed mirrors of the scheduler service's enums (ObviVia): values are cast across unchanged.
    // Only the values this product names are listed.
    public enum ECommand { None = 0 }
    public enum EError { }
    public enum EPeriod { Once = 0 }
    public enum ESetChannelMode { Normal = 0 }
    public enum EStage { NotYetStarted = 0 }
    public enum EType { Record = 0 }
    public enum ESchedulerMode { }

    public partial class Item
    {
        /// <summary>
        /// Copies a scheduler record; its strings and day list stay the scheduler's. The record
        /// carries no DiSEqC data, so m_DiseqTreeItem is null. A zero time gives DateTime.MinValue.
        /// </summary>
        internal unsafe void FromUnmanaged(ObviVia.SItem* it, bool* ok)
        {
            this.m_ID = it->m_ID;
            this.m_Type = (EType)it->m_Type;
            this.m_Stage = (EStage)it->m_Stage;
            this.m_Period = (EPeriod)it->m_Period;
            this.m_SetChannelType = (ESetChannelMode)it->m_SetChannelType;
            this.m_FinishCommand = (ECommand)it->m_FinishCommand;
            this.m_LastExecuteResult = (EError)it->m_LastExecuteResult;
            this.m_ChannelID = new CChannelID(&it->m_ChannelID);
            this.m_DiseqTreeItem = null;
            this.m_UtcStartTime = FromFileTime(it->m_UtcStartTime);
            this.m_UtcLastExecute = FromFileTime(it->m_UtcLastExecute);
            this.m_UtcNextExecute = FromFileTime(it->m_UtcNextExecute);
            this.m_UtcEndPeriodDateTime = FromFileTime(it->m_UtcEndPeriodDateTime);
            this.m_Duration = TimeSpan.FromTicks(it->m_Duration.m_Value);
            this.m_Name = (it->m_Name == null) ? null : new string(it->m_Name);
            this.m_FileName = (it->m_FileName == null) ? null : new string(it->m_FileName);
            this.m_MsSchedulerID = (it->m_MsSchedulerID == null) ? null : new string(it->m_MsSchedulerID);
            this.m_PeriodDays = new int[it->m_PeriodDayCount];
            for (int i = 0; i < it->m_PeriodDayCount; i++)
            {
                this.m_PeriodDays[i] = it->m_PeriodDays[i];
            }
            *ok = true;
        }

        private static DateTime FromFileTime(TDateTime t)
        {
            return (t.m_Value == 0) ? DateTime.MinValue : DateTime.FromFileTimeUtc(t.m_Value);
        }
    }
}
