using System;

namespace CommonUtility
{
    /// <summary>
    /// Parses a BMP held in memory into its header, the bytes between header and pixel data, and
    /// the pixel bytes.
    /// </summary>
    public class CustomBitmap
    {
        /// <summary>
        /// Infomation about BMP file
        /// </summary>
        public struct BMPHeader
        {
            /// <summary>
            /// Identifier
            /// </summary>
            public string Identifier { get; set; }
            /// <summary>
            /// FileSize
            /// </summary>
            public int FileSize { get; set; }
            /// <summary>
            /// BitMapDataOffset
            /// </summary>
            public int BitMapDataOffset { get; set; }
            /// <summary>
            /// BitMapHeaderSize
            /// </summary>
            public int BitMapHeaderSize { get; set; }
            /// <summary>
            /// Width
            /// </summary>
            public int Width { get; set; }
            /// <summary>
            /// Height
            /// </summary>
            public int Height { get; set; }
            /// <summary>
            /// Planes
            /// </summary>
            public short Planes { get; set; }
            /// <summary>
            /// BitsPerPixel
            /// </summary>
            public short BitsPerPixel { get; set; }
            /// <summary>
            /// Compression
            /// </summary>
            public int Compression { get; set; }
            /// <summary>
            ///  Bytes in the image itself
            /// </summary>
            public int BitMapDataSize { get; set; }
            /// <summary>
            ///  HResolution
            /// </summary>
            public int HResolution { get; set; }
            /// <summary>
            ///  VResolution
            /// </summary>
            public int VResolution { get; set; }
            /// <summary>
            ///  Colors
            /// </summary>
            public int Colors { get; set; }
            /// <summary>
            ///  ImportantColors
            /// </summary>
            public int ImportantColors { get; set; }
        }
        /// <summary>
        /// Image color palett
        /// </summary>
        public struct BMPPalette
        {
            /// <summary>
            ///  Color palette
            /// </summary>
            public byte[] Palette;
        }
        /// <summary>
        ///  BMP file data
        /// </summary>
        public struct BMPData
        {
            /// <summary>
            /// image color data
            /// </summary>
            public byte[] BitMapData;
        }
        /// <summary>
        /// Infomation about BMP file
        /// </summary>
        public struct BitmapStruct
        {
            public BMPHeader Header;
            public BMPPalette Palette;
            public BMPData Data;
        }
        

        /// <summary>
        /// Get top 2 bytes for check the file type. It should have 'BM'
        /// </summary>
        /// <param name="bytesFile"></param>
        /// <returns></returns>
        public bool ProcessBMP(ref BitmapStruct sbmp, byte[] bytesFile)
        {
            byte[] twoBytes = new byte[2];
            byte[] fourBytes = new byte[4];
            if (bytesFile.Length < 54)
            {
                return false;
            }
        //***********Header Information*******************
            // 0-1:BMP file identifier:2bytes
            twoBytes[0] = bytesFile[0];
            twoBytes[1] = bytesFile[1];
            sbmp.Header.Identifier = FromBytesToString(twoBytes);
            if (!sbmp.Header.Identifier.Equals("BM"))
            {
                return false;
            }
            // 2-5:Total file size:4bytes
            fourBytes[0] = bytesFile[2];
            fourBytes[1] = bytesFile[3];
            fourBytes[2] = bytesFile[4];
            fourBytes[3] = bytesFile[5];
            sbmp.Header.FileSize = FromBytesToInt32(fourBytes);
 
            // 10-13:Bitmap data block offset:4bytes
            fourBytes[0] = bytesFile[10];
            fourBytes[1] = bytesFile[11];
            fourBytes[2] = bytesFile[12];
            fourBytes[3] = bytesFile[13];
            sbmp.Header.BitMapDataOffset = FromBytesToInt32(fourBytes);
 
            // 14-17:Bitmap header size:4bytes
            fourBytes[0] = bytesFile[14];
            fourBytes[1] = bytesFile[15];
            fourBytes[2] = bytesFile[16];
            fourBytes[3] = bytesFile[17];
            sbmp.Header.BitMapHeaderSize = FromBytesToInt32(fourBytes);
 
            // 18-21:Width of the bitmap:4bytes
            fourBytes[0] = bytesFile[18];
            fourBytes[1] = bytesFile[19];
            fourBytes[2] = bytesFile[20];
            fourBytes[3] = bytesFile[21];
            sbmp.Header.Width = FromBytesToInt32(fourBytes);
            
            // 22-25:Height of the bitmap:4bytes
            fourBytes[0] = bytesFile[22];
            fourBytes[1] = bytesFile[23];
            fourBytes[2] = bytesFile[24];
            fourBytes[3] = bytesFile[25];
            sbmp.Header.Height = FromBytesToInt32(fourBytes);
            
            // 26-27:Number of color planes: 2bytes
            twoBytes[0] = bytesFile[26];
            twoBytes[1] = bytesFile[27];
            sbmp.Header.Planes = (short)FromBytesToInt32(twoBytes);
            
            // 28-29:Bits per pixels: 2bytes
            twoBytes[0] = bytesFile[28];
            twoBytes[1] = bytesFile[29];
            sbmp.Header.BitsPerPixel = (short)FromBytesToInt32(twoBytes);
            
            // 30-33:Compression:4bytes
            fourBytes[0] = bytesFile[30];
            fourBytes[1] = bytesFile[31];
            fourBytes[2] = bytesFile[32];
            fourBytes[3] = bytesFile[33];
            sbmp.Header.Compression = FromBytesToInt32(fourBytes);
            //34-37:Bytes in the image itself
            fourBytes[0] = bytesFile[34];
            fourBytes[1] = bytesFile[35];
            fourBytes[2] = bytesFile[36];
            fourBytes[3] = bytesFile[37];
            sbmp.Header.BitMapDataSize = FromBytesToInt32(fourBytes);
            //38-41: Horizontal resolution in pixel per meter
            fourBytes[0] = bytesFile[38];
            fourBytes[1] = bytesFile[39];
            fourBytes[2] = bytesFile[40];
            fourBytes[3] = bytesFile[41];
            sbmp.Header.HResolution = FromBytesToInt32(fourBytes);
            //42-45: Vertical resolution in pixel per meter
            fourBytes[0] = bytesFile[42];
            fourBytes[1] = bytesFile[43];
            fourBytes[2] = bytesFile[44];
            fourBytes[3] = bytesFile[45];
            sbmp.Header.VResolution = FromBytesToInt32(fourBytes);
            //46-49: Number of colors
            fourBytes[0] = bytesFile[46];
            fourBytes[1] = bytesFile[47];
            fourBytes[2] = bytesFile[48];
            fourBytes[3] = bytesFile[49];
            sbmp.Header.Colors = FromBytesToInt32(fourBytes);
            //50-53: Number of important colors
            fourBytes[0] = bytesFile[50];
            fourBytes[1] = bytesFile[51];
            fourBytes[2] = bytesFile[52];
            fourBytes[3] = bytesFile[53];
            sbmp.Header.ImportantColors = FromBytesToInt32(fourBytes);

            //***********************Get Palette*************************
            if (sbmp.Header.BitMapDataOffset < 54 || sbmp.Header.BitMapDataOffset > bytesFile.Length)
            {
                return false;
            }
            int check = 0;
            // Everything from byte 54 up to the data offset is kept as the palette. For example,
            // an offset of 1078 gives a 1024-byte palette, which is 256 four-byte entries.
            byte[] temp = new byte[sbmp.Header.BitMapDataOffset - 54];
            for (int jp = 54; jp < sbmp.Header.BitMapDataOffset; jp++)
            {
                temp[check] = bytesFile[jp];
                check++;
            }
            sbmp.Palette.Palette = temp;
            //**********************Get BitMap Data************************
            if (sbmp.Header.FileSize < sbmp.Header.BitMapDataOffset || sbmp.Header.FileSize > bytesFile.Length)
            {
                return false;
            }
            check = 0;
            temp = new byte[sbmp.Header.FileSize - sbmp.Header.BitMapDataOffset];
            for (int jp = sbmp.Header.BitMapDataOffset; jp < sbmp.Header.FileSize; jp++)
            {
                temp[check] = bytesFile[jp];
                check++;
            }
            sbmp.Data.BitMapData = temp;

            return true;
        }
        /// <summary>
        /// Convert 4 bytes to int32
        /// </summary>
        /// <param name="b"></param>
        /// <returns></returns>
        private int FromBytesToInt32(byte[] b)
        {
            int iNum = 0;
            int iExp = 0;
            for (int i = b.Length - 1; i >= 0; i--)
            {
                if (b[i] != 0)
                {
                    // Zero bytes are skipped, which only avoids the Math.Pow call; the sum is
                    // unchanged.
                    iExp = (int)Math.Pow(256, i);
                    iNum = iNum + b[i] * iExp;
                }
            }

            return iNum;
        }
        /// <summary>
        /// Convert bytes to string
        /// </summary>
        /// <param name="b"></param>
        /// <returns></returns>
        private string FromBytesToString(byte[] b)
        {
            string strTemp = string.Empty;
            for (int i = 0; i < b.Length; i++)
            {
                // Each byte becomes the char with the same code, so "BM" compares correctly.
                strTemp += Convert.ToChar(b[i]).ToString();
            }

            return strTemp;
        }
    }
}
