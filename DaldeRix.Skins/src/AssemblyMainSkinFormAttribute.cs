using System;
using System.Windows.Forms;

namespace DaldeRix.Skins
{
	/// <summary>
	/// Attribute used to specify skin form to use in all library controls that inherit SkinForm.
	/// </summary>
	/// <example>
	/// [assembly: AssemblyMainSkinForm(typeof(MainForm))]
	/// </example>
	[AttributeUsage(AttributeTargets.Assembly, AllowMultiple = false)]
	public class AssemblyMainSkinFormAttribute: Attribute
	{
		private Type _skinFormType;

		public AssemblyMainSkinFormAttribute(Type skinForType)
		{
			// IsSubclassOf is false for the type itself, so SkinForm is allowed explicitly; any
			// other type throws once the attribute is read through reflection.
			if (skinForType != typeof(SkinForm) && !skinForType.IsSubclassOf(typeof(SkinForm)))
			{
				throw new AssemblyMainSkinFormException("Form '" + skinForType.FullName + "' is not inherited from SkinForm.");
			}
			_skinFormType = skinForType;
		}

		public Type SkinFormType
		{
			get { return _skinFormType; }
		}
	}
}
