namespace ElmeVex
{
    partial class CableTrListForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CableTrListForm));
            this.OkButton = new System.Windows.Forms.Button();
            this.CanButton = new System.Windows.Forms.Button();
            this.ComboBox = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // OkButton
            // 
            this.OkButton.AccessibleDescription = null;
            this.OkButton.AccessibleName = null;
            resources.ApplyResources(this.OkButton, "OkButton");
            this.OkButton.BackgroundImage = null;
            this.OkButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OkButton.Font = null;
            this.OkButton.Name = "OkButton";
            this.OkButton.UseVisualStyleBackColor = true;
            this.OkButton.Click += new System.EventHandler(this.OkButton_Click);
            // 
            // CanButton
            // 
            this.CanButton.AccessibleDescription = null;
            this.CanButton.AccessibleName = null;
            resources.ApplyResources(this.CanButton, "CanButton");
            this.CanButton.BackgroundImage = null;
            this.CanButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CanButton.Font = null;
            this.CanButton.Name = "CanButton";
            this.CanButton.UseVisualStyleBackColor = true;
            // 
            // ComboBox
            // 
            this.ComboBox.AccessibleDescription = null;
            this.ComboBox.AccessibleName = null;
            resources.ApplyResources(this.ComboBox, "ComboBox");
            this.ComboBox.BackgroundImage = null;
            this.ComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboBox.Font = null;
            this.ComboBox.FormattingEnabled = true;
            this.ComboBox.Name = "ComboBox";
            // 
            // CableTrListForm
            // 
            this.AcceptButton = this.OkButton;
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.CancelButton = this.CanButton;
            this.Controls.Add(this.ComboBox);
            this.Controls.Add(this.CanButton);
            this.Controls.Add(this.OkButton);
            this.Font = null;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = null;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CableTrListForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Shown += new System.EventHandler(this.CableTrListForm_Shown);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button OkButton;
        private System.Windows.Forms.Button CanButton;
        private System.Windows.Forms.ComboBox ComboBox;
    }
}
