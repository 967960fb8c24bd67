/*
 * Event data naming a node and the index it was added at or removed from; RudoNode's removal
 * handler uses the index to choose the next redo target.
 */
using System;

namespace DaldeRix.SkinEditor.Design
{
    public class RudoNodeEventArgs : EventArgs
    {
        private int _index;
        private RudoNode _node;
        //--------------------------------------------
        public RudoNodeEventArgs(RudoNode node, int index)
        {
            _node = node;
            _index = index;
        }
        //--------------------------------------------
        public int Index
        {
            get { return _index; }
        }
        public RudoNode Node
        {
            get { return _node; }
        }
    }
}
