/*
 * Checks the three pieces the program chains together. CoordinatesStreamReader parses lines of a
 * stream into CoordinateInformation records. CoordinatesTextWriter formats those records back to
 * text in two layouts. ConverterSettings reads the offered conversions, separators and write types
 * from a configuration section. The reader's behaviour comes from its four constructor arguments:
 * separator code, swapped axes, leading point number and kept trailing text. A bad line is passed
 * to the ReadLineError event, and the handler's reaction decides whether the line is skipped or
 * the whole read fails.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using CoordinateConverter;
using CoordinateConverter.Exceptions;
using Galnetra.Cartography;
using NordaRel.Interfaces;
using Xunit;

namespace NordaRel.Tests
{
    public class ConverterTests
    {
        static Stream Text(string text)
        {
            // The text is encoded as UTF-8 in a fresh stream positioned at its start.
            return new MemoryStream(Encoding.UTF8.GetBytes(text));
        }

        [Fact]
        public void Reader_SkipsHeader_ReportsLaterBadLines_KeepsTheRest()
        {
            // "wc" accepts both spaces and tabs, as the mixed input below shows.
            var reader = new CoordinatesStreamReader("wc", false, true, true);
            var errors = new List<int>();
            reader.ReadLineError += (s, e) => errors.Add(e.LineNumber);
            reader.Read(Text("Numer X Y\n\n1 100.5 200,25 opis dalej\n2\t300\t400\nzła linia\n3 1 2\n"));
            var points = reader.CoordinatesArray;
            Assert.Equal(new[] { "1", "2", "3" }, points.Select(p => p.Number));
            Assert.Equal(new[] { 100.5, 200.25 }, new[] { points[0].InPoint.X, points[0].InPoint.Y });
            Assert.Equal(new[] { "opis", "dalej" }, points[0].OtherText);
            // A point with no trailing words gets a null OtherText, not an empty array.
            Assert.Null(points[1].OtherText);
            Assert.Equal(new[] { 5 }, errors);
            Assert.False(reader.IsLoadingCancelled);
        }

        [Fact] // separator, no number, swapped axes, text not kept
        public void Reader_Options()
        {
            var reader = new CoordinatesStreamReader(";", true, false, false);
            // The axes are swapped, so the first value becomes Y and the second becomes X. The "x"
            // field is dropped because text is not kept. The line "1 2" has no ';' and yields no
            // point.
            reader.Read(Text("10;20,5;x\n1 2\n"));
            var point = reader.CoordinatesArray.Single();
            Assert.Null(point.Number);
            Assert.Equal(new[] { 20.5, 10 }, new[] { point.InPoint.X, point.InPoint.Y });
            Assert.Null(point.OtherText);
        }

        [Fact] // line limit
        public void Reader_StopsAtTheLineLimit()
        {
            var reader = new CoordinatesStreamReader("wc", false, true, true);
            // The limit of 3 counts the blank line, so only two points are read before loading
            // stops and is marked cancelled.
            reader.Read(Text("1 1 1\n\n2 2 2\n3 3 3\n"), 3);
            Assert.Equal(2, reader.CoordinatesArray.Length);
            Assert.True(reader.IsLoadingCancelled);
        }

        [Fact] // error paths
        public void Reader_Errors()
        {
            Assert.Throws<ArgumentException>(() => new CoordinatesStreamReader("", false, true, true));
            var reader = new CoordinatesStreamReader("wc", false, true, true);
            // Assert.Throws is exact, so a null stream must raise ArgumentException itself, not a
            // subclass of it.
            Assert.Throws<ArgumentException>(() => reader.Read(null));
            // An exception thrown by the handler is wrapped in a FileLoadException. Its Data holds
            // the raw line and the boxed line number 3, and the read keeps no points, not even the
            // good first line.
            reader.ReadLineError += (s, e) => { throw new InvalidOperationException(); };
            var error = Assert.Throws<FileLoadException>(() => reader.Read(Text("1 1 1\n\nx y z\n")));
            Assert.Equal("Wystąpił błąd podczas odczytu linii 3", error.Message);
            Assert.Equal("x y z", error.Data["invalidData"]);
            Assert.Equal(3, error.Data["lineNumber"]);
            Assert.Null(reader.CoordinatesArray);

            var limited = new CoordinatesStreamReader("wc", false, true, true);
            // TooMuchDataException is not wrapped. It reaches the caller unchanged.
            limited.ReadLineError += (s, e) => { throw new TooMuchDataException("dużo"); };
            Assert.Throws<TooMuchDataException>(() => limited.Read(Text("1 1 1\nx\n")));
        }

        [Fact]
        public void Writer_AllAndOnlyOut()
        {
            var points = new[]
            {
                new CoordinateInformation { Number = "1", InPoint = new Point(1, 2), OutPoint = new Point(3.14159, 4), OtherText = new[] { "a", "b" } },
                new CoordinateInformation { Number = "2", InPoint = new Point(5, 6) }
            };
            var all = new StringWriter();
            // The last argument adds the H columns. Each row is number, input X and Y, text,
            // output X and Y, then the text again. Row 2 has no output or text, so it ends in four
            // empty fields.
            CoordinatesTextWriter.WriteAll(all, ";", points, "0.000", true);
            Assert.Equal("Numer;Xwe;Ywe;H;Xwy;Ywy;H\n1;1.000;2.000;a;b;3.142;4.000;a;b\n2;5.000;6.000;;;;\n", all.ToString());
            var plain = new StringWriter();
            // Without the text columns, both the header and the rows lose them. The "0.0" format
            // rounds 3.14159 to 3.1.
            CoordinatesTextWriter.WriteAll(plain, " ", points.Take(1).ToArray(), "0.0", false);
            Assert.Equal("Numer Xwe Ywe Xwy Ywy\n1 1.0 2.0 3.1 4.0\n", plain.ToString());
            var outOnly = new StringWriter();
            // The output-only layout has no header. Each row is number, output X and Y, then text,
            // and a missing output point leaves three empty fields.
            CoordinatesTextWriter.WriteOnlyOut(outOnly, "\t", points, "0.00", true);
            Assert.Equal("1\t3.14\t4.00\ta\tb\n2\t\t\t\n", outOnly.ToString());
            var none = new StringWriter();
            // An empty array writes nothing, not even the header line.
            CoordinatesTextWriter.WriteAll(none, ";", new CoordinateInformation[0], "0.000", true);
            Assert.Equal("", none.ToString());
        }

        [Fact]
        public void Settings_ReadTheConfiguration()
        {
            // The section named here must be present in the test configuration file.
            var settings = new ConverterSettings("conversionSettings");
            // A key is the input code and the output code joined by '-'. The 1992 side has no
            // zone, so its ZoneNumber is null.
            var conversion = settings.GetAvailableConversionList().Single(c => c.Key == "42.3.21-92");
            Assert.Equal(Transformation.CoordSystem.Cs42, conversion.InSystem.CoordSystem);
            Assert.Equal(Transformation.ZoneNumber.Zn21, conversion.InSystem.ZoneNumber);
            Assert.Equal(Transformation.ZoneWidth.Zw3, conversion.InSystem.ZoneWidth);
            Assert.Null(conversion.OutSystem.ZoneNumber);
            Assert.Equal(Transformation.CoordSystem.Cs92, conversion.OutSystem.CoordSystem);
            Assert.Equal(6, settings.GetAvailableConversionList().Count);
            Assert.Equal(new[] { "wc", ";", "," }, settings.GetAvailableSeparatorList().Select(s => s.Key));
            Assert.Equal(new[] { WriteType.OnlyOutput, WriteType.All }, settings.GetAvailableWriteTypeList().Keys.ToArray());
            Assert.True(settings.IsNumberFirst);

            // A missing section raises ConfigurationErrorsException when the object is
            // constructed.
            var missing = Assert.Throws<System.Configuration.ConfigurationErrorsException>(() => new ConverterSettings("brak"));
            Assert.StartsWith("W pliku konfiguracyjnym nie odnaleziono sekcji", missing.Message);
        }
    }
}
