/*
 * Keeps engine options as plain fields exchanged with the native engine as a whole. Get and Set
 * each wrap this object in a TOptions2 for a single native call.
 */
using System;

namespace MinoBex
{
    public class COptions
    {
		//===========================================
		public bool m_bPsiCheckCRC;
        public int m_SetPluginAPI;
		public bool m_bResfeshLevel;
		public bool m_bSetDiseqAndTunerEveryTime;
		public bool m_bPlayTimePmtParser;
		public bool m_bPlayTimePatParser;
		public bool m_bScanSDTForIPTV;
        public bool m_bDisableScreenSaver;
        public TimeSpan m_AdditionDelayAfterSetTransponder;
		public bool m_bTsDelay;
        public TimeSpan m_PositionerDelayPerDegree;

        //===========================================
        /// <summary>
        /// Fills this object with the engine's options.
        /// </summary>
        public unsafe bool Get()
        {
            TOptions2 p;
            // p.m_Managed carries this object into the native call, and Free releases what Alloc
            // returned once the call is done. The returned bool is the engine's result.
            p.m_Managed = EngineFormat.Alloc(this);
            bool ret = Module1.Engine_GetOptions(&p);
            EngineFormat.Free(p.m_Managed);
            return ret;
        }

        //===========================================
        public unsafe bool Set()
        {
            // Uses the same Alloc and Free pairing as Get, around Engine_SetOptions.
            TOptions2 p;
            p.m_Managed = EngineFormat.Alloc(this);
            bool ret = Module1.Engine_SetOptions(&p);
            EngineFormat.Free(p.m_Managed);
            return ret;
        }

        //===========================================
    }
}
