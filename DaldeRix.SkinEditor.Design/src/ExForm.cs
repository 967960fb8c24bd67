/*
 * An OSDForm subclass used by the designer. It always reports IsDesign as true and lets the editor
 * supply the list that GetOtherForms returns. Until SetOtherForms is called, GetOtherForms falls
 * back to the base result.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DaldeRix.Skins;

namespace DaldeRix.SkinEditor.Design
{
    public class ExForm : OSDForm
    {
        #region Поля
        private SkinForm[] _otherForms;
        private System.ComponentModel.IContainer components;
        #endregion
        #region Конструкторы
        public ExForm()
        {
            InitializeComponent();
        }

        #endregion
        #region Методы (public)
        // возвращает true, т.к. форма используется в дизайнере
		public override bool IsDesign
        {
            get { return true; }
        }
		public override SkinForm[] GetOtherForms()
        {
            // A null field means SetOtherForms has never been called.
            if (_otherForms == null)
                return base.GetOtherForms();
            else
                return _otherForms;
        }
		public void SetOtherForms(SkinForm[] otherForms)
        {
            // Copies the array so later changes by the caller do not affect it. A null array
            // throws ArgumentNullException. List.Remove drops only the first occurrence of this
            // form.
            List<SkinForm> lightList = new List<SkinForm>(otherForms);
            lightList.Remove(this);
            _otherForms = lightList.ToArray();
        }

        #endregion

        #region перегрузка методов (protected)

		protected override void Dispose(bool disposing)
        {
            // The components container is disposed only on explicit disposal, never from the
            // finalizer path.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
        #region Методы (private)
		private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ExForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(292, 266);
            this.Name = "ExForm";
            this.Text = "ExForm";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
