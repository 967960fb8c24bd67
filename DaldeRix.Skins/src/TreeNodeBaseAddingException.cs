/*
 * Exception for a failure while adding a tree node, marked Serializable and offering the usual
 * message, inner-exception and serialization constructors.
 */
using System;
using System.Runtime.Serialization;

namespace DaldeRix.Skins
{
	/// <summary>
	/// Summary description for TreeNodeBaseAddingException.
	/// </summary>
    [Serializable()]
    public class TreeNodeBaseAddingException : Exception
	{
        public TreeNodeBaseAddingException() : base()
        {
        }

        public TreeNodeBaseAddingException(String message)
            : base(message)
		{
		}

        public TreeNodeBaseAddingException(String message, Exception innerException)
            : base(message, innerException)
		{
		}

        /// <summary>
        /// Runs during deserialization and hands the saved state to the Exception base.
        /// </summary>
        protected TreeNodeBaseAddingException(SerializationInfo info, StreamingContext context)
            : base(info, context)
		{
		}
	}
}
