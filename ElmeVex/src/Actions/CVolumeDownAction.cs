using MinoBex;
using System.Windows.Forms;

namespace ElmeVex.Actions
{
    /// <summary>
    /// Changes the volume (0-100) by CVolumeUpAction.VolumeStep and leaves the mute state as it is. Bound to the
    /// numpad Subtract key, the "VolumeDown" remote code and the mouse wheel.
    /// </summary>
    class CVolumeDownAction : CAction
    {
        public CVolumeDownAction()
        {
            m_RcKey = "VolumeDown";
            m_Key = Keys.Subtract;
            m_MouseKey.m_Key = CMouseKey.EKeys.WheelDown;
        }
        public override string GetSaveName()
        {
            return "VolumeDown";
        }
        public override string GetCaption()
        {
            return "Volume down";
        }

        public override bool Execute(string/*!*/ cmd)
        {
            int v = AV.GetVolume() - CVolumeUpAction.VolumeStep;
            if (v < 0) v = 0;
            AV.SetVolume2(v, AV.GetMute());
            return true;
        }
    }
}
