/*
 * Checks the spatial geometry library. The geometry classes are tested for their point counts,
 * envelopes, containment and deep cloning. They are also tested for reading back their own XML,
 * and for being transformed by rigid, similarity and user-supplied transformations. Envelope
 * arithmetic and the static Algorithms measures, predicates and shape builders are covered as
 * well. UserTransformation loads ShiftX from this test assembly's file, so that test depends on
 * ShiftX staying a public ITransformation here. Rings come from Square, which repeats the first
 * corner to close the ring, so a square counts as five points.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Threading;
using System.Xml;
using Galnetra.Spatial.Geom;
using Xunit;
using Point = Galnetra.Spatial.Geom.Point;

namespace NordaRel.Tests
{
    /// <summary>
    /// Handed to UserTransformation as the caller's own ITransformation: shifts X by its parameter.
    /// </summary>
    public class ShiftX : ITransformation
    {
        /// <summary>
        /// This holds the parameter string given to UserTransformation, "7" in the tests. It is
        /// parsed again on every call.
        /// </summary>
        public string TransformParams { get; set; }

        public Coordinate TransformCoord(Coordinate c)
        {
            // With "7", (1, 2) becomes (8, 2).
            return new Coordinate(c.X + double.Parse(TransformParams, CultureInfo.InvariantCulture), c.Y);
        }
    }

    public class GeometryTests
    {
        static Coordinate C(double x, double y) { return new Coordinate(x, y); }

        /// <summary>
        /// The ring runs counter-clockwise from (x, y), and its fifth coordinate closes it.
        /// </summary>
        static LineString Square(double x, double y, double size)
        {
            return new LineString(new[] { C(x, y), C(x + size, y), C(x + size, y + size), C(x, y + size), C(x, y) });
        }

        static void Near(Coordinate expected, Coordinate actual)
        {
            // The coordinates are compared to 9 decimal places, which absorbs rounding from sines
            // and cosines.
            Assert.Equal(expected.X, actual.X, 9);
            Assert.Equal(expected.Y, actual.Y, 9);
        }

        static XmlNode Xml(string text)
        {
            var doc = new XmlDocument();
            doc.LoadXml(text);
            // The root element is returned, because the FromXml methods take the element itself.
            return doc.DocumentElement;
        }

        [Fact]
        public void Geometries_EnvelopeCountsContainsClone()
        {
            // The 10×10 outer ring has a 2×2 hole at (2, 2). NumPoints is 5 + 5 = 10, and (3, 3)
            // lies in the hole, so it is not contained.
            var poly = new Polygon(Square(0, 0, 10), new[] { Square(2, 2, 2) });
            Assert.Equal(10, poly.NumPoints);
            Assert.Equal(new Envelope(0, 0, 10, 10), poly.Envelope);
            Assert.True(poly.Contains(C(5, 5)));
            Assert.False(poly.Contains(C(3, 3)));
            Assert.False(poly.Contains(C(11, 5)));
            // The clone has its own coordinate arrays, so editing the clone leaves the original's
            // X at 10.
            var copy = (Polygon)poly.Clone();
            copy.ExteriorRing.Coordinates[1].X = 99;
            Assert.Equal(10, poly.ExteriorRing.Coordinates[1].X);
            Assert.Equal(1, copy.NumInteriorRings);
            Assert.Equal(GeometryType.Polygon, copy.GetGeometryType());

            Assert.True(new Point(1, 2).Contains(new Point(1, 2)));
            // Assigning Coordinate moves the point, and its envelope follows the new position.
            var moved = new Point(3, 4) { Coordinate = C(10, 20) };
            Assert.Equal(new Envelope(10, 20, 10, 20), moved.Envelope);
            Assert.True(new Point(Coordinate.Empty).IsEmpty);
            // Envelope arguments are xmin, ymin, xmax, ymax, so the points (0, 0) and (4, -1) give
            // (0, -1, 4, 0).
            var mp = new MultiPoint(new[] { C(0, 0), C(4, -1) });
            Assert.Equal(2, mp.NumGeometries);
            Assert.True(mp.Contains(C(4, -1)));
            Assert.Equal(new Envelope(0, -1, 4, 0), mp.Envelope);
            // There are 2 + 3 = 5 points. A vertex such as (3, 3) is contained, while (0.5, 0.5)
            // in the middle of the first segment is not.
            var mls = new MultiLineString(new[] { new LineString(new[] { C(0, 0), C(1, 1) }), new LineString(new[] { C(2, 2), C(3, 3), C(4, 2) }) });
            Assert.Equal(5, mls.NumPoints);
            Assert.Equal(new Envelope(0, 0, 4, 3), mls.Envelope);
            Assert.True(mls.Contains(C(3, 3)));
            Assert.False(mls.Contains(C(0.5, 0.5)));
            // The point count is 10 + 5 = 15, and the hole still excludes (3, 3).
            var mpoly = new MultiPolygon(new[] { poly, new Polygon(Square(20, 20, 1)) });
            Assert.Equal(2, mpoly.NumGeometries);
            Assert.Equal(15, mpoly.NumPoints);
            Assert.True(mpoly.Contains(C(20.5, 20.5)));
            Assert.False(mpoly.Contains(C(3, 3)));
            Assert.Equal(new Envelope(0, 0, 21, 21), ((MultiPolygon)mpoly.Clone()).Envelope);

            var text = new Text(3, 4, "A");
            var symbol = new Symbol(5, 6, "S");
            // Text and Symbol each count one point, so the total is 1 + 5 + 1 + 1 = 8. The symbol
            // at (5, 6) sets the upper corner of the envelope.
            var coll = new GeometryCollection(new Geometry[] { new Point(1, 2), mls, text, symbol });
            Assert.Equal(4, coll.NumGeometries);
            Assert.Equal(8, coll.NumPoints);
            Assert.Equal(new Envelope(0, 0, 5, 6), coll.Envelope);
            Assert.True(coll.Contains(C(5, 6)));
            Assert.Equal(GeometryType.GeometryCollection, coll.GetGeometryType());
            Assert.Equal("A", ((Text)text.Clone()).Value);
            text.Origin = new Point(7, 8);
            Assert.Equal(new Envelope(7, 8, 7, 8), text.Envelope);
            Assert.Equal(GeometryType.Symbol, symbol.GetGeometryType());

            // The raster is disposable. Its containment includes the envelope's corner (10, 5).
            // Transform hands back the same instance instead of a moved copy.
            using (var raster = new Raster(new Bitmap(2, 2), new Envelope(0, 0, 10, 5)))
            {
                Assert.Equal(new Envelope(0, 0, 10, 5), raster.Envelope);
                Assert.True(raster.Contains(new Point(10, 5)));
                Assert.False(raster.Contains(C(11, 5)));
                Assert.Same(raster, raster.Transform(new RigidBodyTransformation(1, 1, 0)));
            }
        }

        [Fact]
        public void Xml_WriteAndReadBack()
        {
            var culture = Thread.CurrentThread.CurrentCulture;
            // Polish culture uses a decimal comma. The expected XML shows a decimal point with
            // three places and a comma between X and Y, so the output does not depend on culture.
            // The finally block restores the culture so other tests are unaffected.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("pl-PL");
            try
            {
                Assert.Equal("<Coord>1.500,-2.000</Coord>", C(1.5, -2).ToXml());
                Assert.Equal(C(1.5, -2), Coordinate.FromXml(Xml(C(1.5, -2).ToXml())));
                Assert.Equal(C(3.25, 4), Point.FromXml(Xml(new Point(3.25, 4).ToXml())).Coordinate);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
            // A single value gives a default coordinate rather than an exception.
            Assert.Equal(default(Coordinate), Coordinate.FromXml(Xml("<Coord>1</Coord>")));
            // The characters '<' and '&' in the text's value come back intact as InnerText.
            Assert.Equal("a < b & c", Xml(new Text(0, 0, "a < b & c").ToXml())["Value"].InnerText);
            Assert.Null(Point.FromXml(Xml("<Point>7</Point>")));
            var line = LineString.FromXml(Xml(Square(0, 0, 2).ToXml()));
            Assert.Equal(new[] { C(0, 0), C(2, 0), C(2, 2), C(0, 2), C(0, 0) }, line.Coordinates);
            // The polygon read back has only its exterior ring: five points and no interior rings.
            var poly = Polygon.FromXml(Xml(new Polygon(Square(0, 0, 3), new[] { Square(1, 1, 1) }).ToXml()));
            Assert.Equal(5, poly.NumPoints);
            Assert.Equal(0, poly.NumInteriorRings);
            Assert.Equal(new Envelope(0, 0, 3, 3), poly.Envelope);
            Assert.Equal(new Envelope(1, 2, 3, 4.5), Envelope.FromXml(Xml(new Envelope(1, 2, 3, 4.5).ToXml())));
            // Missing Ymin, Xmax and Ymax fail with some exception. The type is not fixed by the
            // test.
            Assert.ThrowsAny<Exception>(() => Envelope.FromXml(Xml("<Envelope><Xmin>1</Xmin></Envelope>")));
        }

        [Fact]
        public void Transform_RigidSimilarityAndUser()
        {
            var poly = new Polygon(Square(0, 0, 1), new[] { Square(0.25, 0.25, 0.5) });
            // The rotation is applied before the shift. (1, 0) rotated by π/2 gives (0, 1), and
            // adding (5, 5) gives (5, 6). The hole's first corner (0.25, 0.25) becomes (4.75,
            // 5.25), read through the polygon's indexer for interior rings.
            var rigid = (Polygon)poly.Transform(new RigidBodyTransformation(5, 5, Math.PI / 2));
            Near(C(5, 6), rigid.ExteriorRing.Coordinates[1]);
            Near(C(4.75, 5.25), rigid[0].Coordinates[0]);
            // (1, 0) is scaled by 2 to (2, 0) and shifted by 10 to (12, 0). The area is 4 minus
            // the scaled hole of 1, which is 3.
            var similar = (Polygon)poly.Transform(new SimilarityTransformation(10, 0, 2, 0));
            Assert.Equal(C(12, 0), similar.ExteriorRing.Coordinates[1]);
            Assert.Equal(new Envelope(10, 0, 12, 2), similar.Envelope);
            Assert.Equal(3, Algorithms.GeometryArea(similar));
            // A third argument of 0 leaves (1, 0) unscaled, so it is only shifted by 10.
            Assert.Equal(C(11, 0), new SimilarityTransformation(10, 0, 0, 0).TransformCoord(C(1, 0)));

            var user = new UserTransformation(typeof(ShiftX).Assembly.Location, "7");
            // Text keeps its value and rotation through the user transformation. Only its origin
            // moves.
            var moved = (GeometryCollection)new GeometryCollection(new Geometry[] { new MultiPoint(new[] { C(1, 2) }), new Text(0, 0, "t", 1) }).Transform(user);
            Assert.Equal(C(8, 2), ((MultiPoint)moved[0]).Coordinates[0]);
            var text = (Text)moved[1];
            Assert.Equal("t", text.Value);
            Assert.Equal(1, text.Rotation);
            var symbol = (Symbol)new Symbol(0, 0, "S", 1, 2, 3).Transform(user);
            // The symbol keeps its name, rotation and both scales, while its origin X goes from 0
            // to 7.
            Assert.Equal(new object[] { "S", 1.0, 2.0, 3.0, 7.0 }, new object[] { symbol.Name, symbol.Rotation, symbol.ScaleX, symbol.ScaleY, symbol.Origin.X });
            // The moved multipoint (8, 2) and the text origin (7, 0) give this envelope.
            Assert.Equal(new Envelope(7, 0, 8, 2), moved.Envelope);
        }

        [Fact]
        public void Envelope_ExpandContainsIntersectsShiftEmpty()
        {
            // The min and max of the points give the envelope (1, -2, 3, 1).
            var env = new Envelope(new[] { C(1, 1), C(3, -2) });
            Assert.Equal(new Envelope(1, -2, 3, 1), env);
            env.Expand(C(0, 5));
            Assert.Equal(new Envelope(0, -2, 3, 5), env);
            // The bounds are inclusive, so the corner (3, 5) is inside and X 3.1 is outside.
            Assert.True(env.Contains(C(3, 5)));
            Assert.False(env.Contains(3.1, 5));
            Assert.True(env.Contains(new Envelope(1, 1, 2, 2)));
            Assert.False(env.Contains(new Envelope(1, 1, 4, 2)));
            // Envelopes that touch only at the corner (3, 5) count as intersecting.
            Assert.True(env.Intersects(new Envelope(3, 5, 9, 9)));
            Assert.False(env.Intersects(new Envelope(3.5, 0, 9, 9)));
            env.Shift(1, 1);
            // After the shift, the corners are listed as (xmin, ymin), (xmin, ymax), (xmax, ymax),
            // (xmax, ymin).
            Assert.Equal(new[] { C(1, -1), C(1, 6), C(4, 6), C(4, -1) }, env.Coordinates);
            Assert.Equal(3, env.Width);
            Assert.Equal(7, env.Height);
            var empty = env;
            empty.Empty();
            Assert.True(empty.IsEmpty);
            // Expanding by an empty envelope leaves the other envelope unchanged. Expand returns
            // the envelope, so calls can be chained.
            Assert.Equal(env, new Envelope(env).Expand(empty));
            // An empty envelope takes the first point as both of its corners.
            empty.Expand(2, 3);
            Assert.Equal(new Envelope(2, 3, 2, 3), empty);
            // A default envelope is not empty. Emptiness comes from Empty(), not from zero fields.
            Assert.False(default(Envelope).IsEmpty);
        }

        [Fact]
        public void Measures_AreaLengthCentroidDistance()
        {
            var poly = new Polygon(Square(0, 0, 4), new[] { Square(1, 1, 1) });
            var reversed = (Coordinate[])poly.ExteriorRing.Coordinates.Clone();
            Array.Reverse(reversed);
            // The reversed ring runs clockwise but still gives area 16, so the sign of the
            // orientation is dropped.
            Assert.Equal(16, Algorithms.RingArea(reversed));
            Assert.Equal(0, Algorithms.RingArea(new[] { C(0, 0), C(1, 1) }));
            // The hole is subtracted: 16 - 1 = 15.
            Assert.Equal(15, Algorithms.GeometryArea(poly));
            Assert.Equal(16, Algorithms.GeometryArea(new MultiPolygon(new[] { poly, new Polygon(Square(9, 9, 1)) })));
            Assert.Equal(0, Algorithms.GeometryArea(Square(0, 0, 1)));
            // Only the outer perimeter is counted (4 × 4 = 16). The hole's 4 is left out, and
            // adding the 1×1 square's 4 gives 20 for the multipolygon.
            Assert.Equal(16, Algorithms.GeometryLength(poly));
            Assert.Equal(20, Algorithms.GeometryLength(new MultiPolygon(new[] { poly, new Polygon(Square(9, 9, 1)) })));
            Assert.Equal(5, Algorithms.GeometryLength(new LineString(new[] { C(0, 0), C(3, 4) })));
            Assert.Equal(0, Algorithms.GeometryLength(new Point(1, 1)));
            Near(C(3, 3), Algorithms.PolygonCentroid(new Polygon(Square(2, 2, 2))).Coordinate);
            Assert.Equal(5, Algorithms.Distance(C(0, 0), C(3, 4)));
            Assert.Equal(5, Algorithms.Distance(0, 0, -3, -4));
            // (1, 1) projects onto the segment at distance 1. (3, 1) projects beyond the end (2,
            // 0), which gives -1.
            Assert.Equal(1, Algorithms.SegmentDistance(C(0, 0), C(2, 0), C(1, 1)));
            Assert.Equal(-1, Algorithms.SegmentDistance(C(0, 0), C(2, 0), C(3, 1)));
        }

        [Fact]
        public void Predicates_InOnIntersectingClockwise()
        {
            var ring = Square(0, 0, 4).Coordinates;
            Assert.True(Algorithms.IsPointInRing(ring, C(1, 1)));
            Assert.False(Algorithms.IsPointInRing(ring, C(5, 1)));
            Assert.True(Algorithms.ArePointsInRing(ring, new[] { C(1, 1), C(3, 3) }));
            Assert.False(Algorithms.ArePointsInRing(ring, new[] { C(1, 1), C(5, 3) }));
            Assert.True(Algorithms.IsPointOnSegment(C(0, 0), C(4, 0), C(2, 0)));
            Assert.False(Algorithms.IsPointOnSegment(C(0, 0), C(4, 0), C(2, 0.1)));
            // (5, 0) is on the line through the segment but past (4, 0), so it is not on the
            // segment.
            Assert.False(Algorithms.IsPointOnSegment(C(0, 0), C(4, 0), C(5, 0)));
            Assert.True(Algorithms.IsPointOnRing(ring, C(4, 2)));
            Assert.False(Algorithms.IsPointOnRing(ring, C(2, 2)));
            Assert.True(Algorithms.ArePointsOnRing(ring, new[] { C(4, 2), C(0, 1) }));
            Assert.False(Algorithms.ArePointsOnRing(ring, new[] { C(4, 2), C(1, 1) }));

            var hit = default(Coordinate);
            // The diagonals cross at (1, 1). Parallel segments, and segments that only share the
            // endpoint (1, 1), give false.
            Assert.True(Algorithms.SegmentIntersection(ref hit, C(0, 0), C(2, 2), C(0, 2), C(2, 0)));
            Assert.Equal(C(1, 1), hit);
            Assert.False(Algorithms.SegmentIntersection(ref hit, C(0, 0), C(2, 0), C(0, 1), C(2, 1)));
            Assert.False(Algorithms.SegmentIntersection(ref hit, C(0, 0), C(1, 1), C(1, 1), C(2, 0)));
            // Rings count as intersected only when their edges cross, so the square nested inside
            // gives false.
            Assert.True(Algorithms.AreRingsIntersected(ring, Square(3, 3, 2).Coordinates));
            Assert.False(Algorithms.AreRingsIntersected(ring, Square(1, 1, 1).Coordinates));

            Assert.True(Algorithms.IsGeometryInRing(ring, new Polygon(Square(1, 1, 1))));
            Assert.False(Algorithms.IsGeometryInRing(ring, new LineString(new[] { C(1, 1), C(5, 5) })));
            // One point inside is enough for a multipoint, even though (9, 9) lies outside. Text
            // is judged by its origin, and an empty Raster gives false.
            Assert.True(Algorithms.IsGeometryInRing(ring, new MultiPoint(new[] { C(9, 9), C(1, 1) })));
            Assert.True(Algorithms.IsGeometryInRing(ring, new Text(1, 1, "t")));
            Assert.False(Algorithms.IsGeometryInRing(ring, new Raster()));
            // This is about touching or crossing the boundary. A crossing line or a point on an
            // edge gives true, while a polygon or point wholly inside gives false.
            Assert.True(Algorithms.IsGeometryIntersectionWithRing(ring, new LineString(new[] { C(1, 2), C(5, 2) })));
            Assert.False(Algorithms.IsGeometryIntersectionWithRing(ring, new Polygon(Square(1, 1, 1))));
            Assert.True(Algorithms.IsGeometryIntersectionWithRing(ring, new Point(4, 2)));
            Assert.False(Algorithms.IsGeometryIntersectionWithRing(ring, new Point(1, 1)));

            // Square builds its rings counter-clockwise.
            Assert.False(Algorithms.IsRingClockwise(ring));
            var points = (Coordinate[])ring.Clone();
            // Ordering clockwise keeps (0, 0) first and reverses the direction, so (0, 4) moves to
            // index 1. The second call leaves an already clockwise ring unchanged.
            Algorithms.OrderPointsOnRing(points, true);
            Assert.True(Algorithms.IsRingClockwise(points));
            Assert.Equal(ring[3], points[1]);
            Algorithms.OrderPointsOnRing(points, true);
            Assert.Equal(ring[3], points[1]);
        }

        [Fact]
        public void Shapes_EllipseArcRotateArrays()
        {
            // There are 50 points and the ring is not closed. Index 0 is at angle 0: centre (1, 2)
            // plus radius 3 gives (4, 2). Index 25 is at π and gives (-2, 2).
            var ellipse = Algorithms.StrokeEllipse(1, 2, 3, 1, 0);
            Assert.Equal(50, ellipse.Length);
            Near(C(4, 2), ellipse[0]);
            Near(C(-2, 2), ellipse[25]);
            // A rotation of π/2 turns the first point (2, 0) into (0, 2).
            Near(C(0, 2), Algorithms.StrokeEllipse(0, 0, 2, 1, Math.PI / 2)[0]);
            var arc = Algorithms.StrokeArc(0, 0, 1, 1, 0, Math.PI);
            Assert.Equal(50, arc.Length);
            // The step is (end - start) / 50, so the last point is at 49π/50 and the end angle
            // itself is not reached.
            Near(C(Math.Cos(Math.PI * 49 / 50), Math.Sin(Math.PI * 49 / 50)), arc[49]);
            // Equal start and end angles give a full circle, so index 25 lies at π.
            Near(C(-1, 0), Algorithms.StrokeArc(0, 0, 1, 1, 0, 0)[25]);
            var ring = new[] { C(2, 1) };
            // Rotating (2, 1) by π about (1, 1) gives (0, 1). A new array is returned and the
            // input is unchanged.
            Near(C(0, 1), Algorithms.RotateRing(ring, 1, 1, Math.PI)[0]);
            Assert.Equal(C(2, 1), ring[0]);

            // With true, values are read as XYZ triples, so six values make two points.
            var points = Algorithms.ConvertToPointArray(new double[] { 1, 2, 3, 4, 5, 6 }, true);
            Assert.Equal(2, points.Length);
            Assert.Equal(6, points[1].Z);
            Assert.Equal(new[] { C(1, 2), C(3, 4), C(5, 6) }, Algorithms.ConvertToPointArray(new double[] { 1, 2, 3, 4, 5, 6 }, false));
            // An odd count of values read as pairs runs past the end of the array.
            Assert.Throws<IndexOutOfRangeException>(() => Algorithms.ConvertToPointArray(new double[] { 1, 2, 3 }, false));
            // FromArray with true also steps by three values, but it leaves Z at 0.
            var coords = Coordinate.FromArray(new double[] { 1, 2, 3, 4, 5, 6 }, true);
            Assert.Equal(new[] { C(1, 2), C(4, 5) }, coords);
            Assert.Equal(0, coords[1].Z);
            Assert.Equal(new[] { C(1, 2), C(3, 4), C(5, 6) }, Coordinate.FromArray(new double[] { 1, 2, 3, 4, 5, 6 }, false));
        }
    }
}
