/*
 * Shows the devices that Device.GetList reports in a details list with a state icon, lists the
 * capabilities of the selected device, and lets the user start it, stop it or open its properties.
 * Each start or stop changes m_State on the in-memory CDeviceInfo objects, sends the enabled ones
 * to Device.Set and then rebuilds the whole list. The enable logic depends on the EDeviceState
 * ordering: any state at or above EnabledButError counts as enabled.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Windows.Forms;
using MinoBex;

namespace ElmeVex
{
	public partial class DeviceListForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// True while GetDeviceList rebuilds the list view. While it is set, the selection events
		/// raised by clearing and refilling are ignored by SetEnableState and the double-click
		/// handler.
		/// </summary>
		private bool m_bUpdating = false;
		/// <summary>
		/// Holds the CDeviceInfo objects filled by Device.GetList. Each list item's Tag points at
		/// one of them, so a state change made through the selected item also changes this list.
		/// </summary>
		private System.Collections.ArrayList m_Devices = new ArrayList();
		private System.Windows.Forms.Button CloseButton;
		private System.Windows.Forms.SplitContainer splitContainer1;
		private System.Windows.Forms.ListView m_DeviceList;
		private System.Windows.Forms.ColumnHeader ColumnName;
		private System.Windows.Forms.ColumnHeader ColumnFileNamd;
		private System.Windows.Forms.ColumnHeader ColumnVersion;
		private System.Windows.Forms.ColumnHeader ColumnApiVersion;
		private System.Windows.Forms.ListBox m_PropertyListBox;
		private System.Windows.Forms.ImageList m_DeciveIcons;
		private System.Windows.Forms.Button PropertiesButton;
		private System.Windows.Forms.Button StartButton;
		private System.Windows.Forms.Button StopButton;

		public DeviceListForm()
		{
			//
			// Erforderlich für die Windows Form-Designerunterstützung
			//
			InitializeComponent();
		}

		private void GetDeviceList()
		{
			m_bUpdating = true;

			Device.GetList(m_Devices, false);

			m_DeviceList.Items.Clear();

			foreach( CDeviceInfo info in m_Devices )
			{
				int icon = -1;

				// Icon indexes follow the image list keys: Started gets 1, other enabled states
				// get 2, ImpossibleForStart gets 3, and any other state gets -1, which shows no
				// image.
				if( info.m_State >= EDeviceState.EnabledButError )
				{
					icon = info.m_State == EDeviceState.Started ? 1 : 2;
				}
				else if( info.m_State == EDeviceState.ImpossibleForStart )
				{
					icon = 3;
				}

				ListViewItem item = m_DeviceList.Items.Add(info.m_Name2, icon);

				item.SubItems.Add(info.m_FileName);
				item.SubItems.Add(Engine.VersionAsString(info.m_Version));
				item.SubItems.Add(Engine.VersionAsString(info.m_ApiVersion));
				item.Tag = info;
			}
			
			m_bUpdating = false;

			// Called once after the rebuild. The refilled items start unselected, so this empties
			// the property list and disables Start and Stop.
			SetEnableState();
		}

		private void DeviceListForm_Shown(object sender, System.EventArgs e)
		{
			GetDeviceList();
		}

		private void m_DeviceList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			SetEnableState();
		}

		private void SetEnableState()
		{
			if( !m_bUpdating )
			{
				m_PropertyListBox.Items.Clear();

				if( m_DeviceList.SelectedItems.Count > 0 )
				{
					CDeviceInfo info = m_DeviceList.SelectedItems[0].Tag as CDeviceInfo;

					StringCollection list = info.GetCapsAsStringCollection();

					foreach( string str in list )
					{
						m_PropertyListBox.Items.Add(str);
					}

					// Start is offered only for states below EnabledButError and Stop only for
					// states at or above it.
					StartButton.Enabled = info.m_State < EDeviceState.EnabledButError;
					StopButton.Enabled = info.m_State >= EDeviceState.EnabledButError;
					StartButton.Enabled = info.m_State < EDeviceState.EnabledButError;
				}
				else
				{
					StartButton.Enabled = false;
					StopButton.Enabled = false;
					StartButton.Enabled = false;
				}
			}
		}

		private void SendEnabledList()
		{
			ArrayList EnabledList = new ArrayList();

			foreach( CDeviceInfo info in m_Devices )
			{
				// Only devices at or above EnabledButError go into the list given to Device.Set,
				// so a device marked ImpossibleForStart is left out.
				if( info.m_State >= EDeviceState.EnabledButError )
				{
					EnabledList.Add(info);
				}
			}

			Device.Set(EnabledList);

			GetDeviceList();
		}

		private void m_DeviceList_DoubleClick(object sender, System.EventArgs e)
		{
			if( !m_bUpdating )
			{
				if( m_DeviceList.SelectedItems.Count > 0 )
				{
					CDeviceInfo info = m_DeviceList.SelectedItems[0].Tag as CDeviceInfo;

					// Double-click toggles the device: a Started device goes through the Stop
					// handler, and any other through the Start handler.
					if( info.m_State == EDeviceState.Started )
					{
						StopButton_Click(sender, e);
					}
					else
					{
						StartButton_Click(sender, e);
					}
				}
			}
		}

		private void PropertiesButton_Click(object sender, System.EventArgs e)
		{
			if( m_DeviceList.SelectedItems.Count > 0 )
			{
				CDeviceInfo info = m_DeviceList.SelectedItems[0].Tag as CDeviceInfo;
				info.ShowDialog();
			}
		}

		private void StartButton_Click(object sender, System.EventArgs e)
		{
			if( m_DeviceList.SelectedItems.Count > 0 )
			{
				CDeviceInfo info = m_DeviceList.SelectedItems[0].Tag as CDeviceInfo;

				if( info.m_State != EDeviceState.Started )
				{
					for( int i = 0; i < m_Devices.Count; i++ )
				   {
						CDeviceInfo di = m_Devices[i] as CDeviceInfo;

						// Entries that share the selected file name but have a different SubID are
						// marked ImpossibleForStart, so they drop out of the enabled list sent on.
						if( info.m_ID.m_SubID != di.m_ID.m_SubID && info.m_FileName == di.m_FileName )
						{
							di.m_State = EDeviceState.ImpossibleForStart;
						}
					}

					info.m_State = EDeviceState.Started;
				}

				// Runs even when the device was already Started, so the enabled list is still
				// resent and the list reloaded.
				SendEnabledList();
			}
		}

		private void StopButton_Click(object sender, System.EventArgs e)
		{
			if( m_DeviceList.SelectedItems.Count > 0 )
			{
				CDeviceInfo info = m_DeviceList.SelectedItems[0].Tag as CDeviceInfo;

				// Only enabled states are changed. A stopped device becomes ImpossibleForStart,
				// which keeps it out of the list sent to Device.Set.
				if( info.m_State >= EDeviceState.EnabledButError )
				{
					info.m_State = EDeviceState.ImpossibleForStart;
				}

				SendEnabledList();
			}
		}
	}
}
