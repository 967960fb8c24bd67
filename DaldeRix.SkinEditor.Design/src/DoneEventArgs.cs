using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;

namespace DaldeRix.SkinEditor.Design
{
	public enum DoneType
	{
		Redo,
		Undo,
		RedoUndo
	}

    /// <summary>
    /// Describes a finished editor action. The arrays are copied in and copied out again, so
    /// callers never share the stored lists. Null arrays throw ArgumentNullException.
    /// Forms and Components list what the applied nodes touched. RudoTree passes a null Node
    /// for a RedoUndo jump.
    /// </summary>
    public class DoneEventArgs : EventArgs
    {
        List<Component> _components;
        List<Form> _forms;
        RudoNode _node;
        DoneType _type;

		public DoneEventArgs(DoneType type, RudoNode node, Form[] forms, Component[] components)
        {
            _components = new List<Component>(components);
            _forms = new List<Form>(forms);
            _node = node;
            _type = type;
        }

		public Component[] Components
        {
            get { return _components.ToArray(); }
        }
		public Form[] Forms
        {
            get { return _forms.ToArray(); }
        }
		public RudoNode Node
        {
            get { return _node; }
        }
		public DoneType Type
        {
            get { return _type; }
        }
    }
}
