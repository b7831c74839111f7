/*
 * Stand-in for the host's filter helpers (Common.Filters.Helpers): the curve spline and the
 * HSL/RGB colour conversions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;

namespace Common.Filters.Helpers
{
    public static class SplineHelper
    {
        /// <summary>Maps a bend in [0, 1] to an exponent: 0.5 gives 1 (no bend), 0 gives 1/4 and 1 gives 4.</summary>
        public static double PowerFunction(double bend)
        {
            return Math.Pow(4, 2 * bend - 1);
        }

        /// <summary>
        /// Samples a natural cubic spline through the knots (sorted by X) at <paramref name="count"/>
        /// points from the first knot to the last; the sample positions are spread by <paramref name="power"/>,
        /// the same way a bend moves the inner knots. Y is clamped to [0, 1].
        /// </summary>
        public static List<Point> CreatePreparedSplineCurve(List<Point> knots, int count, double power)
        {
            var sorted = knots.OrderBy(k => k.X).ToList();
            var result = new List<Point>(count);
            if (sorted.Count < 2)
            {
                result.AddRange(sorted);
                return result;
            }

            var secondDerivatives = GetSecondDerivatives(sorted);
            double start = sorted[0].X;
            double end = sorted[sorted.Count - 1].X;
            for (int i = 0; i < count; i++)
            {
                double t = Math.Pow((double)i / (count - 1), power);
                double x = start + t * (end - start);
                result.Add(new Point(x, Math.Max(0, Math.Min(1, Interpolate(sorted, secondDerivatives, x)))));
            }

            return result;
        }

        private static double[] GetSecondDerivatives(List<Point> p)
        {
            int n = p.Count;
            var m = new double[n];
            var u = new double[n];
            for (int i = 1; i < n - 1; i++)
            {
                double sig = (p[i].X - p[i - 1].X) / (p[i + 1].X - p[i - 1].X);
                double q = sig * m[i - 1] + 2;
                m[i] = (sig - 1) / q;
                double d = (p[i + 1].Y - p[i].Y) / (p[i + 1].X - p[i].X) - (p[i].Y - p[i - 1].Y) / (p[i].X - p[i - 1].X);
                u[i] = (6 * d / (p[i + 1].X - p[i - 1].X) - sig * u[i - 1]) / q;
            }

            m[n - 1] = 0;
            for (int k = n - 2; k >= 0; k--)
            {
                m[k] = m[k] * m[k + 1] + u[k];
            }

            return m;
        }

        private static double Interpolate(List<Point> p, double[] m, double x)
        {
            int hi = 1;
            while (hi < p.Count - 1 && p[hi].X < x)
            {
                hi++;
            }

            int lo = hi - 1;
            double h = p[hi].X - p[lo].X;
            if (h <= 0)
            {
                return p[lo].Y;
            }

            double a = (p[hi].X - x) / h;
            double b = (x - p[lo].X) / h;
            return a * p[lo].Y + b * p[hi].Y + ((a * a * a - a) * m[lo] + (b * b * b - b) * m[hi]) * h * h / 6;
        }
    }

    public struct ColorHSL
    {
        public double Hue;
        public double Saturation;
        public double Lightness;
    }

    /// <summary>Hue in degrees [0, 360), saturation and lightness in percent [0, 100].</summary>
    public static class ColorsHelper
    {
        public static Color ConvertHSLtoRGB(double hue, double saturation, double lightness)
        {
            double s = saturation / 100, l = lightness / 100;
            double c = (1 - Math.Abs(2 * l - 1)) * s;
            double h = ((hue % 360) + 360) % 360 / 60;
            double x = c * (1 - Math.Abs(h % 2 - 1));
            double r = 0, g = 0, b = 0;
            switch ((int)h)
            {
                case 0: r = c; g = x; break;
                case 1: r = x; g = c; break;
                case 2: g = c; b = x; break;
                case 3: g = x; b = c; break;
                case 4: r = x; b = c; break;
                default: r = c; b = x; break;
            }

            double m = l - c / 2;
            return Color.FromRgb(ToByte(r + m), ToByte(g + m), ToByte(b + m));
        }

        public static ColorHSL ConvertRGBtoHSL(Color color)
        {
            double r = color.R / 255.0, g = color.G / 255.0, b = color.B / 255.0;
            double max = Math.Max(r, Math.Max(g, b)), min = Math.Min(r, Math.Min(g, b));
            double d = max - min;
            double l = (max + min) / 2;
            double s = d == 0 ? 0 : d / (1 - Math.Abs(2 * l - 1));
            double h = 0;
            if (d != 0)
            {
                if (max == r) h = 60 * (((g - b) / d) % 6);
                else if (max == g) h = 60 * ((b - r) / d + 2);
                else h = 60 * ((r - g) / d + 4);
            }

            return new ColorHSL { Hue = (h + 360) % 360, Saturation = s * 100, Lightness = l * 100 };
        }

        private static byte ToByte(double value)
        {
            return (byte)Math.Round(Math.Max(0, Math.Min(1, value)) * 255);
        }
    }
}
