/*
 * Contract with one void method taking WinForms PaintEventArgs.
 */
using System.Windows.Forms;

namespace DaldeRix.Skins
{
	public interface ISkinPaintControl
	{
		void SkinPaintControl_OnMyPaint(PaintEventArgs e);
	}
}
