/*
 * When the dialog is shown it loads every module, fills a checkable row for each and keeps the
 * list in m_Modules. On OK each row's check state is copied into the CModuleInfo held in its Tag,
 * and the list is sent back to the engine only if some state differed. Properties opens the
 * engine's own dialog for the selected module.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using MinoBex;

namespace ElmeVex
{
	/// <summary>
	/// Lists every engine module with a check box for enabled. OK sends the list to the engine
	/// (Modules.SetList) and closes with OK only when a check box was changed, so the caller
	/// rebuilds its module menu only then.
	/// </summary>
	public class ModuleListForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.ListView ModuleListView;
		private System.Windows.Forms.ColumnHeader ColumnName;
		private System.Windows.Forms.ColumnHeader ColumnFileName;
		private System.Windows.Forms.ColumnHeader ColumnVersion;
		private System.Windows.Forms.ColumnHeader ColumnApiVersion;
		private System.Windows.Forms.Button PropertiesButton;
		private System.Windows.Forms.Button OkButton;
		private System.Windows.Forms.Button CanButton;
		/// <summary>
		/// This is the list the rows' Tags point into, and it is what Modules.SetList receives.
		/// </summary>
		private ArrayList m_Modules;

		public ModuleListForm()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.ModuleListView = new System.Windows.Forms.ListView();
			this.ColumnName = new System.Windows.Forms.ColumnHeader();
			this.ColumnFileName = new System.Windows.Forms.ColumnHeader();
			this.ColumnVersion = new System.Windows.Forms.ColumnHeader();
			this.ColumnApiVersion = new System.Windows.Forms.ColumnHeader();
			this.PropertiesButton = new System.Windows.Forms.Button();
			this.OkButton = new System.Windows.Forms.Button();
			this.CanButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// ModuleListView
			// 
			this.ModuleListView.CheckBoxes = true;
			this.ModuleListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { this.ColumnName, this.ColumnFileName, this.ColumnVersion, this.ColumnApiVersion });
			this.ModuleListView.FullRowSelect = true;
			this.ModuleListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.ModuleListView.HideSelection = false;
			this.ModuleListView.Location = new System.Drawing.Point(12, 12);
			this.ModuleListView.MultiSelect = false;
			this.ModuleListView.Name = "ModuleListView";
			this.ModuleListView.Size = new System.Drawing.Size(440, 220);
			this.ModuleListView.View = System.Windows.Forms.View.Details;
			this.ColumnName.Text = "Name";
			this.ColumnName.Width = 160;
			this.ColumnFileName.Text = "File";
			this.ColumnFileName.Width = 140;
			this.ColumnVersion.Text = "Version";
			this.ColumnVersion.Width = 60;
			this.ColumnApiVersion.Text = "API";
			this.ColumnApiVersion.Width = 60;
			// 
			// PropertiesButton
			// 
			this.PropertiesButton.Location = new System.Drawing.Point(12, 242);
			this.PropertiesButton.Name = "PropertiesButton";
			this.PropertiesButton.Size = new System.Drawing.Size(90, 23);
			this.PropertiesButton.Text = "Properties...";
			this.PropertiesButton.Click += new System.EventHandler(this.PropertiesButton_Click);
			// 
			// OkButton
			// 
			this.OkButton.Location = new System.Drawing.Point(296, 242);
			this.OkButton.Name = "OkButton";
			this.OkButton.Size = new System.Drawing.Size(75, 23);
			this.OkButton.Text = "OK";
			this.OkButton.Click += new System.EventHandler(this.OkButton_Click);
			// 
			// CanButton
			// 
			this.CanButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.CanButton.Location = new System.Drawing.Point(377, 242);
			this.CanButton.Name = "CanButton";
			this.CanButton.Size = new System.Drawing.Size(75, 23);
			this.CanButton.Text = "Cancel";
			// 
			// ModuleListForm
			// 
			this.CancelButton = this.CanButton;
			this.ClientSize = new System.Drawing.Size(464, 277);
			this.Controls.Add(this.CanButton);
			this.Controls.Add(this.OkButton);
			this.Controls.Add(this.PropertiesButton);
			this.Controls.Add(this.ModuleListView);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ModuleListForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Modules";
			this.Shown += new System.EventHandler(this.ModuleListForm_Shown);
			this.ResumeLayout(false);
		}

		private void ModuleListForm_Shown(object sender, EventArgs e)
		{
			// false: all modules, not only the enabled ones the module menu shows.
			m_Modules = Modules.GetList(false);
			foreach (CModuleInfo info in m_Modules)
			{
				ListViewItem item = ModuleListView.Items.Add(info.m_Name);
				item.SubItems.Add(info.m_FileName);
				item.SubItems.Add(Engine.VersionAsString(info.m_Version));
				item.SubItems.Add(Engine.VersionAsString(info.m_ApiVersion));
				item.Checked = info.m_bEnabled;
				// The Tag links the row to its module entry, for use by Properties and OK.
				item.Tag = info;
			}
		}

		private void PropertiesButton_Click(object sender, EventArgs e)
		{
			// Without a selected row the button does nothing.
			if (ModuleListView.SelectedItems.Count > 0)
				Modules.ShowDialog((CModuleInfo)ModuleListView.SelectedItems[0].Tag);
		}

		private void OkButton_Click(object sender, EventArgs e)
		{
			bool changed = false;
			foreach (ListViewItem item in ModuleListView.Items)
			{
				CModuleInfo info = (CModuleInfo)item.Tag;
				changed |= info.m_bEnabled != item.Checked;
				info.m_bEnabled = item.Checked;
			}
			if (changed)
				Modules.SetList(m_Modules);
			// OK has no DialogResult of its own, so setting one here closes the dialog. With no
			// change it closes as Cancel.
			DialogResult = changed ? DialogResult.OK : DialogResult.Cancel;
		}
	}
}
