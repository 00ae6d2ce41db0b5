/*
 * Soft-light blends colors toward a fixed blend color one channel at a time, taking either packed
 * RGB integers or Color values.
 */
using System.Windows.Media;

namespace DevComponents.WpfEditors
{
    internal abstract class ColorFactory
    {
        public abstract Color GetColor(int color);
        public abstract Color GetColor(Color color);
    }

    internal class ColorBlendFactory:ColorFactory
    {
        private Color m_BlendColor;
        public ColorBlendFactory(Color blendColor)
        {
            m_BlendColor = blendColor;
        }

        public override Color GetColor(int rgb)
        {
            // -1 yields default(Color), all channels zero; other values are read as 0xRRGGBB with
            // alpha forced to 255, so 0x336699 blends R 51, G 102, B 153.
            if (rgb == -1) // transparent
                return new Color();
            return Color.FromArgb(255,
                SoftLight((rgb & 0x00ff0000) >> 16, m_BlendColor.R),
                SoftLight((rgb & 0x0000ff00) >> 8, m_BlendColor.G),
                SoftLight((rgb & 0x000000ff), m_BlendColor.B));
        }

        public override Color GetColor(Color c)
        {
            if(c.A==0)
                return c;
            return Color.FromArgb(c.A, SoftLight((int)c.R, (int)m_BlendColor.R), SoftLight((int)c.G,
            (int)m_BlendColor.G), SoftLight((int)c.B, (int)m_BlendColor.B));
        }

        /// <summary>
        /// Integer math truncates each division: a=128, b=128 gives i=64, screen term 255-63=192,
        /// then 64 + 128*(192-64)/255 = 64+64 = 128.
        /// </summary>
        internal static byte SoftLight(int a, int b)
        {
            int i = 0;
            i = (a * b) / 255;
            return (byte)(i + a * (255 - (((255 - a) * (255 - b)) / 255) - i) / 255);
        }
        internal static Color SoftLight(Color c, Color light)
        {
            return Color.FromArgb(c.A, SoftLight((int)c.R, (int)light.R), SoftLight((int)c.G,
            (int)light.G), SoftLight((int)c.B, (int)light.B));
        }
    }
}
