/*
 * Checks the cartography library's Transformation class and the program's Converter wrapper
 * against fixed reference coordinates. Each test builds a Transformation with an object
 * initializer, naming the input and output systems, zones and widths, and then calls one Transform
 * overload or one static helper. From92 fixes the input to the 1992 system, so only the target
 * changes between cases. Failures come out as TransformationException, and Error returns its
 * message so the library's exact text can be compared. The Converter test checks that a batch
 * either converts all points or reports the index and message of the point that failed.
 */
using System;
using CoordinateConverter;
using CoordinateConverter.Exceptions;
using Galnetra.Cartography;
using Xunit;
using static Galnetra.Cartography.Transformation;
using Point = Galnetra.Spatial.Geom.Point;

namespace NordaRel.Tests
{
    /// <summary>
    /// Transformation over the GeoCarto stand-in, and Converter as the program calls it.
    /// Reference figures from cs2cs: 1992 x=486991.385 y=636999.958.
    /// </summary>
    public class CartographyTests
    {
        /// <summary>
        /// The input point for every transformation in this class. The expected outputs are given
        /// to the millimetre, so the default tolerance of 0.003 covers their rounding.
        /// </summary>
        const double X92 = 486991.385, Y92 = 636999.958;

        /// <summary>
        /// The bounds are inclusive on both sides. For example, expected 5788701.217 with the
        /// default tolerance accepts any value from 5788701.214 to 5788701.220.
        /// </summary>
        static void Near(double expected, double actual, double tolerance = 0.003)
        {
            Assert.InRange(actual, expected - tolerance, expected + tolerance);
        }

        /// <summary>
        /// Assert.Throws demands exactly TransformationException, so a derived exception type would
        /// fail the test as well.
        /// </summary>
        static string Error(Action action)
        {
            return Assert.Throws<TransformationException>(action).Message;
        }

        /// <summary>
        /// The zone defaults to Zn1 for targets that take no zone, and the output zone width is
        /// left as the property's default.
        /// </summary>
        static Transformation From92(CoordSystem system, ZoneNumber zone = ZoneNumber.Zn1)
        {
            return new Transformation { CoordSystemIn = CoordSystem.Cs92, CoordSystemOut = system, ZoneNumberOut = zone };
        }

        [Fact]
        public void Transform_KnownPointsThroughEveryOverload()
        {
            // The same object is reused through three overloads. Assert.Equal rather than Near
            // demands identical results, so the overloads must share one computation.
            var t = From92(CoordSystem.Cs2000, ZoneNumber.Zn21);
            var c = t.Transform(X92, Y92);
            Near(5788701.217, c.X);
            Near(7500457.726, c.Y);
            var p = t.Transform(new[] { new Point(X92, Y92) })[0];
            Assert.Equal(c.X, p.X);
            Assert.Equal(c.Y, t.Transform(new Point(X92, Y92)).Y);

            // This overload writes its results into x and y, which are reused later as outputs of
            // the three-coordinate overload.
            t = From92(CoordSystem.Cs65, ZoneNumber.Zn2);
            double x = 0, y = 0;
            t.Transform(ref x, ref y, X92, Y92);
            Near(5720469.948, x);
            Near(4569235.947, y);

            // Geodetic output is in degrees, with latitude in X and longitude in Y, so the
            // tolerance here is 1e-6 of a degree.
            c = From92(CoordSystem.CsBLHWGS84).Transform(X92, Y92);
            Near(52.2319, c.X, 1e-6);
            Near(21.0067, c.Y, 1e-6);

            // The array overload takes its three output arrays first and its input arrays after
            // them. The input height of 0 gives a point on the ellipsoid.
            var geocentric = new double[1];
            var outY = new double[1];
            var outZ = new double[1];
            From92(CoordSystem.CsXYZKrassovsky).Transform(geocentric, outY, outZ, new[] { X92 }, new[] { Y92 }, new[] { 0.0 });
            Near(3654419.590, geocentric[0]);
            Near(1403423.615, outY[0]);
            Near(5018754.785, outZ[0]);
            // This is a geocentric conversion between the two ellipsoids. Each axis moves by tens
            // of metres, for example X goes from 3654425.206 to 3654397.557.
            var wgs = new Transformation { CoordSystemIn = CoordSystem.CsXYZWGS84, CoordSystemOut = CoordSystem.CsXYZKrassovsky };
            double z = 0;
            wgs.Transform(ref x, ref y, ref z, 3654425.206, 1403292.734, 5018648.318);
            Near(3654397.557, x);
            Near(1403415.467, y);
            Near(5018719.702, z);
            // The inputs are the geocentric results from the array call above, so this is a round
            // trip back to the 1992 system. z is preset to 1 to prove that the call overwrites it
            // with a height of about 0.
            var back = new Transformation { CoordSystemIn = CoordSystem.CsXYZKrassovsky, CoordSystemOut = CoordSystem.Cs92 };
            z = 1;
            back.Transform(ref x, ref y, ref z, geocentric[0], outY[0], outZ[0]);
            Near(X92, x);
            Near(Y92, y);
            Near(0, z);
            // The output arrays have length 1 and the input arrays length 2. The mismatch is
            // rejected with the library's own message.
            Assert.Equal("Bad lengths for tables", Error(() => back.Transform(new double[1], new double[1], new double[1], new double[2], new double[2], new double[2])));
        }

        [Fact] // the library's codes
        public void Transform_ErrorsCarryTheLibrarysMessage()
        {
            // Zone 5 is not a valid zone for Cs2000 input. The message names the input side, while
            // the next three cases name the output side.
            Assert.Equal("Błędny numer pasa dla ukł. wejściowego", Error(() =>
                new Transformation { CoordSystemIn = CoordSystem.Cs2000, ZoneNumberIn = ZoneNumber.Zn5, CoordSystemOut = CoordSystem.Cs92 }.Transform(X92, Y92)));
            Assert.Equal("Błędny numer pasa dla ukł. wyjściowego", Error(() => From92(CoordSystem.CsUTM, ZoneNumber.Zn21).Transform(X92, Y92)));
            // With the 6-degree width set, zone 18 fails on the zone number. The following case,
            // zone 21 with no width set, fails on the width instead.
            Assert.Equal("Błędny numer pasa dla ukł. wyjściowego", Error(() => new Transformation { CoordSystemIn = CoordSystem.Cs92, CoordSystemOut = CoordSystem.Cs42, ZoneNumberOut = ZoneNumber.Zn18, ZoneWidthOut = ZoneWidth.Zw6 }.Transform(X92, Y92)));
            Assert.Equal("Błędna szerokość pasa dla ukł. wyjściowego", Error(() => new Transformation { CoordSystemIn = CoordSystem.Cs92, CoordSystemOut = CoordSystem.Cs42, ZoneNumberOut = ZoneNumber.Zn21 }.Transform(X92, Y92)));
            Assert.Equal("Odwzorowanie nie jest zdefiniowane", Error(() => From92(CoordSystem.Cs70).Transform(X92, Y92)));
            // 17 is cast outside the named members of the enum, and the library rejects it as an
            // unknown coordinate system.
            Assert.Equal("Błędny układ współrzędnych", Error(() => From92((CoordSystem)17).Transform(X92, Y92)));
            var corrected = From92(CoordSystem.Cs65);
            // This correction has no defined mapping from the 1992 system. Resetting it to None
            // lets the same object succeed.
            corrected.Correction = Correction65.MathematicalToEmpiric;
            Assert.Equal("Odwzorowanie nie jest zdefiniowane", Error(() => corrected.Transform(X92, Y92)));
            corrected.Correction = Correction65.None;
            // The wide tolerance only checks that Y lands in a plausible band for zone 1. It is
            // not a reference value.
            Near(4637000, corrected.Transform(X92, Y92).Y, 100000);
        }

        [Fact] // IgnoreErrors lets only an out-of-range point through
        public void Transform_OutOfRange_IgnoreErrors()
        {
            // The reference point lies outside the allowed range of zone 15, so the plain call
            // fails.
            var t = From92(CoordSystem.Cs2000, ZoneNumber.Zn15);
            Assert.Equal("Współrzędne znajdują się poza dopuszczalnym zakresem", Error(() => t.Transform(X92, Y92)));
            t.IgnoreErrors = true;
            // With IgnoreErrors set, a number still comes back for the out-of-range point. The
            // loose range only checks that a result was produced.
            Assert.InRange(t.Transform(X92, Y92).Y, 5.8e6, 5.95e6);
        }

        [Fact]
        public void Angles()
        {
            double deg = 0, min = 0, sec = 0;
            // 52.5125 degrees splits as 52 degrees, 0.5125 × 60 = 30.75 minutes, which is 30
            // minutes plus 0.75 × 60 = 45 seconds.
            Transformation.DegToDegMinSec(ref deg, ref min, ref sec, 52.5125);
            Assert.Equal(new[] { 52.0, 30.0 }, new[] { deg, min });
            Near(45, sec, 1e-6);
            Near(52.5125, DegMinSecToDeg(deg, min, sec), 1e-12);
            // With whole degrees of zero, the minus sign is carried on the minutes (-30), and
            // converting back still gives -0.5.
            Transformation.DegToDegMinSec(ref deg, ref min, ref sec, -0.5);
            Assert.Equal(-30, min);
            Near(-0.5, DegMinSecToDeg(deg, min, sec), 1e-12);
            // 60 seconds carries over into the minutes and then the degrees: 89°59'60" equals 90°,
            // which is π/2.
            Near(Math.PI / 2, DegMinSecToRad(89, 59, 60), 1e-12);
            Near(Math.PI, DegToRad(180), 1e-12);
            Near(180, RadToDeg(Math.PI), 1e-12);
            var rad = DegToRad(new Point(180, 90));
            Near(Math.PI / 2, rad.Y, 1e-12);
            Near(180, RadToDeg(rad).X, 1e-12);
            // 0.0067 degrees × 3600 = 24.12 seconds, with 0 whole minutes.
            RadToDegMinSec(ref deg, ref min, ref sec, DegToRad(21.0067));
            Assert.Equal(new[] { 21.0, 0.0 }, new[] { deg, min });
            Near(24.12, sec, 1e-6);
        }

        [Fact]
        public void CoordSysRange()
        {
            double south = 0, west = 0, north = 0, east = 0;
            // The zone is 3 degrees wide, centred on meridian 21, so it spans 19.5 to 22.5 in
            // longitude. The latitudes are the library's bounds for the system.
            GetCoordSysRange(ref south, ref west, ref north, ref east, CoordSystem.Cs2000, ZoneNumber.Zn21, ZoneWidth.Zw3);
            Assert.Equal(new[] { 49.09, 19.5, 54.55, 22.5 }, new[] { south, west, north, east });
            // A geocentric system gets the whole globe, whatever zone and width are passed.
            GetCoordSysRange(ref south, ref west, ref north, ref east, CoordSystem.CsXYZKrassovsky, ZoneNumber.Zn1, ZoneWidth.Zw3);
            Assert.Equal(new[] { -90.0, -180, 90, 180 }, new[] { south, west, north, east });
            // Width 4 is not a member of ZoneWidth. The range call reports it with the input-side
            // message.
            Assert.Equal("Błędna szerokość pasa dla ukł. wejściowego", Error(() =>
                GetCoordSysRange(ref south, ref west, ref north, ref east, CoordSystem.Cs42, ZoneNumber.Zn15, (ZoneWidth)4)));
        }

        [Fact]
        public void CoordSysFromString_SetsOnlyWhatTheCodeNames()
        {
            var cs = CoordSystem.Cs92;
            var zn = ZoneNumber.Zn5;
            var zw = ZoneWidth.Zw6;
            // In "42.3.15" the parts are system, width and zone. All three ref values are
            // overwritten.
            Assert.True(CoordSysFromString(ref cs, ref zn, ref zw, "42.3.15"));
            Assert.Equal(new object[] { CoordSystem.Cs42, ZoneNumber.Zn15, ZoneWidth.Zw3 }, new object[] { cs, zn, zw });
            // "utm.34" sets the system and the zone. The width keeps the Zw3 left by the previous
            // call.
            Assert.True(CoordSysFromString(ref cs, ref zn, ref zw, "utm.34"));
            Assert.Equal(new object[] { CoordSystem.CsUTM, ZoneNumber.Zn34, ZoneWidth.Zw3 }, new object[] { cs, zn, zw });
            // A bare system code changes only the system, so the zone stays Zn34.
            Assert.True(CoordSysFromString(ref cs, ref zn, ref zw, "70"));
            Assert.Equal(new object[] { CoordSystem.Cs70, ZoneNumber.Zn34 }, new object[] { cs, zn });
            // The string is rejected, so the method returns false and the system stays Cs70.
            Assert.False(CoordSysFromString(ref cs, ref zn, ref zw, "2000.5"));
            Assert.Equal(CoordSystem.Cs70, cs);
        }

        [Fact]
        public void Converter_ConvertsEveryPointOrNamesTheFailingOne()
        {
            var converter = new Converter
            {
                InSystem = new CoordinateSystem { System = CoordSystem.Cs92 },
                OutSystem = new CoordinateSystem { System = CoordSystem.Cs2000, ZoneNumber = ZoneNumber.Zn21 }
            };
            // The second point is 100 units further along X. Its output X is checked to be about
            // 100 more, within 0.1 to allow for scale distortion.
            var result = converter.Convert(new[] { new CoordinateConverter.Point(X92, Y92), new CoordinateConverter.Point(X92 + 100, Y92) });
            Assert.Equal(2, result.Length);
            Near(7500457.726, result[0].Y);
            Near(result[0].X + 100, result[1].X, 0.1);

            // The middle point is out of range for zone 21. The exception carries its index 1 and
            // the library's message, while the points around it are valid.
            var error = Assert.Throws<PointTransformException>(() => converter.Convert(new[] {
                new CoordinateConverter.Point(X92, Y92), new CoordinateConverter.Point(100000, 500000), new CoordinateConverter.Point(X92, Y92) }));
            Assert.Equal(1, error.Index);
            Assert.Equal("Współrzędne znajdują się poza dopuszczalnym zakresem", error.Message);

            Assert.Throws<ArgumentNullException>(() => converter.Convert(null));
            // An empty array is passed so that only the system checks can fail. With both systems
            // null, the exception is InSystemException, so the input system is checked before the
            // output system.
            converter.OutSystem = null;
            Assert.Throws<OutSystemException>(() => converter.Convert(new CoordinateConverter.Point[0]));
            converter.InSystem = null;
            Assert.Throws<InSystemException>(() => converter.Convert(new CoordinateConverter.Point[0]));
        }
    }
}
