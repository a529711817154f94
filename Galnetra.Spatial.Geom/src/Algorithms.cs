/*
 * Static planar geometry routines that work on Coordinate arrays treated as rings or polylines,
 * plus dispatchers that take a Geometry and branch on its runtime type. The low-level pieces
 * (Distance, SegmentIntersection, SegmentDistance, IsPointInRing, RingArea) feed the higher tests.
 * IsPointOnSegment builds on SegmentDistance, the ring tests loop over consecutive vertex pairs,
 * and IsGeometryInRing and IsGeometryIntersectionWithRing pick a ring test for each geometry type.
 * Most loops read pts[i] and pts[i + 1] up to Length - 1, so rings are expected to repeat their
 * first vertex at the end. All computations use only X and Y.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;

namespace Galnetra.Spatial.Geom
{
    public class Algorithms
    {
        /// <summary>
        /// Marker value meaning "no value": Coordinate.Empty, an empty Envelope and the Z of 2D
        /// coordinates all carry it, and the IsEmpty checks compare against it.
        /// </summary>
        public const double Infinity = -99999999999999;
        /// <summary>
        /// Tolerance for IsPointOnSegment: a point whose distance to the segment is below this
        /// counts as lying on it.
        /// </summary>
        private const double Prec = 0.0001;

        public Algorithms()
        {
        }

        /// <summary>
        /// Unpacks a flat array of X,Y values (or X,Y,Z when threeD) into coordinates. pts.Length
        /// must be a multiple of 2 or 3, because the loop reads i + 1 (and i + 2) for every start
        /// index. Example: {1,2,3,4} in 2D gives (1,2) and (3,4), each with Z set to Infinity by
        /// the two-argument constructor.
        /// </summary>
        public static Coordinate[] ConvertToPointArray(double[] pts, bool threeD)
        {
            Coordinate[] ptsOut = null;
            int j = 0;
            if (threeD == true)
            {
                ptsOut = new Coordinate[pts.Length / 3];
                for (int i = 0; i < pts.Length; i += 3, j++)
                    ptsOut[j] = new Coordinate(pts[i], pts[i + 1], pts[i + 2]);
            }
            else
            {
                ptsOut = new Coordinate[pts.Length / 2];
                for (int i = 0; i < pts.Length; i += 2, j++)
                    ptsOut[j] = new Coordinate(pts[i], pts[i + 1]);
            }
            return ptsOut;
        }

        /// <summary>
        /// Sums X[i]*Y[i+1] - X[i+1]*Y[i] over consecutive pairs, which is twice the signed
        /// shoelace area when the ring repeats its first vertex. A positive sum means
        /// counterclockwise in a Y-up frame and gives false; a zero sum from a degenerate or empty
        /// ring is reported as clockwise. Example: (0,0),(1,0),(1,1),(0,0) sums 0 + 1 + 0 = 1, so
        /// the result is false.
        /// </summary>
        public static bool IsRingClockwise(Coordinate[] pts)
        {
            double sum = 0;
            for (int i = 0; i < pts.Length - 1; i++)
                sum = sum + pts[i].X * pts[i + 1].Y - pts[i + 1].X * pts[i].Y;
            if (sum > 0) return false;
            else if (sum < 0) return true;
            return true;
        }

        public static void OrderPointsOnRing(Coordinate[] pts, bool clockwise)
        {
            // Reverses the array in place only when the current orientation differs from the one
            // requested. A closed ring stays closed, because its first and last vertex swap with
            // each other.
            if (Algorithms.IsRingClockwise(pts) == clockwise) return;
            int len = pts.Length;
            Coordinate p;
            for (int idx = 0; idx < len / 2; idx++)
            {
                p = pts[len - idx - 1];
                pts[len - idx - 1] = pts[idx];
                pts[idx] = p;
            }
        }

        /// <summary>
        /// Solves the two segments as parametric lines: denom is their shared determinant, ua1
        /// places the point along segment 1 and ua2 along segment 2. A determinant within 0.001 of
        /// zero counts as parallel. Both parameters must lie strictly inside (0, 1), so segments
        /// that only touch at an endpoint return false. pout is written only when true is returned.
        /// Example: (0,0)-(2,0) against (1,-1)-(1,1) gives denom -4, ua1 = ua2 = 0.5 and pout
        /// (1,0).
        /// </summary>
        public static bool SegmentIntersection(ref Coordinate pout, Coordinate s1s, Coordinate s1e,
            Coordinate s2s, Coordinate s2e)
        {
            double denom = 0;
            double num = 0;
            double ua1 = 0;
            double ua2 = 0;
            //denominator 
            denom = s1s.X * (s2e.Y - s2s.Y) + s1e.X * (
                s2s.Y - s2e.Y) + s2e.X * (
                s1e.Y - s1s.Y) + s2s.X * (
                s1s.Y - s1e.Y);
            if (Math.Abs(denom) <= 0.001)
                return false;//two lines are Parallel

            //the first ua1
            num = s1s.X * (s2e.Y - s2s.Y) +
                s2s.X * (s1s.Y - s2e.Y) +
                s2e.X * (s2s.Y - s1s.Y);
            ua1 = num / denom;
            //the second ua2
            num = -(s1s.X * (s2s.Y - s1e.Y) +
                    s1e.X * (s1s.Y - s2s.Y) +
                    s2s.X * (s1e.Y - s1s.Y));
            ua2 = num / denom;
            if (0 < ua1 && ua1 < 1 &&
                0 < ua2 && ua2 < 1)
            {
                //return the intersection point 
                pout.X = s1s.X + ua1 * (s1e.X - s1s.X);
                pout.Y = s1s.Y + ua1 * (s1e.Y - s1s.Y);
                return true;
            }

            return false;
        }
        /// <summary>
        /// determine if segment has intersection with point
        /// and return the distance from point p to segment
        /// </summary>
        /// <param name="ps"></param>
        /// <param name="pe"></param>
        /// <param name="p"></param>
        /// <returns></returns>
        public static double SegmentDistance(
            Coordinate ps, Coordinate pe, Coordinate p)
        {
            double r = 0;
            double s = 0;
            double lenSq = 0;
            // lenSq holds the segment length itself, not its square, so each division by
            // Math.Pow(lenSq, 2) divides by the squared length.
            lenSq = Distance(ps, pe);

            // r is where p projects onto the segment, as a fraction of its length. Outside [0, 1]
            // the foot of the perpendicular falls beyond an endpoint, and -1 is returned instead
            // of a distance.
            r = ((p.X - ps.X) * (pe.X - ps.X) + (p.Y - ps.Y) * (pe.Y - ps.Y)) / Math.Pow(lenSq, 2);
            if (r < 0 || r > 1) return -1;

            // s is the signed perpendicular offset divided by the length, so multiplying back by
            // the length gives the distance. Example: segment (0,0)-(2,0) with p=(1,1) gives
            // length 2, r = 2/4 = 0.5, s = -2/4 = -0.5, and a result of 1.
            s = ((ps.Y - p.Y) * (pe.X - ps.X) - (ps.X - p.X) * (pe.Y - ps.Y)) / Math.Pow(lenSq, 2);
            return Math.Abs(s * lenSq);
        }

        /// <summary>
        /// The -1 returned for a point beyond either end lies outside (-Prec, Prec). Only points
        /// whose projection lands on the segment and that lie within Prec of it count.
        /// </summary>
        public static bool IsPointOnSegment(Coordinate ps, Coordinate pe, Coordinate p)
        {
            double dist = SegmentDistance(ps, pe, p);
            if (-Prec < dist && dist < Prec) return true;
            return false;
        }

        /// <summary>
        /// Sums segment lengths. For a polygon only the exterior ring is measured and holes are
        /// ignored; a multipolygon adds up each member's exterior ring. Points give 0, and so does
        /// any other geometry type.
        /// </summary>
        public static double GeometryLength(Geometry g)
        {
            double len = 0;
            if (g is Point) len = 0;
            else if (g is LineString)
            {
                LineString ls = (LineString)g;
                Coordinate[] pts = ls.Coordinates;
                for (int i = 0; i < pts.Length - 1; i++)
                    len = len + pts[i].Distance(pts[i + 1]);

            }
            else if (g is Polygon)
            {
                Polygon poly = (Polygon)g;
                Coordinate[] pts = poly.ExteriorRing.Coordinates;
                for (int i = 0; i < pts.Length - 1; i++)
                    len = len + pts[i].Distance(pts[i + 1]);

            }
            else if (g is MultiPolygon)
            {
                MultiPolygon mulPoly = (MultiPolygon)g;
                Coordinate[] pts = null;
                for (int idx = 0; idx < mulPoly.NumGeometries; idx++)
                {
                    pts = mulPoly[idx].ExteriorRing.Coordinates;
                    for (int i = 0; i < pts.Length - 1; i++)
                        len = len + pts[i].Distance(pts[i + 1]);
                }
            }
            return len;
        }

        /// <summary>
        /// Fan-triangulates from ring[0]: each step adds twice the signed area of the triangle
        /// (ring[0], ring[i], ring[i+1]), and the absolute value at the end makes the result
        /// independent of orientation. Fewer than three vertices give 0. Example: the unit square
        /// (0,0),(1,0),(1,1),(0,1),(0,0) adds 1 + 1 + 0 = 2, giving 1; the repeated closing vertex
        /// only adds a zero-area triangle.
        /// </summary>
        public static double RingArea(Coordinate[] ring)
        {
            if (ring.Length < 3) return 0;
            double area = 0;
            double x0 = ring[0].X, y0 = ring[0].Y;
            double x2, x1, y2, y1;
            for (int i = 1; i < ring.Length - 1; i++)
            {
                x1 = ring[i].X; y1 = ring[i].Y;
                x2 = ring[i + 1].X; y2 = ring[i + 1].Y;
                area = area + x0 * y1 - y0 * x1 + y0 * x2 - x0 * y2 + x1 * y2 - x2 * y1;
            }
            return Math.Abs(-area / 2);
        }

        /// <summary>
        /// Tests every segment of ring1 against every segment of ring2, which is quadratic in
        /// vertex count, and stops at the first crossing. SegmentIntersection excludes endpoints
        /// and near-parallel pairs, so rings that only touch report false. Open polylines are
        /// passed in here too.
        /// </summary>
        public static bool AreRingsIntersected(Coordinate[] ring1, Coordinate[] ring2)
        {
            Coordinate pout = default(Coordinate);
            for (int i = 0; i < ring1.Length - 1; i++)
                for (int j = 0; j < ring2.Length - 1; j++)
                {
                    if (SegmentIntersection(ref pout,
                            ring1[i], ring1[i + 1], ring2[j], ring2[j + 1]))
                        return true;
                }
            return false;
        }

        /// <summary>
        /// Polygon holes are subtracted, in a MultiPolygon from each of its polygons.
        /// </summary>
        public static double GeometryArea(Geometry g)
        {
            // Geometry types other than Polygon and MultiPolygon give 0. Hole areas come back as
            // absolute values from RingArea, so hole orientation does not matter.
            double area = 0;
            if (g is Polygon)
            {
                Polygon poly = (Polygon)g;
                area = RingArea(poly.ExteriorRing.Coordinates);
                for (int i = 0; i < poly.NumInteriorRings; i++)
                    area = area - RingArea(poly.InteriorRings[i].Coordinates);
            }
            else if (g is MultiPolygon)
            {
                MultiPolygon mulPoly = (MultiPolygon)g;
                for (int i = 0; i < mulPoly.NumGeometries; i++)
                    area = area + GeometryArea(mulPoly[i]);
            }
            return area;
        }
        /// <summary>
        /// determine if point inside the ring 
        /// using the ray tracing algorithm
        /// </summary>
        /// <param name="ring"></param>
        /// <param name="p"></param>
        /// <returns></returns>
        public static bool IsPointInRing(Coordinate[] ring, Coordinate p)
        {
            int polyCorners = ring.Length;
            int j = polyCorners - 1;
            int c = 0;
            double xi, xj, yi, yj;
            double polyX = p.X;
            double polyY = p.Y;
            double intersectX;
            // j trails i by one and starts at the last index, so every edge is visited, including
            // last-to-first. For a closed ring that extra edge has zero length and fails the
            // strict test below.
            for (int i = 0; i < polyCorners; j = i++)
            {
                xi = ring[i].X;
                yi = ring[i].Y;
                xj = ring[j].X;
                yj = ring[j].Y;

                // An edge counts only if its end X values lie strictly on opposite sides of the
                // point's X. The Y of the edge at that X is compared with the point, so crossings
                // below the point are counted. Example: unit square with p (0.5,0.5): only the
                // bottom edge crosses below, at Y 0, so c = 1.
                if (((xi < polyX && xj > polyX) || (xi > polyX && xj < polyX)))
                {
                    //find intersection point with x-axes
                    intersectX = (polyX - xi) * (yj - yi) / (xj - xi) + yi;
                    if (intersectX < polyY) c++;
                }
            }
            // An odd number of crossings means inside.
            return (c & 1) == 1;
        }
        /// <summary>
        /// determine if a list of points are inside the ring
        /// </summary>
        /// <param name="ring"></param>
        /// <param name="pts"></param>
        /// <returns></returns>
        public static bool ArePointsInRing(Coordinate[] ring, Coordinate[] pts)
        {
            // Every point must be inside; an empty pts array returns true.
            for (int idx = 0; idx < pts.Length; idx++)
                if (IsPointInRing(ring, pts[idx]) == false)
                    return false;

            return true;
        }

        public static bool IsPointOnRing(Coordinate[] ring, Coordinate p)
        {
            // True if p lies within Prec of any segment between consecutive vertices. The closing
            // edge is checked only when the ring repeats its first vertex.
            for (int i = 0; i < ring.Length - 1; i++)
                if (IsPointOnSegment(ring[i], ring[i + 1], p))
                    return true;
            return false;
        }

        public static bool ArePointsOnRing(Coordinate[] ring, Coordinate[] pts)
        {
            // Every point must lie on the ring; an empty pts array returns true.
            for (int idx = 0; idx < pts.Length; idx++)
                if (IsPointOnRing(ring, pts[idx]) == false)
                    return false;

            return true;
        }

        /// <summary>
        /// Centroid of the exterior ring only, with holes ignored, using the shoelace formulas. A
        /// is the signed area, and Cx and Cy are first moments divided by 6A, so the signs cancel
        /// for either orientation. The modulo index wraps the last vertex to the first. Example:
        /// (0,0),(1,0),(1,1),(0,1) gives A = 1 and Cx = Cy = 3, so the centroid is (0.5, 0.5).
        /// </summary>
        public static Point PolygonCentroid(Polygon poly)
        {
            Point pt = new Point();

            double A = 0;
            double C = 0;
            double Cx = 0;
            double Cy = 0;
            int ini = 0;

            Coordinate[] polygon = poly.ExteriorRing.Coordinates;
            int nPoints = polygon.Length;
            for (int i = 0; i < nPoints; i++)
            {
                ini = (i + 1) % nPoints;
                A += polygon[i].X * polygon[ini].Y;
                A -= polygon[i].Y * polygon[ini].X;
            }
            A /= 2;
            for (int i = 0; i < nPoints; i++)
            {
                ini = (i + 1) % nPoints;
                C = polygon[i].X * polygon[ini].Y - polygon[ini].X * polygon[i].Y;
                Cx += (polygon[i].X + polygon[ini].X) * C;
                Cy += (polygon[i].Y + polygon[ini].Y) * C;
            }
            A = A * 6;
            Cx = Cx * (1.0 / A);
            Cy = Cy * (1.0 / A);
            pt.X = Cx;
            pt.Y = Cy;
            return pt;
        }

        /// <summary>
        /// Planar Euclidean distance using X and Y only; Z is ignored.
        /// </summary>
        public static double Distance(Coordinate c1, Coordinate c2)
        {
            return Math.Sqrt(Math.Pow(c1.X - c2.X, 2) + Math.Pow(c1.Y - c2.Y, 2));
        }

        public static double Distance(double x1, double y1, double x2, double y2)
        {
            return Math.Sqrt(Math.Pow(x1 - x2, 2) + Math.Pow(y1 - y2, 2));
        }

        /// <summary>
        /// Tests containment by vertices. A LineString, a Polygon exterior, and each
        /// MultiLineString or MultiPolygon member pass only if all their vertices are inside, while
        /// a MultiPoint passes if any one point is inside. A Text is tested by its origin. Edges
        /// that leave the ring between inside vertices are not checked, and other geometry types
        /// return false.
        /// </summary>
        public static bool IsGeometryInRing(Coordinate[] ring, Geometry g)
        {
            if (g is Point)
            {
                Point pt = (Point)g;
                return Algorithms.IsPointInRing(ring, pt.Coordinate);
            }
            else if (g is MultiPoint)
            {
                MultiPoint mulPts = (MultiPoint)g;
                for (int i = 0; i < mulPts.NumPoints; i++)
                    if (Algorithms.IsPointInRing(ring, mulPts.Coordinates[i]) == true)
                        return true;
                return false;
            }
            else if (g is Text)
            {
                Text txt = (Text)g;
                return Algorithms.IsPointInRing(ring, txt.Origin.Coordinate);
            }
            else if (g is LineString)
            {
                LineString curve = (LineString)g;
                return Algorithms.ArePointsInRing(ring, curve.Coordinates);
            }
            else if (g is MultiLineString)
            {
                MultiLineString mulCurve = (MultiLineString)g;
                for (int i = 0; i < mulCurve.NumGeometries; i++)
                    if (Algorithms.ArePointsInRing(ring, mulCurve[i].Coordinates) == false)
                        return false;

                return true;
            }
            else if (g is Polygon)
            {
                Polygon poly = (Polygon)g;
                return Algorithms.ArePointsInRing(ring, poly.ExteriorRing.Coordinates);
            }
            else if (g is MultiPolygon)
            {
                MultiPolygon mulPoly = (MultiPolygon)g;
                for (int idx = 0; idx < mulPoly.NumGeometries; idx++)
                    if (Algorithms.ArePointsInRing(ring, mulPoly[idx].ExteriorRing.Coordinates) == false)
                        return false;

                return true;
            }
            return false;
        }
        /// <summary>
        /// determine if geometry not untirely in ring but have intersection with
        /// at least one point
        /// </summary>
        /// <param name="ring"></param>
        /// <param name="g"></param>
        /// <returns></returns>
        public static bool IsGeometryIntersectionWithRing(Coordinate[] ring, Geometry g)
        {
            // Boundary-contact test for each type. Points and a text origin must lie within Prec
            // of the ring's edges, and a MultiPoint needs all of its points on the ring. Line and
            // polygon types need at least one crossing with the ring's segments. Polygon holes are
            // not checked, and other types return false.
            if (g is Point)
            {
                Point pt = (Point)g;
                return Algorithms.IsPointOnRing(ring, pt.Coordinate);
            }
            else if (g is MultiPoint)
            {
                MultiPoint mulPts = (MultiPoint)g;
                return Algorithms.ArePointsOnRing(ring, mulPts.Coordinates);
            }
            else if (g is Text)
            {
                Text txt = (Text)g;
                return Algorithms.IsPointOnRing(ring, txt.Origin.Coordinate);
            }
            else if (g is LineString)
            {
                LineString curve = (LineString)g;
                return Algorithms.AreRingsIntersected(ring, curve.Coordinates);
            }
            else if (g is MultiLineString)
            {
                MultiLineString mulCurve = (MultiLineString)g;
                for (int i = 0; i < mulCurve.NumGeometries; i++)
                    if (Algorithms.AreRingsIntersected(ring, mulCurve[i].Coordinates) == true)
                        return true;
            }
            else if (g is Polygon)
            {
                Polygon poly = (Polygon)g;
                return Algorithms.AreRingsIntersected(ring, poly.ExteriorRing.Coordinates);
            }
            else if (g is MultiPolygon)
            {
                MultiPolygon mulPoly = (MultiPolygon)g;
                for (int idx = 0; idx < mulPoly.NumGeometries; idx++)
                    if (Algorithms.AreRingsIntersected(ring, mulPoly[idx].ExteriorRing.Coordinates) == true)
                        return true;

            }
            return false;
        }

        /// <summary>
        /// Rotates each vertex by rotang radians, counterclockwise in a Y-up frame, about (xcenter,
        /// ycenter) into a new array. Only X and Y are written, so each result keeps the struct
        /// default Z of 0.
        /// </summary>
        public static Coordinate[] RotateRing(Coordinate[] ring,double xcenter,double ycenter, double rotang)
        {
            Coordinate[] rring = new Coordinate[ring.Length];
            for (int i = 0; i < ring.Length; i++)
            {
                rring[i].X = xcenter + (ring[i].X - xcenter) * Math.Cos(rotang) - (ring[i].Y - ycenter) * Math.Sin(rotang);
                rring[i].Y = ycenter + (ring[i].X - xcenter) * Math.Sin(rotang) + (ring[i].Y - ycenter) * Math.Cos(rotang);
            }
            return rring;
        }

        public static Coordinate[] StrokeEllipse(double xcenter, double ycenter, double xradius, double yradius, double rotang)
        {
            // Samples 50 points at equal angle steps from 0 up to but not including 2π, so the
            // ring is not closed. The points are then rotated about the center by rotang radians.
            int numpts = 50;
            Coordinate[] ring = new Coordinate[numpts];
            double ang = 0;
            double x=0;
            double y= 0; 
            for (int i = 0; i < numpts; i++)
            {
                ang = i*((2*Math.PI)/numpts);
                x = xradius * Math.Cos(ang) + xcenter;
                y = yradius * Math.Sin(ang) + ycenter;
                ring[i] = new Coordinate(x, y);
            }
            //rotate
            ring=RotateRing(ring,xcenter,ycenter,rotang);
            return ring;
        }

        public static Coordinate[] StrokeArc(double xcenter, double ycenter, double xradius, double yradius,
            double startAng, double endAng)
        {
            // Samples 50 points from startAng in steps of delta / 50, so the last point sits one
            // step before endAng and endAng itself is not included. A non-positive span, or one
            // over 2π, becomes a full turn. Unlike StrokeEllipse, no rotation is applied. Example:
            // 0 to π gives steps of π/50 ending at 49π/50.
            int numpts = 50;
            double delta = endAng - startAng;
            if (delta <= 0 || delta > 2 * Math.PI) delta = 2*Math.PI;
            double dd = delta / numpts;
            Coordinate[] ring = new Coordinate[numpts];
            int idx= 0;
            double ang = 0;
            double x = 0;
            double y = 0;
            for (int i = 0; i < numpts; i++)
            {
                ang = startAng + i * dd;
                x = xradius * Math.Cos(ang) + xcenter;
                y = yradius * Math.Sin(ang) + ycenter;
                ring[idx++] = new Coordinate(x, y);
            }
            return ring;
        }
    }

}
