using MinoBex;
using System.Windows.Forms;

namespace ElmeVex.Actions
{
    /// <summary>
    /// Changes the volume (0-100) by VolumeStep and leaves the mute state as it is. Bound to the
    /// numpad Add key, the "VolumeUp" remote code and the mouse wheel.
    /// </summary>
    class CVolumeUpAction : CAction
    {
        public const int VolumeStep = 5;

        public CVolumeUpAction()
        {
            m_RcKey = "VolumeUp";
            m_Key = Keys.Add;
            m_MouseKey.m_Key = CMouseKey.EKeys.WheelUp;
        }
        public override string GetSaveName()
        {
            return "VolumeUp";
        }
        public override string GetCaption()
        {
            return "Volume up";
        }

        public override bool Execute(string/*!*/ cmd)
        {
            int v = AV.GetVolume() + VolumeStep;
            if (v > 100) v = 100;
            AV.SetVolume2(v, AV.GetMute());
            return true;
        }
    }
}
