/*
 * A WinForms panel takes its window shape and picture from a skin region collection. It paints the
 * collection's bitmap and sets its Region to the collection's region joined with the regions of
 * its child panels. CalculateRegion does the reshaping. It is reached from control creation,
 * resize, becoming visible, skin application, region-collection changes and notifications from
 * child panels. The _runCalculateRegion flag lets resize, visibility and skin application hold off
 * nested recalculations until their own single final one. The _runOnRegionUpdated flag keeps
 * RegionUpdated from firing part-way through a calculation. Children that implement
 * ISkinChildrenRegion are subscribed as they are added, so their changes reshape this panel.
 */
namespace DaldeRix.Skins;

using System;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using CPC;
using System.ComponentModel;
using System.Drawing;

/// <summary>
/// Панель из скинина.
/// </summary>
[ToolboxBitmap(typeof(Panel))]
public class SkinPanel : Panel, ISkinObject, ISkinComponent, ISkinChildrenRegion,
  IVisibleReallyChanged, IFormVisibleChanged, ISkinRegions, IOSDControl, ISkinPaintControl
{
  /// <summary>
  /// Windows message number for WM_PRINT. WndProc routes it to DrawEngine instead of the default
  /// handling.
  /// </summary>
  private const int WM_PRINT = 0x0317;

  /// <summary>
  /// Region the control had at construction. CalculateRegion falls back to it when the skin
  /// collection yields no region.
  /// </summary>
  private Region _controlRegion;
  /// <summary>
  /// When false, CalculateRegion returns at once. OnResize, SetVisibleCore and SetSkinObject clear
  /// it for the span of their work so only their own last call recalculates.
  /// </summary>
  private bool _runCalculateRegion;
  /// <summary>
  /// When false, OnRegionUpdated raises nothing. CalculateRegion clears it while assigning Region
  /// and then raises RegionUpdated once itself.
  /// </summary>
  private bool _runOnRegionUpdated;
  private bool _hideParentPanel;
  /// <summary>
  /// Created lazily by the SkinRegions getter. OnPaint and OnResize read the field directly so they
  /// do not force creation.
  /// </summary>
  private SkinRegionCollection _skinRegions;
  /// <summary>
  /// Read by WndProc on WM_NCHITTEST.
  /// </summary>
  private bool _transparentForMouse;
  /// <summary>
  /// Создание объекта.
  /// </summary>
  public SkinPanel()
  {


    // With UserPaint and AllPaintingInWmPaint, all drawing goes through OnPaint, which draws the
    // skin bitmap. OnPaintBackground is overridden to draw nothing.
    this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint, true);
    // Saved so that CalculateRegion can restore this region when the skin supplies none.
    _controlRegion = this.Region;
    _runCalculateRegion = true;
    _runOnRegionUpdated = true;
    this.ResizeRedraw = true;
    this.DoubleBuffered = true;
    // Hooks ControlAdded and ControlRemoved so child skin panels are tracked from the start.
    InitializeComponent();
  }

  #region Не Skin свойства
  /// <summary>
  /// Accessible description.
  /// </summary>
  [SkinProperty(false)]
  public new string AccessibleDescription
  {
    // This wrapper and the following ones only forward to the base members. They are redeclared so
    // that the attribute SkinProperty(false) can be attached to them.
    get { return base.AccessibleDescription; }
    set { base.AccessibleDescription = value; }
  }

  /// <summary>
  /// Accessible name.
  /// </summary>
  [SkinProperty(false)]
  public new string AccessibleName
  {
    get { return base.AccessibleName; }
    set { base.AccessibleName = value; }
  }

  /// <summary>
  /// Accessible role.
  /// </summary>
  [SkinProperty(false)]
  public new AccessibleRole AccessibleRole
  {
    get { return base.AccessibleRole; }
    set { base.AccessibleRole = value; }
  }

  /// <summary>
  /// Allow drop.
  /// </summary>
  [SkinProperty(false)]
  public override bool AllowDrop
  {
    get { return base.AllowDrop; }
    set { base.AllowDrop = value; }
  }

  /// <summary>
  /// Auto scroll.
  /// </summary>
  [SkinProperty(false)]
  public override bool AutoScroll
  {
    get { return base.AutoScroll; }
    set { base.AutoScroll = value; }
  }

  /// <summary>
  /// Auto scroll margin.
  /// </summary>
  [SkinProperty(false)]
  public new Size AutoScrollMargin
  {
    get { return base.AutoScrollMargin; }
    set { base.AutoScrollMargin = value; }
  }

  /// <summary>
  /// Auto scroll min size.
  /// </summary>
  [SkinProperty(false)]
  public new Size AutoScrollMinSize
  {
    get { return base.AutoScrollMinSize; }
    set { base.AutoScrollMinSize = value; }
  }

  /// <summary>
  /// Binding context.
  /// </summary>
  [SkinProperty(false)]
  public override BindingContext BindingContext
  {
    get { return base.BindingContext; }
    set { base.BindingContext = value; }
  }

  /// <summary>
  /// Causes validation.
  /// </summary>
  [SkinProperty(false)]
  public new bool CausesValidation
  {
    get { return base.CausesValidation; }
    set { base.CausesValidation = value; }
  }

  /// <summary>
  /// Context menu strip.
  /// </summary>
  [SkinProperty(false)]
  public override ContextMenuStrip ContextMenuStrip
  {
    get { return base.ContextMenuStrip; }
    set { base.ContextMenuStrip = value; }
  }

  /// <summary>
  /// Controls.
  /// </summary>
  [SkinProperty(false)]
  public new ControlCollection Controls
  {
    get { return base.Controls; }
  }

  /// <summary>
  /// Data bindings.
  /// </summary>
  [SkinProperty(false)]
  public new ControlBindingsCollection DataBindings
  {
    get { return base.DataBindings; }
  }

  /// <summary>
  /// Display rectangle.
  /// </summary>
  [SkinProperty(false)]
  public override Rectangle DisplayRectangle
  {
    get { return base.DisplayRectangle; }
  }

  /// <summary>
  /// Enabled
  /// </summary>
  [SkinProperty(false)]
  public new bool Enabled
  {
    get { return base.Enabled; }
    set { base.Enabled = value; }
  }

  /// <summary>
  /// Ime mode.
  /// </summary>
  [SkinProperty(false)]
  public new ImeMode ImeMode
  {
    get { return base.ImeMode; }
    set { base.ImeMode = value; }
  }

  /// <summary>
  /// Margin.
  /// </summary>
  [SkinProperty(false)]
  public new Padding Margin
  {
    get { return base.Margin; }
    set { base.Margin = value; }
  }

  /// <summary>
  /// RightToLeft.
  /// </summary>
  [SkinProperty(false)]
  public override RightToLeft RightToLeft
  {
    get { return base.RightToLeft; }
    set { base.RightToLeft = value; }
  }

  /// <summary>
  /// Tag.
  /// </summary>
  [SkinProperty(false)]
  public new object Tag
  {
    get { return base.Tag; }
    set { base.Tag = value; }
  }

  /// <summary>
  /// Text.
  /// </summary>
  [SkinProperty(false)]
  public override string Text
  {
    get { return base.Text; }
    set { base.Text = value; }
  }

  /// <summary>
  /// Use wait cursor.
  /// </summary>
  [SkinProperty(false)]
  public new bool UseWaitCursor
  {
    get { return base.UseWaitCursor; }
    set { base.UseWaitCursor = value; }
  }

  /// <summary>
  /// Visible.
  /// </summary>
  [SkinProperty(false)]
  public new bool Visible
  {
    get { return base.Visible; }
    set { base.Visible = value; }
  }
  #endregion

  /// <summary>
  /// Прятать ли родительскую панель после visible = false.
  /// </summary>
  [Browsable(true)]
  [Category("Skin properties")]
  [Description("Прятать родительскую панель после visible = false.")]
  [DefaultValue(false)]
  [SkinProperty]
  public bool HideParentPanel
  {
    // Passed to ControlHelper.PanelParentVisibleChange on each SetVisibleCore call.
    get { return _hideParentPanel; }
    set { _hideParentPanel = value; }
  }

  /// <summary>
  /// SkinRegion.
  /// </summary>
  [Category("Skin properties")]
  [Description("SkinRegion.")]
  [SkinProperty]
  public SkinRegionCollection SkinRegions
  {
    get
    {
      // On first read, a collection is created at the current Width and Height. It is subscribed
      // so any change recalculates the region and repaints.
      if (_skinRegions == null)
      {
        _skinRegions = new SkinRegionCollection(this.Width, this.Height);
        _skinRegions.Changed += new SkinRergionChangedEventHandler(skinRegions_Changed);
      }
      return _skinRegions;
    }
    set
    {
      // Assigning the same instance does nothing. Otherwise the old collection is unsubscribed
      // first, so a replaced collection no longer reshapes this panel.
      if (!System.Object.ReferenceEquals(_skinRegions, value))
      {
        if (_skinRegions != null)
        {
          _skinRegions.Changed -= new SkinRergionChangedEventHandler(skinRegions_Changed);
        }
        _skinRegions = value;
        if (_skinRegions != null)
        {
          _skinRegions.Changed += new SkinRergionChangedEventHandler(skinRegions_Changed);
        }

        // The panel is recalculated even when value is null. In that case CalculateRegion reads
        // SkinRegions, and the getter then creates a fresh collection.
        skinRegions_Changed(this, new EventArgs());
        this.Invalidate();
      }
    }
  }

  /// <summary>
  /// Transparent for mouse events.
  /// </summary>
  [Category("Skin properties")]
  [Description("Transparent for mouse events.")]
  [DefaultValue(false)]
  [SkinProperty]
  public bool TransparentForMouse
  {
    get { return _transparentForMouse; }
    // Only affects hit testing in WndProc. Changing it does not recalculate or repaint.
    set { _transparentForMouse = value; }
  }
  /// <summary>
  /// Renders one child into an off-screen bitmap of the child's size through
  /// SkinPaintControl_OnMyPaint. It then draws that bitmap onto e.Graphics at the child's Left and
  /// Top, placing the child in the parent's coordinates. Controls that do not implement
  /// ISkinPaintControl are skipped.
  /// </summary>
  public static void MyPaintHelper3(Control c, PaintEventArgs e)
  {
    if (c is ISkinPaintControl == false)
      return;
    Bitmap bmp = new Bitmap(c.Width, c.Height);
    Graphics g = Graphics.FromImage(bmp);
    ((ISkinPaintControl)c).SkinPaintControl_OnMyPaint(new PaintEventArgs(g, new Rectangle(0, 0, c.Width, c.Height)));
    e.Graphics.DrawImage(bmp, c.Left, c.Top);
    g.Dispose();
    bmp.Dispose();
  }
  public static void MyPaintHelper2(Control panel, PaintEventArgs e)
  {
    // Visible children are drawn one after another in Controls order, so a later child covers an
    // earlier one where they overlap.
    foreach (Control c in panel.Controls)
    {
      if (!c.Visible)
        continue;
      MyPaintHelper3(c, e);
    }
  }
  /// <summary>
  /// Paints this panel and then its visible skin children. Each child does the same through its own
  /// SkinPaintControl_OnMyPaint, so a nested tree of panels is composed into one image.
  /// </summary>
  public virtual void SkinPaintControl_OnMyPaint(PaintEventArgs e)
  {
    this.OnPaint(e);
    MyPaintHelper2(this, e);
  }

  /// <summary>
  /// OnCreateControl.
  /// </summary>
  protected override void OnCreateControl()
  {
    // First region calculation, once the control exists.
    base.OnCreateControl();
    this.CalculateRegion();
  }

  /// <summary>
  /// OnLocationChanged.
  /// </summary>
  /// <param name="e"></param>
  protected override void OnLocationChanged(EventArgs e)
  {
    base.OnLocationChanged(e);
    // A move raises RegionUpdated so a parent that merges this panel's region, through
    // ToParentRegion, recomputes its shape.
    this.OnRegionUpdated(e);
  }

  /// <summary>
  /// Обработка события Invalidate.
  /// </summary>
  /// <param name="pe"></param>
  protected override void OnPaint(PaintEventArgs pe)
  {
    // Draws the skin bitmap at the origin at its own size. Without a collection or a bitmap, the
    // base background is painted explicitly, because this class's OnPaintBackground draws nothing.
    if (_skinRegions != null)
    {
      Bitmap b = _skinRegions.GetBitmap();
      if (b != null)
      {
        pe.Graphics.DrawImage(b, 0, 0, b.Width, b.Height);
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

  /// <summary>
  /// OnPaintBackground.
  /// </summary>
  /// <param name="e"></param>
  protected override void OnPaintBackground(PaintEventArgs e)
  {
  }

  /// <summary>
  /// OnRegionChanged.
  /// </summary>
  /// <param name="e"></param>
  protected override void OnRegionChanged(EventArgs e)
  {
    base.OnRegionChanged(e);
    // Every Region assignment passes here, including the one in CalculateRegion, where
    // _runOnRegionUpdated holds back the event.
    this.OnRegionUpdated(e);
  }

  /// <summary>
  /// OnResize.
  /// </summary>
  /// <param name="eventargs"></param>
  protected override void OnResize(EventArgs eventargs)
  {
    // If recalculation is enabled, it is switched off during base resize handling and then
    // restored, with one CalculateRegion if visible. If a caller such as SetSkinObject has already
    // switched it off, it stays off and nothing is recalculated here.
    bool isInCalcTrueProcess = false;
    if (_runCalculateRegion == true)
    {
      isInCalcTrueProcess = true;
      _runCalculateRegion = false;
    }
    if (_skinRegions != null)
    {
      // The region collection is resized before base handling, so any layout in base.OnResize sees
      // the new shape data.
      _skinRegions.ChangeParentSize(this.Width, this.Height);
    }
    base.OnResize(eventargs);
    if (isInCalcTrueProcess == true)
    {
      _runCalculateRegion = true;
      if (this.Visible)
      {
        this.CalculateRegion();
      }
    }
  }

  private void ChildrenPanel_RegionUpdated(object sender, EventArgs e)
  {
    // Only children that add their region to the parent trigger a recalculation when their own
    // region changes.
    if (((ISkinChildrenRegion)sender).ToParentRegion)
    {
      this.CalculateRegion();
    }
  }

  /// <summary>
  /// Toggling a child's ToParentRegion or its visibility changes which child regions are merged, so
  /// the shape is recomputed.
  /// </summary>
  private void ChildrenPanel_ToParentRegionChanged(object sender, EventArgs e)
  {
    this.CalculateRegion();
  }

  private void ChildrenPanel_VisibleChanged(object sender, EventArgs e)
  {
    this.CalculateRegion();
  }

  /// <summary>
  /// SetVisibleCore.
  /// </summary>
  /// <param name="visible"></param>
  protected override void SetVisibleCore(bool visible)
  {
    bool isInCalcTrueProcess = false;

    // Suppression applies only to a hidden panel being shown. Hiding, or showing an already
    // visible panel, does not trigger the deferred recalculation.
    if (visible == true && this.Visible == false && _runCalculateRegion == true)
    {
      isInCalcTrueProcess = true;
      _runCalculateRegion = false;
    }

    // The parent panel's visibility is adjusted before this panel's own change takes effect.
    ControlHelper.PanelParentVisibleChange(this, _hideParentPanel, visible);
    base.SetVisibleCore(visible);
    if (isInCalcTrueProcess == true)
    {
      _runCalculateRegion = true;
      if (this.Visible)
      {
        this.CalculateRegion();
      }
    }

    // VisibleReallyChanged is raised for this panel and then for each panel ControlHelper returns.
    // This happens on every SetVisibleCore call, even when visibility does not change.
    OnVisibleReallyChanged();
    foreach (IVisibleReallyChanged p in ControlHelper.GetChildPanelsForVisibleChange(this)) p.OnVisibleReallyChanged();

  }

  /// <summary>
  /// Конвертируем класс в строку.
  /// </summary>
  /// <returns></returns>
  public override string ToString()
  {
    // For example, a SkinPanel named panel1 gives "DaldeRix.Skins.SkinPanel panel1".
    return this.GetType().FullName + " " + this.Name;
  }

  /// <summary>
  /// Обработчик событий окна.
  /// </summary>
  /// <param name="m"></param>
  protected override void WndProc(ref Message m)
  {
    switch (m.Msg)
    {
      case WmConst.WM_NCHITTEST:
        // -1 is HTTRANSPARENT, so Windows sends the mouse input to the window underneath instead
        // of this panel.
        if (_transparentForMouse)
        {
          m.Result = (IntPtr)(-1);
        }
        else
        {
          base.WndProc(ref m);
        }
        break;
      case WM_PRINT:
        // An exception during printing is logged and swallowed rather than leaving WndProc.
        try
        {
          this.WmPrint(ref m);
        }
        catch (Exception ex)
        {
          UILog.Log("Panel::WM_PAINT Error! " + ex.ToString());
        }
        break;
      default:
        base.WndProc(ref m);
        break;
    }
  }

  private void WmPrint(ref Message m)
  {
    // DefWndProc is handed to DrawEngine as the default message handler.
    DrawEngine.WmPrint(this, ref m, new WndProcHandler(this.DefWndProc));
  }
  /// <summary>
  /// Вычисление региона.
  /// </summary>
  protected void CalculateRegion()
  {
    // Result: the skin region joined with SkinForm.GetChildrenRegions(this). If the skin has no
    // region, _controlRegion is restored and child regions are ignored. Returns at once while
    // suppressed.
    if (!_runCalculateRegion) return;
    // Assigning Region below goes through OnRegionChanged and OnRegionUpdated. The flag stops that
    // early notification, so exactly one RegionUpdated is raised, by the last line.
    _runOnRegionUpdated = false;
    Region skinRealRegion = this.SkinRegions.GetRegion();

    if (skinRealRegion == null)
    {
      this.Region = _controlRegion;
    }
    else
    {
      // Whatever SkinForm returns for this panel's children is added to the skin shape before it
      // is assigned.
      Region newRegion = SkinForm.GetChildrenRegions(this);
      skinRealRegion.Union(newRegion);
      this.Region = skinRealRegion;
    }
    _runOnRegionUpdated = true;
    this.OnRegionUpdated(new EventArgs());
  }

  private void panel_ControlRemoved(object sender, ControlEventArgs e)
  {
    // Mirror of panel_ControlAdded. The same three handlers are removed, so a removed child no
    // longer reshapes this panel.
    if (e.Control is ISkinChildrenRegion)
    {
      ISkinChildrenRegion childrenPanel = (ISkinChildrenRegion)e.Control;
      childrenPanel.ToParentRegionChanged -= new EventHandler(this.ChildrenPanel_ToParentRegionChanged);
      childrenPanel.RegionUpdated -= new EventHandler(this.ChildrenPanel_RegionUpdated);
      e.Control.VisibleChanged -= new EventHandler(this.ChildrenPanel_VisibleChanged);
    }
  }

  private void panel_ControlAdded(object sender, ControlEventArgs e)
  {
    // A child that implements ISkinChildrenRegion is watched for ToParentRegion changes, region
    // updates and visibility changes. Each of these leads to CalculateRegion.
    if (e.Control is ISkinChildrenRegion)
    {
      ISkinChildrenRegion childrenPanel = (ISkinChildrenRegion)e.Control;
      childrenPanel.ToParentRegionChanged += new EventHandler(this.ChildrenPanel_ToParentRegionChanged);
      childrenPanel.RegionUpdated += new EventHandler(this.ChildrenPanel_RegionUpdated);
      e.Control.VisibleChanged += new EventHandler(this.ChildrenPanel_VisibleChanged);
    }
  }

  private void skinRegions_Changed(object sender, EventArgs e)
  {
    // Region recalculation happens before Invalidate, so the repaint uses the new shape.
    this.CalculateRegion();
    this.Invalidate();
  }

  /// <summary>
  /// FormHidden
  /// </summary>
  public event EventHandler FormHidden;

  /// <summary>
  /// OnFormHidden
  /// </summary>
  protected virtual void OnFormHidden()
  {
    // Raised through the explicit IFormVisibleChanged implementation below. It forwards to this
    // virtual method so subclasses can override it.
    if (FormHidden != null)
    {
      FormHidden(this, new EventArgs());
    }
  }
  void IFormVisibleChanged.OnFormHidden()
  {
    this.OnFormHidden();
  }
  /// <summary>
  /// FormShown
  /// </summary>
  public event EventHandler FormShown;

  /// <summary>
  /// OnFormShown
  /// </summary>
  protected virtual void OnFormShown()
  {
    // Same pattern as OnFormHidden, reached through IFormVisibleChanged.OnFormShown.
    if (FormShown != null)
    {
      FormShown(this, new EventArgs());
    }
  }
  void IFormVisibleChanged.OnFormShown()
  {
    this.OnFormShown();
  }
  bool IOSDControl.UseUserPaint { get { return true; } }
  void IOSDControl.Paint(PaintEventArgs e)
  {
    // The background call draws nothing in this class. The visible result comes from OnPaint's
    // skin bitmap or its base background fallback.
    this.OnPaintBackground(e);
    this.OnPaint(e);
  }

  /// <summary>
  /// Получить набор компонентов, принадлежащих текущему компоненту.
  /// </summary>
  /// <returns>Набор компонентов, принадлежащих текущему компоненту.</returns>
  public virtual Component[] GetSkinComponents()
  {
    // The lookup is delegated entirely to SkinComponentEngine.
    Component[] components = SkinComponentEngine.GetSkinControls(this); ;
    return components;
  }

  /// <summary>
  /// Сделать объект скина.
  /// </summary>
  /// <returns>Объект скина.</returns>
  public virtual SkinObject GetSkinObject()
  {
    // Wraps this panel with its Name and runtime type.
    return new SkinControlObject(this.Name, this.GetType(), this);
  }
  /// <summary>
  /// Установить настройки из объекта скина.
  /// </summary>
  /// <param name="skinObject">Объект скина.</param>
  public virtual void SetSkinObject(SkinObject skinObject)
  {
    // A Skining handler may set Cancel to skip the whole step. Otherwise layout is suspended and
    // recalculation disabled while the properties are applied. The region collection is then
    // resized to the final size, and a single CalculateRegion runs before layout resumes and
    // Skined is raised. A skin object that is not a SkinControlObject fails the cast.
    SkiningEventArgs eventArgs = new SkiningEventArgs();
    this.OnSkining(eventArgs);
    if (eventArgs.Cancel == true)
    {
      return;
    }
    this.SuspendLayout();
    _runCalculateRegion = false;
    SkinControlObject.SetSkinObject(this, (SkinControlObject)skinObject);
    this.SkinRegions.ChangeParentSize(this.Width, this.Height);
    _runCalculateRegion = true;
    this.CalculateRegion();
    this.ResumeLayout(false);
    this.OnSkined();
  }

  /// <summary>
  /// Возникает после установки настроек из объекта скина.
  /// </summary>
  public event SkinedHandler Skined;

  /// <summary>
  /// Возникает после установки настроек из объекта скина.
  /// </summary>
  protected virtual void OnSkined()
  {
    if (Skined != null)
    {
      Skined(this, new EventArgs());
    }
  }

  /// <summary>
  /// Возникает перед установкой настроек из объекта скина.
  /// </summary>
  public event SkiningHandler Skining;

  /// <summary>
  /// Возникает перед установкой настроек из объекта скина.
  /// </summary>
  /// <param name="e">SkiningEventArgs.</param>
  protected virtual void OnSkining(SkiningEventArgs e)
  {
    if (Skining != null)
    {
      Skining(this, e);
    }
  }

  private bool _toParentRegion;

  /// <summary>
  /// Добавлять ли регион панели к родитльскому региону
  /// </summary>
  [Category("Skin properties")]
  [Description("Добавлять ли регион панели к родитльскому региону")]
  [DefaultValue(false)]
  public bool ToParentRegion
  {
    get
    {
      return _toParentRegion;
    }
    set
    {
      // The event fires only on an actual change. Parent panels subscribed through
      // panel_ControlAdded react by recalculating.
      if (_toParentRegion != value)
      {
        _toParentRegion = value;
        this.OnToParentRegionChanged(new EventArgs());
      }
    }
  }

  /// <summary>
  /// Вызывается после вычисления региона и измененния всех связанных регионов.
  /// </summary>
  public event EventHandler RegionUpdated;

  /// <summary>
  /// Вызывается после вычисления региона и измененния всех связанных регионов.
  /// </summary>
  /// <param name="e">EventArgs</param>
  protected virtual void OnRegionUpdated(EventArgs e)
  {
    // Suppressed while CalculateRegion is assigning Region.
    if (!_runOnRegionUpdated) return;
    if (RegionUpdated != null)
    {
      RegionUpdated(this, new EventArgs());
    }
  }

  /// <summary>
  /// Возникает после изменения свойства ToParentRegion.
  /// </summary>
  public event EventHandler ToParentRegionChanged;

  /// <summary>
  /// Возникает после изменения свойства ToParentRegion.
  /// </summary>
  /// <param name="e">EventArgs</param>
  protected void OnToParentRegionChanged(EventArgs e)
  {
    // Each raise passes a new EventArgs rather than the argument given.
    if (ToParentRegionChanged != null)
    {
      ToParentRegionChanged(this, new EventArgs());
    }
  }

  /// <summary>
  /// Когда в скине происходит изменение Visible
  /// </summary>
  public event EventHandler VisibleReallyChanged;
  void IVisibleReallyChanged.OnVisibleReallyChanged()
  {
    this.OnVisibleReallyChanged();
  }
  /// <summary>
  /// Проверяем реально ли свойство Visible.
  /// </summary>
  protected internal virtual void OnVisibleReallyChanged()
  {
    // Raised from SetVisibleCore, or from another panel through IVisibleReallyChanged.
    if (VisibleReallyChanged != null)
    {
      VisibleReallyChanged(this, new EventArgs());
    }
  }

  #region Component Designer generated code
  private System.ComponentModel.IContainer components = null;

  /// <summary>
  /// Clean up any resources being used.
  /// </summary>
  protected override void Dispose(bool disposing)
  {
    // Disposes the designer container, if any, before base disposal.
    if (disposing && (components != null))
    {
      components.Dispose();
    }
    base.Dispose(disposing);
  }

  /// <summary>
  /// Only wires the ControlAdded and ControlRemoved handlers that track child skin panels.
  /// </summary>
  private void InitializeComponent()
  {
    this.SuspendLayout();
    this.ControlRemoved += new System.Windows.Forms.ControlEventHandler(this.panel_ControlRemoved);
    this.ControlAdded += new System.Windows.Forms.ControlEventHandler(this.panel_ControlAdded);
    this.ResumeLayout(false);

  }
  #endregion
}
