/*
 * Rule checks on what constraint methods may do. Each check looks at the running method info and
 * property, often read from a node's ConstraintManager, and reports a violation through
 * LogConsCheckingError, which throws in test mode and only warns otherwise. Many checks return
 * early when no method info is given, meaning the access is not from constraint logic. A counter
 * raised by EnableConsChecking and lowered by DisableConsChecking makes the access-value and
 * depends-set checks skip while it is negative. A separate switchable log gathers field names, and
 * a nested helper applies size limits to large-set dependencies.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using BL.Core.Interface;
using Pritatro.Common.LegacyCustomException;
using ConstraintAllowException = BL.Core.Interface.ConsExceptionType;


namespace BL.Core
{
    public class ConsChecking : IConsChecking
    {
        /// <summary>
        /// A set, so a field read twice is recorded once. It is cleared only when logging is
        /// switched on again.
        /// </summary>
        private readonly HashSet<string> _fieldList=new HashSet<string>();
        private bool _accessValueLog; //support log the value of BLField in IsApplicable
        /// <summary>
        /// Starts at 0, and the checks skip only when it is negative; for example, one
        /// DisableConsChecking from 0 gives -1 and suspends them.
        /// </summary>
        private int _consStatus;//if the value is larger than 0, it means the access is comes from Cons Method

        public void EnableAccessValueLog()
        {
            _accessValueLog = true;
            // Starting a new log discards the previous names, while DisableAccessValueLog keeps
            // them available to RetrieveLog.
            _fieldList.Clear();
        }

        public void DisableAccessValueLog()
        {
            _accessValueLog = false;
        }

        public void LogAccessValue(IField field)
        {
            if (_accessValueLog)
            {
                // Only the name is stored, so same-named fields on different nodes collapse into
                // one entry.
                _fieldList.Add(field.Name);
            }
        }

        public IList<string> RetrieveLog()
        {
            // Returns a new list in no guaranteed order, so callers can keep it while logging
            // continues.
            return _fieldList.ToList();
        }

        public void DisableConsChecking()
        {
            // The counter is not clamped, so calls must pair with EnableConsChecking; for example,
            // two disables and one enable leave -1.
            _consStatus--;
        }

        public void EnableConsChecking()
        {
            _consStatus++;
        }

        public void CheckIfAllowToAccessTopRecSet(BLNode node, string setName)
        {
            var methodInfo = node.ConManager.LastConsMethodInfo;
            
            if (methodInfo == null)
            {
                return;
            }
            // Methods at level L2 or below count as internal and are reported for reaching a top
            // set, while higher levels pass.
            if (methodInfo.ConstraintLevel <= ConstraintLevel.L2)
            {
                LogConsCheckingError.WriteConsCheckingError(node, CommonErrorCode.Constraint_CheckingError, 
                    FormattableString.Invariant($" [ConsChecking-BC1002] Method={methodInfo} is internal, but it access top recSet, shall use GetIntraTopSetRecord"));
            }
        }

        public void CheckIfAllowToAccessRecSetByAbsPath(BLNode node,string setName)
        {
            var methodInfo = node.ConManager.LastConsMethodInfo;
            
            if (methodInfo == null)
            {
                return;
            }

            // Names that either PathUtil test accepts are reported, so only names matching neither
            // pass.
            if (PathUtil.IsAbsPath(setName) || PathUtil.IsRelativePath(setName))
            {
                LogConsCheckingError.WriteConsCheckingError(node, CommonErrorCode.Constraint_CheckingError, FormattableString.Invariant($" [ConsChecking - BC2004] Method={methodInfo} tries to access recset by absolute path"));
            }
        }

        public void CheckIfAllowToDependsOnSelfMultipleTopRecords(INode checkNode, INode depNode, ConsMethodInfo consMethodInfo)
        {
            // Callers must pass a non-null method info, because the helper reads its level
            // directly.
            ConsCheckingTestUtility.CheckIfAllowToDependsOnSelfMultipleTopRecords(checkNode, depNode, consMethodInfo);
        }

        public void CheckIfAllowToCallListAllRefer(BLNode hostNode, ConsMethodInfo consMethodInfo, string consType)
        {
            if (consMethodInfo == null)
            {
                return;
            }
            // Only the PreCheck4SetValue property may call ListAllReferInSet, and any other
            // property of a running method is reported.
            if (consType == "PreCheck4SetValue")
            {
                return;
            }
            var errLog = FormattableString.Invariant($"[ConsChecking - 2032] Method {consMethodInfo} uses ListAllReferInSet.");
            LogConsCheckingError.WriteConsCheckingError(hostNode, CommonErrorCode.Constraint_CheckingError, errLog);
        }

        public void CheckIfAllowToRegisterForChange(BLNode node)
        {
            ConstraintManager cm = node.ConManager;

            // This passes only when a method is running for the ActiveValueSetter property; having
            // no running method is reported as well.
            if ((cm.LastConsMethodInfo != null) && (cm.LastConsMethodInfoCheckProperty == "ActiveValueSetter"))
            {
                return;
            }
            
            LogConsCheckingError.WriteConsCheckingError(node, CommonErrorCode.Constraint_CheckingError,
                "could only use this when access from active value Cons Logic");
        }

        public void CheckIfAllowToDependsOnSameTopSetTypeOtherInstance(INode checkNode, INode depNode, ConsMethodInfo consMethodInfo)
        {
            // Applies the same rule as CheckIfAllowToDependsOnSelfMultipleTopRecords through the
            // same helper.
            ConsCheckingTestUtility.CheckIfAllowToDependsOnSelfMultipleTopRecords(checkNode, depNode, consMethodInfo);
        }

        public void CheckIfAllowToDependsOnLargeSet(INode checkNode, IRecSet depRecSet, ConsMethodInfo consMethodInfo, string consProperty)
        {
            // No running method means no large-set rule applies.
            if (consMethodInfo == null)
            {
                return;
            }
            ConsCheckingTestUtility.CheckIfAllowToDependsOnLargeSet(checkNode, depRecSet, consMethodInfo, consProperty);
        }

        public void CheckIfAllowForceValueSetterBaseOnSelfValueOnly(ConsMethodInfo method, INode checkNode)
        {
            // Reports on every call, since no condition is evaluated here.
            LogConsCheckingError.WriteConsCheckingError(checkNode,
                CommonErrorCode.Constraint_CheckingError,
                FormattableString.Invariant($" [ConsChecking - BC2013] Method={method} value setter does nothing, M1: Add Pos, M2: Check if internal set, M3: Error "));
        }

        public void CheckIfAllowToAccessMVOApplicableProperty(ConsMethodInfo lastConsMethodInfo, string lastConsProperty, IFieldHelper blField)
        {
            // With no running method the access is reported as outside constraint logic, and the
            // document-mode check below still runs.
            if (lastConsMethodInfo == null)
                LogConsCheckingError.WriteConsCheckingError(blField, CommonErrorCode.Constraint_CheckingError,
                    "could only access from Cons Logic");
            else
            {
                // Reading from these five properties is reported, while other properties pass this
                // step.
                if (lastConsProperty == "Applicable" || lastConsProperty == "Default" ||
                    lastConsProperty == "Visible" || lastConsProperty == "ActiveValueSetter" ||
                    lastConsProperty == "PassiveValueSetter")
                {
                    LogConsCheckingError.WriteConsCheckingError(blField, CommonErrorCode.Constraint_CheckingError,                    
                        "could not access from non valid Cons Logic");
                }
                // Levels below MVOApplicable are also reported, so one call can log both errors.
                if (lastConsMethodInfo.ConstraintLevel < ConstraintLevel.MVOApplicable)
                {
                    LogConsCheckingError.WriteConsCheckingError(blField, CommonErrorCode.Constraint_CheckingError,
                        "must for MVO");
                }
            }
            // This is independent of the method: any access outside Compare mode is reported.
            if (blField.Document.DocMode != DocMode.Compare)
            {
                LogConsCheckingError.WriteConsCheckingError(blField, CommonErrorCode.Constraint_CheckingError,
                    "configuration with MVO only");
            }

            if (lastConsMethodInfo != null)
            {
                var lstApp = blField.ConApplicable;
                // A field with no applicable constraints has nothing to compare, so the check ends
                // here.
                if (lstApp.Count == 0)
                {
                    return;
                }
                var lstDep = lastConsMethodInfo.MustLstDepSets; //should not call this from Cons Method, since could not distinguish must or not
                // Every set that the field's applicable constraints must depend on has to be in
                // the caller's must-depend list. For example, if an applicable constraint must
                // depend on A and the caller lists only B, one error is logged for A.
                foreach (var conApp in lstApp)
                {
                    if (conApp.MustLstDepSets == null)
                    {
                        continue;
                    }
                    foreach (string setName in conApp.MustLstDepSets)
                    {
                        if (!lstDep.Any(T => T == setName))
                        {
                            LogConsCheckingError.WriteConsCheckingError(blField, CommonErrorCode.Constraint_CheckingError,
                                "Cons may not run");
                        }
                    }
                }
            }
        }

        public void CheckIfAllowToAccessFieldsValueByElementChecking(IField blField)
        {
            // A null document skips the document-based checks, but the default-node check still
            // runs.
            if (blField.Document != null)
            {
                if (blField.Document.IsStatusThatShallNotVisitMVODynamic)
                {
                    if (blField.IsMVODynamic)
                    {
                        LogConsCheckingError.WriteConsCheckingError(blField,
                            CommonErrorCode.Value_Access_Error,
                            "Shall not visit field whose IsMVODynamic is true. " + blField.Name);
                    }
                }
            }

            // blField must be a BLNode here, because the as-cast result is used directly; reading
            // a default node is logged with NoError_Error.
            if ((blField as BLNode).IsDefaultNode)
            {
                LogConsCheckingError.WriteConsCheckingError(blField, CommonErrorCode.NoError_Error,
                    "Access Default field's value");
            }
            
            if (blField.Document != null)
            {
                // While packing, a field whose IsPackPBAUsed is false is reported with its name,
                // original version, product line and codeplug version.
                if (blField.Document.IsPacking)
                {
                    if (!(blField as BLNode).IsPackPBAUsed)
                    {
                        LogConsCheckingError.WriteConsCheckingError(blField, CommonErrorCode.NoError_Error,
                            string.Format(CultureInfo.InvariantCulture,
                            "[Pack Converter Error] {0}: " +
                            "The OriginalVersion of this field is incorrect. " +
                            "OriginalVerion: {1}, ProductFamily: {2}, " +
                            "CodeplugVersion: {3}",
                            blField.Name, blField.OriginalVersion, blField.Document.ProductLine, blField.Document.CodeplugVersion));
                    }
                }
            }
        }

        public void CheckIfAllowToChangeFieldsValueByElementChecking(IField blField)
        {
            // ValueMask is checked only in edit mode, while the default-node and MVO-default
            // checks apply in every mode.
            if (blField.Document.IsEditMode)
            {
                if (blField.ConValueMask != null)
                {
                    LogConsCheckingError.WriteConsCheckingError(blField,CommonErrorCode.Value_Update_Error,
                        "Shall not set value for a field having ValueMask.");
                }
            }

            if ((blField as BLNode).IsDefaultNode)
            {
                LogConsCheckingError.WriteConsCheckingError(blField, CommonErrorCode.Value_Update_Error, "could not access value of default node");
            }

            if (blField.UseMVODefault)
            {
                LogConsCheckingError.WriteConsCheckingError(blField,
                    CommonErrorCode.Value_Access_Error,
                    "do not allow set value if fields is MVO Deafult");
            }

        }

        public void CheckIfAllowToAccessValueOfValueMaskField(IField blField, ConsMethodInfo lastConsMethodInfo)
        {
            // This is reported whenever IsVirtualOrRadioSpecific is false, even when no constraint
            // method is running.
            if (!blField.IsVirtualOrRadioSpecific)
            {
                LogConsCheckingError.WriteConsCheckingError(blField, CommonErrorCode.Constraint_CheckingError, "A field with ConValueMask shall be virtual and RadioSpeicifc.");
            }

            // Any running constraint method that reads such a field is also reported.
            if (lastConsMethodInfo != null)
            {
                LogConsCheckingError.WriteConsCheckingError(blField, CommonErrorCode.Constraint_CheckingError, "Constraint shall not visit value of a field who has ConValueMask.");
            }
        }

        public void checkIfAccessFromConsMethod(BLNode depNode, BLNode runNode, ConsMethodInfo mi, string property)
        {
            if (mi == null)
            {
                return;
            }
            // Every call made from within a constraint method is reported, and calls outside
            // constraint logic pass.
            LogConsCheckingError.WriteConsCheckingError(depNode,CommonErrorCode.Constraint_CheckingError,FormattableString.Invariant($" [ConsChecking-BC2004] Method={mi} tries to access {property}, this is not allowed from calling convention guidance"));
        }

        private void CheckIfAllowToAccessSelfValue(BLNode node)
        {
            var cm = node.ConManager; //Sometimes this index is not appropriate, because of Constraint Chaining
            var property = cm.LastConsMethodInfoCheckProperty;
            // Only the three Valid_ properties below are reported for reading the node's own
            // value, and other properties pass.
            if (property == "Valid_Record")
            {
                LogConsCheckingError.WriteConsCheckingError(node, CommonErrorCode.Constraint_CheckingError, FormattableString.Invariant($" [ConsChecking - BC1004] Major Error Method={cm.LastConsMethodInfo} tries to access to self value by {property}"));
            }
            else if (property == "Valid_PrependValue")
            {
                LogConsCheckingError.WriteConsCheckingError(node, CommonErrorCode.Constraint_CheckingError, FormattableString.Invariant($" [ConsChecking - BC1004] Major Error Method={cm.LastConsMethodInfo} tries to access to self value by access {property}"));
            }
            else if (property == "Valid_ItemValue")
            {
                LogConsCheckingError.WriteConsCheckingError(node, CommonErrorCode.Constraint_CheckingError, FormattableString.Invariant($" [ConsChecking] - BC1004 Major Error Method={cm.LastConsMethodInfo} tries to access to self value by access {property}"));
            }
        }

        public void CheckIfAllowToSendWarningMessage(BLNode hostNode, ConsMethodInfo mi, string property)
        {
            if (mi == null)
            {
                return;
            }
            if (property == "PreCheck4SetValue")
            {
                return;
            }
            // This is a flag test: the method passes whenever its exception type includes the
            // Warning bit, even when combined with other flags.
            if ((int)(mi.ConstraintExceptionType & ConstraintAllowException.Warning) ==
                (int)ConstraintAllowException.Warning)
            {
                return;
            }
            LogConsCheckingError.WriteConsCheckingError(hostNode,CommonErrorCode.Constraint_CheckingError,FormattableString.Invariant($" [ConsChecking - BC2024] Method={mi} tries to send warning message, host in {hostNode.FullRelPath}"));
        }

        public void CheckIfAllowToAccessValue(BLNode node, BLNode checkNode, ConsMethodInfo mi, string miProperty)
        {
            if (mi == null)
            {
                return;
            }

            // A negative counter means checking was disabled through DisableConsChecking, so the
            // access is not examined.
            if (_consStatus < 0)
            {
                //access from legacy code, not applicable
                return;
            }

            // A virtual or radio-specific field with a passive value setter may be read only by
            // itself unless the method carries AccessVirtualValueField. That allowance returns
            // early and also skips the MVO and self-value checks below.
            if(node.IsVirtualOrRadioSpecific && (node as IFieldHelper).ConPassiveValueSetter != null)
            {
                if ((mi.ConstraintExceptionType & ConstraintAllowException.AccessVirtualValueField) ==
                    ConstraintAllowException.AccessVirtualValueField)
                {
                    return;
                }
                // A read made by the field's own check node passes this step.
                if (checkNode != node)
                {
                    LogConsCheckingError.WriteConsCheckingError(checkNode,CommonErrorCode.Constraint_CheckingError,
                        FormattableString.Invariant($" [ConsChecking - BC2003] Method={node.ConManager.LastConsMethodInfo} tries to access virtual field which has value setter {node.FullRelPath}"));
                }
            }
            if ((node as IField).IsMVODynamic)
            {
                // MVO-dynamic fields read from either value setter property are reported.
                if ((miProperty == "PassiveValueSetter") ||
                    (miProperty == "ActiveValueSetter"))
                {
                    LogConsCheckingError.WriteConsCheckingError(checkNode, CommonErrorCode.Constraint_CheckingError,
                        FormattableString.Invariant($"[ConsChecking - BC2010], {node.FullRelPath} \r\n {node.ConManager.LastConsMethodInfo}"));
                }
            }
            
            // Self access goes on to the property-specific rules.
            if (node == checkNode)
            {
                CheckIfAllowToAccessSelfValue(node);
            }
        }

        public void CheckIfDependsSetCorrect(BLNode hostNode, BLNode checkNode, ConsCheckType consCheckType, ConsMethodInfo mi, string consProperty)
        {
            if (_consStatus < 0)
            {
                //access from legacy code, not applicable
                return;
            }
            if (mi == null)
            {
                return;
            }
            // An exempt method, or the ActiveValueSetter property below, skips every depends-set
            // rule.
            if ((int)(mi.ConstraintExceptionType & ConstraintAllowException.FlowThroughDependsSet) ==
                (int)ConstraintAllowException.FlowThroughDependsSet)
            {
                return;
            }
            if (consProperty == "ActiveValueSetter")
            {
                return;
            }
            // Internal methods, at L2 or below, may reach only embedded sets or nodes in the
            // host's own top record; proxy hosts skip the record test. Each report includes the
            // current stack trace.
            if (mi.ConstraintLevel <= ConstraintLevel.L2)
            {
                if (checkNode is IRecSet)
                {
                    if ((checkNode as IRecSet).RecSetType != SetType.Embeded)
                    {
                        var curStackTrace4Osd = new StackTrace(true);
                        LogConsCheckingError.WriteConsCheckingError(checkNode, CommonErrorCode.Constraint_CheckingError,
                            FormattableString.Invariant(
                                $" [ConsChecking - BC1007] Method={mi}  is not internal, : {hostNode.FullRelPath} depends on {checkNode.FullRelPath}, {curStackTrace4Osd}"));
                    }
                }
                else if (!(hostNode is BLProxyNode) && (hostNode.TopRecord != checkNode.TopRecord))
                {
                    var curStackTrace4Osd = new StackTrace(true);
                    LogConsCheckingError.WriteConsCheckingError(checkNode, CommonErrorCode.Constraint_CheckingError,FormattableString.Invariant($" [ConsChecking- BC1007] Method={mi} is not internal : {hostNode.FullRelPath} depends on {checkNode.FullRelPath}, {curStackTrace4Osd}"));
                }
            }
            else
            {
                // At higher levels, nodes within the host's own top set need no declared
                // dependency.
                if (hostNode.TopRecSet == checkNode.TopRecSet)
                    return;
                // The set to verify is the parent set for fields and records, or the node itself
                // when it is a set; any other node kind is a logic error.
                IRecSet refSet = null;
                if (checkNode is IField)
                {
                    refSet = checkNode.RecSet;
                }
                else if (checkNode is IRecSet)
                {
                    refSet = checkNode as IRecSet;
                }
                else if (checkNode is IRecord)
                {
                    refSet = checkNode.RecSet;
                }
                else
                {
                    throw new LegacyCommonException(CommonErrorCode.LogicError_Snh, "checkNode");
                }
                // An unnamed set is reported, and the declared-dependency test below still runs.
                if (string.IsNullOrEmpty(refSet.Name))
                {
                    LogConsCheckingError.WriteConsCheckingError(checkNode, CommonErrorCode.Constraint_CheckingError, FormattableString.Invariant($" [ConsChecking - BC2002] Method={mi} , : {checkNode.FullRelPath} depends set not detected"));
                }
                // Only sets missing from the method's declared dependencies reach the rules below.
                if (!mi.LstDepSets.Contains(refSet.Name))
                {
                    // Selection-record checks stop here without reporting.
                    if (consCheckType == ConsCheckType.SelRecord)
                    {
                        // SelRecord
                        // We only care 1) Record Field in Set, 2) recordset appear at the SelRecsetDynamic or FltSetDynamic
                        // if these two has been checked, maybe parent set is complex, only need to update the parent node, and dose not need to force to check OSD node
                        return;
                    }
                    // An embedded set can be excused through its parent's set P. If P is declared
                    // but not a must-dependency, it passes. If P is a must-dependency, it passes
                    // when the set has a positive minimum and existing records, for recset checks,
                    // or when the set already observes the field or record host.
                    if (refSet.RecSetType == SetType.Embeded)
                    {
                        var mySet = refSet.RecSet.Name;
                        if (mi.LstDepSets.Contains(mySet))
                        {
                            //ok it was intended for depends another embeded field, return directly
                            if (!mi.MustLstDepSets.Contains(mySet))
                            {
                                //Force to use MustDepends
                                return;
                            }
                            if (refSet.MinNum > 0 && refSet.TotalNum > 0)
                            {
                                //MinOccur
                                return;
                            }
                            if (consCheckType == ConsCheckType.RecSet)
                            {
                                return;
                            }
                            //TotalOccur
                            if ((consCheckType == ConsCheckType.Field) || consCheckType == ConsCheckType.Record)
                            {
                                if ((refSet as BLRecSet).IsNodeAlreadyObserved(hostNode))
                                {
                                    return;
                                }
                            }
                            if (consCheckType == ConsCheckType.RecSet)
                            {
                                if (refSet.TotalNum > 0)
                                {
                                    return;
                                }
                            }
                        }
                    }
                    // Anything not excused above is reported as a missing depended-on set.
                    LogConsCheckingError.WriteConsCheckingError(checkNode, CommonErrorCode.Constraint_CheckingError, FormattableString.Invariant($" [ConsChecking - BC2006] Method={mi} The refer set is missing, : {hostNode.FullRelPath} depends on {checkNode.FullRelPath}"));
                }
            }
        }

        public void CheckIfAllowToChangeValue(INode curNode, INode checkNode, ConsMethodInfo mi, string consMethodProperty)
        {
            if (mi == null)
            {
                return;
            }
            if (consMethodProperty == "PassiveValueSetter")
            {
                // For passive value setters, writing a node other than the bound one, compared by
                // relative path, needs the UpdateRelatedValue flag.
                if ((curNode.FullRelPath != checkNode.FullRelPath) && ((int)(mi.ConstraintExceptionType & ConstraintAllowException.UpdateRelatedValue) != (int)ConstraintAllowException.UpdateRelatedValue))
                {
                    LogConsCheckingError.WriteConsCheckingError(curNode, CommonErrorCode.Constraint_CheckingError, FormattableString.Invariant($" [ConsChecking - BC1006 ] Major Error Method={mi} is bound to {checkNode.FullRelPath}, but it updates the value of {curNode.FullRelPath}"));
                }
            }
        }

        /// <summary>
        /// Static rules with fixed set-size limits; each one reads the method info it is given
        /// without a null check.
        /// </summary>
        private static class ConsCheckingTestUtility
        {
            //Here we default sum set max num for a STop is 256
            private const int TsMaxNumEmbeddedSetOfSTopSet = 256;
            //Here we default sum set max num for an Embeded in MTop is 128
            private const int TsMaxNumEmbeddedSetOfMTopSet = 128;
            /// <summary>
            /// Limit for top sets, applied only in Compare mode.
            /// </summary>
            private const int TsMaxNumOfTopSet = 128;

            public static void CheckIfAllowToDependsOnSelfMultipleTopRecords(INode checkNode, INode depNode, ConsMethodInfo consMethodInfo)
            {
                // Two independent tests can both report: a level below L3, and the host's top set
                // missing from the declared dependencies.
                if (consMethodInfo.ConstraintLevel < ConstraintLevel.L3)
                {
                    var errLog = FormattableString.Invariant($"[ConsChechking - BC1010] {checkNode.FullRelPath} depends on self multiple top recSet {depNode.FullRelPath} by Cons {consMethodInfo}");
                    LogConsCheckingError.WriteConsCheckingError(checkNode, CommonErrorCode.Constraint_CheckingError, errLog);
                }

                if (!consMethodInfo.LstDepSets.Contains((checkNode as BLNode).TopRecSet.Name))
                {
                    var errLog = FormattableString.Invariant($"[ConsChechking - BC1010] {checkNode.FullRelPath} depends on self multiple top recSet {depNode.FullRelPath} by Cons {consMethodInfo}");
                    LogConsCheckingError.WriteConsCheckingError(checkNode, CommonErrorCode.Constraint_CheckingError, errLog);
                }
            }

            public static void CheckIfAllowToDependsOnLargeSet(INode checkNode, IRecSet depRecSet, ConsMethodInfo consMethodInfo, string consPro)
            {
                //special check that we allow object manager depends on the object set
				if ((checkNode is IRecSet) && (checkNode == depRecSet))
                {
                    //It is object Manger depends Object
                    return;
                }

                // Acceptable sizes or host positions pass first, then the MayDependsOnLargeSet
                // flag excuses the rest.
                if (CheckIfHostAndDependsOnLargeSet(checkNode, depRecSet))
                {
                    return;
                }

                if ((consMethodInfo.ConstraintExceptionType & 
                    ConstraintAllowException.MayDependsOnLargeSet) 
                    == ConstraintAllowException.MayDependsOnLargeSet)
                {
                    return;
                }

                
                // The message includes the depended set's MaxNumOriginal so it can be compared
                // with the limits.
                LogConsCheckingError.WriteConsCheckingError(checkNode,
                    CommonErrorCode.Constraint_CheckingError,
                    string.Format(CultureInfo.InvariantCulture, " [ConsChecking - BC2007] {0} depends on large set {1} {2} by constraints {3}, check if it is correct or maxnum property issue", checkNode.URIName(), depRecSet.URIName(), depRecSet.MaxNumOriginal, consMethodInfo));
                
            }
			
            /// <summary>
            /// True means the dependency is acceptable: the depended set is small, the host record
            /// directly owns it, the host is a top set, or the host sits in another set that is
            /// small.
            /// </summary>
            private static bool CheckIfHostAndDependsOnLargeSet(INode node, IRecSet recSet)
            {
                BLNode hostBLNode = node as BLNode;
                BLRecSet dependsRecSet = recSet as BLRecSet;

                if (CheckDependsRecSet(dependsRecSet))
                {
                    return true;
                }
                // A record that is the direct parent of the depended set passes.
                if ((hostBLNode is IRecord) && (hostBLNode == dependsRecSet.Parent))
                {
                    return true;
                }

                if (node is IRecSet hostRecSet)
                {
                    if (hostRecSet.RecSetType == SetType.TopMulti || hostRecSet.RecSetType == SetType.TopSingle)
                    {
                        return true;
                    }
                }

                IRecSet hostBLRecSet = hostBLNode.RecSet;
                // A host inside the large set itself is not excused by that same set's size.
                if (hostBLRecSet == dependsRecSet)
                {
                    return false;
                }
                if (CheckDependsRecSet(hostBLRecSet))
                {
                    return true;
                }
                return false;
            }

            private static bool CheckDependsRecSet(IRecSet recSet)
            {
                // The limit for an embedded set depends on its parent's set: 256 when that set's
                // original max is 1, otherwise 128. For example, an embedded set of 200 passes
                // under a single parent but fails under a multiple one.
                if (recSet.RecSetType == SetType.Embeded)
                {
                    if (recSet.Parent.RecSet.MaxNumOriginal == 1)
                    {
                        if (recSet.MaxNumOriginal > TsMaxNumEmbeddedSetOfSTopSet)
                        {
                            return false;
                        }
                    }
                    else
                    {
                        if (recSet.MaxNumOriginal > TsMaxNumEmbeddedSetOfMTopSet)
                        {
                            return false;
                        }
                    }
                }
                else
                {
                    //Top
                    var recSetDM = recSet.Document.DocMode;
                    // Top sets are limited to 128 only in Compare mode and pass in every other
                    // mode.
                    if (recSetDM == DocMode.Compare)
                    {
                        if (recSet.MaxNumOriginal > TsMaxNumOfTopSet)
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return true;
                    }
                }
                return true;
            }
        }

    }
}
