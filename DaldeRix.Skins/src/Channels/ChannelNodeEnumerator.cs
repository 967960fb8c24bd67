/*
 * Walks a ChannelNodeCollection by index. The index starts at -1 after construction or Reset, so
 * MoveNext must be called before Current is read.
 */
using System;
using System.Collections.Generic;
using System.Collections;

namespace DaldeRix.Skins.Channels
{
	internal class ChannelNodeEnumerator : IEnumerator<ChannelNode>
	{
        private ChannelNodeCollection _collection;
        private int _index;

		public ChannelNodeEnumerator( ChannelNodeCollection collection )
		{
			if( collection == null )
				throw new ArgumentNullException( "collection" );
			_collection = collection;
			this.Reset();
		}

        public ChannelNodeCollection Collection
        {
            get { return _collection; }
        }

        public ChannelNode Current
        {
            get { return this.Collection[_index]; }
        }

        public void Dispose()
        {
            // Dropping the collection reference ends this enumerator's use, because Current and
            // MoveNext both read through Collection.
            _collection = null;
        }

        object IEnumerator.Current
        {
            get { return this.Current; }
        }

        public bool MoveNext()
        {
            _index += 1;
            // Returns false once the index reaches Count, so for an empty collection the first
            // call already returns false.
            return ( this.Collection.Count > _index );
        }

        public void Reset()
        {
            _index = -1;
        }
    }
}
