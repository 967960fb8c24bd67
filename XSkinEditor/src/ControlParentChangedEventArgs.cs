using System;

namespace XSkinEditor
{
  /// <summary>
  /// Represents the method that handles the ControlParentChanged event.
  /// </summary>
  public delegate void ControlParentChangedEventHandler(object sender, ControlParentChangedEventArgs args);

  /// <summary>
  /// Provides data for the ControlParentChanged event.
  /// </summary>
  public class ControlParentChangedEventArgs : EventArgs
  {
    /// <summary>
    /// The node whose control moved to a new parent.
    /// </summary>
    private ComponentTreeNode _node;

    /// <summary>
    /// Changed node.
    /// </summary>
    public ComponentTreeNode Node
    {
      get { return this._node; }
    }

    /// <summary>
    /// Constructor.
    /// </summary>
    /// <param name="node">Node.</param>
    public ControlParentChangedEventArgs(ComponentTreeNode node)
    {
      // The node is stored as given, with no null check.
      this._node = node;
    }
  }
}
