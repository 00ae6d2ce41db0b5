/*
 * Creates the recset objects of a business-layer document from cached set structures. Create takes
 * a structure node and the parent set as context. It rejects unnamed, tiered-out or
 * version-unsupported sets and reuses an existing child of the same name. Otherwise it builds a
 * recset whose limits, type, nature, flags and shared-record settings come from the structure
 * cache, the attribute service, the recset settings and the PAC's loader. The new recset is added
 * to its parent before dependency constraints are attached.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using BL.Constructor.Attribute;
using BL.Constructor.ModelTiering;
using BL.Core.ConstraintsBuilder;
using BL.Core.Interface;
using BL.Core.Service;
using BL.Utility;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;

namespace BL.Constructor.Service
{
    internal class RecSetCreator
    {
        private readonly PACType curPac;
        private readonly BLAttrService _blAttrService;

        public RecSetCreator(PACType pacType)
        {
            curPac = pacType;
            _blAttrService = new BLAttrService(pacType);
        }

        public ISet Create(DBNode dbStruct, object context)
        {
            // The context is expected to be the parent set, because its document and children are
            // used throughout.
            ISet parentSet = context as ISet;
            DBNode currentSetDBNode = StructureCache.GetSetsStructureWithoutChildNode(curPac).ContainsKey(dbStruct.Name) ? StructureCache.GetSetsStructureWithoutChildNode(curPac)[dbStruct.Name, curPac] : null;
            // A name unknown to this PAC's cached set structures ends in an ArgumentNullException
            // naming the PAC and the node.
            if (currentSetDBNode == null)
            {
                throw new ArgumentNullException("dbStruct", string.Format(CultureInfo.InvariantCulture, "Get structure failed. PAC: {0} DBNode: {1}", curPac, dbStruct.Name));
            }

            if (string.IsNullOrEmpty(dbStruct.Name)
                 || (currentSetDBNode != null && parentSet.Document.DocMode == DocMode.configurationMode && GetRecSetType(dbStruct.Name, currentSetDBNode, parentSet) != SetType.weakType
                 && currentSetDBNode.Name != "Configs"
                 && (currentSetDBNode.ProductFamily & (int)parentSet.Document.ProductLine) == 0))
            {
                return null;
            }

            // Original versions are looked up only for the families that are both in the set's
            // mask and among the PAC's product families.
            Dictionary<ProductFamily, string> originalCPVerions = OriginalVersionUtility.GetRecsetOriginalVerion(curPac, (ProductFamily)currentSetDBNode.ProductFamily & BL.Utility.Extension.GetProductFamiliesEnum(curPac), dbStruct.Name);

            // radio and root should be ignore
            if (!parentSet.IsTheRootNode() && !OriginalVersionUtility.CheckRecsetIfSupportted((ProductFamily)currentSetDBNode.ProductFamily & BL.Utility.Extension.GetProductFamiliesEnum(curPac), originalCPVerions))
            {
                return null;
            }

            IRecSet recSet = parentSet.GetChild(dbStruct.Name) as IRecSet;

            // An existing child of the same name is returned as is, so repeated calls add no
            // duplicates and none of the settings below are applied again.
            if (recSet != null)
            {
                return recSet;
            }
            
            // The new recset starts with minimum 0 and the mode-dependent maximum.
            int maxNumber = this.GetMaxNumber(parentSet.Document.DocMode, currentSetDBNode);
            recSet = ElementFactorySingleton.Factory.CreateRecSet(dbStruct.Name, 0, maxNumber);

            recSet.AlwaysInVisible = !currentSetDBNode.IsVisible;
            recSet.MaxPoolNum = this.GetMaxPoolNumber(parentSet.Document.DocMode, currentSetDBNode);
            recSet.IsVirtual = currentSetDBNode.Nature == NatureType.Virtual.ToString();
            recSet.IsRadioSpecific = currentSetDBNode.Nature == NatureType.RadioSpecific.ToString();

            recSet.RecSetType = GetRecSetType(dbStruct.Name, currentSetDBNode, parentSet);
            // Parsing throws if the structure's nature string does not name a NatureType value.
            recSet.RecSetNatureType = (NatureType)Enum.Parse(typeof(NatureType), currentSetDBNode.Nature);

            recSet.ResideProductFamily = (ProductFamily)currentSetDBNode.ProductFamily;
            recSet.IsShareableSet = currentSetDBNode.Shareable;
            recSet.IgnoreMinNumValidation = this.IsNeed2IgnoreMinNumValidationInEditMode(dbStruct.Name);
            // A weak set nested in a weak-type pool recset is flagged as embedded in that pool.
            if (recSet.RecSetType == SetType.weakType && parentSet is IRecSet && ((IRecSet)parentSet).IsWeakTypePool)
            {
                recSet.IsEmbeddedWeakTypePool = true;
            }

            //change mandatory set here
            recSet.IsMandatory = this._blAttrService.GetMandatoryRecsets().Contains(recSet.Name);
            
            //Set WeakTypefield
            recSet.WeakTypeFieldName = BLLoaderFactory.Instance.GetBlLoader(this.curPac).RetrieveTypeField(recSet.Name);
            
            recSet.IsWeakTypePool = this._blAttrService.GetRecsetIsSharePoolNumber(recSet.Name);

            // set the share record number here.
            this.SetShareRecordNumber(recSet);

            // Because of the earlier null return, only weak-type sets reach this branch with the
            // condition true; they are kept but marked tiered out.
            if (parentSet.Document.DocMode == DocMode.configurationMode && currentSetDBNode.Name != "Configs" && (currentSetDBNode.ProductFamily & (int)parentSet.Document.ProductLine) == 0)
            {
                recSet.TieredOut = true;
            }

            // Runs after ResideProductFamily is set, since the hiding decision reads it.
            ProcessPhonexRecset(parentSet, recSet);

            // The recset is added to its parent first, so it is already in the tree when
            // AttachRecSet runs.
            parentSet.AddChild(recSet);

            //attach dep/complex constraints for this recset
            new AttachDepUtility(this.curPac, null).AttachRecSet(recSet);

            return recSet;
        }

        private static void ProcessPhonexRecset(ISet parentSet, IRecSet newSet)
        {
            bool isUsed = false;
            // Set mode and configuration mode use different PhoenixTempRemove checks, and a
            // positive result hides the set and makes it not applicable.
            if (parentSet.Document.DocMode == DocMode.setMode)
            {
                isUsed = PhoenixTempRemove.IsElementUsedforPhoenixOnlyUponSetMode(parentSet.Document.ProductLine,
                                                                                  newSet.ResideProductFamily);
            }
            else
            {
                isUsed = PhoenixTempRemove.IsElementUsedPhoenixOnlyUponConfigurationMode(parentSet.Document.ProductLine,
                                                                                         newSet.ResideProductFamily);
            }

            if (isUsed)
            {
                newSet.Visible = false;
                newSet.Applicable = false;
            }
        }

        /// <summary>
        /// Need to ignore the min num validation.
        /// Only apply to the fixup sets.
        /// </summary>
        private bool IsNeed2IgnoreMinNumValidationInEditMode(string recsetName)
        {
            List<FixupSetDesc> fixupMinNumInvalidSets = RecsetSetting.GetRecsetSettings(this.curPac).FixupMinNumInvalidSets;
            // Without fixup settings, no set ignores minimum-number validation.
            if (fixupMinNumInvalidSets == null)
            {
                return false;
            }
            return fixupMinNumInvalidSets.Exists(x => x.RecsetName == recsetName);
        }

        private void SetShareRecordNumber(IRecSet set)
        {
            // The first share group whose list names this set supplies the shared list, and a set
            // in no group keeps its default.
            ShareRecNumSetDesc  shareRecNumSet = this._blAttrService.GetShareRecNumSets().FirstOrDefault(t => t.SetList.Contains(set.Name));
            if (shareRecNumSet != null)
            {
                set.ShareRecNumSetLst = shareRecNumSet.SetList;
            }
        }

        /// <summary>
        /// get the recset's MaxNum number
        /// </summary>
        private int GetMaxNumber(DocMode docMode, DBNode curNode)
        {
            // Example: in configuration mode Configs and every NONE-relationship set get 1 and the
            // other sets get 5000, while in any other mode every set gets int.MaxValue.
            int result = (curNode.Name == "Configs") ? 1 : 5000;
            if (docMode == DocMode.configurationMode)
            {
                if (curNode.RelationshipType == RelationShipType.NONE)
                {
                    result = 1;
                }
            }
            else
            {
                result = int.MaxValue;
            }

            return result;
        }

        /// <summary>
        /// get the recset's max number when it is a pool.
        /// </summary>
        private int GetMaxPoolNumber(DocMode docMode, DBNode curNode)
        {
            //SWOSCMD-1055 Remove the CPS Track Limit From Padded Left Hand Fields
            if (docMode == DocMode.configurationMode)
            {
                // Only a NONE-relationship set in configuration mode is limited to a pool of 1,
                // and every other case is unlimited.
                if (curNode.RelationshipType == RelationShipType.NONE)
                {
                    return 1;
                }

                return int.MaxValue;
            }
            
            return int.MaxValue;
        }

        /// <summary>
        /// get the set's type: a normal set under the root or the configuration root is a top set.
        /// </summary>
        private SetType GetRecSetType(string setName, DBNode structure, ISet parentSet)
        {
            // Configs is the root type whatever its relationship.
            if (setName == "Configs")
            {
                return SetType.root;
            }

            if (structure.RelationshipType == RelationShipType.DEPTH_ONE_ONEWAY
                || structure.RelationshipType == RelationShipType.NONE)
            {
                // The parent decides, or the parent's parent when the parent is not a recset.
                // Sitting under the document root or a root-type recset gives TopLevelSet and
                // anything else gives normalType, while relationships other than these two give
                // weakType.
                return parentSet.IsTheRootNode() || (parentSet as IRecSet ?? parentSet.Parent as IRecSet)?.RecSetType == SetType.root ? SetType.TopLevelSet : SetType.normalType;
            }

            return SetType.weakType;
        }
    }
}
