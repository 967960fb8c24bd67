/*
 * Dialog for tuning one transponder by hand and collecting the channels found on it. On Shown it
 * lists scan points and preselects the one matching the engine's current channel. Choosing a scan
 * point loads its transponders and symbol-rate presets and enables only the fields its tuner type
 * uses. Choosing a transponder copies its parameters into those fields. Lock and Scan both read
 * the fields through GetTransponderParams: Lock tunes and stores the signal state that
 * SignalTimer_Tick draws, and Scan appends found channels to m_ChannelList and the list view.
 * Combo indexes double as indexes into m_ScanPoints and m_Transponders.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using MinoBex;
using ChFormat;
using ElmeVex.Diseq;

namespace ElmeVex
{
    public partial class ScanTransponderForm : Form
    {
        /// <summary>
        /// Filled once on Shown; item i of ScanPointsComboBox names element i, so that combo's
        /// SelectedIndex indexes this list directly.
        /// </summary>
        ArrayList m_ScanPoints = new ArrayList();
        /// <summary>
        /// Refilled by LoadTranspondersList for the selected scan point; TransponderListComboBox
        /// gets one text per element in the same order, so its SelectedIndex indexes this list.
        /// </summary>
        ArrayList m_Transponders = new ArrayList();

        /// <summary>
        /// Accumulates channels from every successful scan until ClearButton empties it; listView
        /// shows its entries row for row.
        /// </summary>
        public ChList.ChannelBase m_ChannelList = new ChList.ChannelBase();

        public ScanTransponderForm()
        {
            InitializeComponent();
        }

        private void ScanTransponderForm_Shown(object sender, EventArgs e)
        {
            // The engine's channel is saved before SetChannel(null, null) so it can still pick the
            // scan point and prefill the fields below.
            m_CurrentChanne = Engine.GetCurrentChannel();
            Engine.SetChannel(null, null);

            CManager.Manager.GetScanPoints(default(CDynamicListFilterItem), m_ScanPoints);

            int index = -1;

            for (int i = 0; i < m_ScanPoints.Count; i++)
            {
                CDynamicListFilterItem scanPoint = (CDynamicListFilterItem)m_ScanPoints[i];

                ScanPointsComboBox.Items.Add(CManager.Manager.GetScanPointName(scanPoint));

                // A scan point matches when device id, LNB and position all agree; the loop does
                // not break, so the last match wins.
                if (m_CurrentChanne != null)
                    if (m_CurrentChanne.m_ID.m_DevID.Compare2(scanPoint.m_DeviceID) == 0)
                        if (m_CurrentChanne.m_ID.GetLnb2() == scanPoint.m_Lnb)
                            if (m_CurrentChanne.m_ID.GetPosition2() == scanPoint.m_Position)
                            {
                                index = i;
                            }
            }

            // With no match the first scan point is used; with no scan points the selection stays
            // -1. Setting a real index fires ScanPointsComboBox_SelectedIndexChanged, which fills
            // the fields from the first transponder, so the current channel's values below must
            // come after it to take precedence.
            if (index < 0 && m_ScanPoints.Count > 0)
                index = 0;

            ScanPointsComboBox.SelectedIndex = index;

            if (m_CurrentChanne != null)
            {
                FreqTextBox.Text = m_CurrentChanne.m_Frequency.ToString();
                // Symbol rate is shown in thousandths of its stored value, e.g. 27500000 shows as
                // 27500; GetTransponderParams multiplies by 1000 again.
                SymbolRateComboBox.Text = (m_CurrentChanne.m_SymbolRate / 1000).ToString();
                // Index 1 means vertical and 0 horizontal, the same mapping GetTransponderParams
                // reads back.
                PolComboBox.SelectedIndex = m_CurrentChanne.m_IsVertPol ? 1 : 0;
                // Enum values serve directly as combo indexes, so the item order in the resources
                // must follow the order of the modulation and FEC enums.
                QamComboBox.SelectedIndex = (int)m_CurrentChanne.m_Modulation;
                DvbS2checkBox.Checked = m_CurrentChanne.m_bIsDVB_S2;
                FECcomboBox.SelectedIndex = (int)m_CurrentChanne.m_FEC;
            }

            listView.SmallImageList = GlobalResources.m_ChannelTreeImageList;
        }

        private void ScanPointsComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ScanPointsComboBox.SelectedIndex < 0)
                return;

            CDynamicListFilterItem scanPoint = (CDynamicListFilterItem)m_ScanPoints[ScanPointsComboBox.SelectedIndex];

            CManager.Manager.LoadTranspondersList(scanPoint.m_DeviceID.m_Type, m_Transponders, CManager.Manager.GetIdByScanPoint(scanPoint));

            // Only DVB-C, DVB-S and DVB-T scan points get an editable frequency, symbol rate and
            // transponder list; QAM applies to DVB-C alone, and polarisation, FEC and DVB-S2 to
            // DVB-S alone.
            bool isActive = scanPoint.m_DeviceID.m_Type == ETunerTypes.DVB_C
                || scanPoint.m_DeviceID.m_Type == ETunerTypes.DVB_S
                || scanPoint.m_DeviceID.m_Type == ETunerTypes.DVB_T;

            QamComboBox.Enabled = scanPoint.m_DeviceID.m_Type == ETunerTypes.DVB_C;
            PolComboBox.Enabled = scanPoint.m_DeviceID.m_Type == ETunerTypes.DVB_S;
            FreqTextBox.Enabled = isActive;
            FECcomboBox.Enabled = scanPoint.m_DeviceID.m_Type == ETunerTypes.DVB_S;
            DvbS2checkBox.Enabled = scanPoint.m_DeviceID.m_Type == ETunerTypes.DVB_S;

            SymbolRateComboBox.Enabled = isActive;
            TransponderListComboBox.Enabled = isActive;
            TransponderListComboBox.Items.Clear();
            if (isActive == true)
            {
                int[] TransponderSRList;

                int[] DVBSsr;

                int[] DVBCsr;

                int[] delsrtable;
                // Presets are rebuilt only when the tuner type differs from the last one filled,
                // so moving between scan points of one type keeps the list. DVB_C gets DVBCsr,
                // DVB_T gets the array named DVBSsr, and DVB_S keeps TransponderSRList.
                if (scanPoint.m_DeviceID.m_Type != m_LastType)
                {
                    TransponderSRList = new int[] {
                        27500, 22000, 21995, 20000, 17180, 13846, 
                        8000, 7804, 6900, 6857, 
                        6111, 6100, 5998, 5632, 
                        4445, 4398, 4000, 3998, 
                        3100, 1365
                    };

                    DVBSsr = new int[]{ 8000, 7000, 6000 };
                    DVBCsr = new int[] { 6950, 6900, 6875, 5900 };

                    delsrtable = TransponderSRList;
                    m_LastType = scanPoint.m_DeviceID.m_Type;

                    switch (scanPoint.m_DeviceID.m_Type)
                    {
                        case ETunerTypes.DVB_C: delsrtable = DVBCsr; break;
                        case ETunerTypes.DVB_T: delsrtable = DVBSsr; break;
                    }

                    SymbolRateComboBox.Items.Clear();

                    foreach (int sr in delsrtable)
                    {
                        SymbolRateComboBox.Items.Add(sr.ToString());
                    }
                }

                TransponderListComboBox.Items.Clear();

                foreach (CTransponderInfo transp in m_Transponders)
                {
                    string text = "";
                    switch (scanPoint.m_DeviceID.m_Type)
                    {
                        case ETunerTypes.DVB_S:
                            // E.g. frequency 11727000, vertical, symbol rate 27500000 gives "11727
                            // - V - 27500".
                            text = (transp.m_Frequency / 1000).ToString() + " - "
                                + (transp.m_IsVertPol ? "V" : "H") + " - "
                                + (transp.m_SymbolRate / 1000).ToString();
                            break;
                        case ETunerTypes.DVB_C:
                            // m_Modulation indexes this table in the same order as QamComboBox, so 2
                            // shows as 64 QAM.
                            int[] QAM_int = new int[] { 16, 32, 64, 128, 256 };
                            text = (transp.m_Frequency / 1000).ToString() + " - "
                                + (transp.m_SymbolRate / 1000).ToString() + " - "
                                + QAM_int[(int)transp.m_Modulation] + " (QAM)";
                            break;
                        case ETunerTypes.DVB_T:
                            // Here the symbol rate is divided by a million and shown with a MHz
                            // suffix, e.g. 8000000 gives "8MHz".
                            text = transp.m_ChName + ": "
                                + (transp.m_Frequency / 1000).ToString() + " - "
                                + (transp.m_SymbolRate / 1000000).ToString() + "MHz";
                            break;
                    }

                    TransponderListComboBox.Items.Add(text);
                }
            }

            // Selecting the first transponder fires TransponderListComboBox_SelectedIndexChanged,
            // which overwrites the entry fields with its values.
            if (TransponderListComboBox.Items.Count > 0)
            {
                TransponderListComboBox.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Copies the chosen transponder into every field, including those disabled for this tuner
        /// type, since GetTransponderParams reads all of them.
        /// </summary>
        private void TransponderListComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (TransponderListComboBox.SelectedIndex < 0)
                return;

            if (ScanPointsComboBox.SelectedIndex < 0)
                return;

            CTransponderInfo transp = (CTransponderInfo)m_Transponders[TransponderListComboBox.SelectedIndex];

            CDynamicListFilterItem scanPoint = (CDynamicListFilterItem)m_ScanPoints[ScanPointsComboBox.SelectedIndex];

            FreqTextBox.Text = transp.m_Frequency.ToString();
            PolComboBox.SelectedIndex = transp.m_IsVertPol ? 1 : 0;
            SymbolRateComboBox.Text = (transp.m_SymbolRate / 1000).ToString();
            QamComboBox.SelectedIndex = (int)transp.m_Modulation;
            FECcomboBox.SelectedIndex = (int)transp.m_FEC;
            DvbS2checkBox.Checked = transp.m_bDVB_S2;
        }

        /// <summary>
        /// Builds parameters from the entry fields, not from the list selection, so hand edits take
        /// effect. Convert.ToInt32 throws FormatException for empty or non-numeric text, which both
        /// callers catch. Symbol rate text "27500" becomes 27500000.
        /// </summary>
        CTransponderInfo GetTransponderParams(CDynamicListFilterItem scan_point)
        {
            CTransponderInfo transp = new CTransponderInfo();

            transp.m_Frequency = Convert.ToInt32(FreqTextBox.Text);
            transp.m_SymbolRate = Convert.ToInt32(SymbolRateComboBox.Text) * 1000;
            transp.m_IsVertPol = (PolComboBox.SelectedIndex == 0) ? false : true;
            transp.m_Modulation = (EModulationValues)QamComboBox.SelectedIndex;
            transp.m_FEC = (EFecValues)FECcomboBox.SelectedIndex;
            transp.m_bDVB_S2 = DvbS2checkBox.Checked;
            transp.m_DeviceID = scan_point.m_DeviceID;

            return transp;
        }

        /// <summary>
        /// Tunes the engine to the entered parameters on the scan point's tree object, then stores
        /// a snapshot of the signal state for SignalTimer_Tick to display.
        /// </summary>
        private void LockButton_Click(object sender, EventArgs e)
        {
            if (ScanPointsComboBox.SelectedIndex < 0)
                return;

            CDynamicListFilterItem scanPoint = (CDynamicListFilterItem)m_ScanPoints[ScanPointsComboBox.SelectedIndex];

            CTransponderInfo transp;
            try
            {
                transp = GetTransponderParams(scanPoint);
            }
            catch (FormatException)
            {
                MessageBox.Show("Frequency and symbol rate must be numbers.");
                return;
            }

            CDiseqTreeItem item = CManager.Manager.FindObjectForScanPoint(scanPoint);

            Engine.SetTransponder(transp, item);

            GlobalResources.m_SignalInfo = Device.GetSignalState();
        }

        private void ScanButton_Click(object sender, EventArgs e)
        {
            // Listed transponders exist only after a DVB-C, DVB-S or DVB-T scan point was chosen;
            // the scan parameters still come from the fields.
            if (TransponderListComboBox.SelectedIndex < 0)
                return;

            CDynamicListFilterItem scanPoint = (CDynamicListFilterItem)m_ScanPoints[ScanPointsComboBox.SelectedIndex];

            CDiseqTreeItem item = CManager.Manager.FindObjectForScanPoint(scanPoint);

            if (item == null)
                return;

            CTransponderInfo transp;
            try
            {
                transp = this.GetTransponderParams(scanPoint);
            }
            catch (FormatException)
            {
                MessageBox.Show("Frequency and symbol rate must be numbers.");
                return;
            }

            // The scan environment is created for the scan point's tree object before scanning and
            // destroyed afterwards, whether ScanTrasponder returns true or false.
            CScanner scanner = new CScanner(true, false, false);

            scanner.CreateEnvironment(item);

            if (scanner.ScanTrasponder(transp, m_ChannelList.m_Channels) == true)
            {
                // Entries past the list view's current row count are treated as new. This holds
                // because rows are added in list order and ClearButton empties both; e.g. 5 rows
                // and 8 channels adds rows for channels 5 to 7.
                for (int i = listView.Items.Count; i < m_ChannelList.m_Channels.Count; i++)
                {
                    CChannel chan = (CChannel)m_ChannelList.m_Channels[i];

                    ListViewItem lvi = listView.Items.Add(chan.m_Caption);
                    lvi.SubItems.Add(chan.m_ProviderName);
                    lvi.ImageIndex = lvi.StateImageIndex = (int)chan.GetImageIndex();
                }
            }

            scanner.DestroyEnvironment();
        }

        private void ClearButton_Click(object sender, EventArgs e)
        {
            // Both are cleared together to keep listView rows aligned with m_ChannelList entries,
            // which the scan loop depends on.
            m_ChannelList.m_Channels.Clear();

            listView.Items.Clear();
        }

        /// <summary>
        /// Runs every 500 ms from form creation and shows whatever signal state GlobalResources
        /// holds, which LockButton_Click refreshes. Each value must lie within its bar's
        /// Minimum..Maximum, or ProgressBar throws ArgumentOutOfRangeException.
        /// </summary>
        private void SignalTimer_Tick(object sender, EventArgs e)
        {
            if (GlobalResources.m_SignalInfo != null)
            {
                LevelProgressBar.Value = GlobalResources.m_SignalInfo.m_LevelPercent;
                QualityProgressBar.Value = GlobalResources.m_SignalInfo.m_Quality;
            }
        }
    }
}
