/*
 * A plain data holder with public fields and no change notification.
 */
namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    public class CpsSelectPreSharedKeyContext
    {
        public string Id;
        public string FirstValue;
        public string SecondValue;
        public string SelectedValue;
    }
}
