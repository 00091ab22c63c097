/*
 * Makes grey, negative and sepia versions of a picture; each method makes one
 * ImageFilters.AdjustImage call, and the three calls differ only in which of three flags is set.
 */
using System.Drawing;
using Licensing;

namespace ConvertImagesToVideo4dots
{
    /// <summary>Whole-picture colour changes; each returns a new bitmap (ImageFilters' colour matrices).</summary>
    public static class ColorSpace
    {
        public static Bitmap Grayscale(Bitmap b)
        {
            // Of the sixteen arguments, only the three booleans vary between these methods: the
            // first is set here, the second in Negative and the third in Sepia.
            return ImageFilters.AdjustImage(b, 0, 0, 0, 0, 0, 0, 255, 0, 0, 0, true, false, false, 0, 0, 0);
        }

        public static Bitmap Negative(Bitmap b)
        {
            return ImageFilters.AdjustImage(b, 0, 0, 0, 0, 0, 0, 255, 0, 0, 0, false, true, false, 0, 0, 0);
        }

        public static Bitmap Sepia(Bitmap b)
        {
            return ImageFilters.AdjustImage(b, 0, 0, 0, 0, 0, 0, 255, 0, 0, 0, false, false, true, 0, 0, 0);
        }
    }
}
