/*
 * Exception type for errors involving the main skin form, with the usual four constructors; the
 * protected one rebuilds the exception from serialized data.
 */
using System;
using System.Runtime.Serialization;

namespace DaldeRix.Skins
{
	/// <summary>
	/// Summary description for AssemblyMainSkinFormException.
	/// </summary>
    [Serializable()]
    public class AssemblyMainSkinFormException : Exception
	{
		public AssemblyMainSkinFormException() : base()
		{
		}

        public AssemblyMainSkinFormException(String message)
            : base (message)
		{
		}

        public AssemblyMainSkinFormException(String message, Exception innerException)
            : base(message, innerException)
		{
		}

        /// <summary>
        /// Runs when the exception is deserialized and passes the stored state to Exception.
        /// </summary>
        protected AssemblyMainSkinFormException(SerializationInfo info, StreamingContext context)
            : base(info, context)
		{
		}
	}
}
