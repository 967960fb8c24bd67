/*
 * Delegate signature for handlers that receive ServiceAddedEventArgs.
 */
namespace DaldeRix.SkinEditor.Design
{
	public delegate void ServiceAddedEventHandler(object sender, ServiceAddedEventArgs e);
}
