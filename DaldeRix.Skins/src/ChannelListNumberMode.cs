/*
 * Defines one enum whose zero member, None, is its default value.
 */
using System.Windows.Forms;

namespace DaldeRix.Skins {
    public enum ChannelListNumberMode {

        None = 0,

        /// <summary>
        /// Values are implicit: Number is 1, and later members count up to 4.
        /// </summary>
        Number,

        SatPosition,

        Bitrate,

        NoNumberAndEpgStateFields
    }

}
