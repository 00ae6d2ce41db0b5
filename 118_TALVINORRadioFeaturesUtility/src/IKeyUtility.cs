namespace TALVINOR.RadioFeatures.Utility
{
    using BL.Core.Interface;
    using CommonUtility;
    using Pritatro.CommonCPS.Server.EntityModel;

    /// <summary>
    /// Loads and stores the privacy keys of a document; KeyUtil forwards to the current one.
    /// </summary>
    public interface IKeyUtility
    {
        PCRKeyData LoadKeysFromDocument(IBLDocument doc);
        void UpdateKeysInDocument(IBLDocument doc, PCRKeyData keys);
    }
}
