/*
 * Holds one mouse binding and turns it into display text taken from the localized resources.
 */
using ElmeVex.Properties;

namespace ElmeVex.Actions
{
    /// <summary>
    /// Mouse binding of an action: the button or wheel event and a modifier flag, which both must
    /// match.
    /// </summary>
    class CMouseKey
    {
        /// <summary>
        /// The enum has no plain left click, and None, the default, means no mouse binding.
        /// </summary>
        public enum EKeys { None, LeftDbl, Middle, MiddleDbl, XButton1, XButton1Dbl, XButton2, XButton2Dbl, WheelUp, WheelDown }

        public EKeys m_Key = EKeys.None;
        public int m_Flag = 0;

        public override string ToString()
        {
            switch (m_Key)
            {
                case EKeys.LeftDbl: return Resources.LeftButtonDoubleClick;
                case EKeys.Middle: return Resources.MiddleButtonClick;
                case EKeys.MiddleDbl: return Resources.MiddleButtonDoubleClick;
                case EKeys.XButton1: return Resources.XButton1click;
                case EKeys.XButton1Dbl: return Resources.XButton1DoubleClick;
                case EKeys.XButton2: return Resources.XButton2click;
                case EKeys.XButton2Dbl: return Resources.XButton2DoubleClick;
                case EKeys.WheelUp: return Resources.MouseWheelUp;
                case EKeys.WheelDown: return Resources.MouseWheelDown;
            }
            // None and any value outside the enum give an empty string, which shows as a blank
            // mouse label.
            return "";
        }
    }
}
