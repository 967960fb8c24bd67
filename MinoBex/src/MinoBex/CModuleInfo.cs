/*
 * Holds one module's class, name, file, versions and enabled flag, and builds a CModuleID from
 * them.
 */
using System;
using ChListFormat;


namespace MinoBex
{
    public partial class CModuleInfo  
    {		

		//===========================================
		public EModuleClass m_Type;
		public String m_Name;
		public String m_FileName;
		public int m_Version;
		public int m_ApiVersion;
		public bool m_bEnabled;
		//===========================================

		//===========================================
		public CModuleID GetModuleID()
		//===========================================
		{
			CModuleID retID = null;				
			retID = new CModuleID();
			retID.m_Type = m_Type;
			// The file name serves as the ID, so two entries with the same file name and class
			// give identical IDs.
			retID.m_ID = m_FileName;	
			return retID;
		}
		//===========================================
    }
}
