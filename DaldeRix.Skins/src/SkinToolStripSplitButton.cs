/*
 * A split button whose face is drawn from four state images and an optional arrow image, with a
 * drop-down that can take its skin from the surrounding skinned strip or menu. GetBackgroundBitmap
 * follows the InheriteFrom chain to the button that supplies the images, picks one by state, sizes
 * it to this item and draws the arrow over the drop-down part. When the framework asks for a
 * default drop-down, CreateDefaultDropDown returns DefaultDropDown if one is set. Otherwise it
 * builds a new menu skinned like the owner's menu, without the owner's items, and subscribes to
 * the owner so that later skin changes arrive in OwnerDropDown_Skined. The DropDown setter keeps a
 * Skined subscription on the current skinned menu and re-raises it as DropDownSkined; saving and
 * loading a skin also carries the drop-down items as an array entry.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;

namespace DaldeRix.Skins
{
    /// <summary>
    /// Displays a combination menu and button, with support for skining.
    /// </summary>
    [ToolboxBitmap(typeof(ToolStripSplitButton))]
    public class SkinToolStripSplitButton : ToolStripSplitButton, ISkinComponent, ISkinObject, IDropDownSkined, ISkinPaintControl
    {
        /// <summary>
        /// Becomes true once CreateDefaultDropDown has run, and from then on it allows
        /// DefaultDropDown swaps and the handling of owner notifications.
        /// </summary>
        bool _isDefaultDropDown;

        /// <summary>
        /// The state images are only drawn from the button that GetInheriteFrom resolves to, so on
        /// an item that inherits from another button these fields are not used for painting.
        /// </summary>
        SizingImage _buttonActiveImage;

        SizingImage _buttonDisableImage;

        SizingImage _buttonNormalImage;

        SizingImage _buttonPressedImage;

        // SkinToolStripDropDown is an internal control so we use a Image for the Button part
        Image _transparentDropDownButtonImage;

        /// <summary>
        /// The image exactly as assigned; the field above holds the copy with ImageTransparentColor
        /// applied, and that copy is the one that gets painted.
        /// </summary>
        Image _dropDownButtonImage;

        /// <summary>
        /// A menu that replaces the generated default drop-down; the DefaultDropDown setter makes
        /// this item its owner.
        /// </summary>
        SkinToolStripDropDownMenu _defaultDropDown;

        // stores the tempDropDown when we use DefaultDropDown
        ToolStripDropDown _tempDropDown;

        /// <summary>
        /// Raw link to another button; painting uses the end of the chain, not this field directly.
        /// </summary>
        SkinToolStripSplitButton _inheriteFrom;

        public SkinToolStripSplitButton()
        {
            InitializeComponent();
        }

        /// <summary>
        /// This is an BugFix of Paint over the ProgressBar
        /// </summary>
        public virtual void SkinPaintControl_OnMyPaint(PaintEventArgs e)
        {
            // Lets an outside painter draw this item through the protected OnPaint.
            OnPaint(e);         // the original  SkinButtonBase contains a OnPaint but this won't override the toolbar
        }

        #region ToolStripItem properties supported

        /// <summary>
        /// The ToolStripItem properties in this region are re-declared only to carry
        /// SkinProperty(false); each passes its value to the base unchanged.
        /// </summary>
        [SkinProperty(false)]
        public string AccessibleDescription
        {
            get { return base.AccessibleDescription; }
            set { base.AccessibleDescription = value; }
        }

        [SkinProperty(false)]
        public string AccessibleName
        {
            get { return base.AccessibleName; }
            set { base.AccessibleName = value; }
        }

        [SkinProperty(false)]
        public AccessibleRole AccessibleRole
        {
            get { return base.AccessibleRole; }
            set { base.AccessibleRole = value; }
        }

        // this won't work because it is overriden by button properties
        [SkinProperty(false)]
        public bool DoubleClickEnabled
        {
            get { return base.DoubleClickEnabled; }
            set { base.DoubleClickEnabled = value; }
        }

        // the default one must not be changed
        [SkinProperty(false)]
        public ToolStripDropDown DropDown
        {
            get { return base.DropDown; }
            set
            {
                // The old skinned menu is unhooked before the replacement is hooked, so only the
                // current menu forwards Skined. DropDownSkined fires on every real change; if the
                // new drop-down is not a skinned menu, the event carries a null menu.
                if (base.DropDown != value)
                {
                    if (base.DropDown is SkinToolStripDropDownMenu)
                        ((SkinToolStripDropDownMenu)base.DropDown).Skined -= SkinToolStripMenuItem_Skined;

                    base.DropDown = value;

                    if (base.DropDown is SkinToolStripDropDownMenu)
                        ((SkinToolStripDropDownMenu)base.DropDown).Skined += SkinToolStripMenuItem_Skined;

                    OnDropDownSkined();
                }
            }
        }

        // the default one must not be changed
        [SkinProperty(false)]
        public ToolStripItemCollection DropDownItems
        {
            // Getter only; the collection always belongs to the current DropDown.
            get { return base.DropDownItems; }
        }

        [SkinProperty(false)]
        public override bool Enabled
        {
            get { return base.Enabled; }
            set { base.Enabled = value; }
        }

        new public Color ImageTransparentColor
        {
            get { return base.ImageTransparentColor; }
            set
            {
                if (base.ImageTransparentColor != value)
                {
                    // The transparent arrow copy is rebuilt from the new colour before the
                    // repaint, so the next paint never uses an image keyed to the old colour.
                    base.ImageTransparentColor = value;

                    SetTransparentDropDownButtonImage();

                    Invalidate();
                }
            }
        }

        [SkinProperty(false)]
        public MergeAction MergeAction
        {
            get { return base.MergeAction; }
            set { base.MergeAction = value; }
        }

        [SkinProperty(false)]
        public int MergeIndex
        {
            get { return base.MergeIndex; }
            set { base.MergeIndex = value; }
        }

        [SkinProperty(false)]
        public ToolStripItemOverflow Overflow
        {
            get { return base.Overflow; }
            set { base.Overflow = value; }
        }

        // must have appearance that depends on selected image
        [SkinProperty(false)]
        public override RightToLeft RightToLeft
        {
            get { return base.RightToLeft; }
            set { base.RightToLeft = value; }
        }

        // must have appearance that depends on selected image
        [SkinProperty(false)]
        public bool RightToLeftAutoMirrorImage
        {
            get { return base.RightToLeftAutoMirrorImage; }
            set { base.RightToLeftAutoMirrorImage = value; }
        }

        [SkinProperty(false)]
        new public object Tag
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
        public string ToolTipText
        {
            get { return base.ToolTipText; }
            set { base.ToolTipText = value; }
        }

        [SkinProperty(false)]
        public bool Visible
        {
            get { return base.Visible; }
            set { base.Visible = value; }
        }

        #endregion

        #region Inheriting properties

        /// <summary>
        /// Defines the SizingImage to be used when the cursor is moved over the Control.
        /// </summary>
        [SkinProperty]
        [DefaultValue(null)]
        public SizingImage ButtonActiveImage
        {
            get => _buttonActiveImage;

            set
            {
                // A reference comparison, so assigning the same instance does nothing; a repaint
                // is requested only while Selected is true.
                if (_buttonActiveImage != value)
                {
                    _buttonActiveImage = value;

                    if (Selected)
                        Invalidate();
                }
            }
        }

        /// <summary>
        /// Defines the SizingImage to be used when the Control is disabled.
        /// </summary>
        [SkinProperty]
        [DefaultValue(null)]
        public SizingImage ButtonDisableImage
        {
            get => _buttonDisableImage;

            set
            {
                if (_buttonDisableImage != value)
                {
                    // A repaint is requested only while the item is disabled, the state in which
                    // painting selects this image.
                    _buttonDisableImage = value;

                    if (!Enabled)
                        Invalidate();
                }
            }
        }

        /// <summary>
        /// Defines the SizingImage to be used when the Control is in normal state.
        /// </summary>
        [SkinProperty]
        [DefaultValue(null)]
        public SizingImage ButtonNormalImage
        {
            get => _buttonNormalImage;

            set
            {
                if (_buttonNormalImage != value)
                {
                    // A repaint is requested only while the item is neither pressed nor selected,
                    // the case that falls through to the normal image.
                    _buttonNormalImage = value;

                    if (!Pressed && !Selected)
                        Invalidate();
                }
            }
        }

        /// <summary>
        /// Defines the SizingImage to be used when the Control is pressed.
        /// </summary>
        [SkinProperty]
        [DefaultValue(null)]
        public SizingImage ButtonPressedImage
        {
            get => _buttonPressedImage;

            set
            {
                if (_buttonPressedImage != value)
                {
                    _buttonPressedImage = value;

                    if (!Pressed && Selected)
                        Invalidate();
                }
            }
        }

        /// <summary>
        /// Defines the Button part of the SplitButton.
        /// </summary>
        public Image DropDownButtonImage
        {
            get => _dropDownButtonImage;

            set
            {
                if (_dropDownButtonImage != value)
                {
                    // The transparent copy is derived before invalidating, so the repaint draws
                    // the new arrow.
                    _dropDownButtonImage = value;

                    SetTransparentDropDownButtonImage();

                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Defines the drop down that will be used by default.
        /// </summary>
        [DefaultValue(null)]
        [Category("Skin properties")]
        [Editor(typeof(SkinCreateUITypeEditor), typeof(UITypeEditor))]
        public SkinToolStripDropDownMenu DefaultDropDown
        {
            get => _defaultDropDown;

            set
            {
                // A swap only happens after CreateDefaultDropDown has run. Setting null reinstates
                // the saved drop-down, if one was saved. Setting a menu saves the current
                // drop-down, replaces the new menu's items with the current ones and installs it
                // through the DropDown setter, so the Skined hooks follow.
                if (_defaultDropDown != value)
                {
                    _defaultDropDown = value;

                    if (_defaultDropDown != null)
                        _defaultDropDown.OwnerItem = this;

                    // set/remove the default drop down if is selected
                    if (_isDefaultDropDown)
                    {
                        if (_defaultDropDown == null)
                        {
                            // set back the original drop down
                            if (_tempDropDown != null)
                                DropDown = _tempDropDown;
                        }
                        else
                        {
                            _tempDropDown = DropDown;       // save the current dropdown

                            // try to restore the DropDownItems
                            var items = new ToolStripItem[DropDown.Items.Count];

                            DropDown.Items.CopyTo(items, 0);

                            _defaultDropDown.Items.Clear();
                            _defaultDropDown.Items.AddRange(items);
                            DropDown = _defaultDropDown;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Specifies to which SkinButton properties to refer to.
        /// </summary>
        [DefaultValue(null)]
        [Editor(typeof(SkinInheriteUITypeEditor), typeof(UITypeEditor))]
        [SkinReferenceComponent]
        public SkinToolStripSplitButton InheriteFrom
        {
            get { return _inheriteFrom; }
            set
            {
                if (_inheriteFrom != value)
                {
                    // Only the reference is stored and the item repainted; the chain is resolved
                    // again each time the background is built.
                    _inheriteFrom = value;

                    Invalidate();
                }
            }
        }

        #endregion

        protected override ToolStripDropDown CreateDefaultDropDown()
        {
            SkinToolStripDropDownMenu skinDefaultdButtonDropDown = null;

            // The flag is set before either return, so it is also true when DefaultDropDown
            // supplies the menu.
            _isDefaultDropDown = true;

            // select the specified drop down
            if (_defaultDropDown != null)
                return _defaultDropDown;

            var skinToolStripDropDown = new SkinToolStripDropDownMenu { OwnerItem = this };

            // select the inherited drop down
            if (Owner is SkinToolStripDropDownMenu)
            {
                // When nested in a skinned menu, the skin comes from that menu. Updates arrive
                // through the menu's owner item, if any, which must implement IDropDownSkined.
                skinDefaultdButtonDropDown = (SkinToolStripDropDownMenu)Owner;

                if (skinDefaultdButtonDropDown.OwnerItem != null)
                    ((IDropDownSkined)skinDefaultdButtonDropDown.OwnerItem).DropDownSkined += OwnerDropDown_Skined;
            }
            else if (Owner is ISkinToolStrip)
            {
                ((ISkinToolStrip)Owner).DefaultDropDownSkined += OwnerDropDown_Skined;

                skinDefaultdButtonDropDown = ((ISkinToolStrip)Owner).DefaultDropDown;
            }

            // The owner menu's skin is applied without its "Items" entry, so the new menu gets the
            // look but none of the owner's entries. With no skinned owner, the new menu keeps its
            // own defaults.
            if (skinDefaultdButtonDropDown != null)
            {
                var skinObject = (SkinControlObject)skinDefaultdButtonDropDown.GetSkinObject();

                var itemsObject = skinObject.Items.GetSkinObject("Items");

                if (itemsObject != null)
                    skinObject.Items.Remove(itemsObject);

                skinToolStripDropDown.SetSkinObject(skinObject);
            }

            return skinToolStripDropDown;
        }

        internal Bitmap GetBackgroundBitmap()
        {
            // A new Bitmap(width, height) starts fully transparent, so any area not covered by a
            // state image stays see-through.
            var image = new Bitmap(Width, Height);

            using (var graphics = Graphics.FromImage(image))
            {
                var skinButton = GetInheriteFrom(this);

                SizingImage skinImage = null;

                // The order gives priority to disabled, then pressed, then selected; a disabled
                // item that is also selected still shows the disable image.
                if (!Enabled)
                    skinImage = skinButton.ButtonDisableImage;
                else if (Pressed)
                    skinImage = skinButton.ButtonPressedImage;
                else if (Selected)
                    skinImage = skinButton.ButtonActiveImage;
                else
                    skinImage = skinButton.ButtonNormalImage;

                if (skinImage != null)
                {
                    // The resolved button's SizingImage is resized in place, so when several items
                    // share one InheriteFrom source the image takes each item's size as it is
                    // drawn.
                    skinImage.Width = Width;
                    skinImage.Height = Height;

                    graphics.DrawImage(skinImage.GetImage(), 0, 0);
                }

                if (skinButton._transparentDropDownButtonImage != null)
                {
                    // Centres the arrow inside the drop-down part at the right edge; with Width
                    // 60, DropDownButtonWidth 11 and an arrow 5 wide, x = 60 - 16/2 = 52, spanning
                    // 52 to 57 within 49 to 60. With Height 22 and an arrow 3 high, y = 19/2 = 9.
                    var x = Width - (DropDownButtonWidth + skinButton._transparentDropDownButtonImage.Width) / 2;
                    var y = (Height - skinButton._transparentDropDownButtonImage.Height) / 2;

                    graphics.DrawImage(skinButton._transparentDropDownButtonImage, x, y);
                }
            }

            return image;
        }

        // returns the real InheriteFrom
        internal static SkinToolStripSplitButton GetInheriteFrom(SkinToolStripSplitButton item)
        {
            // The walk ends at a button whose InheriteFrom is null or itself; for A pointing to B
            // and B pointing to itself, A resolves to B.
            if (item == null)
                return null;

            if (item.InheriteFrom == item)
                return item;

            if (item.InheriteFrom is null)
                return item;

            return GetInheriteFrom(item.InheriteFrom);
        }

        // apply transparent color from ImageTransparentColor property
        void SetTransparentDropDownButtonImage()
        {
            // With no transparent colour set, the arrow is used exactly as given; with no arrow,
            // nothing is drawn over the drop-down part.
            if (_dropDownButtonImage != null)
            {
                if (ImageTransparentColor != Color.Empty)
                    _transparentDropDownButtonImage = SkinControlPaint.GetTransparentImage(_dropDownButtonImage, ImageTransparentColor);
                else
                    _transparentDropDownButtonImage = _dropDownButtonImage;
            }
            else
            {
                _transparentDropDownButtonImage = null;
            }
        }

        #region ISkinComponent Members

        public System.ComponentModel.Component[] GetSkinComponents()
        {
            // The drop-down items are copied into a new array and reported as this button's skin
            // components.
            var items = new ToolStripItem[DropDownItems.Count];

            DropDownItems.CopyTo(items, 0);

            System.ComponentModel.Component[] components = items;
            return components;
        }

        #endregion

        #region ISkinObject Members

        public SkinObject GetSkinObject()
        {
            // The button's own skin properties come first, then one "DropDownItems" array entry.
            var skinObjects = SkinObject.GetSkinProperties(GetType(), this);

            // save DropDownItems
            var itemsObject = new SkinArrayObject("DropDownItems", typeof(ToolStripItem[]));

            foreach (ToolStripItem item in DropDownItems)
            {
                // Items that do not implement ISkinObject are left out of the saved array.
                if (item is ISkinObject)
                    itemsObject.Items.Add(((ISkinObject)item).GetSkinObject());
            }

            skinObjects.Add(itemsObject);

            return new SkinItemsObject(Name, GetType(), skinObjects);
        }

        public void SetSkinObject(SkinObject skinObject)
        {
            var e = new SkiningEventArgs();

            OnSkining(e);

            if (e.Cancel)
                return;

            if (skinObject is SkinItemsObject item)
            {
                // AutoSize stays false after loading unless the applied properties set it again.
                AutoSize = false;  // defer autosize, 

                SkinObject.SetSkinProperties(GetType(), this, item.Items);

                // set the DropDownItems;
                var array = (SkinArrayObject)item.Items["DropDownItems"];

                // The saved item array is applied to the current DropDownItems by the shared item
                // engine.
                SkinToolStripItemEngine.SetSkinObjectForItems(this, DropDownItems, array);
            }
            // Raised after any non-cancelled load, even when the skin object was of another type
            // and nothing was applied.
            OnSkined();
        }

        public event SkinedHandler Skined;

        protected virtual void OnSkined()
        {
            Skined?.Invoke(this, new EventArgs());
        }

        public event SkiningHandler Skining;

        protected virtual void OnSkining(SkiningEventArgs e)
        {
            Skining?.Invoke(this, e);
        }

        #endregion

        #region IDropDownSkined Members

        public event DropDownSkinedEventHandler DropDownSkined;

        protected virtual void OnDropDownSkined()
        {
            // we are sending the drop down instead of this to avoid the IDropDownSkined/DropDownSkinedEvent in the container that is using this method directly
            DropDownSkined?.Invoke(this, new DropDownSkinedEventArgs(DropDown as SkinToolStripDropDownMenu));
        }

        /// <summary>
        /// Acts only on a generated default drop-down that DefaultDropDown has not replaced, and
        /// only when that drop-down already has items. A supplied menu's skin is copied onto the
        /// current drop-down. A null menu installs a fresh skinned menu through the DropDown
        /// setter, which in turn raises DropDownSkined.
        /// </summary>
        void OwnerDropDown_Skined(object sender, DropDownSkinedEventArgs e)
        {
            // if is not default or the DefaultDropDown is already set ignore this event
            if (!_isDefaultDropDown || DropDown == _defaultDropDown)
                return;

            // if the item has already some items ?
            if (DropDownItems.Count <= 0)
                return;

            if (e.DropDown != null)
            {
                var skinObject = e.DropDown.GetSkinObject();

                ((SkinToolStripDropDownMenu)DropDown).SetSkinObject(skinObject);
            }
            else
            {
                DropDown = new SkinToolStripDropDownMenu();
            }
        }

        /// <summary>
        /// Relays the current drop-down's Skined event as DropDownSkined, so containers listening
        /// to this button learn of skin changes in its menu.
        /// </summary>
        void SkinToolStripMenuItem_Skined(object sender, EventArgs e)
        {
            OnDropDownSkined();
        }

        #endregion

        #region Component Designer generated code

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Owned components are released only on an explicit Dispose, before the base item
            // cleans up.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
        #endregion
    }
}
