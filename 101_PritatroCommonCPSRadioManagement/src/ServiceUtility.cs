using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using CommonUtility;
using CommonUtility.Utilities;
using Pritatro.CommonCPS.Server.EntityModel;
using CccProductFamily = Pritatro.Common.Communication.CommonUtil.ProductFamily;
using ProductFamily = Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily;

namespace Pritatro.CommonCPS.RadioManagement.SharedServices
{
    /// <summary>
    /// Static helpers shared by the services: MVO check, file base names, product family
    /// conversion, server file checks, the entity XML converters and (ServiceUtility.Packages.cs)
    /// the local package file lists.
    /// </summary>
    public static partial class ServiceUtility
    {
        /// <summary>
        /// A radio has an MVO once it carries a model number, the same rule as
        /// LocalServiceUtility.HasMVO for the UI model.
        /// </summary>
        public static bool HasMVO(Radio radio)
        {
            return !string.IsNullOrEmpty(radio.ModelNumber);
        }

        /// <summary>
        /// The file name without folder and extension, cut to maxLength characters.
        /// </summary>
        public static string GetFileBaseName(string filePath, int maxLength)
        {
            string baseName = Path.GetFileNameWithoutExtension(filePath);
            if (baseName.Length > maxLength)
            {
                baseName = baseName.Substring(0, maxLength);
            }
            return baseName;
        }

        /// <summary>
        /// Server product family to the family the device communication uses; families with no
        /// counterpart throw (ProductFamilyConverter).
        /// </summary>
        public static CccProductFamily ConvertProductFamily(ProductFamily productFamily)
        {
            return ProductFamilyConverter.ToCCCProduectFamily(productFamily);
        }

        /// <summary>
        /// True when the uuid is set and the server holds a file record for it.
        /// </summary>
        public static bool FileExist(IServerAccessor serverAccessor, Guid? fileUuid)
        {
            return fileUuid.HasValue && serverAccessor.GetFile(fileUuid.Value) != null;
        }

        /// <summary>
        /// True when every sub-firmware's file is on the server.
        /// </summary>
        public static bool FwSubFilesExist(IServerAccessor serverAccessor, IEnumerable<PCRFirmwareSub> firmwareSubs)
        {
            return firmwareSubs.All(sub => sub != null && FileExist(serverAccessor, sub.FileUuid));
        }

        /// <summary>
        /// XML text to an array of entities; null for empty text.
        /// </summary>
        public static T[] XMLToEntityCollections<T>(string xmlData)
        {
            return Serializer.XMLToEntityCollections<T>(xmlData);
        }

        /// <summary>
        /// An array of entities to XML text.
        /// </summary>
        public static string EntityCollectionsToXML<T>(T[] obj)
        {
            return Serializer.EntityCollectionsToXML<T>(obj);
        }
    }
}
