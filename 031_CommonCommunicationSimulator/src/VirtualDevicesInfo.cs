/*
 * Holds a list of LE systems, each with its PCRIPSystemInfo and the IDs of its devices, and stores
 * it as LESystemList.xml through DataContractSerializer. LoadFromFile returns null when the file
 * is absent; both loading and saving finish by reloading and resaving the file through
 * XmlDocument.
 */
using System;
using Pritatro.Common.Communication.CommonUtil;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml;
using System.Xml.Serialization;

namespace Common.Communication.Simulator
{
    [Serializable]
    public class LESystemDevicesInfo
    {
        /// <summary>
        /// XmlAttribute names only affect XmlSerializer; the DataContractSerializer used below
        /// ignores them and writes the fields of this Serializable type.
        /// </summary>
        [XmlAttribute("LE System")]
        public PCRIPSystemInfo LESystem;
        [XmlAttribute("Device ID List")]
        public List<string> DeviceIdList;

        public LESystemDevicesInfo()
        {
            LESystem = new PCRIPSystemInfo();
            DeviceIdList = new List<string>();
        }
    }

    [Serializable]
    public class VirtualLEDevices
    {
        /// <summary>
        /// DataContractSerializer reads and writes the fields of a Serializable type directly, so
        /// this readonly field is filled on load even though the constructor does not run then.
        /// </summary>
        private readonly List<LESystemDevicesInfo> _leSysDeviceList;

        public List<LESystemDevicesInfo> LESysDeviceList
        {
            get{ return _leSysDeviceList; }
        }

        public VirtualLEDevices()
        {
            _leSysDeviceList = new List<LESystemDevicesInfo>();
        }

        /// <summary>
        /// When there is no entry assembly, as when loaded from unmanaged code, the file sits in
        /// the folder named VirtualDeviceFolderName beside this assembly; otherwise it is in
        /// VRDefinitions.VirtualDeviceFolder.
        /// </summary>
        private static string GetFilePath()
        {
            var filePath = string.Empty;

            if (System.Reflection.Assembly.GetEntryAssembly() == null)
            {
                filePath = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location),
                    VRDefinitions.VirtualDeviceFolderName, "LESystemList.xml");
            }
            else
            {
                filePath = System.IO.Path.Combine(VRDefinitions.VirtualDeviceFolder, "LESystemList.xml");
            }

            return filePath;
        }

        public static VirtualLEDevices LoadFromFile()
        {
            var serializer = new DataContractSerializer(typeof(VirtualLEDevices));
            VirtualLEDevices deviceList = null;

            var filePath = GetFilePath();

            if (System.IO.File.Exists(filePath))
            {
                using (XmlReader peaReader = XmlReader.Create(filePath))
                using (XmlDictionaryReader xmlDictionaryReader = XmlDictionaryReader.CreateDictionaryReader(peaReader))
                {
                    // The as cast yields null when the file's root element does not deserialize to
                    // a VirtualLEDevices.
                    deviceList = serializer.ReadObject(xmlDictionaryReader) as VirtualLEDevices;
                }

                //Update file to UTF-8 w/ BOM.
                var xmlDoc = new System.Xml.XmlDocument();
                xmlDoc.Load(filePath);
                xmlDoc.Save(filePath);
            }

            return deviceList;
        }

        public void SaveToFile()
        {
            var serializer = new DataContractSerializer(typeof(VirtualLEDevices));
            var filePath = GetFilePath();
            // XmlWriter.Create overwrites an existing file at this path.
            using (XmlWriter writer = XmlWriter.Create(filePath))
            using (XmlDictionaryWriter xmlDictionaryWriter = XmlDictionaryWriter.CreateDictionaryWriter(writer))
            {
                serializer.WriteObject(xmlDictionaryWriter, this);
            }

            //Udate file to UTF-8 w/ BOM.
            var xmlDoc = new System.Xml.XmlDocument();
            xmlDoc.Load(filePath);
            xmlDoc.Save(filePath);
        }



    }
}
