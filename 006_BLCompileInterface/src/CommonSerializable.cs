using System.Collections.Generic;
using Pritatro.Common.Communication.Pba;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.Server.CommonDBConstants;
namespace BL.Compile.Interface
{
    public class ResultOfExportPBA
    {
        public PbaObject PbaObject { get; set; }

        /// <summary>
        /// Determines if have invalid fields!
        /// </summary>
        public bool HasInvalidFields { get; set; }
        
        /// <summary>
        /// Determines the BL Document, normally it is for local data using. From the view of same SW version!
        /// we can backup all the FEE using features, i.e. reservation, copy/cut/paste
        /// </summary>
        public BL.Core.Interface.IBLDocument BLDocument { get; set; }
    }

    public class ResultOfExportXML
    {
        /// <summary>
        ///  Gets or sets the XML object.
        /// </summary>
        /// <value>The XML object.</value>
        public System.Xml.XmlDocument XmlObject { get; set; }

        /// <summary>
        /// Determines if have invalid fields!
        /// </summary>
        public bool HasInvalidFields { get; set; }

        /// <summary>
        /// Determines the BL Document, normally it is for local data using. From the view of same SW version!
        /// we can backup all the FEE using features, i.e. reservation, copy/cut/paste
        /// </summary>
        public BL.Core.Interface.IBLDocument BLDocument { get; set; }
    }

    /// <summary>
    /// Passed is stored separately and is not derived from NoError, so the two can disagree unless
    /// set together.
    /// </summary>
    public class SpellCheckResult
    {
        /// <summary>
        /// Pass or not?
        /// </summary>
        public bool Passed { get; set; }

        /// <summary>
        /// Gets or sets the document of checked!
        /// </summary>
        public BL.Core.Interface.IBLDocument Document { get; set; }

        /// <summary>
        /// the added uuids by previous stage
        /// </summary>
        public List<string> ComplementRecordUuids { get; set; }

        /// <summary>
        /// Gets whether this document is complete, i.e. no errors inclued in the ResultItems!
        /// </summary>
        public bool NoError
        {
            get
            {
                // ResultItems must be set, or this throws NullReferenceException. An empty list
                // counts as no error, and only ERROR level items make this false.
                return this.ResultItems.TrueForAll(s => s.MessageLevel != BL.Core.Interface.MessageLevel.ERROR);
            }
        }

        /// <summary>
        /// Gets or sets the spell check results for users to adjust!
        /// </summary>
        public List<BL.Core.Interface.CPSMessage> ResultItems { get; set; }
    }
}
