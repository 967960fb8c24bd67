/*
 * Implements a modal dialog for viewing and editing one channel's tuning, identity, PID, stream
 * language and CA details. All edits go to a private copy, m_Channel. When the form is shown, the
 * copy's combined stream array is split into audio, subtitle and other lists, the scan points are
 * loaded, and then every control is filled from the copy. OK reads the controls back into the
 * copy, builds a fresh stream array from the lists, copies the result onto the caller's channel,
 * and sorts and saves the channel list. Apply does the same and then tunes to the channel. Update
 * rescans the transponder and reloads the form, and double-clicking a CA row sets the ECM PID and
 * notifies plugins.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Text;
using MinoBex;
using ElmeVex.Diseq;
using ElmeVex.ChList;
using ChFormat;

namespace ElmeVex
{
	/// <summary>
	/// A fixed-size dialog with no icon and no taskbar entry. Its buttons with DialogResult OK and
	/// Cancel close it when it is shown with ShowDialog.
	/// </summary>
	public class ChannelPropertiesForm : Form
	{
		/// <summary>
		/// Disposes the designer container only when called from Dispose(), not from the finalizer.
		/// The base class then disposes the child controls.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		/// <summary>
		/// Builds the controls, taking text and layout from the form's resources. PidsListView gets
		/// exactly five resource rows with in-place label editing, and code elsewhere reads them by
		/// position 0 to 4 as PMT, PCR, video, teletext and ECM PID. Only the listed events are
		/// wired here.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChannelPropertiesForm));
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.label13 = new System.Windows.Forms.Label();
			this.ChNumberTextBox = new System.Windows.Forms.TextBox();
			this.AdultChannelCheckBox1 = new System.Windows.Forms.CheckBox();
			this.CanUpdateCheckBox1 = new System.Windows.Forms.CheckBox();
			this.AvcCheckBox = new System.Windows.Forms.CheckBox();
			this.ScrambledCheckBox1 = new System.Windows.Forms.CheckBox();
			this.NidTextBox = new System.Windows.Forms.TextBox();
			this.label12 = new System.Windows.Forms.Label();
			this.TidTextBox = new System.Windows.Forms.TextBox();
			this.label11 = new System.Windows.Forms.Label();
			this.SidTextBox = new System.Windows.Forms.TextBox();
			this.label10 = new System.Windows.Forms.Label();
			this.tabPage2 = new System.Windows.Forms.TabPage();
			this.PidsListView = new System.Windows.Forms.ListView();
			this.columnHeader1 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader2 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.tabPage3 = new System.Windows.Forms.TabPage();
			this.CaListView = new System.Windows.Forms.ListView();
			this.columnHeader5 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader6 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader7 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader8 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.label9 = new System.Windows.Forms.Label();
			this.FECcomboBox = new System.Windows.Forms.ComboBox();
			this.DvbS2checkBox = new System.Windows.Forms.CheckBox();
			this.label8 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.QamComboBox = new System.Windows.Forms.ComboBox();
			this.SymbolRateComboBox = new System.Windows.Forms.ComboBox();
			this.PolComboBox = new System.Windows.Forms.ComboBox();
			this.FreqTextBox = new System.Windows.Forms.TextBox();
			this.ScanPointsComboBox = new System.Windows.Forms.ComboBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.AudioCHannelsComboBox = new System.Windows.Forms.ComboBox();
			this.button1 = new System.Windows.Forms.Button();
			this.AudioButton = new System.Windows.Forms.Button();
			this.SubtitleLnComboBox = new System.Windows.Forms.ComboBox();
			this.AudioLngComboBox = new System.Windows.Forms.ComboBox();
			this.CaptionTextBox = new System.Windows.Forms.TextBox();
			this.NameText = new System.Windows.Forms.Label();
			this.ProviderText = new System.Windows.Forms.Label();
			this.NetworkText = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.UpdateButton = new System.Windows.Forms.Button();
			this.ApplayButton = new System.Windows.Forms.Button();
			this.OKButton = new System.Windows.Forms.Button();
			this.CanButton = new System.Windows.Forms.Button();
			this.tabControl1.SuspendLayout();
			this.tabPage1.SuspendLayout();
			this.tabPage2.SuspendLayout();
			this.tabPage3.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.SuspendLayout();
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.tabPage1);
			this.tabControl1.Controls.Add(this.tabPage2);
			this.tabControl1.Controls.Add(this.tabPage3);
			resources.ApplyResources(this.tabControl1, "tabControl1");
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			// 
			// tabPage1
			// 
			this.tabPage1.Controls.Add(this.label13);
			this.tabPage1.Controls.Add(this.ChNumberTextBox);
			this.tabPage1.Controls.Add(this.AdultChannelCheckBox1);
			this.tabPage1.Controls.Add(this.CanUpdateCheckBox1);
			this.tabPage1.Controls.Add(this.AvcCheckBox);
			this.tabPage1.Controls.Add(this.ScrambledCheckBox1);
			this.tabPage1.Controls.Add(this.NidTextBox);
			this.tabPage1.Controls.Add(this.label12);
			this.tabPage1.Controls.Add(this.TidTextBox);
			this.tabPage1.Controls.Add(this.label11);
			this.tabPage1.Controls.Add(this.SidTextBox);
			this.tabPage1.Controls.Add(this.label10);
			resources.ApplyResources(this.tabPage1, "tabPage1");
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.UseVisualStyleBackColor = true;
			// 
			// label13
			// 
			resources.ApplyResources(this.label13, "label13");
			this.label13.Name = "label13";
			// 
			// ChNumberTextBox
			// 
			resources.ApplyResources(this.ChNumberTextBox, "ChNumberTextBox");
			this.ChNumberTextBox.Name = "ChNumberTextBox";
			// 
			// AdultChannelCheckBox1
			// 
			resources.ApplyResources(this.AdultChannelCheckBox1, "AdultChannelCheckBox1");
			this.AdultChannelCheckBox1.Name = "AdultChannelCheckBox1";
			this.AdultChannelCheckBox1.UseVisualStyleBackColor = true;
			// 
			// CanUpdateCheckBox1
			// 
			resources.ApplyResources(this.CanUpdateCheckBox1, "CanUpdateCheckBox1");
			this.CanUpdateCheckBox1.Name = "CanUpdateCheckBox1";
			this.CanUpdateCheckBox1.UseVisualStyleBackColor = true;
			// 
			// AvcCheckBox
			// 
			resources.ApplyResources(this.AvcCheckBox, "AvcCheckBox");
			this.AvcCheckBox.Name = "AvcCheckBox";
			this.AvcCheckBox.UseVisualStyleBackColor = true;
			// 
			// ScrambledCheckBox1
			// 
			resources.ApplyResources(this.ScrambledCheckBox1, "ScrambledCheckBox1");
			this.ScrambledCheckBox1.Name = "ScrambledCheckBox1";
			this.ScrambledCheckBox1.UseVisualStyleBackColor = true;
			// 
			// NidTextBox
			// 
			resources.ApplyResources(this.NidTextBox, "NidTextBox");
			this.NidTextBox.Name = "NidTextBox";
			this.NidTextBox.ReadOnly = true;
			// 
			// label12
			// 
			resources.ApplyResources(this.label12, "label12");
			this.label12.Name = "label12";
			// 
			// TidTextBox
			// 
			resources.ApplyResources(this.TidTextBox, "TidTextBox");
			this.TidTextBox.Name = "TidTextBox";
			this.TidTextBox.ReadOnly = true;
			// 
			// label11
			// 
			resources.ApplyResources(this.label11, "label11");
			this.label11.Name = "label11";
			// 
			// SidTextBox
			// 
			resources.ApplyResources(this.SidTextBox, "SidTextBox");
			this.SidTextBox.Name = "SidTextBox";
			// 
			// label10
			// 
			resources.ApplyResources(this.label10, "label10");
			this.label10.Name = "label10";
			// 
			// tabPage2
			// 
			this.tabPage2.Controls.Add(this.PidsListView);
			resources.ApplyResources(this.tabPage2, "tabPage2");
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.UseVisualStyleBackColor = true;
			// 
			// PidsListView
			// 
			this.PidsListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
			resources.ApplyResources(this.PidsListView, "PidsListView");
			this.PidsListView.FullRowSelect = true;
			this.PidsListView.GridLines = true;
			this.PidsListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.PidsListView.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("PidsListView.Items"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("PidsListView.Items1"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("PidsListView.Items2"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("PidsListView.Items3"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("PidsListView.Items4")))});
			this.PidsListView.LabelEdit = true;
			this.PidsListView.Name = "PidsListView";
			this.PidsListView.UseCompatibleStateImageBehavior = false;
			this.PidsListView.View = System.Windows.Forms.View.Details;
			// 
			// columnHeader1
			// 
			resources.ApplyResources(this.columnHeader1, "columnHeader1");
			// 
			// columnHeader2
			// 
			resources.ApplyResources(this.columnHeader2, "columnHeader2");
			// 
			// tabPage3
			// 
			this.tabPage3.Controls.Add(this.CaListView);
			resources.ApplyResources(this.tabPage3, "tabPage3");
			this.tabPage3.Name = "tabPage3";
			this.tabPage3.UseVisualStyleBackColor = true;
			// 
			// CaListView
			// 
			this.CaListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader5,
            this.columnHeader6,
            this.columnHeader7,
            this.columnHeader8});
			resources.ApplyResources(this.CaListView, "CaListView");
			this.CaListView.FullRowSelect = true;
			this.CaListView.GridLines = true;
			this.CaListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.CaListView.Name = "CaListView";
			this.CaListView.UseCompatibleStateImageBehavior = false;
			this.CaListView.View = System.Windows.Forms.View.Details;
			this.CaListView.DoubleClick += new System.EventHandler(this.CaListView_DoubleClick);
			// 
			// columnHeader5
			// 
			resources.ApplyResources(this.columnHeader5, "columnHeader5");
			// 
			// columnHeader6
			// 
			resources.ApplyResources(this.columnHeader6, "columnHeader6");
			// 
			// columnHeader7
			// 
			resources.ApplyResources(this.columnHeader7, "columnHeader7");
			// 
			// columnHeader8
			// 
			resources.ApplyResources(this.columnHeader8, "columnHeader8");
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.label9);
			this.groupBox1.Controls.Add(this.FECcomboBox);
			this.groupBox1.Controls.Add(this.DvbS2checkBox);
			this.groupBox1.Controls.Add(this.label8);
			this.groupBox1.Controls.Add(this.label5);
			this.groupBox1.Controls.Add(this.label4);
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.QamComboBox);
			this.groupBox1.Controls.Add(this.SymbolRateComboBox);
			this.groupBox1.Controls.Add(this.PolComboBox);
			this.groupBox1.Controls.Add(this.FreqTextBox);
			this.groupBox1.Controls.Add(this.ScanPointsComboBox);
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.TabStop = false;
			// 
			// label9
			// 
			resources.ApplyResources(this.label9, "label9");
			this.label9.Name = "label9";
			// 
			// FECcomboBox
			// 
			this.FECcomboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.FECcomboBox.FormattingEnabled = true;
			this.FECcomboBox.Items.AddRange(new object[] {
            resources.GetString("FECcomboBox.Items"),
            resources.GetString("FECcomboBox.Items1"),
            resources.GetString("FECcomboBox.Items2"),
            resources.GetString("FECcomboBox.Items3"),
            resources.GetString("FECcomboBox.Items4"),
            resources.GetString("FECcomboBox.Items5"),
            resources.GetString("FECcomboBox.Items6"),
            resources.GetString("FECcomboBox.Items7"),
            resources.GetString("FECcomboBox.Items8"),
            resources.GetString("FECcomboBox.Items9")});
			resources.ApplyResources(this.FECcomboBox, "FECcomboBox");
			this.FECcomboBox.Name = "FECcomboBox";
			// 
			// DvbS2checkBox
			// 
			resources.ApplyResources(this.DvbS2checkBox, "DvbS2checkBox");
			this.DvbS2checkBox.Name = "DvbS2checkBox";
			this.DvbS2checkBox.UseVisualStyleBackColor = true;
			// 
			// label8
			// 
			resources.ApplyResources(this.label8, "label8");
			this.label8.Name = "label8";
			// 
			// label5
			// 
			resources.ApplyResources(this.label5, "label5");
			this.label5.Name = "label5";
			// 
			// label4
			// 
			resources.ApplyResources(this.label4, "label4");
			this.label4.Name = "label4";
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// QamComboBox
			// 
			this.QamComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.QamComboBox.FormattingEnabled = true;
			this.QamComboBox.Items.AddRange(new object[] {
            resources.GetString("QamComboBox.Items"),
            resources.GetString("QamComboBox.Items1"),
            resources.GetString("QamComboBox.Items2"),
            resources.GetString("QamComboBox.Items3"),
            resources.GetString("QamComboBox.Items4")});
			resources.ApplyResources(this.QamComboBox, "QamComboBox");
			this.QamComboBox.Name = "QamComboBox";
			// 
			// SymbolRateComboBox
			// 
			this.SymbolRateComboBox.FormattingEnabled = true;
			resources.ApplyResources(this.SymbolRateComboBox, "SymbolRateComboBox");
			this.SymbolRateComboBox.Name = "SymbolRateComboBox";
			// 
			// PolComboBox
			// 
			this.PolComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.PolComboBox.FormattingEnabled = true;
			this.PolComboBox.Items.AddRange(new object[] {
            resources.GetString("PolComboBox.Items"),
            resources.GetString("PolComboBox.Items1")});
			resources.ApplyResources(this.PolComboBox, "PolComboBox");
			this.PolComboBox.Name = "PolComboBox";
			// 
			// FreqTextBox
			// 
			resources.ApplyResources(this.FreqTextBox, "FreqTextBox");
			this.FreqTextBox.Name = "FreqTextBox";
			// 
			// ScanPointsComboBox
			// 
			this.ScanPointsComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ScanPointsComboBox.FormattingEnabled = true;
			resources.ApplyResources(this.ScanPointsComboBox, "ScanPointsComboBox");
			this.ScanPointsComboBox.Name = "ScanPointsComboBox";
			this.ScanPointsComboBox.SelectedIndexChanged += new System.EventHandler(this.ScanPointsComboBox_SelectedIndexChanged);
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.AudioCHannelsComboBox);
			this.groupBox2.Controls.Add(this.button1);
			this.groupBox2.Controls.Add(this.AudioButton);
			this.groupBox2.Controls.Add(this.SubtitleLnComboBox);
			this.groupBox2.Controls.Add(this.AudioLngComboBox);
			resources.ApplyResources(this.groupBox2, "groupBox2");
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.TabStop = false;
			// 
			// AudioCHannelsComboBox
			// 
			this.AudioCHannelsComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.AudioCHannelsComboBox.FormattingEnabled = true;
			this.AudioCHannelsComboBox.Items.AddRange(new object[] {
            resources.GetString("AudioCHannelsComboBox.Items"),
            resources.GetString("AudioCHannelsComboBox.Items1"),
            resources.GetString("AudioCHannelsComboBox.Items2")});
			resources.ApplyResources(this.AudioCHannelsComboBox, "AudioCHannelsComboBox");
			this.AudioCHannelsComboBox.Name = "AudioCHannelsComboBox";
			// 
			// button1
			// 
			resources.ApplyResources(this.button1, "button1");
			this.button1.Name = "button1";
			this.button1.UseVisualStyleBackColor = true;
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// AudioButton
			// 
			resources.ApplyResources(this.AudioButton, "AudioButton");
			this.AudioButton.Name = "AudioButton";
			this.AudioButton.UseVisualStyleBackColor = true;
			this.AudioButton.Click += new System.EventHandler(this.AudioButton_Click);
			// 
			// SubtitleLnComboBox
			// 
			this.SubtitleLnComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.SubtitleLnComboBox.FormattingEnabled = true;
			resources.ApplyResources(this.SubtitleLnComboBox, "SubtitleLnComboBox");
			this.SubtitleLnComboBox.Name = "SubtitleLnComboBox";
			// 
			// AudioLngComboBox
			// 
			this.AudioLngComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.AudioLngComboBox.FormattingEnabled = true;
			resources.ApplyResources(this.AudioLngComboBox, "AudioLngComboBox");
			this.AudioLngComboBox.Name = "AudioLngComboBox";
			// 
			// CaptionTextBox
			// 
			resources.ApplyResources(this.CaptionTextBox, "CaptionTextBox");
			this.CaptionTextBox.Name = "CaptionTextBox";
			// 
			// NameText
			// 
			this.NameText.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			resources.ApplyResources(this.NameText, "NameText");
			this.NameText.Name = "NameText";
			// 
			// ProviderText
			// 
			this.ProviderText.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			resources.ApplyResources(this.ProviderText, "ProviderText");
			this.ProviderText.Name = "ProviderText";
			// 
			// NetworkText
			// 
			this.NetworkText.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			resources.ApplyResources(this.NetworkText, "NetworkText");
			this.NetworkText.Name = "NetworkText";
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// label6
			// 
			resources.ApplyResources(this.label6, "label6");
			this.label6.Name = "label6";
			// 
			// label7
			// 
			resources.ApplyResources(this.label7, "label7");
			this.label7.Name = "label7";
			// 
			// UpdateButton
			// 
			resources.ApplyResources(this.UpdateButton, "UpdateButton");
			this.UpdateButton.Name = "UpdateButton";
			this.UpdateButton.UseVisualStyleBackColor = true;
			this.UpdateButton.Click += new System.EventHandler(this.UpdateButton_Click);
			// 
			// ApplayButton
			// 
			resources.ApplyResources(this.ApplayButton, "ApplayButton");
			this.ApplayButton.Name = "ApplayButton";
			this.ApplayButton.UseVisualStyleBackColor = true;
			this.ApplayButton.Click += new System.EventHandler(this.ApplayButton_Click);
			// 
			// OKButton
			// 
			this.OKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			resources.ApplyResources(this.OKButton, "OKButton");
			this.OKButton.Name = "OKButton";
			this.OKButton.UseVisualStyleBackColor = true;
			this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
			// 
			// CanButton
			// 
			this.CanButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			resources.ApplyResources(this.CanButton, "CanButton");
			this.CanButton.Name = "CanButton";
			this.CanButton.UseVisualStyleBackColor = true;
			// 
			// ChannelPropertiesForm
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.CanButton);
			this.Controls.Add(this.OKButton);
			this.Controls.Add(this.ApplayButton);
			this.Controls.Add(this.UpdateButton);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.NetworkText);
			this.Controls.Add(this.ProviderText);
			this.Controls.Add(this.NameText);
			this.Controls.Add(this.CaptionTextBox);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.tabControl1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ChannelPropertiesForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.Shown += new System.EventHandler(this.ChannelPropertiesForm_Shown);
			this.tabControl1.ResumeLayout(false);
			this.tabPage1.ResumeLayout(false);
			this.tabPage1.PerformLayout();
			this.tabPage2.ResumeLayout(false);
			this.tabPage3.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.TabPage tabPage2;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.ComboBox FECcomboBox;
		private System.Windows.Forms.CheckBox DvbS2checkBox;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ComboBox QamComboBox;
		private System.Windows.Forms.ComboBox SymbolRateComboBox;
		private System.Windows.Forms.ComboBox PolComboBox;
		private System.Windows.Forms.TextBox FreqTextBox;
		private System.Windows.Forms.ComboBox ScanPointsComboBox;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.ComboBox AudioCHannelsComboBox;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Button AudioButton;
		private System.Windows.Forms.ComboBox SubtitleLnComboBox;
		private System.Windows.Forms.ComboBox AudioLngComboBox;
		private System.Windows.Forms.TextBox CaptionTextBox;
		private System.Windows.Forms.Label NameText;
		private System.Windows.Forms.Label ProviderText;
		private System.Windows.Forms.Label NetworkText;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.TextBox NidTextBox;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.TextBox TidTextBox;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.TextBox SidTextBox;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.TextBox ChNumberTextBox;
		private System.Windows.Forms.CheckBox AdultChannelCheckBox1;
		private System.Windows.Forms.CheckBox CanUpdateCheckBox1;
		private System.Windows.Forms.CheckBox AvcCheckBox;
		private System.Windows.Forms.CheckBox ScrambledCheckBox1;
		private System.Windows.Forms.ListView PidsListView;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.TabPage tabPage3;
		private System.Windows.Forms.ListView CaListView;
		private System.Windows.Forms.ColumnHeader columnHeader5;
		private System.Windows.Forms.ColumnHeader columnHeader6;
		private System.Windows.Forms.ColumnHeader columnHeader7;
		private System.Windows.Forms.ColumnHeader columnHeader8;
		private System.Windows.Forms.Button UpdateButton;
		private System.Windows.Forms.Button ApplayButton;
		private System.Windows.Forms.Button OKButton;
		private System.Windows.Forms.Button CanButton;

		/// <summary>
		/// The caller's channel object. It is written only by OKButton_Click, which Apply also
		/// calls, and it is the object Apply tunes to.
		/// </summary>
		private CChannel m_OldChannel = null;
		/// <summary>
		/// The tuner type whose symbol-rate presets are currently loaded in SymbolRateComboBox.
		/// </summary>
		private ETunerTypes m_LastType;
		private CChannel m_Channel = new CChannel();
		/// <summary>
		/// Working list of audio streams. m_CurrentAudio indexes into it, and -1 means none is
		/// selected.
		/// </summary>
		private ArrayList m_AudioPids = new ArrayList();
		private int m_CurrentAudio = -1;
		/// <summary>
		/// Working list of subtitle streams, with m_CurrentSubtile as its selected index (-1 for
		/// none).
		/// </summary>
		private ArrayList m_SubtilePids = new ArrayList();
		private int m_CurrentSubtile = -1;
		/// <summary>
		/// Streams that are neither listed audio nor listed subtitles, including CA entries. They
		/// are not shown for editing but are written back to the channel unchanged.
		/// </summary>
		private ArrayList m_OtherPids = new ArrayList();
		/// <summary>
		/// Holds the scan points in the same order as ScanPointsComboBox items, so a combo index is
		/// also an index into this list.
		/// </summary>
		private ArrayList m_ScanPoints = new ArrayList();

		/// <summary>
		/// Only the controls are built here. They stay empty until the Shown event fills them.
		/// </summary>
		public ChannelPropertiesForm(CChannel channel)
		{
			InitializeComponent();
			m_OldChannel = channel;
			// All edits go to a copy. The caller's channel changes only when OK or Apply copies
			// the copy back.
			m_Channel.Assign(channel, true);
		}
		/// <summary>
		/// Writes m_Channel into the controls. It is called from FillScanPoints and after a
		/// successful rescan. The language combo boxes are filled from the split lists, so
		/// SplitStreams must have run first.
		/// </summary>
		private void PutPropertiesToForm()
		{
			CaptionTextBox.Text = m_Channel.m_Caption;
			// The channel mask value is used directly as the index into the three resource items.
			AudioCHannelsComboBox.SelectedIndex = m_Channel.m_ChannelMask;
			DvbS2checkBox.Checked = m_Channel.m_bIsDVB_S2;
			FreqTextBox.Text = m_Channel.m_Frequency.ToString();
			// Symbol rate is held in symbols per second but edited in thousands. 27500000 shows as
			// 27500, and GetPropertiesFromForm multiplies by 1000 again.
			SymbolRateComboBox.Text = (m_Channel.m_SymbolRate / 1000).ToString();
			// Index 0 means horizontal and index 1 means vertical. GetPropertiesFromForm uses the
			// same mapping.
			PolComboBox.SelectedIndex = m_Channel.m_IsVertPol ? 1 : 0;
			// The FEC and QAM enum values are used directly as combo box indices, so the order of
			// the resource items must match the enum order.
			FECcomboBox.SelectedIndex = (int)m_Channel.m_FEC;
			QamComboBox.SelectedIndex = (int)m_Channel.m_Modulation;
			// SID is stored inside the channel ID, while TID and NID are plain fields. The NID and
			// TID boxes are read-only but are still parsed back on save.
			SidTextBox.Text = m_Channel.m_ID.m_SID.ToString();
			TidTextBox.Text = m_Channel.m_TID.ToString();
			NidTextBox.Text = m_Channel.m_NID.ToString();
			ScrambledCheckBox1.Checked = m_Channel.IsScrambled();
			AvcCheckBox.Checked = m_Channel.m_VideoFormat == EVideoFormatType.H264;
			CanUpdateCheckBox1.Checked = m_Channel.m_IsCanUpdate;
			AdultChannelCheckBox1.Checked = m_Channel.m_AdultChannel;
			ChNumberTextBox.Text = m_Channel.m_ChannelNumber.ToString();
			// The five PID rows are addressed by fixed position, matching the resource row order.
			PidsListView.Items[0].Text = m_Channel.m_PMT_PID.ToString();
			PidsListView.Items[1].Text = m_Channel.m_PCR_PID.ToString();
			PidsListView.Items[2].Text = m_Channel.m_VideoPID.ToString();
			PidsListView.Items[3].Text = m_Channel.m_TeletextPID.ToString();
			PidsListView.Items[4].Text = m_Channel.m_ECM_PID.ToString();

			FullAduioComboBox();
			FullSubtitleComboBox();
		}
		/// <summary>
		/// The reverse of PutPropertiesToForm. A non-numeric field makes Convert.ToInt32 throw
		/// FormatException partway through. Fields assigned before that point are already changed
		/// in m_Channel, but the caller's channel is untouched because the copy is only assigned
		/// back after success.
		/// </summary>
		private void GetPropertiesFromForm()
		{
			m_Channel.m_Caption = CaptionTextBox.Text;
			m_Channel.m_ChannelMask = (byte)AudioCHannelsComboBox.SelectedIndex;
			m_Channel.m_bIsDVB_S2 = DvbS2checkBox.Checked;
			m_Channel.m_Frequency = Convert.ToInt32(FreqTextBox.Text);
			// The displayed thousands are scaled back to symbols per second: 27500 becomes
			// 27500000.
			m_Channel.m_SymbolRate = Convert.ToInt32(SymbolRateComboBox.Text) * 1000;
			m_Channel.m_IsVertPol = PolComboBox.SelectedIndex == 1;
			m_Channel.m_FEC = (EFecValues)FECcomboBox.SelectedIndex;
			m_Channel.m_Modulation = (EModulationValues)QamComboBox.SelectedIndex;
			// The cast to ushort keeps the low 16 bits. For example, 70000 becomes 4464 (70000
			// minus 65536).
			m_Channel.m_ID.m_SID = (ushort)Convert.ToInt32(SidTextBox.Text);
			m_Channel.m_TID = (ushort)Convert.ToInt32(TidTextBox.Text);
			m_Channel.m_NID = (ushort)Convert.ToInt32(NidTextBox.Text);
			// The ID takes the chosen scan point (device, LNB, position) with the frequency and SID.
			if (ScanPointsComboBox.SelectedIndex >= 0)
			{
				// m_ScanPoints is parallel to the combo items, so the selected index picks the
				// matching scan point.
				ChFormat.CDynamicListFilterItem ScanPoit = (ChFormat.CDynamicListFilterItem)m_ScanPoints[ScanPointsComboBox.SelectedIndex];
				m_Channel.m_ID.m_DevID = ScanPoit.m_DeviceID;
				// Frequency and SID were assigned above, so this call is passed a channel that
				// already holds the edited values.
				m_Channel.m_ID.SetFromChannel(m_Channel, ScanPoit.m_Lnb, ScanPoit.m_Position);
			}
			m_Channel.SetScrambled(ScrambledCheckBox1.Checked);
			// Only H264 survives as its own value. A channel with any other video format shows
			// unchecked and is saved as MPEG.
			m_Channel.m_VideoFormat = AvcCheckBox.Checked ? EVideoFormatType.H264 : EVideoFormatType.MPEG;
			m_Channel.m_IsCanUpdate = CanUpdateCheckBox1.Checked;
			m_Channel.m_AdultChannel = AdultChannelCheckBox1.Checked;
			m_Channel.m_ChannelNumber = Convert.ToInt32(ChNumberTextBox.Text);

			m_Channel.m_PMT_PID = (ushort)Convert.ToInt32(PidsListView.Items[0].Text);
			m_Channel.m_PCR_PID = (ushort)Convert.ToInt32(PidsListView.Items[1].Text);
			m_Channel.m_VideoPID = (ushort)Convert.ToInt32(PidsListView.Items[2].Text);
			m_Channel.m_TeletextPID = (ushort)Convert.ToInt32(PidsListView.Items[3].Text);
			m_Channel.m_ECM_PID = (ushort)Convert.ToInt32(PidsListView.Items[4].Text);

			// Streams are rebuilt in a fixed order: audio first, then subtitles, then everything
			// else, including CA entries. The current-audio and current-subtitle indices are
			// remapped from list positions to positions in this combined array. Example: 2 audio,
			// 3 subtitles, current subtitle 1 gives m_CurrentSubtitle = 3.
			int Count = m_SubtilePids.Count + m_OtherPids.Count + m_AudioPids.Count;
			// Both are reset first so they stay -1 when no list entry is marked current.
			m_Channel.m_CurrentSubtitle = -1;
			m_Channel.m_CurrentAudio = -1;
			if (Count > 0)
			{
				m_Channel.m_LngStreams = new CChannelLngStream[Count];
				int Index = 0;
				for (int i = 0; i < m_AudioPids.Count; ++i)
				{
					CChannelLngStream LngStream = (CChannelLngStream)m_AudioPids[i];
					m_Channel.m_LngStreams[Index] = LngStream;
					if (m_CurrentAudio == i)
					{
						// Index is the position in the combined array, not in m_AudioPids.
						m_Channel.m_CurrentAudio = (sbyte)Index;
					}
					++Index;
				}
				for (int i = 0; i < m_SubtilePids.Count; ++i)
				{
					CChannelLngStream LngStream = (CChannelLngStream)m_SubtilePids[i];
					m_Channel.m_LngStreams[Index] = LngStream;
					if (m_CurrentSubtile == i)
					{
						m_Channel.m_CurrentSubtitle = (sbyte)Index;
					}
					++Index;
				}
				for (int i = 0; i < m_OtherPids.Count; ++i)
				{
					// Other streams, including CA entries, keep their relative order from the
					// original array.
					m_Channel.m_LngStreams[Index] = (CChannelLngStream)m_OtherPids[i];
					++Index;
				}
			}
			else
			{
				// With no streams at all the array is set to null rather than left empty, matching
				// the null check used when the form is shown.
				m_Channel.m_LngStreams = null;
			}
		}
		/// <summary>
		/// Rebuilds the audio combo from m_AudioPids and reselects m_CurrentAudio. The index must
		/// be -1 or below the item count.
		/// </summary>
		private void FullAduioComboBox()
		{
			AudioLngComboBox.Items.Clear();
			foreach(CChannelLngStream item in m_AudioPids)
			{
				switch (item.m_StreamType)
				{
					case EStreamTypes.Audio when item.m_SubType == (sbyte)EAudioSubTypes.MPEG:
						// When the stream has no language, the fallback label is "lng " plus the
						// item's 1-based position. Audio types other than MPEG-2 and AC3 get no
						// entry, which would misalign combo box indices with m_AudioPids.
						AudioLngComboBox.Items.Add(String.Format("{0}  (pid: {1})", item.m_LanguageID.GetLanguage("lng " + (AudioLngComboBox.Items.Count + 1).ToString()), item.m_Pid));
						break;
					case EStreamTypes.Audio when item.m_SubType == (sbyte)EAudioSubTypes.AC3:
						AudioLngComboBox.Items.Add(String.Format("AC3  (pid: {0})", item.m_Pid));
						break;
				}
			}
			// Setting -1 leaves the combo with no selection.
			AudioLngComboBox.SelectedIndex = m_CurrentAudio;
		}
		/// <summary>
		/// Rebuilds the subtitle combo from m_SubtilePids and reselects m_CurrentSubtile, under the
		/// same index rule as the audio combo.
		/// </summary>
		private void FullSubtitleComboBox()
		{
			SubtitleLnComboBox.Items.Clear();
			foreach (CChannelLngStream item in m_SubtilePids)
			{
				switch (item.m_StreamType)
				{
					case EStreamTypes.Subtitle when item.m_SubType == (sbyte)ESubtitleSubTypes.Bitmap:
						// As with audio, only these two subtitle types are listed. Teletext
						// subtitles show the page instead of the PID.
						SubtitleLnComboBox.Items.Add(String.Format("{0} (pid: {1})", item.m_LanguageID.GetLanguage("lng " + (SubtitleLnComboBox.Items.Count + 1).ToString()), item.m_Pid));
						break;
					case EStreamTypes.Subtitle when item.m_SubType == (sbyte)ESubtitleSubTypes.Teletext:
						// A teletext subtitle's page comes from GetChannelNumber on the stream.
						SubtitleLnComboBox.Items.Add(String.Format("{0} (page: {1})", item.m_LanguageID.GetLanguage("lng " + (SubtitleLnComboBox.Items.Count + 1).ToString()), item.GetChannelNumber()));
						break;
				}
			}
			SubtitleLnComboBox.SelectedIndex = m_CurrentSubtile;
		}

		/// <summary>
		/// Filling happens on Shown rather than in the constructor. The three name labels are
		/// display-only and are never read back.
		/// </summary>
		private void ChannelPropertiesForm_Shown(object sender, EventArgs e)
		{
			NameText.Text = m_Channel.m_ServiceLabel;
			ProviderText.Text = m_Channel.m_ProviderName;
			NetworkText.Text = m_Channel.m_NetworkName;

			SplitStreams();
			FillScanPoints();
		}
		/// <summary>
		/// Rebuilds the three working lists and the CA view from m_Channel.m_LngStreams. Clearing
		/// everything first means it can run again after a rescan without duplicating entries.
		/// </summary>
		private void SplitStreams()
		{
			m_AudioPids.Clear();
			m_SubtilePids.Clear();
			m_OtherPids.Clear();
			CaListView.Items.Clear();
			m_CurrentAudio = -1;
			m_CurrentSubtile = -1;
			// This splits the channel's combined stream array into separate audio, subtitle and
			// other lists. The selected audio and subtitle positions are translated from array
			// indices to indices within each list, the reverse of what GetPropertiesFromForm does.
			if (m_Channel.m_LngStreams != null)
			{
				int CurrentIndex = 0;
				foreach (CChannelLngStream LngStream in m_Channel.m_LngStreams)
				{
					switch (LngStream.m_StreamType)
					{
						case EStreamTypes.Audio when LngStream.m_SubType == (sbyte)EAudioSubTypes.AC3:
							m_AudioPids.Add(LngStream);
							if (CurrentIndex == m_Channel.m_CurrentAudio)
							{
								m_CurrentAudio = m_AudioPids.Count - 1;
							}
							break;
						case EStreamTypes.Audio when LngStream.m_SubType == (sbyte)EAudioSubTypes.MPEG:
							m_AudioPids.Add(LngStream);
							if (CurrentIndex == m_Channel.m_CurrentAudio)
							{
								m_CurrentAudio = m_AudioPids.Count - 1;
							}
							break;
						case EStreamTypes.Subtitle when LngStream.m_SubType == (sbyte)ESubtitleSubTypes.Bitmap:
							m_SubtilePids.Add(LngStream);
							if (CurrentIndex == m_Channel.m_CurrentSubtitle)
							{
								m_CurrentSubtile = m_SubtilePids.Count - 1;
							}
							break;
						case EStreamTypes.Subtitle when LngStream.m_SubType == (sbyte)ESubtitleSubTypes.Teletext:
							m_SubtilePids.Add(LngStream);
							if (CurrentIndex == m_Channel.m_CurrentSubtitle)
							{
								m_CurrentSubtile = m_SubtilePids.Count - 1;
							}
							break;
						case EStreamTypes.CaSystem:
							{
								// The CA row columns are the CA type in hex, the ECM as decimal
								// and hex, the EMM in hex, and the padded provider ID. For
								// example, ECM 500 is shown as "500 (0x1F4)".
								ListViewItem Item = CaListView.Items.Add(String.Format("0x{0:X}", LngStream.GetCaType()));
								Item.SubItems.Add(String.Format("{0} (0x{1:X})", LngStream.GetECM(), LngStream.GetECM()));
								Item.SubItems.Add(String.Format("0x{0:X}", LngStream.GetEMM()));

								String HexProviderID = String.Format("{0:X}", LngStream.GetProviderID());
								int ZeroCount = 4;
								// Only the high byte selects the width. CA type 0x0500 and 0x05FF
								// both mask to 0x500, and 0x0B00 matches neither case.
								switch (LngStream.GetCaType() & 0xFF00)
								{
									case 0x500:
										ZeroCount = 6;
										break;
									case 0x1700:
										ZeroCount = 2;
										break;
								}
								ZeroCount = ZeroCount - HexProviderID.Length;
								if (ZeroCount < 0)
								{
									ZeroCount = 0;
								}
								// Provider ID is left-padded to a width chosen by the CA system's
								// high byte: 6 hex digits when (CaType & 0xFF00) is 0x500, 2 when
								// it is 0x1700, else 4. Example: ID 0x1A with width 6 gives
								// "00001A". An ID longer than the width is shown unpadded, since
								// the pad count is clamped at 0.
								Item.SubItems.Add("00000000".Substring(0, ZeroCount) + HexProviderID);

								// The raw ECM value is stored in the Tag so a double-click can
								// copy it into the ECM PID row without reparsing the displayed
								// text.
								Item.Tag = LngStream.GetECM();

								m_OtherPids.Add(LngStream);
							}
							break;
						default:
							// Any other type lands here, including audio or subtitle streams whose
							// subtype is not one of the listed four. So they are kept on save but
							// never appear in the language combos.
							m_OtherPids.Add(LngStream);
							break;
					}
					// The counter advances for every stream, CA and other included, so it stays
					// equal to the array position that m_CurrentAudio and m_CurrentSubtitle refer
					// to.
					++CurrentIndex;
				}
			}
		}
		/// <summary>
		/// Loads the scan points into m_ScanPoints and the combo, picks one, and then fills the
		/// rest of the form.
		/// </summary>
		private void FillScanPoints()
		{
			// The scan point whose device, LNB and satellite position all match the channel is
			// preselected. If none matches, the first one is used. The index stays -1 only when
			// there are no scan points.
			CManager.Manager.GetScanPoints(default(ChFormat.CDynamicListFilterItem), m_ScanPoints);
			int SelectedIndex = -1;
			for (int i = 0; i < m_ScanPoints.Count; ++i)
			{
				ChFormat.CDynamicListFilterItem ScanPoit = (ChFormat.CDynamicListFilterItem)m_ScanPoints[i];
				ScanPointsComboBox.Items.Add(CManager.Manager.GetScanPointName(ScanPoit));

				// The loop does not stop at a match, so when several scan points match, the last
				// one wins.
				if (m_Channel != null && 
					m_Channel.m_ID.m_DevID.Compare2(ScanPoit.m_DeviceID) == 0 &&
					m_Channel.m_ID.GetLnb2() == ScanPoit.m_Lnb &&
					m_Channel.m_ID.GetPosition2() == ScanPoit.m_Position	)
				{
					SelectedIndex = i;
				}
			}
			if (SelectedIndex < 0 && m_ScanPoints.Count > 0)
			{
				SelectedIndex = 0;
			}
			// Changing the index raises SelectedIndexChanged. That enables the controls and loads
			// the symbol-rate presets before PutPropertiesToForm writes the symbol rate text.
			ScanPointsComboBox.SelectedIndex = SelectedIndex;

			// This must run after the stream lists are split, because filling the language combo
			// boxes reads m_AudioPids and m_SubtilePids and the current indices.
			PutPropertiesToForm();

		}
		/// <summary>
		/// Reads the form into the channel; a field that is no number is reported and gives false.
		/// </summary>
		private bool ReadPropertiesFromForm()
		{
			try
			{
				GetPropertiesFromForm();
				return true;
			}
			catch (FormatException)
			{
				// The dialog uses the form's own title as its caption.
				MessageBox.Show(this, "Please enter a valid number.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return false;
			}
		}
		/// <summary>
		/// The button's DialogResult is OK, so the form's result is already OK when this runs.
		/// Resetting it to None keeps the dialog open so the user can correct the field.
		/// </summary>
		private void OKButton_Click(object sender, EventArgs e)
		{
			if (!ReadPropertiesFromForm())
			{
				DialogResult = DialogResult.None;
				return;
			}
			// From here the caller's channel holds the edits. m_Channel remains a separate copy,
			// so later edits reach the caller only on the next OK or Apply.
			m_OldChannel.Assign(m_Channel, true);
			// The list is re-sorted before saving because the edit may have changed fields the
			// sort order depends on.
			ChannelList.List.Sort();
			ChannelList.List.Save();
		}		
		/// <summary>
		/// Enables only the controls that fit the selected tuner type. DVB-S enables polarization,
		/// FEC and DVB-S2. DVB-C enables QAM. Frequency and symbol rate are enabled for DVB-S,
		/// DVB-C and DVB-T, and any other type disables all of them. Disabled controls are still
		/// read by GetPropertiesFromForm.
		/// </summary>
		private void ScanPointsComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			ChFormat.CDynamicListFilterItem ScanPoit = (ChFormat.CDynamicListFilterItem)m_ScanPoints[ScanPointsComboBox.SelectedIndex];

			bool UseSymbolRate = ScanPoit.m_DeviceID.m_Type == ETunerTypes.DVB_S || 
				ScanPoit.m_DeviceID.m_Type == ETunerTypes.DVB_C || ScanPoit.m_DeviceID.m_Type == ETunerTypes.DVB_T;
			QamComboBox.Enabled = ScanPoit.m_DeviceID.m_Type == ETunerTypes.DVB_C;
			PolComboBox.Enabled = ScanPoit.m_DeviceID.m_Type == ETunerTypes.DVB_S;
			FreqTextBox.Enabled = UseSymbolRate;
			FECcomboBox.Enabled = ScanPoit.m_DeviceID.m_Type == ETunerTypes.DVB_S;
			DvbS2checkBox.Enabled = ScanPoit.m_DeviceID.m_Type == ETunerTypes.DVB_S;
			SymbolRateComboBox.Enabled = UseSymbolRate;

			// The symbol-rate presets are rebuilt only when the tuner type changes, so text the
			// user has typed survives switching between scan points of the same type. Satellite is
			// the fallback list.
			if (UseSymbolRate && ScanPoit.m_DeviceID.m_Type != m_LastType)
			{
				// The presets are in thousands, matching the displayed symbol rate.
				int[] SymRateForSat = { 27500, 22000, 21995, 20000, 17180, 13846, 8000, 7804, 6900, 6857, 6111, 6100, 5998, 5632, 4445, 4398, 4000, 3998, 3100, 1365 };
				int[] SymRateForTer = { 8000, 7000, 6000 };
				int[] SymRateForCab = { 6950, 6900, 6875, 5900 };
				int[] SymRateForCurent = SymRateForSat;

				m_LastType = ScanPoit.m_DeviceID.m_Type;
				switch (ScanPoit.m_DeviceID.m_Type)
				{
					case ETunerTypes.DVB_C:
						SymRateForCurent = SymRateForCab;
						break;
					case ETunerTypes.DVB_T:
						SymRateForCurent = SymRateForTer;
						break;
				}
				SymbolRateComboBox.Items.Clear();
				foreach (int SymRate in SymRateForCurent)
				{
					SymbolRateComboBox.Items.Add(SymRate.ToString());
				}
			}
		}
		/// <summary>
		/// Edits the audio list in LngListForm, opened with true. The working list is replaced only
		/// on OK, so Cancel leaves list and selection unchanged.
		/// </summary>
		private void AudioButton_Click(object sender, EventArgs e)
		{
			LngListForm Form = new LngListForm(true);
			Form.m_LngList.AddRange(m_AudioPids);
			int CheckedPid = -1;
			// The selection is remembered by PID, not by index, because the language dialog may
			// reorder or remove entries. If that PID is gone afterwards, the selection becomes -1.
			if (m_AudioPids.Count > 0 && AudioLngComboBox.SelectedIndex >= 0)
			{
				// The selected combo index is used as an index into m_AudioPids.
				CheckedPid = ((CChannelLngStream)m_AudioPids[AudioLngComboBox.SelectedIndex]).m_Pid;
			}
			if (Form.ShowDialog() == DialogResult.OK)
			{
				m_AudioPids.Clear();
				m_AudioPids.AddRange(Form.m_LngList);
				int SelectedIndex = -1;
				for (int i = 0; i < m_AudioPids.Count; ++i)
				{
					// With duplicate PIDs, the last matching entry becomes the selection.
					if (((CChannelLngStream)m_AudioPids[i]).m_Pid == CheckedPid)
					{
						SelectedIndex = i;
					}
				}
				m_CurrentAudio = SelectedIndex;
				FullAduioComboBox();
			}
		}

		/// <summary>
		/// The subtitle counterpart of AudioButton_Click. It opens LngListForm with false and keeps
		/// the subtitle selection by PID in the same way.
		/// </summary>
		private void button1_Click(object sender, EventArgs e)
		{
			LngListForm Form = new LngListForm(false);
			Form.m_LngList.AddRange(m_SubtilePids);
			int CheckedPid = -1;
			if (m_SubtilePids.Count > 0 && SubtitleLnComboBox.SelectedIndex >= 0)
			{
				CheckedPid = ((CChannelLngStream)m_SubtilePids[SubtitleLnComboBox.SelectedIndex]).m_Pid;
			}
			if (Form.ShowDialog() == DialogResult.OK)
			{
				m_SubtilePids.Clear();
				m_SubtilePids.AddRange(Form.m_LngList);
				int SelectedIndex = -1;
				for (int i = 0; i < m_SubtilePids.Count; ++i)
				{
					if (((CChannelLngStream)m_SubtilePids[i]).m_Pid == CheckedPid)
					{
						SelectedIndex = i;
					}
				}
				m_CurrentSubtile = SelectedIndex;
				FullSubtitleComboBox();
			}
		}

		private void CaListView_DoubleClick(object sender, EventArgs e)
		{
			// The handler does nothing unless exactly one CA row is selected.
			if (CaListView.SelectedItems.Count != 1)
			{
				return;
			}
			int ECM = (int)CaListView.SelectedItems[0].Tag;
			// The ECM value is narrowed to 16 bits, and the PID row text is refreshed so the
			// read-back below keeps it.
			m_Channel.m_ECM_PID = (ushort)ECM;
			PidsListView.Items[4].Text = m_Channel.m_ECM_PID.ToString();

			// The whole form is read back before notifying plugins, so they see every pending edit
			// and not just the new ECM PID.
			if (!ReadPropertiesFromForm())
				return;
			Modules.UpdateChannelForPlugins(m_Channel);
		}

		/// <summary>
		/// Rescans the transponder described by the current controls on the selected scan point's
		/// device. It returns silently if there is no scan point, no matching device object, or the
		/// frequency or symbol rate is not a number.
		/// </summary>
		private void UpdateButton_Click(object sender, EventArgs e)
		{
			if (ScanPointsComboBox.SelectedIndex < 0)
			{
				return;
			}
			ChFormat.CDynamicListFilterItem ScanPoit = (ChFormat.CDynamicListFilterItem)m_ScanPoints[ScanPointsComboBox.SelectedIndex];
			CDiseqTreeItem Object = CManager.Manager.FindObjectForScanPoint(ScanPoit);
			if (Object == null)
			{
				return;
			}
			CTransponderInfo TpInfo = new CTransponderInfo();
			TpInfo.m_bDVB_S2 = DvbS2checkBox.Checked;
			TpInfo.m_DeviceID = ScanPoit.m_DeviceID;
			TpInfo.m_FEC = (EFecValues)FECcomboBox.SelectedIndex;
			try
			{
				TpInfo.m_Frequency = Convert.ToInt32(FreqTextBox.Text);
				// As in GetPropertiesFromForm, the displayed thousands are scaled to symbols per
				// second.
				TpInfo.m_SymbolRate = Convert.ToInt32(SymbolRateComboBox.Text) * 1000;
			}
			catch (FormatException)
			{
				MessageBox.Show(this, "Please enter a valid number.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			TpInfo.m_IsVertPol = PolComboBox.SelectedIndex == 1;
			TpInfo.m_Modulation = (EModulationValues)QamComboBox.SelectedIndex;

			// The current channel is passed in as the scan target. It is overwritten only when the
			// scan succeeds, and the environment is torn down either way.
			CScanner Scanner = new CScanner(false, false, false);
			Scanner.CreateEnvironment(Object);
			ArrayList Channels = new ArrayList();
			Channels.Add(m_Channel);
			if (Scanner.ScanTrasponder(TpInfo, Channels))
			{
				// On success, the stream lists and all controls are rebuilt from the scanned
				// channel. Any unsaved edits in the form or the language lists are replaced.
				m_Channel.Assign((CChannel)Channels[0], true);
				SplitStreams();
				PutPropertiesToForm();
			}
			// The environment is destroyed whether or not the scan succeeded.
			Scanner.DestroyEnvironment();
		}

		private void ApplayButton_Click(object sender, EventArgs e)
		{
			// Apply saves exactly as OK does, then tunes to the original, caller-owned channel
			// object, which now holds the edited values.
			OKButton_Click(null, null);
			// Without a selected scan point, Apply still saves but does not tune.
			if (ScanPointsComboBox.SelectedIndex < 0)
			{
				return;
			}
			ChFormat.CDynamicListFilterItem ScanPoit = (ChFormat.CDynamicListFilterItem)m_ScanPoints[ScanPointsComboBox.SelectedIndex];
			CDiseqTreeItem Object = CManager.Manager.FindObjectForScanPoint(ScanPoit);
			Engine.SetChannel(m_OldChannel, Object);
		}
	}
}
