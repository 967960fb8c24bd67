/*
 * Exception type for channel node collection errors, built only through the usual message,
 * inner-exception and serialization constructors.
 */
using System;
using System.Runtime.Serialization;

namespace DaldeRix.Skins
{
	/// <summary>
	/// Summary description for ChannelNodeCollectionException.
	/// </summary>
	public class ChannelNodeCollectionException : Exception
	{
		public ChannelNodeCollectionException() : base()
		{
		}

        public ChannelNodeCollectionException(String message)
            : base(message)
		{
		}

        public ChannelNodeCollectionException(String message, Exception innerException)
            : base(message, innerException)
		{
		}

        /// <summary>
        /// Rebuilds the exception from SerializationInfo by passing it to Exception.
        /// </summary>
        protected ChannelNodeCollectionException(SerializationInfo info, StreamingContext context)
            : base(info, context)
		{
		}
	}
}
