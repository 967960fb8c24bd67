/*
 * Builds the designer-serializable tree of menu style settings. A MenuViewStyleSettings bound to a
 * MenuView owns three MenuStyleSettings for the main, small and sub menus, and each of those owns
 * three MenuNodeStyleSettings for the disabled, normal and selected states. Every level exposes
 * its children as read-only properties marked for content serialization, so the designer writes
 * out the children's properties instead of replacing the objects. Whether anything is written is
 * decided bottom-up: each private ShouldSerialize method asks its child's ShouldSerializeThis, and
 * ShouldSerializeThis at each level ORs the answers of its three children.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Design;
using DaldeRix.Skins.StyleModes;

namespace DaldeRix.Skins.StyleModes
{
    public class MenuStyleSettings : StyleSettings
    {
        #region - Constructing and Destructing -
        /// <summary>
        /// The host control comes from the owner, so every settings object under one menu view ends
        /// up with the MenuView as host, and a null owner throws NullReferenceException before the
        /// body runs. Only the Selected node gets defaults here: a gradient from opaque white to
        /// half-transparent gray (alpha 128) at 90 degrees, with black text. Normal and Disabled
        /// keep whatever MenuNodeStyleSettings starts with.
        /// </summary>
        public MenuStyleSettings(MenuViewStyleSettings owner)
            :
            base(owner.HostControl)
        {
            this._owner = owner;
            this._normal = new MenuNodeStyleSettings(this);
            this._disabled = new MenuNodeStyleSettings(this);
            this._selected = new MenuNodeStyleSettings(this);
            this._selected.DefaultBackColor1 = Color.White;
            this._selected.DefaultBackColor2 = Color.FromArgb(128, 128, 128, 128);
            this._selected.DefaultBackAngle = 90;
            this._selected.DefaultForeColor = Color.Black;
        }
        #endregion
        #region - Fields -
        private MenuNodeStyleSettings _disabled;
        private MenuNodeStyleSettings _normal;
        private MenuNodeStyleSettings _selected;
        private MenuViewStyleSettings _owner;
        #endregion
        #region - Properties -
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public MenuNodeStyleSettings Disabled
        {
            get { return this._disabled; }
        }
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public MenuNodeStyleSettings Normal
        {
            get { return this._normal; }
        }
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public MenuNodeStyleSettings Selected
        {
            get { return this._selected; }
        }
        #endregion
        #region - Methods -
        /// <summary>
        /// The WinForms designer serializer finds this method through the
        /// ShouldSerialize&lt;PropertyName&gt; naming pattern, which also works on private members.
        /// Returning false keeps Disabled out of the generated code.
        /// </summary>
        private bool ShouldSerializeDisabled()
        {
            return Disabled.ShouldSerializeThis();
        }
        private bool ShouldSerializeNormal()
        {
            return Normal.ShouldSerializeThis();
        }
        private bool ShouldSerializeSelected()
        {
            return Selected.ShouldSerializeThis();
        }
        /// <summary>
        /// Returns true as soon as any of the three states has something to write. The ||
        /// short-circuits, so later states are not asked once one of them answers true.
        /// MenuViewStyleSettings calls this through its own ShouldSerialize methods.
        /// </summary>
        internal bool ShouldSerializeThis()
        {
            return this.ShouldSerializeDisabled() || this.ShouldSerializeNormal() || this.ShouldSerializeSelected();
        }
        #endregion
    }
    public class MenuViewStyleSettings : StyleSettings
    {
        #region - Constructing and Destructing -
        /// <summary>
        /// The three menu settings objects are created once here and are never replaced, because
        /// their properties have no setters. Each one receives this object as its owner.
        /// </summary>
        public MenuViewStyleSettings(MenuView menuView)
            :
            base(menuView)
        {
            this._mainMenu = new MenuStyleSettings(this);
            this._smallMenu = new MenuStyleSettings(this);
            this._subMenu = new MenuStyleSettings(this);
        }
        #endregion
        #region - Fields -
        private MenuStyleSettings _mainMenu;
        private MenuStyleSettings _smallMenu;
        private MenuStyleSettings _subMenu;
        #endregion
        #region - Properties -
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public MenuStyleSettings MainMenu
        {
            get { return this._mainMenu; }
        }
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public MenuStyleSettings SmallMenu
        {
            get { return this._smallMenu; }
        }
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public MenuStyleSettings SubMenu
        {
            get { return this._subMenu; }
        }
        #endregion
        #region - Methods -
        private bool ShouldSerializeMainMenu()
        {
            return this.MainMenu.ShouldSerializeThis();
        }
        private bool ShouldSerializeSmallMenu()
        {
            return this.SmallMenu.ShouldSerializeThis();
        }
        private bool ShouldSerializeSubMenu()
        {
            return this.SubMenu.ShouldSerializeThis();
        }
        internal bool ShouldSerializeThis()
        {
            return this.ShouldSerializeMainMenu() || this.ShouldSerializeSmallMenu() || this.ShouldSerializeSubMenu();
        }
        #endregion
    }
}
