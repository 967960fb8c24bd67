/*
 * Plain data types for channel lists and trees: a filter entry pairing a position and LNB index
 * with a device, a captioned node holding channel IDs, and enums for grouping, sorting and tree
 * kind.
 */
namespace ChFormat
{
    using MinoBex;
    using System;

    public struct CDynamicListFilterItem
    {
        public int m_Position;
        public int m_Lnb;
        public CDeviceID m_DeviceID;
    }

    public struct CTreeNode
    {
        public string m_Caption;
        public CChannelID[] m_IDs;
    }

    public enum EGroupType
    {
        SatName = 0,
        NetworkName = 1,
        ProviderName = 2,
        Tramsponder = 3,
        None = 4
    }

    public enum ESortType
    {
        /// <summary>
        /// Unsort is -1, so a default-initialized ESortType is Caption, not Unsort.
        /// </summary>
        Unsort = -1,
        Caption = 0,
        Number = 1,
        Type = 2
    }

    public enum ETreeType
    {
        /// <summary>
        /// None is -1.
        /// </summary>
        None = -1,
        Universal = 0,
        Channels = 1,
        String = 2,
        YouTube = 3
    }
}
