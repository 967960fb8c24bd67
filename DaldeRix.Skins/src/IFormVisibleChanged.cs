/*
 * Internal contract, usable only within this assembly, that pairs two EventHandler events with two
 * parameterless methods.
 */
using System;

namespace DaldeRix.Skins
{
	internal interface IFormVisibleChanged
	{
		event EventHandler FormHidden;
		event EventHandler FormShown;
		void OnFormHidden();
		void OnFormShown();
	}
}
