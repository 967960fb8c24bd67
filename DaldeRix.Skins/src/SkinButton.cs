/*
 * A Button that paints itself from one skin image per state. The mouse handlers move a private
 * print status between Normal, Active and Pressed; SetPrintStatus repaints only on a real change,
 * and OnPaint picks the image through GetStatusImage, using the stock Button painting when none is
 * found. The skin system reads the button through GetSkinObject and writes it through
 * SetSkinObject, which raises a cancellable Skining before applying and Skined after. The
 * re-declared base members only forward to the base class and exist to carry SkinProperty(false).
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DaldeRix.Skins
{
    /// <summary>
    /// Button drawn from a separate skin image per state (normal, active, pressed, disabled), with
    /// an optional transparent colour. Without state images it paints as a normal Button.
    /// </summary>
    [ToolboxBitmap(typeof(Button))]
    public class SkinButton : Button, ISkinComponent, ISkinObject, ISkinPaintControl
    {
        /// <summary>
        /// Read by GetStatusImage. Changed through SetPrintStatus, except in OnEnabledChanged,
        /// which writes it directly.
        /// </summary>
        private SkinControlStatus _printStatus = SkinControlStatus.Normal;
        /// <summary>
        /// Created on first read of FlatAppearance and then reused.
        /// </summary>
        private SkinFlatButtonAppearance _flatAppearance;

        private Image _buttonNormal;
        private Image _buttonActive;
        private Image _buttonPressed;
        private Image _buttonDisable;
        /// <summary>
        /// Handed to SkinControlPaint.GetTransparentImage on every paint that uses a state image.
        /// </summary>
        private Color _transparentColor = Color.Empty;

        public SkinButton()
        {
            // Lets BackColor be Transparent; OnPaint draws the background before the state image,
            // so uncovered parts show it.
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
        }

        #region SkinProperty disabled

        /// <summary>
        /// Each member in this region only forwards to base; the attribute is its only effect.
        /// </summary>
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
        public override bool AllowDrop
        {
            get { return base.AllowDrop; }
            set { base.AllowDrop = value; }
        }

        [SkinProperty(false)]
        public new bool CausesValidation
        {
            get { return base.CausesValidation; }
            set { base.CausesValidation = value; }
        }

        [SkinProperty(false)]
        public override ContextMenuStrip ContextMenuStrip
        {
            get { return base.ContextMenuStrip; }
            set { base.ContextMenuStrip = value; }
        }

        [SkinProperty(false)]
        public override DialogResult DialogResult
        {
            get { return base.DialogResult; }
            set { base.DialogResult = value; }
        }

        [SkinProperty(false)]
        public new bool Enabled
        {
            get { return base.Enabled; }
            set { base.Enabled = value; }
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
        public new bool UseWaitCursor
        {
            get { return base.UseWaitCursor; }
            set { base.UseWaitCursor = value; }
        }

        [SkinProperty(false)]
        public new bool Visible
        {
            get { return base.Visible; }
            set { base.Visible = value; }
        }

        #endregion

        /// <summary>
        /// The flat appearance as a skin object, so a skin can carry its colours and border.
        /// </summary>
        [Browsable(true)]
        [Category("Appearance")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [SkinProperty]
        public new SkinFlatButtonAppearance FlatAppearance
        {
            get
            {
                // The wrapper over base.FlatAppearance is built once, so every edit reaches the
                // same object. The property has only a getter, so Content serialization writes the
                // wrapper's members rather than replacing it.
                if (_flatAppearance == null)
                    _flatAppearance = new SkinFlatButtonAppearance(base.FlatAppearance);
                return _flatAppearance;
            }
        }

        [SkinProperty]
        [DefaultValue(null)]
        public Image ButtonNormal
        {
            get { return _buttonNormal; }
            set
            {
                // The normal image is the fallback for every state, so any change repaints.
                if (_buttonNormal != value)
                {
                    _buttonNormal = value;
                    Invalidate();
                }
            }
        }

        [SkinProperty]
        [DefaultValue(null)]
        public Image ButtonActive
        {
            get { return _buttonActive; }
            set
            {
                if (_buttonActive != value)
                {
                    _buttonActive = value;
                    // The active image is visible only in the Active state, so a repaint is needed
                    // only then.
                    if (_printStatus == SkinControlStatus.Active)
                        Invalidate();
                }
            }
        }

        [SkinProperty]
        [DefaultValue(null)]
        public Image ButtonPressed
        {
            get { return _buttonPressed; }
            set
            {
                if (_buttonPressed != value)
                {
                    _buttonPressed = value;
                    // The pressed image is visible only while Pressed.
                    if (_printStatus == SkinControlStatus.Pressed)
                        Invalidate();
                }
            }
        }

        [SkinProperty]
        [DefaultValue(null)]
        public Image ButtonDisable
        {
            get { return _buttonDisable; }
            set
            {
                if (_buttonDisable != value)
                {
                    _buttonDisable = value;
                    // The disabled image is used whenever the button is disabled, whatever the
                    // print status.
                    if (!Enabled)
                        Invalidate();
                }
            }
        }

        [SkinProperty]
        public Color ButtonTransparentColor
        {
            get { return _transparentColor; }
            set
            {
                if (_transparentColor != value)
                {
                    _transparentColor = value;
                    // The colour applies to every state image, so any change repaints.
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Puts the button back to its normal look. Used where the cursor leaves the button
        /// without a MouseLeave, e.g. after the click hid or resized the form.
        /// </summary>
        protected void ResetSetPrintStatus()
        {
            SetPrintStatus(SkinControlStatus.Normal);
        }

        private void SetPrintStatus(SkinControlStatus status)
        {
            // Skips Invalidate when the status is unchanged, so repeated mouse events in one state
            // cause no repaint.
            if (_printStatus != status)
            {
                _printStatus = status;
                Invalidate();
            }
        }

        /// <summary>
        /// The image of the current state: disabled, then pressed, then active, falling back to
        /// the normal image. Null when no state image is set.
        /// </summary>
        private Image GetStatusImage()
        {
            // Example: enabled, Pressed and ButtonPressed null gives null here, and the method
            // returns ButtonNormal. When disabled, Pressed or Active are ignored, and with no
            // ButtonDisable the normal image is shown.
            Image image = null;
            if (!Enabled)
                image = _buttonDisable;
            else if (_printStatus == SkinControlStatus.Pressed)
                image = _buttonPressed;
            else if (_printStatus == SkinControlStatus.Active)
                image = _buttonActive;

            return image ?? _buttonNormal;
        }

        /// <summary>
        /// The foreground image: Image, else the ImageList entry by index or key.
        /// </summary>
        private Image GetForegroundImage()
        {
            // Example: ImageIndex 5 with three images in the list falls through to ImageKey, and
            // returns null when the key is empty or missing.
            if (Image != null)
                return Image;
            if (ImageList == null)
                return null;
            if (ImageIndex >= 0 && ImageIndex < ImageList.Images.Count)
                return ImageList.Images[ImageIndex];
            if (!string.IsNullOrEmpty(ImageKey) && ImageList.Images.ContainsKey(ImageKey))
                return ImageList.Images[ImageKey];
            return null;
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            SetPrintStatus(SkinControlStatus.Active);
            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            SetPrintStatus(SkinControlStatus.Normal);
            base.OnMouseLeave(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            // Only the left button shows the pressed image; other buttons leave the state as it
            // is.
            if (e.Button == MouseButtons.Left)
                SetPrintStatus(SkinControlStatus.Pressed);
            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
                SetPrintStatus(ClientRectangle.Contains(e.Location) ? SkinControlStatus.Active : SkinControlStatus.Normal);
            base.OnMouseUp(e);
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            // Drops any Active or Pressed state, so the button starts from the normal image when
            // it is enabled again. The field is written directly, so no Invalidate is issued here.
            _printStatus = SkinControlStatus.Normal;
            base.OnEnabledChanged(e);
        }

        /// <summary>
        /// With a state image, the background, the stretched state image, then the image and text
        /// are drawn instead of the button chrome.
        /// </summary>
        protected override void OnPaint(PaintEventArgs pevent)
        {
            // Null only when neither the current state's image nor ButtonNormal is set.
            Image statusImage = GetStatusImage();
            if (statusImage == null)
            {
                base.OnPaint(pevent);
                return;
            }

            // The background comes first, so transparent parts of the state image show it.
            OnPaintBackground(pevent);

            // The image from GetTransparentImage is disposed as soon as it is drawn, on every
            // paint.
            using (Image image = SkinControlPaint.GetTransparentImage(statusImage, _transparentColor))
            {
                // The image is stretched over the whole client area, whatever its own size.
                pevent.Graphics.DrawImage(image, ClientRectangle);
            }

            // Example: a 100x30 button with padding 5 on each side gives the rectangle (5, 5, 90,
            // 20) for the image and text.
            Rectangle rect = new Rectangle(Padding.Left, Padding.Top, Width - Padding.Horizontal, Height - Padding.Vertical);
            // The foreground image and text are drawn over the state image. Enabled is passed
            // through, and RightToLeft.Yes becomes a bool.
            SkinControlPaint.DrawImageAndText(pevent.Graphics, rect, GetForegroundImage(), Text, Font, ForeColor,
                TextImageRelation, TextAlign, ImageAlign, Enabled, false, RightToLeft == RightToLeft.Yes);
        }

        #region ISkinComponent Members

        public Component[] GetSkinComponents()
        {
            // The button has no sub-components to skin.
            return new Component[0];
        }

        #endregion

        #region ISkinPaintControl Members

        public virtual void SkinPaintControl_OnMyPaint(PaintEventArgs e)
        {
            // Goes through this control's own OnPaint, so outside callers get the same state-image
            // logic.
            OnPaint(e);
        }

        #endregion

        #region ISkinObject Members

        public SkinObject GetSkinObject()
        {
            // The name and runtime type identify the button in the skin.
            return new SkinControlObject(Name, GetType(), this);
        }

        public void SetSkinObject(SkinObject skinObject)
        {
            // A Skining handler may cancel; then nothing changes and Skined is not raised.
            SkiningEventArgs e = new SkiningEventArgs();
            OnSkining(e);
            if (e.Cancel)
                return;

            // Throws InvalidCastException when given another kind of SkinObject, after Skining has
            // already been raised.
            SkinControlObject.SetSkinObject(this, (SkinControlObject)skinObject);

            OnSkined();
        }

        public event SkinedHandler Skined;
        protected virtual void OnSkined()
        {
            // A new EventArgs is created on each raise.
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
