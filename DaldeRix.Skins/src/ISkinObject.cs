/*
 * Contract that pairs getting and setting a SkinObject with two events, Skined and Skining.
 */
namespace DaldeRix.Skins
{
	public interface ISkinObject
	{
		SkinObject GetSkinObject();
		void SetSkinObject(SkinObject skinObject);

		event SkinedHandler Skined;
		event SkiningHandler Skining;
	}
}
