using Melroria.Engine.GraphApi;
using ChListFormat;
using System;

 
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
