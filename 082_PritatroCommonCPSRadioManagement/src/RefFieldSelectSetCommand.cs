/*
 * Applies a set chosen in a selection dialog to a reference field, both carried in a
 * SelectSetContext passed as the first parameter. ExecuteCmd has two outcomes. When more selection
 * is needed, it asks the editor service to refresh the context. Otherwise it checks the option
 * impact and writes the selected set into the field. GetActionBLDocument and RefreshAferRollBack
 * both work from the context's reference field: one returns its node's document, and the other
 * tells the editor that the field changed.
 */
using Pritatro.CommonCPS.RadioManagement.Command;
using Pritatro.CommonCPS.RadioManagement.ConfigManagement;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.ResourceRepository;
using Pritatro.Common.LogUtility;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    internal class RefFieldSelectSetCommand : ConfigEditorCommandBase
    {
        /// <summary>
        /// To check whether the command can be executed.
        /// </summary>
        /// <param name="paras">The parameters for the command.</param>
        /// <returns><value>True</value> if execution condition is satisfied.</returns>
        public override bool CanExecute(params object[] paras)
        {
            var context = (SelectSetContext)paras[0];
            var field = context.RefField;
            var set = context.SelectedSet;
            // The command can run only when the context holds both a reference field and a
            // selected set.
            return field != null && set != null;
        }

        /// <summary>
        /// To execute the command.
        /// </summary>
        /// <param name="paras">The parameters for the command.</param>
        /// <returns>Execut command result.</returns>
        protected override object ExecuteCmd(params object[] paras)
        {
            var context = (SelectSetContext)paras[0];

            try
            {
                // When further selection is needed, nothing is written to the field; the service
                // refreshes the context for the next step instead.
                if (context.IsFurtherSelectionNeeded)
                {
                    ConfigEditorService.RefreshSelectSetContext(context);
                }
                else
                {
                    var field = context.RefField;
                    var set = context.SelectedSet;

                    //checking impact before set the value
                    var setSummary = set.ToEntity();
                    // The option impact check runs only when the set's entity summary carries
                    // minimum options. It always runs before the value is set, so an exception
                    // from it stops this command before the field is written.
                    if (setSummary.Extention != null && setSummary.Extention.MinimumOptions != null)
                    {
                        ConfigEditorServiceFactory.Instance.CheckOptionImpact(field, new System.Collections.Generic.List<Server.EntityModel.OptionsCollection>() { setSummary.Extention.MinimumOptions });
                    }

                    ConfigEditorService.SetRefFieldValue(field, set);
                }

            }
            catch (Pritatro.Common.CustomException.CommonException)
            {
                // CommonException passes through unchanged; any other exception is replaced by a
                // LegacyCommonException with error code 2168 and the select-set title.
                throw;
            }
            catch (System.Exception)
            {
                throw new Pritatro.Common.LegacyCustomException.LegacyCommonException(Pritatro.Common.LegacyCustomException.CommonErrorCode.RMC_CommonError_Code_2168, Resources.RMC_Title_SelectSet);
            }
            return null;
        }

        /// <summary>
        /// Gets the action BLDocument.
        /// </summary>
        /// <param name="paras">The parameters.</param>
        /// <returns>the action BLDocument</returns>
        public override BL.Core.Interface.IBLDocument GetActionBLDocument(params object[] paras)
        {
            BL.Core.Interface.IBLDocument blDocument = null;

            ListField refField = ((Pritatro.CommonCPS.RadioManagement.UIModels.SelectSetContext)paras[0]).RefField;

            // Returns null when the field, its node or the node's document is missing.
            if (refField != null && refField.Node != null && refField.Node.Document != null)
            {
                blDocument = refField.Node.Document;
            }
            return blDocument;
        }

        /// <summary>
        /// Refreshes the afer roll back.
        /// </summary>
        /// <param name="paras">The paras.</param>
        public override void RefreshAferRollBack(params object[] paras)
        {
            ListField refField = ((Pritatro.CommonCPS.RadioManagement.UIModels.SelectSetContext)paras[0]).RefField;
            if (refField != null)
            {
                // After a rollback the editor is notified that the reference field changed;
                // nothing happens when the context has no field.
                SetEditorUpdateNotifier.OnChangedOfField(refField, true);
            }
        }
    }
}
