/*
 * Geometry made of an array of polygons, with a bounding envelope computed once in the constructor
 * as the union of the member envelopes. Point containment, point counts, cloning, transformation
 * and XML output each loop over the members and delegate to Polygon. The array is stored as
 * passed, not copied.
 */
using System;
using System.Text;

namespace Galnetra.Spatial.Geom
{
    public class MultiPolygon:Geometry
    {
        private Polygon[] m_polygones;

        public MultiPolygon(Polygon[] polygones)
        {
            m_polygones = polygones;
            // polygones must hold at least one polygon, since the envelope is seeded from element
            // 0 and widened by the rest.
            m_env = new Envelope(polygones[0].Envelope);
            for (int idx = 1; idx < polygones.Length; idx++)
                m_env.Expand(polygones[idx].Envelope);
        }

        public Polygon[] Polygones { get { return m_polygones; } }

        public override int NumGeometries
        {
            get
            {
                return m_polygones.Length;
            }
        }

        public Polygon this[int idx] {
            get
            {
                // Returns null instead of throwing when the array is missing or the index is out
                // of range.
                if(m_polygones==null || idx < 0 || idx >= m_polygones.Length) return null;
                return m_polygones[idx];
            }
        }

        public override bool IsEmpty
        {
            // Only a null array counts as empty; a zero-length array does not.
            get { return m_polygones==null; }
        }

        public override int NumPoints
        {
            get
            {
                int sz = 0;
                foreach (Polygon p in m_polygones)
                {
                    sz = sz + p.NumPoints;
                }
                    return sz;
            }
        }

        public override bool Contains(Point p)
        {
            // True as soon as any member polygon contains the point's coordinate.
            if (m_polygones == null) return false;
            Coordinate c = p.Coordinate;
            for (int idx = 0; idx < m_polygones.Length; idx++)
                if (m_polygones[idx].Contains(c) == true)
                    return true;
            return false;            
        }

        public override bool Contains(Coordinate c)
        {
            // Wraps the coordinate in a Point and goes through Contains(Point), which unwraps it
            // again.
            Point p=new Point(c);
            return this.Contains(p);
        }

        public override object Clone()
        {
            // Returns null, not an empty MultiPolygon, when there is nothing to copy. Otherwise
            // each member is cloned and the constructor rebuilds the envelope.
            if (m_polygones == null || m_polygones.Length==0) return null;
            Polygon[] polys = new Polygon[m_polygones.Length];
            for (int idx = 0; idx < m_polygones.Length; idx++)
                polys[idx] = (Polygon)m_polygones[idx].Clone();

            return new MultiPolygon(polys);
        }

        public override GeometryType GetGeometryType()
        {
            return GeometryType.MultiPolygon;
        }

        public override string ToString()
        {
            return string.Format("MultiPolygone");
        }

        public override Geometry Transform(ITransformation trans)
        {
            // Transforms each member and builds a new MultiPolygon, so the envelope is recomputed
            // from the transformed polygons.
            Polygon[] polys = new Polygon[m_polygones.Length];
            for (int idx = 0; idx < polys.Length; idx++)
                polys[idx] = (Polygon)m_polygones[idx].Transform(trans);
            return new MultiPolygon(polys);
        }

        public override string ToXml()
        {
            // Concatenates the member XML between MultiPolygone opening and closing tags, each tag
            // on its own line.
            StringBuilder strb = new StringBuilder(1000);
            strb.AppendLine("<MultiPolygone>");
            for (int idx = 0; idx < m_polygones.Length; idx++)
                strb.Append(m_polygones[idx].ToXml());         
            strb.AppendLine("</MultiPolygone>");
            return strb.ToString();

        }
    }
}
