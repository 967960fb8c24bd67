/*
 * Enumerates five parameter kinds, from None to ChannelList.
 */
using System.Windows.Forms;

namespace ElmeVex.Actions
{
    internal enum EParamType { None, Channel, FileNAme, Param, ChannelList };
}
