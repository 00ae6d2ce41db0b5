/*
 * Holds six dictionaries, created empty in the constructor, that callers fill and read while an
 * import runs. Each one maps a key to an entity or to a computed result. Dispose empties and drops
 * every dictionary once, so none of them may be used after disposal.
 */
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.Server.EntityModel;
using System;
using System.Collections.Generic;

namespace Pritatro.CommonCPS.RadioManagement.SharedServices
{
    public class ImportCsvCache : IDisposable
    {
        /// <summary>
        /// The key pairs two strings and the value pairs a bool with an error code. Unlike the
        /// others, this is a public field, so callers can also replace the whole dictionary.
        /// </summary>
        public Dictionary<KeyValuePair<string, string>, KeyValuePair<bool, CommonErrorCode>> RadioAndConfigCompatibleResultCahce;

        public ImportCsvCache()
        {
            this.TemplateCahce = new Dictionary<string, Template>();
            this.ConfigurationCahce = new Dictionary<string, ConfigurationViewSummary>();
            this.CopiedRadioCache = new Dictionary<string, Radio>();
            // Keyed by Radio objects, so lookups depend on Radio's equality and hash behaviour.
            this.RadioFromBLLCache = new Dictionary<Radio, KeyValuePair<Radio, Codeplug>>();
            this.IPProgramSystemCache = new Dictionary<string, IPProgramSystem>();
            this.RadioAndConfigCompatibleResultCahce = new Dictionary<KeyValuePair<string, string>, KeyValuePair<bool,CommonErrorCode>>();
        }

        /// <summary>
        /// Runs only if Dispose was never called. Dispose(false) skips clearing and only sets the
        /// flag.
        /// </summary>
        ~ImportCsvCache()
        {
            Dispose(false);
        }

        public Dictionary<string, Template> TemplateCahce
        {
            get;
            private set;
        }

        public Dictionary<string, ConfigurationViewSummary> ConfigurationCahce
        {
            get;
            private set;
        }

        public Dictionary<string, Radio> CopiedRadioCache
        {
            get;
            private set;
        }

        public Dictionary<Radio, KeyValuePair<Radio, Codeplug>> RadioFromBLLCache
        {
            get;
            private set;
        }

        public Dictionary<string, IPProgramSystem> IPProgramSystemCache
        {
            get;
            private set;
        }

        private bool _disposed;

        public void Dispose()
        {
            this.Dispose(true);
            // Prevents the finalizer from running after a full disposal.
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // A second Dispose call does nothing.
            if (!_disposed)
            {
                if (disposing)
                {
                    // Dispose all managed resources.
                    TemplateCahce?.Clear();
                    // After this, the property returns null, so later access through it throws.
                    TemplateCahce = null;

                    ConfigurationCahce?.Clear();
                    ConfigurationCahce = null;

                    CopiedRadioCache?.Clear();
                    CopiedRadioCache = null;

                    RadioFromBLLCache?.Clear();
                    RadioFromBLLCache = null;

                    IPProgramSystemCache?.Clear();
                    IPProgramSystemCache = null;

                    RadioAndConfigCompatibleResultCahce?.Clear();
                    RadioAndConfigCompatibleResultCahce = null;
                }
                // Note disposing has been done.
                _disposed = true;
            }
        }
    }
}
