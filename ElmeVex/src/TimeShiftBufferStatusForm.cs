/*
 * Shows a live table of time-shift and engine buffer values, one row per fixed label, refreshed
 * once a second by a timer. The static ShowTimeShiftBufferStatusForm keeps a single instance. It
 * creates and shows the window when none is open, or activates the open one. The FormClosed
 * handler clears that reference, so the next call builds a new window. The constructor adds the
 * ten rows before the first UpdateStatus, because UpdateStatus writes each value by row index.
 */
using System;
using System.Windows.Forms;
using MinoBex;

namespace ElmeVex
{
	/// <summary>
	/// Modeless window with the time-shift buffer and the engine buffers, refreshed every second.
	/// Only one is open at a time; ShowTimeShiftBufferStatusForm brings it to the front.
	/// </summary>
	public class TimeShiftBufferStatusForm : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.ListView StatusListView;
		private System.Windows.Forms.ColumnHeader ColumnName;
		private System.Windows.Forms.ColumnHeader ColumnValue;
		private System.Windows.Forms.Button CloseButton;
		private System.Windows.Forms.Timer UpdateTimer;
		/// <summary>
		/// Set by ShowTimeShiftBufferStatusForm and cleared in the FormClosed handler, so it is
		/// non-null exactly while a window is open.
		/// </summary>
		private static TimeShiftBufferStatusForm m_Form = null;

		public static void ShowTimeShiftBufferStatusForm()
		{
			if (m_Form == null)
			{
				m_Form = new TimeShiftBufferStatusForm();
				m_Form.Show();
			}
			else
				m_Form.Activate();
		}

		public TimeShiftBufferStatusForm()
		{
			InitializeComponent();
			// Each row gets an empty second subitem so SetValue can write SubItems[1]. The order
			// of these labels fixes the indices 0 to 9 that UpdateStatus uses, so the two must
			// change together.
			foreach (string name in new string[] { "Begin", "End", "View position", "Record position", "Buffer used", "Cache", "Cache errors", "Multiplexer errors", "Synchronous record", "Video decoder disabled" })
				StatusListView.Items.Add(name).SubItems.Add("");
			UpdateStatus();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.StatusListView = new System.Windows.Forms.ListView();
			this.ColumnName = new System.Windows.Forms.ColumnHeader();
			this.ColumnValue = new System.Windows.Forms.ColumnHeader();
			this.CloseButton = new System.Windows.Forms.Button();
			this.UpdateTimer = new System.Windows.Forms.Timer(this.components);
			this.SuspendLayout();
			// 
			// StatusListView
			// 
			this.StatusListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { this.ColumnName, this.ColumnValue });
			this.StatusListView.FullRowSelect = true;
			this.StatusListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.StatusListView.Location = new System.Drawing.Point(12, 12);
			this.StatusListView.Name = "StatusListView";
			this.StatusListView.Size = new System.Drawing.Size(320, 215);
			this.StatusListView.View = System.Windows.Forms.View.Details;
			this.ColumnName.Text = "Buffer";
			this.ColumnName.Width = 140;
			this.ColumnValue.Text = "Value";
			this.ColumnValue.Width = 170;
			// 
			// CloseButton
			// 
			this.CloseButton.Location = new System.Drawing.Point(257, 237);
			this.CloseButton.Name = "CloseButton";
			this.CloseButton.Size = new System.Drawing.Size(75, 23);
			this.CloseButton.Text = "Close";
			this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
			// 
			// UpdateTimer
			// 
			this.UpdateTimer.Enabled = true;
			this.UpdateTimer.Interval = 1000;
			this.UpdateTimer.Tick += new System.EventHandler(this.UpdateTimer_Tick);
			// 
			// TimeShiftBufferStatusForm
			// 
			this.CancelButton = this.CloseButton;
			this.ClientSize = new System.Drawing.Size(344, 272);
			this.Controls.Add(this.CloseButton);
			this.Controls.Add(this.StatusListView);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "TimeShiftBufferStatusForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Time-shift status";
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.TimeShiftBufferStatusForm_FormClosed);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Writes the value column of one row. row must be below the ten rows added in the
		/// constructor, or the indexer throws.
		/// </summary>
		private void SetValue(int row, string value)
		{
			StatusListView.Items[row].SubItems[1].Text = value;
		}

		/// <summary>
		/// In file playback the begin, end and view fields carry byte offsets in their FILETIME
		/// value (as MainForm's track bar reads them), shown here in megabytes from the begin.
		/// </summary>
		private string PositionText(CPlayback.CTimeShiftStatus tm, DateTime t)
		{
			// Example: a view offset 3,145,728 above the begin shifts right by 20 to give 3 MB.
			// The Begin row itself always shows 0 MB in this mode.
			if (tm.m_bIsFilePlayback)
				return ((t.ToFileTime() - tm.m_BeginTime.ToFileTime()) >> 20).ToString() + " MB";
			return t.ToString();
		}

		private void UpdateStatus()
		{
			CPlayback.CTimeShiftStatus tm = CPlayback.NavGetTimeShiftStatus();
			SetValue(0, PositionText(tm, tm.m_BeginTime));
			SetValue(1, PositionText(tm, tm.m_EndTime));
			SetValue(2, PositionText(tm, tm.m_ViewTime));
			// File playback has no record position, so that row stays blank.
			SetValue(3, tm.m_bIsFilePlayback ? "" : tm.m_RecordTime.ToString());
			SetValue(4, tm.m_BufferUsed.ToString() + " %");
			AV.CBuffersStatus bs = AV.GetBufferInfo();
			SetValue(5, bs.m_Cache.ToString() + " %");
			SetValue(6, bs.m_CacheErrors.ToString());
			SetValue(7, bs.m_MultiplexorErrors.ToString());
			SetValue(8, bs.m_bIsSyncRecord ? "Yes" : "No");
			SetValue(9, bs.m_bIsDisabledVideoDecoder ? "Yes" : "No");
		}

		private void UpdateTimer_Tick(object sender, EventArgs e)
		{
			// Fires every 1000 ms for the life of the form, because the timer starts enabled in
			// InitializeComponent.
			UpdateStatus();
		}

		private void CloseButton_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void TimeShiftBufferStatusForm_FormClosed(object sender, FormClosedEventArgs e)
		{
			// Without this, a later ShowTimeShiftBufferStatusForm would call Activate on a closed
			// form instead of creating a new one.
			m_Form = null;
		}
	}
}
