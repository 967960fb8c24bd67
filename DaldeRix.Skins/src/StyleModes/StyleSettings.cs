/*
 * Base class for the style settings objects. It keeps the host control the settings affect,
 * repaints that control on request, and implements ISkinObject by reading or writing the
 * subclass's skin properties through SkinObject. Loading a skin raises a cancelable Skining event
 * first and raises Skined after the properties are applied.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;

namespace DaldeRix.Skins.StyleModes
{
    /// <summary>
    /// ExpandableObjectConverter lets the property grid expand these objects into their own
    /// properties.
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public abstract class StyleSettings : ISkinObject
    {
        #region - Constructing and Destructing -
        public StyleSettings(Control hostControl)
        {
            this._hostControl = hostControl;
        }
        #endregion
        #region - Fields -
        private Control _hostControl;
        #endregion
        #region - Properties -
        protected internal virtual Control HostControl
        {
            get { return this._hostControl; }
        }
        #endregion
        #region - Events -
        public event SkinedHandler Skined;
        public event SkiningHandler Skining;
        #endregion
        #region - Methods -
        protected virtual void OnSkined()
        {
            if (this.Skined != null)
            {
                this.Skined(this, new EventArgs());
            }
        }
        protected virtual void OnSkining(SkiningEventArgs e)
        {
            if (this.Skining != null)
            {
                this.Skining(this, e);
            }
        }
        protected virtual void InvalidateHostControl()
        {
            if (this.HostControl != null)
            {
                this.HostControl.Invalidate();
            }
        }
        #endregion
        #region - ISkinObject Members -
        /// <summary>
        /// Uses the runtime type, so a subclass's properties are collected without overriding this
        /// method.
        /// </summary>
        public virtual SkinObject GetSkinObject()
        {
            Type thisType = this.GetType();
            SkinObjectCollection items = SkinObject.GetSkinProperties(thisType, this);
            return new SkinItemsObject(null, thisType, items);
        }
        /// <summary>
        /// If a handler sets Cancel, the load stops before any property changes and Skined is not
        /// raised. A skinObject that is not a SkinItemsObject fails the cast with
        /// InvalidCastException.
        /// </summary>
        public virtual void SetSkinObject(SkinObject skinObject)
        {
            SkiningEventArgs e = new SkiningEventArgs();
            this.OnSkining(e);
            if (e.Cancel) return;
            SkinItemsObject skinItems = (SkinItemsObject)skinObject;
            SkinObject.SetSkinProperties(this.GetType(), this, skinItems.Items);
            this.OnSkined();
        }
        #endregion
    }
}
