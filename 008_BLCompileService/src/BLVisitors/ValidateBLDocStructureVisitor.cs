/*
 * Checks each visited record and fails when the name of the record's parent set passes
 * CompileHelper.IsNotRootSet. Passed starts true and stays false after the first failure. Only
 * that first failing record is logged, as a warning on the "Exception_Logger" logger.
 */
using System;
using System.Linq;
using System.Text;

using System.Globalization;
using BL.Compile.Definitions;
using BL.Utility;

namespace BL.Compile.Service.BLVisitors
{
    /// <summary>
    /// Validate if the doc structure does not reuse record object. 
    /// </summary>
    class ValidateBLDocStructureVisitor : BL.Core.Interface.Visitor
    {
        internal ValidateBLDocStructureVisitor()
        {
            this.Passed = true;
        }

        internal bool Passed { get; set; }

        public override void VisitRecordHeader(BL.Core.Interface.IRecord set)
        {
            // Once Passed is false the whole block is skipped, so a second failing record neither
            // logs nor changes anything.
            if (CompileHelper.IsNotRootSet(set.Parent.Name) && Passed == true)
            {
                if (Passed)
                {
                    StringBuilder sb = new StringBuilder();
                    sb.AppendLine("ValidateBLDocStructureVisitor meet failed.");

                    // Try to log some more diagonosis information to locate the issue.
                    if (set != null && set.Parent != null && set.Document != null && set.Children != null
                        && (set.Parent as BL.Core.Interface.IRecSetInternal).DefRecord != null
                        && (set.Parent as BL.Core.Interface.IRecSetInternal).DefRecord.Children != null)
                    {
                        // Hash codes tell document and record instances apart in the log.
                        sb.AppendFormat(CultureInfo.InvariantCulture, "ValidateBLDocStructureVisitor meet failed. set.FullName {0}; set.Parent.Name {1}; Doc Hash: '{2}'; Record Hash: '{3}'.\n",
                            set.FullName, set.Parent.Name, set.Document.GetHashCode(), set.GetHashCode());
                        sb.AppendFormat(CultureInfo.InvariantCulture, "record has {0} children; record.parent.defRecord has {1} children.\n",
                            set.Children.Count(), (set.Parent as BL.Core.Interface.IRecSetInternal).DefRecord.Children.Count());
                    }
                    else
                    {
                        sb.AppendLine("There is a null object.");
                    }

                    string errMsg = sb.ToString();

                    var logger = BlLogManager.GetLogger("Exception_Logger");
                    logger.Warn(errMsg);
                }
                this.Passed = false;
            }
        }
    }
}
