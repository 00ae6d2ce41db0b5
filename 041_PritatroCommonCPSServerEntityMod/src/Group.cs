/*
 * Models a named group in a tree of groups, linked to its parent by both id and reference, and
 * holding its own radios and child groups; disposing a group disposes its radios and children in
 * turn, then empties both lists.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    /// <summary>
    /// IsReference lets the serializer keep the Parent and Children links, which point at each
    /// other, as shared references.
    /// </summary>
    [DataContract(IsReference = true), Serializable]
    public class Group : IEntity, IDisposable
    {
        /// <summary>
        /// Makes repeated Dispose calls do nothing.
        /// </summary>
        private bool disposedValue = false;

        public Group()
        {
            this.Radios = new List<Radio>();
            this.Children = new List<Group>();
        }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public virtual List<Radio> Radios { get; set; }

        [DataMember]
        public Guid? ParentUuid { get; set; }

        [DataMember]
        public virtual Group Parent { get; set; }

        [DataMember]
        public virtual List<Group> Children { get; set; }

        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    // The ?. handles lists that were set to null through the setters.
                    Radios?.ForEach(r => r.Dispose());

                    Radios?.Clear();

                    Children?.ForEach(c => c.Dispose());

                    Children?.Clear();
                }

                disposedValue = true;
            }
        }

        ~Group()
        {
            // Passes false, so the finalizer leaves the lists alone.
            Dispose(disposing: false);
        }

        public void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }
    }
}
