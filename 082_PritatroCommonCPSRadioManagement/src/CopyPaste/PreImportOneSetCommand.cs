namespace Pritatro.CommonCPS.RadioManagement.Command.CopyPaste
{
    using Pritatro.CommonCPS.RadioManagement.UIModels;

    /// <summary>
    /// Adds one set for a record imported from a file. As for a paste, the set type comes from the
    /// record and a full single-instance category is replaced without asking; there is no copied
    /// set to choose from, so a new set is added.
    /// </summary>
    internal class PreImportOneSetCommand : PrePasteOneSetCommand
    {
        protected override void SelectAndAddSets(AddSetsContext context)
        {
            new AddOneSetCommand().Execute(context);
        }
    }
}
