/*
 * Plain settings for scheduler start-up, holding a data path, mode values and login credentials,
 * with no logic.
 */
namespace Win.Scheduler
{
    public class SInitParams
    {
        public string m_DataPath;
        public bool m_PipMode;
        public ESchedulerMode m_Mode;
        public string m_Login;
        public string m_Password;
    }
}
