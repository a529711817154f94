/*
 * Writes CoordinateInformation records as delimited text lines, either with input and output
 * coordinates side by side or with output coordinates only. Each public method picks a matching
 * pair of header and line formatters and hands them to Write, which emits an optional header and
 * then one line per record. Numbers use the caller's format string with the invariant culture, so
 * the decimal separator is always a dot however the input was written.
 */
using System.Linq;
using System.Text;
using System.IO;
using System.Globalization;

namespace CoordinateConverter
{
    /// <summary>
    /// Klasa pozwala na zapisanie punktów do pliku tekstowego w formacie zgodnym z formatem przekazanym do metody
    /// </summary>
    public static class CoordinatesTextWriter
    {
        #region Methods
        /// <summary>
        /// Column names mirror FormatLineAll: when trailing text is rewritten, an extra H column
        /// follows each coordinate pair, because that text is written twice.
        /// </summary>
        private static string FormatHeaderAll(string sep, bool rewriteText)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("Numer{0}Xwe{0}Ywe", sep);

            if (rewriteText)
                sb.AppendFormat("{0}H", sep);

            sb.AppendFormat("{0}Xwy{0}Ywy", sep);

            if (rewriteText)
                sb.AppendFormat("{0}H", sep);

            return sb.ToString();
        }

        /// <summary>
        /// A null OutPoint leaves both output fields empty, which keeps the column count the same.
        /// A null Number is written as an empty field.
        /// </summary>
        private static string FormatLineAll(CoordinateInformation c, string sep, string decimalFormatString, bool rewriteText)
        {
            StringBuilder builder = new StringBuilder();
            // Example: with format F2 and separator ;, a point numbered 7 at 100.5, 200.25 starts
            // the line as 7;100.50;200.25.
            builder.AppendFormat("{1}{0}{2}{0}{3}", sep, c.Number,
                c.InPoint.X.ToString(decimalFormatString, CultureInfo.InvariantCulture),
                c.InPoint.Y.ToString(decimalFormatString, CultureInfo.InvariantCulture));

            // The separator is appended even when OtherText is null, so the column is present but
            // empty.
            if (rewriteText)
            {
                builder.Append(sep);

                if (c.OtherText != null)
                    builder.Append(string.Join(sep, c.OtherText));
            }

            builder.AppendFormat("{0}{1}{0}{2}",
                        sep,
                        c.OutPoint == null ? "" : c.OutPoint.X.ToString(decimalFormatString, CultureInfo.InvariantCulture),
                        c.OutPoint == null ? "" : c.OutPoint.Y.ToString(decimalFormatString, CultureInfo.InvariantCulture));

            if (rewriteText)
            {
                builder.Append(sep);

                if (c.OtherText != null)
                    builder.Append(string.Join(sep, c.OtherText));
            }

            return builder.ToString();
        }

        private static string FormatHeaderOut(string sep, bool rewriteText)
        {
            // Returning null makes Write skip the header for the output-only layout.
            return null;
        }
        
        private static string FormatLineOut(CoordinateInformation c, string sep, string decimalFormatString, bool rewriteText)
        {
            StringBuilder builder = new StringBuilder();
            builder.AppendFormat("{1}{0}{2}{0}{3}", sep, c.Number,
                c.OutPoint == null ? "" : c.OutPoint.X.ToString(decimalFormatString, CultureInfo.InvariantCulture),
                c.OutPoint == null ? "" : c.OutPoint.Y.ToString(decimalFormatString, CultureInfo.InvariantCulture));

            if (rewriteText)
            {
                builder.Append(sep);

                if (c.OtherText != null)
                    builder.Append(string.Join(sep, c.OtherText));
            }

            return builder.ToString();
        }

        private static void Write(TextWriter writer, string separator, CoordinateInformation[] coordinates, string decimalFormatString, FormatLineHandler lineFormatter, FormatHeaderHandler headerFormatter, bool rewriteText)
        {
            // Null or empty input writes nothing, not even a header. The writer is neither flushed
            // nor closed here.
            if (coordinates == null || coordinates.Length <= 0) return;
            string header = headerFormatter(separator, rewriteText);
            if(!string.IsNullOrEmpty(header)) writer.WriteLine(header);
            for (int i = 0; i < coordinates.Length; i++) writer.WriteLine(lineFormatter(coordinates[i], separator, decimalFormatString, rewriteText));
        }

        public static void WriteAll(TextWriter writer, string separator, CoordinateInformation[] coordinates, string decimalFormatString, bool rewriteText)
        {
            Write(writer, separator, coordinates, decimalFormatString, FormatLineAll, FormatHeaderAll, rewriteText);
        }

        public static void WriteOnlyOut(TextWriter writer, string separator, CoordinateInformation[] coordinates, string decimalFormatString, bool rewriteText)
        {
            Write(writer, separator, coordinates, decimalFormatString, FormatLineOut, FormatHeaderOut, rewriteText);
        }
        #endregion

        #region Delegates

        private delegate string FormatLineHandler(CoordinateInformation c, string sep, string decimalFormatString, bool rewriteText);
        private delegate string FormatHeaderHandler(string sep, bool rewriteText);

        #endregion
    }
}
