using MinoBex;
using System.Windows.Forms;

namespace ElmeVex.Actions
{
    /// <summary>
    /// Switches the sound off and on; the volume level is kept. Bound to M and the "Mute" remote
    /// code.
    /// </summary>
    class CMuteAction : CAction
    {
        public CMuteAction()
        {
            m_RcKey = "Mute";
            m_Key = Keys.M;
        }
        public override string GetSaveName()
        {
            return "Mute";
        }
        public override string GetCaption()
        {
            return "Mute";
        }

        public override bool Execute(string/*!*/ cmd)
        {
            // The engine reports the new state back through Engine.OnUpdateMuteAndVolume.
            AV.SetVolume2(AV.GetVolume(), !AV.GetMute());
            return true;
        }
    }
}
