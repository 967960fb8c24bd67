/*
 * Contract that pairs one EventHandler event with one parameterless void method.
 */
using System;

namespace DaldeRix.Skins
{
	public interface IVisibleReallyChanged
	{
    	event EventHandler VisibleReallyChanged;
		void OnVisibleReallyChanged();
	}
}
