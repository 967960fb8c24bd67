/*
 * Pairs a name with an IntPtr tag; no code here reads either one.
 */
namespace MinoBex {
    using System;

    public class CStringTag {
        public string m_Name;
        public IntPtr m_Tag;
    }
}
