// Stand-in for the channel type of the outside DVB library (namespace DaldeRix.DVBLib_PE.MeldaTra.Station),
// which is not part of this checkout and not on NuGet. A channel row (ChannelInfo.Channel) only reads the
// name of the channel's cached logo file from it.
namespace DaldeRix.DVBLib_PE.MeldaTra.Station
{
	public class Channel
	{
		/// <summary>
		/// File name of the channel's logo; null while unknown, "" when the channel has none.
		/// </summary>
		public string m_LogoFileNameCache;
	}
}
