/*
 * Holds startup settings. The config path and file name start null, and the bool flags start false
 * by language default.
 */
using ChListFormat;
using System;
namespace MinoBex
{
    public class CPreinitialization
    {
		//===========================================
		public bool m_bNoGraphMode;
		public bool m_bDebugMode;
		public bool m_bInNewProcess;
		public String m_ConfigPath;
		public String m_ConfigFileName;
		public bool	m_bCheckLastGoodExit;
        
		//===========================================
		public CPreinitialization()
		//===========================================
		{
			m_ConfigPath = null; 
			m_ConfigFileName = null; 			
		}
    }
}
