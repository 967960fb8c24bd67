/*
 * Delegate signature for handlers that receive ComponentHostEventArgs.
 */
namespace DaldeRix.SkinEditor.Design
{
	public delegate void ComponentHostEventHandler(object sender, ComponentHostEventArgs e);
}
