/*
 * Extends the set-adding context with a field collection, and reports whether one particular field
 * is present in it.
 */
namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    public class AddFneContext : AddSetsContext
    {
        public FieldCollection Fields { get; set; }
        
        public bool IsHomeWACNIDSupported
        {
            get
            {
                return Fields["TrkSysGeneralHomeWACNID_A8205"] != null;
            }
        }
    }
}
