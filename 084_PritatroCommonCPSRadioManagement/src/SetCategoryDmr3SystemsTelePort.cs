/*
 * In TelePort mode, adding a DMR3 system creates a new document with one top record and builds its
 * set. Each RF site of that top record is given a default channel if it has none. The new record
 * then receives a default name, which is copied onto the set model before that set becomes active.
 */
using BL.Core.Interface;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using TALVINOR.RadioFeatures.Consts;
using System.Linq;

namespace Pritatro.CommonCPS.RadioManagement.ConfigManagement
{
    internal class SetCategoryDmr3SystemsTelePort : SetCategoryTelePortTop
    {
        public override void AddOneSet(AddSetsContext context = null)
        {
            // The new document is created from this category's name and the current pac type, and
            // it is flagged as modified straight away.
            IBLDocument blDocument = RMCBLL.RMCBLLFactory.Get_EditorOperations_SingleInstance().NewOneTopRecordInSetMode(this.Name, ConfigEditorUtility.CurPacType);
            blDocument.SetModifyFlag();

            Set newSet = ConfigModelBuilder.BuildTelePortSet(blDocument);

            IRecord topRecord = ConfigEditorUtility.GetTelePortTopRecord(blDocument);
            if (topRecord != null)
            {
                IRecSet dmr3SitesSet = topRecord.GetRecSetFromSelf("DMR3Sites");
                foreach (IRecord siteRecord in dmr3SitesSet)
                {
                    var specialOperationType = (siteRecord.GetChild(dmr3SitesSet.WeakTypeFieldName) as IListField).Value;
                    if (specialOperationType == SLIST_TYPE_Lov.RFSITE.Key)
                    {
                        IRecSet channelRecSet = siteRecord.GetRecSetFromSelf("DMR3Channels");
                        if (!channelRecSet.Any())
                        {
                            RMCBLL.RMCBLLFactory.Get_EditorOperations_SingleInstance().AddOneRecord(channelRecSet);
                        }
                    }
            }
            }

            // A missing top record raises a value error only after the document and set have been
            // built; the channel step is skipped in that case.
            if (topRecord == null)
            {
                throw new Pritatro.Common.LegacyCustomException.LegacyCommonException(Pritatro.Common.LegacyCustomException.CommonErrorCode.RMC_Common_ValueError, "topRec");
            }

            // Only one record is named, at index 0, and its SetName field value becomes the set's
            // display name.
            InitAddedSetName(topRecord.RecSet, 1);
            newSet.Name = topRecord.RecSet[0][ConfigEditorConst.SetName].StrValue();
            ActiveSet = newSet;
        }
    }
}
