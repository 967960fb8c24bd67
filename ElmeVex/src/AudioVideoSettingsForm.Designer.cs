namespace ElmeVex
{
    partial class AudioVideoSettingsForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if ( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AudioVideoSettingsForm));
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.MainTabPage = new System.Windows.Forms.TabPage();
            this.AudioPanel = new System.Windows.Forms.GroupBox();
            this.AduioOutListCB = new System.Windows.Forms.ComboBox();
            this.AudioOverSoundCard = new System.Windows.Forms.RadioButton();
            this.AudioOverDvbCard = new System.Windows.Forms.RadioButton();
            this.PictureAdjustmentPanel = new System.Windows.Forms.GroupBox();
            this.ColorITrackBar = new System.Windows.Forms.TrackBar();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.ContrastTrackBar = new System.Windows.Forms.TrackBar();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.BrightnessTrackBar = new System.Windows.Forms.TrackBar();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.DirectShowtabPage = new System.Windows.Forms.TabPage();
            this.RenderGroupBox = new System.Windows.Forms.GroupBox();
            this.TopBottomBorder = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.LeftRightBorder = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.RenderCB = new System.Windows.Forms.ComboBox();
            this.LetterBoxMode = new System.Windows.Forms.ComboBox();
            this.label12 = new System.Windows.Forms.Label();
            this.DefaultGraphPanel = new System.Windows.Forms.GroupBox();
            this.GraphRadioCB = new System.Windows.Forms.ComboBox();
            this.label11 = new System.Windows.Forms.Label();
            this.GraphTvAvcCB = new System.Windows.Forms.ComboBox();
            this.label10 = new System.Windows.Forms.Label();
            this.GraphTvAc3CB = new System.Windows.Forms.ComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.GraphTvCB = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.TimeShifttabPage = new System.Windows.Forms.TabPage();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label6 = new System.Windows.Forms.Label();
            this.TSBufferMaxRecordSpeed = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.TSBufferVideoCacheSize = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.TSBufferMinBufferFull = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.TSBufferSize = new System.Windows.Forms.TextBox();
            this.TSBufferSizeLabel = new System.Windows.Forms.Label();
            this.BufferPanel1 = new System.Windows.Forms.GroupBox();
            this.TSBufferFileName = new System.Windows.Forms.TextBox();
            this.TSBufferInFileRadioButton = new System.Windows.Forms.RadioButton();
            this.TSBufferInMemoryRadioButton = new System.Windows.Forms.RadioButton();
            this.RecordTabPage = new System.Windows.Forms.TabPage();
            this.label21 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.DoNotWriteLessTextBox = new System.Windows.Forms.TextBox();
            this.SpliteByTimeTextBox = new System.Windows.Forms.TextBox();
            this.SpliteBySizeTextBox = new System.Windows.Forms.TextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.RecordDir3Button = new System.Windows.Forms.Button();
            this.RecordDir3TextBox = new System.Windows.Forms.TextBox();
            this.RecordDir2Button = new System.Windows.Forms.Button();
            this.RecordDir2TextBox = new System.Windows.Forms.TextBox();
            this.RecordDir1Button = new System.Windows.Forms.Button();
            this.RecordDir1TextBox = new System.Windows.Forms.TextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.RecordFormatComboBox = new System.Windows.Forms.ComboBox();
            this.label15 = new System.Windows.Forms.Label();
            this.NotRecordLessCheckBox = new System.Windows.Forms.CheckBox();
            this.SpliteByTimeCheckBox = new System.Windows.Forms.CheckBox();
            this.SplitBySizeCheckBox = new System.Windows.Forms.CheckBox();
            this.OthertabPage = new System.Windows.Forms.TabPage();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.RestoreWindowModecheckBox1 = new System.Windows.Forms.CheckBox();
            this.ShowSplashWindowcheckBox1 = new System.Windows.Forms.CheckBox();
            this.SetLastChannelCheckBox1 = new System.Windows.Forms.CheckBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label22 = new System.Windows.Forms.Label();
            this.PrioritycomboBox = new System.Windows.Forms.ComboBox();
            this.UseOneCPUcheckBox1 = new System.Windows.Forms.CheckBox();
            this.MinimizeTrayBarCheckBox = new System.Windows.Forms.CheckBox();
            this.RefreshChHannelIfLoastSignalcheckBox1 = new System.Windows.Forms.CheckBox();
            this.DisableScreenSaverCheckBox = new System.Windows.Forms.CheckBox();
            this.SingleClickChnnalSelectCheckBox = new System.Windows.Forms.CheckBox();
            this.DefaultButton = new System.Windows.Forms.Button();
            this.OkButton = new System.Windows.Forms.Button();
            this.CancelNutton = new System.Windows.Forms.Button();
            this.RecordBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.tabControl1.SuspendLayout();
            this.MainTabPage.SuspendLayout();
            this.AudioPanel.SuspendLayout();
            this.PictureAdjustmentPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ColorITrackBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ContrastTrackBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.BrightnessTrackBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.DirectShowtabPage.SuspendLayout();
            this.RenderGroupBox.SuspendLayout();
            this.DefaultGraphPanel.SuspendLayout();
            this.TimeShifttabPage.SuspendLayout();
            this.panel1.SuspendLayout();
            this.BufferPanel1.SuspendLayout();
            this.RecordTabPage.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.OthertabPage.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.AccessibleDescription = null;
            this.tabControl1.AccessibleName = null;
            resources.ApplyResources( this.tabControl1, "tabControl1" );
            this.tabControl1.BackgroundImage = null;
            this.tabControl1.Controls.Add( this.MainTabPage );
            this.tabControl1.Controls.Add( this.DirectShowtabPage );
            this.tabControl1.Controls.Add( this.TimeShifttabPage );
            this.tabControl1.Controls.Add( this.RecordTabPage );
            this.tabControl1.Controls.Add( this.OthertabPage );
            this.tabControl1.Font = null;
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            // 
            // MainTabPage
            // 
            this.MainTabPage.AccessibleDescription = null;
            this.MainTabPage.AccessibleName = null;
            resources.ApplyResources( this.MainTabPage, "MainTabPage" );
            this.MainTabPage.BackgroundImage = null;
            this.MainTabPage.Controls.Add( this.AudioPanel );
            this.MainTabPage.Controls.Add( this.PictureAdjustmentPanel );
            this.MainTabPage.Font = null;
            this.MainTabPage.Name = "MainTabPage";
            this.MainTabPage.UseVisualStyleBackColor = true;
            // 
            // AudioPanel
            // 
            this.AudioPanel.AccessibleDescription = null;
            this.AudioPanel.AccessibleName = null;
            resources.ApplyResources( this.AudioPanel, "AudioPanel" );
            this.AudioPanel.BackgroundImage = null;
            this.AudioPanel.Controls.Add( this.AduioOutListCB );
            this.AudioPanel.Controls.Add( this.AudioOverSoundCard );
            this.AudioPanel.Controls.Add( this.AudioOverDvbCard );
            this.AudioPanel.Font = null;
            this.AudioPanel.Name = "AudioPanel";
            this.AudioPanel.TabStop = false;
            // 
            // AduioOutListCB
            // 
            this.AduioOutListCB.AccessibleDescription = null;
            this.AduioOutListCB.AccessibleName = null;
            resources.ApplyResources( this.AduioOutListCB, "AduioOutListCB" );
            this.AduioOutListCB.BackgroundImage = null;
            this.AduioOutListCB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.AduioOutListCB.Font = null;
            this.AduioOutListCB.FormattingEnabled = true;
            this.AduioOutListCB.Name = "AduioOutListCB";
            // 
            // AudioOverSoundCard
            // 
            this.AudioOverSoundCard.AccessibleDescription = null;
            this.AudioOverSoundCard.AccessibleName = null;
            resources.ApplyResources( this.AudioOverSoundCard, "AudioOverSoundCard" );
            this.AudioOverSoundCard.BackgroundImage = null;
            this.AudioOverSoundCard.Font = null;
            this.AudioOverSoundCard.Name = "AudioOverSoundCard";
            this.AudioOverSoundCard.TabStop = true;
            this.AudioOverSoundCard.UseVisualStyleBackColor = true;
            this.AudioOverSoundCard.CheckedChanged += new System.EventHandler( this.AudioOverDvbCard_CheckedChanged );
            // 
            // AudioOverDvbCard
            // 
            this.AudioOverDvbCard.AccessibleDescription = null;
            this.AudioOverDvbCard.AccessibleName = null;
            resources.ApplyResources( this.AudioOverDvbCard, "AudioOverDvbCard" );
            this.AudioOverDvbCard.BackgroundImage = null;
            this.AudioOverDvbCard.Font = null;
            this.AudioOverDvbCard.Name = "AudioOverDvbCard";
            this.AudioOverDvbCard.TabStop = true;
            this.AudioOverDvbCard.UseVisualStyleBackColor = true;
            this.AudioOverDvbCard.CheckedChanged += new System.EventHandler( this.AudioOverDvbCard_CheckedChanged );
            // 
            // PictureAdjustmentPanel
            // 
            this.PictureAdjustmentPanel.AccessibleDescription = null;
            this.PictureAdjustmentPanel.AccessibleName = null;
            resources.ApplyResources( this.PictureAdjustmentPanel, "PictureAdjustmentPanel" );
            this.PictureAdjustmentPanel.BackgroundImage = null;
            this.PictureAdjustmentPanel.Controls.Add( this.ColorITrackBar );
            this.PictureAdjustmentPanel.Controls.Add( this.pictureBox3 );
            this.PictureAdjustmentPanel.Controls.Add( this.ContrastTrackBar );
            this.PictureAdjustmentPanel.Controls.Add( this.pictureBox2 );
            this.PictureAdjustmentPanel.Controls.Add( this.BrightnessTrackBar );
            this.PictureAdjustmentPanel.Controls.Add( this.pictureBox1 );
            this.PictureAdjustmentPanel.Font = null;
            this.PictureAdjustmentPanel.Name = "PictureAdjustmentPanel";
            this.PictureAdjustmentPanel.TabStop = false;
            // 
            // ColorITrackBar
            // 
            this.ColorITrackBar.AccessibleDescription = null;
            this.ColorITrackBar.AccessibleName = null;
            resources.ApplyResources( this.ColorITrackBar, "ColorITrackBar" );
            this.ColorITrackBar.BackgroundImage = null;
            this.ColorITrackBar.Font = null;
            this.ColorITrackBar.LargeChange = 10;
            this.ColorITrackBar.Maximum = 255;
            this.ColorITrackBar.Name = "ColorITrackBar";
            this.ColorITrackBar.TickStyle = System.Windows.Forms.TickStyle.None;
            this.ColorITrackBar.ValueChanged += new System.EventHandler( this.BrightnessTrackBar_ValueChanged );
            // 
            // pictureBox3
            // 
            this.pictureBox3.AccessibleDescription = null;
            this.pictureBox3.AccessibleName = null;
            resources.ApplyResources( this.pictureBox3, "pictureBox3" );
            this.pictureBox3.BackgroundImage = null;
            this.pictureBox3.Font = null;
            this.pictureBox3.ImageLocation = null;
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.TabStop = false;
            // 
            // ContrastTrackBar
            // 
            this.ContrastTrackBar.AccessibleDescription = null;
            this.ContrastTrackBar.AccessibleName = null;
            resources.ApplyResources( this.ContrastTrackBar, "ContrastTrackBar" );
            this.ContrastTrackBar.BackgroundImage = null;
            this.ContrastTrackBar.Font = null;
            this.ContrastTrackBar.LargeChange = 10;
            this.ContrastTrackBar.Maximum = 255;
            this.ContrastTrackBar.Name = "ContrastTrackBar";
            this.ContrastTrackBar.TickStyle = System.Windows.Forms.TickStyle.None;
            this.ContrastTrackBar.ValueChanged += new System.EventHandler( this.BrightnessTrackBar_ValueChanged );
            // 
            // pictureBox2
            // 
            this.pictureBox2.AccessibleDescription = null;
            this.pictureBox2.AccessibleName = null;
            resources.ApplyResources( this.pictureBox2, "pictureBox2" );
            this.pictureBox2.BackgroundImage = null;
            this.pictureBox2.Font = null;
            this.pictureBox2.ImageLocation = null;
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.TabStop = false;
            // 
            // BrightnessTrackBar
            // 
            this.BrightnessTrackBar.AccessibleDescription = null;
            this.BrightnessTrackBar.AccessibleName = null;
            resources.ApplyResources( this.BrightnessTrackBar, "BrightnessTrackBar" );
            this.BrightnessTrackBar.BackgroundImage = null;
            this.BrightnessTrackBar.Font = null;
            this.BrightnessTrackBar.LargeChange = 10;
            this.BrightnessTrackBar.Maximum = 255;
            this.BrightnessTrackBar.Name = "BrightnessTrackBar";
            this.BrightnessTrackBar.TickStyle = System.Windows.Forms.TickStyle.None;
            this.BrightnessTrackBar.ValueChanged += new System.EventHandler( this.BrightnessTrackBar_ValueChanged );
            // 
            // pictureBox1
            // 
            this.pictureBox1.AccessibleDescription = null;
            this.pictureBox1.AccessibleName = null;
            resources.ApplyResources( this.pictureBox1, "pictureBox1" );
            this.pictureBox1.BackgroundImage = null;
            this.pictureBox1.Font = null;
            this.pictureBox1.ImageLocation = null;
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // DirectShowtabPage
            // 
            this.DirectShowtabPage.AccessibleDescription = null;
            this.DirectShowtabPage.AccessibleName = null;
            this.DirectShowtabPage.AllowDrop = true;
            resources.ApplyResources( this.DirectShowtabPage, "DirectShowtabPage" );
            this.DirectShowtabPage.BackgroundImage = null;
            this.DirectShowtabPage.Controls.Add( this.RenderGroupBox );
            this.DirectShowtabPage.Controls.Add( this.DefaultGraphPanel );
            this.DirectShowtabPage.Font = null;
            this.DirectShowtabPage.Name = "DirectShowtabPage";
            this.DirectShowtabPage.UseVisualStyleBackColor = true;
            // 
            // RenderGroupBox
            // 
            this.RenderGroupBox.AccessibleDescription = null;
            this.RenderGroupBox.AccessibleName = null;
            resources.ApplyResources( this.RenderGroupBox, "RenderGroupBox" );
            this.RenderGroupBox.BackgroundImage = null;
            this.RenderGroupBox.Controls.Add( this.TopBottomBorder );
            this.RenderGroupBox.Controls.Add( this.label14 );
            this.RenderGroupBox.Controls.Add( this.LeftRightBorder );
            this.RenderGroupBox.Controls.Add( this.label13 );
            this.RenderGroupBox.Controls.Add( this.RenderCB );
            this.RenderGroupBox.Controls.Add( this.LetterBoxMode );
            this.RenderGroupBox.Controls.Add( this.label12 );
            this.RenderGroupBox.Font = null;
            this.RenderGroupBox.Name = "RenderGroupBox";
            this.RenderGroupBox.TabStop = false;
            // 
            // TopBottomBorder
            // 
            this.TopBottomBorder.AccessibleDescription = null;
            this.TopBottomBorder.AccessibleName = null;
            resources.ApplyResources( this.TopBottomBorder, "TopBottomBorder" );
            this.TopBottomBorder.BackgroundImage = null;
            this.TopBottomBorder.Font = null;
            this.TopBottomBorder.Name = "TopBottomBorder";
            // 
            // label14
            // 
            this.label14.AccessibleDescription = null;
            this.label14.AccessibleName = null;
            resources.ApplyResources( this.label14, "label14" );
            this.label14.Font = null;
            this.label14.Name = "label14";
            // 
            // LeftRightBorder
            // 
            this.LeftRightBorder.AccessibleDescription = null;
            this.LeftRightBorder.AccessibleName = null;
            resources.ApplyResources( this.LeftRightBorder, "LeftRightBorder" );
            this.LeftRightBorder.BackgroundImage = null;
            this.LeftRightBorder.Font = null;
            this.LeftRightBorder.Name = "LeftRightBorder";
            // 
            // label13
            // 
            this.label13.AccessibleDescription = null;
            this.label13.AccessibleName = null;
            resources.ApplyResources( this.label13, "label13" );
            this.label13.Font = null;
            this.label13.Name = "label13";
            // 
            // RenderCB
            // 
            this.RenderCB.AccessibleDescription = null;
            this.RenderCB.AccessibleName = null;
            resources.ApplyResources( this.RenderCB, "RenderCB" );
            this.RenderCB.BackgroundImage = null;
            this.RenderCB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.RenderCB.Font = null;
            this.RenderCB.FormattingEnabled = true;
            this.RenderCB.Items.AddRange( new object[] {
            resources.GetString("RenderCB.Items"),
            resources.GetString("RenderCB.Items1"),
            resources.GetString("RenderCB.Items2"),
            resources.GetString("RenderCB.Items3"),
            resources.GetString("RenderCB.Items4"),
            resources.GetString("RenderCB.Items5")} );
            this.RenderCB.Name = "RenderCB";
            // 
            // LetterBoxMode
            // 
            this.LetterBoxMode.AccessibleDescription = null;
            this.LetterBoxMode.AccessibleName = null;
            resources.ApplyResources( this.LetterBoxMode, "LetterBoxMode" );
            this.LetterBoxMode.BackgroundImage = null;
            this.LetterBoxMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.LetterBoxMode.Font = null;
            this.LetterBoxMode.FormattingEnabled = true;
            this.LetterBoxMode.Items.AddRange( new object[] {
            resources.GetString("LetterBoxMode.Items"),
            resources.GetString("LetterBoxMode.Items1"),
            resources.GetString("LetterBoxMode.Items2"),
            resources.GetString("LetterBoxMode.Items3")} );
            this.LetterBoxMode.Name = "LetterBoxMode";
            // 
            // label12
            // 
            this.label12.AccessibleDescription = null;
            this.label12.AccessibleName = null;
            resources.ApplyResources( this.label12, "label12" );
            this.label12.Font = null;
            this.label12.Name = "label12";
            // 
            // DefaultGraphPanel
            // 
            this.DefaultGraphPanel.AccessibleDescription = null;
            this.DefaultGraphPanel.AccessibleName = null;
            resources.ApplyResources( this.DefaultGraphPanel, "DefaultGraphPanel" );
            this.DefaultGraphPanel.BackgroundImage = null;
            this.DefaultGraphPanel.Controls.Add( this.GraphRadioCB );
            this.DefaultGraphPanel.Controls.Add( this.label11 );
            this.DefaultGraphPanel.Controls.Add( this.GraphTvAvcCB );
            this.DefaultGraphPanel.Controls.Add( this.label10 );
            this.DefaultGraphPanel.Controls.Add( this.GraphTvAc3CB );
            this.DefaultGraphPanel.Controls.Add( this.label9 );
            this.DefaultGraphPanel.Controls.Add( this.GraphTvCB );
            this.DefaultGraphPanel.Controls.Add( this.label8 );
            this.DefaultGraphPanel.Font = null;
            this.DefaultGraphPanel.Name = "DefaultGraphPanel";
            this.DefaultGraphPanel.TabStop = false;
            // 
            // GraphRadioCB
            // 
            this.GraphRadioCB.AccessibleDescription = null;
            this.GraphRadioCB.AccessibleName = null;
            resources.ApplyResources( this.GraphRadioCB, "GraphRadioCB" );
            this.GraphRadioCB.BackgroundImage = null;
            this.GraphRadioCB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.GraphRadioCB.Font = null;
            this.GraphRadioCB.FormattingEnabled = true;
            this.GraphRadioCB.Name = "GraphRadioCB";
            // 
            // label11
            // 
            this.label11.AccessibleDescription = null;
            this.label11.AccessibleName = null;
            resources.ApplyResources( this.label11, "label11" );
            this.label11.Font = null;
            this.label11.Name = "label11";
            // 
            // GraphTvAvcCB
            // 
            this.GraphTvAvcCB.AccessibleDescription = null;
            this.GraphTvAvcCB.AccessibleName = null;
            resources.ApplyResources( this.GraphTvAvcCB, "GraphTvAvcCB" );
            this.GraphTvAvcCB.BackgroundImage = null;
            this.GraphTvAvcCB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.GraphTvAvcCB.Font = null;
            this.GraphTvAvcCB.FormattingEnabled = true;
            this.GraphTvAvcCB.Name = "GraphTvAvcCB";
            // 
            // label10
            // 
            this.label10.AccessibleDescription = null;
            this.label10.AccessibleName = null;
            resources.ApplyResources( this.label10, "label10" );
            this.label10.Font = null;
            this.label10.Name = "label10";
            // 
            // GraphTvAc3CB
            // 
            this.GraphTvAc3CB.AccessibleDescription = null;
            this.GraphTvAc3CB.AccessibleName = null;
            resources.ApplyResources( this.GraphTvAc3CB, "GraphTvAc3CB" );
            this.GraphTvAc3CB.BackgroundImage = null;
            this.GraphTvAc3CB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.GraphTvAc3CB.Font = null;
            this.GraphTvAc3CB.FormattingEnabled = true;
            this.GraphTvAc3CB.Name = "GraphTvAc3CB";
            // 
            // label9
            // 
            this.label9.AccessibleDescription = null;
            this.label9.AccessibleName = null;
            resources.ApplyResources( this.label9, "label9" );
            this.label9.Font = null;
            this.label9.Name = "label9";
            // 
            // GraphTvCB
            // 
            this.GraphTvCB.AccessibleDescription = null;
            this.GraphTvCB.AccessibleName = null;
            resources.ApplyResources( this.GraphTvCB, "GraphTvCB" );
            this.GraphTvCB.BackgroundImage = null;
            this.GraphTvCB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.GraphTvCB.Font = null;
            this.GraphTvCB.FormattingEnabled = true;
            this.GraphTvCB.Name = "GraphTvCB";
            // 
            // label8
            // 
            this.label8.AccessibleDescription = null;
            this.label8.AccessibleName = null;
            resources.ApplyResources( this.label8, "label8" );
            this.label8.Font = null;
            this.label8.Name = "label8";
            // 
            // TimeShifttabPage
            // 
            this.TimeShifttabPage.AccessibleDescription = null;
            this.TimeShifttabPage.AccessibleName = null;
            resources.ApplyResources( this.TimeShifttabPage, "TimeShifttabPage" );
            this.TimeShifttabPage.BackgroundImage = null;
            this.TimeShifttabPage.Controls.Add( this.panel1 );
            this.TimeShifttabPage.Controls.Add( this.BufferPanel1 );
            this.TimeShifttabPage.Font = null;
            this.TimeShifttabPage.Name = "TimeShifttabPage";
            this.TimeShifttabPage.UseVisualStyleBackColor = true;
            // 
            // panel1
            // 
            this.panel1.AccessibleDescription = null;
            this.panel1.AccessibleName = null;
            resources.ApplyResources( this.panel1, "panel1" );
            this.panel1.BackgroundImage = null;
            this.panel1.Controls.Add( this.label6 );
            this.panel1.Controls.Add( this.TSBufferMaxRecordSpeed );
            this.panel1.Controls.Add( this.label7 );
            this.panel1.Controls.Add( this.label4 );
            this.panel1.Controls.Add( this.TSBufferVideoCacheSize );
            this.panel1.Controls.Add( this.label5 );
            this.panel1.Controls.Add( this.label2 );
            this.panel1.Controls.Add( this.TSBufferMinBufferFull );
            this.panel1.Controls.Add( this.label3 );
            this.panel1.Controls.Add( this.label1 );
            this.panel1.Controls.Add( this.TSBufferSize );
            this.panel1.Controls.Add( this.TSBufferSizeLabel );
            this.panel1.Font = null;
            this.panel1.Name = "panel1";
            // 
            // label6
            // 
            this.label6.AccessibleDescription = null;
            this.label6.AccessibleName = null;
            resources.ApplyResources( this.label6, "label6" );
            this.label6.Font = null;
            this.label6.Name = "label6";
            // 
            // TSBufferMaxRecordSpeed
            // 
            this.TSBufferMaxRecordSpeed.AccessibleDescription = null;
            this.TSBufferMaxRecordSpeed.AccessibleName = null;
            resources.ApplyResources( this.TSBufferMaxRecordSpeed, "TSBufferMaxRecordSpeed" );
            this.TSBufferMaxRecordSpeed.BackgroundImage = null;
            this.TSBufferMaxRecordSpeed.Font = null;
            this.TSBufferMaxRecordSpeed.Name = "TSBufferMaxRecordSpeed";
            // 
            // label7
            // 
            this.label7.AccessibleDescription = null;
            this.label7.AccessibleName = null;
            resources.ApplyResources( this.label7, "label7" );
            this.label7.Font = null;
            this.label7.Name = "label7";
            // 
            // label4
            // 
            this.label4.AccessibleDescription = null;
            this.label4.AccessibleName = null;
            resources.ApplyResources( this.label4, "label4" );
            this.label4.Font = null;
            this.label4.Name = "label4";
            // 
            // TSBufferVideoCacheSize
            // 
            this.TSBufferVideoCacheSize.AccessibleDescription = null;
            this.TSBufferVideoCacheSize.AccessibleName = null;
            resources.ApplyResources( this.TSBufferVideoCacheSize, "TSBufferVideoCacheSize" );
            this.TSBufferVideoCacheSize.BackgroundImage = null;
            this.TSBufferVideoCacheSize.Font = null;
            this.TSBufferVideoCacheSize.Name = "TSBufferVideoCacheSize";
            // 
            // label5
            // 
            this.label5.AccessibleDescription = null;
            this.label5.AccessibleName = null;
            resources.ApplyResources( this.label5, "label5" );
            this.label5.Font = null;
            this.label5.Name = "label5";
            // 
            // label2
            // 
            this.label2.AccessibleDescription = null;
            this.label2.AccessibleName = null;
            resources.ApplyResources( this.label2, "label2" );
            this.label2.Font = null;
            this.label2.Name = "label2";
            // 
            // TSBufferMinBufferFull
            // 
            this.TSBufferMinBufferFull.AccessibleDescription = null;
            this.TSBufferMinBufferFull.AccessibleName = null;
            resources.ApplyResources( this.TSBufferMinBufferFull, "TSBufferMinBufferFull" );
            this.TSBufferMinBufferFull.BackgroundImage = null;
            this.TSBufferMinBufferFull.Font = null;
            this.TSBufferMinBufferFull.Name = "TSBufferMinBufferFull";
            // 
            // label3
            // 
            this.label3.AccessibleDescription = null;
            this.label3.AccessibleName = null;
            resources.ApplyResources( this.label3, "label3" );
            this.label3.Font = null;
            this.label3.Name = "label3";
            // 
            // label1
            // 
            this.label1.AccessibleDescription = null;
            this.label1.AccessibleName = null;
            resources.ApplyResources( this.label1, "label1" );
            this.label1.Font = null;
            this.label1.Name = "label1";
            // 
            // TSBufferSize
            // 
            this.TSBufferSize.AccessibleDescription = null;
            this.TSBufferSize.AccessibleName = null;
            resources.ApplyResources( this.TSBufferSize, "TSBufferSize" );
            this.TSBufferSize.BackgroundImage = null;
            this.TSBufferSize.Font = null;
            this.TSBufferSize.Name = "TSBufferSize";
            // 
            // TSBufferSizeLabel
            // 
            this.TSBufferSizeLabel.AccessibleDescription = null;
            this.TSBufferSizeLabel.AccessibleName = null;
            resources.ApplyResources( this.TSBufferSizeLabel, "TSBufferSizeLabel" );
            this.TSBufferSizeLabel.Font = null;
            this.TSBufferSizeLabel.Name = "TSBufferSizeLabel";
            // 
            // BufferPanel1
            // 
            this.BufferPanel1.AccessibleDescription = null;
            this.BufferPanel1.AccessibleName = null;
            resources.ApplyResources( this.BufferPanel1, "BufferPanel1" );
            this.BufferPanel1.BackgroundImage = null;
            this.BufferPanel1.Controls.Add( this.TSBufferFileName );
            this.BufferPanel1.Controls.Add( this.TSBufferInFileRadioButton );
            this.BufferPanel1.Controls.Add( this.TSBufferInMemoryRadioButton );
            this.BufferPanel1.Font = null;
            this.BufferPanel1.Name = "BufferPanel1";
            this.BufferPanel1.TabStop = false;
            // 
            // TSBufferFileName
            // 
            this.TSBufferFileName.AccessibleDescription = null;
            this.TSBufferFileName.AccessibleName = null;
            resources.ApplyResources( this.TSBufferFileName, "TSBufferFileName" );
            this.TSBufferFileName.BackgroundImage = null;
            this.TSBufferFileName.Font = null;
            this.TSBufferFileName.Name = "TSBufferFileName";
            // 
            // TSBufferInFileRadioButton
            // 
            this.TSBufferInFileRadioButton.AccessibleDescription = null;
            this.TSBufferInFileRadioButton.AccessibleName = null;
            resources.ApplyResources( this.TSBufferInFileRadioButton, "TSBufferInFileRadioButton" );
            this.TSBufferInFileRadioButton.BackgroundImage = null;
            this.TSBufferInFileRadioButton.Font = null;
            this.TSBufferInFileRadioButton.Name = "TSBufferInFileRadioButton";
            this.TSBufferInFileRadioButton.TabStop = true;
            this.TSBufferInFileRadioButton.UseVisualStyleBackColor = true;
            this.TSBufferInFileRadioButton.CheckedChanged += new System.EventHandler( this.TSBufferInFileRadioButton_CheckedChanged );
            // 
            // TSBufferInMemoryRadioButton
            // 
            this.TSBufferInMemoryRadioButton.AccessibleDescription = null;
            this.TSBufferInMemoryRadioButton.AccessibleName = null;
            resources.ApplyResources( this.TSBufferInMemoryRadioButton, "TSBufferInMemoryRadioButton" );
            this.TSBufferInMemoryRadioButton.BackgroundImage = null;
            this.TSBufferInMemoryRadioButton.Font = null;
            this.TSBufferInMemoryRadioButton.Name = "TSBufferInMemoryRadioButton";
            this.TSBufferInMemoryRadioButton.TabStop = true;
            this.TSBufferInMemoryRadioButton.UseVisualStyleBackColor = true;
            this.TSBufferInMemoryRadioButton.CheckedChanged += new System.EventHandler( this.TSBufferInFileRadioButton_CheckedChanged );
            // 
            // RecordTabPage
            // 
            this.RecordTabPage.AccessibleDescription = null;
            this.RecordTabPage.AccessibleName = null;
            resources.ApplyResources( this.RecordTabPage, "RecordTabPage" );
            this.RecordTabPage.BackgroundImage = null;
            this.RecordTabPage.Controls.Add( this.label21 );
            this.RecordTabPage.Controls.Add( this.label20 );
            this.RecordTabPage.Controls.Add( this.label19 );
            this.RecordTabPage.Controls.Add( this.DoNotWriteLessTextBox );
            this.RecordTabPage.Controls.Add( this.SpliteByTimeTextBox );
            this.RecordTabPage.Controls.Add( this.SpliteBySizeTextBox );
            this.RecordTabPage.Controls.Add( this.groupBox1 );
            this.RecordTabPage.Controls.Add( this.RecordFormatComboBox );
            this.RecordTabPage.Controls.Add( this.label15 );
            this.RecordTabPage.Controls.Add( this.NotRecordLessCheckBox );
            this.RecordTabPage.Controls.Add( this.SpliteByTimeCheckBox );
            this.RecordTabPage.Controls.Add( this.SplitBySizeCheckBox );
            this.RecordTabPage.Font = null;
            this.RecordTabPage.Name = "RecordTabPage";
            this.RecordTabPage.UseVisualStyleBackColor = true;
            // 
            // label21
            // 
            this.label21.AccessibleDescription = null;
            this.label21.AccessibleName = null;
            resources.ApplyResources( this.label21, "label21" );
            this.label21.Font = null;
            this.label21.Name = "label21";
            // 
            // label20
            // 
            this.label20.AccessibleDescription = null;
            this.label20.AccessibleName = null;
            resources.ApplyResources( this.label20, "label20" );
            this.label20.Font = null;
            this.label20.Name = "label20";
            // 
            // label19
            // 
            this.label19.AccessibleDescription = null;
            this.label19.AccessibleName = null;
            resources.ApplyResources( this.label19, "label19" );
            this.label19.Font = null;
            this.label19.Name = "label19";
            // 
            // DoNotWriteLessTextBox
            // 
            this.DoNotWriteLessTextBox.AccessibleDescription = null;
            this.DoNotWriteLessTextBox.AccessibleName = null;
            resources.ApplyResources( this.DoNotWriteLessTextBox, "DoNotWriteLessTextBox" );
            this.DoNotWriteLessTextBox.BackgroundImage = null;
            this.DoNotWriteLessTextBox.Font = null;
            this.DoNotWriteLessTextBox.Name = "DoNotWriteLessTextBox";
            // 
            // SpliteByTimeTextBox
            // 
            this.SpliteByTimeTextBox.AccessibleDescription = null;
            this.SpliteByTimeTextBox.AccessibleName = null;
            resources.ApplyResources( this.SpliteByTimeTextBox, "SpliteByTimeTextBox" );
            this.SpliteByTimeTextBox.BackgroundImage = null;
            this.SpliteByTimeTextBox.Font = null;
            this.SpliteByTimeTextBox.Name = "SpliteByTimeTextBox";
            // 
            // SpliteBySizeTextBox
            // 
            this.SpliteBySizeTextBox.AccessibleDescription = null;
            this.SpliteBySizeTextBox.AccessibleName = null;
            resources.ApplyResources( this.SpliteBySizeTextBox, "SpliteBySizeTextBox" );
            this.SpliteBySizeTextBox.BackgroundImage = null;
            this.SpliteBySizeTextBox.Font = null;
            this.SpliteBySizeTextBox.Name = "SpliteBySizeTextBox";
            // 
            // groupBox1
            // 
            this.groupBox1.AccessibleDescription = null;
            this.groupBox1.AccessibleName = null;
            resources.ApplyResources( this.groupBox1, "groupBox1" );
            this.groupBox1.BackgroundImage = null;
            this.groupBox1.Controls.Add( this.RecordDir3Button );
            this.groupBox1.Controls.Add( this.RecordDir3TextBox );
            this.groupBox1.Controls.Add( this.RecordDir2Button );
            this.groupBox1.Controls.Add( this.RecordDir2TextBox );
            this.groupBox1.Controls.Add( this.RecordDir1Button );
            this.groupBox1.Controls.Add( this.RecordDir1TextBox );
            this.groupBox1.Controls.Add( this.label18 );
            this.groupBox1.Controls.Add( this.label17 );
            this.groupBox1.Controls.Add( this.label16 );
            this.groupBox1.Font = null;
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // RecordDir3Button
            // 
            this.RecordDir3Button.AccessibleDescription = null;
            this.RecordDir3Button.AccessibleName = null;
            resources.ApplyResources( this.RecordDir3Button, "RecordDir3Button" );
            this.RecordDir3Button.BackgroundImage = null;
            this.RecordDir3Button.Font = null;
            this.RecordDir3Button.Name = "RecordDir3Button";
            this.RecordDir3Button.Tag = "";
            this.RecordDir3Button.UseVisualStyleBackColor = true;
            this.RecordDir3Button.Click += new System.EventHandler( this.RecordDir1Button_Click );
            // 
            // RecordDir3TextBox
            // 
            this.RecordDir3TextBox.AccessibleDescription = null;
            this.RecordDir3TextBox.AccessibleName = null;
            resources.ApplyResources( this.RecordDir3TextBox, "RecordDir3TextBox" );
            this.RecordDir3TextBox.BackgroundImage = null;
            this.RecordDir3TextBox.Font = null;
            this.RecordDir3TextBox.Name = "RecordDir3TextBox";
            // 
            // RecordDir2Button
            // 
            this.RecordDir2Button.AccessibleDescription = null;
            this.RecordDir2Button.AccessibleName = null;
            resources.ApplyResources( this.RecordDir2Button, "RecordDir2Button" );
            this.RecordDir2Button.BackgroundImage = null;
            this.RecordDir2Button.Font = null;
            this.RecordDir2Button.Name = "RecordDir2Button";
            this.RecordDir2Button.Tag = "";
            this.RecordDir2Button.UseVisualStyleBackColor = true;
            this.RecordDir2Button.Click += new System.EventHandler( this.RecordDir1Button_Click );
            // 
            // RecordDir2TextBox
            // 
            this.RecordDir2TextBox.AccessibleDescription = null;
            this.RecordDir2TextBox.AccessibleName = null;
            resources.ApplyResources( this.RecordDir2TextBox, "RecordDir2TextBox" );
            this.RecordDir2TextBox.BackgroundImage = null;
            this.RecordDir2TextBox.Font = null;
            this.RecordDir2TextBox.Name = "RecordDir2TextBox";
            // 
            // RecordDir1Button
            // 
            this.RecordDir1Button.AccessibleDescription = null;
            this.RecordDir1Button.AccessibleName = null;
            resources.ApplyResources( this.RecordDir1Button, "RecordDir1Button" );
            this.RecordDir1Button.BackgroundImage = null;
            this.RecordDir1Button.Font = null;
            this.RecordDir1Button.Name = "RecordDir1Button";
            this.RecordDir1Button.Tag = "";
            this.RecordDir1Button.UseVisualStyleBackColor = true;
            this.RecordDir1Button.Click += new System.EventHandler( this.RecordDir1Button_Click );
            // 
            // RecordDir1TextBox
            // 
            this.RecordDir1TextBox.AccessibleDescription = null;
            this.RecordDir1TextBox.AccessibleName = null;
            resources.ApplyResources( this.RecordDir1TextBox, "RecordDir1TextBox" );
            this.RecordDir1TextBox.BackgroundImage = null;
            this.RecordDir1TextBox.Font = null;
            this.RecordDir1TextBox.Name = "RecordDir1TextBox";
            // 
            // label18
            // 
            this.label18.AccessibleDescription = null;
            this.label18.AccessibleName = null;
            resources.ApplyResources( this.label18, "label18" );
            this.label18.Font = null;
            this.label18.Name = "label18";
            // 
            // label17
            // 
            this.label17.AccessibleDescription = null;
            this.label17.AccessibleName = null;
            resources.ApplyResources( this.label17, "label17" );
            this.label17.Font = null;
            this.label17.Name = "label17";
            // 
            // label16
            // 
            this.label16.AccessibleDescription = null;
            this.label16.AccessibleName = null;
            resources.ApplyResources( this.label16, "label16" );
            this.label16.Font = null;
            this.label16.Name = "label16";
            // 
            // RecordFormatComboBox
            // 
            this.RecordFormatComboBox.AccessibleDescription = null;
            this.RecordFormatComboBox.AccessibleName = null;
            resources.ApplyResources( this.RecordFormatComboBox, "RecordFormatComboBox" );
            this.RecordFormatComboBox.BackgroundImage = null;
            this.RecordFormatComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.RecordFormatComboBox.Font = null;
            this.RecordFormatComboBox.FormattingEnabled = true;
            this.RecordFormatComboBox.Items.AddRange( new object[] {
            resources.GetString("RecordFormatComboBox.Items"),
            resources.GetString("RecordFormatComboBox.Items1"),
            resources.GetString("RecordFormatComboBox.Items2")} );
            this.RecordFormatComboBox.Name = "RecordFormatComboBox";
            // 
            // label15
            // 
            this.label15.AccessibleDescription = null;
            this.label15.AccessibleName = null;
            resources.ApplyResources( this.label15, "label15" );
            this.label15.Font = null;
            this.label15.Name = "label15";
            // 
            // NotRecordLessCheckBox
            // 
            this.NotRecordLessCheckBox.AccessibleDescription = null;
            this.NotRecordLessCheckBox.AccessibleName = null;
            resources.ApplyResources( this.NotRecordLessCheckBox, "NotRecordLessCheckBox" );
            this.NotRecordLessCheckBox.BackgroundImage = null;
            this.NotRecordLessCheckBox.Font = null;
            this.NotRecordLessCheckBox.Name = "NotRecordLessCheckBox";
            this.NotRecordLessCheckBox.UseVisualStyleBackColor = true;
            this.NotRecordLessCheckBox.CheckedChanged += new System.EventHandler( this.SplitBySizeCheckBox_CheckedChanged );
            // 
            // SpliteByTimeCheckBox
            // 
            this.SpliteByTimeCheckBox.AccessibleDescription = null;
            this.SpliteByTimeCheckBox.AccessibleName = null;
            resources.ApplyResources( this.SpliteByTimeCheckBox, "SpliteByTimeCheckBox" );
            this.SpliteByTimeCheckBox.BackgroundImage = null;
            this.SpliteByTimeCheckBox.Font = null;
            this.SpliteByTimeCheckBox.Name = "SpliteByTimeCheckBox";
            this.SpliteByTimeCheckBox.UseVisualStyleBackColor = true;
            this.SpliteByTimeCheckBox.CheckedChanged += new System.EventHandler( this.SplitBySizeCheckBox_CheckedChanged );
            // 
            // SplitBySizeCheckBox
            // 
            this.SplitBySizeCheckBox.AccessibleDescription = null;
            this.SplitBySizeCheckBox.AccessibleName = null;
            resources.ApplyResources( this.SplitBySizeCheckBox, "SplitBySizeCheckBox" );
            this.SplitBySizeCheckBox.BackgroundImage = null;
            this.SplitBySizeCheckBox.Font = null;
            this.SplitBySizeCheckBox.Name = "SplitBySizeCheckBox";
            this.SplitBySizeCheckBox.UseVisualStyleBackColor = true;
            this.SplitBySizeCheckBox.CheckedChanged += new System.EventHandler( this.SplitBySizeCheckBox_CheckedChanged );
            // 
            // OthertabPage
            // 
            this.OthertabPage.AccessibleDescription = null;
            this.OthertabPage.AccessibleName = null;
            resources.ApplyResources( this.OthertabPage, "OthertabPage" );
            this.OthertabPage.BackgroundImage = null;
            this.OthertabPage.Controls.Add( this.groupBox3 );
            this.OthertabPage.Controls.Add( this.groupBox2 );
            this.OthertabPage.Font = null;
            this.OthertabPage.Name = "OthertabPage";
            this.OthertabPage.UseVisualStyleBackColor = true;
            // 
            // groupBox3
            // 
            this.groupBox3.AccessibleDescription = null;
            this.groupBox3.AccessibleName = null;
            resources.ApplyResources( this.groupBox3, "groupBox3" );
            this.groupBox3.BackgroundImage = null;
            this.groupBox3.Controls.Add( this.RestoreWindowModecheckBox1 );
            this.groupBox3.Controls.Add( this.ShowSplashWindowcheckBox1 );
            this.groupBox3.Controls.Add( this.SetLastChannelCheckBox1 );
            this.groupBox3.Font = null;
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // RestoreWindowModecheckBox1
            // 
            this.RestoreWindowModecheckBox1.AccessibleDescription = null;
            this.RestoreWindowModecheckBox1.AccessibleName = null;
            resources.ApplyResources( this.RestoreWindowModecheckBox1, "RestoreWindowModecheckBox1" );
            this.RestoreWindowModecheckBox1.BackgroundImage = null;
            this.RestoreWindowModecheckBox1.Font = null;
            this.RestoreWindowModecheckBox1.Name = "RestoreWindowModecheckBox1";
            this.RestoreWindowModecheckBox1.UseVisualStyleBackColor = true;
            // 
            // ShowSplashWindowcheckBox1
            // 
            this.ShowSplashWindowcheckBox1.AccessibleDescription = null;
            this.ShowSplashWindowcheckBox1.AccessibleName = null;
            resources.ApplyResources( this.ShowSplashWindowcheckBox1, "ShowSplashWindowcheckBox1" );
            this.ShowSplashWindowcheckBox1.BackgroundImage = null;
            this.ShowSplashWindowcheckBox1.Font = null;
            this.ShowSplashWindowcheckBox1.Name = "ShowSplashWindowcheckBox1";
            this.ShowSplashWindowcheckBox1.UseVisualStyleBackColor = true;
            // 
            // SetLastChannelCheckBox1
            // 
            this.SetLastChannelCheckBox1.AccessibleDescription = null;
            this.SetLastChannelCheckBox1.AccessibleName = null;
            resources.ApplyResources( this.SetLastChannelCheckBox1, "SetLastChannelCheckBox1" );
            this.SetLastChannelCheckBox1.BackgroundImage = null;
            this.SetLastChannelCheckBox1.Font = null;
            this.SetLastChannelCheckBox1.Name = "SetLastChannelCheckBox1";
            this.SetLastChannelCheckBox1.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.AccessibleDescription = null;
            this.groupBox2.AccessibleName = null;
            resources.ApplyResources( this.groupBox2, "groupBox2" );
            this.groupBox2.BackgroundImage = null;
            this.groupBox2.Controls.Add( this.label22 );
            this.groupBox2.Controls.Add( this.PrioritycomboBox );
            this.groupBox2.Controls.Add( this.UseOneCPUcheckBox1 );
            this.groupBox2.Controls.Add( this.MinimizeTrayBarCheckBox );
            this.groupBox2.Controls.Add( this.RefreshChHannelIfLoastSignalcheckBox1 );
            this.groupBox2.Controls.Add( this.DisableScreenSaverCheckBox );
            this.groupBox2.Controls.Add( this.SingleClickChnnalSelectCheckBox );
            this.groupBox2.Font = null;
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // label22
            // 
            this.label22.AccessibleDescription = null;
            this.label22.AccessibleName = null;
            resources.ApplyResources( this.label22, "label22" );
            this.label22.Font = null;
            this.label22.Name = "label22";
            // 
            // PrioritycomboBox
            // 
            this.PrioritycomboBox.AccessibleDescription = null;
            this.PrioritycomboBox.AccessibleName = null;
            resources.ApplyResources( this.PrioritycomboBox, "PrioritycomboBox" );
            this.PrioritycomboBox.BackgroundImage = null;
            this.PrioritycomboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.PrioritycomboBox.Font = null;
            this.PrioritycomboBox.FormattingEnabled = true;
            this.PrioritycomboBox.Items.AddRange( new object[] {
            resources.GetString("PrioritycomboBox.Items"),
            resources.GetString("PrioritycomboBox.Items1"),
            resources.GetString("PrioritycomboBox.Items2"),
            resources.GetString("PrioritycomboBox.Items3"),
            resources.GetString("PrioritycomboBox.Items4"),
            resources.GetString("PrioritycomboBox.Items5")} );
            this.PrioritycomboBox.Name = "PrioritycomboBox";
            // 
            // UseOneCPUcheckBox1
            // 
            this.UseOneCPUcheckBox1.AccessibleDescription = null;
            this.UseOneCPUcheckBox1.AccessibleName = null;
            resources.ApplyResources( this.UseOneCPUcheckBox1, "UseOneCPUcheckBox1" );
            this.UseOneCPUcheckBox1.BackgroundImage = null;
            this.UseOneCPUcheckBox1.Font = null;
            this.UseOneCPUcheckBox1.Name = "UseOneCPUcheckBox1";
            this.UseOneCPUcheckBox1.UseVisualStyleBackColor = true;
            // 
            // MinimizeTrayBarCheckBox
            // 
            this.MinimizeTrayBarCheckBox.AccessibleDescription = null;
            this.MinimizeTrayBarCheckBox.AccessibleName = null;
            resources.ApplyResources( this.MinimizeTrayBarCheckBox, "MinimizeTrayBarCheckBox" );
            this.MinimizeTrayBarCheckBox.BackgroundImage = null;
            this.MinimizeTrayBarCheckBox.Font = null;
            this.MinimizeTrayBarCheckBox.Name = "MinimizeTrayBarCheckBox";
            this.MinimizeTrayBarCheckBox.UseVisualStyleBackColor = true;
            // 
            // RefreshChHannelIfLoastSignalcheckBox1
            // 
            this.RefreshChHannelIfLoastSignalcheckBox1.AccessibleDescription = null;
            this.RefreshChHannelIfLoastSignalcheckBox1.AccessibleName = null;
            resources.ApplyResources( this.RefreshChHannelIfLoastSignalcheckBox1, "RefreshChHannelIfLoastSignalcheckBox1" );
            this.RefreshChHannelIfLoastSignalcheckBox1.BackgroundImage = null;
            this.RefreshChHannelIfLoastSignalcheckBox1.Font = null;
            this.RefreshChHannelIfLoastSignalcheckBox1.Name = "RefreshChHannelIfLoastSignalcheckBox1";
            this.RefreshChHannelIfLoastSignalcheckBox1.UseVisualStyleBackColor = true;
            // 
            // DisableScreenSaverCheckBox
            // 
            this.DisableScreenSaverCheckBox.AccessibleDescription = null;
            this.DisableScreenSaverCheckBox.AccessibleName = null;
            resources.ApplyResources( this.DisableScreenSaverCheckBox, "DisableScreenSaverCheckBox" );
            this.DisableScreenSaverCheckBox.BackgroundImage = null;
            this.DisableScreenSaverCheckBox.Font = null;
            this.DisableScreenSaverCheckBox.Name = "DisableScreenSaverCheckBox";
            this.DisableScreenSaverCheckBox.UseVisualStyleBackColor = true;
            // 
            // SingleClickChnnalSelectCheckBox
            // 
            this.SingleClickChnnalSelectCheckBox.AccessibleDescription = null;
            this.SingleClickChnnalSelectCheckBox.AccessibleName = null;
            resources.ApplyResources( this.SingleClickChnnalSelectCheckBox, "SingleClickChnnalSelectCheckBox" );
            this.SingleClickChnnalSelectCheckBox.BackgroundImage = null;
            this.SingleClickChnnalSelectCheckBox.Font = null;
            this.SingleClickChnnalSelectCheckBox.Name = "SingleClickChnnalSelectCheckBox";
            this.SingleClickChnnalSelectCheckBox.UseVisualStyleBackColor = true;
            // 
            // DefaultButton
            // 
            this.DefaultButton.AccessibleDescription = null;
            this.DefaultButton.AccessibleName = null;
            resources.ApplyResources( this.DefaultButton, "DefaultButton" );
            this.DefaultButton.BackgroundImage = null;
            this.DefaultButton.Font = null;
            this.DefaultButton.Name = "DefaultButton";
            this.DefaultButton.UseVisualStyleBackColor = true;
            this.DefaultButton.Click += new System.EventHandler( this.DefaultButton_Click );
            // 
            // OkButton
            // 
            this.OkButton.AccessibleDescription = null;
            this.OkButton.AccessibleName = null;
            resources.ApplyResources( this.OkButton, "OkButton" );
            this.OkButton.BackgroundImage = null;
            this.OkButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OkButton.Font = null;
            this.OkButton.Name = "OkButton";
            this.OkButton.UseVisualStyleBackColor = true;
            this.OkButton.Click += new System.EventHandler( this.OkButton_Click );
            // 
            // CancelNutton
            // 
            this.CancelNutton.AccessibleDescription = null;
            this.CancelNutton.AccessibleName = null;
            resources.ApplyResources( this.CancelNutton, "CancelNutton" );
            this.CancelNutton.BackgroundImage = null;
            this.CancelNutton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelNutton.Font = null;
            this.CancelNutton.Name = "CancelNutton";
            this.CancelNutton.UseVisualStyleBackColor = true;
            // 
            // RecordBrowserDialog1
            // 
            resources.ApplyResources( this.RecordBrowserDialog1, "RecordBrowserDialog1" );
            // 
            // AudioVideoSettingsForm
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources( this, "$this" );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add( this.CancelNutton );
            this.Controls.Add( this.OkButton );
            this.Controls.Add( this.DefaultButton );
            this.Controls.Add( this.tabControl1 );
            this.Font = null;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = null;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AudioVideoSettingsForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Shown += new System.EventHandler( this.AudioVideoSettingsForm_Shown );
            this.tabControl1.ResumeLayout( false );
            this.MainTabPage.ResumeLayout( false );
            this.AudioPanel.ResumeLayout( false );
            this.AudioPanel.PerformLayout();
            this.PictureAdjustmentPanel.ResumeLayout( false );
            this.PictureAdjustmentPanel.PerformLayout();
            ( (System.ComponentModel.ISupportInitialize)( this.ColorITrackBar ) ).EndInit();
            ( (System.ComponentModel.ISupportInitialize)( this.pictureBox3 ) ).EndInit();
            ( (System.ComponentModel.ISupportInitialize)( this.ContrastTrackBar ) ).EndInit();
            ( (System.ComponentModel.ISupportInitialize)( this.pictureBox2 ) ).EndInit();
            ( (System.ComponentModel.ISupportInitialize)( this.BrightnessTrackBar ) ).EndInit();
            ( (System.ComponentModel.ISupportInitialize)( this.pictureBox1 ) ).EndInit();
            this.DirectShowtabPage.ResumeLayout( false );
            this.RenderGroupBox.ResumeLayout( false );
            this.RenderGroupBox.PerformLayout();
            this.DefaultGraphPanel.ResumeLayout( false );
            this.DefaultGraphPanel.PerformLayout();
            this.TimeShifttabPage.ResumeLayout( false );
            this.panel1.ResumeLayout( false );
            this.panel1.PerformLayout();
            this.BufferPanel1.ResumeLayout( false );
            this.BufferPanel1.PerformLayout();
            this.RecordTabPage.ResumeLayout( false );
            this.RecordTabPage.PerformLayout();
            this.groupBox1.ResumeLayout( false );
            this.groupBox1.PerformLayout();
            this.OthertabPage.ResumeLayout( false );
            this.groupBox3.ResumeLayout( false );
            this.groupBox3.PerformLayout();
            this.groupBox2.ResumeLayout( false );
            this.groupBox2.PerformLayout();
            this.ResumeLayout( false );

        }

        #endregion

        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage MainTabPage;
        private System.Windows.Forms.Button DefaultButton;
        private System.Windows.Forms.Button OkButton;
        private System.Windows.Forms.Button CancelNutton;
        private System.Windows.Forms.GroupBox PictureAdjustmentPanel;
        private System.Windows.Forms.TabPage DirectShowtabPage;
        private System.Windows.Forms.TabPage TimeShifttabPage;
        private System.Windows.Forms.GroupBox BufferPanel1;
        private System.Windows.Forms.RadioButton TSBufferInMemoryRadioButton;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TextBox TSBufferFileName;
        private System.Windows.Forms.RadioButton TSBufferInFileRadioButton;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox TSBufferMaxRecordSpeed;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox TSBufferVideoCacheSize;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox TSBufferMinBufferFull;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox TSBufferSize;
        private System.Windows.Forms.Label TSBufferSizeLabel;
        private System.Windows.Forms.GroupBox DefaultGraphPanel;
        private System.Windows.Forms.ComboBox GraphRadioCB;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.ComboBox GraphTvAvcCB;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.ComboBox GraphTvAc3CB;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.ComboBox GraphTvCB;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.GroupBox RenderGroupBox;
        private System.Windows.Forms.TextBox TopBottomBorder;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TextBox LeftRightBorder;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.ComboBox RenderCB;
        private System.Windows.Forms.ComboBox LetterBoxMode;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.GroupBox AudioPanel;
        private System.Windows.Forms.ComboBox AduioOutListCB;
        private System.Windows.Forms.RadioButton AudioOverSoundCard;
        private System.Windows.Forms.RadioButton AudioOverDvbCard;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.TrackBar BrightnessTrackBar;
        private System.Windows.Forms.TrackBar ColorITrackBar;
        private System.Windows.Forms.PictureBox pictureBox3;
        private System.Windows.Forms.TrackBar ContrastTrackBar;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.TabPage RecordTabPage;
        private System.Windows.Forms.CheckBox SplitBySizeCheckBox;
        private System.Windows.Forms.CheckBox NotRecordLessCheckBox;
        private System.Windows.Forms.CheckBox SpliteByTimeCheckBox;
        private System.Windows.Forms.ComboBox RecordFormatComboBox;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TextBox RecordDir1TextBox;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Button RecordDir3Button;
        private System.Windows.Forms.TextBox RecordDir3TextBox;
        private System.Windows.Forms.Button RecordDir2Button;
        private System.Windows.Forms.TextBox RecordDir2TextBox;
        private System.Windows.Forms.Button RecordDir1Button;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.TextBox DoNotWriteLessTextBox;
        private System.Windows.Forms.TextBox SpliteByTimeTextBox;
        private System.Windows.Forms.TextBox SpliteBySizeTextBox;
        private System.Windows.Forms.FolderBrowserDialog RecordBrowserDialog1;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.TabPage OthertabPage;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.CheckBox DisableScreenSaverCheckBox;
        private System.Windows.Forms.CheckBox SingleClickChnnalSelectCheckBox;
        private System.Windows.Forms.CheckBox UseOneCPUcheckBox1;
        private System.Windows.Forms.CheckBox MinimizeTrayBarCheckBox;
        private System.Windows.Forms.CheckBox RefreshChHannelIfLoastSignalcheckBox1;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.CheckBox RestoreWindowModecheckBox1;
        private System.Windows.Forms.CheckBox ShowSplashWindowcheckBox1;
        private System.Windows.Forms.CheckBox SetLastChannelCheckBox1;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.ComboBox PrioritycomboBox;
    }
}
