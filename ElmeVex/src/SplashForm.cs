/*
 * A fixed borderless window that shows the product name, the interface version and a status line,
 * centred on the screen.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ElmeVex
{
	/// <summary>
	/// Borderless start-up window. MainForm shows it before the engine starts and closes it once
	/// the saved layout is applied.
	/// </summary>
	public class SplashForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label NameLabel;
		private System.Windows.Forms.Label VersionLabel;
		private System.Windows.Forms.Label StatusLabel;

		public SplashForm()
		{
			InitializeComponent();
			// The version text is set after InitializeComponent, because the label is created
			// there.
			VersionLabel.Text = "Version " + GlobalResources.GetMeldaTraInterfaceVersion();
		}

		private void InitializeComponent()
		{
			this.NameLabel = new System.Windows.Forms.Label();
			this.VersionLabel = new System.Windows.Forms.Label();
			this.StatusLabel = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// NameLabel
			// 
			this.NameLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 20F, System.Drawing.FontStyle.Bold);
			this.NameLabel.Location = new System.Drawing.Point(12, 30);
			this.NameLabel.Name = "NameLabel";
			this.NameLabel.Size = new System.Drawing.Size(336, 40);
			this.NameLabel.Text = "MeldaTra";
			this.NameLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// VersionLabel
			// 
			this.VersionLabel.Location = new System.Drawing.Point(12, 75);
			this.VersionLabel.Name = "VersionLabel";
			this.VersionLabel.Size = new System.Drawing.Size(336, 20);
			this.VersionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// StatusLabel
			// 
			this.StatusLabel.Location = new System.Drawing.Point(12, 120);
			this.StatusLabel.Name = "StatusLabel";
			this.StatusLabel.Size = new System.Drawing.Size(336, 20);
			this.StatusLabel.Text = "Starting...";
			this.StatusLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// SplashForm
			// 
			this.BackColor = System.Drawing.SystemColors.Window;
			this.ClientSize = new System.Drawing.Size(360, 160);
			this.Controls.Add(this.StatusLabel);
			this.Controls.Add(this.VersionLabel);
			this.Controls.Add(this.NameLabel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "SplashForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.ResumeLayout(false);
		}
	}
}
