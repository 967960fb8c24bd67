/*
 * Event data that carries one ComponentHost, fixed at construction and read-only. A null host is
 * passed through unchanged.
 */
using System;

namespace DaldeRix.SkinEditor.Design
{
    public class ComponentHostEventArgs: EventArgs
    {
        ComponentHost _componentHost;

        public ComponentHostEventArgs(ComponentHost componentHost)
        {
            _componentHost = componentHost;
        }

        public ComponentHost ComponentHost
        {
            get { return _componentHost; }
        }
    }
}
