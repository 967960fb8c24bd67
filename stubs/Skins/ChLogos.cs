// Stand-in for the outside Tools.ChLogos channel-logo library, which is not part of this checkout and
// not on NuGet. No logo store is present here, so no channel has a logo.
using System;
using System.IO;

namespace Tools.ChLogos
{
	public class ChannelLogosManager
	{
		public static ChannelLogosManager _m = new ChannelLogosManager();

		/// <summary>
		/// The logo of a channel; null, because no logo store is present.
		/// </summary>
		public MyImageSource GetImage(object channel)
		{
			return null;
		}
	}

	/// <summary>
	/// A logo image given as a stream or as a file name.
	/// </summary>
	public class MyImageSource : IDisposable
	{
		public Stream Stream;
		public string FileName;

		public void Dispose()
		{
			if (Stream != null)
				Stream.Dispose();
			Stream = null;
		}
	}
}
