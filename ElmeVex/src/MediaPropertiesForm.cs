/*
 * Shows one read-only table of the playing media's properties. The table is filled once, when the
 * dialog is shown, from a single AV.GetMediaProperties call. Close returns OK and so does Escape.
 */
using System;
using System.Windows.Forms;
using MinoBex;

namespace ElmeVex
{
	/// <summary>
	/// Lists the properties of the media now playing, as the engine reports them
	/// (AV.GetMediaProperties).
	/// </summary>
	public class MediaPropertiesForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.ListView PropertiesListView;
		private System.Windows.Forms.ColumnHeader ColumnName;
		private System.Windows.Forms.ColumnHeader ColumnValue;
		private System.Windows.Forms.Button CloseButton;

		public MediaPropertiesForm()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.PropertiesListView = new System.Windows.Forms.ListView();
			this.ColumnName = new System.Windows.Forms.ColumnHeader();
			this.ColumnValue = new System.Windows.Forms.ColumnHeader();
			this.CloseButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// PropertiesListView
			// 
			this.PropertiesListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { this.ColumnName, this.ColumnValue });
			this.PropertiesListView.FullRowSelect = true;
			this.PropertiesListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.PropertiesListView.Location = new System.Drawing.Point(12, 12);
			this.PropertiesListView.Name = "PropertiesListView";
			this.PropertiesListView.Size = new System.Drawing.Size(320, 200);
			this.PropertiesListView.View = System.Windows.Forms.View.Details;
			this.ColumnName.Text = "Property";
			this.ColumnName.Width = 140;
			this.ColumnValue.Text = "Value";
			this.ColumnValue.Width = 170;
			// 
			// CloseButton
			// 
			this.CloseButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.CloseButton.Location = new System.Drawing.Point(257, 222);
			this.CloseButton.Name = "CloseButton";
			this.CloseButton.Size = new System.Drawing.Size(75, 23);
			this.CloseButton.Text = "Close";
			// 
			// MediaPropertiesForm
			// 
			this.CancelButton = this.CloseButton;
			this.ClientSize = new System.Drawing.Size(344, 257);
			this.Controls.Add(this.CloseButton);
			this.Controls.Add(this.PropertiesListView);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "MediaPropertiesForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Media properties";
			this.Shown += new System.EventHandler(this.MediaPropertiesForm_Shown);
			this.ResumeLayout(false);
		}

		private void AddRow(string name, string value)
		{
			// Column one holds the name and the sub-item holds the value.
			PropertiesListView.Items.Add(name).SubItems.Add(value);
		}

		private void MediaPropertiesForm_Shown(object sender, EventArgs e)
		{
			CMediaProperties p = AV.GetMediaProperties();
			AddRow("Video format", p.m_VideoFormat);
			// Width and height go into one cell, for example "720 x 576".
			AddRow("Picture size", String.Format("{0} x {1}", p.m_Width, p.m_Height));
			AddRow("Size after cut", String.Format("{0} x {1}", p.m_WidthAfterCut, p.m_HeightAfterCut));
			AddRow("Frame rate", p.m_FrameRate);
			AddRow("Aspect ratio", p.m_Ratio);
			AddRow("Video bitrate", p.m_VideoBitrate.ToString());
			AddRow("Audio format", p.m_AudioFormat);
			AddRow("Audio bitrate", p.m_AudioBitrare.ToString());
			AddRow("Render mode", p.m_RenderMode);
		}
	}
}
