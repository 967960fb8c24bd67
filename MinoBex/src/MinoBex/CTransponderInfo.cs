/*
 * Describes a transponder and converts its enum settings to and from display strings. The
 * constructor sets each enum to its unset, undefined or auto value and gives the device ID the
 * TUNER_ERROR type. Each AsString method maps an enum to text through a switch. Each FromString
 * method maps text back by comparison, falling back to a default value for anything it does not
 * recognise. IsDvbS2 picks out four modulations.
 */
using ChListFormat;
using System;
using System.Runtime.InteropServices;



namespace MinoBex
{
    public partial class CTransponderInfo
    {

		//===========================================
		public int m_Frequency;
		public int m_SymbolRate;
		public bool m_IsVertPol;
		public EModulationValues m_Modulation;
		public string m_ChName;
		public CDeviceID m_DeviceID;
		public EFecValues m_FEC;
		public string m_Url;
		public ERollOffValues m_RollOff;
		public EPilotValues m_Pilot;
		public bool m_bDVB_S2;
		//===========================================
		
		
		//===========================================
		public CTransponderInfo()
		//===========================================
		{
			m_Frequency = 0;
			m_SymbolRate = 0;
			m_IsVertPol = false;
			m_Modulation = EModulationValues.NotDefined;
			m_ChName = "";
			// m_DeviceID is written field by field without being created, which works because
			// CDeviceID is a value type. m_bDVB_S2 is not set here and starts false.
			m_DeviceID.m_DllID = 0;
			m_DeviceID.m_SubID = 0;
			m_DeviceID.m_Type = ETunerTypes.TUNER_ERROR;
			m_FEC = EFecValues.FEC_AUTO;
			// m_Url starts null while m_ChName starts as an empty string, so code reading them
			// must handle both.
			m_Url = null;
			m_RollOff = ERollOffValues.NotSet;
			m_Pilot = EPilotValues.NotSet;
		}




		//===========================================
		public static string ModulationAsString(EModulationValues qam)
		//===========================================
		{
			// Unlisted values return an empty string. The QAM captions are padded to seven
			// characters, such as " 16-QAM", and ModulationFromString trims that padding away
			// again.
			string s = null;
			s = "";
			switch(qam)
			{
					case EModulationValues.NotDefined : s = "Not definded";break;
					case EModulationValues.m16QAM : s = " 16-QAM";break;
					case EModulationValues.m32QAM : s = " 32-QAM";break;
					case EModulationValues.m64QAM : s = " 64-QAM";break;
					case EModulationValues.m128QAM : s = "128-QAM";break;
					case EModulationValues.m256QAM : s = "256-QAM";break;
					case EModulationValues.mQPSK:		s = "QPSK";break;
					case EModulationValues.mBPSK:		s = "BPSK";break;
					case EModulationValues.mOQPSK:		s = "OQPSK";break;
					case EModulationValues.m8VSB:		s = "8VSB";break;
					case EModulationValues.m16VSB:		s = "16VSB";break;
					case EModulationValues.m16APSK:		s = "16APSK";break; 
					case EModulationValues.m32APSK:		s = "32APSK";break; 
					case EModulationValues.mNBC_QPSK:	s = "NBC_QPSK";break; 
					case EModulationValues.mNBC_8PSK:	s = "NBC_8PSK";break; 
			}
			return s;		
		}

		//===========================================
		public static EModulationValues ModulationFromString(string qam)
		//===========================================			
		{
			// Upper-casing and trimming let " 16-qam " match m16QAM. A null argument throws
			// NullReferenceException here. The "Not definded" caption matches nothing and reaches
			// the final NotDefined, as does any other unknown text.
			qam = qam.ToUpper().Trim();

			if(qam == "16-QAM")return EModulationValues.m16QAM;
			if(qam == "32-QAM")return EModulationValues.m32QAM;
			if(qam == "64-QAM")return EModulationValues.m64QAM;
			if(qam == "128-QAM")return EModulationValues.m128QAM;
			if(qam == "256-QAM")return EModulationValues.m256QAM;
			
			if(qam == "QPSK")return EModulationValues.mQPSK;
			if(qam == "BPSK")return EModulationValues.mBPSK;
			if(qam == "OQPSK")return EModulationValues.mOQPSK;

			if(qam == "8VSB")return EModulationValues.m8VSB;
			if(qam == "16VSB")return EModulationValues.m16VSB;

			if(qam == "16APSK")return EModulationValues.m16APSK;
			if(qam == "32APSK")return EModulationValues.m32APSK;
			if(qam == "NBC_QPSK")return EModulationValues.mNBC_QPSK;
			if(qam == "NBC_8PSK")return EModulationValues.mNBC_8PSK;
			return EModulationValues.NotDefined;
		}
		
		//===========================================
		public static string RollOffAsString(ERollOffValues roff)
		//===========================================
		{
			// Unlisted values give an empty string.
			string s = null;
			s = "";

			switch(roff)
			{
					case ERollOffValues.NotSet	: s = "Not set";break;
					case ERollOffValues.NotDefined	: s = "Not defined";break;
					case ERollOffValues.r20  	: s = ".20";break;
					case ERollOffValues.r25 	: s = ".25";break;
					case ERollOffValues.r35  	: s = ".35";break;

			}
			return s;		
		}

		//===========================================
		public static ERollOffValues RollOffFromString(string rolloff)
		//===========================================
		{
			// Comparisons are exact and case-sensitive, so ".2", " .20" or null give NotDefined.
			// Only "Not set" yields NotSet.
			if(rolloff == "Not set")return ERollOffValues.NotSet;
			if(rolloff == "Not defined")return ERollOffValues.NotDefined;
			if(rolloff == ".20")return ERollOffValues.r20;
			if(rolloff == ".25")return ERollOffValues.r25;
			if(rolloff == ".35")return ERollOffValues.r35;
			return ERollOffValues.NotDefined;
		}
		
		//===========================================
		public static string FecAsString(EFecValues fec)
		//===========================================
		{
			// Unlike the other AsString methods, an unlisted value returns null rather than an
			// empty string.
			string s = null;
			s = null;
			
			switch(fec)
			{
					case EFecValues.FEC_AUTO	: s = "auto";break;
					case EFecValues.FEC_1_2	: s = "1/2";break;
					case EFecValues.FEC_2_3  	: s = "2/3";break;
					case EFecValues.FEC_3_4 	: s = "3/4";break;
					case EFecValues.FEC_3_5 	: s = "3/5";break;
					case EFecValues.FEC_4_5 	: s = "4/5";break;
					case EFecValues.FEC_5_6  	: s = "5/6";break;
					case EFecValues.FEC_5_11  	: s = "5/11";break;
					case EFecValues.FEC_7_8  	: s = "7/8";break;
					case EFecValues.FEC_8_9  	: s = "8/9";break;
					case EFecValues.FEC_9_10  	: s = "9/10";break;					
			}

			return s;		
		}

		//===========================================
		public static EFecValues FecFromString(string fec)
		//===========================================
		{
			// There is no test for "auto". It falls to FEC_AUTO along with any unmatched text,
			// null, or a different spelling, so each listed FEC value and auto read back as the
			// value that produced them.
			if(fec == "1/2")return EFecValues.FEC_1_2;	
			if(fec == "2/3")return EFecValues.FEC_2_3;	
			if(fec == "3/4")return EFecValues.FEC_3_4;	
			if(fec == "3/5")return EFecValues.FEC_3_5;	
			if(fec == "4/5")return EFecValues.FEC_4_5;	
			if(fec == "5/6")return EFecValues.FEC_5_6;	

			if(fec == "5/11")return EFecValues.FEC_5_11;	
			if(fec == "7/8")return EFecValues.FEC_7_8;	
			if(fec == "8/9")return EFecValues.FEC_8_9;	
			if(fec == "9/10")return EFecValues.FEC_9_10;	
					
			return EFecValues.FEC_AUTO;
		}

		//===========================================
		public static string PilotAsString(EPilotValues pilot)
		//===========================================
		{
			// Unlisted values give an empty string.
			string s = null;
			s = "";

			switch(pilot)
			{
					case EPilotValues.NotSet	: s = "Not set";break;
					case EPilotValues.NotDefined	: s = "Not definded";break;
					case EPilotValues.Off  	: s = "Off";break;
					case EPilotValues.On 	: s = "On";break;
			}
			return s;		
		}

		//===========================================
		public static EPilotValues PilotFromString(string rolloff)
		//===========================================
		{
			// Comparisons are exact. The "Not definded" text from PilotAsString matches none of
			// them and comes back as NotDefined through the fallback, like any other unknown text.
			if(rolloff == "Not set")return EPilotValues.NotSet;
			if(rolloff == "Not defined")return EPilotValues.NotDefined;
			if(rolloff == "Off")return EPilotValues.Off;
			if(rolloff == "On")return EPilotValues.On;
			return EPilotValues.NotDefined;
		}

		//===========================================
		public static string AnalogModulationTypeAsString(EAnalogModulationValues mt)
		//===========================================
		{
			// Unlisted values give an empty string, and None is shown as "Undefined".
			string s = null;
			s = "";

			switch(mt)
			{
				case EAnalogModulationValues.None:		s = "Undefined";break;
				case EAnalogModulationValues.NTSC_M  :		s = "NTSC_M";break;
				case EAnalogModulationValues.NTSC_M_J:		s = "NTSC_M_J";break;
				case EAnalogModulationValues.NTSC_433:		s = "NTSC_433";break;
				case EAnalogModulationValues.PAL_B:		s = "PAL_B";break;
				case EAnalogModulationValues.PAL_D:		s = "PAL_D";break;
				case EAnalogModulationValues.PAL_G:		s = "PAL_G";break;
				case EAnalogModulationValues.PAL_H:		s = "PAL_H";break;
				case EAnalogModulationValues.PAL_I:		s = "PAL_I";break;
				case EAnalogModulationValues.PAL_M:		s = "PAL_M";break;
				case EAnalogModulationValues.PAL_N:		s = "PAL_N";break;
				case EAnalogModulationValues.PAL_60:		s = "PAL_60";break;
				case EAnalogModulationValues.SECAM_B:		s = "SECAM_B";break;
				case EAnalogModulationValues.SECAM_D:		s = "SECAM_D";break;
				case EAnalogModulationValues.SECAM_G:		s = "SECAM_G";break;
				case EAnalogModulationValues.SECAM_H:		s = "SECAM_H";break;
				case EAnalogModulationValues.SECAM_K:		s = "SECAM_K";break;
				case EAnalogModulationValues.SECAM_K1 :		s = "SECAM_K1";break;
				case EAnalogModulationValues.SECAM_L:		s = "SECAM_L";break;
				case EAnalogModulationValues.SECAM_L1:		s = "SECAM_L1";break;
			}
			return s;		
	
		}
		
		//===========================================
		public static EAnalogModulationValues AnalogModulationTypeFromString(string s)
		//===========================================
		{
			string ss = null;
			// The input is upper-cased but not trimmed, so "pal_b" gives PAL_B while " PAL_B"
			// gives None. "Undefined" also gives None through the fallback, and a null argument
			// throws NullReferenceException.
			ss = s.ToUpper();
			
			if(ss == "NTSC_M")return EAnalogModulationValues.NTSC_M;
			if(ss == "NTSC_M_J")return EAnalogModulationValues.NTSC_M_J;
			if(ss == "NTSC_433")return EAnalogModulationValues.NTSC_433;
			if(ss == "PAL_B")return EAnalogModulationValues.PAL_B;
			if(ss == "PAL_D")return EAnalogModulationValues.PAL_D;
			if(ss == "PAL_G")return EAnalogModulationValues.PAL_G;
			if(ss == "PAL_H")return EAnalogModulationValues.PAL_H;
			if(ss == "PAL_I")return EAnalogModulationValues.PAL_I;
			if(ss == "PAL_M")return EAnalogModulationValues.PAL_M;
			if(ss == "PAL_N")return EAnalogModulationValues.PAL_N;
			if(ss == "PAL_60")return EAnalogModulationValues.PAL_60;
			if(ss == "SECAM_B")return EAnalogModulationValues.SECAM_B;
			if(ss == "SECAM_D")return EAnalogModulationValues.SECAM_D;
			if(ss == "SECAM_G")return EAnalogModulationValues.SECAM_G;
			if(ss == "SECAM_H")return EAnalogModulationValues.SECAM_H;
			if(ss == "SECAM_K")return EAnalogModulationValues.SECAM_K;
			if(ss == "SECAM_K1")return EAnalogModulationValues.SECAM_K1;
			if(ss == "SECAM_L")return EAnalogModulationValues.SECAM_L;
			if(ss == "SECAM_L1")return EAnalogModulationValues.SECAM_L1;

						
			return EAnalogModulationValues.None;
	
		}

		//===========================================
		[return:MarshalAs(UnmanagedType.U1)]
		public static bool IsDvbS2(EModulationValues m)
		//===========================================
		{
			// Only m16APSK, m32APSK, mNBC_8PSK and mNBC_QPSK return true. Every other value,
			// including NotDefined, returns false.
			switch(m)
			{
					case EModulationValues.m16APSK: 
					case EModulationValues.m32APSK: 
					case EModulationValues.mNBC_8PSK: 
					case EModulationValues.mNBC_QPSK: 
						return true;
			}
			return false;
		}
		

    }
}
