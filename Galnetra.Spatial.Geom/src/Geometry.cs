/*
 * Abstract base for every geometry type. It holds the shared envelope and gives fallback answers
 * that subclasses override: empty, one geometry, unknown type, contains nothing and a null clone.
 */
using System;

namespace Galnetra.Spatial.Geom 
{
	public abstract class Geometry : ICloneable 
	{
		/// <summary>
		/// All four bounds start at Algorithms.Infinity. Subclass constructors replace this with
		/// bounds from their own coordinates, except the parameterless Point constructor.
		/// </summary>
		protected Envelope m_env=new Envelope(Algorithms.Infinity,Algorithms.Infinity,Algorithms.Infinity,Algorithms.Infinity);
		protected Geometry() 
		{
		}
		public abstract int NumPoints {get;}
		public abstract Geometry Transform(ITransformation trans);
		
		public Envelope Envelope 
		{
			get { return m_env;}
			set {m_env=value;}
		}

		public virtual bool Contains(Point p) {return false;}
		public virtual bool Contains(Coordinate c) {return false;}
		public virtual bool IsEmpty {get { return true;}}
		public virtual int NumGeometries {get { return 1;}}
		public virtual GeometryType GetGeometryType() {return GeometryType.Unknown;}

		public override string ToString() 
		{
			return string.Format("Abstract Geometry");
		}

		public virtual string ToXml() 
		{
			return string.Format("Abstract Geometry");
		}
		/// <summary>
		/// Returns null here; LineString, Point and Polygon override it.
		/// </summary>
		public virtual object Clone() {return null;}
		
	}
}
