/*
 * Represents one programme-guide event whose caption and description share m_Text, split at
 * m_TextDiv, alongside timing, language and flag fields. The constructor joins the two strings and
 * records the split, and GetCaption and GetDescription cut them apart again. AssignEvent refreshes
 * the text and flags from another event. Dispose only reaches an empty OnDestroy.
 */
using Melroria.Engine.GraphApi;
using ChListFormat;
using System;
using System.Runtime.InteropServices;


namespace MinoBex
{
    public class CEPGEvent2 : IDisposable
    {
		//===========================================
		public int m_TextDiv;
		public CLanguageID m_LanguageID;
		public DateTime m_UtcTime;
		public TimeSpan m_Duration;
		public String m_Text;
		public UInt32 m_Content;
		public bool m_bCrypted;
		public sbyte m_ParentControl;
		public bool m_bIsClip;
		public int m_TID;
		public int m_NID_SourceID;

		//===========================================
		public String GetCaption()
		//===========================================
		{
			// Caption "News" with description "At nine" gives m_Text "NewsAt nine" and m_TextDiv
			// 4, so this returns "News" and GetDescription returns "At nine". A m_TextDiv beyond
			// m_Text's length throws ArgumentOutOfRangeException.
			return m_Text.Substring(0, m_TextDiv);
		}

		//===========================================
		public String GetDescription()
		//===========================================
		{
			return m_Text.Substring(m_TextDiv,m_Text.Length - m_TextDiv);
		}

		//===========================================
		public void AssignEvent(CEPGEvent2 evt)
		//===========================================
		{
			// Copies text, language, split point and flags. m_UtcTime, m_Duration, m_TID and
			// m_NID_SourceID keep this event's own values.
			if(m_Text != evt.m_Text)
			{
				m_Text = evt.m_Text;
			}
			m_LanguageID = evt.m_LanguageID;
			m_TextDiv = evt.m_TextDiv;
			m_ParentControl = evt.m_ParentControl;
			m_Content = evt.m_Content;
			m_bCrypted = evt.m_bCrypted;
			m_bIsClip = evt.m_bIsClip;
		}

        //===========================================
        public CEPGEvent2(String caption,String desr)
        //===========================================
        {
            m_Text = caption + desr;
            // A null caption throws NullReferenceException here, while a null description is
            // joined as an empty string.
            m_TextDiv = caption.Length;
            m_ParentControl = 0;
            m_Content = 0;
            m_bCrypted = false;
            m_bIsClip = false;
        }

		//===========================================
		private void OnDestroy()
		//===========================================
		{
		}

		//===========================================
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool b)
		//===========================================
		{
			if (b)
			{
				OnDestroy();
			}
		}

		//===========================================
		public void Dispose()
		//===========================================
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
