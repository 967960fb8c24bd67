/*
 * Defines two options, Classic with value 0 and Multi with value 1.
 */
namespace DaldeRix.Skins
{
	public enum TreeViewMultiSelect
	{
		Classic,
		Multi
	}
}
