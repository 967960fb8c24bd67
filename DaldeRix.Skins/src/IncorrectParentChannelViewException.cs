/*
 * Exception for a node that belongs to a different channel view; its parameterless constructor
 * supplies a fixed message, and the other constructors mirror Exception.
 */
using System;
using System.Runtime.Serialization;

namespace DaldeRix.Skins
{
    [Serializable()]
    public class IncorrectParentChannelViewException : Exception
	{
		public IncorrectParentChannelViewException() : base("Node has other parent channel view.")
		{
		}

        public IncorrectParentChannelViewException(String message)
            : base(message)
		{
		}

        public IncorrectParentChannelViewException(String message, Exception innerException)
            : base(message, innerException)
		{
		}

        /// <summary>
        /// Restores the exception from serialized data through the Exception base.
        /// </summary>
        protected IncorrectParentChannelViewException(SerializationInfo info, StreamingContext context)
            : base(info, context)
		{
		}
	}
}
