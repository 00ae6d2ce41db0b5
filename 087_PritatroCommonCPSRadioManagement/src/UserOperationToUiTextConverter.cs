/*
 * Converts a UserOperationType into the localized label for that action, taken from the Resources
 * class; a missing value or any operation without its own label falls back to the same selection
 * prompt, and converting back is unsupported.
 */
namespace Pritatro.CommonCPS.RadioManagement.Converters
{
    using Pritatro.CommonCPS.RadioManagement.UIModels;
    using Pritatro.CommonCPS.ResourceRepository;
    using System;
    using System.Globalization;
    using System.Windows.Data;

    /// <summary>
    /// User Operation to Ui text
    /// </summary>
    public class UserOperationToUiTextConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A null value means no operation has been chosen yet, so the prompt text is returned
            // instead of failing at the cast below.
            if (value == null)
            {
                return Resources.RMC_Action_Select;
            }

            UserOperationType logDescription = (UserOperationType)value;
            // Each case returns a resource string from the Resources class, mostly button labels;
            // for example, Clone returns the clone button label and Recovery returns the recover
            // button text.
            switch (logDescription)
            {
                case UserOperationType.Open:
                    return Resources.CPS2_Button_Label_Open;
                case UserOperationType.Read:
                    return Resources.CPS2_Button_Label_Read;
                case UserOperationType.Write:
                    return Resources.CPS2_Button_Label_Write;
                case UserOperationType.Clone:
                    return Resources.CPS2_Button_Label_Clone;
                case UserOperationType.WriteCloneBackward:
                    return Resources.CPS2_Button_Label_Write_Clone_Backward;
                case UserOperationType.Update:
                    return Resources.CPS2_Button_Label_Update;
                case UserOperationType.Recovery:
                    return Resources.Windows_RecoverButton;
                case UserOperationType.RegisterLicense:
                    return Resources.CPS2_Register_Device_Licenses_Title;
                case UserOperationType.Activate:
                    return Resources.CPS2_Action_Activate;
                case UserOperationType.ImportVoiceAnnmt:
                    return Resources.CPS2_Import_Voice_Announcement;
                case UserOperationType.SetLog:
                    return Resources.CPS2_LogSetting;
                case UserOperationType.Disclaimer:
                    return Resources.CPS2Lite_StartupDisclaimer;
                // Operations added to the enum without a case here show the selection prompt
                // instead of throwing.
                default:
                    return Resources.RMC_Action_Select;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Labels cannot be mapped back to operations, so any two-way binding through this
            // converter throws.
            throw new NotImplementedException();
        }
    }
}
