/*
 * Converts one field at a time between its BL value and its CP value: Pack turns BL into CP, and
 * Unpack turns CP into BL. For each field it picks a converter: a customized one registered for
 * the document's product line, codeplug version, grandparent name and field name, or else a
 * standard one chosen by the field's interface type. Both directions first ask whether the field
 * exists in the CP data, using either the context's precomputed status dictionary or the CP layout
 * metadata. That answer, together with the converter's own NeedRunPack or NeedRunUnpack, decides
 * whether the converter runs. Unpack can re-enter itself when a converter asks for another field's
 * BL value, and the CompileContext's ConverterCallStack tracks that chain so that cycles are
 * refused and each field's edit restriction is put back afterwards. Every failure is logged and
 * leaves as a CommonException, a Cps2Exception or a wrapping LegacyCommonException.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using BL.Compile.Definitions;
using BL.Compile.Interface;
using BL.Compile.Interface.CPValue;
using BL.Compile.Interface.Converters;
using BL.Compile.Metadata;
using BL.Compile.Metadata.Service;
using BL.Compile.Service.Interface;
using BL.Compile.Service.Interface.Callback;
using BL.Core.Interface;
using Pritatro.Common.CustomException;
using Pritatro.Common.LegacyCustomException;

namespace BL.Compile.Service.Callback
{
    /// <summary>
    /// To convert CP and BL
    /// </summary>
    internal class ConverterExecutor : ICallbackExecutor<bool, IField>
    {
        /// <summary>
        /// Single shared instance used by both conversion visitors. The executor holds no per-call
        /// fields; the call stack and field statuses live in the CompileContext passed to each
        /// call.
        /// </summary>
        public static ConverterExecutor Instance { get; } = new ConverterExecutor();

        #region ICallbackExecutor<bool> Members

        /// <summary>
        /// Convert BL value to CP value
        /// </summary>
        /// <param name="field">Element.</param>
        /// <param name="cmpContext">The context information of compile process</param>
        public void Pack(IField field, CompileContext cmpContext)
        {
            try
            {
                // For a non-CPS programmable field this returns the basic converter wrapped in
                // ResetToDefalutConverter (see GetConverter).
                IBLValueConverter converter = GetConverter(field, CompileActivity.Pack);
                if (converter != null)
                {
                    try
                    {
                        // Runs when the field exists in the CP layout for the current entry, or
                        // when the converter itself asks to run. Otherwise the field is left as it
                        // is, with no error.
                        if ((IsCPField(field, cmpContext) || converter.NeedRunPack(field)))
                        {
                            converter.Pack(field);
                            // Checked straight after packing, so a standard ref field converter
                            // that produced something other than a ReferenceValue fails here and
                            // the error names the field.
                            ValidatePackedValue(field, converter);
                        }

                    }
                    catch (CommonException)
                    {
                        throw;
                    }
                    catch (Cps2Exception)
                    {
                        throw;
                    }
                    catch (Exception ex)
                    {
                        // CommonException and Cps2Exception pass through unchanged. Anything else
                        // is wrapped with CompileFailed and the field's full name, so the failing
                        // field shows in the message.
                        string msg = FormattableString.Invariant($"ConvertBL2CPVisitor Error: {field?.FullName}");
                        throw new LegacyCommonException(CommonErrorCode.CompileFailed, msg, ex);
                    }
                    
                }
                else
                {
                    // Neither library exception type, so the outer handler logs this and wraps it
                    // in a LegacyCommonException with CompileFailed.
                    throw new ArgumentNullException(nameof(field), string
                        .Format(System.Globalization.CultureInfo.InvariantCulture,
                            "cannot find converter for {0}",
                            field?.FullName));
                }
            }
            catch (CommonException ex)
            {
                // This outer handler is the single place Pack logs failures before they leave. The
                // two library exception types are rethrown as they are, and any other type is
                // wrapped with CompileFailed.
                Loger.Error(ex, "Pack Converter Exception");
                throw;
            }
            catch (Cps2Exception ex)
            {
                Loger.Error(ex, "Pack Converter Exception");
                throw;
            }
            catch (Exception e)
            {
                Loger.Error(e, "Pack Converter Exception");
                throw new LegacyCommonException(CommonErrorCode.CompileFailed, e);
            }
        }

        /// <summary>
        /// Convert CP value to BL value
        /// </summary>
        /// <param name="field">Element.</param>
        /// <param name="cmpContext">The context information of compile process</param>
        public void Unpack(IField field, CompileContext cmpContext)
        {
            try
            {
                IBLValueConverter converter = GetConverter(field, CompileActivity.Unpack);
                // Unpack needs the Init hook of AbstractBLValueConverter, which is called below to
                // give the converter access to other fields, so any other converter kind is
                // refused here.
                if (!(converter is AbstractBLValueConverter))
                {
                    throw new ArgumentException("converter must inherit from AbstractBLValueConverter");
                }

                if (converter != null)
                {
                    try
                    {
                        // Exist tells whether the field is present in the CP data; MustExist tells
                        // whether it is required there. Both come from the context dictionary when
                        // it is set, otherwise from the CP layout.
                        FieldStatus statusObj = this.CheckFieldExistence(field, cmpContext);
                        bool isCPField = statusObj.Exist;
                        bool fieldMustExist = statusObj.MustExist;

                        // #147200, if a NonCPS Element is existent in the record and has non empty value in the data table,
                        // the corresponding BL field should be set accordingly, regardless user's settings to it in the configuration pane.
                        if (isCPField && fieldMustExist && !field.IsNotCPSProgrammableField())
                        {
                            // For a required CPS programmable field that has no CP value, this
                            // either throws or returns false. When it returns false, Unpack exits
                            // and the field's BL value stays untouched.
                            if (!ValidateCPValue(field, statusObj.PartType, cmpContext))
                            {
                                return;
                            }
                        }

                        // A ref field with a standard converter that is absent from the CP data
                        // gets no conversion. ProcessSpecialFields only resets it if its value is
                        // the ChoiceNotFound key.
                        if (IsSpecialField(field, converter, isCPField))
                        {
                            Loger.Debug("Bypass converter for new version field: " + field.FullName);
                            this.ProcessSpecialFields(field);
                        }
                        else if (RequireExecuteUnpack(field, converter))
                        {
                            // Init gives the converter CalculateBLValueOfOtherField and the
                            // context, so during UnPack it can pull another field's value, which
                            // re-enters Unpack for that field. BeginUnpackField pushes this field
                            // and moves the document's edit restriction to it. The finally block
                            // pops the field and ends the restriction even if UnPack throws, which
                            // keeps the stack balanced for any outer field.
                            try
                            {
                                (converter as AbstractBLValueConverter).Init(this.CalculateBLValueOfOtherField, cmpContext);
                                this.BeginUnpackField(field, cmpContext);
                                converter.UnPack(field);
                            }
                            finally
                            {
                                this.EndUnpackField(field, cmpContext);
                            }

                            ValidateUnpackedValue(field);
                        }
                        else
                        {
                            // Reached when RequireExecuteUnpack says no, for example for a non-ref
                            // field whose CP value is CPValue.NotExist. The field keeps its
                            // current BL value.
                            Loger.Debug("Ignore unpack precheck for field", field?.FullName);
                        }
                    }
                    catch (CommonException)
                    {
                        throw;
                    }
                    catch (Cps2Exception)
                    {
                        throw;
                    }
                    catch (Exception ex)
                    {
                        string msg = FormattableString.Invariant($"ConvertCP2BLVisitor Error: {field?.FullName}");
                        throw new LegacyCommonException(CommonErrorCode.DecompileFailed, msg, ex);
                    }
                }
                else
                {
                    throw new ArgumentNullException(nameof(field), string
                        .Format(System.Globalization.CultureInfo.InvariantCulture,
                            "cannot find converter for {0}",
                            field?.FullName));
                }
            }
            catch (CommonException ex)
            {
                Loger.Error(ex, "Unpack Converter Exception");
                throw;
            }
            catch (Cps2Exception ex)
            {
                Loger.Error(ex, "Unpack Converter Exception");
                throw;
            }
            catch (Exception e)
            {
                Loger.Error(e, "Unpack Converter Exception");
                throw new LegacyCommonException(CommonErrorCode.DecompileFailed, e);
            }
        }

        #endregion

        #region ICallback Member

        /// <summary>
        /// Always true; the actual conversion work happens in Pack and Unpack.
        /// </summary>
        public bool Execute(IField element)
        {
            return true;
        }

        #endregion ICallback Member

        private IBLValueConverter GetConverter(IField field, CompileActivity activity)
        {
            IBLValueConverter converter = this.GetBasicConvert(field);
            // The wrapping applies only to Pack on a non-CPS programmable field. Unpack and CPS
            // fields get the basic converter unchanged.
            if (field.IsNotCPSProgrammableField() && activity == CompileActivity.Pack)
            {
                if (!converter.IsStandardConverter)
                {
                    Trace.WriteLine($"NonCPS Field Converter: {field.FullName} - {converter.GetType()}");
                }
                // The inner converter gets the logger before wrapping; the wrapper itself is given
                // it by the assignment below.
                converter.Loger = CallbackLoger.Instance;

                //For actions with N/C like Bundle to CPS, F&T to CPS, PageLayout to CPS, always revert back field value to default before setting the BL value
                converter = new ResetToDefalutConverter(converter);
            }

            converter.Loger = CallbackLoger.Instance;
            return converter;
        }
            
        private IBLValueConverter GetBasicConvert(IField field)
        {
            // A registered converter takes priority over the type-based defaults and keeps its own
            // IsStandardConverter value. Only the defaults below are marked standard, and that
            // flag later steers ValidatePackedValue, IsSpecialField and RequireExecuteUnpack.
            IBLValueConverter converter = this.GetCustomizedConverter(field);
            if (converter == null)
            {
                // The interface tests run in this order and the first match decides, so a field
                // that implements several of these interfaces gets the converter of the earliest
                // one.
                if (field is IBoolField)
                {
                    converter = new CPBoolConverter();
                }
                else if (field is IListField)
                {
                    converter = new CPListConverter();
                }
                else if (field is INumericField)
                {
                    converter = new CPNumericStepConverter();
                }
                else if (field is IStrField)
                {
                    converter = new CPStringConverter();
                }
                else if (field is IBinaryField)
                {
                    converter = new IgnorantConverter();
                }
                else if (field is IRefField)
                {
                    var keyValueList = (field as IRefField).PrependKeyValueList;
                    // A non-empty prepended list whose lookup for CP value 0 finds a real choice
                    // selects OneBaseRefFieldConverter. An empty list, or a lookup that returns
                    // the ChoiceNotFound key, selects BLRefFieldConverter.
                    if (keyValueList.Any() && keyValueList.FindStringValueByCPValue(0) !=
                        BlElementsConst.ChoiceNotFound.Key)
                        // #170064, some fields have 0 in prepending choice list - e.g. P25_Emergency_Alarm > Muting Time. Need special converter for such fields.
                    {
                        converter = new OneBaseRefFieldConverter();
                    }
                    else
                    {
                        converter = new BLRefFieldConverter();
                    }
                }
                else
                {
                    throw new ArgumentException(string.Format(System.Globalization.CultureInfo.InvariantCulture,
                        "Not supported BL type. {0}", field?.FullName));
                }

                converter.IsStandardConverter = true;
            }

            return converter;
        }

        private IBLValueConverter GetCustomizedConverter(IField field)
        {
            // The document's product line and codeplug version select the callback factory. The
            // converter is then looked up by the name of the field's grandparent plus the field's
            // own name.
            CallbackIdentifier cbID = new CallbackIdentifier()
            {
                ProductFamily = field.Document.ProductLine,
                CPVersion = field.Document.CodeplugVersion,
            };

            // A null result makes GetBasicConvert fall back to a standard converter.
            return CallbackFactorySingleton.Instance.GetCallbackFacotry(cbID.ProductFamily, cbID.CPVersion)
                                                    .GetConverterCallback()
                                                    .GetConverter(field.Parent.Parent.Name, field.Name, cbID);
        }

        /// <summary>
        /// Get the field info according to the restriction check the field's existance (don't exist, must exist or should exits)
        /// </summary>
        /// <param name="field">The BL field to check for existence.</param>
        /// <param name="cmpContext">CompileContext</param>
        /// <returns>The existence status of the field.</returns>
        private FieldStatus CheckFieldExistence(IField field, CompileContext cmpContext)
        {
            // When the context carries a status dictionary, it alone decides. The lookup uses only
            // the field name, and neither MVOEntry nor the CP layout service is consulted.
            if (cmpContext.DictFieldStatus != null)
            {
                if (cmpContext.DictFieldStatus.ContainsKey(field.Name))
                {
                    return cmpContext.DictFieldStatus[field.Name];
                }
                else
                {
                    // A name missing from the dictionary yields a new status whose only explicitly
                    // set member is PartType, set to Data.
                    return new FieldStatus() {PartType = PartitionType.Data};
                }
            }

            // Without the dictionary, the CP layout metadata is asked about this product line,
            // codeplug version, the context's current MVO entry ID string and the field name.
            var cp2blEntry = cmpContext.MVOEntry;

            return CompileMetadataServiceSingleton.Instance.CPLayout.CheckFieldExist(field.Document.ProductLine,
                                                                                     field.Document
                                                                                          .CodeplugVersion,
                                                                                     cp2blEntry.IDString,
                                                                                     field.Name);
        }

        private bool IsCPField(IField field, CompileContext cmpContext)
        {
            // Pack uses only the Exist part of the same lookup that Unpack performs.
            return CheckFieldExistence(field, cmpContext).Exist;
        }

        private bool ValidateCPValue(IField field, PartitionType partType, CompileContext cmpContext)
        {
            // It's a valid case that one CP field is not existing in the MVOEntry, just ignore this case.
            // CP file layout says partCount = 0 and partSize = 0
            // e.g. VHF PortableRFAmplifierPowerVoltage
            if (field.CPValue == null)
            {
                // The version whose support is checked depends on the partition. Security
                // partition fields use the context's SecurityPartitionVersion; all other fields
                // use the document's codeplug version.
                string cpVer;
                {
                    if (partType == PartitionType.Security)
                    {
                        cpVer = cmpContext.SecurityPartitionVersion;
                    }
                    else
                    {
                        cpVer = field.Document.CodeplugVersion;
                    }
                }
                
                // Throws only when the context asks for existence checks and that version is
                // supported. Otherwise it returns false so that Unpack quietly skips the field.
                if (cmpContext.CheckFieldExistence &&
                    CompileServiceSingleton.Instance.IsSupportedCPVersion(field.Document.ProductLine, cpVer))
                {
                    throw new ArgumentOutOfRangeException(nameof(field), string
                        .Format(System.Globalization.CultureInfo.InvariantCulture,
                            "cpvalue is null for cpfield {0}", field?.FullName));
                }
                else
                {
                    return false;
                }
            }

            return true;
        }

        private bool RequireExecuteUnpack(IField field, IBLValueConverter converter)
        {
            // With a CP value present, the unpack runs except for a non-ref field whose value is
            // CPValue.NotExist. Ref fields still run in that case.
            if (field.CPValue != null)
            {
                if ((field.CPValue == CPValue.NotExist) && !(field is IRefField))
                {
                    return false;
                }

                return true;
            }

            //For actions with N/C like Bundle to CPS and CPS2BL, for non-cp field, compile complaints ArgumentNullException...
            if (converter.IsStandardConverter)
            {
                return false;
            }

            // #21576664: BL ref field referring to NonCPS should always reset if there is no valid cp value.
            if (field.IsNotCPSProgrammableField())
            {
                return false;
            }

            // Reached only when the CP value is null, the converter is customized and the field is
            // CPS programmable; the converter's NeedRunUnpack makes the final call.
            return converter.NeedRunUnpack(field);
        }

           private void ValidatePackedValue(IField field, IBLValueConverter converter)
           {
               // Enhancement# 243635: Verify all possible converter cases are handled correctly. 
               if(field is IRefField)
               {
                   object cpValue = field.CPValue;
                   // Only standard converters are held to this rule. A customized converter on a
                   // ref field may pack a value of any type.
                   if (converter.IsStandardConverter && !(cpValue is ReferenceValue))
                   {
                       throw new LegacyCommonException("incorrect type of packed cp value for refer field "+field.FullName);
                   }
               }
           }
        private void ValidateUnpackedValue(IField field)
        {
        }

        private void ProcessSpecialFields(IField field)
        {
            if (field is IRefField)
            {
                // A ref field that still holds the ChoiceNotFound key is reset; any other value is
                // left in place.
                var value = (field as IRefField).Value;
                if (value == BlElementsConst.ChoiceNotFound.Key)
                {
                    field.Reset(true);
                }
            }
        }

        private bool IsSpecialField(IField field, IBLValueConverter converter, bool isCPField)
        {
            return !isCPField && converter.IsStandardConverter && field is IRefField;
        }

        #region begin/end UnpackField
        /// <summary>
        /// Begin to Unpack field.
        /// </summary>
        /// <param name="field"></param>
        private void BeginUnpackField(IField field, CompileContext cmpContext)
        {
            // Throws if this field is already on the stack, which stops converter cycles such as A
            // needing B needing A.
            AddField2ConverterCallStack(cmpContext.ConverterCallStack, field);
            // Ends whatever restriction is active, which is the outer field's when calls are
            // nested, before restricting edits to this field. The restriction therefore always
            // follows the field currently being unpacked.
            field.DocumentInternal.EndRestrictEdit();
            field.DocumentInternal.BeginRestrictEdit(field);
        }

        /// <summary>
        /// End to Unpack field.
        /// </summary>
        /// <param name="field"></param>
        private void EndUnpackField(IField field, CompileContext cmpContext)
        {
            // Ends the restriction and then pops the field. The outer field's restriction is
            // restored by CalculateBLValueOfOtherField, not here.
            field.DocumentInternal.EndRestrictEdit();
            RemoveFieldFromConverterCallStack(cmpContext.ConverterCallStack);
        }
        #endregion

        #region begin/end PackField
        /// <summary>
        /// Begin to pack field.
        /// </summary>
        /// <param name="field"></param>
        private void BeginPackField(IField field, bool needChangeValue)
        {
            if (needChangeValue)
            {
                field.DocumentInternal.BeginRestrictEdit(field);
            }
            else
            {
                field.Document.LockDocument();
            }
        }

        /// <summary>
        /// End to Pack field.
        /// </summary>
        /// <param name="field"></param>
        private void EndPackField(IField field, bool needChangeValue)
        {
            if (needChangeValue)
            {
                field.DocumentInternal.EndRestrictEdit();
            }
            else
            {
                field.Document.UnlockDocument();
            }
        }
        #endregion

        /// <summary>
        /// Get value of other ref field value
        /// </summary>
        /// <param name="field"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        private object CalculateBLValueOfOtherField(IField field, object context)
        {
            // Called from within a converter while another field is being unpacked. The context
            // arrives typed as object and is cast back to CompileContext.
            CompileContext cmpContext = context as CompileContext;
            // Unpacks the requested field first so that the value returned is its converted BL
            // value.
            this.Unpack(field, cmpContext);
            // Example: A's converter asks for B. The stack goes from [A] to [A, B] and back to
            // [A], so Peek yields A, and A's restriction, which was ended during B's unpack, is
            // restored before B's value is returned.
            var parentField = cmpContext.ConverterCallStack.Peek();
            field.DocumentInternal.BeginRestrictEdit(parentField);
            return field.GetFieldValue();
        }

        private void AddField2ConverterCallStack(Stack<IField> stack, IField field)
        {
            // Contains scans the whole stack, so a repeat anywhere in the chain is refused, not
            // only an immediate self-reference.
            if (stack.Contains(field))
            {
                throw new ArgumentOutOfRangeException(nameof(field), string
                    .Format(System.Globalization.CultureInfo.InvariantCulture,
                        "infinite loop for converter execution {0}", field?.FullName));
            }

            stack.Push(field);
        }

        private void RemoveFieldFromConverterCallStack(Stack<IField> stack)
        {
            // Matches the single push in BeginUnpackField. Because EndUnpackField runs in a
            // finally block, every push gets exactly one pop.
            stack.Pop();
        }

        private bool IsConverterNeedChangeValue(IBLValueConverter converter)
        {
            return converter is ResetToDefalutConverter;
        }
    }
}
