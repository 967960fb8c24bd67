/*
 * Wraps one designer component together with its type, a creation flag and a list of child hosts,
 * and answers the permission questions the editor asks before it edits, moves, resizes, cuts,
 * deletes, restores, adds or pastes. Most permissions are built on CanChange, which requires a
 * component that implements ISkinObject and is not deleted. Deletion and the parent host are not
 * stored. Each query asks the FormHostManager for this host's FormHost and walks the live control,
 * owner and host structure, so answers follow the current tree. After Dispose, Component and
 * Childrens return null.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Reflection;
using DaldeRix.Skins;

namespace DaldeRix.SkinEditor.Design
{
    public class ComponentHost: IDisposable
    {
        /// <summary>
        /// Child hosts. ParentHost finds a parent by searching for the host whose list contains
        /// this one, so membership here is the parent link.
        /// </summary>
        ComponentHostCollection _childrens;
        Component _component;
        /// <summary>
        /// Creation flag given to the constructor. CanRename requires it to be true.
        /// </summary>
        bool _manualCreate;
        Type _type;
        /// <summary>
        /// Resolves this host's FormHost. FormHost, IsMainForm and the deletion check all go
        /// through it on every call.
        /// </summary>
        FormHostManager _fhm;

		internal ComponentHost(FormHostManager fhm, Component component, Type type, bool manualCreate)
        {
            _childrens = new ComponentHostCollection();
            _component = component;
            _fhm = fhm;
            _type = type;
            _manualCreate = manualCreate;
        }
        
		/// <summary>
		/// Gives exactly the CanChange result.
		/// </summary>
		public bool CanApplyProperties
        {
            get
            {
                if (!CanChange)
                    return false;
                else
                    return true;
            }
        }

        /// <summary>
        /// Requires CanChange and a Control or ToolStripItem, excluding any Form and any
        /// ContextMenuStrip. CanSendToBack applies the same rules.
        /// </summary>
        public bool CanBringToFront
        {
            get
            {
                // никогда:
                // - собственные контролы
                // - SkinForm и Form
                // - ContextMenuStrip
                if (!CanChange)
                    return false;
                else if (!(_component is Control || _component is ToolStripItem))
                    return false;
                else if (_component is Form)
                    return false;
                else if (_component is ContextMenuStrip)
                    return false;
                else
                    return true;
            }
        }
		/// <summary>
		/// Gate for most other Can* members. IsDeleted is evaluated first, so even a component that
		/// does not implement ISkinObject triggers the FormHost lookup.
		/// </summary>
		private bool CanChange
        {
            get
            {
                // Удаленные контролы менять нельзя
                if (IsDeleted)
                    return false;
                // если не является нашим контролом - менять нельзя
                if (!(_component is ISkinObject))
                    return false;
                else
                    return true;
            }
        }
		/// <summary>
		/// A ToolStripItem passes as soon as CanChange holds. A Control must have Dock == None and
		/// must not be a SkinForm or TabPage. For example, a panel docked Fill returns false.
		/// </summary>
		public bool CanChangeLocation
        {
            get
            {
                if (!CanChange)
                    return false;
                // ToolStripItem -> всегда можно менять
                if (Component is ToolStripItem)
                    return true;
                // Controlом должны располагаться в ContainerControl-е, но не в внутренних контролах:
                // - ContainerControl, кроме:
                //		'SkinForm' из-за того, что в нем нельзя менять размер, положение и размер u-во не будет работать корректно
                // - (кроме случаев, когда родителем является 'TabControl', т.к. при простановке родителя автоматически создается TabPage)
                if (!(_component is Control) || ((Control)_component).Dock != DockStyle.None)
                    return false;
                if (_component is SkinForm)
                    return false;
                if (_component is TabPage)
                    return false;
                else
                    return true;
            }
        }
		public bool CanChangeParent
        {
            get
            {
                // Starts from every CanChangeLocation rule and also rejects MultiVideoControl.
                if (!CanChangeLocation)// - невозможно изменить позицию, значит нельзя подставить другому родителю
                    return false;
                if (Component is MultiVideoControl)
                    return false;
                else
                    return true;
            }
        }
        public bool CanCopyProperties
        {
            get
            {
                // Does not check IsDeleted, so a deleted skin component can still be copied from.
                return Component is ISkinObject;
            }
        }
        /// <summary>
        /// Same type rules as CanBringToFront, except that MultiVideoControl is rejected and
        /// ContextMenuStrip is allowed.
        /// </summary>
        public bool CanCut
        {
            get
            {
                if (!CanChange)
                    return false;
                // никогда:
                // - SkinForm и Form
                if (!(_component is Control || _component is ToolStripItem))
                    return false;
                if (_component is Form)
                    return false;
                if (_component is MultiVideoControl)
                    return false;
                else
                    return true;
            }
        }
		public bool CanDelete
        {
            get
            {
                if (!CanChange)
                    return false;
                // A Control with no parent is refused before the type check runs.
                if (_component is Control && ((Control)_component).Parent == null)
                    return false;
                // никогда:
                // - SkinForm и Form
                if (!(_component is Control || _component is ToolStripItem))
                    return false;
                // The FormHost's main form cannot be deleted. Other forms can pass if they have a
                // parent.
                if (IsMainForm)
                    return false;
                else
                    return true;
            }
        }
		/// <summary>
		/// Same conditions as CanChange, but ISkinObject is tested first, so IsDeleted is only
		/// computed for skin components.
		/// </summary>
		public bool CanEdit
        {
            get
            {
                // если не является нашим контролом - нельзя редактировать
                if (!(_component is ISkinObject))
                    return false;
                // Удаленные контролы нельзя редактировать
                if (IsDeleted)
                    return false;
                else
                    return true;
            }
        }
		public bool CanRename
        {
            get
            {
                // Удаленные контролы менять нельзя
                if (!CanChange)
                    return false;
                // Only manually created hosts can be renamed. A host whose Name starts with
                // SkinForm.AutoCreatedPrefix is also refused.
                if (!ManualCreate)
                    return false;
                if (IsAutoCreated)
                    return false;
                else
                    return true;
            }
        }
        public bool CanResizeBottom
        {
            get
            {
                if (!CanChange)
                    return false;
                // A ToolStripItem whose owner strip is auto-created and undocked can be resized.
                // Any other ToolStripItem fails the Control test below and returns false.
                if (_component is ToolStripItem)
                {
                    ToolStrip ts = ((ToolStripItem)_component).Owner;
                    if (SkinForm.IsAutoCreated(ts) && ts.Dock == DockStyle.None)
                        return true;
                }
                // 1) Controlом должны располагаться в ContainerControl-е, но не в внутренних контролах:
                // - ContainerControl, кроме SkinForm из-за того, что в нем нельзя менять размер, положение и размер (SkinForm всегда в состоянии MDI) м-ия не будет работать корректно
                // 2) Control кроме TabPage
                if (!(_component is Control) || ((Control)_component).Dock != DockStyle.None)
                    return false;
                if (_component is TabPage)
                    return false;
                else
                    return true;
            }
        }
		/// <summary>
		/// Same rules as CanResizeBottom. Unlike CanChangeLocation, these resize checks do not
		/// exclude SkinForm.
		/// </summary>
		public bool CanResizeRight
        {
            get
            {
                if (!CanChange)
                    return false;
                if (_component is ToolStripItem)
                {
                    ToolStrip ts = ((ToolStripItem)_component).Owner;
                    if (SkinForm.IsAutoCreated(ts) && ts.Dock == DockStyle.None)
                        return true;
                }
                // 1) Controlом должны располагаться в ContainerControl-е, но не в внутренних контролах:
                // - ContainerControl, кроме SkinForm из-за того, что в нем нельзя менять размер, положение и размер (SkinForm всегда в состоянии MDI) м-ия не будет работать корректно
                // 2) Control кроме TabPage
                if (!(_component is Control) || ((Control)_component).Dock != DockStyle.None)
                    return false;
                if (_component is TabPage)
                    return false;
                else
                    return true;
            }
        }
        /// <summary>
        /// True only for a deleted host that is not auto-created and has no deleted,
        /// non-auto-created ancestor. For example, an item inside a deleted panel stays false until
        /// the panel is restored. Each step up calls ParentHost, which scans all of the FormHost's
        /// components.
        /// </summary>
        public bool CanRestore
        {
            get
            {
                if (IsAutoCreated)
                    return false;
                ComponentHost chParent = ParentHost;
                while (chParent != null)
                {
                    if (!chParent.IsAutoCreated && chParent.IsDeleted)
                        return false;
                    chParent = chParent.ParentHost;
                }
                return IsDeleted;
            }
        }
        public bool CanSendToBack
        {
            get
            {
                // никогда:
                // - собственные контролы
                // - SkinForm и Form
                // - ContextMenuStrip
                if (!CanChange)
                    return false;
                else if (!(_component is Control || _component is ToolStripItem))
                    return false;
                else if (_component is Form)
                    return false;
                else if (_component is ContextMenuStrip)
                    return false;
                else
                    return true;
            }
        }
		internal ComponentHostCollection Childrens
        {
            get { return _childrens; }
        }
		public Component Component
        {
            get { return _component; }
        }
        public FormHost FormHost
        {
            // Looked up through the manager on every access, not cached.
            get { return _fhm.GetFormHost(this); }
        }
		internal bool IsAutoCreated
        {
            // Decided by the Name prefix, and Name is read by reflection on each access.
            get { return this.Name.StartsWith(SkinForm.AutoCreatedPrefix); }
        }
        internal bool IsContainerComponent
        {
            get
            {
                // A target counts as a container only if it is a Form or a Panel, including their
                // subclasses.
                if (_component is Form)
                    return true;
                if (_component is Panel)
                    return true;
                else
                    return false;
            }
        }
        public bool IsDeleted
        {
            get { return ComponentIsDeleted(); }
        }
        public bool IsMainForm
        {
            // Compares by reference with the Form of this host's FormHost.
            get { return _fhm.GetFormHost(this).Form == Component; }
        }
        public bool ManualCreate
        {
            get { return _manualCreate; }
        }
        public string Name
        {
            get { return GetComponentName(_component); }
        }
        public ComponentHost ParentHost
        {
            get
            {
                // Linear search. The first host in form.Components whose Childrens holds this
                // instance is returned, and null means a top-level host.
                FormHost form = this.FormHost;
                foreach (ComponentHost componentHost in form.Components)
                {
                    if (componentHost.Childrens.Contains(this))
                        return componentHost;
                }
                return null;
            }
        }
        public Type Type
        {
            get { return _type; }
        }
        public bool ViewChildrensOnly
        {
            // Mirrors IsAutoCreated.
            get { return IsAutoCreated; }
        }
        public bool CanAdd(Type type)
        {
            // The checks run in order. The HitButton and HitPanel rules are applied before the
            // container test. The HitButton rule looks at the FormHost's FormType, while the
            // HitPanel and SkinForm rules look at this host's own Type and component.
            if (!CanChange || !(_component is Control))
                return false;
            // cannot add 'HitButton' to 'OSDForm' - because it not allow ControlBox == false
            if (type == typeof(HitButton) && FormHost.FormType == typeof(OSDForm))
                return false;
            // cannot add 'HitPanel' to not SkinForm
            if (type == typeof(HitPanel))
            {
                if (!(_component is SkinForm) || Type == typeof(OSDForm))
                    return false;
            }
            if (!IsContainerComponent)
                return false;
            //cannot add 'SkinForm' to 'OSDForm' or not main form
            if (type == typeof(SkinForm))
            {
                if (Type == typeof(OSDForm))
                    return false;
                if (!(_component is SkinForm))
                    return false;
                // A SkinForm can only be added under the main dock SkinForm.
                if (!((SkinForm)_component).IsMainDockForm)
                    return false;
            }
            return true;
        }
        public bool CanPaste(ComponentHost componentHost)
        {
            if (componentHost == null)
                return false;
            // Если значение этого свойства false, то применять последующие свойства запрешено
            if (!CanChange)
                return false;

            // Если не Control, то false
            if (!(_component is Control))
                return false;

            // A HitPanel can only be pasted into a SkinForm target.
            if (componentHost.Component is HitPanel && !(_component is SkinForm))
                return false;

            // если 'utility-object', а родитель не является 'ContainerControl' или 'Panel' - запрещаем
            if (!IsContainerComponent)
            {
                // A target that is not a container accepts only a ToolStripItem pasted into a
                // ToolStrip that is not auto-created.
                if (componentHost.Component is ToolStripItem && Component is ToolStrip && !IsAutoCreated)
                    return true;
                return false;
            }

            // Запрешенное перемещение своих контролов
            if (_component is Control && componentHost != null && componentHost.Component is Control)
            {
                Control control = (Control)componentHost.Component;
                Control parentControl = (Control)_component;
                // Walks up from the target through its parents. If the pasted Control is the
                // target or one of its ancestors, the paste is refused. For example, pasting panel
                // P into panel Q inside P reaches P on the walk and returns false.
                while (parentControl != null)
                {
                    if (parentControl == control)
                        return false;
                    parentControl = parentControl.Parent;
                }
            }

            return true;
        }
		public static string GetComponentName(Component component)
        {
            // Looks up a public Name property on the runtime type. A component without one is
            // named by its ToString result.
            PropertyInfo pi = component.GetType().GetProperty("Name");
            if (pi != null)
                return (string)pi.GetValue(component, null);
            else
                return component.ToString();
        }
		public override string ToString()
        {
            // Lets lists and sorting show the host by its component name.
            return Name;
        }

        //приватные методы
        private bool ComponentIsDeleted()
        {
            // Deletion by type: the main form and ContextMenuStrips are never deleted. A dock
            // SkinForm is deleted when it is missing from the main form's DockForms, which casts
            // fh.Form to SkinForm. A Control inherits the state of its containing SkinForm. A
            // ToolStripItem inherits from its Owner or, failing that, its OwnerItem. Any other
            // component is not deleted.
            FormHost fh = _fhm.GetFormHost(this);
            Component c = this.Component;
            if (fh.Form == this.Component)
                return false;
            else if (c is ContextMenuStrip)
                return false;
            else if (c is SkinForm)
                return !((SkinForm)fh.Form).DockForms.Contains((SkinForm)c);
            else if (c is Control)
            {
                Control control = (Control)c;
                // A detached control counts as deleted. So does one whose containing form is not a
                // SkinForm, because the as-cast yields null.
                if (control.Parent == null)
                    return true;
                Form f = control.FindForm() as SkinForm;
                if (f == null)
                    return true;
                ComponentHost ch = fh.GetComponentHost(f);
                return ch.IsDeleted;
            }
            else if (c is ToolStripItem)
            {
                ToolStripItem tsi = (ToolStripItem)c;
                if (tsi.Owner != null)
                {
                    ComponentHost ch = fh.GetComponentHost(tsi.Owner);
                    return ch.IsDeleted;
                }
                else
                    return (tsi.OwnerItem == null) ? true : fh.GetComponentHost(tsi.OwnerItem).IsDeleted;
            }
            else
                return false;
        }

        #region IDisposable Members

        /// <summary>
        /// Clears the child list without disposing the children, then releases the component and
        /// the list.
        /// </summary>
        public void Dispose()
        {
            _component = null;
			_childrens.Clear();
            _childrens = null;
        }

        #endregion
    }
}
