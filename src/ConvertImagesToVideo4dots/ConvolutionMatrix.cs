/*
 * Applies a 3×3 convolution kernel to a bitmap. ConvolutionMatrix holds the weights, a divisor and
 * a bias. ConvolutionHelper.Convolution3x3 reads every 3×3 neighbourhood of the source, computes a
 * weighted sum per colour channel, and writes the clamped result into a copy. The caller fills
 * Matrix (directly or through SetAll) and sets Factor and Offset before calling. Only a 3×3 window
 * is ever read, whatever MatrixSize holds.
 */
namespace ConvertImagesToVideo4dots
{
    public class ConvolutionMatrix
	{
		/// <summary>
		/// Weights are indexed [column, row]: Convolution3x3 pairs Matrix[i, j] with the pixel at
		/// (x + i, y + j).
		/// </summary>
		public double[,] Matrix;
		public int MatrixSize = 3;
		/// <summary>
		/// Each weighted sum is divided by Factor and then Offset is added. For example, all
		/// weights 1, Factor 9 and Offset 0 give the plain mean of the nine pixels. The default
		/// Offset of 1 lifts every channel by one.
		/// </summary>
		public double Factor = 1;
		public double Offset = 1;

		/// <summary>
		/// Allocates a size×size array of zero weights. Convolution3x3 indexes 0 to 2, so a size
		/// below 3 makes it throw IndexOutOfRangeException.
		/// </summary>
		public ConvolutionMatrix(int size)
		{
			MatrixSize = size;
			Matrix = new double[size,size];
		}

		

		public void SetAll(double value)
		{
			for (int i = 0; i < MatrixSize; ++i) {
				for (int j = 0; j < MatrixSize; ++j) {
					Matrix[i,j] = value;
				}
			}
		}
	}

    public class ConvolutionHelper
    {
        public ConvolutionHelper()
        {

        }

        public static System.Drawing.Bitmap Convolution3x3(System.Drawing.Bitmap b, ConvolutionMatrix m)
        {
            // The output starts as a clone, so the one-pixel border that is never written keeps
            // its original colours. Reading from b rather than newBitmap keeps already filtered
            // values out of later windows.
            System.Drawing.Bitmap newBitmap = (System.Drawing.Bitmap)b.Clone();
            System.Drawing.Color[,] pixel = new System.Drawing.Color[3, 3];

            // The loops stop two pixels short so the window's far corner stays inside the image. A
            // bitmap narrower or shorter than 3 pixels skips the loops and comes back as an
            // unchanged copy.
            for (int y = 0; y < b.Height - 2; ++y)
            {
                for (int x = 0; x < b.Width - 2; ++x)
                {
                    pixel[0, 0] = b.GetPixel(x, y);
                    pixel[0, 1] = b.GetPixel(x, y + 1);
                    pixel[0, 2] = b.GetPixel(x, y + 2);
                    pixel[1, 0] = b.GetPixel(x + 1, y);
                    pixel[1, 1] = b.GetPixel(x + 1, y + 1);
                    pixel[1, 2] = b.GetPixel(x + 1, y + 2);
                    pixel[2, 0] = b.GetPixel(x + 2, y);
                    pixel[2, 1] = b.GetPixel(x + 2, y + 1);
                    pixel[2, 2] = b.GetPixel(x + 2, y + 2);

                    // Alpha is taken unfiltered from the centre pixel.
                    int a = pixel[1, 1].A;
                    // Worked case: red is 100 in all nine pixels, all weights are 1, Factor is 9
                    // and Offset is 1, giving 900 / 9 + 1 = 101.
                    int r = (int)((pixel[0, 0].R * m.Matrix[0, 0] +
                        pixel[1, 0].R * m.Matrix[1, 0] +
                        pixel[2, 0].R * m.Matrix[2, 0] +
                        pixel[0, 1].R * m.Matrix[0, 1] +
                        pixel[1, 1].R * m.Matrix[1, 1] +
                        pixel[2, 1].R * m.Matrix[2, 1] +
                        pixel[0, 2].R * m.Matrix[0, 2] +
                        pixel[1, 2].R * m.Matrix[1, 2] +
                        pixel[2, 2].R * m.Matrix[2, 2]) / m.Factor + m.Offset);

                    // The clamp runs after the cast truncates toward zero. A sharpening result of
                    // 300 becomes 255 and -20 becomes 0.
                    if (r < 0)
                        r = 0;
                    else if (r > 255)
                        r = 255;

                    int g = (int)((pixel[0, 0].G * m.Matrix[0, 0] +
                        pixel[1, 0].G * m.Matrix[1, 0] +
                        pixel[2, 0].G * m.Matrix[2, 0] +
                        pixel[0, 1].G * m.Matrix[0, 1] +
                        pixel[1, 1].G * m.Matrix[1, 1] +
                        pixel[2, 1].G * m.Matrix[2, 1] +
                        pixel[0, 2].G * m.Matrix[0, 2] +
                        pixel[1, 2].G * m.Matrix[1, 2] +
                        pixel[2, 2].G * m.Matrix[2, 2]) / m.Factor + m.Offset);

                    if (g < 0)
                        g = 0;
                    else if (g > 255)
                        g = 255;

                    int bb = (int)((pixel[0, 0].B * m.Matrix[0, 0] +
                        pixel[1, 0].B * m.Matrix[1, 0] +
                        pixel[2, 0].B * m.Matrix[2, 0] +
                        pixel[0, 1].B * m.Matrix[0, 1] +
                        pixel[1, 1].B * m.Matrix[1, 1] +
                        pixel[2, 1].B * m.Matrix[2, 1] +
                        pixel[0, 2].B * m.Matrix[0, 2] +
                        pixel[1, 2].B * m.Matrix[1, 2] +
                        pixel[2, 2].B * m.Matrix[2, 2]) / m.Factor + m.Offset);

                    if (bb < 0)
                        bb = 0;
                    else if (bb > 255)
                        bb = 255;

                    // The result lands on the window's centre pixel.
                    newBitmap.SetPixel(x + 1, y + 1, System.Drawing.Color.FromArgb(a, r, g, bb));
                }
            }
            return newBitmap;
        }
    }
}
