/*
 * Keeps a map from serial-number keys to a connection type and radio ID, stored as XML in
 * DeviceTypeList.xml in the virtual radios folder. LoadFromFile reads the map with a
 * DataContractSerializer. SaveToFile writes the current map with the same serializer and then
 * passes the file once through XmlDocument. Both methods get the path from GetFilePath, so they
 * read and write the same file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Xml;
using CommonUtil = Pritatro.Common.Communication.CommonUtil;

namespace Common.Communication.Simulator
{
    /// <summary>
    /// This is the value stored for each serial key. It is marked [Serializable] and has no data
    /// contract, so DataContractSerializer writes its fields.
    /// </summary>
    [Serializable]
    public class DeviceIDInfo
    {
        public CommonUtil.ConnectionType ConnType;
        public string RadioID;

        public DeviceIDInfo(CommonUtil.ConnectionType connType, string radioId)
        {
            ConnType = connType;
            RadioID = radioId;
        }
    }

    [Serializable]
    public class DeviceTypeMap
    {
        /// <summary>
        /// VirtualDeviceManager looks up keys here by a device's SerialNumber.
        /// </summary>
        public Dictionary<string, DeviceIDInfo> DeviceTypeList { get; set; }

        public DeviceTypeMap()
        {
            DeviceTypeList = new Dictionary<string, DeviceIDInfo>();
        }

        public static DeviceTypeMap LoadFromFile()
        {
            DataContractSerializer serializer = new DataContractSerializer(typeof(DeviceTypeMap));

            DeviceTypeMap retMap = null;

            var filePath = GetFilePath();
            if (File.Exists(filePath))
            {
                using (XmlReader reader = XmlReader.Create(filePath))
                {
                    using (XmlDictionaryReader dic = XmlDictionaryReader.CreateDictionaryReader(reader))
                    {
                        // A malformed file throws out of this method. VirtualDeviceManager.Init
                        // catches and logs that error.
                        retMap = serializer.ReadObject(dic) as DeviceTypeMap;
                    }
                }
            }

            // The result is null when the file does not exist.
            return retMap;
        }

        private static String GetFilePath()
        {
            string path = string.Empty;
            // With no entry assembly, the path is built beside the executing assembly, the same
            // fallback VRDefinitions.VirtualDeviceFolder uses.
            if (System.Reflection.Assembly.GetEntryAssembly() == null)
            {
                path = Path.Combine(Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location), VRDefinitions.VirtualDeviceFolderName, "DeviceTypeList.xml");
            }
            else
            {
                path = Path.Combine(VRDefinitions.VirtualDeviceFolder, "DeviceTypeList.xml");
            }
            return path;
        }


        public void SaveToFile()
        {
            //Serialize
            DataContractSerializer serializer = new DataContractSerializer(typeof(DeviceTypeMap));

            string filePath = GetFilePath();
            // XmlWriter.Create replaces any existing file, so every save writes the whole map.
            using (XmlWriter writer = XmlWriter.Create(filePath))
            {
                using (XmlDictionaryWriter dic = XmlDictionaryWriter.CreateDictionaryWriter(writer))
                {
                    serializer.WriteObject(dic, this);
                }
            }
            // Loading and saving through XmlDocument rewrites the serializer's output with
            // XmlDocument's default formatting. This only works after the writers above have been
            // disposed and the file is complete.
            var doc = new XmlDocument();            
            doc.Load(filePath);
            doc.Save(filePath);

        }
    }

}
