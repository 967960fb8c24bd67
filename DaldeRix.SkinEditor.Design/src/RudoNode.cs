/*
 * Represents one step in a branching undo/redo history. Each node holds a RudoCollection of
 * recorded changes, a list of child nodes, a parent link and the child that redo will follow.
 * Events from the child list keep the parent and next-node links consistent: an added child
 * becomes the redo target, and a removal picks a neighbouring child. Undo and Redo delegate to the
 * change collection, and Undo also points the parent's redo target back at this node. ToString and
 * Info build readable descriptions, using GetChangedComponent to find which component a collection
 * change added or removed by comparing its old and new arrays.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DaldeRix.Skins.Docking;

namespace DaldeRix.SkinEditor.Design
{
	public enum RudoNodeType
	{
		AddControl,
		AddForm,
		ApplyProperties,
		BringToFront,
		ChangeLocation,
		ChangeDefinition,
		DeleteComponent,
		DeleteForm,
		ImportFromFolder,
		Paste,
		Property,
		Rename,
		RestoreComponent,
		RestoreForm,
		SendToBack,
		TopNode,
	}

	public class RudoNode
	{
		private string					_comment;
		/// <summary>
		/// Child that redo follows from this node. It is null until a child is added, and again
		/// after the last child is removed.
		/// </summary>
		private RudoNode				_nextNode;
		private RudoNodeCollection		_nodes;
		/// <summary>
		/// Set and cleared only by the parent's child-list handlers, so a node gets its parent by
		/// being added to another node's Nodes.
		/// </summary>
		private RudoNode				_parent;
		private RudoNodeType			_type;
		private RudoCollection			_rudos;
		//--------------------------------------------
		internal RudoNode(RudoNodeType type) : this(type, new RudoCollection())
		{}
		/// <summary>
		/// Constructor chain: with no changes given, an empty RudoCollection is created, and with
		/// no comment given, the comment is an empty string.
		/// </summary>
		internal RudoNode(RudoNodeType type, RudoCollection rudos) : this(type, rudos, "")
		{}
		/// <summary>
		/// Subscribes to its own child collection so that the Added and Removed handlers keep the
		/// parent and redo links in sync.
		/// </summary>
		internal RudoNode(RudoNodeType type, RudoCollection rudos, string comment)
		{
			_comment		= comment;
			_nextNode		= null;
			_nodes			= new RudoNodeCollection();
			_nodes.Added	+= new RudoNodeEventHandler(_nodes_Added);
			_nodes.Removed	+= new RudoNodeEventHandler(_nodes_Removed);
			_parent			= null;
			_type			= type;
			_rudos			= rudos;
		}

		//--------------------------------------------
		public string Comment
		{
			get { return _comment; }
			set { _comment = value; }
		}

		/// <summary>
		/// Multi-line description. Most types fall back to ToString, while ChangeDefinition, Paste,
		/// ChangeLocation and Property read their details from the first recorded change (Paste
		/// from the first two).
		/// </summary>
		public string Info
		{
			get
			{
				string info			= "";
				Rudo firstRudo		= null;
				if (_rudos.Count > 0)
				{
					firstRudo = _rudos[0];
				}

				switch (_type)
				{
					#region GRANA
					case RudoNodeType.AddControl:
						info = this.ToString();
						break;
					case RudoNodeType.AddForm:
						info = this.ToString();
						break;
					case RudoNodeType.ApplyProperties:
						info = this.ToString();
						break;
					case RudoNodeType.ChangeDefinition:
						info = "Definition has beed changed from " + firstRudo.OldValue.ToString() + " to " + firstRudo.NewValue.ToString();
						break;
					case RudoNodeType.BringToFront:
						info = this.ToString();
						break;
					case RudoNodeType.DeleteComponent:
						info = this.ToString();
						break;
					case RudoNodeType.DeleteForm:
						info = this.ToString();
						break;
					case RudoNodeType.ImportFromFolder:
						info = this.ToString();
						break;
					case RudoNodeType.Paste:
						// Paste needs at least two changes: the first supplies the source form and
						// the second the target form.
						Rudo firstR = _rudos[0];
						Rudo secondR = _rudos[1];
						info = this.ToString() + "\r\n";
						info = info + "From '" + firstR.Form.Name + "' form\r\n";
						info = info + "To '" + secondR.Form.Name + "' form";
						break;
					case RudoNodeType.ChangeLocation:
					case RudoNodeType.Property:
						// Lists the form, then the component and the instance only when each
						// differs from the level above it, then the property, new value and old
						// value, each line ending in CRLF. Example: a property set directly on the
						// form gives only the Form, Property, New value and Old value lines.
						info = info + "Form = " + firstRudo.Form.Name + "\r\n";
						if (firstRudo.Form != firstRudo.Component)
							info = info + "Component = " + ComponentHost.GetComponentName(firstRudo.Component) + "\r\n";
						if (firstRudo.Instance != firstRudo.Component)
						{
							// Instances that are not components have no component name, so their
							// own ToString is used instead.
							if (firstRudo.Instance is Component)
								info = info + "Instance = " + ComponentHost.GetComponentName((Component)firstRudo.Instance) + "\r\n";
							else
								info = info + "Instance = " + firstRudo.Instance.ToString() + "\r\n";
						}
						info = info + "Property = " + firstRudo.Property.Name;
						if (firstRudo.Type == RudoType.Collection)
						{
							info += " (collection)";
						}
						info += "\r\n";

						info += "New value = ";
						if (firstRudo.NewValue == null) 
						{ 
							info += "null";
						}
						else
						{
							info += firstRudo.NewValue.ToString();
						}
						info += "\r\n";

						info += "Old value = ";
						if (firstRudo.OldValue == null) 
						{ 
							info += "null";
						}
						else
						{
							info += firstRudo.OldValue.ToString();
						}
						info += "\r\n";
						break;
					case RudoNodeType.Rename:
						info = this.ToString();
						break;
					case RudoNodeType.RestoreComponent:
						info = this.ToString();
						break;
					case RudoNodeType.RestoreForm:
						info = this.ToString();
						break;
					case RudoNodeType.SendToBack:
						info = this.ToString();
						break;
					case RudoNodeType.TopNode:
						info = this.ToString();
						break;
					#endregion
				}
				return info;
			}
		}

		public RudoNode NextNode
		{
			get 
			{ 
				return _nextNode; 
			}
		}

		public RudoNodeCollection Nodes
		{
			get 
			{ 
				return _nodes; 
			}
		}

		public RudoNode Parent
		{
			get { return _parent; }
		}

		public RudoCollection Rudos
		{
			get 
			{ 
				return _rudos; 
			}
		}

		public RudoNodeType Type
		{
			get 
			{ 
				return _type; 
			}
		}

		/// <summary>
		/// Wraps a whole-collection snapshot as one Collection change. The descriptor names the
		/// Controls property, and the old and new arrays hold the full contents before and after,
		/// which GetChangedComponent later compares.
		/// </summary>
		internal static RudoNode CreateControlsChangedNode(RudoNodeType type, Form form, Control parentControl, Control[] oldValue, Control[] newValue)
		{
			PropertyDescriptor	pd = TypeDescriptor.CreateProperty(parentControl.GetType(), "Controls", typeof(Control.ControlCollection));
			Rudo				rudo = new Rudo(RudoType.Collection, form, parentControl, pd, parentControl, false, oldValue, false, newValue);
			RudoCollection		rudos = new RudoCollection();
			rudos.Add(rudo);
			return new RudoNode(type, rudos);
		}
		/// <summary>
		/// Same snapshot shape for a main form's DockForms collection, with the docked form passed
		/// alongside the main form.
		/// </summary>
		internal static RudoNode CreateDockFormsChangedNode(RudoNodeType type, DockForm mainForm, DockForm dockForm, DockForm[] oldValue, DockForm[] newValue)
		{
			PropertyDescriptor	pd		= TypeDescriptor.CreateProperty(mainForm.GetType(), "DockForms", typeof(DockFormCollection));
			Rudo				rudo	= new Rudo(RudoType.Collection, mainForm, dockForm, pd, mainForm, false, oldValue, false, newValue);
			RudoCollection		rudos	= new RudoCollection();
			rudos.Add(rudo);
			return new RudoNode(type, rudos);
		}
		/// <summary>
		/// Same snapshot shape for a control's Items collection of tool strip items.
		/// </summary>
		internal static RudoNode CreateToolStripItemsChangedNode(RudoNodeType type, Form form, Control parentControl, ToolStripItem[] oldValue, ToolStripItem[] newValue)
		{
			PropertyDescriptor	pd = TypeDescriptor.CreateProperty(parentControl.GetType(), "Items", typeof(ToolStripItemCollection));
			Rudo				rudo = new Rudo(RudoType.Collection, form, parentControl, pd, parentControl, false, oldValue, false, newValue);
			RudoCollection		rudos = new RudoCollection();
			rudos.Add(rudo);
			return new RudoNode(type, rudos);
		}

		/// <summary>
		/// Finds the component a collection change acted on, using the first change's arrays. For
		/// additions and restores it returns the first new element missing from the old array. For
		/// deletions and paste it returns the first old element missing from the new array.
		/// BringToFront returns the first element and SendToBack the last. Example: AddControl with
		/// old {a,b} and new {a,b,c} gives c. Control[] and ToolStripItem[] snapshots pass the
		/// Component[] casts through array covariance.
		/// </summary>
		internal Component GetChangedComponent()
		{
			Rudo								rudo = _rudos[0];
			System.Collections.Generic.List<Component>	oldComponents, newComponents;

			switch (_type)
			{
				case RudoNodeType.AddControl:
				case RudoNodeType.AddForm:
				case RudoNodeType.RestoreComponent:
				case RudoNodeType.RestoreForm:
					oldComponents = new System.Collections.Generic.List<Component>((Component[]) rudo.OldValue);
                    newComponents = new System.Collections.Generic.List<Component>((Component[]) rudo.NewValue);
					foreach (Component component in newComponents)
					{
						if (!oldComponents.Contains(component))
							return component;
					}
					// Reached when the new array adds nothing to the old one, for example when the
					// arrays hold the same elements.
					throw new Exception("Changed control not found.");
				case RudoNodeType.BringToFront:
					return ((Component[]) rudo.NewValue)[0];
				case RudoNodeType.DeleteComponent:
				case RudoNodeType.DeleteForm:
				case RudoNodeType.Paste:
                    oldComponents = new System.Collections.Generic.List<Component>((Component[])rudo.OldValue);
                    newComponents = new System.Collections.Generic.List<Component>((Component[])rudo.NewValue);
					foreach (Component component in oldComponents)
					{
						if (!newComponents.Contains(component))
							return component;
					}
					throw new Exception("Changed control not found.");
				case RudoNodeType.SendToBack:
					Component[] components = (Component[]) rudo.NewValue;
					return components[components.Length - 1];
			}
			// Types with no rule here, such as Property, Rename or TopNode, end in this exception.
			throw new ArgumentException("Method '" + System.Reflection.MethodBase.GetCurrentMethod().Name + "' cann't be invoke for " + _type.ToString() + ".");
		}

		internal void Redo()
		{
			_rudos.Redo();
		}

		/// <summary>
		/// Lets a caller choose which child branch redo follows; the node must already be one of
		/// this node's children.
		/// </summary>
		internal void SetNextNode(RudoNode node)
		{
			if (!_nodes.Contains(node))
				throw new ArgumentException("'node' not contains in 'Nodes'");
			_nextNode = node;
		}

		/// <summary>
		/// Reverts the changes and then makes this node its parent's redo target, so a following
		/// Redo repeats this branch. The top node has no parent, and RudoTree's CanUndo keeps it
		/// out.
		/// </summary>
		internal void Undo()
		{
			_rudos.Undo();
			this.Parent._nextNode = this;
		}
		//--------------------------------------------
		public override string ToString()
		{
			// One-line summary per type. Types built on a collection change name the component
			// found by GetChangedComponent, while ImportFromFolder, Paste and TopNode return the
			// stored comment.
			Component		component;
			Rudo			rudo = null;

			if (_rudos.Count > 0)
			{
				rudo = _rudos[0];
			}
			switch (_type)
			{
				#region AddControl
				case RudoNodeType.AddControl:
					component = GetChangedComponent();
					return "Added '" + ComponentHost.GetComponentName(component) + "'";
				#endregion

				#region AddForm
				case RudoNodeType.AddForm:
					component = GetChangedComponent();
					return "Added '" + ComponentHost.GetComponentName(component) + "'";
				#endregion

				#region ApplyProperties
				case RudoNodeType.ApplyProperties:
					return "Applied properties to '" + ComponentHost.GetComponentName(rudo.Component) + "'";
				#endregion

				#region BringToFront
				case RudoNodeType.BringToFront:
					component = GetChangedComponent();
					return "brought to front '" + ComponentHost.GetComponentName(component) + "'";
				#endregion

				#region ChangeDefinition
				case RudoNodeType.ChangeDefinition:
					return "Definition";
				#endregion

				#region DeleteComponent
				case RudoNodeType.DeleteComponent:
					component = GetChangedComponent();
					return "Deleted '" + ComponentHost.GetComponentName(component) + "'";
				#endregion

				#region DeleteForm
				case RudoNodeType.DeleteForm:
					component = GetChangedComponent();
					return "Deleted '" + ComponentHost.GetComponentName(component) + "'";
				#endregion

				#region ImportInFolder
				case RudoNodeType.ImportFromFolder:
					return _comment;
				#endregion

				#region Paste
				case RudoNodeType.Paste:
					return _comment;
				#endregion

				#region Property
				case RudoNodeType.ChangeLocation:
					return "Location of " + rudo.Name + " hes been changed";
				case RudoNodeType.Property:
					return rudo.Name + " {" + rudo.Property.Name + " = " + (rudo.NewValue != null ? rudo.NewValue.ToString() : "null") + "}";
				#endregion

				#region Rename
				case RudoNodeType.Rename:
					// OldValue is cast to string, so it must hold a string or null; a null new
					// value prints as empty.
					return "Renamed component from '" + ((string)rudo.OldValue) + "' to '" + (rudo.NewValue != null ? rudo.NewValue.ToString() : "") + "'";
				#endregion

				#region RestoreComponent
				case RudoNodeType.RestoreComponent:
					component = GetChangedComponent();
					return "Restored '" + ComponentHost.GetComponentName(component) + "'";
				#endregion

				#region RestoreForm
				case RudoNodeType.RestoreForm:
					component = GetChangedComponent();
					return "Restored '" + ComponentHost.GetComponentName(component) + "'";
				#endregion

				#region SendToBack
				case RudoNodeType.SendToBack:
					component = GetChangedComponent();
					return "Sent to back '" + ComponentHost.GetComponentName(component) + "'";
				#endregion

				#region TopNode
				case RudoNodeType.TopNode:
					return _comment;
				#endregion

			}

			// Every current enum value has a case above, so this line returns the enum text only
			// for values outside them.
			return _type.ToString();
		}

		/// <summary>
		/// Adding a child makes it the redo target. A new action recorded after an undo therefore
		/// sends redo down the new branch, and the old branch stays as a sibling.
		/// </summary>
		private void _nodes_Added(object sender, RudoNodeEventArgs e)
		{
			e.Node._parent = this;
			_nextNode = e.Node;
		}
		private void _nodes_Removed(object sender, RudoNodeEventArgs e)
		{
			e.Node._parent = null;
			// Picks the child now at the removed index, or the one before it when the last child
			// was removed. Example: children {a,b,c}; removing b at index 1 gives c, while
			// removing c at index 2 gives b.
			if (_nodes.Count > 0)
			{
				if (e.Index < _nodes.Count)
				{
					_nextNode = _nodes[e.Index];
				}
				else
				{
					_nextNode = _nodes[e.Index - 1];
				}
			}
			else
			{
				_nextNode = null;
			}
		}
	}
}
