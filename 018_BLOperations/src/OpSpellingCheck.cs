/*
 * Loads one radio's codeplug into a document, validates all of the document's nodes and passes the
 * document to the completion callback.
 */
using System.Collections.Generic;
using BL.Core.Interface;
using BL.Operations.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;

namespace BL.Operations
{
    internal class OpSpellingCheck:AbsBLOperations
    {
        private readonly IBLDocument AttachedConfiguration;
        private readonly KeyValuePair<Radio, Codeplug> emRadio;
        private readonly ProductFamily _productFamily;

        public OpSpellingCheck(IBLDocument document,KeyValuePair<Radio, Codeplug> emRadio,ProductFamily _productFamily)
        {
            this.AttachedConfiguration = document;
            this.emRadio = emRadio;
            this._productFamily = _productFamily;
        }

        public OpSpellingCheck(Configuration config, KeyValuePair<Radio, Codeplug> emRadio)
        {
            // This constructor opens the document from a configuration and leaves the product
            // family at its default value.
            AttachedConfiguration = OperationFactory.Instance.OpenConfiguration(config);
            this.emRadio = emRadio;
        }

        public override void Execute()
        {
            // Loading has to come before validation so that the radio's data is what gets
            // validated.
            RadioData_Operations.SingleInstance.LoadRadioIntoDocument(AttachedConfiguration, emRadio);
            AttachedConfiguration.ValidateAllNodes();
            OnOperationCompleted(AttachedConfiguration);
        }
    }
}
