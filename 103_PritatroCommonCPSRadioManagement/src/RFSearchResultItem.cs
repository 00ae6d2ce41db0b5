/*
 * Search hit for a field. It copies path details from an existing RfGuiPath and adds the field's
 * name, value and a virtual flag. With a null guiPath, the path members keep their defaults while
 * the name, value and flag are still set.
 */
using System;
using BL.Core.Interface;
using Pritatro.CommonCPS.RadioManagement.Global;


namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    public class RFSearchResultItem : RfGuiPath
    {
        public RFSearchResultItem(RfGuiPath guiPath, string fieldName, string fieldValue, bool isVirtual)
        {
            if (guiPath != null)
            {
                this.ArrayFieldPath = guiPath.ArrayFieldPath;

                this.OriginalBLFullPath = guiPath.OriginalBLFullPath;

                this.Type = guiPath.Type;

                this.Path = guiPath.Path;
            }

            // Set whether or not guiPath was null.
            this.IsVirtural = isVirtual;
            this.Name = fieldName;
            this.Value = fieldValue;
        }

        public string Name { get; }

        public string Value { get; }

        /// <summary>
        /// The only mutable member here; it starts false.
        /// </summary>
        public bool Visible { get; set; }

        public bool IsVirtural { get; }
    }
}
