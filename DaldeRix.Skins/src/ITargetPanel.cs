/*
 * Internal contract, visible only inside this assembly, with one settable WinForms Control
 * property.
 */
using System.Windows.Forms;

namespace DaldeRix.Skins
{
	internal interface ITargetPanel
	{
		Control TargetPanel { get; set; }
	}
}
