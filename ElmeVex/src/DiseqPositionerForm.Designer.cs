namespace ElmeVex
{
    partial class DiseqPositionerForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DiseqPositionerForm));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.TextBox = new System.Windows.Forms.TextBox();
            this.WestButton = new System.Windows.Forms.Button();
            this.StopButton = new System.Windows.Forms.Button();
            this.EastButton = new System.Windows.Forms.Button();
            this.StoreButton = new System.Windows.Forms.Button();
            this.GotoButton = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.WestLimitButton = new System.Windows.Forms.Button();
            this.ResetLimitButton = new System.Windows.Forms.Button();
            this.EastLimitButton = new System.Windows.Forms.Button();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.LongitudeTextBox = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.LatitudeTextBox = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.CityListComboBox = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.EnableUsalsCheckBox = new System.Windows.Forms.CheckBox();
            this.CanButton = new System.Windows.Forms.Button();
            this.OkButton = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.TextBox);
            this.groupBox1.Controls.Add(this.WestButton);
            this.groupBox1.Controls.Add(this.StopButton);
            this.groupBox1.Controls.Add(this.EastButton);
            this.groupBox1.Controls.Add(this.StoreButton);
            this.groupBox1.Controls.Add(this.GotoButton);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // TextBox
            // 
            resources.ApplyResources(this.TextBox, "TextBox");
            this.TextBox.Name = "TextBox";
            // 
            // WestButton
            // 
            resources.ApplyResources(this.WestButton, "WestButton");
            this.WestButton.Name = "WestButton";
            this.WestButton.UseVisualStyleBackColor = true;
            this.WestButton.Click += new System.EventHandler(this.WestButton_Click);
            // 
            // StopButton
            // 
            resources.ApplyResources(this.StopButton, "StopButton");
            this.StopButton.Name = "StopButton";
            this.StopButton.UseVisualStyleBackColor = true;
            this.StopButton.Click += new System.EventHandler(this.StopButton_Click);
            // 
            // EastButton
            // 
            resources.ApplyResources(this.EastButton, "EastButton");
            this.EastButton.Name = "EastButton";
            this.EastButton.UseVisualStyleBackColor = true;
            this.EastButton.Click += new System.EventHandler(this.EastButton_Click);
            // 
            // StoreButton
            // 
            resources.ApplyResources(this.StoreButton, "StoreButton");
            this.StoreButton.Name = "StoreButton";
            this.StoreButton.UseVisualStyleBackColor = true;
            this.StoreButton.Click += new System.EventHandler(this.StoreButton_Click);
            // 
            // GotoButton
            // 
            resources.ApplyResources(this.GotoButton, "GotoButton");
            this.GotoButton.Name = "GotoButton";
            this.GotoButton.UseVisualStyleBackColor = true;
            this.GotoButton.Click += new System.EventHandler(this.GotoButton_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.WestLimitButton);
            this.groupBox2.Controls.Add(this.ResetLimitButton);
            this.groupBox2.Controls.Add(this.EastLimitButton);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // WestLimitButton
            // 
            resources.ApplyResources(this.WestLimitButton, "WestLimitButton");
            this.WestLimitButton.Name = "WestLimitButton";
            this.WestLimitButton.UseVisualStyleBackColor = true;
            this.WestLimitButton.Click += new System.EventHandler(this.WestLimitButton_Click);
            // 
            // ResetLimitButton
            // 
            resources.ApplyResources(this.ResetLimitButton, "ResetLimitButton");
            this.ResetLimitButton.Name = "ResetLimitButton";
            this.ResetLimitButton.UseVisualStyleBackColor = true;
            this.ResetLimitButton.Click += new System.EventHandler(this.ResetLimitButton_Click);
            // 
            // EastLimitButton
            // 
            resources.ApplyResources(this.EastLimitButton, "EastLimitButton");
            this.EastLimitButton.Name = "EastLimitButton";
            this.EastLimitButton.UseVisualStyleBackColor = true;
            this.EastLimitButton.Click += new System.EventHandler(this.EastLimitButton_Click);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.LongitudeTextBox);
            this.groupBox3.Controls.Add(this.label3);
            this.groupBox3.Controls.Add(this.LatitudeTextBox);
            this.groupBox3.Controls.Add(this.label2);
            this.groupBox3.Controls.Add(this.CityListComboBox);
            this.groupBox3.Controls.Add(this.label1);
            this.groupBox3.Controls.Add(this.EnableUsalsCheckBox);
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // LongitudeTextBox
            // 
            resources.ApplyResources(this.LongitudeTextBox, "LongitudeTextBox");
            this.LongitudeTextBox.Name = "LongitudeTextBox";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // LatitudeTextBox
            // 
            resources.ApplyResources(this.LatitudeTextBox, "LatitudeTextBox");
            this.LatitudeTextBox.Name = "LatitudeTextBox";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // CityListComboBox
            // 
            this.CityListComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CityListComboBox.FormattingEnabled = true;
            resources.ApplyResources(this.CityListComboBox, "CityListComboBox");
            this.CityListComboBox.Name = "CityListComboBox";
            this.CityListComboBox.SelectedIndexChanged += new System.EventHandler(this.CityListComboBox_SelectedIndexChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // EnableUsalsCheckBox
            // 
            resources.ApplyResources(this.EnableUsalsCheckBox, "EnableUsalsCheckBox");
            this.EnableUsalsCheckBox.Name = "EnableUsalsCheckBox";
            this.EnableUsalsCheckBox.UseVisualStyleBackColor = true;
            this.EnableUsalsCheckBox.CheckedChanged += new System.EventHandler(this.EnableUsalsCheckBox_CheckedChanged);
            // 
            // CanButton
            // 
            this.CanButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.CanButton, "CanButton");
            this.CanButton.Name = "CanButton";
            this.CanButton.UseVisualStyleBackColor = true;
            // 
            // OkButton
            // 
            this.OkButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.OkButton, "OkButton");
            this.OkButton.Name = "OkButton";
            this.OkButton.UseVisualStyleBackColor = true;
            this.OkButton.Click += new System.EventHandler(this.OkButton_Click);
            // 
            // DiseqPositionerForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.OkButton);
            this.Controls.Add(this.CanButton);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DiseqPositionerForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Shown += new System.EventHandler(this.DiseqPositionerForm_Shown);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button StoreButton;
        private System.Windows.Forms.Button GotoButton;
        private System.Windows.Forms.TextBox TextBox;
        private System.Windows.Forms.Button WestButton;
        private System.Windows.Forms.Button StopButton;
        private System.Windows.Forms.Button EastButton;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button WestLimitButton;
        private System.Windows.Forms.Button ResetLimitButton;
        private System.Windows.Forms.Button EastLimitButton;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.CheckBox EnableUsalsCheckBox;
        private System.Windows.Forms.TextBox LongitudeTextBox;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox LatitudeTextBox;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox CityListComboBox;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button CanButton;
        private System.Windows.Forms.Button OkButton;
    }
}
