using System.Drawing;
using DaldeRix.DVBLib_PE.MeldaTra.Station;
using Tools.ChLogos;

namespace DaldeRix.Skins.Channels
{
	/// <summary>
	/// What a channel row shows: caption, description, EPG progress, type icon, favourite mark and
	/// logo. A node with info is a channel, one without is a folder. The host fills the info when
	/// the node first comes into view, and IsCompleted records that.
	/// </summary>
	public class ChannelInfo
	{
		private Channel _channel;
		private string _caption;
		private bool _captionRTL;
		private string _description;
		private int _epgState;
		private int _type;
		private bool _favoriteAttr;
		private bool _isCompleted;
		private Image _logoCache;
		private MyImageSource _logoSource;

		public ChannelInfo(Channel channel)
		{
			_channel = channel;
			_epgState = -1;
			_type = -1;
		}

		/// <summary>
		/// The channel the row stands for; its logo is looked up through it. May be null.
		/// </summary>
		public Channel Channel
		{
			get { return _channel; }
		}

		public string Caption
		{
			get { return _caption; }
			set { _caption = value; }
		}

		/// <summary>
		/// The caption and description are written right to left.
		/// </summary>
		public bool CaptionRTL
		{
			get { return _captionRTL; }
			set { _captionRTL = value; }
		}

		public string Description
		{
			get { return _description; }
			set { _description = value; }
		}

		/// <summary>
		/// Progress of the current programme in percent; -1 hides the bar.
		/// </summary>
		public int EpgState
		{
			get { return _epgState; }
			set { _epgState = value; }
		}

		/// <summary>
		/// Index of the type icon in the list's ImageList; -1 for none.
		/// </summary>
		public int Type
		{
			get { return _type; }
			set { _type = value; }
		}

		public bool FavoriteAttr
		{
			get { return _favoriteAttr; }
			set { _favoriteAttr = value; }
		}

		public bool IsCompleted
		{
			get { return _isCompleted; }
			set { _isCompleted = value; }
		}

		/// <summary>
		/// A logo has been found for the channel, as a source still to load or as a loaded image.
		/// </summary>
		public bool IsLogoPresent
		{
			get { return _logoSource != null || _logoCache != null; }
		}

		public Image LogoCache
		{
			get { return _logoCache; }
			set { _logoCache = value; }
		}

		public MyImageSource LogoSource
		{
			get { return _logoSource; }
			set { _logoSource = value; }
		}

		/// <summary>
		/// Releases the logo images, so the logo is looked up again the next time the row is
		/// drawn.
		/// </summary>
		public void Reset()
		{
			if (_logoCache != null)
				_logoCache.Dispose();
			_logoCache = null;
			if (_logoSource != null)
				_logoSource.Dispose();
			_logoSource = null;
		}
	}
}
