/*
 * Shows the caller's m_LngList of streams in a three-column list and edits the list in place. The
 * constructor's flag decides whether sub types are shown and set as audio or subtitle values. Add
 * and Edit both go through EditItem, which opens the item editor. Every change to m_LngList is
 * followed by FillList, which rebuilds all rows from the list and selects one row. Row index i
 * always matches m_LngList[i].
 */
using System;
using System.Collections;
using System.Windows.Forms;
using MinoBex;

namespace ElmeVex
{
	/// <summary>
	/// Edits a list of audio or subtitle streams (CChannelLngStream). The caller fills m_LngList
	/// before showing the dialog and reads it back after OK. Entries are added and edited through
	/// LanguageAudioItemEditForm, removed and moved up or down.
	/// </summary>
	public class LngListForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.ListView StreamListView;
		private System.Windows.Forms.ColumnHeader ColumnLanguage;
		private System.Windows.Forms.ColumnHeader ColumnPid;
		private System.Windows.Forms.ColumnHeader ColumnType;
		private System.Windows.Forms.Button AddButton;
		private System.Windows.Forms.Button EditButton;
		private System.Windows.Forms.Button DeleteButton;
		private System.Windows.Forms.Button UpButton;
		private System.Windows.Forms.Button DownButton;
		private System.Windows.Forms.Button OkButton;
		private System.Windows.Forms.Button CanButton;
		/// <summary>
		/// The caller reads this after OK. It has already been changed by then, since edits are
		/// made to it directly, so the caller sees the changes even if the dialog is cancelled.
		/// </summary>
		public ArrayList m_LngList = new ArrayList();
		private bool m_bIsAudio;

		public LngListForm(bool isAudio)
		{
			InitializeComponent();
			m_bIsAudio = isAudio;
			Text = isAudio ? "Audio streams" : "Subtitle streams";
		}

		/// <summary>
		/// Builds a 75 x 23 button at (x, y). A null handler leaves Click unhooked, so OK and
		/// Cancel act only through their DialogResult.
		/// </summary>
		private static System.Windows.Forms.Button NewButton(string text, int x, int y, EventHandler click)
		{
			System.Windows.Forms.Button button = new System.Windows.Forms.Button();
			button.Location = new System.Drawing.Point(x, y);
			button.Size = new System.Drawing.Size(75, 23);
			button.Text = text;
			if (click != null)
				button.Click += click;
			return button;
		}

		private void InitializeComponent()
		{
			this.StreamListView = new System.Windows.Forms.ListView();
			this.ColumnLanguage = new System.Windows.Forms.ColumnHeader();
			this.ColumnPid = new System.Windows.Forms.ColumnHeader();
			this.ColumnType = new System.Windows.Forms.ColumnHeader();
			this.AddButton = NewButton("Add...", 297, 12, new System.EventHandler(this.AddButton_Click));
			this.EditButton = NewButton("Edit...", 297, 41, new System.EventHandler(this.EditButton_Click));
			this.DeleteButton = NewButton("Delete", 297, 70, new System.EventHandler(this.DeleteButton_Click));
			this.UpButton = NewButton("Up", 297, 109, new System.EventHandler(this.MoveButton_Click));
			this.DownButton = NewButton("Down", 297, 138, new System.EventHandler(this.MoveButton_Click));
			this.OkButton = NewButton("OK", 216, 218, null);
			this.CanButton = NewButton("Cancel", 297, 218, null);
			this.SuspendLayout();
			// 
			// StreamListView
			// 
			this.StreamListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { this.ColumnLanguage, this.ColumnPid, this.ColumnType });
			this.StreamListView.FullRowSelect = true;
			this.StreamListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.StreamListView.HideSelection = false;
			this.StreamListView.Location = new System.Drawing.Point(12, 12);
			this.StreamListView.MultiSelect = false;
			this.StreamListView.Name = "StreamListView";
			this.StreamListView.Size = new System.Drawing.Size(275, 195);
			this.StreamListView.View = System.Windows.Forms.View.Details;
			this.StreamListView.DoubleClick += new System.EventHandler(this.EditButton_Click);
			this.ColumnLanguage.Text = "Language";
			this.ColumnLanguage.Width = 130;
			this.ColumnPid.Text = "PID";
			this.ColumnPid.Width = 55;
			this.ColumnType.Text = "Type";
			this.ColumnType.Width = 80;
			this.OkButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.CanButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			// 
			// LngListForm
			// 
			this.CancelButton = this.CanButton;
			this.ClientSize = new System.Drawing.Size(384, 253);
			this.Controls.Add(this.CanButton);
			this.Controls.Add(this.OkButton);
			this.Controls.Add(this.DownButton);
			this.Controls.Add(this.UpButton);
			this.Controls.Add(this.DeleteButton);
			this.Controls.Add(this.EditButton);
			this.Controls.Add(this.AddButton);
			this.Controls.Add(this.StreamListView);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "LngListForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Shown += new System.EventHandler(this.LngListForm_Shown);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Rebuilds every row from m_LngList, then selects row `selected`. An index out of range
		/// selects no row.
		/// </summary>
		private void FillList(int selected)
		{
			StreamListView.Items.Clear();
			foreach (CChannelLngStream item in m_LngList)
			{
				// Items.Count is read before the row is added, so the third stream passes "lng 3".
				ListViewItem lvi = StreamListView.Items.Add(item.m_LanguageID.GetLanguage("lng " + (StreamListView.Items.Count + 1).ToString()));
				lvi.SubItems.Add(item.m_Pid.ToString());
				// The sub type is an EAudioSubTypes value for audio and an ESubtitleSubTypes value
				// for subtitles.
				lvi.SubItems.Add(m_bIsAudio ? ((EAudioSubTypes)item.m_SubType).ToString() : ((ESubtitleSubTypes)item.m_SubType).ToString());
			}
			// A delete that empties the list passes -1, so no row is selected.
			if (selected >= 0 && selected < StreamListView.Items.Count)
				StreamListView.Items[selected].Selected = true;
		}

		private void LngListForm_Shown(object sender, EventArgs e)
		{
			// Runs on Shown, so it sees the m_LngList the caller filled after the constructor. The
			// first row is selected.
			FillList(0);
		}

		/// <summary>
		/// Opens the item editor on the stream; false when it is cancelled. The AC3 choice applies
		/// to audio only; a subtitle keeps its sub type.
		/// </summary>
		private bool EditItem(ref CChannelLngStream item)
		{
			LanguageAudioItemEditForm dlg = new LanguageAudioItemEditForm();
			dlg.m_LanguageID = item.m_LanguageID;
			dlg.m_Pid = item.m_Pid;
			// For subtitles the AC3 box always opens unchecked.
			dlg.m_Ac3 = m_bIsAudio && item.m_SubType == (sbyte)EAudioSubTypes.AC3;
			if (dlg.ShowDialog() != DialogResult.OK)
				return false;
			item.m_LanguageID = dlg.m_LanguageID;
			item.m_Pid = (short)dlg.m_Pid;
			if (m_bIsAudio)
				item.m_SubType = (sbyte)(dlg.m_Ac3 ? EAudioSubTypes.AC3 : EAudioSubTypes.MPEG);
			return true;
		}

		private void AddButton_Click(object sender, EventArgs e)
		{
			CChannelLngStream item = new CChannelLngStream();
			item.m_StreamType = m_bIsAudio ? EStreamTypes.Audio : EStreamTypes.Subtitle;
			// A new stream starts as MPEG audio or a bitmap subtitle, and only joins the list if
			// the editor returns OK.
			item.m_SubType = (sbyte)(m_bIsAudio ? (int)EAudioSubTypes.MPEG : (int)ESubtitleSubTypes.Bitmap);
			if (EditItem(ref item))
			{
				m_LngList.Add(item);
				FillList(m_LngList.Count - 1);
			}
		}

		private void EditButton_Click(object sender, EventArgs e)
		{
			if (StreamListView.SelectedIndices.Count == 0)
				return;
			int i = StreamListView.SelectedIndices[0];
			// The list holds boxed structs, so the edited copy is stored back.
			CChannelLngStream item = (CChannelLngStream)m_LngList[i];
			if (EditItem(ref item))
			{
				m_LngList[i] = item;
				FillList(i);
			}
		}

		private void DeleteButton_Click(object sender, EventArgs e)
		{
			if (StreamListView.SelectedIndices.Count == 0)
				return;
			int i = StreamListView.SelectedIndices[0];
			m_LngList.RemoveAt(i);
			// Keeps the selection at the same index, or on the new last row. Deleting row 2 of 3
			// gives Min(2, 1) = 1.
			FillList(Math.Min(i, m_LngList.Count - 1));
		}

		private void MoveButton_Click(object sender, EventArgs e)
		{
			if (StreamListView.SelectedIndices.Count == 0)
				return;
			int i = StreamListView.SelectedIndices[0];
			// Up and Down share this handler, and the sender picks the direction.
			int j = sender == UpButton ? i - 1 : i + 1;
			// Up on the first row or Down on the last row does nothing.
			if (j < 0 || j >= m_LngList.Count)
				return;
			object item = m_LngList[i];
			m_LngList[i] = m_LngList[j];
			m_LngList[j] = item;
			FillList(j);
		}
	}
}
