using System;

namespace DaldeRix.Skins
{
	/// <summary>
	/// Summary description for CreateNodeCollectionException.
	/// </summary>
	public class CreateNodeCollectionException : Exception
	{
		/// <summary>
		/// Thrown when CreateNodeCollection returns null.
		/// </summary>
		public CreateNodeCollectionException() : base("CreateNodeCollection must not return null.")
		{
		}
	}
}
