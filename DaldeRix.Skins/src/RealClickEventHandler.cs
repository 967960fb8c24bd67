/*
 * Declares a void handler taking a sender object and RealClickEventArgs.
 */
namespace DaldeRix.Skins
{
	public delegate void RealClickEventHandler(object sender, RealClickEventArgs e);

}
