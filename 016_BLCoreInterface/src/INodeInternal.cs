namespace BL.Core.Interface
{
    /// <summary>
    /// What the business logic itself uses of a node beyond INode: its top record and set, the
    /// model tiering marks set while a document is built, and the brackets around an operation.
    /// </summary>
    public interface INodeInternal
    {
        IRecord TopRecord { get; }
        IRecSet TopRecSet { get; }
        bool IsCurDocumentUsed { get; }
        bool PossibleFamilyTieredOut { get; set; }
        bool IsPotentialMVOStaticTieredOut { get; set; }
        bool PossibleMVOTieredOutOnlyByOptions { get; set; }

        /// <summary>
        /// Starts validating the node's constraints once they are attached.
        /// </summary>
        void ValidateAllCons_Initialize();

        /// <summary>
        /// Returns true for the outermost operation; that value goes back to OperationalAction_End.
        /// </summary>
        bool OperationalAction_Start();
        void OperationalAction_End(bool actionStatus);
    }
}
