/*
 * Fills a two-column details list with version and status rows, all read from one Engine.About()
 * snapshot taken when the dialog is first shown.
 */
using System;
using System.Windows.Forms;
using MinoBex;

namespace ElmeVex
{
	/// <summary>
	/// Shows the program version and what the engine reports about itself (Engine.About),
	/// including its registration state. The form only displays that state; it never sets it.
	/// </summary>
	public class AboutMeForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label NameLabel;
		private System.Windows.Forms.ListView InfoListView;
		private System.Windows.Forms.ColumnHeader ColumnName;
		private System.Windows.Forms.ColumnHeader ColumnValue;
		private System.Windows.Forms.Button OkButton;

		public AboutMeForm()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.NameLabel = new System.Windows.Forms.Label();
			this.InfoListView = new System.Windows.Forms.ListView();
			this.ColumnName = new System.Windows.Forms.ColumnHeader();
			this.ColumnValue = new System.Windows.Forms.ColumnHeader();
			this.OkButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// NameLabel
			// 
			this.NameLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold);
			this.NameLabel.Location = new System.Drawing.Point(12, 9);
			this.NameLabel.Name = "NameLabel";
			this.NameLabel.Size = new System.Drawing.Size(320, 30);
			this.NameLabel.Text = "MeldaTra";
			// 
			// InfoListView
			// 
			this.InfoListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { this.ColumnName, this.ColumnValue });
			this.InfoListView.FullRowSelect = true;
			this.InfoListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.InfoListView.Location = new System.Drawing.Point(12, 45);
			this.InfoListView.Name = "InfoListView";
			this.InfoListView.Size = new System.Drawing.Size(320, 200);
			this.InfoListView.View = System.Windows.Forms.View.Details;
			this.ColumnName.Width = 130;
			this.ColumnValue.Width = 180;
			// 
			// OkButton
			// 
			this.OkButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.OkButton.Location = new System.Drawing.Point(257, 255);
			this.OkButton.Name = "OkButton";
			this.OkButton.Size = new System.Drawing.Size(75, 23);
			this.OkButton.Text = "OK";
			// 
			// AboutMeForm
			// 
			this.AcceptButton = this.OkButton;
			this.CancelButton = this.OkButton;
			this.ClientSize = new System.Drawing.Size(344, 290);
			this.Controls.Add(this.OkButton);
			this.Controls.Add(this.InfoListView);
			this.Controls.Add(this.NameLabel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AboutMeForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "About";
			this.Shown += new System.EventHandler(this.AboutMeForm_Shown);
			this.ResumeLayout(false);
		}

		private void AddRow(string name, string value)
		{
			// The name is the item text in the first column, and value becomes its first subitem,
			// shown in the second column.
			InfoListView.Items.Add(name).SubItems.Add(value);
		}

		/// <summary>
		/// Text of the engine's registration state; only eRegistred reads "Registered".
		/// </summary>
		private static string GetRegistrationText(CAboutEngine about)
		{
			// Any state not listed, including a value outside the enum, reads "Unknown".
			switch (about.m_RegistrationState)
			{
				case ERegistrationState.eRegistred:
					return "Registered";
				case ERegistrationState.eTrial:
					// For example, m_TrialDays 12 gives "Trial, 12 days left".
					return String.Format("Trial, {0} days left", about.m_TrialDays);
				case ERegistrationState.eInvalidKey:
					return "Invalid registration key";
				case ERegistrationState.eStandard:
					return "Not registered";
			}
			return "Unknown";
		}

		private void AboutMeForm_Shown(object sender, EventArgs e)
		{
			// Rows appear in call order. The list is not cleared first, which relies on Shown
			// being raised only once per form.
			AddRow("Program version", GlobalResources.GetMeldaTraInterfaceVersion());
			CAboutEngine about = Engine.About();
			// For example, a 64-bit release engine gets " (64-bit)" with no further suffix, and a
			// debug build adds " debug" after the bitness.
			AddRow("Engine version", Engine.VersionAsString(about.m_EngineVerion) + (about.m_bX64 ? " (64-bit)" : " (32-bit)") + (about.m_bRelease ? "" : " debug"));
			AddRow("Edition", about.m_ExtName);
			AddRow("Engine API", Engine.VersionAsString(about.m_EngineApiVersion) + " (wrapper " + Engine.VersionAsString(about.GetApiVersionOfWrapper()) + ")");
			AddRow("Module API", Engine.VersionAsString(about.m_ModuleApiVersion));
			AddRow("Plugin API", Engine.VersionAsString(about.m_PluginApiVersion));
			AddRow("Stability mode", about.m_bStabilityMode ? "On" : "Off");
			AddRow("Current device", about.m_CurDevice + " (" + about.m_CurDeviceFile + ")");
			AddRow("Registration", GetRegistrationText(about));
		}
	}
}
