/*
 * Walks an ISH item collection one list at a time. Each Read takes the next list header, follows
 * each item's Next name through the listlet finder, and gathers the header and its chained
 * listlets into a new collection exposed by List. ReadState controls which calls have effect: Read
 * works only in Initial or Interactive, returns false once the headers run out, and on any
 * exception moves to Error and rethrows. Close disposes the reader and marks it Closed.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using BL.Compile.Core.Ish.Collections;
using BL.Compile.Definitions;
using BL.Compile.Interface;

namespace BL.Compile.Core.Ish
{
    /// <summary>
    /// Reads lists from <see cref="IshItemCollection"/>.
    /// </summary>
    public class ListItemReader : IDisposable
    {
        private bool disposed;
        private readonly IEnumerator<ListHeaderItem> headersEnumerator;
        private readonly IIshItemCollectionFind<ListListletItem, ListListletType> listletFinder;
        private ListItemCollection listItems;
        private int listletsProcessed;

        /// <param name="items">Data source. It should point to ListHeaderItems and ListListletItems to form head-tail linked list</param>
        public ListItemReader(IshItemCollection items)
        {
            if (items == null)
                throw new ArgumentNullException("items");
            Headers = items.ListHeaders;
            // An empty header set is rejected, so a new reader always has at least one list to
            // read.
            if (!Headers.Any())
                throw new ArgumentOutOfRangeException("items");
            Listlets = items.ListListlets;
            listletFinder = items.ListListletFinder;
            // The enumerator is created once, and its position is the reader's cursor between Read
            // calls.
            headersEnumerator = Headers.GetEnumerator();
            listletsProcessed = 0;
            listItems = null;
            disposed = false;
        }

        ~ListItemReader()
        {
            // Finalizer calls Dispose(false)
            Dispose(false);
        }

        /// <summary>
        /// List to process. It should be not empty such as at least one header item.
        /// </summary>
        public ListItemCollection List
        {
            get
            {
                // List throws before the first successful Read, and again after a failed Read has
                // discarded the collection.
                if (listItems == null)
                    throw new InvalidOperationException("There are no list items to process");
                return listItems;
            }
        }
        public ICollection<ListHeaderItem> Headers { get; private set; }
        public ICollection<ListListletItem> Listlets { get; private set; }
        /// <summary>
        /// Gets a value indicating whether the reader is positioned at the end of the stream.
        /// </summary>
        public bool EOS { get { return ReadState == ReadState.EndOfStream; } }
        public ReadState ReadState { get; protected set; }

        public bool Read()
        {
            // In EndOfStream, Error or Closed, Read returns false without touching the enumerator.
            if ((ReadState != ReadState.Initial) && (ReadState != ReadState.Interactive))
                return false;
            if (EOS)
                return false;
            try
            {
                if (headersEnumerator.MoveNext())
                {
                    listItems = new ListItemCollection();
                    var header = headersEnumerator.Current;
                    listItems.Add(header);
                    var nextName = header.Next;
                    // The chain runs header, Next name, listlet, listlet.Next, and so on until a
                    // null name. For example, a header pointing to A, with A pointing to B and B's
                    // Next null, yields a collection of three items.
                    while (!nextName.IsNull)
                    {
                        var listlet = listletFinder.Find(nextName);
                        // A missing link is logged and ends the chain, but the partial list still
                        // counts as a successful read.
                        if (listlet == null)
                        {
                            var msg = string.Format(CultureInfo.InvariantCulture, "Unable to find ISH item type {0}, id {1}", nextName.Type, nextName.Id);
                            Loger.Debug("Read List: " + msg);
                            break;
                        }
                        listItems.Add(listlet);
                        // The counter accumulates across every Read and is not reset per list.
                        ++listletsProcessed;
                        nextName = listlet.Next;
                    }
                    ReadState = ReadState.Interactive;
                }
                else
                    ReadState = ReadState.EndOfStream;
            }
            catch
            {
                // A partly built list is cleared and dropped so that List cannot expose it.
                if (listItems != null)
                {
                    listItems.Clear();
                    listItems = null;
                }
                ReadState = ReadState.Error;
                throw;
            }
            if (ReadState == ReadState.Interactive)
                return true;
            return false;
        }

        public void Close()
        {
            // Close from any other state does nothing, and ReadState keeps its value.
            if ((ReadState != ReadState.Initial) && (ReadState != ReadState.Interactive))
                return;
            Dispose();
            ReadState = ReadState.Closed;
        }

        public void Dispose()
        {
            // Repeated calls are no-ops.
            if (disposed)
                return;
            // Dispose of the managed and unmanaged resources used.
            Dispose(true);
            Headers = null;
            Listlets = null;
            disposed = true;
            // After explicit disposal the finalizer no longer needs to run.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Override point for subclasses, since the base class holds nothing of its own to release.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
        }

    } // eof ListItemReader
} // eof BL.Compile.Core.Ish
