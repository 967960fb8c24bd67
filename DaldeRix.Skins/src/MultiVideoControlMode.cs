/*
 * Defines two options, OneMain with value 0 and Table with value 1.
 */
namespace DaldeRix.Skins
{
    public enum MultiVideoControlMode
    {
		OneMain,
		Table
	}
}
