/*
 * Moves one chosen control, the fitted panel, out of its place in the form so that it fills this
 * form, fills a separate helper form on a given screen, or fills a resizable window, and later
 * puts it back. ChangeFittedForm drives each switch. It first saves this form's normal or windowed
 * bounds, window state, border and caption, then wraps the panel in a full-client SkinPanel
 * through CreateParentFittedPanel and maximizes the host through FullScreenForm. NormalFittedForm
 * undoes this. PanelArgs records a control's parent, child index, layout and visibility so that
 * Restore can put it back, and it serves both the fitted panel and the overlay panels kept in
 * _topPanels. The mode fields change only at the end of ChangeFittedForm, so while a switch runs,
 * the mode properties still report the previous mode.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System.Reflection;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Xml.Serialization;
using DaldeRix.Skins.Common;
using DaldeRix.Skins.Docking;

namespace DaldeRix.Skins
{
    public class FittedForm : SkinForm
    {
        /// <summary>
        /// Names given to the helper form and the wrapper panel that this class creates, so that
        /// later code can recognise them by Name.
        /// </summary>
        static string FULLSCREEN_FORM_NAME = "@@__full_screen_form";
        static string FULLSCREEN_PANEL_NAME = "@@__full_screen_panel";

        /// <summary>
        /// While this is true, SetFittedPanel returns at once and changes nothing, and it starts
        /// out true.
        /// </summary>
        public static bool bIgnoreSetFittedPanelBeforeLoadPosition = true;

        /// <summary>
        /// Visibility of each DockForm, saved in DockForms order by HideDockingForms and applied
        /// back by index in NormalFittedForm. It is null when nothing is saved.
        /// </summary>
        private List<bool> _dockingFormVisibles;
        private FormBorderStyle _fittedBorderStyle;
        /// <summary>
        /// Record of the fitted panel taken when it was chosen, so its original parent and layout
        /// can be restored. It is null when no panel is set.
        /// </summary>
        private PanelArgs __fittedPanelArgs;
        private FittedFormMode _fittedFormMode;
        private Screen _fullScreenMonitor;
        private MultiMonitorMode _multiMonitorMode;
        private bool _normalCaption;
        private FormBorderStyle _normalFormBorderStyle;
        private Rectangle _normalFormBounds;
        private Size _normalMaximumSize;
        private FormWindowState _normalNotMinimizedWindowState;
        private FormWindowState _normalWindowState;
        private Rectangle _windowedFormBounds;
        /// <summary>
        /// Overlay controls shown by ShowTopPanel, each mapped to the record of its original place.
        /// </summary>
        private Dictionary<Control, PanelArgs> _topPanels;

        private PanelArgs _fittedPanelArgs
        {
            get { return __fittedPanelArgs; }
            set { __fittedPanelArgs = value; }
        }

        public FittedForm()
        {
            this._dockingFormVisibles = null;
            // Both border styles start from the form's current border style, so a restore before
            // any switch keeps that style.
            this._fittedBorderStyle = this.FormBorderStyle;
            this._fittedFormMode = FittedFormMode.Normal;
            this._fittedPanelArgs = null;
            this._fullScreenMonitor = null;
            this._multiMonitorMode = MultiMonitorMode.Disable;
            this._normalCaption = true;
            this._normalFormBorderStyle = this.FormBorderStyle;
            this._normalFormBounds = Rectangle.Empty;
            this._normalMaximumSize = Size.Empty;
            this._normalWindowState = FormWindowState.Normal;
            this._normalNotMinimizedWindowState = FormWindowState.Normal;
            this._windowedFormBounds = Rectangle.Empty;
            this._topPanels = new Dictionary<Control, PanelArgs>();
        }

        /// <summary>
        /// Hidden from the designer's property grid and never written into designer code, the same
        /// as the other properties marked this way.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public FittedFormMode FittedFormMode
        {
            get { return this._fittedFormMode; }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Screen FullScreenMonitor
        {
            get { return this._fullScreenMonitor; }
        }
        private bool IsNormalForm
        {
            // True only in Normal mode with a multi-monitor mode other than Disable. In that case
            // SetFittedPanel does not move a newly chosen panel into the old panel's place.
            get { return (this.FittedFormMode == FittedFormMode.Normal && this.MultiMonitorMode != MultiMonitorMode.Disable); }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public MultiMonitorMode MultiMonitorMode
        {
            get { return this._multiMonitorMode; }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Rectangle NormalFormBounds
        {
            get
            {
                // In Normal mode the live form is the source. In any other mode the value saved by
                // ChangeFittedForm is returned, because the live bounds then belong to the fitted
                // layout.
                if (this.FittedFormMode == FittedFormMode.Normal)
                {
                    if (this.WindowState == FormWindowState.Normal)
                    {
                        return this.Bounds;
                    }
                    else
                    {
                        // RestoreBounds gives the un-maximized rectangle, so a maximized or
                        // minimized form still reports its normal-size bounds.
                        return this.RestoreBounds;
                    }
                }
                else
                {
                    return this._normalFormBounds;
                }
            }
            set
            {
                if (this._normalFormBounds != value)
                {
                    this._normalFormBounds = value;
                }
            }
        }
        public FormWindowState NormalNotMinimizedWindowState
        {
            get
            {
                // The live state is used only when it is not Minimized, so in Normal mode this
                // returns Normal or Maximized. Otherwise it returns the last saved state.
                if (this.FittedFormMode == FittedFormMode.Normal && this.WindowState != FormWindowState.Minimized)
                {
                    return this.WindowState;
                }
                else
                {
                    return this._normalNotMinimizedWindowState;
                }
            }
            set
            {
                if (this._normalNotMinimizedWindowState != value)
                {
                    this._normalNotMinimizedWindowState = value;
                }
            }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public FormWindowState NormalWindowState
        {
            get
            {
                if (this.FittedFormMode == FittedFormMode.Normal)
                {
                    return this.WindowState;
                }
                else
                {
                    return this._normalWindowState;
                }
            }
            set
            {
                if (this._normalWindowState != value)
                {
                    this._normalWindowState = value;
                }
            }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Rectangle WindowedFormBounds
        {
            get
            {
                if (this.FittedFormMode == FittedFormMode.Windowed)
                {
                    return this.Bounds;
                }
                else
                {
                    // An empty saved rectangle falls back to the normal bounds. For example, a
                    // Normal-mode form at (100,100) sized 800x600 that has never been windowed
                    // yields (100,100,800,600).
                    if (this._windowedFormBounds == Rectangle.Empty)
                    {
                        return this.NormalFormBounds;
                    }
                    else
                    {
                        return this._windowedFormBounds;
                    }
                }
            }
            set
            {
                if (this._windowedFormBounds != value)
                {
                    this._windowedFormBounds = value;
                }
            }
        }

        public void SetFittedPanel(Control fittedPanel)
        {
            if (bIgnoreSetFittedPanelBeforeLoadPosition)
                return;

            // Acts only when the chosen control really changes. That covers none to some, some to
            // none, or one control to another.
            if ((this._fittedPanelArgs == null && fittedPanel != null) || (this._fittedPanelArgs != null && this._fittedPanelArgs.Control != fittedPanel))
            {
                PanelArgs oldPanelArgs = this._fittedPanelArgs;
                if (fittedPanel != null)
                {
                    // The new control's record is taken before it is moved, so its OriginalParent
                    // is where it sat before this call.
                    this._fittedPanelArgs = new PanelArgs(fittedPanel);
                }
                else
                {
                    this._fittedPanelArgs = null;
                }
                if (oldPanelArgs != null)
                {
                    if (this._fittedPanelArgs != null)
                    {
                        Control oldParent = oldPanelArgs.Control.Parent;
                        // Swapping panels while a fitted layout is active: the new panel takes the
                        // old panel's place, including the wrapper parent, unless both already
                        // share a parent or IsNormalForm is true.
                        if (oldParent != fittedPanel.Parent && !this.IsNormalForm)
                        {
                            // Anchoring to Top|Left first means the parent change and the copied
                            // size and location are not stretched by the previous anchor.
                            fittedPanel.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                            if (fittedPanel.Parent is ITargetPanel)
                            {
                                ((ITargetPanel)(fittedPanel.Parent)).TargetPanel = fittedPanel;
                            }
                            fittedPanel.Parent = oldParent;
                            fittedPanel.ParentChanged += new EventHandler(this.fittedPanel_ParentChanged);
                            fittedPanel.Dock = oldPanelArgs.Control.Dock;
                            fittedPanel.Size = oldPanelArgs.Control.Size;
                            fittedPanel.Location = oldPanelArgs.Control.Location;
                            fittedPanel.Anchor = oldPanelArgs.Control.Anchor;
                            oldPanelArgs.Control.ParentChanged -= new EventHandler(this.fittedPanel_ParentChanged);
                            // Returns the old panel to its recorded parent and index, leaving its
                            // current visibility as it is.
                            oldPanelArgs.Restore(false);

                            // Walks up from the new panel's original parent to the nearest
                            // MultiVideoControl ancestor, if there is one, and refreshes it now
                            // that the panel has left it.
                            Control tmpCtrl = this._fittedPanelArgs.OriginalParent;
                            while (tmpCtrl != null && !(tmpCtrl is MultiVideoControl))
                                tmpCtrl = tmpCtrl.Parent;
                            if (tmpCtrl is MultiVideoControl)
                                ((MultiVideoControl)tmpCtrl).RefreshItems();

                            return;
                        }
                    }
                    else
                    {
                        // The panel was cleared, so the old one is taken out of the fitted layout
                        // and put back.
                        this.NormalFittedForm(oldPanelArgs);
                    }
                }
                else
                {
                    // The first panel to be set gets the current mode, multi-monitor mode, screen
                    // and border applied at once.
                    this.ChangeFittedForm(this.FittedFormMode, this.MultiMonitorMode, this.FullScreenMonitor, this._fittedBorderStyle);
                }
            }
            else
            {
                // The same control was passed again. Its record is taken again only if it now sits
                // under a parent other than the recorded one and that parent is not the wrapper
                // panel, so a later Restore returns it to its current home.
                if (this._fittedPanelArgs != null
                 && this._fittedPanelArgs.OriginalParent != fittedPanel.Parent
                 && fittedPanel.Parent.Name != FULLSCREEN_PANEL_NAME)
                {
                    this._fittedPanelArgs = new PanelArgs(fittedPanel);
                }
            }
        }

        private void fittedPanel_ParentChanged(object sender, EventArgs e)
        {
        }

        public void SetFittedFormMode(FittedFormMode fittedFormMode, FormBorderStyle borderStyle, Screen screen)
        {
            // Keeps the current multi-monitor mode and changes only the mode, border style and
            // screen.
            ChangeFittedForm(fittedFormMode, this.MultiMonitorMode, screen, borderStyle);
        }

        public void SetMultiMonitorMode(MultiMonitorMode multiMonitorMode, Screen screen)
        {
            // Keeps the current mode and border style.
            ChangeFittedForm(this.FittedFormMode, multiMonitorMode, screen, this._fittedBorderStyle);
        }

        private void ChangeFittedForm(FittedFormMode fittedFormMode, MultiMonitorMode multiMonitorMode, Screen screen2, FormBorderStyle borderStyle)
        {
            // Set from the target mode before any layout change.
            this.bIsWindowedMode = fittedFormMode == FittedFormMode.Windowed;

            // With no fitted panel, only the mode fields at the end are updated, and nothing
            // moves.
            if (this._fittedPanelArgs != null)
            {
                SkinForm formOld = this._fittedPanelArgs.Control.FindForm() as SkinForm;
                SkinForm formNewToClear = null;

                // FittedFormMode still holds the previous mode here. Leaving or re-entering Normal
                // saves every normal-state value that NormalFittedForm later puts back.
                if (this.FittedFormMode == FittedFormMode.Normal)
                {
                    // Reads the Win32 window style so that a restore can bring back the caption as
                    // well as the border style.
                    uint style = Winapi.GetWindowLong(this.Handle, Winapi.GWL_STYLE);
                    this._normalCaption = ((style & Winapi.WS_CAPTION) != 0);
                    this._normalFormBorderStyle = this.FormBorderStyle;

                    if (this.WindowState == FormWindowState.Normal)
                    {
                        this._normalFormBounds = this.Bounds;
                    }
                    else
                    {
                        this._normalFormBounds = this.RestoreBounds;
                    }

                    this._normalMaximumSize = this.MaximumSize;
                    this._normalWindowState = this.WindowState;
                    if (this.WindowState != FormWindowState.Minimized)
                    {
                        this._normalNotMinimizedWindowState = this.WindowState;
                    }
                }
                else if (this.FittedFormMode == FittedFormMode.Windowed)
                {
                    // Leaving Windowed mode saves the window's bounds, so WindowedFormBounds
                    // brings back the same rectangle next time.
                    this._windowedFormBounds = this.Bounds;
                }

                // The panel is hosted by another form, such as the helper form, while
                // multi-monitor is disabled, and the target is not a plain Normal layout. That
                // host is closed after the switch.
                if (((this.MultiMonitorMode == MultiMonitorMode.Disable))
                 && (formOld != this))
                {
                    if (multiMonitorMode != MultiMonitorMode.Disable || fittedFormMode != FittedFormMode.Normal)    //비정상적 상황이거나 FULL_SCREEN, WINDOWED ==> FULL_SCREEN, WINDOWED
                    {
                        formNewToClear = formOld;
                        if (fittedFormMode != FittedFormMode.Normal)
                        {   //WINDOWED
                            // For a non-Normal target, the panel is first returned from the helper
                            // form to its original place, so the case below can wrap it inside
                            // this form.
                            this.NormalFittedForm(this._fittedPanelArgs);
                        }
                    }
                }

                switch (fittedFormMode)
                {
                case FittedFormMode.FullScreen:
                    this.HideDockingForms();

                    // Clearing MaximumSize lets the form grow to the full screen bounds.
                    this.MaximumSize = Size.Empty;
                    this.SetBorderStyle(borderStyle, false);

                    if (this.FittedFormMode == FittedFormMode.Normal)
                    {
                        // Only a panel still in its normal place needs a wrapper. Coming from
                        // Windowed mode it is already wrapped in this form.
                        this.CreateParentFittedPanel(this, this._fittedPanelArgs.Control);
                    }

                    this.FullScreenForm(screen2, this);
                    break;
                case FittedFormMode.Normal:
                    if (multiMonitorMode == MultiMonitorMode.Disable)
                    {
                        // Helper form already showing the panel: only this form's own bounds and
                        // state are restored, and the panel stays full screen on the helper.
                        if (formOld.Name == FULLSCREEN_FORM_NAME)
                        {
                            this.Bounds = this.NormalFormBounds;
                            this.WindowState = this._normalWindowState;
                        }
                        else
                        {
                            // Otherwise the panel is restored, then moved into a new helper form
                            // shown on the given screen with the panel's back color, then
                            // maximized there.
                            this.NormalFittedForm(this._fittedPanelArgs);

                            formOld = new SkinForm();
                            formOld.Name = FULLSCREEN_FORM_NAME;
                            formOld.ShowInTaskbar = false;
                            formOld.Bounds = screen2.Bounds;
                            formOld.BackColor = this._fittedPanelArgs.Control.BackColor;
                            formOld.SetBorderStyle(borderStyle, false);
                            formOld.Show();
                            formOld.ShowInFormBar = false;

                            this.CreateParentFittedPanel(formOld, this._fittedPanelArgs.Control);

                            this.FullScreenForm(screen2, formOld);
                        }
                    }
                    else
                    {
                        // With a multi-monitor mode set, Normal simply puts the panel back in
                        // place.
                        this.NormalFittedForm(this._fittedPanelArgs);
                    }
                    break;
                case FittedFormMode.Windowed:
                    this.HideDockingForms();

                    this.MaximumSize = Size.Empty;
                    this.SetBorderStyle(borderStyle, false);

                    // Wrapping is also needed when the panel was just brought back from the helper
                    // form above.
                    if (this.FittedFormMode == FittedFormMode.Normal || formNewToClear != null)
                    {
                        this.CreateParentFittedPanel(this, this._fittedPanelArgs.Control);
                    }

                    // The state becomes Normal before Bounds is set, so the bounds apply to a
                    // restored window and not to a maximized one.
                    this.WindowState = FormWindowState.Normal;
                    if (this.WindowedFormBounds != Rectangle.Empty)
                    {
                        this.Bounds = this.WindowedFormBounds;
                    }
                    else
                    {
                        this.Bounds = this.NormalFormBounds;
                    }
                    break;
                }

                // Closed only after the panel has been moved out, so disposing the old host does
                // not dispose the panel with it.
                if (formNewToClear != null)
                {
                    formNewToClear.Close();
                    formNewToClear.Dispose();
                }
            }
            this._fittedFormMode = fittedFormMode;
            this._multiMonitorMode = multiMonitorMode;
            // The monitor passed in is stored, so FullScreenMonitor reads it after every change.
            this._fullScreenMonitor = screen2;
            this._fittedBorderStyle = borderStyle;
        }

        private Control CreateParentFittedPanel(Form form, Control fittedPanel)
        {
            // The wrapper fills the form's client area and is anchored on all sides so it follows
            // resizing. NormalFittedForm later recognises it as a parent other than the recorded
            // one and disposes it.
            SkinPanel parent = new SkinPanel();
            parent.Name = FittedForm.FULLSCREEN_PANEL_NAME;
            parent.ToParentRegion = true;
            parent.Location = new Point(0, 0);
            parent.Size = form.ClientSize;
            parent.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            parent.BackColor = fittedPanel.BackColor;

            fittedPanel.Parent = parent;
            // Undocking and anchoring Top|Left first makes the next Size and Location absolute.
            // The full anchor is applied only once the panel fills the wrapper.
            fittedPanel.Dock = DockStyle.None;
            fittedPanel.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            fittedPanel.Size = parent.Size;
            fittedPanel.Location = new Point(0, 0);
            fittedPanel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;

            // The wrapper joins the form only after it is filled, then is raised above the form's
            // other controls.
            parent.Parent = form;
            parent.BringToFront();
            form.BringToFront();

            return parent;
        }

        private void FullScreenForm(Screen screen, Form form)
        {
            // A null screen means the screen that currently holds the form.
            if (screen == null)
            {
                screen = Screen.FromControl(form);
            }
            // Setting bounds in Normal state first places the window on the chosen screen, so the
            // maximize that follows happens on that screen.
            form.Bounds = screen.Bounds;
            form.WindowState = FormWindowState.Normal;
            form.Show();
            form.WindowState = FormWindowState.Maximized;
            form.Activate();
        }

        private void HideDockingForms()
        {
            // Visibility is recorded only when no record exists. A second call, such as FullScreen
            // to Windowed, would otherwise save the already-hidden false values.
            bool record = this._dockingFormVisibles == null;
            if (record)
            {
                this._dockingFormVisibles = new List<bool>(this.DockForms.Count);
            }
            foreach (DockForm i in this.DockForms)
            {
                if (record)
                {
                    this._dockingFormVisibles.Add(i.Visible);
                }
                i.Visible = false;
            }
        }

        private void NormalFittedForm(PanelArgs panelArgs)
        {
            // Overlay panels are put back first, with their visibility, because they sit inside
            // the wrapper that is about to be disposed.
            foreach (PanelArgs i in this._topPanels.Values)
            {
                i.Restore();
            }
            this._topPanels.Clear();

            // The panel's host is either this form or the helper form. A panel with no form is
            // treated as belonging to this form.
            SkinForm form = panelArgs.Control.FindForm() as SkinForm;
            if (form == null)
            {
                form = this;
            }
            if (form == this)
            {
                form.SetBorderStyle(this._normalFormBorderStyle, this._normalCaption);
                // When the form is or should be maximized, it is first sized to the whole monitor
                // of its normal bounds, then drops out of Maximized so that MaximumSize and the
                // saved state can be reapplied cleanly.
                if (this.WindowState == FormWindowState.Maximized || this._normalWindowState == FormWindowState.Maximized)
                {
                    this.Bounds = Screen.FromRectangle(this.NormalFormBounds).Bounds;
                }
                if (this.WindowState == FormWindowState.Maximized)
                {
                    this.WindowState = FormWindowState.Normal;
                }
                form.MaximumSize = this._normalMaximumSize;
                this.WindowState = this._normalWindowState;
                if (this.WindowState == FormWindowState.Maximized)
                {
                    // A maximized form gets the saved rectangle, which becomes its restore bounds.
                    // Otherwise NormalFormBounds is used, which is the saved value outside Normal
                    // mode and the live bounds in Normal mode.
                    this.Bounds = this._normalFormBounds;
                }
                else
                {
                    this.Bounds = this.NormalFormBounds;
                }
            }
            // The current parent is taken before Restore moves the panel. If it differs from the
            // original, it is the wrapper, and it is detached and disposed.
            Control parent = panelArgs.Control.Parent;
            panelArgs.Restore(false);
            if (parent != null && panelArgs.OriginalParent != parent)
            {
                parent.Parent = null;
                parent.Dispose();
            }
            // Docking forms regain their saved visibility by position, which relies on DockForms
            // keeping the same order. The record is cleared so the next hide saves values again.
            if (form == this && this._dockingFormVisibles != null)
            {
                int i = 0;
                foreach (DockForm j in this.DockForms)
                {
                    j.Visible = this._dockingFormVisibles[i];
                    i++;
                }
                this._dockingFormVisibles = null;
            }

            // The helper form is now empty, so it is closed and disposed.
            if (form.Name == FULLSCREEN_FORM_NAME)
            {   //FULL_SCREEN에 의한 FULL_SCREEN_FORM의 폼에서 panelArgs를 제거했음
                form.Close();
                form.Dispose();
            }
        }

        public bool IsTopPanelVisible(Control ctrl)
        {
            return this._topPanels.ContainsKey(ctrl);
        }

        public void ShowTopPanel(Control ctrl, Point location, Size size, AnchorStyles anchor, DockStyle dock)
        {
            // The keys are copied first because HideTopPanel removes entries, and a Dictionary
            // cannot be changed while it is being enumerated.
            Control[] keyCtrl = new Control[this._topPanels.Keys.Count];
            this._topPanels.Keys.CopyTo(keyCtrl, 0);

            foreach (Control i in keyCtrl)
            {
                this.HideTopPanel(i);
            }

            // Only one overlay is shown at a time. Without a fitted panel there is no wrapper to
            // place it in.
            if (this._fittedPanelArgs == null || this._topPanels.ContainsKey(ctrl))
            {
                return;
            }

            // The original place is recorded before any change, so HideTopPanel can put the
            // control back.
            PanelArgs panelArgs = new PanelArgs(ctrl);
            this._topPanels.Add(ctrl, panelArgs);

            // The control stays hidden while its parent and layout change and is shown only once
            // the final layout is set, raised above the fitted panel in the same parent.
            ctrl.Visible = false;

            ctrl.Parent = this._fittedPanelArgs.Control.Parent;
            ctrl.Anchor = anchor;
            ctrl.Location = location;
            ctrl.Size = size;
            ctrl.Dock = dock;

            ctrl.Visible = true;
            ctrl.BringToFront();
        }

        public void ShowTopPanel(Control ctrl)
        {
            // Each overload fills the values it does not take from the control's current Location,
            // Size, Anchor and Dock.
            this.ShowTopPanel(ctrl, ctrl.Location, ctrl.Size, ctrl.Anchor, ctrl.Dock);
        }

        public void ShowTopPanel(Control ctrl, DockStyle dock)
        {
            this.ShowTopPanel(ctrl, ctrl.Location, ctrl.Size, ctrl.Anchor, dock);
        }

        public void ShowTopPanel(Control ctrl, Size size, DockStyle dock)
        {
            this.ShowTopPanel(ctrl, ctrl.Location, size, ctrl.Anchor, dock);
        }

        public void ShowTopPanel(Control ctrl, Point location)
        {
            this.ShowTopPanel(ctrl, location, ctrl.Size, ctrl.Anchor, ctrl.Dock);
        }

        public void ShowTopPanel(Control ctrl, Point location, Size size)
        {
            this.ShowTopPanel(ctrl, location, size, ctrl.Anchor, ctrl.Dock);
        }

        /// <summary>
        /// Puts the control back in its recorded place with its recorded visibility. A control that
        /// is not shown is ignored.
        /// </summary>
        public void HideTopPanel(Control ctrl)
        {
            PanelArgs panelArgs;

            if (this._topPanels.TryGetValue(ctrl, out panelArgs))
            {
                panelArgs.Restore(true);
                this._topPanels.Remove(ctrl);
            }
        }

        /// <summary>
        /// Snapshot of a control's parent, child index, anchor, dock, location, size and
        /// visibility, which Restore applies back in a set order.
        /// </summary>
        class PanelArgs
        {
            private AnchorStyles _anchor;
            private Control _ctrl;
            private DockStyle _dock;
            private int _index;
            private Point _location;
            private Control _parent;
            private Size _size;
            private bool _visible;

            public PanelArgs(Control ctrl)
            {
                this._anchor = ctrl.Anchor;
                this._ctrl = ctrl;
                this._dock = ctrl.Dock;

                if (ctrl.Parent != null)
                {
                    // An index of -1 marks a control without a parent. Restore uses the index only
                    // when there is a parent.
                    this._index = ctrl.Parent.Controls.IndexOf(ctrl);
                }
                else
                {
                    this._index = -1;
                }

                this._location = ctrl.Location;
                this._parent = ctrl.Parent;
                this._size = ctrl.Size;

                // Visibility is read by calling the control's GetState method through reflection
                // with the argument shown, and the result is stored as the value Restore applies.
                MethodInfo getStateMethod = ctrl.GetType().GetMethod("GetState", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                this._visible = (bool)getStateMethod.Invoke(ctrl, new object[] { 2 });
            }

            public Control Control
            {
                get { return this._ctrl; }
            }

            public Control OriginalParent
            {
                get { return this._parent; }
            }

            /// <summary>
            /// Restores visibility as well as layout.
            /// </summary>
            public void Restore()
            {
                this.Restore(true);
            }

            public void Restore(bool setVisible)
            {
                // The parent comes first so that SetChildIndex can put back the original z-order
                // and docking order within it.
                this._ctrl.Parent = this._parent;
                if (this._parent != null)
                {
                    this._parent.Controls.SetChildIndex(this._ctrl, this._index);
                    // Clears the TargetPanel that SetFittedPanel may have set on an ITargetPanel
                    // parent.
                    if (this._parent is ITargetPanel)
                    {
                        ((ITargetPanel)(this._parent)).TargetPanel = null;
                    }
                }
                this._ctrl.Anchor = this._anchor;
                this._ctrl.Dock = this._dock;
                this._ctrl.Location = this._location;
                this._ctrl.Size = this._size;
                // Passing false keeps the control's current visibility. NormalFittedForm and panel
                // swaps use this for the fitted panel.
                if (setVisible)
                {
                    this._ctrl.Visible = this._visible;
                }
            }
        }
    }
}
