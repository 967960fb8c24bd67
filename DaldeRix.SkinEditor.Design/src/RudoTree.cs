/*
 * Undo/redo history kept as a tree rooted at a TopNode, with a current node marking the latest
 * applied step. New actions become children of the current node. Undo reverts the current node and
 * moves to its parent, and Redo applies the current node's NextNode and moves onto it. Setting
 * CurrentNode jumps to any node by undoing up to the common ancestor and redoing down to the
 * target. Each move collects the forms and components touched and raises Done with them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace DaldeRix.SkinEditor.Design
{
	public delegate void SelectedChangedEventHandler(object sender, SelectedChangedEventArgs e);

	public class RudoTree
	{
		private RudoNode _topNode;
		private RudoNode _currentNode;
		//--------------------------------------------
		public RudoTree()
		{
			_topNode		= new RudoNode(RudoNodeType.TopNode);
			_currentNode	= _topNode;
		}
		//--------------------------------------------
		public bool CanRedo
		{
			get 
			{ 
				return this.CurrentNode.NextNode != null; 
			}
		}
		public bool CanUndo
		{
			get 
			{ 
				// The top node holds no changes and has no parent, so it is the one node undo
				// cannot leave.
				return this.CurrentNode.Type != RudoNodeType.TopNode; 
			}
		}
		public RudoNode CurrentNode
		{
			get 
			{ 
				return _currentNode; 
			}
            set
			{ 
				GotoNode(value); 
			}
		}
		public RudoNode TopNode
		{
			get 
			{ 
				return _topNode; 
			}
		}
		//--------------------------------------------
		public event DoneEventHandler Done;
		protected virtual void OnDone(DoneEventArgs e)
		{
			if (Done != null)
				Done(this, e);
		}

		/// <summary>
		/// The new node becomes current and, through the child-list handler, the redo target of the
		/// previous current node.
		/// </summary>
		internal void AddNode(RudoNode node)
		{
			this.CurrentNode.Nodes.Add(node);
			_currentNode = node;
		}
		public void Clear()
		{
			this.TopNode.Nodes.Clear();
			_currentNode = this.TopNode;
		}
		public void Undo()
		{
			// Collects the touched forms and components before reverting, then moves to the
			// parent; check CanUndo first.
			RudoNode node = _currentNode;
			System.Collections.Generic.List<Form> forms				= new System.Collections.Generic.List<Form>();
			System.Collections.Generic.List<Component> components	= new System.Collections.Generic.List<Component>();
			AddedFormsAndControls(forms, components, node);
			node.Undo();
			_currentNode = _currentNode.Parent;
			OnDone(new DoneEventArgs(DoneType.Undo, node, forms.ToArray(), components.ToArray()));
		}
		public void Redo()
		{
			// Follows the current node's redo target, which is null when CanRedo is false.
			RudoNode node = _currentNode.NextNode;
			System.Collections.Generic.List<Form> forms				= new System.Collections.Generic.List<Form>();
			System.Collections.Generic.List<Component> components	= new System.Collections.Generic.List<Component>();
			AddedFormsAndControls(forms, components, node);
			node.Redo();
			_currentNode = _currentNode.NextNode;
			OnDone(new DoneEventArgs(DoneType.Redo, node, forms.ToArray(), components.ToArray()));
		}
		/// <summary>
		/// Appends each change's form and component, skipping duplicates. For types that
		/// restructure a collection, it then adds the component found by GetChangedComponent.
		/// </summary>
		private static void AddedFormsAndControls(System.Collections.Generic.List<Form> forms, System.Collections.Generic.List<Component> components, RudoNode rudoNode)
		{
			foreach (Rudo rudo in rudoNode.Rudos)
			{
				if (rudo.Form != null && !forms.Contains(rudo.Form))
				{
					forms.Add(rudo.Form);
				}
				if (rudo.Component != null && !components.Contains(rudo.Component))
				{
					components.Add(rudo.Component);
				}
			}
			if ((rudoNode.Type == RudoNodeType.AddControl)
				|| (rudoNode.Type == RudoNodeType.BringToFront)
				|| (rudoNode.Type == RudoNodeType.DeleteComponent)
				|| (rudoNode.Type == RudoNodeType.Paste)
				|| (rudoNode.Type == RudoNodeType.RestoreComponent)
				|| (rudoNode.Type == RudoNodeType.SendToBack))
			{
				Component component = rudoNode.GetChangedComponent();
				components.Add(component);
			}

			if (rudoNode.Type == RudoNodeType.ChangeLocation)
			{
				// Moves the first collected component to the end, so {a,b,c} becomes {b,c,a}. At
				// least one component must have been collected.
				Component firstOldComponent = components[0];
				components.RemoveAt(0);
				components.Add(firstOldComponent);
			}
		}
		private void GotoNode(RudoNode node)
		{
			// if current node is selected node
			if (_currentNode == node)
				return;

			// Builds root-to-node paths for the current and target nodes, strips their shared
			// prefix, then undoes the rest of the current path from the deepest node upward and
			// redoes the target path downward. Example: current top→a→b and target top→a→c gives
			// undo b, then redo c.
			System.Collections.Generic.List<RudoNode>	nodes	= new System.Collections.Generic.List<RudoNode>();
			System.Collections.Generic.List<RudoNode>	nodes2	= new System.Collections.Generic.List<RudoNode>();

			//--------------------------------------------
			// gets list of nodes to root(currentNode)
			RudoNode currentNode = _currentNode;
			while (currentNode != null)
			{
				nodes2.Insert(0, currentNode);
				currentNode = currentNode.Parent;
			}

			//--------------------------------------------
			// gets list of nodes to root(selectedNode)
			currentNode = node;
			while (currentNode != null)
			{
				nodes.Insert(0, currentNode);
				currentNode = currentNode.Parent;
			}

			// Paths with different roots mean the target belongs to another tree.
			if ((nodes.Count > 0) && (nodes2.Count > 0) && (nodes[0] != nodes2[0]))
			{
				throw new ArgumentException("'node' is not contains in the current tree.");
			}

			// Keeps only the parts of both paths that lie below their deepest common ancestor.
			while ((nodes2.Count > 0) && (nodes.Count > 0) && (nodes2[0] == nodes[0]))
			{
				nodes2.RemoveAt(0);
				nodes.RemoveAt(0);
			}
			System.Collections.Generic.List<Form> forms				= new System.Collections.Generic.List<Form>();
			System.Collections.Generic.List<Component> components	= new System.Collections.Generic.List<Component>();

			for (int i = nodes2.Count - 1; i >= 0; i--)
			{
				currentNode = nodes2[i];
				AddedFormsAndControls(forms, components, currentNode);
				currentNode.Undo();
			}

			for (int i = 0; i < nodes.Count; i++)
			{
				currentNode = nodes[i];
				AddedFormsAndControls(forms, components, currentNode);
				currentNode.Redo();
			}
			_currentNode = node;
			// Reports the whole jump as one RedoUndo event with no single node.
			OnDone(new DoneEventArgs(DoneType.RedoUndo, null, forms.ToArray(), components.ToArray()));
		}
	}
}
