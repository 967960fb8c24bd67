/*
 * Maps m_Type to a combo box index when the dialog is shown, and maps the chosen index back
 * through m_Types on OK. The combo box texts must stay in the same order as m_Types.
 */
using System;
using System.Windows.Forms;

namespace ElmeVex
{
	/// <summary>
	/// Picks the type of a DiSEqC switch. The caller sets m_Type before showing the dialog and
	/// reads it back after OK.
	/// </summary>
	public class SwitchSettingsForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox TypeComboBox;
		private System.Windows.Forms.Button OkButton;
		private System.Windows.Forms.Button CanButton;
		/// <summary>
		/// If the caller sets nothing, the DiSEqC 1.0 entry is selected.
		/// </summary>
		public MinoBex.EDiseqTypes m_Type = MinoBex.EDiseqTypes.DT_10;

		// Combo box entries in this order; the port counts are those of CSwitch.GetPortCount.
		private static readonly MinoBex.EDiseqTypes[] m_Types = { MinoBex.EDiseqTypes.DT_10, MinoBex.EDiseqTypes.DT_11, MinoBex.EDiseqTypes.DT_22KHZ, MinoBex.EDiseqTypes.DT_TONE_BUST };

		public SwitchSettingsForm()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.TypeComboBox = new System.Windows.Forms.ComboBox();
			this.OkButton = new System.Windows.Forms.Button();
			this.CanButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(12, 15);
			this.label1.Name = "label1";
			this.label1.Text = "Switch type:";
			// 
			// TypeComboBox
			// 
			this.TypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.TypeComboBox.Items.AddRange(new object[] { "DiSEqC 1.0 (4 ports)", "DiSEqC 1.1 (16 ports)", "22 kHz tone (2 ports)", "Tone burst (2 ports)" });
			this.TypeComboBox.Location = new System.Drawing.Point(100, 12);
			this.TypeComboBox.Name = "TypeComboBox";
			this.TypeComboBox.Size = new System.Drawing.Size(180, 21);
			// 
			// OkButton
			// 
			this.OkButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.OkButton.Location = new System.Drawing.Point(124, 50);
			this.OkButton.Name = "OkButton";
			this.OkButton.Size = new System.Drawing.Size(75, 23);
			this.OkButton.Text = "OK";
			this.OkButton.Click += new System.EventHandler(this.OkButton_Click);
			// 
			// CanButton
			// 
			this.CanButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.CanButton.Location = new System.Drawing.Point(205, 50);
			this.CanButton.Name = "CanButton";
			this.CanButton.Size = new System.Drawing.Size(75, 23);
			this.CanButton.Text = "Cancel";
			// 
			// SwitchSettingsForm
			// 
			this.AcceptButton = this.OkButton;
			this.CancelButton = this.CanButton;
			this.ClientSize = new System.Drawing.Size(292, 85);
			this.Controls.Add(this.CanButton);
			this.Controls.Add(this.OkButton);
			this.Controls.Add(this.TypeComboBox);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SwitchSettingsForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Switch settings";
			this.Shown += new System.EventHandler(this.SwitchSettingsForm_Shown);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private void SwitchSettingsForm_Shown(object sender, EventArgs e)
		{
			// A type outside the list (none or positioner) selects the first entry.
			TypeComboBox.SelectedIndex = Math.Max(0, Array.IndexOf(m_Types, m_Type));
		}

		private void OkButton_Click(object sender, EventArgs e)
		{
			// The drop-down list cannot be cleared and Shown always sets an index, so the index is
			// in range.
			m_Type = m_Types[TypeComboBox.SelectedIndex];
		}
	}
}
