/*
 * Lets the user choose which DVB-S satellite positions are in use and give each a numeric alias.
 * When the form is shown, every satellite name from the manager becomes a checkable row, and rows
 * whose position is already in m_PositionArray start checked with that entry's alias. On OK, the
 * checked rows replace the array's contents, but an alias that fails to parse keeps the dialog
 * open and leaves the array as it was.
 */
using MinoBex;
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ElmeVex
{
	public class SatelliteListForm : Form
	{
		private IContainer components;

		private Button OkButton;

		private Button button1;

		private ListView CheckedListBox;

		private ColumnHeader AliasColumnHeader;

		private ColumnHeader PositionColumnHeader;

		private ColumnHeader SatelliteColumnHeader;

		/// <summary>
		/// Must be set before showing. On OK it is rebuilt from the checked rows only.
		/// </summary>
		public ArrayList m_PositionArray;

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
			ComponentResourceManager resources = new ComponentResourceManager(typeof(SatelliteListForm));
			OkButton = new Button();
			button1 = new Button();
			CheckedListBox = new ListView();
			AliasColumnHeader = new ColumnHeader();
			PositionColumnHeader = new ColumnHeader();
			SatelliteColumnHeader = new ColumnHeader();
			SuspendLayout();
			OkButton.DialogResult = DialogResult.OK;
			resources.ApplyResources(OkButton, "OkButton");
			OkButton.Name = "OkButton";
			OkButton.UseVisualStyleBackColor = true;
			OkButton.Click += new EventHandler(OkButton_Click);
			button1.DialogResult = DialogResult.Cancel;
			resources.ApplyResources(button1, "button1");
			button1.Name = "button1";
			button1.UseVisualStyleBackColor = true;
			CheckedListBox.CheckBoxes = true;
			CheckedListBox.Columns.AddRange(new ColumnHeader[3]
			{
				AliasColumnHeader,
				PositionColumnHeader,
				SatelliteColumnHeader
			});
			CheckedListBox.FullRowSelect = true;
			CheckedListBox.HeaderStyle = ColumnHeaderStyle.Nonclickable;
			CheckedListBox.LabelEdit = true;
			resources.ApplyResources(CheckedListBox, "CheckedListBox");
			CheckedListBox.MultiSelect = false;
			CheckedListBox.Name = "CheckedListBox";
			CheckedListBox.UseCompatibleStateImageBehavior = false;
			CheckedListBox.View = View.Details;
			resources.ApplyResources(AliasColumnHeader, "AliasColumnHeader");
			resources.ApplyResources(PositionColumnHeader, "PositionColumnHeader");
			resources.ApplyResources(SatelliteColumnHeader, "SatelliteColumnHeader");
			AcceptButton = OkButton;
			resources.ApplyResources(this, "$this");
			AutoScaleMode = AutoScaleMode.Font;
			CancelButton = button1;
			Controls.Add(CheckedListBox);
			Controls.Add(button1);
			Controls.Add(OkButton);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "SatelliteListForm";
			ShowIcon = false;
			ShowInTaskbar = false;
			Shown += new EventHandler(SatelliteListForm_Shown);
			ResumeLayout(false);
		}

		public SatelliteListForm()
		{
			InitializeComponent();
		}

		private void SatelliteListForm_Shown(object sender, EventArgs e)
		{
			foreach (string satname in ElmeVex.Diseq.CManager.Manager.GetSatNames(ETunerTypes.DVB_S))
			{
				// The first four characters are the position in tenths of a degree, and the name
				// starts at index 7. A non-numeric prefix throws.
				int pos2 = Convert.ToInt32(satname.ToString().Substring(0, 4));
				int index_found = -1;
				// The loop ends at the first match, so if the array holds the same position twice,
				// the first entry's alias is shown.
				for (int k = 0; index_found == -1 && k < m_PositionArray.Count; k++)
				{
					if (((ElmeVex.Diseq.CLnb.CPositionInfo)m_PositionArray[k]).Value == pos2)
					{
						index_found = k;
					}
				}
				// A satellite with no match gets an empty alias cell and an unchecked row.
				ListViewItem item = CheckedListBox.Items.Add((index_found > -1) ? ((ElmeVex.Diseq.CLnb.CPositionInfo)m_PositionArray[index_found]).Alias.ToString() : "");
				// 192 shows as "19.2°". 130 gives 13.0, which prints as "13", so ".0°" is appended
				// to give "13.0°".
				item.SubItems.Add((double)pos2 / 10.0 + ((pos2 % 10 == 0) ? ".0°" : "°"));
				item.SubItems.Add(satname.Substring(7));
				// The position is kept on the row for the OK handler.
				item.Tag = pos2;
				item.Checked = (index_found > -1);
			}
		}

		private void OkButton_Click(object sender, EventArgs e)
		{
			ArrayList checkedPositions = new ArrayList();
			foreach (ListViewItem item in CheckedListBox.Items)
			{
				if (item.Checked)
				{
					// The alias text can be edited in place and must be a whole number. An empty
					// alias means 0.
					int alias = 0;
					if (item.Text.Length != 0 && !int.TryParse(item.Text, out alias))
					{
						// Setting None stops the close that the OK button's own DialogResult would
						// cause, so the user can correct the alias before anything is written
						// back.
						DialogResult = DialogResult.None;
						return;
					}
					int pos = (int)item.Tag;
					checkedPositions.Add(new ElmeVex.Diseq.CLnb.CPositionInfo(pos, alias));
				}
			}
			// The same list object is cleared and refilled rather than replaced, so the caller's
			// reference sees the new positions.
			m_PositionArray.Clear();
			m_PositionArray.AddRange(checkedPositions);
		}
	}
}
