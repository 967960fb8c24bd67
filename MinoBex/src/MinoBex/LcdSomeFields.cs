/*
 * Carries the text, UTC time and duration handed over through the Engine.CRequstLcdInfo delegate.
 */
namespace MinoBex
{
    using System;

    public class LcdSomeFields
    {
        public string m_Text;
        //DateTime
        public DateTime m_UtcTime;
        public TimeSpan m_Duration;
    }
}
