/*
 * Stores an ordered vertex array and a bounding envelope built from that same array in the
 * constructor. Containment means an exact X and Y match with one of the vertices, not a point
 * lying on a segment. Transform, Clone and FromXml each produce a new instance through the array
 * constructor.
 */
using System;
using System.Xml;

namespace Galnetra.Spatial.Geom 
{
	public class LineString : Geometry
	{
		private Coordinate[] m_pts;
		/// <summary>
		/// The array is kept by reference, not copied, and the envelope is computed from it here.
		/// </summary>
		public LineString(Coordinate []pts) 
		{
			m_pts=pts;
			m_env=new Envelope(pts);
		}

		public Coordinate[] Coordinates {get {return m_pts;} }

		public Point this [int idx] 
		{
			get 
			{
				// A null array or an out-of-range index gives null. In range, a new Point is made
				// around the vertex on every call.
				if (m_pts!=null && (idx>=0) && (idx<m_pts.Length))
					return new Point(m_pts[idx]);
				else return null;
			}
		}

		public override int NumPoints {get {return m_pts.Length;}}
		public override bool IsEmpty {get {return m_pts==null;}}

		public override bool Contains(Point p) 
		{
			// Example: with vertices (0,0) and (2,0), the point (1,0) lies on the segment but
			// returns false because it matches neither vertex.
			for (int i=0;i<m_pts.Length;i++) 
			{
				if (m_pts[i].X==p.X && m_pts[i].Y==p.Y) 
					return true;
			}
			return false;
		}

		public override bool Contains(Coordinate p) 
		{
			for (int i=0;i<m_pts.Length;i++) 
			{
				if (m_pts[i].X==p.X && m_pts[i].Y==p.Y) 
					return true;
			}
			return false;
		}

		public override object Clone() 
		{
			if (m_pts==null)
				return null;
			// Copies into a fresh array, so the clone and the original do not share one array
			// object.
			Coordinate []tmp=new Coordinate[m_pts.Length];
			Array.Copy(m_pts,tmp,m_pts.Length);
            return new LineString(tmp);
		}

		public override GeometryType GetGeometryType() {
			return GeometryType.LineString;
		}

		public override string ToString() 
		{
			return "LineString";
		}

		/// <summary>
		/// Maps each vertex through trans.TransformCoord in order; the new envelope is built from
		/// the mapped vertices.
		/// </summary>
		public override Geometry Transform(ITransformation trans) 
		{
			Coordinate []tmp=new Coordinate[m_pts.Length];
			for (int i = 0; i < tmp.Length; i++)
			{
			    tmp[i] = trans.TransformCoord(m_pts[i]);
			}
			return new LineString(tmp);
			
		}
		public override string ToXml() 
		{
			System.Text.StringBuilder sb=new System.Text.StringBuilder(1000);
			sb.AppendLine("<LineString>");
			for (int i=0;i<m_pts.Length;i++)
				sb.AppendLine(m_pts[i].ToXml());
			sb.AppendLine("</LineString>");
			return sb.ToString();

		}

		/// <summary>
		/// Each child node is parsed as one vertex, in document order. A null node, or one with no
		/// children, gives null rather than an empty line.
		/// </summary>
		public static LineString FromXml(XmlNode node) 
		{
			if (node==null)
				return null;
			int n=node.ChildNodes.Count;
			if (n==0)
				return null;
			Coordinate []crds=new Coordinate[n];
			for (int i=0;i<n;i++) 
				crds[i]=Coordinate.FromXml(node.ChildNodes[i]);
 
			return new LineString(crds);
		}
	}
}
