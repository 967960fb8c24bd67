/*
 * Event data carrying a single ComponentHost, which is set once in the constructor and exposed
 * read-only through the ComponentHost property.
 */
using System;
using System.ComponentModel.Design;

namespace DaldeRix.SkinEditor.Design
{
	public class ComponentHostEventArgs : System.EventArgs
	{
		private ComponentHost _componentHost;
		//--------------------------------------------
		public ComponentHostEventArgs(ComponentHost componentHost)
		{
			_componentHost = componentHost;
		}
		//--------------------------------------------
		public ComponentHost ComponentHost
		{
			get { return _componentHost; }
		}
	}
}
