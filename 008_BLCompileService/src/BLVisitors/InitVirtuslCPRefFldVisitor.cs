/*
 * Configures reference fields that have virtual metadata, filling the allowed reference set types,
 * the master field path and a prepended value list from the matching CPField entry. Lookup goes
 * through AddVirtualCPNodeVisitor.FindVirtualField, so only fields whose ProductFamily suits the
 * document are touched. The CompileManager supplies named value choice maps.
 */
using BL.Compile.Definitions;
using BL.Compile.Interface;
using BL.Compile.Metadata;
using BL.Core.Interface;
using BL.RFHooksInterfaces;
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace BL.Compile.Service.BLVisitors
{
    class InitVirtuslCPRefFldVisitor : Visitor
    {
        /// <summary>
        /// Separator for ReferSetName and MasterField; "A;B" splits into two entries.
        /// </summary>
        private const char RefSetNameSplitChar = ';';
        private readonly VirtualCPFieldMap virtualMap;
        private readonly CompileManager compileManager;

        internal InitVirtuslCPRefFldVisitor(VirtualCPFieldMap map, CompileManager _compileManager)
        {
            this.virtualMap = map;
            compileManager = _compileManager;
        }

        public override void VisitField(IField field)
        {
            if (field is IRefField)
            {
                CPField vFldMeta = AddVirtualCPNodeVisitor.FindVirtualField(this.virtualMap, field.RecSet, field.Name);
                if (vFldMeta != null)
                {
                    IRefField rf = field as IRefField;

                    // Each part goes through TrimSpaceForStringArray before the array is stored as
                    // the original list.
                    string[] refLstStr = vFldMeta.ReferSetName.Split(RefSetNameSplitChar).TrimSpaceForStringArray();
                    rf.AvaiRefSetTypeLstOriginal = refLstStr;
                    Loger.Debug("Ref field " + rf.FullName + " AvaiRefSetTypeLst= " + refLstStr.ToString());

                    // The master path and prepend list are left untouched when their metadata
                    // string is null or empty.
                    if (!string.IsNullOrEmpty(vFldMeta.MasterField))
                    {
                        rf.MasterFieldPath = vFldMeta.MasterField.Split(RefSetNameSplitChar).TrimSpaceForStringArray();
                        Loger.Debug("Ref field " + rf.FullName + " MasterFieldPath= " + vFldMeta.MasterField.ToString());
                    }

                    if (!string.IsNullOrEmpty(vFldMeta.PrependList))
                    {
                        // This exact name selects a single visible built-in dummy choice, keyed by
                        // the __ID_DUMMY_CHOICE__ entry, instead of a map from the CompileManager.
                        if (vFldMeta.PrependList == "Default_Virtual_CP_RefField_Lov")
                        {
                            var noneChoice = new ValueChoiceInfo()
                            {
                                Name = BL.Compile.Interface.Default_Virtual_CP_RefField_Lov.__ID_DUMMY_CHOICE__.Key,
                                Visibility = true
                            };

                            var noneChoiceKVPair = new KeyValuePair<int, ValueChoiceInfo>(
                                BL.Compile.Interface.Default_Virtual_CP_RefField_Lov.__ID_DUMMY_CHOICE__.Value.Value, noneChoice);

                            rf.PrependKeyValueList = new List<KeyValuePair<int, ValueChoiceInfo>> {noneChoiceKVPair};
                        }
                        else
                        {
                            rf.PrependKeyValueList = compileManager.GetValueChoiceMap(vFldMeta.PrependList);
                        }

                        Loger.Debug("Ref field " + rf.FullName + " PrependKeyValueList= " + rf.PrependKeyValueList.ToString());
                    }
                }
            }
        }

        /// <summary>
        /// True only when both MaxNum and MaxPoolNum equal 1.
        /// </summary>
        private static bool IsTopLevelSingleInstanceRecSet(IRecSet recset)
        {
            return recset.MaxNum == 1 && recset.MaxPoolNum == 1;
        }
    }
}
