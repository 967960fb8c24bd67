/*
 * Exception for a mismatch between the application's skin version and a skin's version; it keeps
 * both values and puts them into the message.
 */
using System;

namespace DaldeRix.Skins
{
    public class IncorrectSkinVersionException : Exception
    {
        private SkinVersion _appVersion;
        private SkinVersion _skinVersion;

        public IncorrectSkinVersionException(SkinVersion appVersion, SkinVersion skinVersion)
            : base (String.Format("Incorrect skin version. Application version is {0} but skin version is {1}.", appVersion, skinVersion))
        {
            _appVersion = appVersion;
            _skinVersion = skinVersion;
        }

        /// <summary>
        /// Returned as stored in the constructor, along with SkinVersion below.
        /// </summary>
        public SkinVersion AppVersion
        {
            get
            {
                return _appVersion;
            }
        }

        public SkinVersion SkinVersion
        {
            get
            {
                return _skinVersion;
            }    
        }        
    }
}
