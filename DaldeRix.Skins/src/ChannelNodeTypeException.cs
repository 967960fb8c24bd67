/*
 * Exception for an unexpected channel node type, marked Serializable and offering the usual
 * message, inner-exception and serialization constructors.
 */
using System;
using System.Runtime.Serialization;

namespace DaldeRix.Skins
{
	/// <summary>
	/// Summary description for ChannelNodeTypeException.
	/// </summary>
    [Serializable()]
	public class ChannelNodeTypeException : Exception
	{
		/// <summary>
		/// Leaves Message to the default text Exception supplies.
		/// </summary>
		public ChannelNodeTypeException() : base()
		{
		}

        public ChannelNodeTypeException(String message)
            : base(message)
		{
		}

        public ChannelNodeTypeException(String message, Exception innerException)
            : base(message, innerException)
		{
		}

        protected ChannelNodeTypeException(SerializationInfo info, StreamingContext context)
            : base(info, context)
		{
		}
	}
}
