using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Pritatro.Common.Communication.Pba
{
    /// <summary>
    /// A file to flash into a radio and what it is.
    /// </summary>
    [Serializable]
    [DataContract]
    [XmlInclude(typeof(AstroMemoryImage))]
    [KnownType(typeof(AstroMemoryImage))]
    [XmlInclude(typeof(PcrMemoryImage))]
    [KnownType(typeof(PcrMemoryImage))]
    public class RadioImage
    {
        /// <summary>
        /// Kinds of radio files. Nothing shows the numbers, so they are numbered in order.
        /// </summary>
        public enum UpdateFileType
        {
            Unknown,
            APP,
            APP_2_SECONDARY,
            APP_MAIN,
            APP_UTILITIES,
            ApplicationImage,
            AstroBBF,
            AstroCodeplugV3,
            AstroComApp,
            AstroDsp,
            AstroGpsSat,
            BOOTLOADER,
            Build_CP_Num_Data,
            CFS,
            CODEPLUG_CODEPLUG,
            CODEPLUG_SECURITY,
            CODEPLUG_UCL,
            CONFIGURATION,
            CONTROL_HEAD,
            CPS_DEFAULT,
            CPS_DEFAULT_SEC,
            CPS_FW_APP_SEC_CFS,
            CPS_FW_TUNING,
            ChannelDBData,
            ChannelPdf,
            Codeplug_App,
            Codeplug_SecureApp,
            Codeplug_Tuning,
            CommonLayout,
            DATA_IMAGE,
            DTP_FIRMWARE,
            EFS2,
            EZBDataImage,
            EnrcyptionSettingPdf,
            FIRMWARE,
            FcsResource,
            ISHDBData,
            KERNEL,
            L3BOOTLOADER,
            Manufacturing,
            Marker,
            Mod_IsFile,
            Mod_IsIndexFile,
            Mod_SchBoot,
            Mod_SchDisp,
            Mod_SchLP,
            Mod_SchMain,
            Mod_SchSub,
            Mod_UT,
            PARTITION_TABLE,
            PSDT,
            ROOT_FILE_SYSTEM,
            ResetBootMark,
            ResetMemoryMark,
            SECURITY,
            SettingDBData,
            TUNINGDATA,
            UBI,
            UCL,
            UDP,
            UserSettings,
        }

        public RadioImage()
        {
        }

        /// <summary>
        /// An image of the given kind at the given path or file URI.
        /// </summary>
        public RadioImage(UpdateFileType fileType, string filePath)
        {
            FileType = fileType;
            FilePath = filePath;
        }

        [DataMember]
        public string FilePath { get; set; }

        [DataMember]
        public UpdateFileType FileType { get; set; }

        /// <summary>
        /// The file's content.
        /// </summary>
        [DataMember]
        public byte[] fileData { get; set; }

        /// <summary>
        /// The first image of the type in the list, or null.
        /// </summary>
        public static RadioImage GetImageFromList(List<RadioImage> images, UpdateFileType fileType)
        {
            return images.Find(image => image.FileType == fileType);
        }
    }

    /// <summary>
    /// The files of a firmware or software update.
    /// </summary>
    [Serializable]
    public class UpdateDeviceData
    {
        public List<RadioImage> MemoryImages { get; set; } = new List<RadioImage>();
    }
}
