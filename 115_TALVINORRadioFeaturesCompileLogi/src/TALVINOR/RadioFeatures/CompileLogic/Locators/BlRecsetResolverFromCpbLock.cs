/*
 * Works out which BL recsets and record indices a given CP record maps to. Each public method
 * carries a BLRecsetResolver attribute naming a record type and product family. Each takes the CP
 * record plus the target BL document and returns a list of descriptors, each pairing a recset path
 * with an index. Nested paths are built by appending a parent record index with AddLastIndex and
 * then a child recset name with CombineBLPath. Some resolvers search sibling CP blocks to pick the
 * index.
 */
using Autofac;
using BL.Compile.Interface;
using BL.Core.Interface;
using BL.PackageProcessor;
using DependencyInjectionMainContainer;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.Utility;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;

namespace TALVINOR.RadioFeatures.CompileLogic.Locators
{
    [BLRecsetResolver(ProductFamily.DPM480)]
    public static class BlRecsetResolverFromCpbLock
    {

        [BLRecsetResolver("CP_ERS_CMP", true, ProductFamily.Tetra)]
        public static List<BLRecordDescriptor> FindMappedBLRecsetForLRecset_EmeraldRepeaterSystem(ICPRecord cpRec, IBLDocument blDoc)
        {
            // The record's grandparent is treated as the whole CP document, so its conventional
            // personality blocks can be searched rather than just the record itself.
            var cpRoot = cpRec.Parent.Parent as ICPDocument;
            var result = new List<BLRecordDescriptor>();

            var cnvPerSet = blDoc.Root.GetRecSetOfTopLevel(TopLevelInfo.ConventionalPersonality);

            // Only the first personality whose type is DMR3 trunking is mapped, and its own index
            // is used rather than cpRec's. If none matches, the list comes back empty.
            foreach (var cnvPer in cpRoot[TRB_BLOCK.CNV_PER_CMP_TYPE.ToString()])
            {
                // Both sides are compared as strings, so the field value and the list-of-values
                // entry must produce the same text to match.
                var perstypeStr = ((ICPField)cnvPer[TRB_FIELD.CP_PERSTYPE]).CPValue.ToString();

                if (perstypeStr == CP_PERSTYPE_Lov.DMR3TRUNKING.Value.ToString())
                {
                    var recsetPath = cnvPerSet.FullName;
                    result.Add(new BLRecordDescriptor { RecsetPath = recsetPath, Index = cnvPer.Index});
                    break;
                }
            }
            return result;
        }

        // LRecset:FLEXIBLE_CAPPLUS_RX_TG_LIST_TYPE(RecsetName)
        [BLRecsetResolver("FLEXIBLE_CAPPLUS_RX_TG_LIST_TYPE", true, ProductFamily.DPM3600)]
        public static List<BLRecordDescriptor> FindMappedBLRecsetForLRecset_FlexibleCapplusRxTg(ICPRecord cpRec, IBLDocument blDoc)
        {
            return FindMappedBLRecsetForLRecset_Set(cpRec, blDoc, "FlexibleCapacityPlusRXGroupList");
        }

        // LRecset:DMR3_STATUS_MESSAGE_LIST_TYPE(StatusMsgList)
        [BLRecsetResolver("DMR3_STATUS_MESSAGE_LIST_TYPE", true, ProductFamily.Dmr3)]
        public static List<BLRecordDescriptor> FindMappedBLRecsetForLRecset_Dmr3StatusMessage(ICPRecord cpRec, IBLDocument blDoc)
        {
            return FindMappedBLRecsetForLRecset_Set(cpRec, blDoc, "DMR3StatusMessageList");
        }

        // LRecset:QCK_TXT_MSG_LIST_TYPE(RecSetName)
        [BLRecsetResolver("QCK_TXT_MSG_LIST_TYPE", true, ProductFamily.Dmr3)]
        public static List<BLRecordDescriptor> FindMappedBLRecsetForLRecset_QckTxtMsg(ICPRecord cpRec, IBLDocument blDoc)
        {
            return FindMappedBLRecsetForLRecset_Set(cpRec, blDoc, "TextMessages");
        }

        /// <summary>
        /// Maps the record one-to-one onto the named top-level recset and keeps the CP index. For
        /// example, a record with Index 3 passed with "TextMessages" yields one descriptor for
        /// index 3 under that recset's full path.
        /// </summary>
        private static List<BLRecordDescriptor> FindMappedBLRecsetForLRecset_Set(ICPRecord cpRec, IBLDocument blDoc, string pSetName)
        {
            var result = new List<BLRecordDescriptor>();
            var set = blDoc.Root.GetRecSetOfTopLevel(pSetName);
            var recsetPath = set.FullName;
            result.Add(new BLRecordDescriptor { RecsetPath = recsetPath, Index = cpRec.Index });
            return result;
        }

        // LRecset:DMR3_FLEXIBLE_CHANNEL_LIST_TYPE(RecsetName)
        [BLRecsetResolver("DMR3_FLEXIBLE_CHANNEL_LIST_TYPE", true, ProductFamily.Dmr3)]
        public static List<BLRecordDescriptor> FindMappedBLRecsetForCPRecord_Dmr3FlexibleChannel(ICPRecord cpRec, IBLDocument blDoc)
        {
            var cpRoot = cpRec.Parent.Parent as ICPDocument;
            var result = new List<BLRecordDescriptor>();

            var set = blDoc.Root.GetRecSetOfTopLevel("DMR3Systems");
            var recsetPath = set.FullName;

            // Finds the DMR3 system whose flexible channel plan refers to this record's item. For
            // example, a match at system index 2 gives the systems path indexed by 2, then the
            // channel plan list, at record 0.
            foreach (var dmr3Sys in cpRoot[TRB_BLOCK.DMR3_SYS_CMP_TYPE])
            {
                var plan = (IshItemName)((ICPField)dmr3Sys[TRB_FIELD.DMR3SYS_DMR3_FLEXIBLE_CHANNEL_PLAN_ISH_ITEM]).CPValue;
                // The Invalid type check means an Invalid plan never matches, whatever its Id
                // happens to be.
                if (plan.Type != IshItemType.Invalid && plan.Id == cpRec.IshItem.Id)
                {
                    recsetPath = recsetPath.AddLastIndex(dmr3Sys.Index);
                    recsetPath = recsetPath.CombineBLPath(TopLevelInfo.DMR3ChannelPlanList);
                    result.Add(new BLRecordDescriptor { RecsetPath = recsetPath, Index = 0 });
                    break;
                }
            }
            return result;
        }

        [BLRecsetResolver("DMR3_SYS_CMP_TYPE", true, ProductFamily.Dmr3)]
        public static List<BLRecordDescriptor> FindMappedBLRecsetForLRecset_DMR3System(ICPRecord cpRec, IBLDocument blDoc)
        {
            // Returns three descriptors in a fixed order. The first is the system record at
            // cpRec.Index. The second is record 0 of the channel plan list nested under that
            // system. The third is the entry at cpRec.Index in the site selection items nested
            // under site selection record 0.
            var result = new List<BLRecordDescriptor>();

            var dmr3Systems = blDoc.Root.GetRecSetOfTopLevel(TopLevelInfo.DMR3Systems);
            var dmr3SiteSelection = blDoc.Root.GetRecSetOfTopLevel(TopLevelInfo.DMR3SiteSelection);

            var recsetPath = dmr3Systems.FullName;
            result.Add(new BLRecordDescriptor { RecsetPath = recsetPath, Index = cpRec.Index });

            recsetPath = recsetPath.AddLastIndex(cpRec.Index);
            recsetPath = recsetPath.CombineBLPath(TopLevelInfo.DMR3ChannelPlanList);
            result.Add(new BLRecordDescriptor { RecsetPath = recsetPath, Index = 0 });

            var recsetPath2 = dmr3SiteSelection.FullName.AddLastIndex(0);
            recsetPath2 = recsetPath2.CombineBLPath(TopLevelInfo.DMR3SiteSelectionItems);
            result.Add(new BLRecordDescriptor { RecsetPath = recsetPath2, Index = cpRec.Index });

            return result;
        }

        [BLRecsetResolver("BASE_REPEATER_CMP_TYPE", true, ProductFamily.Tetra)]
        public static List<BLRecordDescriptor> FindMappedBLRecsetForLRecset_BaseRepeater(ICPRecord cpRec, IBLDocument blDoc)
        {
            var cnvPerSet = blDoc.Root.GetRecSetOfTopLevel(TopLevelInfo.ConventionalPersonality);
            var generalSetSet = blDoc.Root.GetRecSetOfTopLevel(TopLevelInfo.GeneralSettings);
            var accessories = blDoc.Root.GetRecSetOfTopLevel(TopLevelInfo.Accessories);
            var security = blDoc.Root.GetRecSetOfTopLevel(TopLevelInfo.Security);
            var linkEstablishment = blDoc.Root.GetRecSetOfTopLevel(TopLevelInfo.LinkEstablishment);
            var sites = blDoc.Root.GetRecSetOfTopLevel(TopLevelInfo.Sites);
            var tgSet = blDoc.Root.GetRecSetOfTopLevel(TopLevelInfo.Talkgroups);
            var radios = blDoc.Root.GetRecSetOfTopLevel(TopLevelInfo.Radios);

            // RAS keys sit under the first security record, so their path is the security recset
            // indexed by 0, followed by the RASKeys recset.
            var authKeySetPath = security.FullName;
            authKeySetPath = authKeySetPath.AddLastIndex(0);
            authKeySetPath = authKeySetPath.CombineBLPath(TopLevelInfo.RASKeys);

            // Each top-level recset contributes only its record 0, so the base repeater maps onto
            // all of them at once.
            var results = new List<BLRecordDescriptor>
            {
                new BLRecordDescriptor { RecsetPath = generalSetSet.FullName, Index = 0 },
                new BLRecordDescriptor { RecsetPath = accessories.FullName, Index = 0},
                new BLRecordDescriptor { RecsetPath = security.FullName, Index = 0},
                new BLRecordDescriptor { RecsetPath = linkEstablishment.FullName, Index = 0},
                new BLRecordDescriptor { RecsetPath = sites.FullName, Index = 0},
                new BLRecordDescriptor { RecsetPath = tgSet.FullName, Index = 0 },
                new BLRecordDescriptor { RecsetPath = radios.FullName, Index = 0 },
                new BLRecordDescriptor { RecsetPath = authKeySetPath, Index = 0 }
            };

            // Pre-shared keys are added only for DPM3600 documents whose CP version is strictly
            // above 06.01.00. They sit under security record 0, like the RAS keys.
            if (blDoc.ProductLine == ProductFamily.DPM3600 && blDoc.CPVersion > new BLVersion("06.01.00"))
            {
                var preSharedKeySet = security.FullName;
                preSharedKeySet = preSharedKeySet.AddLastIndex(0);
                preSharedKeySet = preSharedKeySet.CombineBLPath(TopLevelInfo.PreSharedKeys);
                results.Add(new BLRecordDescriptor { RecsetPath = preSharedKeySet, Index = 0 });
            }
            
            // This is the same DMR3 trunking search as the repeater system resolver, written with
            // FirstOrDefault. When a match exists it is appended last, using that personality's
            // index. Otherwise the list holds only the fixed entries.
            var cnvPerCmp = (cpRec.Parent.Parent as ICPDocument)[TRB_BLOCK.CNV_PER_CMP_TYPE].FirstOrDefault(cnvPer => ((ICPField)cnvPer[TRB_FIELD.CP_PERSTYPE]).CPValue.ToString() == CP_PERSTYPE_Lov.DMR3TRUNKING.Value.ToString());
            if (cnvPerCmp != null)
            {
                results.Add(new BLRecordDescriptor
                {
                    RecsetPath = cnvPerSet.FullName,
                    Index = cnvPerCmp.Index
                });
            }

            return results;
        }
    }
}
