/*
 * Describes an image file by update file type and path, plus an optional component name, using the
 * inherited FilePath and FileType. The parameterless constructor gives Unknown type and null
 * values, and the two-argument constructor leaves ComponentName null.
 */
using System;
using System.Runtime.Serialization;

namespace Pritatro.Common.Communication.Pba
{
    [Serializable]
    [DataContract]
    public class AstroMemoryImage : RadioImage
    {
        [DataMember]
        public string ComponentName { get; set; }

        public AstroMemoryImage()
        {
            FilePath = null;
            FileType = UpdateFileType.Unknown;
            ComponentName = null;
        }

        public AstroMemoryImage(UpdateFileType fileType, string filePath, string componentName)
        {
            FilePath = filePath;
            FileType = fileType;
            ComponentName = componentName;
        }

        public AstroMemoryImage(UpdateFileType fileType, string filePath)
        {
            FilePath = filePath;
            FileType = fileType;
            ComponentName = null;
        }
    }
}
