using System.Collections.Generic;
using BL.Core.Interface;
using Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;
using Pritatro.CommonCPS.RadioManagement.ConfigManagement.PCR.MemberFlag;

namespace Pritatro.CommonCPS.RadioManagement.UIModels.ConfigurationEditor.Fields.Interface
{
    /// <summary>
    /// The lists of a two-list field that the member flag executor reads.
    /// </summary>
    public interface IMultiSelectionList
    {
        ObservableCollectionFast<ListFieldItem> Items { get; }

        ObservableCollectionFast<ListFieldItem> SelectedItems { get; }

        ObservableCollectionFast<ListFieldItem> SelectedListBoxSelctedItems { get; }

        int SelectedMembersCount { get; }

        /// <summary>
        /// Record set uuid to referred set uuid.
        /// </summary>
        Dictionary<string, string> ReferredSetUuidlToSetUuidMap { get; }

        void MoveItemsToSelectedList(IList<ListFieldItem> items);

        void MoveItemsToAvailableList(IList<ListFieldItem> items);
    }

    /// <summary>
    /// What an editor tells the executor about its flags: the order they are handled in and the
    /// record fields that hold each of them.
    /// </summary>
    public interface IEditorPrependData
    {
        List<MemberFlagTypes> FlagsHandlingOrder { get; }

        Dictionary<MemberFlagTypes, string[]> BlFieldNamesForMemberFlags { get; }
    }

    public interface IPcrMemberFlagExecutorFactory
    {
        IPcrMemberFlagExecutor GeneratePcrMemberFlagExecutor(IRecSet recordSet, IMultiSelectionList multiSelectionList, IEditorPrependData editorPrependData);
    }

    /// <summary>
    /// The digital receive group list editor: a member flag list with affiliation and permanent
    /// flags besides the priorities.
    /// </summary>
    public interface IPcrDigitalRXGroupListMemberFlagList : IMemberFlagList
    {
    }
}
