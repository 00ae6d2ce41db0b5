namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    /// <summary>
    /// What is selected in the configuration editor for a copy or paste (see
    /// CopyPasteUtility.DetectSelectedItemsType and the copy/paste commands).
    /// </summary>
    public enum SelectedType
    {
        None,
        Configuration,
        SingleCategory,
        SingleSet,
        MultipleSets,
        MultipleCategories,
        Category,
        Group,
        Set,
        SetCategory,
        SetFields,
        Collection,
        CollectionField,
        SingleSetCategory,
        AllSetCategories
    }
}
