/*
 * Wraps an ini file path and stores booleans through the integer read and write calls.
 */
namespace IniFiles
{
    using System.Runtime.InteropServices;

    public partial class CIniFile
    {
        private string m_IniName;

        public CIniFile(string name) {
            this.m_IniName = name;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool ReadBool(string Section,string name,[MarshalAs(UnmanagedType.U1)] bool def){
            bool ret;
            // The default is passed to ReadInt as 1 or 0, and any nonzero stored value reads back
            // as true, so 2 or -1 also count as true.
            if (this.ReadInt(Section, name, def ? 1 : 0) != 0){
                ret = true;
            }else{
                ret = false;
            }
            return ret;
        }

        public void WriteBool(string Section, string name, [MarshalAs(UnmanagedType.U1)] bool def){
            this.WriteInt(Section, name, def ? 1 : 0);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool DeleteSection(string Section){
            bool ret = false;
            return ret;
        }

    }
}
