using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace DaldeRix.Skins
{
	/// <summary>
	/// Skin flat button appearance class.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class SkinFlatButtonAppearance : ISkinObject
	{
        #region SkinFlatButtonAppearance

        /// <summary>FlatButtonAppearance</summary>
        private FlatButtonAppearance _flat;

        /// <summary>
        /// Internal constructor.
        /// </summary>
        /// <param name="flat">flat button appearance</param>
        internal SkinFlatButtonAppearance(FlatButtonAppearance flat)
		{
			// Holds no state of its own. Every property reads and writes flat directly, so changes
			// apply to the wrapped appearance at once.
			_flat = flat;
		}

		/// <summary>
		///     Border color of the button.
		/// </summary>
		public Color BorderColor
		{
			get
			{
				return _flat.BorderColor;
			}
			set
			{
				_flat.BorderColor = value;
            }
		}

		/// <summary>
		///     Border size of the button in pixels.
		/// </summary>
		public int BorderSize
		{
			get
			{
				return _flat.BorderSize;
			}
			set
			{
				_flat.BorderSize = value;
			}

		}

		/// <summary>
		///     Button background color when the button is in the checked state.
		/// </summary>
		public Color CheckedBackColor
		{
			get
			{
				return _flat.CheckedBackColor;
			}
			set
			{
				_flat.CheckedBackColor = value;
            }
		}

		/// <summary>
		///     Button background color to display when the user clicks the control
		///     with the mouse.
		/// </summary>
		public Color MouseDownBackColor
		{
			get
			{
				return _flat.MouseDownBackColor;
			}
			set
			{
				_flat.MouseDownBackColor = value;
			}

		}

		/// <summary>
		///     Color of the background of a control when the mouse pointer is positioned over it.
		/// </summary>
		public Color MouseOverBackColor
		{
			get
			{
				return _flat.MouseOverBackColor;
            }
			set
			{
				_flat.MouseOverBackColor = value;
			}

		}

        #endregion

        //-------

        #region ISkinObject メンバ

        /// <summary> SkinObject
        /// </summary>
        public SkinObject GetSkinObject()
        {
            SkinObjectCollection properties = SkinObject.GetSkinProperties(this.GetType(), this);
            // The returned object wraps the property collection read for this type and instance,
            // with no name.
            return new SkinItemsObject(null, this.GetType(), properties);
        }

        /// <summary>
        /// SetSkinObject
        /// </summary>
        /// <param name="skinObject">skin object</param>
        public void SetSkinObject(SkinObject skinObject)
        {
            // Skining is raised before any change. If a handler sets Cancel, nothing is applied
            // and Skined is not raised.
            SkiningEventArgs args = new SkiningEventArgs();
            OnSkining(args);
            if (args.Cancel)
                return;

            // A null skinObject applies nothing but still raises Skined. A non-null one must be a
            // SkinItemsObject or the cast throws.
            if (skinObject != null)
                SkinObject.SetSkinProperties(this.GetType(), this, ((SkinItemsObject)skinObject).Items);
			
            OnSkined();
        }
        #endregion

        #region event

        /// <summary>Skined event.</summary>
        public event SkinedHandler Skined;

        /// <summary>
        /// ISkinObject Skined
        /// </summary>
        protected virtual void OnSkined()
        {
            if (Skined != null)
            {
                Skined(this, new EventArgs());
            }
        }

        /// <summary>Skining event.</summary>
        public event SkiningHandler Skining;

        /// <summary>
        /// ISkinObject Skining
        /// </summary>
        /// <param name="e">SkiningEventArgs</param>
        protected virtual void OnSkining(SkiningEventArgs e)
        {
            if (Skining != null)
            {
                Skining(this, e);
            }
        }
        #endregion
    }
}
