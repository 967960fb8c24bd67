/*
 * Contract with one method that receives a previous component as a plain object.
 */
namespace DaldeRix.Skins
{
	public interface IInitializeForEditor
	{
		void InitializeForEditor(object oldComponent);
	}
}
