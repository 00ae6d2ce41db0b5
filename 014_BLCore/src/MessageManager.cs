/*
 * Holds messages for retrieval in two kinds: at most one concrete message per node, replaced on
 * each registration, and a list of volatile messages appended until cleared. One lock guards both
 * collections, so registration, posting, clearing and retrieval never interleave. RetrieveMessage
 * builds a new list on each call, leaving the stored collections untouched.
 */
using System;
using System.Collections.Generic;

using BL.Core.Interface;

namespace BL.Core
{
    /// <summary>
    /// <para>Provides the behavior of storing, retrieve and reset by node and volatile.</para>
    /// </summary>
    [ Serializable ]
    public class MessageManager
    {
        internal void RegisterConcreteMessage ( INode bLNode, CPSMessage msg )
        {
            lock ( myLock )
            {
                // Indexer assignment adds or overwrites, so registering a node again replaces its
                // earlier message.
                ConcreteMessageDictionary [ bLNode ] = msg;
            }
        }

        internal void UnregisterConcreteMessage ( INode bLNode )
        {
            lock ( myLock )
            {
                if ( ConcreteMessageDictionary.ContainsKey ( bLNode ) )
                {
                    ConcreteMessageDictionary.Remove ( bLNode );
                }
            }
        }

        internal void PostVolatileMessage ( INode bLNode, CPSMessage msg )
        {
            lock ( myLock )
            {
                VolatileMessageList.Add ( msg );
            }
        }

        internal void ClearVolatileMessage ()
        {
            lock ( myLock )
            {
                VolatileMessageList.Clear ();
            }
        }

        internal List < CPSMessage > RetrieveMessage ()
        {
            lock ( myLock )
            {
                var result = new List < CPSMessage > ();

                // Nodes whose IsDeleted flag is set stay registered but are skipped, so their
                // message is returned again only if the flag becomes false.
                foreach ( var node in ConcreteMessageDictionary.Keys )
                {
                    if ( ( node as BLNode ).IsDeleted == false )
                    {
                        result.Add ( ConcreteMessageDictionary [ node ] );
                    }
                }

                // Volatile messages follow all concrete ones, in posting order.
                result.AddRange ( VolatileMessageList );

                return result;
            }
        }

        private readonly object myLock = new object ();

        private readonly List < CPSMessage > VolatileMessageList = new List < CPSMessage > ();

        private readonly Dictionary < INode, CPSMessage > ConcreteMessageDictionary =
            new Dictionary < INode, CPSMessage > ();
    }
}
