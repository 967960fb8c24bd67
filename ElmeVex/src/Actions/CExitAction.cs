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
            // Closes the main window, which ends the message loop. Its FormClosed saves the layout;
            // Mono's Application.Exit raises FormClosing alone.
            Application.OpenForms[0].Close();
            return true;
        }

    }
}
