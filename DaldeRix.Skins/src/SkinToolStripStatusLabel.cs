/*
 * A status-strip label that takes part in the skinning system. GetSkinObject gathers its skin
 * properties into a SkinItemsObject tagged with Name and runtime type, and SetSkinObject writes
 * such a collection back between the Skining and Skined events. Tag, Text and ToolTipText only
 * pass through to the base label while carrying SkinProperty(false), and painting is left to the
 * base class.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System;

namespace DaldeRix.Skins
{
    [ToolboxBitmap(typeof(ToolStripStatusLabel))]
    public class SkinToolStripStatusLabel : ToolStripStatusLabel, ISkinComponent, ISkinObject, ISkinPaintControl
    {
        #region 代码

        /// <summary>
        /// Created in InitializeComponent and released in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>构造 SkinToolStripStatusLabel 实例</summary>
        public SkinToolStripStatusLabel()
        {
            //// 这个调用是必需的，
            InitializeComponent();
        }

        protected override void OnPaint(System.Windows.Forms.PaintEventArgs pe)
        {
            base.OnPaint(pe);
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
        public string ToolTipText
        {
            get { return base.ToolTipText; }
            set { base.ToolTipText = value; }
        }

        public Component[] GetSkinComponents()
        {
            // An empty array means the label reports no child components to skin.
            return new Component[] {};
        }

        public virtual void SkinPaintControl_OnMyPaint(System.Windows.Forms.PaintEventArgs e)
        {
            // Lets outside code request painting, which ends in the base label's OnPaint.
            OnPaint(e);
        }

        #endregion

        #region ISkinObject

        /// <summary>
        /// Starts true, and nothing in this class assigns it.
        /// </summary>
        private bool _isSetSkinObject = true;

        [Browsable(false)] 
        public bool IsSetSkinObject
        {
            get { return _isSetSkinObject; }
        }

        public SkinObject GetSkinObject()
        {
            SkinObjectCollection sc = SkinObject.GetSkinProperties(GetType(), this);
            return new SkinItemsObject(Name, GetType(), sc);
        }

        public void SetSkinObject(SkinObject skinObject)
        {
            var e = new SkiningEventArgs();
            OnSkining(e);
            // A Skining handler that sets Cancel stops the call before any property is applied,
            // and Skined is not raised.
            if (e.Cancel) return;
            // A null argument skips property assignment but still raises Skined; a different
            // SkinObject subtype makes the cast throw.
            SkinItemsObject so = (SkinItemsObject)skinObject;
            if (so != null) SkinObject.SetSkinProperties(GetType(), this,so.Items);
            OnSkined();
        }

        public event SkinedHandler Skined;

        /// <summary>触发事件<seealso cref="Skined"/>
        /// </summary>
        protected virtual void OnSkined()
        {
            // The event is null when nobody has subscribed, so raising it unchecked would throw.
            if (Skined != null)
                Skined(this, new EventArgs());
        }

        public event SkiningHandler Skining;

        /// <summary>触发事件<seealso cref="Skining"/>。
        /// </summary>
        /// <param name="e">要传给 Skining 的事件参数。</param>
        protected virtual void OnSkining(SkiningEventArgs e)
        {
            if (Skining != null)
                Skining(this, e);
        }
        #endregion

        /// <summary>清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The container is disposed only on an explicit Dispose call, not during finalization.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary>设计器支持所需的方法 - 不要使用
        /// 代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        #endregion

    }
}
