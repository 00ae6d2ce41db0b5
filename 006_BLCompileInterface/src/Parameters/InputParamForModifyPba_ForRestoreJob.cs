/*
 * Pairs a target codeplug with a PCR key string for a restore. Both values are set only through
 * the constructor and stored as given, with no null checks.
 */
using Pritatro.CommonCPS.Server.EntityModel;

namespace BL.Compile.Interface.Parameters
{
    public class InputParamForModifyPba_ForRestoreJob
    {
        public Codeplug TargetCodeplug
        {
            get;
            private set;
        }

        public string PCRKeysIdAndValue_ForRestore
        {
            get;
            private set;
        }

        public InputParamForModifyPba_ForRestoreJob(Codeplug targetCodeplug,
                                                        string pcrKeysIdAndValue_ForRestore)
        {
            this.TargetCodeplug = targetCodeplug;
            this.PCRKeysIdAndValue_ForRestore = pcrKeysIdAndValue_ForRestore;
        }

        
    }
}
