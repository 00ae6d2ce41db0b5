/*
 * Describes how one field appears in the UI: its name, a label, a number scale string, and either
 * a value converter or a type. Each of the three constructors fills a different subset, and
 * properties it does not set stay null.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Windows.Data;

namespace Pritatro.CommonCPS.RadioManagement.Global
{
    public class UIFieldInfo
    {
        public UIFieldInfo(string fieldName, string uiLable, string numberScale, IValueConverter fieldUIConverte = null)
        {
            FieldName = fieldName;
            UiLable = uiLable;
            NumberScale = numberScale;
            FieldUIConverter = fieldUIConverte;
        }

        public UIFieldInfo(string fieldName, string uiLable, string numberScale, Type fieldType)
        {
            FieldName = fieldName;
            UiLable = uiLable;
            NumberScale = numberScale;
            FieldType = fieldType;
        }

        public UIFieldInfo(List<string> fieldNameList, string uiLable, string numberScale, Type fieldType)
        {
            // FieldName takes the first list entry. A null or empty list leaves FieldName null,
            // while FieldNameList holds whatever was passed, null included.
            if (fieldNameList != null && fieldNameList.Any())
            {
                FieldName = fieldNameList[0];
            }
            FieldNameList = fieldNameList;  
            UiLable = uiLable;
            NumberScale = numberScale;
            FieldType = fieldType;
        }

        public string FieldName { get; set; }

        public string UiLable { get; set; }

        public string NumberScale { get; set; }

        public Type FieldType { get; set; }

        public List<string> FieldNameList { get; set; }

        public IValueConverter FieldUIConverter { get; set; }
    }
}
