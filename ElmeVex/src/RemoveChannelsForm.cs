/*
 * Lists the scan points in use, and removes the channels of the checked points whose type box is
 * checked. m_Points and PointsListBox share their indexes, which is how IsChecked maps a channel
 * to a check box. OK tags every channel, counts the ones to remove, asks for confirmation and then
 * deletes and saves.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using MinoBex;
using ElmeVex.ChList;
using ElmeVex.Diseq;
using ElmeVex.Properties;

namespace ElmeVex
{
	/// <summary>
	/// Removes from the channel base, after a confirmation, every channel of the checked scan
	/// points whose type (TV, radio, other) is checked; the channels also leave every list, and
	/// the lists and the base are saved.
	/// </summary>
	public class RemoveChannelsForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.CheckedListBox PointsListBox;
		private System.Windows.Forms.CheckBox TvCheckBox;
		private System.Windows.Forms.CheckBox RadioCheckBox;
		private System.Windows.Forms.CheckBox OtherCheckBox;
		private System.Windows.Forms.Button OkButton;
		private System.Windows.Forms.Button CanButton;
		/// <summary>
		/// Index i here is item i of PointsListBox.
		/// </summary>
		private ArrayList m_Points;

		public RemoveChannelsForm()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.PointsListBox = new System.Windows.Forms.CheckedListBox();
			this.TvCheckBox = new System.Windows.Forms.CheckBox();
			this.RadioCheckBox = new System.Windows.Forms.CheckBox();
			this.OtherCheckBox = new System.Windows.Forms.CheckBox();
			this.OkButton = new System.Windows.Forms.Button();
			this.CanButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(12, 9);
			this.label1.Name = "label1";
			this.label1.Text = "Remove the channels of:";
			// 
			// PointsListBox
			// 
			this.PointsListBox.CheckOnClick = true;
			this.PointsListBox.Location = new System.Drawing.Point(12, 28);
			this.PointsListBox.Name = "PointsListBox";
			this.PointsListBox.Size = new System.Drawing.Size(268, 139);
			// 
			// TvCheckBox
			// 
			this.TvCheckBox.Checked = true;
			this.TvCheckBox.Location = new System.Drawing.Point(12, 175);
			this.TvCheckBox.Name = "TvCheckBox";
			this.TvCheckBox.Size = new System.Drawing.Size(80, 20);
			this.TvCheckBox.Text = "TV";
			// 
			// RadioCheckBox
			// 
			this.RadioCheckBox.Checked = true;
			this.RadioCheckBox.Location = new System.Drawing.Point(100, 175);
			this.RadioCheckBox.Name = "RadioCheckBox";
			this.RadioCheckBox.Size = new System.Drawing.Size(80, 20);
			this.RadioCheckBox.Text = "Radio";
			// 
			// OtherCheckBox
			// 
			this.OtherCheckBox.Checked = true;
			this.OtherCheckBox.Location = new System.Drawing.Point(188, 175);
			this.OtherCheckBox.Name = "OtherCheckBox";
			this.OtherCheckBox.Size = new System.Drawing.Size(80, 20);
			this.OtherCheckBox.Text = "Other";
			// 
			// OkButton
			// 
			this.OkButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.OkButton.Location = new System.Drawing.Point(124, 205);
			this.OkButton.Name = "OkButton";
			this.OkButton.Size = new System.Drawing.Size(75, 23);
			this.OkButton.Text = "Remove";
			this.OkButton.Click += new System.EventHandler(this.OkButton_Click);
			// 
			// CanButton
			// 
			this.CanButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.CanButton.Location = new System.Drawing.Point(205, 205);
			this.CanButton.Name = "CanButton";
			this.CanButton.Size = new System.Drawing.Size(75, 23);
			this.CanButton.Text = "Cancel";
			// 
			// RemoveChannelsForm
			// 
			this.CancelButton = this.CanButton;
			this.ClientSize = new System.Drawing.Size(292, 240);
			this.Controls.Add(this.CanButton);
			this.Controls.Add(this.OkButton);
			this.Controls.Add(this.OtherCheckBox);
			this.Controls.Add(this.RadioCheckBox);
			this.Controls.Add(this.TvCheckBox);
			this.Controls.Add(this.PointsListBox);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "RemoveChannelsForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Remove channels from base";
			this.Shown += new System.EventHandler(this.RemoveChannelsForm_Shown);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private void RemoveChannelsForm_Shown(object sender, EventArgs e)
		{
			// The scan points that channels of the base use, in the order first met.
			m_Points = ChannelList.List.GetScanPoints();
			foreach (ChFormat.CDynamicListFilterItem point in m_Points)
			{
				// A point whose tuner is no longer in the DiSEqC tree has no name.
				string name = CManager.Manager.GetScanPointName(point);
				PointsListBox.Items.Add(name.Length > 0 ? name : "(unknown tuner)");
			}
		}

		/// <summary>
		/// Finds the channel's scan point by IsSamePoint and returns that row's check state. A
		/// point not in the list gives false, so the channel is kept.
		/// </summary>
		private bool IsChecked(CChannel ch)
		{
			ChFormat.CDynamicListFilterItem p = ch.m_ID.GetScanPoint();
			for (int i = 0; i < m_Points.Count; i++)
			{
				if (ChannelListPropertiesForm.IsSamePoint((ChFormat.CDynamicListFilterItem)m_Points[i], p))
					return PointsListBox.GetItemChecked(i);
			}
			return false;
		}

		private void OkButton_Click(object sender, EventArgs e)
		{
			// This is indexed by (int)GetChannelType(), so the order must follow that enum's
			// values.
			bool[] types = { TvCheckBox.Checked, RadioCheckBox.Checked, OtherCheckBox.Checked };
			// Channels to remove are tagged lost and the others updated, so DeleteLostChannels
			// removes exactly the chosen ones from the lists and the base.
			int count = 0;
			foreach (CChannel ch in ChannelList.List.m_Channels)
			{
				bool remove = types[(int)ch.GetChannelType()] && IsChecked(ch);
				// Every channel is retagged, so no tag from an earlier pass survives.
				ch.m_ScannerTag = remove ? CChannel.EScannerTag.Lost : CChannel.EScannerTag.Updated;
				if (remove)
					count++;
			}
			// The button's OK result still closes the dialog, without asking and without deleting
			// anything.
			if (count == 0)
				return;
			if (MessageBox.Show(Resources.DoYouWishToDeleteChannels, Resources.Confirmation, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
			{
				// Keeps the dialog open.
				DialogResult = DialogResult.None;
				return;
			}
			// The deletion runs first, so Save writes the base without the removed channels.
			ChannelList.List.DeleteLostChannels();
			ChannelList.List.Save();
		}
	}
}
