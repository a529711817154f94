using System.Drawing;

namespace Galnetra.Spatial.Geom
{
	/// <summary>
	/// Summary description for Text.
	/// </summary>
	public class Text : Geometry
	{
		#region Fields
		Point m_point; //基准点
		string m_Text; //文本
		double m_rotation; //旋转角
		#endregion

		#region Constructors
		/// <summary>
		/// Creates an instance of this class
		/// </summary>
		/// <param name="point">基准点</param>
		/// <param name="text">字符串</param>
		public Text(Point point, string text)
		{
			m_point = point;
			m_Text = text;
			m_rotation = 0;
			// The envelope is a single point at the origin; the text extent is not included.
			m_env = new Envelope(m_point.X, m_point.Y);
		}

		/// <summary>
		/// Creates an instance of this class
		/// </summary>
		/// <param name="point">基准点</param>
		/// <param name="text">字符串</param>
		/// <param name="rotation">旋转角，按从x轴正向开始逆时针，单位弧度</param>
		public Text(Point point, string text, double rotation)
		{
			m_point = point;
			m_Text = text;
			m_rotation = rotation;
			m_env = new Envelope(m_point.X, m_point.Y);
		}
		#endregion

		#region Constructors
		/// <summary>
		/// Creates an instance of this class
		/// </summary>
		/// <param name="x">基准点 x</param>
		/// <param name="y">基准点 y</param>
		/// <param name="text">字符串</param>
		public Text(double x, double y, string text)
		{
			m_point = new Point(x, y);
			m_Text = text;
			m_rotation = 0;
			m_env = new Envelope(x, y);
		}
		/// <summary>
		/// Creates an instance of this class
		/// </summary>
		/// <param name="x">基准点 x</param>
		/// <param name="y">基准点 y</param>
		/// <param name="text">字符串</param>
		/// <param name="rotation">旋转角，按从x轴正向开始逆时针，单位弧度</param>
		public Text(double x, double y, string text, double rotation)
		{
			m_point = new Point(x, y);
			m_Text = text;
			m_rotation = rotation;
			m_env = new Envelope(x, y);
		}
		#endregion

		#region Properties
		/// <summary>
		/// Gets or sets the origin of the Text
		/// </summary>
		public Point Origin
		{
			get { return m_point; }
			set { m_point = value; m_env = new Envelope(m_point.X, m_point.Y); }
		}
		/// <summary>
		/// Gets or sets the Text string
		/// </summary>
		public string Value
		{
			get { return m_Text; }
			set { m_Text = value; }
		}
		/// <summary>
		/// Gets or sets the Rotation of the text in radians
		/// </summary>
		public double Rotation
		{
			get { return m_rotation; }
			set { m_rotation = value; }
		}

		/// <summary>
		/// A text geometry is never empty
		/// </summary>
		public override bool IsEmpty
		{
			get { return false; }
		}
		/// <summary>
		/// Returns 1;
		/// </summary>
		public override int NumPoints
		{
			get { return 1; }
		}
		#endregion

		#region Methods
		/// <summary>
		/// Returns whether a point equals the origin
		/// </summary>
		/// <param name="p"></param>
		/// <returns></returns>
		public override bool Contains(Point p)
		{
			// Exact floating-point comparison, so a point off the origin by any rounding error is
			// not contained.
			if (p.X != m_point.X || p.Y != m_point.Y)
				return false;
			return true;
		}

		/// <summary>
		/// Returns whether a coordinate equals the origin
		/// </summary>
		/// <param name="c"></param>
		/// <returns></returns>
		public override bool Contains(Coordinate c)
		{
			if (c.X != m_point.X || c.Y != m_point.Y)
				return false;
			return true;
		}

		/// <summary>
		/// Clones the Text
		/// </summary>
		/// <returns></returns>
		public override object Clone()
		{
			// The origin is copied so the clone's point can change without affecting this one.
			return new Text(new Point(m_point), m_Text, m_rotation);
		}

		/// <summary>
		/// 几何类型
		/// </summary>
		/// <returns></returns>
		public override GeometryType GetGeometryType()
		{
			return GeometryType.Text;
		}

		/// <summary>
		/// 生成字符串
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			return "Text";
		}

		/// <summary>
		/// 坐标转换
		/// see also <see cref="ITransformation">interface ITransformation</see>
		/// </summary>
		/// <param name="trans"></param>
		/// <returns></returns>
		public override Geometry Transform(ITransformation trans)
		{
			return new Text((Point)m_point.Transform(trans), m_Text, m_rotation);
		}

		/// <summary>
		/// xml 格式
		/// </summary>
		/// <returns></returns>
		public override string ToXml()
		{
			return string.Format("<Text>{0}<Value>{1}</Value></Text>",
				m_point.Coordinate.ToXml(), System.Security.SecurityElement.Escape(m_Text));
		}
		#endregion
	}

	/// <summary>
	/// Symbol annotation anchored at one point, with name, rotation and x/y scale; scale defaults
	/// to 1.
	/// </summary>
	public class Symbol : Geometry
	{
		#region Fields
		Point m_point; //基准点
		string m_name; //图例符号名称
		double m_rotation; //旋转角
		double m_scalex; //比例x
		double m_scaley; //比例y
		#endregion

		#region Constructors

		public Symbol(Point point, string name)
		{
			m_point = point;
			m_name = name;
			m_rotation = 0;
			m_scalex = 1;
			m_scaley = 1;
			// Like Text, the envelope covers only the anchor point, whatever the scale.
			m_env = new Envelope(m_point.X, m_point.Y);
		}

		public Symbol(Point point, string name, double rotation)
		{
			m_point = point;
			m_name = name;
			m_rotation = rotation;
			m_scalex = 1;
			m_scaley = 1;
			m_env = new Envelope(m_point.X, m_point.Y);
		}

		public Symbol(Point point, string name, double rotation, double scalex, double scaley)
		{
			m_point = point;
			m_name = name;
			m_rotation = rotation;
			m_scalex = scalex;
			m_scaley = scaley;
			m_env = new Envelope(m_point.X, m_point.Y);
		}

		public Symbol(double x, double y, string name)
		{
			m_point = new Point(x, y);
			m_name = name;
			m_rotation = 0;
			m_scalex = 1;
			m_scaley = 1;
			m_env = new Envelope(x, y);
		}

		public Symbol(double x, double y, string name, double rotation, double scalex, double scaley)
		{
			m_point = new Point(x, y);
			m_name = name;
			m_rotation = rotation;
			m_scalex = scalex;
			m_scaley = scaley;
			m_env = new Envelope(x, y);
		}

		#endregion

		#region Properties

		public Point Origin
		{
			get { return m_point; }
			set { m_point = value; m_env = new Envelope(m_point.X, m_point.Y); }
		}

		public string Name
		{
			get { return m_name; }
			set { m_name = value; }
		}

		public double Rotation
		{
			get { return m_rotation; }
			set { m_rotation = value; }
		}

		public double ScaleX
		{
			get { return m_scalex; }
			set { m_scalex = value; }
		}

		public double ScaleY
		{
			get { return m_scaley; }
			set { m_scaley = value; }
		}

		public override bool IsEmpty
		{
			get { return false; }
		}

		public override int NumPoints
		{
			get { return 1; }
		}
		#endregion

		#region Methods

		public override bool Contains(Point p)
		{
			if (p.X != m_point.X || p.Y != m_point.Y)
				return false;
			return true;
		}

		public override bool Contains(Coordinate c)
		{
			if (c.X != m_point.X || c.Y != m_point.Y)
				return false;
			return true;
		}

		public override object Clone()
		{
			return new Symbol(new Point(m_point), m_name, m_rotation, m_scalex, m_scaley);
		}

		public override GeometryType GetGeometryType()
		{
			return GeometryType.Symbol;
		}

		public override string ToString()
		{
			return "Symbol";
		}

		public override Geometry Transform(ITransformation trans)
		{
			return new Symbol((Point)m_point.Transform(trans), m_name, m_rotation, m_scalex, m_scaley);
		}

		public override string ToXml()
		{
			// Rotation and scale are not written to the XML.
			return string.Format("<Symbol>{0}<Name>{1}</Name></Symbol>",
				m_point.Coordinate.ToXml(), System.Security.SecurityElement.Escape(m_name));
		}

		#endregion

	}
}
