/*
 * Applies a uniform scale together with a rotation of m_angle radians about the origin, then
 * shifts by (m_x0, m_y0). Shapes keep their angles while sizes change by the scale factor.
 */
using System;

namespace Galnetra.Spatial.Geom 
{
	public class SimilarityTransformation : ITransformation
	{
		private double m_x0=0.0;
		private double m_y0=0.0;
		private double m_scale=1.0;
		private double m_angle=0.0;

		/// <summary>
		/// A scale of 0.0 is ignored and the default 1.0 kept, so the map cannot collapse every
		/// point onto the offset.
		/// </summary>
		public SimilarityTransformation(double x0, double y0, double scale, double angle) 
		{
			m_x0=x0;
			m_y0=y0;
			if (scale!=0.0)
				m_scale=scale;
			m_angle=angle;
		}
		/// <summary>
		/// Example: scale 2, angle 0 and offset (1,1) send (3,4) to (7,9).
		/// </summary>
		public Coordinate TransformCoord(Coordinate c) 
		{
			Coordinate c1=new Coordinate();
			c1.X = m_x0 + c.X * m_scale*System.Math.Cos(m_angle) - c.Y * m_scale* System.Math.Sin(m_angle);
			c1.Y = m_y0 + c.X * m_scale* System.Math.Sin(m_angle) + c.Y * m_scale* System.Math.Cos(m_angle);

			return c1;
		}
		public string TransformParams 
		{
			get {return null;}
			set {}
		}
	}
}
