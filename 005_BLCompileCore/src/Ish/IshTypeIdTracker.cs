/**
 Description:
  Helper class used to track sequential ids used in a partition
*/
namespace BL.Compile.Core.Ish
{
    using System;
    using System.Collections.Generic;
    using System.Linq;


    /// <summary>
    /// This helper class is used to track sequential ids used in a partition.
    /// </summary>
    public class IshTypeIdTracker
    {
        /// <summary>
        /// Keyed by IshType.Value, so distinct type objects with the same Value share one id
        /// context.
        /// </summary>
        private readonly Dictionary<int, IshTypeIdContext> tracker;

        /// <summary>
        /// Initializes a new instance of the IshTypeIdTracker class.
        /// </summary>
        public IshTypeIdTracker()
        {
            this.tracker = new Dictionary<int, IshTypeIdContext>();
        }

        /// <summary>
        /// Adds a new context for an IshType.
        /// </summary>
        /// <param name="ishType">IshType to track.</param>
        /// <param name="startId">IshType start Id.</param>
        public void Add(IshType ishType, int startId)
        {
            IshTypeIdContext context = new IshTypeIdContext(ishType, startId);
            // Dictionary.Add throws if this Value is already tracked; Remove it first to restart
            // its ids.
            this.tracker.Add(ishType.Value, context);
        }

        /// <summary>
        /// Determines if the specified IshType is being tracked by the tracker.
        /// </summary>
        /// <param name="ishType">IshType to check.</param>
        /// <returns>true if the IshType is tracked.</returns>
        public bool Contains(IshType ishType)
        {
            if (ishType == null)
            {
                // A null type throws ArgumentOutOfRangeException here and in every other public
                // method of this tracker.
                throw new ArgumentOutOfRangeException("ishType");
            }

            return this.tracker.ContainsKey(ishType.Value);
        }

        /// <summary>
        /// Removes the specified IshType.
        /// </summary>
        /// <param name="ishType">IshType to remove.</param>
        /// <returns>true if remove successful. false if otherwise.</returns>
        public bool Remove(IshType ishType)
        {
            if (ishType == null)
            {
                throw new ArgumentOutOfRangeException("ishType");
            }

            return this.tracker.Remove(ishType.Value);
        }

        /// <summary>
        /// Gets start Id for the specified IshType.
        /// </summary>
        /// <param name="ishType">IshType to get start Id from.</param>
        /// <returns>Value of start Id for IshType.</returns>
        public int GetStartId(IshType ishType)
        {
            if (ishType == null)
            {
                throw new ArgumentOutOfRangeException("ishType");
            }

            IshTypeIdContext context;
            // An untracked type reports start id 0; the temporary context is discarded and the
            // type is not added.
            if (this.tracker.ContainsKey(ishType.Value))
            {
                context = this.tracker[ishType.Value];
            }
            else
            {
                context = new IshTypeIdContext(ishType, 0);
            }

            return context.StartId;
        }

        /// <summary>
        /// Gets next sequential Id for the specified IshType.
        /// </summary>
        /// <param name="ishType">IshType to get next Id from.</param>
        /// <returns>Generated Id value for IshType.</returns>
        public int GetNextId(IshType ishType)
        {
            if (ishType == null)
            {
                throw new ArgumentOutOfRangeException("ishType");
            }

            // Unlike GetStartId, an untracked type throws KeyNotFoundException here instead of
            // getting a default.
            return this.tracker[ishType.Value].GetNextId();
        }


        /// <summary>
        /// Gets next sequential Id for the specified IshType.
        /// </summary>
        /// <param name="ishType">IshType to get next Id from.</param>
        /// <returns>Generated Id value for IshType.</returns>
        public int PeekNextId(IshType ishType)
        {
            if (ishType == null)
            {
                throw new ArgumentOutOfRangeException("ishType");
            }

            // Returns the id GetNextId would hand out next, without consuming it.
            return this.tracker[ishType.Value].PeekNextId();
        }

        /// <summary>
        /// Gets next sequential Id for the specified IshType.
        /// </summary>
        /// <param name="ishType">IshType to get next Id from.</param>
        /// <returns>Generated Id value for IshType.</returns>
        public int PeekNextId(IshType ishType, int lookAhead)
        {
            if (ishType == null)
            {
                throw new ArgumentOutOfRangeException("ishType");
            }

            // The look-ahead counts from the next id: with start 10 and three ids already taken,
            // PeekNextId(2) returns 15.
            return this.tracker[ishType.Value].PeekNextId(lookAhead);
        }

        private class IshTypeIdContext
        {
            private int nextId;

            public IshTypeIdContext(IshType ishType, int startId)
            {
                // Negative start ids are rejected, so every id handed out is at least 0.
                if (startId < 0)
                {
                    throw new ArgumentOutOfRangeException("startId");
                }

                this.IshType = ishType ?? throw new ArgumentOutOfRangeException("ishType");
                this.StartId = startId;
                this.nextId = startId;
            }

            public IshType IshType { get; }

            public int StartId { get; }

            public int GetNextId()
            {
                // Post-increment hands out the current id and then advances: start 5 gives 5, 6,
                // 7.
                return this.nextId++;
            }

            public int PeekNextId()
            {
                return this.nextId;
            }

            public int PeekNextId(int lookahead)
            {
                if (lookahead < 0)
                {
                    throw new ArgumentOutOfRangeException("lookahead");
                }

                return this.nextId + lookahead;
            }
        }
    }
}
