/*
 * Holds the radio being summarised and exposes each related entity through a virtual getter, so a
 * subclass can change what the converter treats as present. The base getters just read the
 * navigation properties.
 */
using Pritatro.CommonCPS.Server.EntityModel;

namespace CommonUtility
{
    public class RadioSummaryDataContext
    {
        public Radio Radio { get; set; }

        public RadioSummaryDataContext(Radio changedRadio)
        {
            Radio = changedRadio;
        }

        /// <summary>
        /// These getters dereference Radio without a check; the converter calls them only after it
        /// has confirmed Radio is non-null.
        /// </summary>
        public virtual Group GetGroup()
        {
            return Radio.Group;
        }

        public virtual IPProgramSystem GetIPProgramSystem()
        {
            return Radio.IPProgramSystem;
        }

        public virtual ReadWriteJob GetReadWriteJob()
        {
            return Radio.LastJob;
        }

        public virtual Codeplug GetWorkingCodeplug()
        {
            return Radio.WorkingCodeplug;
        }

        public virtual Template GetTemplate(Codeplug codeplug)
        {
            return codeplug.Template;
        }

        public virtual Configuration GetConfiguration(Codeplug codeplug)
        {
            return codeplug.Configuration;
        }

    }
}
