/*
 * Dialog for editing the shared equipment tree held by CManager.Manager, shown in a TreeView where
 * each node's Tag is its CObject and empty slots have a null Tag. Radio buttons pick a preset
 * layout. The add, delete and properties buttons change the live tree directly and then refresh or
 * patch the nodes. Because edits apply immediately, OK saves the tree and Cancel reloads it to
 * throw the edits away.
 */
using System;
using System.Windows.Forms;
using ElmeVex.Diseq;

namespace ElmeVex
{
    public partial class DiseqManagerForm : Form
    {
     

        public DiseqManagerForm()
        {
            InitializeComponent();             
        }
        /// <summary>
        /// Builds the view when the form is first shown. Checking the radio button for the current
        /// preset at the end raises CheckedChanged, which rebuilds the view only if that changes
        /// the preset.
        /// </summary>
        private void DiseqManagerForm_Shown(object sender, EventArgs e)
        {
            CManager.Manager.CreateTreeNode(TreeView.Nodes);
            TreeView.ExpandAll();
            AddPositionerButton.Enabled = CustomRadioButton.Checked;
            AddSwitchButton.Enabled = CustomRadioButton.Checked;
            // Presets are offered only when the manager has exactly one port; with any other count
            // the layout is forced to Custom and only the custom radio button can end up checked.
            NoneRadioButton.Enabled = CManager.Manager.GetPortCount() == 1;
            SwitchRadioButton.Enabled = CManager.Manager.GetPortCount() == 1;
            PositionerRadioButton.Enabled = CManager.Manager.GetPortCount() == 1;
            if (CManager.Manager.GetPortCount() != 1)
                CManager.Manager.SetDiseqPresset(EGraphPresset.Custom);
            switch(CManager.Manager.GetDiseqPresset())
            {
                case EGraphPresset.OnlyLnb:
                    NoneRadioButton.Checked = true;
                    break;
                case EGraphPresset.Switch:
                    SwitchRadioButton.Checked = true;
                    break;
                case EGraphPresset.Positioner:
                    PositionerRadioButton.Checked = true;
                    break;
                case EGraphPresset.Custom:
                    CustomRadioButton.Checked = true;
                    break;
            }

        }
        /// <summary>
        /// Shared by all four radio buttons. Windows Forms raises it for the button being unchecked
        /// as well as the one being checked, and the sender decides which preset is written.
        /// </summary>
        private void NoneRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            EGraphPresset lastpreset = CManager.Manager.GetDiseqPresset();
            if( sender == NoneRadioButton)
                     CManager.Manager.SetDiseqPresset(EGraphPresset.OnlyLnb);
            if (sender == SwitchRadioButton)
                CManager.Manager.SetDiseqPresset(EGraphPresset.Switch);
            if (sender == PositionerRadioButton)
                CManager.Manager.SetDiseqPresset(EGraphPresset.Positioner);
            if (sender == CustomRadioButton)
                CManager.Manager.SetDiseqPresset(EGraphPresset.Custom);
            // Comparing with the preset read on entry skips rebuilding when the preset does not
            // change, e.g. when the same radio is checked again.
            if (lastpreset != CManager.Manager.GetDiseqPresset())
            {
                CManager.Manager.CreateTreeNode(TreeView.Nodes);
                TreeView.ExpandAll();
            }
            AddPositionerButton.Enabled = CustomRadioButton.Checked;
            AddSwitchButton.Enabled = CustomRadioButton.Checked;

        }
        
        void RecreateTreeView(CObject obj)
        {
            TreeView.Nodes.Clear();
            CManager.Manager.CreateTreeNode(TreeView.Nodes);
            TreeView.ExpandAll();
        }
        /// <summary>
        /// A double click on a real object opens its properties; on an empty slot it adds an LNB
        /// there.
        /// </summary>
        private void TreeView_DoubleClick(object sender, EventArgs e)
        {
            if (TreeView.SelectedNode != null)
            {
                if (TreeView.SelectedNode.Tag != null)
                {
                    PropertiesButton_Click(sender, e);
                }
                    else
                {
                    AddLnbButton_Click(sender,e);
                }

            }
        }
        /// <summary>
        /// Tuner objects cannot be deleted. Other objects are detached from their parent's port,
        /// and the selected node is turned into an empty placeholder in place, without rebuilding
        /// the rest of the view.
        /// </summary>
        private void DeleteButton_Click(object sender, EventArgs e)
        {
            if (TreeView.SelectedNode != null)

                if (TreeView.SelectedNode.Tag != null)
                {
                    CObject obj = (CObject)TreeView.SelectedNode.Tag;
                    if (obj.GetID() != EObjID.Tuner)
                    {
                        CObject parent = obj.GetParent();
                        int idx = parent.FindObject(obj);
                        if (idx > -1)
                        {
                            parent.SetPort(idx, null);
                            parent.SetEmptyNode(TreeView.SelectedNode);
                        }
                    }
                }
       

        }

        /// <summary>
        /// The parent and preset are fixed by the caller; the object enters the tree only if its
        /// dialog returns true, otherwise it is dropped.
        /// </summary>
        bool NewObjectDialog(CObject obj)
        {
            if(obj.ShowDialog())
            {
                // Uses the node's position as the port number, which holds because CreateTreeNode
                // adds one node per port in port order. Example: the third empty child (Index 2)
                // calls SetPort(2, obj).
                int idx = TreeView.SelectedNode.Index;
                obj.GetParent().SetPort(idx,obj);
                RecreateTreeView(obj);
                return true;
            }
            return false;
            
        }

        private void AddLnbButton_Click(object sender, EventArgs e)
        {
            if (TreeView.SelectedNode != null)
            {
                // Only empty slots accept a new LNB; the owner is the object stored on the parent
                // node.
                if (TreeView.SelectedNode.Tag == null)
                {
                    CObject parent = (CObject)TreeView.SelectedNode.Parent.Tag;
                    NewObjectDialog(new CLnb(parent));
                                     
                }
            }
        }

        private void OkButton_Click(object sender, EventArgs e)
        {
             // Runs before the form closes with OK, writing the edited live tree.
             CManager.Manager.SaveTree();
        }

        private void CancleButton_Click(object sender, EventArgs e)
        {
             // Reloads the saved tree so that the edits already applied to the live tree are
             // undone.
             CManager.Manager.LoadTree();
        }

        private void AddSwitchButton_Click(object sender, EventArgs e)
        {
            // Requires a selected empty slot that has a parent node; these buttons are enabled
            // only while the Custom preset is checked.
            if (TreeView.SelectedNode == null || TreeView.SelectedNode.Parent == null || TreeView.SelectedNode.Tag != null)
                return;
            CObject parent = (CObject)TreeView.SelectedNode.Parent.Tag;

            NewObjectDialog(new CSwitch(parent));
        }

        private void AddPositionerButton_Click(object sender, EventArgs e)
        {
            if (TreeView.SelectedNode == null || TreeView.SelectedNode.Parent == null || TreeView.SelectedNode.Tag != null)
                return;
            CObject parent = (CObject)TreeView.SelectedNode.Parent.Tag;
            NewObjectDialog(new CPositioner(parent));
        }

        private void PositionerButton_Click(object sender, EventArgs e)
        {
            // Opens a separate modal dialog; its result is not used here.
            DiseqPositionerForm frm = new DiseqPositionerForm();
            frm.ShowDialog();

        }

        private void PropertiesButton_Click(object sender, EventArgs e)
        {
            if (TreeView.SelectedNode != null)
                if (TreeView.SelectedNode.Tag != null)
                {
                    CObject obj = (CObject)TreeView.SelectedNode.Tag;
                    if (obj.ShowDialog())
                    {
                        // Rebuilds the whole view after an accepted dialog, so the nodes show the
                        // object's state after editing.
                        RecreateTreeView(obj);
                    }
                }
        }
    }

  }
