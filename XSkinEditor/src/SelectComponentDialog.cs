using System;
using System.Windows.Forms;

namespace XSkinEditor
{
	// Dialog that lists the removed (idle) components of the component selected in the tree;
	// a double click adds the chosen one back.
	//
	public class SelectComponentDialog : Form
	{
		// Tree of the editor whose selected node is followed.
		//
		private TreeView _treeView;
		
		// Adds a removed component back under a tree node.
		//
		private Func<TreeNode, ComponentTreeNode, TreeNode> _addComponent;
		
		private ListBox _listBox = new ListBox();

		public SelectComponentDialog(TreeView treeView, Func<TreeNode, ComponentTreeNode, TreeNode> addComponent)
		{
			_treeView = treeView;
			_addComponent = addComponent;
			this.Text = "Добавить компонент";
			this.FormBorderStyle = FormBorderStyle.SizableToolWindow;
			this.ShowInTaskbar = false;
			_listBox.Dock = DockStyle.Fill;
			_listBox.DoubleClick += new EventHandler(listBox_DoubleClick);
			this.Controls.Add(_listBox);
			_treeView.AfterSelect += new TreeViewEventHandler(treeView_AfterSelect);
			this.VisibleChanged += new EventHandler(treeView_AfterSelect);
		}

		// Fills the list with the removed components of the selected node.
		//
		private void LoadComponents()
		{
			_listBox.Items.Clear();
			TreeNode node = _treeView.SelectedNode;
			if(node == null) return;
			foreach(ComponentTreeNode nd in ((ComponentTreeNode) node.Tag).Nodes.GetDeleted()) {
				if(nd.Removed) {
					_listBox.Items.Add(nd);
				}
			}
		}

		private void treeView_AfterSelect(object sender, EventArgs e)
		{
			if(this.Visible) LoadComponents();
		}

		private void listBox_DoubleClick(object sender, EventArgs e)
		{
			ComponentTreeNode nd = _listBox.SelectedItem as ComponentTreeNode;
			if(nd != null) {
				_addComponent(_treeView.SelectedNode, nd);
				LoadComponents();
			}
		}

		// The editor keeps one dialog and shows it again, so closing only hides it.
		//
		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			if(e.CloseReason == CloseReason.UserClosing) {
				e.Cancel = true;
				Hide();
			}
			base.OnFormClosing(e);
		}
	}
}
