/*
 * Shows a settings dialog that copies audio/video, time-shift, recording and general options into
 * its controls and writes them back when OK is pressed. On Shown, the current AV settings are
 * fetched, the graph lists are filled from the FilterGraphs folder, and SetSettingOnForm copies
 * every stored value into the controls. OkButton_Click calls GetSettingFromForm, which writes the
 * controls back into m_Settings, the record settings and COptionsClass.o before they are applied.
 * Hard mode, from Device.IsHardMode, decides which controls are editable, both on load and in the
 * change handlers.
 */
using System;
using System.Collections.Specialized;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using MinoBex;

namespace ElmeVex
{
    public partial class AudioVideoSettingsForm : Form
    {
        //Contructor
        public AudioVideoSettingsForm()
        {
            InitializeComponent();
        }

        #region private variable
        /// <summary>
        /// Stays null until the form is shown; LoadGraphLists, SetSettingOnForm and
        /// GetSettingFromForm all read it, so none of them can run before
        /// AudioVideoSettingsForm_Shown or DefaultButton_Click has set it.
        /// </summary>
        private MinoBex.AV.CSettings m_Settings = null;
        /// <summary>
        /// Maps each audio line name shown in AduioOutListCB to a line ID, which GetSettingFromForm
        /// reads back by the selected text and casts to uint.
        /// </summary>
        private ListDictionary m_AudioOutList = null;

        /// <summary>
        /// Priorities in the order of PrioritycomboBox's items, so a combo index and an array index
        /// name the same priority.
        /// </summary>
        private ProcessPriorityClass[] m_prArray = new ProcessPriorityClass[] {
	        ProcessPriorityClass.Idle,
	        ProcessPriorityClass.BelowNormal,
	        ProcessPriorityClass.Normal,
	        ProcessPriorityClass.AboveNormal,
	        ProcessPriorityClass.High,
	        ProcessPriorityClass.RealTime};

        // The record formats in the order of RecordFormatComboBox's items.
        private ERecordFormat[] m_rfArray = new ERecordFormat[] { ERecordFormat.RT_MPEG, ERecordFormat.RT_TS, ERecordFormat.RT_MPA };
        #endregion

        #region private metod

        /// <summary>
        /// Lists the .xgr graph files by prefix into the four graph combos and selects the one each
        /// stored setting names.
        /// </summary>
        private void LoadGraphLists()
        {
	        // In hard mode the render and graph choices are disabled, but the lists are still
	        // filled.
	        bool ishard = Device.IsHardMode();

	        RenderCB.Enabled=!ishard;
	        GraphTvCB.Enabled = !ishard;
	        GraphTvAc3CB.Enabled = !ishard;
	        GraphTvAvcCB.Enabled = !ishard;
	        GraphRadioCB.Enabled = !ishard;

	        GraphTvCB.Items.Clear();
	        GraphTvAc3CB.Items.Clear();
	        GraphTvAvcCB.Items.Clear();
	        GraphRadioCB.Items.Clear();

	        // Index 0 of each combo is a blank entry, which stays selected when no file matches
	        // the stored name.
	        GraphTvCB.Items.Add("");
	        GraphTvAc3CB.Items.Add("");
	        GraphTvAvcCB.Items.Add("");
	        GraphRadioCB.Items.Add("");

	        int counttv=0;
	        int countac3=0;
	        int countavc=0;
	        int coundradio=0;

	        // DirectoryInfo.GetFiles throws DirectoryNotFoundException if this folder does not
	        // exist.
	        string basepath = COptionsClass.GetMyPath() + "FilterGraphs" + Path.DirectorySeparatorChar;
	        DirectoryInfo dinfo = new DirectoryInfo(basepath);		

	        foreach (FileInfo info in dinfo.GetFiles ("*.xgr"))
	        {
		        string txt=System.IO.Path.GetFileNameWithoutExtension(info.Name);
		        string lo=info.Name.ToLower();
		
		        // The prefix is cut from the displayed name: "tv.Sat.xgr" shows as "Sat", and
		        // "radio.Fm.xgr" as "Fm". The comparison uses the lowercased name, so "TV.Sat.xgr"
		        // also matches.
		        if( lo.StartsWith("tv.", StringComparison.Ordinal) )
			        GraphTvCB.Items.Add(txt.Substring(3));
		        if( lo.StartsWith("ac3.", StringComparison.Ordinal) )
			        GraphTvAc3CB.Items.Add(txt.Substring(4));
		        if( lo.StartsWith("avc.", StringComparison.Ordinal) )
			        GraphTvAvcCB.Items.Add(txt.Substring(4));
		        if( lo.StartsWith("radio.", StringComparison.Ordinal) )
			        GraphRadioCB.Items.Add(txt.Substring(6));

		        // The full lowercased file name is compared with the stored name, and Count-1 is
		        // the index of the item just added. For a stored "tv.Sat.xgr", the file
		        // "tv.sat.xgr" picks the "Sat" entry.
		        if( lo==m_Settings.m_VideoGraph.ToLower() )
			        counttv=GraphTvCB.Items.Count-1;
		        if( lo==m_Settings.m_VideoAC3Graph.ToLower() )
			        countac3=GraphTvAc3CB.Items.Count-1;
		        if( lo==m_Settings.m_VideoAvcGraph.ToLower() )
			        countavc=GraphTvAvcCB.Items.Count-1;
		        if( lo==m_Settings.m_RadioGraph.ToLower() )
			        coundradio=GraphRadioCB.Items.Count-1;		
	        }
	        
	        GraphTvCB.SelectedIndex=counttv;
	        GraphTvAc3CB.SelectedIndex=countac3;
	        GraphTvAvcCB.SelectedIndex=countavc;
	        GraphRadioCB.SelectedIndex=coundradio;
        }

        /// <summary>
        /// Copies stored settings into the controls. It is called on show and after defaults are
        /// loaded, and it does not refill the graph lists.
        /// </summary>
        private void SetSettingOnForm()
        {
	        bool ishard = Device.IsHardMode();

	        // Incount is passed by value and stays -1, so the audio list opens with no selection.
	        int Incount=-1;
	        m_AudioOutList = MinoBex.AV.EnumLinesOnAllDevices(Incount);

        	AduioOutListCB.Items.Clear();
	        string[] tmp;
            tmp = new string[m_AudioOutList.Count];
            m_AudioOutList.Keys.CopyTo(tmp, 0);
	        
	        for (int i = 0; i < m_AudioOutList.Count; i++)
	        {
                AduioOutListCB.Items.Add(tmp[i]);
	        }
	        AduioOutListCB.SelectedIndex = Incount;
	        

            // The track bars run from 0 to 255, and TrackBar.Value throws
            // ArgumentOutOfRangeException for a stored value outside that range. Each assignment
            // also raises ValueChanged, which pushes the picture values out at once.
            BrightnessTrackBar.Value = m_Settings.m_dwBrightness;
            ContrastTrackBar.Value = m_Settings.m_dwContrast;
            ColorITrackBar.Value = m_Settings.m_dwSaturation;
	        AudioOverDvbCard.Checked = (m_Settings.m_SoundControl == MinoBex.AV.ESoundCOntrol.SAT_CARD);
	        AudioOverSoundCard.Checked = (m_Settings.m_SoundControl == MinoBex.AV.ESoundCOntrol.SB_CARD);

	        AudioOverSoundCard.Enabled = ishard;
	        AudioOverDvbCard.Enabled = ishard;
	        // The output list is usable when audio goes to the sound card, or always when not in
	        // hard mode, the same rule as AudioOverDvbCard_CheckedChanged.
	        AduioOutListCB.Enabled = AudioOverSoundCard.Checked || !ishard;
            RenderCB.SelectedIndex = (int)m_Settings.m_VrType;
            LetterBoxMode.SelectedIndex = (int)m_Settings.m_LetterBoxMode;
            LeftRightBorder.Text = m_Settings.m_LeftRightBorder.ToString();
            TopBottomBorder.Text = m_Settings.m_TopBottomBorder.ToString();
            TSBufferInMemoryRadioButton.Enabled = !ishard;
            TSBufferInFileRadioButton.Enabled = !ishard;
            TSBufferFileName.Enabled = !ishard && m_Settings.m_TsMode == ETimeShiftMode.TSM_Memory;
            TSBufferSize.Enabled = !ishard;
            TSBufferMinBufferFull.Enabled = !ishard;
            TSBufferVideoCacheSize.Enabled = !ishard;
            TSBufferInMemoryRadioButton.Checked = m_Settings.m_TsMode == ETimeShiftMode.TSM_Memory;
            TSBufferInFileRadioButton.Checked = m_Settings.m_TsMode != ETimeShiftMode.TSM_Memory;
            TSBufferFileName.Text = m_Settings.m_TsFileName;
            // Bytes are shown in MB (>> 20) and the other sizes in KB (>> 10). For example,
            // 52,428,800 bytes shows as 50 and 8,192 as 8, and any remainder is dropped.
            TSBufferSize.Text = (m_Settings.m_TsBufferSize >> 20).ToString();
            TSBufferMaxRecordSpeed.Text = (m_Settings.m_MaxRecordSpeed >> 10).ToString();
            TSBufferMinBufferFull.Text = (m_Settings.m_MinCacheSize >> 10).ToString();
            TSBufferVideoCacheSize.Text = (m_Settings.m_CacheSize >> 10).ToString() ;

            MinoBex.CRecord.CRecordSettings mRs = MinoBex.CRecord.GetSettings();
	        RecordDir1TextBox.Text=mRs.m_Directory1;
	        RecordDir2TextBox.Text=mRs.m_Directory2;
	        RecordDir3TextBox.Text=mRs.m_Directory3;
            // IndexOf gives -1 for a format not in m_rfArray, which leaves the combo with no
            // selection.
            RecordFormatComboBox.SelectedIndex = Array.IndexOf(m_rfArray, mRs.m_Mpeg2TvChannels);
            SplitBySizeCheckBox.Checked = mRs.m_bDoSplitBySize;
            SpliteBySizeTextBox.Text = (mRs.m_SplitBySize >> 20).ToString();
            SpliteByTimeCheckBox.Checked = mRs.m_bDoSplitByTime;
            // Split time is shown in whole minutes; 1:30:00 shows as 90, and a remainder under a
            // minute is dropped.
            SpliteByTimeTextBox.Text = ((int)mRs.m_SplitByTime.TotalMinutes).ToString();
            NotRecordLessCheckBox.Checked = mRs.m_bDoMinFileRec2;
            // Shown in whole seconds, so 45.7 s displays as 45.
            DoNotWriteLessTextBox.Text = ((int)mRs.m_MinFileRec.TotalSeconds).ToString();

            // Called directly to match the enabled state of the text boxes to the check boxes just
            // set. The handler ignores its arguments.
            SplitBySizeCheckBox_CheckedChanged(null, null);

            //Opptions
            SingleClickChnnalSelectCheckBox.Checked = COptionsClass.o.m_bSingleClickChannelSelect;
            DisableScreenSaverCheckBox.Checked = COptionsClass.o.m_bDisableScreenSaver;
            // This flag is read from a fresh COptions filled by Get, not from COptionsClass.o.
            MinoBex.COptions mCOptionsSettings = new COptions();
            mCOptionsSettings.Get();
            RefreshChHannelIfLoastSignalcheckBox1.Checked = mCOptionsSettings.m_bResfeshLevel;

            MinimizeTrayBarCheckBox.Checked = COptionsClass.o.m_bMinimizeToTrey;
            UseOneCPUcheckBox1.Checked = COptionsClass.o.m_bUseOnlyOneCPU ;
            PrioritycomboBox.SelectedIndex = Array.IndexOf(m_prArray, COptionsClass.o.m_Priority);
            SetLastChannelCheckBox1.Checked = COptionsClass.o.m_bStartup_SetLastChannel;
            ShowSplashWindowcheckBox1.Checked = COptionsClass.o.m_bStartup_ShowSplashScreen;
            RestoreWindowModecheckBox1.Checked = COptionsClass.o.m_bStartup_RestoreWindowMode;
        }

        /// <summary>
        /// Writes the controls back into m_Settings, the record settings and the options. Every
        /// numeric box must hold an integer, and the format and priority combos need a selection,
        /// or a Convert call or an array index throws partway through, after earlier fields are
        /// already written.
        /// </summary>
        private void GetSettingFromForm()
        {
	        if (AduioOutListCB.SelectedIndex > -1)
	        {
		        // Applied only when a line is selected, so with no selection the stored line ID
		        // and render name stay as they were.
		        m_Settings.m_LineID = (uint)m_AudioOutList[AduioOutListCB.Text];
		        m_Settings.m_AudioRender.m_Name=AduioOutListCB.Text;
	        }

            m_Settings.m_dwBrightness =(  BrightnessTrackBar.Value );
            m_Settings.m_dwContrast = (ContrastTrackBar.Value);
            m_Settings.m_dwSaturation = (ColorITrackBar.Value);
	        // With neither radio checked, the stored sound control is left unchanged.
	        if( AudioOverDvbCard.Checked )
		        m_Settings.m_SoundControl = MinoBex.AV.ESoundCOntrol.SAT_CARD;
	        if( AudioOverSoundCard.Checked )
		        m_Settings.m_SoundControl = MinoBex.AV.ESoundCOntrol.SB_CARD;

            m_Settings.m_VrType = (MinoBex.AV.ERenderType)this.RenderCB.SelectedIndex;
            m_Settings.m_LetterBoxMode = (MinoBex.ELetterBox)this.LetterBoxMode.SelectedIndex;
            m_Settings.m_LeftRightBorder = System.Convert.ToInt32(this.LeftRightBorder.Text);
            m_Settings.m_TopBottomBorder = System.Convert.ToInt32(this.TopBottomBorder.Text);
	        // Rebuilds the file name from the stripped combo text: "Sat" becomes "tv.Sat.xgr", and
	        // the blank entry gives "tv..xgr".
	        m_Settings.m_VideoGraph="tv." + GraphTvCB.Text + ".xgr";
	        m_Settings.m_VideoAC3Graph="ac3." + GraphTvAc3CB.Text + ".xgr"; 
	        m_Settings.m_VideoAvcGraph="avc." + GraphTvAvcCB.Text + ".xgr"; 
	        m_Settings.m_RadioGraph="radio." + GraphRadioCB.Text + ".xgr";

	        m_Settings.m_TsMode = TSBufferInMemoryRadioButton.Checked ? ETimeShiftMode.TSM_Memory : ETimeShiftMode.TSM_File;
	        m_Settings.m_TsFileName=TSBufferFileName.Text;
            // The reverse of the display shifts: 50 MB becomes 52,428,800 bytes. The Int32 values
            // shifted by 10 wrap past 2,097,151.
            m_Settings.m_TsBufferSize = (System.Convert.ToInt64(TSBufferSize.Text) << 20);
            m_Settings.m_MaxRecordSpeed = (System.Convert.ToInt32(TSBufferMaxRecordSpeed.Text) << 10);
            m_Settings.m_MinCacheSize =  (System.Convert.ToInt64(TSBufferMinBufferFull.Text) <<10);
            m_Settings.m_CacheSize = (System.Convert.ToInt32(TSBufferVideoCacheSize.Text) << 10);

            MinoBex.CRecord.CRecordSettings mRs = new MinoBex.CRecord.CRecordSettings();            
            mRs.m_Directory1 = RecordDir1TextBox.Text;
            mRs.m_Directory2 = RecordDir2TextBox.Text;
            mRs.m_Directory3 = RecordDir3TextBox.Text;
            // Throws IndexOutOfRangeException when no format is selected (index -1).
            mRs.m_Mpeg2TvChannels = m_rfArray[RecordFormatComboBox.SelectedIndex];
            mRs.m_bDoSplitBySize = SplitBySizeCheckBox.Checked;
            mRs.m_SplitBySize = (System.Convert.ToInt64(SpliteBySizeTextBox.Text) << 20);
            mRs.m_bDoSplitByTime = SpliteByTimeCheckBox.Checked;
            // Minutes back to a time span: 90 becomes 1:30:00.
            mRs.m_SplitByTime = TimeSpan.FromMinutes(System.Convert.ToInt32(SpliteByTimeTextBox.Text));
            mRs.m_bDoMinFileRec2 = NotRecordLessCheckBox.Checked;
            mRs.m_MinFileRec = TimeSpan.FromSeconds(System.Convert.ToInt32(DoNotWriteLessTextBox.Text));
            MinoBex.CRecord.SetSettings(mRs);  

            //Opptions
            COptionsClass.o.m_bSingleClickChannelSelect=SingleClickChnnalSelectCheckBox.Checked;
            COptionsClass.o.m_bDisableScreenSaver=DisableScreenSaverCheckBox.Checked;
            // Reads the current options, changes only the refresh flag, then writes them back with
            // Set.
            MinoBex.COptions mCOptionsSettings = new COptions();
            mCOptionsSettings.Get();
            mCOptionsSettings.m_bResfeshLevel=RefreshChHannelIfLoastSignalcheckBox1.Checked;
            mCOptionsSettings.Set();

            COptionsClass.o.m_bMinimizeToTrey= MinimizeTrayBarCheckBox.Checked;
            COptionsClass.o.m_bUseOnlyOneCPU=UseOneCPUcheckBox1.Checked;
            COptionsClass.o.m_Priority = m_prArray[PrioritycomboBox.SelectedIndex];
            COptionsClass.o.m_bStartup_SetLastChannel=SetLastChannelCheckBox1.Checked;
            COptionsClass.o.m_bStartup_ShowSplashScreen=ShowSplashWindowcheckBox1.Checked;
            COptionsClass.o.m_bStartup_RestoreWindowMode=RestoreWindowModecheckBox1.Checked;
        }
       #endregion

        #region Controls events
        /// <summary>
        /// The order matters: the controls are read into m_Settings before it is passed to
        /// AV.SetSettings, and the options are saved and then applied.
        /// </summary>
        private void OkButton_Click(object sender, EventArgs e)
        {
	        GetSettingFromForm();

	        MinoBex.AV.SetSettings(m_Settings);
	        COptionsClass.o.Save();
            COptionsClass.o.Applay();         
        }

        /// <summary>
        /// COptionsClass.o is reset in place at once, while the AV defaults are applied only when
        /// OK is pressed. The graph combos keep their current selections.
        /// </summary>
        private void DefaultButton_Click(object sender, EventArgs e)
        {
            m_Settings = MinoBex.AV.GetDefaultSettings();
            COptionsClass.o.SetDefault();
	        SetSettingOnForm();
        }
       
        /// <summary>
        /// Shared by all three track bars, so each change sends all three current values.
        /// </summary>
        private void BrightnessTrackBar_ValueChanged(object sender, EventArgs e)
        {
            MinoBex.AV.SetPictureParams(BrightnessTrackBar.Value, ContrastTrackBar.Value, ColorITrackBar.Value);
        }

        /// <summary>
        /// Shared by both audio radio buttons.
        /// </summary>
        private void AudioOverDvbCard_CheckedChanged(object sender, EventArgs e)
        {
	        AduioOutListCB.Enabled = AudioOverSoundCard.Checked || !Device.IsHardMode();
        }

        /// <summary>
        /// The settings are fetched before LoadGraphLists, because it compares file names against
        /// m_Settings.
        /// </summary>
        private void AudioVideoSettingsForm_Shown(object sender, EventArgs e)
        {
            m_Settings = MinoBex.AV.GetSettings() ;
	        LoadGraphLists();
	        SetSettingOnForm();
        }

        private void TSBufferInFileRadioButton_CheckedChanged(object sender, EventArgs e)
        {
	        TSBufferFileName.Enabled = !Device.IsHardMode() && !TSBufferInMemoryRadioButton.Checked;
        }

        /// <summary>
        /// Shared by the three directory buttons; the button's Name picks the text box to fill.
        /// </summary>
        private void RecordDir1Button_Click(object sender, EventArgs e)
        {
            TextBox tb = null;
            switch (((Button)sender).Name)
	        {
		        case "RecordDir1Button":
			        tb=RecordDir1TextBox;
			        break;
		        case "RecordDir2Button":
			        tb=RecordDir2TextBox;
			        break;
		        case "RecordDir3Button":
			        tb=RecordDir3TextBox;
			        break;
	        }

        	// The dialog opens at the current path, and the text box is updated only when the user
        	// confirms with OK.
        	if (tb != null)
	        {
		        RecordBrowserDialog1.SelectedPath = tb.Text ;
		        if (RecordBrowserDialog1.ShowDialog() == DialogResult.OK)
			        tb.Text = RecordBrowserDialog1.SelectedPath ;
	        }		
        }

        /// <summary>
        /// Shared by the three recording check boxes. Each check box enables only its own text box.
        /// </summary>
        private void SplitBySizeCheckBox_CheckedChanged(object sender, EventArgs e)
        {
	        SpliteByTimeTextBox.Enabled=SpliteByTimeCheckBox.Checked;
	        SpliteBySizeTextBox.Enabled=SplitBySizeCheckBox.Checked ;
	        DoNotWriteLessTextBox.Enabled = NotRecordLessCheckBox.Checked;
        }
        #endregion
    }
}
