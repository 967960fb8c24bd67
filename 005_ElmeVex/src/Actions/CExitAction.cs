using MinoBex;
using System.Windows.Forms;

namespace ElmeVex.Actions
{
    /// <summary>
    /// Bound to the X key and the "Exit" remote code.
    /// </summary>
    class CExitAction : CAction
    {
        public CExitAction()
        {
            m_RcKey = "Exit";
            m_Key = Keys.X;
        }
        public override string GetSaveName()
        {
            return "Exit";
        }   
        public override string GetCaption()
        {
            return "Exit";
        }

        public override bool Execute(string/*!*/ cmd)
        {
            // Only asks the message loop to end. Forms close after this method returns.
            Application.Exit();
            return true;
        }

    }
}
