/*
 * Groups member geometries behind one Geometry and answers each query by combining the members.
 * Counts are summed, containment succeeds if any member contains the point, and Transform and
 * ToXml run member by member. The envelope is computed once, at construction, as the union of the
 * members' envelopes.
 */
using System;

namespace Galnetra.Spatial.Geom 
{
	public class GeometryCollection : Geometry 
	{
		private Geometry[] m_geoms;

		/// <summary>
		/// Needs a non-null array with at least one element, because the envelope is seeded by
		/// copying element 0 and then expanded by each later element. The array itself is kept, not
		/// copied.
		/// </summary>
		public GeometryCollection(Geometry []geoms) 
		{
			m_geoms=geoms;
			m_env = new Envelope(geoms[0].Envelope);
			for (int i=1;i<geoms.Length;i++)
				m_env.Expand(geoms[i].Envelope);
		}

		public Geometry []Geometries {get {return m_geoms;}}
		public override int NumGeometries {get {return m_geoms.Length;}}

		public Geometry this [int idx] 
		{
			get 
			{
				// A null array or an out-of-range index gives null instead of throwing.
				if (m_geoms!=null && (idx>=0) && (idx<m_geoms.Length))
					return m_geoms[idx];
				else return null;
			}
		}
		public override bool IsEmpty {get {return (m_geoms==null);}}
		public override int NumPoints 
		{get 
		 {
			int n=0;
			for (int i=0;i<m_geoms.Length;i++) n+=m_geoms[i].NumPoints;
			return n;
		 }
		}
		public override bool Contains(Point p) 
		{
			if (m_geoms==null) return false;
			Coordinate c=p.Coordinate;
			for (int i=0;i<m_geoms.Length;i++) 
			{
				if (m_geoms[i].Contains(c))
					return true;
			}
			return false;
		}

		/// <summary>
		/// Wraps the coordinate in a Point and goes through Contains(Point), which passes its
		/// coordinate back to each member's Contains(Coordinate).
		/// </summary>
		public override bool Contains(Coordinate c) {return this.Contains(new Point(c));}

		public override GeometryType GetGeometryType() {return GeometryType.GeometryCollection;}

		public override string ToString() 
		{
			return string.Format("Collection");
		}

		/// <summary>
		/// Builds a new collection from each member's own Transform result, so the new envelope
		/// comes from the transformed members.
		/// </summary>
		public override Geometry Transform(ITransformation trans) 
		{
			Geometry []geoms=new Geometry[m_geoms.Length];
			for (int i=0;i<geoms.Length;i++)
				geoms[i]=m_geoms[i].Transform(  trans);
			return new GeometryCollection(geoms);
		}

		public override string ToXml() 
		{
			System.Text.StringBuilder sb=new System.Text.StringBuilder(1000);
			sb.AppendLine("<Collection>");
			for (int i=0;i<m_geoms.Length;i++)
				sb.Append(m_geoms[i].ToXml());
			sb.AppendLine("</Collection>");
			
			return sb.ToString();
		}
	}
}
