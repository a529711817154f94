/*
 * Provides two number formats cloned from the read-only invariant culture that differ only in
 * decimal separator, so coordinates written as 1.5 or 1,5 both parse.
 */
using System.Globalization;

namespace CoordinateConverter
{
    internal static class Cultures
    {
        public static CultureInfo DecimalCommaCulture { get; private set; }
        public static CultureInfo DecimalDotCulture { get; private set; }

        static Cultures()
        {
            DecimalCommaCulture = (CultureInfo)CultureInfo.InvariantCulture.Clone();
            DecimalCommaCulture.NumberFormat.NumberDecimalSeparator = ",";

            DecimalDotCulture = (CultureInfo)CultureInfo.InvariantCulture.Clone();
            DecimalDotCulture.NumberFormat.NumberDecimalSeparator = ".";
        }
    }
}
