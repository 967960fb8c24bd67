using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using IniFiles;

namespace ElmeVex
{
    /// <summary>
    /// Program options of the viewer itself (engine options are MinoBex.COptions). They live in
    /// section [Options] of the program's config file, beside the executable.
    /// </summary>
    class COptionsClass
    {
        public static COptionsClass o = new COptionsClass();

        public bool m_bMinimizeToTrey;
        public bool m_bStartup_ShowSplashScreen;
        public bool m_bStartup_SetLastChannel;
        public bool m_bStartup_RestoreWindowMode;
        public bool m_bSingleClickChannelSelect;
        public bool m_bDisableScreenSaver;
        public bool m_bUseOnlyOneCPU;
        public ProcessPriorityClass m_Priority;

        const string Section = "Options";

        private COptionsClass()
        {
            SetDefault();
        }

        /// <summary>
        /// The program folder, ending with a separator so that file names can be appended.
        /// </summary>
        public static string GetMyPath()
        {
            return Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + Path.DirectorySeparatorChar;
        }

        /// <summary>
        /// The main settings file; the main window keeps its layout in it too.
        /// </summary>
        public static string GetConfigName()
        {
            return GetMyPath() + Assembly.GetExecutingAssembly().GetName().Name + ".ini";
        }

        public void SetDefault()
        {
            m_bMinimizeToTrey = false;
            m_bStartup_ShowSplashScreen = true;
            m_bStartup_SetLastChannel = true;
            m_bStartup_RestoreWindowMode = true;
            m_bSingleClickChannelSelect = false;
            m_bDisableScreenSaver = true;
            m_bUseOnlyOneCPU = false;
            m_Priority = ProcessPriorityClass.Normal;
        }

        /// <summary>
        /// A key missing from the file keeps the value the field has.
        /// </summary>
        public void Load()
        {
            CIniFile f = new CIniFile(GetConfigName());
            m_bMinimizeToTrey = f.ReadBool(Section, "MinimizeToTray", m_bMinimizeToTrey);
            m_bStartup_ShowSplashScreen = f.ReadBool(Section, "ShowSplashScreen", m_bStartup_ShowSplashScreen);
            m_bStartup_SetLastChannel = f.ReadBool(Section, "SetLastChannel", m_bStartup_SetLastChannel);
            m_bStartup_RestoreWindowMode = f.ReadBool(Section, "RestoreWindowMode", m_bStartup_RestoreWindowMode);
            m_bSingleClickChannelSelect = f.ReadBool(Section, "SingleClickChannelSelect", m_bSingleClickChannelSelect);
            m_bDisableScreenSaver = f.ReadBool(Section, "DisableScreenSaver", m_bDisableScreenSaver);
            m_bUseOnlyOneCPU = f.ReadBool(Section, "UseOnlyOneCPU", m_bUseOnlyOneCPU);
            m_Priority = (ProcessPriorityClass)f.ReadInt(Section, "Priority", (int)m_Priority);
        }

        public void Save()
        {
            CIniFile f = new CIniFile(GetConfigName());
            f.WriteBool(Section, "MinimizeToTray", m_bMinimizeToTrey);
            f.WriteBool(Section, "ShowSplashScreen", m_bStartup_ShowSplashScreen);
            f.WriteBool(Section, "SetLastChannel", m_bStartup_SetLastChannel);
            f.WriteBool(Section, "RestoreWindowMode", m_bStartup_RestoreWindowMode);
            f.WriteBool(Section, "SingleClickChannelSelect", m_bSingleClickChannelSelect);
            f.WriteBool(Section, "DisableScreenSaver", m_bDisableScreenSaver);
            f.WriteBool(Section, "UseOnlyOneCPU", m_bUseOnlyOneCPU);
            f.WriteInt(Section, "Priority", (int)m_Priority);
        }

        /// <summary>
        /// Sets the process priority, and binds the process to the first CPU or to all of them.
        /// </summary>
        public void Applay()
        {
            Process p = Process.GetCurrentProcess();
            p.PriorityClass = m_Priority;
            p.ProcessorAffinity = (IntPtr)(m_bUseOnlyOneCPU ? 1L : (1L << Environment.ProcessorCount) - 1);
        }
    }
}
