/*
 * Event data raised after a history move, such as an undo, a redo or a jump across several nodes.
 * It carries the kind of move, the node involved, and the forms and components the move touched,
 * all fixed at construction.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace DaldeRix.SkinEditor.Design
{
	public enum DoneType
	{
		Redo,
		Undo,
		/// <summary>
		/// RudoTree uses this kind when it jumps to an arbitrary node, and it then passes a null
		/// node.
		/// </summary>
		RedoUndo
	}

	public class DoneEventArgs : EventArgs
	{
		private Component[] _components;
		private RudoNode _node;
		private DoneType _type;
		private Form[] _forms;
		//--------------------------------------------
		public DoneEventArgs(DoneType type, RudoNode node, Form[] forms, Component[] components)
		{
			_node			= node;
			_type			= type;
			_forms			= forms;
			_components		= components;
		}
		//--------------------------------------------
		public Component[] Components
		{
			get { return _components; }
		}
		public RudoNode Node
		{
			get { return _node; }
		}
		public DoneType Type
		{
			get { return _type; }
		}
		public Form[] Forms
		{
			get { return _forms; }
		}
	}
}
