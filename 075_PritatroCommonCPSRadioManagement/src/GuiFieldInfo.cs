/*
 * Describes one GUI field's settings as a data contract; only properties marked DataMember are
 * serialized. The three number-editor flags are not serialized directly but travel packed into the
 * NumberScale string, which is built from them on write and split back into them on read.
 */
using System;
using System.CodeDom;
using System.Runtime.Serialization;

namespace Pritatro.CommonCPS.RadioManagement.ConfigManagement
{
    [DataContract]
    public class GuiFieldInfo
    {
        [DataMember]
        public string FieldName { get; set; }

        [DataMember]
        public string ParentFieldName { get; set; }

        [DataMember]
        public string ControlType { get; set; }

        [DataMember]
        public string UiResourceID { get; set; }

        [DataMember]
        public string UiLable { get; set; }

        [DataMember]
        public string UniqueUiName { get; set; }

        [DataMember]
        public string LocationResId { get; set; }

        [DataMember]
        public string GroupResId { get; set; }

        [DataMember]
        public string VisibleIn { get; set; }

        [DataMember]
        public string NumberScale
        {
            get
            {
                // Returns null only when all three flags are unset, so an untouched field writes
                // no scale; flags that are all false yield an empty string.
                if (ShowHexEditor == null && ShowDecimalEditor == null && ShowOctEditor == null)
                    return null;

                string scale = "";

                if (ShowHexEditor == true)
                {
                    scale += "ShowHexEditor";
                    // When hex is on and decimal is unset, decimal is added implicitly: hex true,
                    // others null gives "ShowHexEditor,ShowDecimalEditor".
                    if (ShowDecimalEditor == null)
                    {
                        scale += ",";
                        scale += "ShowDecimalEditor";
                    }
                }

                if (ShowOctEditor == true)
                {
                    scale += ",";
                    scale += "ShowOctEditor";

                    if (ShowDecimalEditor == null)
                    {
                        scale += ",";
                        scale += "ShowDecimalEditor";
                    }
                }

                if (ShowDecimalEditor == true)
                {
                    scale += ",";
                    scale += "ShowDecimalEditor";
                }

                // Strips the leading comma left when hex is off, e.g. only decimal true builds
                // ",ShowDecimalEditor" and returns "ShowDecimalEditor".
                scale = scale.Trim(',');
                return scale;
            }
            private set
            {
                // A null scale leaves the flags untouched (null); otherwise each flag becomes true
                // or false by exact token match.
                if (value == null)
                    return;

                string[] parts = value.Split(',');
                ShowHexEditor = Array.IndexOf(parts, "ShowHexEditor") >= 0;
                ShowDecimalEditor = Array.IndexOf(parts, "ShowDecimalEditor") >= 0;
                ShowOctEditor = Array.IndexOf(parts, "ShowOctEditor") >= 0;
            }
        }

        /// <summary>
        /// Not a DataMember, so these flags survive serialization only through NumberScale.
        /// </summary>
        public bool? ShowDecimalEditor { get; set; }

        public bool? ShowHexEditor { get; set; }

        public bool? ShowOctEditor { get; set; }

        /// <summary>
        /// These properties carry no DataMember attribute, so a data contract serializer skips
        /// them.
        /// </summary>
        public bool? IsStepIgnored { get; set; }

        public string HexMask { get; set; }

        public string Mask { get; set; }

        [DataMember]
        public bool? IsSortRequired { get; set; }

        public int? MaxLength { get; set; }

        public bool? UpperCaseOnly { get; set; }
        
        public bool? IsInGridEditingOnly { get; set; }

        public bool? IsShowingSetName { get; set; }
    }
}
