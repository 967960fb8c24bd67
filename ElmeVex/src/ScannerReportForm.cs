/*
 * Dialog that reports a scan's outcome and lets the user choose which lost channels are removed.
 * When it is shown, scanned channels tagged New fill a plain list, and existing channels tagged
 * Lost fill a checkable list that keeps each channel on its row. On OK, unchecked lost channels
 * are retagged Updated, so the DeleteLostChannels call that ChannelList makes afterwards removes
 * only the checked ones. Cancel changes no tag.
 */
using MinoBex;
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ElmeVex
{
	/// <summary>
	/// Shows scan results by tag: new channels carry tag 2, and lost ones are existing channels
	/// still tagged 0. m_NewChannels and m_OldChannels must be set before the form is shown.
	/// </summary>
	public class ScannerReportForm : Form
	{
		/// <summary>
		/// Scanned channels, only read here to list those tagged New.
		/// </summary>
		public ArrayList m_NewChannels;

		/// <summary>
		/// Existing channels, whose objects are changed in place when the OK handler retags
		/// unchecked lost entries.
		/// </summary>
		public ArrayList m_OldChannels;

		private IContainer components;

		private TabControl tabControl1;

		private TabPage tabPageNew;

		private ListView ListNewChannels;

		private ColumnHeader columnHeader1;

		private TabPage tabPageLost;

		private ColumnHeader columnHeader2;

		private Button UnselectAllButton;

		private Button SelectAllButton;

		private ListView ListLostChannels;

		private ColumnHeader columnHeader3;

		private ColumnHeader columnHeader4;

		private Button Okbutton;

		private Button CanButton;

		public ScannerReportForm()
		{
			InitializeComponent();
		}

		private void ScannerReportForm_Shown(object sender, EventArgs e)
		{
			// Both lists use the shared image list, so the index from GetImageIndex must be valid
			// in it.
			ListNewChannels.SmallImageList = GlobalResources.m_ChannelTreeImageList;
			ListLostChannels.SmallImageList = GlobalResources.m_ChannelTreeImageList;
			foreach (CChannel ch in m_NewChannels)
			{
				if (ch.m_ScannerTag == CChannel.EScannerTag.New)
				{
					ListViewItem item = ListNewChannels.Items.Add(ch.m_Caption);
					item.ImageIndex = (int)ch.GetImageIndex();
					item.SubItems.Add(ch.m_ProviderName);
				}
			}
			foreach (CChannel ch in m_OldChannels)
			{
				if (ch.m_ScannerTag == CChannel.EScannerTag.Lost)
				{
					ListViewItem item = ListLostChannels.Items.Add(ch.m_Caption);
					item.ImageIndex = (int)ch.GetImageIndex();
					item.SubItems.Add(ch.m_ProviderName);
					// The channel is kept on the item so the OK handler can reach it.
					item.Tag = ch;
				}
			}
			// With nothing new to show, the dialog opens on the lost tab, which is the second
			// page.
			if (ListNewChannels.Items.Count == 0)
			{
				tabControl1.SelectedIndex = 1;
			}
		}

		/// <summary>
		/// Only the lost list has checkboxes, so these two buttons decide in one step which lost
		/// channels OK keeps.
		/// </summary>
		private void SelectAllButton_Click(object sender, EventArgs e)
		{
			foreach (ListViewItem item in ListLostChannels.Items)
			{
				item.Checked = true;
			}
		}

		private void UnselectAllButton_Click(object sender, EventArgs e)
		{
			foreach (ListViewItem item in ListLostChannels.Items)
			{
				item.Checked = false;
			}
		}

		/// <summary>
		/// Runs before the dialog closes, because the button's DialogResult is OK.
		/// </summary>
		private void Okbutton_Click(object sender, EventArgs e)
		{
			foreach (ListViewItem item in ListLostChannels.Items)
			{
				// Rows start unchecked, so pressing OK without checking any keeps every lost
				// channel.
				if (!item.Checked)
				{
					// Only the checked lost channels are removed; the others are kept.
					((CChannel)item.Tag).m_ScannerTag = CChannel.EScannerTag.Updated;
				}
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(ScannerReportForm));
			tabControl1 = new TabControl();
			tabPageNew = new TabPage();
			ListNewChannels = new ListView();
			columnHeader1 = new ColumnHeader();
			columnHeader2 = new ColumnHeader();
			tabPageLost = new TabPage();
			UnselectAllButton = new Button();
			SelectAllButton = new Button();
			ListLostChannels = new ListView();
			columnHeader3 = new ColumnHeader();
			columnHeader4 = new ColumnHeader();
			Okbutton = new Button();
			CanButton = new Button();
			tabControl1.SuspendLayout();
			tabPageNew.SuspendLayout();
			tabPageLost.SuspendLayout();
			SuspendLayout();
			tabControl1.Controls.Add(tabPageNew);
			tabControl1.Controls.Add(tabPageLost);
			resources.ApplyResources(tabControl1, "tabControl1");
			tabControl1.Name = "tabControl1";
			tabControl1.SelectedIndex = 0;
			tabPageNew.Controls.Add(ListNewChannels);
			resources.ApplyResources(tabPageNew, "tabPageNew");
			tabPageNew.Name = "tabPageNew";
			tabPageNew.UseVisualStyleBackColor = true;
			ListNewChannels.Columns.AddRange(new ColumnHeader[2]
			{
				columnHeader1,
				columnHeader2
			});
			resources.ApplyResources(ListNewChannels, "ListNewChannels");
			ListNewChannels.Name = "ListNewChannels";
			ListNewChannels.UseCompatibleStateImageBehavior = false;
			ListNewChannels.View = View.Details;
			resources.ApplyResources(columnHeader1, "columnHeader1");
			resources.ApplyResources(columnHeader2, "columnHeader2");
			tabPageLost.Controls.Add(UnselectAllButton);
			tabPageLost.Controls.Add(SelectAllButton);
			tabPageLost.Controls.Add(ListLostChannels);
			resources.ApplyResources(tabPageLost, "tabPageLost");
			tabPageLost.Name = "tabPageLost";
			tabPageLost.UseVisualStyleBackColor = true;
			resources.ApplyResources(UnselectAllButton, "UnselectAllButton");
			UnselectAllButton.Name = "UnselectAllButton";
			UnselectAllButton.UseVisualStyleBackColor = true;
			UnselectAllButton.Click += new EventHandler(UnselectAllButton_Click);
			resources.ApplyResources(SelectAllButton, "SelectAllButton");
			SelectAllButton.Name = "SelectAllButton";
			SelectAllButton.UseVisualStyleBackColor = true;
			SelectAllButton.Click += new EventHandler(SelectAllButton_Click);
			ListLostChannels.CheckBoxes = true;
			ListLostChannels.Columns.AddRange(new ColumnHeader[2]
			{
				columnHeader3,
				columnHeader4
			});
			resources.ApplyResources(ListLostChannels, "ListLostChannels");
			ListLostChannels.Name = "ListLostChannels";
			ListLostChannels.UseCompatibleStateImageBehavior = false;
			ListLostChannels.View = View.Details;
			resources.ApplyResources(columnHeader3, "columnHeader3");
			resources.ApplyResources(columnHeader4, "columnHeader4");
			Okbutton.DialogResult = DialogResult.OK;
			resources.ApplyResources(Okbutton, "Okbutton");
			Okbutton.Name = "Okbutton";
			Okbutton.UseVisualStyleBackColor = true;
			Okbutton.Click += new EventHandler(Okbutton_Click);
			CanButton.DialogResult = DialogResult.Cancel;
			resources.ApplyResources(CanButton, "CanButton");
			CanButton.Name = "CanButton";
			CanButton.UseVisualStyleBackColor = true;
			resources.ApplyResources(this, "$this");
			AutoScaleMode = AutoScaleMode.Font;
			Controls.Add(CanButton);
			Controls.Add(Okbutton);
			Controls.Add(tabControl1);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "ScannerReportForm";
			ShowIcon = false;
			ShowInTaskbar = false;
			Shown += new EventHandler(ScannerReportForm_Shown);
			tabControl1.ResumeLayout(false);
			tabPageNew.ResumeLayout(false);
			tabPageLost.ResumeLayout(false);
			ResumeLayout(false);
		}
	}
}
