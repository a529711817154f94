/*
 * Rotates a coordinate about the origin by m_angle radians, as used by System.Math.Cos and Sin,
 * then shifts it by (m_x0, m_y0). Distances between points are unchanged.
 */
using System;

namespace Galnetra.Spatial.Geom 
{
	public class RigidBodyTransformation : ITransformation 
	{
		private double m_x0=0.0;
		private double m_y0=0.0;
		private double m_angle=0.0;

		public RigidBodyTransformation(double x0, double y0, double angle) 
		{
			m_x0=x0;
			m_y0=y0;
			m_angle=angle;
		}
		/// <summary>
		/// Example: angle π/2 with offset (10,0) sends (1,0) to about (10,1); the cosine of π/2 is
		/// only near zero in floating point.
		/// </summary>
		public Coordinate TransformCoord(Coordinate c) 
		{
			Coordinate c1=new Coordinate();
			c1.X = m_x0 + c.X * System.Math.Cos(m_angle) - c.Y * System.Math.Sin(m_angle);
			c1.Y = m_y0 + c.X * System.Math.Sin(m_angle) + c.Y * System.Math.Cos(m_angle);

			return c1;
		}
		/// <summary>
		/// Always null on read; assignment is ignored.
		/// </summary>
		public string TransformParams 
		{
			get {return null;}
			set {}
		}


	}
}
