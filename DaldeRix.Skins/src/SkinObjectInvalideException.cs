/*
 * Exception for a skin object that is not accepted, marked Serializable and offering the usual
 * message, inner-exception and serialization constructors.
 */
using System;
using System.Runtime.Serialization;

namespace DaldeRix.Skins
{
	/// <summary>
	/// Summary description for SkinObjectInvalideException.
	/// </summary>
    [Serializable()]
    public class SkinObjectInvalideException : Exception
	{
        public SkinObjectInvalideException() : base()
        {
        }

        public SkinObjectInvalideException(String message)
            : base(message)
		{
		}

        public SkinObjectInvalideException(String message, Exception innerException)
            : base(message, innerException)
		{
		}

        /// <summary>
        /// Runs during deserialization and hands the saved state to the Exception base.
        /// </summary>
        protected SkinObjectInvalideException(SerializationInfo info, StreamingContext context)
            : base(info, context)
		{
		}
	}
}
