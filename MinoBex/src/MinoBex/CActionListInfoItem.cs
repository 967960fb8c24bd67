/*
 * Holds one action entry: caption, command text, parameter type and parameter hint.
 */
using System.Windows.Forms;

namespace MinoBex
{
    public class CActionListInfoItem
    {
        public string m_Caption;
        public string m_Command;
        public EActionItemParamType m_ParamType;
        public string m_ParamHint;
    }
}
