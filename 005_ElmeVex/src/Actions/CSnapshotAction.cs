using MinoBex;
using System.Windows.Forms;
#pragma warning disable 0169
namespace ElmeVex.Actions
{
    /// <summary>
    /// Has no default key, remote code or mouse binding, so it runs only through a user binding or
    /// a command line.
    /// </summary>
    class CSnapshotAction : CAction
    {
        public CSnapshotAction()
        {

        }
        public override string GetSaveName()
        {
            return "ScreenShot";
        }
        public override string GetCaption()
        {
            return "Screen shot";
        }

        /// <summary>
        /// Execute ignores the parameter.
        /// </summary>
        public override bool Execute(string/*!*/ cmd)
        {
            Application.Exit();
            return true;
        }

    }
}
