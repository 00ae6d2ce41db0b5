/*
 * Tracks open documents in a dictionary keyed by each document's hash code, holding each only
 * through a weak reference so the registry does not keep it alive. AddToControl registers a
 * document, or refreshes one already there, and stamps it with the next value of a counter.
 * CheckIfControlled reports whether a registered document still exists.
 * RemoveFromControlAndDispose and DisposeAllDocument drop entries, dispose documents and force a
 * garbage collection. Every method here reads or changes the dictionary only inside
 * documentListLock.
 */
using System.Collections.Generic;
using System.Linq;
using BL.Core.Interface;
using System.Runtime.Serialization;
using System;

namespace BL.Core.Service
{
    [DataContract(IsReference = true)]
    public class DocumentContainer
    {
        [DataMember]
        public DocMode DocMode;
        [DataMember]
        public WeakReference DocRefer;
        [DataMember]
        public int AccIndicator;
        public DocumentContainer(IBLDocument doc, int accIndicator)
        {
            // DocMode is copied when the container is built, so it stays readable after the
            // document itself has been collected.
            DocMode = doc.DocMode;
            DocRefer = new WeakReference(doc);
            AccIndicator = accIndicator;
        }
        public IBLDocument Document
        {
            get
            {

                if (DocRefer.IsAlive)
                {
                    return DocRefer.Target as IBLDocument;
                }
                else
                {
                    return null;
                }
            }
        }
        public bool IsAlive
        {
            get
            {
                if (DocRefer.IsAlive)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
    }

    public class DocumentController
    {
        public const int maxNumOfConfiguration = 2;
        public const int maxNumOfSet = 100;


        private readonly IDictionary<int, DocumentContainer> documentList = new Dictionary<int, DocumentContainer>();
        public int accIndicator = 0;
        /// <summary>
        /// The key is whatever the document's GetHashCode returns, so AddToControl,
        /// CheckIfControlled and removal find a document only while its hash code stays the same.
        /// </summary>
        private int GetDocKey(IBLDocument doc)
        {
            return doc.GetHashCode();
        }


        /// <summary>
        /// Each read adds one to the shared counter and returns the new value. For example, the
        /// first document added gets 1, the next gets 2, and adding the first again restamps it
        /// with 3.
        /// </summary>
        private int AccIndicator
        {
            get
            {
                if (this.accIndicator > int.MaxValue)
                {
                    this.accIndicator = 0;
                }
                this.accIndicator = this.accIndicator + 1;
                return this.accIndicator;
            }
        }

        public void AddToControl(IBLDocument doc)
        {
            DocumentContainer cntner = null;
            int docKey = GetDocKey(doc);
            lock (this.documentListLock)
            {
                if (this.documentList.Keys.Contains(docKey))
                {
                    // A document already present keeps its container and only gets a new stamp.
                    cntner = this.documentList[docKey];
                    cntner.AccIndicator = AccIndicator;
                }
                else
                {
                    cntner = new DocumentContainer(doc, AccIndicator);
                    this.documentList.Add(docKey, cntner);
                }
            }
        }

        public object documentListLock = new object();
        public void RemoveFromControlAndDispose(IBLDocument doc)
        {
            if (doc == null)
            {
                return;
            }
            int docKey = GetDocKey(doc);
            lock (this.documentListLock)
            {
                if (this.documentList.Keys.Contains(docKey))
                {
                    this.documentList.Remove(docKey);
                }
            }
            // Disposal and the forced collection, with its wait for finalizers, run outside the
            // lock when this method is called directly, but under the lock when DisposeAllDocument
            // calls it.
            doc.Dispose();
            GC.Collect();
            GC.WaitForPendingFinalizers();
        }

        public void DisposeAllDocument()
        {
            lock (this.documentListLock)
            {
                // The keys are copied to a list first, under the lock, because
                // RemoveFromControlAndDispose removes entries while the loop is running.
                var docKeys = this.documentList.Keys.ToList<int>();
                foreach (int docKey in docKeys)
                {
                    // Documents already collected yield null and are skipped, and Clear below
                    // drops their entries. The lock taken again inside RemoveFromControlAndDispose
                    // is reentered by the same thread, which C# locks allow.
                    IBLDocument doc = this.documentList[docKey].Document;
                    if (doc != null)
                    {
                        this.RemoveFromControlAndDispose(doc);
                    }
                }
                this.documentList.Clear();
            }
        }

        public bool CheckIfControlled(IBLDocument doc)
        {
            int docKey = GetDocKey(doc);
            lock (this.documentListLock)
            {
                if (this.documentList.Keys.Contains(docKey))
                {
                    // A registered document whose weak target is gone counts as not controlled.
                    return this.documentList[docKey].IsAlive;
                }
            }
            return false;
        }
    }
}
