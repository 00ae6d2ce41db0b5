using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using BL.Core.Interface;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.RadioManagement.BatchOp;
using Pritatro.CommonCPS.ResourceRepository;
using Pritatro.CommonCPS.RadioManagement.LocalService;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    /// <summary>
    /// The command for importing TGSA Records from Contacts.
    /// </summary>
    internal class SelectSetsFromConfigurationCommand : ConfigEditorCommandBase
    {
        /// <summary>
        /// Determines whether this instance [can execute].
        /// </summary>
        /// <param name="paras">The parameters.</param>
        /// <returns>
        /// If the context and selected sets are valid, it returns <c>true</c>; otherwise, <c>false</c>.
        /// </returns>
        public override bool CanExecute(params object[] paras)
        {
            // Requires exactly [context, system ID string] and at least one selected set. This
            // lets ExecuteCmd cast and use both parameters without checks.
            if (paras == null || paras.Length != 2)
            {
                return false;
            }

            var selectContext = paras[0] as SelectSetsFromConfigurationContext;
            if (selectContext == null)
            {
                return false;
            }

            var systemId = paras[1] as string;
            if (string.IsNullOrEmpty(systemId))
            {
                return false;
            }

            if (selectContext.SelectedSets == null || !selectContext.SelectedSets.Any())
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Executes the specified paras.
        /// </summary>
        /// <param name="paras">The parameters.
        /// The first parameters for base Context.
        /// The second parameters for systemId.
        /// </param>
        /// <returns>True if success.</returns>
        protected override object ExecuteCmd(params object[] paras)
        {
            // Params
            var context = paras[0] as SelectSetsFromConfigurationContext;

            var systemId = paras[1] as string;

            var selectedSets = context.SelectedSets;
            var keyValues = GetSelectDigitalGroupCallIDs(selectedSets);

            // The pairs are stored on the context before any records are generated, so the dialog
            // receives them even when nothing is imported.
            context.ReturnData = keyValues;

            IList<PCRManageSystemTGSAInfo> records = context.GenerateTGSARecords(systemId, keyValues);
            // The batch op is built before the emptiness check and is discarded when there are no
            // records.
            var batchExec = new ImportTGSARecordsFromContactsBatchOp(ref records, systemId);

            // When no talkgroup came out of the selection, the user is told and false is returned
            // instead of starting an empty batch.
            if (records.Any())
            {
                ExecuteBatchOp(batchExec);
            }
            else
            {
                Interaction.ShowNotificationDialog(Pritatro.CommonCPS.ResourceRepository.Resources.RMC_ImportTGSAFromContacts_Empty, Pritatro.CommonCPS.ResourceRepository.Resources.Validator_MessageBox_Caption);

                return false;
            }

            return true;
        }

        /// <summary>
        /// Gets the digital call id and contact name
        /// </summary>
        /// <param name="SelectedSets">The selected sets.</param>
        /// <returns>The DigitalCalls ID</returns>
        private ObservableCollection<KeyValuePair<string, int>> GetSelectDigitalGroupCallIDs(ObservableCollection<Set> SelectedSets)
        {
            KeyValuePair<string, int> keyValuePair;
            ObservableCollection<KeyValuePair<string, int>> keyValues = new ObservableCollection<KeyValuePair<string, int>>();
            if (SelectedSets != null)
            {
                foreach (Set set in SelectedSets)
                {
                    // Sets without fields are skipped. For the rest, the child set and the
                    // contact-name field are assumed to exist, and a missing one throws.
                    if (set.Fields.Any())
                    {
                        var digitalCalls = set.BLRecord.GetChild(TgsaConst.DependEmbeddedSetName) as IRecSet;
                        var contactName = set.BLRecord.GetChild(TgsaConst.TalkgroupAliasFieldName) as IStrField;

                        // Every digital call under a contact is paired with that contact's name. A
                        // name can appear several times and duplicates are not removed. Example: a
                        // contact with two calls, IDs 100 and 101, gives ("name", 100) and
                        // ("name", 101).
                        foreach (IRecord digitalCall in digitalCalls)
                        {
                            var digitalCallID = digitalCall.GetField(TgsaConst.TalkgroupIDFieldName) as IIntegerField;
                            keyValuePair = new KeyValuePair<string, int>(contactName.Value, digitalCallID.Value);
                            keyValues.Add(keyValuePair);
                        }
                    }
                }
            }

            return keyValues;
        }

        /// <summary>
        ///  Getting the BLDoc to be used to do a RollBack in case of an UNDO.
        /// </summary>
        /// <param name="paras">Input parameters.</param>
        /// <returns>Returns the IBLDocument cloned copy to be used for roll back.</returns>
        public override IBLDocument GetActionBLDocument(params object[] paras)
        {
            // returning null since no BLDoc changes in the opetation/command
            return null;
        }

        /// <summary>
        /// Refreshes the data after a roll back.
        /// </summary>
        /// <param name="paras">Parameters.</param>
        public override void RefreshAferRollBack(params object[] paras)
        {
        }
    }
}
