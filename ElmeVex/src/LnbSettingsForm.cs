/*
 * Edits a CLnb in place: its type (Ku universal, Ku circular or C-band), the power flag, the
 * oscillator and switch frequencies, and the default satellite position. The Shown handler checks
 * the radio button for the stored type. That button's handler writes band defaults, and the stored
 * frequencies are then written over them. The satellite box is filled with the manager's DVB-S
 * names, and the name starting with the padded default position is selected. OK multiplies the
 * frequencies back by 1000 and stores them. If a satellite is selected, OK also makes sure its
 * position is in the position array. The satellite list button opens a second dialog on the same
 * position array.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ElmeVex
{
	/// <summary>
	/// Dialog that edits the CLnb passed to the constructor. OK writes the new values straight into
	/// that object; Cancel leaves it as it was.
	/// </summary>
	public class LnbSettingsForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.RadioButton CircularRadioButton;
		private System.Windows.Forms.RadioButton CBandRadioButton;
		private System.Windows.Forms.RadioButton KuRadioButton;
		private System.Windows.Forms.CheckBox PowerCheckBox;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Label Lof1label;
		private System.Windows.Forms.Label SwitchMhz;
		private System.Windows.Forms.Label Lof2Mhz;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox SwitchTextBox;
		private System.Windows.Forms.TextBox Lof2TextBox;
		private System.Windows.Forms.TextBox Lof1TextBox;
		private System.Windows.Forms.Label SwitchLabel;
		private System.Windows.Forms.Label Lof2label;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.ComboBox SatComboBox;
		private System.Windows.Forms.Button SatListButton;
		private System.Windows.Forms.Button CancelNutton;
		private System.Windows.Forms.Button OkButton;
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Set once by the constructor; every handler reads and writes this one object.
		/// </summary>
		private ElmeVex.Diseq.CLnb m_Lnb = null;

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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LnbSettingsForm));
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.PowerCheckBox = new System.Windows.Forms.CheckBox();
			this.CircularRadioButton = new System.Windows.Forms.RadioButton();
			this.CBandRadioButton = new System.Windows.Forms.RadioButton();
			this.KuRadioButton = new System.Windows.Forms.RadioButton();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.SwitchMhz = new System.Windows.Forms.Label();
			this.Lof2Mhz = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.SwitchTextBox = new System.Windows.Forms.TextBox();
			this.Lof1TextBox = new System.Windows.Forms.TextBox();
			this.SwitchLabel = new System.Windows.Forms.Label();
			this.Lof2TextBox = new System.Windows.Forms.TextBox();
			this.Lof1label = new System.Windows.Forms.Label();
			this.Lof2label = new System.Windows.Forms.Label();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.SatListButton = new System.Windows.Forms.Button();
			this.SatComboBox = new System.Windows.Forms.ComboBox();
			this.CancelNutton = new System.Windows.Forms.Button();
			this.OkButton = new System.Windows.Forms.Button();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.PowerCheckBox);
			this.groupBox1.Controls.Add(this.CircularRadioButton);
			this.groupBox1.Controls.Add(this.CBandRadioButton);
			this.groupBox1.Controls.Add(this.KuRadioButton);
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.TabStop = false;
			// 
			// PowerCheckBox
			// 
			resources.ApplyResources(this.PowerCheckBox, "PowerCheckBox");
			this.PowerCheckBox.Name = "PowerCheckBox";
			this.PowerCheckBox.UseVisualStyleBackColor = true;
			// 
			// CircularRadioButton
			// 
			resources.ApplyResources(this.CircularRadioButton, "CircularRadioButton");
			this.CircularRadioButton.Name = "CircularRadioButton";
			this.CircularRadioButton.TabStop = true;
			this.CircularRadioButton.UseVisualStyleBackColor = true;
			this.CircularRadioButton.CheckedChanged += new System.EventHandler(this.CircularRadioButton_CheckedChanged);
			// 
			// CBandRadioButton
			// 
			resources.ApplyResources(this.CBandRadioButton, "CBandRadioButton");
			this.CBandRadioButton.Name = "CBandRadioButton";
			this.CBandRadioButton.TabStop = true;
			this.CBandRadioButton.UseVisualStyleBackColor = true;
			this.CBandRadioButton.CheckedChanged += new System.EventHandler(this.CBandRadioButton_CheckedChanged);
			// 
			// KuRadioButton
			// 
			resources.ApplyResources(this.KuRadioButton, "KuRadioButton");
			this.KuRadioButton.Name = "KuRadioButton";
			this.KuRadioButton.TabStop = true;
			this.KuRadioButton.UseVisualStyleBackColor = true;
			this.KuRadioButton.CheckedChanged += new System.EventHandler(this.KuRadioButton_CheckedChanged);
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.SwitchMhz);
			this.groupBox2.Controls.Add(this.Lof2Mhz);
			this.groupBox2.Controls.Add(this.label4);
			this.groupBox2.Controls.Add(this.SwitchTextBox);
			this.groupBox2.Controls.Add(this.Lof1TextBox);
			this.groupBox2.Controls.Add(this.SwitchLabel);
			this.groupBox2.Controls.Add(this.Lof2TextBox);
			this.groupBox2.Controls.Add(this.Lof1label);
			this.groupBox2.Controls.Add(this.Lof2label);
			resources.ApplyResources(this.groupBox2, "groupBox2");
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.TabStop = false;
			// 
			// SwitchMhz
			// 
			resources.ApplyResources(this.SwitchMhz, "SwitchMhz");
			this.SwitchMhz.Name = "SwitchMhz";
			// 
			// Lof2Mhz
			// 
			resources.ApplyResources(this.Lof2Mhz, "Lof2Mhz");
			this.Lof2Mhz.Name = "Lof2Mhz";
			// 
			// label4
			// 
			resources.ApplyResources(this.label4, "label4");
			this.label4.Name = "label4";
			// 
			// SwitchTextBox
			// 
			resources.ApplyResources(this.SwitchTextBox, "SwitchTextBox");
			this.SwitchTextBox.Name = "SwitchTextBox";
			// 
			// Lof1TextBox
			// 
			resources.ApplyResources(this.Lof1TextBox, "Lof1TextBox");
			this.Lof1TextBox.Name = "Lof1TextBox";
			// 
			// SwitchLabel
			// 
			resources.ApplyResources(this.SwitchLabel, "SwitchLabel");
			this.SwitchLabel.Name = "SwitchLabel";
			// 
			// Lof2TextBox
			// 
			resources.ApplyResources(this.Lof2TextBox, "Lof2TextBox");
			this.Lof2TextBox.Name = "Lof2TextBox";
			// 
			// Lof1label
			// 
			resources.ApplyResources(this.Lof1label, "Lof1label");
			this.Lof1label.Name = "Lof1label";
			// 
			// Lof2label
			// 
			resources.ApplyResources(this.Lof2label, "Lof2label");
			this.Lof2label.Name = "Lof2label";
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.SatListButton);
			this.groupBox3.Controls.Add(this.SatComboBox);
			resources.ApplyResources(this.groupBox3, "groupBox3");
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.TabStop = false;
			// 
			// SatListButton
			// 
			resources.ApplyResources(this.SatListButton, "SatListButton");
			this.SatListButton.Name = "SatListButton";
			this.SatListButton.UseVisualStyleBackColor = true;
			this.SatListButton.Click += new System.EventHandler(this.SatListButton_Click);
			// 
			// SatComboBox
			// 
			this.SatComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.SatComboBox.FormattingEnabled = true;
			resources.ApplyResources(this.SatComboBox, "SatComboBox");
			this.SatComboBox.Name = "SatComboBox";
			// 
			// CancelNutton
			// 
			this.CancelNutton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			resources.ApplyResources(this.CancelNutton, "CancelNutton");
			this.CancelNutton.Name = "CancelNutton";
			this.CancelNutton.UseVisualStyleBackColor = true;
			// 
			// OkButton
			// 
			this.OkButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			resources.ApplyResources(this.OkButton, "OkButton");
			this.OkButton.Name = "OkButton";
			this.OkButton.UseVisualStyleBackColor = true;
			this.OkButton.Click += new System.EventHandler(this.OkButton_Click);
			// 
			// LnbSettingsForm
			// 
			this.AcceptButton = this.OkButton;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.CancelNutton;
			this.Controls.Add(this.CancelNutton);
			this.Controls.Add(this.OkButton);
			this.Controls.Add(this.groupBox3);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "LnbSettingsForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.Shown += new System.EventHandler(this.LnbSettingsForm_Shown);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.groupBox3.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		/// <summary>
		/// The argument must be a Diseq.CLnb, or the cast throws before any control is built.
		/// </summary>
		public LnbSettingsForm(object lnb)
		{
			m_Lnb = (ElmeVex.Diseq.CLnb)lnb;
			InitializeComponent();
		}

		/// <summary>
		/// Only a Universal converter has a second oscillator and a switch frequency. Other types
		/// hide those fields and call the first one just "LOF".
		/// </summary>
		private void SetLnbType(MinoBex.ELnbTypes type)
		{
			// Hidden fields keep their text, and OK still parses them.
			bool visible = type == MinoBex.ELnbTypes.KuUniversal;
			Lof1label.Text = visible ? "LOF 1:" : "LOF :";
			Lof2label.Visible = visible;
			Lof2Mhz.Visible = visible;
			Lof2TextBox.Visible = visible;
			SwitchLabel.Visible = visible;
			SwitchTextBox.Visible = visible;
			SwitchMhz.Visible = visible;
		}

		/// <summary>
		/// CheckedChanged fires on both check and uncheck, so the typed frequencies are reset to
		/// the band defaults whenever the type changes.
		/// </summary>
		private void KuRadioButton_CheckedChanged(object sender, EventArgs e)
		{
			Lof1TextBox.Text = "9750";
			Lof2TextBox.Text = "10600";
			SwitchTextBox.Text = "11700";
			SetLnbType(MinoBex.ELnbTypes.KuUniversal);
		}

		private void CBandRadioButton_CheckedChanged(object sender, EventArgs e)
		{
			// Only LOF1 is reset, so LOF2 and the switch keep their previous text. OK still needs
			// that text to be numeric.
			Lof1TextBox.Text = "5150";
			SetLnbType(MinoBex.ELnbTypes.CBand);
		}

		private void CircularRadioButton_CheckedChanged(object sender, EventArgs e)
		{
			Lof1TextBox.Text = "10750";
			SetLnbType(MinoBex.ELnbTypes.KuCircular);
		}

		private void SetSatelliteComboBox()
		{
			// A position of more than four digits makes 4 - p.Length negative, and Substring
			// throws.
			var p = m_Lnb.GetDefaultPosition().ToString();
			// Pads the position to four characters (130 -> "0130") so FindString can prefix-match
			// it against the satellite names. No match gives -1, which clears the selection.
			p = "0000".Substring(0, 4 - p.Length) + p;
			SatComboBox.SelectedIndex = SatComboBox.FindString(p);
		}

		private void LnbSettingsForm_Shown(object sender, EventArgs e)
		{
			// Checking a radio button runs its handler, which writes default frequencies. The
			// stored values are written below, after that, so they overwrite the defaults.
			switch (m_Lnb.m_LnbType)
			{
				case MinoBex.ELnbTypes.KuCircular: CircularRadioButton.Checked = true; break;
				case MinoBex.ELnbTypes.KuUniversal: KuRadioButton.Checked = true; break;
				case MinoBex.ELnbTypes.CBand: CBandRadioButton.Checked = true; break;
			}
			// A type that matches no case leaves every radio button unchecked and runs no handler,
			// so the field layout is set here directly.
			SetLnbType(m_Lnb.m_LnbType);
			PowerCheckBox.Checked = m_Lnb.m_bPower;
			// Stored values are a thousand times the MHz figure shown, e.g. 9750000 -> "9750".
			// Integer division drops any remainder.
			Lof1TextBox.Text = (m_Lnb.m_LOF1 / 1000).ToString();
			Lof2TextBox.Text = (m_Lnb.m_LOF2 / 1000).ToString();
			SwitchTextBox.Text = (m_Lnb.m_Switch / 1000).ToString();
			// The items are added after the frequencies are written, so SetSatelliteComboBox
			// always searches the full list.
			SatComboBox.Items.AddRange(Diseq.CManager.Manager.GetSatNames(MinoBex.ETunerTypes.DVB_S));
			SetSatelliteComboBox();
		}

		private void OkButton_Click(object sender, EventArgs e)
		{
			if (CircularRadioButton.Checked) m_Lnb.m_LnbType = MinoBex.ELnbTypes.KuCircular;
			if (KuRadioButton.Checked) m_Lnb.m_LnbType = MinoBex.ELnbTypes.KuUniversal;
			if (CBandRadioButton.Checked) m_Lnb.m_LnbType = MinoBex.ELnbTypes.CBand;
			m_Lnb.m_bPower = PowerCheckBox.Checked;
			// Shown text "9750" is stored as 9750000. Empty or non-numeric text throws a
			// FormatException here, after the type and power flag have already been changed.
			m_Lnb.m_LOF1 = Convert.ToInt32(Lof1TextBox.Text) * 1000;
			m_Lnb.m_LOF2 = Convert.ToInt32(Lof2TextBox.Text) * 1000;
			m_Lnb.m_Switch = Convert.ToInt32(SwitchTextBox.Text) * 1000;
			// With no satellite selected, the position array is left untouched.
			if (SatComboBox.SelectedIndex < 0)
				return;
			// The first four characters of the satellite name are read as its position.
			int longitude = Convert.ToInt32(SatComboBox.Text.Substring(0, 4));
			// An unknown position replaces the entry at index 0 rather than being appended.
			if (m_Lnb.FindAliasByPosition(longitude) < 0)
			{
				// An empty array has nothing to remove; the new entry becomes the only one.
				if (m_Lnb.m_PositionArray.Count != 0)
					m_Lnb.m_PositionArray.RemoveAt(0);
				m_Lnb.m_PositionArray.Insert(0, new Diseq.CLnb.CPositionInfo(longitude, 0));
			}
		}

		private void SatListButton_Click(object sender, EventArgs e)
		{
			SatelliteListForm list = new SatelliteListForm();
			// The list dialog works on the LNB's own position array. After OK, the default is read
			// back from m_Lnb.
			list.m_PositionArray = m_Lnb.m_PositionArray;
			// Keeps the default from before the list dialog. If the dialog moved the default but
			// the old position is still in the list, the old default is restored.
			var position = m_Lnb.GetDefaultPosition();
			if (list.ShowDialog() == DialogResult.OK)
			{
				if ((position > -1) && (m_Lnb.GetDefaultPosition() != position) && (m_Lnb.FindAliasByPosition(position) > -1))
					m_Lnb.SetDefaultPosition(position);
				// Selects the satellite for whatever default the dialog left behind.
				SetSatelliteComboBox();
			}
		}
	}
}
