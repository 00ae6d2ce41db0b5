/*
 * Represents a stored file by URL, hash and cache codes and an optional length, together with the
 * codeplugs, templates and packages linked to it. The data contract keeps object references, so an
 * RMFile shared by several entries, or reached again through its lists, is serialized once and
 * referenced after that.
 */
namespace Pritatro.CommonCPS.Server.EntityModel
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    [Serializable]
    [DataContract(IsReference = true)]
    public class RMFile : IEntity, IDisposable
    {
        [DataMember]
        public string Url { get; set; }

        [DataMember]
        public string HashCode { get; set; }
        [DataMember]
        public string CacheCode { get; set; }

        [DataMember]
        public long? Length { get; set; }

        [DataMember]
        public virtual List<Codeplug> Codeplugs { get; set; }
        [DataMember]
        public virtual List<Template> Templates { get; set; }

        [DataMember]
        public virtual List<Package> Packages { get; set; }

        /// <summary>
        /// The lists start empty rather than null, so callers can add related items directly.
        /// </summary>
        public RMFile()
        {
            Codeplugs = new List<Codeplug>();
            Templates = new List<Template>();
            Packages = new List<Package>();
        }

        #region IDeposable impletmention

        private bool disposedValue;

        protected virtual void Dispose(bool disposing)
        {
                if (!disposedValue)
                {
                    // Only Length and the Packages list are reset; Codeplugs and Templates keep
                    // their contents, and a Packages list shared with other objects is emptied for
                    // them too.
                    if (disposing)
                    {
                        Length = null;
                        Packages?.Clear();
                    }
                    disposedValue = true;
                }
            
        }
        ~RMFile()
        {
            Dispose(disposing: false);
        }

        public void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
