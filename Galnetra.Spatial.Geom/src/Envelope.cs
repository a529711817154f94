/*
 * Axis-aligned bounding box held as four mutable doubles, with containment, intersection, growth
 * and XML support. A box is empty when all four bounds equal Algorithms.Infinity; the array
 * constructors and Empty set that state. Expand seeds the box from the first point it receives and
 * then widens it. Because Envelope is a struct, Expand and Shift change the variable they are
 * called on and return a copy, so changes made to the returned value do not reach the original.
 * default(Envelope) is a zero-size box at the origin, not an empty one.
 */
using System;
using System.Xml;

namespace Galnetra.Spatial.Geom
{
    public struct Envelope
    {
        private Double m_XMin;
        private Double m_YMin;
        private Double m_XMax;
        private Double m_YMax; 

        public Envelope(Double XMin, Double YMin, Double XMax, Double YMax)
        {
            m_XMin = XMin;
            m_YMin = YMin;
            m_XMax = XMax;
            m_YMax = YMax;
        }

        /// <summary>
        /// Zero-size box at a single point.
        /// </summary>
        public Envelope(double x, double y)
        {
            m_XMax = m_XMin = x;
            m_YMax = m_YMin = y;       
        }

        public Envelope(Point p)
            : this(p.X, p.Y)
        {            
        }

        public Envelope(Coordinate c)
            : this(c.X, c.Y)
        {
        }

        public Envelope(Point[] pts)
        {
            // Starts empty so the first point seeds all four bounds; an empty array leaves the
            // envelope empty.
            m_XMax = m_XMin = Algorithms.Infinity;
            m_YMax = m_YMin = Algorithms.Infinity;
            this.Expand(pts);
        }

        public Envelope(Coordinate[] pts)
        {
            m_XMax = m_XMin = Algorithms.Infinity;
            m_YMax = m_YMin = Algorithms.Infinity;
            this.Expand(pts);
        }

        public Envelope(Point min, Point max)
            : this(min.X, min.Y, max.X, max.Y)
        {

        }

        public Envelope(Envelope e)
        {
            m_XMin = e.Xmin;
            m_YMin = e.Ymin;
            m_XMax = e.Xmax;
            m_YMax = e.Ymax;
        }

        public Double Xmin { get { return m_XMin; } set { m_XMin = value; } }

        public Double Ymin { get { return m_YMin; } set { m_YMin = value; } }

        public Double Xmax { get { return m_XMax; } set { m_XMax = value; } }

        public Double Ymax { get { return m_YMax; } set { m_YMax = value; } }

        public Double Width { get { return m_XMax - m_XMin; } }

        public Double Height { get { return m_YMax - m_YMin; } }

        public Coordinate LowerLeft { get { return new Coordinate(m_XMin, m_YMin); } }

        public Coordinate UpperLeft { get { return new Coordinate(m_XMin, m_YMax); } }

        public Coordinate LowerRight { get { return new Coordinate(m_XMax, m_YMin); } }

        public Coordinate UpperRight { get { return new Coordinate(m_XMax, m_YMax); } }

        public Boolean IsEmpty
        {
            get
            {
                // All four bounds must hold the marker; a box with only some marker bounds is not
                // empty.
                return m_XMin.CompareTo(Algorithms.Infinity) == 0 &&
                    m_YMin.CompareTo(Algorithms.Infinity) == 0 &&
                    m_XMax.CompareTo(Algorithms.Infinity) == 0 &&
                    m_YMax.CompareTo(Algorithms.Infinity) == 0;
            }
        }

        public Coordinate[] Coordinates
        {
            get
            {
                // Corners in the order lower-left, upper-left, upper-right, lower-right, which is
                // clockwise in a Y-up frame; the first corner is not repeated.
                Coordinate[] coords = new Coordinate[4];
                coords[0] = LowerLeft;
                coords[1] = UpperLeft;
                coords[2] = UpperRight;
                coords[3] = LowerRight;
                return coords;
            }
        }

        public Boolean Contains(Double x, Double y)
        {
            // Bounds are inclusive, so points on an edge are contained.
            return x >= m_XMin && x <= m_XMax &&
                    y >= m_YMin && y <= m_YMax;
        }
        
        public Boolean Contains(Point p)
        {
            return Contains(p.X, p.Y);
        }

        public Boolean Contains(Coordinate c)
        {
            return Contains(c.X,c.Y);
        }

        public Boolean Contains(Envelope e)
        {
            return m_XMin<=e.Xmin && m_XMax>=e.Xmax &&
                m_YMin<=e.Ymin && m_YMax>=e.Ymax;
        }

        public Boolean Intersects(Envelope e)
        {
            // Inclusive overlap test on both axes, so boxes that share only an edge or a corner
            // intersect.
            return (m_XMin<=e.Xmax&&e.Xmin<=m_XMax &&
                m_YMin<=e.Ymax&&e.Ymin<=m_YMax) ;
        }

        public Envelope Expand(Double x, Double y)
        {
            // Seeds all four bounds from the point when empty; otherwise widens each bound to
            // include it. Example: box (0,0)-(1,1) expanded by (3,-2) becomes (0,-2)-(3,1).
            if (IsEmpty)
            {
                m_XMax = m_XMin = x;
                m_YMax = m_YMin = y;
            }
            else
            {
                m_XMin = x >= m_XMin ? m_XMin : x;
                m_YMin = y >= m_YMin ? m_YMin : y;
                m_XMax = x <= m_XMax ? m_XMax : x;
                m_YMax = y <= m_YMax ? m_YMax : y;
            }
            return this;
        }

        public Envelope Expand(Point p)
        {
            return Expand(p.X, p.Y);
        }

        public Envelope Expand(Coordinate c)
        {
            return Expand(c.X, c.Y);
        }

        public Envelope Expand(Point[] pts)
        {
            for (int i = 0; i < pts.Length; i++)
                Expand(pts[i]);
            return this;
        }

        public Envelope Expand(Coordinate[] pts)
        {
            for (int i = 0; i < pts.Length; i++)
                Expand(pts[i]);
            return this;
        }

        //Expands this Envelope to contains another one 
        public Envelope Expand(Envelope e)
        {
            // An empty argument is skipped. Otherwise its two opposite corners are added, which
            // covers the whole box.
            if (e.IsEmpty) return this;
            Expand(e.m_XMin, e.m_YMin);
            Expand(e.m_XMax, e.m_YMax);
            return this;
        }

        public Envelope Shift(Double dx, Double dy)
        {
            m_XMin += dx;
            m_YMin += dy;
            m_XMax += dx;
            m_YMax += dy;
            return this;
        }

        public void Empty()
        {
            m_XMin = Algorithms.Infinity;
            m_YMin = Algorithms.Infinity;
            m_XMax = Algorithms.Infinity;
            m_YMax = Algorithms.Infinity;
        }

        public override int GetHashCode()
        {
            int result = 17;
            // Mixes the four bounds in the order Xmin, Xmax, Ymin, Ymax, multiplying by 37 at each
            // step from a start of 17.
            result = 37 * result + Point.HashCode(Xmin);
            result = 37 * result + Point.HashCode(Xmax);
            result = 37 * result + Point.HashCode(Ymin);
            result = 37 * result + Point.HashCode(Ymax);

            return result;
        }

        public override string ToString()
        {
            return string.Format("Envelope: Xmin={0}, " +
                "Ymin={1}, Xmax={2}, Ymax={3}",
                m_XMin.ToString("0.000"), m_YMin.ToString("0.000"),
                m_XMax.ToString("0.000"), m_YMax.ToString("0.000"));
        }

        public string ToXml()
        {
            // Bounds are rounded to three decimals in the current culture, and FromXml also parses
            // with the current culture.
            return string.Format("<Envelope>" +
                "<Xmin>{0}</Xmin><Ymin>{1}</Ymin>"+
                "<Xmax>{2}</Xmax><Ymax>{3}</Ymax>"+
                "</Envelope>",
                m_XMin.ToString("0.000"), m_YMin.ToString("0.000"),
                m_XMax.ToString("0.000"), m_YMax.ToString("0.000"));
        }

        public static Envelope FromXml(XmlNode node)
        {
            // Expects child elements in the order ToXml writes them, Xmin, Ymin, Xmax, Ymax, and
            // reads them by position, not by name. A null node, or one without children, gives
            // default(Envelope): a zero box at the origin, not an empty one.
            if (node == null) return default(Envelope);
            int count = node.ChildNodes.Count;
            if (count == 0) return default(Envelope);
            XmlNode xmin = node.ChildNodes[0];
            XmlNode ymin = node.ChildNodes[1];
            XmlNode xmax = node.ChildNodes[2];
            XmlNode ymax = node.ChildNodes[3];
            double a=double.Parse(xmin.InnerText);
            double b=double.Parse(ymin.InnerText);
            double c=double.Parse(xmax.InnerText);
            double d=double.Parse(ymax.InnerText);
            return new Envelope(a,b,c,d);
        }
    }
}
