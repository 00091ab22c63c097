/*
 * Holds plain RGB and HSV value structs and converts an HSV color into byte RGB channels by
 * picking one of six hue sectors. S and V are taken on a 0 to 1 scale and H in degrees.
 */
using System;
using System.Drawing;


namespace ConvertImagesToVideo4dots
{
    public class HSLColor
    {
        public HSLColor()
        {
           
        }

        #region Structure Definitions

        /// <summary>
        /// RGB Color Structure
        /// </summary>
        public struct RGB
        {
            private byte r, g, b;
            public RGB(byte r, byte g, byte b)
            {
                this.r = r;
                this.g = g;
                this.b = b;
            }

            public byte R
            {
                get { return r; }
                set { r = value; }
            }

            public byte G
            {
                get { return g; }
                set { g = value; }
            }

            public byte B
            {
                get { return b; }
                set { b = value; }
            }

            /// <summary>
            /// Compares all three channels. This is an overload taking RGB, so
            /// object.Equals(object) is left with its default struct behaviour.
            /// </summary>
            public bool Equals(RGB rgb)
            {
                return (r == rgb.R) && (g == rgb.G) && (b == rgb.B);
            }
        }

        /// <summary>
        /// HSV Value Strcuture
        /// </summary>
        public struct HSV
        {
            private double h, s, v;
            public HSV(double h, double s, double v)
            {
                this.h = h;
                this.s = s;
                this.v = v;
            }

            public double H
            {
                get { return h; }
                set { h = value; }
            }

            public double S
            {
                get { return s; }
                set { s = value; }
            }

            public double V
            {
                get { return v; }
                set { v = value; }
            }

            /// <summary>
            /// Exact double comparison, so equal colours reached by different arithmetic may
            /// compare unequal.
            /// </summary>
            public bool Equals(HSV hsv)
            {
                return (h == hsv.H) && (s == hsv.S) && (v == hsv.V);
            }
        }
        #endregion

        /// <summary>
        /// Converts an HSV color to RGB color
        /// </summary>
        /// <param name="hsv">HSV value</param>
        /// <returns>RGB Value</returns>
        public static HSLColor.RGB HSVToRGB(HSLColor.HSV hsv)
        {
            double r = 0, g = 0, b = 0;

            // Zero saturation is a gray, so every channel equals V; a V of 0.5 gives 127 in each
            // channel after scaling.
            if (hsv.S == 0)
            {
                r = hsv.V;
                g = hsv.V;
                b = hsv.V;
            }
            else
            {
                // HSV is a struct, so hsv is a copy and rewriting H here leaves the caller's value
                // alone. A hue of 360 is folded to 0 so it lands in the red sector rather than a
                // seventh one; any other hue becomes a sector position from 0 up to below 6.
                if (hsv.H == 360)
                    hsv.H = 0;
                else
                    hsv.H = hsv.H / 60;

                // i is the sector and f the position within it. For H = 90, H/60 = 1.5, so i = 1
                // and f = 0.5.
                int i = (int)System.Math.Truncate(hsv.H);
                double f = hsv.H - i;

                // x is the lowest channel, y falls across the sector and z rises. With S = 1, V =
                // 1 and f = 0.5: x = 0, y = 0.5, z = 0.5.
                double x = hsv.V * (1 - hsv.S);
                double y = hsv.V * (1 - (hsv.S * f));
                double z = hsv.V * (1 - (hsv.S * (1 - f)));

                // Each sector places V, x and the rising or falling value in different channels.
                // Continuing H = 90, case 1 gives r = 0.5, g = 1, b = 0.
                switch (i)
                {
                    case 0:
                        r = hsv.V;
                        g = z;
                        b = x;
                        break;

                    case 1:
                        r = y;
                        g = hsv.V;
                        b = x;
                        break;

                    case 2:
                        r = x;
                        g = hsv.V;
                        b = z;
                        break;

                    case 3:
                        r = x;
                        g = y;
                        b = hsv.V;
                        break;

                    case 4:
                        r = z;
                        g = x;
                        b = hsv.V;
                        break;

                    // Takes sector 5 and any other value of i.
                    default:
                        r = hsv.V;
                        g = x;
                        b = y;
                        break;
                }
            }

            // The byte cast truncates, so 0.5 * 255 = 127.5 becomes 127 and the H = 90 example
            // yields (127, 255, 0).
            return new HSLColor.RGB((byte)(r * 255), (byte)(g * 255), (byte)(b * 255));
        }
    }
}
