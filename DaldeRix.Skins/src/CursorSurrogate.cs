using System;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;

namespace DaldeRix.Skins
{
	/// <summary>
	/// Off Windows (Mono) a standard cursor cannot serialize itself (Cursor.GetObjectData
	/// throws), so there skin values keep cursors by their Cursors property name.
	/// </summary>
	internal sealed class CursorSurrogate : ISerializationSurrogate
	{
		/// <summary>
		/// Null on Windows, where cursors serialize themselves.
		/// </summary>
		internal static readonly ISurrogateSelector Selector = CreateSelector();

		private static ISurrogateSelector CreateSelector()
		{
			if (Environment.OSVersion.Platform == PlatformID.Win32NT)
				return null;

			SurrogateSelector selector = new SurrogateSelector();
			selector.AddSurrogate(typeof(Cursor), new StreamingContext(StreamingContextStates.All), new CursorSurrogate());
			return selector;
		}

		public void GetObjectData(object obj, SerializationInfo info, StreamingContext context)
		{
			foreach (PropertyInfo property in typeof(Cursors).GetProperties(BindingFlags.Public | BindingFlags.Static))
				if (((Cursor)property.GetValue(null, null)).Handle == ((Cursor)obj).Handle)
				{
					info.AddValue("Name", property.Name);
					return;
				}

			info.AddValue("Name", "Default");
		}

		public object SetObjectData(object obj, SerializationInfo info, StreamingContext context, ISurrogateSelector selector)
		{
			return typeof(Cursors).GetProperty(info.GetString("Name")).GetValue(null, null);
		}
	}
}
