/*
 * Base class for nodes of a generic tree whose node type and child collection type refer to each
 * other, so each derived node has a matching collection of its own type. Each node owns one child
 * collection, created through CreateNodeCollection, and a parent link that the collection sets and
 * clears. The host control is found by walking up to the root, and changes to the text repaint it.
 * Nodes also take part in skinning: GetSkinObject collects the skin properties of the node's
 * runtime type, and SetSkinObject applies them between the Skining and Skined events.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;

namespace DaldeRix.Skins
{
	[Serializable]
	public abstract class TreeNodeBase<NodeType, NodeCollectionType> : MarshalByRefObject, ITreeNode, ISkinObject
		where NodeType : TreeNodeBase<NodeType, NodeCollectionType>
		where NodeCollectionType : TreeNodeBaseCollection<NodeType, NodeCollectionType>
	{
		#region Variables

		private Control _hostControl;
		private NodeCollectionType _nodes;
		private NodeType _parent;
		private object _tag;
		private string _text;

		#endregion

		#region Properties

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public abstract int Index
		{
			get;
		}

		#endregion

		#region Construction/Destruction

		protected TreeNodeBase(Control hostControl, string text)
		{
			// CreateNodeCollection runs from the base constructor, so an override runs before the
			// derived constructor body and cannot rely on fields it sets.
			_nodes = CreateNodeCollection();
			if (_nodes == null)
			{
				throw new CreateNodeCollectionException();
			}

			_hostControl = hostControl;
			_parent = null;

			_tag = null;
			_text = text;
		}

		protected abstract NodeCollectionType CreateNodeCollection();

		#endregion

		#region Object Model
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool IsRoot
		{
			get { return _parent == null; }
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool IsMyRoot
		{
			// Unlike IsRoot, this uses the filtered Parent, so when the root is hidden it is also
			// true for the root's direct children.
			get { return (this.Parent == null); }
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		protected Control HostControl
		{
			get
			{
				// Only a node given a control at construction holds one; any other node borrows
				// the root's, and a root without one yields null.
				if (_hostControl != null)
				{
					return _hostControl;
				}

				var root = Root;
				if (root != this)
				{
					return root.HostControl;
				}

				return null;
			}
		}

		[SkinProperty(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public NodeCollectionType Nodes
		{
			get { return _nodes; }
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public NodeType Parent
		{
			get 
			{
				// When the root is hidden, its direct children report no parent, so callers see
				// them as top-level nodes.
				if (!ShowRoot)
				{
					if (_parent == null || _parent.IsRoot)
					{
						return null;
					}
				}
				
				return _parent; 
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		internal NodeType ParentInternal
		{
			get { return _parent; }
			set { _parent = value; }
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		protected virtual bool ShowRoot
		{
			get { return false; }
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		protected NodeType Root
		{
			get
			{
				// Follows the raw parent links, ignoring ShowRoot, so the result is always the
				// real top node.
				var node = (NodeType)this;
				while (node.ParentInternal != null)
				{
					node = node.ParentInternal;
				}
				return node;
			}
		}

		[Browsable(true)]
		[DefaultValue(null)]
		[TypeConverter(typeof(StringConverter))]
		[SkinProperty(false)]
		public virtual object Tag
		{
			get { return _tag; }
			set { _tag = value; }
		}

		[SkinProperty(false)]
		[DefaultValue("")]
		public virtual string Text
		{
			get 
			{
				// A null text reads back as an empty string, matching the declared default of "".
				if (_text == null)
				{
					return String.Empty;
				}
				else
				{
					return _text; 
				}
			}
			set 
			{
				_text = value;
				// Every text change repaints the host control, if one can be found.
				InvalidateHostControl();
			}
		}

		#endregion

		#region ControlNames Methods

		protected internal void InvalidateHostControl()
		{
			if (HostControl != null)
			{
				HostControl.Invalidate();
			}
		}

		#endregion

		#region Object Method

		public override string ToString()
		{
			return String.Format("{0} : \"{1}\"", this.GetType().Name, Text);
		}

		#endregion

		#region ISkinObject

		public SkinObject GetSkinObject()
		{
			Type type = this.GetType();
			SkinObjectCollection list = SkinObject.GetSkinProperties(type, this);
			// The skin object is named after the runtime type, so a derived node's skin data is
			// tagged with its own type name.
			return new SkinItemsObject(type.Name, type, list);
		}

		public virtual void SetSkinObject(SkinObject skinObject)
		{
			SkiningEventArgs e = new SkiningEventArgs();
			OnSkining(e);
			// A Skining handler can cancel by setting Cancel, in which case nothing is applied and
			// Skined is not raised.
			if (e.Cancel) { return; }

			// The cast requires the SkinItemsObject form that GetSkinObject produces.
			SkinObject.SetSkinProperties(this.GetType(), this, ((SkinItemsObject)skinObject).Items);
			OnSkined();
		}

		public event SkinedHandler Skined;
		protected virtual void OnSkined()
		{
			if (Skined != null) { Skined(this, new EventArgs()); }
		}

		public event SkiningHandler Skining;
		protected virtual void OnSkining(SkiningEventArgs e)
		{
			if (Skining != null) { Skining(this, e); }
		}

		#endregion

		#region ITreeNode

		#region [ ITreeNode.Parent ]
		ITreeNode ITreeNode.Parent
		{
			// Uses the filtered Parent, so interface callers also see no parent above the hidden
			// root.
			get { return (ITreeNode)this.Parent; }
		}
		#endregion

		#endregion
	}
}
