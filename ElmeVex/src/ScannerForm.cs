/*
 * Shows a dialog that scans every transponder stored for one Diseq tree item's scan point on a
 * worker thread and lists the channels it finds. ScannerForm_Shown loads the transponder list,
 * builds the scanner environment and starts ThreadProc. ThreadProc tunes each transponder, scans
 * the ones with signal quality above zero, appends channels to m_ChannelList and posts
 * UpdateFormDataProc to the UI thread. The worker and the UI share m_CurrentTransponder,
 * m_ChannelList, m_bTerminating and the global signal info that SignalTimer_Tick displays. Every
 * close path sets m_bTerminating, terminates the scanner and joins the worker before the
 * environment is destroyed.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;

using MinoBex;
using ChFormat;
using ElmeVex.Diseq;

namespace ElmeVex
{
	public class ScannerForm : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label ProgressTrLabel;
		private System.Windows.Forms.ProgressBar TrProgressBar;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.ProgressBar QualityProgressBar;
		private System.Windows.Forms.ProgressBar LevelProgressBar;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.TextBox PolTextBox;
		private System.Windows.Forms.TextBox FreqTextBox;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ListView ChannelsListView;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.Button Canbutton;
		private System.Windows.Forms.Button StopButton;
		private System.Windows.Forms.TextBox SrTextBox;
		private System.Windows.Forms.Label ElapsedTimeLabel;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label LeftTimeLabel;
		private System.Windows.Forms.Timer SignalTimer;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label AllTextBox;
		private System.Windows.Forms.Label OtherTextBox;
		private System.Windows.Forms.Label RadioTextBox;
		private System.Windows.Forms.Label TvTextBox;

		private CDiseqTreeItem m_DiseqItem;
		private CScanner m_Scanner;
		/// <summary>
		/// Filled once in ScannerForm_Shown; its count bounds the worker loop and is the progress
		/// bar maximum.
		/// </summary>
		private ArrayList m_TransponderList = new ArrayList();
		/// <summary>
		/// The worker appends found channels here, and UpdateFormDataProc reads the entries from
		/// m_LastChannelsCount onward.
		/// </summary>
		public ArrayList m_ChannelList = new ArrayList();
		private Thread m_Thread;
		private int m_RadioChannels;
		private int m_TvChannels;
		private int m_OtherChannels;
		/// <summary>
		/// Index of the next transponder to scan; only the worker advances it, and
		/// UpdateFormDataProc reads it for progress and the time estimate.
		/// </summary>
		private int m_CurrentTransponder;
		/// <summary>
		/// Number of m_ChannelList entries that UpdateFormDataProc has already counted and listed.
		/// </summary>
		private int m_LastChannelsCount;
		private DateTime m_StartTime;
		/// <summary>
		/// Set on the UI thread so the worker stops before its next transponder and stops posting
		/// UI updates.
		/// </summary>
		private bool m_bTerminating;
		private delegate void UpdateFormData();
		private UpdateFormData UpdateFormDataDelegate;
		private delegate void ThreadFinished();
		private ThreadFinished ThreadFinishedDelegate;
		/// <summary>
		/// The designer text of ProgressTrLabel, used as a format string that takes the
		/// transponders done and the total.
		/// </summary>
		private String m_ScannedFormat;
		public CDynamicListFilterItem m_ScanPoint = new CDynamicListFilterItem(); 

		public ScannerForm(CDiseqTreeItem diseqItem)
		{
			// The InitializeComponent() call is required for Windows Forms designer support.
			m_DiseqItem = diseqItem;
			InitializeComponent();
		}

		private void ScannerForm_Shown(object sender, System.EventArgs e)
		{
			ChannelsListView.SmallImageList = GlobalResources.m_ChannelTreeImageList;
			m_ScanPoint.m_DeviceID = m_DiseqItem.m_DeviceID;
			m_ScanPoint.m_Lnb = m_DiseqItem.GetDiseqPort();
			m_ScanPoint.m_Position = m_DiseqItem.m_AngularPositionX10;

			Diseq.CManager.Manager.LoadTranspondersList(m_DiseqItem.m_DeviceID.m_Type,
				m_TransponderList,
				Diseq.CManager.Manager.GetIdByScanPoint(m_ScanPoint));
			TrProgressBar.Maximum = m_TransponderList.Count;
			Text = String.Format("{0}  [{1}]", Text, Diseq.CManager.Manager.GetScanPointName(m_ScanPoint));
			m_ScannedFormat = ProgressTrLabel.Text;
			m_Scanner = new CScanner(true, false, false);
			m_Scanner.CreateEnvironment(m_DiseqItem);
			m_Thread = new Thread(new ThreadStart(this.ThreadProc));
			m_StartTime = DateTime.Now;
			UpdateFormDataDelegate = new UpdateFormData(this.UpdateFormDataProc);
			ThreadFinishedDelegate = new ThreadFinished(this.ThreadFinishedProc);
			UpdateFormDataProc();
			// The thread starts only once the delegates it invokes are set.
			m_Thread.Start();
		}

		private void ThreadProc()
		{
			while(!m_bTerminating && m_CurrentTransponder < m_TransponderList.Count)
			{
				CTransponderInfo ti = (CTransponderInfo)m_TransponderList[m_CurrentTransponder];
				// A transponder that fails to tune or has zero quality is skipped but still counts
				// toward progress.
				if(Engine.SetTransponder(ti, m_DiseqItem))
				{
					// Stored globally so that SignalTimer_Tick can show the latest reading every
					// 200 ms.
					GlobalResources.m_SignalInfo = Device.GetSignalState();
					if(GlobalResources.m_SignalInfo.m_Quality > 0)
					{
						m_Scanner.ScanTrasponder(ti, m_ChannelList);
					}
				}
				m_CurrentTransponder++;
				// BeginInvoke does not wait for the UI thread, which may be blocked in Join once
				// termination starts.
				if(!m_bTerminating)
				{
					BeginInvoke(UpdateFormDataDelegate);
				}
			}
			// Only a scan that runs to the end closes the form itself with OK; when terminated,
			// the button or close box that is already in progress closes it.
			if(!m_bTerminating)
			{
				BeginInvoke(ThreadFinishedDelegate);
			}
		}

		private void ThreadFinishedProc()
		{
			// Closing raises FormClosed, which still terminates and joins the worker as it
			// finishes and then destroys the environment.
			DialogResult = DialogResult.OK;
			Close();
		}

		/// <summary>
		/// Drops the fraction and everything up to the first colon, so 01:02:03.4567 becomes 02:03
		/// and the hours are not shown.
		/// </summary>
		private string MyTimeSpanToString(TimeSpan ts)
		{
			string s = ts.ToString();

			int index = s.IndexOf('.');
			if(index > -1)
			{
				s = s.Substring(0, index);
			}
			index = s.IndexOf(':');
			if(index > -1)
			{
				s = s.Substring(index + 1);
			}
			return s;
		}

		private void UpdateFormDataProc()
		{
			AllTextBox.Text = (m_TvChannels + m_RadioChannels + m_OtherChannels).ToString();
			TvTextBox.Text = m_TvChannels.ToString();
			RadioTextBox.Text = m_RadioChannels.ToString();
			OtherTextBox.Text = m_OtherChannels.ToString();
			if(m_CurrentTransponder < m_TransponderList.Count)
			{
				CTransponderInfo ti = (CTransponderInfo)m_TransponderList[m_CurrentTransponder];
				// Integer division by 1000, so 11778000 shows as 11778; the symbol rate is scaled
				// the same way.
				FreqTextBox.Text = (ti.m_Frequency / 1000).ToString();
				SrTextBox.Text = (ti.m_SymbolRate / 1000).ToString();
				if(m_DiseqItem.m_DeviceID.m_Type == ETunerTypes.DVB_S)
				{
					PolTextBox.Text = ti.m_IsVertPol ? "Vertical" : "Horizontal";
				}
			}
			TrProgressBar.Value = m_CurrentTransponder;
			TimeSpan d = DateTime.Now - m_StartTime;
			ProgressTrLabel.Text = String.Format(m_ScannedFormat, m_CurrentTransponder, m_TransponderList.Count);
			// LeftTimeLabel receives the elapsed time, and ElapsedTimeLabel below receives the
			// estimate of the time left.
			LeftTimeLabel.Text = MyTimeSpanToString(d);

			if(m_CurrentTransponder > 0)
			{
				// Average time per finished transponder times the number remaining: 60 s after 3
				// of 10 gives 20 s times 7, which is 140 s.
				d = TimeSpan.FromTicks(d.Ticks / m_CurrentTransponder * (m_TransponderList.Count - m_CurrentTransponder));
				ElapsedTimeLabel.Text = MyTimeSpanToString(d);
			}
			// When new channels have arrived, a header row is built from the newest channel's
			// frequency, its polarization for DVB_S, and its symbol rate, and it goes in before
			// the channels are listed.
			if(m_LastChannelsCount < m_ChannelList.Count)
			{
				CChannel ch = (CChannel)m_ChannelList[m_ChannelList.Count - 1];
				String s;
				if(m_DiseqItem.m_DeviceID.m_Type == ETunerTypes.DVB_S)
				{
					s = (ch.m_Frequency / 1000).ToString() + (ch.m_IsVertPol ? " - V - " : " - H - ") +
						(ch.m_SymbolRate / 1000).ToString();
				}
				else
				{
					s = (ch.m_Frequency / 1000).ToString() + " - " + (ch.m_SymbolRate / 1000).ToString();
				}
				ListViewItem item = ChannelsListView.Items.Add(s);
				item.ImageIndex = item.StateImageIndex = (int)EImageIndex.Node;
			}
			ChannelsListView.BeginUpdate();
			// Only channels not yet handled are counted by type and added, so each one is counted
			// once; a type outside the three cases gets a row but no count.
			for(int i = m_LastChannelsCount; i < m_ChannelList.Count; i++)
			{
				CChannel ch = (CChannel)m_ChannelList[i];
				switch(ch.GetChannelType())
				{
					case EChannelType.Tv:
						m_TvChannels++;
						break;
					case EChannelType.Radio:
						m_RadioChannels++;
						break;
					case EChannelType.Other:
						m_OtherChannels++;
						break;
				}
				ListViewItem item = ChannelsListView.Items.Add(ch.m_Caption);
				item.StateImageIndex = item.ImageIndex = (int)ch.GetImageIndex();
			}
			ChannelsListView.EndUpdate();
			m_LastChannelsCount = m_ChannelList.Count;
		}

		private void ScannerForm_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
		{
			// Runs on every close. The worker is stopped and joined here too, as the buttons do,
			// so that the close box never destroys the environment while it still scans.
			m_bTerminating = true;
			m_Scanner.Terminate();
			m_Thread.Join();
			m_Scanner.DestroyEnvironment();
		}

		private void Canbutton_Click(object sender, System.EventArgs e)
		{
			// Blocks until the worker leaves its loop; the button's Cancel DialogResult then
			// closes the form, and FormClosed runs the same steps again before it destroys the
			// environment.
			m_bTerminating = true;
			m_Scanner.Terminate();
			m_Thread.Join();
		}

		private void StopButton_Click(object sender, System.EventArgs e)
		{
			// The same steps as Canbutton_Click, except that the form closes with OK instead of
			// Cancel.
			m_bTerminating = true;
			m_Scanner.Terminate();
			m_Thread.Join();
		}

		private void SignalTimer_Tick(object sender, System.EventArgs e)
		{
			LevelProgressBar.Value = GlobalResources.m_SignalInfo.m_LevelPercent;
			QualityProgressBar.Value = GlobalResources.m_SignalInfo.m_Quality;
		}

		private void ChannelsListView_DrawItem(object sender, System.Windows.Forms.DrawListViewItemEventArgs e)
		{
		}

		/// <summary>
		/// Besides the layout, this enables SignalTimer at 200 ms, gives each button its
		/// DialogResult and hooks the Shown and FormClosed handlers that start and stop the scan.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();

			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ScannerForm));
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.label7 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.LeftTimeLabel = new System.Windows.Forms.Label();
			this.ElapsedTimeLabel = new System.Windows.Forms.Label();
			this.SrTextBox = new System.Windows.Forms.TextBox();
			this.PolTextBox = new System.Windows.Forms.TextBox();
			this.FreqTextBox = new System.Windows.Forms.TextBox();
			this.ProgressTrLabel = new System.Windows.Forms.Label();
			this.TrProgressBar = new System.Windows.Forms.ProgressBar();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.OtherTextBox = new System.Windows.Forms.Label();
			this.RadioTextBox = new System.Windows.Forms.Label();
			this.TvTextBox = new System.Windows.Forms.Label();
			this.AllTextBox = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.ChannelsListView = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.QualityProgressBar = new System.Windows.Forms.ProgressBar();
			this.LevelProgressBar = new System.Windows.Forms.ProgressBar();
			this.Canbutton = new System.Windows.Forms.Button();
			this.StopButton = new System.Windows.Forms.Button();
			this.SignalTimer = new System.Windows.Forms.Timer(this.components);
			groupBox1.SuspendLayout();
			groupBox2.SuspendLayout();
			groupBox3.SuspendLayout();
			SuspendLayout();

			//
			// groupBox1
			//
			groupBox1.Controls.Add(this.label7);
			groupBox1.Controls.Add(this.label6);
			groupBox1.Controls.Add(this.LeftTimeLabel);
			groupBox1.Controls.Add(this.ElapsedTimeLabel);
			groupBox1.Controls.Add(this.SrTextBox);
			groupBox1.Controls.Add(this.PolTextBox);
			groupBox1.Controls.Add(this.FreqTextBox);
			groupBox1.Controls.Add(this.ProgressTrLabel);
			groupBox1.Controls.Add(this.TrProgressBar);
			resources.ApplyResources(groupBox1, "groupBox1");
			groupBox1.Name = "groupBox1";
			groupBox1.TabStop = false;
			//
			// label7
			//
			resources.ApplyResources(label7, "label7");
			label7.Name = "label7";
			//
			// label6
			//
			resources.ApplyResources(label6, "label6");
			label6.Name = "label6";
			//
			// LeftTimeLabel
			//
			resources.ApplyResources(LeftTimeLabel, "LeftTimeLabel");
			LeftTimeLabel.Name = "LeftTimeLabel";
			//
			// ElapsedTimeLabel
			//
			resources.ApplyResources(ElapsedTimeLabel, "ElapsedTimeLabel");
			ElapsedTimeLabel.Name = "ElapsedTimeLabel";
			//
			// SrTextBox
			//
			resources.ApplyResources(SrTextBox, "SrTextBox");
			SrTextBox.Name = "SrTextBox";
			SrTextBox.ReadOnly = true;
			SrTextBox.TabStop = false;
			//
			// PolTextBox
			//
			resources.ApplyResources(PolTextBox, "PolTextBox");
			PolTextBox.Name = "PolTextBox";
			PolTextBox.ReadOnly = true;
			PolTextBox.TabStop = false;
			//
			// FreqTextBox
			//
			resources.ApplyResources(FreqTextBox, "FreqTextBox");
			FreqTextBox.Name = "FreqTextBox";
			FreqTextBox.ReadOnly = true;
			FreqTextBox.TabStop = false;
			//
			// ProgressTrLabel
			//
			resources.ApplyResources(ProgressTrLabel, "ProgressTrLabel");
			ProgressTrLabel.Name = "ProgressTrLabel";
			//
			// TrProgressBar
			//
			resources.ApplyResources(TrProgressBar, "TrProgressBar");
			TrProgressBar.Name = "TrProgressBar";

			//
			// groupBox2
			//
			groupBox2.Controls.Add(this.OtherTextBox);
			groupBox2.Controls.Add(this.RadioTextBox);
			groupBox2.Controls.Add(this.TvTextBox);
			groupBox2.Controls.Add(this.AllTextBox);
			groupBox2.Controls.Add(this.label5);
			groupBox2.Controls.Add(this.label4);
			groupBox2.Controls.Add(this.label3);
			groupBox2.Controls.Add(this.ChannelsListView);
			resources.ApplyResources(groupBox2, "groupBox2");
			groupBox2.Name = "groupBox2";
			groupBox2.TabStop = false;
			//
			// OtherTextBox
			//
			this.OtherTextBox.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			resources.ApplyResources(this.OtherTextBox, "OtherTextBox");
			this.OtherTextBox.Name = "OtherTextBox";
			//
			// RadioTextBox
			//
			this.RadioTextBox.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			resources.ApplyResources(RadioTextBox, "RadioTextBox");
			RadioTextBox.Name = "RadioTextBox";
			//
			// TvTextBox
			//
			this.TvTextBox.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			resources.ApplyResources(TvTextBox, "TvTextBox");
			TvTextBox.Name = "TvTextBox";
			//
			// AllTextBox
			//
			this.AllTextBox.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			resources.ApplyResources(AllTextBox, "AllTextBox");
			AllTextBox.Name = "AllTextBox";
			//
			// label5
			//
			resources.ApplyResources(label5, "label5");
			label5.Name = "label5";
			//
			// label4
			//
			resources.ApplyResources(label4, "label4");
			label4.Name = "label4";
			//
			// label3
			//
			resources.ApplyResources(label3, "label3");
			label3.Name = "label3";
			//
			// ChannelsListView
			//
			this.ChannelsListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																								this.columnHeader1});
			resources.ApplyResources(this.ChannelsListView, "ChannelsListView");
			this.ChannelsListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.ChannelsListView.Name = "ChannelsListView";
			this.ChannelsListView.UseCompatibleStateImageBehavior = false;
			this.ChannelsListView.View = System.Windows.Forms.View.Details;
			this.ChannelsListView.DrawItem += new System.Windows.Forms.DrawListViewItemEventHandler(this.ChannelsListView_DrawItem);
			//
			// columnHeader1
			//
			resources.ApplyResources(this.columnHeader1, "columnHeader1");

			//
			// groupBox3
			//
			groupBox3.Controls.Add(this.label2);
			groupBox3.Controls.Add(this.label1);
			groupBox3.Controls.Add(this.QualityProgressBar);
			groupBox3.Controls.Add(this.LevelProgressBar);
			resources.ApplyResources(groupBox3, "groupBox3");
			groupBox3.Name = "groupBox3";
			groupBox3.TabStop = false;
			//
			// label2
			//
			resources.ApplyResources(label2, "label2");
			label2.Name = "label2";
			//
			// label1
			//
			resources.ApplyResources(label1, "label1");
			label1.Name = "label1";
			//
			// QualityProgressBar
			//
			resources.ApplyResources(QualityProgressBar, "QualityProgressBar");
			QualityProgressBar.Name = "QualityProgressBar";
			//
			// LevelProgressBar
			//
			resources.ApplyResources(LevelProgressBar, "LevelProgressBar");
			LevelProgressBar.Name = "LevelProgressBar";

			//
			// Canbutton
			//
			this.Canbutton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			resources.ApplyResources(this.Canbutton, "Canbutton");
			this.Canbutton.Name = "Canbutton";
			this.Canbutton.UseVisualStyleBackColor = true;
			this.Canbutton.Click += new System.EventHandler(this.Canbutton_Click);
			//
			// StopButton
			//
			this.StopButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			resources.ApplyResources(this.StopButton, "StopButton");
			this.StopButton.Name = "StopButton";
			this.StopButton.UseVisualStyleBackColor = true;
			this.StopButton.Click += new System.EventHandler(this.StopButton_Click);
			//
			// SignalTimer
			//
			this.SignalTimer.Enabled = true;
			this.SignalTimer.Interval = 200;
			this.SignalTimer.Tick += new System.EventHandler(this.SignalTimer_Tick);
			//
			// ScannerForm
			//
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.Canbutton;
			this.Controls.Add(this.StopButton);
			this.Controls.Add(this.Canbutton);
			this.Controls.Add(groupBox2);
			this.Controls.Add(groupBox3);
			this.Controls.Add(groupBox1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ScannerForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ScannerForm_FormClosed);
			this.Shown += new System.EventHandler(this.ScannerForm_Shown);
			groupBox1.ResumeLayout(false);
			groupBox1.PerformLayout();
			groupBox2.ResumeLayout(false);
			groupBox2.PerformLayout();
			groupBox3.ResumeLayout(false);
			groupBox3.PerformLayout();
			ResumeLayout(false);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The designer components, including SignalTimer, are released only on an explicit
			// dispose.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
	}
}
