namespace ElmeVex
{
    partial class DeviceListForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DeviceListForm));
            this.CloseButton = new System.Windows.Forms.Button();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.m_DeviceList = new System.Windows.Forms.ListView();
            this.ColumnName = new System.Windows.Forms.ColumnHeader();
            this.ColumnFileNamd = new System.Windows.Forms.ColumnHeader();
            this.ColumnVersion = new System.Windows.Forms.ColumnHeader();
            this.ColumnApiVersion = new System.Windows.Forms.ColumnHeader();
            this.m_DeciveIcons = new System.Windows.Forms.ImageList(this.components);
            this.m_PropertyListBox = new System.Windows.Forms.ListBox();
            this.PropertiesButton = new System.Windows.Forms.Button();
            this.StartButton = new System.Windows.Forms.Button();
            this.StopButton = new System.Windows.Forms.Button();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // CloseButton
            // 
            this.CloseButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.CloseButton, "CloseButton");
            this.CloseButton.Name = "CloseButton";
            this.CloseButton.UseVisualStyleBackColor = true;
            // 
            // splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.m_DeviceList);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.m_PropertyListBox);
            this.splitContainer1.TabStop = false;
            // 
            // m_DeviceList
            // 
            this.m_DeviceList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.ColumnName,
            this.ColumnFileNamd,
            this.ColumnVersion,
            this.ColumnApiVersion});
            resources.ApplyResources(this.m_DeviceList, "m_DeviceList");
            this.m_DeviceList.FullRowSelect = true;
            this.m_DeviceList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.m_DeviceList.HideSelection = false;
            this.m_DeviceList.MultiSelect = false;
            this.m_DeviceList.Name = "m_DeviceList";
            this.m_DeviceList.SmallImageList = this.m_DeciveIcons;
            this.m_DeviceList.UseCompatibleStateImageBehavior = false;
            this.m_DeviceList.View = System.Windows.Forms.View.Details;
            this.m_DeviceList.DoubleClick += new System.EventHandler(this.m_DeviceList_DoubleClick);
            this.m_DeviceList.SelectedIndexChanged += new System.EventHandler(this.m_DeviceList_SelectedIndexChanged);
            // 
            // ColumnName
            // 
            resources.ApplyResources(this.ColumnName, "ColumnName");
            // 
            // ColumnFileNamd
            // 
            resources.ApplyResources(this.ColumnFileNamd, "ColumnFileNamd");
            // 
            // ColumnVersion
            // 
            resources.ApplyResources(this.ColumnVersion, "ColumnVersion");
            // 
            // ColumnApiVersion
            // 
            resources.ApplyResources(this.ColumnApiVersion, "ColumnApiVersion");
            // 
            // m_DeciveIcons
            // 
            this.m_DeciveIcons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("m_DeciveIcons.ImageStream")));
            this.m_DeciveIcons.TransparentColor = System.Drawing.Color.Silver;
            this.m_DeciveIcons.Images.SetKeyName(0, "device_disable.bmp");
            this.m_DeciveIcons.Images.SetKeyName(1, "device.bmp");
            this.m_DeciveIcons.Images.SetKeyName(2, "device_disable_not_can_start.bmp");
            this.m_DeciveIcons.Images.SetKeyName(3, "device_not_can_start.bmp");
            // 
            // m_PropertyListBox
            // 
            resources.ApplyResources(this.m_PropertyListBox, "m_PropertyListBox");
            this.m_PropertyListBox.FormattingEnabled = true;
            this.m_PropertyListBox.Name = "m_PropertyListBox";
            this.m_PropertyListBox.SelectionMode = System.Windows.Forms.SelectionMode.None;
            this.m_PropertyListBox.TabStop = false;
            // 
            // PropertiesButton
            // 
            resources.ApplyResources(this.PropertiesButton, "PropertiesButton");
            this.PropertiesButton.Name = "PropertiesButton";
            this.PropertiesButton.UseVisualStyleBackColor = true;
            this.PropertiesButton.Click += new System.EventHandler(this.PropertiesButton_Click);
            // 
            // StartButton
            // 
            resources.ApplyResources(this.StartButton, "StartButton");
            this.StartButton.Name = "StartButton";
            this.StartButton.UseVisualStyleBackColor = true;
            this.StartButton.Click += new System.EventHandler(this.StartButton_Click);
            // 
            // StopButton
            // 
            resources.ApplyResources(this.StopButton, "StopButton");
            this.StopButton.Name = "StopButton";
            this.StopButton.UseVisualStyleBackColor = true;
            this.StopButton.Click += new System.EventHandler(this.StopButton_Click);
            // 
            // DeviceListForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.CloseButton;
            this.Controls.Add(this.StopButton);
            this.Controls.Add(this.StartButton);
            this.Controls.Add(this.PropertiesButton);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.CloseButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DeviceListForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Shown += new System.EventHandler(this.DeviceListForm_Shown);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
