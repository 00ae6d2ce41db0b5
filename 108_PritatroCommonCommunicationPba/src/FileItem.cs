/*
 * Describes one file to transfer: its partition, path, size in bytes, optional content, URI and
 * name. Each of these maps to an XML attribute, except the content, which is an element. The
 * parameterless constructor, which XML deserialization needs, sets an empty path and leaves
 * content, URI and Name null.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;


namespace Pritatro.Common.Communication.Pba
{
    [Serializable]
    public class FileItem
    {
        [XmlAttribute("URI")]
        [OptionalField]
        public string URI;

        public FileItem()
        {
            PartionID = 0;
            FilePath = string.Empty;
            FileSize = 0;
            FileContent = null;
        }

        public FileItem(ushort partionID, string filePath, long fileSize, byte[] fileContent, string uri = null, string name = null)
        {
            PartionID = partionID;
            FilePath = filePath;
            FileSize = fileSize;
            FileContent = fileContent;
            URI = uri;
            Name = name;
        }

        [XmlAttribute("PartionID")]
        public ushort PartionID { get; set; }

        [XmlAttribute("SizeInBytes")]
        public long FileSize { get; set; }

        [XmlAttribute("Path")]
        public string FilePath { get; set; }

        [XmlElement("Content")]
        public byte[] FileContent { get; set; }

        [XmlAttribute("Name")]
        public string Name { get; set; }
    }
}
