/*
 * Runs a channel scan through a native scanner environment. CreateEnvironment stops the engine's
 * work on the device, allocates a fixed result buffer and creates the environment. Each
 * ScanTrasponder call then reads the channels the engine wrote into that buffer and merges them
 * into a caller's list by channel id. Terminate signals the environment. DestroyEnvironment frees
 * both the environment and the buffer, while Dispose frees only the buffer. DeliverySystemInfo is
 * a plain record of tuning parameters.
 */
using System;
using System.Collections;

namespace MinoBex {
  public class DeliverySystemInfo {
    public ushort m_NID;
    public ushort m_TID;
    public int[] m_Freq;
    public int m_SymbolRate;
    public EModulationValues m_Modulation;
    public bool m_IsVertialPolarization;
    public bool m_IsCircual;
    public bool m_IsDvbS2;
    public EFecValues m_FEC;
    public ERollOffValues m_RollOff;
    public ETunerTypes m_TunerType;
    public int m_SatPosition;

  }

  public class CScanner : IDisposable {
    int m_ResultChannelCount;
    int m_LastResultChannelCount;
    unsafe void* m_pEnvironment;
    bool m_bExclusiveMode;
    bool m_bSingleServiceMode;
    bool m_bAsyncMode;


    unsafe void* m_hSharedMemory;
    unsafe TCreateScannerEnvironmentParams.TChannelsBuffer* m_pBuffer;
    int m_BufferSize;
    /// <summary>
    /// The buffer is owned in one of two ways. If a shared-memory handle exists, the buffer is a
    /// mapped view, which must be unmapped before the handle is closed. Otherwise it was allocated
    /// with new and is deleted. Pointers are nulled, so a repeated call does nothing.
    /// </summary>
    private unsafe void ReleaseSharedMemory() {
      if (m_hSharedMemory != null) {

        if (m_pBuffer != null) {
          Module1.UnmapViewOfFile(m_pBuffer);
          m_pBuffer = null;
        }

        if (m_hSharedMemory != null) {
          Module1.CloseHandle(m_hSharedMemory);
          m_hSharedMemory = null;
        }
      }
      else {
        if (m_pBuffer != null) {
          sbyte* p = (sbyte*)(void*)m_pBuffer;
          Module1.delete(p);
          m_pBuffer = null;
        }
      }
    }

    public unsafe CScanner(bool exclusiveMode, bool singleServiceMode, bool async) {
      m_LastResultChannelCount = 0;
      m_ResultChannelCount = 0;
      m_pEnvironment = null;
      m_bExclusiveMode = exclusiveMode;
      m_bSingleServiceMode = singleServiceMode;
      m_bAsyncMode = async;
      m_hSharedMemory = null;
      m_pBuffer = null;
      m_BufferSize=0;
    }
    private void ReleaseResources() { 
      ReleaseSharedMemory(); 
    }
    /// <summary>
    /// Destroys the native environment before the result buffer it writes into is freed. Calling it
    /// again does nothing extra, because both pointers end up null.
    /// </summary>
    public unsafe void DestroyEnvironment() {
      if (m_pEnvironment != null) {
        Module1.Scanner_DestroyEnvironment(m_pEnvironment);
      }
      m_pEnvironment = null;
      ReleaseSharedMemory();
    }
    /// <summary>
    /// Stops what the engine runs on the item's device, then creates the scanner environment with a
    /// result buffer for 1024 channels (freed by ReleaseSharedMemory).
    /// </summary>
    public unsafe bool CreateEnvironment(CDiseqTreeItem item) {
      TCreateScannerEnvironmentParams p = new TCreateScannerEnvironmentParams();
      item.m_DeviceID.ToEngineFormat(&p.m_DeviceID);
      Module1.Scanner_StopProccessesBeforScanner(&p.m_DeviceID);
      m_BufferSize = sizeof(TCreateScannerEnvironmentParams.TChannelsBuffer) + 1023 * sizeof(TChannel);
      m_pBuffer = (TCreateScannerEnvironmentParams.TChannelsBuffer*)Module1.@new((ulong)m_BufferSize);
      p.m_pBuffer = m_pBuffer;
      p.m_BufferSize = m_BufferSize;
      p.m_DiseqTreeItem = EngineFormat.Alloc(item);
      p.m_bExclusiveMode = (byte)(m_bExclusiveMode ? 1 : 0);
      p.m_bSingleServiceMode = (byte)(m_bSingleServiceMode ? 1 : 0);
      m_pEnvironment = Module1.Scanner_CreateEnvironment(&p);
      // The engine-format copy of item is kept only for the duration of the create call.
      EngineFormat.Free(p.m_DiseqTreeItem);
      return m_pEnvironment != null;
    }
    /// <summary>
    /// Scans the transponder. Each service found replaces the entry of list with the same channel
    /// id, or is added at the end. True when any service was found.
    /// </summary>
    public unsafe bool ScanTrasponder(CTransponderInfo tp, ArrayList list) {
      TTransponderInfo4 ti;
      // Pinning keeps the url and name pointers valid while ToEngineFormat and the scan use them.
      fixed (char* url = tp.m_Url, name = tp.m_ChName) {
        tp.ToEngineFormat(&ti, url, name);
        m_ResultChannelCount = Module1.Scanner_ScanTrasponder(m_pEnvironment, &ti, m_bAsyncMode);
      }
      TChannel* found = &m_pBuffer->m_Channels;
      for (int i = 0; i < m_ResultChannelCount; i++) {
        CChannel ch = new CChannel((ChListFormat.TChannelInfoStruct*)&found[i]);
        // The managed handle is freed for each entry, after the CChannel has been built from it.
        EngineFormat.Free(found[i].m_Managed);
        int j = 0;
        // Linear search, so merging n results into a list of m channels costs up to n·m
        // comparisons.
        while (j < list.Count && ((CChannel)list[j]).m_ID.CompareID(ch.m_ID) != 0)
          j++;
        if (j < list.Count)
          list[j] = ch;
        else
          list.Add(ch);
      }
      return m_ResultChannelCount > 0;
    }
    /// <summary>
    /// Terminate only signals the engine. The environment stays allocated until DestroyEnvironment
    /// runs.
    /// </summary>
    public unsafe void Terminate() {
      if (m_pEnvironment != null) {
        Module1.Scanner_Terminated(m_pEnvironment);
      }
    }

    #region IDisposable Members
    /// <summary>
    /// ReleaseResources frees only the result buffer, so a disposed scanner still needs
    /// DestroyEnvironment for the native environment.
    /// </summary>
    protected virtual void Dispose(bool b) {
      if (b)
        ReleaseResources();
    }
    public void Dispose() {
      Dispose(true);
      GC.SuppressFinalize(this);
    }

    #endregion
  }
}
