/*
 * Exception for a failure while creating a skin form, marked Serializable and offering the usual
 * message, inner-exception and serialization constructors.
 */
using System;
using System.Runtime.Serialization;

namespace DaldeRix.Skins
{
	/// <summary>
	/// Summary description for SkinFormCreatingException.
	/// </summary>
    [Serializable()]
    public class SkinFormCreatingException : Exception
	{
        public SkinFormCreatingException() : base()
        {
        }

        public SkinFormCreatingException(String message)
            : base(message)
		{
		}

        public SkinFormCreatingException(String message, Exception innerException)
            : base(message, innerException)
		{
		}

        /// <summary>
        /// Runs when the exception is deserialized and passes the saved state on to Exception.
        /// </summary>
        protected SkinFormCreatingException(SerializationInfo info, StreamingContext context)
            : base(info, context)
		{
		}
	}
}
