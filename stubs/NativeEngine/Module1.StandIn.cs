// Stand-in for the native engine functions (MinoBexEngine) and the Win32/C runtime calls that the managed
// layer of MinoBex makes through Module1: each body here serves one of them in process, on the one state
// object of StandInEngine.cs. Native structs follow the conventions at the top of NativeTypes.cs.
using System;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using MinoBex;

internal partial class Module1
{
	private static readonly CStandInEngine E = CStandInEngine.m_Engine;

	// Win32 and C runtime pieces.

	/// <summary>The parent or, for a form, the owner window of a window of this process.</summary>
	public unsafe static partial HWND__* GetParent(HWND__* p0)
	{
		// Only handles that belong to WinForms controls of this process resolve here, so any other
		// window, even a valid one, gives null, where Win32 GetParent answers for any window. A
		// form with no parent gives its Owner whatever its style, while Win32 gives the owner only
		// to a top-level window with the WS_POPUP style and null to other top-level windows.
		Control c = Control.FromHandle((IntPtr)p0);
		Control up = (c == null) ? null : (c.Parent != null) ? c.Parent : (c is Form) ? ((Form)c).Owner : null;
		return (up == null) ? null : (HWND__*)up.Handle.ToPointer();
	}

	/// <summary>No menu exists here (the plug-ins menu is empty), so each menu call fails as on a bad handle.</summary>
	public unsafe static partial int TrackPopupMenu(HMENU__* p0, uint p1, int p2, int p3, int p4, HWND__* p5, tagRECT* p6)
	{
		// Every argument is ignored, so even a valid menu handle shows nothing and gets 0, where
		// Win32 TrackPopupMenu displays the menu and returns non-zero on success. Unlike Win32, no
		// last error is set here, nor in GetMenuItemCount or GetMenuItemInfoW.
		return 0;
	}

	public unsafe static partial int GetMenuItemCount(HMENU__* p0)
	{
		return -1;
	}

	public unsafe static partial int GetMenuItemInfoW(HMENU__* p0, uint p1, int p2, tagMENUITEMINFOW* p3)
	{
		return 0;
	}

	public unsafe static partial void* @new(ulong p0)
	{
		// The block comes from Marshal.AllocHGlobal, so only the delete below may release it. When
		// memory runs out it throws OutOfMemoryException, not std::bad_alloc as C++ operator new
		// does. The size goes through long into IntPtr, and in a 32-bit process that conversion
		// throws OverflowException for a size above int.MaxValue.
		return Marshal.AllocHGlobal((IntPtr)(long)p0).ToPointer();
	}

	public unsafe static partial void delete(void* p0)
	{
		Marshal.FreeHGlobal((IntPtr)p0);
	}

	/// <summary>Nothing here maps a view of a file or opens a handle, so these fail as on an invalid one.</summary>
	public unsafe static partial int UnmapViewOfFile(void* p0)
	{
		// The argument is ignored, so a view that was really mapped elsewhere stays mapped. Win32
		// UnmapViewOfFile would unmap it and return non-zero, and on failure it sets a last error,
		// which this body never does.
		return 0;
	}

	public unsafe static partial int CloseHandle(void* p0)
	{
		// The handle is ignored and stays open even when valid, while Win32 CloseHandle closes a
		// valid handle and returns non-zero. No last error is set here, unlike Win32 on an invalid
		// handle.
		return 0;
	}

	// Engine.

	public unsafe static partial bool Engine_Start(TStartParams* p0)
	{
		E.m_bStarted = true;
		return true;
	}

	public static partial bool Engine_Stop()
	{
		lock (E)
		{
			E.RecordStop();
			E.StopPlayback();
			E.SetCurrent(null);
			E.m_bStarted = false;
		}
		return true;
	}

	public static partial bool Engine_Finalization()
	{
		return Engine_Stop();
	}

	public static partial bool Engine_IsStarted()
	{
		return E.m_bStarted;
	}

	public static partial bool Engine_ChangingApplicationState(EApplicationState.EEnum p0)
	{
		return true;
	}

	public unsafe static partial HMENU__* Engine_GetPluginsMenu()
	{
		return null;
	}

	/// <summary>No module handles messages.</summary>
	public static partial ulong Engine_SendModuleMessage(uint p0, ulong p1, ulong p2)
	{
		return 0;
	}

	/// <summary>The channel graph 0 plays; none while a file plays.</summary>
	public unsafe static partial TChannel* Engine_GetCurrentChannel(long p0)
	{
		lock (E)
		{
			return (p0 != 0 || E.m_Current == null || E.m_PlayFile != null) ? null : E.m_pCurrent;
		}
	}

	public unsafe static partial bool Engine_GetDeviceOfGraph(long p0, ChListFormat.TDeviceID* p1)
	{
		lock (E)
		{
			CDeviceInfo d = E.GraphDevice();
			*p1 = default(ChListFormat.TDeviceID);
			if (d == null)
				return false;
			d.m_ID.ToEngineFormat(p1);
			return true;
		}
	}

	/// <summary>(null, null) stops; else the tuner of the item's device (or the channel's) goes to the channel.</summary>
	public unsafe static partial bool Engine_SetChannel(TSetChannelParams* p0)
	{
		CChannel ch = (CChannel)CStandInEngine.Target(p0->m_Channel.m_Managed);
		CDiseqTreeItem di = (CDiseqTreeItem)CStandInEngine.Target(p0->m_DiseqTreeItem);
		lock (E)
		{
			if (ch == null)
			{
				E.m_Transponder = null;
				E.SetCurrent(null);
				return true;
			}
			E.StopPlayback();
			if (!E.Tune((di != null) ? di.m_DeviceID : ch.m_ID.m_DevID, (di != null) ? di.m_AngularPositionX10 : ch.m_ID.GetPosition2(), ch.m_Frequency, ch.m_IsVertPol))
				return false;
			E.SetCurrent(CStandInEngine.Copy(ch));
			return true;
		}
	}

	/// <summary>Tunes without a channel: graph 0 plays nothing while its tuner sits on the transponder.</summary>
	public unsafe static partial bool Engine_SetTransponder(TSetTransponderParams* p0)
	{
		CDiseqTreeItem di = (CDiseqTreeItem)CStandInEngine.Target(p0->m_DiseqTreeItem);
		CDeviceID dev = (di != null) ? di.m_DeviceID : new CDeviceID(&p0->m_Transponder.m_DeviceID);
		lock (E)
		{
			if (!E.Tune(dev, (di != null) ? di.m_AngularPositionX10 : 0, p0->m_Transponder.m_Frequency, p0->m_Transponder.m_IsVertPol != 0))
				return false;
			E.SetCurrent(null);
			return true;
		}
	}

	/// <summary>The stand-in's own versions; the product stays unregistered (standard).</summary>
	public unsafe static partial bool Engine_About(TAboutEngine* p0)
	{
		CAboutEngine a = (CAboutEngine)CStandInEngine.Target(p0->m_Managed);
		a.m_ExtName = "engine stand-in";
		a.m_RegistrationState = ERegistrationState.eStandard;
		a.m_TrialDays = 0;
		a.m_EngineApiVersion = a.GetApiVersionOfWrapper();
		a.m_EngineVerion = 100;
		a.m_ModuleApiVersion = a.m_PluginApiVersion = a.GetApiVersionOfWrapper();
		a.m_bRelease = true;
		a.m_bStabilityMode = false;
		a.m_bX64 = IntPtr.Size == 8;
		lock (E)
		{
			CDeviceInfo d = E.FindDevice(E.m_TunedDevice);
			a.m_CurDevice = (d == null) ? "" : d.m_Name2;
			a.m_CurDeviceFile = (d == null) ? "" : d.m_FileName;
			a.m_CurDeviceID = (d == null) ? 0 : (int)d.m_ID.m_SubID;
		}
		return true;
	}

	public unsafe static partial bool Engine_GetOptions(TOptions2* p0)
	{
		CStandInEngine.CopyFields(E.m_State.m_Options, CStandInEngine.Target(p0->m_Managed));
		return true;
	}

	public unsafe static partial bool Engine_SetOptions(TOptions2* p0)
	{
		CStandInEngine.CopyFields(CStandInEngine.Target(p0->m_Managed), E.m_State.m_Options);
		E.Save();
		return true;
	}

	public static partial bool Epg_EnableStream(bool p0)
	{
		E.m_bAllEpgEvents = p0;
		return true;
	}

	public static partial bool Debug_ShowFilerManagerTree(long p0)
	{
		return false;
	}

	public static partial void IObviVia_LeaveControl()
	{
	}

	/// <summary>The record service is not part of the stand-in; no instance of it ever exists.</summary>
	public unsafe static partial void IObviVia_DestroyInstance(ObviVia.IObviVia* p0)
	{
	}

	// Devices.

	public unsafe static partial int Device_GetList(TDeviceInfo* p0, bool p1)
	{
		int n = 0;
		foreach (CDeviceInfo d in E.m_Devices)
		{
			if (p1 && !CStandInEngine.IsEnabled(d))
				continue;
			if (p0 != null)
				d.ToEngineFormat(&p0[n]);
			n++;
		}
		return n;
	}

	/// <summary>The listed devices are enabled, all others disabled; the choice is kept.</summary>
	public unsafe static partial bool Device_SetList(TDeviceInfo* p0, int p1)
	{
		E.m_State.m_EnabledDevices = new System.Collections.Generic.List<string>();
		for (int i = 0; i < p1; i++)
			E.m_State.m_EnabledDevices.Add(CStandInEngine.Key(new CDeviceID(&p0[i].m_ID)));
		foreach (CDeviceInfo d in E.m_Devices)
			d.m_State = E.m_State.m_EnabledDevices.Contains(CStandInEngine.Key(d.m_ID)) ? EDeviceState.Started : EDeviceState.None;
		E.Save();
		return true;
	}

	/// <summary>The stand-in's tuners deliver a transport stream to software filters (no hard mode).</summary>
	public unsafe static partial int Device_GetAttribute(ChListFormat.TDeviceID* p0, EDeviceAttribute.EEnum p1)
	{
		CDeviceInfo d = E.FindDevice(new CDeviceID(p0));
		if (d == null)
			return 0;
		switch (p1)
		{
			case EDeviceAttribute.EEnum.IsCanGetChannel:
			case EDeviceAttribute.EEnum.IsHaveFilters:
				return 1;
			case EDeviceAttribute.EEnum.IsNoTuner:
				return ((d.m_Caps & EDeviceCaps.NoTuner) != 0) ? 1 : 0;
			case EDeviceAttribute.EEnum.IsNetwork:
				return ((d.m_Caps & EDeviceCaps.Network) != 0) ? 1 : 0;
			case EDeviceAttribute.EEnum.IsStarted:
				return CStandInEngine.IsEnabled(d) ? 1 : 0;
			case EDeviceAttribute.EEnum.DeviceType:
				return (int)d.m_ID.m_Type;
		}
		return 0;
	}

	/// <summary>The tuner's own settings dialog (null: the current graph's tuner): a plain window naming it.</summary>
	public unsafe static partial bool Device_ShowDialog(TShowDevDialogParams* p0)
	{
		CDeviceInfo d;
		lock (E)
			d = (p0 != null) ? E.FindDevice(new CDeviceID(&p0->m_DeviceID)) : E.GraphDevice();
		if (d == null)
			return false;
		ShowNamedWindow(d.m_Name2, d.m_FileName, d.m_Version);
		return true;
	}

	/// <summary>Locked: the transponder's level, the quality falling with the tuning offset.</summary>
	public unsafe static partial bool Device_GetSignalState(TDeviceTunerState* p0)
	{
		*p0 = default(TDeviceTunerState);
		lock (E)
		{
			if (E.m_Transponder == null)
				return true;
			p0->m_LevelPercent = E.m_Transponder.m_Level;
			p0->m_Quality = E.Quality();
			p0->m_bSignalLocked = p0->m_bSignalPresent = 1;
			p0->m_TrafficCounter = (long)((DateTime.UtcNow - E.m_LockTime).TotalSeconds * CStandInEngine.ByteRate(E.m_Service));
		}
		return true;
	}

	public static partial bool Device_CI_IsEnabled()
	{
		return E.m_State.m_bCiEnabled;
	}

	public static partial bool Device_CI_Enable(bool p0)
	{
		E.m_State.m_bCiEnabled = p0;
		E.Save();
		return true;
	}

	/// <summary>No CA module sits in a stand-in tuner.</summary>
	public static partial bool Device_CI_OpenMenu(int p0)
	{
		return false;
	}

	public static partial bool Device_CI_CloseMenu(int p0)
	{
		return false;
	}

	/// <summary>A DiSEqC 1.2 positioner: its position, stored positions and limits.</summary>
	public unsafe static partial bool Device_Diseq_DoCommand(SDiseqCommand* p0)
	{
		lock (E)
		{
			switch (p0->m_Command)
			{
				case EDiseq12PositionerCmd.GotoPosition: E.m_DishPos = p0->m_Value; break;
				case EDiseq12PositionerCmd.GotoAlias: return E.m_DishStored.TryGetValue(p0->m_Value, out E.m_DishPos);
				case EDiseq12PositionerCmd.Store: E.m_DishStored[p0->m_Value] = E.m_DishPos; break;
				case EDiseq12PositionerCmd.StepEast: E.m_DishPos = Math.Min(E.m_DishPos + 1, E.m_EastLimit); break;
				case EDiseq12PositionerCmd.StepWest: E.m_DishPos = Math.Max(E.m_DishPos - 1, E.m_WestLimit); break;
				case EDiseq12PositionerCmd.SetEastLimit: E.m_EastLimit = E.m_DishPos; break;
				case EDiseq12PositionerCmd.SetWestLimit: E.m_WestLimit = E.m_DishPos; break;
				case EDiseq12PositionerCmd.ResetLimit: E.m_EastLimit = int.MaxValue; E.m_WestLimit = int.MinValue; break;
			}
		}
		return true;
	}

	public unsafe static partial bool Device_Diseq_GetUsalsSettings(SUsalsSettings* p0)
	{
		p0->m_bEnabled = (byte)(E.m_State.m_Usals.m_bEnabled ? 1 : 0);
		p0->m_Latitude = E.m_State.m_Usals.m_Latitude;
		p0->m_Longitude = E.m_State.m_Usals.m_Longitude;
		return true;
	}

	public unsafe static partial bool Device_Diseq_SetUsalsSettings(SUsalsSettings* p0)
	{
		E.m_State.m_Usals.m_bEnabled = p0->m_bEnabled != 0;
		E.m_State.m_Usals.m_Latitude = p0->m_Latitude;
		E.m_State.m_Usals.m_Longitude = p0->m_Longitude;
		E.Save();
		return true;
	}

	// Scanner.

	public unsafe static partial bool Scanner_StopProccessesBeforScanner(ChListFormat.TDeviceID* p0)
	{
		return E.FindDevice(new CDeviceID(p0)) != null;
	}

	/// <summary>An exclusive scanner takes the tuner: a channel playing on that device stops.</summary>
	public unsafe static partial void* Scanner_CreateEnvironment(TCreateScannerEnvironmentParams* p0)
	{
		CDiseqTreeItem di = (CDiseqTreeItem)CStandInEngine.Target(p0->m_DiseqTreeItem);
		CStandInEngine.CScanEnv env = new CStandInEngine.CScanEnv();
		env.m_Device = new CDeviceID(&p0->m_DeviceID);
		env.m_Lnb = di.GetDiseqPort();
		env.m_Position = di.m_AngularPositionX10;
		env.m_bExclusive = p0->m_bExclusiveMode != 0;
		env.m_pBuffer = p0->m_pBuffer;
		env.m_Capacity = (p0->m_BufferSize - sizeof(TCreateScannerEnvironmentParams.TChannelsBuffer)) / sizeof(TChannel) + 1;
		lock (E)
		{
			if (!CStandInEngine.IsEnabled(E.FindDevice(env.m_Device)))
				return null;
			if (env.m_bExclusive && E.m_Current != null && E.m_Current.m_ID.m_DevID.Compare2(env.m_Device) == 0)
				E.SetCurrent(null);
		}
		return EngineFormat.Alloc(env).ToPointer();
	}

	public unsafe static partial bool Scanner_DestroyEnvironment(void* p0)
	{
		EngineFormat.Free((IntPtr)p0);
		return true;
	}

	public unsafe static partial bool Scanner_Terminated(void* p0)
	{
		((CStandInEngine.CScanEnv)CStandInEngine.Target((IntPtr)p0)).m_bTerminated = true;
		return true;
	}

	/// <summary>
	/// The services the air holds on that transponder, as channels whose ids come from the scan input
	/// (frequency, polarisation, the item's LNB and position, the device). An exclusive scanner tunes there.
	/// </summary>
	public unsafe static partial int Scanner_ScanTrasponder(void* p0, TTransponderInfo4* p1, bool p2)
	{
		CStandInEngine.CScanEnv env = (CStandInEngine.CScanEnv)CStandInEngine.Target((IntPtr)p0);
		bool vert = p1->m_IsVertPol != 0;
		CStandInEngine.CTransponder t = null;
		lock (E)
		{
			if (env.m_bExclusive && !env.m_bTerminated && E.Tune(env.m_Device, env.m_Position, p1->m_Frequency, vert))
				t = E.m_Transponder;
			else if (!env.m_bExclusive && !env.m_bTerminated)
				t = E.FindTransponder(env.m_Device.m_Type, env.m_Position, p1->m_Frequency, vert);
		}
		int n = 0;
		for (; t != null && n < t.m_Services.Count && n < env.m_Capacity; n++)
		{
			CStandInEngine.CService s = t.m_Services[n];
			CChannel ch = new CChannel();
			CChannelID id = new CChannelID();
			id.m_DevID = env.m_Device;
			id.SetDvbChannelID2(p1->m_Frequency, vert, (ushort)env.m_Lnb, (ushort)env.m_Position, s.m_SID);
			ch.m_ID = id;
			ch.m_Caption = s.m_Name;
			CStandInEngine.FillFromService(ch, t, s);
			ch.m_CurrentAudio = 0;
			ch.m_CurrentSubtitle = -1;
			ch.m_Frequency = p1->m_Frequency;
			ch.m_SymbolRate = p1->m_SymbolRate;
			ch.m_IsVertPol = vert;
			ch.m_Modulation = (EModulationValues)p1->m_Modulation;
			ch.m_FEC = (EFecValues)p1->m_FEC;
			ch.m_RollOff = (ERollOffValues)p1->m_RollOff;
			ch.m_Pilot = (EPilotValues)p1->m_Pilot;
			ch.m_bIsDVB_S2 = p1->m_bDVB_S2 != 0;
			(&env.m_pBuffer->m_Channels)[n].m_Managed = EngineFormat.Alloc(ch);
		}
		env.m_pBuffer->m_Count = n;
		return n;
	}

	/// <summary>Takes the current service's tables again into the current channel.</summary>
	public static partial bool Scanner_PlayTimePmtParser_UpdateCurrentChannel(long p0)
	{
		lock (E)
		{
			if (p0 != 0 || E.m_Service == null)
				return false;
			CStandInEngine.FillFromService(E.m_Current, E.m_Transponder, E.m_Service);
		}
		unsafe { CStandInEngine.Raise(delegate { PmtParserChannelUpdatedCallback(null, 0L); }); }
		return true;
	}

	// Audio and video.

	public unsafe static partial bool AV_GetVolume(int* p0, bool* p1)
	{
		*p0 = E.m_State.m_AV.m_Volume;
		*p1 = E.m_State.m_AV.m_Mute;
		return true;
	}

	public static partial bool AV_SetVolume(int p0, bool p1)
	{
		E.m_State.m_AV.m_Volume = p0;
		E.m_State.m_AV.m_Mute = p1;
		E.Save();
		unsafe { CStandInEngine.Raise(delegate { MuteAndVolumeUpdatedCallback(null, p0, p1); }); }
		return true;
	}

	/// <summary>The built-in settings when p1, else the kept ones.</summary>
	public unsafe static partial bool AV_GetSettings(TAVSettings* p0, bool p1)
	{
		CStandInEngine.CopyFields(p1 ? CStandInEngine.DefaultAV() : E.m_State.m_AV, CStandInEngine.Target(p0->m_Managed));
		return true;
	}

	public unsafe static partial bool AV_SetSettings(TAVSettings* p0)
	{
		CStandInEngine.CopyFields(CStandInEngine.Target(p0->m_Managed), E.m_State.m_AV);
		E.Save();
		CStandInEngine.Raise(delegate { MuteAndVolumeUpdatedCallback(null, E.m_State.m_AV.m_Volume, E.m_State.m_AV.m_Mute); });
		return true;
	}

	/// <summary>The picture of what plays now; the kept settings change with SetSettings only.</summary>
	public unsafe static partial bool AV_SetPictureColorParams2(TPictureColorParams* p0)
	{
		return E.m_Current != null || E.m_PlayFile != null;
	}

	/// <summary>Plays the audio (or subtitle) stream at that index of the current channel's streams.</summary>
	public unsafe static partial bool AV_SetChannelSubStream(sbyte p0, TChannel* p1, int p2)
	{
		CChannel ch = (CChannel)CStandInEngine.Target(p1->m_Managed);
		lock (E)
		{
			CChannel cur = E.m_Current;
			if (cur == null || cur.m_ID.CompareID(ch.m_ID) != 0 || cur.m_LngStreams == null || p0 < 0
				|| p0 >= cur.m_LngStreams.Length || (int)cur.m_LngStreams[p0].m_StreamType != p2)
				return false;
			if (p2 == (int)EStreamTypes.Subtitle)
				cur.m_CurrentSubtitle = p0;
			else
				cur.m_CurrentAudio = p0;
			return true;
		}
	}

	public unsafe static partial bool AV_GetChannelStatus(long p0, TMediaChannelStatus* p1)
	{
		lock (E)
		{
			if (p0 != 0 || E.m_Current == null)
				return false;
			p1->m_bTrafficPressent = (byte)(E.m_Service != null ? 1 : 0);
			p1->m_bCrypted = p1->m_bNoKey = (byte)(E.m_Service != null && E.m_Service.m_bScrambled ? 1 : 0);
			return true;
		}
	}

	/// <summary>Nothing is decoded, so no picture size is known.</summary>
	public unsafe static partial bool AV_GetMediaProperties(TMediaProperties2* p0)
	{
		CMediaProperties m = (CMediaProperties)CStandInEngine.Target(p0->m_Managed);
		lock (E)
		{
			CStandInEngine.CService s = (E.m_PlayFile != null) ? null : E.m_Service;
			if (s == null && E.m_PlayFile == null)
				return false;
			m.m_VideoFormat = (s == null) ? "MPEG-2 TS" : (s.m_Video == 0) ? "" : s.m_bH264 ? "H.264" : "MPEG-2";
			m.m_AudioFormat = "MPEG audio";
			m.m_VideoBitrate = (s == null) ? CStandInEngine.PlaybackByteRate * 8 : (s.m_Video == 0) ? 0 : CStandInEngine.VideoBitRate;
			m.m_AudioBitrare = CStandInEngine.AudioBitRate;
			m.m_RenderMode = E.m_State.m_AV.m_VrType.ToString();
			m.m_FrameRate = m.m_Ratio = "";
			return true;
		}
	}

	public unsafe static partial bool AV_GetBufferInfo(TBuffersStatus* p0)
	{
		p0->m_Cache = (E.m_Service != null || E.m_PlayFile != null) ? 100 : 0;
		p0->m_CacheErrors = p0->m_MultiplexorErrors = 0;
		p0->m_bIsSyncRecord = (byte)(E.m_bSyncRecord ? 1 : 0);
		p0->m_bIsDisabledVideoDecoder = (byte)(E.m_bNoVideoDecoder ? 1 : 0);
		return true;
	}

	public static partial bool AV_SetSyncRecordMode(bool p0)
	{
		E.m_bSyncRecord = p0;
		return true;
	}

	public static partial bool AV_SetDisableVideoDecoderMode(bool p0)
	{
		E.m_bNoVideoDecoder = p0;
		return true;
	}

	/// <summary>The video window draws with any renderer choice.</summary>
	public static partial EVideoRenderCaps AV_GetRenderSupportedCaps(TAVSettings.ERenderType p0)
	{
		return (p0 == TAVSettings.ERenderType.VRT_Empty) ? EVideoRenderCaps.VRC_NotSupported : EVideoRenderCaps.VRC_Supported;
	}

	/// <summary>No sound device or filter is there to list or to show.</summary>
	public unsafe static partial int AV_GetFilterList(TStringItem* p0, int p1)
	{
		return 0;
	}

	public unsafe static partial bool AV_ShowFilterPropertyDlg(void* p0, HWND__* p1)
	{
		return false;
	}

	// Video window.

	public unsafe static partial bool VideoWindow_Create(TCreateVideoWindowParams* p0)
	{
		Control parent = Control.FromHandle((IntPtr)p0->m_Parent);
		if (p0->m_Graph != 0 || parent == null)
			return false;
		E.m_Panel = new CStandInEngine.CVideoPanel();
		E.m_Panel.Bounds = Rectangle.FromLTRB(p0->m_Rect.left, p0->m_Rect.top, p0->m_Rect.right, p0->m_Rect.bottom);
		parent.Controls.Add(E.m_Panel);
		E.m_Panel.BringToFront();
		CStandInEngine.Raise(delegate { RenderInitializedCallback(null); });
		return true;
	}

	public unsafe static partial bool VideoWindow_MoveWindow(long p0, tagRECT* p1)
	{
		if (p0 != 0 || E.m_Panel == null)
			return false;
		E.m_Panel.Bounds = Rectangle.FromLTRB(p1->left, p1->top, p1->right, p1->bottom);
		return true;
	}

	public unsafe static partial bool VideoWindow_CreateScreenShot(long p0, char* p1)
	{
		return p0 == 0 && E.ScreenShot(new string(p1));
	}

	public static partial bool VideoWindow_SelectGraph(long p0)
	{
		return p0 == 0;
	}

	public static partial bool VideoWindow_CloseGraph(long p0)
	{
		if (p0 != 0)
			return false;
		lock (E)
		{
			E.SetCurrent(null);
		}
		return true;
	}

	public static partial int VideoWindow_GetVideoZoom(long p0)
	{
		return E.m_Zoom;
	}

	public static partial bool VideoWindow_SetVideoZoom(long p0, int p1)
	{
		E.m_Zoom = p1;
		return true;
	}

	public static partial TAVSettings.ERatio VideoWindow_GetVideoRatio(long p0)
	{
		return E.m_Ratio;
	}

	public static partial bool VideoWindow_SetVideoRatio(long p0, TAVSettings.ERatio p1)
	{
		E.m_Ratio = p1;
		return true;
	}

	public static partial TAVSettings.ELetterBox VideoWindow_GetLetterBox(long p0)
	{
		return E.m_LetterBox;
	}

	public static partial bool VideoWindow_SetLetterBox(long p0, TAVSettings.ELetterBox p1)
	{
		E.m_LetterBox = p1;
		return true;
	}

	public static partial ChListFormat.E3DFormat.Values VideoWindow_Get3DFormat(long p0)
	{
		return E.m_3DFormat;
	}

	public static partial bool VideoWindow_Set3DFormat(long p0, ChListFormat.E3DFormat.Values p1)
	{
		E.m_3DFormat = p1;
		return true;
	}

	/// <summary>The video window has no OSD layer; OSD_AddWindow is not served, so no OSD window exists.</summary>
	public static partial int OSD_GetMaxWindowCount(long p0)
	{
		return 0;
	}

	public unsafe static partial bool OSD_SetBitmap(void* p0, HBITMAP__* p1)
	{
		return false;
	}

	public unsafe static partial bool OSD_SetWindowVisible(void* p0, bool p1)
	{
		return false;
	}

	public unsafe static partial bool OSD_DeleteWindow(void* p0)
	{
		return false;
	}

	// Recording.

	public unsafe static partial bool Record_Start(long p0, char* p1)
	{
		return p0 == 0 && E.RecordStart(new string(p1));
	}

	public static partial bool Record_Stop(long p0)
	{
		return p0 == 0 && E.RecordStop();
	}

	public static partial bool Record_IsRecording(long p0)
	{
		return p0 == 0 && E.m_Rec != null;
	}

	public unsafe static partial bool Record_GetStatus(long p0, TRecordStatus* p1)
	{
		*p1 = default(TRecordStatus);
		lock (E)
		{
			if (p0 != 0 || E.m_Rec == null)
				return false;
			p1->m_Elapsed.m_Value = (DateTime.UtcNow - E.m_RecStart).Ticks;
			p1->m_FileSize = E.m_RecWritten;
			p1->m_FreeOnDisk = new DriveInfo(Path.GetPathRoot(Path.GetFullPath(E.m_RecFile))).AvailableFreeSpace;
			EngineFormat.CopyString(E.m_RecFile, p1->m_FileName, 260);
			return true;
		}
	}

	public unsafe static partial bool Record_GetSettings(TRecordSettings* p0)
	{
		CStandInEngine.CopyFields(E.m_State.m_Record, CStandInEngine.Target(p0->m_Managed));
		return true;
	}

	public unsafe static partial bool Record_SetSettings(TRecordSettings* p0)
	{
		CStandInEngine.CopyFields(CStandInEngine.Target(p0->m_Managed), E.m_State.m_Record);
		E.Save();
		return true;
	}

	public unsafe static partial bool Record_GetCurrentDirectory(char* p0, int p1)
	{
		EngineFormat.CopyString(E.m_State.m_RecordDirectory, p0, p1);
		return true;
	}

	public unsafe static partial bool Record_SetCurrentDirectory(char* p0)
	{
		string dir = new string(p0);
		if (!Directory.Exists(dir))
			return false;
		E.m_State.m_RecordDirectory = dir;
		E.Save();
		return true;
	}

	// File playback and time shift.

	/// <summary>A file name plays that file; no name plays on what is paused.</summary>
	public unsafe static partial bool Playback_Play(char* p0)
	{
		return (*p0 == '\0') ? E.m_bPaused && Playback_Pause() : E.Play(new string(p0));
	}

	public static partial bool Playback_Stop()
	{
		lock (E)
		{
			return E.StopPlayback();
		}
	}

	public static partial bool Playback_IsFile()
	{
		return E.m_PlayFile != null;
	}

	public static partial bool Playback_IsPaused(long p0)
	{
		return E.m_bPaused;
	}

	/// <summary>Pauses or resumes what plays (a paused live channel is time-shifted).</summary>
	public static partial bool Playback_Pause()
	{
		lock (E)
		{
			if (!E.NavSeek(E.NavPos()))
				return false;
			E.m_bPaused = !E.m_bPaused;
		}
		if (E.m_Panel != null)
			E.m_Panel.Invalidate();
		return true;
	}

	public static partial bool Playback_First()
	{
		lock (E)
		{
			return E.NavSeek(E.NavBegin());
		}
	}

	public static partial bool Playback_Last()
	{
		lock (E)
		{
			return E.NavSeek(E.NavEnd());
		}
	}

	public static partial bool Playback_Nav_ChangePosition(TTimeSpan p0)
	{
		lock (E)
		{
			return E.NavSeek(E.NavPos() + p0.m_Value / 1e7);
		}
	}

	/// <summary>
	/// A file: byte offsets counted from 1, as a file time of 0 reads as no time (CPlayback.ConvertToDateTime)
	/// (begin 1, end its size + 1, view the position + 1); a live channel: the times of its time-shift buffer.
	/// </summary>
	public unsafe static partial bool Playback_Nav_GetTimeShiftStatus(TTimeShiftStatus* p0)
	{
		*p0 = default(TTimeShiftStatus);
		lock (E)
		{
			if (E.m_PlayFile != null)
			{
				long view = (long)(E.NavPos() * CStandInEngine.PlaybackByteRate);
				p0->m_BeginTime.m_Value = 1;
				p0->m_EndTime.m_Value = p0->m_RecordTime.m_Value = E.m_PlaySize + 1;
				p0->m_ViewTime.m_Value = view + 1;
				p0->m_BufferUsed = (int)(100 * view / Math.Max(1, E.m_PlaySize));
				return true;
			}
			if (E.m_Current == null)
				return false;
			long tuned = E.m_LockTime.ToFileTimeUtc();
			double begin = E.NavBegin(), end = E.NavEnd();
			long buffer = (E.m_State.m_AV.m_TsMode == ETimeShiftMode.TSM_Disabled) ? 0 : E.m_State.m_AV.m_TsBufferSize;
			p0->m_BeginTime.m_Value = tuned + (long)(begin * 1e7);
			p0->m_EndTime.m_Value = p0->m_RecordTime.m_Value = tuned + (long)(end * 1e7);
			p0->m_ViewTime.m_Value = tuned + (long)(E.NavPos() * 1e7);
			p0->m_BufferUsed = (buffer == 0) ? 0 : (int)Math.Min(100, 100 * (end - begin) * CStandInEngine.ByteRate(E.m_Service) / buffer);
			return true;
		}
	}

	// Modules.

	public unsafe static partial int Module_GetList(EModuleType.EEnum p0, TModuleInfo* p1, bool p2)
	{
		int n = 0;
		foreach (CStandInEngine.CModule m in E.m_Modules)
		{
			if ((p0 != EModuleType.EEnum.None && (int)m.m_Type != (int)p0) || (p2 && !m.m_bEnabled))
				continue;
			if (p1 != null)
				m.ToEngineFormat(&p1[n]);
			n++;
		}
		return n;
	}

	/// <summary>Keeps the enabled flags of the listed modules.</summary>
	public unsafe static partial bool Module_SetList(EModuleType.EEnum p0, TModuleInfo* p1, int p2)
	{
		for (int i = 0; i < p2; i++)
		{
			CStandInEngine.CModule m = FindModule(&p1[i].m_ID);
			if (m != null)
				m.m_bEnabled = p1[i].m_bEnabled != 0;
		}
		E.m_State.m_EnabledModules = E.m_Modules.FindAll(m => m.m_bEnabled).ConvertAll(m => m.m_FileName);
		E.Save();
		return true;
	}

	/// <summary>Non-zero when the module serves that class.</summary>
	public unsafe static partial int Module_GetAttribute(TModuleInfo.ID* p0, EModuleAttribute.EEnum p1)
	{
		CStandInEngine.CModule m = FindModule(p0);
		return (m != null && Array.IndexOf(m.m_Serves.Split(new char[] { ',', ' ' }, StringSplitOptions.RemoveEmptyEntries), p1.ToString()) >= 0) ? 1 : 0;
	}

	/// <summary>A module's dialog: a plain window naming it.</summary>
	public unsafe static partial bool Module_ShowDialog(TShowDialogParams* p0)
	{
		CStandInEngine.CModule m = FindModule(&p0->m_ID);
		if (m == null)
			return false;
		ShowNamedWindow(m.m_Name, m.m_FileName, m.m_Version);
		return true;
	}

	private static void ShowNamedWindow(string name, string file, int version)
	{
		using (Form f = new Form())
		{
			Label l = new Label();
			l.Dock = DockStyle.Fill;
			l.TextAlign = ContentAlignment.MiddleCenter;
			l.Text = name + "\n" + file + "  " + Engine.VersionAsString(version);
			f.Text = name;
			f.ClientSize = new Size(320, 100);
			f.StartPosition = FormStartPosition.CenterScreen;
			f.Controls.Add(l);
			f.ShowDialog();
		}
	}

	private unsafe static CStandInEngine.CModule FindModule(TModuleInfo.ID* id)
	{
		string file = new string(id->m_FileName);
		return E.m_Modules.Find(m => string.Compare(m.m_FileName, file, StringComparison.OrdinalIgnoreCase) == 0);
	}
}
