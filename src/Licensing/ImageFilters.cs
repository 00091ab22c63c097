using System;
using System.Linq;
using System.Drawing;
using ConvertImagesToVideo4dots;

namespace Licensing
{
    internal class ImageFilters
    {
        public ImageFilters()
        {
        }

        /// <summary>
        /// Change brightness, contrast, gamma and add tint colour of an image.
        /// </summary>
        /// <param name="image">The image being changed.</param>
        /// <param name="brightness">Brightness value of image.</param>
        /// <param name="contrast">Contrast value of image.</param>
        /// <param name="gamma">Gamma value of image.</param>
        /// <param name="red">Amount of red to apply tint by.</param>
        /// <param name="green">Amount of green to apply tint by.</param>
        /// <param name="blue">Amount of blue to apply tint by.</param>
        /// <param name="alpha">Alpha value between 0 and 255.</param>
        /// <param name="hue">Hue value between 0 and 360.</param>
        /// <param name="saturation">Saturation value between 0 and 100.</param>
        /// <param name="value">Value value between 0 and 100.</param>
        /// <param name="greyscale">Boolean for whether the image displays greyscale.</param>
        /// <param name="negative">Boolean for whether the image displays in negative colours.</param>
        /// <param name="sepia">Boolean for whether the image displays in sepia colours.</param>
        /// <param name="sharpness">Positive values sharpen the image, negative values soften it; the magnitude is the number of passes.</param>
        /// <param name="pixelatePasses">Number of pixelate passes to apply.</param>
        /// <param name="embossPasses">Number of emboss passes to apply.</param>
        /// <returns>Image passed in with brightness, contrast, gamma and tint changes applied to it.</returns>
        public static Bitmap AdjustImage(Bitmap image, int brightness, int contrast, int gamma, int red, int green, int blue, int alpha, int hue, int saturation, int value, bool greyscale, bool negative, bool sepia, int sharpness, int pixelatePasses, int embossPasses)
        {
            // Drawing reads from this copy, so the caller's bitmap is left as it was.
            image = (Bitmap)image.Clone();

            bool useTint = false;
            bool useHsv = false;

            useTint = red != 0 || green != 0 || blue != 0;
            useHsv = hue != 0 || saturation != 0 || value != 0;

            // image attributes
            float brightnessOffset = (1 + brightness / 100f);
            // Contrast 50 gives a scale of 1.5. Contrast -100 gives 0, which zeroes every colour
            // channel before the offset row is added.
            float contrastScale = (1 + contrast / 100f);
            float gammaValue = (1 + gamma / 100f);

            if (useHsv) // HSV adjust
            {
                // The HSV colour replaces the red, green, blue and alpha arguments, so the
                // explicit tint and alpha are ignored once any of hue, saturation or value is
                // non-zero.
                Color hsvColor = HslColorConverter.HsvToColor(hue, saturation / 100f, value / 100f);
                red = hsvColor.R;
                green = hsvColor.G;
                blue = hsvColor.B;
                alpha = hsvColor.A;
            }
            float redOffset = red / 255f;
            float greenOffset = green / 255f;
            float blueOffset = blue / 255f;
            // An alpha of 255 keeps the source alpha, and 0 makes every pixel transparent in the
            // result, which starts fully transparent.
            float alphaScale = alpha / 255f;

            // do image
            Bitmap result = new Bitmap(image.Width, image.Height);

            // After this line the offset is brightness / 100 in the matrix's 0..1 scale.
            // Brightness 50 adds 0.5, about 128 levels, to every channel.
            brightnessOffset--; // take away 1 because we don't need 1 added to the base number we generated

            if (brightness == 0) // no change intended for brightness
            {
                brightnessOffset = 0f;
            }

            if (contrast == 0) // no change intended for contrast
            {
                contrastScale = 1f;
            }

            if (gamma == 0) // no change intended for gamma
            {
                gammaValue = 1f;
            }

            //... matrix
            float[][] matrix = null;

            // In this branch the bottom row holds the tint offsets instead of brightnessOffset, so
            // brightness has no effect whenever a tint or HSV value is non-zero.
            if (useTint || useHsv)
            {
                // tint or hsv
                matrix = new float[][] 
                { 						
					new float[] {contrastScale, 0, 0, 0, 0},
					new float[] {0, contrastScale, 0, 0, 0},
					new float[] {0, 0, contrastScale, 0, 0},
					new float[] {0, 0, 0, alphaScale, 0},
					new float[] {redOffset, greenOffset, blueOffset, 0, 1}
				};
            }
            else
            {
                // normal
                matrix = new float[][] 
                { 						
					new float[] {contrastScale, 0, 0, 0, 0},
					new float[] {0, contrastScale, 0, 0, 0},
					new float[] {0, 0, contrastScale, 0, 0},
					new float[] {0, 0, 0, alphaScale, 0},
					new float[] {brightnessOffset, brightnessOffset, brightnessOffset, 0, 1}
				};
            }

            // Greyscale, sepia and negative each replace the whole matrix, so contrast, alpha,
            // tint and brightness are dropped and only gamma still applies. Greyscale wins over
            // sepia, and sepia over negative.
            if (greyscale) // greyscale
            {
                // Each column of weights sums to 1.0, so white stays white and black stays black.
                matrix = new float[][] 
                { 						
					new float[] {0.299f, 0.299f, 0.299f, 0, 0},
					new float[] {0.587f, 0.587f, 0.587f, 0, 0},
					new float[] {0.114f, 0.114f, 0.114f, 0, 0},
					new float[] {0, 0, 0, 1, 0},
					new float[] {0, 0, 0, 0, 1}
				};
            }
            else if (sepia) // sepia
            {
                // The column weights sum to about 1.351 for red, 1.203 for green and 0.937 for
                // blue, so after clamping white becomes roughly (255, 255, 239).
                matrix = new float[][]
				{
					new float[] {0.393f,0.349f,0.272f, 0.0f, 0.0f},
					new float[] {0.769f,0.686f,0.534f, 0.0f, 0.0f},
					new float[] {0.189f,0.168f,0.131f, 0.0f, 0.0f},
					new float[] {0.0f,  0.0f,  0.0f,   1.0f, 0.0f},
					new float[] {0.0f,  0.0f,  0.0f,   0.0f, 1.0f}
				};
            }
            else if (negative) // negative
            {
                // Each colour channel becomes 1 - c, so a channel at 0.2 ends at 0.8. Alpha is
                // kept.
                matrix = new float[][]
 					{
						new float[]{-1, 0, 0, 0, 0},
						new float[]{0, -1, 0, 0, 0},
						new float[]{0, 0, -1, 0, 0},
						new float[]{0, 0, 0, 1.0f, 0},
						new float[]{1, 1, 1, 0, 1}
					};
            }


            // create image attributes
            var attributes = new System.Drawing.Imaging.ImageAttributes();

            // set color matrix
            attributes.ClearColorMatrix();
            // Rows are the input red, green, blue, alpha and a constant 1, and columns are the
            // outputs. The last row is therefore a per-channel offset added in 0..1 units.
            attributes.SetColorMatrix(new System.Drawing.Imaging.ColorMatrix(matrix), System.Drawing.Imaging.ColorMatrixFlag.Default, System.Drawing.Imaging.ColorAdjustType.Bitmap);

            //...gamma
            attributes.SetGamma(gammaValue, System.Drawing.Imaging.ColorAdjustType.Bitmap);

            //...draw thumbnail
            System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(result);
            graphics.DrawImage(image, new System.Drawing.Rectangle(0, 0, image.Width, image.Height), 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, attributes);
            graphics.Dispose();
            attributes.Dispose();
            image.Dispose();

            // sharpen/soften
            if (sharpness > 0) // sharpen
            {
                // Each pass runs on the previous pass's output with centre weight 11, and the
                // number of passes is the magnitude of sharpness.
                while (sharpness > 0)
                {
                    using (Bitmap previous = result) result = SharpenEdges(11d, previous);
                    sharpness--;
                }
            }
            else if (sharpness < 0) // soften
            {
                while (sharpness < 0)
                {
                    using (Bitmap previous = result) result = SoftenEdges(5d, previous);
                    sharpness++;
                }
            }

            // emboss
            while (embossPasses > 0)
            {
                // Emboss runs after sharpening or softening, and pixelate runs last. Each step
                // works on the output of the one before, so reordering them changes the picture.
                using (Bitmap previous = result) result = ApplyEmboss(4d, previous);
                embossPasses--;
            }

            // pixelate
            while (pixelatePasses > 0)
            {
                // Each pass averages blocks of 4 pixels, and repeated passes work on the already
                // pixelated image.
                using (Bitmap previous = result) result = ApplyPixelate(previous, 4);
                pixelatePasses--;
            }

            return result;
        }

        /// <summary>
        /// A type of sharpening effect that allows a bump effect on image- this is subtle and most apparent when applied a large amount and the image is desaturated.
        /// </summary>
        /// <param name="amount">The weight of the centre pixel. Values above 8 sharpen the image.</param>
        /// <param name="image">The image to apply the image effect to.</param>
        /// <returns>The image with the effect applied.</returns>
        public static Bitmap SharpenEdges(double amount, Bitmap image)
		{
			//...matrix
			ConvolutionMatrix m = new ConvolutionMatrix(3);
			m.SetAll(1.0);
			m.Matrix[0, 0] = 0;
			m.Matrix[1, 0] = -2;
			m.Matrix[2, 0] = 0;
			m.Matrix[0, 1] = -2;
			m.Matrix[1, 1] = amount;
			m.Matrix[2, 1] = -2;
			m.Matrix[0, 2] = 0;
			m.Matrix[1, 2] = -2;
			m.Matrix[2, 2] = 0;
			// Factor equals the kernel's weight sum, amount - 8 (four -2 edge weights, zero
			// corners and the centre). Amount 11 gives 3, and amount 8 gives 0.
			m.Factor = amount - 8;

			return image = ConvertImagesToVideo4dots.ConvolutionHelper.Convolution3x3(image, m);
		}

        /// <summary>
        /// Softens an image by averaging each pixel with its neighbours.
        /// </summary>
        /// <param name="amount">The weight of the centre pixel. Higher values soften less.</param>
        /// <param name="image">The image to soften.</param>
        /// <returns>The image that has been softened.</returns>
        public static Bitmap SoftenEdges(double amount, Bitmap image)
		{
			//...matrix
			ConvolutionMatrix m = new ConvolutionMatrix(3);
			m.SetAll(1.0);
			m.Matrix[1, 1] = amount;
			// Factor is the weight sum, eight ones plus the centre. Amount 5 gives 13, so the
			// centre carries 5/13 of the total.
			m.Factor = amount + 8;

			return image = ConvertImagesToVideo4dots.ConvolutionHelper.Convolution3x3(image, m);
		}

        /// <summary>
        /// Blurs an image.
        /// </summary>
        /// <param name="amount">The amount of blur to apply.</param>
        /// <param name="image">The image to blur.</param>
        /// <returns>The image that has been blurred.</returns>
        public static Bitmap ApplyGaussianBlur(double amount, Bitmap image)
		{
			//...matrix
			ConvolutionMatrix m = new ConvolutionMatrix(3);
			m.SetAll(1.0);
			m.Matrix[0, 0] = amount / 4;
			m.Matrix[1, 0] = amount / 2;
			m.Matrix[2, 0] = amount / 4;
			m.Matrix[0, 1] = amount / 2;
			m.Matrix[1, 1] = amount;
			m.Matrix[2, 1] = amount / 2;
			m.Matrix[0, 2] = amount / 4;
			m.Matrix[1, 2] = amount / 2;
			m.Matrix[2, 2] = amount / 4;
			// The weights sum to 4 * amount, which Factor matches. Every weight and Factor scale
			// with amount, so their ratios stay the same for any non-zero amount.
			m.Factor = amount * 4;

			return image = ConvertImagesToVideo4dots.ConvolutionHelper.Convolution3x3(image, m);
		}

        /// <summary>
        /// Applies an emboss (shadow) effect to an image.
        /// </summary>
        /// <param name="amount">Amount of shadow to apply.</param>
        /// <param name="image">The image to shadow.</param>
        /// <returns>The image that has been shadowed.</returns>
        public static Bitmap ApplyEmboss(double amount, Bitmap image)
		{
			//...matrix
			ConvolutionMatrix m = new ConvolutionMatrix(3);
			m.SetAll(1.0);
			m.Matrix[0, 0] = -1;
			m.Matrix[1, 0] = 0;
			m.Matrix[2, 0] = -1;
			m.Matrix[0, 1] = 0;
			m.Matrix[1, 1] = amount;
			m.Matrix[2, 1] = 0;
			m.Matrix[0, 2] = -1;
			m.Matrix[1, 2] = 0;
			m.Matrix[2, 2] = -1;
			// The weights sum to amount - 4, which is zero at the amount 4 used by AdjustImage.
			// Factor stays 4 whatever amount is.
			m.Factor = 4;
			m.Offset = 127;

			return image = ConvertImagesToVideo4dots.ConvolutionHelper.Convolution3x3(image, m);
		}

        /// <summary>
        /// Sharpens an image with a 5x5 kernel.
        /// </summary>
        /// <param name="source">The image to sharpen.</param>
        /// <param name="passes">Any positive value applies the filter once.</param>
        /// <returns>The image that has been sharpened.</returns>
        public static Bitmap ApplyLaplacianEdges(Bitmap source, int passes)
        {
            Bitmap result = (Bitmap)source.Clone();
            int width = source.Width;
            int height = source.Height;
            // The weights sum to 16 (sixteen -1s, eight 2s and the centre 16) and factor is 1.0. A
            // flat area of level v therefore comes out as 16 * v, and any level above 15 reaches
            // the 255 clamp.
            double[,] kernel = new double[,]				
			{ 
				 { -1, -1, -1, -1, -1 }, 
                 { -1, 2, 2, 2, -1 }, 
                 { -1, 2, 16, 2, -1 }, 
                 { -1, 2, 2, 2, -1 }, 
                 { -1, -1, -1, -1, -1 } 
			};
            double factor = 1.0;
            double bias = 0;

            // Results go into this buffer and are copied back only after the whole pass. Every
            // pixel is therefore computed from the unsharpened values, not from neighbours already
            // changed.
            Color[,] colors = new System.Drawing.Color[source.Width, source.Height];

            // Locking as 24bpp gives three bytes per pixel in blue, green, red order, whatever the
            // bitmap's own format. Rows are Stride bytes apart, which may exceed 3 * width.
            System.Drawing.Imaging.BitmapData data = result.LockBits(new Rectangle(0, 0, width, height), System.Drawing.Imaging.ImageLockMode.ReadWrite, System.Drawing.Imaging.PixelFormat.Format24bppRgb);

            int byteCount = data.Stride * height;
            byte[] pixels = new byte[byteCount];

            //... copy pixel to values to the pixel array
            System.Runtime.InteropServices.Marshal.Copy(data.Scan0, pixels, 0, byteCount);
            int index;

            // convolution sharpening with rounding operations turned into ints for speed
            for (int pass = 0; pass < passes && pass < 1; pass++)
            {
                for (int x = 0; x < width; x++)
                {
                    for (int y = 0; y < height; y++)
                    {
                        double redSum = 0.0;
                        double greenSum = 0.0;
                        double blueSum = 0.0;

                        for (int kx = 0; kx < 5; kx++)
                        {
                            for (int ky = 0; ky < 5; ky++)
                            {
                                // Samples wrap around the edges, so pixels near one border are
                                // sharpened using pixels from the opposite border. For x = 0 and
                                // kx = 0 the sample column is width - 2.
                                int sampleX = (x - 2 + kx + width) % width;
                                int sampleY = (y - 2 + ky + height) % height;

                                index = (sampleY * data.Stride) + 3 * sampleX;

                                redSum += pixels[index + 2] * kernel[kx, ky];
                                greenSum += pixels[index + 1] * kernel[kx, ky];
                                blueSum += pixels[index + 0] * kernel[kx, ky];
                            }
                        }

                        // The cast truncates toward zero before clamping. Sums below 0 become 0,
                        // and sums above 255 become 255.
                        byte red = (byte)System.Math.Min(System.Math.Max((int)(factor * redSum + bias), 0), 255);
                        byte green = (byte)System.Math.Min(System.Math.Max((int)(factor * greenSum + bias), 0), 255);
                        byte blue = (byte)System.Math.Min(System.Math.Max((int)(factor * blueSum + bias), 0), 255);

                        // FromArgb with three values gives alpha 255; only red, green and blue are
                        // copied back below.
                        colors[x, y] = System.Drawing.Color.FromArgb(red, green, blue);
                    }
                }

                // copy values to the pixel array
                for (int x = 0; x < width; x++)
                {
                    for (int y = 0; y < height; y++)
                    {
                        index = (y * data.Stride) + 3 * x;

                        pixels[index + 2] = colors[x, y].R;
                        pixels[index + 1] = colors[x, y].G;
                        pixels[index + 0] = colors[x, y].B;
                    }
                }
            }

            // copy values to the image
            System.Runtime.InteropServices.Marshal.Copy(pixels, 0, data.Scan0, byteCount);
            result.UnlockBits(data);

            return result;
        }

        /// <summary>
        /// Smooths an image by averaging blocks of pixels.
        /// </summary>
        /// <param name="source">The image to pixelate.</param>
        /// <param name="blockSize">The size of the block of pixels that is averaged.</param>
        /// <returns>The pixelated image.</returns>
        public static Bitmap ApplyPixelate(Bitmap source, int blockSize)
        {
            Bitmap result = new Bitmap(source.Width, source.Height);
            Rectangle bounds = new Rectangle(0, 0, source.Width, source.Height);
            Graphics graphics = Graphics.FromImage(result);
            try
            {
                // The source is copied into a fresh bitmap so that GetPixel and SetPixel below
                // work on the copy and the source is never written.
                graphics.DrawImage(source, new Rectangle(0, 0, source.Width, source.Height), new Rectangle(0, 0, source.Width, source.Height), GraphicsUnit.Pixel);
            }
            finally
            {
                if (graphics != null) graphics.Dispose();
            }

            // x and y advance one pixel at a time, so blocks overlap and later blocks average
            // pixels that earlier blocks have already overwritten.
            for (int x = bounds.X; x < bounds.X + bounds.Width; x++)
            {
                for (int y = bounds.Y; y < bounds.Y + bounds.Height; y++)
                {
                    int red = 0, green = 0, blue = 0; int count = 0;
                    // Blocks at the right and bottom edges are cut short, and count shrinks with
                    // them.
                    for (int blockX = x; blockX < x + blockSize && blockX < source.Width; blockX++)
                    {
                        for (int blockY = y; blockY < y + blockSize && blockY < source.Height; blockY++)
                        {
                            red += result.GetPixel(blockX, blockY).R;
                            green += result.GetPixel(blockX, blockY).G;
                            blue += result.GetPixel(blockX, blockY).B;
                            count++;
                        }
                    }

                    if (count > 0) // prevent a division by zero
                    {
                        red /= count; green /= count; blue /= count;
                    }

                    for (int blockX = x; blockX < x + blockSize && blockX < source.Width && blockX < bounds.Width; blockX++)
                    {
                        for (int blockY = y; blockY < y + blockSize && blockY < source.Height && blockY < bounds.Height; blockY++)
                        {
                            // FromArgb with three values gives alpha 255, so every written block
                            // is opaque.
                            result.SetPixel(blockX, blockY, System.Drawing.Color.FromArgb(red, green, blue));
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Apply differing tint to an image.
        /// </summary>
        /// <param name="image">The image being changed.</param>
        /// <param name="red">Red value between 0 and 255.</param>
        /// <param name="green">Green value between 0 and 255.</param>
        /// <param name="blue">Blue value between 0 and 255.</param>
        /// <returns>Image passed in with tint applied.</returns>
        public static Bitmap TintImage(Bitmap image, int red, int green, int blue)
        {
            float contrastScale = 1;
            float gammaValue = 1;
            float alphaScale = 1;
            // Each offset is added to its channel in 0..1 units, so red 255 adds 1.0 and drives
            // red to full on every pixel.
            float redOffset = red / 255f;
            float greenOffset = green / 255f;
            float blueOffset = blue / 255f;

            // do image
            Bitmap result = new Bitmap(image.Width, image.Height);

            // matrix manipulations
            float[][] matrix = null;
            {
                matrix = new float[][]
                {						
					new float[] {contrastScale, 0, 0, 0, 0},
					new float[] {0, contrastScale, 0, 0, 0},
					new float[] {0, 0, contrastScale, 0, 0},
					new float[] {0, 0, 0,  alphaScale, 0},
					new float[] {redOffset, greenOffset, blueOffset,  0, 1}
				};
            }

            // create image attributes
            var attributes = new System.Drawing.Imaging.ImageAttributes();

            // set color matrix
            attributes.ClearColorMatrix();
            attributes.SetColorMatrix(new System.Drawing.Imaging.ColorMatrix(matrix), System.Drawing.Imaging.ColorMatrixFlag.Default, System.Drawing.Imaging.ColorAdjustType.Bitmap);

            //...gamma
            attributes.SetGamma(gammaValue, System.Drawing.Imaging.ColorAdjustType.Bitmap);

            //...draw thumbnail
            System.Drawing.Rectangle bounds = new Rectangle(0, 0, image.Width, image.Height);
            System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(result);
            try
            {
                graphics.DrawImage(image, bounds, 0, 0, image.Width, image.Height, System.Drawing.GraphicsUnit.Pixel, attributes);
            }
            finally
            {
                if (graphics != null) graphics.Dispose();
            }

            // Attributes are disposed only after the draw that uses them.
            attributes.Dispose();
            attributes = null;

            return result;
        }

        /// <summary>
        /// Change brightness, contrast and gamma of an image.
        /// </summary>
        /// <param name="image">The image being changed.</param>
        /// <param name="brightness">Brightness value of image, usually between +/-255.</param>
        /// <param name="contrast">Contrast value of image, usually between +/-255.</param>
        /// <param name="gamma">Gamma value of image.</param>
        /// <returns>Image passed in with brightness, contrast and gamma changes applied to it.</returns>
        public static Bitmap AdjustBrightnessContrast(Bitmap image, int brightness, int contrast, float gamma)
        {
            // image attributes
            float brightnessOffset = (1 + brightness / 255f);
            // Here brightness and contrast are divided by 255 rather than 100. Brightness 51 adds
            // an offset of 0.2, and contrast 255 doubles each channel.
            float contrastScale = (1 + contrast / 255f);
            float alphaScale = 1;

            // do image
            Bitmap result = new Bitmap(image.Width, image.Height);

            // After this line the offset is brightness / 255, so brightness -255 subtracts 1.0 and
            // turns every channel black.
            brightnessOffset--; // take away 1 because we don't need 1 added to the base number we generated

            if (brightness == 0) // no change intended for brightness
            {
                brightnessOffset = 0f;
            }

            if (contrast == 0) // no change intended for contrast
            {
                contrastScale = 1f;
            }

            // matrix manipulations
            float[][] matrix = null;
            {
                matrix = new float[][]
                {						
					new float[] {contrastScale, 0, 0, 0, 0},
					new float[] {0, contrastScale, 0, 0, 0},
					new float[] {0, 0, contrastScale, 0, 0},
					new float[] {0, 0, 0, alphaScale, 0},
					new float[] {brightnessOffset, brightnessOffset, brightnessOffset, 0, 1}
				};
            }

            // create image attributes
            var attributes = new System.Drawing.Imaging.ImageAttributes();

            // set color matrix
            attributes.ClearColorMatrix();
            attributes.SetColorMatrix(new System.Drawing.Imaging.ColorMatrix(matrix), System.Drawing.Imaging.ColorMatrixFlag.Default, System.Drawing.Imaging.ColorAdjustType.Bitmap);

            //...gamma
            attributes.SetGamma(gamma, System.Drawing.Imaging.ColorAdjustType.Bitmap);

            //...draw thumbnail
            System.Drawing.Rectangle bounds = new Rectangle(0, 0, image.Width, image.Height);
            System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(result);
            try
            {
                graphics.DrawImage(image, bounds, 0, 0, image.Width, image.Height, System.Drawing.GraphicsUnit.Pixel, attributes);
            }
            finally
            {
                if (graphics != null) graphics.Dispose();
            }

            attributes.Dispose();
            attributes = null;

            return result;
        }

        /// <summary>
        /// Tints an image with the colour given by a hue, saturation and value.
        /// </summary>
        /// <param name="image">The image to tint.</param>
        /// <param name="hue">Hue value between 0-360.</param>
        /// <param name="saturation">Saturation value between 0-100.</param>
        /// <param name="value">Value between 0-100.</param>
        /// <returns>The tinted image.</returns>
        public static Bitmap ShiftHueSaturation(Bitmap image, int hue, int saturation, int value)
        {
            float saturationPercent = saturation;   // goes from 0-100
            float percentScale = 100f;
            // saturation and value are turned into 0..1 fractions before conversion, while hue is
            // passed on in degrees.
            float saturationFraction = saturationPercent / percentScale;

            float valuePercent = value;   // goes from 0-100
            float valueFraction = valuePercent / percentScale;

            float colourScale = 1f;
            float gammaValue = 1f;

            // convert the HSV colour to RGB, then to [0, 1]
            HSLColor.RGB rgb = HSLColor.HSVToRGB(new HSLColor.HSV{H = hue, S = saturationFraction, V = valueFraction});
            int red = rgb.R;
            int green = rgb.G;
            int blue = rgb.B;
            // Alpha 255 gives an alpha scale of 1, so the source alpha is kept and only the HSV
            // colour is added as an offset.
            int alpha = 255;

            float redOffset = red / 255f;
            float greenOffset = green / 255f;
            float blueOffset = blue / 255f;
            float alphaScale = alpha / 255f;

            // create new image
            Bitmap result = new Bitmap(image.Width, image.Height);

            // matrix manipulations
            float[][] matrix = null;
            {
                matrix = new float[][]
                {						
					new float[] {colourScale, 0, 0, 0, 0},
					new float[] {0, colourScale, 0, 0, 0},
					new float[] {0, 0, colourScale, 0, 0},
					new float[] {0, 0, 0, alphaScale, 0},
					new float[] {redOffset, greenOffset, blueOffset, 0, 1}
				};
            }

            // create image attributes
            var attributes = new System.Drawing.Imaging.ImageAttributes();

            // set color matrix
            attributes.ClearColorMatrix();
            attributes.SetColorMatrix(new System.Drawing.Imaging.ColorMatrix(matrix), System.Drawing.Imaging.ColorMatrixFlag.Default, System.Drawing.Imaging.ColorAdjustType.Bitmap);

            //...gamma
            attributes.SetGamma(gammaValue, System.Drawing.Imaging.ColorAdjustType.Bitmap);

            //...draw thumbnail
            System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(result);
            graphics.DrawImage(image, new System.Drawing.Rectangle(0, 0, image.Width, image.Height), 0, 0, image.Width, image.Height, System.Drawing.GraphicsUnit.Pixel, attributes);
            graphics.Dispose();
            attributes.Dispose();

            return result;
        }

        /// <summary>
        /// Shifts the hue, saturation and brightness of every pixel of an image in place.
        /// </summary>
        /// <param name="image">Image to change.</param>
        /// <param name="hue">Amount to add to the hue, result kept between 0-360.</param>
        /// <param name="saturation">Amount to add to the saturation, between 0-100.</param>
        /// <param name="value">Amount to add to the brightness, between 0-100.</param>
        /// <returns>The same image with the changes applied.</returns>
        public static unsafe Bitmap ShiftHueSaturationUnsafe(Bitmap image, int hue, int saturation, int value)
        {
            float saturationPercent = saturation;   // goes from 0-100
            float percentScale = 100f;
            float saturationFraction = saturationPercent / percentScale;

            float valuePercent = value;   // goes from 0-100
            float valueFraction = valuePercent / percentScale;

            // do image
            Bitmap target = image;

            // lock down image prior to manipulation
            System.Drawing.Imaging.BitmapData data =
            target.LockBits(new System.Drawing.Rectangle(0, 0, image.Width, image.Height),
            System.Drawing.Imaging.ImageLockMode.ReadWrite,
            image.PixelFormat);

            System.Drawing.Imaging.PixelFormat pixelFormat = image.PixelFormat;
            int bitsPerPixel = System.Drawing.Image.GetPixelFormatSize(pixelFormat);
            // The offsets 0, 1 and 2 below assume at least three bytes per pixel in blue, green,
            // red order. Any further byte, such as alpha, is left untouched.
            int bytesPerPixel = bitsPerPixel / 8;

            // variables for image attributes
            int height = data.Height;
            int width = data.Width;
            int rowBytes = width * bytesPerPixel;

            byte* scan0 = (byte*)(void*)data.Scan0;
            {
                for (int y = 0; y < height; y++)
                {
                    // Rows start Stride bytes apart, which may include padding beyond rowBytes.
                    byte* row = scan0 + y * data.Stride;

                    for (int x = 0; x < rowBytes; x = x + bytesPerPixel)
                    {

                        int red = row[x + 2];
                        int green = row[x + 1];
                        int blue = row[x + 0];

                        System.Drawing.Color pixel = System.Drawing.Color.FromArgb(red, green, blue);

                        float currentHue = pixel.GetHue();
                        // Saturation and value of HSV, which HSVToRGB below takes; GetSaturation and
                        // GetBrightness give those of HSL, which would darken and shift the colour.
                        int maximum = System.Math.Max(red, System.Math.Max(green, blue));
                        float currentSaturation = maximum == 0 ? 0f : 1f - System.Math.Min(red, System.Math.Min(green, blue)) / (float)maximum;
                        float currentBrightness = maximum / 255f;

                        // Hue is clamped, not wrapped, so 350 plus 20 gives 360 rather than 10.
                        float newHue = System.Math.Max(0.0f, System.Math.Min(currentHue + hue, 360));

                        // saturation / 100 is added to the 0..1 saturation, so 50 adds 0.5, and
                        // the total is clamped to 1.
                        float newSaturation = System.Math.Max(0.0f, System.Math.Min(currentSaturation + saturationFraction, 1.0f));

                        float minimum = 0.0f;
                        // value / 100 is added to the value in the same 0..1 range, then clamped
                        // to 0..1 by the next line.
                        float raisedBrightness = System.Math.Min(currentBrightness + valueFraction, 1.0f);

                        float newValue = System.Math.Max(minimum, raisedBrightness);

                        HSLColor.HSV hsv = new HSLColor.HSV { H = newHue, S = newSaturation, V = newValue };
                        HSLColor.RGB rgb = HSLColor.HSVToRGB(hsv);

                        //... return back
                        row[x + 0] = rgb.B;
                        row[x + 1] = rgb.G;
                        row[x + 2] = rgb.R;
                    }
                }
            }

            target.UnlockBits(data);

            return image;
        }
    }
}
