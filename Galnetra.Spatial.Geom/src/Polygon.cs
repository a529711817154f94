/*
 * Models an area as one exterior ring plus optional interior rings that cut holes in it. The
 * envelope is copied from the exterior ring only. A point is inside when Algorithms.IsPointInRing
 * places it in the exterior ring and in none of the holes. Clone and Transform rebuild every ring
 * and pass them to the two-ring constructor, while FromXml restores only the exterior.
 */
using System.Xml;

namespace Galnetra.Spatial.Geom 
{
	public class Polygon : Geometry 
	{
		private LineString m_exterior;
		private LineString[] m_interior;

		public Polygon(LineString exteriorRing) 
		{
			m_exterior=exteriorRing;
			m_env=new Envelope(exteriorRing.Envelope);
		}
		/// <summary>
		/// interiorRings may be null, which NumInteriorRings, the indexer, Contains, Clone,
		/// Transform and ToXml treat as having no holes. The array is kept, not copied.
		/// </summary>
		public Polygon(LineString exteriorRing, LineString []interiorRings) 
		{
			m_exterior=exteriorRing;
			m_interior=interiorRings;
			m_env=new Envelope(exteriorRing.Envelope);
		}

		public LineString ExteriorRing {get {return m_exterior;}}
		public int NumInteriorRings {get {
									 if (m_interior!=null) return m_interior.Length;
									 else return 0;
									 }
		}
		public LineString this [int idx] 
		{
			get 
			{
				if (m_interior!=null && (idx>=0) && (idx<m_interior.Length))
					return m_interior[idx];
				else return null;
			}
		}

		public LineString [] InteriorRings {get {return m_interior;}}

		public override bool IsEmpty {get {return m_exterior==null;}}

		/// <summary>
		/// Sums the vertex counts of all rings. Example: a closed square exterior of 5 vertices
		/// with one 4-vertex hole gives 9.
		/// </summary>
		public override int NumPoints 
		{get 
		 {
			 int n=m_exterior.NumPoints;
			 for (int i=0;i<NumInteriorRings;i++)
				 n+=m_interior[i].NumPoints;
			 return n;
		 }
		}

		/// <summary>
		/// Rebuilds the array one slot larger and appends at the end. Starting from null this
		/// yields a one-element array, because NumInteriorRings reports 0. The envelope is left as
		/// it was.
		/// </summary>
		public void AddInteriorRing(LineString interior) 
		{
			LineString [] tmpInt=new LineString[this.NumInteriorRings+1];
			for (int i=0;i<tmpInt.Length-1;i++) tmpInt[i]=m_interior[i];
			tmpInt[tmpInt.Length-1]=interior;
			m_interior=tmpInt;
		}

		/// <summary>
		/// Determine whether a point is inside the polygon.
		/// </summary>
		public override bool Contains(Point p) 
		{
			if (m_exterior==null) return false;
			if (Algorithms.IsPointInRing(m_exterior.Coordinates,p.Coordinate)) 
			{ // inside the exterior ring, check interior rings
				if (m_interior!=null) 
				{
					// A point inside any hole is outside the polygon, so the first hit ends the
					// search.
					for (int i=0;i<m_interior.Length;i++)
						if (Algorithms.IsPointInRing(m_interior[i].Coordinates,p.Coordinate))
							return false;
				}
				return true;
			}
			else return false;

		}

		public override bool Contains(Coordinate c) {return Contains(new Point(c));}

		public override object Clone() 
		{
			if (m_exterior==null)
				return null;
			LineString exterior=null;
			LineString []interiors=null;

			exterior = (LineString)m_exterior.Clone();
			// A present but empty hole array is not carried over; the clone gets null, which
			// counts the same as zero holes.
			if (m_interior!=null && (m_interior.Length>0)) 
			{
				interiors = new LineString[m_interior.Length];
				for (int i=0;i<m_interior.Length;i++)
					interiors[i]=(LineString)m_interior[i].Clone();
			}
			return new Polygon(exterior,interiors);
		}

		public override GeometryType GetGeometryType() {return GeometryType.Polygon;}

		public override string ToString() {return "Polygon";}

		public override Geometry Transform(ITransformation trans) 
		{
			// Each ring is transformed separately, and the resulting Polygon takes its envelope
			// from the transformed exterior.
			LineString exterior = (LineString)m_exterior.Transform(trans);
			LineString [] interiors=null;
			if (m_interior!=null) 
			{
				interiors=new LineString[m_interior.Length];
				for (int i=0;i<m_interior.Length;i++)
					interiors[i]=(LineString)m_interior[i].Transform(trans);
			}
			return new Polygon(exterior,interiors);

		}

		public override string ToXml() 
		{
			System.Text.StringBuilder sb=new System.Text.StringBuilder(1000);
			sb.AppendLine("<Polygon>");
			sb.AppendLine("<Exterior>");
			sb.Append(m_exterior.ToXml());
			sb.AppendLine("</Exterior>");
			// The Interior element is written whenever the hole array is non-null, even if it is
			// empty.
			if (m_interior!=null) 
			{
				sb.AppendLine("<Interior>");
				for (int i=0;i<m_interior.Length;i++)
					sb.Append(m_interior[i].ToXml());
				sb.AppendLine("</Interior>");
			}
			sb.AppendLine("</Polygon>");
			return sb.ToString();

		}

		/// <summary>
		/// Expects the layout written by ToXml: the first child is taken as the Exterior element
		/// and its first child as the LineString. Later children such as Interior are not read, so
		/// holes are lost on a round trip.
		/// </summary>
		public static Polygon FromXml(XmlNode node) 
		{
			if (node==null) 
				return null;
			int n=node.ChildNodes.Count;
			if (n==0)
				return null;
			XmlNode exNode=node.ChildNodes[0];
			LineString ring=LineString.FromXml(exNode.ChildNodes[0]);
			if (ring==null)
				return null;
			return new Polygon(ring);
		}
	}
}
