namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    /// <summary>
    /// Represents a class allows a relative field to access the UI path of another field in current category 
    /// The referring field is always looking for the specific set in the active category. 
    /// </summary>
    public class RefRelationSet
    {
        readonly string _selectedSetName;
        public RefRelationSet(Set selectedSet, string referFieldUIPath)
        {
            // selectedSet must not be null.
            _selectedSetName = selectedSet.Name;
            // The alias is read once here, so a later change to the Set's alias is not reflected.
            SelectedSetAliasName = selectedSet.Alias;
            ReferFieldUIPath = referFieldUIPath;
        }

        public string SelectedSetAliasName { get; }
        public string ReferFieldUIPath { get; }
    }
}
