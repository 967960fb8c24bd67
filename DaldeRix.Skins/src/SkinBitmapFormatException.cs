/*
 * Exception for a skin bitmap in an unexpected format, marked Serializable and offering the usual
 * message, inner-exception and serialization constructors.
 */
using System;
using System.Runtime.Serialization;

namespace DaldeRix.Skins
{
	/// <summary>
	/// Summary description for SkinBitmapFormatException.
	/// </summary>
    [Serializable()]
    public class SkinBitmapFormatException : Exception
	{
		public SkinBitmapFormatException() : base()
		{
		}

        public SkinBitmapFormatException(String message)
            : base(message)
		{
		}

        public SkinBitmapFormatException(String message, Exception innerException)
            : base(message, innerException)
		{
		}

        /// <summary>
        /// Restores the exception from serialized data through the Exception base.
        /// </summary>
        protected SkinBitmapFormatException(SerializationInfo info, StreamingContext context)
            : base(info, context)
		{
		}
	}
}
