/*
 * Declares a void handler taking a sender object and OpeningEventArgs.
 */
namespace DaldeRix.Skins
{
	public delegate void OpeningEventHandler(object sender, OpeningEventArgs e);
}
