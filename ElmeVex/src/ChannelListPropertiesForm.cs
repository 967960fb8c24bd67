/*
 * Loads the tree's parameters into the controls when the form is shown and copies them back only
 * in the OK click handler, so Cancel leaves m_Parameters untouched. Scan points are held twice:
 * m_Points keeps the point objects, and PointsListBox shows their names at the same indexes. This
 * pairing is what lets OK map checked indexes back to points.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using ElmeVex.ChList;
using ElmeVex.Diseq;

namespace ElmeVex
{
	/// <summary>
	/// Edits the parameters of one channel list (a ChTreeView passed as object): caption, static
	/// or dynamic, sorting, channel numbers and, for a dynamic list, the grouping, the channel
	/// types and the scan points it shows. OK writes them to the tree's m_Parameters and the tab
	/// text; the caller rebuilds and saves the tree.
	/// </summary>
	public class ChannelListPropertiesForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox CaptionTextBox;
		private System.Windows.Forms.RadioButton StaticRadioButton;
		private System.Windows.Forms.RadioButton DynamicRadioButton;
		private System.Windows.Forms.ComboBox SortComboBox;
		private System.Windows.Forms.CheckBox NumbersCheckBox;
		private System.Windows.Forms.GroupBox DynamicGroupBox;
		private System.Windows.Forms.ComboBox GroupComboBox;
		private System.Windows.Forms.CheckBox TvCheckBox;
		private System.Windows.Forms.CheckBox RadioCheckBox;
		private System.Windows.Forms.CheckBox OtherCheckBox;
		private System.Windows.Forms.CheckedListBox PointsListBox;
		private System.Windows.Forms.Button OkButton;
		private System.Windows.Forms.Button CanButton;
		private ChTreeView m_Tree;
		/// <summary>
		/// Must stay index-aligned with PointsListBox.Items; adding to one without the other breaks
		/// the mapping that OK relies on.
		/// </summary>
		private ArrayList m_Points = new ArrayList();

		public ChannelListPropertiesForm(object tree)
		{
			InitializeComponent();
			// The cast throws at construction if the object is not a ChTreeView.
			m_Tree = (ChTreeView)tree;
		}

		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.CaptionTextBox = new System.Windows.Forms.TextBox();
			this.StaticRadioButton = new System.Windows.Forms.RadioButton();
			this.DynamicRadioButton = new System.Windows.Forms.RadioButton();
			this.SortComboBox = new System.Windows.Forms.ComboBox();
			this.NumbersCheckBox = new System.Windows.Forms.CheckBox();
			this.DynamicGroupBox = new System.Windows.Forms.GroupBox();
			this.GroupComboBox = new System.Windows.Forms.ComboBox();
			this.TvCheckBox = new System.Windows.Forms.CheckBox();
			this.RadioCheckBox = new System.Windows.Forms.CheckBox();
			this.OtherCheckBox = new System.Windows.Forms.CheckBox();
			this.PointsListBox = new System.Windows.Forms.CheckedListBox();
			this.OkButton = new System.Windows.Forms.Button();
			this.CanButton = new System.Windows.Forms.Button();
			this.DynamicGroupBox.SuspendLayout();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(12, 15);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(70, 20);
			this.label1.Text = "Name:";
			// 
			// CaptionTextBox
			// 
			this.CaptionTextBox.Location = new System.Drawing.Point(85, 12);
			this.CaptionTextBox.Name = "CaptionTextBox";
			this.CaptionTextBox.Size = new System.Drawing.Size(215, 20);
			// 
			// StaticRadioButton
			// 
			this.StaticRadioButton.Location = new System.Drawing.Point(85, 40);
			this.StaticRadioButton.Name = "StaticRadioButton";
			this.StaticRadioButton.Size = new System.Drawing.Size(100, 20);
			this.StaticRadioButton.Text = "Static list";
			this.StaticRadioButton.CheckedChanged += new System.EventHandler(this.TypeRadioButton_CheckedChanged);
			// 
			// DynamicRadioButton
			// 
			this.DynamicRadioButton.Location = new System.Drawing.Point(190, 40);
			this.DynamicRadioButton.Name = "DynamicRadioButton";
			this.DynamicRadioButton.Size = new System.Drawing.Size(110, 20);
			this.DynamicRadioButton.Text = "Dynamic list";
			this.DynamicRadioButton.CheckedChanged += new System.EventHandler(this.TypeRadioButton_CheckedChanged);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(12, 71);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(70, 20);
			this.label2.Text = "Sort by:";
			// 
			// SortComboBox
			// 
			this.SortComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			// Index i is the ESortType value i - 1, so Unsort (-1) comes first.
			this.SortComboBox.Items.AddRange(new object[] { "Not sorted", "Name", "Number", "Type, then name" });
			this.SortComboBox.Location = new System.Drawing.Point(85, 68);
			this.SortComboBox.Name = "SortComboBox";
			this.SortComboBox.Size = new System.Drawing.Size(215, 21);
			// 
			// NumbersCheckBox
			// 
			this.NumbersCheckBox.Location = new System.Drawing.Point(85, 95);
			this.NumbersCheckBox.Name = "NumbersCheckBox";
			this.NumbersCheckBox.Size = new System.Drawing.Size(215, 20);
			this.NumbersCheckBox.Text = "Show channel numbers";
			// 
			// DynamicGroupBox
			// 
			this.DynamicGroupBox.Controls.Add(this.label3);
			this.DynamicGroupBox.Controls.Add(this.GroupComboBox);
			this.DynamicGroupBox.Controls.Add(this.TvCheckBox);
			this.DynamicGroupBox.Controls.Add(this.RadioCheckBox);
			this.DynamicGroupBox.Controls.Add(this.OtherCheckBox);
			this.DynamicGroupBox.Controls.Add(this.PointsListBox);
			this.DynamicGroupBox.Location = new System.Drawing.Point(12, 122);
			this.DynamicGroupBox.Name = "DynamicGroupBox";
			this.DynamicGroupBox.Size = new System.Drawing.Size(288, 205);
			this.DynamicGroupBox.Text = "Dynamic list";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(8, 23);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(65, 20);
			this.label3.Text = "Group by:";
			// 
			// GroupComboBox
			// 
			this.GroupComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			// Index = EGroupType value.
			this.GroupComboBox.Items.AddRange(new object[] { "Satellite", "Network", "Provider", "Transponder", "No groups" });
			this.GroupComboBox.Location = new System.Drawing.Point(73, 20);
			this.GroupComboBox.Name = "GroupComboBox";
			this.GroupComboBox.Size = new System.Drawing.Size(205, 21);
			// 
			// TvCheckBox
			// 
			this.TvCheckBox.Location = new System.Drawing.Point(10, 48);
			this.TvCheckBox.Name = "TvCheckBox";
			this.TvCheckBox.Size = new System.Drawing.Size(80, 20);
			this.TvCheckBox.Text = "TV";
			// 
			// RadioCheckBox
			// 
			this.RadioCheckBox.Location = new System.Drawing.Point(100, 48);
			this.RadioCheckBox.Name = "RadioCheckBox";
			this.RadioCheckBox.Size = new System.Drawing.Size(80, 20);
			this.RadioCheckBox.Text = "Radio";
			// 
			// OtherCheckBox
			// 
			this.OtherCheckBox.Location = new System.Drawing.Point(190, 48);
			this.OtherCheckBox.Name = "OtherCheckBox";
			this.OtherCheckBox.Size = new System.Drawing.Size(80, 20);
			this.OtherCheckBox.Text = "Other";
			// 
			// PointsListBox
			// 
			this.PointsListBox.CheckOnClick = true;
			this.PointsListBox.Location = new System.Drawing.Point(10, 74);
			this.PointsListBox.Name = "PointsListBox";
			this.PointsListBox.Size = new System.Drawing.Size(268, 124);
			// 
			// OkButton
			// 
			this.OkButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.OkButton.Location = new System.Drawing.Point(144, 338);
			this.OkButton.Name = "OkButton";
			this.OkButton.Size = new System.Drawing.Size(75, 23);
			this.OkButton.Text = "OK";
			this.OkButton.Click += new System.EventHandler(this.OkButton_Click);
			// 
			// CanButton
			// 
			this.CanButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.CanButton.Location = new System.Drawing.Point(225, 338);
			this.CanButton.Name = "CanButton";
			this.CanButton.Size = new System.Drawing.Size(75, 23);
			this.CanButton.Text = "Cancel";
			// 
			// ChannelListPropertiesForm
			// 
			this.AcceptButton = this.OkButton;
			this.CancelButton = this.CanButton;
			this.ClientSize = new System.Drawing.Size(312, 373);
			this.Controls.Add(this.CanButton);
			this.Controls.Add(this.OkButton);
			this.Controls.Add(this.DynamicGroupBox);
			this.Controls.Add(this.NumbersCheckBox);
			this.Controls.Add(this.SortComboBox);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.DynamicRadioButton);
			this.Controls.Add(this.StaticRadioButton);
			this.Controls.Add(this.CaptionTextBox);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ChannelListPropertiesForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Channel list properties";
			this.Shown += new System.EventHandler(this.ChannelListPropertiesForm_Shown);
			this.DynamicGroupBox.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		internal static bool IsSamePoint(ChFormat.CDynamicListFilterItem a, ChFormat.CDynamicListFilterItem b)
		{
			// Two points match when the LNB and position are equal and Compare2 gives 0 for their
			// device IDs.
			return a.m_Lnb == b.m_Lnb && a.m_Position == b.m_Position && a.m_DeviceID.Compare2(b.m_DeviceID) == 0;
		}

		private void ChannelListPropertiesForm_Shown(object sender, EventArgs e)
		{
			ChFormat.CTree p = m_Tree.m_Parameters;
			CaptionTextBox.Text = p.m_Caption;
			// Any tree type other than Universal shows as static. Setting the radios raises
			// TypeRadioButton_CheckedChanged, which enables or disables the dynamic group.
			DynamicRadioButton.Checked = p.m_TreeType2 == ChFormat.ETreeType.Universal;
			StaticRadioButton.Checked = !DynamicRadioButton.Checked;
			SortComboBox.SelectedIndex = (int)p.m_SortType + 1;
			NumbersCheckBox.Checked = p.m_bShowChannelNumber;
			GroupComboBox.SelectedIndex = (int)p.m_GroupType;
			TvCheckBox.Checked = p.m_bTV;
			RadioCheckBox.Checked = p.m_bRadio;
			OtherCheckBox.Checked = p.m_bOther;
			// The scan points of the DiSEqC tree, then those of the list that the tree no longer
			// has, so that OK does not drop them unseen.
			CManager.Manager.GetScanPoints(default(ChFormat.CDynamicListFilterItem), m_Points);
			if (p.m_DynamicListFilterItems != null)
			{
				foreach (ChFormat.CDynamicListFilterItem item in p.m_DynamicListFilterItems)
				{
					// Every tree point is compared, so a list item that already appears among the
					// tree's points is not added a second time.
					bool found = false;
					foreach (ChFormat.CDynamicListFilterItem point in m_Points)
						found |= IsSamePoint(point, item);
					if (!found)
						m_Points.Add(item);
				}
			}
			foreach (ChFormat.CDynamicListFilterItem point in m_Points)
			{
				string name = CManager.Manager.GetScanPointName(point);
				// An empty name shows a placeholder, and a point starts checked when the tree
				// already contains it.
				PointsListBox.Items.Add(name.Length > 0 ? name : "(unknown tuner)", m_Tree.IsScanPointPressent(point.m_DeviceID, point.m_Lnb, point.m_Position));
			}
		}

		private void TypeRadioButton_CheckedChanged(object sender, EventArgs e)
		{
			DynamicGroupBox.Enabled = DynamicRadioButton.Checked;
		}

		private void OkButton_Click(object sender, EventArgs e)
		{
			ChFormat.CTree p = m_Tree.m_Parameters;
			p.m_Caption = CaptionTextBox.Text;
			p.m_TreeType2 = DynamicRadioButton.Checked ? ChFormat.ETreeType.Universal : ChFormat.ETreeType.Channels;
			// Index 0 gives ESortType -1, the unsorted value; index 2 gives 1.
			p.m_SortType = (ChFormat.ESortType)(SortComboBox.SelectedIndex - 1);
			p.m_bShowChannelNumber = NumbersCheckBox.Checked;
			p.m_GroupType = (ChFormat.EGroupType)GroupComboBox.SelectedIndex;
			p.m_bTV = TvCheckBox.Checked;
			p.m_bRadio = RadioCheckBox.Checked;
			p.m_bOther = OtherCheckBox.Checked;
			ArrayList points = new ArrayList();
			// CheckedIndices are positions in PointsListBox, which match positions in m_Points.
			foreach (int i in PointsListBox.CheckedIndices)
				points.Add(m_Points[i]);
			m_Tree.SetScanPoints(points);
			// The tab page shows the new caption at once.
			m_Tree.m_Page.Text = p.m_Caption;
		}
	}
}
