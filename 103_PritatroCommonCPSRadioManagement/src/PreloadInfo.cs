/*
 * Two immutable records of strings fixed at construction. One is a set's type and name. The other
 * is a field's name together with the resource ID and control type used to show it. All properties
 * are get-only, so values never change after construction.
 */
namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    public class PreloadSetInfo
    {
        public PreloadSetInfo(string setType, string setName)
        {
            this.SetType = setType;
            this.SetName = setName;
        }

        public string SetType { get; }

        public string SetName { get; }
    }

    public class PreloadFieldInfo
    {
        public PreloadFieldInfo(string refFieldName, string uiResourceID, string uiControlType)
        {
            this.FieldName = refFieldName;
            this.ResourceID = uiResourceID;
            this.ControlType = uiControlType;
        }

        public string FieldName { get; }

        public string ResourceID { get; }

        public string ControlType { get; }
    }
}
