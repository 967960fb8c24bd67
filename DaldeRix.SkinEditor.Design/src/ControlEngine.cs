/*
 * Static helpers for the designer. CreateForm builds an editable copy of a skin form by emitting a
 * dynamic subclass of baseType that declares the original's named component fields, then fills
 * them with fresh components and recursively recreated dock forms. ApplySkin copies skin objects
 * from the original onto such a copy, pairing SkinForm dock forms in order, which relies on the
 * layout CreateForm produces. GetControlAtPoint and PointToClient hit-test a screen point, first
 * picking the dock form under it and then descending through child controls.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DaldeRix.Skins;
using DaldeRix.Skins.Docking;
using System.Drawing;
using System.ComponentModel;
using System.Threading;
using System.Reflection.Emit;
using System.Reflection;

namespace DaldeRix.SkinEditor.Design
{
    /// <summary>
    /// Only static members are used, and the private constructor blocks instances.
    /// </summary>
    internal sealed class ControlEngine
    {
        private delegate SkinObject GetFormSkinObjetHandler(SkinForm form);
        private ControlEngine() { }

		/// <summary>
		/// Copies the skin of originalForm onto form, handling dock forms first. SkinForm dock forms
		/// of originalForm are paired in order with form's DockForms, so form needs one for each of
		/// them, in matching order.
		/// </summary>
		public static void ApplySkin(SkinForm form, SkinForm originalForm)
        {
            SkinObject oldSkinObject;
            SkinControlObject newSkinControlObject;
            //создание субформ
            int j = 0;
            for (int i = 0; i < originalForm.DockForms.Count; i++)
            {
                SkinForm _originalForm = originalForm.DockForms[i] as SkinForm;
                if (_originalForm == null)
                    continue;
                SkinForm _form = (SkinForm)form.DockForms[j++];
                ControlEngine.ApplySkin(_form, _originalForm);
                _form.LocationMain = _originalForm.LocationMain;
            }

            //создание основных свойств
            oldSkinObject = GetFormSkinObject(originalForm);
            // Assumes the form's skin object is a SkinControlObject. The Items edits below act on
            // the returned object, which is then set on form as is.
            newSkinControlObject = (SkinControlObject)oldSkinObject;

            // Dock forms were already handled by the loop above, so that entry is dropped before
            // applying.
            newSkinControlObject.Items.Remove("__DockForms");
            // The original ChangeSkinSize entry is saved and replaced before SetFormSkinObject.
            // Its saved value is then written directly to form.ChangeSkinSize. If the original has
            // no such entry, no direct assignment follows.
            SkinPropertyObject spo = newSkinControlObject.Items["ChangeSkinSize"] as SkinPropertyObject;
            newSkinControlObject.Items.Remove("ChangeSkinSize");
            newSkinControlObject.Items.Add(new SkinPropertyObject("ChangeSkinSize", typeof(bool), true, false));
            SetFormSkinObject(form, oldSkinObject);
            if (spo != null)
                form.ChangeSkinSize = (bool)spo.Value;
        }

        
        public static SkinForm CreateForm(SkinForm originalForm, System.Type baseType)
        {

            // baseType may be SkinForm itself or any subclass. Anything else throws
            // ArgumentException.
            if (baseType != typeof(SkinForm) && !baseType.IsSubclassOf(typeof(SkinForm)))
                throw new ArgumentException("'baseType' is not subclass of " + typeof(SkinForm).FullName);
            System.Type temp_type = null;
            //Создаю временный тип
            Type s_type_owner = originalForm.GetType();

            //выделяю публичные поля, для которых необходимо создать объекты после создания класса на основе данных в первой копии
            //напр: связанные отображения (LinkedLabel)
            Dictionary<FieldInfo, string> newFields = new Dictionary<FieldInfo, string>();
            // Collects the instance fields whose components must be recreated in the copy, keyed
            // by FieldInfo and mapped to their current Name.
            foreach (FieldInfo fi in s_type_owner.GetFields(System.Reflection.BindingFlags.Instance |
                System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic))
            {
                System.Type s_type = fi.FieldType;
                //не класс - пропускаем
                //не компонент - пропускаем
                //нет пустого конструктора - пропускаем
                object ooo = fi.GetValue(originalForm);
                // Skips fields that are null, Form-typed, not a Component, or missing a
                // parameterless constructor. Sub-forms are recreated through DockForms further
                // down instead.
                if (ooo == null || s_type.IsSubclassOf(typeof(Form)) || !s_type.IsSubclassOf(typeof(Component)) || s_type.GetConstructor(System.Type.EmptyTypes) == null)
                {
                    continue;
                }
                PropertyInfo pi = s_type.GetProperty("Name");
                //нет свойства Name - пропускаем(напр: RudoNode)
                if (pi == null)
                {
                    continue;
                }
                string name = (string)pi.GetValue(ooo, null);
                //свойство Name пустое - пропускаем
                if (name == null || name == "")
                {
                    continue;
                }
                newFields.Add(fi, name);
            }

            // A new dynamic assembly is defined on every call, including each recursive call for a
            // sub-form.
            AppDomain myDomain = Thread.GetDomain();
            AssemblyName myAsmName = new AssemblyName("SkinFormTypeAssembly");
            AssemblyBuilder myAssembly = myDomain.DefineDynamicAssembly(myAsmName, AssemblyBuilderAccess.RunAndSave);
            ModuleBuilder myModule = myAssembly.DefineDynamicModule("SkinFormTypeModule");
            // The emitted type takes the original's simple name and derives from baseType. Its
            // fields reuse the original names, types and attributes, so temp_type.GetField below
            // finds them.
            TypeBuilder myType = myModule.DefineType(originalForm.GetType().Name, TypeAttributes.Public, baseType);

            foreach (FieldInfo fi in newFields.Keys)
            {
                myType.DefineField(fi.Name, fi.FieldType, fi.Attributes);
            }
            temp_type = myType.CreateType();
            // Uses the default constructor of the emitted type, which needs baseType to have a
            // parameterless constructor.
            SkinForm newForm = (SkinForm)temp_type.GetConstructor(System.Type.EmptyTypes).Invoke(null);

            newForm.AutoScaleMode = originalForm.AutoScaleMode;
            //Копирую имя
            newForm.Name = originalForm.Name;
            //Копирую Text
            newForm.Text = originalForm.Text;


            //После шаблонного создания необходимо скопировать все внутренние объекты и объекты, которые перечислены в newFields
            foreach (FieldInfo fi in newFields.Keys)
            {
                FieldInfo fi2 = temp_type.GetField(fi.Name, System.Reflection.BindingFlags.Instance |
                    System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic);
                object ooo = fi.GetValue(originalForm);
                object ooo2 = fi.FieldType.GetConstructor(System.Type.EmptyTypes).Invoke(null);
                //Copy Name
                PropertyInfo PropertyInfo = fi.FieldType.GetProperty("Name");
                string name = (string)PropertyInfo.GetValue(ooo, null);
                PropertyInfo.SetValue(ooo2, name, null);
                //Copy Text
                PropertyInfo = fi.FieldType.GetProperty("Text");
                string text = (string)PropertyInfo.GetValue(ooo, null);
                PropertyInfo.SetValue(ooo2, text, null);
                // The field is set before the type-specific setup below. Each branch ends with
                // continue, so only the first matching branch runs, and IInitializeForEditor takes
                // priority over all the others.
                fi2.SetValue(newForm, ooo2);

                if (ooo2 is IInitializeForEditor)
                {
                    ((IInitializeForEditor)ooo2).InitializeForEditor(ooo);
                    continue;
                }
                else if (ooo2 is SkinLabel && ((SkinLabel)ooo2).Text == "" && ((SkinLabel)ooo2).Image == null)//устанавливаю текст для SkinLabel, т.к. изображения будут грузиться позже и они будут отображаться, а в этом случае текст будет заполнен именем объекта
                {
                    ((SkinLabel)ooo2).Text = ((SkinLabel)ooo2).Name;
                    continue;
                }
                else if (ooo2 is SkinTabControl)
                {
                    ((SkinTabControl)ooo2).DynamicPages = false;
                    continue;
                }
                else if (ooo2 is SkinTabPage)
                {
                    ((SkinTabPage)ooo2).Text = ((SkinTabPage)ooo2).Name;
                    continue;
                }
                else if (ooo2 is ToolStripMenuItem)
                {
                    //fix for designer
                    ToolStripMenuItem tsmi = (ToolStripMenuItem)ooo2;
                    // Items that toggle on click are shown checked in the copy.
                    if (tsmi.CheckOnClick) tsmi.Checked = true;
                    continue;
                }
                else if (ooo2 is SkinTreeView)
                {
                    //копирую дочерние узлы
                    foreach (TreeNode tn2 in ((SkinTreeView)ooo).Nodes)
                    {
                        // Top-level nodes are cloned from the original tree and expanded.
                        TreeNode tn = (TreeNode)tn2.Clone();
                        ((SkinTreeView)ooo2).Nodes.Add(tn);
                        tn.Expand();
                    }
                    continue;
                }
                else if (ooo2 is SkinProgressBar)
                {
                    SkinProgressBar spb = (SkinProgressBar)ooo2;
                    // The progress bar is shown full.
                    spb.Value = spb.Maximum;
                    continue;
                }
                else if (ooo2 is SkinMenuStrip)
                {
                    // Menu items are rebuilt recursively, including their drop-down items.
                    foreach (ToolStripItem tsi in ((SkinMenuStrip)ooo).Items)
                    {
                        AddToolStripItemToItems(tsi, ((SkinMenuStrip)ooo2).Items);
                    }
                    continue;
                }
                else if (ooo2 is SkinContextMenuStrip)
                {
                    foreach (ToolStripItem tsi in ((SkinContextMenuStrip)ooo).Items)
                    {
                        AddToolStripItemToItems(tsi, ((SkinContextMenuStrip)ooo2).Items);
                    }
                    // A context menu with no items gets two placeholder items, Item1 and Item2.
                    if (((SkinContextMenuStrip)ooo2).Items.Count <= 0)
                    {
                        ((SkinContextMenuStrip)ooo2).Items.Add("Item1");
                        ((SkinContextMenuStrip)ooo2).Items.Add("Item2");
                    }
                    continue;
                }
            }
            //копирую субформы
            if (originalForm.IsMainDockForm)
            {
                foreach (DockForm df in originalForm.DockForms)
                {
                    //устанавливаю MainForm - только для SkinForm (нет необходимости для OSDForm)
                    if (df is SkinForm)
                    {
                        SkinForm originalSkinSubForm = (SkinForm)df;

                        SkinForm skinSubForm = CreateForm(originalSkinSubForm, baseType);

                        newForm.DockForms.Add(skinSubForm);
                        skinSubForm.LocationMain = originalSkinSubForm.LocationMain;
                    }
                }
            }
            return newForm;
        }

    //работает с ToolStripItem-ами
    private static void AddToolStripItemToItems(ToolStripItem tsi, ToolStripItemCollection tsic)
        {
            // Creates a new item of the same runtime type through its parameterless constructor
            // and copies Name, Text, ImageIndex and ImageKey. Because the copy has the same type,
            // the cast on drop-down items below holds, and nesting is copied to any depth.
            ToolStripItem _tsi = (ToolStripItem)tsi.GetType().GetConstructor(System.Type.EmptyTypes).Invoke(null);
            _tsi.Name = tsi.Name;
            _tsi.Text = tsi.Text;
            _tsi.ImageIndex = tsi.ImageIndex;
            _tsi.ImageKey = tsi.ImageKey;
            tsic.Add(_tsi);
            if (tsi is ToolStripMenuItem && ((ToolStripMenuItem)tsi).DropDownItems.Count > 0)
            {
                foreach (ToolStripItem CurTsi in ((ToolStripMenuItem)tsi).DropDownItems)
                {
                    AddToolStripItemToItems(CurTsi, ((ToolStripMenuItem)_tsi).DropDownItems);
                }
            }

        }

        /// <summary>
        /// Получен публичный метод GetSkinObject() в класе SkinForm для создания возможности взятия текущего SkinObject-а SkinForm-ы
        /// </summary>
        private static SkinObject GetFormSkinObject(SkinForm form)
        {
            return form.GetSkinObject();
        }
        /// <summary>
        /// Получен публичный метод SetSkinObject(SkinObject) в класе SkinForm для создания возможности установки текущего SkinObject-а SkinForm-ы
        /// </summary>
        private static void SetFormSkinObject(SkinForm form, SkinObject so)
        {
            form.SetSkinObject(so);
        }

		public static Control GetControlAtPoint(ExForm form, Control fromControl, Point point)
        {
            // point is in screen coordinates. The first step turns it into fromControl client
            // coordinates for testing the dock-form rectangles.
            Point curPoint2 = fromControl.PointToClient(point);
            //выбрать нужную форму среди активной и вложенных
            ExForm form2 = form;
            //найти вложенную форму                
            List<DockForm> _dfs = new List<DockForm>();
            // The candidates are form itself first, then its dock forms in reverse order. The
            // first rectangle built from LocationDock and Size that contains the point wins. Every
            // dock form must be an ExForm, because the foreach casts each entry.
            _dfs.AddRange(form.DockForms.ToArray());
            _dfs.Reverse();
            _dfs.Insert(0, form);
            foreach (ExForm df in _dfs)
            {
                Rectangle rec = new Rectangle(df.LocationDock, df.Size);
                if (rec.Contains(curPoint2))
                {
                    form2 = df;
                    break;
                }
            }
            //конец поиска вложенной формы
            Control ctr = null;
            Control child = form2;
            // Descends one child level at a time, converting the point for each control. It
            // returns the deepest control reached, which is at least the chosen form.
            while (child != null)
			{
                ctr = child;
                Point curPoint = PointToClient(form2, fromControl, child, point);
                child = GetChildAtPoint(child, curPoint);
			}
            return ctr;
        }

		/// <summary>
		/// Shifts the point by the form window's origin minus fromControl's window origin and
		/// form.LocationDock, then passes it to toControl.PointToClient. Only X and Y of the window
		/// rectangles are used. Example: form at (100,50), fromControl at (110,60), point (30,20),
		/// LocationDock (5,5) gives (15,5).
		/// </summary>
		public static Point PointToClient(ExForm form, Control fromControl, Control toControl, Point point)
		{
			Rectangle r1 = new Rectangle();
            Winapi.GetWindowRect(fromControl.Handle, ref r1);

            Rectangle r2 = new Rectangle();
            Winapi.GetWindowRect(form.Handle, ref r2);

			Point p = new Point(r2.X + point.X - r1.X - form.LocationDock.X, r2.Y + point.Y - r1.Y - form.LocationDock.Y);
            return toControl.PointToClient(p);

        }
		private static Control GetChildAtPoint(Control parent, Point p)
        {
            // Returns the first child in Controls order whose Bounds contain p. In WinForms that
            // order starts at the front of the z-order.
            foreach (Control c in parent.Controls)
            {
                if (c.Bounds.Contains(p))
                    return c;
            }
            return null;
        }
    }
}
