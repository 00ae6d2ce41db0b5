namespace BL.Constructor.Service
{
    using System.Collections.Generic;
    using BL.Constructor.Interface;
    using BL.Core.Interface;

    /// <summary>
    /// GetDocuemntRecordUuidsVisitor
    /// </summary>
    public class GetDocuemntRecordUuidsVisitor : Visitor
    {
        /// <summary>
        /// Gets the RecordsUuids
        /// </summary>
        public List<string> RecordsUuids { get; } = new List<string>();

        /// <summary>
        /// VisitRecord
        /// </summary>
        /// <param name="record">record</param>
        public override void VisitRecord(IRecord record)
        {
            // Virtual records are left out, so the list holds only records that are stored.
            if (!record.IsVirtual)
            {
                this.RecordsUuids.Add(record.UUID);
            }
        }
    }

    /// <summary>
    /// CountRecSetRecordsNumVisitor
    /// </summary>
    public class CountRecSetRecordsNumVisitor : Visitor
    {
        /// <summary>
        /// Set name
        /// </summary>
        private readonly string setName;

        /// <summary>
        /// Gets the count
        /// </summary>
        public int Count { get; private set; }

        /// <summary>
        /// Initializes a new instance of the CountRecSetRecordsNumVisitor class.
        /// </summary>
        /// <param name="name">set name</param>
        public CountRecSetRecordsNumVisitor(string name)
        {
            this.setName = name;
        }

        /// <summary>
        /// Visit record
        /// </summary>
        /// <param name="set">record</param>
        public override void VisitRecord(IRecord set)
        {
            // Only records whose parent set has the given name are counted; the base call keeps
            // the walk going into nested sets.
            if (set.Parent.Name == this.setName)
            {
                this.Count++;
            }

            base.VisitRecord(set);
        }
    }
}
