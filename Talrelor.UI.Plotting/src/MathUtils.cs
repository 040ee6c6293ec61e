using System;

namespace Talrelor.UI.Plotting
{
    public static class MathUtils
    {
        /// <summary>
        /// Rounds to the nearest integer, halves away from zero (2.5 gives 3).
        /// </summary>
        public static int Round(double value)
        {
            return (int)Math.Round(value, MidpointRounding.AwayFromZero);
        }

        public static bool IsValidIndex(int index, int count)
        {
            return index >= 0 && index < count;
        }

        /// <summary>
        /// False for NaN and for both infinities.
        /// </summary>
        public static bool IsValidNumber(double value)
        {
            return !double.IsNaN(value) && !double.IsInfinity(value);
        }

        public static int Clamp(int value, int min, int max)
        {
            return Math.Min(Math.Max(value, min), max);
        }

        public static double Clamp(double value, double min, double max)
        {
            return Math.Min(Math.Max(value, min), max);
        }

        public static void Swap<T>(ref T a, ref T b)
        {
            T temp = a;
            a = b;
            b = temp;
        }

        /// <summary>
        /// True when the two values differ by no more than a relative 1e-10 (absolute near zero).
        /// </summary>
        public static bool AreClose(double a, double b)
        {
            if (a == b) return true;
            double tolerance = 1e-10 * Math.Max(1.0, Math.Max(Math.Abs(a), Math.Abs(b)));
            return Math.Abs(a - b) <= tolerance;
        }

        public static double ToRadians(double degrees)
        {
            return degrees * Math.PI / 180.0;
        }
    }
}
