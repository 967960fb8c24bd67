/*
 * Contract for a readable and writable WinForms Padding value.
 */
using System.Windows.Forms;

namespace DaldeRix.Skins
{
	public interface IAeroControl
	{
		Padding AeroMargins { get; set; }
	} 
}
