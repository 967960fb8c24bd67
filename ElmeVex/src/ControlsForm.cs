/*
 * Lists every action from CActionList as a row in a details view and lets the user edit one. When
 * the form is shown, each action becomes a row whose Tag holds the action, with sub-items filled
 * by UpdateActionInList. A double-click or the Edit button opens ControlPropertiesForm for the
 * selected row. Layout and captions come from the form's resources.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ElmeVex.Actions;

namespace ElmeVex
{
	public class ControlsForm : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ListView listView1;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.ColumnHeader columnHeader5;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private System.Windows.Forms.ColumnHeader columnHeader4;
		private System.Windows.Forms.Button OkButton;
		private System.Windows.Forms.Button EditButton;

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ControlsForm));
			this.listView1 = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
			this.OkButton = new System.Windows.Forms.Button();
			this.EditButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			//
			// listView1
			//
			this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {	this.columnHeader1,
																						this.columnHeader2,
																						this.columnHeader5,
																						this.columnHeader3,
																						this.columnHeader4});
			this.listView1.FullRowSelect = true;
			this.listView1.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.listView1.HideSelection = false;
			resources.ApplyResources(this.listView1, "listView1");
			this.listView1.MultiSelect = false;
			this.listView1.Name = "listView1";
			this.listView1.UseCompatibleStateImageBehavior = false;
			this.listView1.View = System.Windows.Forms.View.Details;
			this.listView1.DoubleClick += new System.EventHandler(this.listView1_DoubleClick);
			//
			// columnHeader1
			//
			resources.ApplyResources(this.columnHeader1, "columnHeader1");
			//
			// columnHeader2
			//
			resources.ApplyResources(this.columnHeader2, "columnHeader2");
			//
			// columnHeader5
			//
			resources.ApplyResources(this.columnHeader5, "columnHeader5");
			//
			// columnHeader3
			//
			resources.ApplyResources(this.columnHeader3, "columnHeader3");
			//
			// columnHeader4
			//
			resources.ApplyResources(this.columnHeader4, "columnHeader4");
			//
			// OkButton
			//
			this.OkButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			resources.ApplyResources(this.OkButton, "OkButton");
			this.OkButton.Name = "OkButton";
			this.OkButton.UseVisualStyleBackColor = true;
			//
			// EditButton
			//
			resources.ApplyResources(this.EditButton, "EditButton");
			this.EditButton.Name = "EditButton";
			this.EditButton.UseVisualStyleBackColor = true;
			this.EditButton.Click += new System.EventHandler(this.EditButton_Click);
			//
			// ControlsForm
			//
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.EditButton);
			this.Controls.Add(this.OkButton);
			this.Controls.Add(this.listView1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ControlsForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.Shown += new System.EventHandler(this.ControlsForm_Shown);
			this.ResumeLayout(false);
		}

		public ControlsForm()
		{
			//
			// Required for Windows Form Designer support
			//
			this.InitializeComponent();
		}
		
		/// <summary>
		/// Sets key, mouse key, remote key and save name as the sub-items after the caption; they
		/// fill the columns in their added order 1, 2, 5, 3, 4.
		/// </summary>
		private void UpdateActionInList(ListViewItem lvi, CAction act)
		{
			// Keeps only the first sub-item, which holds the caption. Calling this again on the
			// same row replaces the old values rather than appending four more columns.
			while (lvi.SubItems.Count > 1)
				lvi.SubItems.RemoveAt(1);
			lvi.SubItems.Add(act.m_Key.ToString());
			lvi.SubItems.Add(act.m_MouseKey.ToString());
			lvi.SubItems.Add(act.m_RcKey);
			lvi.SubItems.Add(act.GetSaveName());
		}

		private void ControlsForm_Shown(object sender, System.EventArgs e)
		{
			// Rows are added in the action list's index order, starting at index 0.
			for(int i=0; i<CActionList.list.GetItemCount(); i++)
			{
				CAction act = CActionList.list.GetActionItem(i);
				ListViewItem lvi = listView1.Items.Add(act.GetCaption());
				lvi.Tag = act;
				UpdateActionInList(lvi, act);
			}
		}

		private void listView1_DoubleClick(object sender, System.EventArgs e)
		{
			// Passes null event args, which EditButton_Click does not read.
			EditButton_Click(sender, null);
		}

		private void EditButton_Click(object sender, System.EventArgs e)
		{
			// With no row selected, the click does nothing.
			if(listView1.SelectedItems.Count>0)
			{
				// MultiSelect is off, so the first selected item is the only one. Its Tag holds
				// the action set in ControlsForm_Shown.
				CAction act = (CAction)listView1.SelectedItems[0].Tag;
				ControlPropertiesForm dlg = new ControlPropertiesForm(act);
				// The row is refreshed only when the dialog closes with OK.
				if(dlg.ShowDialog() == DialogResult.OK)
				{
					UpdateActionInList(listView1.SelectedItems[0], act);
				}
			}
		}
	}
}
