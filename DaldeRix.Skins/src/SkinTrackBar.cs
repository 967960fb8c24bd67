/*
 * Implements a slider control that draws its own strip, optional tick marks and a thumb image,
 * placed by a double value between Minimum and Maximum. Mouse presses and drags turn a cursor
 * position into a value, and arrow keys add or subtract a step. Both go through the Value setter,
 * which clamps, raises ValueChanging and ValueChanged, and repaints. The field _whoChange is set
 * just before each such assignment and reset to Program right after, so event args report the
 * source, while _compliteChange separates in-progress moves from the closing mouse-up or key-up
 * notification. With UseCustomRegion on, the window region is rebuilt as the background region
 * joined with the thumb's region at its current place, and the chosen thumb bitmap is cached until
 * a status, direction or region change clears it.
 */
using System;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using DaldeRix.Skins.StyleModes;
using DaldeRix.Skins.Properties;
using System.ComponentModel;

namespace DaldeRix.Skins
{
    /// <summary>
    /// The attribute reuses the standard TrackBar toolbox bitmap for this control.
    /// </summary>
    [
    ToolboxBitmap( typeof( System.Windows.Forms.TrackBar ) )
    ]
    public class SkinTrackBar : UserControl, ISkinComponent, ISkinObject, IInitializeForEditor, ISkinPaintControl
    {
        /// <summary>
        /// Length in pixels of each tick mark; tick drawing and the shift of strip and thumb when
        /// ShowLines is on both use it.
        /// </summary>
        private static int LineWidth = 3;
        /// <summary>
        /// Gap in pixels between the strip's far edge and the start of a tick. With ShowLines on,
        /// strip and thumb move back by (LineWidth + LineDelta) / 2 = (3 + 5) / 2 = 4 pixels to
        /// leave room for the ticks.
        /// </summary>
        private static int LineDelta = 5;
        /// <summary>
        /// Thumb state among Normal, Active and Pressed; it picks which thumb image and region are
        /// used, and it is changed through SetButtonStatus so the cached image is dropped with it.
        /// </summary>
        private SkinControlStatus _buttonStatus;
        /// <summary>
        /// False while a value is still moving (mouse drag or held arrow key), true on the closing
        /// notification raised from mouse-up or key-up; it is copied into ValueChanged args.
        /// </summary>
        private bool _compliteChange;
        private SkinTrackBarDirection _direction;
        private bool _enablePositionImage;
        /// <summary>
        /// Cached thumb bitmap from GetImage; null means the next GetImage recomputes it.
        /// </summary>
        private Image _getImageReturn;
        /// <summary>
        /// Fallback background region collection, used while no SkinRegions collection has been
        /// created or assigned; its Changed event is subscribed so changes rebuild the window
        /// region.
        /// </summary>
        private SkinRegionCollection _initSkinRegions;
        /// <summary>
        /// Built-in thumb regions made from embedded resources, one per direction; GetImage and
        /// GetImageRegion fall back to them when no skin image applies.
        /// </summary>
        private SkinRegion _initHImageRegion;
        private SkinRegion _initVImageRegion;
        private int _linesCount;
        private double _maxValue;
        private double _minValue;
        /// <summary>
        /// Guard read by SkinRegions_Changed; SetSkinObject clears it while copying skin properties
        /// so the window region is not rebuilt for each one.
        /// </summary>
        private bool _runSkinRegions_Changed;
        private bool _showFocusRect;
        private SkinRegionCollection _skinRegions;
        private SkinTrackBarStyle _styleMode;
        /// <summary>
        /// Cached copy of the background region, reused by ChangeRegion so the collection is asked
        /// for its region once per skin-region change; SkinRegions_Changed resets it.
        /// </summary>
        private Region _tempBgRegion;
        private bool _useCustomRegion;
        private double _value;
        private double _valueStep;
        /// <summary>
        /// Source of the change in progress: Program at rest, switched to Mouse or Keys only around
        /// a Value assignment or a closing notification, then set back.
        /// </summary>
        private WhoChange _whoChange;

        /// <summary>
        /// Source kinds reported in value-change args; the three booleans passed to the args are
        /// each an equality test against this.
        /// </summary>
        public enum WhoChange
        {
            Mouse,
            Keys,
            Program
        }

        public SkinTrackBar()
        {
            // UserPaint with AllPaintingInWmPaint and DoubleBuffer lets OnPaintBackground and
            // OnPaint draw into one buffer without flicker, and ResizeRedraw repaints the whole
            // control on resize so strip and ticks are laid out again.
            SetStyle( ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true );

            _buttonStatus = SkinControlStatus.Normal;
            _compliteChange = false;
            _direction = SkinTrackBarDirection.Horizontal;
            _enablePositionImage = true;
            _getImageReturn = null;
            _linesCount = 3;
            _maxValue = 100;
            _minValue = 0;
            _runSkinRegions_Changed = true;
            _showFocusRect = false;
            _showLines = false;
            _skinRegions = null;
            _styleMode = SkinTrackBarStyle.Custom;
            _styleSettings = null;
            _tempBgRegion = null;
            _useCustomRegion = false;
            _value = 0;
            _valueStep = 1;
            _whoChange = WhoChange.Program;

            _stripBackgroundColor = Color.White;

            _imageActive = null;
            _imageActiveRegion = null;
            _imageNormal = null;
            _imageNormalRegion = null;
            _imagePressed = null;
            _imagePressedRegion = null;
            _imageTransparentColor = Color.Fuchsia;
            // CreateImageRegion reads _imageTransparentColor, so the Fuchsia default must be
            // assigned above before these built-in regions are made.
            _initHImageRegion = CreateImageRegion( Resources.TrackBar_image );
            _initVImageRegion = CreateImageRegion( Resources.TrackBar_imageVertical );

            _initSkinRegions = new SkinRegionCollection();
            // Until a SkinRegions collection exists, changes to this fallback collection rebuild
            // the window region through the same handler.
            _initSkinRegions.Changed += new SkinRergionChangedEventHandler( SkinRegions_Changed );
            _initSkinRegions.ChangeParentSize( Width, Height );

            // InitializeComponent sets padding and the 290 by 26 size last; the size change can
            // reach OnResize, which needs _initSkinRegions already created.
            InitializeComponent();
        }

        #region Public

        #region Hide inherited properties
        /// <summary>
        /// The inherited properties below are declared again only to carry attributes; each
        /// accessor forwards straight to the base member.
        /// </summary>
        [SkinProperty( false )]
        public new string AccessibleDescription
        {
            get { return base.AccessibleDescription; }
            set { base.AccessibleDescription = value; }
        }
        [SkinProperty( false )]
        public new string AccessibleName
        {
            get { return base.AccessibleName; }
            set { base.AccessibleName = value; }
        }
        [SkinProperty( false )]
        public new AccessibleRole AccessibleRole
        {
            get { return base.AccessibleRole; }
            set { base.AccessibleRole = value; }
        }
        [SkinProperty( false )]
        public override bool AllowDrop
        {
            get { return base.AllowDrop; }
            set { base.AllowDrop = value; }
        }
        [Browsable( false )]
        [SkinProperty( false )]
        public override bool AutoScroll
        {
            get { return base.AutoScroll; }
            set { base.AutoScroll = value; }
        }
        [Browsable( false )]
        [SkinProperty( false )]
        public new Size AutoScrollMargin
        {
            get { return base.AutoScrollMargin; }
            set { base.AutoScrollMargin = value; }
        }
        [Browsable( false )]
        [SkinProperty( false )]
        public new Size AutoScrollMinSize
        {
            get { return base.AutoScrollMinSize; }
            set { base.AutoScrollMinSize = value; }
        }
        [Browsable( false )]
        [SkinProperty( false )]
        public override bool AutoSize
        {
            get { return base.AutoSize; }
            set { base.AutoSize = value; }
        }
        [Browsable( false )]
        [SkinProperty( false )]
        public new AutoSizeMode AutoSizeMode
        {
            get { return base.AutoSizeMode; }
            set { base.AutoSizeMode = value; }
        }
        [SkinProperty( false )]
        public override AutoValidate AutoValidate
        {
            get { return base.AutoValidate; }
            set { base.AutoValidate = value; }
        }
        [SkinProperty( false )]
        public override BindingContext BindingContext
        {
            get { return base.BindingContext; }
            set { base.BindingContext = value; }
        }
        [SkinProperty( false )]
        public new bool CausesValidation
        {
            get { return base.CausesValidation; }
            set { base.CausesValidation = value; }
        }
        [SkinProperty( false )]
        public override ContextMenuStrip ContextMenuStrip
        {
            get { return base.ContextMenuStrip; }
            set { base.ContextMenuStrip = value; }
        }
        [SkinProperty( false )]
        public new ControlBindingsCollection DataBindings
        {
            get { return base.DataBindings; }
        }
        [SkinProperty( false )]
        public override Rectangle DisplayRectangle
        {
            get { return base.DisplayRectangle; }
        }
        [SkinProperty( false )]
        public new ImeMode ImeMode
        {
            get { return base.ImeMode; }
            set { base.ImeMode = value; }
        }
        [SkinProperty( false )]
        public new Padding Margin
        {
            get { return base.Margin; }
            set { base.Margin = value; }
        }
        [SkinProperty( false )]
        public override Size MaximumSize
        {
            get { return base.MaximumSize; }
            set { base.MaximumSize = value; }
        }
        [SkinProperty( false )]
        public override Size MinimumSize
        {
            get { return base.MinimumSize; }
            set { base.MinimumSize = value; }
        }
        [SkinProperty( false )]
        public override RightToLeft RightToLeft
        {
            get { return base.RightToLeft; }
            set { base.RightToLeft = value; }
        }
        /// <summary>
        /// Focus cues follow ShowFocusRect instead of the system setting, matching the dotted
        /// rectangle Paint_Custom draws only when that property is true.
        /// </summary>
        protected override bool ShowFocusCues
        {
            get { return ShowFocusRect; }
        }
        [Browsable( false )]
        [SkinProperty( false )]
        public new bool TabStop
        {
            get { return base.TabStop; }
            set { base.TabStop = value; }
        }
        [SkinProperty( false )]
        public new object Tag
        {
            get { return base.Tag; }
            set { base.Tag = value; }
        }
        [SkinProperty( false )]
        public override string Text
        {
            get { return base.Text; }
            set { base.Text = value; }
        }
        [SkinProperty( false )]
        public new bool UseWaitCursor
        {
            get { return base.UseWaitCursor; }
            set { base.UseWaitCursor = value; }
        }
        [SkinProperty( false )]
        public new bool Visible
        {
            get { return base.Visible; }
            set { base.Visible = value; }
        }
        #endregion

        #region Properties

        #region Category Skin properties
        [DefaultValue( SkinTrackBarDirection.Horizontal )]
        public virtual SkinTrackBarDirection Direction
        {
            get { return _direction; }
            set
            {
                // The cached image is cleared because, with no skin image, GetImage picks the
                // horizontal or vertical built-in thumb by direction.
                if ( _direction != value )
                {
                    _direction = value;
                    _getImageReturn = null;
                    Invalidate();
                }
            }
        }
        [
        Category( "Skin properties" ),
        DefaultValue( 100 ),
        Description( "Maximum of value." ),
        SkinProperty( false )
        ]
        public virtual double Maximum
        {
            get { return _maxValue; }
            set
            {
                // Changing a bound leaves the stored value as it is; only the next Value
                // assignment clamps against the new range.
                if ( _maxValue != value )
                {
                    _maxValue = value;
                    Invalidate();
                }
            }
        }
        /// <summary>
        /// Horizontal centre of the padded area, e.g. 10 + (290 - 10 - 10) / 2 = 145 at the default
        /// size; integer division rounds down. Tick drawing and GetValueForMouse use it as the
        /// exact midpoint.
        /// </summary>
        internal int MiddleX
        {
            get
            {
                int innerWidth = Width - Padding.Left - Padding.Right;
                return Padding.Left + innerWidth / 2;
            }
        }
        /// <summary>
        /// Vertical counterpart of MiddleX: Padding.Top plus half the padded height, e.g. 0 + 26 /
        /// 2 = 13.
        /// </summary>
        internal int MiddleY
        {
            get
            {
                int innerHeight = Height - Padding.Top - Padding.Bottom;
                return Padding.Top + innerHeight / 2;
            }
        }
        [
        Category( "Skin properties" ),
        DefaultValue( 0 ),
        Description( "Minimum of value." ),
        SkinProperty( false )
        ]
        public virtual double Minimum
        {
            get { return _minValue; }
            set
            {
                if ( _minValue != value )
                {
                    _minValue = value;
                    Invalidate();
                }
            }
        }
        [
        Category( "Skin properties" ),
        Description( "Value." ),
        DefaultValue( 0 ),
        SkinProperty( false )
        ]
        public virtual double Value
        {
            get { return _value; }
            set
            {
                // Out-of-range input is clamped first, e.g. 120 with Maximum 100 becomes 100; if
                // that equals the stored value, nothing is raised or repainted.
                double newValue = value;
                if ( newValue < Minimum )
                {
                    newValue = Minimum;
                }
                else if ( newValue > Maximum )
                {
                    newValue = Maximum;
                }

                if ( _value != newValue )
                {
                    // The args carry the source from _whoChange, so OnKeyDown and
                    // ResetValueForMouse set it before assigning Value.
                    SkinTrackBarValueChangingEventArgs e = new SkinTrackBarValueChangingEventArgs( _whoChange == WhoChange.Mouse, _whoChange == WhoChange.Keys, _whoChange == WhoChange.Program, newValue );
                    OnValueChanging( e );

                    // The stored value is read from e.ChangedValue after ValueChanging handlers
                    // run, not from newValue; repaint and ValueChanged follow only if it differs
                    // from the old value.
                    bool isVChanged = !( _value == e.ChangedValue );
                    _value = e.ChangedValue;
                    if ( isVChanged )
                    {
                        // ChangeRegion runs before the repaint because the custom window region
                        // contains the thumb at its new place; it also clears the cached thumb
                        // image.
                        ChangeRegion();
                        Invalidate();
                        RaiseValueChanged();
                    }
                }
            }
        }
        [
        Category( "Skin properties" ),
        Description( "Value step." ),
        DefaultValue( 1 ),
        SkinProperty( false )
        ]
        public double ValueStep
        {
            get { return _valueStep; }
            // OnKeyDown adds or subtracts this per arrow press; setting it does not repaint since
            // nothing drawn depends on it.
            set { _valueStep = value; }
        }
        /// <summary>
        /// Lets derived controls read which source drives the current change, for example inside an
        /// OnValueChanging override.
        /// </summary>
        protected WhoChange WhoChanged
        {
            get { return _whoChange; }
        }

        #endregion Category Skin properties

        /// <summary>
        /// When false, the thumb is not painted, mouse presses and drags do not change the value
        /// and mouse-up raises no closing ValueChanged; arrow keys still change the value.
        /// </summary>
        protected bool EnablePositionImage
        {
            get { return _enablePositionImage; }
            set
            {
                if ( _enablePositionImage != value )
                {
                    _enablePositionImage = value;
                    Invalidate();
                }
            }
        }
        [
        Category( "Skin properties" ),
        Description( "Strip background color." ),
        DefaultValue( typeof( Color ), "White" ),
        SkinProperty,
        CustomVisibleProperty( "StyleMode", SkinTrackBarStyle.Custom )
        ]
        public Color StripBackgroundColor
        {
            get { return _stripBackgroundColor; }
            set
            {
                if ( _stripBackgroundColor != value )
                {
                    _stripBackgroundColor = value;
                    Invalidate();
                }
            }
        }
        [
        Category( "Skin properties" ),
        DefaultValue( null ),
        SkinProperty,
        CustomVisibleProperty( "StyleMode", SkinTrackBarStyle.Custom )
        ]
        public Image ImageActive
        {
            get { return _imageActive; }
            set
            {
                // Each skin image gets a matching SkinRegion built with the current transparent
                // color; a null or non-Bitmap image gives a null region, so GetImage falls back to
                // the normal or built-in thumb.
                if ( _imageActive != value )
                {
                    _imageActive = value;
                    _imageActiveRegion = CreateImageRegion( _imageActive );
                    ChangeRegion();
                    Invalidate();
                }
            }
        }
        [
        Category( "Skin properties" ),
        DefaultValue( null ),
        SkinProperty,
        CustomVisibleProperty( "StyleMode", SkinTrackBarStyle.Custom )
        ]
        public Image ImageNormal
        {
            get { return _imageNormal; }
            set
            {
                if ( _imageNormal != value )
                {
                    _imageNormal = value;
                    _imageNormalRegion = CreateImageRegion( _imageNormal );
                    ChangeRegion();
                    Invalidate();
                }
            }
        }
        [
        Category( "Skin properties" ),
        DefaultValue( null ),
        SkinProperty,
        CustomVisibleProperty( "StyleMode", SkinTrackBarStyle.Custom )
        ]
        public Image ImagePressed
        {
            get { return _imagePressed; }
            set
            {
                if ( _imagePressed != value )
                {
                    _imagePressed = value;
                    _imagePressedRegion = CreateImageRegion( _imagePressed );
                    ChangeRegion();
                    Invalidate();
                }
            }
        }
        [
        Category( "Skin properties" ),
        Description( "Transparent image color." ),
        DefaultValue( typeof( Color ), "Fuchsia" ),
        SkinProperty,
        CustomVisibleProperty( "StyleMode", SkinTrackBarStyle.Custom )
        ]
        public Color ImageTransparentColor
        {
            get { return _imageTransparentColor; }
            set
            {
                if ( _imageTransparentColor != value )
                {
                    // All three state regions are rebuilt because each was made with the previous
                    // transparent color.
                    _imageTransparentColor = value;
                    _imageActiveRegion = CreateImageRegion( _imageActive );
                    _imageNormalRegion = CreateImageRegion( _imageNormal );
                    _imagePressedRegion = CreateImageRegion( _imagePressed );
                    ChangeRegion();
                    Invalidate();
                }
            }
        }
        /// <summary>
        /// Number of ticks drawn beside the strip when ShowLines is set: 1 and 3 use fixed
        /// positions, other counts above zero are spaced evenly, and zero or less draws none.
        /// </summary>
        [DefaultValue( 3 ), SkinProperty]
        public int LinesCount
        {
            get { return _linesCount; }
            set
            {
                if ( _linesCount != value )
                {
                    _linesCount = value;
                    Invalidate();
                }
            }
        }
        [
        Category( "Skin properties" ),
        DefaultValue( false ),
        Description( "Get or set a value indicating whether the control should display focus rectangles." ),
        SkinProperty
        ]
        public bool ShowFocusRect
        {
            get { return _showFocusRect; }
            set
            {
                if ( _showFocusRect != value )
                {
                    _showFocusRect = value;
                    Invalidate();
                }
            }
        }
        /// <summary>
        /// Apart from drawing ticks, turning this on shifts the strip and thumb 4 pixels toward the
        /// top or left so ticks fit, except in custom-region mode.
        /// </summary>
        [DefaultValue( false ), SkinProperty]
        public bool ShowLines
        {
            get { return _showLines; }
            set
            {
                if ( _showLines != value )
                {
                    _showLines = value;
                    Invalidate();
                }
            }
        }
        [
        Category( "Skin properties" ),
        Description( "SkinRegion." ),
        Browsable( true ),
        DefaultValue( null ),
        SkinProperty,
        CustomVisibleProperty( "StyleMode", SkinTrackBarStyle.Custom )
        ]
        public SkinRegionCollection SkinRegions
        {
            // The collection is created on first read, sized to the control and subscribed, so the
            // getter never returns null.
            get
            {
                if ( _skinRegions == null )
                {
                    _skinRegions = new SkinRegionCollection( Width, Height );
                    _skinRegions.Changed += new SkinRergionChangedEventHandler( SkinRegions_Changed );
                }
                return _skinRegions;
            }
            set
            {
                // The Changed subscription moves with the active collection: off the old one, or
                // off the fallback when none was set, and onto the new one, or back onto the
                // fallback when null is assigned.
                if ( _skinRegions != value )
                {
                    if ( _skinRegions != null )
                    {
                        _skinRegions.Changed -= new SkinRergionChangedEventHandler( SkinRegions_Changed );
                    }
                    else
                    {
                        _initSkinRegions.Changed -= new SkinRergionChangedEventHandler( SkinRegions_Changed );
                    }

                    _skinRegions = value;
                    if ( _skinRegions != null )
                    {
                        _skinRegions.Changed += new SkinRergionChangedEventHandler( SkinRegions_Changed );
                    }
                    else
                    {
                        _initSkinRegions.Changed += new SkinRergionChangedEventHandler( SkinRegions_Changed );
                    }
                    // Calling the handler directly drops the cached background region and rebuilds
                    // the window region from the new collection.
                    SkinRegions_Changed( this, new EventArgs() );
                    Invalidate();
                }
            }
        }
        [
        Category( "Skin properties" ),
        Description( "Style mode." ),
        DefaultValue( SkinTrackBarStyle.Custom ),
        SkinProperty( false ),
        Browsable( false ),
        DesignerSerializationVisibilityAttribute( DesignerSerializationVisibility.Hidden )
        ]
        public SkinTrackBarStyle StyleMode
        {
            get { return _styleMode; }
            set
            {
                if ( _styleMode != value )
                {
                    _styleMode = value;
                    Invalidate();
                }
            }
        }
        [
        Category( "Skin properties" ),
        Description( "Style settings." ),
        SkinProperty( false ),
        Browsable( false ),
        DesignerSerializationVisibilityAttribute( DesignerSerializationVisibility.Hidden )
        ]
        public TrackBarStyleSettings StyleSettings
        {
            get { return _styleSettings; }
        }
        [
        Category( "Skin properties" ),
        Description( "Get or set a value indicating whether the region is custom." ),
        DefaultValue( false ),
        CustomVisibleProperty( "StyleMode", SkinTrackBarStyle.Custom )
        ]
        public bool UseCustomRegion
        {
            get { return _useCustomRegion; }
            set
            {
                // Turning this off makes ChangeRegion set Region to null, giving the plain
                // rectangular window; turning it on builds the shaped region.
                if ( _useCustomRegion != value )
                {
                    _useCustomRegion = value;
                    ChangeRegion();
                    Invalidate();
                }
            }
        }

        #endregion Properties

        #region Events
        public event SkinTrackBarValueChangedHandler ValueChanged;
        public event SkinTrackBarValueChangingHandler ValueChanging;
        #endregion Events

        #endregion Public

        #region Public

        #region Methods
        /// <summary>
        /// Copies only the range from the replaced instance, Maximum first; the cast throws
        /// InvalidCastException if oldComponent is another type.
        /// </summary>
        public void InitializeForEditor( object oldComponent )
        {
            Maximum = ( (SkinTrackBar)oldComponent ).Maximum;
            Minimum = ( (SkinTrackBar)oldComponent ).Minimum;
        }
        public System.ComponentModel.Component[] GetSkinComponents()
        {
            // The control holds no nested skin components, so an empty array is returned.
            return new System.ComponentModel.Component[ 0 ];
        }
        public SkinObject GetSkinObject()
        {
            return new SkinControlObject( Name, GetType(), this );
        }
        /// <summary>
        /// SetSkinObject returns before touching anything when Skining handlers leave e.Cancel
        /// true; otherwise Skined is raised after the properties are copied and the regions
        /// resized.
        /// </summary>
        public void SetSkinObject( SkinObject skinObject )
        {
            SkiningEventArgs e = new SkiningEventArgs();
            OnSkining( e );
            if ( e.Cancel ) { return; }

            _runSkinRegions_Changed = false;
            SkinControlObject.SetSkinObject( this, (SkinControlObject)skinObject );
            // The guard is restored before the resize below, so any region change that resize
            // reports is handled normally.
            _runSkinRegions_Changed = true;

            // Reading SkinRegions creates the collection if the skin left none, then sizes it to
            // the control.
            SkinRegions.ChangeParentSize( Width, Height );

            OnSkined();
        }
        #endregion Methods

        #region Events
        public event SkinedHandler Skined;
        /// <summary>
        /// Raised only after a skin was fully applied and not cancelled.
        /// </summary>
        protected virtual void OnSkined()
        {
            if ( Skined != null )
            {
                Skined( this, new EventArgs() );
            }
        }

        public event SkiningHandler Skining;
        /// <summary>
        /// Handlers see the args before any skin property is copied; SetSkinObject checks e.Cancel
        /// right after this returns.
        /// </summary>
        protected virtual void OnSkining( SkiningEventArgs e )
        {
            if ( Skining != null )
            {
                Skining( this, e );
            }
        }
        #endregion Events

        #endregion Public

        #region Protected
        /// <summary>
        /// Arrow keys are claimed as input keys so they reach OnKeyDown and move the thumb instead
        /// of moving focus to another control.
        /// </summary>
        protected override bool IsInputKey( Keys keyData )
        {
            switch ( keyData )
            {
                case Keys.Left:
                case Keys.Right:
                case Keys.Up:
                case Keys.Down:
                    return true;
                default:
                    return base.IsInputKey( keyData );
            }
        }
        /// <summary>
        /// A repaint on each focus change makes the dotted focus rectangle appear or disappear.
        /// </summary>
        protected override void OnGotFocus( EventArgs e )
        {
            Invalidate();
            base.OnGotFocus( e );
        }
        protected override void OnLostFocus( EventArgs e )
        {
            Invalidate();
            base.OnLostFocus( e );
        }
        /// <summary>
        /// Left and Down lower the value by ValueStep, Right and Up raise it, other keys go to the
        /// base. E.g. Value 99.5, step 1, Up gives 100.5, clamped to 100 before assignment.
        /// </summary>
        protected override void OnKeyDown( KeyEventArgs e )
        {
            double newVal = Value;
            switch ( e.KeyCode )
            {
                case Keys.Left:
                case Keys.Down:
                    newVal -= _valueStep;
                    break;
                case Keys.Right:
                case Keys.Up:
                    newVal += _valueStep;
                    break;
                default:
                    base.OnKeyDown( e );
                    return;
            }
            if ( newVal < Minimum )
            {
                newVal = Minimum;
            }
            else if ( newVal > Maximum )
            {
                newVal = Maximum;
            }
            // The value is set with source Keys and _compliteChange false so both events report an
            // in-progress keyboard change; the source returns to Program so later sets from code
            // report Program.
            _whoChange = WhoChange.Keys;
            _compliteChange = false;
            Value = newVal;
            _whoChange = WhoChange.Program;
        }
        /// <summary>
        /// Releasing an arrow key raises ValueChanged once more with _compliteChange true, closing
        /// the keyboard change even when the value did not move.
        /// </summary>
        protected override void OnKeyUp( KeyEventArgs e )
        {
            Keys c = e.KeyCode;
            switch ( c )
            {
                case Keys.Left:
                case Keys.Right:
                case Keys.Up:
                case Keys.Down:
                    _whoChange = WhoChange.Keys;
                    _compliteChange = true;
                    RaiseValueChanged();
                    _whoChange = WhoChange.Program;
                    break;
                default:
                    base.OnKeyUp( e );
                    return;
            }
        }
        /// <summary>
        /// A left press marks the thumb pressed and moves the value straight to the cursor
        /// position.
        /// </summary>
        protected override void OnMouseDown( MouseEventArgs e )
        {
            if ( e.Button == MouseButtons.Left )
            {
                SetButtonStatus( SkinControlStatus.Pressed );
                ResetValueForMouse();
            }
            base.OnMouseDown( e );
        }
        protected override void OnMouseEnter( EventArgs e )
        {
            // ChangeRegion is needed as well because the active-state thumb region can differ in
            // shape from the normal one.
            SetButtonStatus( SkinControlStatus.Active );
            ChangeRegion();
            Invalidate();
            base.OnMouseEnter( e );
        }
        protected override void OnMouseLeave( EventArgs e )
        {
            // While pressed, leaving keeps the pressed look so a drag outside the control still
            // shows the pressed thumb; mouse-up resets the status.
            if ( _buttonStatus != SkinControlStatus.Pressed )
            {
                SetButtonStatus( SkinControlStatus.Normal );
                ChangeRegion();
                Invalidate();
            }
            base.OnMouseLeave( e );
        }
        protected override void OnMouseMove( MouseEventArgs e )
        {
            // Each move with the left button held recomputes the value from the cursor; moves
            // without it leave value and status alone.
            if ( e.Button == MouseButtons.Left )
            {
                SetButtonStatus( SkinControlStatus.Pressed );
                ResetValueForMouse();
            }
            base.OnMouseMove( e );
        }
        protected override void OnMouseUp( MouseEventArgs e )
        {
            // Status becomes Active for any button; with EnablePositionImage the closing
            // ValueChanged is raised with source Mouse and _compliteChange true, then the region
            // is rebuilt for the active thumb.
            SetButtonStatus( SkinControlStatus.Active );
            if ( EnablePositionImage )
            {
                _whoChange = WhoChange.Mouse;
                _compliteChange = true;
                RaiseValueChanged();
                _whoChange = WhoChange.Program;
                ChangeRegion();
                Invalidate();
            }
            base.OnMouseUp( e );
        }
        protected override void OnPaint( PaintEventArgs pe )
        {
            // The thumb is drawn over what OnPaintBackground drew, and only while
            // EnablePositionImage is true.
            base.OnPaint( pe );
            if ( EnablePositionImage )
            {
                Paint_Custom( pe );
            }
        }
        /// <summary>
        /// Draws the current thumb at GetImageLocation, shifted by the same 4 pixels as the strip
        /// when ticks are shown, then the optional focus rectangle.
        /// </summary>
        private void Paint_Custom( PaintEventArgs pe )
        {
            Image img = GetImage();
            Point point = GetImageLocation();
            if ( ShowLines )
            {
                // In custom-region mode the shift is skipped, so the painted thumb stays where
                // ChangeRegion placed its region using GetImageLocation.
                if ( StyleMode != SkinTrackBarStyle.Custom || !UseCustomRegion )
                {
                    if ( Direction == SkinTrackBarDirection.Horizontal )
                    {
                        point.Y -= ( LineWidth + LineDelta ) / 2;
                    }
                    else
                    {
                        point.X -= ( LineWidth + LineDelta ) / 2;
                    }
                }
            }
            pe.Graphics.DrawImage( img, point.X, point.Y );

            if ( Focused && ShowFocusRect )
            {
                // The rectangle is inset by one pixel, e.g. from 1,1 to 288,24 at 290 by 26, so
                // all four dotted edges fall inside the client area.
                var rectFoc = new Rectangle( 1, 1, Width - 3, Height - 3 );
                using ( Pen focPen = new Pen( Color.Black, 1 ) )
                {
                    focPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
                    pe.Graphics.DrawRectangle( focPen, rectFoc );
                }
            }
        }
        protected override void OnPaintBackground( PaintEventArgs e )
        {
            // Background painting is replaced by the strip, skin bitmap and ticks; the base is
            // still called inside to fill BackColor or BackgroundImage first.
            PaintBackground_Custom( e );
        }
        private void PaintBackground_Custom( PaintEventArgs e )
        {
            // An empty skin collection falls back to the built-in one so there is a collection to
            // ask for a bitmap.
            SkinRegionCollection sr = SkinRegions;
            if ( sr == null || sr.Count <= 0 )
            {
                sr = _initSkinRegions;
            }
            Bitmap backBitmap = sr.GetBitmap();
            // Strip thickness in pixels, centred across the control. E.g. horizontal at height 26:
            // y = (26 - 5) / 2 = 10, and with ShowLines y = 10 - 4 = 6.
            int stripHeight = 5;
            Rectangle stripRect;
            Size imageSize = GetImageSize();
            if ( Direction == SkinTrackBarDirection.Horizontal )
            {
                int y;
                if ( StyleMode != SkinTrackBarStyle.Custom || !UseCustomRegion )
                {
                    y = ( Height - stripHeight ) / 2;
                    if ( ShowLines )
                    {
                        y -= ( LineWidth + LineDelta ) / 2;
                    }
                }
                else
                {
                    // In custom-region mode the strip is centred on the thumb, which sits at
                    // Padding.Top, e.g. thumb 20 high: 0 + (20 - 5) / 2 = 7.
                    y = Padding.Top + ( imageSize.Height - stripHeight ) / 2;
                }
                // The strip spans the padded width minus one so its right border stays inside,
                // e.g. 290 - 10 - 10 - 1 = 269 wide from x 10.
                stripRect = new Rectangle( Padding.Left, y, Width - Padding.Left - Padding.Right - 1, stripHeight );
            }
            else
            {
                int x;
                if ( StyleMode != SkinTrackBarStyle.Custom || !UseCustomRegion )
                {
                    x = ( Width - stripHeight ) / 2;
                    if ( ShowLines )
                    {
                        x -= ( LineWidth + LineDelta ) / 2;
                    }
                }
                else
                {
                    // Vertical counterpart: the strip is centred on a thumb pinned at Padding.Left
                    // and spans the padded height minus one.
                    x = Padding.Left + ( imageSize.Width - stripHeight ) / 2;
                }
                stripRect = new Rectangle( x, Padding.Top, stripHeight, Height - Padding.Top - Padding.Bottom - 1 );
            }
            base.OnPaintBackground( e );
            // A skin background bitmap replaces the default strip; with no bitmap the strip is
            // drawn only when there is no BackgroundImage.
            if ( backBitmap == null )
            {
                if ( BackgroundImage == null )
                {
                    e.Graphics.FillRectangle( new SolidBrush( StripBackgroundColor ), stripRect );
                    e.Graphics.DrawRectangle( Pens.Gray, stripRect );
                }
            }
            else
            {
                e.Graphics.DrawImage( backBitmap, 0, 0, backBitmap.Width, backBitmap.Height );
            }
            // Ticks are placed from stripRect even when a skin bitmap was drawn instead of the
            // strip.
            PaintLines( e, stripRect, imageSize );
        }
        /// <summary>
        /// Ticks run LineWidth pixels long, starting LineDelta beyond the strip's bottom
        /// (horizontal) or right edge (vertical). End ticks are inset by half the thumb size so
        /// they line up with the thumb centre at Minimum and Maximum.
        /// </summary>
        private void PaintLines( PaintEventArgs e, Rectangle rect, Size imageSize )
        {
            if ( ShowLines && LinesCount > 0 )
            {
                using ( Pen pen = new Pen( ForeColor ) )
                {
                    // A single tick marks the middle of the padded area.
                    if ( LinesCount == 1 )
                    {
                        if ( Direction == SkinTrackBarDirection.Horizontal )
                        {
                            e.Graphics.DrawLine( pen, MiddleX, rect.Bottom + LineDelta, MiddleX, rect.Bottom + LineDelta + LineWidth );
                        }
                        else
                        {
                            e.Graphics.DrawLine( pen, rect.Right + LineDelta, MiddleY, rect.Right + LineDelta + LineWidth, MiddleY );
                        }
                    }
                    else if ( LinesCount == 3 )
                    {
                        // Three ticks: thumb centre at the minimum end, the middle of the padded
                        // area, and thumb centre at the maximum end.
                        if ( Direction == SkinTrackBarDirection.Horizontal )
                        {
                            e.Graphics.DrawLine( pen, rect.Left + ( imageSize.Width / 2 ), rect.Bottom + LineDelta, rect.Left + ( imageSize.Width / 2 ), rect.Bottom + LineDelta + LineWidth );
                            e.Graphics.DrawLine( pen, MiddleX, rect.Bottom + LineDelta, MiddleX, rect.Bottom + LineDelta + LineWidth );
                            e.Graphics.DrawLine( pen, rect.Right - ( imageSize.Width / 2 ), rect.Bottom + LineDelta, rect.Right - ( imageSize.Width / 2 ), rect.Bottom + LineDelta + LineWidth );
                        }
                        else
                        {
                            e.Graphics.DrawLine( pen, rect.Right + LineDelta, rect.Top + ( imageSize.Height / 2 ), rect.Right + LineDelta + LineWidth, rect.Top + ( imageSize.Height / 2 ) );
                            e.Graphics.DrawLine( pen, rect.Right + LineDelta, MiddleY, rect.Right + LineDelta + LineWidth, MiddleY );
                            e.Graphics.DrawLine( pen, rect.Right + LineDelta, rect.Bottom - ( imageSize.Height / 2 ), rect.Right + LineDelta + LineWidth, rect.Bottom - ( imageSize.Height / 2 ) );
                        }
                    }
                    else
                    {
                        // Other counts are spaced evenly between the two end positions with a
                        // double step, each position rounded to the nearest pixel.
                        if ( Direction == SkinTrackBarDirection.Horizontal )
                        {
                            int right = rect.Right - ( imageSize.Width / 2 );
                            double left = rect.Left + ( imageSize.Width / 2 );
                            // Example: strip from 10 to 279, thumb 10 wide, 5 ticks: left 15,
                            // right 274, parts = 259 / 4 = 64.75, giving ticks at x 15, 80, 145
                            // (drawn at MiddleX), 209 and 274.
                            double parts = ( right - left ) / ( LinesCount - 1 );
                            int y1 = rect.Bottom + LineDelta;
                            int y2 = y1 + LineWidth;
                            // middleIndex is LinesCount / 2; isOddCount is true for odd counts,
                            // e.g. 5: 2 * 2 == 4, but for 4: 2 * 2 != 3.
                            int middleIndex = LinesCount >> 1;
                            bool isOddCount = ( middleIndex << 1 ) == LinesCount - 1;
                            // parts is not positive when the strip is no longer than the thumb,
                            // and then no ticks are drawn.
                            if ( parts > 0d )
                            {
                                int i = 0;
                                while ( (int)left <= right )
                                {
                                    int tmpY1;
                                    // The two end ticks and, for odd counts, the middle one are
                                    // full length; the others start 2 pixels later, so they are
                                    // shorter.
                                    if ( i == 0 || ( i == middleIndex && isOddCount ) || i == LinesCount - 1 )
                                    {
                                        tmpY1 = y1;
                                    }
                                    else
                                    {
                                        tmpY1 = y1 + 2;
                                    }
                                    // The middle tick of an odd count is drawn at MiddleX, the
                                    // same spot as in the one-tick and three-tick layouts.
                                    if ( isOddCount && middleIndex == i )
                                    {
                                        e.Graphics.DrawLine( pen, MiddleX, tmpY1, MiddleX, y2 );
                                    }
                                    else
                                    {
                                        // Adding 0.5 before the cast rounds to the nearest pixel,
                                        // e.g. 79.75 becomes 80.
                                        e.Graphics.DrawLine( pen, (int)( left + 0.5 ), tmpY1, (int)( left + 0.5 ), y2 );
                                    }
                                    left += parts;
                                    i++;
                                }
                            }
                        }
                        else
                        {
                            // Vertical counterpart: positions run top to bottom along the strip,
                            // and ticks sit to its right.
                            int bottom = rect.Bottom - ( imageSize.Height / 2 );
                            double top = rect.Top + ( imageSize.Height / 2 );
                            double parts = ( bottom - top ) / ( LinesCount - 1 );
                            int x1 = rect.Right + LineDelta;
                            int x2 = x1 + LineWidth;
                            int middleIndex = LinesCount >> 1;
                            bool isOddCount = ( middleIndex << 1 ) == LinesCount - 1;
                            if ( parts > 0d )
                            {
                                int i = 0;
                                while ( (int)top <= bottom )
                                {
                                    int tmpX1;
                                    if ( i == 0 || ( i == middleIndex && isOddCount ) || i == LinesCount - 1 )
                                    {
                                        tmpX1 = x1;
                                    }
                                    else
                                    {
                                        tmpX1 = x1 + 2;
                                    }
                                    if ( isOddCount && middleIndex == i )
                                    {
                                        e.Graphics.DrawLine( pen, tmpX1, MiddleY, x2, MiddleY );
                                    }
                                    else
                                    {
                                        e.Graphics.DrawLine( pen, tmpX1, (int)( top + 0.5 ), x2, (int)( top + 0.5 ) );
                                    }
                                    top += parts;
                                    i++;
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// The active region collection gets the new size before the base raises Resize;
        /// ResizeRedraw then repaints.
        /// </summary>
        protected override void OnResize( EventArgs e )
        {
            var sr = _skinRegions;
            if ( _skinRegions == null )
            {
                sr = _initSkinRegions;
            }
            sr.ChangeParentSize( Width, Height );
            base.OnResize( e );
        }
        #region Methods
        /// <summary>
        /// Reads the screen cursor, converts it to client coordinates and takes the axis that
        /// matches Direction, so it needs no mouse event coordinates.
        /// </summary>
        protected double GetCurrentMouseValue()
        {
            Point p = Cursor.Position;
            p = PointToClient( p );
            int cursorPosition;
            if ( Direction == SkinTrackBarDirection.Horizontal )
            {
                cursorPosition = p.X;
            }
            else
            {
                cursorPosition = p.Y;
            }
            return GetValueForMouse( cursorPosition );
        }
        /// <summary>
        /// Top-left corner of the thumb, centred on the value's point along the track. Default mode
        /// keeps GetValueLocation's cross offset; custom-region mode pins the thumb to Padding.Top
        /// or Padding.Left. E.g. value 50 of 0..100, default size, thumb 10 by 20: centre x 145, so
        /// x = 140 and y = (26 - 20) / 2 = 3.
        /// </summary>
        internal protected Point GetImageLocation()
        {
            int x, y;

            Size imageSize = GetImageSize();
            PointF newPoint = GetValueLocation( Value );
            if ( StyleMode != SkinTrackBarStyle.Custom || !UseCustomRegion )
            {
                if ( Direction == SkinTrackBarDirection.Horizontal )
                {
                    x = (int)( newPoint.X - ( imageSize.Width / 2 ) );
                    y = (int)newPoint.Y;
                }
                else
                {
                    x = (int)newPoint.X;
                    y = (int)( newPoint.Y - ( imageSize.Height / 2 ) );
                }
            }
            else
            {
                if ( Direction == SkinTrackBarDirection.Horizontal )
                {
                    x = (int)( newPoint.X - ( imageSize.Width / 2 ) );
                    y = Padding.Top;
                }
                else
                {
                    x = Padding.Left;
                    y = (int)( newPoint.Y - ( imageSize.Height / 2 ) );
                }
            }
            return new Point( x, y );
        }
        /// <summary>
        /// The size comes from the current thumb image, which GetImage caches.
        /// </summary>
        protected Size GetImageSize()
        {
            Image img = GetImage();
            return new Size( img.Width, img.Height );
        }
        /// <summary>
        /// Maps a value to the thumb centre along the track and to the thumb's top or left across
        /// it. Horizontal runs left to right from Padding.Left + width / 2; vertical runs bottom to
        /// top from Height - Padding.Bottom - height / 2, so Minimum is at the bottom.
        /// </summary>
        protected PointF GetValueLocation( double value )
        {
            Size imageSize = GetImageSize();
            int imageHeight = imageSize.Height;
            int imageWidth = imageSize.Width;

            float xOffset;
            float yOffset;
            if ( Direction == SkinTrackBarDirection.Horizontal )
            {
                xOffset = Padding.Left + ( imageWidth / 2f );
                yOffset = ( Height - imageHeight ) / 2f;
            }
            else
            {
                xOffset = ( Width - imageWidth ) / 2f;
                yOffset = Height - Padding.Bottom - ( imageHeight / 2f );
            }

            // When Maximum is not above Minimum, the thumb stays at the start position (left or
            // bottom) whatever the value.
            double denominator = (float)( Maximum - Minimum );
            double newX, newY;
            if ( denominator > 0d )
            {
                // Example, horizontal default size, thumb 10 wide, range 0..100, value 50:
                // relevant 0.5, travel 290 - 20 - 10 = 260, x = 15 + 130 = 145.
                double relevantValue = ( value - Minimum ) / denominator;
                // Values at or above Maximum snap to the far end, computed straight from the right
                // or top padding.
                if ( relevantValue < 1d )
                {
                    if ( Direction == SkinTrackBarDirection.Horizontal )
                    {
                        float denominatorN = ( Width - Padding.Left - Padding.Right - imageWidth );
                        newX = xOffset + ( denominatorN * relevantValue );
                        newY = yOffset;
                    }
                    else
                    {
                        float denominatorN = ( Height - Padding.Top - Padding.Bottom - imageHeight );
                        // Subtracting moves the thumb up as the value grows.
                        newY = yOffset - ( denominatorN * relevantValue );
                        newX = xOffset;
                    }
                }
                else
                {
                    if ( Direction == SkinTrackBarDirection.Horizontal )
                    {
                        newX = Width - Padding.Right - ( imageWidth / 2f );
                        newY = yOffset;
                    }
                    else
                    {
                        newY = Padding.Top + ( imageHeight / 2f );
                        newX = xOffset;
                    }
                }
            }
            else
            {
                // A range of zero or less keeps the thumb at the start offsets.
                newX = xOffset;
                newY = yOffset;
            }
            return new PointF( (float)newX, (float)newY );
        }
        /// <summary>
        /// A change from code marks itself complete, because no key-up or mouse-up follows to close
        /// it; this happens only when ValueChanged has subscribers.
        /// </summary>
        protected virtual void OnValueChanged( SkinTrackBarValueChangedEventArgs args )
        {
            if ( ValueChanged != null )
            {
                if ( _whoChange == WhoChange.Program )
                {
                    _compliteChange = true;
                }
                ValueChanged( this, args );
            }
        }
        protected virtual void OnValueChanging( SkinTrackBarValueChangingEventArgs args )
        {
            if ( ValueChanging != null )
            {
                ValueChanging( this, args );
            }
        }
        #endregion Methods
        #endregion Protected

        #region Private
        /// <summary>
        /// Rebuilds the window region. Without UseCustomRegion the region is cleared; otherwise the
        /// background region is cloned, the current thumb region is moved to GetImageLocation and
        /// joined to it. A null background region leaves Region null.
        /// </summary>
        private void ChangeRegion()
        {
            // Drops the cached thumb bitmap so the next paint picks the image for the current
            // state.
            _getImageReturn = null;
            if ( !UseCustomRegion )
            {
                Region = null;
                return;
            }

            SkinRegionCollection sr = _skinRegions;
            if ( _skinRegions == null )
            {
                sr = _initSkinRegions;
            }
            Region region;
            // The clone is what gets joined with the thumb, so the cached copy keeps only the
            // background shape.
            if ( _tempBgRegion != null )
            {
                region = _tempBgRegion.Clone();
            }
            else
            {
                region = sr.GetRegion();
                if ( region != null )
                {
                    _tempBgRegion = region.Clone();
                }
                else
                {
                    _tempBgRegion = null;
                }
            }
            Region imgRegion = GetImageRegion();
            if ( region != null && imgRegion != null )
            {
                Point location = GetImageLocation();
                imgRegion.Translate( location.X, location.Y );
                region.Union( imgRegion );
            }
            Region = region;
        }
        /// <summary>
        /// Only Bitmap images get a region; other images and null give null. The region is sized to
        /// the image itself, so its shape is at image scale before it is moved.
        /// </summary>
        private SkinRegion CreateImageRegion( Image image )
        {
            if ( image is Bitmap )
            {
                SkinRegion region = new SkinRegion( "__image", (Bitmap)image, _imageTransparentColor );
                region.ChangeParentSize( image.Width, image.Height );
                return region;
            }
            return null;
        }
        /// <summary>
        /// Picks the thumb bitmap: the skin image for the current status, else the normal skin
        /// image, else the built-in image for the direction; the result is kept in _getImageReturn.
        /// </summary>
        private Image GetImage()
        {
            if ( _getImageReturn != null )
            {
                return _getImageReturn;
            }
            switch ( _buttonStatus )
            {
                case SkinControlStatus.Active:
                    if ( _imageActiveRegion != null )
                    {
                        _getImageReturn = _imageActiveRegion.GetBackgroundBitmap();
                    }
                    break;
                case SkinControlStatus.Normal:
                    if ( _imageNormalRegion != null )
                    {
                        _getImageReturn = _imageNormalRegion.GetBackgroundBitmap();
                    }
                    break;
                case SkinControlStatus.Pressed:
                    if ( _imagePressedRegion != null )
                    {
                        _getImageReturn = _imagePressedRegion.GetBackgroundBitmap();
                    }
                    break;
            }
            // Active or Pressed with no matching image fall through to the normal image here.
            if ( _getImageReturn == null )
            {
                if ( _imageNormalRegion != null )
                {
                    _getImageReturn = _imageNormalRegion.GetBackgroundBitmap();
                }
                else
                {
                    if ( Direction == SkinTrackBarDirection.Horizontal )
                    {
                        _getImageReturn = _initHImageRegion.GetBackgroundBitmap();
                    }
                    else
                    {
                        _getImageReturn = _initVImageRegion.GetBackgroundBitmap();
                    }
                }
            }
            return _getImageReturn;
        }
        /// <summary>
        /// Unlike GetImage, there is no fallback to the normal skin region: a missing state region
        /// goes straight to the built-in region for the direction.
        /// </summary>
        private Region GetImageRegion()
        {
            Region returnRegion = null;
            switch ( _buttonStatus )
            {
                case SkinControlStatus.Active:
                    if ( _imageActiveRegion != null )
                    {
                        returnRegion = _imageActiveRegion.Region;
                    }
                    break;
                case SkinControlStatus.Normal:
                    if ( _imageNormalRegion != null )
                    {
                        returnRegion = _imageNormalRegion.Region;
                    }
                    break;
                case SkinControlStatus.Pressed:
                    if ( _imagePressedRegion != null )
                    {
                        returnRegion = _imagePressedRegion.Region;
                    }
                    break;
            }
            if ( returnRegion == null )
            {
                if ( Direction == SkinTrackBarDirection.Horizontal )
                {
                    returnRegion = _initHImageRegion.Region;
                }
                else
                {
                    returnRegion = _initVImageRegion.Region;
                }
            }
            return returnRegion;
        }
        /// <summary>
        /// Inverse of GetValueLocation: the cursor offset from the start is divided by the travel
        /// length, then clamped to Minimum or Maximum outside 0..1. E.g. cursor x 80 at default
        /// size, thumb 10 wide: (80 - 10 - 5) / 260 = 0.25, giving 25 of 0..100.
        /// </summary>
        private double GetValueForMouse( int cursorPosition )
        {
            Size imageSize = GetImageSize();
            double denominator, numenator;
            if ( Direction == SkinTrackBarDirection.Horizontal )
            {
                denominator = ( Width - Padding.Left - Padding.Right - imageSize.Width );
                numenator = ( cursorPosition - Padding.Left - ( imageSize.Width / 2 ) );
            }
            else
            {
                denominator = ( Height - Padding.Top - Padding.Bottom - imageSize.Height );
                // Vertical measures from the bottom, so values grow as the cursor moves up.
                numenator = ( Height - cursorPosition - Padding.Bottom - ( imageSize.Height / 2d ) );
            }
            numenator /= denominator;

            double midleValue = ( Minimum + Maximum ) / 2;
            double returnValue;
            // A cursor exactly on MiddleX or MiddleY returns the midpoint of the range, e.g. 50
            // for 0..100, whatever the ratio rounds to.
            if ( Direction == SkinTrackBarDirection.Horizontal && cursorPosition == MiddleX )
            {
                returnValue = midleValue;
            }
            else if ( Direction == SkinTrackBarDirection.Vertical && cursorPosition == MiddleY )
            {
                returnValue = midleValue;
            }
            else if ( numenator < 0d )
            {
                returnValue = _minValue;
            }
            else if ( numenator > 1d )
            {
                returnValue = _maxValue;
            }
            else
            {
                returnValue = _minValue + ( ( _maxValue - _minValue ) * numenator );
            }
            return returnValue;
        }
        /// <summary>
        /// Builds the args from the current _whoChange and _compliteChange, so callers set both
        /// first.
        /// </summary>
        private void RaiseValueChanged()
        {
            OnValueChanged( new SkinTrackBarValueChangedEventArgs( _whoChange == WhoChange.Mouse, _whoChange == WhoChange.Keys, _whoChange == WhoChange.Program, _compliteChange ) );
        }
        /// <summary>
        /// Applies the cursor's value as a Mouse change with _compliteChange false; the closing
        /// notification comes from OnMouseUp.
        /// </summary>
        private void ResetValueForMouse()
        {
            if ( EnablePositionImage )
            {
                double newVal = GetCurrentMouseValue();
                _whoChange = WhoChange.Mouse;
                _compliteChange = false;
                Value = newVal;
                _whoChange = WhoChange.Program;
            }
        }
        /// <summary>
        /// Each status change clears the cached bitmap so the next GetImage returns the image for
        /// the new state.
        /// </summary>
        private void SetButtonStatus( SkinControlStatus status )
        {
            _buttonStatus = status;
            _getImageReturn = null;
        }
        /// <summary>
        /// Ignored while SetSkinObject applies a skin; otherwise the cached background region is
        /// dropped so ChangeRegion reads it again from the collection.
        /// </summary>
        private void SkinRegions_Changed( object sender, EventArgs e )
        {
            if ( !_runSkinRegions_Changed )
            {
                return;
            }
            _tempBgRegion = null;
            ChangeRegion();
        }
        #endregion

        #region ISkinPaintControl Members
        /// <summary>
        /// Paints the thumb and focus rectangle into the given args, then passes the same args to
        /// SkinPanel.MyPaintHelper2.
        /// </summary>
        public virtual void SkinPaintControl_OnMyPaint( PaintEventArgs e )
        {
            OnPaint( e );
            SkinPanel.MyPaintHelper2( this, e );
        }
        #endregion

        #region Skin properties
        private System.Drawing.Color _stripBackgroundColor;
        #endregion

        #region Skin properties
        /// <summary>
        /// Each skin image is paired with a SkinRegion built from it; GetImage and GetImageRegion
        /// read the regions, not the images.
        /// </summary>
        private System.Drawing.Image _imageActive;
        private SkinRegion _imageActiveRegion;
        private System.Drawing.Image _imageNormal;
        private SkinRegion _imageNormalRegion;
        private System.Drawing.Image _imagePressed;
        private SkinRegion _imagePressedRegion;
        /// <summary>
        /// Color treated as transparent when image regions are built; Fuchsia by default.
        /// </summary>
        private Color _imageTransparentColor;
        #endregion

        #region Skin properties
        private bool _showLines;
        #endregion

        #region Skin properties
        private TrackBarStyleSettings _styleSettings;
        #endregion

        #region Component Designer generated code
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Disposes the designer container when there is one, then the base control.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if ( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Padding.Left and Padding.Right inset the track, so at Minimum the thumb's left edge sits
        /// at x 10 in the default 290 by 26 size.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.Name = "SkinTrackBar";
            this.Padding = new System.Windows.Forms.Padding(10, 0, 10, 0);
            this.Size = new System.Drawing.Size(290, 26);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
