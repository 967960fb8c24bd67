using System;

namespace DaldeRix.Skins
{
	/// <summary>
	/// A type named in a skin file that carries this attribute is replaced by RealType when the
	/// skin is read.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
	public class RealTypeAttribute : Attribute
	{
		private Type _realType;

		public RealTypeAttribute(Type realType)
		{
			_realType = realType;
		}

		public Type RealType
		{
			get { return _realType; }
		}
	}
}
