/*
 * A plain record of one field's name, new and original values, and two change flags, with no
 * change notification.
 */
namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    public class FieldInNewSetContext
    {

        public string FieldName { get; set; }
        public string NewValue { get; set; }
        public string OriginalValue { get; set; }
        public bool ChangedInUi { get; set; }
        public bool ChangedInBl { get; set; }
    }
}
