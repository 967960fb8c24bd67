/*
 * Edits one audio entry: its language, its PID and whether it is AC3 or MPEG. When the dialog is
 * shown, the language box is filled from CLanguageID.GetList and the entry whose tag matches
 * m_LanguageID is selected. The PID and codec controls are filled from the public fields at the
 * same time. OK parses the controls back into those fields.
 */
using System;
using System.Windows.Forms;

namespace ElmeVex
{
	/// <summary>
	/// The caller sets m_LanguageID (must not be null), m_Pid and m_Ac3 before showing the dialog,
	/// and reads them back after OK.
	/// </summary>
	public class LanguageAudioItemEditForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox comboBox1;
		private System.Windows.Forms.Button OkButton1;
		private System.Windows.Forms.Button CanButton1;
		private System.Windows.Forms.TextBox textBox1;
		private System.Windows.Forms.RadioButton Mpeg1RadioButton;
		private System.Windows.Forms.RadioButton Ac3RadioButton1;
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// OK updates this object in place through SetByLanguage rather than assigning a new one.
		/// </summary>
		public MinoBex.CLanguageID m_LanguageID = default;
		public int m_Pid = -1;
		public bool m_Ac3 = false;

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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LanguageAudioItemEditForm));
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.Mpeg1RadioButton = new System.Windows.Forms.RadioButton();
			this.Ac3RadioButton1 = new System.Windows.Forms.RadioButton();
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.comboBox1 = new System.Windows.Forms.ComboBox();
			this.OkButton1 = new System.Windows.Forms.Button();
			this.CanButton1 = new System.Windows.Forms.Button();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.Mpeg1RadioButton);
			this.groupBox1.Controls.Add(this.Ac3RadioButton1);
			this.groupBox1.Controls.Add(this.textBox1);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Controls.Add(this.comboBox1);
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.TabStop = false;
			// 
			// Mpeg1RadioButton
			// 
			resources.ApplyResources(this.Mpeg1RadioButton, "Mpeg1RadioButton");
			this.Mpeg1RadioButton.Name = "Mpeg1RadioButton";
			this.Mpeg1RadioButton.TabStop = true;
			this.Mpeg1RadioButton.UseVisualStyleBackColor = true;
			// 
			// Ac3RadioButton1
			// 
			resources.ApplyResources(this.Ac3RadioButton1, "Ac3RadioButton1");
			this.Ac3RadioButton1.Name = "Ac3RadioButton1";
			this.Ac3RadioButton1.TabStop = true;
			this.Ac3RadioButton1.UseVisualStyleBackColor = true;
			// 
			// textBox1
			// 
			resources.ApplyResources(this.textBox1, "textBox1");
			this.textBox1.Name = "textBox1";
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// comboBox1
			// 
			this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox1.FormattingEnabled = true;
			resources.ApplyResources(this.comboBox1, "comboBox1");
			this.comboBox1.Name = "comboBox1";
			// 
			// OkButton1
			// 
			this.OkButton1.DialogResult = System.Windows.Forms.DialogResult.OK;
			resources.ApplyResources(this.OkButton1, "OkButton1");
			this.OkButton1.Name = "OkButton1";
			this.OkButton1.UseVisualStyleBackColor = true;
			this.OkButton1.Click += new System.EventHandler(this.OkButton1_Click);
			// 
			// CanButton1
			// 
			this.CanButton1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			resources.ApplyResources(this.CanButton1, "CanButton1");
			this.CanButton1.Name = "CanButton1";
			this.CanButton1.UseVisualStyleBackColor = true;
			// 
			// LanguageAudioItemEditForm
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.CanButton1);
			this.Controls.Add(this.OkButton1);
			this.Controls.Add(this.groupBox1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "LanguageAudioItemEditForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.Shown += new System.EventHandler(this.LanguageItemEditForm_Shown);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.ResumeLayout(false);

		}

		public LanguageAudioItemEditForm()
		{
			InitializeComponent();
		}

		private void LanguageItemEditForm_Shown(object sender, EventArgs e)
		{
			string lang = String.Format("[{0}]", m_LanguageID.GetLanguageID());
			// Each list entry must be at least this long, since Substring(0, len) throws on a
			// shorter one.
			int len = lang.Length;
			int index = -1;
			foreach (string key in MinoBex.CLanguageID.GetList())
			{
				comboBox1.Items.Add(key);
				// Entries are matched on their leading "[id]" tag.
				if (key.Substring(0, len).Equals(lang))
					index = comboBox1.Items.Count - 1;
			}
			// With no matching tag, the first entry is selected.
			comboBox1.SelectedIndex = index >= 0 ? index : 0;
			// The default -1 is shown as "-1".
			textBox1.Text = m_Pid.ToString();
			Ac3RadioButton1.Checked = m_Ac3;
			Mpeg1RadioButton.Checked = !m_Ac3;
		}

		private void OkButton1_Click(object sender, EventArgs e)
		{
			// Empty or non-numeric text makes Convert.ToInt32 throw a FormatException.
			m_Pid = Convert.ToInt32(textBox1.Text);
			string language = comboBox1.Text;
			int i = language.IndexOf(']');
			// With no "]" in the text, m_LanguageID keeps its old language.
			if (i >= 0)
			{
				// Skips the "]" and the one character after it, so "[x] Name" gives "Name".
				language = language.Substring(i + 2);
				m_LanguageID.SetByLanguage(language);
			}
			// The two radio buttons share one group, so the AC3 button alone decides the flag.
			m_Ac3 = Ac3RadioButton1.Checked;
		}
	}
}
