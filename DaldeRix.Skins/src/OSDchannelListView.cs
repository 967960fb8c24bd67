using DaldeRix.Skins.Channels;
using System;
using System.ComponentModel;

namespace DaldeRix.Skins
{
    /// <summary>
    /// Kanal listesi görünümünü temsil eden bir denetimi herhangi biçimde
    /// barındırır.
    /// </summary>
    public class OSDChannelListView : ChannelListViewBase
    {
        private IContainer components;

        /// <summary>
        /// Yeni bir örnek oluşturur.
        /// </summary>
        public OSDChannelListView()
        {
            // The OSD flag is set before InitializeComponent, so the base class sees it from the
            // start.
            m_bIsOSDList = true;
            InitializeComponent();            
        }

        #region Events

        /// <summary>
        /// SelectedNode özelliği değiştıği zaman oluşan olayı belirtir.
        /// </summary>
        public event EventHandler SelectedNodeChanged;

        #endregion Events

        #region Methods

        /// <summary>
        /// Seçimdeki düğümü alır yada ayarlar.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ChannelNode SelectedNode {
            get
            {
                // The selection is simply the base CurrentNode, so reading or writing either
                // property affects both.
                return CurrentNode;
            }
            set
            {
                CurrentNode = value;
            }
        }

        /// <summary>
        /// node düğümünün o anda seçilmiş görünüme sahip olup olmadığını belirtir.
        /// </summary>
        /// <param name="node">Hakkında bilgi alınmak istenen düğüm.</param>
        /// <returns>node düğümü seçilmiş görünümde ise true, aksi halde false.</returns>
        internal protected override bool IsSelected(ChannelNode node)
        {
            // Only the node equal to the current node is drawn as selected.
            return SelectedNode == node;
        }

        /// <summary>
        /// CurrentNode özelliği değiştıği zaman olusan olayı gerçekleştirir.
        /// </summary>
        /// <param name="e">Olay verileri.</param>
        protected override void OnCurrentNodeChanged(EventArgs e)
        {
            base.OnCurrentNodeChanged(e);
            // The base handler runs first, then SelectedNodeChanged is raised for every
            // CurrentNode change.
            OnSelectedNodeChanged(EventArgs.Empty);
        }

        /// <summary>
        /// SelectedNode özelliği değiştiği zaman oluşan olayı gerçekleştirir.
        /// </summary>
        /// <param name="e">Olay verileri.</param>
        protected virtual void OnSelectedNodeChanged(EventArgs e)
        {
            if (SelectedNodeChanged != null)
            {
                SelectedNodeChanged(this, e);
            }
        }

        /// <summary>
        /// Görünür kanal listesi düğümleri güncellendiği zaman oluşan
        /// olayı gerçekleştirir.
        /// </summary>
        /// <param name="e">Olay verileri.</param>
        protected override void OnVisibleNodesUpdated(EventArgs e)
        {
            OSDForm osdForm = FindForm() as OSDForm;
            if (osdForm != null)
            {
                // The hosting OSD form is asked to redraw before the base handler runs. If the
                // control is not on an OSDForm, nothing is requested.
                osdForm.RaiseDrawOSD("OnVisibleNodesUpdated");
            }
            base.OnVisibleNodesUpdated(e);
        }

        /// <summary>
        /// Belirtilen düğümü seçime alır.
        /// </summary>
        /// <param name="node">Seçime alınması istenen düğüm.</param>
        internal protected override void SelectNode(ChannelNode node)
        {
            // Selecting a node makes it the current node and raises SelectedNodeChanged.
            SelectedNode = node;
        }

        /// <summary>
        /// Seçimde olan düğümün seçilmemiş görünüme geçmesini sağlar.
        /// </summary>
        /// <param name="node">Seçimden çıkacak olan düğüm.</param>
        internal protected override void UnSelectNode(ChannelNode node)
        {
            // The selection is cleared whatever node is passed in.
            SelectedNode = null;
        }

        #endregion Methods

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            this.SuspendLayout();
            this.ResumeLayout(false);
        }
    }
}
