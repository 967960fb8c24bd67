namespace XSkinEditor
{
	partial class MainForm
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if(disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.menuStrip1 = new System.Windows.Forms.MenuStrip();
			this.fileMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.openApplicationMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.openFileMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.saveFileMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.saveasFileStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.editMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.addformEditMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripMenuItem();
			this.helpMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.statusStrip1 = new System.Windows.Forms.StatusStrip();
			this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
			this.splitContainer1 = new System.Windows.Forms.SplitContainer();
			this.splitContainer2 = new System.Windows.Forms.SplitContainer();
			this.treeView = new System.Windows.Forms.TreeView();
			this.treeContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.addformTreeMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.newformMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.treeSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.bringtofrontTreeMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.sendtobackTreeMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.treeSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.addnewTreeMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.addhitpanelTreeMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.addpanelTreeMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.addcomponentTreeMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.cutTreeMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.pasteTreeMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.deleteTreeMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.propertyGrid = new System.Windows.Forms.PropertyGrid();
			this.panel1 = new System.Windows.Forms.Panel();
			this.pictureBox = new System.Windows.Forms.PictureBox();
			this.formPanel = new System.Windows.Forms.Panel();
			this.openApplicationDialog = new System.Windows.Forms.OpenFileDialog();
			this.saveasFileDialog = new System.Windows.Forms.SaveFileDialog();
			this.openSkinFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.menuStrip1.SuspendLayout();
			this.statusStrip1.SuspendLayout();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			this.splitContainer2.Panel1.SuspendLayout();
			this.splitContainer2.Panel2.SuspendLayout();
			this.splitContainer2.SuspendLayout();
			this.treeContextMenu.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox)).BeginInit();
			this.SuspendLayout();
			// 
			// menuStrip1
			// 
			this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.fileMenuItem,
				this.editMenuItem,
				this.helpMenuItem});
			this.menuStrip1.Location = new System.Drawing.Point(0, 0);
			this.menuStrip1.Name = "menuStrip1";
			this.menuStrip1.Size = new System.Drawing.Size(725, 24);
			this.menuStrip1.TabIndex = 0;
			this.menuStrip1.Text = "menuStrip1";
			// 
			// fileMenuItem
			// 
			this.fileMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.openApplicationMenuItem,
				this.toolStripSeparator1,
				this.openFileMenuItem,
				this.saveFileMenuItem,
				this.saveasFileStripMenuItem});
			this.fileMenuItem.Name = "fileMenuItem";
			this.fileMenuItem.Size = new System.Drawing.Size(35, 20);
			this.fileMenuItem.Text = "File";
			// 
			// openApplicationMenuItem
			// 
			this.openApplicationMenuItem.Name = "openApplicationMenuItem";
			this.openApplicationMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O)));
			this.openApplicationMenuItem.Size = new System.Drawing.Size(235, 22);
			this.openApplicationMenuItem.Text = "Open Application";
			this.openApplicationMenuItem.Click += new System.EventHandler(this.openApplicationMenuItem_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(232, 6);
			// 
			// openFileMenuItem
			// 
			this.openFileMenuItem.Enabled = false;
			this.openFileMenuItem.Name = "openFileMenuItem";
			this.openFileMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift) 
				| System.Windows.Forms.Keys.O)));
			this.openFileMenuItem.Size = new System.Drawing.Size(235, 22);
			this.openFileMenuItem.Text = "Open skin object";
			this.openFileMenuItem.Click += new System.EventHandler(this.openFileMenuItem_Click);
			// 
			// saveFileMenuItem
			// 
			this.saveFileMenuItem.Enabled = false;
			this.saveFileMenuItem.Name = "saveFileMenuItem";
			this.saveFileMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
			this.saveFileMenuItem.Size = new System.Drawing.Size(235, 22);
			this.saveFileMenuItem.Text = "Save";
			this.saveFileMenuItem.Click += new System.EventHandler(this.saveFileMenuItem_Click);
			// 
			// saveasFileStripMenuItem
			// 
			this.saveasFileStripMenuItem.Enabled = false;
			this.saveasFileStripMenuItem.Name = "saveasFileStripMenuItem";
			this.saveasFileStripMenuItem.Size = new System.Drawing.Size(235, 22);
			this.saveasFileStripMenuItem.Text = "Save as";
			this.saveasFileStripMenuItem.Click += new System.EventHandler(this.saveasFileStripMenuItem_Click);
			// 
			// editMenuItem
			// 
			this.editMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.addformEditMenuItem,
				this.toolStripSeparator2,
				this.toolStripMenuItem2,
				this.toolStripMenuItem3,
				this.toolStripMenuItem4,
				this.toolStripMenuItem5,
				this.toolStripMenuItem6});
			this.editMenuItem.Name = "editMenuItem";
			this.editMenuItem.Size = new System.Drawing.Size(37, 20);
			this.editMenuItem.Text = "Edit";
			// 
			// addformEditMenuItem
			// 
			this.addformEditMenuItem.Name = "addformEditMenuItem";
			this.addformEditMenuItem.Size = new System.Drawing.Size(179, 22);
			this.addformEditMenuItem.Text = "Добавить форму";
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(176, 6);
			// 
			// toolStripMenuItem2
			// 
			this.toolStripMenuItem2.Name = "toolStripMenuItem2";
			this.toolStripMenuItem2.Size = new System.Drawing.Size(179, 22);
			this.toolStripMenuItem2.Text = "Добавить компонент...";
			this.toolStripMenuItem2.Click += new System.EventHandler(this.addSelectedComponentMenuItem_Click);
			// 
			// toolStripMenuItem3
			// 
			this.toolStripMenuItem3.Name = "toolStripMenuItem3";
			this.toolStripMenuItem3.Size = new System.Drawing.Size(179, 22);
			this.toolStripMenuItem3.Text = "toolStripMenuItem3";
			// 
			// toolStripMenuItem4
			// 
			this.toolStripMenuItem4.Name = "toolStripMenuItem4";
			this.toolStripMenuItem4.Size = new System.Drawing.Size(179, 22);
			this.toolStripMenuItem4.Text = "toolStripMenuItem4";
			// 
			// toolStripMenuItem5
			// 
			this.toolStripMenuItem5.Name = "toolStripMenuItem5";
			this.toolStripMenuItem5.Size = new System.Drawing.Size(179, 22);
			this.toolStripMenuItem5.Text = "toolStripMenuItem5";
			// 
			// toolStripMenuItem6
			// 
			this.toolStripMenuItem6.Name = "toolStripMenuItem6";
			this.toolStripMenuItem6.Size = new System.Drawing.Size(179, 22);
			this.toolStripMenuItem6.Text = "toolStripMenuItem6";
			// 
			// helpMenuItem
			// 
			this.helpMenuItem.Name = "helpMenuItem";
			this.helpMenuItem.Size = new System.Drawing.Size(40, 20);
			this.helpMenuItem.Text = "Help";
			// 
			// statusStrip1
			// 
			this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.toolStripStatusLabel1});
			this.statusStrip1.Location = new System.Drawing.Point(0, 409);
			this.statusStrip1.Name = "statusStrip1";
			this.statusStrip1.Size = new System.Drawing.Size(725, 22);
			this.statusStrip1.TabIndex = 3;
			this.statusStrip1.Text = "statusStrip1";
			// 
			// toolStripStatusLabel1
			// 
			this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
			this.toolStripStatusLabel1.Size = new System.Drawing.Size(109, 17);
			this.toolStripStatusLabel1.Text = "toolStripStatusLabel1";
			// 
			// splitContainer1
			// 
			this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
			this.splitContainer1.Location = new System.Drawing.Point(0, 24);
			this.splitContainer1.Name = "splitContainer1";
			// 
			// splitContainer1.Panel1
			// 
			this.splitContainer1.Panel1.Controls.Add(this.splitContainer2);
			// 
			// splitContainer1.Panel2
			// 
			this.splitContainer1.Panel2.AutoScroll = true;
			this.splitContainer1.Panel2.Controls.Add(this.panel1);
			this.splitContainer1.Panel2.Controls.Add(this.pictureBox);
			this.splitContainer1.Size = new System.Drawing.Size(725, 385);
			this.splitContainer1.SplitterDistance = 254;
			this.splitContainer1.TabIndex = 2;
			// 
			// splitContainer2
			// 
			this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer2.ForeColor = System.Drawing.SystemColors.ControlText;
			this.splitContainer2.Location = new System.Drawing.Point(0, 0);
			this.splitContainer2.Name = "splitContainer2";
			this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// splitContainer2.Panel1
			// 
			this.splitContainer2.Panel1.Controls.Add(this.treeView);
			// 
			// splitContainer2.Panel2
			// 
			this.splitContainer2.Panel2.Controls.Add(this.propertyGrid);
			this.splitContainer2.Size = new System.Drawing.Size(254, 385);
			this.splitContainer2.SplitterDistance = 176;
			this.splitContainer2.TabIndex = 0;
			// 
			// treeView
			// 
			this.treeView.ContextMenuStrip = this.treeContextMenu;
			this.treeView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.treeView.HideSelection = false;
			this.treeView.LabelEdit = true;
			this.treeView.Location = new System.Drawing.Point(0, 0);
			this.treeView.Name = "treeView";
			this.treeView.Size = new System.Drawing.Size(254, 176);
			this.treeView.TabIndex = 0;
			this.treeView.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.treeView_AfterLabelEdit);
			this.treeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView_AfterSelect);
			this.treeView.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeView_NodeMouseClick);
			this.treeView.BeforeLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.treeView_BeforeLabelEdit);
			this.treeView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.treeView_MouseDown);
			// 
			// treeContextMenu
			// 
			this.treeContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.addformTreeMenuItem,
				this.treeSeparator1,
				this.bringtofrontTreeMenuItem,
				this.sendtobackTreeMenuItem,
				this.treeSeparator2,
				this.addnewTreeMenuItem,
				this.addcomponentTreeMenuItem,
				this.cutTreeMenuItem,
				this.pasteTreeMenuItem,
				this.deleteTreeMenuItem});
			this.treeContextMenu.Name = "treeContextMenu";
			this.treeContextMenu.Size = new System.Drawing.Size(210, 192);
			this.treeContextMenu.Opening += new System.ComponentModel.CancelEventHandler(this.treeContextMenu_Opening);
			// 
			// addformTreeMenuItem
			// 
			this.addformTreeMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.newformMenuItem});
			this.addformTreeMenuItem.Name = "addformTreeMenuItem";
			this.addformTreeMenuItem.Size = new System.Drawing.Size(209, 22);
			this.addformTreeMenuItem.Text = "Добавить форму";
			this.addformTreeMenuItem.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.addformTreeMenuItem_DropDownItemClicked);
			// 
			// newformMenuItem
			// 
			this.newformMenuItem.Enabled = false;
			this.newformMenuItem.Name = "newformMenuItem";
			this.newformMenuItem.Size = new System.Drawing.Size(151, 22);
			this.newformMenuItem.Text = "Новая форма";
			this.newformMenuItem.Click += new System.EventHandler(this.newformMenuItem_Click);
			// 
			// treeSeparator1
			// 
			this.treeSeparator1.Name = "treeSeparator1";
			this.treeSeparator1.Size = new System.Drawing.Size(206, 6);
			// 
			// bringtofrontTreeMenuItem
			// 
			this.bringtofrontTreeMenuItem.Name = "bringtofrontTreeMenuItem";
			this.bringtofrontTreeMenuItem.Size = new System.Drawing.Size(209, 22);
			this.bringtofrontTreeMenuItem.Text = "На передний план";
			this.bringtofrontTreeMenuItem.Click += new System.EventHandler(this.bringtofrontTreeMenuItem_Click);
			// 
			// sendtobackTreeMenuItem
			// 
			this.sendtobackTreeMenuItem.Name = "sendtobackTreeMenuItem";
			this.sendtobackTreeMenuItem.Size = new System.Drawing.Size(209, 22);
			this.sendtobackTreeMenuItem.Text = "На задний план";
			this.sendtobackTreeMenuItem.Click += new System.EventHandler(this.sendtobackTreeMenuItem_Click);
			// 
			// treeSeparator2
			// 
			this.treeSeparator2.Name = "treeSeparator2";
			this.treeSeparator2.Size = new System.Drawing.Size(206, 6);
			// 
			// addnewTreeMenuItem
			// 
			this.addnewTreeMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.addhitpanelTreeMenuItem,
				this.addpanelTreeMenuItem});
			this.addnewTreeMenuItem.Name = "addnewTreeMenuItem";
			this.addnewTreeMenuItem.Size = new System.Drawing.Size(209, 22);
			this.addnewTreeMenuItem.Text = "Добавть новый контрол";
			// 
			// addhitpanelTreeMenuItem
			// 
			this.addhitpanelTreeMenuItem.Name = "addhitpanelTreeMenuItem";
			this.addhitpanelTreeMenuItem.Size = new System.Drawing.Size(130, 22);
			this.addhitpanelTreeMenuItem.Text = "HitPanel";
			this.addhitpanelTreeMenuItem.Click += new System.EventHandler(this.addhitpanelTreeMenuItem_Click);
			// 
			// addpanelTreeMenuItem
			// 
			this.addpanelTreeMenuItem.Name = "addpanelTreeMenuItem";
			this.addpanelTreeMenuItem.Size = new System.Drawing.Size(130, 22);
			this.addpanelTreeMenuItem.Text = "SkinPanel";
			this.addpanelTreeMenuItem.Click += new System.EventHandler(this.addpanelTreeMenuItem_Click);
			// 
			// addcomponentTreeMenuItem
			// 
			this.addcomponentTreeMenuItem.Name = "addcomponentTreeMenuItem";
			this.addcomponentTreeMenuItem.Size = new System.Drawing.Size(209, 22);
			this.addcomponentTreeMenuItem.Text = "Добавить компонент";
			this.addcomponentTreeMenuItem.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.addcomponentTreeMenuItem_DropDownItemClicked);
			// 
			// cutTreeMenuItem
			// 
			this.cutTreeMenuItem.Name = "cutTreeMenuItem";
			this.cutTreeMenuItem.Size = new System.Drawing.Size(209, 22);
			this.cutTreeMenuItem.Text = "Вырезать";
			this.cutTreeMenuItem.Click += new System.EventHandler(this.cutTreeMenuItem_Click);
			// 
			// pasteTreeMenuItem
			// 
			this.pasteTreeMenuItem.Name = "pasteTreeMenuItem";
			this.pasteTreeMenuItem.Size = new System.Drawing.Size(209, 22);
			this.pasteTreeMenuItem.Text = "Вставить";
			this.pasteTreeMenuItem.Click += new System.EventHandler(this.pasteTreeMenuItem_Click);
			// 
			// deleteTreeMenuItem
			// 
			this.deleteTreeMenuItem.Name = "deleteTreeMenuItem";
			this.deleteTreeMenuItem.Size = new System.Drawing.Size(209, 22);
			this.deleteTreeMenuItem.Text = "Удалить";
			this.deleteTreeMenuItem.Click += new System.EventHandler(this.deleteTreeMenuItem_Click);
			// 
			// propertyGrid
			// 
			this.propertyGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.propertyGrid.Location = new System.Drawing.Point(0, 0);
			this.propertyGrid.Name = "propertyGrid";
			this.propertyGrid.PropertySort = System.Windows.Forms.PropertySort.Alphabetical;
			this.propertyGrid.Size = new System.Drawing.Size(254, 205);
			this.propertyGrid.TabIndex = 0;
			this.propertyGrid.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.propertyGrid_PropertyValueChanged);
			// 
			// panel1
			// 
			this.panel1.AutoScroll = true;
			this.panel1.BackColor = System.Drawing.Color.White;
			this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(467, 385);
			this.panel1.TabIndex = 2;
			// 
			// pictureBox
			// 
			this.pictureBox.Location = new System.Drawing.Point(0, 0);
			this.pictureBox.Name = "pictureBox";
			this.pictureBox.Size = new System.Drawing.Size(200, 136);
			this.pictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.pictureBox.TabIndex = 1;
			this.pictureBox.TabStop = false;
			this.pictureBox.Visible = false;
			// 
			// formPanel
			// 
			this.formPanel.AutoScroll = true;
			this.formPanel.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
			this.formPanel.Location = new System.Drawing.Point(3, 52);
			this.formPanel.Name = "formPanel";
			this.formPanel.Size = new System.Drawing.Size(1, 1);
			this.formPanel.TabIndex = 0;
			// 
			// openApplicationDialog
			// 
			this.openApplicationDialog.Filter = "Applications (*.exe) | *.exe";
			// 
			// saveasFileDialog
			// 
			this.saveasFileDialog.Filter = "Skin (*.xskin) | *.xskin";
			this.saveasFileDialog.RestoreDirectory = true;
			// 
			// openSkinFileDialog
			// 
			this.openSkinFileDialog.Filter = "Skins (*.xskin) | *.xskin";
			// 
			// MainForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(725, 431);
			this.Controls.Add(this.splitContainer1);
			this.Controls.Add(this.formPanel);
			this.Controls.Add(this.statusStrip1);
			this.Controls.Add(this.menuStrip1);
			this.DoubleBuffered = true;
			this.ForeColor = System.Drawing.SystemColors.ControlText;
			this.MainMenuStrip = this.menuStrip1;
			this.Name = "MainForm";
			this.Text = "XSkinEditor";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
			this.menuStrip1.ResumeLayout(false);
			this.menuStrip1.PerformLayout();
			this.statusStrip1.ResumeLayout(false);
			this.statusStrip1.PerformLayout();
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel2.ResumeLayout(false);
			this.splitContainer1.Panel2.PerformLayout();
			this.splitContainer1.ResumeLayout(false);
			this.splitContainer2.Panel1.ResumeLayout(false);
			this.splitContainer2.Panel2.ResumeLayout(false);
			this.splitContainer2.ResumeLayout(false);
			this.treeContextMenu.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private System.Windows.Forms.MenuStrip menuStrip1;
		private System.Windows.Forms.ToolStripMenuItem fileMenuItem;
		private System.Windows.Forms.StatusStrip statusStrip1;
		private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
		private System.Windows.Forms.SplitContainer splitContainer1;
		private System.Windows.Forms.SplitContainer splitContainer2;
		private System.Windows.Forms.PropertyGrid propertyGrid;
		private System.Windows.Forms.TreeView treeView;
		private System.Windows.Forms.ToolStripMenuItem openFileMenuItem;
		private System.Windows.Forms.ToolStripMenuItem openApplicationMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripMenuItem saveFileMenuItem;
		private System.Windows.Forms.ToolStripMenuItem saveasFileStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem editMenuItem;
		private System.Windows.Forms.ToolStripMenuItem helpMenuItem;
		private System.Windows.Forms.OpenFileDialog openApplicationDialog;
		private System.Windows.Forms.Panel formPanel;
		private System.Windows.Forms.PictureBox pictureBox;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.SaveFileDialog saveasFileDialog;
		private System.Windows.Forms.OpenFileDialog openSkinFileDialog;
		private System.Windows.Forms.ContextMenuStrip treeContextMenu;
		private System.Windows.Forms.ToolStripMenuItem addformTreeMenuItem;
		private System.Windows.Forms.ToolStripMenuItem deleteTreeMenuItem;
		private System.Windows.Forms.ToolStripMenuItem cutTreeMenuItem;
		private System.Windows.Forms.ToolStripMenuItem pasteTreeMenuItem;
		private System.Windows.Forms.ToolStripMenuItem addcomponentTreeMenuItem;
		private System.Windows.Forms.ToolStripSeparator treeSeparator1;
		private System.Windows.Forms.ToolStripMenuItem addformEditMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem3;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem4;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem5;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem6;
		private System.Windows.Forms.ToolStripMenuItem newformMenuItem;
		private System.Windows.Forms.ToolStripMenuItem sendtobackTreeMenuItem;
		private System.Windows.Forms.ToolStripMenuItem bringtofrontTreeMenuItem;
		private System.Windows.Forms.ToolStripSeparator treeSeparator2;
		private System.Windows.Forms.ToolStripMenuItem addnewTreeMenuItem;
		private System.Windows.Forms.ToolStripMenuItem addpanelTreeMenuItem;
		private System.Windows.Forms.ToolStripMenuItem addhitpanelTreeMenuItem;
	}
}
