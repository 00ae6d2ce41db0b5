/*
 * Lists the operation kinds an OperationInfo can carry. The member name is printed in brackets at
 * the head of each performance caption, so renaming a member changes the logged text. No values
 * are given, so members number from zero in declaration order, and inserting one renumbers those
 * after it.
 */
namespace Pritatro.Common.LogUtility.PerformanceMeasurement
{
    /// <summary>
    /// Kind of a measured operation, written with each measurement.
    /// </summary>
    public enum OperationType
    {
        Automatic,
        Active,
        Blocking,
        ManualInput,
        MainOperation,
        BLL,
        BatchOp,
        Query,
        QueryEID,
        RetrieveObject,
        Radio,
        Import,
        ImportRadio,
        ImportVoiceAnnouncement,
        IOOperation,
        CLIRead,
        OPTYPE_READDEVICE,
        OPTYPE_WRITE,
        Clone,
        Update,
        Recovery,
        RecoverDeviceLicense,
        ActivateDeviceLicense,
        ActivateLicenses,
        OfflineActivateLicenses,
        SubmitLicense,
        ArchiveOpenArchive,
        ArchiveSave,
        CPS2_RADIO_FEATURE,
        NoReceivePercentage,
        PCMAllRadioFilter,
        RM_ConfigEditor,
        Op_AddRecords,
        AddSite,
        WindowOpen,
    }
}
