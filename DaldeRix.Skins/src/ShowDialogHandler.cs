/*
 * Declares a parameterless delegate that returns a WinForms DialogResult to its caller.
 */
using System.Windows.Forms;

namespace DaldeRix.Skins
{
    public delegate DialogResult ShowDialogHandler();
}
