/*
 * Manages the Priority1 flag entirely through SingleFieldHandler's behavior, supplying only its
 * flag, the copy-paste XML attribute name and the comparison suffix.
 */
namespace Pritatro.CommonCPS.RadioManagement.ConfigManagement.PCR.MemberFlag
{
    internal class Priority1Handler : SingleFieldHandler
    {
        public override MemberFlagTypes ActiveFlag { get; } = MemberFlagTypes.Priority1;

        protected override string XmlAttributeForCopyPaste { get; } = "firstPriority";
        protected override string CompareSuffix { get; } = "(Priority1)";

        public Priority1Handler(string[] fieldNames, IPcrMemberFlagExecutorService service)
            : base(fieldNames, service)
        {
        }
    }
}
