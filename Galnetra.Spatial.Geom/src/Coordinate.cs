/*
 * A mutable point value with X, Y and Z, plus XML and flat-array conversion. Algorithms.Infinity
 * acts as a missing-value marker: the two-argument constructor puts it in Z, Empty puts it in all
 * three fields, and IsEmpty and the equality methods check for it. Equals, == and != compare only
 * X and Y, and the hash uses X alone to stay consistent with that.
 */
using System;
using System.Text;
using System.Xml;

namespace Galnetra.Spatial.Geom
{
    public struct Coordinate
    {
        public Double X;
        public Double Y;
        public Double Z;

        public Coordinate(Double x, Double y)
        {
            X = x;
            Y = y;
            Z = Algorithms.Infinity;
        }

        public Coordinate(Double x, Double y, Double z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public Coordinate(Coordinate c)
        {
            X = c.X;
            Y = c.Y;
            Z = c.Z;
        }

        public static Coordinate Empty
        {
            get
            {
                Coordinate c;
                c.X = Algorithms.Infinity;
                c.Y = Algorithms.Infinity;
                c.Z = Algorithms.Infinity;
                return c;
            }
        }

        public Boolean IsEmpty
        {
            // Empty when either X or Y holds the marker, even if the other holds a real value.
            get { return X== Algorithms.Infinity||
                Y== Algorithms.Infinity; }
        }

        /// <summary>
        /// Only X and Y are compared.
        /// </summary>
        public override bool Equals(object o)
        {
            return Equals2D(o);
        }

        public bool Equals2D(object o)
        {
            // Equal when X and Y match exactly, or when both X values hold the marker, so two such
            // coordinates compare equal whatever their Y.
            if (o is Coordinate == false) return false;
            Coordinate c = (Coordinate)o;
            if (X == c.X && Y == c.Y ) return true;
            else if (X == Algorithms.Infinity && c.X == Algorithms.Infinity ) return true;
            return false;
        }

        public bool Equals3D(object o)
        {
            // Same as Equals2D plus an exact Z match; in the marker branch only X and Z are
            // compared.
            if (o is Coordinate == false) return false;
            Coordinate c = (Coordinate)o;
            if (X == c.X && Y == c.Y && Z == c.Z) return true;
            else if (X == Algorithms.Infinity && c.X == Algorithms.Infinity && Z == c.Z) return true;
            return false;
        }

        /// <summary>
        /// Hashes X alone: coordinates that both carry the empty marker in X are equal whatever Y.
        /// </summary>
        public override int GetHashCode()
        {
            return X.GetHashCode();
        }

        public static bool operator == (Coordinate a, Coordinate b)
        {
            // Goes through Equals, so == ignores Z.
            return a.Equals(b);
        }

        public static bool operator != (Coordinate a, Coordinate b)
        {
            return !a.Equals(b);
        }

        public Boolean Contains(Coordinate c)
        {
            // Exact match on X and Y; unlike Equals2D there is no marker case.
            if (c.X == X && c.Y == Y) return true;
             return false;
        }

        public Double Distance(Coordinate c)
        {
            return Math.Sqrt(Math.Pow(X - c.X, 2) + Math.Pow(Y - c.Y, 2));
        }

        public string ToXml()
        {
            StringBuilder sb = new StringBuilder(100);
            // Writes X and Y only, rounded to three decimals in invariant culture; (1.23456, 2)
            // becomes <Coord>1.235,2.000</Coord>. FromXml reads this back with the same culture.
            sb.AppendFormat(System.Globalization.CultureInfo.InvariantCulture, "<Coord>{0:0.000},{1:0.000}</Coord>",X,Y);
            return sb.ToString();
        }

        public double[] ToArray2d()
        {
            double[] pts = new double[2];
            pts[0] = X; pts[1] = Y;
            return pts;
        }
        
        public double[] ToArray3d()
        {
            double[] pts = new double[3];
            // The third slot is always 0, not Z.
            pts[0] = X; pts[1] = Y;pts[2]=0;
            return pts;
        }
        
        public static Coordinate[] FromArray(double[] buffer, bool is3d)
        {
            // Reads X and Y from each group of 2 or 3 values. A third value is skipped, so Z stays
            // 0 rather than the marker. The buffer length must be a multiple of the group size.
            int sz = is3d ? (buffer.Length / 3) : (buffer.Length / 2);
            Coordinate[] pts = new Coordinate[sz];
            if (is3d==true)
            for (int i = 0; i < buffer.Length; i += 3)
            {
                pts[i / 3].X = buffer[i];
                pts[i / 3].Y = buffer[i + 1];
            }
            else
                for (int i = 0; i < buffer.Length; i += 2)
                {
                    pts[i / 2].X = buffer[i];
                    pts[i / 2].Y = buffer[i + 1];
                }
            return pts;
        }
        
        public static Coordinate FromXml(XmlNode node)
        {
            // Parses the first two comma-separated values of the node text in invariant culture
            // and ignores any further values. Z gets the marker through the two-argument
            // constructor.
            string[] v = node.InnerText.Split(new char[] { ',' });
            // Fewer than two comma-separated values gives (0,0,0), not Empty.
            if (v.Length < 2) return default(Coordinate);
            return new Coordinate(double.Parse(v[0], System.Globalization.CultureInfo.InvariantCulture), double.Parse(v[1], System.Globalization.CultureInfo.InvariantCulture));
        }
    }
}
