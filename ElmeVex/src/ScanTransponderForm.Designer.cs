using MinoBex;
namespace ElmeVex
{
    partial class ScanTransponderForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ScanTransponderForm));
            this.LevelProgressBar = new System.Windows.Forms.ProgressBar();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label9 = new System.Windows.Forms.Label();
            this.FECcomboBox = new System.Windows.Forms.ComboBox();
            this.DvbS2checkBox = new System.Windows.Forms.CheckBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.QamComboBox = new System.Windows.Forms.ComboBox();
            this.SymbolRateComboBox = new System.Windows.Forms.ComboBox();
            this.PolComboBox = new System.Windows.Forms.ComboBox();
            this.FreqTextBox = new System.Windows.Forms.TextBox();
            this.TransponderListComboBox = new System.Windows.Forms.ComboBox();
            this.ScanPointsComboBox = new System.Windows.Forms.ComboBox();
            this.QualityProgressBar = new System.Windows.Forms.ProgressBar();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.listView = new System.Windows.Forms.ListView();
            this.NameColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.ProviderColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.LockButton = new System.Windows.Forms.Button();
            this.ScanButton = new System.Windows.Forms.Button();
            this.ClearButton = new System.Windows.Forms.Button();
            this.OkButton = new System.Windows.Forms.Button();
            this.CanButton = new System.Windows.Forms.Button();
            this.SignalTimer = new System.Windows.Forms.Timer(this.components);
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // LevelProgressBar
            // 
            resources.ApplyResources(this.LevelProgressBar, "LevelProgressBar");
            this.LevelProgressBar.Name = "LevelProgressBar";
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
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.QamComboBox);
            this.groupBox1.Controls.Add(this.SymbolRateComboBox);
            this.groupBox1.Controls.Add(this.PolComboBox);
            this.groupBox1.Controls.Add(this.FreqTextBox);
            this.groupBox1.Controls.Add(this.TransponderListComboBox);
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
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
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
            // TransponderListComboBox
            // 
            this.TransponderListComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.TransponderListComboBox.FormattingEnabled = true;
            resources.ApplyResources(this.TransponderListComboBox, "TransponderListComboBox");
            this.TransponderListComboBox.Name = "TransponderListComboBox";
            this.TransponderListComboBox.SelectedIndexChanged += new System.EventHandler(this.TransponderListComboBox_SelectedIndexChanged);
            // 
            // ScanPointsComboBox
            // 
            this.ScanPointsComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ScanPointsComboBox.FormattingEnabled = true;
            resources.ApplyResources(this.ScanPointsComboBox, "ScanPointsComboBox");
            this.ScanPointsComboBox.Name = "ScanPointsComboBox";
            this.ScanPointsComboBox.SelectedIndexChanged += new System.EventHandler(this.ScanPointsComboBox_SelectedIndexChanged);
            // 
            // QualityProgressBar
            // 
            resources.ApplyResources(this.QualityProgressBar, "QualityProgressBar");
            this.QualityProgressBar.Name = "QualityProgressBar";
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
            // listView
            // 
            this.listView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.NameColumnHeader,
            this.ProviderColumnHeader});
            this.listView.FullRowSelect = true;
            this.listView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            resources.ApplyResources(this.listView, "listView");
            this.listView.Name = "listView";
            this.listView.UseCompatibleStateImageBehavior = false;
            this.listView.View = System.Windows.Forms.View.Details;
            // 
            // NameColumnHeader
            // 
            resources.ApplyResources(this.NameColumnHeader, "NameColumnHeader");
            // 
            // ProviderColumnHeader
            // 
            resources.ApplyResources(this.ProviderColumnHeader, "ProviderColumnHeader");
            // 
            // LockButton
            // 
            resources.ApplyResources(this.LockButton, "LockButton");
            this.LockButton.Name = "LockButton";
            this.LockButton.UseVisualStyleBackColor = true;
            this.LockButton.Click += new System.EventHandler(this.LockButton_Click);
            // 
            // ScanButton
            // 
            resources.ApplyResources(this.ScanButton, "ScanButton");
            this.ScanButton.Name = "ScanButton";
            this.ScanButton.UseVisualStyleBackColor = true;
            this.ScanButton.Click += new System.EventHandler(this.ScanButton_Click);
            // 
            // ClearButton
            // 
            resources.ApplyResources(this.ClearButton, "ClearButton");
            this.ClearButton.Name = "ClearButton";
            this.ClearButton.UseVisualStyleBackColor = true;
            this.ClearButton.Click += new System.EventHandler(this.ClearButton_Click);
            // 
            // OkButton
            // 
            this.OkButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.OkButton, "OkButton");
            this.OkButton.Name = "OkButton";
            this.OkButton.UseVisualStyleBackColor = true;
            // 
            // CanButton
            // 
            this.CanButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.CanButton, "CanButton");
            this.CanButton.Name = "CanButton";
            this.CanButton.UseVisualStyleBackColor = true;
            // 
            // SignalTimer
            // 
            this.SignalTimer.Enabled = true;
            this.SignalTimer.Interval = 500;
            this.SignalTimer.Tick += new System.EventHandler(this.SignalTimer_Tick);
            // 
            // ScanTransponderForm
            // 
            this.AcceptButton = this.OkButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.CanButton;
            this.Controls.Add(this.CanButton);
            this.Controls.Add(this.OkButton);
            this.Controls.Add(this.ClearButton);
            this.Controls.Add(this.ScanButton);
            this.Controls.Add(this.LockButton);
            this.Controls.Add(this.listView);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.QualityProgressBar);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.LevelProgressBar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ScanTransponderForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Shown += new System.EventHandler(this.ScanTransponderForm_Shown);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ProgressBar LevelProgressBar;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ComboBox QamComboBox;
        private System.Windows.Forms.ComboBox SymbolRateComboBox;
        private System.Windows.Forms.ComboBox PolComboBox;
        private System.Windows.Forms.TextBox FreqTextBox;
        private System.Windows.Forms.ComboBox TransponderListComboBox;
        private System.Windows.Forms.ComboBox ScanPointsComboBox;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ProgressBar QualityProgressBar;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ListView listView;
        public System.Windows.Forms.ColumnHeader NameColumnHeader;
        private System.Windows.Forms.ColumnHeader ProviderColumnHeader;
        private System.Windows.Forms.Button LockButton;
        private System.Windows.Forms.Button ScanButton;
        private System.Windows.Forms.Button ClearButton;
        private System.Windows.Forms.Button OkButton;
        private System.Windows.Forms.Button CanButton;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.ComboBox FECcomboBox;
        private System.Windows.Forms.CheckBox DvbS2checkBox;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Timer SignalTimer;
        private ETunerTypes m_LastType;

        private CChannel m_CurrentChanne;
    }
}
