/*
 * Checks image filters on tiny hand-built bitmaps whose expected pixels can be worked out by hand.
 * The filters covered are convolution kernels, a zero hue and saturation shift, a 3x3 median, and
 * per-channel dilation and erosion. Each test builds its input with Filled, calls one static
 * filter entry point, and compares single pixels or whole rows with traced values.
 */
using System.Drawing;
using ConvertImagesToVideo4dots;
using Licensing;
using Xunit;

namespace ConvertImagesToVideo4dots.Tests
{
    public class EffectsTests
    {
        /// <summary>
        /// Builds a w by h bitmap of one colour, one SetPixel call per pixel, which is fast enough
        /// for the few dozen pixels used here.
        /// </summary>
        private static Bitmap Filled(int w, int h, Color c)
        {
            Bitmap b = new Bitmap(w, h);
            for (int y = 0; y < h; y++)
                for (int x = 0; x < w; x++) b.SetPixel(x, y, c);
            return b;
        }

        [Fact]
        public void ConvolutionRepeatsEdgePixelsClampsResultsAndReadsMatrixByRow()
        {
            // Sharpen [0 -1 0; -1 5 -1; 0 -1 0] on grey 100 with a 200 centre.
            Bitmap b = Filled(3, 3, Color.FromArgb(100, 100, 100));
            b.SetPixel(1, 1, Color.FromArgb(200, 200, 200));
            Bitmap r = Convolution.ConvolutionFilter<SharpenFilter>(b, new SharpenFilter());
            Assert.Equal(255, r.GetPixel(1, 1).R);   // 600 is limited to 255
            Assert.Equal(0, r.GetPixel(1, 0).G);     // 500 - 300 (itself above) - 200 = 0
            Assert.Equal(100, r.GetPixel(0, 0).B);   // every neighbour beyond the corner is the corner

            // Emboss45Degree [0 1 1; -1 0 1; -1 -1 0] + 128: the pixel left of a bright one reads
            // the weight at row 1, column 2 (+1); the one above reads row 2, column 1 (-1).
            b = Filled(5, 5, Color.Black);
            b.SetPixel(2, 2, Color.FromArgb(10, 10, 10));
            r = Convolution.ConvolutionFilter<Emboss45DegreeFilter>(b, new Emboss45DegreeFilter());
            // Pixel (1,2) meets the bright pixel at x offset +1, so 10 * 1 + 128 = 138. Pixel
            // (2,1) meets it at y offset +1, so 10 * -1 + 128 = 118.
            Assert.Equal(138, r.GetPixel(1, 2).R);
            Assert.Equal(118, r.GetPixel(2, 1).R);
            // The bright pixel is two steps away from (4,4), so every weight there multiplies
            // black and only the 128 offset is left.
            Assert.Equal(128, r.GetPixel(4, 4).R);
        }

        [Fact]
        public void HueShiftByNothingKeepsSaturatedColours()
        {
            Bitmap b = Filled(2, 1, Color.Red);
            b.SetPixel(1, 0, Color.Blue);
            // All three shift amounts are zero, so fully saturated primaries must come back with
            // the same ARGB value and any rounding in the colour round trip would show.
            ImageFilters.ShiftHueSaturationUnsafe(b, 0, 0, 0);
            Assert.Equal(Color.Red.ToArgb(), b.GetPixel(0, 0).ToArgb());
            Assert.Equal(Color.Blue.ToArgb(), b.GetPixel(1, 0).ToArgb());
        }

        [Fact]
        public void MedianKeepsATwoPixelBarAndDropsLonePixels()
        {
            Color back = Color.FromArgb(20, 120, 60), bar = Color.FromArgb(200, 40, 90);
            Bitmap b = Filled(8, 3, back);
            for (int y = 0; y < 3; y++) { b.SetPixel(4, y, bar); b.SetPixel(5, y, bar); }
            b.SetPixel(2, 1, Color.FromArgb(255, 0, 255));
            b.SetPixel(0, 0, Color.Black);   // the corner's window holds it 4 times of 9
            // A value held by at least 5 of the 9 window cells is the median. Each bar pixel's
            // window holds 6 bar values. The lone magenta pixel appears in a window once and the
            // corner black 4 times, so both revert to the background.
            Bitmap r = MedianFilters.MedianFilter(b, 3);
            for (int y = 0; y < 3; y++)
                for (int x = 0; x < 8; x++)
                    Assert.Equal((x == 4 || x == 5 ? bar : back).ToArgb(), r.GetPixel(x, y).ToArgb());
        }

        [Fact]
        public void DilationGrowsChosenChannelsAndErosionShrinksThemBack()
        {
            Bitmap b = Filled(5, 5, Color.Black);
            b.SetPixel(2, 2, Color.White);
            // Dilation over a 3x3 window with only the last channel flag set. The assertions show
            // that this flag picks red: the white pixel's red spreads to its eight neighbours,
            // unchosen channels keep their values, and pixels outside the window stay black.
            Bitmap d = MorphologyFilters.DilateAndErodeFilter(b, 3, MorphologyFilters.MorphologyType.Dilation, false, false, true);
            Assert.Equal(Color.FromArgb(255, 0, 0).ToArgb(), d.GetPixel(1, 3).ToArgb());   // red only
            Assert.Equal(Color.White.ToArgb(), d.GetPixel(2, 2).ToArgb());
            Assert.Equal(Color.Black.ToArgb(), d.GetPixel(0, 2).ToArgb());

            // Erosion on all channels keeps each channel's minimum over the window. At (2,2) red
            // is 255 across the grown square, but green and blue are 255 only at the centre, which
            // gives pure red. At (1,3) the window reaches black at column 0, so red drops to 0.
            Bitmap e = MorphologyFilters.DilateAndErodeFilter(d, 3, MorphologyFilters.MorphologyType.Erosion, true, true, true);
            Assert.Equal(Color.FromArgb(255, 0, 0).ToArgb(), e.GetPixel(2, 2).ToArgb());
            Assert.Equal(Color.Black.ToArgb(), e.GetPixel(1, 3).ToArgb());
        }
    }
}
