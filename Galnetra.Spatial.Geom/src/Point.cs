/*
 * Represents a single coordinate with a point-sized envelope. The value constructors and every
 * setter rebuild the envelope from the current X and Y, so the two stay in step. Containment is
 * exact equality of both values. Hashing combines the per-value HashCode results for X and Y, and
 * XML holds them as one comma-separated text.
 */
using System;
using System.Xml;

namespace Galnetra.Spatial.Geom 
{
	public class Point : Geometry 
	{
		protected Coordinate m_coord;

		public Point() 
		{
		}
		public Point(Coordinate c) 
		{
			m_coord=c;
			m_env=new Envelope(c.X,c.Y);
		}
		/// <summary>
		/// Sets the fields of m_coord in place, then derives the envelope from x and y.
		/// </summary>
		public Point(double x, double y) 
		{
			m_coord.X=x;
			m_coord.Y=y;
			m_env=new Envelope(x,y);
		}
		public Point(Point pt) 
		{
			m_coord.X=pt.X;
			m_coord.Y=pt.Y;
			m_env=new Envelope(m_coord.X,m_coord.Y);
		}

		public double X 
		{
			get {return m_coord.X;}
			set {m_coord.X = value;m_env=new Envelope(m_coord.X,m_coord.Y);}
		}
		public double Y 
		{
			get {return m_coord.Y;}
			set {m_coord.Y = value; m_env=new Envelope(m_coord.X,m_coord.Y); }
		}

		public Coordinate Coordinate 
		{
			get {return m_coord;}
			set {m_coord=value; m_env=new Envelope(m_coord.X,m_coord.Y); }
		}


		public override bool IsEmpty {get {return m_coord.IsEmpty;}}
		public override int NumPoints {get {return 1;}}

		/// <summary>
		/// Exact floating-point comparison: 1.0 and 1.0000001 do not match.
		/// </summary>
		public override bool Contains(Point p) 
		{
			if (p.X!=m_coord.X || p.Y!=m_coord.Y) 
				return false;
			else return true;
		}
		public override bool Contains(Coordinate c) 
		{
			if (c.X!=m_coord.X || c.Y!=m_coord.Y) 
				return false;
			else return true;
		}

		private static int URShift(int number, int bits) 
		{
			if (number >= 0) return number >> bits; else return (number >> bits) + (2 << ~bits);
		}

		public static int HashCode(double x)  
		{
			long f = BitConverter.DoubleToInt64Bits(x);
			return (int)(f^URShift( (int)f, 32));
		}

		/// <summary>
		/// Starts at 17 and folds in X, then Y, with multiplier 37. This gives 23273 +
		/// 37*HashCode(X) + HashCode(Y), with int arithmetic wrapping on overflow.
		/// </summary>
		public override int GetHashCode() 
		{
		  int result = 17;
		  result = 37*result+HashCode(m_coord.X);
		  result = 37*result+HashCode(m_coord.Y);
		  return result;
		}

		public override GeometryType GetGeometryType() {return GeometryType.Point;}

		public override string ToString() {return string.Format("Point");}

		public override object Clone() 
		{
			return new Point(new Coordinate(m_coord));

		}
		public override Geometry Transform(ITransformation trans) 
		{
			return new Point(trans.TransformCoord(m_coord));
		}

		/// <summary>
		/// Invariant culture and the 0.000 format fix the decimal point and three decimals.
		/// X=1.23456, Y=2 gives &lt;Point&gt;1.235,2.000&lt;/Point&gt;, and reading that back with
		/// FromXml yields 1.235, not the stored value.
		/// </summary>
		public override string ToXml() 
		{
			System.Text.StringBuilder sb=new System.Text.StringBuilder(100);
			sb.AppendFormat(System.Globalization.CultureInfo.InvariantCulture,"<Point>{0:0.000},{1:0.000}</Point>",m_coord.X,m_coord.Y);
			
			return sb.ToString();
		}

		/// <summary>
		/// Splits the text on commas and parses the first two parts with the invariant culture.
		/// Fewer than two parts gives null, extra parts are ignored, and non-numeric text makes
		/// double.Parse throw.
		/// </summary>
		public static Point FromXml(XmlNode node) 
		{
			string sText=node.InnerText;
			char []ch={','};
			string []s=sText.Split(ch);
			if (s.Length<2) return null;
			else 
				return new Point(double.Parse(s[0],System.Globalization.CultureInfo.InvariantCulture),double.Parse(s[1],System.Globalization.CultureInfo.InvariantCulture));
		}

	}
}
