namespace ElmeVex
{
    partial class DiseqManagerForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DiseqManagerForm));
            this.TreeView = new System.Windows.Forms.TreeView();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.PropertiesButton = new System.Windows.Forms.Button();
            this.DeleteButton = new System.Windows.Forms.Button();
            this.AddPositionerButton = new System.Windows.Forms.Button();
            this.AddSwitchButton = new System.Windows.Forms.Button();
            this.AddLnbButton = new System.Windows.Forms.Button();
            this.CustomRadioButton = new System.Windows.Forms.RadioButton();
            this.PositionerRadioButton = new System.Windows.Forms.RadioButton();
            this.SwitchRadioButton = new System.Windows.Forms.RadioButton();
            this.NoneRadioButton = new System.Windows.Forms.RadioButton();
            this.OkButton = new System.Windows.Forms.Button();
            this.CancleButton = new System.Windows.Forms.Button();
            this.PositionerButton = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // TreeView
            // 
            resources.ApplyResources(this.TreeView, "TreeView");
            this.TreeView.ImageList = this.imageList1;
            this.TreeView.Name = "TreeView";
            this.TreeView.DoubleClick += new System.EventHandler(this.TreeView_DoubleClick);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "device.bmp");
            this.imageList1.Images.SetKeyName(1, "lnb.bmp");
            this.imageList1.Images.SetKeyName(2, "switch.bmp");
            this.imageList1.Images.SetKeyName(3, "positioner.bmp");
            this.imageList1.Images.SetKeyName(4, "sublnb.bmp");
            this.imageList1.Images.SetKeyName(5, "empty.bmp");
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.PropertiesButton);
            this.groupBox1.Controls.Add(this.DeleteButton);
            this.groupBox1.Controls.Add(this.AddPositionerButton);
            this.groupBox1.Controls.Add(this.AddSwitchButton);
            this.groupBox1.Controls.Add(this.AddLnbButton);
            this.groupBox1.Controls.Add(this.CustomRadioButton);
            this.groupBox1.Controls.Add(this.PositionerRadioButton);
            this.groupBox1.Controls.Add(this.SwitchRadioButton);
            this.groupBox1.Controls.Add(this.NoneRadioButton);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // PropertiesButton
            // 
            resources.ApplyResources(this.PropertiesButton, "PropertiesButton");
            this.PropertiesButton.Name = "PropertiesButton";
            this.PropertiesButton.UseVisualStyleBackColor = true;
            this.PropertiesButton.Click += new System.EventHandler(this.PropertiesButton_Click);
            // 
            // DeleteButton
            // 
            resources.ApplyResources(this.DeleteButton, "DeleteButton");
            this.DeleteButton.Name = "DeleteButton";
            this.DeleteButton.UseVisualStyleBackColor = true;
            this.DeleteButton.Click += new System.EventHandler(this.DeleteButton_Click);
            // 
            // AddPositionerButton
            // 
            resources.ApplyResources(this.AddPositionerButton, "AddPositionerButton");
            this.AddPositionerButton.Name = "AddPositionerButton";
            this.AddPositionerButton.UseVisualStyleBackColor = true;
            this.AddPositionerButton.Click += new System.EventHandler(this.AddPositionerButton_Click);
            // 
            // AddSwitchButton
            // 
            resources.ApplyResources(this.AddSwitchButton, "AddSwitchButton");
            this.AddSwitchButton.Name = "AddSwitchButton";
            this.AddSwitchButton.UseVisualStyleBackColor = true;
            this.AddSwitchButton.Click += new System.EventHandler(this.AddSwitchButton_Click);
            // 
            // AddLnbButton
            // 
            resources.ApplyResources(this.AddLnbButton, "AddLnbButton");
            this.AddLnbButton.Name = "AddLnbButton";
            this.AddLnbButton.UseVisualStyleBackColor = true;
            this.AddLnbButton.Click += new System.EventHandler(this.AddLnbButton_Click);
            // 
            // CustomRadioButton
            // 
            resources.ApplyResources(this.CustomRadioButton, "CustomRadioButton");
            this.CustomRadioButton.Name = "CustomRadioButton";
            this.CustomRadioButton.TabStop = true;
            this.CustomRadioButton.UseVisualStyleBackColor = true;
            this.CustomRadioButton.CheckedChanged += new System.EventHandler(this.NoneRadioButton_CheckedChanged);
            // 
            // PositionerRadioButton
            // 
            resources.ApplyResources(this.PositionerRadioButton, "PositionerRadioButton");
            this.PositionerRadioButton.Name = "PositionerRadioButton";
            this.PositionerRadioButton.TabStop = true;
            this.PositionerRadioButton.UseVisualStyleBackColor = true;
            this.PositionerRadioButton.CheckedChanged += new System.EventHandler(this.NoneRadioButton_CheckedChanged);
            // 
            // SwitchRadioButton
            // 
            resources.ApplyResources(this.SwitchRadioButton, "SwitchRadioButton");
            this.SwitchRadioButton.Name = "SwitchRadioButton";
            this.SwitchRadioButton.TabStop = true;
            this.SwitchRadioButton.UseVisualStyleBackColor = true;
            this.SwitchRadioButton.CheckedChanged += new System.EventHandler(this.NoneRadioButton_CheckedChanged);
            // 
            // NoneRadioButton
            // 
            resources.ApplyResources(this.NoneRadioButton, "NoneRadioButton");
            this.NoneRadioButton.Name = "NoneRadioButton";
            this.NoneRadioButton.TabStop = true;
            this.NoneRadioButton.UseVisualStyleBackColor = true;
            this.NoneRadioButton.CheckedChanged += new System.EventHandler(this.NoneRadioButton_CheckedChanged);
            // 
            // OkButton
            // 
            this.OkButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.OkButton, "OkButton");
            this.OkButton.Name = "OkButton";
            this.OkButton.UseVisualStyleBackColor = true;
            this.OkButton.Click += new System.EventHandler(this.OkButton_Click);
            // 
            // CancleButton
            // 
            this.CancleButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.CancleButton, "CancleButton");
            this.CancleButton.Name = "CancleButton";
            this.CancleButton.UseVisualStyleBackColor = true;
            this.CancleButton.Click += new System.EventHandler(this.CancleButton_Click);
            // 
            // PositionerButton
            // 
            resources.ApplyResources(this.PositionerButton, "PositionerButton");
            this.PositionerButton.Name = "PositionerButton";
            this.PositionerButton.UseVisualStyleBackColor = true;
            this.PositionerButton.Click += new System.EventHandler(this.PositionerButton_Click);
            // 
            // DiseqManagerForm
            // 
            this.AcceptButton = this.OkButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.CancleButton;
            this.Controls.Add(this.PositionerButton);
            this.Controls.Add(this.CancleButton);
            this.Controls.Add(this.OkButton);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.TreeView);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DiseqManagerForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Shown += new System.EventHandler(this.DiseqManagerForm_Shown);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TreeView TreeView;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton CustomRadioButton;
        private System.Windows.Forms.RadioButton PositionerRadioButton;
        private System.Windows.Forms.RadioButton SwitchRadioButton;
        private System.Windows.Forms.RadioButton NoneRadioButton;
        private System.Windows.Forms.Button OkButton;
        private System.Windows.Forms.Button CancleButton;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.Button PropertiesButton;
        private System.Windows.Forms.Button DeleteButton;
        private System.Windows.Forms.Button AddPositionerButton;
        private System.Windows.Forms.Button AddSwitchButton;
        private System.Windows.Forms.Button AddLnbButton;
        private System.Windows.Forms.Button PositionerButton;
    }
}
