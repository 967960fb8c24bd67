/*
 * Edits the USALS settings of the MinoBex DiseqPositioner and sends manual motor commands to it.
 * When the form is shown it loads the current settings and parses a city list file from the
 * program path into two parallel lists, so that choosing a city fills in latitude and longitude.
 * OK writes the checkbox and both text boxes back through SetUsalsSettings. The motor buttons call
 * the positioner directly and act at once, even if the dialog is later cancelled.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.IO;

namespace ElmeVex
{
	public partial class DiseqPositionerForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Kept in the same order as CityListComboBox.Items, so a combo box index selects the
		/// matching CCityInfo.
		/// </summary>
		private System.Collections.ArrayList m_CityList = new ArrayList();

		private class CCityInfo
		{
			public string Name;
			public double Longitude;
			public double Latitide;
		}

		public DiseqPositionerForm()
		{
			//
			// Erforderlich für die Windows Form-Designerunterstützung
			//
			InitializeComponent();
		}

		/// <summary>
		/// Parses with en-US rules, so the '.' decimal point in the city file reads the same under
		/// any user culture; "13.4" gives 13.4.
		/// </summary>
		private double MyToDouble(string s)
		{
			return (Convert.ToDouble(s, System.Globalization.CultureInfo.GetCultureInfo("en-US")));
		}

		private void DiseqPositionerForm_Shown(object sender, System.EventArgs e)
		{
			MinoBex.Device.CUsalsSettings SetUp = MinoBex.Device.DiseqPositioner.GetUsalsSettings();

			EnableUsalsCheckBox.Checked = SetUp.m_bEnabled;
			CityListComboBox.Enabled = SetUp.m_bEnabled;
			LongitudeTextBox.Enabled = SetUp.m_bEnabled;
			LatitudeTextBox.Enabled = SetUp.m_bEnabled;

			LatitudeTextBox.Text = SetUp.m_Latitude.ToString();
			LongitudeTextBox.Text = SetUp.m_Longitude.ToString();

			int ComboBoxIndex = -1;

			// CityListe laden

			string path=COptionsClass.GetMyPath() + "city list.txt";
			if(File.Exists(path)==true)
			{	
				StreamReader reader = new StreamReader(path);

				while( reader.EndOfStream == false )
				{
					string line = reader.ReadLine();

					CCityInfo NewCity = new CCityInfo();

					// A line needs a name, two or more spaces, the longitude, whitespace, the
					// latitude and then a space, and the text after the name must also contain a
					// double space; lines without the first double space are skipped. For "Name
					// 13.4  52.5 " this gives name "Name", longitude 13.4 and latitude 52.5.
					int Index = line.IndexOf("  ");

					if( Index > -1 )
					{
						NewCity.Name = line.Substring(0, Index);

						line = line.Substring(Index).TrimStart();

						Index = line.IndexOf("  ");

						if( Index > -1 )
						{
							Index = line.IndexOf(" ");

							NewCity.Longitude = MyToDouble(line.Substring(0, Index));

							line = line.Substring(Index).TrimStart();

							Index = line.IndexOf(" ");

							NewCity.Latitide = MyToDouble(line.Substring(0, Index));

							CityListComboBox.Items.Add(NewCity.Name);

							m_CityList.Add(NewCity);

							// Coordinates are compared after truncating to four decimals; 13.40001
							// and 13.4 both give 134000. If several cities match, the last one is
							// selected.
							if( ((int)(NewCity.Longitude*10000) == (int)(SetUp.m_Longitude*10000)) && 
								((int)(NewCity.Latitide*10000) == (int)(SetUp.m_Latitude*10000)) )
							{
								ComboBoxIndex = CityListComboBox.Items.Count-1;
							}
						}
					}
				}
			}

			// -1 leaves no city selected. Any other index raises SelectedIndexChanged, which
			// rewrites both text boxes from that city's values.
			CityListComboBox.SelectedIndex=ComboBoxIndex;
		}

		private void OkButton_Click(object sender, System.EventArgs e)
		{			
			MinoBex.Device.CUsalsSettings SetUp = new MinoBex.Device.CUsalsSettings();

			// Parsed with the current culture, which is the same culture ToString used to fill the
			// boxes, unlike the en-US parsing of the city file.
			SetUp.m_Latitude = Convert.ToDouble(LatitudeTextBox.Text);
			SetUp.m_Longitude = Convert.ToDouble(LongitudeTextBox.Text);
			SetUp.m_bEnabled = EnableUsalsCheckBox.Checked;

			MinoBex.Device.DiseqPositioner.SetUsalsSettings(SetUp);
		}

		private void EnableUsalsCheckBox_CheckedChanged(object sender, System.EventArgs e)
		{
			CityListComboBox.Enabled = EnableUsalsCheckBox.Checked;
			LongitudeTextBox.Enabled = EnableUsalsCheckBox.Checked;
			LatitudeTextBox.Enabled = EnableUsalsCheckBox.Checked;
		}

		private void GotoButton_Click(object sender, System.EventArgs e)
		{
			// An empty box sends nothing; any other text is parsed as a whole number.
			if( TextBox.Text.Length > 0 )
			{
				MinoBex.Device.DiseqPositioner.Goto(0, Convert.ToInt32(TextBox.Text));
			}
		}

		private void StoreButton_Click(object sender, System.EventArgs e)
		{
			if( TextBox.Text.Length > 0 )
			{
				MinoBex.Device.DiseqPositioner.Store(Convert.ToInt32(TextBox.Text));
			}
		}

		private void EastButton_Click(object sender, System.EventArgs e)
		{
			MinoBex.Device.DiseqPositioner.GoEast();
		}

		private void StopButton_Click(object sender, System.EventArgs e)
		{
			MinoBex.Device.DiseqPositioner.Stop();
		}

		private void WestButton_Click(object sender, System.EventArgs e)
		{
			MinoBex.Device.DiseqPositioner.GoWest();
		}

		private void EastLimitButton_Click(object sender, System.EventArgs e)
		{
			MinoBex.Device.DiseqPositioner.EastLimit();
		}

		private void ResetLimitButton_Click(object sender, System.EventArgs e)
		{
			MinoBex.Device.DiseqPositioner.ResetLimits();
		}

		private void WestLimitButton_Click(object sender, System.EventArgs e)
		{
			MinoBex.Device.DiseqPositioner.WestLimit();
		}

		private void CityListComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if( CityListComboBox.SelectedIndex > -1 )
			{
				CCityInfo CityInfo = m_CityList[CityListComboBox.SelectedIndex] as CCityInfo;

				LatitudeTextBox.Text = CityInfo.Latitide.ToString();
				LongitudeTextBox.Text = CityInfo.Longitude.ToString();
			}
		}
	}
}
