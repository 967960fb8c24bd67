/*
 * Kinds of recorded change; RudoNode checks for Collection to mark collection properties in its
 * description.
 */
namespace DaldeRix.SkinEditor.Design
{
	public enum RudoType
	{
		Add,
		Collection,
		Method,
		Property,
		Remove,
	}
}
