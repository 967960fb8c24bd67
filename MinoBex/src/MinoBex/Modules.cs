using Melroria.Engine.GraphApi;
using ChListFormat;
using System;
using System.Collections;
using System.Runtime.InteropServices;

 
namespace MinoBex
{
    
	/// <summary>
	/// Static teletext state shared by the whole process.
	/// </summary>
	public class Modules
	{
		/// <summary>
		/// Counts how many times teletext has been enabled, so it is turned off only when the last
		/// user disables it.
		/// </summary>
		private static int m_TeletextEnableCounter = 0;
		
        public delegate void CTeletextPageUpdated(Int32 page, Int32 subpage, Int32 count);
        /// <summary>
        /// A single static callback; assigning it replaces the previous handler.
        /// </summary>
        public static CTeletextPageUpdated OnTeletextPageUpdated = null;

        /// <summary>
        /// What a module serves, asked of each module through Module_GetAttribute.
        /// </summary>
        public enum EModuleClass
        {
            Epg = 0,
            Teletext = 1,
            Subtitle = 2
        }

        //===========================================
        /// <summary>
        /// The modules of every kind (only the enabled ones with bOnlyEnabled), as CModuleInfo.
        /// </summary>
        public static unsafe ArrayList GetList([MarshalAs(UnmanagedType.U1)] bool bOnlyEnabled)
        //===========================================
        {
            ArrayList ret = new ArrayList();
            TModuleInfo[] mods = new TModuleInfo[Module1.Module_GetList(EModuleType.EEnum.None, null, bOnlyEnabled)];
            fixed (TModuleInfo* p = mods)
            {
                int count = Module1.Module_GetList(EModuleType.EEnum.None, p, bOnlyEnabled);
                for (int i = 0; i < count; i++)
                {
                    ret.Add(new CModuleInfo(&p[i]));
                }
            }
            return ret;
        }

        //===========================================
        /// <summary>
        /// Stores the modules with their m_bEnabled flags.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public static unsafe bool SetList(ArrayList modules)
        //===========================================
        {
            TModuleInfo[] mods = new TModuleInfo[modules.Count];
            fixed (TModuleInfo* p = mods)
            {
                for (int i = 0; i < modules.Count; i++)
                {
                    ((CModuleInfo)modules[i]).ToEngineFormat(&p[i]);
                }
                return Module1.Module_SetList(EModuleType.EEnum.None, p, modules.Count);
            }
        }

        //===========================================
        [return: MarshalAs(UnmanagedType.U1)]
        public static unsafe bool ShowDialog(CModuleInfo module)
        //===========================================
        {
            // The counter marks an engine window as shown while the module's dialog runs.
            TShowDialogParams p;
            module.ToEngineFormat(&p.m_ID);
            ++Engine.m_ShowWindowCounter;
            bool ret = Module1.Module_ShowDialog(&p);
            --Engine.m_ShowWindowCounter;
            return ret;
        }

        //===========================================
        /// <summary>
        /// The first enabled module that serves the class, or null.
        /// </summary>
        public static unsafe CModuleInfo FindModuleByClass(EModuleClass c)
        //===========================================
        {
            foreach (CModuleInfo m in GetList(true))
            {
                TModuleInfo.ID id;
                m.ToEngineFormat(&id);
                if (Module1.Module_GetAttribute(&id, (EModuleAttribute.EEnum)c) != 0)
                {
                    return m;
                }
            }
            return null;
        }

        //===========================================
        /// <summary>
        /// The programme running now on the graph's channel and the one after it, from the events
        /// the engine reported to EPGStreamManager; empty when none is known. For example
        /// "20:00 News  20:15 Weather".
        /// </summary>
        public static string Epg_GetLine(int graph)
        //===========================================
        {
            CChannel ch = new CGraph(graph).GetCurrentChannel();
            if (ch == null)
            {
                return "";
            }
            CEPGEvent2 now = EPGStreamManager.FindEvent(ch.m_ID, DateTime.UtcNow);
            if (now == null)
            {
                return "";
            }
            string s = string.Format("{0:HH:mm} {1}", now.m_UtcTime.ToLocalTime(), now.GetCaption());
            CEPGEvent2 next = EPGStreamManager.FindEvent(ch.m_ID, now.m_UtcTime + now.m_Duration);
            if (next != null)
            {
                s += string.Format("  {0:HH:mm} {1}", next.m_UtcTime.ToLocalTime(), next.GetCaption());
            }
            return s;
        }

        //===========================================
        /// <summary>
        /// The engine has no call that hands an edited channel to the modules; they see a channel
        /// when it is tuned (Engine.SetChannel), so nothing is sent here.
        /// </summary>
        public static void UpdateChannelForPlugins(CChannel ch)
        //===========================================
        {
        }

        //===========================================
        public static int GetTeletextPsevdoCodepage()
        //===========================================
        {
            return 42240;
        }

        //===========================================
		public enum ETeletextCodePage
		//===========================================
        {			
			/// <summary>
			/// The numeric values are the engine's teletext code page IDs, so keep each one as it
			/// is when reordering.
			/// </summary>
			Arabic = 15,
			Swedish = 13,
			Slovak = 12,
			Russian = 11,
			Romaian = 10,
			Portuguese = 9,
			Polish = 8,
			Lithuanian = 7,
			Italian = 6,
			German = 5,
			French = 4,
			Estonian = 3,
			Danish = 2,
			Czech = 1,
			Unknow = 0,
			Turkish2 = 14,
		 };
	}
}
