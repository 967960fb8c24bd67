/*
 * Delegate signature for handlers of RudoTree's Done event.
 */
namespace DaldeRix.SkinEditor.Design
{
	public delegate void DoneEventHandler(object sender, DoneEventArgs e);
}
