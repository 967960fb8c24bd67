/*
 * Shows a dialog of channel counts grouped by image index. When the form is shown, it tallies
 * every channel in the global channel list, the ones that pass the list filter, and the filtered
 * ones found under m_Tree. It then adds these three counts as columns on rows loaded from
 * resources.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ElmeVex
{
	public class ChannelListStatisticForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Held as object and cast to ChTreeView only when used; if left null, the third column
		/// stays all zeros.
		/// </summary>
		public object m_Tree = null;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private System.Windows.Forms.ColumnHeader columnHeader4;
		private System.Windows.Forms.Button OkButton;
		public System.Windows.Forms.ListView ListView;
		private System.ComponentModel.IContainer components = null;

		public ChannelListStatisticForm()
		{
			InitializeComponent();
		}

		private void ChannelListStatisticForm_Shown(object sender, EventArgs e)
		{
			ListView.SmallImageList = ElmeVex.GlobalResources.m_ChannelTreeImageList;
			// Slot 0 of each array is the total, and slots 1 to 6 count per image index.
			int[] statisticList = new int[7];
			int[] filteredList = new int[7];
			int[] todayList = new int[7];
			foreach (MinoBex.CChannel channel in ElmeVex.ChList.ChannelList.List.m_Channels)
			{
				int index = (int)channel.GetImageIndex();
				statisticList[0]++;
				statisticList[index]++;
				if (ElmeVex.ChList.ChannelList.IsFiltered(channel))
				{
					filteredList[0]++;
					filteredList[index]++;
				}
			}
			if (m_Tree != null)
			{
				// Only second-level nodes are read, and each one's Tag is cast to a channel.
				foreach (TreeNode node in ((ElmeVex.ChList.ChTreeView)m_Tree).Nodes)
					foreach (TreeNode child in node.Nodes)
					{
						MinoBex.CChannel channel = (MinoBex.CChannel)child.Tag;
						if (ElmeVex.ChList.ChannelList.IsFiltered(channel))
						{
							todayList[(int)channel.GetImageIndex()]++;
							todayList[0]++;
						}
					}
			}
			// Row i shows image index i+1, so a channel with index 3 is counted on row 2; row 7
			// gets the totals.
			for (int i = 0; i < 6; i++)
			{
				ListView.Items[i].SubItems.Add(statisticList[i + 1].ToString());
				ListView.Items[i].SubItems.Add(filteredList[i + 1].ToString());
				ListView.Items[i].SubItems.Add(todayList[i + 1].ToString());
				ListView.Items[i].ImageIndex =
					ListView.Items[i].StateImageIndex = i + 1;
			}
			ListView.Items[7].SubItems.Add(statisticList[0].ToString());
			ListView.Items[7].SubItems.Add(filteredList[0].ToString());
			ListView.Items[7].SubItems.Add(todayList[0].ToString());
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Its eight rows come from resources; the Shown handler later appends their SubItems.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChannelListStatisticForm));
			this.ListView = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
			this.OkButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// ListView
			// 
			this.ListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader4});
			this.ListView.FullRowSelect = true;
			this.ListView.GridLines = true;
			this.ListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.ListView.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("ListView.Items"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("ListView.Items1"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("ListView.Items2"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("ListView.Items3"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("ListView.Items4"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("ListView.Items5"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("ListView.Items6"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("ListView.Items7")))});
			resources.ApplyResources(this.ListView, "ListView");
			this.ListView.Name = "ListView";
			this.ListView.UseCompatibleStateImageBehavior = false;
			this.ListView.View = System.Windows.Forms.View.Details;
			// 
			// columnHeader1
			// 
			resources.ApplyResources(this.columnHeader1, "columnHeader1");
			// 
			// columnHeader2
			// 
			resources.ApplyResources(this.columnHeader2, "columnHeader2");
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
			// ChannelListStatisticForm
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.OkButton);
			this.Controls.Add(this.ListView);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ChannelListStatisticForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.Shown += new System.EventHandler(this.ChannelListStatisticForm_Shown);
			this.ResumeLayout(false);
		}
	}
}
