using System;

namespace Pritatro.CommonCPS.Server.RMServerContract
{
    /// <summary>
    /// One text-to-speech package sent to the server for import, with its content and the
    /// upper-case SHA-256 hash of that content.
    /// </summary>
    public class TTSUpload
    {
        public Guid Uuid { get; set; }

        public string Name { get; set; }

        public string Speaker { get; set; }

        public DateTime Date { get; set; }

        public byte[] Content { get; set; }

        public string Sha256Hash { get; set; }
    }
}
