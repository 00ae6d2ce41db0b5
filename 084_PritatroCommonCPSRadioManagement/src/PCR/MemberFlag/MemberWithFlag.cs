using System;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.ConfigManagement.PCR.MemberFlag
{
    /// <summary>
    /// Tracks one member's flags as loaded (CurrentFlags) and as proposed (NewFlags). Handlers
    /// change only NewFlags.
    /// </summary>
    internal class MemberWithFlag
    {
        /// <summary>
        /// In most of cases, member is ListFieldItem
        /// </summary>
        public ListFieldItem Member { get; }
        /// <summary>
        /// The flags that are reflected on the screen when the multi select control is loaded.
        /// The value will never changes once it is created.
        /// </summary>
        public MemberFlagTypes CurrentFlags { get; }
        /// <summary>
        /// The flags that are reflected on the screen when user confirms the dialog.
        /// The value will be updated with results from each handler
        /// </summary>
        public MemberFlagTypes NewFlags { get; set; }
        /// <summary>
        /// This is flag to indicate the member is handled or touched
        /// </summary>
        public bool Triggered { get; private set; }

        public bool Updating => (NewFlags != CurrentFlags);
        public bool Valid => (Member != null);
        public string MemberName => Member?.Name;
        public string MemberValue => Member?.BLStrValue;

        public MemberWithFlag(ListFieldItem member, MemberFlagTypes currentFlags, MemberFlagTypes newFlags)
        {
            Member = member;
            CurrentFlags = currentFlags;
            NewFlags = newFlags;
        }

        public bool HasAllFlagsInCurrent(MemberFlagTypes flags)
        {
            return CurrentFlags.HasFlag(flags);
        }
        public bool HasAnyFlagInCurrent(MemberFlagTypes flags)
        {
            // True if any one of the given bits is set, unlike HasAllFlagsInCurrent, which needs
            // all of them.
            return (CurrentFlags & flags) > 0;
        }
        public bool HasAllFlagsInNew(MemberFlagTypes flags)
        {
            return NewFlags.HasFlag(flags);
        }
        public bool HasAnyFlagInNew(MemberFlagTypes flags)
        {
            return (NewFlags & flags) > 0;
        }

        /// <summary>
        /// Compares only the given bits. For example, with Current = Priority1 and New =
        /// Priority1|Permanent, Permanent gives SetFlag and Priority1 gives None.
        /// </summary>
        public ExecuteTypes NeedUpdate(MemberFlagTypes flag)
        {
            var orig = flag & CurrentFlags;
            var newt = flag & NewFlags;
            if (orig == newt)
            {
                return ExecuteTypes.None;
            }
            // With a combined mask whose bits only partly changed, HasFlag needs all of them, so
            // the result is ClearFlag.
            if (NewFlags.HasFlag(flag))
            {
                return ExecuteTypes.SetFlag;
            }
            return ExecuteTypes.ClearFlag;
        }
        /// <summary>
        /// Based on the handlers, the new flags for the editing member will be changed
        /// </summary>
        public void UpdateTriggeredMember(MemberFlagTypes triggeringFlag,NewFlagSettingMethods newFlagSettingMethod)
        {
            Triggered = true; // Note that there's at least one flag updated for this member using this method

            switch (newFlagSettingMethod)
            {
                case NewFlagSettingMethods.RevertSpecificFlag:
                    // XOR inverts the triggering bits against the loaded state. Any other changes
                    // already made to NewFlags are thrown away.
                    NewFlags = CurrentFlags ^ triggeringFlag;
                    break;
                case NewFlagSettingMethods.ClearAllFlags:
                    NewFlags = MemberFlagTypes.None;
                    break;
                default:
                    // nothing to do
                    break;
            }
        }

        public override string ToString()
        {
            return FormattableString.Invariant($"{MemberName}: {CurrentFlags} -> {NewFlags}");
        }
    }
}
