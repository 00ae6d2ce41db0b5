namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    /// <summary>
    /// What a clipboard XML document holds (CopyPasteUtility.DetectXmlContent).
    /// </summary>
    public enum XmlContentType
    {
        None,
        SingleCategory,
        SingleCollection,
        Configuration,
        CollectionXElement
    }
}
