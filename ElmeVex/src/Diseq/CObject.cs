/*
 * Base node of a tree of receiving equipment in which each object owns a fixed number of numbered
 * child slots ("ports") and keeps a link to its parent. Subclasses override GetPortCount, GetPort
 * and SetPort, and the base walks the ports to build tree-view nodes and menu items, to search for
 * a channel, and to collect scan points. Persistence is recursive through an INI file: Save writes
 * each object's ID and then its children under derived keys. Load asks CreateByIniKey to rebuild
 * each child from those keys.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using IniFiles;

namespace ElmeVex.Diseq
{
    class CObject
    {
        /// <summary>
        /// Set only by the constructor; GetParent is the only way up the tree, used by
        /// GetDiseqTreeItem and by the manager form when deleting or adding nodes.
        /// </summary>
        CObject m_Parent;

        public CObject(CObject Parent)
        {
            m_Parent = Parent;

        }
        public  virtual int GetPortCount()
        {
            return 0;
        }
        public  virtual void SetPort(int idx,CObject child)
        {
            
        }

        public virtual CObject GetPort(int idx)
        {
            return null;
        }
        public virtual EObjID GetID()
        {
            return EObjID.Base;
        }

        public virtual bool ShowDialog()
        {
            return true;
        }

        public CObject GetParent()
        {
            return m_Parent;
        }
       
        
        /// <summary>
        /// Compares references, not contents, and returns the first matching port number or -1 when
        /// obj is not a direct child.
        /// </summary>
        public int FindObject(CObject obj)
        {
            for (int i = 0; i < GetPortCount(); i++)
            {
                if (GetPort(i) == obj)
                    return i;
            }
            return -1;

        }
    
       

       /// <summary>
       /// Turns an existing node into an empty-slot placeholder in place. The null Tag is the
       /// marker the manager form uses to tell an empty slot from a real object, and 5 is the
       /// "empty.bmp" entry in that form's image list.
       /// </summary>
       public void SetEmptyNode(TreeNode node)
       {
            node.ImageIndex = 5;
            node.SelectedImageIndex = 5;
            node.Text = "empty";
            node.Tag = null;
            node.Nodes.Clear();            
       }
    
       /// <summary>
       /// Adds no node for this object itself; every port produces exactly one node, in port order,
       /// either through the child's own override or as an empty placeholder, so a node's index
       /// among these siblings equals its port number.
       /// </summary>
       public virtual void CreateTreeNode(TreeNodeCollection nodes)
        {
            for (int i = 0; i < GetPortCount(); i++)
            {
                if (GetPort(i) != null)
                    GetPort(i).CreateTreeNode(nodes);
                else
                {
                    TreeNode node = nodes.Add("empty");
                    SetEmptyNode(node);
                    
                }
            }
        }

        /// <summary>
        /// Unlike CreateTreeNode, empty ports add nothing here.
        /// </summary>
        public virtual void CreateMenuItem(ToolStripItemCollection menus , EventHandler scan_event)
        {
            for (int i = 0; i < GetPortCount(); i++)
            {
                if (GetPort(i) != null)
                    GetPort(i).CreateMenuItem(menus,scan_event);
            }
        }
        /// <summary>
        /// The ID goes first so CreateByIniKey can choose the class before loading; empty ports
        /// write nothing, so their subkey later reads as ID 0.
        /// </summary>
        protected virtual void Save(CIniFile ini,string key)
        {
            ini.WriteInt(key, "ID", (int)GetID());
            for (int i = 0; i < GetPortCount(); i++)
            {
                if (GetPort(i) != null)
                {
                    // Child keys nest by appending the port number, e.g. port 1 of "Tree" is
                    // "Tree_1" and its port 0 is "Tree_1_0".
                    string subkey = key + "_"+ i.ToString() ;
                    GetPort(i).Save(ini, subkey);
                }
            }
        }

        /// <summary>
        /// Reads no ID for this object, since CreateByIniKey has already used it to pick the class;
        /// every port is overwritten, so ports with no saved entry become null.
        /// </summary>
        protected virtual void Load(CIniFile ini, string key)
        {
            for (int i = 0; i < GetPortCount(); i++)
            {
                string subkey = key + "_" + i.ToString();               
                SetPort(i,  CreateByIniKey(this,ini, subkey));
            }
        }

        public CObject CreateByIniKey(CObject parent, CIniFile  ini,string key)
        {
            
            // A missing key reads as 0, and any ID outside the four cases below leaves obj null,
            // which the caller stores as an empty port.
            EObjID id = (EObjID)ini.ReadInt(key, "ID", 0);
            CObject obj = null;
            switch (id)
            {
                case EObjID.LNB:
                    obj = new CLnb(parent);
                    break;
                case EObjID.Switch:
                    obj = new CSwitch(parent);
                    break;
                case EObjID.Positioner:
                    obj = new CPositioner(parent);
                    break;
                case EObjID.Tuner:
                    obj = new CTuner(parent);
                    break;

            }
            
            // The object is created with its parent first and loaded second, so its children get
            // this object as their parent during the recursive load.
            if (obj  != null )
                obj.Load(ini,key);
            
            return obj;
        }

        public virtual bool IsTreeComplited()
        {
            return false;
        }
        #region "Scanning/Tune"
        /// <summary>
        /// Passes the question to the parent with this object as the child, one level per call. A
        /// null parent makes the call throw, so the walk needs an ancestor that overrides this
        /// method.
        /// </summary>
        public virtual MinoBex.CDiseqTreeItem GetDiseqTreeItem(CObject child)
        {
            return  GetParent().GetDiseqTreeItem(this);
        }

        public virtual MinoBex.CDiseqTreeItem FindObjectForChannel(MinoBex.CChannelID id, EObjectFindMode mode)
        {
            MinoBex.CDiseqTreeItem item = null;
            // Depth-first over the ports in order; the item == null test stops at the first child
            // that returns a match.
            for (int i = 0; item == null && i < GetPortCount(); i++)
            {
                if (GetPort(i) != null)
                    item = GetPort(i).FindObjectForChannel(id, mode);
            }
            return item;
        }
        /// <summary>
        /// The base adds no points of its own and passes ParentPoint on unchanged to every
        /// non-empty child.
        /// </summary>
        public virtual void GetScanPoints(ChFormat.CDynamicListFilterItem ParentPoint, ArrayList list)
        {
            for (int i = 0; i < GetPortCount(); i++)
            {
                if (GetPort(i) != null)
                    GetPort(i).GetScanPoints(ParentPoint, list);
            }
        }
        #endregion
    }

}
