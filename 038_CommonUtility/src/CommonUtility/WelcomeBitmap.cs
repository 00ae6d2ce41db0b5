using System;
using System.Drawing;
using System.Drawing.Imaging;

namespace CommonUtility
{
    /// <summary>
    /// Matches a welcome-screen bitmap against the display size and colour depth of each supported
    /// radio model.
    /// </summary>
    public static class WelcomeBitmap
    {
        private const int COLORLENGTH_1024 = 1024;
        private const int COLORLENGTH_0    = 0;
        private const int INT_8            = 8;
        private const int INT_240          = 240;
        private const int INT_320          = 320;
        private const int WIDTH_160        = 160;
        private const int WIDTH_132        = 132;
        private const int HEIGHT_72        = 72;
        private const int HEIGHT_90        = 90;
        private const int BITSPERPIXEL_1   = 1;
        private const int BITSPERPIXEL_16  = 16;

        /// <summary>
        /// Image model types that can match
        /// </summary>
        [Flags]
        public enum ImageModelTypes
        {
            /// <summary>
            /// Only one flag is ever assigned by this class, although the enum is marked as flags.
            /// </summary>
            NONE = 0x00,
            BELIZE   = 0x01,    // 132x90, PCR
            BELIZELK = 0x02,    // 132x72, PCR LK
            BALI     = 0x04,    // 160x72, Lex
            MALTA    = 0x08,    // 320x240, HM2250
            RAJANGFK = 0x10     // 240x320, HM2250
        }


        public struct WelcomeBitmapStruct
        {
            /// <summary>
            /// Whether the bitmap picture matches current radio model's requirement
            /// </summary>
            public bool MatchRadio;
            /// <summary>
            /// The image model type that can match
            /// </summary>
            public ImageModelTypes ImageModel;
            public PixelFormat ImagePixelFormat;
        }

        /// <summary>
        /// Tries each matcher in turn, so the first match wins. On no match, only ImageModel is
        /// reset, and MatchRadio and ImagePixelFormat keep their earlier values.
        /// </summary>
        public static void ImageMatchRadioModel(int bitsPerPixel, int colorLength,
            int width, int height,
            ref WelcomeBitmapStruct bitMap)
        {
            ImageModelTypes imageModelTypes;
            PixelFormat pixelFormat;
            // Each failing matcher sets its out values to NONE/Undefined, so the values a later
            // successful matcher writes are the ones used.
            if (IsBaliBelizeOrZambeziFK(bitsPerPixel, colorLength, width, height, out imageModelTypes, out pixelFormat)
            || IsBelizeLK(bitsPerPixel, colorLength, width, height, out imageModelTypes, out pixelFormat)
            || IsMaltaRajangFK(bitsPerPixel, colorLength, width, height, out imageModelTypes, out pixelFormat)
            )
            {
                bitMap.ImageModel = imageModelTypes;
                bitMap.ImagePixelFormat = pixelFormat;
                bitMap.MatchRadio = true;

            }
            else
            {
                bitMap.ImageModel = ImageModelTypes.NONE;
            }            
        }
        /// <summary>
        /// Check whether it is Bali, Belize or ZambeziFK image
        /// </summary>
        /// <param name="bitsPerPixel"></param>
        /// <param name="colorLength"></param>
        /// <param name="width"></param>
        /// <param name="height"></param>
        /// <param name="pixelFormat"></param>
        /// <returns></returns>
        private static bool IsBaliBelizeOrZambeziFK(int bitsPerPixel, int colorLength, 
            int width, int height, 
            out ImageModelTypes imageModelTypes,
            out PixelFormat pixelFormat)
        {
            // 8 bits per pixel and less then 1024 length of image color index table.
            if ((bitsPerPixel == INT_8 && colorLength <= COLORLENGTH_1024))
            {
                if ((width == WIDTH_160 && height == HEIGHT_72))
                {
                    imageModelTypes = ImageModelTypes.BALI;
                    pixelFormat = PixelFormat.Format8bppIndexed;
                    return true;
                }
                else if (width == WIDTH_132 && height == HEIGHT_90)
                {
                    imageModelTypes = ImageModelTypes.BELIZE;
                    pixelFormat = PixelFormat.Format8bppIndexed;
                    return true;
                }
            }
            imageModelTypes = ImageModelTypes.NONE;
            pixelFormat = PixelFormat.Undefined;
            return false;
        }
        /// <summary>
        /// Check whether it is Belize image
        /// </summary>
        /// <param name="bitsPerPixel"></param>
        /// <param name="colorLength"></param>
        /// <param name="width"></param>
        /// <param name="height"></param>
        /// <param name="pixelFormat"></param>
        /// <returns></returns>
        private static bool IsBelizeLK(int bitsPerPixel, int colorLength, int width, int height,
            out ImageModelTypes imageModelTypes,
            out PixelFormat pixelFormat)
        {
            // Belize LK image is black and white image, 1 bit per pixel
            if (width == WIDTH_132 && height == HEIGHT_72 && bitsPerPixel == BITSPERPIXEL_1 && colorLength == INT_8)
            {
                imageModelTypes = ImageModelTypes.BELIZELK;
                pixelFormat = PixelFormat.Format1bppIndexed;
                return true;
            }
            imageModelTypes = ImageModelTypes.NONE;
            pixelFormat = PixelFormat.Undefined;
            return false;
        }
        /// <summary>
        /// Check whether it is Malta or Rajang FK image
        /// </summary>
        /// <param name="bitsPerPixel"></param>
        /// <param name="colorLength"></param>
        /// <param name="width"></param>
        /// <param name="height"></param>
        /// <param name="pixelFormat"></param>
        /// <returns></returns>
        private static bool IsMaltaRajangFK(int bitsPerPixel, int colorLength, int width, int height,
            out ImageModelTypes imageModelTypes,
            out PixelFormat pixelFormat)
        {
            // 2 bytes color for every pixel without the palette.Malta & Rajang FK image.
            if ((bitsPerPixel == BITSPERPIXEL_16 && colorLength != COLORLENGTH_0))
            {
                if ((width == INT_320 && height == INT_240))
                {
                    imageModelTypes = ImageModelTypes.MALTA;
                    pixelFormat = PixelFormat.Format16bppRgb565;
                    return true;
                }
                else if (width == INT_240 && height == INT_320)
                {
                    imageModelTypes = ImageModelTypes.RAJANGFK;
                    pixelFormat = PixelFormat.Format16bppRgb565;
                    return true;
                }
            }
            imageModelTypes = ImageModelTypes.NONE;
            pixelFormat = PixelFormat.Undefined;
            return false;
        }
    }

}
