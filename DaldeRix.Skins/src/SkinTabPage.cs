/*
 * Builds a TabPage that paints its background from a skin region collection's bitmap and sets its
 * window region from that collection's region. Construction saves the page's original Region,
 * turns on user painting and double buffering, and hooks Resize so the collection follows the page
 * size. SkinRegions is created on first read at the current size. Both its Changed event and its
 * setter run SkinRegions_Changed, which applies the collection's region or restores the saved one.
 * SetSkinObject raises the cancellable Skining event, applies the skin object, resizes the
 * regions, then raises Skined.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace DaldeRix.Skins
{
    [System.Drawing.ToolboxBitmap(typeof(TabPage))]
    public partial class SkinTabPage : TabPage, ISkinComponent, ISkinObject, ITargetPanel, ISkinPaintControl
    {
        /// <summary>
        /// Region as it stood at construction, before any skin region was applied; it is restored
        /// whenever the collection yields no region or is replaced by null.
        /// </summary>
        private Region _controlRegion;
        private SkinRegionCollection _skinRegions;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Only stored and returned through the explicit ITargetPanel.TargetPanel implementation;
        /// nothing else in this class reads it.
        /// </summary>
        private Control _targetPanel;
        public SkinTabPage()
        {
            this.ConstructorInitialize();
        }

        public SkinTabPage(string text): base(text)
        {
            this.ConstructorInitialize();
        }

        private void ConstructorInitialize()
        {
            // Saved before InitializeComponent and before any skin assignment, so the fallback is
            // the page's own region.
            _controlRegion = this.Region;
            // With AllPaintingInWmPaint and an empty OnPaintBackground, the background is drawn
            // only in OnPaint; ResizeRedraw repaints the whole page after each size change.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint, true);
            this.ResizeRedraw = true;
            this.DoubleBuffered = true;

            InitializeComponent();
        }

        [Category("Skin properties")]
        [Description("SkinRegion.")]
        [SkinProperty()]
        public SkinRegionCollection SkinRegions
        {
            get {
                // Only this getter creates the collection, at the current Width and Height.
                // OnPaint and the Resize handler test the field instead and do nothing while it is
                // unset.
                if (_skinRegions == null)
                {
                    _skinRegions = new SkinRegionCollection(this.Width, this.Height);
                    _skinRegions.Changed += new SkinRergionChangedEventHandler(SkinRegions_Changed);
                }
                return _skinRegions; 
            }
            set
            {
                // Assigning the same reference does nothing; otherwise the handler moves from the
                // old collection to the new one, so only the current collection can change Region.
                if (_skinRegions != value)
                {
                    if (_skinRegions != null)
                    {
                        // Removing a freshly built delegate works because delegate equality
                        // compares target and method.
                        _skinRegions.Changed -= new SkinRergionChangedEventHandler(SkinRegions_Changed);
                    }
                    _skinRegions = value;

                    if (_skinRegions != null)
                    {
                        _skinRegions.Changed += new SkinRergionChangedEventHandler(SkinRegions_Changed);
                    }
                    // Reapplies the region at once, including for null; SkinRegions_Changed then
                    // restores the region captured at construction.
                    SkinRegions_Changed(this, new EventArgs());
                    this.Invalidate();
                }
            }
        }

        public virtual void SkinPaintControl_OnMyPaint(PaintEventArgs e)
        {
            // The skin background is drawn first, then the same arguments go to
            // SkinPanel.MyPaintHelper2.
            OnPaint(e);

            SkinPanel.MyPaintHelper2(this, e);
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            // base.OnPaint is not called, so Paint event subscribers are not invoked. The bitmap
            // is drawn at the origin at its own size, not stretched to the page, and the base
            // background is used when there is no collection or no bitmap.
            if (_skinRegions != null)
            {
                Bitmap bmp = _skinRegions.GetBitmap();
                if (bmp != null)
                {
                    pe.Graphics.DrawImage(bmp, 0, 0, bmp.Width, bmp.Height);
                }
                else
                {
                    base.OnPaintBackground(pe);
                }
            }
            else
            {
                base.OnPaintBackground(pe);
            }
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
        }

        #region ISkinComponent Members
        public virtual Component[] GetSkinComponents()
        {
            Component[] cmps = SkinComponentEngine.GetSkinControls(this);
            return cmps;
        }

        public virtual SkinObject GetSkinObject()
        {
            return new SkinControlObject(this.Name, this.GetType(), this);
        }

        public virtual void SetSkinObject(SkinObject skinObject)
        {
            // A Skining handler can set Cancel; the page is then left untouched and Skined is not
            // raised.
            SkiningEventArgs skiningEventArgs = new SkiningEventArgs();
            OnSkining(skiningEventArgs);
            if (skiningEventArgs.Cancel)
            {
                return;
            }

            this.SuspendLayout();

            // The cast throws InvalidCastException for any SkinObject that is not a
            // SkinControlObject.
            SkinControlObject.SetSkinObject(this, (SkinControlObject)skinObject);
            // Goes through the SkinRegions getter, which creates the collection if the applied
            // skin did not set one.
            SkinRegions.ChangeParentSize(this.Width, this.Height);

            // With false, layout resumes without forcing an immediate layout pass.
            this.ResumeLayout(false);

            this.OnSkined();
        }

        public event SkinedHandler Skined;

        protected virtual void OnSkined()
        {
            if (this.Skined != null)
            {
                this.Skined(this, new EventArgs());
            }
        }

        public event SkiningHandler Skining;

        protected virtual void OnSkining(SkiningEventArgs e)
        {
            if (this.Skining != null)
            {
                this.Skining(this, e);
            }
        }
        #endregion

        #region ITargetPanel Members

        Control ITargetPanel.TargetPanel
        {
            get
            {
                return _targetPanel;
            }
            set
            {
                _targetPanel = value;
            }
        }

        #endregion

        private void SkinTabPage_Resize(object sender, EventArgs e)
        {
            if (_skinRegions != null)
            {
                // A collection created later by the getter takes the size current at that moment,
                // so skipping null here loses nothing.
                _skinRegions.ChangeParentSize(this.Width, this.Height);
            }
        }

        private void SkinRegions_Changed(object sender, EventArgs e)
        {
            // For example, when the collection yields no region, or was replaced by null through
            // the setter, Region returns to the value saved at construction.
            Region rgn = _skinRegions != null ? _skinRegions.GetRegion() : null;
            if (rgn == null)
            {
                this.Region = _controlRegion;
            }
            else
            {
                this.Region = rgn;
            }
        }

        #region Component Designer generated code
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// UseVisualStyleBackColor takes effect through base.OnPaintBackground, which OnPaint calls
        /// only when no skin bitmap is available.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.UseVisualStyleBackColor = true;
            this.Resize += new EventHandler(SkinTabPage_Resize);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
