/*
 * Declares a handler that takes a WinForms Message by reference, so the caller sees any changes
 * the handler makes to it.
 */
namespace DaldeRix.Skins
{
	public delegate void WndProcHandler(ref System.Windows.Forms.Message m);
}
