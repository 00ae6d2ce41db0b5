/*
 * A named list of FileItems, serialized as repeated FileList elements. The parameterless
 * constructor leaves the list null, and the named constructor starts it empty.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Pritatro.Common.Communication.Pba
{
    [Serializable]
    public class FileSet
    {
        [XmlAttribute("Name")]
        public string Name { get; set; }

        [XmlElement("FileList")]
        public List<FileItem> FileItemsList { get; set; }   //Saving Files to be downloaded

        public FileSet()
        {
            FileItemsList = null;
            Name = null;
        }

        public FileSet(string name)
        {
            FileItemsList = new List<FileItem>();
            Name = name;
        }

    }
}
