/*
 * Event data that carries one Accept flag. The constructor seeds the flag, and whoever holds the
 * object can read it or replace it through the property.
 */
using System;

namespace DaldeRix.Skins
{
    public class AcceptEventArgs : EventArgs
    {
        #region Fields

        private bool _accept;

        #endregion

        #region Constructor
        
        public AcceptEventArgs ( bool accept )
        {
            _accept = accept;
        }

        #endregion

        #region Properties

        public bool Accept
        {
            get
            {
                return _accept;
            }
            set
            {
                _accept = value;
            }
        }

        #endregion
    }
}
