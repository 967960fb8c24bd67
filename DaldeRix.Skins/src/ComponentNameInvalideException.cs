/*
 * Exception for a component name that is not accepted, marked Serializable and offering the usual
 * message, inner-exception and serialization constructors.
 */
using System;
using System.Runtime.Serialization;

namespace DaldeRix.Skins
{
	/// <summary>
	/// Summary description for ComponentNameInvalideException.
	/// </summary>
    [Serializable()]
    public class ComponentNameInvalideException : Exception
	{
		public ComponentNameInvalideException() : base()
		{
		}

        public ComponentNameInvalideException(String message)
            : base(message)
		{
		}

        public ComponentNameInvalideException(String message, Exception innerException)
            : base(message, innerException)
		{
		}

        /// <summary>
        /// Runs during deserialization and hands the saved state to Exception.
        /// </summary>
        protected ComponentNameInvalideException(SerializationInfo info, StreamingContext context)
            : base(info, context)
		{
		}
	}
}
