using System;
using System.Collections.Generic;
using System.Xml.Linq;
using BL.Core.Interface;
using Pritatro.CommonCPS.RadioManagement.InteractionHelper;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.RadioManagement.UIModels.ConfigurationEditor.Fields.Interface;
using Pritatro.CommonCPS.RadioManagement.UIModels.CopyPaste;

namespace Pritatro.CommonCPS.RadioManagement.ConfigManagement.PCR.MemberFlag
{
    /// <summary>
    /// The flags a member of a scan or receive group list can carry. Priority is either priority.
    /// </summary>
    [Flags]
    public enum MemberFlagTypes
    {
        None = 0,
        Priority1 = 1,
        Priority2 = 2,
        Affiliation = 4,
        Permanent = 8,
        Priority = Priority1 | Priority2,
        All = Priority1 | Priority2 | Affiliation | Permanent
    }

    /// <summary>
    /// Sets and clears the flags of a list's members and keeps the record fields that hold them
    /// in step.
    /// </summary>
    public interface IPcrMemberFlagExecutor
    {
        bool MemberSelectedVisible { get; }

        string Priority1MemberName { get; }

        string Priority2MemberName { get; }

        HashSet<string> AffiliationMemberNames { get; }

        HashSet<string> PermanentMemberNames { get; }

        bool IsShowPriority { get; }

        bool IsShowAffiliation { get; }

        bool IsShowPermanent { get; }

        bool CanMoveItemToAvailableList(ListFieldItem member);

        bool CanExecute(ListFieldItem member, MemberFlagTypes triggeredFlag);

        bool SetOrClearFlag(ListFieldItem member, MemberFlagTypes triggeredFlag);

        bool ClearAllFlags(ListFieldItem member);

        void UpdateClipboard(XElement clipboard);

        PasteResult Paste(XElement clipboard, PasteContext pasteContext);

        string UpdateValueForCompare(string original);

        ListFieldItem GenerateFieldItemWithPrependChoice();

        void RefreshMembers();
    }

    /// <summary>
    /// How a member's new flags are set when the user triggers a flag.
    /// </summary>
    internal enum NewFlagSettingMethods
    {
        RevertSpecificFlag,
        ClearAllFlags
    }

    /// <summary>
    /// What a flag needs: nothing, to be set or to be cleared.
    /// </summary>
    internal enum ExecuteTypes
    {
        None,
        SetFlag,
        ClearFlag
    }

    /// <summary>
    /// What the flag handlers use of the record set, the selection list and the dialogs.
    /// </summary>
    internal interface IPcrMemberFlagExecutorService
    {
        IInteraction Interaction { get; }

        IRecSet RecordSet { get; }

        IMultiSelectionList MultiSelectionList { get; }

        IList<ListFieldItem> MemberItems { get; }

        INode GetBlField(string fieldName);

        string GetReferredSetUuidBySetUuid(string setUuid);

        string GetSetUuidByReferredSetUuid(string referredSetUuid);

        ListFieldItem GetFieldItemByName(string name, out bool isMember);

        ListFieldItem GetFieldItemByReferredSetUuid(string referredSetUuid);

        void SelectTheLastSelectedItem(ListFieldItem lastSelectedItem);
    }

    /// <summary>
    /// Handles one flag type: checks and applies it on the members, and writes it to the record
    /// fields, the clipboard and the compare value.
    /// </summary>
    internal interface IMemberFlagHandler
    {
        MemberFlagTypes ActiveFlag { get; }

        bool Applicable { get; }

        IList<string> IgnoredFieldsForPaste { get; }

        string GetActiveMemberName(MemberFlagSummary memberFlagSummary);

        HashSet<string> GetActiveMemberNames(MemberFlagSummary memberFlagSummary);

        bool CanExecute(MemberWithFlag member, MemberFlagSummary memberFlagSummary);

        bool ExecuteOnFlags(MemberFlagSummary memberFlagSummary);

        void ExecuteOnFields(MemberWithFlag memberWithFlag);

        void UpdateClipboard(XElement xmlElement, MemberFlagSummary memberFlagSummary);

        void Paste(XElement xmlElement, MemberFlagSummary memberFlagSummary);

        bool IsEqualityForPaste(IList<XElement> xmlNodes, MemberFlagSummary memberFlagSummary);

        string UpdateValueForCompare(string original);

        bool[] AreMembersActive(string[] memberValues);
    }

    /// <summary>
    /// The handlers of one editor, in handling order, and by flag.
    /// </summary>
    internal interface IHandlerFactory
    {
        IEnumerable<IMemberFlagHandler> Items { get; }

        IMemberFlagHandler this[MemberFlagTypes memberFlag] { get; }
    }
}
