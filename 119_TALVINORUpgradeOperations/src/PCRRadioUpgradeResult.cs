/*
 * A radio upgrade result that also carries the structure file obtained from the worker, which the
 * codeplug sync step in RadioUpgrade reads back.
 */
using BL.Utility;
using IshUpgradeUtility;

namespace TALVINOR.Upgrade.Operations
{
    class PCRRadioUpgradeResult : RadioUpgradeResult
    {
        public UpdateStructureFile StructureFile
        {
            get;
            set;
        }
    }
}
