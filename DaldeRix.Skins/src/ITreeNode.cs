/*
 * Contract with settable text, a read-only index and a read-only parent typed as this same
 * interface.
 */
using System;

namespace DaldeRix.Skins
{
	public interface ITreeNode
    {
		string Text { get; set; }
		int Index { get; }
		ITreeNode Parent { get; }
	}
}
