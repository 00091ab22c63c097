using System;
using System.Drawing;
using System.Windows.Forms;

namespace ConvertImagesToVideo4dots
{
    public class frmBooleanEdgeDetection : ThresholdWorkForm
    {
        public frmBooleanEdgeDetection() : base("Boolean edge detection", 40)
        {
        }

        // Boolean edge detection: each 3x3 neighbourhood is turned into a pattern of bits (brighter
        // than its mean or not). The centre is an edge, drawn white on black, when the bits round
        // the ring form one unbroken run of 3 to 5 (a straight or slightly bent border through it)
        // and the neighbourhood's contrast reaches the threshold.
        protected override Bitmap Apply(Bitmap bmp)
        {
            int threshold = trcThreshold.Value, w = bmp.Width, h = bmp.Height;
            int[] dx = { -1, 0, 1, 1, 1, 0, -1, -1 }, dy = { -1, -1, -1, 0, 1, 1, 1, 0 };
            byte[] p = Convolution.GetPixels(bmp);
            int[] gray = new int[w * h];
            for (int i = 0; i < gray.Length; i++) gray[i] = (p[i * 4] * 114 + p[i * 4 + 1] * 587 + p[i * 4 + 2] * 299) / 1000;
            byte[] edges = new byte[p.Length];
            for (int y = 1; y < h - 1; y++)
                for (int x = 1; x < w - 1; x++)
                {
                    int sum = gray[y * w + x], min = sum, max = sum, ones = 0, changes = 0;
                    for (int k = 0; k < 8; k++)
                    {
                        int g = gray[(y + dy[k]) * w + x + dx[k]];
                        sum += g; min = Math.Min(min, g); max = Math.Max(max, g);
                    }
                    for (int k = 0; k < 8; k++)
                    {
                        bool bit = gray[(y + dy[k]) * w + x + dx[k]] * 9 > sum;
                        bool next = gray[(y + dy[(k + 1) % 8]) * w + x + dx[(k + 1) % 8]] * 9 > sum;
                        if (bit) ones++;
                        if (bit != next) changes++;
                    }
                    if (changes == 2 && ones >= 3 && ones <= 5 && max - min >= threshold)
                        edges[(y * w + x) * 4] = edges[(y * w + x) * 4 + 1] = edges[(y * w + x) * 4 + 2] = 255;
                }
            for (int i = 3; i < p.Length; i += 4) edges[i] = p[i];
            return Convolution.ToBitmap(edges, w, h);
        }
    }
}
