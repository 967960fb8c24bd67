/*
 * Contract exposing a read-only flag and a method that takes WinForms PaintEventArgs.
 */
using System.Windows.Forms;

namespace DaldeRix.Skins
{
	public interface IOSDControl
	{
		bool UseUserPaint { get; }
		void Paint(PaintEventArgs e);
	}
}
