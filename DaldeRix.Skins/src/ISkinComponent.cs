/*
 * Contract with one method returning an array of System.ComponentModel Component objects.
 */
using System.ComponentModel;

namespace DaldeRix.Skins
{
	public interface ISkinComponent
	{
		Component[] GetSkinComponents();
	}
}
