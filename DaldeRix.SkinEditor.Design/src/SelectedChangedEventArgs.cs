/*
 * Event data carrying one ComponentHost set at construction, for SelectedChangedEventHandler.
 */
using System;

namespace DaldeRix.SkinEditor.Design
{
	public class SelectedChangedEventArgs : EventArgs
	{
		public SelectedChangedEventArgs(ComponentHost componentHost)
		{
			_componentHost = componentHost;
		}

		public ComponentHost ComponentHost
		{
			get { return _componentHost; }
		}

		private ComponentHost _componentHost;
	}
}
