/*
 * Edits skins for a chosen .NET application. OpenApplication loads an executable and the DLLs it
 * references, builds a ComponentTree from it and mirrors that tree into the TreeView. Selecting a
 * node shows the component's form inside panel1, its properties in the PropertyGrid through
 * SkinTypeDescriptor, and a red frame around it. Edits from the context menu or the grid are
 * applied to the ComponentTreeNode first; the TreeView nodes are then adjusted to match,
 * _allComponents is refreshed for name checks, and SetNeedSave puts an asterisk in the title. An
 * application has to be loaded first, because OpenSkin and SaveSkin use _controlTree and the
 * context menu will not open while _applicationAssembly is null. Opening another application or
 * skin, and closing the window, first go through the save prompt in ShowNeedSaveDialog.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using DaldeRix.Skins;

namespace XSkinEditor
{
	// Main application form.
	//
	public partial class MainForm : System.Windows.Forms.Form
	{
		// Loaded applcation assembly.
		//
		private System.Reflection.Assembly _applicationAssembly = null;
		
		// Component tree for application assembly.
		//
		private ComponentTree _controlTree = null;
		
		// Shows that the skin object collection need to be saved.
		//
		private bool _needSave = false;

		// Form that are visible in designer.
		//
		private Form _viewedForm = null;
		
		// Filename for the saving skin object collection.
		//
		private string _skinFileName = null;
		
		// Cutted TreeView node for control in the 'cut-paste' mechanism.
		//
		private TreeNode _cutNode = null;
		
		// All components from _controlTree.
		//
		private ComponentTreeNode[] _allComponents = null;
		
		// The last opened file.
		//
		private string _lastOpenedFile = "";	
		
		// Dialog that shows idle components for selected component.
		//
		private SelectComponentDialog _selectComponentDialog = null;
		
		// Frame around viewed control.
		//
		private SkinPanel _viewRectPanel = null;


		// Initializes form components.
		//
		public MainForm()
		{
			InitializeComponent();
			// The resolve handler is attached once per form, so dependencies of the loaded
			// application are matched against assemblies already in the domain.
			AppDomain.CurrentDomain.AssemblyResolve += 
				new ResolveEventHandler(CurrentDomain_AssemblyResolve);
		}

		// Loads assemblis from current directory.
		//
		private System.Reflection.Assembly LoadAssemblis(string filename)
		{
			// Works from the executable's own folder: it loads the executable by path, then loads
			// each DLL in that folder whose simple name matches one of the executable's direct
			// references. A DLL needed only by another DLL is not matched here.
			FileInfo fi = new FileInfo(filename);
			DirectoryInfo di = fi.Directory;
			// The current directory stays changed after this method returns.
			Directory.SetCurrentDirectory(di.FullName);
			Assembly assembly = Assembly.LoadFile(filename);
			AssemblyName[] rasmnames = assembly.GetReferencedAssemblies();
			foreach(FileInfo subFi in di.GetFiles("*.dll"))
			{
				try
				{
					// GetAssemblyName reads the DLL's identity without loading it. A native DLL
					// throws BadImageFormatException, which is caught below so the scan moves on
					// to the next file.
					AssemblyName asmname = AssemblyName.GetAssemblyName(subFi.FullName);
					foreach(AssemblyName rasmname in rasmnames)
					{
						// Only simple names are compared, so version and key are ignored: a
						// reference to version 2.0 matches a DLL of the same name at version 1.0.
						if(rasmname.Name == asmname.Name)
						{
							// Loading puts the assembly into the AppDomain, where
							// CurrentDomain_AssemblyResolve later finds it by name.
							Assembly sub = Assembly.LoadFile(subFi.FullName);
							break;
						}
					} // foreach(AssemblyName rasmname in rasmnames)
				}
				catch(BadImageFormatException)
				{
					// Not a .NET assembly.
				}
			} // foreach(FileInfo subFi in di.GetFiles("*.dll"))
			return assembly;
		}
		
		// Shows that the <see cref="_controlTree"/> need to be saved.
		//
		private void SetNeedSave(bool value)
		{
			// The title is just "XSkinEditor " until a file has been opened or saved. After that
			// it reads, for example, "XSkinEditor (app.exe) *", and the star is present only while
			// there are unsaved changes.
			_needSave = value;
			string newText = "XSkinEditor ";
			if(_lastOpenedFile != null && _lastOpenedFile != "") {
				newText += "(" + _lastOpenedFile + ")";
				if(_needSave) {
					newText += " *";
				}
			}
			this.Text = newText;
		}

		// Clears editing nodes and form panel.
		//
		private void ClearAll()
		{
			// Resets the per-application state. ViewForm(null) hides the shown form and clears the
			// picture. _lastOpenedFile is left alone, and callers set it afterwards.
			_applicationAssembly = null;
			_controlTree = null;
			treeView.Nodes.Clear();
			propertyGrid.SelectedObject = null;
			ViewForm(null);
			_skinFileName = null;
			SetNeedSave(false);
			_cutNode = null;
		}
		
		private void CloseApplication()
		{
		}
		
		// Opens application.
		//
		private void OpenApplication(string filename)
		{
			this.Cursor = Cursors.WaitCursor;
			Assembly asm = LoadAssemblis(filename);
			if(asm == null) {
				ShowApplicationErrorDialog();
			}
			else {
				try {
					// The tree is built before ClearAll runs. If CreateFromAssembly throws a
					// SkinApplicationException, the previous application and its edits are kept.
					ComponentTree tree = ComponentTree.CreateFromAssembly(asm);
					ClearAll();
					// Turns on the skin open/save items, which start disabled until an application
					// has been loaded.
					SetOAppEnables();
					// When the tree marks a node Removed because its control changed parent, the
					// handler removes that node from the TreeView as well.
					tree.ControlParentChanged += 
						new ControlParentChangedEventHandler(ComponentTree_ControlParentChanged);
					_applicationAssembly = asm;
					_controlTree = tree;
					treeView.Tag = _controlTree;
					// SetTreeNodes fills the TreeView. The handlers in this class expect each
					// TreeNode's Tag to be its ComponentTreeNode and cast it back.
					_controlTree.SetTreeNodes(treeView.Nodes);
					_lastOpenedFile = filename;
					// This snapshot is what ExistName and GetNewName search. The open, load, add
					// and delete methods rebuild it.
					_allComponents = _controlTree.GetAllNodes();
					SetNeedSave(false);
				}
				catch(SkinApplicationException ex) {
					ShowException(ex);
				}
			}
			this.Cursor = Cursors.Default;
		}
		
		// Opens skins.
		//
		private void OpenSkin(string filename)
		{
			// Needs _controlTree from a loaded application; this menu item is enabled only after
			// that has happened.
			this.Cursor = Cursors.WaitCursor;
			SkinObjectCollection skins = SkinObjectCollection.LoadFrom(filename);
			// The old forms, with the frame inside one of them, are disposed by SetSkins.
			ViewForm(null);
			// With the reference dropped, InitializeViewRectPanel creates a fresh frame on the
			// next selection.
			_viewRectPanel = null;
			_controlTree.SetSkins(skins);
			// The TreeView and the grid are emptied and refilled from the tree as it stands after
			// SetSkins.
			treeView.Nodes.Clear();
			propertyGrid.SelectedObject = null;
			_controlTree.SetTreeNodes(treeView.Nodes);
			_lastOpenedFile = filename;
			_allComponents = _controlTree.GetAllNodes();
			SetNeedSave(false);
			this.Cursor = Cursors.Default;
		}
		
		// Saves <see cref="SkinObjectCollection"/> to file.
		//
		private void SaveSkin(string filename)
		{
			// Remove <see cref="_viewRectPanel"/> for saving.
			if(_viewRectPanel != null && _viewedForm != null && _viewedForm.Controls.Contains(_viewRectPanel)) {
				// The frame is not put back after saving. ViewRectPanel_Control re-parents it the
				// next time a control is selected.
				_viewedForm.Controls.Remove(_viewRectPanel);
			}
			// Collects skin objects from the current tree. The save path then becomes
			// _lastOpenedFile, so the title shows it.
			SkinObjectCollection skins = _controlTree.GetSkins();
			skins.Save(filename);
			_lastOpenedFile = filename;
			SetNeedSave(false);
		}
		
		// Sets menu items enables.
		//
		private void SetOAppEnables()
		{
			openApplicationMenuItem.Enabled = true;
			openFileMenuItem.Enabled = true;
			saveFileMenuItem.Enabled = true;
			saveasFileStripMenuItem.Enabled = true;
		}
		
		// Shows dialog about failure to open application.
		//
		private void ShowApplicationErrorDialog()
		{
			MessageBox.Show("ApplicationError");
		}
		
		// Shows detailed exception message.
		//
		private void ShowException(Exception exception)
		{
			// Walks the InnerException chain from the outermost exception inward, adding each
			// one's type, message and stack trace. The caption is the outer exception's full type
			// name.
			string info = "";
			for(Exception ex = exception; ex != null; ex = ex.InnerException) {
				info = info + ex.GetType().Name + ": " + ex.Message + "\n";
				info = info + "StackTrace:\n" + ex.StackTrace + "\n\n";
			}
			MessageBox.Show(info, exception.GetType().FullName);
		}
		
		// Shows dialog about need to save its.
		//
		private DialogResult ShowNeedSaveDialog()
		{
			// Returns Yes only after a successful save, No to discard the changes, and Cancel when
			// either this box or the save dialog is cancelled; callers stop what they were doing
			// on Cancel. A Yes always goes through the Save As dialog, even when _skinFileName is
			// already set.
			DialogResult result = MessageBox.Show("Хотите сохранить изменения?", "Выход", 
					MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
			if(result == DialogResult.Yes) {
				if(saveasFileDialog.ShowDialog() == DialogResult.OK) {
					_skinFileName = saveasFileDialog.FileName;
					SaveSkin(_skinFileName);
				}
				else {
					return DialogResult.Cancel;
				}
			}
			return result;
		}
		
		// Shows dialog about suggestion to select component.
		//
		private void ShowSelectComponentDialog()
		{
			// The dialog is created once and reused. It receives the TreeView, and AddComponent as
			// the callback that inserts the chosen node.
			if(_selectComponentDialog == null) {
				_selectComponentDialog = new SelectComponentDialog(treeView, AddComponent);
			}
			_selectComponentDialog.Show();
		}
		
		// Sets value to <see cref="propertyGrid"/>.
		// Enable or disable propertyGrid.
		//
		private void SetComponentInfo(ComponentTreeNode node)
		{
			// The grid is given a SkinTypeDescriptor wrapper rather than the component itself.
			// node.CanEdit controls whether the grid can be edited.
			SkinTypeDescriptor desc = new SkinTypeDescriptor(node.Component);
			propertyGrid.SelectedObject = desc;
			propertyGrid.Enabled = node.CanEdit;
			ViewRectPanel(node);
		}
		
		// View node component into <see cref="formPanel"/>.
		//
		private void ViewForm(Form form)
		{
			// Selecting another node of the same form does nothing here. TopLevel has to be false
			// before Parent is set, because WinForms refuses to add a top-level form to another
			// control.
			if(_viewedForm != form) {
				if(_viewedForm != null) {
					_viewedForm.Hide();
				}
				_viewedForm = form;
				if(_viewedForm != null) {
					_viewedForm.TopLevel = false;
					_viewedForm.Parent = panel1;
					if(!_viewedForm.Created) {
						_viewedForm.CreateControl();
					}
					_viewedForm.Location = new Point(0, 0);
					_viewedForm.Show();
				}
				else {
					// When there is no form, the rendered bitmap in pictureBox is cleared too.
					pictureBox.Image = null;
				}
			}
		}
		
		// Creating <see cref="_viewRectPanel"/>.
		//
		private void InitializeViewRectPanel()
		{
			// The frame is created once and reused. It is a red SkinPanel whose Region is cut down
			// to a 2-pixel border, so only the outline is painted.
			if(_viewRectPanel == null) {
				_viewRectPanel = new DaldeRix.Skins.SkinPanel();
				_viewRectPanel.Name = "XSkinEditor_viewRectPanel";
				_viewRectPanel.BackColor = Color.Red;
				_viewRectPanel.ToParentRegion = true;
				// A SkinPanel drops its region on every resize, and Mono reports sizes late, after
				// the frame region is set; the frame region is then set again.
				_viewRectPanel.RegionUpdated += delegate(object sender, EventArgs e) {
					// The sender and Parent checks mean the border region is restored only for the
					// frame, and only while it sits inside a form.
					if(sender == _viewRectPanel && _viewRectPanel.Region == null && _viewRectPanel.Parent != null) _viewRectPanel.Region = GetFrameRegion();
				};
				_viewRectPanel.CreateControl();

			}		
		}
		
		// Selects of frame <see cref="_viewRectPanel"/> for viewing node component.
		//
		private void ViewRectPanel(ComponentTreeNode node)
		{
			// A context menu is shown as a popup, and a control other than a form gets the frame.
			// Anything else detaches the frame. A ToolStripMenuItem is not a Control, so it lands
			// in that last case and is then also handled below.
			InitializeViewRectPanel();
			if(node.Component is ContextMenuStrip) {
				ViewRectPanel_ContextMenuStrip(node);
			}
			else if(node.Component is Control && !(node.Component is Form)) {
				ViewRectPanel_Control(node);
			}
			else {
				if(_viewRectPanel != null) _viewRectPanel.Parent = null;
			}
			if(node.Component is ToolStripMenuItem) {
				ViewRectPanel_ToolStripMenuItem(node);
			}
		}
		
		// Shows dropdown for selecting context menu.
		//
		private void ViewRectPanel_ContextMenuStrip(ComponentTreeNode node)
		{
			// The menu opens at panel1's top-left corner, converted to screen coordinates.
			_viewRectPanel.Parent = null;
			((ContextMenuStrip) node.Component).Show(panel1.PointToScreen(new Point(0, 0)));
		}
		
		// Selects frame for viewing control.
		//
		private void ViewRectPanel_Control(ComponentTreeNode node)
		{
			_viewRectPanel.ToParentRegion = false;
			_viewRectPanel.Parent = _viewedForm;
			Control ctrl = (Control) node.Component;
			// The control's client origin is converted to screen coordinates and then into the
			// viewed form. For example, a control at screen (300,200) in a form whose client
			// origin is at screen (250,150) gets the frame at (50,50).
			Point pnt = ctrl.PointToScreen(new Point(0, 0));
			_viewRectPanel.Location = _viewedForm.PointToClient(pnt);
			// ClientSize is used, so the frame outlines the client area and not the control's
			// border.
			_viewRectPanel.Size = ctrl.ClientSize;
			_viewRectPanel.Region = GetFrameRegion();
			// The frame is raised above the form's other controls so that its border is not hidden
			// behind them.
			_viewRectPanel.BringToFront();
			_viewRectPanel.Show();
		}
		
		// Gets the region of <see cref="_viewRectPanel"/> for its present size.
		//
		private Region GetFrameRegion()
		{
			// The region is the union of four 2-pixel strips, starting from an empty region. For a
			// 100x40 frame these are top (0,0,100,2), left (0,0,2,40), bottom (0,38,100,2) and
			// right (98,0,2,40), leaving the middle clear.
			int rw = 2; // Width of frame.
			Region rgn = new Region(Rectangle.Empty);
			rgn.Union(new Rectangle(0, 0, _viewRectPanel.Width, rw));
			rgn.Union(new Rectangle(0, 0, rw, _viewRectPanel.Height));
			rgn.Union(new Rectangle(0, _viewRectPanel.Height - rw, _viewRectPanel.Width, rw));
			rgn.Union(new Rectangle(_viewRectPanel.Width - rw, 0, rw, _viewRectPanel.Height));
			return rgn;
		}
		
		// Selects frame for viewing toolsstrip menu item.
		//
		private void ViewRectPanel_ToolStripMenuItem(ComponentTreeNode node)
		{
			ToolStripMenuItem item = (ToolStripMenuItem) node.Component;
			// The owner menu's dropdown is opened first so the item can be seen when it is
			// selected. Only one level of owner is opened.
			if(item.OwnerItem is ToolStripMenuItem) {
				((ToolStripMenuItem) item.OwnerItem).ShowDropDown();
			}
			item.Select();
		}
		
		// Redraws form for viewing changes in properties.
		//
		private void RedrawForm()
		{
			// Only a SkinForm can produce a rendering bitmap; for any other form the picture is
			// cleared.
			if(_viewedForm is SkinForm) {
				pictureBox.Image = ((SkinForm)_viewedForm).GetRenderingBitmap();
			}
			else {
				pictureBox.Image = null;
			}
		}
		
		// Gets <see cref="TreeNode"/> from <see cref="TreeView"/> by specified node.
		//
		private TreeNode GetTreeNode(ComponentTreeNode cnode)
		{
			return GetTreeNode(treeView.Nodes, cnode);
		}
		
		// Recursive search by collection for <see cref="TreeNode"/>.
		//
		private TreeNode GetTreeNode(TreeNodeCollection nodes, ComponentTreeNode cnode)
		{
			// A depth-first search comparing Tag by reference, checking each node before its
			// children. It returns null when the component has no TreeNode.
			foreach(TreeNode node in nodes) {
				ComponentTreeNode n = node.Tag as ComponentTreeNode;
				if(n == cnode) {
					return node;
				}
				TreeNode res = GetTreeNode(node.Nodes, cnode);
				if(res != null) {
					return res;
				}
			}
			return null;
		}
		
		// Gets selected component in treeView.
		//
		private ComponentTreeNode GetSelectedComponent()
		{
			TreeNode node = treeView.SelectedNode;
			// Null when nothing is selected. Otherwise the Tag is cast as a ComponentTreeNode.
			if(node == null) return null;
			return (ComponentTreeNode) node.Tag;
		}
		
		// Adds component node by specified <see cref="ComponentTreeNode"/>.
		//
		private TreeNode AddComponent(TreeNode node, ComponentTreeNode compNode)
		{
			// Returns null when there is no parent. Otherwise it adds compNode to the parent
			// component's Nodes, inserts its TreeNode at index 0 so it is listed first, and
			// returns that TreeNode.
			if(node == null) {
				return null;
			}
			ComponentTreeNode cnode = (ComponentTreeNode) node.Tag;
			cnode.Nodes.Add(compNode);
			node.Nodes.Insert(0, compNode.GetTreeNode());
			_allComponents = _controlTree.GetAllNodes();
			SetNeedSave(true);
			return node.Nodes[0];
		}
		
		// Adds new form to treeView.
		//
		private void AddForm()
		{
			// Finds the first free "skinForm" number among the tree's root nodes and deleted
			// nodes. If skinForm1 and skinForm3 exist, the new form becomes skinForm2.
			SkinForm form = new SkinForm();
			List<ComponentTreeNode> allNodes = new List<ComponentTreeNode>(_controlTree.Nodes.Count);
			foreach(ComponentTreeNode nd in _controlTree.Nodes) {
				allNodes.Add(nd);
			}
			foreach(ComponentTreeNode nd in _controlTree.Nodes.GetDeleted()) {
				allNodes.Add(nd);
			}
			string name = "";
			for(int i=1; i<int.MaxValue; ++i) {
				name = "skinForm" + i;
				foreach(ComponentTreeNode nd in allNodes) {
					if(nd.Name == name) {
						// Setting the name to empty marks a clash. The outer loop stops at the
						// first number whose name survives the check.
						name = "";
						break;
					}
				}
				if(name != "") break;
			}
			form.Name = name;
			ComponentTreeNode formNode = new ComponentTreeNode(form);
			AddForm(formNode);
		}
		
		// Adds new form to treeView.
		//
		private void AddForm(ComponentTreeNode formNode)
		{
			// The form node is appended to the tree's root collection, and its TreeNode to the end
			// of the TreeView roots.
			_controlTree.Nodes.Add(formNode);
			treeView.Nodes.Add(formNode.GetTreeNode());
			_allComponents = _controlTree.GetAllNodes();
			SetNeedSave(true);
		}
				
		// Creates new control and adds its to treeView.
		//
		private TreeNode AddNewControl(TreeNode node, Type type, string name)
		{
			// Creates the control by reflection from its type's own assembly using the
			// parameterless constructor. GetNewName adds the first free number, turning
			// "skinPanel" into "skinPanel1" or the next unused one. When no node is selected,
			// AddComponent returns null.
			Control ctrl = (Control) type.Assembly.CreateInstance(type.FullName);
			ctrl.Name = GetNewName(name);
			ComponentTreeNode cnode = new ComponentTreeNode(ctrl);
			TreeNode res = AddComponent(node, cnode);

			_allComponents = _controlTree.GetAllNodes();
			SetNeedSave(true);
			return res;
		}
		
		// Bringing treeView node control to front.
		//
		private void BringToFront(TreeNode node)
		{
			// The component is reordered in the tree first. Its TreeNode then moves to index 0
			// under the same parent, so frontmost controls are listed first, the same order
			// AddComponent uses. This needs a parent node; the menu hides this item for forms.
			ComponentTreeNode component = (ComponentTreeNode) node.Tag;
			component.BringToFront();
			TreeNode parent = node.Parent;
			parent.Nodes.Remove(node);
			parent.Nodes.Insert(0, node);
			SetNeedSave(true);
		}
		
		// Cuts off the selected node.
		//
		private void CutControl(TreeNode node)
		{
			// Only records the TreeNode. Nothing moves until PasteControl, and the node stays
			// where it is in the meantime.
			_cutNode = node;
		}

		// Deletes treeview node and it in <see cref="ComponentTree"/>.
		//
		private void DeleteComponent(TreeNode node)
		{
			if(node == null) return;
			ComponentTreeNode component = (ComponentTreeNode) node.Tag;
			// The node is removed from the component tree first, then from the TreeView.
			component.Remove();
			node.Remove();
			_allComponents = _controlTree.GetAllNodes();
			SetNeedSave(true);
		}

		// Shows that the component contains name <see cref="_allComponents"/>.
		//
		private bool ExistName(string name)
		{
			// A linear, case-sensitive scan of the _allComponents snapshot.
			foreach(ComponentTreeNode nd in _allComponents) {
				if(nd.Name == name) return true;
			}
			return false;
		}
		
		// Gets new value of the name understandable by the editor.
		//
		private string GetNewName(string name)
		{
			// Appends 1, 2, ... until the name is unused. With hitPanel1 and hitPanel2 taken,
			// "hitPanel" becomes "hitPanel3".
			string newName = "";
			for(int i=1; i<int.MaxValue; ++i) {
				newName = name + i;
				if(!ExistName(newName)) break;
			}
			return newName;
		}
		
		// Creates a dropdown element for treeview.
		//
		private void CreateComponentItems()
		{
			// Lists the selected component's deleted children that are still marked Removed, each
			// item tagged with its node. If there are none, a disabled placeholder item is shown.
			// A click re-adds the node through AddComponent.
			ComponentTreeNode selComponent = GetSelectedComponent(); 
			addcomponentTreeMenuItem.DropDownItems.Clear();
			foreach(ComponentTreeNode nd in selComponent.Nodes.GetDeleted()) {
				if(nd.Removed) {
					ToolStripMenuItem item = new ToolStripMenuItem(nd.Name + " [" + nd.Component.GetType().FullName + "]");
					item.Tag = nd;
					addcomponentTreeMenuItem.DropDownItems.Add(item);
				}
			}
			if(addcomponentTreeMenuItem.DropDownItems.Count <= 0) {
				ToolStripItem item = addcomponentTreeMenuItem.DropDownItems.Add("(пусто)");
				item.Enabled = false;
			}
		}
		
		// Loads form elements to dropdown element.
		//
		private void LoadForms()
		{
			// Rebuilt every time the menu opens: deleted SkinForm nodes come first, then
			// newformMenuItem last. Picking a deleted form adds it back through AddForm(node).
			addformTreeMenuItem.DropDownItems.Clear();
			foreach(ComponentTreeNode nd in _controlTree.Nodes.GetDeleted()) {
				if(nd.Component is SkinForm) {
					ToolStripMenuItem item = new ToolStripMenuItem(nd.Name + " [" + nd.Component.GetType().FullName + "]");
					item.Tag = nd;
					addformTreeMenuItem.DropDownItems.Add(item);
				}
			}
			addformTreeMenuItem.DropDownItems.Add(newformMenuItem);		
		}
		
		// Pastes the available control in the selected node.
		//
		private void PasteControl(TreeNode node)
		{
			// Pasting onto the cut node itself or onto its current parent is ignored. Otherwise
			// the component moves first, then its TreeNode is detached and appended under the
			// target. Clearing _cutNode means one cut allows only one paste.
			if(node != _cutNode && node != _cutNode.Parent) {
				ComponentTreeNode component = (ComponentTreeNode) node.Tag;
				component.Paste((ComponentTreeNode) _cutNode.Tag);
				_cutNode.Remove();
				node.Nodes.Add(_cutNode);
				_cutNode = null;
				SetNeedSave(true);
			}
		}

		// Sends a node to background node.
		//
		private void SendToBack(TreeNode node)
		{
			// The mirror of BringToFront: the TreeNode moves to the end of its siblings.
			ComponentTreeNode component = (ComponentTreeNode) node.Tag;
			component.SendToBack();
			TreeNode parent = node.Parent;
			parent.Nodes.Remove(node);
			parent.Nodes.Add(node);
			SetNeedSave(true);
		}
		
		private Assembly CurrentDomain_AssemblyResolve(object sender, ResolveEventArgs args)
		{
			string[] parts = args.Name.Split(",".ToCharArray());
			string asmname = parts[0];
			Assembly[] asms = AppDomain.CurrentDomain.GetAssemblies();
			foreach(Assembly asm in asms) {
				if(asm.GetName().Name == asmname) return asm;
			}
			return null;
		}

		/// <summary>Dialog processing the click on <see cref="openApplicationMenuItem"/> item.</summary>
		/// 
		private void openApplicationMenuItem_Click(object sender, EventArgs e)
		{
			// A Cancel from the save prompt or from its save dialog stops the open.
			if(_needSave) {
				if(ShowNeedSaveDialog() == DialogResult.Cancel) {
					return;
				};
			}
			if(openApplicationDialog.ShowDialog() == DialogResult.OK) {
				OpenApplication(openApplicationDialog.FileName);
			}
		}
		
		private void openFileMenuItem_Click(object sender, EventArgs e)
		{
			if(_needSave) {
				if(ShowNeedSaveDialog() == DialogResult.Cancel) {
					return;
				};
			}
			if(openSkinFileDialog.ShowDialog() == DialogResult.OK) {
				// Remembering the file name lets Save write back to the skin file that was opened.
				_skinFileName = openSkinFileDialog.FileName;
				OpenSkin(_skinFileName);
			}
		}

		private void saveFileMenuItem_Click(object sender, EventArgs e)
		{
			// Save falls back to the Save As dialog when no skin file name is known yet, for
			// example right after an application is opened.
			if(_skinFileName == null || _skinFileName == string.Empty) {
				if(saveasFileDialog.ShowDialog() == DialogResult.OK) {
					_skinFileName = saveasFileDialog.FileName;
				}
				else {
					return;
				}
			}
			SaveSkin(_skinFileName);
		}
		
		private void saveasFileStripMenuItem_Click(object sender, EventArgs e)
		{
			if(saveasFileDialog.ShowDialog() == DialogResult.OK) {
				_skinFileName = saveasFileDialog.FileName;
				SaveSkin(_skinFileName);
			}
		}
		
		private void propertyGrid_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
		{
			// The change is passed to the selected node before the title is marked. A null new
			// value makes the grid refresh and show the values again.
			ComponentTreeNode component = GetSelectedComponent();
			component.OnPropertyChanged(e);
			SetNeedSave(true);
			if(e.ChangedItem.Value == null) { 
				propertyGrid.Refresh();
			}
		}
		
		private void treeView_AfterSelect(object sender, TreeViewEventArgs e)
		{
			// The owning form is shown before SetComponentInfo, because ViewRectPanel_Control
			// places the frame inside _viewedForm.
			ComponentTreeNode node = GetSelectedComponent();
			if(node != null) {
				ViewForm(node.ParentForm);
			}
			else {
				ViewForm(null);
			}
			SetComponentInfo(node);
		}
		
		private void treeView_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
		{
			ComponentTreeNode node = (ComponentTreeNode) e.Node.Tag;
			// Nothing happens when the edit was cancelled (Label is null) or the name is
			// unchanged. A name already in _allComponents is rejected, and CancelEdit restores the
			// old label.
			if(node == null || e.Label == null || e.Label == node.Name) {
				return;
			}
			if(ExistName(e.Label)) {
				MessageBox.Show("Уже есть компонент с именем '" + e.Label + "'" +
				                "\nПридумайте новое имя.");
				e.CancelEdit = true;
				return;
			}
			node.Rename(e.Label);
			SetNeedSave(true);
		}
		
		private void treeView_BeforeLabelEdit(object sender, NodeLabelEditEventArgs e)
		{
			ComponentTreeNode node = (ComponentTreeNode) e.Node.Tag;
			if(node == null) {
				return;
			}
			// Nodes whose component has CanRename false never enter label editing.
			if(!node.CanRename) {
				e.CancelEdit = true;
				return;
			}
		}
		
		private void treeView_MouseDown(object sender, MouseEventArgs e)
		{
			TreeNode node = treeView.SelectedNode;
		}
		
		private void treeView_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
		{
			// A TreeView does not select a node on right-click by itself. Selecting it here makes
			// the context menu act on the clicked node.
			treeView.SelectedNode = e.Node;
		}

		/// <summary>Processes the filling menuitem tree in form  <see cref="treeContextMenu"/>.</summary>
		/// 
		private void treeContextMenu_Opening(object sender, CancelEventArgs e)
		{
			// The menu opens only while an application is loaded. LoadForms runs before anything
			// else so the form entries are current. With no selection, only the form-adding
			// entries stay visible.
			if(_applicationAssembly == null) {
				e.Cancel = true;
				return;
			}
			TreeNode selTreeNode = treeView.SelectedNode;
			ComponentTreeNode selNode = null;
			LoadForms();
			if(selTreeNode == null) {
				treeSeparator1.Visible = false;
				addnewTreeMenuItem.Visible = false;
				addcomponentTreeMenuItem.Visible = false;
				cutTreeMenuItem.Visible = false;
				pasteTreeMenuItem.Visible = false;
				deleteTreeMenuItem.Visible = false;
				return;
			}
			else {
				selNode = (ComponentTreeNode) selTreeNode.Tag;
				// Enabled states first come from the node's Can* flags. The type checks below then
				// override them, and the first match wins: Form, SkinTabPage, SkinPanel, any other
				// Control, and otherwise everything is hidden.
				cutTreeMenuItem.Enabled = selNode.CanCut;
				if(_cutNode != null && selNode.CanPaste((ComponentTreeNode)_cutNode.Tag)) {
					pasteTreeMenuItem.Enabled = true;
				}
				else {
					pasteTreeMenuItem.Enabled = false;
				}
				deleteTreeMenuItem.Enabled = selNode.CanDelete;
				if(selNode.Component is ISkinComponent) {
					addcomponentTreeMenuItem.Enabled = true;
					CreateComponentItems();
				}
				else {
					addcomponentTreeMenuItem.Enabled = false;
				}
			}
			// For forms, cut is always disabled and delete is allowed only for forms not taken
			// from the assembly. Adding a SkinPanel or a component is allowed only on a SkinForm.
			if(selNode.Component is Form) {
				treeSeparator1.Visible = true;
				bringtofrontTreeMenuItem.Visible = false;
				sendtobackTreeMenuItem.Visible = false;
				treeSeparator2.Visible = false;
				addnewTreeMenuItem.Visible = true;
				addcomponentTreeMenuItem.Visible = true;
				cutTreeMenuItem.Visible = true;
				pasteTreeMenuItem.Visible = true;
				deleteTreeMenuItem.Visible = true;
				if(selNode.Component is SkinForm) {
					addpanelTreeMenuItem.Enabled = true;
					addcomponentTreeMenuItem.Enabled = true;
				}
				else {
					addpanelTreeMenuItem.Enabled = false;
					addcomponentTreeMenuItem.Enabled = false;
				}
				cutTreeMenuItem.Enabled = false;
				if(selNode.IsFromAssembly) {
					deleteTreeMenuItem.Enabled = false;
				}
				else {
					deleteTreeMenuItem.Enabled = true;
				}
			}
			else if(selNode.Component is SkinTabPage) {
				treeSeparator1.Visible = true;
				bringtofrontTreeMenuItem.Visible = false;
				sendtobackTreeMenuItem.Visible = false;
				treeSeparator2.Visible = false;
				addnewTreeMenuItem.Visible = true;
				addcomponentTreeMenuItem.Visible = true;
				cutTreeMenuItem.Visible = true;
				pasteTreeMenuItem.Visible = true;
				deleteTreeMenuItem.Visible = true;
			}
			else if(selNode.Component is SkinPanel) {
				treeSeparator1.Visible = true;
				bringtofrontTreeMenuItem.Visible = true;
				sendtobackTreeMenuItem.Visible = true;
				treeSeparator2.Visible = true;
				addnewTreeMenuItem.Visible = true;
				addcomponentTreeMenuItem.Visible = true;
				cutTreeMenuItem.Visible = true;
				pasteTreeMenuItem.Visible = true;
				deleteTreeMenuItem.Visible = true;
				addpanelTreeMenuItem.Enabled = true;
			}
			else if(selNode.Component is Control) {
				treeSeparator1.Visible = true;
				bringtofrontTreeMenuItem.Visible = true;
				sendtobackTreeMenuItem.Visible = true;
				treeSeparator2.Visible = true;
				addnewTreeMenuItem.Visible = false;
				addcomponentTreeMenuItem.Visible = true;
				cutTreeMenuItem.Visible = true;
				pasteTreeMenuItem.Visible = true;
				deleteTreeMenuItem.Visible = true;
			}
			else {
				treeSeparator1.Visible = false;
				bringtofrontTreeMenuItem.Visible = false;
				sendtobackTreeMenuItem.Visible = false;
				treeSeparator2.Visible = false;
				addnewTreeMenuItem.Visible = false;
				addcomponentTreeMenuItem.Visible = false;
				cutTreeMenuItem.Visible = false;
				pasteTreeMenuItem.Visible = false;
				deleteTreeMenuItem.Visible = false;
				return;
			}
		}
		
		private void addcomponentTreeMenuItem_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
		{
			// Only items built by CreateComponentItems carry a node in Tag, so the placeholder
			// item is skipped.
			if(e.ClickedItem.Tag is ComponentTreeNode) {
				AddComponent(treeView.SelectedNode, ((ComponentTreeNode) e.ClickedItem.Tag));
			}
		}
		
		/// <summary>Processes click on element <see cref="addformTreeMenuItem"/> item of menu <see cref="treeContextMenu"/>.</summary>
		private void addformTreeMenuItem_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
		{
			// newformMenuItem has its own Click handler. Every other item carries a deleted form
			// node.
			if(e.ClickedItem == newformMenuItem) return;
			AddForm((ComponentTreeNode) e.ClickedItem.Tag);
		}
		
		private void addpanelTreeMenuItem_Click(object sender, EventArgs e)
		{
			AddNewControl(treeView.SelectedNode, typeof(SkinPanel), "skinPanel");
		}
		
		/// <summary>Processes click on <see cref="bringtofrontTreeMenuItem"/> item of menu <see cref="treeContextMenu"/>.</summary>
		private void bringtofrontTreeMenuItem_Click(object sender, EventArgs e)
		{
			// Removing and reinserting the TreeNode can change the TreeView's selection, so the
			// node is selected again afterwards.
			TreeNode sel = treeView.SelectedNode;
			BringToFront(treeView.SelectedNode);
			treeView.SelectedNode = sel;
		}

		/// <summary>Processes click on <see cref="cutTreeMenuItem"/> item of menu <see cref="treeContextMenu"/>.</summary>
		///
		private void cutTreeMenuItem_Click(object sender, EventArgs e)
		{
			CutControl(treeView.SelectedNode);
		}
		
		/// <summary>Processes click on <see cref="deleteTreeMenuItem"/> item of menu <see cref="treeContextMenu"/>.</summary>
		///
		private void deleteTreeMenuItem_Click(object sender, EventArgs e)
		{
			DeleteComponent(treeView.SelectedNode);
		}
		
		/// <summary>Processes click on element <see cref="newformMenuItem"/> item of menu <see cref="treeContextMenu"/>.</summary>
		private void newformMenuItem_Click(object sender, EventArgs e)
		{
			AddForm();
		}
		/// <summary>Processes click on <see cref="pasteTreeMenuItem"/> item of menu <see cref="treeContextMenu"/>.</summary>
		///
		private void pasteTreeMenuItem_Click(object sender, EventArgs e)
		{
			PasteControl(treeView.SelectedNode);
		}
		
		/// <summary>Processes click on <see cref="sendtobackTreeMenuItem"/> item of menu <see cref="treeContextMenu"/>.</summary>
		///
		private void sendtobackTreeMenuItem_Click(object sender, EventArgs e)
		{
			TreeNode sel = treeView.SelectedNode;
			SendToBack(sel);
			treeView.SelectedNode = sel;
		}
		
		private void addSelectedComponentMenuItem_Click(object sender, EventArgs e)
		{
			ShowSelectComponentDialog();
		}
		
		private void ComponentTree_ControlParentChanged(object sender, ControlParentChangedEventArgs args)
		{
			// Acts only when the node is marked Removed, removing its TreeNode if one is found.
			if(args.Node.Removed) {
				TreeNode treeNode = GetTreeNode(args.Node);
				if(treeNode != null) {
					treeNode.Remove();
				}
			}
		}
		
		/// <summary>Processes click on <see cref="addhitpanelTreeMenuItem"/> item of menu <see cref="treeContextMenu"/>.</summary>
		///
		private void addhitpanelTreeMenuItem_Click(object sender, EventArgs e)
		{
			AddNewControl(treeView.SelectedNode, typeof(HitPanel), "hitPanel");
		}
		
		private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Closing stops on Cancel. Otherwise the embedded form, if visible, is closed
			// explicitly.
			if(_needSave) {
				if(ShowNeedSaveDialog() == DialogResult.Cancel) {
					e.Cancel = true;
					return;
				}
			}
			if(_viewedForm != null && _viewedForm.Visible) {
				_viewedForm.Close();
			}
		}
	}
}
