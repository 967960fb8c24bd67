/*
 * Delegate for RudoNodeCollection's internal Added and Removed events.
 */
namespace DaldeRix.SkinEditor.Design
{
public delegate void RudoNodeEventHandler(object sender, RudoNodeEventArgs e);
}
