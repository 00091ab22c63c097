/*
 * Turns a picture upright by its orientation tag, working on the given object itself, so every
 * entry point hands back the same instance it received. RotateImageByEXIF does all the work, and
 * the other four public methods only pass through to it. CorrectImage casts the result back to
 * Bitmap, which holds because RotateFlip does not replace the object.
 */
using System.Drawing;
using System.Linq;

namespace Licensing
{
    /// <summary>
    /// Turns a picture upright by its EXIF orientation tag. The picture is turned in place and the
    /// tag is removed, so turning it again changes nothing.
    /// </summary>
    public static class ExifImageRotator
    {
        private const int OrientationId = 0x0112;

        public static Image RotateImageByEXIF(Image img)
        {
            if (img == null || !img.PropertyIdList.Contains(OrientationId)) return img;
            // Only the first byte of the tag's value is read. A value of 1, or anything outside
            // 2..8, matches no case, so the pixels stay as they are but the tag below is still
            // removed.
            switch (img.GetPropertyItem(OrientationId).Value[0])
            {
                case 2: img.RotateFlip(RotateFlipType.RotateNoneFlipX); break;
                case 3: img.RotateFlip(RotateFlipType.Rotate180FlipNone); break;
                case 4: img.RotateFlip(RotateFlipType.Rotate180FlipX); break;
                case 5: img.RotateFlip(RotateFlipType.Rotate90FlipX); break;
                case 6: img.RotateFlip(RotateFlipType.Rotate90FlipNone); break;
                case 7: img.RotateFlip(RotateFlipType.Rotate270FlipX); break;
                case 8: img.RotateFlip(RotateFlipType.Rotate270FlipNone); break;
            }
            img.RemovePropertyItem(OrientationId);
            return img;
        }

        public static Bitmap CorrectImage(Bitmap b)
        {
            return (Bitmap)RotateImageByEXIF(b);
        }

        public static Image ExifRotateWhenNecessaryAndApplyTransformation(Image img)
        {
            return RotateImageByEXIF(img);
        }

        public static Image ImageToEXIFOutputValues(Image img)
        {
            return RotateImageByEXIF(img);
        }

        public static Image RotateImageExif(Image img)
        {
            return RotateImageByEXIF(img);
        }
    }
}
