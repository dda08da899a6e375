using System;

namespace TelleFen.Utilities
{
    /// <summary>
    /// Compares lengths in feet to within 1e-9, so rounding noise does not decide a comparison.
    /// </summary>
    public static class DoubleUtils
    {
        private const double Tolerance = 1e-9;

        public static bool IsDoublesEqual(this double value, double other) => Math.Abs(value - other) <= Tolerance;

        public static bool IsLessOrEqual(this double value, double other) => value < other || value.IsDoublesEqual(other);
    }
}
