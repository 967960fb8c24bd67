/*
 * Declares a void handler taking a sender object and SkiningEventArgs.
 */
using System;

namespace DaldeRix.Skins
{
	public delegate void SkiningHandler(Object sender, SkiningEventArgs e);
}
