/*
 * Wraps a Windows Forms FlatButtonAppearance so a flat button's border and background colors can
 * be saved into a skin and restored from it. Every property reads and writes straight through to
 * the wrapped instance, so this class keeps no copy of the values. GetSkinObject takes a snapshot
 * of the properties as a SkinItemsObject. SetSkinObject raises Skining first, stops if a handler
 * cancels, writes the stored items back through the same properties, and then raises Skined.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace DaldeRix.Skins
{
	#region SkinFlatButtonAppearance class

	/// <summary>
	/// Represents a skin item of design of flat button.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class SkinFlatButtonAppearance : ISkinObject
	{
		#region Private members

		/// <summary>
		/// The wrapped appearance object; every property reads and writes go to it, so a change
		/// shows on the owning button at once.
		/// </summary>
		private FlatButtonAppearance _flat;

		#endregion

		#region Internal constructors

		/// <summary>
		/// Creates <see cref="SkinFlatButtonAppearance"/>.
		/// </summary>
		/// <param name="flat">An instanace of <see cref="FlatButtonAppearance"/>.</param>
		internal SkinFlatButtonAppearance(FlatButtonAppearance flat)
		{
			// Stored without a null check, and every property accessor dereferences it.
			_flat = flat;
		}

		#endregion

		#region Properties

		/// <summary>
		/// Gets or sets a border color appearance of flat button.
		/// </summary>
		public System.Drawing.Color BorderColor
		{
			get { return _flat.BorderColor; }
			set { _flat.BorderColor = value; }
		}

		/// <summary>
		/// Gets or sets a border color size of flat button.
		/// </summary>
		public int BorderSize
		{
			get { return _flat.BorderSize; }
			set { _flat.BorderSize = value; }
		}

		/// <summary>
		/// Gets or sets a checked background color appearance of flat button.
		/// </summary>
		public System.Drawing.Color CheckedBackColor
		{
			get { return _flat.CheckedBackColor; }
			set { _flat.CheckedBackColor = value; }
		}

		/// <summary>
		/// Gets or sets a moude down background color appearance of flat button.
		/// </summary>
		public System.Drawing.Color MouseDownBackColor
		{
			get { return _flat.MouseDownBackColor; }
			set { _flat.MouseDownBackColor = value; }
		}

		/// <summary>
		/// Gets or sets a moude over background color appearance of flat button.
		/// </summary>
		public System.Drawing.Color MouseOverBackColor
		{
			get { return _flat.MouseOverBackColor; }
			set { _flat.MouseOverBackColor = value; }
		}

		#endregion

		#region Skinning

		/// <summary>
		/// Gets a <see cref="SkinObject"/> wiche represents a current instance of class.
		/// </summary>
		/// <returns>A <see cref="SkinObject"/></returns>
		public SkinObject GetSkinObject()
		{
			// Properties are collected by the runtime type, so a subclass's extra properties are
			// included too.
			SkinObjectCollection col = SkinObject.GetSkinProperties(this.GetType(), this);
			// Wrapping as SkinItemsObject is what lets SetSkinObject cast back and read Items.
			return new SkinItemsObject(null, this.GetType(), col);
		}

		/// <summary>
		/// Sets skininng object.
		/// </summary>
		/// <param name="skinObject">An instanace of <see cref="SkinObject"/>.</param>
		public void SetSkinObject(SkinObject skinObject)
		{
			SkiningEventArgs e = new SkiningEventArgs();
			// Raised before anything changes, so a handler can set Cancel.
			OnSkining(e);
			// When cancelled, the properties are left as they are and Skined is not raised.
			if (e.Cancel)
				return;

			// A null skin object skips the property assignment but still raises Skined. A non-null
			// object that is not a SkinItemsObject makes the cast throw.
			if (skinObject != null)
				SkinObject.SetSkinProperties(this.GetType(), this, ((SkinItemsObject)skinObject).Items);

			OnSkined();
		}

		/// <summary>
		/// Occurs after skinning.
		/// </summary>
		public event SkinedHandler Skined;
		protected virtual void OnSkined()
		{
			if (Skined != null)
				Skined(this, new EventArgs());
		}

		/// <summary>
		/// Raises when changes appearance of instance before it.
		/// </summary>
		public event SkiningHandler Skining;

		/// <summary>
		/// Raises when changes appearance of instance before it.
		/// </summary>
		/// <param name="e">An instanace of <see cref="SkiningEventArgs"/>.</param>
		protected virtual void OnSkining(SkiningEventArgs e)
		{
			if (Skining != null)
				Skining(this, e);
		}

		#endregion
	}

	#endregion
}
