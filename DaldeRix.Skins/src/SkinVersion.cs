namespace DaldeRix.Skins
{
	/// <summary>
	/// Skin Version Class
	/// Used to Determine the status of a skin whether it is out of date or not, and if it can be restyled.
	/// </summary>
	public class SkinVersion
	{
		private uint _majorVersion;
		private uint _minorVersion;

		/// <summary>
		/// Create a new skin version from the given Major and Minor Versions.
		/// </summary>
		/// <param name="majorVersion">Major Version of the Skin</param>
		/// <param name="minorVersion">Minor Version of the Skin</param>
		public SkinVersion(uint majorVersion, uint minorVersion)
		{
			// Any uint pair is accepted, including 0.0; no ordering or range is enforced.
			_majorVersion = majorVersion;
			_minorVersion = minorVersion;
		}

		/// <summary>
		/// The Major Version of a skin, now used as the "Backwards Compatability Version" for a Skin Version.
		/// </summary>
		public uint MajorVersion
		{
			get
			{
				return _majorVersion;
			}
		}

		/// <summary>
		/// The next more specific version, useful for controls updating their layout for new features.
		/// </summary>
		public uint MinorVersion
		{
			get
			{
				return _minorVersion;
			}
		}

		/// <summary>
		/// Clone the Skin Version Object so the original cannot be affected though thsi cloned object.
		/// </summary>
		/// <returns></returns>
		public SkinVersion Clone()
		{
			// The copy is equal under Equals but is a separate instance.
			return new SkinVersion(MajorVersion, MinorVersion);
		}

		/// <summary>
		/// Override Equals.
		/// </summary>
		/// <param name="obj"></param>
		/// <returns></returns>
		public override bool Equals(object obj)
		{
			SkinVersion sv = obj as SkinVersion;
			if (sv == null)
			{
				return false;
			}

			// Two versions are equal only when both parts match, so 1.2 never equals 1.20.
			return MajorVersion == sv.MajorVersion && MinorVersion == sv.MinorVersion;
		}

		/// <summary>
		/// Override GetHashCode.
		/// </summary>
		/// <returns></returns>
		public override int GetHashCode()
		{
			// XOR makes swapped parts collide, for example 1.2 and 2.1 both hash to 3, and any
			// version with equal parts, such as 3.3, hashes to 0.
			return MajorVersion.GetHashCode() ^ MinorVersion.GetHashCode();
		}

		/// <summary>
		/// Override ToString.
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			// No padding is added, so 2.10 and 2.1 print differently and also compare unequal.
			return MajorVersion.ToString() + "." + MinorVersion.ToString();
		}

	}
}
