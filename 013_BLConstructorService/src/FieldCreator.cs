/*
 * Builds the document-side field object (IField) for one entity-model field and attaches it to the
 * record set passed as context. Create looks up the field's control attribute by set and field
 * name. It returns null when no product family of the set supports the field's original version.
 * Otherwise it picks a typed helper from the attribute's FieldType, or from the field being a
 * DBRefField, and copies attribute flags onto the result, with CPS-mode overrides. It then forces
 * some fields read-only, adds the field to the set, marks ASK-protected and Phoenix-only fields,
 * and attaches dependencies.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;

using BL.Constructor.Interface;
using BL.Constructor.Attribute;
using BL.Constructor.ModelTiering;
using BL.Utility;
using BL.Core.Interface;
using BL.Core.Service;
using BL.Core.ConstraintsBuilder;
using BL.RFHooksInterfaces;
using BL.RFHooks;

using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using Field = Pritatro.CommonCPS.Server.EntityModel.Field;


namespace BL.Constructor.Service
{
    internal class FieldCreator
    {
        /// <summary>
        /// PAC type shared by every lookup below: the attribute service, the MVO handler, the
        /// choice maps and the ASK-protected accessor.
        /// </summary>
        private readonly PACType curPac;
        /// <summary>
        /// Highest release version the PAC's MVO handler supports; it is passed to every
        /// ChoiceMapHelper instance used for list, range and reference fields.
        /// </summary>
        private readonly string _supportedMaxReleaseVer;
        private readonly IRFHandlerFactory _rfHandlerFactory;
        private readonly BLAttrService _blAttrService;

        /// <summary>
        /// CTOR
        /// </summary>
        /// <param name="pacType"></param>
        public FieldCreator(PACType pacType)
        {
            // All dependencies are resolved once here, so one FieldCreator serves a single PAC
            // type for its whole lifetime.
            curPac = pacType;
            _supportedMaxReleaseVer = MVOHandlerFactory.Instance().GetMvoHanlder(pacType).GetMaxSupportedReleaseVersion();
            _rfHandlerFactory = RFHandlerFactory.Instance();
            _blAttrService = new BLAttrService(curPac);
        }

        /// <summary>
        /// Create an instance of IField according to Field/DBField/DBRefField
        /// </summary>
        /// <param name="field"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public IField Create(Field field, object context)
        {
            // The context must be an IRecSet; any other object, or null, raises
            // NoNullAllowedException before anything is created.
            var recSet = context as IRecSet;
            if (recSet == null)
            {
                throw new NoNullAllowedException();
            }

            // Product line of the owning document, used in the attribute block to decide whether
            // the field is tiered out.
            ProductFamily productFamily = recSet.Document.ProductLine;
            //get field's control attributes
            var fieldAttribute = _blAttrService.GetFieldAttribute(recSet.Name, field.Name);
            // A missing attribute is allowed only for common fields; those go on with a null
            // attribute and become plain string fields below.
            if (fieldAttribute == null && !field.Name.IsCommonField())
            {
                throw new ArgumentOutOfRangeException("field", string.Format(CultureInfo.InvariantCulture, "FieldAttribute missing,SetName={0},FieldName={1}", recSet.Name, field.Name));
            }

            // Read the supported originalVersion Downto the specific field according to the avaiSWVer from fieldAttribute
            Dictionary<ProductFamily, OriginalVersion> fieldOriginalVer = OriginalVersionUtility.GetFieldOriginalVersion(recSet.ResideProductFamily, fieldAttribute);

            // the field is unsupported in current batch release as of the product does not support the field now.
            if (!CheckFieldIfSupportted(recSet.ResideProductFamily, fieldOriginalVer))
            {
                // For an unsupported field nothing is created or added to the set, and the caller
                // receives null.
                return null;
            }

            //create instance according to field type
            IField blField = null;
            // DBField is tested before DBRefField; any other Field subtype is rejected by the
            // final else.
            if (field is DBField)
            {
                if (fieldAttribute != null)
                {
                    //create by typename. An option of the virtual option set is a Formula field
                    // (a CFS option, held as a list of CFS_FEATURE_Lov) or a Lookup field (an FD
                    // option, the flag of the radio's field of that name): the document reads them
                    // as list and bool fields.
                    if (fieldAttribute.FieldType == FieldTypes.Bool.ToString() || fieldAttribute.FieldType == FieldTypes.Lookup.ToString())
                    {
                        blField = CreateBoolField(field, fieldAttribute);
                    }
                    else if (fieldAttribute.FieldType == FieldTypes.Binary.ToString())
                    {
                        blField = CreateBinaryField(field, fieldAttribute);
                    }
                    else if (fieldAttribute.FieldType == FieldTypes.Decimal.ToString() || fieldAttribute.FieldType == FieldTypes.Integer.ToString())
                    {
                        blField = CreateRangeField(field, fieldAttribute);
                    }
                    else if (fieldAttribute.FieldType == FieldTypes.String.ToString() || fieldAttribute.FieldType == FieldTypes.Ip.ToString())
                    {
                        blField = CreateStringField(field, fieldAttribute);
                    }
                    else if (fieldAttribute.FieldType == FieldTypes.List.ToString() || fieldAttribute.FieldType == FieldTypes.Formula.ToString())
                    {
                        blField = CreateListField(field, fieldAttribute);
                    }

                    // This also catches a FieldType that matches none of the branches above, as
                    // well as a null returned by a helper.
                    if (blField == null)
                    {
                        throw new ArgumentOutOfRangeException("field");
                    }
                }
                else
                {
                    //if no fieldAttribute, create common StringField.
                    blField = CreateStringField(field, fieldAttribute);
                }
            }
            else if (field is DBRefField)
            {
                // Reference fields need no attribute; the helper skips the attribute-driven
                // settings when the attribute is null.
                blField = CreateReferField(field, recSet, fieldAttribute);
            }
            else
            {
                throw new ArgumentOutOfRangeException("field");
            }

            // Defaults taken from the set; the attribute block below can change both of them.
            blField.ResideProductFamily = recSet.ResideProductFamily;
            blField.IsRadioSpecific = recSet.IsRadioSpecific;

            //xml属性设置的字段属性
            if (fieldAttribute != null)
            {
                // In CPS mode, each of the three flags uses its nullable CPS override and falls
                // back to the plain value when the override has none. For example, CPSEditable
                // null and Editable true gives Editable true.
                if (BllContext.DefaultContext.IsCpsMode())
                {
                    blField.Editable = fieldAttribute.CPSEditable ?? fieldAttribute.Editable;
                }
                else
                {
                    blField.Editable = fieldAttribute.Editable;
                }

                if (BllContext.DefaultContext.IsCpsMode())
                {
                    blField.Applicable = fieldAttribute.CPSApplicable ?? fieldAttribute.Applicable;
                }
                else
                {
                    blField.Applicable = fieldAttribute.Applicable;
                }

                if (BllContext.DefaultContext.IsCpsMode())
                {
                    blField.Visible = fieldAttribute.CPSVisible ?? fieldAttribute.Visible;
                }
                else
                {
                    blField.Visible = fieldAttribute.Visible;
                }

                // IsCps2Only is true only when at least one CPS override is set and all three
                // plain flags are false. For example, Editable, Applicable and Visible all false
                // with CPSVisible true gives true. It does not depend on the current mode.
                bool cpsVisibleApplicableEditableEmpty = !fieldAttribute.CPSEditable.HasValue && !fieldAttribute.CPSApplicable.HasValue && !fieldAttribute.CPSVisible.HasValue;
                bool visibleApplicableEditable = fieldAttribute.Editable || fieldAttribute.Applicable || fieldAttribute.Visible;
                blField.IsCps2Only = !cpsVisibleApplicableEditableEmpty && !visibleApplicableEditable;

                blField.IsHiddenValue = fieldAttribute.IsHiddenValue;
                blField.UIName = fieldAttribute.UIName;
                blField.ForceValueInRange = fieldAttribute.ForceValueInRange;
                if (fieldAttribute.ProductFamily != 0 && (fieldAttribute.ProductFamily & (int)productFamily) == 0)
                {
                    blField.TieredOut = true;
                }

                // Replaces the family taken from the set earlier; this value is the one used by
                // the Phoenix check and by the release-version lookup at the end of Create.
                blField.ResideProductFamily = (ProductFamily)fieldAttribute.ProductFamily;

                blField.IsKeyField = fieldAttribute.IsKeyField;

                blField.IsLimitedKeyField = fieldAttribute.IsLimitedKeyField;
                blField.IsNonCPSField = fieldAttribute.IsNonCPSField;
                blField.IsNonCPSFieldIfTieredOut = fieldAttribute.IsNonCPSFieldIfTieredOut;
                // The OR keeps the flag inherited from the set, so the attribute can only turn
                // radio-specific on.
                blField.IsRadioSpecific |= fieldAttribute.IsRadioSpecified; //Radio specific is inherited from record/recordset, can be overwritten by CP.xml.

                blField.CopyProtected = fieldAttribute.CopyProtected;

                // The set remembers this field's name; if several fields carry the flag, the last
                // one created wins.
                if (fieldAttribute.IsPerIndexKeyField)
                {
                    recSet.FixedTypeTableFieldName = blField.Name;
                }

                // The union of every family listed in OriginalVersions, starting from Unknown; it
                // stays Unknown when the list is null or empty.
                blField.PackUsedProductFamily = ProductFamily.Unknown;
                if (fieldAttribute.OriginalVersions != null)
                {
                    fieldAttribute.OriginalVersions.ForEach(x =>
                    {
                        blField.PackUsedProductFamily |= x.ProductFamily;
                    });
                }

                // IsDefaultSensitiveIfTieredOut might be not contained in CP.xml.
                blField.IsDefaultSensitiveIfTieredOut = false;
                // The flag becomes true when any OriginalVersions entry whose family overlaps the
                // PAC's families carries it; entries for other families are ignored.
                var pacFamily = curPac.GetProductFamiliesEnum();
                if (fieldAttribute.OriginalVersions != null)
                {
                    foreach (OriginalVersion item in fieldAttribute.OriginalVersions)
                    {
                        if ((item.ProductFamily & pacFamily) != ProductFamily.Unknown)
                        {
                            blField.IsDefaultSensitiveIfTieredOut |= item.IsDefaultSensitiveIfTieredOut;
                        }
                    }
                }
            }

            //make LastModifiedDate non-editable,otherwisw CP11 won't see this update
            if (field.Name == "LastModifiedDate")
            {
                // Runs after the attribute block, so it overrides any Editable value copied from
                // the attribute.
                blField.Editable = false;
            }

            //virtual field 
            bool isVirtual = field.IsVirtual;

            // In CPS mode a CPSIsVirtual that has a value replaces IsVirtual either way. For
            // example, IsVirtual true with CPSIsVirtual false gives a non-virtual field, unless
            // the set itself is virtual.
            if (BllContext.DefaultContext.IsCpsMode())
            {
                if (field.CPSIsVirtual.HasValue)
                {
                    isVirtual = field.CPSIsVirtual.Value;
                }
            }
            if (isVirtual || recSet.IsVirtual)
            {
                blField.Editable = false;
                blField.IsVirtual = true;
            }

            //radio specific
            if (blField.IsRadioSpecific)
            {
                // Radio-specific fields are read-only, whatever the attribute or the virtual check
                // set before.
                blField.Editable = false;
            }

            //add the field into parent set
            recSet.AddChild(blField);

            //process askprotected fields
            ProcessASKProtectedField(curPac, blField);

            //For Phoenix only Features
            ProcessPhonexField(blField);

            //attach dependnecies
            string maxProdReleaseVer = MVOHandlerFactory.Instance().GetMvoHanlder(curPac).GetMaxProductSupportedReleaseVersion(blField.ResideProductFamily, blField.Document.CPVersion);
            // The release version is looked up for the field's final ResideProductFamily and the
            // document's CP version, so an attribute family override also changes which version
            // the dependencies are attached against.
            new AttachDepUtility(curPac, maxProdReleaseVer).AttachField(blField);

            return blField;
        }
        
        /// <summary>
        /// Returns true when there is no original-version data. Otherwise it returns true when any
        /// family in the set's mask has an original version no newer than that family's cached
        /// maximum. For example, with data only for B at 8.0 and a maximum for B of 8.5, the result
        /// is true; with B at 9.0 it is false.
        /// </summary>
        private bool CheckFieldIfSupportted(ProductFamily productFamily, Dictionary<ProductFamily, OriginalVersion> fieldOriginalVer)
        {
            if (fieldOriginalVer == null)
            {
                return true;
            }
            var productFamilyList = productFamily.ConvertProductFamilyMassToList();
            // Families missing from the dictionary are skipped, and an empty family list falls
            // through to false.
            foreach (var item in productFamilyList)
            {
                if (fieldOriginalVer.ContainsKey(item))
                {
                    BLVersion maxSupporttedVer = SupporttedVersionCache.GetMaxSupporttedVer(item).Trim();
                    if (new BLVersion(fieldOriginalVer[item].Version).Trim() <= maxSupporttedVer)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// For Phoenix only features,does not need to show in CPS UI since 8.5 release
        /// </summary>
        /// <param name="blField"></param>
        private void ProcessPhonexField(IField blField)
        {
            // Set mode and all other modes use different Phoenix-only checks, both keyed by the
            // product line and the field's family.
            bool isPhoenixandHousing = false;
            if (blField.Document.DocMode == DocMode.Set)
            {
                isPhoenixandHousing = PhoenixTempRemove.IsElementUsedforPhoenixOnlyUponSetMode(blField.Document.ProductLine, blField.ResideProductFamily);
            }
            else
            {
                isPhoenixandHousing = PhoenixTempRemove.IsElementUsedPhoenixOnlyUponConfigurationMode(blField.Document.ProductLine, blField.ResideProductFamily);
            }


            if (isPhoenixandHousing)
            {
                // Hiding changes only Visible and Applicable; Editable keeps whatever value it
                // had.
                blField.Visible = false;
                blField.Applicable = false;
            }
        }


        private void ProcessASKProtectedField(PACType pacType, IField blField)
        {
            bool isAskProtected = false;

            // Radio-specific fields are never ASK-protected, and no field is when the PAC has no
            // accessor.
            if (blField.IsRadioSpecific || ASTROASKProtectedFieldsAccessor.Instance(pacType, _rfHandlerFactory) == null)
            {
                isAskProtected = false;
            }
            else
            {
                // The field is protected when the accessor has a map for its top record set name
                // and field name; the cast expects the field to implement INodeInternal.
                if (ASTROASKProtectedFieldsAccessor.Instance(pacType, _rfHandlerFactory).GetFieldMap(((blField as INodeInternal).TopRecSet).Name, blField.Name) != null)
                {
                    isAskProtected = true;
                }
            }

            blField.IsAskProtected = isAskProtected;
        }

        private IField CreateListField(Field field, CPField fieldAttribute)
        {
            // When the factory result is not an IListField, it is returned without a choice map or
            // a default.
            IField listField = BL.Core.Service.ElementFactorySingleton.Factory.CreateField("ListField", field.Name);

            if (fieldAttribute != null && listField is IListField)
            {
                (listField as IListField).ValueChoiceMap = ChoiceMapHelper<int>.GetInstance(_supportedMaxReleaseVer, _rfHandlerFactory).GetValueChoiceMap(curPac, fieldAttribute.ChoicesMap);
                (listField as IListField).Default = fieldAttribute.DefaultValue;
            }
            return listField;
        }

        private IField CreateStringField(Field field, CPField fieldAttribute)
        {
            IStrField strField = BL.Core.Service.ElementFactorySingleton.Factory.CreateField("StringField", field.Name) as IStrField;
            if (strField == null)
            {
                throw new NoNullAllowedException();
            }

            if (fieldAttribute != null)
            {
                // The flags are exclusive and checked in order: localization wins over IP, and
                // anything else is a general string. For example, an Ip field marked
                // IsLocalizationField gets only IsLocalizationField.
                if (fieldAttribute.IsLocalizationField)
                {
                    strField.IsLocalizationField = true;
                }
                else if (fieldAttribute.FieldType == FieldTypes.Ip.ToString())
                {
                    strField.IsIPAddrField = true;
                }
                else
                {
                    strField.IsGeneralStringField = true;
                }

                strField.MaxLength = fieldAttribute.MaxLength;
                strField.Default = fieldAttribute.DefaultValue;
            }
            return strField;
        }

        private IField CreateRangeField(Field field, CPField fieldAttribute)
        {
            if (fieldAttribute == null)
            {
                throw new ArgumentNullException("fieldAttribute", "The attribute of Range field is not found.");
            }

            if (fieldAttribute.FieldType == FieldTypes.Integer.ToString())
            {
                var iField = BL.Core.Service.ElementFactorySingleton.Factory.CreateField("IntegerField", field.Name).Cast<IIntegerField>();

                // A non-empty ChoicesMap marks the range as custom, and the same map supplies
                // CustomValueChoiceMapData below.
                iField.IsCustomRange = !string.IsNullOrEmpty(fieldAttribute.ChoicesMap);

                var rangeSections = fieldAttribute.GetRangeSection<int>();
                // The cast drops any fraction of Step, so a Step of 2.5 gives 2.
                iField.SetFieldRange(rangeSections, (int)fieldAttribute.Step);

                // An empty DefaultValue leaves the factory's default in place.
                if (!string.IsNullOrEmpty(fieldAttribute.DefaultValue))
                {
                    iField.Default = fieldAttribute.DefaultValue.TryParseEx<int>();
                }
                iField.CustomValueChoiceMapData = ChoiceMapHelper<int>.GetInstance(_supportedMaxReleaseVer, _rfHandlerFactory).GetValueChoiceMap(curPac, fieldAttribute.ChoicesMap);

                return iField;
            }
            else if (fieldAttribute.FieldType == FieldTypes.Decimal.ToString())
            {
                IDecimalField dField = BL.Core.Service.ElementFactorySingleton.Factory.CreateField("DecimalField", field.Name) as IDecimalField;
                if (dField == null)
                {
                    throw new NoNullAllowedException();
                }

                // Same flow as the integer branch, with decimal range sections and a decimal Step.
                dField.IsCustomRange = !string.IsNullOrEmpty(fieldAttribute.ChoicesMap);
                var rangeSections = fieldAttribute.GetRangeSection<decimal>();
                dField.SetFieldRange(rangeSections, (decimal)fieldAttribute.Step);

                if (!string.IsNullOrEmpty(fieldAttribute.DefaultValue))
                {
                    dField.Default = fieldAttribute.DefaultValue.TryParseEx<decimal>();
                }
                dField.CustomValueChoiceMapData = ChoiceMapHelper<decimal>.GetInstance(_supportedMaxReleaseVer, _rfHandlerFactory).GetValueChoiceMap(curPac, fieldAttribute.ChoicesMap);

                return dField;
            }
            // Reached for any FieldType other than Integer or Decimal; Create turns the null into
            // ArgumentOutOfRangeException.
            BlLogManager.GetLogger("Constructor_Logger").Warn("FieldAttribute error", field?.Name);
            return null;
        }

        private IField CreateBoolField(Field field, CPField fieldAttribute)
        {
            IBoolField blField = BL.Core.Service.ElementFactorySingleton.Factory.CreateField("BoolField", field.Name) as IBoolField;
            if (blField == null)
            {
                throw new NoNullAllowedException();
            }

            // Used for both Bool and Lookup attribute types; the default is parsed only when
            // DefaultValue is non-empty.
            if (fieldAttribute != null && !string.IsNullOrEmpty(fieldAttribute.DefaultValue))
            {
                blField.Default = fieldAttribute.DefaultValue.TryParseEx<bool>();
            }

            return blField;
        }

        private IField CreateBinaryField(Field field, CPField fieldAttribute)
        {
            IBinaryField blField = BL.Core.Service.ElementFactorySingleton.Factory.CreateField("BinaryField", field.Name) as IBinaryField;
            if (blField == null)
            {
                throw new NoNullAllowedException();
            }

            // DefaultValue holds a hex string that is converted to bytes for BinDefault. The
            // attribute is non-null here because Create calls this only inside its attribute
            // branch.
            if (!string.IsNullOrEmpty(fieldAttribute.DefaultValue))
            {
                byte[] buffer;
                new Pritatro.Common.CommonLib.DataCvt().ConvertHexStringToByteArray(fieldAttribute.DefaultValue, out buffer);
                blField.BinDefault = buffer;
            }

            return blField;
        }

        private IField CreateReferField(Field field, ISet parentSet, CPField fieldAttribute)
        {
            var referName = "ReferField";
            IRefField refField = BL.Core.Service.ElementFactorySingleton.Factory.CreateField(referName, field.Name) as IRefField;
            if (refField == null)
            {
                throw new NoNullAllowedException();
            }

            DBRefField dbRefField = field as DBRefField;
            if (dbRefField != null)
            {

                //Exclude setname from AvaiRefSetTypeLst_Original which can not be supported in current release.
                string[] orginalRefFields = dbRefField.ReferSetName.Split(new char[] { ';' });
                // ReferSetName holds set names separated by ';', so "A;B" gives two candidates,
                // each checked on its own.
                var excludedRefSets = ExculdeNotSupporttedVersionSet(parentSet, orginalRefFields);
                refField.AvaiRefSetTypeLstOriginal = excludedRefSets;
            }

            if (fieldAttribute != null)
            {
                if (!string.IsNullOrEmpty(fieldAttribute.MasterField))
                {
                    // MasterField is also separated by ';'; when it is empty, MasterFieldPath
                    // keeps whatever the factory gave it.
                    refField.MasterFieldPath = fieldAttribute.MasterField.Split(new char[] { ';' });
                }

                refField.GlobalRefer = fieldAttribute.ForceRefPool;

                if (fieldAttribute.ForceReferToFirst)
                {
                    // With ForceReferToFirst the default is the number of prepend items as text.
                    // For example, two prepend items give "2", and no PrependStrings gives "0".
                    refField.Default = string.IsNullOrEmpty(fieldAttribute.PrependStrings) ? "0" : ChoiceMapHelper<int>.GetInstance(_supportedMaxReleaseVer, _rfHandlerFactory).GetPrependItems(curPac, fieldAttribute.PrependStrings).Count.ToString(CultureInfo.InvariantCulture);
                }
                else
                {
                    refField.Default = string.IsNullOrEmpty(fieldAttribute.DefaultValue) ? "0" : fieldAttribute.DefaultValue;
                }

                refField.PrependKeyValueList = ChoiceMapHelper<int>.GetInstance(_supportedMaxReleaseVer, _rfHandlerFactory).GetPrependItems(curPac, fieldAttribute.PrependStrings);
                // The value is upper-cased; null, empty or any casing of "default" becomes
                // "DEFAULT", and "first" becomes "FIRST".
                refField.ResetReferenceTo = string.IsNullOrEmpty(fieldAttribute.ResetReferenceTo) || fieldAttribute.ResetReferenceTo.ToUpperInvariant() == "DEFAULT" ? "DEFAULT" : fieldAttribute.ResetReferenceTo.ToUpperInvariant();
            }
            return refField;
        }

        private List<string> ExculdeNotSupporttedVersionSet(ISet parentSet, string[] originalRefSetName)
        {
            List<string> validRefSetName = new List<string>();
            //substract the unsupported set in current release.
            foreach (var setName in originalRefSetName)
            {
                // A set name is kept when any family's original version for it is at or below that
                // family's cached maximum. The break stops the name being added again for a second
                // family, and names with no version data are dropped.
                foreach (var item in OriginalVersionUtility.GetRecsetOriginalVerion(curPac, parentSet.ResideProductFamily, setName))
                {
                    BLVersion maxSupporttedVer = SupporttedVersionCache.GetMaxSupporttedVer(item.Key);
                    if (new BLVersion(item.Value) <= maxSupporttedVer)
                    {
                        validRefSetName.Add(setName);
                        break;
                    }
                }
            }

            return validRefSetName;
        }
    }
}
