/*
 * Parses delimited text lines from a stream into CoordinateInformation records. The constructor
 * fixes the separators, the column order and whether trailing text is kept, and each Read call
 * rebuilds CoordinatesArray from scratch. Read walks the lines, skips blank ones and passes the
 * rest to TryReadLine, which returns null for a line without parseable coordinates. Unparseable
 * lines before the first good one are dropped silently, and later ones raise ReadLineError. An
 * optional line limit stops reading early, and other exceptions are rewrapped as a
 * FileLoadException that carries the failing line.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Globalization;

namespace CoordinateConverter
{
    /// <summary>
    /// Klasa pozwala pobrać informacje o punktach z pliku przekazanego w postaci strumienia. 
    /// Dynamicznie obsługuje pliki o odpowiednim formacie. Punkty nie do przekształcenia są odrzucane. 
    /// </summary>
    public class CoordinatesStreamReader
    {
        #region Events
        /// <summary>
        /// Raised once for each unparseable non-blank line after the first parsed point; the
        /// argument carries the 1-based line number.
        /// </summary>
        public event EventHandler<ReadLineErrorEventArgs> ReadLineError;
        #endregion

        #region Fields
        /// <summary>
        /// Passed to string.Split. It holds one entry normally, or space and tab for the wc
        /// setting.
        /// </summary>
        private string[] _separators;
        /// <summary>
        /// When set, the first coordinate column becomes Y and the second becomes X.
        /// </summary>
        private bool _areXYSwapped;
        /// <summary>
        /// When set, columns after the coordinates are kept in OtherText; otherwise OtherText stays
        /// null.
        /// </summary>
        private bool _rewriteText;
        /// <summary>
        /// Whether each line starts with a point number column before the two coordinates.
        /// </summary>
        private bool _isNumberFirst;
        #endregion

        #region Properties
        /// <summary>
        /// Null until a Read finishes without an exception, and reset to null at the start of each
        /// Read.
        /// </summary>
        public CoordinateInformation[] CoordinatesArray { get; private set; }
        /// <summary>
        /// True only when the line limit stopped Read while unread data remained.
        /// </summary>
        public bool IsLoadingCancelled { get; private set; }
        #endregion

        #region Constructors
        public CoordinatesStreamReader(string separator, bool areXYSwapped, bool rewriteText, bool isNumberFirst)
        {
            if(string.IsNullOrEmpty(separator))
                throw new ArgumentException("Separator danych w pliku nie został podany");

            // The wc value selects whitespace splitting. Because empty entries are removed, a run
            // of spaces and tabs counts as one separator.
            if (separator.Equals("wc"))
                _separators = new string[] { " ", "\t" };
            else
                _separators = new string[] { separator };
            
            _areXYSwapped = areXYSwapped;
            _rewriteText = rewriteText;
            _isNumberFirst = isNumberFirst;

            CoordinatesArray = null;
            IsLoadingCancelled = false;
        }
        #endregion

        #region Methods
        public void Read(Stream stream)
        {
            Read(stream, 0);
        }

        /// <summary>
        /// A linesToRead of 0 means no limit.
        /// </summary>
        public void Read(Stream stream, uint linesToRead)
        {
            if (stream == null)
                throw new ArgumentException("Plik z punktami do przetworzenia nie został podany");

            CoordinatesArray = null;
            IsLoadingCancelled = false;

            List<CoordinateInformation> coordinates = new List<CoordinateInformation>();
            StreamReader streamReader = new StreamReader(stream);
            // The 1-based number of the current physical line. Blank lines are counted too, so
            // reported numbers match the file.
            int counter = 1;
            string str = string.Empty;

            try
            {
                // Stays true until a line parses, so header or title lines at the top produce no
                // error events.
                bool firstLine = true;

                while (!streamReader.EndOfStream)
                {
                    if (linesToRead != 0 && counter > linesToRead)
                    {
                        IsLoadingCancelled = true;
                        break;
                    }

                    str = streamReader.ReadLine();
                    str = str.Trim();

                    if (str.Length > 0)
                    {
                        //przetworzenie punktu
                        CoordinateInformation info = TryReadLine(str);

                        if (info == null)
                        {
                            if (!firstLine)
                            {
                                if (ReadLineError != null) ReadLineError(this, new ReadLineErrorEventArgs(counter));
                            }
                        }
                        else
                        {
                            if (firstLine) firstLine = false;
                            coordinates.Add(info);
                        }
                    }

                    counter++;
                }
            }
            catch(Exceptions.TooMuchDataException)
            {
                // Lets TooMuchDataException reach the caller unchanged instead of being wrapped by
                // the general handler below.
                throw;
            }
            catch (Exception ex)
            {
                // Wraps every other failure. Data holds the trimmed text of the last line read and
                // its line number, for the caller to report.
                FileLoadException newEx = new FileLoadException(string.Format("Wystąpił błąd podczas odczytu linii {0}", counter), ex);
                newEx.Data.Add("invalidData", str);
                newEx.Data.Add("lineNumber", counter);
                throw newEx;
            }
            finally
            {
                // Closing the StreamReader also closes the caller's stream, so that stream cannot
                // be read again after Read.
                streamReader.Close();
                streamReader.Dispose();
            }

            // Reached only without an exception, so a failed Read leaves CoordinatesArray null.
            CoordinatesArray = coordinates.ToArray();
        }

        /// <summary>
        /// Returns null unless the needed columns exist and both coordinates parse. Number stays
        /// null when the lines have no number column.
        /// </summary>
        private CoordinateInformation TryReadLine(string data)
        {
            string[] splitted = data.Split(_separators, StringSplitOptions.RemoveEmptyEntries);
            CoordinateInformation info = new CoordinateInformation { InPoint = new Point() };
            double x, y;
            x = y = 0.0;

            if (_isNumberFirst)
            {
                if (splitted.Length >= 3)
                {
                    info.Number = splitted[0];

                    // Each coordinate is tried with a dot decimal separator first and then a
                    // comma. Float style allows no thousands separators, so 12,5 fails the first
                    // parse and becomes 12.5 with the second.
                    if((double.TryParse(splitted[1], NumberStyles.Float, Cultures.DecimalDotCulture, out x) || double.TryParse(splitted[1], NumberStyles.Float, Cultures.DecimalCommaCulture, out x)) &&
                        (double.TryParse(splitted[2], NumberStyles.Float, Cultures.DecimalDotCulture, out y) || double.TryParse(splitted[2], NumberStyles.Float, Cultures.DecimalCommaCulture, out y)))
                    {
                        // Example: with the number first, tokens P1 100.5 200,25 A B give Number
                        // P1, X 100.5 and Y 200.25, and with rewriteText, OtherText A and B. With
                        // swapping, X is 200.25 and Y is 100.5.
                        info.InPoint.X = _areXYSwapped ? y : x;
                        info.InPoint.Y = _areXYSwapped ? x : y;

                        if (_rewriteText && splitted.Length > 3)
                        {
                            int length = (splitted.Length - 3);
                            info.OtherText = new string[length];
                            Array.Copy(splitted, 3, info.OtherText, 0, length);
                        }
                        return info;
                    }
                    else return null;
                }
                else return null;
            }
            else
            {
                if (splitted.Length >= 2)
                {
                    // Same parsing as above, shifted one column left because there is no point
                    // number.
                    if((double.TryParse(splitted[0], NumberStyles.Float, Cultures.DecimalDotCulture, out x) || double.TryParse(splitted[0], NumberStyles.Float, Cultures.DecimalCommaCulture, out x)) && (double.TryParse(splitted[1], NumberStyles.Float, Cultures.DecimalDotCulture, out y) || double.TryParse(splitted[1], NumberStyles.Float, Cultures.DecimalCommaCulture, out y)))
                    {
                        info.InPoint.X = _areXYSwapped ? y : x;
                        info.InPoint.Y = _areXYSwapped ? x : y;

                        if (_rewriteText && splitted.Length > 2)
                        {
                            int length = (splitted.Length - 2);
                            info.OtherText = new string[length];
                            Array.Copy(splitted, 2, info.OtherText, 0, length);
                        }
                        return info;
                    }
                    else return null;
                }
                else return null;
            }
        }
        #endregion
    }

    /// <summary>
    /// Klasa przekazuje informację o indeksie linii, w trakcie procesu której wystąpił błąd
    /// </summary>
    public class ReadLineErrorEventArgs : EventArgs
    {
        /// <summary>
        /// 1-based and counting blank lines, as counted by Read.
        /// </summary>
        public int LineNumber { get; private set; }

        public ReadLineErrorEventArgs(int lineNumber)
        {
            LineNumber = lineNumber;
        }
    }
}
