/*
 * Maps one CP record to the BL record sets it belongs to, returning a list of BLRecordDescriptor
 * entries that each pair a BL recset path with a record index. Each public method carries a
 * BLRecordsetResolver attribute naming a CP record type and a ProductFamily value, and takes the
 * CP record plus the target BL document. Every path starts at a top-level recset of the BL
 * document. Nested paths are built by appending a record index with AddLastIndex and then a child
 * recset name with CombineBLPath. Several resolvers walk the CP document, reached through
 * cpRec.Parent.Parent, to find related personality or system records before choosing an index.
 */
using System.Collections.Generic;
using System.Linq;
using BL.Compile.Interface;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using TALVINOR.RadioFeatures.Consts;

namespace ASTRO.RadioFeatures.CompileLogic.Locators
{
    [BLRecsetResolver((ProductFamily)3774, "")]
    public static class BLRecsetResolverFromCPBLock
    {
        /// <summary>
        /// The result does not use cpRec's own index. It points at the ConventionalPersonality
        /// recset, at the index of the first CNV_PER_CMP_TYPE record whose personality type is DMR3
        /// trunking. The list is empty when no such record exists.
        /// </summary>
        [BLRecsetResolver("CP_ERS_CMP", true, (ProductFamily)48, "")]
        public static List<BLRecordDescriptor> FindMappedBLRecsetForLRecset_EmeraldRepeaterSystem(ICPRecord cpRec, IBLDocument blDoc)
        {
            var cpDoc = cpRec.Parent.Parent as ICPDocument;
            List<BLRecordDescriptor> recDescriptors = new List<BLRecordDescriptor>();
            var cnvPerSet = blDoc.Root.GetRecSetOfTopLevel("ConventionalPersonality");
            foreach (ICPRecord cnvPerRec in cpDoc["CNV_PER_CMP_TYPE"])
            {
                // Both sides are compared as strings, so the CPValue and the LOV value need not
                // share a type.
                if (cnvPerRec["CP_PERSTYPE"].CPValue.ToString() == CP_PERSTYPE_Lov.DMR3TRUNKING.Value.ToString())
                {
                    var mappedBlRecsetPath = cnvPerSet.FullName;
                    recDescriptors.Add(new BLRecordDescriptor { RecsetPath = mappedBlRecsetPath, Index = cnvPerRec.Index });
                    // Stopping at the first match means at most one descriptor is returned.
                    break;
                }
            }
            return recDescriptors;
        }

        /// <summary>
        /// These three resolvers differ only in the top-level set name they pass to the shared
        /// helper below.
        /// </summary>
        [BLRecsetResolver("FLEXIBLE_CAPPLUS_RX_TG_LIST_TYPE", true, (ProductFamily)132, "")]
        public static List<BLRecordDescriptor> FindMappedBLRecsetForLRecset_FlexibleCapplusRxTg(ICPRecord cpRec, IBLDocument blDoc)
        {
            return FindMappedBLRecsetForLRecset_Set(cpRec, blDoc, "FlexibleCapacityPlusRXGroupList");
        }


        [BLRecsetResolver("DMR3_STATUS_MESSAGE_LIST_TYPE", true, (ProductFamily)4, "")]
        public static List<BLRecordDescriptor> FindMappedBLRecsetForLRecset_Dmr3StatusMessage(ICPRecord cpRec, IBLDocument blDoc)
        {
            return FindMappedBLRecsetForLRecset_Set(cpRec, blDoc, "DMR3StatusMessageList");
        }

        [BLRecsetResolver("QCK_TXT_MSG_LIST_TYPE", true, (ProductFamily)4, "")]
        public static List<BLRecordDescriptor> FindMappedBLRecsetForLRecset_QckTxtMsg(ICPRecord cpRec, IBLDocument blDoc)
        {
            return FindMappedBLRecsetForLRecset_Set(cpRec, blDoc, "TextMessages");
        }

        /// <summary>
        /// The CP record's own index is reused as the index in the named top-level BL recset, so
        /// the record at a given position in the CP list maps to the same position in the BL list.
        /// For example, cpRec.Index 3 with "TextMessages" yields one descriptor for TextMessages at
        /// index 3.
        /// </summary>
        private static List<BLRecordDescriptor> FindMappedBLRecsetForLRecset_Set(ICPRecord cpRec, IBLDocument blDoc, string pSetName)
        {
            var cpDoc = cpRec.Parent.Parent;
            List<BLRecordDescriptor> recDescriptors = new List<BLRecordDescriptor>();
            var mappedBlRecsetPath = blDoc.Root.GetRecSetOfTopLevel(pSetName).FullName;
            recDescriptors.Add(new BLRecordDescriptor { RecsetPath = mappedBlRecsetPath, Index = cpRec.Index });
            return recDescriptors;
        }

        /// <summary>
        /// The flexible channel record resolves to the channel plan list nested under whichever
        /// DMR3 system references it, at index 0 within that list.
        /// </summary>
        [BLRecsetResolver("DMR3_FLEXIBLE_CHANNEL_LIST_TYPE", true, (ProductFamily)4, "")]
        public static List<BLRecordDescriptor> FindMappedBLRecsetForCPRecord_Dmr3FlexibleChannel(ICPRecord cpRec, IBLDocument blDoc)
        {
            var cpDoc = cpRec.Parent.Parent as ICPDocument;
            List<BLRecordDescriptor> recDescriptors = new List<BLRecordDescriptor>();
            var blRecsetPath = blDoc.Root.GetRecSetOfTopLevel("DMR3Systems").FullName;

            foreach (ICPRecord dmr3SysRec in cpDoc["DMR3_SYS_CMP_TYPE"])
            {
                IshItemName value = (IshItemName)dmr3SysRec["DMR3SYS_DMR3_FLEXIBLE_CHANNEL_PLAN_ISH_ITEM"].CPValue;
                // A reference counts only when its Type is non-zero and its Id equals this
                // record's IshItem Id. The first matching system wins.
                if (value.Type != 0 && value.Id == cpRec.IshItem.Id)
                {
                    // For example, a matching system at index 2 gets index 2 appended to the
                    // DMR3Systems path, then DMR3ChannelPlanList beneath it. If no system matches,
                    // the returned list is empty.
                    blRecsetPath = blRecsetPath.AddLastIndex(dmr3SysRec.Index);
                    blRecsetPath = blRecsetPath.CombineBLPath("DMR3ChannelPlanList");
                    recDescriptors.Add(new BLRecordDescriptor { RecsetPath = blRecsetPath, Index = 0 });
                    break;
                }
            }

            return recDescriptors;
        }

        /// <summary>
        /// Three descriptors are produced, in this order: the system's own entry, its nested
        /// channel plan list at index 0, and its item in the site selection list.
        /// </summary>
        [BLRecsetResolver("DMR3_SYS_CMP_TYPE", true, (ProductFamily)4, "")]
        public static List<BLRecordDescriptor> FindMappedBLRecsetForLRecset_DMR3System(ICPRecord cpRec, IBLDocument blDoc)
        {
            var cpDoc = cpRec.Parent.Parent;
            List<BLRecordDescriptor> recDescriptors = new List<BLRecordDescriptor>();
            var blRecSys = blDoc.Root.GetRecSetOfTopLevel("DMR3Systems");
            var blRecSite = blDoc.Root.GetRecSetOfTopLevel("DMR3SiteSelection");
            var blRecsetPath = blRecSys.FullName;

            recDescriptors.Add(new BLRecordDescriptor { RecsetPath = blRecsetPath, Index = cpRec.Index });

            blRecsetPath = blRecsetPath.AddLastIndex(cpRec.Index);
            blRecsetPath = blRecsetPath.CombineBLPath("DMR3ChannelPlanList");
            recDescriptors.Add(new BLRecordDescriptor { RecsetPath = blRecsetPath, Index = 0 });

            // Site selection always uses record 0 of DMR3SiteSelection. The CP system index is
            // applied inside DMR3SiteSelectionItems, so system index 1 maps to item 1 under record
            // 0.
            var blRecsetPathSite = blRecSite.FullName.AddLastIndex(0);
            blRecsetPathSite = blRecsetPathSite.CombineBLPath("DMR3SiteSelectionItems");
            recDescriptors.Add(new BLRecordDescriptor { RecsetPath = blRecsetPathSite, Index = cpRec.Index });

            return recDescriptors;
        }

        /// <summary>
        /// A base repeater maps to index 0 of each listed top-level set, plus RASKeys under
        /// Security record 0. More descriptors are appended conditionally below.
        /// </summary>
        [BLRecsetResolver("BASE_REPEATER_CMP_TYPE", true, (ProductFamily)48, "")]
        public static List<BLRecordDescriptor> FindMappedBLRecsetForLRecset_BaseRepeater(ICPRecord cpRec, IBLDocument blDoc)
        {
            var cnvPerSet = blDoc.Root.GetRecSetOfTopLevel("ConventionalPersonality");
            var genSet = blDoc.Root.GetRecSetOfTopLevel("GeneralSettings");
            var acceSet = blDoc.Root.GetRecSetOfTopLevel("Accessories");
            var securitySet = blDoc.Root.GetRecSetOfTopLevel("Security");
            var raskeys = securitySet.FullName;
            raskeys = raskeys.AddLastIndex(0);
            raskeys = raskeys.CombineBLPath("RASKeys");
            var linkEstset = blDoc.Root.GetRecSetOfTopLevel("LinkEstablishment");
            var twoToneSet = blDoc.Root.GetRecSetOfTopLevel("Sites");
            var talkgroupSet = blDoc.Root.GetRecSetOfTopLevel("Talkgroups");
            var Radiosset = blDoc.Root.GetRecSetOfTopLevel("Radios");

            List<BLRecordDescriptor> recDescriptors = new List<BLRecordDescriptor> {
                new BLRecordDescriptor { RecsetPath = genSet.FullName, Index = 0 },
                new BLRecordDescriptor { RecsetPath = acceSet.FullName, Index = 0 },
                new BLRecordDescriptor { RecsetPath = securitySet.FullName, Index = 0 },
                new BLRecordDescriptor { RecsetPath = linkEstset.FullName, Index = 0 },
                new BLRecordDescriptor { RecsetPath = twoToneSet.FullName, Index = 0 },
                new BLRecordDescriptor { RecsetPath = talkgroupSet.FullName, Index = 0 },
                new BLRecordDescriptor { RecsetPath = Radiosset.FullName, Index = 0 },
                new BLRecordDescriptor { RecsetPath = raskeys, Index = 0 }
            };

            // PreSharedKeys under Security record 0 is added only when the product line is 32 and
            // CPVersion is strictly greater than 06.01.00, so exactly 06.01.00 is excluded.
            if (blDoc.ProductLine == (ProductFamily)32 && blDoc.CPVersion > new Pritatro.CommonCPS.Server.EntityModel.BLVersion("06.01.00"))
            {
                var psks = securitySet.FullName;
                psks = psks.AddLastIndex(0);
                psks = psks.CombineBLPath("PreSharedKeys");
                recDescriptors.Add(new BLRecordDescriptor { RecsetPath = psks, Index = 0 });
            }

            // Uses the same DMR3 trunking match as the CP_ERS_CMP resolver. FirstOrDefault yields
            // null when no personality matches, and the check below then skips the
            // ConventionalPersonality descriptor.
            var trunkingPerRec = (cpRec.Parent.Parent as ICPDocument)["CNV_PER_CMP_TYPE"].FirstOrDefault(new System.Func<ICPRecord, bool>((cnvPer) =>
            {
                return cnvPer["CP_PERSTYPE"].CPValue.ToString() == CP_PERSTYPE_Lov.DMR3TRUNKING.Value.ToString();
            }));

            if (trunkingPerRec != null)
            {
                recDescriptors.Add(new BLRecordDescriptor { RecsetPath = cnvPerSet.FullName, Index = trunkingPerRec.Index });
            }

            return recDescriptors;
        }
    }
}
