using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;

namespace DaldeRix.Skins
{
    /// <summary>
    /// Menu item whose arrow, check image, state colours and text visibility come from a skin. An
    /// item without its own InheriteFrom takes them from the default item of its drop-down, of its
    /// owner item or of the menu strip (see GetInheriteFrom).
    /// </summary>
    [ToolboxBitmap(typeof(ToolStripMenuItem))]
    public class SkinToolStripMenuItem : ToolStripMenuItem, ISkinComponent, ISkinObject, ISkinItems, IDropDownSkined
    {
        SkinToolStripMenuItem _inheriteFrom;
        SkinToolStripMenuItem _defaultSubItemInheriteFrom;

        Image _itemArrowImage;
        Image _itemCheckImage;
        bool _itemTextVisible = true;
        Padding _backgroundPadding = Padding.Empty;

        Color _itemNormalColor = Color.Empty;
        Color _itemActiveColor = Color.Empty;
        Color _itemPressedColor = Color.Empty;
        Color _itemBorderColor = Color.Black;
        Color _itemNormalTextColor = SystemColors.ControlText;
        Color _itemActiveTextColor = SystemColors.HighlightText;
        Color _itemPressedTextColor = SystemColors.HighlightText;

        // The drop-down made by CreateDefaultDropDown; it follows the owner's drop-down look.
        SkinToolStripDropDownMenu _defaultDropDown;
        bool _lookChanged;
        object _skinSource;

        public SkinToolStripMenuItem()
        {
        }

        public SkinToolStripMenuItem(string text, Image image, EventHandler onClick)
            : base(text, image, onClick)
        {
        }

        #region ToolStripItem properties supported

        [SkinProperty(false)]
        public new string AccessibleDescription
        {
            get { return base.AccessibleDescription; }
            set { base.AccessibleDescription = value; }
        }

        [SkinProperty(false)]
        public new string AccessibleName
        {
            get { return base.AccessibleName; }
            set { base.AccessibleName = value; }
        }

        [SkinProperty(false)]
        public new AccessibleRole AccessibleRole
        {
            get { return base.AccessibleRole; }
            set { base.AccessibleRole = value; }
        }

        [SkinProperty(false)]
        public new bool Checked
        {
            get { return base.Checked; }
            set { base.Checked = value; }
        }

        [SkinProperty(false)]
        public new bool CheckOnClick
        {
            get { return base.CheckOnClick; }
            set { base.CheckOnClick = value; }
        }

        [SkinProperty(false)]
        public new CheckState CheckState
        {
            get { return base.CheckState; }
            set { base.CheckState = value; }
        }

        [SkinProperty(false)]
        public new bool DoubleClickEnabled
        {
            get { return base.DoubleClickEnabled; }
            set { base.DoubleClickEnabled = value; }
        }

        // the default one must not be changed
        [SkinProperty(false)]
        public new ToolStripDropDown DropDown
        {
            get { return base.DropDown; }
            set { base.DropDown = value; }
        }

        [SkinProperty(false)]
        public override bool Enabled
        {
            get { return base.Enabled; }
            set { base.Enabled = value; }
        }

        [SkinProperty(false)]
        public new MergeAction MergeAction
        {
            get { return base.MergeAction; }
            set { base.MergeAction = value; }
        }

        [SkinProperty(false)]
        public new int MergeIndex
        {
            get { return base.MergeIndex; }
            set { base.MergeIndex = value; }
        }

        [SkinProperty(false)]
        public new ToolStripItemOverflow Overflow
        {
            get { return base.Overflow; }
            set { base.Overflow = value; }
        }

        [SkinProperty(false)]
        public override RightToLeft RightToLeft
        {
            get { return base.RightToLeft; }
            set { base.RightToLeft = value; }
        }

        [SkinProperty(false)]
        public new bool RightToLeftAutoMirrorImage
        {
            get { return base.RightToLeftAutoMirrorImage; }
            set { base.RightToLeftAutoMirrorImage = value; }
        }

        [SkinProperty(false)]
        public new string ShortcutKeyDisplayString
        {
            get { return base.ShortcutKeyDisplayString; }
            set { base.ShortcutKeyDisplayString = value; }
        }

        [SkinProperty(false)]
        public new Keys ShortcutKeys
        {
            get { return base.ShortcutKeys; }
            set { base.ShortcutKeys = value; }
        }

        [SkinProperty(false)]
        public new bool ShowShortcutKeys
        {
            get { return base.ShowShortcutKeys; }
            set { base.ShowShortcutKeys = value; }
        }

        [SkinProperty(false)]
        public new object Tag
        {
            get { return base.Tag; }
            set { base.Tag = value; }
        }

        [SkinProperty(false)]
        public override string Text
        {
            get { return base.Text; }
            set { base.Text = value; }
        }

        [SkinProperty(false)]
        public new string ToolTipText
        {
            get { return base.ToolTipText; }
            set { base.ToolTipText = value; }
        }

        [SkinProperty(false)]
        public new bool Visible
        {
            get { return base.Visible; }
            set { base.Visible = value; }
        }

        #endregion

        #region Inheriting properties

        /// <summary>
        /// Padding between the item bounds and the background built by GetBackground.
        /// </summary>
        [SkinProperty]
        public Padding BackgroundPadding
        {
            get { return _backgroundPadding; }
            set
            {
                if (_backgroundPadding != value)
                {
                    _backgroundPadding = value;
                    Invalidate();
                }
            }
        }

        [SkinProperty]
        [DefaultValue(null)]
        public Image ItemArrowImage
        {
            get { return _itemArrowImage; }
            set
            {
                if (_itemArrowImage != value)
                {
                    _itemArrowImage = value;
                    Invalidate();
                }
            }
        }

        [SkinProperty]
        [DefaultValue(null)]
        public Image ItemCheckImage
        {
            get { return _itemCheckImage; }
            set
            {
                if (_itemCheckImage != value)
                {
                    _itemCheckImage = value;
                    if (Checked)
                        Invalidate();
                }
            }
        }

        [SkinProperty]
        [DefaultValue(true)]
        public bool ItemTextVisible
        {
            get { return _itemTextVisible; }
            set
            {
                if (_itemTextVisible != value)
                {
                    _itemTextVisible = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Background while the item is neither selected nor pressed; Color.Empty draws none.
        /// </summary>
        [SkinProperty]
        public Color ItemNormalColor
        {
            get { return _itemNormalColor; }
            set { _itemNormalColor = value; Invalidate(); }
        }

        /// <summary>
        /// Background while the cursor is over the item; Color.Empty draws none.
        /// </summary>
        [SkinProperty]
        public Color ItemActiveColor
        {
            get { return _itemActiveColor; }
            set { _itemActiveColor = value; Invalidate(); }
        }

        /// <summary>
        /// Background while the item is pressed (its drop-down is open); Color.Empty draws none.
        /// </summary>
        [SkinProperty]
        public Color ItemPressedColor
        {
            get { return _itemPressedColor; }
            set { _itemPressedColor = value; Invalidate(); }
        }

        /// <summary>
        /// Frame of the active or pressed background; Color.Empty draws none.
        /// </summary>
        [SkinProperty]
        public Color ItemBorderColor
        {
            get { return _itemBorderColor; }
            set { _itemBorderColor = value; Invalidate(); }
        }

        [SkinProperty]
        public Color ItemNormalTextColor
        {
            get { return _itemNormalTextColor; }
            set { _itemNormalTextColor = value; Invalidate(); }
        }

        [SkinProperty]
        public Color ItemActiveTextColor
        {
            get { return _itemActiveTextColor; }
            set { _itemActiveTextColor = value; Invalidate(); }
        }

        [SkinProperty]
        public Color ItemPressedTextColor
        {
            get { return _itemPressedTextColor; }
            set { _itemPressedTextColor = value; Invalidate(); }
        }

        /// <summary>
        /// Specifies to which SkinToolStripMenuItem properties to refer to.
        /// </summary>
        [DefaultValue(null)]
        [Editor(typeof(SkinInheriteUITypeEditor), typeof(UITypeEditor))]
        [SkinReferenceComponent]
        public SkinToolStripMenuItem InheriteFrom
        {
            get { return _inheriteFrom; }
            set
            {
                if (_inheriteFrom != value)
                {
                    _inheriteFrom = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// The item the sub-items without their own InheriteFrom refer to.
        /// </summary>
        [DefaultValue(null)]
        [Editor(typeof(SkinInheriteUITypeEditor), typeof(UITypeEditor))]
        [SkinReferenceComponent]
        public SkinToolStripMenuItem DefaultSubItemInheriteFrom
        {
            get { return _defaultSubItemInheriteFrom; }
            set
            {
                if (_defaultSubItemInheriteFrom != value)
                {
                    _defaultSubItemInheriteFrom = value;
                    if (HasDropDownItems)
                        DropDown.Invalidate();
                }
            }
        }

        #endregion

        /// <summary>
        /// Returns the real InheriteFrom: the item's own InheriteFrom, else the DefaultInheriteFrom
        /// of its drop-down, else the DefaultSubItemInheriteFrom of its owner item, else the
        /// DefaultMenuItem of the strip the menu hangs from, followed until an item refers to none
        /// or to itself. A null item gives null.
        /// </summary>
        internal static SkinToolStripMenuItem GetInheriteFrom(SkinToolStripMenuItem item)
        {
            if (item == null)
                return null;

            SkinToolStripMenuItem from = item.InheriteFrom;

            if (from == null && item.Owner is ISkinToolStripDropDownMenuItem)
                from = ((ISkinToolStripDropDownMenuItem)item.Owner).DefaultInheriteFrom;

            if (from == null && item.OwnerItem is ISkinItems)
                from = ((ISkinItems)item.OwnerItem).DefaultSubItemInheriteFrom;

            if (from == null && GetRootStrip(item) is ISkinDefaultItems)
                from = ((ISkinDefaultItems)GetRootStrip(item)).DefaultMenuItem;

            if (from == null || from == item)
                return item;

            return GetInheriteFrom(from);
        }

        /// <summary>
        /// The strip at the top of the drop-down chain the item sits in.
        /// </summary>
        internal static ToolStrip GetRootStrip(ToolStripItem item)
        {
            ToolStrip strip = item.Owner;
            while (strip is ToolStripDropDown && ((ToolStripDropDown)strip).OwnerItem != null)
                strip = ((ToolStripDropDown)strip).OwnerItem.Owner;
            return strip;
        }

        /// <summary>
        /// Builds the background for the current state from the inherited item's colours, sized
        /// to the item less BackgroundPadding. The caller owns the bitmap. Null when the state has
        /// no colour or the item is disabled.
        /// </summary>
        public Image GetBackground()
        {
            SkinToolStripMenuItem item = GetInheriteFrom(this);

            Color back;
            if (!Enabled)
                back = Color.Empty;
            else if (Pressed)
                back = item.ItemPressedColor;
            else if (Selected)
                back = item.ItemActiveColor;
            else
                back = item.ItemNormalColor;

            int width = Width - item.BackgroundPadding.Horizontal;
            int height = Height - item.BackgroundPadding.Vertical;

            if (back.IsEmpty || width <= 0 || height <= 0)
                return null;

            Bitmap bitmap = new Bitmap(width, height);
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                g.Clear(back);
                if ((Pressed || Selected) && !item.ItemBorderColor.IsEmpty)
                {
                    using (Pen pen = new Pen(item.ItemBorderColor))
                        g.DrawRectangle(pen, 0, 0, width - 1, height - 1);
                }
            }
            return bitmap;
        }

        /// <summary>
        /// Text colour for the current state: the global colour in colour-scheme mode, else the
        /// inherited item's colour. Color.Empty (disabled) keeps the renderer's colour.
        /// </summary>
        public Color GetTextColor()
        {
            if (SkinToolStripRenderer.g_bProgTVColorsMode)
                return SkinToolStripRenderer.g_TextColor;

            SkinToolStripMenuItem item = GetInheriteFrom(this);

            if (!Enabled)
                return Color.Empty;
            if (Pressed)
                return item.ItemPressedTextColor;
            if (Selected)
                return item.ItemActiveTextColor;
            return item.ItemNormalTextColor;
        }

        /// <summary>
        /// Fills the item with the global colour-scheme colour of its state, and frames it while it
        /// is selected.
        /// </summary>
        public void DrawProgTVColorBackground(Graphics g)
        {
            Color back;
            if (Pressed)
                back = SkinToolStripRenderer.g_PressedColor;
            else if (Selected && Enabled)
                back = SkinToolStripRenderer.g_MouseOverColor;
            else
                back = SkinToolStripRenderer.g_MenuBackColor;

            using (Brush b = new SolidBrush(back))
                g.FillRectangle(b, 0, 0, Width, Height);

            if ((Pressed || Selected) && Enabled && !SkinToolStripRenderer.g_BorderColor.IsEmpty)
            {
                using (Pen p = new Pen(SkinToolStripRenderer.g_BorderColor))
                    g.DrawRectangle(p, 0, 0, Width - 1, Height - 1);
            }
        }

        /// <summary>
        /// The drop-down is a skinned menu that takes its look from the owner's drop-down: the
        /// menu this item sits in, or the DefaultDropDown of a skinned strip.
        /// </summary>
        protected override ToolStripDropDown CreateDefaultDropDown()
        {
            _defaultDropDown = new SkinToolStripDropDownMenu();
            _defaultDropDown.OwnerItem = this;
            _defaultDropDown.Skined += new SkinedHandler(DropDown_Skined);

            ListenToOwner();

            return _defaultDropDown;
        }

        protected override void OnOwnerChanged(EventArgs e)
        {
            base.OnOwnerChanged(e);

            if (_defaultDropDown != null)
                ListenToOwner();
        }

        /// <summary>
        /// The look is copied when the drop-down opens, and only after the owner's drop-down was
        /// skinned or the owner changed.
        /// </summary>
        protected override void OnDropDownShow(EventArgs e)
        {
            if (_lookChanged && _defaultDropDown != null && DropDown == _defaultDropDown)
            {
                _lookChanged = false;

                SkinToolStripDropDownMenu source = null;
                if (Owner is SkinToolStripDropDownMenu)
                    source = (SkinToolStripDropDownMenu)Owner;
                else if (Owner is ISkinToolStrip)
                    source = ((ISkinToolStrip)Owner).DefaultDropDown;

                if (source != null && source != _defaultDropDown)
                    CopyLook(source, _defaultDropDown);
            }
            base.OnDropDownShow(e);
        }

        /// <summary>
        /// Listens to the skinning of the owner's drop-down: through the owner item of the menu
        /// this item sits in, or through a skinned strip.
        /// </summary>
        void ListenToOwner()
        {
            if (_skinSource is IDropDownSkined)
                ((IDropDownSkined)_skinSource).DropDownSkined -= new DropDownSkinedEventHandler(OwnerDropDown_Skined);
            else if (_skinSource is ISkinToolStrip)
                ((ISkinToolStrip)_skinSource).DefaultDropDownSkined -= new DropDownSkinedEventHandler(OwnerDropDown_Skined);
            _skinSource = null;

            if (Owner is SkinToolStripDropDownMenu && ((SkinToolStripDropDownMenu)Owner).OwnerItem is IDropDownSkined)
            {
                _skinSource = ((SkinToolStripDropDownMenu)Owner).OwnerItem;
                ((IDropDownSkined)_skinSource).DropDownSkined += new DropDownSkinedEventHandler(OwnerDropDown_Skined);
            }
            else if (Owner is ISkinToolStrip)
            {
                _skinSource = Owner;
                ((ISkinToolStrip)_skinSource).DefaultDropDownSkined += new DropDownSkinedEventHandler(OwnerDropDown_Skined);
            }
            _lookChanged = true;
        }

        static void CopyLook(SkinToolStripDropDownMenu source, SkinToolStripDropDownMenu target)
        {
            // Only the look is copied, not the menu items.
            target.SetSkinObject(new SkinControlObject(source.Name, source.GetType(), source));
        }

        void OwnerDropDown_Skined(object sender, DropDownSkinedEventArgs e)
        {
            if (e.DropDown != DropDown)
                _lookChanged = true;
        }

        void DropDown_Skined(object sender, EventArgs e)
        {
            OnDropDownSkined();
        }

        #region IDropDownSkined Members

        public event DropDownSkinedEventHandler DropDownSkined;

        protected virtual void OnDropDownSkined()
        {
            if (DropDownSkined != null)
                DropDownSkined(this, new DropDownSkinedEventArgs(DropDown as SkinToolStripDropDownMenu));
        }

        #endregion

        /// <summary>
        /// Reading DropDownItems creates a drop-down, so item lists are walked only when one exists.
        /// </summary>
        bool DropDownCreated
        {
            get { return _defaultDropDown != null || HasDropDownItems; }
        }

        #region ISkinComponent Members

        public Component[] GetSkinComponents()
        {
            if (!DropDownCreated)
                return new Component[0];

            ToolStripItem[] items = new ToolStripItem[DropDownItems.Count];
            DropDownItems.CopyTo(items, 0);
            return items;
        }

        #endregion

        #region ISkinObject Members

        public SkinObject GetSkinObject()
        {
            SkinObjectCollection skinObjects = SkinObject.GetSkinProperties(GetType(), this);

            // save DropDownItems
            SkinArrayObject itemsObject = new SkinArrayObject("DropDownItems", typeof(ToolStripItem[]));
            if (DropDownCreated)
            {
                foreach (ToolStripItem item in DropDownItems)
                {
                    if (item is ISkinObject)
                        itemsObject.Items.Add(((ISkinObject)item).GetSkinObject());
                }
            }
            skinObjects.Add(itemsObject);

            return new SkinItemsObject(Name, GetType(), skinObjects);
        }

        public void SetSkinObject(SkinObject skinObject)
        {
            SkiningEventArgs e = new SkiningEventArgs();
            OnSkining(e);
            if (e.Cancel)
                return;

            SkinItemsObject item = skinObject as SkinItemsObject;
            if (item != null)
            {
                SkinObject.SetSkinProperties(GetType(), this, item.Items);

                SkinArrayObject array = item.Items["DropDownItems"] as SkinArrayObject;
                if (array != null && (array.Length > 0 || DropDownCreated))
                    SkinToolStripItemEngine.SetSkinObjectForItems(this, DropDownItems, array);
            }
            OnSkined();
        }

        public event SkinedHandler Skined;

        protected virtual void OnSkined()
        {
            if (Skined != null)
                Skined(this, new EventArgs());
        }

        public event SkiningHandler Skining;

        protected virtual void OnSkining(SkiningEventArgs e)
        {
            if (Skining != null)
                Skining(this, e);
        }

        #endregion
    }
}
