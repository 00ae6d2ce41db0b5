/*
 * Bundles a radio with its working codeplug, its mismatched feature sets, the HOption entries in
 * ConfigUsedPCIs and its app options; EMRadio builds a fresh pair from the current Radio and
 * WorkingCodeplug on every read, nulls included.
 */
using System.Collections.Generic;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    public class RadioWithMismatchOptions
    {
        public Radio Radio { get; set; }
        public Codeplug WorkingCodeplug { get; set; }
        public List<RadioFeatureSet> MismatchOptions { get; set; }
        public HOption[] ConfigUsedPCIs { get; set; }
        public IList<string> AppOptions{set;get;}


        public KeyValuePair<Radio, Codeplug> EMRadio
        {
            get
            {
                return new KeyValuePair<Radio, Codeplug>(
                    this.Radio,
                    WorkingCodeplug);
            }
        }
    }
}
