/*
 * Pairs a module's identifier string with its class. A new instance has a null ID and class None.
 */
using ChListFormat;
using System;


namespace MinoBex
{
    
    public class CModuleID
    {		

		//===========================================
        public String m_ID;
        public EModuleClass m_Type;

		//===========================================
		public CModuleID()
		//===========================================
        {
			m_ID = null;
            m_Type = EModuleClass.None;
        }
    }
}
