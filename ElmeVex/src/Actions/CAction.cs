using System.Windows.Forms;
using IniFiles;
using MinoBex;

namespace ElmeVex.Actions
{
    /// <summary>
    /// One user command with its key, remote-control code and mouse bindings. The bindings are
    /// kept in Controls.ini, one section per action named after GetSaveName().
    /// </summary>
    abstract class CAction
    {
        /// <summary>
        /// Shared settings file; CActionList opens it before the first Load or Save.
        /// </summary>
        public static CIniFile m_IniFile;

        public Keys m_Key = Keys.None;
        public string m_RcKey = "";
        public CMouseKey m_MouseKey = new CMouseKey();

        public abstract string GetSaveName();

        public abstract string GetCaption();
        public virtual string GetParamHint()
        {
            return "";
        }
        public virtual EActionItemParamType GetParamType()
        {
            return EActionItemParamType.None;
        }

        public abstract bool Execute(string/*!*/ cmd);

        public bool Execute()
        {
            return Execute("");
        }

        /// <summary>
        /// The bindings set in the constructor are the defaults for keys missing from the file.
        /// </summary>
        public void Load()
        {
            string sect = GetSaveName();
            m_Key = (Keys)m_IniFile.ReadInt(sect, "Key", (int)m_Key);
            m_RcKey = m_IniFile.ReadString(sect, "RcKey", m_RcKey);
            m_MouseKey.m_Key = (CMouseKey.EKeys)m_IniFile.ReadInt(sect, "MouseKey", (int)m_MouseKey.m_Key);
            m_MouseKey.m_Flag = m_IniFile.ReadInt(sect, "MouseFlag", m_MouseKey.m_Flag);
        }

        public void Save()
        {
            string sect = GetSaveName();
            m_IniFile.WriteInt(sect, "Key", (int)m_Key);
            m_IniFile.WriteString(sect, "RcKey", m_RcKey);
            m_IniFile.WriteInt(sect, "MouseKey", (int)m_MouseKey.m_Key);
            m_IniFile.WriteInt(sect, "MouseFlag", m_MouseKey.m_Flag);
        }

        /// <summary>
        /// The command line hands the parameter over as typed ("Play@"c:\a b.ts" "), so the
        /// surrounding blanks and quotes are taken off.
        /// </summary>
        protected string ParseStrParam(string/*!*/ param)
        {
            return param.Trim().Trim('"');
        }
    }
}
