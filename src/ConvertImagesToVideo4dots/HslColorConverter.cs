using System.Drawing;

namespace ConvertImagesToVideo4dots
{
    public static class HslColorConverter
    {
        public static Color HsvToColor(int hue, float saturation, float value)
        {
            HSLColor.RGB rgb = HSLColor.HSVToRGB(new HSLColor.HSV(hue, saturation, value));
            return Color.FromArgb(rgb.R, rgb.G, rgb.B);
        }
    }
}
