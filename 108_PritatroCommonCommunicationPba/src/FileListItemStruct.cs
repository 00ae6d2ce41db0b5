/*
 * Parses a packed file listing into entries of type, size and name. Each entry is a 5-byte header
 * followed by a UTF-8 name ended by a zero byte, and entries follow one another to the end of the
 * buffer.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Pritatro.Common.Communication.Pba
{
    public class FileListItemStruct
    {
        public enum TypeOfFile : byte
        {
            Unknown = 0x00,                    // Unknown File
            File = 0x01,                       // It's a file
            Directory = 0x02                   // It's a directory
        }

        public TypeOfFile FileType { get; set; }
        public int FileSize { get; set; }
        public string FileName { get; set; }

        public FileListItemStruct()
        {
            FileType = TypeOfFile.Unknown;
            FileSize = 0;
            FileName = "";
        }

        /// <summary>
        /// Example: the bytes 01 00 00 01 00 61 62 00 give a File of size 0x100 = 256 named "ab".
        /// The offset then moves 5 + 2 + 1 = 8, which ends the loop for an 8-byte buffer.
        /// </summary>
        public static List<FileListItemStruct> ParseTransferData(byte[] xferData)
        {
            if (xferData == null)
            {
                throw new ArgumentNullException();
            }

            List<FileListItemStruct> fileListItems = new List<FileListItemStruct>();

            int offset = 0;
            while (offset < xferData.Length)
            {
                FileListItemStruct fileListItem = new FileListItemStruct();

                fileListItem.FileType = (TypeOfFile)xferData[offset];
                // The four size bytes are read most significant first, shifting the sum left by 8
                // before adding each next byte.
                fileListItem.FileSize = xferData[offset + 1];
                fileListItem.FileSize = (fileListItem.FileSize << 8) + xferData[offset + 2];
                fileListItem.FileSize = (fileListItem.FileSize << 8) + xferData[offset + 3];
                fileListItem.FileSize = (fileListItem.FileSize << 8) + xferData[offset + 4];

                offset = offset + 5;   // There're 5 bytes indicating the file type and size.
                // The rest of the buffer is decoded as text and the name is cut at the first zero
                // character, so every entry must carry its terminator.
                byte[] filelistxferData = new byte[xferData.Length - offset];
                Array.Copy(xferData, offset, filelistxferData, 0, xferData.Length - offset);

                string str = Encoding.UTF8.GetString(filelistxferData);
                int index = str.IndexOf('\0');

                fileListItem.FileName = str.Substring(0, index);

                // The offset advances by the name's length in UTF-8 bytes, not characters, so
                // multi-byte names keep later entries aligned.
                int NameLength = Encoding.UTF8.GetBytes(fileListItem.FileName).Length;
                offset = offset + NameLength + 1;   // add 1 is for index of '\0'

                fileListItems.Add(fileListItem);
            }

            return fileListItems;
        }
    }
}
